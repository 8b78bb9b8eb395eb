/*
 * A Player entering the trigger activates the linked object, then destroys this trigger object.
 */
using UnityEngine;

public class ActivateObject : MonoBehaviour
{
    public GameObject _activationObject;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _activationObject.SetActive(true);
            Destroy(gameObject);
        }
    }
}
