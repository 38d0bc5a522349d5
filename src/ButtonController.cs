/*
 * Runs the in-game HUD and overlay flow of a driving game from one Update loop that polls click
 * flags on button objects, clears them and acts on them. It turns touch or gamepad input into the
 * player car's vertical and horizontal states, and handles pause, resume, options, return to the
 * main menu, a one-time tutorial and the repair/continue countdown that leads to an end screen.
 * Time.timeScale is set to 0 while overlays are up, so the pause-screen clips are advanced by hand
 * from real time and ad timing uses unscaled time. blackFlag is the shared gate: while it is true,
 * gameplay input is skipped and pause and view clicks are thrown away. The same loop also moves a
 * level-progress marker, and ChangeLevel awards the level bonus.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour
{
	
	public GameButton bt_accelate;
	public GameButton bt_barking;
	public MyButton bt_Pause;
	public MyButton bt_Resume;
	public MyButton bt_Main;
	public MyButton bt_Option;
	public MyButton changeView;
	public MyButton bt_Continue;
	public MyButton bt_ContinueClose;
	/// <summary>
	/// True means the near view (camera height 6, fog on); SetView and the view toggle in Update
	/// keep this in step with the cameras.
	/// </summary>
	public bool viewFlag;
	/// <summary>
	/// Raised when resume is pressed; the pause screen is torn down and time restarted only once
	/// the exit clip driven by animiPlayFlag has finished.
	/// </summary>
	public bool pauseFlag=false;
	/// <summary>
	/// While true, Update sets the clip named animiName to the real seconds elapsed since stTime,
	/// so the clip plays even at timeScale 0.
	/// </summary>
	public bool animiPlayFlag = false;
	public CtrlPlayerCar playerCar;
	public GameController gameController;
	public CamSmoothFollow camFRoad;
	public CamSmoothFollow camFCar;
	public GameObject fog;
	public GameObject blackPix;
	/// <summary>
	/// While true an overlay is up: gameplay input is skipped and pending pause and view clicks are
	/// cleared every frame.
	/// </summary>
	public bool blackFlag=false;
	public GameObject pauseSence;
	public float stTime;
	public float norTime = 0;
	public string animiName;
	/// <summary>
	/// Repair flow states: DelayRepaire sets START, Update moves on to COUNT and EXIT, then back to
	/// NONE when the end screen is built or continue is chosen.
	/// </summary>
	public REPAIRESTATE repaireState =REPAIRESTATE.NONE;
	/// <summary>
	/// When true, the next raised GlobalInf.repaireFlag offers a repair (DelayRepaire clears this);
	/// when false, it goes straight to the end screen and sets this back to true.
	/// </summary>
	public bool repaireOnceFlag;
	public bool repaireAnimiFlag=false;
	public GameObject repaireSence;
	public GameObject nums;
	public string paySenceSource;
	public PaySenceController payCtl;
	public GUITexture blueLine;
	public GameObject littleCar;
	public GUIText level;
	
	public GameObject gameUI;
	public EndUIController endUICtl;
	public string endUIResource;
	public string optSource;
	public OptionController optCtl;
	public bool optionFlag=false;
	public MovePlaceAI mvPlaceAI;
	public GameObject blackPix_hart;	
    
	/// <summary>
	/// True while the pause menu is open; Escape then means resume instead of pause.
	/// </summary>
	public bool exitPauseFlag =false;
    public bool courseFlag = false;
    public string courseSource;
    public CouseController course;

    public string tvCourseSource;
    public TVCouseController tvCourse;
    /// <summary>
    /// Set once the tutorial starts; pause requests are then dropped.
    /// </summary>
    public bool disablePause = false;

	public GameObject accPic;
	public GameObject accTouchPic;
	public GameObject brakePic;
	public GameObject brakeTouchPic;
	public GameObject leftPic;
	public GameObject leftTouchPic;
	public GameObject rightPic;
	public GameObject rightTouchPic;

	/// <summary>
	/// Beeps left in the repair countdown: starts at 2 and drops to 1 and then 0 as the clip passes
	/// 3 and 4 seconds.
	/// </summary>
	public int countnum =  0;
	public bool playBrake = false;
	public bool playAcc = false;

	public GameObject moneyNum;
	
	/// <summary>
	/// Countdown clip time saved when continue is chosen without enough money.
	/// </summary>
	public float repaireAnimiTime;
	/// <summary>
	/// True after Options is chosen from the pause menu; Escape then clears a resume click instead
	/// of setting it.
	/// </summary>
	public bool optFLag = false;

	public JoyStickCtlMenu joyStick;
	public GameObject brakPic;
	public GameButton bt_left;
	public GameButton bt_right;
	
	
	public GameObject leftArrow;
	public GameObject rightArrow;

	public GameObject changeStageNum;

	/// <summary>
	/// Set when the progress marker reaches the end of its track; ChangeLevel clears it.
	/// </summary>
	public bool stopMoveLittleCar = false;

	/// <summary>
	/// Ensures the road's blue marking is requested only once, near the end of the track.
	/// </summary>
	public bool blueFlag = false;

	public GameObject passLvAnimi;
	public GUIText passLvVal;

	private float unscaleTime=0f;//游戏暂停真实时间；
	private float pauseTime=0f;//点击暂停时的真实时间；
	private bool pause=false;//游戏是否暂停；	
	
	// Use this for initialization
	void Start ()
	{

	}

	void Awake ()
	{
		// Reset so the paused-ad timer in Update does not start until a real pause sets pauseTime.
		pause = false;
		unscaleTime = 0f;
		gameUI.SetActiveRecursively (true);
		repaireState = REPAIRESTATE.NONE;
		repaireOnceFlag = true;
		pauseSence.SetActiveRecursively (false);
		blackPix.SetActiveRecursively (false);
		repaireSence.SetActiveRecursively (false);
		blackFlag = false;

		// The saved control style wins; with nothing saved, phones default to style 0 (pedals
		// only) and TV mode to style 1 (pedals plus left/right buttons).
		if (!GlobalInf.isTVMode)
        {
			GlobalInf.controlStyle = PlayerPrefs.GetInt ("controlStyle",0);
        }
        else 
        {
			GlobalInf.controlStyle = PlayerPrefs.GetInt ("controlStyle",1);
        }
		SetControlStyle ();
	}
	// Update is called once per frame
	void Update ()
	{
		// Unscaled time keeps counting while timeScale is 0, so the 5-second paused-ad check below
		// still works.
		unscaleTime += Time.unscaledDeltaTime;
		//在暂停界面触发广告;
		if (Adunion4Unity.option && pause && (unscaleTime - pauseTime) >= 5 ) {
			print("========进入主界面, 展示全屏广告");
			Adunion4Unity.Instance.ShowFullScreenAd("11");
			pause = false;
		}
        //CourseSence;
        if( courseFlag )
        {
			// Both branches load the tutorial prefab from Resources, freeze time and raise
			// blackFlag so gameplay input stops; they differ only in the prefab and controller
			// type used.
			if(!GlobalInf.isTVMode)
			{
				courseFlag=false;
				GameObject couse=Instantiate(Resources.Load(courseSource)) as GameObject;
				course = couse.GetComponent<CouseController>();
				course.btCtl = this;
				course.gameObject.SetActiveRecursively(true);
				Time.timeScale=0;
				blackFlag = true;
				course.StartMid();
				course.couseState = 1;
				disablePause = true;
			}
            else
            {
				courseFlag=false;
				GameObject couse=Instantiate(Resources.Load(tvCourseSource)) as GameObject;
				tvCourse = couse.GetComponent<TVCouseController>();
				tvCourse.btCtl = this;
				tvCourse.gameObject.SetActiveRecursively(true);
				Time.timeScale=0;
				blackFlag = true;
				tvCourse.StartMid();
				tvCourse.couseState = 1;
				disablePause = true;
            }
        }
		MoveLittleCar();

		if(!GlobalInf.isTVMode)
		{
			if( Input.GetKeyDown(KeyCode.Escape) )
			{
				Debug.Log("+++ *******************1*******************");
				pause = false;
				// Escape is turned into button clicks that later code in this same Update picks
				// up, so keyboard and on-screen buttons share one path.
				if(!exitPauseFlag)
				{
					bt_Pause.isClick = true;
				}
				else
				{
					if(optFLag)
					{
						bt_Resume.isClick = false;
					}
					else
					{
						bt_Resume.isClick = true;
					}
				}
			}
		}
		else
		{
			if( Input.GetKeyDown(KeyCode.Escape)||Input.GetKeyDown(KeyCode.JoystickButton1))
			{
				Debug.Log("+++ *******************2*******************");
				pause = false;
				if(!exitPauseFlag)
				{
					bt_Pause.isClick = true;
				}
				else
				{
					if(optFLag)
					{
						bt_Resume.isClick = false;
					}
					else
					{
						bt_Resume.isClick = true;
						// In TV mode the focused button is saved as preBtn before resuming.
						joyStick.preBtn = joyStick.curBtn;
					}
				}
			}
		}

		if(!blackFlag)
		{	
			//stop
			if (bt_Pause.isClick ) {
				Debug.Log("+++ Update().bt_PauseClick");
				bt_Pause.isClick = false;
				// With pausing disabled (during the tutorial) nothing is paused, so the ad timer
				// is started only after this return.
				if (disablePause) {
					return;	
				}
				pause = true;
				pauseTime = unscaleTime;//游戏暂停时真实的时间；
				Time.timeScale = 0;
				norTime = 0;
				exitPauseFlag = true;
				pauseSence.SetActiveRecursively (true);
				if(!GlobalInf.isTVMode)
				{
					// The pause-menu layout differs by mode; TV mode hides the Options button and
					// moves Main and Resume to fill the space.
					bt_Main.gameObject.transform.localPosition = new Vector3(0.068f,0.12f, 2);
					bt_Resume.gameObject.transform.localPosition = new Vector3(0.068f,0.52f, 2);
				}
				else
				{
					bt_Main.gameObject.transform.localPosition = new Vector3(0.068f,0.21f, 2);
					bt_Resume.gameObject.transform.localPosition = new Vector3(0.068f,0.45f, 2);
					bt_Option.gameObject.SetActiveRecursively(false);
				}
				// Play alone would not advance the clip at timeScale 0, so PlayAnimi has the
				// real-time block below drive it.
				pauseSence.animation.Play("pauseEnter");	
				PlayAnimi("pauseEnter",Time.realtimeSinceStartup);
				blackPix.SetActiveRecursively (true);
				blackFlag = true;

				if (!GlobalInf.isTVMode)
				{
					Platform.showFeatureView(FeatureViewPosType.MIDDLE);
				}	

                AudioController.pauseSounds();

				// In TV mode gamepad focus starts on Resume.
				if( GlobalInf.isTVMode )
				{
					joyStick.SetJoyStickBtn(bt_Resume);
					joyStick.preBtn = bt_Resume;
				}
			}
			if( GlobalInf.isTVMode )
			{
				if( Input.GetKeyUp(KeyCode.JoystickButton5))
				{
					changeView.isClick=true;
				}
			}
			// Toggles between the near view (height 6, fog, AI distance 105, saved viewStyle 0)
			// and the far view (height 10, no fog, AI distance 55, saved viewStyle 1); SetView
			// applies the same values without saving.
			if( changeView.isClick)
			{
				changeView.isClick = false;
				if( viewFlag==false)
				{
					PlayerPrefs.SetInt("viewStyle",0);
					viewFlag = true;
					camFCar.height = 6;
					camFRoad.height = 6;
					fog.animation.Play("fogAppear");
					mvPlaceAI.DISTANCE = 105;
					Platform.flurryEvent_onSightStyle(0);
				}
				else
				{
					PlayerPrefs.SetInt("viewStyle",1);
					viewFlag = false;
					camFCar.height = 10;
					camFRoad.height = 10;
					fog.animation.Play("fogDispear");
					mvPlaceAI.DISTANCE = 55;
					Platform.flurryEvent_onSightStyle(1);
				}

			}

			// Pedal and steering input is read only on Android builds; on other platforms the car
			// states are not changed here.
			if( Application.platform == RuntimePlatform.Android)
			{
				//Bark&&Accelate;
				if( GlobalInf.isTVMode)
				{
					// Brake (button 0 or 7th axis above 0.3) is checked before accelerate (8th
					// axis above 0.3); only when neither is held are both cleared.
					if( Input.GetKey(KeyCode.JoystickButton0)||Input.GetAxis("7thAxis")>0.3f)
					{
						bt_barking.inBtn=true;
					}
					else if(Input.GetAxis("8thAxis")>0.3f)
					{
						bt_accelate.inBtn=true;
					}
					else
					{
						bt_barking.inBtn=false;
						bt_accelate.inBtn=false;
					}
				}
				// Brake has priority: if both flags are set the car brakes and the accelerate
				// picture is left as it was.
				if( bt_barking.inBtn )
				{
					brakeTouchPic.SetActiveRecursively(true);
					brakePic.SetActiveRecursively(false);
					playerCar.vState = VERTICALSTATE.BARKING;
				}
				else if( bt_accelate.inBtn )
				{
					accPic.SetActiveRecursively(false);
					accTouchPic.SetActiveRecursively(true);
					playerCar.vState = VERTICALSTATE.ACCELERATE;
				}
				else
				{
					brakePic.SetActiveRecursively(true);
					brakeTouchPic.SetActiveRecursively(false);
					accPic.SetActiveRecursively(true);
					accTouchPic.SetActiveRecursively(false);
					playerCar.vState = VERTICALSTATE.NORMAL;
				}
				// These resets ensure a released pedal shows its idle picture even when the other
				// pedal's branch ran above.
				if( !bt_barking.inBtn )
				{
					brakePic.SetActiveRecursively(true);
					brakeTouchPic.SetActiveRecursively(false);
				}
				if( !bt_accelate.inBtn )
				{
					accPic.SetActiveRecursively(true);
					accTouchPic.SetActiveRecursively(false);
				}
				
				//Left&&Right;
				if(GlobalInf.isTVMode)
				{
					// A dead zone of 0.3 on the horizontal axis; inside it both steering flags
					// clear and the car goes forward.
					if( Input.GetAxis("Horizontal")<-0.3f)
					{
						bt_left.inBtn = true;
					}
					else if(Input.GetAxis("Horizontal")>0.3f)
					{
						bt_right.inBtn = true;
					}
					else
					{
						bt_left.inBtn = false;
						bt_right.inBtn = false;
					}
				}	
				if(bt_left.inBtn==true)
				{
					// Pressed and released arrow pictures are swapped only on touch screens using
					// control style 1, the style where SetControlStyle shows them.
					if(!GlobalInf.isTVMode&&GlobalInf.controlStyle==1)
					{
						leftPic.SetActiveRecursively(false);
						leftTouchPic.SetActiveRecursively(true);
						rightPic.SetActiveRecursively(true);
						rightTouchPic.SetActiveRecursively(false);
					}
					playerCar.hState = HORIZONTALSTATE.LEFT;
				}
				else if(bt_right.inBtn == true)
				{
					if(!GlobalInf.isTVMode&&GlobalInf.controlStyle==1)
					{
						leftPic.SetActiveRecursively(true);
						leftTouchPic.SetActiveRecursively(false);
						rightPic.SetActiveRecursively(false);
						rightTouchPic.SetActiveRecursively(true);
					}
					playerCar.hState = HORIZONTALSTATE.RIGHT;
				}
				else
				{
					playerCar.hState = HORIZONTALSTATE.FORWARD;
					if(!GlobalInf.isTVMode&&GlobalInf.controlStyle==1)
					{
						leftPic.SetActiveRecursively(true);
						leftTouchPic.SetActiveRecursively(false);
						rightPic.SetActiveRecursively(true);
						rightTouchPic.SetActiveRecursively(false);
					}

				}
			}
		}	
		else
		{
			// Throws away pause and view clicks made while an overlay is up, so they don't fire
			// after it closes.
			bt_Pause.isClick = false;
			changeView.isClick = false;
		}
			
		//PauseSenceAnimation	
		if( animiPlayFlag ==true)
		{
			// Once real time passes the clip length the flag drops, but this frame still writes
			// the time so the clip's last pose is applied.
			if( Time.realtimeSinceStartup -stTime >= pauseSence.animation[animiName].length )
			{
				animiPlayFlag = false;
			}
			pauseSence.animation[animiName].time = Time.realtimeSinceStartup -stTime;
			pauseSence.animation[animiName].weight=1;
			pauseSence.animation[animiName].enabled =true;
		}
		
		//resume
		if ( bt_Resume.isClick) {
			Debug.Log("+++ *******************3*******************");
			pause = false;
			// Adunion4Unity.option is set to true on resume, the flag the paused-ad check in this
			// Update tests.
			Adunion4Unity.option = true;
			bt_Resume.isClick = false;
			pauseSence.animation.Play("pauseExit");	
			PlayAnimi("pauseExit",Time.realtimeSinceStartup);
			pauseFlag = true;
			exitPauseFlag = false;
			if(!GlobalInf.isTVMode)
			{
				Platform.hideFeatureView();
				Adunion4Unity.Instance.CloseBanner();
			}
            AudioController.resumeSounds();
			if( GlobalInf.isTVMode )
			{
				joyStick.SetJoyStickBtn(null);
				joyStick.preBtn = null;
			}
		}
		// pauseFlag is only set by resume, so this teardown runs the first frame after the exit
		// clip ends.
		if ( pauseFlag == true &&  animiPlayFlag == false) {
			pauseSence.SetActiveRecursively (false);
			pauseFlag = false;
			blackPix.SetActiveRecursively (false);
			blackFlag = false;
			Time.timeScale = 1;
		}
		// timeScale is restored before scene 0 is loaded, and the lines after LoadLevel still run
		// in this call.
		if ( bt_Main.isClick) {
			Debug.Log("+++ *******************4*******************");
			pause = false;
			bt_Main.isClick = false;
			repaireOnceFlag = true;
			blackFlag = false;

			GlobalInf.isReturnBack = true;
			Time.timeScale=1;
			GlobalInf.loadFlag=true;
			GlobalInf.nextSence=1;
			Application.LoadLevel(0);
			if(!GlobalInf.isTVMode)
			{
				Platform.hideFeatureView();
				Adunion4Unity.Instance.CloseBanner();				
			}
			exitPauseFlag = false;
		}
		
		// The first raised flag waits 0.8 s and then offers a repair via DelayRepaire; a flag
		// raised while repaireOnceFlag is false opens the end screen at once.
		if( GlobalInf.repaireFlag && repaireOnceFlag ) {
			GlobalInf.repaireFlag = false;
			Invoke("DelayRepaire",0.8f);
		}
		else if( GlobalInf.repaireFlag && !repaireOnceFlag)
		{
			GlobalInf.repaireFlag = false;

            repaireOnceFlag = true;
			blackPix.SetActiveRecursively(true);
			blackFlag = true;

            // The end screen is a new instance loaded from Resources each time and given this
            // controller, gameUI and blackPix_hart before Reset is called.
            GameObject endUI = Instantiate( Resources.Load(endUIResource)) as GameObject;
			endUICtl = endUI.GetComponent<EndUIController>();
			endUICtl.blackPix_hart = blackPix_hart;
			endUICtl.gameUI = gameUI;
			endUICtl.btController = this;
			endUICtl.Reset();
		
			endUICtl.gameObject.SetActiveRecursively(true);

			endUICtl.hartUI.ShowHart();
			if (GlobalDefine.smallPhone)
			{
				endUICtl.moneyUI.gameObject.SetActiveRecursively(false);
			}			
			
			endUICtl.newRecord.SetActiveRecursively(false);
			endUICtl.looseHart.SetActiveRecursively(false);

			if(GlobalInf.isTVMode)
			{
				endUICtl.joySitck = joyStick;
				joyStick.SetJoyStickBtn(endUICtl.bt_Restart);
			}
		}
		
		// In state START, once the reStartEnter animation ends, the countdown starts at clip time 2
		// with countnum 2. Ticks sound again as the clip passes 3 and 4 seconds, so there are
		// three beeps in total. It leaves the numbers showing and enters COUNT.
		if ( repaireState == REPAIRESTATE.START&&repaireSence.animation.isPlaying ==false )
		{
			repaireAnimiFlag = false;
			nums.SetActiveRecursively(true);
			nums.animation.Play("countNum");
			nums.animation["countNum"].time = 2;			
			AudioController.playSound(AudioName.effect_BtnChooseLevel);
			countnum = 2;
			moneyNum.SetActiveRecursively(true);
			repaireState =REPAIRESTATE.COUNT;
		}
		// The else-if lets at most one beep play per frame; for example, a clip time of 3.1 with
		// countnum 2 drops it to 1, and a later time of 4.05 drops it to 0.
		if (repaireState == REPAIRESTATE.COUNT )
		{
			if( nums.animation["countNum"].time>4 && countnum == 1)
			{
				countnum--;
				AudioController.playSound(AudioName.effect_BtnChooseLevel);
			}
			else if(nums.animation["countNum"].time>3 && countnum == 2)
			{
				countnum--;
				AudioController.playSound(AudioName.effect_BtnChooseLevel);
			}
		}			
		// The countdown ends when the clip stops, either by running out or because the close
		// button disabled it.
		if( repaireState == REPAIRESTATE.COUNT && nums.animation.isPlaying ==false )
		{
			repaireState = REPAIRESTATE.EXIT;
			AudioController.stopSound(AudioName.effect_CountNum);
			repaireSence.animation.Play("reStartExit");
			moneyNum.SetActiveRecursively(false);
		}
		// After the exit clip the end screen is built with the same setup as the direct path
		// above, and sounds paused by pause are resumed.
		if ( repaireState == REPAIRESTATE.EXIT && repaireSence.animation.isPlaying ==false)
		{
			repaireState = REPAIRESTATE.NONE;
			repaireSence.SetActiveRecursively(false);
			AudioController.resumeSounds();
			GameObject endUI = Instantiate( Resources.Load(endUIResource)) as GameObject;
			endUICtl = endUI.GetComponent<EndUIController>();
			endUICtl.gameUI = gameUI;
			endUICtl.blackPix_hart = blackPix_hart;
			endUICtl.btController = this;
			endUICtl.Reset();
			
			endUICtl.gameObject.SetActiveRecursively(true);
			endUICtl.newRecord.SetActiveRecursively(false);
			endUICtl.looseHart.SetActiveRecursively(false);
			endUICtl.hartUI.ShowHart();
			if( GlobalInf.isTVMode)
			{
				endUICtl.joySitck = joyStick;
				joyStick.SetJoyStickBtn(endUICtl.bt_Restart);
			}

			if (GlobalDefine.smallPhone)
			{
				endUICtl.moneyUI.gameObject.SetActiveRecursively(false);
			}
		}

		// Continue costs 300 money: with 300 or more the car is reset in place, the overlay is
		// cleared and the balance is saved; with less, the countdown time is saved and the pay
		// screen opens.
		if( bt_Continue.isClick)
		{
			bt_Continue.isClick = false;
			
			Platform.flurryEvent_onContinue();
			
			// Example: money 300 gives 0 >= 0, so continue is allowed and the balance becomes 0.
			if(GlobalInf.money-300>=0)
			{
				blackPix.SetActiveRecursively(false);
				blackFlag = false;
				repaireSence.SetActiveRecursively(false);
				playerCar.ResetCarNow();
				repaireState = REPAIRESTATE.NONE;
				GlobalInf.money-=300;
				PlayerPrefs.SetInt("money",GlobalInf.money);
				PlayerPrefs.Save();
				AudioController.playSound(AudioName.effect_ConsumeMoney);
				if( GlobalInf.isTVMode)
				{
					joyStick.SetJoyStickBtn(null);
				}
			}
			else
			{
				repaireAnimiTime = nums.animation["countNum"].time;
				// The state is set to NONE so the COUNT and EXIT steps above no longer run while
				// the pay screen is open.
				repaireState=REPAIRESTATE.NONE;
				GameObject payCO = Instantiate( Resources.Load(paySenceSource)) as GameObject;
				payCtl = payCO.GetComponent<PaySenceController>();
				payCtl.gameObject.SetActiveRecursively(true);
				payCtl.btCtl = this;
				payCtl.inGame = true;
				payCtl.continueFlag = true;
				payCtl.hartFlag =false;
				if( GlobalInf.isTVMode)
				{
					// The focused button is pushed onto preBtnStack before focus moves to the
					// first pay button.
					joyStick.preBtnStack.Push(joyStick.curBtn);
					joyStick.SetJoyStickBtn(payCtl.bt_Moneys[0]);
				}
				repaireSence.SetActiveRecursively(false);
			}
		}
		// Closing the repair offer declines the continue: the countdown ends and its time-out
		// path above takes the repair screen away to the end screen.
		if( bt_ContinueClose.isClick)
		{
			bt_ContinueClose.isClick = false;
			// Outside COUNT the close click is cleared and nothing else happens.
			if( repaireState == REPAIRESTATE.COUNT)
			{
				nums.animation["countNum"].enabled = false;
			}
		}
		
		if(!GlobalInf.isTVMode)
		{
			// Options plays its own exit clip; the options screen is created once the pause
			// screen's animation no longer reports playing.
			if( bt_Option.isClick)
			{
				bt_Option.isClick = false;
				pauseSence.animation.Play("pauseExitOpt");
				PlayAnimi("pauseExitOpt",Time.realtimeSinceStartup);
				optionFlag=true;
				optFLag = true;
				Platform.hideFeatureView();
				Adunion4Unity.Instance.CloseBanner();
			
			}
			if( optionFlag ==true &&  pauseSence.animation.isPlaying == false)
			{
				optionFlag = false;
				
				pauseSence.SetActiveRecursively(false);
				
				// The options screen is a new instance from Resources with this controller passed
				// in as btControl.
				GameObject opt = Instantiate(Resources.Load(optSource)) as GameObject;
				optCtl = opt.GetComponent<OptionController>();
				optCtl.btControl = this;
				optCtl.gameObject.SetActiveRecursively(true);
				optCtl.Reset();
			}	
		}

		// Home only sets the click flag; the pause branch earlier in Update acts on it next frame
		// if no overlay is up.
		if(GlobalInf.isTVMode&& Input.GetKeyDown(KeyCode.Home))
		{
			bt_Pause.isClick=true;
		}
	}
	
	/// <summary>
	/// Runs 0.8 s after a first repair request: shows the overlay and repair scene with the numbers
	/// hidden and plays reStartEnter; Update's START step takes over when that clip ends.
	/// </summary>
	public void DelayRepaire()
	{
		blackPix.SetActiveRecursively (true);
		repaireOnceFlag = false;
		blackFlag =true;
		repaireState = REPAIRESTATE.START;
		GlobalInf.repaireFlag=false;
		repaireSence.SetActiveRecursively(true);
		nums.SetActiveRecursively(false);
		moneyNum.SetActiveRecursively(false);
		repaireSence.animation.Play("reStartEnter");
		if( GlobalInf.isTVMode)
		{
			joyStick.SetJoyStickBtn(bt_Continue);
		}
	}


	/// <summary>
	/// Only raises the pause click; the next Update pauses if blackFlag is false and pausing is not
	/// disabled.
	/// </summary>
	public void PauseGameByEclipse()
	{
		bt_Pause.isClick = true;
	}

	/// <summary>
	/// 0 selects the near view; any other value selects the far view. Unlike the toggle in Update,
	/// it does not write viewStyle to PlayerPrefs.
	/// </summary>
	public void SetView(int v)
	{
		if( v==0)
		{
			viewFlag = true;
			camFCar.height = 6;
			camFRoad.height = 6;
			fog.animation.Play("fogAppear");
			mvPlaceAI.DISTANCE = 105;
			Platform.flurryEvent_onSightStyle(0);
		}
		else
		{
			viewFlag = false;
			camFCar.height = 10;
			camFRoad.height = 10;
			fog.animation.Play("fogDispear");
			mvPlaceAI.DISTANCE = 55;
			Platform.flurryEvent_onSightStyle(1);
		}
	}
	/// <summary>
	/// Style 0 hides the steering buttons and arrows and gives the accelerate and brake textures a
	/// wide 350x200 area each; any other style shows the steering buttons and narrows them to 160
	/// and 200 pixels wide, all times GlobalDefine.screenScale.
	/// </summary>
	public void SetControlStyle()
	{
		if( GlobalInf.controlStyle== 0)
		{
			bt_left.gameObject.SetActiveRecursively(false);
			bt_right.gameObject.SetActiveRecursively(false);

			leftArrow.SetActiveRecursively(false);
			rightArrow.SetActiveRecursively(false);
			brakPic.transform.position = new Vector3(0.08f,0.1f,-1);
			bt_accelate.transform.position = new Vector3(0.57f,0f,0);
			bt_barking.transform.position = new Vector3(0f,0f,-1);

			bt_accelate.gameObject.guiTexture.pixelInset = new Rect(0,0,350*GlobalDefine.screenScale.x,200*GlobalDefine.screenScale.y);
			bt_barking.gameObject.guiTexture.pixelInset = new Rect(0,0,350*GlobalDefine.screenScale.x,200*GlobalDefine.screenScale.y);
			
			brakePic.SetActiveRecursively(true);
			brakeTouchPic.SetActiveRecursively(false);
			accPic.SetActiveRecursively(true);
			accTouchPic.SetActiveRecursively(false);

		}
		else
		{
			if( !GlobalInf.isTVMode)
			{
				brakPic.transform.position = new Vector3(0.68f,0.1f,-1);
			}
			else
			{
				brakPic.transform.position = new Vector3(0.08f,0.1f,-1);
			}
			bt_accelate.gameObject.guiTexture.pixelInset = new Rect(0,0,160*GlobalDefine.screenScale.x,200*GlobalDefine.screenScale.y);
			bt_barking.gameObject.guiTexture.pixelInset = new Rect(0,0,200*GlobalDefine.screenScale.x,200*GlobalDefine.screenScale.y);
			
			bt_accelate.transform.position = new Vector3(0.825f ,0f,-1);
			bt_barking.transform.position = new Vector3(0.57f,0f,-1);

			bt_left.gameObject.SetActiveRecursively(true);
			bt_right.gameObject.SetActiveRecursively(true);
			if(!GlobalInf.isTVMode)
			{
				leftArrow.SetActiveRecursively(true);
				rightArrow.SetActiveRecursively(true);
			}
			else
			{
				leftArrow.SetActiveRecursively(false);
				rightArrow.SetActiveRecursively(false);
			}

			brakePic.SetActiveRecursively(true);
			brakeTouchPic.SetActiveRecursively(false);
			accPic.SetActiveRecursively(true);
			accTouchPic.SetActiveRecursively(false);
			if(!GlobalInf.isTVMode)
			{
				leftPic.SetActiveRecursively(true);
				rightPic.SetActiveRecursively(true);
			}
			else
			{
				leftPic.SetActiveRecursively(false);
				rightPic.SetActiveRecursively(false);
			}
			leftTouchPic.SetActiveRecursively(false);
			rightTouchPic.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Moves the progress line and marker by the fraction of the current level covered; it freezes
	/// above 0.99 until ChangeLevel clears stopMoveLittleCar.
	/// </summary>
	public void MoveLittleCar()
	{
		if(!stopMoveLittleCar)
		{
			float littleCarMovePro;
			if(LevelController.levelN==0)
			{
				// Level 0 measures from zero and is not clamped.
				littleCarMovePro = LevelController.sumDistance/LevelController.levelDistance[LevelController.levelN];
			}
			else if(LevelController.levelN<7)
			{
				// Levels 1 to 6 use the span between the previous and current boundaries; with
				// boundaries 1000 and 3000 and a distance of 2000 the fraction is 0.5.
				littleCarMovePro = Mathf.Clamp01((LevelController.sumDistance-LevelController.levelDistance[LevelController.levelN-1])/(LevelController.levelDistance[LevelController.levelN]-LevelController.levelDistance[LevelController.levelN-1]));
			}
			else
			{
				// From level 7 progress restarts every 5000 units: a distance of 12500 gives 2.5 -
				// 2 = 0.5.
				littleCarMovePro = Mathf.Clamp01(LevelController.sumDistance/5000.0f -(int)LevelController.sumDistance/5000);
			}
			if(littleCarMovePro>0.99f)
			{
				stopMoveLittleCar = true;
			}
			
			if(littleCarMovePro >0.98f && !blueFlag)
			{
				blueFlag = true;
				
				playerCar.upRoad.SetBluePix();
			}
			// Line width is 4 + 126 × fraction pixels before scaling, and the marker x is 0.01 +
			// 0.14 × fraction; at 0.5 these are 67 and 0.08.
			blueLine.pixelInset = new Rect(0,0,(4+126*littleCarMovePro)*GlobalDefine.screenScale.x,3*GlobalDefine.screenScale.y);	
			littleCar.transform.localPosition = new Vector3(0.01f+0.14f*littleCarMovePro,0.82f,-1);
		}
	}

	/// <summary>
	/// Shows the level number and adds a 100-per-level bonus to the score; for example levelN 2
	/// shows 3 and adds 300.
	/// </summary>
	public void ChangeLevel()
	{
		if(LevelController.levelN<7)
		{
			level.text = ""+(LevelController.levelN+1);
			passLvVal.text = ""+((LevelController.levelN+1)*100);
			LevelController.score+=(LevelController.levelN+1)*100;
			passLvAnimi.animation.Play("overTakeWordAnimi");
			changeStageNum.guiText.text = level.text;
			changeStageNum.transform.parent.gameObject.SetActiveRecursively(true);
			Invoke("DelayDisAppearStageNum",0.5f);
		}
		else
		{
			// Past level 7 the number is 3 plus the 5000-unit blocks covered: a distance of 40000
			// shows 11 and adds 1100.
			level.text = ""+(3+(int)LevelController.sumDistance/5000);
			passLvVal.text = ""+((3+(int)LevelController.sumDistance/5000)*100);
			LevelController.score+=(3+(int)LevelController.sumDistance/5000)*100;
			passLvAnimi.animation.Play("overTakeWordAnimi");
			changeStageNum.guiText.text = level.text;
			changeStageNum.transform.parent.gameObject.SetActiveRecursively(true);
			Invoke("DelayDisAppearStageNum",0.5f);
		}
		// Lets MoveLittleCar move the marker again after it froze at the end of the last level.
		stopMoveLittleCar = false;
	}
	public void DelayDisAppearStageNum()
	{
		changeStageNum.transform.parent.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Records the real start time and clip name; the block in Update drives the clip from them
	/// until its length has passed.
	/// </summary>
	public void PlayAnimi(string name,float sT)
	{
		stTime = sT;
		animiPlayFlag = true;
		animiName = name;
	}

	void OnApplicationFocus(bool focus)
	{
		// Losing focus raises the pause click, which is acted on the next Update unless an overlay
		// is up or pausing is disabled.
		if( !focus)
		{
			bt_Pause.isClick=true;
		}
	}
}
