/*
 * Aims and fires the player's gun body. Update bobs it up and down, with flipBob reversing the
 * direction every 0.5 s, and latches mouse presses for FixedUpdate. FixedUpdate acts on a latched
 * press, while robomovement.bulletFast is set, or whenever the pointer is on the left half of the
 * screen. On the right half it turns toward the pointer and fires a volley at most every 0.1 s,
 * shaped by weaponLvl and robomovement's bullet flags. On the left half it becomes a collidable
 * block facing right. killSpark hides the muzzle objects 0.1 s after each volley.
 */
using UnityEngine;
using UnityEngine.UI;

public class topBody : MonoBehaviour
{
    /// <summary>
    /// Target for MoveTowards, rebuilt every frame from the current position plus ytemp.
    /// </summary>
    Vector3 toPos = new Vector3();
    private float speed = 0.25f;
    private Vector3 mousePosition;
    private Camera cam;
    public Sprite singleGun;
    public Sprite doubleGun;
    public Sprite block;
    /// <summary>
    /// bulletCal is overwritten before each volley with bulletO or bulletI; lazer fires only at
    /// weapon levels outside 1 to 4.
    /// </summary>
    public Rigidbody2D bulletCal, lazer, bulletI, bulletO;
    public AudioClip hoosh;
    private GameObject Player;
    /// <summary>
    /// M1 to M4 and M222 serve both as spawn points and as muzzle flashes: each volley activates
    /// the ones it uses, and killSpark hides them all.
    /// </summary>
    public GameObject M1, M2, M3, M4, M222, rocket, misileImg;
    /// <summary>
    /// ytemp is the bob offset, 0 until the first flipBob and ±0.1 after it; shootTime is the
    /// earliest Time.time for the next volley.
    /// </summary>
    private float ytemp, step, shootTime = 1f;
    /// <summary>
    /// Set by a press seen in Update and used up by the next FixedUpdate, since a frame may have no
    /// physics step.
    /// </summary>
    private bool tapped;
    /// <summary>
    /// Static, so other code can change it and it outlives the scene, which is why Start resets it.
    /// Level 1 uses one barrel, 2 uses two, 3 uses three, and 4 uses three plus rockets. Any other
    /// value takes the final branch, which adds a laser.
    /// </summary>
    public static int weaponLvl = 1;

    /// <summary>
    /// rocketTime is when the next rocket volley may fire; rocketInterval is the gap between volleys
    /// in seconds.
    /// </summary>
    private float rocketTime = 1f, rocketInterval = 5f;


