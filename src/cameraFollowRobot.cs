/*
 * Keeps the camera at a fixed horizontal distance from the object named Robot, leaving its y and z
 * unchanged; Start also switches off the camera's AudioSource when DragonCaller.music is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class cameraFollowRobot : MonoBehaviour {

	private Transform player;

	private float offsetX;
	// Use this for initialization
	void Start () {
		
		GameObject  playerObject= GameObject.Find("Robot");
		
		if(DragonCaller.music == 1)
		{this.gameObject.GetComponent<AudioSource>().enabled = false;}
		// If Robot is not found, player stays null and Update moves nothing.
		if(playerObject == null)
		{
			Debug.LogError("Cudn find object with player!!");
			return;
		}
		
		player= playerObject.transform;
		offsetX = this.transform.position.x - player.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		if(player != null)
		{
			
			Vector3 tempPosition = this.transform.position;
			tempPosition.x = player.position.x + offsetX;
			this.transform.position = tempPosition;
			
		}
		
	}
}
