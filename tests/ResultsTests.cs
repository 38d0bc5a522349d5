// Results screen jobs: score and bonus, experience and level-up, records, leaving, restart and
// hearts, shops, double reward, saved data.
using UnityEngine;
using Xunit;

/// <summary>
/// Score, exp and money read from the results screen all come from static LevelController and
/// GlobalInf fields, which several tests set by hand after the crash.
/// </summary>
public class ResultsTests
{
	/// <summary>
	/// A race that crashes at once with the given score; its count-down runs out and the results
	/// screen counts up.
	/// </summary>
	static Play Results(string prefs = "FirstOpenGame=1 money=0", int score = 0, bool tv = false)
	{
		Play p = Play.Race(prefs, tv);
		// The score is set after the crash, so it is the value the results screen counts up; 8.5
		// seconds covers both the repair countdown and the count-up.
		p.Do("crash");
		LevelController.score = score;
		p.Do("wait 8.5");
		return p;
	}

	[Fact]
	public void ResultsCountUpTheScoreAndPayTheBonusLineByLine()
	{
		Play p = Play.Race("FirstOpenGame=1 money=0");
		p.Do("crash");
		LevelController.levelN = 1;
		LevelController.sumDistance = 2500;
		LevelController.above100SumDis = 300;
		LevelController.overTake = 3;
		LevelController.dollorPurse = 1;
		LevelController.crashNum = 2;
		LevelController.score = 4567;
		p.Do("wait 6");
		// At 6 seconds the bonus is already saved: 2500/10 = 250 + 300 + 3×10 = 30 + 1×100 = 100 +
		// 2×20 = 40, giving 720 in all.
		Assert.Equal("720", p.Saved("money"));
		Assert.Equal("250 300 30 100 40", p.Get("distanceMoneyVal.text") + " " + p.Get("above100MoneyVal.text") + " "
			+ p.Get("overTakeMoneyVal.text") + " " + p.Get("dollarPauseMoneyVal.text") + " " + p.Get("crashNumMoneyVal.text"));
		// The score is still counting at 6 seconds and reaches 4567 by 8.5; exp gains 4567/10 =
		// 456 with the fraction dropped.
		Assert.NotEqual("4567", p.Get("scoresVal.text"));
		p.Do("wait 2.5");
		Assert.Equal("4567", p.Get("scoresVal.text"));
		Assert.Equal("720", p.Get("totalBonus.text"));
		Assert.Equal("456", p.Get("GlobalInf.exp"));
	}

	[Theory]
	[InlineData(2, 1900, 3000, 3, 200)]
	[InlineData(2, 1900, 50000, 3, 2999)]
	[InlineData(15, 0, 3000, 15, 14000)]
	public void ExperienceCarriesOverIsCappedAndStaysPinnedAtMaxLevel(int level, int exp, int score, int newLevel, int newExp)
	{
		Play p = Results("FirstOpenGame=1 playerLevel=" + level + " exp=" + exp, score);
		Assert.Equal("" + newLevel, p.Get("GlobalInf.playerLevel"));
		Assert.Equal("" + newExp, p.Get("GlobalInf.exp"));
	}

	[Fact]
	public void LevelUpPaysRefillsHeartsUnlocksAStageAndContinueReturns()
	{
		// Going from level 2 to 3 pays 1000, refills hearts from 2 to 5, and unlocks stage 2,
		// which is saved under index 1.
		Play p = Results("FirstOpenGame=1 money=0 hart=2 playerLevel=2 exp=1900", 3000);
		Assert.Equal("3", p.Get("levelUpLevelNum.text"));
		Assert.Equal("1000", p.Get("levelUpMoney.text"));
		Assert.Equal("2", p.Get("levelUpStage.text"));
		Assert.Equal("1000", p.Saved("money"));
		Assert.Equal("5", p.Saved("hart"));
		Assert.Equal("1", p.Saved("unLockLevel1"));
		// bt_Restart stays disabled while the level-up panel is open; bt_Continue closes the panel
		// and enables it again.
		Assert.Equal("Disable", p.Get("bt_Restart.state"));
		p.Do("tap bt_Continue", "wait 0.1");
		Assert.Equal("Normal", p.Get("bt_Restart.state"));
		Assert.Equal("3", p.Get("levelNum.text"));
		Assert.Equal("(x:0, y:0, width:45.13, height:10)", p.Get("EndUI.getExpLine"));
	}

