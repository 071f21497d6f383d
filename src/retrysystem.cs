using UnityEngine;
using UnityEngine.SceneManagement;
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
        botton move = GetComponent<botton>();
        if (move.inp)
        {
            anm.SetActive(true);
            Animator anim = anm.GetComponent<Animator>();
            anim.SetBool("gobuy", true);
            Invoke("start", 1f);
        }
    }
    void start()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
