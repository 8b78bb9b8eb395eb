/*
 * Each impact from anything not tagged Player costs one HP, cracks the texture, and spawns effect
 * 1 with a sound. On breaking, the ramen essence appears at this spot with effect 2.
 */
using UnityEngine;

public class E1_FrozenTastyScript : MonoBehaviour
{
    /// <summary>
    /// Starting from 6, the HP &lt; 0 check means the seventh hit breaks it.
    /// </summary>
    private int HP = 6;
    public GameObject RamenEssance;
    public AudioSource _myImpactSound;
    public Renderer body_Renderer;
    public Texture crackedbody_MainTexture;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag != "Player")
        {
            HP--;
            if (HP < 6)
            {
                body_Renderer.material.SetTexture("_MainTex", crackedbody_MainTexture);
            }
            GameManager.singleton.EffectSpawn(transform.position, 1);
            _myImpactSound.Play();
            if (HP < 0)
            { 
                RamenEssance.SetActive(true);
                RamenEssance.transform.position = transform.position;
                GameManager.singleton.EffectSpawn(transform.position, 2);
                Destroy(gameObject);
            }
        }

    }

}
