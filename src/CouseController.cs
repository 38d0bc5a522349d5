/*
 * Runs a step-by-step tutorial as a state machine on couseState, advanced by Update each frame.
 * Setting couseState to 0 starts it: time is frozen, the middle panel is shown, and the code waits
 * for bt_check. Each confirmation restores time, hides every panel through CloseCourse, and uses
 * Invoke with stateNum to jump one second later to the next step: right, then left, then crash,
 * then truck. While the right or left step waits, the matching dark overlay blinks on real time.
 * The final confirmation destroys this object and stores FirstOpenGame in PlayerPrefs.
 */
using UnityEngine;

public class CouseController : MonoBehaviour {
	public GameObject leftObj;

	public GameObject rightObj;

	public GameObject middleObj;

	public GameObject truckObj;

	public GameObject crashObj;

	public GUITexture leftBlack;

	public GUITexture rightBlack;

	public float startTime;

	public GameObject wordMid;

	public GameObject wordLeft;

	public GameObject wordRight;

	public GameObject midPic;

	public GameObject brake;

	public GameObject acc;

	public ButtonController btCtl;

	/// <summary>
	/// Target state that ChangeStateNum copies into couseState; it must be set before each Invoke
	/// call.
	/// </summary>
	public int stateNum;

	public MyButton bt_check;

	public MyButton bt_checkRight;

	public MyButton bt_checkLeft;

	public MyButton bt_crashOk;

	public MyButton bt_truckOk;

	public bool flashLeft;

	public bool flashRight;

	/// <summary>
	/// At -1 Update does nothing until other code sets 0; 2, 5 and 8 are idle gaps until the
	/// delayed ChangeStateNum fires, and 12 is final.
	/// </summary>
	public int couseState = -1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	protected void Update () {
		if(couseState == 0)
		{
			couseState = 1;
			// Paused with timeScale 0; blackFlag on the ButtonController is raised here and
			// cleared again by CloseCourse.
			Time.timeScale = 0;
			btCtl.blackFlag = true;
			StartMid();
		}
		if(couseState == 1)
		{
			if(bt_check.isClick)
			{
				bt_check.isClick = false;
				couseState = 2;
				// timeScale must be back to 1 before Invoke, since Invoke counts scaled time and
				// would never fire while paused.
				Time.timeScale = 1;
				CloseCourse();
				stateNum = 3;
				
				Invoke("ChangeStateNum",1);
			}
		}
		if(couseState == 3)
		{
			Time.timeScale = 0;
			btCtl.blackFlag = true;
			StartRight();
			couseState = 4;
			// Real time is used because scaled time stands still at timeScale 0, so the blink
			// timer below compares realtimeSinceStartup.
			startTime = Time.realtimeSinceStartup;
		}
		if(couseState == 4)
		{
			if(bt_checkRight.isClick)
			{
				bt_checkRight.isClick = false;
				couseState = 5;
				Time.timeScale = 1;
				CloseCourse();
				stateNum = 6;
				Invoke("ChangeStateNum",1);
			}
			else if(Time.realtimeSinceStartup - startTime > 0.3f)
			{
				// Every 0.3 real seconds the overlay alpha flips between 0.156 and 0.31, giving
				// one full blink every 0.6 seconds.
				flashLeft = !flashLeft;
				startTime = Time.realtimeSinceStartup;
				if(flashLeft)
				{
					rightBlack.color = new Color(rightBlack.color.r,rightBlack.color.g,rightBlack.color.b,0.156f);
				}
				else
				{
					rightBlack.color = new Color(rightBlack.color.r,rightBlack.color.g,rightBlack.color.b,0.31f);
				}
			}
		}
		if(couseState == 6)
		{
			Time.timeScale = 0;
			btCtl.blackFlag = true;
			StartLeft();
			couseState = 7;
			startTime = Time.realtimeSinceStartup;
		}
		if(couseState == 7)
		{
			if(bt_checkLeft.isClick)
			{
				bt_checkLeft.isClick = false;
				couseState = 8;
				
				Time.timeScale = 1;
				CloseCourse();
				stateNum = 9;
				
				Invoke("ChangeStateNum",1);
			}
			else if(Time.realtimeSinceStartup - startTime > 0.3f)
			{
				// The left step reuses the flashLeft toggle, so it starts in whatever phase the
				// right step left it.
				flashLeft = !flashLeft;
				startTime = Time.realtimeSinceStartup;
				if(flashLeft)
				{
					leftBlack.color = new Color(leftBlack.color.r,leftBlack.color.g,leftBlack.color.b,0.156f);
				}
				else
				{
					leftBlack.color = new Color(leftBlack.color.r,leftBlack.color.g,leftBlack.color.b,0.31f);
				}
			}
		}
		if(couseState == 9)
		{
			// The crash panel is shown with time frozen; unlike the earlier steps, blackFlag is
			// not raised here.
			crashObj.SetActiveRecursively(true);
			Time.timeScale = 0;
			couseState = 10;
		}
		if(couseState == 10)
		{	
			if(bt_crashOk.isClick)
			{
				bt_crashOk.isClick = false;
				crashObj.SetActiveRecursively(false);
				truckObj.SetActiveRecursively(true);
				couseState = 11;
			}
		}
		if(couseState == 11)
		{	
			if(bt_truckOk.isClick)
			{
				bt_truckOk.isClick = false;
				truckObj.SetActiveRecursively(false);
				couseState = 12;
				// Destroy takes effect at the end of the frame, so the remaining lines of this
				// block still run.
				Destroy(gameObject);
				Resources.UnloadUnusedAssets();		
				btCtl.courseFlag = false;
				PlayerPrefs.SetInt("FirstOpenGame",1);
				btCtl.disablePause = false;
				Time.timeScale = 1;

				GlobalInf.popSale = true;
			}
		}
	}
	public void StartLeft()
	{	
		leftObj.SetActiveRecursively(true);
		rightObj.SetActiveRecursively(false);
		middleObj.SetActiveRecursively(false);
		truckObj.SetActiveRecursively(false);
		crashObj.SetActiveRecursively(false);
	}
	public void StartRight()
	{
		rightObj.SetActiveRecursively(true);
		leftObj.SetActiveRecursively(false);
		middleObj.SetActiveRecursively(false);
		truckObj.SetActiveRecursively(false);
		crashObj.SetActiveRecursively(false);
	}
	public void StartMid()
	{
		leftObj.SetActiveRecursively(false);
		rightObj.SetActiveRecursively(false);
		middleObj.SetActiveRecursively(true);
		truckObj.SetActiveRecursively(false);
		crashObj.SetActiveRecursively(false);
	}
	/// <summary>
	/// Hides all five panels and clears btCtl.blackFlag, undoing what the Start methods and the
	/// setup states turned on.
	/// </summary>
	public void CloseCourse()
	{
		leftObj.SetActiveRecursively(false);
		middleObj.SetActiveRecursively(false);
		rightObj.SetActiveRecursively(false);
		truckObj.SetActiveRecursively(false);
		crashObj.SetActiveRecursively(false);
		btCtl.blackFlag = false;
	}
	/// <summary>
	/// Called only through Invoke by its string name, so renaming it breaks the delayed state
	/// changes.
	/// </summary>
	public void ChangeStateNum()
	{
		couseState = stateNum;
	}
}
