/*
 * Declares a private UpperBox transform field and an empty public UpperBoxControl method.
 */
using UnityEngine;

public class BoxScript : MonoBehaviour
{
    Transform UpperBox;
  

    public void UpperBoxControl()
    {

    }
}
