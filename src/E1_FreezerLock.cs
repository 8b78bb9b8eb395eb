/*
 * When the player is in range and the lock has electricity, pressing Use toggles the linked
 * freezer doors between closed and open, swaps the button texture, plays the slide sound and sets
 * a scale target. If the enemy stands inside a fixed x/z rectangle, opening the doors cancels its
 * special route and closing them sends it to a special waypoint.
 */
using UnityEngine;

public class E1_FreezerLock : MonoBehaviour
{
    /// <summary>
    /// E1_Electrobox sets this to true when the box is powered; until then Use does nothing here.
    /// </summary>
    public bool hasElectricity;
    public E1_FreeezerDoors mygoal;
    public Transform EnemySpecialGoal, myEnemy;
    public ScaleManagerScript myScaleManager;

    public Renderer buttonRenderer;
    public Texture2D oldTexture;
    public Texture2D newTexture;

    private bool inrange;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (inrange && hasElectricity)
        {
            if (Input.GetButtonDown("Use"))
            {
                ManagerDoor();
            }
        }
    }

    void ManagerDoor()
    {
        myScaleManager.newScale = new Vector3(0.75f, 0.75f, 0.75f);
        if (mygoal.mode == 0)
        {
            buttonRenderer.material.mainTexture = newTexture;
            mygoal.SlideDoorSound.Play();
            mygoal.mode = 1;
            // The rectangle spans x -5.2 to 6.8 and z 8.2 to 20.2, with both ends excluded; for
            // example, an enemy at (0, y, 10) counts as inside.
            if (myEnemy.position.z > 8.2f && myEnemy.position.z < 20.2f && myEnemy.position.x > -5.2f && myEnemy.position.x < 6.8f)
            {
                Debug.Log("jup!");
                myEnemy.GetComponent<EnemySystem>().NoMoreSpecial();
            }

        }
           
      
        else if (mygoal.mode == 1)
        {
            buttonRenderer.material.mainTexture = oldTexture;
            mygoal.SlideDoorSound.Play();
            mygoal.mode = 0;
            if (myEnemy.position.z > 8.2f && myEnemy.position.z < 20.2f && myEnemy.position.x > -5.2f && myEnemy.position.x < 6.8f)
            {
                Debug.Log("jup!");
                myEnemy.GetComponent<EnemySystem>().SpecialWaypoint(EnemySpecialGoal.position); 
            }
        }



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
