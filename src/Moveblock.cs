/*
 * Moves this body straight up or down at speeds and reverses whenever its vertical speed falls
 * below 1, mirroring tch on each reversal. At start m is true but the body is still, so the first
 * Update flips m to false and it sets off downward.
 */
using UnityEngine;

public class Moveblock : MonoBehaviour
{
    public Rigidbody2D rd;
    public bool m;
    public float speeds;
    public GameObject tch;
    public Transform gc1;
    // Start is called before the first frame update
    void Start()
    {
        rd = GetComponent<Rigidbody2D>();
        m = true;
    }

    // Update is called once per frame
    void Update()
    {
       
        // Any stop or hard slowdown counts as a turn point, so a speeds below 1 would flip
        // direction every frame.
        if (Mathf.Abs(rd.velocity.y) < 1f)
        {
            if (m)
            {
                tch.transform.localScale  = new Vector2(1, -1);
                m = false;
            }
            else
            {
                tch.transform.localScale = new Vector2(1, 1);
                m = true;
            }
        }
        if (m)
        {
            rd.velocity = new Vector2(0, speeds);
            
        }
        else
        {
            rd.velocity = new Vector2(0, -speeds);
        }
      
    }
}
