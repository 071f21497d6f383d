/*
 * Runs a stage countdown and grades the finish: timenow starts at attime and falls each frame
 * until the goal stops it. At zero it shows deads, holds the time at 0 and freezes the player;
 * touching the goal shows goalui, freezes the player and picks a rank from the share of attime
 * left. A Player-tagged object with a Rigidbody2D must exist at Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class goalset : MonoBehaviour
{
    public float attime;
    public float timenow;
    public Text timer;
    GameObject player;
    Rigidbody2D rd;
    public GameObject deads;
    bool timerstop;
    public GameObject goalui;
    public Text ranks;
    // Start is called before the first frame update
    void Start()
    {
        goalui.SetActive(false);
        timerstop = false;
        player = GameObject.FindGameObjectWithTag("Player");
        rd = player.GetComponent<Rigidbody2D>();
        timenow = attime;
    }

    // Update is called once per frame
    void Update()
    {
        if (!timerstop)
        {
            timenow -= Time.deltaTime;

        }
        // The 000 format rounds each value to a whole number padded to three digits, e.g. 45.6 of
        // 60 shows 046:060.
        timer.text = string.Format("{0:000}:{1:000}", timenow, attime);
        // This runs every frame after the timeout, keeping deads shown and the player frozen.
        if (timenow < 0)
        {
            deads.SetActive(true);
            timenow = 0;
            rd.constraints = RigidbodyConstraints2D.FreezeAll;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {


            goalui.SetActive(true);
            rd.constraints = RigidbodyConstraints2D.FreezeAll;
            timerstop = true;
            // Thresholds are fractions of attime: with attime 60, above 30 is S, above 20 A, above
            // 15 B, above 12 C, above 0 D; at exactly 0 no rank text is set.
            if (timenow > attime / 2)
            {
                ranks.color = Color.yellow;
                ranks.text = "S";
            }
           else if (timenow > attime / 3)
            {
                ranks.color = Color.red;
                ranks.text = "A";
            }
            else if (timenow > attime / 4)
            {
                ranks.color = Color.blue;
                ranks.text = "B";
            }
             else if (timenow > attime / 5)
            {
                ranks.color = Color.green;
                ranks.text = "C";
            }
            else if (timenow > 0)
            {
                ranks.color = Color.gray;
                ranks.text = "D";
            }
        }
    }
}
