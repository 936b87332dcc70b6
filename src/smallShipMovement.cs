/*
 * Runs one enemy unit whose kind comes from its GameObject tag: soldier, jeep, tank, jet or
 * turret. Start sets each kind's drift, hit points and score. It then schedules either
 * LifeReducer, which drains the shared DragonCaller.life, or makeRocket, which fires at the
 * player. Update slides the unit left and, once life falls below 1, shows floating score digits,
 * adds Kpoints to robomovement.killPoints and runs that kind's death. OnTriggerEnter2D takes
 * damage from bullets and lasers and handles ramming. Sounds play only while DragonCaller.fx is 0.
 */
using UnityEngine;

public class smallShipMovement : MonoBehaviour
{
    /// <summary>
    /// World units subtracted from x on every Update frame; it is not scaled by Time.deltaTime, so
    /// speed follows the frame rate.
    /// </summary>
    private float drift;
    public AudioClip HIT;
    public AudioClip BLAST;
    /// <summary>
    /// Hit points; Update treats any value below 1 as dead, and damage may push it below zero.
    /// </summary>
    private int life;
    /// <summary>
    /// Score awarded on death; Update draws it as floating digits only when it is below 100.
    /// </summary>
    private int Kpoints;
    public Sprite s1, s2, s3, s4, s5, s6, s7, s8, s9, s0;
    public Sprite plusSymbol;
    public GameObject fire;
    public GameObject rocket;
    public GameObject PointsFly;
    private GameObject Player;
    /// <summary>
    /// Keeps StartDie's blast sound to one play, since a dead jet queues StartDie again on every
    /// frame until it is destroyed.
    /// </summary>
    private bool shipDie = false;
    /// <summary>
    /// Update runs the death branch every frame until the object is destroyed; this flag limits
    /// score, digits and CancelInvoke to the first of those frames.
    /// </summary>
    private bool pointAdded = false;


    void Start()
    {
        // Looked up by name once; its AudioSource plays every hit and blast sound, and makeRocket
        // compares x positions with it.
        Player = GameObject.Find("Robot");
        if (gameObject.tag == "soldier")
        {
            // Each soldier gets its own drift between 0.005 and 0.03 units per frame.
            drift = Random.Range(0.005f, 0.03f);
            life = 1;
            Kpoints = 1;
            // Soldiers, jeeps and tanks take one player life per tick while they live. Soldiers
            // tick every 1 s from 1 s; jeeps and tanks tick every 0.5 s from 2 s.
            InvokeRepeating("LifeReducer", 1f, 1f);
            // Only the soldier enables its own AudioSource, and only while sound effects are on.
            if(DragonCaller.fx == 0)
                GetComponent<AudioSource>().enabled = true;
        }
        else if (gameObject.tag == "jeep")
        {
            drift = 0.05f;
            life = 10;
            Kpoints = 7;
            InvokeRepeating("LifeReducer",2f, 0.5f);
        }
        else if (gameObject.tag == "tank")
        {
            drift = 0.003f;
            life = 20;
            Kpoints = 5;
            InvokeRepeating("LifeReducer", 2f, 0.5f);
        }
        else if (gameObject.tag == "jet")
        {
            drift = 0.02f;
            life = 6;
            Kpoints = 10;
            // The int overload of Random.Range excludes its maximum, so the first rocket comes
            // after 1 or 2 s. Random.Range(2, 3) always returns 2, so jets then fire every 2 s.
            InvokeRepeating("makeRocket", Random.Range(1, 3), Random.Range(2, 3));
        }
        else if (gameObject.tag == "turret")
        {
            drift = 0f;
            life = 4;
            Kpoints = 8;
            InvokeRepeating("makeRocket", Random.Range(1, 3), 2f);
        }
    }


