/*
 * Tracks contact with colliders tagged tagg: touch is set on enter and cleared by the next stay
 * callback, so it is a short pulse that open uses as a toggle, while touchs stays true from enter
 * until exit.
 */
using UnityEngine;

public class enterfree : MonoBehaviour
{
    public string tagg;
    public bool touch;
    public bool touchs;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == tagg)
        {
            touch = true;
            touchs = true;
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == tagg)
        {
            touch = false;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)

    {
        if (collision.tag == tagg)
        {

            touchs = false;
        }
    }
}
