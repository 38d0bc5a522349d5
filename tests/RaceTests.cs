// Race jobs: pause, options, view, driving, crash and continue, progress, tutorial.
using UnityEngine;
using Xunit;

/// <summary>
/// Play.Race loads scene 1 with FirstOpenGame=1 and money=500 unless other prefs are given. Prefs
/// without FirstOpenGame, such as "money=0", bring up the tutorial instead of a free run.
/// </summary>
public class RaceTests
{
	[Fact]
	public void PauseStopsTimeAndShowsTheAdOnceAfterFiveSeconds()
	{
		Play p = Play.Race();
		// Pausing logs the feature view in the MIDDLE position right away; the full-screen ad 11
		// waits about five seconds.
		Assert.Contains("platform: showFeatureView MIDDLE", p.Do("tap bt_Pause", "wait 1"));
		Assert.Equal("0", p.Get("Time.timeScale"));
		Assert.Equal("active", p.Get("pauseSence"));
		Assert.Equal("True", p.Get("AudioController.paused"));
		// Count counts the separate log lines, so exactly 1 means the ad fires once across 10
		// further seconds, not once per interval.
		Assert.Equal(1, Play.Count(p.Do("wait 10"), "ad: ShowFullScreenAd 11"));
		// Resume does not restart time at once: 0.5 seconds after the tap time is still stopped,
		// and 1.5 seconds after it time runs with the pause screen and audio restored.
		p.Do("tap bt_Resume", "wait 0.5");
		Assert.Equal("0", p.Get("Time.timeScale"));
		p.Do("wait 1");
		Assert.Equal("1", p.Get("Time.timeScale"));
		Assert.Equal("inactive", p.Get("pauseSence"));
		Assert.Equal("False", p.Get("AudioController.paused"));
	}

	[Theory]
	[InlineData("key Escape")]
	[InlineData("focus false")]
	[InlineData("call ButtonController.PauseGameByEclipse")]
	public void BackKeyFocusLossAndTheAndroidCallPause(string command)
	{
		// Each row pauses the race by a different route, and a back press must then resume it
		// within 1.5 seconds.
		Play p = Play.Race();
		p.Do(command, "wait 0.2");
		Assert.Equal("0", p.Get("Time.timeScale"));
		p.Do("key Escape", "wait 1.5");
		Assert.Equal("1", p.Get("Time.timeScale"));
	}

	[Fact]
	public void OnTvPauseFocusesResumeAndShowsNoFeatureView()
	{
		Play p = Play.Race(tv: true);
		// On TV the feature view is not shown, and focus lands on bt_Resume so JoystickButton0
		// resumes.
		Assert.DoesNotContain("showFeatureView", p.Do("key JoystickButton1", "wait 0.2"));
		Assert.Equal("bt_Resume", p.Get("JoyStickCtlMenu.curBtn"));
		p.Do("key JoystickButton0", "wait 1.5");
		Assert.Equal("1", p.Get("Time.timeScale"));
	}

	[Fact]
	public void PauseDuringTheTutorialStartsNoAdTimer()
	{
		Play p = Play.Race("money=0");
		// After the first tutorial step, bt_Pause must not open the pause screen.
		p.Do("wait 0.2", "tap bt_check", "wait 0.3", "tap bt_Pause", "wait 0.2");
		Assert.Equal("inactive", p.Get("pauseSence"));
		// Seven seconds is past the five-second ad delay, so an ad timer started by the tutorial
		// pause would show up here.
		Assert.DoesNotContain("ShowFullScreenAd 11", p.Do("wait 7"));
	}

	[Fact]
	public void MainMenuFromPauseRunsTimeAndLoadsTheMenu()
	{
		Play p = Play.Race();
		// Leaving for the main menu must set timeScale back to 1; otherwise the menu would load
		// with time stopped.
		p.Do("tap bt_Pause", "wait 1", "tap bt_Main", "wait 0.2");
		Assert.Equal("1", p.Get("Time.timeScale"));
		Assert.Equal("active", p.Get("MainMenuControl"));
	}

