/*
 * Starts a dialogue on the scene's MonologueManager, either at Start or when the Player enters,
 * and can also play a voice line; with _onlyonce set, the trigger object is destroyed after its
 * first use.
 */
using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    public bool _directly, _onlyonce;

    public Dialogue dialogue;
    public int CharacterVoice, CharacterLine;

    void Start()
    {
        if (_directly)
        {
            TriggerDialogue();
        }
    }

    public void TriggerDialogue()
    {
        // VoicesManager treats both values as 1-based, so 0 in either means no voice.
        if (CharacterVoice != 0 && CharacterLine != 0) // play voice if it is set
        {
            VoicesManager.singleton.PlayVoice(CharacterVoice, CharacterLine);
        }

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
