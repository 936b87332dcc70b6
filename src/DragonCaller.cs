/*
 * Runs a robot selection and shop screen that cycles through six robots, shows each one's stats,
 * and sells robot unlocks and three gun levels for money saved in PlayerPrefs. Start resets the
 * selection to the first robot and loads the music and FX settings. NextClicked advances the
 * static selection index and loads that robot's stats, while Update slides the robot models
 * between three marker positions according to that index. OnGUI draws the stats, money, NEXT
 * button and sound toggles, and calls UnlockDragons and BuyGun for the robot on show. The static
 * fields fx, life and defence are also read or changed by Killme, and pressing PLAY switches the
 * GUI to a full-screen button that loads scene 1.
 */
using UnityEngine;


public class DragonCaller : MonoBehaviour {

	public Font font28;

	/// <summary>
	/// Index of the robot on show, from 1 to 6; NextClicked wraps 7 back to 1, and Update,
	/// NextClicked and OnGUI all branch on it.
	/// </summary>
	public static int btnVal;

	/// <summary>
	/// Set by BuyGun each GUI pass for every gun level the shown robot owns; NextClicked clears all
	/// three when the selection changes, so they only describe the current robot.
	/// </summary>
	public static bool WL1;

	public static bool WL2;

	public static bool WL3;

	bool start =false;

	/// <summary>
	/// 0 means music plays; it is kept in step with the "music" PlayerPrefs key.
	/// </summary>
	public static int music =0;

	/// <summary>
	/// 0 means effect sounds play; the PlayOneShot calls in both classes check it before playing.
	/// </summary>
	public static int fx =0;

	/// <summary>
	/// Speed in world units per second for the MoveTowards slides in Update.
	/// </summary>
	public float fast =10f;

	public GameObject roboBlack;

	public GameObject roboBlue;

	public GameObject roboGreen;

	public GameObject roboRed;

	public GameObject roboOrange;

	public GameObject roboDef;

	public GameObject rytPos;

	public GameObject StartPos;

	public GameObject endPos;

	/// <summary>
	/// Time.time at or after which NEXT may advance again; each advance pushes it 1.7 seconds
	/// ahead.
	/// </summary>
	public float shootTime=5f;

	public GameObject Music;

	public GameObject tuts;

	private string robotName;
	
	private string lifeS;
	
	private string defenceS;
	
	private string power;
	
	private string rate;
	
	public Camera cam;
	
	/// <summary>
	/// Stats of the selected robot; Killme subtracts hit damage from life and uses defence to
	/// reduce it.
	/// </summary>
	public static int life=1;
	
	public static int bulletPower=1;
	
	public static int defence=1;
	
	public static float shootRate=0.1f;

	/// <summary>
	/// True while the shop GUI is shown; PLAY sets it to false, which makes OnGUI show only the
	/// full-screen continue button.
	/// </summary>
	bool YESGUI=true;
	
	private GUIStyle bigStyle = new GUIStyle();
	
	private GUIStyle smallStyle = new GUIStyle();
	
	private GUIStyle smallColorStyle = new GUIStyle();
	
	void Start () {
		// Restores normal time so the deltaTime-based motion and the 2-second Invoke calls
		// actually advance.
		Time.timeScale=1;
		btnVal=1;
		robotName="STEEL BOT";
		lifeS="***";
		defenceS="***";
		power="***";
		rate="***";
		// These values match the btnVal 1 case in NextClicked, so the first robot starts with its
		// own stats.
		life=600;
		bulletPower=1;
		shootRate=0.1f;
		defence=1;
		music=PlayerPrefs.GetInt("music",0);
		// The key defaults to 0, so music is on at first run.
		if(music ==0){
			Music.SetActive(true);
		}
		else{
			Music.SetActive(false);
		}
		fx=PlayerPrefs.GetInt("fx",0);
	}