	[Fact]
	public void OptionsSetTheControlStyleOpenTheCreditsAndReturnToTheRace()
	{
		Play p = Play.Race();
		p.Do("tap bt_Pause", "wait 1", "tap bt_Option", "wait 1.5", "tap bt_chooseStyle1", "wait 0.1");
		// Choosing style 1 is written to prefs right away; it shows the steering buttons and moves
		// the accelerator to (0.825, 0, -1).
		Assert.Equal("1", p.Saved("controlStyle"));
		Assert.Equal("active", p.Get("bt_left"));
		Assert.Equal("(0.825, 0, -1)", p.Get("bt_accelate.transform"));
		p.Do("tap bt_chooseStyle0", "wait 0.1");
		Assert.Equal("inactive", p.Get("bt_left"));
		// Style 0 hides bt_left and gives the accelerator a 350 by 200 rectangle.
		Assert.Equal("(x:0, y:0, width:350, height:200)", p.Get("bt_accelate.guiTexture"));
		p.Do("tap bt_credits", "wait 0.1");
		Assert.Equal("True", p.Get("Option.creditsFlag"));
		// While the credits are open, bt_return is disabled, so the race cannot resume from behind
		// them.
		Assert.Equal("Disable", p.Get("bt_return.state"));
		p.Do("tap bt_close", "wait 0.1");
		Assert.Equal("Normal", p.Get("bt_return.state"));
		p.Do("tap bt_return", "wait 1.5");
		Assert.Equal("1", p.Get("Time.timeScale"));
	}

	[Fact]
	public void BackOnTheOptionsClosesTheCreditsFirstThenResumes()
	{
		Play p = Play.Race();
		// The first back press with the credits open closes only the credits.
		p.Do("tap bt_Pause", "wait 1", "tap bt_Option", "wait 1.5", "tap bt_credits", "wait 0.1", "key Escape", "wait 0.1");
		Assert.Equal("False", p.Get("Option.creditsFlag"));
		p.Do("key Escape", "wait 1.5");
		Assert.Equal("1", p.Get("Time.timeScale"));
		// After the second back press the options object is gone, so a get on it prints the error
		// line.
		Assert.Contains("error: no object named Option", p.Do("get Option.creditsFlag"));
	}

	[Fact]
	public void ViewButtonSwitchesViewsAndANewRaceStartsInTheSavedOne()
	{
		Play p = Play.Race();
		// The first tap sets the car camera to height 6 and the AI placement distance to 105, and
		// plays fogAppear.
		p.Do("tap changeView", "wait 0.1");
		Assert.Equal("6", p.Get("camFCar.height"));
		Assert.Equal("105", p.Get("mvPlaceAI.DISTANCE"));
		Assert.True(p.Find("fog").animation.IsPlaying("fogAppear"));
		// A new scene keeps the chosen view: the road camera also starts at height 6.
		p.Do("scene 1");
		Assert.Equal("6", p.Get("camFRoad.height"));
		p.Do("tap changeView", "wait 0.1");
		// Tapping again gives height 10, distance 55 and fogDispear, and leaves viewStyle saved as
		// 1.
		Assert.Equal("10", p.Get("camFCar.height"));
		Assert.Equal("55", p.Get("mvPlaceAI.DISTANCE"));
		Assert.True(p.Find("fog").animation.IsPlaying("fogDispear"));
		Assert.Equal(1, PlayerPrefs.GetInt("viewStyle"));
	}

