using UnityEngine;

public class CollectableScript : MonoBehaviour
{
    public Transform CupModel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Turning in FixedUpdate gives 1 degree per physics step, whatever the frame rate.
        CupModel.Rotate(0f, 1f, 0f);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // The count goes up before UpdateCounter, so the display shows the new total.
            GameManager.singleton.collectedRamen++;
            GameManager.singleton.UpdateCounter();
            Destroy(gameObject);
        }
    }

}
