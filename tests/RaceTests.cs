/*
 * Checks the race scene: car and level choice from prefs, the control picker, checkpoints, win and
 * loss, pause, restart, car reset, cameras and the HUD. Most tests confirm controls with the Ok
 * line first, because a checkpoint pays nothing while the timer is stopped.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : GameTest
{
	const string Ok = "send SelectControl OnBtnOkSelectedControls";

	[Fact]
	public void StartingALevelPlacesTheSelectedCarOnTheSavedLevel()
	{
		// Car 1 and level index 1 leave only Lada_priora_h_1, placed at (10, 0, 5) and handed to
		// InputManager3. Level2 is shown, its route starts at CP3, and 59.98 is left after 0.02 s.
		PlayerPrefs.SetInt(Constants.SELECTED_CAR_PREF, 1);
		PlayerPrefs.SetInt("CurrentLevel", 1);
		Load("race", "wait 0.02");
		Assert.Null(Find("Lada_priora_s_1"));
		Assert.Null(Find("Lada_priora_k_1"));
		GameObject car = Find("Lada_priora_h_1");
		Assert.Equal(new Vector3(10, 0, 5), car.transform.position);
		Assert.Same(car, Get<InputManager3>("MAIN").car);
		Assert.False(Shown("Level1"));
		Assert.True(Shown("Level2"));
		Assert.True(Shown("CP3"));
		Assert.False(Shown("CP1"));
		Assert.Equal("59.98", Text("MAIN"));
	}

	[Fact]
	public void ChosenControlsAreSavedAndHandedOn()
	{
		// A saved type of 2 ticks the wheel toggle; picking 1 saves it, shows the arrows and
		// starts the timer with an expanding GO.
		PlayerPrefs.SetInt("ControlType", 2);
		Load("race", "wait 0.02");
		Assert.True(Get<Toggle>("ToggleWheel").isOn);
		Run("send SelectControl OnSelectControls 1", Ok, "wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("ControlType"));
		Assert.True(Shown("ControlArrows"));
		Assert.False(Shown("SelectControl"));
		Assert.True(Get<GameController2>("MAIN").timerStarted);
		Assert.Equal(1, Get<InputManager3>("MAIN").ControlType);
		Assert.Equal("GO", Text("ExpandingMessage"));
		Assert.True(Find("ExpandingMessage").transform.localScale.x > 40);
	}

	[Fact]
	public void ControlTypeOutOfRangeBecomesZero()
	{
		// Both an out-of-range saved 5 and a picked -1 end as 0, the G-sensor.
		PlayerPrefs.SetInt("ControlType", 5);
		Load("race", "wait 0.02");
		Assert.True(Get<Toggle>("ToggleGSensor").isOn);
		Run("send SelectControl OnSelectControls -1", Ok);
		Assert.Equal(0, PlayerPrefs.GetInt("ControlType"));
		Assert.True(Shown("ControlGSensor"));
	}

	[Fact]
	public void CheckpointPaysTheNextRewardAndAddsTime()
	{
		// CP1 pays 200, shows +200 and adds 15 s to the timer: 59.98 + 15 = 74.98.
		Load("race", "wait 0.02", Ok, "enter CP1");
		Assert.False(Shown("CP1"));
		Assert.True(Shown("CP2"));
		Assert.Equal(200, Money);
		Assert.Equal("200", Text("MoneyText"));
		Assert.Equal("+200", Text("FloatingMessage"));
		Assert.Equal("1", Text("CpCounter"));
		Assert.Equal(74.98f, Get<Timer>("MAIN").timeLeft, 3);
	}

	[Fact]
	public void CheckpointRewardStepsUpToItsCapAndNeedsTheTimer()
	{
		Load("race", "wait 0.02", "enter CP1");
		Assert.Equal(0, Money);
		Assert.Equal("0", Text("CpCounter"));
		GameController2 game = Get<GameController2>("MAIN");
		game.StartTimer();
		// Each row sets rewardForCheckpoint, triggers once and checks the new value; for example,
		// 400 becomes 800, 500 becomes 625 and 2650 drops to 2500.
		int[,] steps = { { 0, 0 }, { 400, 800 }, { 500, 625 }, { 1250, 1500 }, { 2400, 2650 }, { 2650, 2500 } };
		for (int i = 0; i < steps.GetLength(0); i++) {
			game.rewardForCheckpoint = steps[i, 0];
			game.CheckpointTriggered("1");
			Assert.Equal(steps[i, 1], game.rewardForCheckpoint);
		}
	}

	[Fact]
	public void FinishWinsSavesTheNextLevelAndShowsAnAd()
	{
		PlayerPrefs.SetInt("CurrentLevel", 1);
		// Level 1 runs CP3, CP2, CP1 for 1600 in all, and the saved level wraps to 0. The ad comes
		// 1 s after the win and the panel 1 s later, without a restart button, and the win holds
		// 105 s on.
		Load("race", "wait 0.02", Ok, "enter CP3", "enter CP2", "enter CP1");
		Assert.Equal("YOU WIN", Text("Message"));
		Assert.Equal(1600, Money);
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("raceComplete"));
		Assert.DoesNotContain("Ad shown", Log);
		Run("wait 1");
		Assert.Contains("Ad shown at MissionEnd", Log);
		Run("wait 1");
		Assert.True(Shown("GameOverPanel"));
		Assert.False(Shown("RestartBtn"));
		Run("wait 105");
		Assert.Equal("YOU WIN", Text("Message"));
		Assert.False(Shown("RestartBtn"));
	}

	[Fact]
	public void TimeOutLosesWithRestartAndShowsAnAd()
	{
		// After the 61 s time-out, checkpoints pay nothing and no level is saved; Escape on the
		// game-over panel opens no pause.
		Load("race", "wait 0.02", Ok, "wait 61", "enter CP1", "enter CP2", "enter CP3");
		Assert.Equal("YOU LOSE", Text("Message"));
		Assert.Equal(0, Money);
		Assert.False(PlayerPrefs.HasKey("CurrentLevel"));
		Assert.Contains("Ad shown at MissionEnd", Log);
		Run("wait 2", "key Escape");
		Assert.True(Shown("GameOverPanel"));
		Assert.True(Shown("RestartBtn"));
		Assert.False(Shown("PausePanel"));
	}

	[Fact]
	public void PauseFreezesAndComesBackThenRestartAndMenuLeave()
	{
		// Pausing sets FREEZE_TIME and pauses audio; unpausing restores a time scale of 1 and
		// brings back the control picker that the pause hid.
		Load("race", "wait 0.02", "key Escape");
		Assert.Equal(Constants.FREEZE_TIME, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.True(Shown("PausePanel"));
		Assert.False(Shown("SelectControl"));
		Run("key Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.False(Shown("PausePanel"));
		Assert.True(Shown("SelectControl"));
		// Restart passes through the loading scene, as the log shows, and lands on race with a
		// time scale of 1.
		Run("key Escape", "send MAIN OnBtnRestart", "wait 0.04");
		Assert.Contains("Loaded scene loading", Log);
		Assert.Equal("race", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Run("send MAIN OnBtnMenu", "wait 0.02");
		Assert.Equal(Constants.MENU_SCENE, Application.loadedLevelName);
	}

	[Fact]
	public void ResetCarAndChangeCamera()
	{
		// ResetCar after CP1 puts the car at (0, 0, 100); ChangeCamera steps through cameras 1, 2,
		// 3 and back to 1.
		Load("race", "wait 0.02", "enter CP1", "send MAIN ResetCar", "send MAIN ChangeCamera");
		Assert.Equal(new Vector3(0, 0, 100), Find("Lada_priora_s_1").transform.position);
		Assert.True(Shown("Camera2"));
		Assert.False(Shown("Camera1"));
		Run("send MAIN ChangeCamera", "send MAIN ChangeCamera");
		Assert.True(Shown("Camera1"));
		Assert.False(Shown("Camera3"));
	}

	[Fact]
	public void HudShowsBriefingTogglesMessagesAndMoney()
	{
		Load("race", "wait 0.02", "send SelectControl OnSelectControls 2", Ok, "send MAIN ShowBrief true");
		Assert.True(Shown("Briefing"));
		Assert.False(Shown("HUD"));
		Sprite pic = new Sprite();
		GUIController gui = Get<GUIController>("MAIN");
		gui.SetBriefPic(pic);
		Assert.Same(pic, Get<Image>("Image").sprite);
		Run("send MAIN ShowBrief false", "send ToggleConfig set_isOn true", "send MAIN OnToggleConfig");
		Assert.True(Shown("ToggleAbs") && Shown("ToggleTc") && Shown("ToggleEsp"));
		Run("send MAIN SetTC true", "send MAIN SetABS true", "send MAIN SetESP true", "send MAIN DisableWheel");
		Assert.True(Get<Toggle>("ToggleTc").isOn && Get<Toggle>("ToggleAbs").isOn && Get<Toggle>("ToggleEsp").isOn);
		Assert.False(Shown("ControlWheel"));
		gui.ShowFloatingMessage("+5");
		gui.ShowMoney("5", Color.red);
		// Half a second in, the money text is red and the floating message is half faded and has
		// risen; by 2.1 s the money is white again and both messages are gone.
		Run("wait 0.5");
		Assert.Equal(Color.red, Get<Text>("MoneyText").color);
		Assert.Equal(0.5f, Get<Text>("FloatingMessage").color.a, 2);
		Assert.True(Find("FloatingMessage").transform.localPosition.y > 40);
		Run("wait 1.6");
		Assert.Equal("5", Text("MoneyText"));
		Assert.Equal(Color.white, Get<Text>("MoneyText").color);
		Assert.Null(Find("FloatingMessage"));
		Assert.Null(Find("ExpandingMessage"));
	}
}
