/*
 * Activates each object listed in _activationObjects once, when this component starts.
 */
using UnityEngine;

public class StartActivateObjects : MonoBehaviour
{
    public GameObject[] _activationObjects;

    void Start()
    {
        for (int i = 0; i < _activationObjects.Length; i++)
        {
            _activationObjects[i].SetActive(true);
        }
    }
}
