/*
 * Builds the game's scenes for the host. The first Start makes one set of prefabs that lasts for
 * the whole process and registers Build as the host's builder, which the host then calls with a
 * level number. Level 0 gets the menu with its six robots, and any other level gets the run: the
 * player robot, the camera, the dead screen, the backgrounds and the floor. Every script's public
 * fields are filled with named placeholder sprites, clips and fonts, with other prefabs, or with
 * child objects made on the spot.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's scenes: 0, the robot menu, and 1, the run, with the prefabs that the scripts copy. Art,
/// fonts and sounds are blank placeholders named after their fields.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Keyed by object name, and null until the first Start. Prefab adds each entry, and a second
	/// prefab of the same name would replace the first.
	/// </summary>
	public static Dictionary<string, GameObject> prefabs;

	/// <summary>
	/// Filled with sprites s0 to s9 in MakePrefabs and shared by every ship's s0 to s9 fields.
	/// </summary>
	static Sprite[] digits = new Sprite[10];

	static Sprite plusSymbol = new Sprite("plusSymbol");

	/// <summary>Starts the game afresh in scene level.</summary>
	public static void Start(int level)
	{
		// Prefabs are made once only, so later Starts reuse the same prefab objects, and any
		// change made to a prefab carries over into the next game.
		if (prefabs == null) {MakePrefabs();}
		// This must come before Host.Start, which loads the level by calling the builder.
		Host.builder = Build;
		Host.Start(level);
	}

	/// <summary>
	/// x and y are offsets from the parent's position, or from the origin when there is no parent:
	/// the robot at (0, -1.5) gives its top at offset (0, 1) the position (0, -0.5).
	/// </summary>
	static GameObject Make(string name, string tag, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) {go.transform.parent = parent.transform;}
		go.transform.position = (parent == null ? new Vector3() : parent.transform.position) + new Vector3(x, y, 0f);
		return go;
	}

	/// <summary>
	/// An inactive, untagged child that sits at the parent's position.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent)
	{
		GameObject go = Make(name, "Untagged", parent, 0f, 0f);
		go.SetActive(false);
		return go;
	}

	/// <summary>A prefab with a sprite, a body, a collider and an animator.</summary>
	static GameObject Prefab(string name, string tag, bool trigger)
	{
		// trigger sets the collider's isTrigger. The host sends OnTriggerEnter2D when either
		// collider of a pair is a trigger, and OnCollisionEnter2D otherwise.
		GameObject go = Make(name, tag, null, 0f, 0f);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<Animator>();
		go.AddComponent<Collider2D>().isTrigger = trigger;
		prefabs[name] = go;
		return go;
	}

	static void MakePrefabs()
	{
		// The order matters: ships and the building read prefabs["enemybullet"],
		// prefabs["powerup1"], prefabs["strengthorb"] and others, so those must already be in the
		// dictionary or the lookup throws.
		prefabs = new Dictionary<string, GameObject>();
		for (int i = 0; i < 10; i++) {digits[i] = new Sprite("s" + i);}
		foreach (string name in new[] {"bullet", "bulletO", "laser", "playerRocket", "enemybullet", "enemyRocket", "bomb", "dust", "PointsFly"})
		{
			// Each projectile is tagged with its own name, except bulletO, which shares the tag
			// bullet. Every projectile but bomb has a trigger collider.
			Killme killme = Prefab(name, name == "bulletO" ? "bullet" : name, name != "bomb").AddComponent<Killme>();
			killme.HIT = new AudioClip("HIT");
			killme.BLAST = new AudioClip("BLAST");
			// Only enemyRocket and playerRocket match. seeker reads the rocket's tag to choose
			// between homing on the Player and homing on the nearest enemy.
			if (name.EndsWith("Rocket")) {killme.gameObject.AddComponent<seeker>();}
		}
		// powerup1 to powerup4 share the tag powerup, and big ships use them as gun1 to gun4.
		for (int i = 1; i <= 4; i++) {Prefab("powerup" + i, "powerup", false);}
		foreach (string name in new[] {"lifeorb", "rateorb", "strengthorb", "bullet3orb", "bulletFastorb", "bulletOorb", "redRoboorb", "money", "AdHeart"})
		{
			Prefab(name, name, false);
		}
		foreach (string tag in new[] {"battleship", "helicopter", "supertank", "bomberjet"})
		{
			GameObject ship = Prefab(tag, tag, false);
			ship.AddComponent<AudioSource>().enabled = false;
			bigShipMovements big = ship.AddComponent<bigShipMovements>();
			big.s0 = digits[0]; big.s1 = digits[1]; big.s2 = digits[2]; big.s3 = digits[3]; big.s4 = digits[4];
			big.s5 = digits[5]; big.s6 = digits[6]; big.s7 = digits[7]; big.s8 = digits[8]; big.s9 = digits[9];
			big.plusSymbol = plusSymbol;
			big.HIT = new AudioClip("HIT");
			big.BLAST = new AudioClip("BLAST");
			// bulletCal and rocket hold the prefab's Rigidbody2D component rather than its
			// GameObject. smallShipMovement's rocket below holds the GameObject.
			big.bulletCal = prefabs["enemybullet"].GetComponent<Rigidbody2D>();
			big.rocket = prefabs["enemyRocket"].GetComponent<Rigidbody2D>();
			big.gun1 = prefabs["powerup1"];
			big.gun2 = prefabs["powerup2"];
			big.gun3 = prefabs["powerup3"];
			big.gun4 = prefabs["powerup4"];
			big.PointsFly = prefabs["PointsFly"];
			if (tag == "battleship" || tag == "bomberjet")
			{
				// Gun points come first: Open fires from all children but the last 2 (battleship) or 5 (bomberjet).
				Hidden("gunPoint1", ship);
				Hidden("gunPoint2", ship);
				big.shootPlace1 = Hidden("shootPlace1", ship);
				big.shootPlace2 = Hidden("shootPlace2", ship);
				// For a battleship the children are gunPoint1, gunPoint2, shootPlace1 and
				// shootPlace2, so leaving out the last 2 leaves the two gun points. A bomberjet
				// adds wing, wing and tail, and leaving out its last 5 leaves the same two.
				if (tag == "bomberjet") {Make("wing", "Untagged", ship, -1f, 0f); Make("wing", "Untagged", ship, 1f, 0f); Make("tail", "Untagged", ship, 2f, 0f);}
			}
		}
		foreach (string tag in new[] {"soldier", "jeep", "tank", "jet", "turret"})
		{
			// Small ships get trigger colliders, unlike the big ones.
			GameObject ship = Prefab(tag, tag, true);
			ship.AddComponent<AudioSource>().enabled = false;
			smallShipMovement small = ship.AddComponent<smallShipMovement>();
			small.s0 = digits[0]; small.s1 = digits[1]; small.s2 = digits[2]; small.s3 = digits[3]; small.s4 = digits[4];
			small.s5 = digits[5]; small.s6 = digits[6]; small.s7 = digits[7]; small.s8 = digits[8]; small.s9 = digits[9];
			small.plusSymbol = plusSymbol;
			small.HIT = new AudioClip("HIT");
			small.BLAST = new AudioClip("BLAST");
			small.rocket = prefabs["enemyRocket"];
			small.PointsFly = prefabs["PointsFly"];
			// Only soldier, jeep and tank get a fire child. For jet and turret, small.fire stays
			// unset.
			if (tag != "jet" && tag != "turret") {small.fire = Make("fire", "Untagged", ship, 0f, 0f);}
		}
		powerBuilding building = Prefab("powerBuilding", "building", false).AddComponent<powerBuilding>();
		building.HIT = new AudioClip("HIT");
		building.BLAST = new AudioClip("BLAST");
		building.orb1 = prefabs["strengthorb"];
		building.orb2 = prefabs["lifeorb"];
		building.orb3 = prefabs["rateorb"];
		building.money = prefabs["money"];
		// These are new sprites apart from the shared digits, even where a name such as s1 is the
		// same.
		building.p1 = new Sprite("p1"); building.p2 = new Sprite("p2"); building.p3 = new Sprite("p3"); building.p4 = new Sprite("p4");
		building.q1 = new Sprite("q1"); building.q2 = new Sprite("q2"); building.q3 = new Sprite("q3"); building.q4 = new Sprite("q4");
		building.r1 = new Sprite("r1"); building.r2 = new Sprite("r2"); building.r3 = new Sprite("r3"); building.r4 = new Sprite("r4");
		building.s1 = new Sprite("s1"); building.s2 = new Sprite("s2"); building.s3 = new Sprite("s3"); building.s4 = new Sprite("s4");
		foreach (string tag in new[] {"parachute", "AdParachut"})
		{
			parachutFly parachute = Prefab(tag, tag, true).AddComponent<parachutFly>();
			parachute.orb1 = new Sprite("orb1"); parachute.orb2 = new Sprite("orb2"); parachute.orb3 = new Sprite("orb3");
			parachute.orb4 = new Sprite("orb4"); parachute.orb5 = new Sprite("orb5");
			// The orb is a child one unit below the parachute and is not itself a prefab. Its tag
			// is AdHeart under AdParachut and lifeorb under parachute.
			parachute.orb = Make("orb", tag == "AdParachut" ? "AdHeart" : "lifeorb", parachute.gameObject, 0f, -1f);
			parachute.orb.AddComponent<SpriteRenderer>();
			// The orb's body has no gravity, and its collider is left solid, not a trigger.
			parachute.orb.AddComponent<Rigidbody2D>().gravityScale = 0f;
			parachute.orb.AddComponent<Collider2D>();
		}
	}

	static void Build(int level)
	{
		// Every level other than 0 builds the run, so level 2 gives the run as well.
		if (level == 0) {BuildMenu();}
		else {BuildRun();}
	}

	static void BuildMenu()
	{
		GameObject caller = Make("DragonCaller", "Untagged", null, 0f, 0f);
		caller.AddComponent<AudioSource>();
		DragonCaller menu = caller.AddComponent<DragonCaller>();
		menu.font28 = new Font("font28");
		menu.btn_yes = new AudioClip("btn_yes");
		menu.btn_no = new AudioClip("btn_no");
		// The menu's three marks lie at x 10, 0 and -10, and all robots begin at x 10, on
		// StartPos.
		menu.StartPos = Make("StartPos", "Untagged", null, 10f, 0f);
		menu.rytPos = Make("rytPos", "Untagged", null, 0f, 0f);
		menu.endPos = Make("endPos", "Untagged", null, -10f, 0f);
		GameObject[] robots = new GameObject[6];
		string[] names = {"roboDef", "roboGreen", "roboRed", "roboBlue", "roboOrange", "roboBlack"};
		for (int i = 0; i < 6; i++)
		{
			robots[i] = Make(names[i], "Untagged", null, 10f, 0f);
			GameObject gun = Make("gun", "Untagged", robots[i], 0f, 0f);
			GameObject top = Make("player_top", "Untagged", robots[i], 0f, 1f);
			// Each robot gets two sets of children named gun_1 to gun_3: active ones under gun,
			// and hidden ones under player_top.
			for (int n = 1; n <= 3; n++)
			{
				Make("gun_" + n, "Untagged", gun, 0f, 0f);
				Hidden("gun_" + n, top);
			}
		}
		menu.roboDef = robots[0]; menu.roboGreen = robots[1]; menu.roboRed = robots[2];
		menu.roboBlue = robots[3]; menu.roboOrange = robots[4]; menu.roboBlack = robots[5];
		menu.Music = Make("Music", "Untagged", null, 0f, 0f);
		menu.Music.AddComponent<AudioSource>();
		menu.tuts = Hidden("tuts", null);
	}

	static void BuildRun()
	{
		// The Player tag is what an enemyRocket's seeker looks up to find its target.
		GameObject robot = Make("Robot", "Player", null, 0f, -1.5f);
		robot.AddComponent<AudioSource>();
		robot.AddComponent<Rigidbody2D>();
		robot.AddComponent<Collider2D>();
		robomovement move = robot.AddComponent<robomovement>();
		move.font = new Font("font");
		move.magic = new AudioClip("magic");
		move.BLAST = new AudioClip("BLAST");
		move.top = Make("top", "shield", robot, 0f, 1f);
		move.top.AddComponent<SpriteRenderer>();
		// With its collider off, the shield is skipped by Host.Touch, and the example's touch
		// command passes it over for an object of the same name whose collider is on.
		move.top.AddComponent<Collider2D>().enabled = false;
		topBody gun = move.top.AddComponent<topBody>();
		gun.singleGun = new Sprite("singleGun");
		gun.doubleGun = new Sprite("doubleGun");
		gun.block = new Sprite("block");
		// The three bullet kinds are held as Rigidbody2D components, while rocket is the
		// playerRocket GameObject.
		gun.bulletI = prefabs["bullet"].GetComponent<Rigidbody2D>();
		gun.bulletO = prefabs["bulletO"].GetComponent<Rigidbody2D>();
		gun.lazer = prefabs["laser"].GetComponent<Rigidbody2D>();
		gun.rocket = prefabs["playerRocket"];
		gun.hoosh = new AudioClip("hoosh");
		gun.M1 = Hidden("M1", move.top);
		gun.M2 = Hidden("M2", move.top);
		gun.M3 = Hidden("M3", move.top);
		gun.M4 = Hidden("M4", move.top);
		gun.M222 = Hidden("M222", move.top);
		gun.misileImg = Make("misileImg", "Untagged", move.top, 0f, 0.5f);
		move.legs = Make("legs", "Untagged", robot, 0f, -0.5f);
		move.legs.AddComponent<SpriteRenderer>();
		move.legs.AddComponent<AudioSource>();
		move.elec = Make("elec", "Untagged", robot, 0f, 0f);
		move.electric = Hidden("electric", robot);
		move.allBody = Hidden("allBody", robot);
		move.gun1 = Hidden("gun1", robot);
		move.gun2 = Hidden("gun2", robot);
		move.gun3 = Hidden("gun3", robot);
		GameObject cam = Make("Main Camera", "MainCamera", null, 5f, 0f);
		// Make places the camera at (5, 0, 0), and z is then moved back to -10. Its x and y set
		// where the screen's centre falls: with the 1920 by 1080 screen, one unit is 540 / 5 = 108
		// pixels, so pixel (960, 540) maps to (5, 0) and pixel (1500, 540) to (10, 0).
		cam.transform.position = new Vector3(5f, 0f, -10f);
		// The MainCamera tag together with this enabled Camera is what Camera.main returns.
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<cameraFollowRobot>();
		deadScript dead = Make("deadScript", "Untagged", null, 0f, 0f).AddComponent<deadScript>();
		dead.font = new Font("font");
		dead.DeadScreen1 = Hidden("DeadScreen1", null);
		dead.DeadScreen2 = Hidden("DeadScreen2", null);
		foreach (string tag in new[] {"sky", "bldglvl1", "bldglvl2", "bldglvl3"})
		{
			// The four background layers all start at the origin, each tagged with its own name.
			Make(tag, tag, null, 0f, 0f).AddComponent<backgroundMove>();
		}
		// The floor's solid collider lies 3 units below the origin, and the robot's non-trigger
		// collider meets it as a collision.
		Make("floor", "floor", null, 0f, -3f).AddComponent<Collider2D>();
	}
}
