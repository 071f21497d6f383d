using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Needs a botton on the same object. On input it plays gobuy and reloads the current scene by name
/// 1 s later.
/// </summary>
public class retrysystem : MonoBehaviour
{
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
            Invoke("start", 1f);
        }
    }
    void start()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
