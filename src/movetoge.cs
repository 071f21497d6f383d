using UnityEngine;

/// <summary>
/// Start and Update are empty, and this class never reads starttime or nomaltime.
/// </summary>
public class movetoge : MonoBehaviour
{
    public float starttime;
    public float nomaltime;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
