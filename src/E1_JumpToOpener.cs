using UnityEngine;
using UnityEngine.SceneManagement;

public class E1_JumpToOpener : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The flag is stored before loading, so E1_OpenerIntrulude reading SawOpener picks the
        // main story.
        PlayerPrefs.SetInt("SawOpener", 1);
        SceneManager.LoadScene("SuperMarket", LoadSceneMode.Single);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
