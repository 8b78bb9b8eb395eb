using UnityEngine;

public class StopTime : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {
            // Pauses by stopping time; only the R restart or a new PlayerSystem Start undoes it.
            Time.timeScale = 0;
        }
    }
}
