using UnityEngine;

/// <summary>
/// Removes its object 8 seconds after Start. rd is stored but not used here.
/// </summary>
public class bom : MonoBehaviour
{
    Rigidbody2D rd;
    // Start is called before the first frame update
    void Start()
    {
        rd = GetComponent<Rigidbody2D>();
        Destroy(gameObject, 8f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
