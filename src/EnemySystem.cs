using UnityEngine;

public class EnemySystem : MonoBehaviour
{
    public Transform Player;
    public float speed = 3.0f;

    private Vector3 specialGoal;
    private bool special;

    // Update is called once per frame
    void Update()
    {
        // Walks toward the player, or toward the special waypoint while one is set, on its own
        // height.
        Vector3 goal = special ? specialGoal : Player.position;
        goal.y = transform.position.y;
        transform.position = Vector3.MoveTowards(transform.position, goal, speed * Time.deltaTime);
    }

    public void SpecialWaypoint(Vector3 newGoal)
    {
        specialGoal = newGoal;
        special = true;
    }

    public void NoMoreSpecial()
    {
        special = false;
    }
}
