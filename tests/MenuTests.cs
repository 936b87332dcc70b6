/*
 * Drives the robot menu with click and wait commands, starting from Play.Menu with a chosen amount
 * of saved money. It checks the screen text, the stats copied into DragonCaller, and the
 * PlayerPrefs keys that buying robots and guns and switching sound write.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void NextStepsOnlyAfterFiveSecondsAndOutsideTheLockThenWrapsToSteelBot()
	{
		Play.Menu();
		// Before five seconds have passed, NEXT still shows STEEL BOT; after a step, a second NEXT
		// shows the same robot until 1.7 s pass.
		Assert.Contains("STEEL BOT", Play.Do("click NEXT"));
		Play.Do("wait 5");
		string nickel = Play.Do("click NEXT");
		Assert.Contains("NICKEL BOT", nickel);
		Assert.Contains("****", nickel);
		Assert.Equal(900, DragonCaller.life);
		Assert.Contains("NICKEL BOT", Play.Do("click NEXT"));
		Play.Do("wait 1.7");
		Play.Do("click NEXT");
		// The robot after NICKEL BOT sets life 1200, bulletPower 3 and defence 1; four more steps
		// wrap back to STEEL BOT, so the cycle holds six robots.
		Assert.Equal(new[] {1200, 3, 1}, new[] {DragonCaller.life, DragonCaller.bulletPower, DragonCaller.defence});
		foreach (string name in new[] {"CHROMIUM BOT", "GOLDEN BOT", "BLACK ALLOY BOT", "STEEL BOT"})
		{
			Play.Do("wait 1.7");
			Assert.Contains(name, Play.Do("click NEXT"));
		}
		Assert.Equal(600, DragonCaller.life);
		Assert.True(Play.Find("roboBlack").transform.position.x < 0f);
		Assert.True(Play.Find("roboDef").transform.position.x < 10f);
	}

	[Fact]
	public void BuyingARobotPaysItsPriceOrShowsLowMoneyForTwoSeconds()
	{
		Play.Menu(60000);
		Play.Do("wait 5");
		string offer = Play.Do("click NEXT");
		Assert.Contains("[ Buy]", offer);
		Assert.Contains("For 50000 $", offer);
		Assert.Contains("PLAY", Play.Do("click Buy"));
		// 60000 less the 50000 price leaves 10000, and lockg1 marks the robot as owned.
		Assert.Equal(10000, PlayerPrefs.GetInt("MONEY"));
		Assert.Equal(1, PlayerPrefs.GetInt("lockg1"));
		Play.Do("wait 1.7");
		string low = Play.Do("click NEXT");
		// 10000 is not enough for the next robot, so Buy shows Low Money and leaves lockr1 at 0;
		// two seconds later the money line is back.
		low = Play.Do("click Buy");
		Assert.Contains("Low Money!", low);
		Assert.Contains("btn_no", low);
		Assert.Equal(0, PlayerPrefs.GetInt("lockr1"));
		Play.Do("wait 2");
		Assert.Contains("$ 10000", Play.Do("wait 0.02"));
	}

	[Fact]
	public void GunsUnlockInOrderAtTheRobotsPricesAndShowOnItsTop()
	{
		Play.Menu(30000);
		Play.Do("click 50Caliber");
		Assert.Contains("Launcher Cost :10000$", Play.Do("wait 0.02"));
		Assert.Contains("Plazma Ray Cost :15000$", Play.Do("click Launcher"));
		// Launcher at 10000 and Plazma Ray at 15000 use up the rest of 30000, so 50Caliber cost
		// 5000 on this robot; the next robot asks 10000 for it.
		Play.Do("click Plazma Ray");
		Assert.Equal(0, PlayerPrefs.GetInt("MONEY"));
		Assert.Equal(new[] {1, 1, 1}, new[] {PlayerPrefs.GetInt("roboDefgun1"), PlayerPrefs.GetInt("roboDefgun2"), PlayerPrefs.GetInt("roboDefgun3")});
		Transform robot = Play.Find("roboDef").transform;
		Assert.True(robot.FindChild("player_top").FindChild("gun_3").gameObject.activeSelf);
		Assert.False(robot.FindChild("gun").FindChild("gun_1").gameObject.activeSelf);
		Assert.True(DragonCaller.WL1 && DragonCaller.WL2 && DragonCaller.WL3);
		Play.Do("wait 5");
		Assert.Contains("50Caliber Cost :10000$", Play.Do("click NEXT"));
		Assert.False(DragonCaller.WL1);
		Assert.Contains("Low Money!", Play.Do("click 50Caliber"));
	}

	[Fact]
	public void MusicAndFxSwitchesAreSavedAndFollowedInTheRun()
	{
		Play.Menu();
		Assert.Contains("Music: OFF", Play.Do("click Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Null(Play.Find("Music"));
		Play.Do("click FX");
		Assert.Equal(1, PlayerPrefs.GetInt("fx"));
		// A saved value of 1 means off: with both off, the run's output holds no sound, and the
		// camera and legs audio sources are disabled.
		string silent = Play.Do("click Buy") + Play.Do("click PLAY") + Play.Do("tap 900 500");
		Assert.DoesNotContain("sound", silent);
		Assert.False(Play.Find("Main Camera").GetComponent<AudioSource>().enabled);
		Assert.False(Play.Find("legs").GetComponent<AudioSource>().enabled);
		Scenes.Start(0);
		Play.Do("wait 0.02");
		Assert.Contains("btn_yes", Play.Do("click FX: OFF"));
		Play.Do("click Music: OFF");
		Assert.Equal(new[] {0, 0}, new[] {PlayerPrefs.GetInt("music"), PlayerPrefs.GetInt("fx")});
		Assert.True(Play.Find("Music").activeSelf);
	}

	[Fact]
	public void PlayOnAnOwnedRobotShowsTutsAndATapStartsTheRunWithItsStats()
	{
		Play.Menu(50000);
		Play.Do("wait 5");
		Play.Do("click NEXT");
		Play.Do("click Buy");
		string tuts = Play.Do("click PLAY");
		Assert.DoesNotContain("NEXT", tuts);
		Assert.True(Play.Find("tuts").activeSelf);
		Assert.Contains("scene 1", Play.Do("tap 100 100"));
		Assert.Equal(900, DragonCaller.life);
		// Starting on NICKEL BOT gives its life of 900 and tints the top part.
		Assert.Equal(new Color(0.34f, 1f, 0.4f), Play.Find("top").GetComponent<Renderer>().material.color);
	}
}
