/*
 * Each physics step sets this object's height to the highest point hit by rays cast straight down
 * from its thrusters, leaving x and z unchanged.
 */
using UnityEngine;

public class BoxCursorScript : MonoBehaviour
{
    public Transform[] Thrusters;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        FourCast();
    }


    void OneCast()
    {

        RaycastHit hit;
        Vector3 pos = new Vector3(transform.position.x, transform.position.y + 2, transform.position.z);
        if (Physics.Raycast(pos, -transform.up, out hit))
        {
            transform.position = new Vector3(transform.position.x, hit.point.y, transform.position.z) ;
        }
    }

    void FourCast()
    {
        RaycastHit hit;
        // Because maxhit starts at 0, the object drops to height 0 if every ray misses or all hits
        // lie below 0.
        float maxhit = 0f;

        foreach (Transform thruster in Thrusters)
        {

            // Rays start 2 units above each thruster along its up axis.
            Ray ray = new Ray(thruster.position + thruster.up * 2, -Vector3.up);

            if (Physics.Raycast(ray, out hit))
            {
                if(hit.point.y > maxhit)
                {
                    maxhit = hit.point.y;
                }
            }

          
        }
        transform.position = new Vector3(transform.position.x, maxhit, transform.position.z);
    }

}
