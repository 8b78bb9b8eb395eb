using UnityEngine;

public class E1_ProlougeEndCam : MonoBehaviour
{
    public Transform _target1,_target2;
    private float _delaywait;
    // Start is called before the first frame update
    void Start()
    {
        transform.position = _target1.position;
        transform.rotation = _target1.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        // After 2 seconds the camera starts turning toward _target2, covering 1.5 * deltaTime of
        // the remaining angle each frame.
        _delaywait += 1 * Time.deltaTime;
        if (_delaywait> 2)
        {
            Quaternion targetRotation = Quaternion.LookRotation(_target2.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 1.5f * Time.deltaTime);
        }
    }
}
