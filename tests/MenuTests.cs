// Menu scene and TV jobs: exit dialog, video reward dialog, garage car list, level map, lights,
// lock button, gamepad focus.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its own Play host and reads state back as text through Get. Some tests set
/// static fields such as Platform.smallAdReady and GlobalDefine.smallPhone directly, and the
/// assembly attribute in Play keeps the tests from running in parallel.
/// </summary>
public class MenuTests
{
	[Fact]
	public void BackOpensTheExitDialogWhoseButtonsCloseQuitOrShowMoreGames()
	{
		Play p = new Play();
		// Do returns only the output printed by its own commands, so this checks that the Escape
		// press itself logs the full-screen ad with argument 13.
		Assert.Contains("ad: ShowFullScreenAd 13", p.Do("key Escape", "wait 0.1"));
		Assert.Equal("active", p.Get("ExitGameController"));
		Assert.Equal("active", p.Get("optblack"));
		// While the dialog is open, the menu's bt_Play behind it is expected to be disabled.
		Assert.Equal("Disable", p.Get("bt_Play.state"));
		Assert.Equal("active", p.Get("buttom"));
		// bt_MoreGame only logs a platform call; the dialog stays open until bt_No is tapped.
		Assert.Contains("platform: showMoreGames", p.Do("tap bt_MoreGame", "wait 0.1"));
		p.Do("tap bt_No", "wait 0.1");
		Assert.Equal("inactive", p.Get("ExitGameController"));
		// Closing with bt_No puts bt_MoreGames back to Normal.
		Assert.Equal("Normal", p.Get("bt_MoreGames.state"));
		// The first Escape opens the dialog and the second closes it, so optblack must end
		// inactive.
		p.Do("key Escape", "wait 0.1", "key Escape", "wait 0.1");
		Assert.Equal("inactive", p.Get("optblack"));
		// bt_Yes is the only button that sets host.quit.
		p.Do("key Escape", "wait 0.1", "tap bt_Yes", "wait 0.1");
		Assert.True(p.host.quit);
	}

	[Fact]
	public void WithASmallAdTheExitDialogLaysItselfOutAroundIt()
	{
		Play p = new Play();
		// The flag is set before Escape, so the dialog lays itself out for the small ad when it
		// opens: the bottom bar is hidden, "word" drops to y 0.6, and bt_No no longer shows more
		// games.
		Platform.smallAdReady = true;
		p.Do("key Escape", "wait 0.1");
		Assert.Equal("inactive", p.Get("buttom"));
		Assert.Equal(0.6f, p.Find("word").transform.localPosition.y);
		Assert.Equal("exitGame", p.Get("Platform.exitGame"));
		Assert.DoesNotContain("platform: showMoreGames", p.Do("tap bt_No", "wait 0.1"));
		Assert.Equal("inactive", p.Get("ExitGameController"));
	}

	[Fact]
	public void OnTvTheExitDialogShowsNoAdAndGivesTheFocusBack()
	{
		// On TV, JoystickButton1 acts as back: no full-screen ad is shown, focus jumps to bt_No,
		// and the button that had focus before (bt_Play) is pushed on preBtnStack.
		Play p = new Play(tv: true);
		Assert.DoesNotContain("ShowFullScreenAd", p.Do("key JoystickButton1", "wait 0.1"));
		Assert.Equal("bt_No", p.Get("JoyStickCtlMenu.curBtn"));
		Assert.Equal("bt_Play", p.Get("JoyStickCtlMenu.preBtnStack"));
		Assert.Equal("inactive", p.Get("bt_MoreGame"));
		// A second back closes the dialog, and focus is restored from preBtnStack to bt_Play.
		p.Do("key JoystickButton1", "wait 0.1");
		Assert.Equal("bt_Play", p.Get("JoyStickCtlMenu.curBtn"));
	}

