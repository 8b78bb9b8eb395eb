/*
 * At Start, swaps the enemy for its frozen version: the frozen model moves to the enemy's x and z
 * but keeps its own height, the enemy is hidden, the frozen model and snow appear, and the old
 * display gives way to the new one. The trigger callbacks track whether the player is in range.
 */
using UnityEngine;

public class E1_FreezerTemperatureScript : MonoBehaviour
{
    public EnemySystem myEnemySystem;
    public Transform Enemy, FrozenEnemy;
    public GameObject Snow;
    public GameObject alteAnzeige, neueAnzeige;

    private bool inrange;

    // Start is called before the first frame update
    void Start()
    {
        FreezeTasty();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FreezeTasty()
    {
        FrozenEnemy.position = new Vector3(Enemy.position.x, FrozenEnemy.position.y, Enemy.position.z);
        Enemy.gameObject.SetActive(false);
        FrozenEnemy.gameObject.SetActive(true);
        Snow.SetActive(true);
        alteAnzeige.SetActive(false);
        neueAnzeige.SetActive(true);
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
