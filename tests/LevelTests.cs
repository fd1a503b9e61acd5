/*
 * Checks the player's side of a level: where the chosen robot spawns and with which gun, the HUD
 * after damage, the escape dialog, the lives left after head deaths and how leg damage changes
 * movement. Damage goes straight into PlayerHealth.takeDamage with a part index and an amount. A
 * Host.Frame then lets the HUD redraw before Host.shown is read.
 */
using UnityEngine;
using Xunit;

public class LevelTests {

	[Fact]
	public void AChestHitTurnsTheHudChestYellow () {
		Play.Scene(1, 1);
		Play.Player.GetComponent<PlayerHealth>().takeDamage(2, 35);
		Assert.Equal(Color.yellow, Play.Hud.chestColor);
	}

	[Fact]
	public void TheLevelSpawnsTheChosenRobotAtTheSpawnSpotAndShowsTheHud () {
		Play.Scene(1, 1);
		Assert.NotNull(Play.Player.GetComponent<PlayerHealth>().gun1.GetComponent<GunClass>());
		Assert.True(Vector3.Distance(Play.Player.transform.position, Play.Hud.spawnSpot.transform.position) < 0.1f);
		// Loading level 1 counts one level played, and the menu scene puts this count back to 0.
		Assert.Equal(1, PlayerPrefs.GetInt("AmtofLevel"));
		Host.Frame();
		foreach (string line in new[] { "Machine : 30: :30", "Lazer", "100/100", "Lives  4", "CrossHair", "headgreen", "chestgreen" })
			Assert.Contains(line, Host.shown);
		Play.Scene(1, 2);
		Assert.NotNull(Play.Player.GetComponent<PlayerHealth>().gun1.GetComponent<DumbMissleFire>());
	}

	[Fact]
	public void EscapeAsksToQuitNoClosesTheQuestionAndYesGoesToTheMenu () {
		Play.Scene(1, 1);
		Assert.True(Screen.lockCursor);
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Contains("Do you Want to Quit", Host.shown);
		Assert.False(Screen.lockCursor);
		Host.Click("No");
		Host.Frames(2);
		Assert.DoesNotContain("Do you Want to Quit", Host.shown);
		Assert.True(Screen.lockCursor);
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Host.Click("Yes");
		Host.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AnArmAtRedSmokesAndAtClearLosesItsGun () {
		Play.Scene(1, 1);
		PlayerHealth health = Play.Player.GetComponent<PlayerHealth>();
		health.takeDamage(4, 70);
		Assert.True(health.leftArmSmoke.enableEmission);
		Assert.Equal(Color.red, Play.Hud.leftArmColor);
		Assert.True(health.leftArmList[0].particleEmitter.particleCount + health.leftArmList[1].particleEmitter.particleCount + health.leftArmList[2].particleEmitter.particleCount == 5);
		Host.Frame();
		Assert.NotNull(GameObject.Find("MachineGun"));
		// 70 and then 30 more clear the arm. The machine gun leaves the scene and the HUD shows
		// its count as zero.
		health.takeDamage(4, 30);
		Host.Frame();
		Assert.Null(GameObject.Find("MachineGun"));
		Assert.Contains("Off Line! : 0: :30", Host.shown);
	}

	/// <summary>Each head death respawns a robot a life fewer; the fourth shows You Lose, whose Continue
	/// goes to level 2 from level 1, and to the menu from level 2 or once two levels are counted.</summary>
	[Fact]
	public void FourHeadDeathsLeaveNoRobotAndYouLoseContinuesToLevel2ThenTheMenu () {
		Play.Scene(1, 1);
		for (int round = 1; round <= 3; round++) {
			// The third round marks one level as already counted and reloads level 1, so Continue
			// must go to the menu even from level 1.
			if (round == 3) {
				PlayerPrefs.SetInt("AmtofLevel", 1);
				Host.Load(1);
				Host.Frame();
			}
			for (int i = 0; i < 4; i++) {
				GameObject robot = Play.Player;
				robot.GetComponent<PlayerHealth>().takeDamage(1, 100);
				Host.Frame();
				// The overloaded == is used instead of Assert.Null, since a destroyed robot is
				// still a set reference.
				Assert.True(robot == null);
				// Lives start at 4, so after the i-th death, counted from 0, the HUD reads 3 - i.
				Assert.Contains("Lives  " + (3 - i), Host.shown);
			}
			Host.Frame();
			Assert.Null(Play.Player);
			Assert.Contains("You Lose", Host.shown);
			Host.Click("Continue");
			Host.Frames(2);
			Assert.Equal(round == 1 ? 2 : 0, Application.loadedLevel);
		}
	}

	[Fact]
	public void TheKeysDriveTheRobotAndEachLegHalvesItsSpeedOnceAtRed () {
		Play.Scene(1, 1);
		Transform robot = Play.Player.transform;
		Host.Hold(KeyCode.W);
		Host.Frames(30);
		Assert.InRange(robot.position.z, 14.9f, 15.1f);
		Host.Release(KeyCode.W);
		Host.Hold(KeyCode.D);
		Host.Frames(30);
		// 0.71 is about sin 45°, so 30 frames of D turn the robot roughly 45 degrees.
		Assert.InRange(robot.forward.x, 0.7f, 0.72f);
		Host.Release(KeyCode.D);
		Movement movement = robot.GetComponent<Movement>();
		robot.GetComponent<PlayerHealth>().takeDamage(5, 60);
		// Each leg halves the speed once. Part 5 does so when its total reaches 70 (30 to 15),
		// part 6 does so at 70 (15 to 7.5), and its next hit changes nothing.
		Assert.Equal(30f, movement.speed);
		robot.GetComponent<PlayerHealth>().takeDamage(5, 10);
		Assert.Equal(15f, movement.speed);
		robot.GetComponent<PlayerHealth>().takeDamage(6, 70);
		Assert.Equal(7.5f, movement.speed);
		robot.GetComponent<PlayerHealth>().takeDamage(6, 10);
		Assert.Equal(7.5f, movement.speed);
		Vector3 before = robot.position;
		Host.Hold(KeyCode.S);
		Host.Frames(60);
		// The ranges fit speed × time at 60 frames a second: backing at 7.5 for 60 frames covers
		// 7.5, as 30 for 30 frames gave 15 forward.
		Assert.InRange(Vector3.Distance(before, robot.position), 7.4f, 7.6f);
	}
}
