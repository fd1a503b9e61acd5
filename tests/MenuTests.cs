/*
 * Checks the menu scene: the first-run splash, the sliding pages read through Menu's private
 * currentMenu field, quitting, and the stored robot and level choices.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void FirstRunShowsTheSplashWhichSetsFtAndReturnsToTheMenuOnceAbove45 () {
		Host.Reset();
		Scenes.Register();
		Host.Load(0);
		Host.Frame();
		// With no ft stored the menu moves on to scene 3, which sets ft a frame later and returns
		// to the menu between 130 and 140 frames after that.
		Assert.Equal(3, Application.loadedLevel);
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("ft"));
		Host.Frames(130);
		Assert.Equal(3, Application.loadedLevel);
		Host.Frames(10);
		Assert.Equal(0, Application.loadedLevel);
		Host.Frames(5);
		Assert.Equal(0, Application.loadedLevel);
	}

	static float Slide () {
		// Reflection is used because currentMenu is not public. Its value is what the slide
		// asserts compare: -1, 0, 1 or -2.
		FieldInfo current = typeof(Menu).GetField("currentMenu", BindingFlags.Instance | BindingFlags.NonPublic);
		return (float)current.GetValue(GameObject.Find("Menu").GetComponent<Menu>());
	}

	[Fact]
	public void ThePagesSlideOntoTheirGoalsAndStayAndExitQuits () {
		Play.Scene(0, 0);
		Host.Click("Start");
		Host.Frames(150);
		Assert.Equal(-1f, Slide());
		Host.Frames(10);
		Assert.Equal(-1f, Slide());
		Host.Click("Back to Menu");
		Host.Frames(51);
		// After 51 frames the value is halfway from -1 back to 0, to three decimal places.
		Assert.Equal(-0.5f, Slide(), 3);
		Host.Frames(60);
		Assert.Equal(0f, Slide());
		Host.Click("Instructions");
		Host.Frames(110);
		Assert.Equal(1f, Slide());
		Assert.False(Host.quit);
		Host.Click("Exit");
		Host.Frame();
		Assert.True(Host.quit);
	}

	[Fact]
	public void TheRobotChoiceIsStoredAndTheLevelButtonsLoadTheirScene () {
		Host.Reset();
		Scenes.Register();
		PlayerPrefs.SetInt("ft", 1);
		PlayerPrefs.SetInt("AmtofLevel", 2);
		Host.Load(0);
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("AmtofLevel"));
		Host.Click("robo2");
		Host.Frames(210);
		Assert.Equal(2, PlayerPrefs.GetInt("wp"));
		Assert.Equal(-2f, Slide());
		Host.Click("robo1");
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("wp"));
		Host.Click("level2");
		Host.Frame();
		Assert.Equal(2, Application.loadedLevel);
	}
}
