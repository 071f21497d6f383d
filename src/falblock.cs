/*
 * A platform that drops after the player stands on it for ontimes seconds. Each physics step
 * pushes it along -up with force 20 and adds time only while the player is in its trigger,
 * resetting to 0 on leaving. Past ontimes its constraints become FreezePositionX and
 * FreezeRotation, freeing vertical motion, and nothing here restores them.
 */
using UnityEngine;

public class falblock : MonoBehaviour
{
    Rigidbody2D rd;
    public bool onwhat;
    public float ontimes;
    float times;

    // Start is called before the first frame update
    void Start()
    {
        onwhat = false;
        rd = GetComponent<Rigidbody2D>();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            onwhat = true;

        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            onwhat = false;

        }
    }
    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        rd.AddForce(transform.up * -20f);
        if (times > ontimes)
        {
            rd.constraints = RigidbodyConstraints2D.None;
            rd.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
        }
        if (onwhat)
        {
            times += Time.deltaTime;
        }
        else
        {
            times = 0;
        }
    }
}
