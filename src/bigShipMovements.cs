/*
 * Drives one enemy vehicle whose kind is chosen by its tag. OnEnable sets hit points and a kill
 * reward, lowers the static DragonCaller.life by 2 every second, and starts the repeating Open and
 * Rocket timers. Open picks a new hover target relative to the player, and for battleship and
 * bomberjet also fires aimed bullets; Update eases the vehicle toward that target each frame.
 * Shots that hit it lower life in OnTriggerEnter2D. Once life reaches zero, Update awards points
 * once, spawns floating digit sprites, drops the body under gravity (except supertank) and
 * schedules StartDie, makeGun and destruction; the static robomovement.DEAD flag halts movement
 * and firing.
 */
using UnityEngine;
using UnityEngine.UI;

public class bigShipMovements : MonoBehaviour {
	public Sprite s1;
	public Sprite s2;
	public Sprite s3;
	public Sprite s4;
	public Sprite s5;
	public Sprite s6;
	public Sprite s7;
	public Sprite s8;
	public Sprite s9;
	public Sprite s0;
	public Sprite plusSymbol;

	public AudioClip HIT;
	public AudioClip BLAST;
	/// <summary>
	/// Hit points, which also gate the death branch in Update and the damage cases in
	/// OnTriggerEnter2D; OnEnable does not set them for tags it does not list.
	/// </summary>
	private int life;
	/// <summary>
	/// Reward added once to robomovement.killPoints and shown as floating digits; values of 100 or
	/// more use the three-digit layout.
	/// </summary>
	private int Kpoints;
	/// <summary>
	/// ytemp and xtemp are the target height and the horizontal lead ahead of the player's x; xtemp
	/// starts at 15 and ytemp at 0 until Open first runs.
	/// </summary>
	private float ytemp;
	private float xtemp=15;
	private float step;
	public float speed=2;
	private Vector3 toPos= new Vector3();
	private GameObject Player;
	public Rigidbody2D bulletCal;
	public Rigidbody2D rocket;

	public GameObject gun1;
	public GameObject gun2;
	public GameObject gun3;
	public GameObject gun4;
	public GameObject PointsFly;




	/// <summary>
	/// One-shot flags, because the life&lt;=0 branch in Update runs on every frame but the reward
	/// and makeGun must happen once.
	/// </summary>
	private bool madeGun;
	private bool shipDie;
	public GameObject shootPlace1;
	public GameObject shootPlace2;

