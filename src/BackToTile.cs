using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToTile : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {
            
            // Loads the scene at build index 0 whenever the player enters.
            Application.LoadLevel(0);
        }
    }
}
