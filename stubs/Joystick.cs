// Stand-in for the touch-control kit's on-screen joystick, over a touchscreen this machine lacks:
// Horizontal and Vertical hold where a finger holds the stick, set by the host.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public float Horizontal, Vertical;
}
