using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 8: the main menu, sound, back key, mom, ads, analytics, screenshot, music toy.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void PlayFromTheMainMenuShowsTheStaticAdAndLoadsLevel2()
	{
		Add<multiRez>(Camera.main.gameObject);
		GameObject play = Button("Play", 0, -2);
		Add<NewPlay>(play, p => p.isMainMenu = true);
		Frames();
		Assert.Equal(0.5625f, Camera.main.aspect);
		Assert.Equal(SleepTimeout.NeverSleep, UnityEngine.Screen.sleepTimeout);
		Tap(play);
		Assert.Contains("Chartboost: showing Static", Log);
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(play);
	}
}
