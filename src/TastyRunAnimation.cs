/*
 * Plays the Run clip on start, after setting its speed to _animationSpeed.
 */
using UnityEngine;

public class TastyRunAnimation : MonoBehaviour
{
    public Animation _myanimation;
    public float _animationSpeed;

    void Start()
    {
        _myanimation["Run"].speed = _animationSpeed;
        _myanimation.Play("Run");
    }
}
