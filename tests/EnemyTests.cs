/*
 * Drives a level scene through Play.Scene, held keys and frame stepping, then checks the enemy
 * bot's damage, walking, sight and the win flow through its components and the HUD text in
 * Host.shown. Each test starts from the Host.Reset inside Play.Scene, so no state carries between
 * them.
 */
using UnityEngine;
using Xunit;

public class EnemyTests {

	/// <summary>
	/// Looked up on each read, so after a bot dies it gives the replacement bot or null.
	/// </summary>
	static GameObject Bot { get { return GameObject.Find("EnemyBot"); } }

	/// <summary>Chest shots blow the bot up once the chest is lost and bring another from spawnSpot2;
	/// the fourth shows You Win, whose Continue goes to level 2 from level 1 and to the menu from level 2.</summary>
	[Fact]
	public void ChestShotsBlowBotsUpUntilYouWinWhichContinuesToLevel2ThenTheMenu () {
		Play.Scene(1, 1);
		GameObject first = Bot;
		Host.Hold(KeyCode.Mouse0);
		Host.Hold(KeyCode.Mouse1);
		Host.Frames(10);
		Assert.True(first != null);
		Host.Frames(15);
		// The overloaded == is needed here, because after Destroy the C# reference is still set
		// and only its destroyed flag changes.
		Assert.True(first == null);
		Assert.True(Vector3.Distance(Bot.transform.position, Play.Hud.spawnSpot2.transform.position) < 2);
		for (int level = 1; level <= 2; level++) {
			// No new Hold is made inside the loop, so the second pass expects the fire buttons to
			// stay held after Continue loads level 2.
			Host.Frames(100);
			Assert.Null(Bot);
			Assert.Contains("You Win", Host.shown);
			Host.Click("Continue");
			Host.Frames(2);
			Assert.Equal(level == 1 ? 2 : 0, Application.loadedLevel);
		}
	}

	[Fact]
	public void AnArmUnder66PercentSmokesAndSilencesAGunAndALegSlowsTheBotAnEighthAHit () {
		Play.Scene(1, 1);
		hitBox arm = GameObject.Find("leftArm").GetComponent<hitBox>();
		arm.damage(20);
		Assert.False(arm.leftArmSmoke.enableEmission || arm.myFire.gunSwitch1);
		arm.damage(10);
		Assert.True(arm.leftArmSmoke.enableEmission && arm.myFire.gunSwitch1);
		hitBox leg = GameObject.Find("rightLeg").GetComponent<hitBox>();
		leg.damage(30);
		Assert.True(leg.rightLegSmoke.enableEmission);
		Assert.Equal(17.5f, leg.moves.speed);
		leg.damage(1);
		// 17.5 × 0.875 = 15.3125, so a further hit, however small, takes another eighth off the
		// speed.
		Assert.Equal(15.3125f, leg.moves.speed);
	}

	[Fact]
	public void TheBotWalksToTheNearestWaypointThenOnToARandomConnection () {
		Play.Scene(1, 1);
		EnemyMove move = Bot.GetComponent<EnemyMove>();
		GameObject nearest = move.curWaypoint;
		Assert.Equal(250, nearest.transform.position.z);
		Host.Frames(30);
		Assert.InRange(move.transform.position.z, 109, 111);
		Assert.True(move.legAwesome.IsPlaying(move.legAwesome.clip));
		Host.Frames(420);
		Assert.Contains(move.curWaypoint, nearest.GetComponent<Waypoint>().connections);
	}

	/// <summary>The player walks into the bot's sight, is chased and shot, then backs out of it.</summary>
	[Fact]
	public void ABotThatSeesThePlayerChasesAndShootsItUntilItLeaves () {
		Play.Scene(1, 2);
		// A fixed seed makes the bot's random choices repeat from run to run.
		Random.seed = 1;
		EnemyMove move = Bot.GetComponent<EnemyMove>();
		PlayerHealth health = Play.Player.GetComponent<PlayerHealth>();
		Host.Hold(KeyCode.W);
		Host.Frames(200);
		Assert.False(move.seeing);
		Host.Frames(40);
		Host.Release(KeyCode.W);
		Assert.True(move.seeing);
		float distance = Vector3.Distance(move.transform.position, health.transform.position);
		Host.Frames(60);
		// The bot must have closed at least 15 units on the player during these 60 frames.
		Assert.True(Vector3.Distance(move.transform.position, health.transform.position) < distance - 15);
		Assert.True(health.head + health.chest + health.rightArm + health.leftArm + health.rightLeg + health.leftLeg < 600);
		Host.Hold(KeyCode.S);
		Host.Frames(400);
		Assert.False(move.seeing);
	}
}
