using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Needs a botton on the same object. On input it plays gobuy and loads the scene named stagename 1
/// s later.
/// </summary>
public class sene : MonoBehaviour
{
    public string stagename;
    public GameObject anm;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<botton>().inp)
        {
            anm.SetActive(true);
            anm.GetComponent<Animator>().SetBool("gobuy", true);
            Invoke("starat", 1f);
        }
        
    }
    void starat()
    {
        SceneManager.LoadScene(stagename);
    }
}
