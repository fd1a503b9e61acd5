// The start's scenes: each builder makes in code what the scene file would hold, with every script's
// fields set as the inspector would set them. Objects set aside as prefabs are not live.
using UnityEngine;

/// <summary>
/// Builds each scene in code and registers it with Host; registration order fixes the indexes, so
/// Main is 0, Level1 is 1, Level2 is 2 and Splash is 3, and Host.Load(0) opens the menu.
/// </summary>
public static class Scenes {

	public static void Register () {
		// The project's layer collision matrix: the player's robot (11) and its missiles pass through each other.
		Physics.IgnoreLayerCollision(11, 11);
		Host.AddScene("Main", MainMenu);
		Host.AddScene("Level1", () => Level(false));
		Host.AddScene("Level2", () => Level(true));
		Host.AddScene("Splash", () => Make("Splash", null, 0, 0, 0).AddComponent<Splash>());
	}

	static void MainMenu () {
		Menu menu = Make("Menu", null, 0, 0, 0).AddComponent<Menu>();
		menu.tar = new GUISkin();
		menu.orange = new GUISkin();
	}

	/// <summary>The arena: the HUD with its spawn spots and prefabs, one enemy bot and the waypoint network;
	/// level 2 adds the test range, AnimationTest and CameraFly.</summary>
	static void Level (bool second) {
		// Both are marked as prefabs at once, so they never run; scripts get them as templates to
		// clone with Instantiate.
		GameObject spark = Prefab(Make("Spark", null, 0, 0, 0));
		GameObject expl = Prefab(Make("Explosion", null, 0, 0, 0));

		GameObject hudObject = Make("HUD", null, 0, 0, 0);
		hudObject.tag = "HUD";
		guiHud hud = hudObject.AddComponent<guiHud>();
		hud.skin = new GUISkin();
		hud.died = new GUISkin();
		hud.spawnSpot = Make("spawnSpot", null, 0, 0, 0);
		// The second spawn spot is at z 100, the same place the live enemy bot is moved to below.
		hud.spawnSpot2 = Make("spawnSpot2", null, 0, 0, 100);
		// SetPrefab walks the children too, so the whole robot, with its guns, camera and
		// emitters, stays dormant until cloned.
		hud.Players1 = Prefab(Robot1(spark, expl));
		hud.Players2 = Prefab(Robot2(spark, expl));
		hud.enem = Prefab(Bot(spark, expl));
		// A second call builds a separate live bot rather than a clone of the prefab; Make puts it
		// at the origin, so it is moved afterwards.
		Bot(spark, expl).transform.position = new Vector3(0, 0, 100);

		GameObject navMesh = Make("NavMesh", null, 0, 0, 0);
		navMesh.tag = "navMeshtag";
		// The four corners of an 80 by 80 square at height 2, from (0, 250) round to (0, 330) in x
		// and z.
		GameObject[] waypoints = {
			Make("Waypoint", null, 0, 2, 250), Make("Waypoint", null, 80, 2, 250),
			Make("Waypoint", null, 80, 2, 330), Make("Waypoint", null, 0, 2, 330) };
		navMesh.AddComponent<NavMeshCustom>().wayPointObjectCollection = waypoints;
		for (int i = 0; i < 4; i++) {
			Box(waypoints[i], 2, 2, 2, false);
			// (i + 1) % 4 and (i + 3) % 4 are the next and previous corners, so waypoint 0 links
			// to 1 and 3, waypoint 3 to 0 and 2, and no diagonal is linked.
			waypoints[i].AddComponent<Waypoint>().connections = new[] { waypoints[(i + 1) % 4], waypoints[(i + 3) % 4] };
		}

		if (second) {
			// The test range, away from the arena.
			gunShooting shooter = Make("Shooter", null, 500, 5, 0).AddComponent<gunShooting>();
			shooter.green = new GUISkin();
			shooter.line = shooter.gameObject.AddComponent<LineRenderer>();
			shooter.camerA = Make("RangeCamera", shooter.transform, 0, 0, 0);
			shooter.camerA.AddComponent<Camera>();
			GameObject target = Make("Target", null, 500, 5, 40);
			target.tag = "target";
			target.AddComponent<Renderer>();
			Box(target, 4, 4, 4, false);
			target.AddComponent<Enemy>().explosion = expl;
			Make("Mover", null, 540, 5, 0).AddComponent<Move>();

			// AddComponent returns the Animation, and its gameObject leads back to the same
			// object, which then gets AnimationTest beside it.
			Make("Animated", null, 600, 0, 0).AddComponent<Animation>().gameObject.AddComponent<AnimationTest>();

			GameObject flyer = Make("FlyCamera", null, 0, 50, -50);
			flyer.AddComponent<Camera>();
			CameraFly fly = flyer.AddComponent<CameraFly>();
			fly.speed = 20;
			fly.flypoints = new[] { Make("FlyPoint", null, 0, 50, 0), Make("FlyPoint", null, 50, 50, 50), Make("FlyPoint", null, 0, 50, 100) };
		}
	}

