/*
 * Shows a dialogue as a queue of sentences typed letter by letter into a text and its shadow.
 * StartDialogue loads the queue and shows the first sentence. From then on, wait acts as a running
 * timer that advances to the next sentence roughly every 3.9 seconds. When the queue is empty, the
 * GUI is hidden and the timer is stopped at 0.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using UnityEngine;
using UnityEngine.UI;

public class MonologueManager : MonoBehaviour
{
    public float SecondsBetweenLeters;
    public Text dialogueText;
    public Text dialogueTextShadow;
    public GameObject TextGUI;
    public Animator animator;

    float wait;


    private Queue<string> sentences;

    /// <summary>
    /// The queue is created in Awake, so it is ready when a trigger's Start calls StartDialogue.
    /// </summary>
    void Awake()
    {
        sentences = new Queue<string>();
    }

    private void Update()
    {
        if (wait > 0)
        {
            wait += 1 * Time.deltaTime;
            if (wait > 4 && sentences.Count > -1)
            {
                DisplayNextSentence();
            }
        }
    }

    public void StartDialogue(Dialogue dialogue)
    {

        TextGUI.SetActive(true);

        sentences.Clear();
        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }
        wait = 0.1f;
        DisplayNextSentence();
    }

    public void DisplayNextSentence()
    {
        wait = 0.1f;
        // this should remove the dialoguebox
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }

        string sentence = sentences.Dequeue();
        // Stopping the previous typing coroutine keeps two sentences from interleaving in the
        // text.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
    }

    IEnumerator TypeSentence(string sentence)
    {
        dialogueText.text = "";
        dialogueTextShadow.text = "";
        foreach (char letter in sentence.ToCharArray())
        {
            yield return new WaitForSeconds(SecondsBetweenLeters);
            dialogueText.text += letter;
            dialogueTextShadow.text += letter;
            yield return null;
        }
    }

    void EndDialogue()
    {
        wait = 0;
        TextGUI.SetActive(false);
    }
}
