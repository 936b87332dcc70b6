/*
 * Drives the player robot: it moves right each physics step, keeps score, time and level, and
 * handles every pickup and bomb it collides with. Its static fields (money, killPoints, time,
 * DEAD, the super-power flags and the message text) are read and written by other scripts such as
 * the buildings above. Start resets those statics, loads saved money and schedules level-ups and
 * the once-a-second timer. Update watches DragonCaller.life to switch into the death state, show
 * an interstitial once and save money once. OnGUI draws the counters and a colour-fading message
 * that the pickup handlers, level-ups and rewarded videos turn on and stopShow turns off.
 */
using UnityEngine;
using GoogleMobileAds.Api ;
using ChartboostSDK ;
public class robomovement : MonoBehaviour
{
	 private InterstitialAd interstitial;
	/// <summary>
	/// Set when life goes below zero; it stops movement, the timer and the centre message.
	/// </summary>
	public static bool DEAD = false;
		
	public GameObject gun1 ;
	
	public GameObject gun2 ;
	public GameObject gun3 ;
	public GameObject electric ;
	public GameObject allBody ;
	public GameObject top;
	public GameObject legs ;
	public GameObject elec ;
	
	public AudioClip magic ;
	public AudioClip BLAST ;
	public static bool bulletO =false ;
		public static bool bullet3 =false ;
	public static bool bulletFast =false ;
	public static bool redRobo =false ;
	Vector3 PlayerPosition ;
	public static int money ;
	public static int killPoints ;
	public static int time ;
	/// <summary>
	/// Ensures money is written to PlayerPrefs only once per death.
	/// </summary>
	bool moneyDone = false ;

	public Font font ;
	
	public int level = 1 ;
	/// <summary>
	/// Reset whenever life is between 0 and 199, so a later death can show another interstitial.
	/// </summary>
	bool seenAD = false ;
	private float forwardSpeed = 5 ;
	
	private GUIStyle myStyle = new GUIStyle();
		private GUIStyle myStylered = new GUIStyle();  
		private GUIStyle myStylegreen = new GUIStyle();
	
	/// <summary>
	/// Text of the centre message, shown while showMsg is true.
	/// </summary>
	public static string UpgradeMsg = "LEVEL 1" ;
	public static bool showMsg = true ;

	void OnEnable () 
	{
		// The handler is added here and removed in OnDisable so a disabled robot gets no
		// rewarded-video callbacks.
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo ;

		
	}
	
	void OnDisable () 
	{
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		
	}
	
	void didCompleteRewardedVideo (CBLocation location, int reward) 
	{
		// The reward amount reported by Chartboost is added directly to life.
		DragonCaller.life += reward ;
		UpgradeMsg = "Life+  AD Reward";
		showMsg= true ;
	}

	void Start () 
	{
		
		DEAD = false;
		// Statics outlive scene loads, so each run restarts them here.
		killPoints =0 ;
		time = 0 ;
		RequestInterstitial() ;
		money = PlayerPrefs.GetInt("MONEY" ,0);
		if (DragonCaller.fx == 1) {legs.GetComponent<AudioSource>().enabled = false ;}
		myStyle.font = font ;
		// Sizes follow screen height: on a 1080-pixel screen the message font is 108 and the
		// counters 36.
		myStyle.fontSize = Screen.height/10; 
		
		myStylered.font = font ;
		myStylered.normal.textColor = new Color(1f,0f,0f) ;
		myStylered.fontSize = Screen.height/30; 
		
		myStylegreen.font = font ;
		myStylegreen.normal.textColor = new Color(0f,1f,0f) ;
		myStylegreen.fontSize = Screen.height/30;
		Invoke("stopShow" , 2f) ;
		// Level-ups fire at 15, 30, 60, 90, 120, 200, 240, 300 and 360 seconds, then every 60
		// seconds from 400 on.
		Invoke ("LevelSetter" , 15f) ;
		Invoke ("LevelSetter" , 30f) ;
		Invoke ("LevelSetter" , 60f) ;
		Invoke ("LevelSetter" ,90f) ;
		Invoke ("LevelSetter" , 120f) ;
		Invoke ("LevelSetter" , 200f) ;
			Invoke ("LevelSetter" , 240f) ;
			Invoke ("LevelSetter" , 300f) ;
			Invoke ("LevelSetter" , 360f) ;
		InvokeRepeating("LevelSetter" , 400f , 60f) ;
		InvokeRepeating("times",0f,1f) ;
	}
	
	void Update ()
	{
		if (deadScript.pause) {legs.GetComponent<AudioSource>().enabled = false ;}
		// Below zero life the robot swaps to its whole-body object and hides the top, legs and
		// electric parts.
		if (DragonCaller.life < 0) {
			allBody.SetActive(true) ;
			top.SetActive(false) ;
				legs.SetActive(false) ;
				elec.SetActive(false) ;
			DEAD = true ;
			if (!seenAD) {showInterstitial() ;}
			if (!moneyDone) {PlayerPrefs.SetInt("MONEY" , money); moneyDone = true ;}
				
		} 
		else if (DragonCaller.life < 200) 
		{
			// The electric effect shows while life is 0 to 199.
			electric.SetActive (true);
			seenAD = false;
		} else {
			electric.SetActive (false);
		}	

	}
	
