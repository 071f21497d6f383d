using UnityEngine;

/// <summary>
/// Spins about Z at roatespeed degrees per second.
/// </summary>
public class kaitenbar : MonoBehaviour
{
    public float roatespeed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0f, 0f, roatespeed * Time.deltaTime);
    }
}
