/*
 * Counts batteries entering the trigger: each object named exactly Battery reveals the next
 * trophy, starting at index 2, and is then destroyed. After the 8th battery (count 10)
 * ShrimpSpoops appears, and the 10th (count 12) calls Victory, which switches the music via
 * MusicManagement(0) and activates FreezeObject, so _trophies needs at least 12 entries.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoalScript : MonoBehaviour
{

    public Transform GoalPos;
    int _currentint = 2;
    public int _goalint;
    public GameObject[] _trophies;
    public CharacterController Player;
    public GameObject Enemy, EnemyShadow, EnemyStatue;
    public GameObject FreezeObject;
    public GameObject ShrimpSpoops;
    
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
        if (other.name == "Battery")
        {
            _trophies[_currentint].SetActive(true);
            _currentint++;
            if ( _currentint>9)
            {
                ShrimpSpoops.SetActive(true);
            }
            if (_currentint > 11)
            {
               Victory();
            }
            Destroy(other.gameObject);
            
        }
    }

    void SpecialEvent()
    {
        Enemy.SetActive(true);
        EnemyShadow.SetActive(true);
        EnemyStatue.SetActive(false);
    }

    void Victory()
    {
        GameManager.singleton.MusicManagement(0);
        FreezeObject.SetActive(true);
    }
}
