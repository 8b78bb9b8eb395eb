/*
 * Logs to the console every frame the seconds elapsed since this component started.
 */
using UnityEngine;

public class PlayTime : MonoBehaviour
{
    float fire_start_time;

    void Start()
    {
        fire_start_time = Time.time;
    }

    void Update()
    {
        Debug.Log("elapsed time: " + (Time.time - fire_start_time));
    }
}
