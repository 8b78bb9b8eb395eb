/*
 * When the video reaches its end point, CheckOver turns on the manager and title objects, then
 * turns off this object.
 */
using UnityEngine;
using UnityEngine.Video;

public class OpenerManager : MonoBehaviour
{
    public VideoPlayer vid;
    public GameObject Title;
    public GameObject Manager;
    // Start is called before the first frame update
    void Start()
    {
        vid.loopPointReached += CheckOver;
    }

    void CheckOver(VideoPlayer vp)
    {
        print("Video Is Over");
        Manager.SetActive(true);
        Title.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