	[Fact]
	public void PedalsDriveTheCar()
	{
		Play p = Play.Race();
		// Under the default style (no controlStyle pref) the steering buttons stay hidden while
		// the accelerator shows its pressed picture.
		p.Do("hold bt_accelate", "wait 2");
		Assert.Equal("ACCELERATE", p.Get("PlayerCar.vState"));
		Assert.Equal("active", p.Get("accTouchPic"));
		Assert.Equal("inactive", p.Get("accPic"));
		Assert.Equal("inactive", p.Get("bt_left"));
		// above100SumDis must have grown during the 2 seconds of acceleration.
		Assert.True(LevelController.above100SumDis > 0);
		float distance = LevelController.sumDistance;
		p.Do("release", "hold bt_barking", "wait 1");
		Assert.Equal("BARKING", p.Get("PlayerCar.vState"));
		Assert.Equal("active", p.Get("brakeTouchPic"));
		// One second of braking must bring the speed under 150, while the total distance keeps
		// growing.
		Assert.True(p.Number("PlayerCar.speed") < 150);
		Assert.True(LevelController.sumDistance > distance);
	}

	[Fact]
	public void StyleOneSteersByButtonsAndTvByTheAxes()
	{
		Play p = Play.Race("FirstOpenGame=1 controlStyle=1");
		// Under style 1, holding bt_left sets hState LEFT and moves the car to a negative x.
		p.Do("hold bt_left", "wait 0.5");
		Assert.Equal("LEFT", p.Get("PlayerCar.hState"));
		Assert.Equal("active", p.Get("leftTouchPic"));
		Assert.True(p.Find("PlayerCar").transform.position.x < 0);
		Play tv = Play.Race(tv: true);
		// On TV, Horizontal steers and 8thAxis accelerates; holding JoystickButton0 switches to
		// braking.
		tv.Do("axis Horizontal 1", "axis 8thAxis 1", "wait 0.5");
		Assert.Equal("RIGHT", tv.Get("PlayerCar.hState"));
		Assert.Equal("ACCELERATE", tv.Get("PlayerCar.vState"));
		tv.Do("hold JoystickButton0", "wait 0.2");
		Assert.Equal("BARKING", tv.Get("PlayerCar.vState"));
	}

	[Fact]
	public void StyleZeroSteersByTiltAndStyleOneDoesNot()
	{
		Play p = Play.Race("FirstOpenGame=1 controlStyle=0");
		// Tilting left for 0.5 seconds puts the car at a negative x; tilting right then moves it
		// back to the right.
		p.Do("tilt -0.5", "wait 0.5");
		float left = p.Find("PlayerCar").transform.position.x;
		Assert.True(left < 0);
		p.Do("tilt 0.5", "wait 0.5");
		Assert.True(p.Find("PlayerCar").transform.position.x > left);
		Play one = Play.Race("FirstOpenGame=1 controlStyle=1");
		one.Do("tilt -0.5", "wait 0.5", "tilt 0.5", "wait 0.5");
		// Under style 1 tilt is ignored, so the car stays at x 0.
		Assert.Equal(0, one.Find("PlayerCar").transform.position.x);
	}

	[Fact]
	public void CrashOpensTheRepairCountdownAndContinueTakes300()
	{
		Play p = Play.Race();
		p.Do("wait 2");
		Assert.Equal("NONE", p.Get("ButtonController.repaireState"));
		// A crash stops the car at once; the repair screen is still hidden after 0.7 seconds and
		// shown after 0.9.
		p.Do("crash", "wait 0.7");
		Assert.Equal("0", p.Get("PlayerCar.speed"));
		Assert.Equal("inactive", p.Get("repaireSence"));
		p.Do("wait 0.2");
		Assert.Equal("active", p.Get("repaireSence"));
		// The countdown plays its tick sound three times within 3.5 seconds.
		Assert.Equal(3, Play.Count(p.Do("wait 3.5"), "sound: play effect_BtnChooseLevel"));
		p.Do("tap bt_Continue", "wait 0.5");
		// Continue costs 300: 500 - 300 = 200 is saved, and the car is no longer crashed.
		Assert.Equal("200", p.Saved("money"));
		Assert.Equal("False", p.Get("PlayerCar.crashed"));
		Assert.Equal("inactive", p.Get("repaireSence"));
		Play closed = Play.Race();
		// bt_ContinueClose goes to the results screen and leaves money at 500.
		closed.Do("crash", "wait 2.2", "tap bt_ContinueClose", "wait 1.5");
		Assert.Equal("active", closed.Get("EndUI"));
		Assert.Equal("500", closed.Get("GlobalInf.money"));
	}