	[Fact]
	public void OtherLevelsHideTheStageLineFiveLevelsRaiseTheRewardAndTvContinueGivesFocusBack()
	{
		// Level 4 with 3900 + 1000/10 = 4000 reaches level 5; the reward is 2000 and no stage is
		// unlocked, so both stage lines are hidden.
		Play p = Results("FirstOpenGame=1 money=0 playerLevel=4 exp=3900", 1000, true);
		Assert.Equal("2000", p.Get("levelUpMoney.text"));
		Assert.Equal("inactive", p.Get("levelUpStage"));
		Assert.Equal("inactive", p.Get("wordStage"));
		// On TV, focus starts on bt_Continue; after the panel closes it moves to bt_Restart.
		Assert.Equal("bt_Continue", p.Get("JoyStickCtlMenu.curBtn"));
		p.Do("key JoystickButton0", "wait 0.1");
		Assert.Equal("NONE", p.Get("EndUI.lvUpState"));
		Assert.Equal("bt_Restart", p.Get("JoyStickCtlMenu.curBtn"));
	}

	[Fact]
	public void ABetterScoreIsANewRecord()
	{
		Play p = Results("FirstOpenGame=1 highestScore0=100", 300);
		Assert.Equal("active", p.Get("newRecord"));
		Assert.Equal("300", p.Saved("highestScore0"));
	}

	[Fact]
	public void NoRecordMarkBelowTheBestButALongerRunIsSavedAndTwoWayHasItsOwnTable()
	{
		// A score of 300 is below the best of 1000, so no record mark; the distance of 1200 beats
		// 500 and is saved on its own.
		Play p = Play.Race("FirstOpenGame=1 highestScore0=1000 highestDistance0=500");
		p.Do("crash");
		LevelController.score = 300;
		LevelController.levelN = 1;
		LevelController.sumDistance = 1200;
		p.Do("wait 8.5");
		Assert.Equal("inactive", p.Get("newRecord"));
		Assert.Equal("1000", p.Saved("highestScore0"));
		Assert.Equal("1200", p.Saved("highestDistance0"));
		p.Do("tap bt_Restart", "wait 1.5", "crash");
		// The mode is switched after the restarted run crashes, so the second score goes to the
		// two-way key while highestScore0 stays 1000.
		GlobalInf.game_Mode = GAMEMODE.TWO_WAY;
		LevelController.score = 300;
		p.Do("wait 6");
		Assert.Equal("300", p.Saved("highestScore20"));
		Assert.Equal("1000", p.Saved("highestScore0"));
	}

	[Theory]
	[InlineData("tap bt_endMain", "returnToMap")]
	[InlineData("tap bt_Garage", "returnToGarage")]
	[InlineData("key Escape", "returnToGarage")]
	public void MainGarageAndBackLeaveForTheMenu(string command, string flag)
	{
		Play p = Results();
		// Each row leaves for the menu and sets the matching GlobalInf flag.
		p.Do(command, "wait 0.1");
		Assert.Equal("True", p.Get("GlobalInf." + flag));
		Assert.Equal("active", p.Get("MainMenuControl"));
	}

	[Fact]
	public void OnEverySecondRunTheFirstBackClosesTheSmallAd()
	{
		Play p = Results();
		// This is the second run, so the first back press only hides the small ad and the results
		// stay open; the second back press leaves for the garage.
		p.Do("tap bt_Restart", "wait 1.5", "crash", "wait 8.5");
		Assert.Contains("platform: hideFullScreenSmall", p.Do("key Escape", "wait 0.1"));
		Assert.Equal("active", p.Get("EndUI"));
		p.Do("key Escape", "wait 0.1");
		Assert.Equal("True", p.Get("GlobalInf.returnToGarage"));
	}

	[Fact]
	public void RestartSpendsAHeartAndStartsANewRun()
	{
		Play p = Results("FirstOpenGame=1 hart=3");
		// Restart takes the heart at index 2 (3 - 1), plays its loss animation and saves 2.
		p.Do("tap bt_Restart", "wait 0.1");
		Assert.Equal("2", p.Get("GlobalInf.hart"));
		Assert.True(p.Find("hart2").animation.IsPlaying("looseHartAnimi"));
		Assert.Equal("active", p.Get("looseHart"));
		p.Do("wait 1.2");
		// After 1.2 seconds the results are gone and a new run is playing: level 1, car repaired,
		// playCount 2 and time running.
		Assert.Contains("no object named EndUI", p.Do("get EndUI.lvUpState"));
		Assert.Equal(2, PlayerPrefs.GetInt("hart"));
		Assert.Equal("active", p.Get("gameUI"));
		Assert.Equal("1", p.Get("ButtonController.level"));
		Assert.Equal("False", p.Get("PlayerCar.crashed"));
		Assert.Equal("2", p.Get("GlobalInf.playCount"));
		Assert.Equal("1", p.Get("Time.timeScale"));
	}

