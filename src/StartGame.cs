using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Use and Fire1 both load SuperMarket; Escape quits, which has no effect in the editor.
        if (Input.GetButtonDown("Use"))
        {
            SceneManager.LoadScene("SuperMarket", LoadSceneMode.Single);
        }
        else if (Input.GetButtonDown("Fire1"))
        {
            SceneManager.LoadScene("SuperMarket", LoadSceneMode.Single);
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

}
