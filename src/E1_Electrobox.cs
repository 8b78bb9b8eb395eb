/*
 * Runs a three-lock electrical box through a status counter. Once Lock1 and Lock2 are null or
 * destroyed, the shrimps appear a single time. Once all three locks are gone, the box opens
 * (status 0 to 1). A later Use press with the player in range powers it (1 to 2): the dark freezer
 * room is swapped for the lit one, the freezer lock gets electricity, the scale manager gets a new
 * target scale and the door texture changes.
 */
using UnityEngine;

public class E1_Electrobox : MonoBehaviour
{
    public E1_FreezerLock myFreezerLock;
    public GameObject  DarkFreezerRoom, FreezerRoom;
    public Animation myAnimation;
    public ScaleManagerScript myScaleManager;
    public GameObject myDoor;
    public Renderer doorRenderer;
    public Texture2D newTexture;
    public Texture2D newTextureB;
    /// <summary>
    /// 0 is closed, 1 is open and 2 is powered; from 2 on, Use does nothing.
    /// </summary>
    private int status =0;

    bool inrange;

    public GameObject Lock1, Lock2, Lock3;
    public GameObject Shrimps;
    private bool shrimped;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Lock1 ==null && Lock2 == null && !shrimped)
        {
            Shrimping();
        }
        if (Lock1 == null && Lock2 == null &&Lock3 == null && status == 0)
        {
            openbox();
        }
        // && binds tighter than ||, so both the Use button and the mobile flag count only while
        // the player is in range.
        if (inrange && Input.GetButtonDown("Use") || inrange && GameManager.singleton._pressedMobileUse)
        {
            if (status == 0)
            {
                openbox();
            }
            else if (status == 1)
            {
                activatebox();
            }
        }
    }

    void Shrimping()
    {
        Shrimps.SetActive(true);
        shrimped = true;
    }

    void openbox()
    {
        if (Lock1 == null && Lock2 == null && Lock3 == null)
        {
            doorRenderer.material.mainTexture = newTexture;
            myDoor.SetActive(true);
            myAnimation["Open"].speed = 1;
            myAnimation.Play("Open");
            status++;
        }
    }


    void activatebox()
    {
        DarkFreezerRoom.SetActive(false);
        FreezerRoom.SetActive(true);
        myFreezerLock.hasElectricity = true;
        myScaleManager.newScale = new Vector3(0.75f, 0.75f, 0.75f);
        
        doorRenderer.material.mainTexture = newTextureB;
        status++;
    }
    //Locomotion-Management
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            inrange = true;
        }

    }
    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            inrange = false;
        }

    }
}
