using UnityEngine;

/// <summary>
/// Homing part of a rocket. An enemyRocket homes on the Player, a playerRocket on the nearest enemy.
/// Killme and bigShipMovements switch it off when the rocket explodes, so it stops homing.
/// </summary>
public class seeker : MonoBehaviour {

	public float speed = 5f;

	private string[] enemyTags = {"battleship","helicopter","supertank","bomberjet","soldier","jeep","tank","jet","turret"};

	void Update () {
		GameObject target = null;
		if(gameObject.tag == "enemyRocket")
		{
			target = GameObject.FindGameObjectWithTag("Player");
		}
		else
		{
			// The nearest enemy of any kind.
			foreach(string enemyTag in enemyTags)
			{
				foreach(GameObject enemy in GameObject.FindGameObjectsWithTag(enemyTag))
				{
					if(target == null || Vector3.Distance(transform.position, enemy.transform.position) < Vector3.Distance(transform.position, target.transform.position))
					{target = enemy;}
				}
			}
		}
		step = speed * Time.deltaTime;
		Vector3 toPos;
		if(target != null)
		{
			toPos = target.transform.position;
			toPos.z = transform.position.z;
			Vector3 diff = toPos - transform.position;
			transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg);
		}
		else
		{
			// No target: fly on the way the rocket faces.
			float angle = transform.rotation.eulerAngles.z / Mathf.Rad2Deg;
			toPos = transform.position + new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0f) * step;
		}
		transform.position = Vector3.MoveTowards(transform.position, toPos, step);
	}

	private float step;
}
