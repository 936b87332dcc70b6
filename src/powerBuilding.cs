/*
 * Runs a destructible building that changes sprite with each bullet or laser hit and drops a
 * reward when destroyed. Start picks one of four sprite series at random and shows its first
 * sprite. The trigger handler advances through that series and, at its last sprite, calls makeorb,
 * adds 20 to the shared killPoints counter and destroys the building. makeorb picks the reward
 * from a random number and the player's current bullet power.
 */
using UnityEngine;

public class powerBuilding : MonoBehaviour {

	public AudioClip HIT ;
	public AudioClip BLAST ;

	public GameObject orb1 ;
	public GameObject orb2 ;
	public GameObject orb3 ;
	public GameObject money ;

	int type ;	
	public Sprite p1 , p2,p3,p4 ,q1 , q2,q3,q4 ,r1 , r2,r3,r4 ,s1 , s2,s3,s4 ;
	SpriteRenderer bill ;
	GameObject Player ;
void  Start () {
		Player = GameObject.FindGameObjectWithTag ("Player") ;
		// Random.Range(1,5) yields 1 to 4, one per sprite series p, q, r and s.
		type = Random.Range(1,5) ;
		bill = GetComponent<SpriteRenderer>() ;
		if (type ==1) { bill.sprite = p1 ;}
		else if (type ==2) { bill.sprite = q1 ;}
		else if (type ==3) { bill.sprite = r1 ;}
		else  { bill.sprite = s1 ;}
	}
void OnTriggerEnter2D (Collider2D collider ) 
	{
		if (collider.gameObject.tag=="bullet" || collider.gameObject.tag == "laser")
		{
				if (DragonCaller.fx == 0) {
		// The blast sound plays from the player's AudioSource only when DragonCaller.fx is 0.
		Player.GetComponent<AudioSource>().PlayOneShot(BLAST,0.5f) ;
		}
		// The projectile stops moving and colliding at once, plays its die animation, then is
		// removed half a second later.
		collider.transform.localScale =new Vector3(1f,1f,1f) ;
		collider.gameObject.GetComponent<Rigidbody2D>().isKinematic =true ;
		collider.gameObject.GetComponent<Collider2D>().enabled =false ;
		collider.gameObject.GetComponent<Animator>().SetBool("die",true) ;
		Destroy(collider.gameObject , 0.5f);
		// Each series takes four hits: three move from sprite 1 to 4, and a hit while showing
		// sprite 4 destroys the building. Only the chain matching the current series changes
		// anything.
		if (bill.sprite == p1) {bill.sprite = p2 ;}
		else if (bill.sprite == p2) {bill.sprite = p3 ;}
		else if (bill.sprite== p3) {bill.sprite = p4 ;}
		else if (bill.sprite == p4) {
			Invoke("makeorb", 0f) ;
			robomovement.killPoints += 20 ;
			Destroy(gameObject) ;
		}
		
		if (bill.sprite == q1) {bill.sprite = q2 ;}
		else if (bill.sprite == q2) {bill.sprite = q3 ;}
		else if (bill.sprite== q3) {bill.sprite = q4 ;}
		else if (bill.sprite == q4) {
			Invoke("makeorb", 0f) ;
			robomovement.killPoints += 20 ;
			Destroy(gameObject) ;
		}
		if (bill.sprite == r1) {bill.sprite = r2 ;}
		else if (bill.sprite == r2) {bill.sprite = r3 ;}
		else if (bill.sprite== r3) {bill.sprite = r4 ;}
		else if (bill.sprite == r4) {
			Invoke("makeorb", 0f) ;
			robomovement.killPoints += 20 ;
			Destroy(gameObject) ;
		}
		if (bill.sprite == s1) {bill.sprite = s2 ;}
		else if (bill.sprite == s2) {bill.sprite = s3 ;}
		else if (bill.sprite== s3) {bill.sprite = s4 ;}
		else if (bill.sprite == s4) {
			Invoke("makeorb", 0f) ;
			robomovement.killPoints += 20 ;
			Destroy(gameObject) ;
		}
		}
	}

	void makeorb() 
	{
		// ran is 1 to 4. A 1 gives orb1 only while bulletPower is below 4, a 3 gives orb3, and
		// every other case, including a 1 at power 4 or more, gives money.
		int ran = Random.Range(1,5);
		Vector3 pos = transform.position ;
		// z is -1 so the reward is placed in front of the building.
		pos.z = -1 ;
		if (ran==1 && DragonCaller.bulletPower<4) {Instantiate(orb1 , pos,Quaternion.AngleAxis(90 , Vector3.forward));}
		else if (ran ==3) {Instantiate(orb3 , pos, Quaternion.AngleAxis(90 , Vector3.forward));}
		else {Instantiate(money , pos , transform.rotation);}
	}
}
