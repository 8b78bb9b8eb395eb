/*
 * Keeps one VoicesManager in the static singleton, destroying the game object of any later
 * duplicate, and plays voice clips chosen by character and line.
 */
using UnityEngine;

public class VoicesManager : MonoBehaviour
{
    public static VoicesManager singleton;

    public AudioSource _myAudio;
    public AudioClip[] _RenVoices, _BossVoices;

    void Awake()
    {
        if (singleton == null)
        {
            singleton = this;
        }
        else
        {
            if (singleton != this)
            {
                Destroy(gameObject);
                return;
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayVoice(int _character, int _line)
    {
        _line--;
        if (_character == 1)
        {
            _myAudio.clip = _RenVoices[_line];
            _myAudio.Play();
        }
        else if (_character == 2)
        {
            _myAudio.clip = _BossVoices[_line];
            _myAudio.Play();
        }
    }
}
