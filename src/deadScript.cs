/*
 * Draws the game-over screen and the pause menu in OnGUI, which can run several times per frame,
 * from the static robomovement.DEAD, killPoints, time and money. On death it raises the stored
 * high score and longest time, writes them to PlayerPrefs once, and offers Back to scene 0 or
 * Exit. While the player is alive it shows a pause button that sets Time.timeScale to 0 and the
 * static pause flag; the pause menu's buttons set it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class deadScript : MonoBehaviour {

	public Font font;

	public GameObject DeadScreen1;
	public GameObject DeadScreen2;

	private int highscore;
	private int maxtime;
	private bool saveHigh;

	/// <summary>
	/// Static, so code in the scene that Back loads can read it; Start clears it on each load.
	/// </summary>
	public static bool BackPressedfromDead;

	public static bool pause=false;

	void Start () {

		BackPressedfromDead = false;
		// Static fields outlive a scene reload, so pause is cleared here to keep a reloaded scene
		// from opening in the pause menu.
		pause=false;
		//retriving data 
		highscore = PlayerPrefs.GetInt("HIGHSCORE", 0);
		maxtime  =  PlayerPrefs.GetInt("MAXTIME", 0);



	}

	void OnGUI()
	{
		// PingPong keeps these between 0 and 0.6 and between 0 and 0.8, so the button colours
		// swing from red toward green and back; at Time.time 0.9, lerp1 is 0.3.
		float lerp1 = Mathf.PingPong(Time.time, 0.6f);
		float lerp2 = Mathf.PingPong(Time.time, 0.8f);
		GUIStyle labelStyle = new GUIStyle();
		// Sizes scale with screen height: at 1080 pixels, label text is 54 and button text 72.
		labelStyle.fontSize = Screen.height / 20;
		labelStyle.font = font;
		labelStyle.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);


		GUIStyle Buttonlabelstyle = new GUIStyle();
		Buttonlabelstyle.fontSize = Screen.height / 15;
		Buttonlabelstyle.font = font;
		Buttonlabelstyle.normal.textColor =  Color.Lerp(new Color(1, 0, 0), new Color(0, 1, 0), lerp1);


		GUIStyle Buttonlabelstyle2 = new GUIStyle();
		Buttonlabelstyle2.fontSize = Screen.height / 15;
		Buttonlabelstyle2.font = font;
		Buttonlabelstyle2.normal.textColor =  Color.Lerp(new Color(1, 0, 0), new Color(0, 1, 0), lerp2);


		GUIStyle Buttonlabelstyle3 = new GUIStyle();
		Buttonlabelstyle3.fontSize = Screen.height / 10;
		Buttonlabelstyle3.font = font;
		Buttonlabelstyle3.normal.textColor = new Color(0, 1, 0);

		if(!pause && robomovement.DEAD)
		{

			if(robomovement.killPoints > highscore){highscore=robomovement.killPoints;}
			if(robomovement.time > maxtime){maxtime=robomovement.time;}
			// saveHigh makes the PlayerPrefs write happen once, though this branch runs on every
			// GUI call.
			if(!saveHigh){
			saveHigh =true;
				PlayerPrefs.SetInt("HIGHSCORE",highscore);
				PlayerPrefs.SetInt("MAXTIME",maxtime);
				
						}
			DeadScreen1.SetActive(true);
			GUI.Label(new Rect(Screen.width / 8f, Screen.height / 3f, Screen.width / 3, Screen.height / 25), "Kill Points " + robomovement.killPoints.ToString(), labelStyle);
			GUI.Label(new Rect(Screen.width / 8f, Screen.height / 2.5f, Screen.width / 3, Screen.height / 25), "High Score " + highscore.ToString(), labelStyle);
			GUI.Label(new Rect(Screen.width / 8f, Screen.height / 2.1f, Screen.width / 3, Screen.height / 25), "Max Time " + maxtime.ToString(), labelStyle);
			GUI.Label(new Rect(Screen.width / 8f, Screen.height / 1.8f, Screen.width / 3, Screen.height / 25), "MONEY " + robomovement.money.ToString(), labelStyle);
			if (GUI.Button(new Rect(Screen.width / 8f, Screen.height / 1.6f, Screen.width / 5, Screen.height / 12), "Back", Buttonlabelstyle))
			{BackPressedfromDead=true;
				Application.LoadLevel(0);
			}
			if (GUI.Button(new Rect(Screen.width / 3.8f, Screen.height / 1.6f, Screen.width / 5, Screen.height / 12), "Exit", Buttonlabelstyle2))
			{
				
				Application.Quit();
			}
		}

		else if(!pause)
		{
		if (GUI.Button(new Rect(Screen.width / 1.85f, Screen.height / 50f, Screen.width / 10, Screen.height / 10), "II", Buttonlabelstyle2))
			{ 
				// timeScale 0 freezes physics steps and deltaTime-based motion until Play or Back
				// sets it back to 1.
				Time.timeScale=0;
				pause = true;
				DeadScreen2.SetActive(true);
			
		}

		}
		
		if(pause)
		{
			
			if (GUI.Button(new Rect( Screen.width / 2f, Screen.height / 2f, Screen.width / 5, Screen.height / 10), "Play", Buttonlabelstyle3))
			{
				Time.timeScale=1;
				pause = false;
				DeadScreen2.SetActive(false);
				
			}
			else 
				if (GUI.Button(new Rect(Screen.width / 2f, Screen.height / 1.7f, Screen.width / 5, Screen.height / 10), "Back", Buttonlabelstyle3))
			{
				// timeScale is global and survives a scene load, so it is reset before leaving, or
				// the loaded scene would start frozen.
				Time.timeScale=1;
				Application.LoadLevel(0);
				
			}
			else
			if (GUI.Button(new Rect(Screen.width / 2f, Screen.height / 1.45f, Screen.width / 5, Screen.height / 10), "Exit", Buttonlabelstyle3))
			{
				
				Application.Quit();
				
			}
		}
	}
}