	[Fact]
	public void ExactlyThreeHundredStillPaysForAContinue()
	{
		Play p = Play.Race("FirstOpenGame=1 money=300");
		// With exactly 300, continue still goes through and leaves 300 - 300 = 0.
		p.Do("crash", "wait 2.5", "tap bt_Continue", "wait 0.2");
		Assert.Equal("0", p.Get("GlobalInf.money"));
		Assert.Equal("False", p.Get("PlayerCar.crashed"));
	}

	[Fact]
	public void WithTooLittleMoneyThePayScreenOpensAndBackResumesTheCountdown()
	{
		Play p = Play.Race("FirstOpenGame=1 money=299");
		// With 299, continue opens the pay screen (continueFlag) instead of repairing, and the
		// repair screen is hidden.
		p.Do("crash", "wait 2.5", "tap bt_Continue", "wait 0.2");
		Assert.Equal("True", p.Get("PaySence.continueFlag"));
		Assert.Equal("inactive", p.Get("repaireSence"));
		// The countdown time is noted before the pay screen has been open for 3 seconds. After
		// back closes it, the countNum animation must be within 0.1 of that point, so the
		// countdown does not run while paying.
		float left = p.Number("ButtonController.repaireAnimiTime");
		p.Do("wait 3", "key Escape");
		Assert.Equal("COUNT", p.Get("ButtonController.repaireState"));
		Assert.InRange(p.Find("nums").animation["countNum"].time, left, left + 0.1f);
		// The resumed countdown runs out within 5 seconds and the results show, with money still
		// 299.
		p.Do("wait 5");
		Assert.Equal("active", p.Get("EndUI"));
		Assert.Equal("299", p.Get("GlobalInf.money"));
	}

	[Fact]
	public void ASecondCrashInTheRunOpensTheResultsAtOnce()
	{
		Play p = Play.Race();
		// The run has already used its continue, so a second crash skips the repair screen and
		// shows the results within 0.1 seconds.
		p.Do("crash", "wait 2", "tap bt_Continue", "wait 0.5", "crash", "wait 0.1");
		Assert.Equal("active", p.Get("EndUI"));
		Assert.Equal("inactive", p.Get("repaireSence"));
	}

	[Fact]
	public void PassingAStageShowsTheMarkerRaisesTheLevelAndAddsItsBonus()
	{
		Play p = Play.Race();
		// After 6.7 seconds the blue marker shows but levelN is still 0; the level rises only 0.3
		// seconds later.
		p.Do("hold bt_accelate", "wait 6.7");
		Assert.Equal("active", p.Get("bluePix"));
		Assert.Equal("0", p.Get("LevelController.levelN"));
		p.Do("wait 0.3");
		Assert.Equal("2", p.Get("ButtonController.level"));
		// Passing into level 2 adds a bonus of 2 × 100 = 200.
		Assert.Equal("200", p.Get("LevelController.score"));
		Assert.Equal("2", p.Get("changeStageNum.text"));
		Assert.Equal("active", p.Get("stageNumPanel"));
		// The stage panel is shown for less than 0.6 seconds.
		p.Do("wait 0.6");
		Assert.Equal("inactive", p.Get("stageNumPanel"));
	}

