/*
 * When a collider named myKey enters, or its instantiated copy with the (Clone) suffix, reveals
 * the optional reward, spawns effect 0 and destroys both objects.
 */
using UnityEngine;

public class PuzzleObjectScript : MonoBehaviour
{
    public string myKey = "";
    public GameObject myPrice;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.name == myKey || col.name == myKey + "(Clone)")
        {
            if (myPrice != null)
            {
                myPrice.SetActive(true);
            }
            GameManager.singleton.EffectSpawn(transform.position, 0);
            Destroy(gameObject);
            Destroy(col.gameObject);
        }
    }
}
