/*
 * Makes this camera follow the Player-tagged object, each physics step closing 15 × step of the
 * gap along its own axes, e.g. 30% with a 0.02 step.
 */
using UnityEngine;

public class cameraangr : MonoBehaviour
{
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void FixedUpdate()
    {
        transform.position += transform.right * Time.deltaTime *(player.transform.position.x - transform.position.x)*15f;
        transform.position += transform.up *Time.deltaTime* (player.transform.position.y - transform.position.y) * 15f;
    }
}