    // Use this for initialization
    void Start()
    {
        // Cached for turning pointer positions into world points in FixedUpdate.
        cam = Camera.main;
        Player = GameObject.FindGameObjectWithTag("Player");

        // Only scene index 1 tints the body, chosen by DragonCaller.btnVal from 1 to 6; any other
        // value keeps the material's color.
        if (Application.loadedLevel == 1)
        {
            if (DragonCaller.btnVal == 1)
            {
                gameObject.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f);

            }
            else if (DragonCaller.btnVal == 2)
            {
                gameObject.GetComponent<Renderer>().material.color = new Color(0.34f, 1f, 0.4f);

            }
            else if (DragonCaller.btnVal == 3)
            {
                gameObject.GetComponent<Renderer>().material.color = new Color(0.91f, 0.454f, 0.454f);
            }
            else if (DragonCaller.btnVal == 4)
            {
                gameObject.GetComponent<Renderer>().material.color = new Color(0.0f, 0.69f, 0.65f);
            }
            else if (DragonCaller.btnVal == 5)
            {
                gameObject.GetComponent<Renderer>().material.color = new Color(1f, 0.83f, 0.16f);
            }
            else if (DragonCaller.btnVal == 6)
            {
                gameObject.GetComponent<Renderer>().material.color = new Color(0.317f, 0.26f, 0.26f);
            }

        }
        weaponLvl = 1;
        // flipBob reverses the bob direction every 0.5 s.
        InvokeRepeating("flipBob", 0.5f, 0.5f);
    }

    // Update is called once per frame
    void Update()
    {

            // Moves toward a point 0.1 above or below at 0.25 units/s. That covers about 0.125
            // units before flipBob reverses it.
            toPos = transform.position;
            // Before the first flipBob, ytemp is 0, so the body holds still for the first 0.5 s.
            toPos.y += ytemp;
            step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, toPos, step);
            if (Input.GetMouseButtonDown(0))
                tapped = true;

    }

    void FixedUpdate()
    {

        // The left-half test needs no press, so the block stays up as long as the pointer sits on
        // that side. On the right half, a press or bulletFast is needed to aim and shoot.
        if ((tapped || robomovement.bulletFast || Input.mousePosition.x < Screen.width/2))
        {
            tapped = false;

            // diff, from the body to the pointer in world space, is both the aim direction and,
            // further down, the scale of each bullet's force.
            mousePosition = cam.ScreenToWorldPoint(Input.mousePosition);
            Vector3 diff = new Vector3();
            // On the right half the collider is turned off so the gun does not block, and the body
            // faces the pointer; a diff of (3, 3) gives 45°. At exactly mid-screen neither branch
            // runs and nothing fires.
            if (Input.mousePosition.x > Screen.width/2)
            {

                diff = mousePosition - gameObject.transform.position;
                gameObject.GetComponent<Collider2D>().enabled = false;
                gameObject.transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg);
            }
            else if (Input.mousePosition.x < Screen.width / 2)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = block;
                gameObject.GetComponent<Collider2D>().enabled = true;
                diff = mousePosition - gameObject.transform.position;
                // Clamping x to at least 4 keeps the block facing right: a pointer at diff (−2, 4)
                // becomes (4, 4), giving 45° instead of about 117°.
                if (diff.x < 4)
                    diff.x = 4;
                gameObject.transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg);
            }


            if (Time.time >= shootTime)
            {

                // Only the right half fires, and only once shootTime has passed.
                if(Input.mousePosition.x > Screen.width/2)
                {
                    // bulletO selects the alternate bullet prefab.
                    if (robomovement.bulletO)
                    {
                        bulletCal = bulletO; 
                    }
                    else
                        bulletCal = bulletI;

                    if (DragonCaller.fx == 0)
                        Player.GetComponent<AudioSource>().PlayOneShot(hoosh);
                    // Force grows with pointer distance: a diff of length 2 pushes with 1000, and
                    // one of length 4 with 2000.
                    if (weaponLvl == 1)
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = singleGun;
                        M1.SetActive(true);
                        Rigidbody2D cloneBullect = Instantiate(bulletCal, M1.transform.position, transform.rotation) as Rigidbody2D;
                        cloneBullect.AddForce(diff * 500);
                        // bullet3 adds two more bullets from the same muzzle, with ±500 vertical
                        // force added to fan the shot.
                        if (robomovement.bullet3)
                        {
                            Rigidbody2D cloneBullect1 = Instantiate(bulletCal, M1.transform.position, transform.rotation) as Rigidbody2D;
                            cloneBullect1.AddForce(diff * 500);
                            cloneBullect1.AddForce(Vector3.up * 500);

                            Rigidbody2D cloneBullect2 = Instantiate(bulletCal, M1.transform.position, transform.rotation) as Rigidbody2D;
                            cloneBullect2.AddForce(diff * 500);
                            cloneBullect2.AddForce(Vector3.up * -500);
                        }

                    }
                    else if (weaponLvl == 2)
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = doubleGun;
                        M2.SetActive(true);
                        M222.SetActive(true);
                        // Two barrels; the bullet3 fan comes from M222 only.
                        Rigidbody2D cloneBullect = Instantiate(bulletCal, M222.transform.position, transform.rotation) as Rigidbody2D;
                        cloneBullect.AddForce(diff * 500);
                        Rigidbody2D cloneBullect1 = Instantiate(bulletCal, M2.transform.position, transform.rotation) as Rigidbody2D;
                        cloneBullect1.AddForce(diff * 500);
                        if (robomovement.bullet3)
                        {
                            Rigidbody2D cloneBullect2 = Instantiate(bulletCal, M222.transform.position, transform.rotation) as Rigidbody2D;
                            cloneBullect2.AddForce(diff * 500);
                            cloneBullect2.AddForce(Vector3.up * 500);

                            Rigidbody2D cloneBullect3 = Instantiate(bulletCal, M222.transform.position, transform.rotation) as Rigidbody2D;
                            cloneBullect3.AddForce(diff * 500);
                            cloneBullect3.AddForce(Vector3.up * -500);
                        }
                    }
                    else if (weaponLvl == 3)
                    {
                        // Three barrels, each using the same 500 multiplier.
                        gameObject.GetComponent<SpriteRenderer>().sprite = doubleGun;
                        M3.SetActive(true);
                        M2.SetActive(true);
                        M222.SetActive(true);
                        Rigidbody2D cloneBullect = Instantiate(bulletCal, M222.transform.position, transform.rotation) as Rigidbody2D;
                        cloneBullect.AddForce(diff * 500);
                        Rigidbody2D cloneBullect1 = Instantiate(bulletCal, M2.transform.position, transform.rotation) as Rigidbody2D;
                        cloneBullect1.AddForce(diff * 500);
                        Rigidbody2D cloneBullect2 = Instantiate(bulletCal, M3.transform.position, transform.rotation) as Rigidbody2D;
                        cloneBullect2.AddForce(diff * 500);
                        if (robomovement.bullet3)
                        {
                            Rigidbody2D cloneBullect3 = Instantiate(bulletCal, M222.transform.position, transform.rotation) as Rigidbody2D;
                            cloneBullect3.AddForce(diff * 500);
                            cloneBullect3.AddForce(Vector3.up * 500);

                            Rigidbody2D cloneBullect4 = Instantiate(bulletCal, M222.transform.position, transform.rotation) as Rigidbody2D;
                            cloneBullect4.AddForce(diff * 500);
                            cloneBullect4.AddForce(Vector3.up * -500);
                        }
                    }
                    else if (weaponLvl == 4)
                    {
                        // Same bullets as level 3, plus a rocket volley.
                        gameObject.GetComponent<SpriteRenderer>().sprite = doubleGun;
                        M3.SetActive(true);
                        M2.SetActive(true);
                        M222.SetActive(true);
                        Rigidbody2D cloneBullect = Instantiate(bulletCal, M222.transform.position, transform.rotation) as Rigidbody2D;
                        cloneBullect.AddForce(diff * 500);
                        Rigidbody2D cloneBullect1 = Instantiate(bulletCal, M2.transform.position, transform.rotation) as Rigidbody2D;
                        cloneBullect1.AddForce(diff * 500);
                        Rigidbody2D cloneBullect2 = Instantiate(bulletCal, M3.transform.position, transform.rotation) as Rigidbody2D;
                        cloneBullect2.AddForce(diff * 500);
                        if (robomovement.bullet3)
                        {
                            Rigidbody2D cloneBullect3 = Instantiate(bulletCal, M222.transform.position, transform.rotation) as Rigidbody2D;
                            cloneBullect3.AddForce(diff * 500);
                            cloneBullect3.AddForce(Vector3.up * 500);

                            Rigidbody2D cloneBullect4 = Instantiate(bulletCal, M222.transform.position, transform.rotation) as Rigidbody2D;
                            cloneBullect4.AddForce(diff * 500);
                            cloneBullect4.AddForce(Vector3.up * -500);
                        }
                        // Volley at most every rocketInterval seconds. misileImg hides on firing and
                        // reappears once within 2 s of the next volley, 3 s later with rocketInterval
                        // at 5.
                        if (Time.time >= rocketTime)
                        {
                            // Three rockets in a row 0.3 units apart, centred 1.5 up and 1 left of
                            // the body, at z = 2.
                            Vector3 pos = transform.position;
                            pos.y += 1.5f;
                            pos.x -=1f;
                            pos.z = 2f;
                            Vector3 pos1 = pos;
                            Vector3 pos2 = pos;
                            pos1.x -= 0.3f;
                            pos2.x += 0.3f;
                            Instantiate(rocket, pos, Quaternion.AngleAxis(90, Vector3.forward));
                            Instantiate(rocket, pos1, Quaternion.AngleAxis(90, Vector3.forward));
                            Instantiate(rocket, pos2, Quaternion.AngleAxis(90, Vector3.forward));
                            rocketTime = Time.time + rocketInterval;
                            misileImg.SetActive(false);
                        }
                        if(Time.time >= rocketTime-2f)
                        {
                            misileImg.SetActive(true);
                        }
                    }
                    else
                    {
                        // Multipliers of 400, 500 and 450 send the three bullets along the same
                        // line at different strengths; bullet3 adds nothing here.
                        gameObject.GetComponent<SpriteRenderer>().sprite = doubleGun;
                        M3.SetActive(true);
                        M2.SetActive(true);
                        M222.SetActive(true);
                        Rigidbody2D cloneBullect = Instantiate(bulletCal, M222.transform.position, transform.rotation) as Rigidbody2D;
                        cloneBullect.AddForce(diff * 400);
                        Rigidbody2D cloneBullect1 = Instantiate(bulletCal, M2.transform.position, transform.rotation) as Rigidbody2D;
                        cloneBullect1.AddForce(diff * 500);
                        Rigidbody2D cloneBullect2 = Instantiate(bulletCal, M3.transform.position, transform.rotation) as Rigidbody2D;
                        cloneBullect2.AddForce(diff * 450);
                        if (Time.time >= rocketTime)
                        {
                            // Three rockets at one point 2 units up, with the same timing and
                            // misileImg handling as level 4.
                            Vector3 pos = transform.position;
                            pos.y += 2f;
                            pos.z = 2f;
                            Instantiate(rocket, pos, Quaternion.AngleAxis(90, Vector3.forward));
                            Instantiate(rocket, pos, Quaternion.AngleAxis(90, Vector3.forward));
                            Instantiate(rocket, pos, Quaternion.AngleAxis(90, Vector3.forward));
                            rocketTime = Time.time + rocketInterval;
                            misileImg.SetActive(false);

                        }
                        if (Time.time >= rocketTime - 2f)
                        {
                            misileImg.SetActive(true);
                        }

                        // The laser leaves M4 with the weakest multiplier, 350.
                        Rigidbody2D cloneBullect3 = Instantiate(lazer, M4.transform.position, transform.rotation) as Rigidbody2D;
                        cloneBullect3.AddForce(diff * 350);
                        M4.SetActive(true);
                    }
                    // Both cases give a 0.1 s gap; bulletFast only changes whether FixedUpdate
                    // fires without a press.
                    if (!robomovement.bulletFast)
                        shootTime = Time.time + 0.1f; 
                    else 
                        shootTime = Time.time + 0.1f; 
                    // Hides the muzzles after 0.1 s, the same as the firing gap, so they flash
                    // once per volley.
                    Invoke("killSpark", 0.1f);
                    
                }
                

            }
        }
        
    }

    /// <summary>
    /// ytemp starts at 0, so the first call gives 0.1 and later calls alternate. The exact float
    /// comparison holds because only 0.1f and −0.1f are ever stored.
    /// </summary>
    void flipBob()
    {
        if (ytemp == 0.1f)
            ytemp = -0.1f;
        else
            ytemp = 0.1f;
    }

    /// <summary>
    /// Hides all five muzzle objects whatever the weapon level, including any the last volley did
    /// not show.
    /// </summary>
    void killSpark()
    {
        M1.SetActive(false);
        M2.SetActive(false);
        M3.SetActive(false);
        M4.SetActive(false);
        M222.SetActive(false);

    }
}