	[Theory]
	[InlineData(0, 500)]
	[InlineData(2, 4500)]
	[InlineData(7, 27500)]
	public void TheBarFollowsTheDistanceThroughTheStage(int stage, float distance)
	{
		Play p = Play.Race();
		// Pausing first stops the race, so the static distance set below is not changed by driving
		// before it is read.
		p.Do("tap bt_Pause", "wait 0.5");
		LevelController.levelN = stage;
		LevelController.sumDistance = distance;
		p.Do("wait 0.1");
		// All rows expect the same bar width of 67 and the same marker position, so each distance
		// sits at the same point within its own stage.
		Assert.Equal("(x:0, y:0, width:67, height:3)", p.Get("ButtonController.blueLine"));
		Assert.Equal("(0.08, 0.82, -1)", p.Get("littleCar.transform"));
	}

	[Theory]
	[InlineData(6, 25000, "8")]
	[InlineData(7, 30000, "9")]
	public void PastStageSevenEachLapIsALevel(int stage, float distance, string level)
	{
		// Stage 6 at 25000 and stage 7 at 30000 must each advance levelN by one; the score becomes
		// the level followed by "00" (8 gives 800, 9 gives 900).
		Play p = Play.Race();
		p.Do("tap bt_Pause", "wait 0.5");
		LevelController.levelN = stage;
		LevelController.sumDistance = distance;
		p.Do("wait 0.1");
		Assert.Equal(stage + 1, LevelController.levelN);
		Assert.Equal(level, p.Get("ButtonController.level"));
		Assert.Equal(level + "00", p.Get("LevelController.score"));
	}

	[Fact]
	public void TheTutorialWalksItsStepsAndIsNotShownAgain()
	{
		// Without FirstOpenGame in the prefs, the race opens the tutorial with time stopped.
		Play p = Play.Race("money=0");
		p.Do("wait 0.2");
		Assert.Equal("0", p.Get("Time.timeScale"));
		Assert.Equal("active", p.Get("middleObj"));
		p.Do("tap bt_check", "wait 1.2");
		// After bt_check the course is at step 4 and time is still stopped.
		Assert.Equal("4", p.Get("Course.couseState"));
		Assert.Equal("0", p.Get("Time.timeScale"));
		string hint = p.Get("rightBlack.color");
		p.Do("wait 0.4");
		// The hint colour changes within 0.4 seconds even though timeScale is 0, so the hint is
		// driven by real time.
		Assert.NotEqual(hint, p.Get("rightBlack.color"));
		p.Do("tap bt_checkRight", "wait 1.2");
		Assert.Equal("active", p.Get("leftObj"));
		p.Do("tap bt_checkLeft", "wait 1.2");
		Assert.Equal("active", p.Get("crashObj"));
		p.Do("tap bt_crashOk", "wait 0.1", "tap bt_truckOk", "wait 0.1");
		// The last step saves FirstOpenGame as 1, restarts time and allows pausing again; a new
		// race then starts running without the tutorial.
		Assert.Equal(1, PlayerPrefs.GetInt("FirstOpenGame"));
		Assert.Equal("1", p.Get("Time.timeScale"));
		Assert.Equal("False", p.Get("ButtonController.disablePause"));
		p.Do("scene 1", "wait 0.2");
		Assert.Equal("1", p.Get("Time.timeScale"));
	}

	[Fact]
	public void OnTvTheGamepadSelectAdvancesTheTutorial()
	{
		// On TV, JoystickButton0 takes the place of every tutorial button, so five presses walk
		// all the steps.
		Play p = Play.Race("money=0", true);
		p.Do("wait 0.2", "key JoystickButton0", "wait 1.2");
		Assert.Equal("4", p.Get("TVCourse.couseState"));
		p.Do("key JoystickButton0", "wait 1.2", "key JoystickButton0", "wait 1.2", "key JoystickButton0", "key JoystickButton0");
		Assert.Equal(1, PlayerPrefs.GetInt("FirstOpenGame"));
		Assert.Equal("1", p.Get("Time.timeScale"));
	}
}
