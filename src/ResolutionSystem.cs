using UnityEngine;

public class ResolutionSystem : MonoBehaviour
{
    public GameObject PixelPerfect;
    public GameObject FourByThree;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// 0 shows the pixel-perfect view and 1 the 4:3 view; other values change nothing.
    /// </summary>
    public void changeres(int newres)
    {
        if(newres == 0)
        {
            PixelPerfect.SetActive(true);
            FourByThree.SetActive(false);
        }
        else if(newres == 1)
        {
            PixelPerfect.SetActive(false);
            FourByThree.SetActive(true);
        }
    }
}
