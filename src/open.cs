using UnityEngine;

/// <summary>
/// Flips opend on each touch pulse from an enterfree on the same object, and shows opengameob to
/// match.
/// </summary>
public class open : MonoBehaviour
{
    public GameObject opengameob;
    public bool opend;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This toggles once per frame while touch is true, so an even number of frames leaves
        // opend unchanged.
        if (GetComponent<enterfree>().touch)
        {
            if (opend)
            {
                opend = false;
            }
            else
            {
                opend = true;
            }
        }
        opengameob.SetActive(opend);
        
    }
}
