using UnityEngine;

public class backgroundMove : MonoBehaviour {

	// Use this for initialization
	private float drift;
	/// <summary>
	/// Each tag sets a different drift per physics step. Any other tag leaves drift at zero, so that
	/// layer stays still.
	/// </summary>
	void Start () {
		if(this.gameObject.tag=="sky")
		{
			drift=0.045f;
		}
		else if(this.gameObject.tag=="bldglvl1")
		{
			drift=0.01f;
		}
		else if(this.gameObject.tag=="bldglvl2")
		{
			drift=0.02f;
		}
		else if(this.gameObject.tag=="bldglvl3")
		{
			drift=0.03f;
		}
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(robomovement.DEAD)
		{return;
		}
		Vector3 temp = new Vector3() ;
	temp.y= this.transform.position.y;
		temp.z =  this.transform.position.z;
		temp.x =  this.transform.position.x + drift;
	
		this.transform.position =temp;
	
	}
}
