using UnityEngine;

public class E1_OpenerIntrulude : MonoBehaviour
{
    public GameObject _Prolouge, _MainStory;

    // Start is called before the first frame update
    void Start()
    {
        NextStory();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// SawOpener 1 activates _MainStory. A missing key or 0 activates _Prolouge, and any other
    /// value activates neither.
    /// </summary>
    public void NextStory()
    {
        Time.timeScale = 1;
        int _prolouge = 0;
        if (PlayerPrefs.HasKey("SawOpener"))
        {
            _prolouge = PlayerPrefs.GetInt("SawOpener");
        }
        if (_prolouge == 0)
        {

            _Prolouge.SetActive(true);
        }
        else if(_prolouge == 1)
        {
            _MainStory.SetActive(true);
        }
    }

    /// <summary>
    /// Quitting clears the flag, so the prologue plays again on the next launch.
    /// </summary>
    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("SawOpener", 0);
    }
}
