using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SplashTests {

	[Fact]
	public void SplashSetsFirstTimeAndLoadsTheMenuOnceAbove45 () {
		Host.Reset();
		foreach (string scene in new[] { "Main", "Level1", "Level2" })
			Host.AddScene(scene, () => { });
		Host.AddScene("Splash", () => new GameObject("Splash").AddComponent<Splash>());
		Host.Load(3);
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("ft"));
		Host.Frames(130);
		Assert.Equal(3, Application.loadedLevel);
		Host.Frames(10);
		Assert.Equal(0, Application.loadedLevel);
	}
}
