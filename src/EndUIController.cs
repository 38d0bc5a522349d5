/*
 * Drives the end-of-run results screen. Reset is called when the screen opens: it pays the run
 * bonus, works out the experience gain and any level-up, and updates high scores. Update then
 * counts the score, money and experience bar up over two seconds through lvUpState. It next either
 * opens the level-up panel (LVUPSTART, then LVUPWAIT) or reaches COUNTDONE, which shows records
 * and the final bars. After that it handles Escape and the map, garage, restart, add-heart and
 * add-money buttons. blackFlag blocks input while a popup opened here is up, and lvUpFlag blocks
 * it until the level-up is done.
 */
using UnityEngine;

public class EndUIController : MonoBehaviour {
	public ButtonController btController;
	
	public GameObject endUI;
	
	public int distanceNum;
	public int above100Num;
	public int overTakeNum;
	public int distanceMoneyNum;
	public int above100MoneyNum;
	public int overTakeMoneyNum;
	public int dollarPauseMoneyNum;
	public int crashNumMoneyNum;
	public int totalBonusNum;
	public int scores;
	public int tpMoney;
	public GUIText distanceVal;
	public GUIText above100Val;
	public GUIText overTakeVal;
	public GUIText dollarPauseVal;
	public GUIText crashNumVal;
	public GUIText distanceMoneyVal;
	public GUIText above100MoneyVal;
	public GUIText overTakeMoneyVal;
	public GUIText dollarPauseMoneyVal;
	public GUIText crashNumMoneyVal;
	public GUIText totalBonus;
	public GUIText scoresVal;
	public GUIText levelNum;
	
	public MyButton bt_endMain;
	public MyButton bt_Garage;
	public MyButton bt_Restart;
	public GUITexture expLine;
	public GUITexture getExpLine;
	public GUIText playerLevel;
	public int preExp;
	public int getExp;
	public int tpExp;
	public GameObject levelUpUI;
	public LEVELUPSTATE lvUpState;
	public float countPercent;
	public bool lvUpFlag;
	public GameObject gameUI;
	public GameObject newRecord;
	
	public bool blackFlag;
	
	public GameObject buyHartSence;
	public BuyHartController hartController;
	public string hartSource;
	public LevelUpUIController lvUpCtl;
	public string lvUpSource;
	public GameObject blackPix_hart;
	public bool openAdFlag;
	public GameObject looseHart;
	
	public bool newRecordFlag;
	public MoneyUIController moneyUI;
	public HartUIController hartUI;
	public MyButton bt_addMoney;
	public MyButton bt_addHart;
	public JoyStickCtlMenu joySitck;
	public bool looseHartFlag;
	// Use this for initialization
	void Start () {
		// Only the bar heights are scaled here; widths are set later by setExp.
		expLine.pixelInset = new Rect(0,0,expLine.pixelInset.width,expLine.pixelInset.height * GlobalDefine.screenScale.y);
		getExpLine.pixelInset = new Rect(0,0,getExpLine.pixelInset.width,getExpLine.pixelInset.height * GlobalDefine.screenScale.y);
	}
	
