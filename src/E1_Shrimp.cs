using UnityEngine;

public class E1_Shrimp : MonoBehaviour
{
    public Rigidbody _myrigidbody;
    public Transform _myModel;
    public ScaleManagerScript _myScaleManager;
    public Transform _target;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // From model height 100 on, every frame turns it 25 degrees, resets its velocity, pushes
        // it forward with force 50 and asks for scale 125 x 50 x 50.
        if (_myModel.localScale.y >= 100)
        {
            transform.Rotate(0f, 25f, 0f);
            SwimForward();
        }
    }

    void SwimForward()
    {
        _myrigidbody.velocity = Vector3.zero;
        _myrigidbody.AddForce(transform.forward * 50);
        _myScaleManager.newScale = new Vector3(125f, 50f, 50f);
    }
}