	/// <summary>Robot 1: machine gun on the left arm, laser on the right, and homing missiles.</summary>
	static GameObject Robot1 (GameObject spark, GameObject expl) {
		GameObject robot = Robot("Players1");
		PlayerHealth health = robot.GetComponent<PlayerHealth>();

		// The machine gun hangs 3 to the left and 8 up; the laser mirrors it 3 to the right.
		health.gun1 = Make("MachineGun", robot.transform, -3, 8, 0);
		GunClass gun = health.gun1.AddComponent<GunClass>();
		gun.rateOfFire = 0.1f;
		gun.damage = 10;
		gun.magazineSize = 30;
		gun.reloadTime = 2;
		// Two flashes, each a child object with its own Light; the lights are taken back from the
		// flash objects.
		gun.gunFlash = Flash(gun.transform);
		gun.gunFlash2 = Flash(gun.transform);
		gun.gunLight = gun.gunFlash.GetComponent<Light>();
		gun.gunLight2 = gun.gunFlash2.GetComponent<Light>();
		gun.spark = spark;

		health.gun2 = Make("Laser", robot.transform, 3, 8, 0);
		LaserGunClass laser = health.gun2.AddComponent<LaserGunClass>();
		laser.fuelSize = 100;
		laser.damage = 2;
		laser.gunLight = Flash(laser.transform).GetComponent<Light>();
		laser.spark = spark;
		laser.partOne = Particles(laser.transform);
		laser.partTwo = Particles(laser.transform);
		laser.partThree = Particles(laser.transform);

		robot.AddComponent<TargetAcquisition>();
		// The missile is a root object, not a child of the robot, so marking the robot as a prefab
		// would not reach it; it is marked on its own when given to CreateMissile.
		GameObject missile = Missile("HomingMissile");
		HomingMissile homing = missile.AddComponent<HomingMissile>();
		homing.speed = 10;
		homing.turn = 3;
		homing.upTime = 1;
		homing.topSpeed = 100;
		homing.damage = 50;
		homing.expl = expl;
		robot.AddComponent<CreateMissile>().Missile = Prefab(missile);
		return robot;
	}

	/// <summary>Robot 2: a missile launcher on the left arm.</summary>
	static GameObject Robot2 (GameObject spark, GameObject expl) {
		GameObject robot = Robot("Players2");
		PlayerHealth health = robot.GetComponent<PlayerHealth>();
		// RightArm is a bare object with no weapon script, so both gun slots of PlayerHealth still
		// hold an object.
		health.gun2 = Make("RightArm", robot.transform, 3, 8, 0);
		health.gun1 = Make("Launcher", robot.transform, -3, 8, 0);
		DumbMissleFire launcher = health.gun1.AddComponent<DumbMissleFire>();
		launcher.rateOfFire = 0.5f;
		launcher.damage = 50;
		launcher.magazineSize = 6;
		launcher.reloadTime = 3;
		launcher.gunName = "Missile";
		launcher.gunFlash = Flash(launcher.transform);
		launcher.gunLight = launcher.gunFlash.GetComponent<Light>();
		launcher.spark = spark;

		GameObject missile = Missile("Missile");
		DumbMissle dumb = missile.AddComponent<DumbMissle>();
		dumb.speed = 60;
		dumb.damage = 50;
		dumb.expl = expl;
		launcher.missle = Prefab(missile);
		return robot;
	}

	/// <summary>What both robots share: tag, layer, controller, health with its blood and smoke, movement
	/// and the main camera behind them.</summary>
	static GameObject Robot (string name) {
		GameObject robot = Make(name, null, 0, 0, 0);
		robot.tag = "Player";
		robot.layer = 11;
		Box(robot.AddComponent<CharacterController>(), 4, 10, 4);
		PlayerHealth health = robot.AddComponent<PlayerHealth>();
		health.head = health.chest = health.rightArm = health.leftArm = health.rightLeg = health.leftLeg = 100;
		// Two blood emitters each for head, chest and legs, three for each arm, all at the same
		// spot 8 up.
		health.headList = Emitters(robot.transform, 2);
		health.chestList = Emitters(robot.transform, 2);
		health.rightArmList = Emitters(robot.transform, 3);
		health.leftArmList = Emitters(robot.transform, 3);
		health.rightLegList = Emitters(robot.transform, 2);
		health.leftLegList = Emitters(robot.transform, 2);
		health.leftArmSmoke = Smoke(robot.transform);
		health.rightArmSmoke = Smoke(robot.transform);
		health.leftLegSmoke = Smoke(robot.transform);
		health.rightLegSmoke = Smoke(robot.transform);
		health.movement = robot.AddComponent<Movement>();
		// The camera sits 8 up and 15 behind, tagged so that Camera.main can find it.
		GameObject eye = Make("Camera", robot.transform, 0, 8, -15);
		eye.tag = "MainCamera";
		eye.AddComponent<Camera>();
		return robot;
	}

