/*
 * Controls the player of a magnet-polarity platformer. Each Update reads input, toggles polarity n
 * on Jump, drives the two polarity effects and sprite colour, then points global gravity along the
 * player's down and probes child points for ground and magnet contact to decide repulsion,
 * walking, jumping and air steering. The trigger callbacks set the orientation muki and its
 * rotation when a magnet zone is entered, handle goal, death and moving-block riding, and play
 * sounds or spawn yoha at repelling zones. Because gravity follows -transform.up, a rotation set
 * on trigger enter becomes the gravity direction at the next Update, and losing all magnet contact
 * resets both to normal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Player : MonoBehaviour
{
    AudioSource audioSource;
    public AudioClip jumpsound;
    public AudioClip changesound;
    Rigidbody2D rd;
    public float movespeed = 5f;
    public float jumpspeed = 10f;
    public float xstick;
    public float ystick;
    public SpriteRenderer sp;
    public bool jump;
    /// <summary>
    /// Orientation code, each paired with a rotation in OnTriggerEnter2D: 0 floor (0°), 1 (90°), 2
    /// ceiling (180°), 3 (-90°); 1 and 3 move the player on the vertical stick axis instead of the
    /// horizontal one.
    /// </summary>
    public int muki;
    /// <summary>
    /// True shows the red look and is pushed away by N-tagged zones; false shows blue and is pushed
    /// away by S-tagged zones.
    /// </summary>
    public bool n; //GRAVUTY_POLA
    public GameObject yoha;
    /// <summary>
    /// Set during the probe pass when any magnet probe overlaps an N or S zone; while it is false
    /// the X jump is allowed and the orientation is reset to the floor.
    /// </summary>
    bool hitmagnet;
    Animator an;
    public GameObject menu;
    public GameObject deadefet;
    /// <summary>
    /// True when a probe overlaps a zone matching the current polarity; cleared at the start of
    /// each probe pass, so physics callbacks see the value from the last Update.
    /// </summary>
    public bool hanpatu;
    public  Vector2 tuika;
    /// <summary>
    /// True only on the frame Fire3 goes down; it triggers the grounded jump and skips the landing
    /// stop in OnCollisionEnter2D.
    /// </summary>
    public bool Xbotton;
    public GameObject efeect;
    public GameObject efeect2;
    public bool hitFlag; //触ってるかどうか
    /// <summary>
    /// Highest scene build index cleared so far, read from PlayerPrefs; hyoji compares it with its
    /// own number to decide whether to show itself.
    /// </summary>
    public int levelsatge;
    /// <summary>
    /// PlayerPrefs key for progress; GetInt gives 0 when nothing has been saved yet.
    /// </summary>
    string levels = "levels";
    public GameObject clap;
    /// <summary>
    /// Set once the goal is touched; after that the death trigger is ignored.
    /// </summary>
    bool goalget;
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        // The clear and death overlays start hidden; stored progress is read once here and only
        // written again on a goal.
        clap.SetActive(false);
        goalget = false;
        levelsatge = PlayerPrefs.GetInt(levels);
        menu.SetActive(false);
        rd = GetComponent<Rigidbody2D>();
        an = GetComponent<Animator>();
    }
    /// <summary>
    /// Spawns yoha at the player's position; called through Invoke from OnTriggerExit2D when a
    /// repelling zone is left.
    /// </summary>
    void maken()
    {
        Instantiate(yoha, transform.position, new Quaternion(0f, 0f, 0f, 0f));
    }
    /// <summary>
    /// Final step of dying, run 0.1 s after a deadly trigger: the player is removed, and global
    /// gravity, which Update kept aligned to the player, is put back to (0, -1) before the death
    /// effect appears.
    /// </summary>
    void make()
    {
        Destroy(gameObject);
        Physics2D.gravity = -Vector2.up;
        Instantiate(deadefet, transform.position, new Quaternion(0f, 0f, 0f, 0f));
    }
    /// <summary>
    /// Stops the bounce on landing: hitting a block while not repelled, not pressing Fire3 and
    /// grounded on the last probe pass zeroes the vertical speed, but only for muki 0 or 2, where
    /// vertical is the axis into the surface.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "block" && hanpatu == false && !Xbotton && hitFlag)
        {
            if (muki != 1 && muki != 3)
            {
                rd.velocity = new Vector2(rd.velocity.x, 0f);
            }

        }
    }
    /// <summary>
    /// Every check below runs in turn, so one collider can match more than one branch.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "goal")
        {
                goalget = true;
            // The active scene's build index stands for the stage and progress only rises: with 3
            // stored, clearing scene 5 saves 5 and shows clap, while clearing scene 2 changes
            // nothing.
            if (levelsatge < SceneManager.GetActiveScene().buildIndex)
            {
                clap.SetActive(true);
                PlayerPrefs.SetInt(levels, SceneManager.GetActiveScene().buildIndex);
                PlayerPrefs.Save();

            }
            
        }
        if (collision.tag == "moveblock")
        {
            // Rides a moving block: a higher gravity scale keeps the player pressed to it and
            // parenting carries the player along; OnTriggerExit2D restores scale 20 and unparents.
            rd.gravityScale = 80f;
            transform.SetParent(collision.transform);
        }
        // `|` binds tighter than `&&`, so this reads (deadarea or enemy) and not goalget; the
        // player is frozen in X, thrown up at 20, the menu opens and make runs 0.1 s later.
        if (collision.tag == "deadarea" | collision.tag == "enemy" && !goalget)
        {
            rd.constraints = RigidbodyConstraints2D.FreezePositionX;
            rd.velocity = new Vector2(0f, 20f);
            menu.SetActive(true);
            Invoke("make", 0.1f);
        }
        // Entering a zone of either polarity rotates the player; Update then sets gravity to
        // -transform.up, e.g. -90° gives up (1, 0) and gravity (-1, 0), pulling toward -x.
        if (collision.tag == "NLeft" | collision.tag == "SLeft")
        {
            muki = 3;
            transform.localRotation = Quaternion.Euler(0f, 0f, -90f);
        }
        if (collision.tag == "NRight" | collision.tag == "SRight")
        {
            muki = 1;
            transform.localRotation = Quaternion.Euler(0f, 0f, 90f);
        }
        if (collision.tag == "Nup" | collision.tag == "Sup")
        {
            muki = 2;
            transform.localRotation = Quaternion.Euler(0f, 0f, 180f);
        }
        if (collision.tag == "Ndown" | collision.tag == "Sdown")
        {
            muki = 0;
            transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        }
        {
            {
                // The sound plays only for the pairs Update treats as repelling: N zones while n
                // is true, S zones while n is false.
                if (n)
                {
                    if (collision.tag == "NLeft")
                    {
                        audioSource.PlayOneShot(jumpsound);
                    }
                    if (collision.tag == "NRight")
                    {
                        audioSource.PlayOneShot(jumpsound);
                    }
                    if (collision.tag == "Nup")
                    {
                        audioSource.PlayOneShot(jumpsound);
                    }
                    if (collision.tag == "Ndown")
                    {
                        audioSource.PlayOneShot(jumpsound);
                    }
                }
                else
                {
                    if (collision.tag == "SLeft")
                    {
                        audioSource.PlayOneShot(jumpsound);
                    }
                    if (collision.tag == "SRight")
                    {
                        audioSource.PlayOneShot(jumpsound);
                    }
                    if (collision.tag == "Sup")
                    {
                        audioSource.PlayOneShot(jumpsound);
                    }
                    if (collision.tag == "Sdown")
                    {
                        audioSource.PlayOneShot(jumpsound);
                    }
                }
            }
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        {
            {
                // Leaving a repelling zone spawns yoha after 0.01 s and plays the jump sound; n is
                // tested at exit time, so switching polarity inside a zone changes which exits
                // count.
                if (n)
                {
                    if (collision.tag == "NLeft")
                    {
                        Invoke("maken", 0.01f);
                        audioSource.PlayOneShot(jumpsound);
                    }
                    if (collision.tag == "NRight")
                    {
                        Invoke("maken", 0.01f);
                        audioSource.PlayOneShot(jumpsound);
                    }
                    if (collision.tag == "Nup")
                    {
                        Invoke("maken", 0.01f);
                        audioSource.PlayOneShot(jumpsound);
                    }
                    if (collision.tag == "Ndown")
                    {
                        Invoke("maken", 0.01f);
                        audioSource.PlayOneShot(jumpsound);
                    }
                }
                else
                {
                    if (collision.tag == "SLeft")
                    {
                        Invoke("maken", 0.01f);
                        audioSource.PlayOneShot(jumpsound);
                    }
                    if (collision.tag == "SRight")
                    {
                        Invoke("maken", 0.01f);
                        audioSource.PlayOneShot(jumpsound);
                    }
                    if (collision.tag == "Sup")
                    {
                        Invoke("maken", 0.01f);
                        audioSource.PlayOneShot(jumpsound);
                    }
                    if (collision.tag == "Sdown")
                    {
                        Invoke("maken", 0.01f);
                        audioSource.PlayOneShot(jumpsound);
                    }
                }
            }
        }
        // Back to the normal gravity scale of 20 and detached from the moving block.
        if (collision.tag == "moveblock")
        {
            rd.gravityScale = 20f;
            transform.SetParent(null);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // GetButtonDown is true only on the frame of the press, so each press toggles n exactly
        // once.
        Xbotton = Input.GetButtonDown("Fire3");
        jump = Input.GetButtonDown("Jump");
        if (jump)
        {
            // No switch sound while hanpatu is still set from the previous frame's probe pass.
            if (!hanpatu)
            {
                audioSource.PlayOneShot(changesound);
            }
            if (n)
            {
                n = false;
            }
            else
            {
                n = true;
            }

        }
        xstick = Input.GetAxis("Horizontal");
        ystick = Input.GetAxis("Vertical");
        // Each effect is shown only while its x scale is below 3; the polarity branch below then
        // hides the inactive one.
        if (efeect.transform.localScale.x < 3f)
        {
            efeect.SetActive(true);
        }
        else
        {
            efeect.SetActive(false);
        }
        if (efeect2.transform.localScale.x < 3f)
        {
            efeect2.SetActive(true);
        }
        else
        {
            efeect2.SetActive(false);
        }
        if (n)
        {
            efeect2.SetActive(false);
            // The active effect grows toward 5 until it passes 2: from scale 1 with dt 0.016 it
            // gains (1 - 5) * 0.016 * -4 = 0.256.
            if (efeect.transform.localScale.x < 2f)
            {
                efeect.transform.localScale += new Vector3(efeect.transform.localScale.x - 5f, efeect.transform.localScale.y - 5f) * Time.deltaTime * -4f;
            }
            // The inactive effect shrinks toward 1 at three times its excess per second, e.g. 2
            // becomes 2 - 1 * 0.016 * 3 = 1.952.
            efeect2.transform.localScale += new Vector3(efeect2.transform.localScale.x - 1f, efeect2.transform.localScale.y - 1f) * Time.deltaTime * -3f;
            // Sprite tint shows polarity: red when n is true, blue when it is false.
            sp.color = new Color(183f / 255f, 40f / 255f, 46f / 255f);
        }
        else
        {
            efeect.SetActive(false);
            if (efeect2.transform.localScale.x < 2f) {
                efeect2.transform.localScale += new Vector3(efeect2.transform.localScale.x - 5f, efeect2.transform.localScale.y - 5f) * Time.deltaTime * -4f;
            }
            efeect.transform.localScale += new Vector3(efeect.transform.localScale.x - 1f, efeect.transform.localScale.y - 1f) * Time.deltaTime * -3f;
            sp.color = new Color(0f, 91f / 255f, 170f / 255f);
        }
        {
            {
                     {
                    {
                        hanpatu = false;
                        // Gravity follows the player's rotation with magnitude 1; the body's
                        // gravityScale (20, or 80 on a moving block) sets its strength.
                        Physics2D.gravity = -transform.up;
                         hitFlag = false;
                        hitmagnet = false;
                        // CheckG1 to CheckG3 must exist as children, since Find returns null for a
                        // missing name. The magnet scan, movement and orientation reset sit inside
                        // this loop, so they run once per ground probe, three times a frame, and
                        // on the first pass hitFlag covers only CheckG1.
                        for (int i = 1; i <= 3; i++)
                        {
                            Transform checkGround = transform.Find("CheckG" + i);
                            Collider2D[] groundCols = Physics2D.OverlapPointAll(checkGround.position);
                            foreach (Collider2D col in groundCols)
                            {
                                if (col.gameObject.tag == "block" | col.gameObject.tag == "moveblock")
                                {
                                    hitFlag = true;
                                }
                            }
                            // Magnet probes Check1 to Check3: a zone matching the current polarity
                            // sets hanpatu and pushes the player out along that zone's axis, while
                            // the opposite polarity clears hanpatu; either case sets hitmagnet.
                            for (int i2 = 1; i2 <= 3; i2++)
                            {
                                Transform checkMagnet = transform.Find("Check" + i2);
                                Collider2D[] magnetCols = Physics2D.OverlapPointAll(checkMagnet.position);
                                foreach (Collider2D col in magnetCols)
                                {

                                    // S zones repel when n is false: Sup sets vy to -jumpspeed,
                                    // Sdown to +jumpspeed, SRight sets vx to -jumpspeed, SLeft to
                                    // +jumpspeed, and Sall launches along transform.up. With
                                    // jumpspeed 10, touching Sdown gives vertical speed 10.
                                    if (col.gameObject.tag == "SLeft" || col.gameObject.tag == "SRight" | col.gameObject.tag == "Sup" | col.gameObject.tag == "Sdown" | col.gameObject.tag == "Sall")
                                    {
                                        if (n == false)
                                        {
                                            hanpatu = true;
                                            {
                                                if (col.gameObject.tag == "Sup")
                                                {
                                                    rd.velocity = new Vector2(rd.velocity.x, -jumpspeed);
                                                }
                                                else if (col.gameObject.tag == "Sdown")
                                                {
                                                    rd.velocity = new Vector2(rd.velocity.x, jumpspeed);
                                                }
                                                else if (col.gameObject.tag == "SRight")
                                                {
                                                    rd.velocity = new Vector2(-jumpspeed, rd.velocity.y);
                                                }
                                                else if (col.gameObject.tag == "SLeft")
                                                {
                                                    rd.velocity = new Vector2(jumpspeed, rd.velocity.y);
                                                }
                                                else
                                                {
                                                    rd.velocity = transform.up * jumpspeed;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Opposite polarity gets no push, so only gravity
                                            // along -transform.up acts.
                                            hanpatu = false;
                                        }
                                        hitmagnet = true;
                                    }
                                    // N zones mirror the S branch, with n true as the repelling
                                    // case.
                                    if (col.gameObject.tag == "NLeft" || col.gameObject.tag == "NRight" | col.gameObject.tag == "Nup" | col.gameObject.tag == "Ndown" | col.gameObject.tag == "Nall")
                                    {
                                        if (n == true)
                                        {
                                            hanpatu = true;

                                            if (col.gameObject.tag == "Nup")
                                            {
                                                
                                                
                                                rd.velocity = new Vector2(rd.velocity.x, -jumpspeed);
                                            }
                                            else if (col.gameObject.tag == "Ndown")
                                            {
                                                rd.velocity = new Vector2(rd.velocity.x, jumpspeed);
                                            }
                                            else if (col.gameObject.tag == "NRight")
                                            {
                                                rd.velocity = new Vector2(-jumpspeed, rd.velocity.y);
                                            }
                                            else if (col.gameObject.tag == "NLeft")
                                            {
                                                rd.velocity = new Vector2(jumpspeed, rd.velocity.y);
                                            }
                                            else
                                            {
                                                rd.velocity = transform.up * jumpspeed;
                                             
                                            }

                                        }
                                        else
                                        {
                                            hanpatu = false;
                                        }
                                        hitmagnet = true;
                                    }
                                 }
                            }

                            {
                                // Animation, the X jump and stick movement apply only when a
                                // ground probe touched a block or moveblock.
                                if (hitFlag)
                                {
                                    {
                                        if (hanpatu)
                                        {
                                            an.SetInteger("jump", 1);
                                        }
                                        else
                                        {
                                            an.SetInteger("jump", 0);
                                        }
                                        // The X jump works only off plain ground with no magnet
                                        // contact: jumpspeed / 2 * 1.2, so speed 6 along
                                        // transform.up for jumpspeed 10.
                                        if (hitmagnet == false && Xbotton)
                                        {
                                            rd.velocity = transform.up * jumpspeed/2f*1.2f;
                                        }
                                        // On walls (muki 1 or 3) the vertical stick sets full
                                        // movespeed whatever the tilt; elsewhere speed scales with
                                        // the horizontal stick, e.g. xstick 0.5 with movespeed 5
                                        // gives vx 2.5. A centred stick leaves the velocity
                                        // unchanged.
                                        if (muki == 1 || muki == 3)
                                        {

                                            if (ystick < 0)
                                            {
                                                rd.velocity = new Vector2(rd.velocity.x, -movespeed);
                                            }
                                            if (ystick > 0)
                                            {
                                                rd.velocity = new Vector2(rd.velocity.x, movespeed);
                                            }

                                        }
                                        else if (muki != 4)
                                        {
                                            if (xstick < 0)
                                            {
                                                rd.velocity = new Vector2(movespeed * xstick, rd.velocity.y);
                                            }
                                             if (xstick > 0)
                                            {
                                                rd.velocity = new Vector2(movespeed * xstick, rd.velocity.y);
                                            }
                                        }
                                        {
                                            // Walk animation needs Mathf.Round of the stick size
                                            // to reach 1, so the tilt must exceed 0.5, since
                                            // Round(0.5) is 0. Flipping is inverted for muki 2
                                            // against 0 and for muki 3 against 1, because the
                                            // sprite is turned over.
                                            if (muki == 0 || muki == 2 || muki == 4)
                                            {
                                                if (Mathf.Round(Mathf.Abs(xstick)) < 1)
                                                {
                                                    an.SetInteger("walk", 0);
                                                }
                                                else
                                                {
                                                    an.SetInteger("walk", 1);
                                                }
                                                if (muki == 2)
                                                {
                                                    if (xstick < 0)
                                                    {
                                                        sp.flipX = false;
                                                    }
                                                    if (xstick > 0)
                                                    {
                                                        sp.flipX = true;
                                                    }
                                                }
                                                else
                                                {

                                                    if (xstick < 0)
                                                    {

                                                        sp.flipX = true;
                                                    }
                                                    if (xstick > 0)
                                                    {
                                                        sp.flipX = false;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (Mathf.Round(Mathf.Abs(ystick)) < 1)
                                                {
                                                    an.SetInteger("walk", 0);
                                                }
                                                else
                                                {
                                                    an.SetInteger("walk", 1);
                                                }
                                                if (muki == 3)
                                                {
                                                    if (ystick < 0)
                                                    {
                                                        sp.flipX = false;
                                                    }
                                                    if (ystick > 0)
                                                    {
                                                        sp.flipX = true;
                                                    }
                                                }
                                                else
                                                {

                                                    if (ystick < 0)
                                                    {
                                                        sp.flipX = true;

                                                    }
                                                    if (ystick > 0)
                                                    {
                                                        sp.flipX = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // In the air the jump animation plays and steering force
                                    // applies only while below movespeed in that direction. It is
                                    // scaled by deltaTime / fixedDeltaTime so per-frame pushes
                                    // match a per-step force, e.g. 15 * 0.0167 / 0.02 ≈ 12.5 at 60
                                    // fps with a 0.02 step.
                                    an.SetInteger("jump", 1);
                                    {
                                        
                                        if (xstick < -0.5 & rd.velocity.x > -movespeed)
                                        {
                                            rd.AddForce(Vector2.right * -15f * Time.deltaTime / Time.fixedDeltaTime);

                                        }
                                        if (xstick > 0.5 & rd.velocity.x < movespeed)
                                        {
                                           
                                            rd.AddForce(Vector2.right * 15f * Time.deltaTime / Time.fixedDeltaTime);
                                        }
                                    }
                                }
                            }
                            // With no magnet contact on this pass the orientation returns to the
                            // floor, so the next frame's gravity points straight down again.
                            if (hitmagnet == false)
                            {
                                muki = 0;
                                transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                            }
                        }
                    }
                }
            }
        }
    }
}
