using UnityEngine;

public class LockScript : MonoBehaviour
{
    public string myKey = "";
   // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Opens only for a collider whose object name is exactly myKey; both the lock and the key are
    /// destroyed.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.name == myKey)
        {
            GameManager.singleton.EffectSpawn(transform.position,0);
            Destroy(gameObject);
            Destroy(col.gameObject);
        }
    }
}
