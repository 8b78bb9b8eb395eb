using UnityEngine;

public class ReStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            // Clears any pause from T first, because the time scale carries over into the reloaded
            // scene.
            Time.timeScale = 1;
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