	public void Reset()
	{
		Debug.Log("+++ Reset()");
		Adunion4Unity.Instance.ShowFullScreenAd("12");
		Adunion4Unity.Instance.ShowVideoIcon();
		gameUI.SetActiveRecursively(false);
		lvUpState = LEVELUPSTATE.START;
		lvUpFlag = false;
		scores = 0;
		preExp = GlobalInf.exp;
		// Integer division: a score of 1234 gives 123 experience.
		getExp = LevelController.score / 10;
		countPercent = 0;
		// CountScorce pays the bonus money into GlobalInf.money before the experience logic runs.
		CountScorce();
		
		// At the top level, exp is pinned to the last threshold so the bar reads full.
		if(GlobalInf.playerLevel == LevelController.MAXLEVEL)
		{
			GlobalInf.exp = LevelController.expVal[GlobalInf.playerLevel-1];
			preExp = GlobalInf.exp;
		}
		else
		{
			// expVal[playerLevel] is the amount needed to leave the current level. With threshold
			// 500, preExp 450 and getExp 123, 573 reaches 500, so exp carries over as 73 and
			// getExp shrinks to 50, making the animated bar stop at the threshold.
			if(preExp+getExp < LevelController.expVal[GlobalInf.playerLevel])
			{
				GlobalInf.exp += getExp;
			}
			else
			{
				GlobalInf.exp = GlobalInf.exp + getExp - LevelController.expVal[GlobalInf.playerLevel];
				// The carry-over is capped one below the next threshold, so a single run gains at
				// most one level.
				if(GlobalInf.playerLevel < (LevelController.MAXLEVEL-1) && (GlobalInf.exp > LevelController.expVal[GlobalInf.playerLevel+1]))
				{
					GlobalInf.exp = LevelController.expVal[GlobalInf.playerLevel+1] -1;
				}
				getExp = LevelController.expVal[GlobalInf.playerLevel]-preExp;
				lvUpFlag = true;
				// Buttons stay disabled until COUNTDONE calls ReAbleBtn after the level-up.
				DisableBtn();
			}
		}
 
		// The bar starts at the previous exp; SetVal grows getExpLine from there during the count.
		setExp(expLine,preExp);
		PlayerPrefs.SetInt("exp",GlobalInf.exp);
		
		if(!GlobalInf.isTVMode)
		{
			Adunion4Unity.Instance.ShowBanner("1");
		}
		
		// When playCount is even, openAdFlag makes the next Escape press close the small
		// full-screen ad instead of leaving the screen.
		int fullOpenNum = 2;
		int fullOpenMod = GlobalInf.playCount % fullOpenNum;
		if(fullOpenMod == 0)
		{
			if (!GlobalInf.isTVMode)
			{
				Debug.Log("+++ DoNothing");
			}
			openAdFlag = true;
			GlobalInf.onFullScreenSmallClosed = false;
		}
		AudioController.playSound(AudioName.effect_EndUI);
		looseHart.SetActiveRecursively(false);
		
		// Records are kept per chosen level, in separate tables for one-way and two-way modes; in
		// any other mode newRecordFlag keeps its earlier value.
		if(GlobalInf.game_Mode == GAMEMODE.ONEWAY)
		{
			if(LevelController.score > GlobalInf.highestScore[GlobalInf.choosedLevel])
			{
				GlobalInf.highestScore[GlobalInf.choosedLevel] = LevelController.score;
				StoreDate.SetHighestScore();
				newRecordFlag = true;
			}
			else
			{
				newRecordFlag = false;
			}
		}
		else
		if(GlobalInf.game_Mode == GAMEMODE.TWO_WAY)
		{
			if(LevelController.score > GlobalInf.highestScore2[GlobalInf.choosedLevel])
			{
				GlobalInf.highestScore2[GlobalInf.choosedLevel] = LevelController.score;
				StoreDate.SetHighestScore2();
				newRecordFlag = true;
			}
			else
			{
				newRecordFlag = false;
			}
		}
		moneyUI.SetMoney();
	}
	
	
	public void DisableBtn()
	{
		bt_Garage.state = ButtonState.Disable;
		bt_addHart.state = ButtonState.Disable;
		bt_endMain.state = ButtonState.Disable;
		bt_Restart.state = ButtonState.Disable;
		bt_addMoney.state = ButtonState.Disable;
	}
	
	public void ReAbleBtn()
	{
		bt_Garage.state = ButtonState.Normal;
		bt_addHart.state = ButtonState.Normal;
		bt_endMain.state = ButtonState.Normal;
		bt_Restart.state = ButtonState.Normal;
		bt_addMoney.state = ButtonState.Normal;
	}
	