	void Update () {
		Debug.Log("BtnVal="+btnVal);
		// Distance a robot may move this frame, e.g. fast 10 at 0.02 s per frame gives 0.2 units.
		float step = fast * Time.deltaTime;
		// In each case the previous robot slides to endPos, the current one slides to rytPos, and
		// the next one is placed at StartPos so it is ready to slide in. The order is Def, Green,
		// Red, Blue, Orange, Black; for example btnVal 2 moves roboDef out, roboGreen in, and
		// parks roboRed.
		if (btnVal ==1) {
			// start stays false until the first advance, so roboBlack is not pulled toward endPos
			// on the first screen.
			if (start) {
				roboBlack.transform.position = Vector3.MoveTowards (roboBlack.transform.position, endPos.transform.position, step);
			}
			roboDef.transform.position = Vector3.MoveTowards (roboDef.transform.position, rytPos.transform.position, step);
			roboGreen.transform.position=StartPos.transform.position;
		}
		else if (btnVal ==2) {
			roboDef.transform.position = Vector3.MoveTowards (roboDef.transform.position, endPos.transform.position, step);
			roboGreen.transform.position = Vector3.MoveTowards (roboGreen.transform.position, rytPos.transform.position, step);
			roboRed.transform.position=StartPos.transform.position;
		}
		else if (btnVal ==3) {
			roboGreen.transform.position = Vector3.MoveTowards (roboGreen.transform.position, endPos.transform.position, step);
			roboRed.transform.position = Vector3.MoveTowards (roboRed.transform.position, rytPos.transform.position, step);
			roboBlue.transform.position=StartPos.transform.position;
		}
		else if (btnVal ==4) {
			roboRed.transform.position = Vector3.MoveTowards (roboRed.transform.position, endPos.transform.position, step);
			roboBlue.transform.position = Vector3.MoveTowards (roboBlue.transform.position, rytPos.transform.position, step);
			roboOrange.transform.position=StartPos.transform.position;
		}
		else if (btnVal ==5) {
			roboBlue.transform.position = Vector3.MoveTowards (roboBlue.transform.position, endPos.transform.position, step);
			roboOrange.transform.position = Vector3.MoveTowards (roboOrange.transform.position, rytPos.transform.position, step);
			roboBlack.transform.position=StartPos.transform.position;
		}
		else if (btnVal ==6) {
			roboOrange.transform.position = Vector3.MoveTowards (roboOrange.transform.position, endPos.transform.position, step);
			roboBlack.transform.position = Vector3.MoveTowards (roboBlack.transform.position, rytPos.transform.position, step);
			roboDef.transform.position=StartPos.transform.position;
		}

	}
	
	
	/// <summary>
	/// The click sound plays even when the cooldown blocks the advance, and the stats below are
	/// then reassigned with the values they already hold.
	/// </summary>
	void NextClicked(){
		//go to next dragon
		if(fx==0){
			GetComponent<AudioSource>().PlayOneShot(btn_yes);
		}
		// Example: with shootTime 5, a click at t=6 advances and sets shootTime to 7.7, and a
		// click at t=7 only plays the sound.
		if(Time.time>=shootTime){
			WL1 =false;
			WL2 =false;
			WL3 =false;
			start=true;
			// Reaching 7 wraps to the first robot, so btnVal always stays between 1 and 6.
			btnVal++;
			if(btnVal ==7){
				btnVal=1;
			}
			shootTime=Time.time+1.7f;
		}
		// The star strings are only shown as labels; life, bulletPower, shootRate and defence are
		// the values used in play, and shootRate is 0.1 in every case.
		if(btnVal ==1){
			lifeS="***";
			robotName="STEEL BOT";
			defenceS="***";
			power="***";
			rate="***";
			life=600;
			bulletPower=1;
			shootRate=0.1f;
			defence=1;
			
		}
		else if(btnVal ==2){
			lifeS="****";
			robotName="NICKEL BOT";
			defenceS="***";
			power="***";
			rate="******";
			life=900;
			bulletPower=1;
			shootRate=0.1f;
			defence=1;
			
		}
		else if(btnVal ==3){
			lifeS="*****";
			robotName="COPPER BOT";
			defenceS="***";
			power="******";
			rate="****";
			life=1200;
			bulletPower=3;
			shootRate=0.1f;
			defence=1;
			
		}
		else if(btnVal ==4){
			lifeS="******";
			robotName="CHROMIUM BOT";
			defenceS="******";
			power="***";
			rate="****";
			life=1500;
			bulletPower=1;
			shootRate=0.1f;
			defence=3;
		}
		else if(btnVal ==5){
			lifeS="*******";
			robotName="GOLDEN BOT";
			defenceS="****";
			power="****";
			rate="****";
			life=1800;
			bulletPower=2;
			shootRate=0.1f;
			defence=2;
		}
		else if(btnVal ==6){
			lifeS="********";
			robotName="BLACK ALLOY BOT";
			defenceS="*****";
			power="*****";
			rate="*****";
			life=2000;
			bulletPower=3;
			shootRate=0.1f;
			defence=3;
			
		}
	}
	/// <summary>
	/// Unity may call this several times per frame; the style settings are rebuilt on each call so
	/// font sizes follow the current screen height.
	/// </summary>
	void OnGUI(){
		// lerp moves from 0 to 1 and back over two seconds, e.g. t=1.3 gives 0.7, which makes the
		// colours pulse between red and green.
		float lerp = Mathf.PingPong (Time.time, 1.0f);
		
		GUIStyle TITLEstyle = new GUIStyle ();
		TITLEstyle.font = font28;
		TITLEstyle.alignment = TextAnchor.MiddleCenter;
		TITLEstyle.normal.textColor = new Color (0.3f, 0.8f, 0.3f);
		// Integer division, e.g. a 1080-pixel-high screen gives size 56.
		TITLEstyle.fontSize = Screen.height / 19;
		
		smallColorStyle.font = font28;
		smallColorStyle.alignment = TextAnchor.MiddleCenter;
		smallColorStyle.normal.textColor = Color.Lerp (new Color (1, 0f, 0f), new Color (0, 1f, 0f), lerp );
		smallColorStyle.fontSize = Screen.height / 25;
		
		
		smallStyle.font = font28;
		smallStyle.normal.textColor = new Color (1, 1, 1f);
		smallStyle.fontSize = Screen.height / 25;
		
		GUIStyle PTITLEstyle = new GUIStyle ();
		PTITLEstyle.font = font28;
		PTITLEstyle.normal.textColor = new Color (0.2f, 0.5f, 0f);
		PTITLEstyle.fontSize = Screen.height / 10;
		
		bigStyle.font = font28;
		bigStyle.normal.textColor = Color.Lerp (new Color (1, 0f, 0f), new Color (0.2f, 0.8f, 0f), lerp );
		
		bigStyle.fontSize = Screen.height / 11;
		if(YESGUI){
			if (btnVal ==1) {

				// Each robot has its own "lock" key suffix and unlock price; the first robot costs
				// 0, so Buy always succeeds for it.
				UnlockDragons("b1",0);

				BuyGun(roboDef,5000,10000,15000);

			} else if (btnVal == 2){

				UnlockDragons("g1",50000);

				BuyGun(roboGreen,10000,15000,20000);
				
			}
			else if (btnVal == 3){
				
				UnlockDragons("r1",100000);

				BuyGun(roboRed,15000,20000,25000);
				
			}
			else if (btnVal == 4){
				UnlockDragons("b2",150000);

				BuyGun(roboBlue,25000,30000,35000);
				
			}
			else if (btnVal == 5){
				UnlockDragons("g2",200000);

				BuyGun(roboOrange,30000,35000,40000);
				
			}
			else if (btnVal == 6){
				UnlockDragons("r2",300000);

				BuyGun(roboBlack,35000,40000,50000);
				
			}
			
			// A failed purchase sets InsufficientBool, and InsufficientBoolFunc clears it 2
			// seconds later, so the warning replaces the money display for about that long.
			if(InsufficientBool){
				GUI.Label (new Rect (Screen.width / 1.4f, Screen.height / 3.8f, Screen.width / 5.3f, Screen.height / 12), "Low Money!",TITLEstyle);
			}else{
				GUI.Label (new Rect (Screen.width / 1.4f, Screen.height / 3.8f, Screen.width / 5.3f, Screen.height / 12), "$ "+PlayerPrefs.GetInt("MONEY",0).ToString(),TITLEstyle);
			}
			
			if (GUI.Button (new Rect (Screen.width / 1.2f, Screen.height / 10f, Screen.width / 10, Screen.height / 10), "NEXT", bigStyle)) {
				NextClicked();
			}
			GUI.Label (new Rect (Screen.width / 1.9f, Screen.height- Screen.height / 2f, Screen.width / 5, Screen.height / 12), "Life ",smallStyle);
			GUI.Label (new Rect (Screen.width / 1.9f, Screen.height- Screen.height / 2.4f, Screen.width / 5, Screen.height / 12), "Defence ",smallStyle);
			GUI.Label (new Rect (Screen.width / 1.9f, Screen.height- Screen.height / 3f, Screen.width / 5, Screen.height / 12), "Power ",smallStyle);
			GUI.Label (new Rect (Screen.width / 1.75f, Screen.height- Screen.height / 1.75f, Screen.width / 3f, Screen.height / 12), robotName,smallStyle);
			GUI.Label (new Rect (Screen.width / 1.55f, Screen.height- Screen.height / 2f, Screen.width / 3f, Screen.height / 12), lifeS,smallStyle);
			GUI.Label (new Rect (Screen.width / 1.55f, Screen.height- Screen.height / 2.4f, Screen.width / 3.8f, Screen.height / 12), defenceS,smallStyle);
			GUI.Label (new Rect (Screen.width / 1.55f, Screen.height- Screen.height / 3f, Screen.width / 5.2f, Screen.height / 12), power,smallStyle);

			// Because of short-circuit &&, only the button that matches the current state is drawn
			// and tested, so one toggle shows at a time. Clicking it flips both the static value
			// and the PlayerPrefs key.
			if (music == 0 && GUI.Button (new Rect (Screen.width / 12f, Screen.height / 1.27f, Screen.width / 7, Screen.height / 20), "Music: On",smallColorStyle)) {
				PlayerPrefs.SetInt("music",1);
				Music.SetActive(false);
				music=1;
			}
			else if (music == 1 && GUI.Button (new Rect (Screen.width / 12f, Screen.height / 1.27f, Screen.width / 7, Screen.height / 20), "Music: OFF",smallColorStyle)) {
				PlayerPrefs.SetInt("music",0);
				Music.SetActive(true);
				music=0;
			}
			
			// Turning FX back on plays btn_yes right after fx becomes 0, which confirms the
			// change.
			if (fx == 0 && GUI.Button (new Rect (Screen.width / 12f, Screen.height / 1.17f, Screen.width / 7, Screen.height / 20), "FX: On",smallColorStyle)) {
				PlayerPrefs.SetInt("fx",1);
				fx=1;
			}
			else if (fx == 1 && GUI.Button (new Rect (Screen.width / 12f, Screen.height / 1.17f, Screen.width / 7, Screen.height / 20), "FX: OFF",smallColorStyle)) {
				PlayerPrefs.SetInt("fx",0);
				fx=0;
				GetComponent<AudioSource>().PlayOneShot(btn_yes);
			}

		}
		else if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height),string.Empty, bigStyle)) {
			// Shown only after PLAY has cleared YESGUI; a click anywhere loads scene index 1.
			Application.LoadLevel(1);
			if(fx==0){
				GetComponent<AudioSource>().PlayOneShot(btn_yes);
			}
		}
	}
	
	/// <summary>
	/// "lock"+n in PlayerPrefs holds 1 once the robot is owned, which shows PLAY; otherwise Buy and
	/// a price label are shown. Example: with MONEY 60000, buying "g1" for 50000 leaves 10000 and
	/// sets lockg1 to 1, so the next GUI pass shows PLAY.
	/// </summary>
	void UnlockDragons(string n, int val){

		if(PlayerPrefs.GetInt("lock"+n,0)==1) {
			if (GUI.Button (new Rect (Screen.width / 1.225f, Screen.height / 1.26f, Screen.width / 3, Screen.height / 5), "PLAY", bigStyle)) {
				YESGUI=false;
				tuts.SetActive(true);
				if(fx==0){
					GetComponent<AudioSource>().PlayOneShot(btn_yes);
				}
			}
		}else if(PlayerPrefs.GetInt("lock"+n,0)==0) {
			bigStyle.fontSize = Screen.height / 11;
			if (GUI.Button (new Rect (Screen.width / 1.225f, Screen.height / 1.29f, Screen.width / 3, Screen.height / 5), " Buy", bigStyle)) {
				if(PlayerPrefs.GetInt("MONEY")>=val){
					if(fx==0){
						GetComponent<AudioSource>().PlayOneShot(btn_yes);
					}
					PlayerPrefs.SetInt("MONEY",PlayerPrefs.GetInt("MONEY",0)-val);
					PlayerPrefs.SetInt("lock"+n,1);
					
					
				}else{
					// The clear is scheduled 2 seconds ahead; repeated failures each schedule
					// another clear.
					InsufficientBool=true;
					Invoke("InsufficientBoolFunc",2f);
					if(fx==0){
						GetComponent<AudioSource>().PlayOneShot(btn_no);
					}
				}
				
				
			}
			GUI.Label (new Rect (Screen.width / 1.3f, Screen.height / 1.15f, Screen.width / 3, Screen.height / 5), "For "+val.ToString()+ " $",smallStyle);
		}
		
		
		
	}

	/// <summary>
	/// Guns are bought in order: gun1 for c1, then gun2 for c2, then gun3 for c3, stored under
	/// Robo.name plus "gunN". All three buttons share one rectangle, but their conditions allow at
	/// most one to show. Every owned level moves a "gun_N" child from under "gun" to under
	/// "player_top" and sets its WL flag. Example: with only gun1 owned, the Launcher button shows
	/// at c2, and gun_1 is swapped and WL1 set.
	/// </summary>
	void BuyGun (GameObject Robo, int c1,int c2,int c3){
		if(PlayerPrefs.GetInt(Robo.name+"gun2",0)==1  && PlayerPrefs.GetInt(Robo.name+"gun1",0)==1 && PlayerPrefs.GetInt(Robo.name+"gun3",0)==0){
			if (GUI.Button (new Rect (Screen.width / 2.3f, Screen.height / 4.9f, Screen.width / 7, Screen.height / 7), "Press to Unlock\nPlazma Ray\nCost :"+c3.ToString()+"$",smallColorStyle)) {
				if(PlayerPrefs.GetInt("MONEY",0)>=c3){
					if(fx==0){
						GetComponent<AudioSource>().PlayOneShot(btn_yes);
					}
					PlayerPrefs.SetInt(Robo.name+"gun3",1);
					PlayerPrefs.SetInt("MONEY",PlayerPrefs.GetInt("MONEY",0)-c3);
				}else{
					if(fx==0){
						GetComponent<AudioSource>().PlayOneShot(btn_no);
					}
					InsufficientBool=true;
					Invoke("InsufficientBoolFunc",2f);
				}
				
				
			}
		}else if(PlayerPrefs.GetInt(Robo.name+"gun3",0)==1){
			// This runs on every GUI pass while gun3 is owned, so the model stays in its owned
			// state.
			Robo.transform.FindChild("gun").gameObject.transform.FindChild("gun_3").gameObject.SetActive(false);
			Robo.transform.FindChild("player_top").gameObject.transform.FindChild("gun_3").gameObject.SetActive(true);
			WL3=true;
			
			
		}
		if(PlayerPrefs.GetInt(Robo.name+"gun1",0)==1 && PlayerPrefs.GetInt(Robo.name+"gun2",0)==0){
			if (GUI.Button (new Rect (Screen.width / 2.3f, Screen.height / 4.9f, Screen.width / 7, Screen.height / 7), "Press to Unlock\nLauncher\nCost :"+c2.ToString()+"$",smallColorStyle)) {
				if(PlayerPrefs.GetInt("MONEY",0)>=c2){
					if(fx==0){
						GetComponent<AudioSource>().PlayOneShot(btn_yes);
					}
					PlayerPrefs.SetInt(Robo.name+"gun2",1);
					PlayerPrefs.SetInt("MONEY",PlayerPrefs.GetInt("MONEY",0)-c2);
				}else{
					InsufficientBool=true;
					if(fx==0){
						GetComponent<AudioSource>().PlayOneShot(btn_no);
					}
					Invoke("InsufficientBoolFunc",2f);
				}
				
				
			}
		}else if(PlayerPrefs.GetInt(Robo.name+"gun2",0)==1){
			Robo.transform.FindChild("gun").gameObject.transform.FindChild("gun_2").gameObject.SetActive(false);
			Robo.transform.FindChild("player_top").gameObject.transform.FindChild("gun_2").gameObject.SetActive(true);
			WL2=true;
			
			
		}
		// This check runs last, so a gun bought here gets its next-level button on the following
		// GUI pass.
		if(PlayerPrefs.GetInt(Robo.name+"gun1",0)==0){
			if (GUI.Button (new Rect (Screen.width / 2.3f, Screen.height / 4.9f, Screen.width / 7, Screen.height / 7), "Press to Unlock\n50Caliber\nCost :"+c1.ToString()+"$",smallColorStyle)) {
				if(PlayerPrefs.GetInt("MONEY",0)>=c1){
					if(fx==0){
						GetComponent<AudioSource>().PlayOneShot(btn_yes);
					}
					PlayerPrefs.SetInt(Robo.name+"gun1",1);
					PlayerPrefs.SetInt("MONEY",PlayerPrefs.GetInt("MONEY",0)-c1);
				}else{
					if(fx==0){
						GetComponent<AudioSource>().PlayOneShot(btn_no);
					}
					InsufficientBool=true;
					Invoke("InsufficientBoolFunc",2f);
				}
			}
		}else if(PlayerPrefs.GetInt(Robo.name+"gun1",0)==1){
			Robo.transform.FindChild("gun").gameObject.transform.FindChild("gun_1").gameObject.SetActive(false);
			Robo.transform.FindChild("player_top").gameObject.transform.FindChild("gun_1").gameObject.SetActive(true);
			WL1=true;
			
		}
		
	}
	/// <summary>
	/// Called by Invoke 2 seconds after a failed purchase to hide the "Low Money!" label again.
	/// </summary>
	void InsufficientBoolFunc(){
		InsufficientBool=false;
	}

	private  bool InsufficientBool ;
	
	public  AudioClip btn_yes;
	
	public  AudioClip btn_no;

}
