/*
 * Loops a train: while it is hidden, it waits 8 seconds, then reappears at x -120 and moves along
 * its local right axis at speed. Its head switches on once x passes 15 and off after 55, and past
 * x 145 the train hides again to restart the wait.
 */
using UnityEngine;

public class E1_TrainScript : MonoBehaviour
{
    public float speed = 1;
    private float wait;
    public GameObject Train, Head;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!Train.active)
        {
            wait += 1 * Time.deltaTime;
            if (wait > 8)
            {
                wait = 0;
                Train.transform.position = new Vector3(-120, 4.629183f, 22.8f);
                Train.SetActive(true);
            }
        }
        else
        {
            Train.transform.Translate(Vector3.right * Time.deltaTime * speed);
            if (Train.transform.position.x > 55)
            {
                Head.SetActive(false);
            }
            else if (Train.transform.position.x > 15)
            {
                Head.SetActive(true);
            }
            if (Train.transform.position.x > 145)
            {
                Train.SetActive(false);
            }
        }
    }
}
