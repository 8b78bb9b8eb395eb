/*
 * When a collider tagged Object enters this trigger, sets functional on the linked AutomatedDoors;
 * nothing here resets it afterwards.
 */
using UnityEngine;

public class ImpactObjects : MonoBehaviour
{
    public int mode = 1; 
    public AutomatedDoors myDoors;
    // Start is called before the first frame update
    void Start()
    {

    }

    
    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Object")
        {
            ActivateMyObject(); 
        }
    }

    void ActivateMyObject()
    {
        myDoors.functional = true;
    }
}
