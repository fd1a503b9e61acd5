/*
 * Checks the player's weapons against the bot in level 1: the machine gun, the laser, robot 2's
 * missile launcher and homing missiles aimed with Tab. Ammo is read from the HUD, and damage from
 * the life of the bot parts' hitBox.
 */
using UnityEngine;
using Xunit;

public class WeaponTests {

	static hitBox Part (string name) { return GameObject.Find(name).GetComponent<hitBox>(); }

	[Fact]
	public void TheMachineGunHitsTheBotsChestForTenAndLeavesSparks () {
		Play.Scene(1, 1);
		hitBox chest = Part("chest");
		Host.Hold(KeyCode.Mouse0);
		Host.Frame();
		// One frame of fire spends one round and takes ten off the chest.
		Assert.Equal(29, Play.Hud.gunBulletCount);
		Assert.Contains("Machine : 29: :30", Host.shown);
		Assert.Equal(70, chest.life);
		Assert.NotNull(GameObject.Find("Spark"));
	}

	[Fact]
	public void AnEmptyMagazineReloadsAfterReloadTimeAndTheHudFollows () {
		Play.Scene(1, 1);
		Host.Hold(KeyCode.Mouse0);
		Host.Frames(180);
		Assert.Equal(0, Play.Hud.gunBulletCount);
		Host.Release(KeyCode.Mouse0);
		Host.Frames(90);
		Assert.Equal(0, Play.Hud.gunBulletCount);
		Host.Frames(30);
		// The magazine is still empty 90 frames after release and full again 30 frames later.
		Assert.Equal(30, Play.Hud.gunBulletCount);
	}

	[Fact]
	public void TheLaserSpendsAChargeAFrameOnItsTargetAndRechargesWhenReleased () {
		Play.Scene(1, 1);
		hitBox chest = Part("chest");
		LaserGunClass laser = GameObject.Find("Laser").GetComponent<LaserGunClass>();
		Host.Hold(KeyCode.Mouse1);
		Host.Frames(5);
		// The charge falls by one a frame while held (5 frames, 100 to 95) and rises by one a
		// frame once released (3 frames, 95 to 98).
		Assert.Equal(95, Play.Hud.currentLazerCount);
		Assert.Equal(70, chest.life);
		Assert.True(laser.partOne.renderer.enabled && laser.gunLight.intensity > 0);
		Assert.Contains("95/100", Host.shown);
		Host.Release(KeyCode.Mouse1);
		Host.Frames(3);
		Assert.Equal(98, Play.Hud.currentLazerCount);
		Assert.False(laser.partOne.renderer.enabled);
		// Aimed at open sky the beam leaves no spark.
		Play.Scene(1, 1);
		Host.Hold(KeyCode.D);
		Host.Frames(60);
		Host.Hold(KeyCode.Mouse1);
		Host.Frames(2);
		Assert.Null(GameObject.Find("Spark"));
	}

	[Fact]
	public void TheLaserLocksUnderTenUntilOverHalfItsFuel () {
		Play.Scene(1, 1);
		Host.Hold(KeyCode.Mouse1);
		Host.Frames(91);
		// 100 - 91 = 9. Under ten the laser locks and only recharges (9 + 42 = 51). Past half it
		// fires again, and two frames take it to 49.
		Assert.Equal(9, Play.Hud.currentLazerCount);
		Host.Frames(42);
		Assert.Equal(51, Play.Hud.currentLazerCount);
		Host.Frames(2);
		Assert.Equal(49, Play.Hud.currentLazerCount);
	}

	[Fact]
	public void TheLauncherFiresMissilesThatExplodeOnABotPartForFifty () {
		Play.Scene(1, 2);
		hitBox arm = Part("leftArm");
		Host.Hold(KeyCode.Mouse0);
		Host.Frame();
		Host.Release(KeyCode.Mouse0);
		// Robot 2's launcher holds six missiles, and one click leaves five.
		Assert.Equal(5, Play.Hud.gunBulletCount);
		Assert.Contains("Missile : 5: :6", Host.shown);
		GameObject missile = GameObject.Find("Missile");
		Host.Frames(200);
		Assert.True(missile == null);
		Assert.Equal(30, arm.life);
		Assert.NotNull(GameObject.Find("Explosion"));
	}

	[Fact]
	public void TabPicksATargetForTheBoxAndEHomesAMissileOntoIt () {
		Play.Scene(1, 1);
		GameObject first = Play.Hud.currentTarget;
		Host.Press(KeyCode.Tab);
		Host.Frame();
		hitBox target = Play.Hud.currentTarget.GetComponent<hitBox>();
		Assert.NotEqual(first, target.gameObject);
		Assert.Contains("targetBox", Host.shown);
		Host.Press(KeyCode.E);
		Host.Frames(400);
		Assert.Equal(30, target.life);
	}

	/// <summary>Tab wraps after the last target, and follows a bot that replaced a dead one.</summary>
	[Fact]
	public void TabWrapsToTheFirstTargetAfterTheLastAndFindsANewBot () {
		Play.Scene(1, 1);
		GameObject first = Play.Hud.currentTarget;
		for (int i = 0; i < 6; i++) {
			// This reads the target before each press. After the sixth press it is back at the
			// first, so six targets are in the cycle.
			Assert.True(i == 0 || Play.Hud.currentTarget != first);
			Host.Press(KeyCode.Tab);
			Host.Frame();
		}
		Assert.Equal(first, Play.Hud.currentTarget);
		// 80 damage to the chest destroys the bot, so Tab has to find targets on the bot that
		// replaces it.
		Part("chest").damage(80);
		Host.Frame();
		Host.Press(KeyCode.Tab);
		Host.Frame();
		Assert.True(Play.Hud.currentTarget != null);
	}

	[Fact]
	public void AHomingMissileWithNoTargetsLeftExplodesWhereItIs () {
		Play.Scene(1, 1);
		Host.Press(KeyCode.E);
		Host.Hold(KeyCode.Mouse0);
		Host.Hold(KeyCode.Mouse1);
		Host.Frame();
		GameObject missile = GameObject.Find("HomingMissile");
		Host.Frames(100);
		Assert.Empty(GameObject.FindGameObjectsWithTag("targets"));
		Assert.True(missile == null);
		// The destroyed missile is still a set reference whose transform keeps its last position,
		// so its height can be read after the == null check.
		Assert.True(missile.transform.position.y > 5);
	}
}
