using UnityEngine;

public class FallToDeath : MonoBehaviour
{

    public Vector3 _respawn;
    // Start is called before the first frame update
    void Start()
    {
        _respawn = transform.position;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // The respawn point is wherever the object started; dropping below y -14 puts it back
        // there.
        if (transform.position.y < -14f)
        {
            transform.position = _respawn;
        }
    }
}