	[Theory]
	[InlineData("True", "tap okBtn", "600")]
	[InlineData("False", "wait 5", "500")]
	public void TheVideoDialogShowsTheResultHoldsTheGarageAndPaysOnlySuccess(string success, string close, string money)
	{
		// Both rows start at 500 money; only the success row, closed by okBtn, should end at 600
		// (500 + 100).
		Play p = new Play("money=500");
		// The dialog is activated before ResetUI, and the result is passed as text and parsed by
		// the host command.
		p.Do("call VideoCheckController.SetActiveRecursively True", "call VideoCheckController.ResetUI " + success);
		Assert.Equal(success == "True" ? "active" : "inactive", p.Get("successRoot"));
		Assert.Equal(success == "True" ? "inactive" : "active", p.Get("failRoot"));
		// While the dialog is shown, the garage is held in VIDEOADS behind blackPix; closing must
		// return it to NONE and set exitBlackFlag.
		Assert.Equal("VIDEOADS", p.Get("ChooseCarController.switchState"));
		Assert.Equal("active", p.Get("ChooseCarController.blackPix"));
		// The failure row is not tapped: it relies on the dialog closing by itself within 5
		// seconds.
		p.Do(close, "wait 0.1");
		Assert.Equal("inactive", p.Get("VideoCheckController"));
		Assert.Equal("NONE", p.Get("ChooseCarController.switchState"));
		Assert.Equal("True", p.Get("ChooseCarController.exitBlackFlag"));
		// Saved returns null when money was never written, so "?? 500" counts an unwritten value
		// as the unchanged start amount.
		Assert.Equal(money, p.Saved("money") ?? "500");
	}

	[Fact]
	public void TheCarListBuildsCarsFromSavedDataWithTheFirstAlwaysUnlocked()
	{
		// Only car1 has saved data, so car0 shows the default, which must still be unlocked.
		Play p = new Play("car1_unLock=1 car1_color=2 car1_speedLevel=3");
		p.Do("call PlayerCarList.GetPlayerCarInfo 0");
		Assert.Equal("1", p.Get("car0.unLock"));
		p.Do("call PlayerCarList.GetPlayerCarInfo 1");
		// The three fields are joined into one string, so a single assertion checks unLock=1,
		// color=2 and speedLevel=3 together.
		Assert.Equal("1 2 3", p.Get("car1.unLock") + " " + p.Get("car1.colorIndex") + " " + p.Get("car1.speedLevel"));
		// Loading car1 after car0 makes car1 current and car0 the previous car; both are parented
		// under PlayerCarList.
		Assert.Equal("car1", p.Get("PlayerCarList.car"));
		Assert.Equal("car0", p.Get("PlayerCarList.preCar"));
		Assert.Equal(p.Find("PlayerCarList").transform, p.Find("car1").transform.parent);
		// RemovePlayerCarInfo is expected to remove the previous car (car0) and RemovePlayerCar
		// the current one. Find searches GameObject.all and returns null when no object has the
		// name.
		p.Do("call PlayerCarList.RemovePlayerCarInfo", "wait 0.1");
		Assert.Null(p.Find("car0"));
		p.Do("call PlayerCarList.RemovePlayerCar", "wait 0.1");
		Assert.Null(p.Find("car1"));
	}

	[Fact]
	public void DraggingMovesTheMapWhichGlidesOnSlowingDownInsideItsBounds()
	{
		Play p = new Play();
		// A drag leaves the map with a speed; 0.2 seconds later it must have moved further while
		// speedx has dropped.
		p.Do("drag 100 50");
		float x = p.Number("ChooseLevelCamMove.posX");
		float speed = p.Number("ChooseLevelCamMove.speedx");
		p.Do("wait 0.2");
		Assert.True(p.Number("ChooseLevelCamMove.posX") > x);
		Assert.True(p.Number("ChooseLevelCamMove.speedx") < speed);
		// A drag far past the edge, given 2 seconds to settle, must stop exactly at the bound
		// (2.925, 0, -1.05).
		p.Do("drag 2000 -2000", "wait 2");
		Assert.Equal("(2.925, 0, -1.05)", p.Get("ChooseLevelCamMove.transform"));
		// Under a raised parent the map keeps its own height while it moves.
		GameObject raised = new GameObject("raised");
		// The parent is placed at world y 2, so a map that wrote a world height of 0 would show a
		// local y of -2.
		raised.transform.position = new Vector3(0, 2, 0);
		p.Find("ChooseLevelCamMove").transform.parent = raised.transform;
		p.Do("drag -100 0", "wait 0.2");
		Assert.Equal(0, p.Find("ChooseLevelCamMove").transform.localPosition.y);
	}

	[Fact]
	public void SmallPhonesGetWiderBoundsAndTheRightMouseButtonDrags()
	{
		Play p = new Play();
		// With smallPhone set, holding the right mouse button (Mouse1) while Mouse X is 100 for
		// 0.5 seconds must reach posX 10, past the 2.925 limit seen for normal phones.
		GlobalDefine.smallPhone = true;
		p.Do("hold Mouse1", "axis Mouse X 100", "wait 0.5", "axis Mouse X 0", "release");
		Assert.Equal("10", p.Get("ChooseLevelCamMove.posX"));
	}

