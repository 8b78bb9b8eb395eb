/*
 * After a 2 second delay, moves toward _mygoal at 3 units per second. Once it is within 1 unit of
 * the goal while the player is within 5 units, it activates the final trigger and stops all
 * further updates.
 */
using UnityEngine;

public class E1_RamenEssance : MonoBehaviour
{
    private float waittime;
    public Transform _mygoal, _player;
    public GameObject _monsterramen,_finalTrigger;
    /// <summary>
    /// done latches, so the final trigger is activated only once.
    /// </summary>
    bool done;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!done)
        {
            waittime += 1 * Time.deltaTime;
            if (waittime > 2)
            {

                transform.position = Vector3.MoveTowards(transform.position, _mygoal.position, 3 * Time.deltaTime);
            }

            float distanceToOpener = Vector3.Distance(transform.position, _mygoal.position);
            float distancetoPlayer =  Vector3.Distance(transform.position, _player.position);
            if (distanceToOpener < 1 && distancetoPlayer < 5)
            {
                _finalTrigger.SetActive(true);
                done = true;
            }
        }
    }
}
