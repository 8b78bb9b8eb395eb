using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager singleton;

    [Header("Settings")]
    public bool PlayOnMobile;
    public bool PlayWithPad;

    [Header("Ramen")]
    public int collectedRamen;
    public Text counterText, counterTextShadow;

    [Header("Effects")]
    public GameObject[] effects;

    [Header("Music")]
    public AudioSource myMusic;
    public AudioClip[] tracks;

    public EnemySystem myEnemySystem;

    public bool _pressedMobileUse;

    /// <summary>
    /// The first instance becomes the shared singleton; any later instance destroys its own
    /// GameObject.
    /// </summary>
    void Awake()
    {
        if (singleton != null && singleton != this)
        {
            Destroy(gameObject);
            return;
        }
        singleton = this;
    }

    void LateUpdate()
    {
        // The on-screen Use press counts for the one frame after the button was tapped.
        _pressedMobileUse = false;
    }

    /// <summary>
    /// Called by the on-screen Use button, which can call a method but not set a field.
    /// </summary>
    public void MobileUse()
    {
        _pressedMobileUse = true;
    }

    public void UpdateCounter()
    {
        counterText.text = collectedRamen.ToString();
        counterTextShadow.text = collectedRamen.ToString();
    }

    /// <summary>
    /// type 0 is a lock opened, 1 an impact, 2 the essence set free.
    /// </summary>
    public void EffectSpawn(Vector3 position, int type)
    {
        Instantiate(effects[type], position, Quaternion.identity);
    }

    public void MusicManagement(int track)
    {
        myMusic.clip = tracks[track];
        myMusic.Play();
    }

    /// <summary>
    /// Lures the enemy to the position of the lure.
    /// </summary>
    public void SetEnemyPos(Vector3 position, GameObject lure)
    {
        myEnemySystem.SpecialWaypoint(position);
    }
}
