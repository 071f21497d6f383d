/*
 * Blinks hann on a timer: tt first runs after st seconds and then reschedules itself every nm
 * seconds, turning it off when on and on when off. If the player is inside when it should appear,
 * hann stays hidden but on is still set, so the next tick turns it off. Only entry sets
 * touchplayer, and only while touchs is false.
 */
using UnityEngine;

public class kierublock : MonoBehaviour
{
    public float st;
    public float nm;
    public GameObject hann;
    public bool on;
    public  bool touchs;
    public bool touchplayer;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("tt", st);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void tt()
    {
        Invoke("tt", nm);

        if (on)
        {
            hann.SetActive(false);
            on = false;
        }
        else if (touchplayer == false)
        {
            hann.SetActive(true);
            on = true;

        }
        else
        {
            hann.SetActive(false);
            on = true;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && touchs == false)
        {
            touchplayer = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            touchplayer = false;
        }
    }
}
