/*
 * Starts its dialogue on the scene's MonologueManager at Start when _directly is set, or when the
 * Player enters; with _onlyonce set, it is destroyed after the first start.
 */
using UnityEngine;

public class MonologueTrigger : MonoBehaviour
{
    public bool _directly, _onlyonce;

    public Dialogue dialogue;

    void Start()
    {
        if (_directly)
        {
            TriggerDialogue();
        }
    }

    public void TriggerDialogue()
    {
        FindObjectOfType<MonologueManager>().StartDialogue(dialogue);
        if (_onlyonce)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            TriggerDialogue();
        }
    }
}
