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

	[Fact]
	public void StartSlidesTheMenuOntoItsGoalAndItStaysThere () {
		Play.Scene(0, 0);
		Host.Click("Start");
		Host.Frames(150);
		FieldInfo current = typeof(Menu).GetField("currentMenu", BindingFlags.Instance | BindingFlags.NonPublic);
		Menu menu = GameObject.Find("Menu").GetComponent<Menu>();
		Assert.Equal(-1f, current.GetValue(menu));
		Host.Frames(10);
		Assert.Equal(-1f, current.GetValue(menu));
	}
}
