using UnityEngine;

/// <summary>
/// Exposes one input button as inp, read by other components on the same object.
/// </summary>
public class botton : MonoBehaviour
{
    public bool inp;
    public bool dw;
    public string namebt;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // When dw is set, inp is true only on the frame of the press. Otherwise it stays true
        // while the button is held.
        if (dw)
        {
            inp = Input.GetButtonDown(namebt);

        }
        else
        {
            inp = Input.GetButton(namebt);
        }
    }
}
