/*
 * Once no collider blocks the line between Tasty and Ren, shows the text and destroys this
 * watcher.
 */
using UnityEngine;

public class E1_SeeingTastyFirstTime : MonoBehaviour
{
    public Transform Tasty;
    public Transform Ren;
    public GameObject Texty;

    // Update is called once per frame
    void Update()
    {
        if (!Physics.Linecast(Tasty.position, Ren.position))
        {
            Texty.SetActive(true);
            Destroy(gameObject);
        }
    }
}
