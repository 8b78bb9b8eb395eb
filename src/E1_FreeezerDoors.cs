/*
 * Each frame eases both sliding doors toward their closed (mode 0) or open (mode 1) markers; any
 * other mode leaves them where they are.
 */
using UnityEngine;

public class E1_FreeezerDoors : MonoBehaviour
{
    public int mode;
    public Transform Door1, Door2, Door1PosOrig, Door2PosOrig, Door1PosOpen, Door2PosOpen;
    public AudioSource SlideDoorSound;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        DoorFunction();
    }


    void DoorFunction()
    {
        if (mode == 0)
        {
            // A factor of 8 × deltaTime covers about 13% of the remaining gap per frame at 60 fps,
            // so the doors slow down as they arrive.
            Door1.position = Vector3.Lerp(Door1.position, Door1PosOrig.position, 8* Time.deltaTime);
            Door2.position = Vector3.Lerp(Door2.position, Door2PosOrig.position, 8 * Time.deltaTime);
        }
        else if (mode == 1)
        {
            Door1.position = Vector3.Lerp(Door1.position, Door1PosOpen.position, 8 * Time.deltaTime);
            Door2.position = Vector3.Lerp(Door2.position, Door2PosOpen.position, 8 * Time.deltaTime);
        }

    }
}