	void FixedUpdate ()
	{
		if (!DEAD) {
				
			// Adds forwardSpeed/100, 0.05 units, per physics step; at 50 steps per second that is
			// 2.5 units per second.
			PlayerPosition.x = transform.position.x + forwardSpeed / 100;
			PlayerPosition.y = transform.position.y;
			PlayerPosition.z = transform.position.z;
			transform.position = PlayerPosition;
			}
	}
	
	void OnGUI ()
	{
		GUI.Label(new Rect(Screen.width/8 , Screen.height/9f , Screen.width/4 , Screen.height/5) , "MONEY: "+money.ToString() , myStylegreen) ;
		GUI.Label(new Rect(Screen.width/2 , Screen.height/9 , Screen.width/4 , Screen.height/5) , "Kill Points : "+killPoints.ToString() , myStylered) ;
		GUI.Label(new Rect(Screen.width/1.2f , Screen.height/9 , Screen.width/4 , Screen.height/5) , "time : "+time.ToString() , myStylegreen) ;
		if (!DEAD && showMsg) {
			// PingPong over a period of 1 swings lerp between 0 and 1, fading the message red to
			// green and back every two seconds.
			float lerp = Mathf.PingPong(Time.time , 1f) ;
			myStyle.normal.textColor = Color.Lerp(new Color(1f,0f,0f) , new Color(0f,1f,0f) , lerp) ;
			GUI.Label(new Rect(Screen.width/7 , Screen.height/3 , Screen.width/4 , Screen.height/5) , UpgradeMsg , myStyle) ;
		}
	}
	
	void OnCollisionEnter2D(Collision2D collison) {
	
		if (collison.gameObject.tag == "powerup"){
			// Guns are enabled at weapon levels 3, 4 and 5; other levels only raise the count.
			topBody.weaponLvl++;
		
			if (topBody.weaponLvl ==3){gun1.SetActive(true);}
			else if (topBody.weaponLvl ==4){gun2.SetActive(true);}
			else if (topBody.weaponLvl ==5){gun3.SetActive(true);}
			
			Destroy(collison.gameObject);
		}else if(collison.gameObject.tag=="lifeorb"){
			 showMsg= true ;
			Invoke("stopShow" , 3f) ;
			 UpgradeMsg ="LIFE+" ;
			Destroy(collison.gameObject) ;
			DragonCaller.life +=50 ;
			if (DragonCaller.fx == 0) {	GetComponent <AudioSource>().PlayOneShot(magic);
			}
		} else if(collison.gameObject.tag=="rateorb"){
			 showMsg= true ;
			Invoke("stopShow" , 3f) ;
			 UpgradeMsg ="RATE+" ;
			Destroy(collison.gameObject) ;
			DragonCaller.shootRate -= 0.1f ;
			if (DragonCaller.fx == 0) {	GetComponent <AudioSource>().PlayOneShot(magic);
			}
		}else if(collison.gameObject.tag=="strengthorb"){
			 showMsg= true ;
			Invoke("stopShow" , 3f) ;
			 UpgradeMsg ="POWER+" ;
			Destroy(collison.gameObject) ;
			DragonCaller.bulletPower ++ ;
			if (DragonCaller.fx == 0) {	GetComponent <AudioSource>().PlayOneShot(magic);
			}
		}
		else if(collison.gameObject.tag=="bullet3orb"){
			bullet3 = true ;
			 showMsg= true ;
			// The timed power-ups call stopSuperPower, which clears every super-power flag at
			// once when no later timer is still pending.
			Invoke("stopShow" , 7f) ;
			Invoke("stopSuperPower",7f) ;
			 UpgradeMsg ="Bullet++" ;
			Destroy(collison.gameObject) ;
			DragonCaller.bulletPower ++ ;
			if (DragonCaller.fx == 0) {	GetComponent <AudioSource>().PlayOneShot(magic);
			}
		}else if(collison.gameObject.tag=="bulletFastorb"){
			bulletFast =true ;
			 showMsg= true ;
			Invoke("stopShow" , 7f) ;
			Invoke("stopSuperPower",7f) ;
			 UpgradeMsg ="Rate++++" ;
			Destroy(collison.gameObject) ;
			DragonCaller.bulletPower ++ ;
			if (DragonCaller.fx == 0) {	GetComponent <AudioSource>().PlayOneShot(magic);
			}
		}else if(collison.gameObject.tag=="bulletOorb"){
			bulletO =true ;
			 showMsg= true ;
			Invoke("stopShow" , 7f) ;
			Invoke("stopSuperPower",7f) ;
			 UpgradeMsg ="O-Bullet" ;
			Destroy(collison.gameObject) ;
			DragonCaller.bulletPower ++ ;
			if (DragonCaller.fx == 0) {	GetComponent <AudioSource>().PlayOneShot(magic);
			}
		}
		else if(collison.gameObject.tag=="AdHeart")
		{
			// Playing the rewarded video leads to didCompleteRewardedVideo, which grants the life.
			Chartboost.showRewardedVideo(CBLocation.Default);
			Destroy(collison.gameObject);
		}
		else if(collison.gameObject.tag=="redRoboorb")
		{
			redRobo = true ;
			// Zero Damage Mode lasts 15 seconds and tints the robot orange until stopSuperPower
			// restores the colour.
			Invoke("stopSuperPower",15f) ;
			showMsg= true ;
			Invoke("stopShow" , 15f) ;
			UpgradeMsg ="Zero Damage Mode" ;
			Destroy(collison.gameObject) ;
			DragonCaller.bulletPower ++ ;
			top.GetComponent<Renderer>().material.color = new Color(0.8f,0.2f,0f) ;
				legs.GetComponent<Renderer>().material.color = new Color(0.8f,0.2f,0f) ;
			if (DragonCaller.fx == 0) {	GetComponent <AudioSource>().PlayOneShot(magic);
			}
		}
		else if (collison.gameObject.tag =="money")
		{
			 showMsg= true ;
			Invoke("stopShow" , 3f) ;
			 UpgradeMsg ="MONEY+" ;
			Destroy(collison.gameObject) ;
			// Random.Range(1000, 5000) on ints gives 1000 to 4999.
			money += Random.Range(1000 , 5000);
			if (DragonCaller.fx == 0) {	GetComponent <AudioSource>().PlayOneShot(magic);
			}
		}
		else if (collison.gameObject.tag == "bomb")
		{
			showMsg= true ;
			Invoke("stopShow" , 3f) ;
			if (!redRobo) {UpgradeMsg ="Heavy Damage" ;}
			else {UpgradeMsg ="No Damage" ;}
			Destroy(collison.gameObject , 1) ;
			// The bomb stays a second for its die animation, with its collider off so it cannot
			// hit again.
			collison.gameObject.GetComponent<Animator>().SetBool("die" , true);
			collison.gameObject.GetComponent<Collider2D>().enabled =false ;
			// The 250 damage is skipped entirely while redRobo is set.
			if (!redRobo) {DragonCaller.life -= 250 ;}
			if (DragonCaller.fx == 0) {	GetComponent <AudioSource>().PlayOneShot(BLAST);
			}
		}
	}

