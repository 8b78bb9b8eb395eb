// Stand-in for the touch-control kit's look field, over a touchscreen this machine lacks:
// TouchDist holds how far a finger dragged on it this frame, set by the host.
using UnityEngine;

public class FixedTouchField : MonoBehaviour
{
    public Vector2 TouchDist;
}
