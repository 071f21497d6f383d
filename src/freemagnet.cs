/*
 * A loose object under a constant downward force of 500 per physics step that S-tagged zones knock
 * aside at magp: SLeft sets vx to +magp, SRight to -magp, Sup sets vy to -magp and Sdown to +magp.
 * Other tags, N zones included, are ignored.
 */
using UnityEngine;

public class freemagnet : MonoBehaviour
{
    Rigidbody2D rd;
    public float magp;
    // Start is called before the first frame update
    void Start()
    {
        rd = GetComponent<Rigidbody2D>();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        rd.AddForce(Vector2.up * -500f);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "SLeft")
        {

                rd.velocity = new Vector2(magp, rd.velocity.y);
           
        }
        if (collision.tag == "SRight")
        {

                rd.velocity = new Vector2(-magp, rd.velocity.y);
            
        }
        if (collision.tag == "Sup")
        {

                rd.velocity = new Vector2(rd.velocity.x, -magp);
            
        }
        if (collision.tag == "Sdown")
        {

                rd.velocity = new Vector2(rd.velocity.x, magp);
           
        }
    }
}