	// Update is called once per frame
	void Update () {
		// Touching the video icon area plays a video ad and registers DoubleRewardCallBack for its
		// reward.
		if(Adunion4Unity.Instance.CheckInVideoIconArea())
		{
			Adunion4Unity.Instance.ShowVideoAd("14");
			AdVedioCallBack.Instance.SetCallback(DoubleRewardCallBack);
		}
		if(!GlobalInf.isTVMode)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				// If the small ad was already closed elsewhere, openAdFlag is dropped so this
				// press goes to the garage.
				if(GlobalInf.onFullScreenSmallClosed)
				{
					GlobalInf.onFullScreenSmallClosed = false;
					openAdFlag = false;
				}
				if(openAdFlag)
				{
					openAdFlag = false;
					Platform.hideFullScreenSmall();
				}
				else
				{
					// Escape acts as the garage button unless a popup holds blackFlag.
					if(!blackFlag)
						bt_Garage.isClick = true;
				}
			}
		}
		else
		{
			if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.JoystickButton1))
			{
				if(GlobalInf.onFullScreenSmallClosed)
				{
					GlobalInf.onFullScreenSmallClosed = false;
					openAdFlag = false;
				}
				if(openAdFlag)
				{
					
					Platform.hideFullScreenSmall();
					openAdFlag = false;
				}
				else
				{
					if(!blackFlag)
						bt_Garage.isClick = true;
				}
			}
		}
		if(lvUpState == LEVELUPSTATE.START)
		{
			
			// countPercent rises by deltaTime/2, so it goes from 0 to 1 in two seconds; at 0.5 a
			// score of 1000 shows 500.
			scores = (int)Mathf.Lerp(0,LevelController.score,countPercent);
			tpMoney = (int)Mathf.Lerp(0,totalBonusNum,countPercent);
			if(GlobalInf.playerLevel == LevelController.MAXLEVEL)
			{
				tpExp = 0;
			}
			else
			{
				tpExp = (int)Mathf.Lerp(0,getExp,countPercent);
			}
			countPercent += Time.deltaTime/2;
			SetVal();
			if(countPercent >= 1)
			{
				countPercent = 1;
				if(lvUpFlag)
				{
					lvUpState = LEVELUPSTATE.LVUPSTART;
					// The level rises only after the count, so setExp during the count still uses
					// the old threshold.
					GlobalInf.playerLevel += 1;
					Platform.flurryEvent_onPassLV(GlobalInf.playerLevel);
					PlayerPrefs.SetInt("playerLevel",GlobalInf.playerLevel);
					
				}
				else
				{
					lvUpState = LEVELUPSTATE.COUNTDONE;
				}
			}
		}
		if(lvUpState == LEVELUPSTATE.LVUPSTART)
		{
			AudioController.stopSound(AudioName.effect_EndUI);
			endUI.SetActiveRecursively(false);
			GameObject obj = GameObject.Instantiate(Resources.Load(lvUpSource)) as GameObject;

			lvUpCtl = obj.GetComponent<LevelUpUIController>();
			if(!GlobalInf.isTVMode)
			{
				Platform.hideFeatureView();
			}
			else
			{
				
				lvUpCtl.joyStick = joySitck;
				joySitck.preBtnStack.Push(joySitck.curBtn);
				joySitck.SetJoyStickBtn(lvUpCtl.bt_Continue);
			}
			// The reward is 1000 × (level/5 + 1) with integer division: level 4 pays 1000, level 5
			// pays 2000 and level 12 pays 3000.
			lvUpCtl.levelUpMoney.text = ""+1000*((GlobalInf.playerLevel/5)+1);
			GlobalInf.money += 1000*((GlobalInf.playerLevel/5)+1);
			GlobalInf.hart = 5;
			PlayerPrefs.SetInt("hart",GlobalInf.hart);
			PlayerPrefs.SetInt("money",GlobalInf.money);
			PlayerPrefs.Save();
			
			// Reaching level 3, 6, 9 or 12 unlocks stage 2, 3, 4 or 5 once; any other level hides
			// the lock and stage widgets.
			if(GlobalInf.playerLevel == 3 && GlobalInf.unLockedLevel[1] == 0)
			{
				lvUpCtl.levelUpStage.text = ""+2;
				GlobalInf.unLockedLevel[1] = 1;
				StoreDate.SetUnLockLevel();
			}
			else
			if(GlobalInf.playerLevel == 6 && GlobalInf.unLockedLevel[2] == 0)
			{
				lvUpCtl.levelUpStage.text = ""+3;
				GlobalInf.unLockedLevel[2] = 1;
				StoreDate.SetUnLockLevel();
			}
			else
			if(GlobalInf.playerLevel == 9 && GlobalInf.unLockedLevel[3] == 0)
			{
				lvUpCtl.levelUpStage.text = ""+4;
				GlobalInf.unLockedLevel[3] = 1;
				StoreDate.SetUnLockLevel();
			}
			else
			if(GlobalInf.playerLevel == 12 && GlobalInf.unLockedLevel[4] == 0)
			{
				lvUpCtl.levelUpStage.text = ""+5;
				GlobalInf.unLockedLevel[4] = 1;
				StoreDate.SetUnLockLevel();
			}
			else
			{
				lvUpCtl.lockPic.SetActiveRecursively(false);
				
				lvUpCtl.levelUpStage.gameObject.SetActiveRecursively(false);
				lvUpCtl.wordStage.SetActiveRecursively(false);
			}
			lvUpCtl.levelUpLevelNum.text = ""+GlobalInf.playerLevel;
			lvUpCtl.endUI = this;
			// LVUPWAIT has no branch here, so Update leaves the count alone until something else
			// changes lvUpState; the panel gets this controller through endUI.
			lvUpState = LEVELUPSTATE.LVUPWAIT;
		}
		if(lvUpState == LEVELUPSTATE.COUNTDONE)
		{			
			// COUNTDONE runs once: it shows the final values and ends by setting lvUpState to
			// NONE.
			endUI.SetActiveRecursively(true);
			looseHart.SetActiveRecursively(false);
			newRecord.SetActiveRecursively(false);
			if(GlobalDefine.smallPhone)
			{
				moneyUI.gameObject.SetActiveRecursively(false);
			}
			scores = LevelController.score;
			tpMoney = totalBonusNum;
			SetVal();
			if(lvUpFlag)
			{
				lvUpFlag = false;
				ReAbleBtn();
				levelNum.text = ""+GlobalInf.playerLevel;
				// After a level-up, the old bar is emptied and the new bar shows the carried-over
				// exp; at the top level both are drawn full at 677 scaled pixels.
				if(GlobalInf.playerLevel < LevelController.MAXLEVEL)
				{
					setExp(expLine,0);
					setExp(getExpLine,GlobalInf.exp);	
				}
				else
				{
					getExpLine.pixelInset = new Rect(0,0,677 * GlobalDefine.screenScale.x,expLine.pixelInset.height);
					expLine.pixelInset = new Rect(0,0,677 * GlobalDefine.screenScale.x,expLine.pixelInset.height);
				}
			}
			hartUI.ShowHart();
			lvUpState = LEVELUPSTATE.NONE;
			if(GlobalInf.game_Mode == GAMEMODE.ONEWAY)
			{
				if(newRecordFlag)
				{
					newRecord.SetActiveRecursively(true);
					newRecord.animation.Play("newRecord");
					AudioController.playSound(AudioName.effect_NewRecourd);
				
				
				}
				// The distance record is stored as the truncated integer of sumDistance.
				if(LevelController.sumDistance > GlobalInf.highestDistance[GlobalInf.choosedLevel])
				{
					GlobalInf.highestDistance[GlobalInf.choosedLevel] = (int)LevelController.sumDistance;
					StoreDate.SetHighestDistance();
				}
			}
			else
			{
				if(newRecordFlag)
				{
					newRecord.SetActiveRecursively(true);
					newRecord.animation.Play("newRecord");
					AudioController.playSound(AudioName.effect_NewRecourd);
				
				}
				if(LevelController.sumDistance > GlobalInf.highestDistance2[GlobalInf.choosedLevel])
				{
					GlobalInf.highestDistance2[GlobalInf.choosedLevel] = (int)LevelController.sumDistance;
					StoreDate.SetHighestDistance2();
				}
			}
			AudioController.stopSound(AudioName.effect_EndUI);
		}
		
		// Each click flag is cleared even when lvUpFlag makes it ignored, so clicks made during a
		// level-up are dropped rather than queued.
		if(!blackFlag)
		{
			if(bt_endMain.isClick && !lvUpFlag)
			{
				bt_endMain.isClick = false;
				if(GlobalInf.isTVMode)
				{
					joySitck.SetJoyStickBtn(null);
				}
				btController.repaireOnceFlag = true;
				btController.blackFlag = false;
				GlobalInf.returnToMap = true;
				GlobalInf.nextSence = 1;
				GlobalInf.loadFlag = true;
				Application.LoadLevel(0);
				Platform.hideFeatureView();
				Destroy(gameObject);
				Resources.UnloadUnusedAssets();
				Platform.flurryEvent_onPressMap();
			}
			else
			{
				bt_endMain.isClick = false;
			}
			if(bt_Garage.isClick && !lvUpFlag)
			{
				bt_Garage.isClick = false;
				if(GlobalInf.isTVMode)
				{
					joySitck.SetJoyStickBtn(null);
				}
				btController.repaireOnceFlag = true;
				btController.blackFlag = false;
				GlobalInf.returnToGarage = true;
				GlobalInf.nextSence = 1;
				GlobalInf.loadFlag = true;
				
				Destroy(gameObject);
				Resources.UnloadUnusedAssets();
				Application.LoadLevel(0);
				Platform.hideFeatureView();
				Platform.flurryEvent_onPressGarage();
			}
			else
			{
				bt_Garage.isClick = false;
			}
			if(bt_Restart.isClick && !lvUpFlag)
			{
				bt_Restart.isClick = false;
				Platform.flurryEvent_onRestart();
				Platform.hideFeatureView();
				// Platform hearts are merged into GlobalInf.hart first; if the total is still 0,
				// the heart-buying popup opens and Update returns early.
				GlobalInf.hart = Platform.getHarts()+GlobalInf.hart;
				if(GlobalInf.hart == 0)
				{
					
					DisableBtn();
					GameObject obj = GameObject.Instantiate(Resources.Load(hartSource)) as GameObject;
					hartController = obj.GetComponent<BuyHartController>();
					hartController.gameObject.SetActiveRecursively(true);
					hartController.blackPix_hart = blackPix_hart;
					hartController.blackPix_hart.SetActiveRecursively(true);
					hartController.endUI = this;
					hartController.inGame = true;
					blackFlag = true;
					if(GlobalInf.isTVMode)
					{
						joySitck.preBtnStack.Push(joySitck.curBtn);
						joySitck.SetJoyStickBtn(hartController.bt_Hart0);
					}
					return;
				}
				else
				{
					// Otherwise one heart is spent and its loss animation plays; the actual
					// restart waits for that animation in the looseHartFlag block below.
					GlobalInf.hart--;
					hartUI.LooseHart();
					if(GlobalInf.isTVMode)
					{
						joySitck.SetJoyStickBtn(null);
					}
					looseHart.SetActiveRecursively(true);
					looseHart.animation.Play("looseHart");
					looseHartFlag = true;
				}
			}
			else
			{
				bt_Restart.isClick = false;
			}
			// Adding hearts is offered only below the cap of 5.
			if(bt_addHart.isClick && !lvUpFlag && GlobalInf.hart < 5)
			{
				bt_addHart.isClick = false;
				DisableBtn();
				GameObject obj = GameObject.Instantiate(Resources.Load(hartSource)) as GameObject;
				hartController = obj.GetComponent<BuyHartController>();
				hartController.gameObject.SetActiveRecursively(true);
				hartController.blackPix_hart = blackPix_hart;
				hartController.blackPix_hart.SetActiveRecursively(true);
				hartController.endUI = this;
				hartController.inGame = true;
				blackFlag = true;
				return;
			}
			else
			{
				bt_addHart.isClick = false;
			}
			if(bt_addMoney.isClick && !lvUpFlag)
			{
				Platform.hideFeatureView();
				DisableBtn();
				bt_addMoney.isClick = false;
				blackPix_hart.SetActiveRecursively(true);
				GameObject obj = GameObject.Instantiate(Resources.Load("UI/PaySence")) as GameObject;
				PaySenceController ctl = obj.GetComponent<PaySenceController>();
				ctl.gameObject.SetActiveRecursively(true);
				ctl.inGame = true;
				ctl.continueFlag = false;
				ctl.hartFlag = true;
				ctl.endCtl = this;
				blackFlag = true;
				return;
			}
			else
			{
				bt_addMoney.isClick = false;
			}
			// Once the heart-loss animation ends, the game is reset, the heart count is saved and
			// this end screen is destroyed.
			if(looseHartFlag && !looseHart.animation.isPlaying)
			{
				looseHartFlag = false;
				lvUpState = LEVELUPSTATE.NONE;
				gameUI.SetActiveRecursively(true);
				endUI.SetActiveRecursively(false);
				btController.blackPix.SetActiveRecursively(false);
				btController.repaireOnceFlag = true;
				btController.blackFlag = false;
				btController.stopMoveLittleCar = false;
				btController.level.text = ""+1;
				btController.blueFlag = false;
				AudioController.stopAllSounds();
				btController.gameController.ResetGame();
				
				newRecord.SetActiveRecursively(false);
				looseHart.SetActiveRecursively(false);
				PlayerPrefs.SetInt("hart",GlobalInf.hart);
				Destroy(gameObject);
				Resources.UnloadUnusedAssets();
			}
		}
		else
		{
			// While a popup is up, these clicks are discarded so they cannot fire once it closes.
			bt_Restart.isClick = false;
			bt_endMain.isClick = false;
			bt_Garage.isClick = false;
		}
	}
	
	/// <summary>
	/// The bar shows preExp plus the part counted so far, and is skipped at the top level.
	/// </summary>
	public void SetVal()
	{
		
		scoresVal.text = ""+scores;
		totalBonus.text = ""+tpMoney;
		if(GlobalInf.playerLevel < LevelController.MAXLEVEL)
		{
			setExp(getExpLine,tpExp + preExp);
		}
	}
	
	/// <summary>
	/// Bonus is sumDistance/10 + above100SumDis + overTake×10 + dollorPurse×100 + crashNum×20. For
	/// 2500, 300, 12, 3 and 2 that is 250+300+120+300+40 = 1010, paid into money and saved at once.
	/// </summary>
	public void CountScorce()
	{
		Debug.Log("+++ CountScore()");
		distanceVal.text = ""+(int)(LevelController.sumDistance);
		above100Val.text = ""+(int) LevelController.above100SumDis;
		overTakeVal.text = ""+LevelController.overTake;
		dollarPauseVal.text = ""+LevelController.dollorPurse;
		crashNumVal.text = ""+LevelController.crashNum;
		distanceMoneyNum = (int)LevelController.sumDistance/10;
		above100MoneyNum = (int)LevelController.above100SumDis;
		overTakeMoneyNum = LevelController.overTake*10;
		dollarPauseMoneyNum = LevelController.dollorPurse*100;
		crashNumMoneyNum = LevelController.crashNum*20;
		distanceMoneyVal.text = ""+distanceMoneyNum;
		above100MoneyVal.text = ""+above100MoneyNum;
		overTakeMoneyVal.text = ""+overTakeMoneyNum;
		dollarPauseMoneyVal.text = ""+dollarPauseMoneyNum;
		crashNumMoneyVal.text = ""+crashNumMoneyNum;
		totalBonusNum = distanceMoneyNum+above100MoneyNum+overTakeMoneyNum+ dollarPauseMoneyNum+crashNumMoneyNum;
		levelNum.text = ""+GlobalInf.playerLevel;
		GlobalInf.money += totalBonusNum;
		PlayerPrefs.SetInt("money",GlobalInf.money);
		PlayerPrefs.Save();
		
		
	}
	/// <summary>
	/// Width is val divided by the threshold, times 677 scaled pixels; with threshold 500, a val of
	/// 250 gives 338.5 × screenScale.x. A val of 0 is treated as 1, and the top level divides by
	/// the previous threshold.
	/// </summary>
	public void setExp(GUITexture line,int val)
	{
		if(val == 0)
			val = 1;
		float percent = 0;
		
		if(GlobalInf.playerLevel < LevelController.MAXLEVEL)
			percent = ((float)val/(float)LevelController.expVal[GlobalInf.playerLevel]);
		else
			percent = ((float)val/(float)LevelController.expVal[GlobalInf.playerLevel-1]);
		line.pixelInset = new Rect(0,0,percent *677* GlobalDefine.screenScale.x,line.pixelInset.height);
		
	}
	
	/// <summary>
	/// Rolls over at most one level when exp exceeds the threshold, then redraws expLine and the
	/// level label and saves both values.
	/// </summary>
	public void SetExp()
	{
		if(GlobalInf.exp > LevelController.expVal[GlobalInf.playerLevel])
		{
			GlobalInf.exp -= LevelController.expVal[GlobalInf.playerLevel];
			GlobalInf.playerLevel += 1;
		}
		float percent = ((float)GlobalInf.exp/(float)LevelController.expVal[GlobalInf.playerLevel]);
		expLine.pixelInset = new Rect(0,0,percent *677* GlobalDefine.screenScale.x,expLine.pixelInset.height);
		playerLevel.text = ""+GlobalInf.playerLevel;
		
		PlayerPrefs.SetInt("exp",GlobalInf.exp);
		PlayerPrefs.SetInt("playerLevel",GlobalInf.playerLevel);
	}
	
	/// <summary>
	/// totalBonusNum was already paid once in CountScorce, so paying it again here doubles the
	/// run's bonus, which the dialog reports as totalBonusNum×2.
	/// </summary>
	public void DoubleRewardCallBack()
	{
		Adunion4Unity.Instance.HiddenVideoIcon();
		GlobalInf.money += totalBonusNum;
		PlayerPrefs.SetInt("money",GlobalInf.money);
		PlayerPrefs.Save();
		moneyUI.SetMoney();
		Adunion4Unity.Instance.ShowVideoRewardDlg(totalBonusNum*2);
	}
	
	public void OnDisable()
	{
		Adunion4Unity.Instance.HiddenVideoIcon();
	}
}
