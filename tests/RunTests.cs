/*
 * Plays whole runs through the Play helpers and checks the robot's motion, the HUD clock and level
 * banners, firing by weapon level, pick-ups and timed powers, ad rewards, and the death, game-over
 * and pause screens. Pick spawns a prefab at (1, -1.5), touches it to Robot and returns the screen
 * text; X reads an object's x.
 */
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class RunTests
{
	static string Pick(string prefab)
	{
		return Play.Do("touch " + Play.Spawn(prefab, 1f, -1.5f).name + " Robot");
	}

	static float X(string name)
	{
		return Play.Find(name).transform.position.x;
	}

	[Fact]
	public void RobotCameraAndBackgroundMoveEachPhysicsStepAndStopOnceDead()
	{
		Play.Run();
		float robot = X("Robot"), sky = X("sky"), near = X("bldglvl1"), far = X("bldglvl3");
		Play.Do("wait 1");
		// In one second the robot moves 2.5 units and the camera stays 5 ahead, while sky,
		// bldglvl3 and bldglvl1 move 2.25, 1.5 and 0.5, that is 0.9, 0.6 and 0.2 of the robot's
		// pace.
		Assert.Equal(robot + 2.5f, X("Robot"), 0.01f);
		Assert.Equal(5f, X("Main Camera") - X("Robot"), 0.01f);
		Assert.Equal(sky + 2.25f, X("sky"), 0.01f);
		Assert.Equal(near + 0.5f, X("bldglvl1"), 0.01f);
		Assert.Equal(far + 1.5f, X("bldglvl3"), 0.01f);
		DragonCaller.life = -1;
		Play.Do("wait 0.02");
		robot = X("Robot");
		sky = X("sky");
		Play.Do("wait 1");
		Assert.Equal(robot, X("Robot"));
		Assert.Equal(sky, X("sky"));
	}

	[Fact]
	public void ClockCountsSecondsButNotWhilePausedOrDeadAndLevelBannersShowForTwoSeconds()
	{
		Play.Run();
		string hud = Play.Do("wait 3");
		Assert.Contains("MONEY: 0", hud);
		Assert.Contains("Kill Points : 0", hud);
		// The clock shows 4 after a 3 s wait and holds at 4 through 2 s of pause.
		Assert.Contains("time : 4", hud);
		Assert.DoesNotContain("LEVEL", hud);
		Play.Do("click II");
		Assert.Contains("time : 4", Play.Do("wait 2"));
		Play.Do("click Play");
		// The level 2 banner shows 11.96 s after resuming and is gone 2 s later; the level 3
		// banner follows 13 s on.
		Assert.Contains("LEVEL 2", Play.Do("wait 11.96"));
		Assert.DoesNotContain("LEVEL", Play.Do("wait 2"));
		Assert.Contains("LEVEL 3", Play.Do("wait 13"));
		DragonCaller.life = -1;
		Play.Do("wait 0.02");
		int time = robomovement.time;
		Play.Do("wait 3");
		Assert.Equal(time, robomovement.time);
	}

	[Fact]
	public void TapInTheRightHalfFiresByWeaponLevelAndTheLeftHalfBlocks()
	{
		Play.Run();
		GameObject top = Play.Find("top");
		Play.Do("wait 1");
		Assert.Contains("hoosh", Play.Do("tap 1500 540"));
		Assert.Equal(1, Play.Count("bullet"));
		Vector3 pointer = Camera.main.ScreenToWorldPoint(new Vector3(1500f, 540f, 0f)) - top.transform.position;
		// The top part turns to the pointer: its z angle is the atan2 of the offset from top to
		// the tap point, in degrees.
		Assert.Equal(Mathf.Atan2(pointer.y, pointer.x) * Mathf.Rad2Deg, top.transform.rotation.eulerAngles.z, 0);
		Assert.False(top.GetComponent<Collider2D>().enabled);
		robomovement.bullet3 = robomovement.bulletO = true;
		Play.Do("wait 0.1");
		Play.Do("tap 1500 540");
		Assert.Equal(3, Play.Count("bulletO"));
		robomovement.bullet3 = robomovement.bulletO = false;
		topBody.weaponLvl = 4;
		Play.Do("wait 0.1");
		Play.Do("tap 1500 540");
		// Counts include shots from earlier taps still in the scene; at weaponLvl 5 a tap adds a
		// laser but no rocket, so the rockets stay at 3.
		Assert.Equal(4, Play.Count("bullet"));
		Assert.Equal(3, Play.Count("playerRocket"));
		topBody.weaponLvl = 5;
		Play.Do("wait 0.1");
		Play.Do("tap 1500 540");
		Assert.Equal(1, Play.Count("laser"));
		Assert.Equal(3, Play.Count("playerRocket"));
		Play.Do("point 300 540");
		Play.Do("wait 0.02");
		Assert.Equal("block", top.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(top.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void PickUpsGiveTheirEffectsAndTimedPowersEndWithTheTintBack()
	{
		Play.Run();
		int life = DragonCaller.life;
		Pick("powerup1");
		Pick("powerup2");
		Assert.NotNull(Play.Find("gun1"));
		string screen = Pick("lifeorb");
		Assert.Contains("LIFE+", screen);
		Assert.Contains("magic", screen);
		Assert.Contains("RATE+", Pick("rateorb"));
		Assert.Contains("POWER+", Pick("strengthorb"));
		// From its tenth character on, the second line of the money pick-up text is the amount,
		// between 1000 and 4999.
		Assert.InRange(int.Parse(Pick("money").Split('\n')[1].Substring(9)), 1000, 4999);
		Assert.Contains("Heavy Damage", Pick("bomb"));
		// Life ends 200 lower: +50 from the life orb and -250 from the bomb.
		Assert.Equal(life + 50 - 250, DragonCaller.life);
		Assert.Equal(2, DragonCaller.bulletPower);
		Assert.True(DragonCaller.shootRate < 0.01f);
		Pick("bullet3orb");
		Pick("bulletOorb");
		Play.Do("wait 7");
		Assert.False(robomovement.bullet3 || robomovement.bulletO);
		// Picking a power again restarts its time: bulletO, picked 4 s after bullet3, is still on
		// 7.5 s after bullet3 was picked.
		Pick("bullet3orb");
		Play.Do("wait 4");
		Pick("bulletOorb");
		Play.Do("wait 3.5");
		Assert.True(robomovement.bulletO);
		Assert.Contains("Zero Damage Mode", Pick("redRoboorb"));
		Assert.Equal(new Color(0.8f, 0.2f, 0f), Play.Find("legs").GetComponent<Renderer>().material.color);
		// In Zero Damage Mode the bomb takes nothing; 15 s later redRobo is off and the tint is
		// back to white.
		Assert.Contains("No Damage", Pick("bomb"));
		Assert.Equal(life - 200, DragonCaller.life);
		Play.Do("wait 15");
		Assert.False(robomovement.redRobo);
		Assert.Equal(new Color(1f, 1f, 1f), Play.Find("top").GetComponent<Renderer>().material.color);
	}

	[Fact]
	public void AdHeartPlaysTheVideoWhoseRewardIsAddedToLifeWhileTheRunLasts()
	{
		Play.Run();
		Chartboost.reward = 300;
		int life = DragonCaller.life;
		Assert.Contains("Life+  AD Reward", Pick("AdHeart"));
		Assert.Equal(life + 300, DragonCaller.life);
		Play.Do("click II");
		Play.Do("click Back");
		// After leaving the run through Back, a rewarded video adds nothing, so life stays at
		// STEEL BOT's 600.
		Chartboost.showRewardedVideo(CBLocation.Default);
		Assert.Equal(600, DragonCaller.life);
	}

	[Fact]
	public void DeathSwapsTheBodyShowsOneInterstitialAndSavesTheMoney()
	{
		Play.Run();
		Pick("money");
		// At life 150 the electric effect appears; at -1 the robot dies, its parts give way to
		// allBody, one interstitial shows and the money is saved.
		DragonCaller.life = 150;
		Play.Do("wait 0.02");
		Assert.NotNull(Play.Find("electric"));
		int shown = InterstitialAd.shown;
		DragonCaller.life = -1;
		Play.Do("wait 0.5");
		Assert.True(robomovement.DEAD);
		Assert.NotNull(Play.Find("allBody"));
		Assert.Null(Play.Find("top"));
		Assert.Null(Play.Find("legs"));
		Assert.Null(Play.Find("elec"));
		Assert.Equal(shown + 1, InterstitialAd.shown);
		Assert.Equal(robomovement.money, PlayerPrefs.GetInt("MONEY"));
		Assert.True(robomovement.money >= 1000);
	}

	[Fact]
	public void GameOverShowsTheScoresKeepsTheBestAndGoesBackOrQuits()
	{
		Play.Run();
		Play.Do("touch " + Play.Spawn("bullet", 5f, 0f).name + " " + Play.Spawn("soldier", 5f, 0f).name);
		Play.Do("wait 2");
		DragonCaller.life = -1;
		string over = Play.Do("wait 0.1");
		Assert.Contains("Kill Points 1", over);
		Assert.Contains("High Score 1", over);
		// Killing one soldier gives Kill Points 1; the second run scores nothing and keeps High
		// Score 1 and Max Time 3.
		Assert.Contains("Max Time 3", over);
		Assert.Contains("MONEY 0", over);
		Assert.Contains("$ 0", Play.Do("click Back"));
		Play.Do("click PLAY");
		Play.Do("tap 900 500");
		DragonCaller.life = -1;
		over = Play.Do("wait 0.1");
		Assert.Contains("High Score 1", over);
		Assert.Contains("Max Time 3", over);
		Assert.Equal(new[] {1, 3}, new[] {PlayerPrefs.GetInt("HIGHSCORE"), PlayerPrefs.GetInt("MAXTIME")});
		Assert.EndsWith("(quit)\n", Play.Do("click Exit"));
	}

	[Fact]
	public void PauseFreezesTheRunUntilPlayAndBackOrExitLeaveIt()
	{
		Play.Run();
		Assert.Contains("[Play]", Play.Do("click II"));
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Play.Find("DeadScreen2"));
		float robot = X("Robot");
		Play.Do("wait 1");
		Assert.Equal(robot, X("Robot"));
		Play.Do("click Play");
		Assert.Null(Play.Find("DeadScreen2"));
		Play.Do("wait 1");
		Assert.True(X("Robot") > robot + 2f);
		Play.Do("click II");
		float paused = Time.time;
		Assert.Contains("scene 0", Play.Do("click Back"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Time.time > paused);
		Play.Do("click PLAY");
		Play.Do("tap 900 500");
		Play.Do("click II");
		Assert.EndsWith("(quit)\n", Play.Do("click Exit"));
	}
}