    void Update()
    {
        // While paused the unit neither moves nor processes its death.
        if (deadScript.pause)
            return;
        // Only x changes; y and z are copied from the current position, so vertical motion from
        // physics, such as a falling jet, is kept.
        Vector3 pos = new Vector3();
        pos.y = transform.position.y;
        pos.z = transform.position.z;
        pos.x = transform.position.x - drift;
        transform.position = pos;

        if (life < 1)
        {
            if (!pointAdded)
            {
                // One digit: Kpoints 8 (turret) shows the 8 sprite at the unit and a plus symbol
                // 0.5 units to its left.
                if (Kpoints < 10)
                {
                    GameObject clone2 = Instantiate(PointsFly, transform.position, transform.rotation) as GameObject;
                    clone2.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints);
                    Vector3 pos2 = transform.position;
                    pos2.x -= 0.5f;
                    GameObject clone1 = Instantiate(PointsFly, pos2, transform.rotation) as GameObject;
                    clone1.GetComponent<SpriteRenderer>().sprite = plusSymbol;
                }
                else if (Kpoints < 100)
                {
                    GameObject clone2 = Instantiate(PointsFly, transform.position, transform.rotation) as GameObject;
                    clone2.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints % 10);
                    Vector3 pos2 = transform.position;
                    pos2.x -= 0.5f;
                    GameObject clone1 = Instantiate(PointsFly, pos2, transform.rotation) as GameObject;
                    clone1.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints/10);
                    Vector3 pos3 = transform.position;
                    pos3.x -= 1f;
                    GameObject clone3 = Instantiate(PointsFly, pos3, transform.rotation) as GameObject;
                    clone3.GetComponent<SpriteRenderer>().sprite = plusSymbol;
                }
                robomovement.killPoints += Kpoints;
                pointAdded = true;
                // A dead enemy drains no more life while it plays its die animation.
                CancelInvoke("LifeReducer");
            }
            if (gameObject.tag == "jeep")
            {
                gameObject.GetComponent<Collider2D>().enabled = false;
                fire.SetActive(false);
                GetComponent<Animator>().SetBool("die", true);
                Destroy(gameObject, 1f);
            }
            else if (gameObject.tag == "jet")
            {
                Invoke("StartDie", 0.5f);
                gameObject.GetComponent<Rigidbody2D>().gravityScale = 5;
            }
            else
            {
                gameObject.GetComponent<Collider2D>().enabled = false;
                if(gameObject.tag != "turret")
                    fire.SetActive(false);
                GetComponent<Animator>().SetBool("die", true);
                Destroy(gameObject, 0.5f);
            }
        }
    }


    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "bullet")
        {
            // Vehicles lose bulletPower per bullet. The bullet is frozen, stops colliding and
            // plays its die animation, and is destroyed 0.5 s later rather than at once.
            if (gameObject.tag == "jeep" || gameObject.tag == "jet" || gameObject.tag == "tank")
            {
                life -= DragonCaller.bulletPower;
                collider.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                collider.gameObject.GetComponent<Collider2D>().enabled = false;
                Destroy(collider.gameObject, 0.5f);
                collider.gameObject.GetComponent<Animator>().SetBool("die", true);
                if (DragonCaller.fx == 0)
                    Player.GetComponent<AudioSource>().PlayOneShot(HIT);
            }
        }
        // Lasers deal double bulletPower and are reset to unit scale before their die animation.
        if (collider.gameObject.tag == "laser")
        {
            if (gameObject.tag == "jeep" || gameObject.tag == "jet" || gameObject.tag == "tank")
            {
                life -= 2*DragonCaller.bulletPower;
                collider.transform.localScale = new Vector3(1f, 1f, 1f);
                collider.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                collider.gameObject.GetComponent<Collider2D>().enabled = false;
                Destroy(collider.gameObject, 0.5f);
                collider.gameObject.GetComponent<Animator>().SetBool("die", true);
                if (DragonCaller.fx == 0)
                    Player.GetComponent<AudioSource>().PlayOneShot(HIT);
            }
        }

        // This chain handles soldiers and turrets. A soldier removes the projectile at once with
        // no animation, while a turret treats it the way vehicles do.
        if (collider.gameObject.tag == "bullet" && gameObject.tag == "soldier")
        {
            life -= DragonCaller.bulletPower; Destroy(collider.gameObject);
            if (DragonCaller.fx == 0)
                Player.GetComponent<AudioSource>().PlayOneShot(HIT);
        }
        else if (collider.gameObject.tag == "laser" && gameObject.tag == "soldier")
        {
            life -= 2 * DragonCaller.bulletPower; Destroy(collider.gameObject);
            if (DragonCaller.fx == 0)
                Player.GetComponent<AudioSource>().PlayOneShot(HIT);
        }
        else  if (collider.gameObject.tag == "laser" && gameObject.tag == "turret")
        {
            life -= 2 * DragonCaller.bulletPower;
            collider.transform.localScale = new Vector3(1f, 1f, 1f);
            collider.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            collider.gameObject.GetComponent<Collider2D>().enabled = false;
            Destroy(collider.gameObject, 0.5f);
            collider.gameObject.GetComponent<Animator>().SetBool("die", true);
            if (DragonCaller.fx == 0)
                Player.GetComponent<AudioSource>().PlayOneShot(HIT);
        }
        else if (collider.gameObject.tag == "bullet" && gameObject.tag == "turret")
        {
            life -= DragonCaller.bulletPower;
            collider.transform.localScale = new Vector3(1f, 1f, 1f);
            collider.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            collider.gameObject.GetComponent<Collider2D>().enabled = false;
            Destroy(collider.gameObject, 0.5f);
            collider.gameObject.GetComponent<Animator>().SetBool("die", true);
            if (DragonCaller.fx == 0)
                Player.GetComponent<AudioSource>().PlayOneShot(HIT);
        }



        // A jeep, soldier or tank that touches the player scores at once and dies without floating
        // digits. life is not lowered, so Update's death branch does not run and the score is not
        // added twice.
        if (collider.gameObject.tag == "Player")
        {
            if (gameObject.tag == "jeep" || gameObject.tag == "soldier" || gameObject.tag == "tank")
            {
                gameObject.GetComponent<Collider2D>().enabled = false;
                robomovement.killPoints += Kpoints;
                CancelInvoke("LifeReducer");
                if (gameObject.tag != "soldier")
                {
                    // The player loses three times the unit's remaining hit points: an unhurt tank
                    // costs 60, and a jeep left at 4 costs 12. Soldiers cost nothing extra here.
                    DragonCaller.life -= 3*life;
                    if (DragonCaller.fx == 0)
                        Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
                }
                else if (gameObject.tag == "soldier" && DragonCaller.fx == 0)
                    Player.GetComponent<AudioSource>().PlayOneShot(HIT);
                GetComponent<Animator>().SetBool("die", true);
                if (gameObject.tag == "jeep")
                    Destroy(gameObject, 1f);
                else
                    Destroy(gameObject, 0.5f);
                drift = 0;
                fire.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Moves the jet to y = −3 with x and z kept, plays its die animation and schedules destruction
    /// 1 s out. Repeated calls redo all of this; only the blast sound is guarded.
    /// </summary>
    void StartDie()
    {
        Vector3 temp = new Vector3(0, -3, 0);
        temp.x = gameObject.transform.position.x;
        temp.z = gameObject.transform.position.z;
        gameObject.transform.position = temp;
        GetComponent<Animator>().SetBool("die", true);
        Destroy(gameObject, 1f);
        if (!shipDie)
        {
            if (DragonCaller.fx == 0)
                Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
            shipDie = true;
        }
    }

    void LifeReducer()
    {
        if (robomovement.DEAD)
        {
            return;
        }
        // One point per tick for each living ground unit, so three soldiers remove 3 per second.
        DragonCaller.life--;
    }

    void makeRocket()
    {
        if (robomovement.DEAD)
        {
            return;
        }
        // A unit that has moved left of the player stops firing.
        if (gameObject.transform.position.x < Player.transform.position.x)
        {
            return;
        }

        // A jet launches from its own position rotated −90° about z; a turret launches rotated
        // +90°, from 1.5 units up and 0.5 units left.
        if (gameObject.tag == "jet")
            Instantiate(rocket, transform.position, Quaternion.AngleAxis(-90, Vector3.forward));
        else
        {
            Vector3 pos2 = transform.position;
            pos2.y += 1.5f;
            pos2.x -= 0.5f;
            Instantiate(rocket, pos2, Quaternion.AngleAxis(90, Vector3.forward));
        }
    }

    /// <summary>
    /// Maps 0 to 8 to their sprites; any other value, 9 included, returns s9. Update only passes
    /// values from 0 to 9.
    /// </summary>
    Sprite AssignImage(int num)
    {
        if (num == 0)
            return s0;
        else if (num == 1)
            return s1;
        else if (num == 2)
            return s2;
        else if (num == 3)
            return s3;
        else if (num == 4)
            return s4;
        else if (num == 5)
            return s5;
        else if (num == 6)
            return s6;
        else if (num == 7)
            return s7;
        else if (num == 8)
            return s8;
        else
            return s9;
    }


}
