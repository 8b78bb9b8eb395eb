/*
 * Loads _nextScene, replacing the current scene, each time this component is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchScene : MonoBehaviour
{
    public string _nextScene = "";

    void OnEnable()
    {
        SceneManager.LoadScene(_nextScene, LoadSceneMode.Single);
    }
}
