using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Needs a botton on the same object. On input it plays the gobuy animation and loads the next
/// build index 1 s later.
/// </summary>
public class nextgo : MonoBehaviour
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
            Invoke("startt", 1f);
        }
    }
    void startt()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
