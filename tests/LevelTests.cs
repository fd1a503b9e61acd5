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
	public void FourHeadDeathsLeaveNoRobotAndShowYouLose () {
		Play.Scene(1, 1);
		for (int i = 0; i < 4; i++) {
			Play.Player.GetComponent<PlayerHealth>().takeDamage(1, 100);
			Host.Frame();
		}
		Host.Frame();
		Assert.Null(Play.Player);
		Assert.Contains("You Lose", Host.shown);
		Assert.Contains("Lives  0", Host.shown);
	}
}