	[Fact]
	public void TheCrosshairSweepsTurnsAtTheEdgesAndLocksOntoALevel()
	{
		Play p = new Play();
		p.Do("wait 4");
		// After 4 seconds the horizontal line has hit an edge and turned back, so its z speed is
		// negative.
		Assert.True(p.Find("LineSwipe").GetComponent<LineSwipe>().horizontalSpeed.z < 0);
		Assert.InRange(p.Find("horizontal").transform.localPosition.z, -26.2f, 27.5f);
		// The dot sits on the vertical line's x, so it marks where the two lines cross.
		Assert.Equal(p.Find("vertical").transform.localPosition.x, p.Find("LineSwipe").GetComponent<LineSwipe>().dot.transform.localPosition.x);
		// Locking to level2 must bring the dot to (40, 0, -20) within 0.6 seconds; backToSwipe
		// must move it away again within 0.5 seconds.
		p.Do("call LineSwipe.LockToLevel level2", "wait 0.6");
		Assert.Equal("(40, 0, -20)", p.Get("LineSwipe.dot.transform"));
		p.Do("call LineSwipe.backToSwipe", "wait 0.5");
		Assert.NotEqual("(40, 0, -20)", p.Get("LineSwipe.dot.transform"));
	}

	[Fact]
	public void SceneLightsFlashEachAtItsOwnTimes()
	{
		Play p = new Play();
		string flashes = "";
		// 300 steps of 1/30 second cover about 10 seconds. Each step appends light0's state and
		// then light1's state as 1 or 0.
		for (int i = 0; i < 300; i++)
		{
			p.Do("wait 0.0333");
			flashes += (p.Find("light0").animation.IsPlaying("flashLight0") ? "1" : "0") + (p.Find("light1").animation.IsPlaying("flashLight0") ? "1" : "0");
		}
		Assert.Contains("10", flashes);
		Assert.Contains("01", flashes);
	}

	[Fact]
	public void TheLockButtonClicksUnlessDisabled()
	{
		Play p = new Play();
		p.Do("tap LockButton", "wait 0.1");
		Assert.Equal("True", p.Get("LockButton.isClick"));
		LockButton button = p.Find("LockButton").GetComponent<LockButton>();
		// isClick is reset by hand first, so the False that follows can only come from the
		// disabled tap.
		button.isClick = false;
		button.state = ButtonState.Disable;
		p.Do("tap LockButton", "wait 0.1");
		Assert.Equal("False", p.Get("LockButton.isClick"));
	}

	[Fact]
	public void TheGamepadMovesFocusOneStepAPushAndSelectClicks()
	{
		Play p = new Play(tv: true);
		// The axis is held at 1 for 0.5 seconds but focus moves only one step, from bt_Play to
		// bt_rate.
		p.Do("wait 0.1", "axis Horizontal 1", "wait 0.5");
		Assert.Equal("bt_rate", p.Get("JoyStickCtlMenu.curBtn"));
		// The focused button is drawn at grey 0.65 and the others at grey 0.39, both with alpha
		// 0.5.
		Assert.Equal("RGBA(0.65, 0.65, 0.65, 0.5)", p.Get("bt_rate.color"));
		Assert.Equal("RGBA(0.39, 0.39, 0.39, 0.5)", p.Get("bt_Play.color"));
		// The axis must return to 0 before the next push moves focus again, here to bt_Sale;
		// JoystickButton0 then clicks the focused button.
		p.Do("axis Horizontal 0", "wait 0.1", "axis Horizontal 1", "wait 0.1", "axis Horizontal 0", "key JoystickButton0");
		Assert.Equal("True", p.Get("bt_Sale.isClick"));
		// SetJoyStickBtn jumps straight to the named button and highlights it.
		p.Do("call JoyStickCtlMenu.SetJoyStickBtn bt_Play");
		Assert.Equal("bt_Play", p.Get("JoyStickCtlMenu.curBtn"));
		Assert.Equal("RGBA(0.65, 0.65, 0.65, 0.5)", p.Get("bt_Play.color"));
	}

	[Fact]
	public void TheSearchPassesInactiveNeighboursAndStaysWithoutAny()
	{
		Play p = Play.Race(tv: true);
		// In a race, back opens the pause menu; pushing down must reach bt_Main even with inactive
		// buttons in between.
		p.Do("key JoystickButton1", "wait 0.2", "axis Vertical 1", "wait 0.1");
		Assert.Equal("bt_Main", p.Get("JoyStickCtlMenu.curBtn"));
		p.Do("axis Vertical 0", "wait 0.1", "axis Horizontal 1", "wait 0.1");
		// With no active button to the right, focus stays on bt_Main.
		Assert.Equal("bt_Main", p.Get("JoyStickCtlMenu.curBtn"));
	}
}
