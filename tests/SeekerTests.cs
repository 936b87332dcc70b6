/*
 * Checks the seeker component on rockets. An enemy rocket homes on the robot until a hit turns
 * seeker off. A player rocket flies along its facing while there is no enemy, then turns toward
 * the nearest one.
 */
using UnityEngine;
using Xunit;

public class SeekerTests
{
	[Fact]
	public void EnemyRocketClosesInOnTheRobotUntilItsHitSwitchesSeekerOff()
	{
		Play.Run();
		GameObject robot = Play.Find("Robot");
		GameObject rocket = Play.Spawn("enemyRocket", 8f, 3f);
		float before = Vector3.Distance(rocket.transform.position, robot.transform.position);
		Play.Do("wait 0.5");
		Assert.True(Vector3.Distance(rocket.transform.position, robot.transform.position) < before - 1f);
		Play.Do("touch " + rocket.name + " Robot");
		Assert.False(rocket.GetComponent<seeker>().enabled);
		Vector3 stopped = rocket.transform.position;
		Play.Do("wait 0.5");
		Assert.Equal(stopped, rocket.transform.position);
	}

	[Fact]
	public void PlayerRocketHomesOnTheNearestEnemyAndFliesOnWithoutOne()
	{
		Play.Run();
		GameObject rocket = Play.Spawn("playerRocket", 0f, 0f);
		rocket.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
		Play.Do("wait 0.2");
		// Turned 90° about z, the rocket goes 1 unit straight up in 0.2 s.
		Assert.Equal(0f, rocket.transform.position.x, 3);
		Assert.Equal(1f, rocket.transform.position.y, 3);
		Play.Spawn("tank", 20f, 1f);
		GameObject near = Play.Spawn("turret", 4f, 1f);
		Play.Do("wait 0.2");
		Assert.True(Vector3.Distance(rocket.transform.position, near.transform.position) < 3.2f);
	}
}
