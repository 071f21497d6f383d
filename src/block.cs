using UnityEngine;

/// <summary>
/// Keeps its collider the size of the sprite, and deadarea slightly smaller inside it.
/// </summary>
public class block : MonoBehaviour
{
    public BoxCollider2D deadarea;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        GetComponent<BoxCollider2D>().size = spriteRenderer.size;
        // Shrinks 0.1 per axis. A 3 × 1 sprite gives a 2.9 × 0.9 deadarea.
        deadarea.size = new Vector2(spriteRenderer.size.x - 0.1f, spriteRenderer.size.y - 0.1f);
    }
}
