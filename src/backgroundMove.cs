using UnityEngine;

public class backgroundMove : MonoBehaviour {

	// Use this for initialization
	private float val;
	/// <summary>
	/// Each tag sets a different drift per physics step. Any other tag leaves val at zero, so that
	/// layer stays still.
	/// </summary>
	void Start () {
		if(this.gameObject.tag=="sky")
		{
			val=0.045f;
		}
		else if(this.gameObject.tag=="bldglvl1")
		{
			val=0.01f;
		}
		else if(this.gameObject.tag=="bldglvl2")
		{
			val=0.02f;
		}
		else if(this.gameObject.tag=="bldglvl3")
		{
			val=0.03f;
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
		temp.x =  this.transform.position.x + val;
	
		this.transform.position =temp;
	
	}
}
