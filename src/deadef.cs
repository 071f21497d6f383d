using UnityEngine;

public class deadef : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves along its own up at 10 units per second.
        transform.position += Time.deltaTime * 10f * transform.up;
    }
}
