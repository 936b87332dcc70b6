/*
 * Drives enemies, projectiles and buildings through the Play helpers. Each test starts a run,
 * spawns prefabs by name, and advances time with wait commands or forces contact with touch
 * commands. It then checks life, kill points, the points popup and what drops. Static fields such
 * as DragonCaller.bulletPower and topBody.weaponLvl are set between steps to pick the case that a
 * later hit falls into.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	/// <summary>
	/// Spawns a fresh copy of the prefab at (30, 0) and names it and the target in a touch command;
	/// callers check the effect straight after, with no wait.
	/// </summary>
	static void Hit(string prefab, GameObject target)
	{
		Play.Do("touch " + Play.Spawn(prefab, 30f, 0f).name + " " + target.name);
	}

	/// <summary>
	/// Reads the points popup as the sprite names of every PointsFly(Clone) object, joined left to
	/// right by x, so 20 points read as plusSymbols2s0.
	/// </summary>
	static string Digits()
	{
		return string.Concat(Host.scene.Where(g => g.name == "PointsFly(Clone)").OrderBy(g => g.transform.position.x)
			.Select(g => g.GetComponent<SpriteRenderer>().sprite.name));
	}

	[Fact]
	public void BattleshipDrainsLifeFollowsFiresAndOnDeathScoresFallsAndDropsAGun()
	{
		Play.Run();
		int life = DragonCaller.life;
		GameObject ship = Play.Spawn("battleship", 12f, 1f);
		// The waits sample the fire cycle 0.5, 1.5 and 2.02 s after spawning: two enemy bullets,
		// then none, then two again, by which time life is down 4.
		Play.Do("wait 0.5");
		Assert.Equal(2, Play.Count("enemybullet"));
		Play.Do("wait 1");
		Assert.Equal(0, Play.Count("enemybullet"));
		Play.Do("wait 0.52");
		Assert.Equal(2, Play.Count("enemybullet"));
		Assert.Equal(life - 4, DragonCaller.life);
		Assert.True(ship.transform.position.x > 14f);
		DragonCaller.bulletPower = 10;
		// With bulletPower 10, the first rocket leaves the score at 0 and the second kills the
		// ship for 20 points, which then falls with gravity 5 and drops one powerup1.
		Hit("playerRocket", ship);
		Assert.Equal(0, robomovement.killPoints);
		Hit("playerRocket", ship);
		Play.Do("wait 0.1");
		Assert.Equal(20, robomovement.killPoints);
		Assert.Equal("plusSymbols2s0", Digits());
		Assert.Equal(5f, ship.GetComponent<Rigidbody2D>().gravityScale);
		Assert.Equal(1, Play.Count("powerup1"));
		Play.Do("wait 2");
		Assert.Null(Play.Find(ship.name));
		Assert.Equal(20, robomovement.killPoints);
	}

	[Fact]
	public void ShotsDamageByKindAndDigitsAndGunDropsFollowTheRules()
	{
		Play.Run();
		GameObject helicopter = Play.Spawn("helicopter", 10f, 1f);
		Play.Do("wait 0.02");
		// A bullet, a laser and two rockets leave the helicopter alive; the third rocket kills it
		// for 10 points and drops no gun.
		Hit("bullet", helicopter);
		Hit("laser", helicopter);
		Hit("playerRocket", helicopter);
		Hit("playerRocket", helicopter);
		Assert.Equal(0, robomovement.killPoints);
		Hit("playerRocket", helicopter);
		Assert.Equal(10, robomovement.killPoints);
		Assert.Equal(0, Play.Count("powerup1") + Play.Count("powerup2"));
		Play.Do("wait 2.1");
		// With bulletPower 200, one rocket kills the bomberjet; at weaponLvl 4 with WL3 false it
		// gives 100 points, taking the score from 10 to 110, and no powerup4.
		DragonCaller.bulletPower = 200;
		topBody.weaponLvl = 4;
		DragonCaller.WL3 = false;
		Hit("playerRocket", Play.Spawn("bomberjet", 40f, 2f));
		Play.Do("wait 0.1");
		Assert.Equal(110, robomovement.killPoints);
		Assert.EndsWith("plusSymbols1s0s0", Digits());
		Assert.Equal(0, Play.Count("powerup4"));
		topBody.weaponLvl = 3;
		DragonCaller.WL2 = true;
		GameObject tank = Play.Spawn("supertank", 10f, -2f);
		Hit("playerRocket", tank);
		Play.Do("wait 0.1");
		Assert.Equal(1, Play.Count("powerup3"));
		Assert.Equal(1f, tank.GetComponent<Rigidbody2D>().gravityScale);
	}

	[Fact]
	public void SmallEnemiesDrainFireTakeHitsAndHurtTheRobotOnContact()
	{
		Play.Run();
		int life = DragonCaller.life;
		GameObject soldier = Play.Spawn("soldier", 8f, -1.5f);
		Play.Spawn("turret", -5f, -2f);
		// After 1.1 s the soldier has cost 1 life and walked left of x 8; then one bullet kills it
		// for 1 point, and it is gone 0.5 s later.
		Play.Do("wait 1.1");
		Assert.Equal(life - 1, DragonCaller.life);
		Assert.True(soldier.transform.position.x < 8f);
		Hit("bullet", soldier);
		Assert.Equal(1, robomovement.killPoints);
		Assert.Equal("plusSymbols1", Digits());
		Play.Do("wait 0.5");
		Assert.Null(Play.Find(soldier.name));
		Play.Do("wait 1.5");
		Assert.Equal(0, Play.Count("enemyRocket"));
		Play.Spawn("jet", Play.Find("Robot").transform.position.x + 10f, 3f);
		Play.Do("wait 2.1");
		Assert.True(Play.Count("enemyRocket") >= 1);
		life = DragonCaller.life;
		GameObject jeep = Play.Spawn("jeep", 2f, -1.5f);
		// A laser hit and then contact with Robot cost 24 life and score 7, taking killPoints from
		// 1 to 8.
		Hit("laser", jeep);
		Play.Do("touch Robot " + jeep.name);
		Assert.Equal(life - 24, DragonCaller.life);
		Assert.Equal(8, robomovement.killPoints);
	}

	[Fact]
	public void ProjectilesLiveByTagAndHurtTheRobotByItsDefenceUnlessShielded()
	{
		Play.Run();
		int life = DragonCaller.life;
		GameObject rocket = Play.Spawn("playerRocket", 0f, 0f);
		GameObject bomb = Play.Spawn("bomb", 20f, 0f);
		Play.Spawn("bullet", 0f, 0f);
		Color pulse = bomb.GetComponent<Renderer>().material.color;
		Play.Do("wait 1");
		Assert.Equal(0, Play.Count("bullet") + Play.Count("bullet1"));
		Assert.NotEqual(pulse, bomb.GetComponent<Renderer>().material.color);
		// An enemy bullet on the top part costs nothing; on Robot it costs 8, and an enemy rocket
		// costs 98 more, 106 in all.
		Hit("enemybullet", Play.Find("top"));
		Assert.Equal(life, DragonCaller.life);
		Hit("enemybullet", Play.Find("Robot"));
		Assert.Equal(life - 8, DragonCaller.life);
		Hit("enemyRocket", Play.Find("Robot"));
		Assert.Equal(life - 106, DragonCaller.life);
		GameObject floor = Play.Spawn("enemyRocket", 0f, -3f);
		Play.Do("touch " + floor.name + " floor");
		Assert.True(floor.GetComponent<Animator>().GetBool("die"));
		robomovement.redRobo = true;
		Hit("enemybullet", Play.Find("Robot"));
		Hit("enemyRocket", Play.Find("Robot"));
		Assert.Equal(life - 106, DragonCaller.life);
		// The bomb survives nine bullets and sets its die flag on the tenth.
		for (int i = 0; i < 9; i++) {Hit("bullet", bomb);}
		Assert.False(bomb.GetComponent<Animator>().GetBool("die"));
		Hit("bullet", bomb);
		Assert.True(bomb.GetComponent<Animator>().GetBool("die"));
		Play.Do("wait 9");
		Assert.True(rocket.GetComponent<Animator>().GetBool("die"));
		Assert.False(rocket.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void PowerBuildingTakesFourHitsThenScoresAndDrops()
	{
		Play.Run();
		GameObject building = Play.Spawn("powerBuilding", 5f, 0f);
		Play.Do("wait 0.02");
		SpriteRenderer bill = building.GetComponent<SpriteRenderer>();
		// The sprite name is a letter followed by the damage stage, so the names run letter+1, +2,
		// +3 as bullets land.
		string look = bill.sprite.name.Substring(0, 1);
		for (int i = 1; i <= 3; i++)
		{
			Assert.Equal(look + i, bill.sprite.name);
			Hit("bullet", building);
		}
		Assert.Equal(0, robomovement.killPoints);
		Hit("laser", building);
		Assert.Equal(20, robomovement.killPoints);
		Assert.Null(Play.Find(building.name));
		Assert.Equal(1, Play.Count("strengthorb") + Play.Count("rateorb") + Play.Count("money"));
	}

	[Fact]
	public void ParachuteCarriesARandomOrbBobsAndDropsItWhenShot()
	{
		Play.Run();
		string[] tags = {"lifeorb", "bullet3orb", "bulletOorb", "bulletFastorb", "redRoboorb"};
		GameObject parachute = Play.Spawn("parachute", 6f, 2f);
		GameObject ad = Play.Spawn("AdParachut", 9f, 2f);
		Play.Do("wait 0.5");
		GameObject orb = parachute.transform.FindChild("orb").gameObject;
		// The sprite is numbered by the tag's place in tags plus one, so a bullet3orb carries
		// sprite orb2.
		Assert.Equal("orb" + (System.Array.IndexOf(tags, orb.tag) + 1), orb.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("AdHeart", ad.transform.FindChild("orb").gameObject.tag);
		float high = parachute.transform.position.y;
		Play.Do("wait 0.5");
		Assert.True(parachute.transform.position.y < high);
		Hit("bullet", parachute);
		Assert.Null(parachute.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(1f, orb.GetComponent<Rigidbody2D>().gravityScale);
		Vector3 still = parachute.transform.position;
		Play.Do("wait 0.5");
		Assert.Equal(still, parachute.transform.position);
	}
}
