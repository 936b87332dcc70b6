/*
 * Controls the lifetime and hit handling of projectiles and effects, with the behaviour chosen by
 * the object's tag. Start schedules destruction with a delay that depends on the tag, and Update
 * makes bombs flash. OnTriggerEnter2D handles enemy bullets and rockets striking the shield, the
 * Player or the floor, and bullets striking bombs. On each hit it turns the object into a short
 * death animation, subtracts damage from DragonCaller.life, and plays sounds through the Player's
 * AudioSource when DragonCaller.fx is 0.
 */
using UnityEngine;




public class Killme : MonoBehaviour {

	/// <summary>
	/// Found by tag in Start; its AudioSource plays the hit and blast sounds.
	/// </summary>
	GameObject Player;
	
	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player");
		// Lifetimes are 1 second for bullets and lasers, 15 for bombs, 0.8 for dust and 10 for
		// anything else; player rockets instead explode through RocketKiller after 10 seconds.
		if(gameObject.tag =="bullet" || gameObject.tag =="laser" || gameObject.tag =="enemybullet" ){
			Destroy(gameObject,1);
		} else if (gameObject.tag =="enemybullet" || gameObject.tag =="playerRocket" ){
			Invoke("RocketKiller",10);
		}else if (gameObject.tag =="bomb" ){
			// A bomb takes 10 bullet hits before it explodes.
			bombLife=10;
			Destroy(gameObject,15);
		}else if (gameObject.tag =="dust"){
			
			Destroy(gameObject,0.8f);
		}else{
			Destroy(gameObject,10);
		}

	}

	void Update () {
		// The value ranges from 0 to 1.2; Color.Lerp clamps it to 1, so the bomb stays fully red
		// for part of each swing.
		float lerp = Mathf.PingPong (Time.time, 0.6f) / 0.5f;
		if(gameObject.tag =="bomb"){
			GetComponent<Renderer>().material.color=Color.Lerp(new Color (0, 1f, 0f),new Color (1, 0f, 0f),lerp);
		}
	}
	
	/// <summary>
	/// Every branch requires robomovement.DEAD to be false, so nothing reacts after the player has
	/// died.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider) {
		
		// A bullet stopped by the shield does no damage. Its physics freezes, its collider turns
		// off so it cannot hit twice, and it is shifted 2 units in x, flipped, and plays its die
		// animation for 0.5 seconds before it is destroyed.
		if(gameObject.tag =="enemybullet" &&  collider.gameObject.tag == "shield" && !robomovement.DEAD){
			gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
			gameObject.GetComponent<Collider2D>().enabled = false;
			
			
			Vector3 pos1 = gameObject.transform.position;
			pos1.z=-1;
			pos1.x+=2;
			gameObject.transform.position= pos1;
			gameObject.transform.rotation=Quaternion.Euler(0, 180, 0);
			Destroy(gameObject,0.5f);
			
			gameObject.GetComponent<Animator>().SetBool("die",true);
			if(DragonCaller.fx==0){
				Player.GetComponent<AudioSource>().PlayOneShot(HIT);
			}
		}  else if(gameObject.tag =="enemybullet" &&  collider.gameObject.tag == "Player" && !robomovement.DEAD){
		
			gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
			gameObject.GetComponent<Collider2D>().enabled = false;
			
			
			Vector3 pos1 = gameObject.transform.position;
			pos1.z=-1;
			gameObject.transform.position= pos1;
			gameObject.transform.rotation=Quaternion.Euler(0, -180, 0);
			Destroy(gameObject,0.5f);
			
			gameObject.GetComponent<Animator>().SetBool("die",true);
			if(!robomovement.redRobo){
				// Damage is 10 minus twice the defence, e.g. defence 3 gives 4 and defence 1 gives
				// 8; it is skipped while robomovement.redRobo is true.
				DragonCaller.life-=10-2*DragonCaller.defence;
			}
			if(DragonCaller.fx==0){
				Player.GetComponent<AudioSource>().PlayOneShot(HIT);
			}
		}	else if(gameObject.tag =="enemyRocket" &&  collider.gameObject.tag == "Player" && !robomovement.DEAD){
			
			Vector3 pos1 = gameObject.transform.position;
			gameObject.GetComponent<Collider2D>().enabled = false;
			pos1.z=-1;
			gameObject.transform.position= pos1;
			gameObject.transform.rotation=Quaternion.Euler(0, 0, 0);
			Destroy(gameObject,1);
			
			gameObject.GetComponent<Animator>().SetBool("die",true);
			// Turning off seeker stops the rocket from steering while its explosion plays.
			gameObject.GetComponent<seeker>().enabled=false;
			if(!robomovement.redRobo){
				// Rocket damage is 100 minus twice the defence, e.g. defence 2 gives 96.
				DragonCaller.life-=100-2*DragonCaller.defence;
			}
			if(DragonCaller.fx==0){
				Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
			}
		}		else if(gameObject.tag =="enemyRocket" &&  collider.gameObject.tag == "shield" && !robomovement.DEAD){
			
			Vector3 pos1 = gameObject.transform.position;
			gameObject.GetComponent<Collider2D>().enabled = false;
			pos1.z=-1;
			gameObject.transform.position= pos1;
			gameObject.transform.rotation=Quaternion.Euler(0, 0, 0);
			Destroy(gameObject,1);
			
			gameObject.GetComponent<Animator>().SetBool("die",true);
			gameObject.GetComponent<seeker>().enabled=false;
			if(DragonCaller.fx==0){
				Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
			}
		}		else if(gameObject.tag =="enemyRocket" &&  collider.gameObject.tag == "floor" && !robomovement.DEAD){
			
			Vector3 pos1 = gameObject.transform.position;
			gameObject.GetComponent<Collider2D>().enabled = false;
			pos1.z=-1;
			gameObject.transform.position= pos1;
			gameObject.transform.rotation=Quaternion.Euler(0, 0, 0);
			Destroy(gameObject,1);
			
			gameObject.GetComponent<Animator>().SetBool("die",true);
			gameObject.GetComponent<seeker>().enabled=false;
			if(DragonCaller.fx==0){
				Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
			}
			
		}	else if(gameObject.tag =="bomb" &&  collider.gameObject.tag == "bullet" && !robomovement.DEAD){
			// The bullet plays its die animation and is destroyed 0.5 seconds later; the bomb
			// loses one point of bombLife.
			Destroy(collider.gameObject,0.5f);
			
			collider.gameObject.GetComponent<Animator>().SetBool("die",true);
			
			collider.gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
			
			
			bombLife--;
			if(bombLife<=0){
				// Its collider goes off so later bullets can't set off the blast again.
				gameObject.GetComponent<Collider2D>().enabled = false;
				if(DragonCaller.fx==0){
					Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
				}
				gameObject.GetComponent<Animator>().SetBool("die",true);
				Destroy(gameObject,0.5f);
				
			}
			// HIT plays on every bullet hit, including the one that sets off the blast, so the
			// last hit plays both sounds.
			if(DragonCaller.fx==0){
				Player.GetComponent<AudioSource>().PlayOneShot(HIT);			}
			
		}
	}
	public AudioClip HIT;
	
	public AudioClip BLAST;

	/// <summary>
	/// Runs 10 seconds after a player rocket spawns and triggers the same explosion as a rocket
	/// hit, without dealing damage.
	/// </summary>
	void RocketKiller(){
		
		Vector3 pos1 = gameObject.transform.position;
		gameObject.GetComponent<Collider2D>().enabled = false;
		pos1.z=-1;
		gameObject.transform.position= pos1;
		gameObject.transform.rotation=Quaternion.Euler(0, 0, 0);
		Destroy(gameObject,1);
		
		gameObject.GetComponent<Animator>().SetBool("die",true);
		gameObject.GetComponent<seeker>().enabled=false;
		if(DragonCaller.fx==0){
			Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
		}
	}
	
	/// <summary>
	/// Set only for bombs, in Start.
	/// </summary>
	int bombLife;
}