	void stopShow ()
	{
		// Any pending stopShow hides whichever message is current, so a short timer from an
		// earlier pickup can cut a newer message short.
		showMsg= false ;
	}

	void LevelSetter ()
	{
		showMsg = true ;
		level++ ;
		UpgradeMsg = "LEVEL "+level.ToString() ;
		Invoke("stopShow" , 2f) ;
	}

	void times ()
	{
		// The clock counts whole seconds only while the game is neither paused nor over.
		if (deadScript.pause || DEAD) {return ;}
		time++ ;
	}

	void stopSuperPower ()
	{
		if (IsInvoking("stopSuperPower")) {return ;}
		bullet3 =bulletO=bulletFast =redRobo = false ;
		Color newCol = new Color(1,1,1);
		// In scene index 1 the restored colour follows DragonCaller.btnVal from 1 to 6; elsewhere,
		// or for other values, it is white.
		if (Application.loadedLevel==1) 
		{ 
			if (DragonCaller.btnVal == 1) { newCol = new Color (1, 1, 1); } 
			else if (DragonCaller.btnVal == 2) { newCol = new Color (0.34f, 1f, 0.4f); } 
			else if (DragonCaller.btnVal == 3) { newCol = new Color (0.91f, 0.454f, 0.454f); } 
			else if (DragonCaller.btnVal == 4){ newCol = new Color(0f,0.69f,0.65f); }
			else if (DragonCaller.btnVal == 5) { newCol = new Color (1f, 0.83f, 0.16f); } 
			else if (DragonCaller.btnVal == 6) { newCol = new Color (0.317f, 0.26f, 0.26f); } 
		}
		top.GetComponent<Renderer>().material.color = newCol;
		legs.GetComponent<Renderer>().material.color = newCol;
	}
	
	 private void RequestInterstitial()
    	{
       	 string adUnit = "YOUR_AD_UNIT_ID";

       		 // Each call builds a new interstitial and starts loading it, so one is ready for the
       		 // next death.
       		 interstitial = new InterstitialAd (adUnit);
        	AdRequest request = new AdRequest.Builder ().Build ();
       		 interstitial.LoadAd (request);
    	}



   		 private void showInterstitial()
    	{
        	// If loading has not finished no ad is shown, yet seenAD is still set so Update does
        	// not retry during this death.
        	if (interstitial.IsLoaded ()) {
        	    	interstitial.Show ();
			
			}
		RequestInterstitial ();
		seenAD = true ;
			
    	


    	}


}
