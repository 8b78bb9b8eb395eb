using UnityEngine;

public class E1_ResetSceneControl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Clearing SawOpener makes E1_OpenerIntrulude show the prologue again.
        PlayerPrefs.SetInt("SawOpener", 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