	// Use this for initialization
	void Start () {
		Player = GameObject.Find("Robot");

	}
	void OnEnable () {
		if(this.gameObject.tag=="battleship")
		{
			life =60;
			Kpoints =  20;
			// LifeReducer first runs 1 second after enabling, then every second for as long as
			// this component exists.
			InvokeRepeating("LifeReducer",1,1);

			// The engine sound is switched on only when DragonCaller.fx is 0, the same check that
			// gates every clip in this class.
			if(DragonCaller.fx == 0)
			{this.GetComponent<AudioSource>().enabled=true;}
		}
		else if(this.gameObject.tag=="helicopter")
		{
			life=12;
			Kpoints =10;
			InvokeRepeating("LifeReducer",1,1);
			if(DragonCaller.fx == 0)
			{this.GetComponent<AudioSource>().enabled=true;}
		}
		else if(this.gameObject.tag=="supertank")
		{
			life =200;
			Kpoints =  50;
			InvokeRepeating("LifeReducer",1,1);

		}
		else if(this.gameObject.tag=="bomberjet")
		{
			life  =600;
			Kpoints =  100;
			InvokeRepeating("LifeReducer",1,1);

		}


		// Open runs at once and then every 2 seconds, Rocket at once and then every 5; both return
		// early while robomovement.DEAD is set.
		InvokeRepeating("Open",0,2);
		InvokeRepeating("Rocket",0,5);


	}
	// Update is called once per frame
	void Update () {
		if(robomovement.DEAD)
		{return;
		}
		if (life>0)
		{

			toPos.y = ytemp ;
			toPos.z =  this.transform.position.z;
			// The target tracks the player: with the player at x 40 and xtemp 13, the ship heads
			// for x 53 at height ytemp.
			toPos.x =  Player.transform.position.x + xtemp ;
			// step limits travel to speed units per second, and MoveTowards does not move past the
			// target.
			step =   speed * Time.deltaTime;
			this.transform.position=Vector3.MoveTowards(this.transform.position, toPos, step);


		}

		if(life<=0)
		{
			if(!shipDie)
			{
				// StartDie runs 1 second after the first frame with life at or below zero.
				Invoke("StartDie",1);
				shipDie=true;
				robomovement.killPoints+=Kpoints;
				

					// Two-digit reward: for 20, the ones digit 0 sits at the ship, the tens digit
					// 2 half a unit to the left and the plus sign one unit to the left, so it
					// reads +20.
					if(Kpoints < 100)
					{
					GameObject numObj= Instantiate(PointsFly, this.transform.position, this.transform.rotation) as GameObject;


					numObj.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints%10);
					Vector3 pos = this.transform.position;
					pos.x-=0.5f;
				    GameObject numObj1= Instantiate(PointsFly, pos, this.transform.rotation) as GameObject;


					numObj1.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints/10);
					pos = this.transform.position;
					pos.x-=1;
					GameObject numObj2= Instantiate(PointsFly, pos, this.transform.rotation) as GameObject;
				    numObj2.GetComponent<SpriteRenderer>().sprite =plusSymbol;


					}
					else
					{
					    // Three-digit reward: for 100, Kpoints%10 gives 0, (Kpoints/10)%10 gives 0
					    // and Kpoints/100 gives 1, laid out right to left with the plus sign 1.5
					    // units to the left.
					    GameObject numObj= Instantiate(PointsFly, this.transform.position, this.transform.rotation) as GameObject;
						
						
						numObj.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints%10);
						Vector3 pos = this.transform.position;
						pos.x-=0.5f;
						GameObject numObj1= Instantiate(PointsFly, pos, this.transform.rotation) as GameObject;
						
						
					   numObj1.GetComponent<SpriteRenderer>().sprite = AssignImage((Kpoints/10)%10);
						pos = this.transform.position;
						pos.x-=1;
						GameObject numObj2= Instantiate(PointsFly, pos, this.transform.rotation) as GameObject;
						numObj2.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints/100);
						pos = this.transform.position;
						pos.x-=1.5f;
						GameObject numObj3= Instantiate(PointsFly, pos, this.transform.rotation) as GameObject;
						numObj3.GetComponent<SpriteRenderer>().sprite =plusSymbol;
						


					}



			}
			// Runs on every frame while dead: every tag except supertank falls with gravity scale
			// 5.
			if(this.gameObject.tag != "supertank")
			{
			this.gameObject.GetComponent<Rigidbody2D>().gravityScale=5;
			}
			// Supertank and bomberjet keep easing toward their last target while dying.
			if(this.gameObject.tag =="supertank" ||this.gameObject.tag =="bomberjet" )
			{
				toPos.y = ytemp ;
				toPos.z =  this.transform.position.z;
				toPos.x =  Player.transform.position.x + xtemp ;
				step =   speed * Time.deltaTime;
				this.transform.position=Vector3.MoveTowards(this.transform.position, toPos, step);


			}
			// With root motion off, the Animator no longer drives the transform during the death
			// phase.
			this.gameObject.GetComponent<Animator>().applyRootMotion=false;
			Destroy(this.gameObject, 2);
			if(!madeGun){Invoke("makeGun", 0);madeGun=true;}
			

		}

	}
	/// <summary>
	/// A bullet costs DragonCaller.bulletPower hit points, a laser twice that and a playerRocket
	/// three times that; with bulletPower 2, a bullet and then a laser take a helicopter from 12 to
	/// 10 to 6. Each hitting shot is made kinematic, loses its collider so it cannot hit again,
	/// plays its die animation and is destroyed after 1 second.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider)
	{  if(collider.gameObject.tag == "bullet" && life>0)
		{
			Destroy(collider.gameObject,1);
			collider.gameObject.GetComponent<Animator>().SetBool("die",true);
			collider.gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
			collider.gameObject.GetComponent<Collider2D>().enabled=false;
			life -=DragonCaller.bulletPower;

			if(DragonCaller.fx == 0)
			{Player.GetComponent<AudioSource>().PlayOneShot(HIT); }
		}
		else if(collider.gameObject.tag == "laser" && life>0)
		{
			Destroy(collider.gameObject,1);
			collider.gameObject.GetComponent<Animator>().SetBool("die",true);
			collider.gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
			collider.gameObject.GetComponent<Collider2D>().enabled=false;
			collider.transform.localScale= new Vector3(1,1,1);
			life -=2*DragonCaller.bulletPower;

			if(DragonCaller.fx == 0)
			{Player.GetComponent<AudioSource>().PlayOneShot(HIT); }
		}

		else if(collider.gameObject.tag == "bullet" || collider.gameObject.tag == "laser")
		{
			// Once life is gone, bullets and lasers are still stopped and shown dying, but they
			// deal no damage.
			collider.transform.localScale= new Vector3(1,1,1);
			Destroy(collider.gameObject, 1);
			
			collider.gameObject.GetComponent<Animator>().SetBool("die",true);
			
			collider.gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
			collider.gameObject.GetComponent<Collider2D>().enabled=false;
			collider.transform.localScale= new Vector3(1,1,1);
			if(DragonCaller.fx == 0)
			{Player.GetComponent<AudioSource>().PlayOneShot(HIT); }
		}


		// This check stands apart from the chain above and plays no hit sound; it also disables
		// the rocket's seeker component.
		if(collider.gameObject.tag == "playerRocket" &&life>0)
		{
			Destroy(collider.gameObject,1);
			collider.gameObject.GetComponent<Animator>().SetBool("die",true);
			collider.gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
			collider.gameObject.GetComponent<Collider2D>().enabled=false;
			life -=3*DragonCaller.bulletPower;
			collider.gameObject.GetComponent<seeker>().enabled=false;
		}
		
		
	}


	/// <summary>
	/// Only battleship, bomberjet and helicopter play the blast on touching the floor, at volume
	/// 0.2; supertank stays silent.
	/// </summary>
	void OnCollisionEnter2D(Collision2D collider)
	{
		if(collider.gameObject.tag == "floor" )
		{
			if(this.gameObject.tag =="battleship" || this.gameObject.tag =="bomberjet"  || this.gameObject.tag =="helicopter")
			{
				if(DragonCaller.fx == 0)
				{ Player.GetComponent<AudioSource>().PlayOneShot(BLAST,0.2f );
				}
			}
		}
		


	}

	/// <summary>
	/// Every 2 seconds, battleship and bomberjet fire a volley, and every tag picks a new hover
	/// target.
	/// </summary>
	void Open()
	{
		if(robomovement.DEAD)
		{return;
		}
		if(this.gameObject.tag=="battleship")
		{
			// Close hides both shootPlace objects 0.05 seconds later, so they show only briefly on
			// each volley.
			Invoke("Close", 0.05f);
			shootPlace1.SetActive(true);
			shootPlace2.SetActive(true);
			// One bullet per child except the last two; with 6 children, it fires from children 0
			// to 3.
			for(int i=0; i<this.transform.childCount-2;i++)
			{
				// shootDir is not normalised, so the force shootDir*300 grows with distance to the
				// player; atan2 turns the bullet to face along it.
				Vector3 shootDir= (Player.transform.position - this.gameObject.transform.position);
			Vector3 bulletPos = transform.GetChild(i).gameObject.transform.position;
			bulletPos.z+=5;
			bulletPos.x-=1.2f;
			transform.GetChild(i).gameObject.SetActive(true);
			Rigidbody2D bullet = Instantiate(bulletCal, bulletPos,  transform.rotation) as Rigidbody2D;
				bullet.transform.rotation= Quaternion.Euler( 0, 0, Mathf.Atan2(shootDir.y, shootDir.x) * Mathf.Rad2Deg );
				bullet.AddForce(shootDir*300);
			


			}

		   // The int overload of Random.Range excludes its maximum, so xtemp is 12, 13 or 14; the
		   // float overload puts ytemp anywhere from 0.5 to 3.
		   xtemp =  Random.Range(12,15);
		   ytemp =  Random.Range(0.5f,3);
		}
		else if(this.gameObject.tag=="bomberjet")
		{
			Invoke("Close",0.05f);
			shootPlace1.SetActive(true);
			shootPlace2.SetActive(true);
			// Bomberjet fires from every child except the last five, 1.6 units lower than the
			// battleship's offset.
			for(int i=0; i<this.transform.childCount-5;i++)
			{
				Vector3 shootDir= Player.transform.position - this.gameObject.transform.position;
				Vector3 bulletPos = transform.GetChild(i).gameObject.transform.position;
				bulletPos.z+=5;
				bulletPos.x-=1.2f;
				bulletPos.y-=1.6f;
				transform.GetChild(i).gameObject.SetActive(true);
				Rigidbody2D bullet = Instantiate(bulletCal, bulletPos,  transform.rotation) as Rigidbody2D;
				bullet.transform.rotation= Quaternion.Euler( 0, 0, Mathf.Atan2(shootDir.y, shootDir.x) * Mathf.Rad2Deg );
				bullet.AddForce(shootDir*300);
				
				
				
			}
			   // xtemp is an integer from 5 to 14, and ytemp lies between 2 and 3.5.
			   xtemp =  Random.Range(5,15);
			   ytemp =  Random.Range(2f,3.5f );
			
		}
		else if(this.gameObject.tag =="helicopter")
		{
			xtemp =  Random.Range(6.5f,13f);
			// The int overload makes ytemp 0, 1 or 2.
			ytemp =  Random.Range(0,3);
		}

		else if(this.gameObject.tag =="supertank")
		{
			xtemp =  Random.Range(8,15);
			// Ground-level height; xtemp from the int overload is 8 to 14.
			ytemp=-2.2f;
		}
		else
		{
			xtemp =  Random.Range(8,15);
			// Other tags swap height between 0.5 and 2.5 on each call; starting from 0, the first
			// call gives 0.5.
			if(ytemp ==0.5f)
			{
				ytemp =2.5f;
			}
			else
			{
			ytemp =  0.5f;
			}

		}
	}
	void Close()
	{
		shootPlace1.SetActive(false);
		shootPlace2.SetActive(false);
	}

	/// <summary>
	/// Snaps the body to y -3 while keeping x and z, hides every child, starts the die animation
	/// and plays the blast.
	/// </summary>
	void StartDie()
	{
        Vector3 temp = new Vector3(0 , -3, 0);
        temp.x = this.gameObject.transform.position.x;
        temp.z = this.gameObject.transform.position.z;
        this.gameObject.transform.position = temp;

        for (int i=0; i<this.transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(false);
        }

        this.GetComponent<Animator>().SetBool("die",true);

		if(DragonCaller.fx == 0)
		{Player.GetComponent<AudioSource>().PlayOneShot(BLAST);}
		


	}
	/// <summary>
	/// Runs every second for the four listed tags for as long as this object exists, including its
	/// death phase.
	/// </summary>
	void LifeReducer()
	{

		DragonCaller.life-=2;
		
	}


	/// <summary>
	/// Supertank launches three rockets from one point 3 units up and 3 to the right, all turned 90
	/// degrees about z; bomberjet adds three more turned 150 degrees. Other tags fire none.
	/// </summary>
	void    Rocket()
	{
		if(robomovement.DEAD)
		{return;
		}
		Vector3 RocketPos;
	    if(this.gameObject.tag=="supertank")
		{
		 RocketPos = this.transform.position;
		    RocketPos.y+=3;
			RocketPos.x+=3;
			RocketPos.z=2;
				Instantiate(rocket, RocketPos,Quaternion.AngleAxis(90, Vector3.forward));
				Instantiate(rocket, RocketPos,Quaternion.AngleAxis(90, Vector3.forward));
				Instantiate(rocket, RocketPos,Quaternion.AngleAxis(90, Vector3.forward));
				
		}
		else if(this.gameObject.tag=="bomberjet")
		{
			RocketPos = this.transform.position;
			RocketPos.y+=3;
			RocketPos.x+=3;
			RocketPos.z=2;
				Instantiate(rocket, RocketPos,Quaternion.AngleAxis(90, Vector3.forward));
				Instantiate(rocket, RocketPos,Quaternion.AngleAxis(90, Vector3.forward));
				Instantiate(rocket, RocketPos,Quaternion.AngleAxis(90, Vector3.forward));
			RocketPos = this.transform.position;
			RocketPos.y+=3;
			RocketPos.x+=3;
			RocketPos.z=2;
				Instantiate(rocket, RocketPos,Quaternion.AngleAxis(150, Vector3.forward));
				Instantiate(rocket, RocketPos,Quaternion.AngleAxis(150, Vector3.forward));
				Instantiate(rocket, RocketPos,Quaternion.AngleAxis(150, Vector3.forward));
		}

	}


	/// <summary>
	/// At most one weapon object spawns where the enemy died; which one depends on the tag,
	/// topBody.weaponLvl and, above level 1, a matching DragonCaller.WL flag.
	/// </summary>
	void  makeGun()
	{
		Vector3 pos;
		pos= this.gameObject.transform.position;

		if(this.gameObject.tag=="battleship" && topBody.weaponLvl==1)
		{
			Instantiate(gun1,pos,transform.rotation);
		}
		else if(this.gameObject.tag=="battleship" && topBody.weaponLvl==2 && DragonCaller.WL1)
		{
			Instantiate(gun2,pos,transform.rotation);
		}
		else if(this.gameObject.tag=="supertank" && topBody.weaponLvl==3 && DragonCaller.WL2)
		{
			Instantiate(gun3,pos,transform.rotation);
		}
		else if(this.gameObject.tag=="bomberjet" && topBody.weaponLvl==4 && DragonCaller.WL3)
		{
			Instantiate(gun4,pos,transform.rotation);
		}

	}

	/// <summary>
	/// Maps 0 to 8 to their sprites; any other value, including 9, negatives and values above 9,
	/// returns s9.
	/// </summary>
	Sprite AssignImage(int num )
	{
		if(num==0)
		{return(s0);}
		else if(num==1)
		{return(s1);}
		else if(num==2)
		{return(s2);}
		else if(num==3)
		{return(s3);}
		else if(num==4)
		{return(s4);}
		else if(num==5)
		{return(s5);}
		else if(num==6)
		{return(s6);}
		else if(num==7)
		{return(s7);}
		else if(num==8)
		{return(s8);}
		else
		{return(s9);}

	}

}
