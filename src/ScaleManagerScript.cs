using UnityEngine;

public class ScaleManagerScript : MonoBehaviour
{
    public Vector3 newScale;

    private Vector3 origScale;

    // Start is called before the first frame update
    void Start()
    {
        origScale = transform.localScale;
        newScale = origScale;
    }

    // Update is called once per frame
    void Update()
    {
        // Lerp closes the same share of the gap at any size; once there, the scale lands on
        // newScale exactly and springs back toward the original scale.
        transform.localScale = Vector3.Lerp(transform.localScale, newScale, 10 * Time.deltaTime);
        if (Vector3.Distance(transform.localScale, newScale) < 0.01f)
        {
            transform.localScale = newScale;
            newScale = origScale;
        }
    }
}