	/// <summary>An enemy bot on layer 12: the root walks, the upper body aims and fires, six parts take hits.</summary>
	static GameObject Bot (GameObject spark, GameObject expl) {
		GameObject bot = Make("EnemyBot", null, 0, 0, 0);
		bot.layer = 12;
		EnemyMove move = bot.AddComponent<EnemyMove>();
		Box(bot.AddComponent<CharacterController>(), 2, 2, 2);
		move.legAwesome = bot.AddComponent<Animation>();
		bot.AddComponent<CharacterMotor>();

		GameObject upper = Make("Upper", bot.transform, 0, 8, 0);
		upper.layer = 12;
		EnemyFiring fire = upper.AddComponent<EnemyFiring>();
		// The upper body's collider is a 120 by 40 by 120 trigger, far larger than the 2-unit hit
		// boxes.
		Box(upper, 120, 40, 120, true);
		fire.gunFlash = Flash(upper.transform);
		fire.gunFlash2 = Flash(upper.transform);
		fire.gunLight = fire.gunFlash.GetComponent<Light>();
		fire.gunLight2 = fire.gunFlash2.GetComponent<Light>();
		fire.spark = spark;
		fire.lowerHalf = bot;
		fire.mover = move;

		// Four smoke systems shared by all six hit boxes, handed out as left arm, right arm, left
		// leg, right leg.
		ParticleSystem[] smoke = { Smoke(bot.transform), Smoke(bot.transform), Smoke(bot.transform), Smoke(bot.transform) };
		string[] parts = { "head", "chest", "leftArm", "rightArm", "leftLeg", "rightLeg" };
		Vector3[] places = { new Vector3(0, 6, 0), Vector3.zero, new Vector3(-3, 0, 0), new Vector3(3, 0, 0), new Vector3(-1.5f, 2, 0), new Vector3(1.5f, 2, 0) };
		for (int i = 0; i < 6; i++) {
			// Indexes 0 to 3 hang from the upper body and the legs from the root, so the head sits
			// 6 above an upper body that is already 8 up: 14 above the root.
			GameObject part = Make(parts[i], i < 4 ? upper.transform : bot.transform, places[i].x, places[i].y, places[i].z);
			part.tag = "targets";
			part.layer = 12;
			Box(part, 2, 2, 2, false);
			hitBox box = part.AddComponent<hitBox>();
			box.part = parts[i];
			box.myFire = fire;
			box.moves = move;
			box.leftArmSmoke = smoke[0];
			box.rightArmSmoke = smoke[1];
			box.leftLegSmoke = smoke[2];
			box.rightLegSmoke = smoke[3];
			box.expl = expl;
			box.me = bot;
		}
		return bot;
	}

	static GameObject Make (string name, Transform parent, float x, float y, float z) {
		GameObject go = new GameObject(name);
		// The parent is set before the position, so x, y and z are local to the parent when there
		// is one.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Returns the same object, so the marking can be done inline in an assignment.
	/// </summary>
	static GameObject Prefab (GameObject go) {
		Host.SetPrefab(go);
		return go;
	}

	static void Box (GameObject go, float x, float y, float z, bool trigger) {
		Collider box = go.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
	}

	/// <summary>A controller standing on the object's pivot.</summary>
	static void Box (CharacterController controller, float x, float y, float z) {
		// With y 10 the centre is 5, so the box spans from the pivot to 10 above it.
		controller.size = new Vector3(x, y, z);
		controller.center = new Vector3(0, y / 2, 0);
	}

	/// <summary>A missile on the player's layer, so that it leaves the robot that fires it.</summary>
	static GameObject Missile (string name) {
		GameObject missile = Make(name, null, 0, 0, 0);
		missile.layer = 11;
		Box(missile, 1, 1, 1, false);
		return missile;
	}

	static GameObject Flash (Transform parent) {
		// A flash is 2 units ahead along z of its parent, with a renderer and a Light of intensity
		// 2.
		GameObject flash = Make("Flash", parent, 0, 0, 2);
		flash.AddComponent<Renderer>();
		flash.AddComponent<Light>().intensity = 2;
		return flash;
	}

	static ParticleSystem Particles (Transform parent) {
		GameObject particles = Make("Particles", parent, 0, 0, 2);
		particles.AddComponent<Renderer>();
		return particles.AddComponent<ParticleSystem>();
	}

	static ParticleSystem Smoke (Transform parent) {
		return Make("Smoke", parent, 0, 8, 0).AddComponent<ParticleSystem>();
	}

	static GameObject[] Emitters (Transform parent, int count) {
		// Each object is named Blood, carries a ParticleEmitter and sits 8 up on the parent; a
		// count of 0 gives an empty array.
		GameObject[] emitters = new GameObject[count];
		for (int i = 0; i < count; i++) {
			emitters[i] = Make("Blood", parent, 0, 8, 0);
			emitters[i].AddComponent<ParticleEmitter>();
		}
		return emitters;
	}
}
