using UnityEngine;

public class AutomatedDoors : MonoBehaviour
{
    public bool functional;
    public E1_FreeezerDoors myDoors;

    /// <summary>
    /// Once functional, the player entering the trigger opens the doors and leaving closes them.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (functional && col.tag == "Player")
        {
            myDoors.mode = 1;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (functional && col.tag == "Player")
        {
            myDoors.mode = 0;
        }
    }
}
