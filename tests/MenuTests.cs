/*
 * Checks the start and menu scenes: the splash fade that leads to the menu, a level button that
 * slides and loads its scene, Escape, and the menu's pulse, fade, darken and slide effects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashFadesInThenOutToTheMenu()
	{
		Load(Constants.INIT_SCENE, "wait 0.5");
		Assert.Equal(0.5f, Get<Image>("Splash").color.a, 1);
		// At 6.6 s the start scene is still loaded; by 6.8 s the menu is, with Splash1 partway
		// through its fade and clear after 7 s more.
		Run("wait 6.1");
		Assert.Equal(Constants.INIT_SCENE, Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal(Constants.MENU_SCENE, Application.loadedLevelName);
		Assert.InRange(Get<Image>("Splash1").color.r, 0.05f, 0.95f);
		Run("wait 7");
		Assert.Equal(0, Get<Image>("Splash1").color.a);
		Assert.Equal(Constants.MENU_SCENE, Application.loadedLevelName);
	}

	[Fact]
	public void PressedLevelSlidesToTheCentreAndLoads()
	{
		// The other levels hide, and the pressed one slides to x 200 and loads after about 3 s.
		Load(Constants.MENU_SCENE, "wait 0.02", "send LevelGarage OnBtnPressed", "wait 1");
		Assert.False(Shown("LevelRace"));
		Assert.False(Shown("LevelFreeRide"));
		Assert.Equal(200, Find("LevelGarage").transform.localPosition.x, 0);
		Run("wait 2.1");
		Assert.Equal(Constants.GARAGE_SCENE, Application.loadedLevelName);
	}

	[Fact]
	public void EscapeLoadsTheExitScene()
	{
		Load(Constants.MENU_SCENE, "wait 0.02");
		Get<ExitByEscBtn>("ExitByEsc").exitLevel = Constants.INIT_SCENE;
		Run("key Escape");
		Assert.Equal(Constants.INIT_SCENE, Application.loadedLevelName);
	}

	[Fact]
	public void MenuEffectsPulseFadeDarkenAndSlide()
	{
		Load(Constants.MENU_SCENE, "wait 0.5");
		Assert.Equal(1.1f, Find("PlayPulse").transform.localScale.x, 2);
		Assert.Equal(0.5f, Get<Image>("Hint").color.a, 2);
		Assert.Equal(0.8f, Get<Image>("Backdrop").color.r, 2);
		Assert.Equal(-500, Find("Banner").transform.position.x);
		// Turning PlayPulse off and on again puts its scale back to 1.
		Run("active PlayPulse false", "wait 0.25", "active PlayPulse true");
		Assert.Equal(1, Find("PlayPulse").transform.localScale.x);
		Run("wait 1.75");
		Assert.False(Shown("Hint"));
		Assert.Equal(0, Find("Banner").transform.position.x);
	}
}