	[Fact]
	public void WithNoHeartsRestartOpensTheHeartShopAndBackGivesTheButtonsBack()
	{
		Play p = Results("FirstOpenGame=1 hart=0");
		// With no hearts, restart opens the heart shop over the results and disables the other
		// buttons; back closes it and gives them back.
		p.Do("tap bt_Restart", "wait 0.1");
		Assert.Equal("True", p.Get("BuyHart.inGame"));
		Assert.Equal("Disable", p.Get("bt_Garage.state"));
		Assert.Equal("active", p.Get("blackPix_hart"));
		p.Do("key Escape", "wait 0.1");
		Assert.Equal("Normal", p.Get("bt_Garage.state"));
		Assert.Equal("inactive", p.Get("blackPix_hart"));
		Assert.Equal("active", p.Get("EndUI"));
	}

	[Fact]
	public void AddHeartUnderFiveAndAddMoneyOpenTheShops()
	{
		Play p = Results("FirstOpenGame=1 hart=5");
		// At 5 hearts bt_addHart opens nothing, while bt_addMoney opens the pay screen with
		// hartFlag set.
		p.Do("tap bt_addHart", "wait 0.1");
		Assert.Contains("no object named BuyHart", p.Do("get BuyHart.inGame"));
		p.Do("tap bt_addMoney", "wait 0.1");
		Assert.Equal("True", p.Get("PaySence.hartFlag"));
		p.Do("key Escape", "wait 0.1");
		Assert.Equal("Normal", p.Get("bt_addMoney.state"));
		Play four = Results("FirstOpenGame=1 hart=4");
		four.Do("tap bt_addHart", "wait 0.1");
		// With 4 hearts, the same tap opens the heart shop.
		Assert.Equal("True", four.Get("BuyHart.inGame"));
	}

	[Fact]
	public void WatchingTheVideoPaysTheBonusAgainOnce()
	{
		Play p = Play.Race("FirstOpenGame=1 money=0");
		p.Do("crash");
		LevelController.levelN = 1;
		LevelController.sumDistance = 1000;
		p.Do("wait 8.5");
		// The tap at screen point 480, 230 starts video ad 14. A second video event must not pay
		// again: one reward dialog of 200, and 200 saved.
		string log = p.Do("tap 480 230", "video", "video");
		Assert.Contains("ad: ShowVideoAd 14", log);
		Assert.Equal(1, Play.Count(log, "ad: ShowVideoRewardDlg 200"));
		Assert.Equal("200", p.Saved("money"));
	}

	[Fact]
	public void AtNoHeartsTheCountdownShowsAndEvery600SecondsAHeartComesBack()
	{
		Play p = Results("FirstOpenGame=1 hart=0");
		Assert.Equal("active", p.Get("hartCountObj"));
		// The results run has already used about 8 seconds of the 600, so 592 seconds remain,
		// shown as 09:52.
		Assert.Equal("09:52", p.Get("hartMin.text") + ":" + p.Get("hartSec.text"));
		Assert.Equal("inactive", p.Get("hart0"));
		// After those 592 seconds one heart comes back and the countdown hides, since hearts are
		// no longer at 0.
		p.Do("wait 592");
		Assert.Equal("1", p.Get("GlobalInf.hart"));
		Assert.Equal("active", p.Get("hart0"));
		Assert.Equal("inactive", p.Get("hart1"));
		Assert.Equal("inactive", p.Get("hartCountObj"));
		// Back after 20 minutes in the background: two hearts come back in one frame.
		Time.realtimeSinceStartup += 1200;
		p.Do("wait 0.1");
		Assert.Equal("3", p.Get("GlobalInf.hart"));
		Assert.Equal("active", p.Get("hart2"));
	}

	[Fact]
	public void SavedDataIsReadBackWhenTheGameStarts()
	{
		// Each numbered pref fills one slot of a five-entry array. highestScore1 lands at index 1
		// and unLockLevel2 at index 2, while index 0 of unLockedLevel reads 1 with no pref saved.
		Play p = new Play("money=42 hart=3 exp=77 playerLevel=4 highestScore1=900 highestDistance0=1234 unLockLevel2=1");
		Assert.Equal("42 3 77 4", p.Get("GlobalInf.money") + " " + p.Get("GlobalInf.hart") + " " + p.Get("GlobalInf.exp") + " " + p.Get("GlobalInf.playerLevel"));
		Assert.Equal("0, 900, 0, 0, 0", p.Get("GlobalInf.highestScore"));
		Assert.Equal("1234, 0, 0, 0, 0", p.Get("GlobalInf.highestDistance"));
		Assert.Equal("1, 0, 1, 0, 0", p.Get("GlobalInf.unLockedLevel"));
	}
}
