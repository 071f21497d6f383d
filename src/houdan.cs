/*
 * A projectile turned -90° at spawn so its up axis points along its former right. With nomals it
 * launches at 12 along that axis, then spins at 200 degrees per second and is pulled down by an
 * extra force of 20; otherwise it flies straight at 6. It is removed after 8 s, or 0.01 s after
 * touching a block.
 */
using UnityEngine;

public class houdan : MonoBehaviour
{
    Rigidbody2D rd;
    public bool nomals;
    // Start is called before the first frame update
    void Start()
    {
        transform.Rotate(0f, 0f, -90f);
        rd = GetComponent<Rigidbody2D>();
        Destroy(gameObject, 8f);
        if (nomals)
        {
            rd.velocity = transform.up * 12f;
        }
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        if (nomals)
        {
            rd.angularVelocity = 200f;
            rd.AddForce(Vector2.up * -20f);
        }
        else
        {
            rd.velocity = transform.up * 6f;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "block")
        {
            Destroy(gameObject, 0.01f);

        }
    }
}
