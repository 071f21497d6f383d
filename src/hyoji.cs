/*
 * A stage marker shown only when the player's saved progress levelsatge is at least mynumber;
 * while the player stands in its trigger, the stage object is shown and hidden again on exit.
 */
using UnityEngine;

public class hyoji : MonoBehaviour
{
    public GameObject stage;
    GameObject pl;
    public int mynumber;
    // Start is called before the first frame update
    void Start()
    {
        pl = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (pl.GetComponent<Player>().levelsatge < mynumber)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);

        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            stage.SetActive(true);

        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            stage.SetActive(false);

        }
    }
}
