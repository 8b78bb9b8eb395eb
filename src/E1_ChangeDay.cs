using UnityEngine;
using UnityEngine.SceneManagement;

public class E1_ChangeDay : MonoBehaviour
{
    public Material newSkybox;

    // Start is called before the first frame update
    void Start()
    {
        // Runs once at start: fog is turned off and the skybox is replaced by newSkybox.
        RenderSettings.fog = false;
        RenderSettings.skybox = newSkybox;
    }
}
