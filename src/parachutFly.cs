/*
 * Runs a parachute pickup that bobs in place until a bullet hits it, then drops the orb it
 * carries. Start picks one of five orb looks and tags at random, unless the object is tagged
 * AdParachut. Update moves the parachute toward a target chosen from two flags set by the trigger
 * handler. flipBob, repeated every half second, toggles the bob direction.
 */
using UnityEngine;

public class parachutFly : MonoBehaviour {
	bool hit ;
	
	bool Drop ;
	public Sprite orb1 ;
	public Sprite orb2 ;
	public Sprite orb3 ;
	public Sprite orb4 ;
	public Sprite orb5 ;
	
	public GameObject orb ;
	
	float step ;
	int orbStyle ;
	GameObject Player ;
	bool bobUp = true ;
	void Start () {
		// Toggling every 0.5 s while Update creeps at 0.3 units/s moves the parachute at most
		// about 0.15 units each way.
		InvokeRepeating("flipBob",0.5f,0.5f) ;
		Player = GameObject.FindGameObjectWithTag ("Player") ;
		// AdParachut objects keep the orb's sprite and tag as set in the scene.
		if (gameObject.tag=="AdParachut") {return ;}
		// The integer overload excludes the upper bound, so orbStyle is 1 to 5, and 5 falls into
		// the final else.
		orbStyle = Random.Range(1,6) ;
		if (orbStyle==1) {
			orb.GetComponent<SpriteRenderer>().sprite = orb1 ;
			orb.tag = "lifeorb" ;
		}
		else 		if (orbStyle==2) {
			orb.GetComponent<SpriteRenderer>().sprite = orb2 ;
			orb.tag = "bullet3orb" ;
		}
		else 		if (orbStyle==3) {
			orb.GetComponent<SpriteRenderer>().sprite = orb3 ;
			orb.tag = "bulletOorb" ;
		}
		else 		if (orbStyle==4) {
			orb.GetComponent<SpriteRenderer>().sprite = orb4 ;
			orb.tag = "bulletFastorb" ;
		}
		else 
		{
			orb.GetComponent<SpriteRenderer>().sprite = orb5 ;
			orb.tag = "redRoboorb" ;
		}
	}
	
	void Update () {
		Vector3 toPos = new Vector3() ;
		// A bullet hit sets hit and Drop together, and Drop skips the MoveTowards call below.
		if (hit) {
			step = 1f*Time.deltaTime;
			toPos = Player.transform.position ;
		}
		else
		{
			toPos = gameObject.transform.position ;
			// The target sits 0.5 above or below the current position, so the parachute only moves
			// in the bob direction.
			if (bobUp) { toPos.y +=0.5f ;}
			else{
			toPos.y -= 0.5f ;
			}
			step = 0.3f * Time.deltaTime ;
		}
		if (!Drop) {
			transform.position = Vector3.MoveTowards(transform.position,toPos,step) ;}
	}
	void OnTriggerEnter2D (Collider2D collider )
	{
		if (collider.gameObject.tag=="bullet") {
			hit =true ;
			Drop =true ;
			gameObject.GetComponent<SpriteRenderer>().sprite = null ;
			// Turning on gravity lets the orb fall toward the ground now that the parachute sprite
			// is cleared.
			orb.GetComponent<Rigidbody2D>().gravityScale =1 ;
		}
	}
	void flipBob()
	{
		bobUp = !bobUp ;
	}
}
