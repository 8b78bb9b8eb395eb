using UnityEngine;

public class E1_BoomBox : MonoBehaviour
{
    public GameObject musicNotes;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // While it has a parent, each physics step passes its position to SetEnemyPos and shows
        // the music notes.
        if (transform.parent != null)
        {
            GameManager.singleton.SetEnemyPos(transform.position, gameObject);
            musicNotes.SetActive(true);
        }
        else
        {
            musicNotes.SetActive(false);
        }
    }
}
