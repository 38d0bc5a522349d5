/*
 * Shows the result of a rewarded video over the car screen. ResetUI picks the success or fail
 * panel, saves the car screen's switchState, and swaps in VIDEOADS with a black overlay. Update
 * closes the panel after OK or five seconds and restores that state. On success it grants 100
 * money and saves it, then records whether another ad can show.
 */
using UnityEngine;

public class VideoCheckController : MonoBehaviour 
{
	public MyButton okBtn;
	public GameObject successRoot;
	public GameObject failRoot;
	public ChooseCarController chooseCarCtl;
	public bool isSuccess;
	public MENUSWITCHSTATE preState;
	float checkTime;
	
	public void ResetUI(bool isSuccess)
	{
		this.isSuccess = isSuccess;
		if(isSuccess)
		{
			successRoot.SetActiveRecursively(true);
			failRoot.SetActiveRecursively(false);
		}
		else
		{
			successRoot.SetActiveRecursively(false);
			failRoot.SetActiveRecursively(true);
		}
		preState = chooseCarCtl.switchState;
		chooseCarCtl.switchState = MENUSWITCHSTATE.VIDEOADS;
		chooseCarCtl.blackFlag = true;
		chooseCarCtl.blackPix.SetActiveRecursively(true);	
		checkTime = 0; 
	}
	
	void Start () 
	{ 
	  
	}
	 
	void Update () 
	{
	  checkTime += Time.deltaTime;
	  if(checkTime >= 5)
	  {
	    checkTime = 0;
		okBtn.isClick = true;  
	  }
	  if(okBtn.isClick)
	  {
		okBtn.isClick = false;   
		gameObject.SetActiveRecursively(false);
		chooseCarCtl.blackFlag = false;
		chooseCarCtl.exitBlackFlag = true;
		chooseCarCtl.blackPix.SetActiveRecursively(false);
		chooseCarCtl.switchState = preState;
		if(isSuccess)
		{
		   GlobalInf.money += 100;
		   chooseCarCtl.SaveMoney();
		}
		if(Platform.checkAdsCanShow())
			GlobalInf.isUnityAdsVideoComplete = true;
		else
		    GlobalInf.isUnityAdsVideoComplete = false;
	  }
	}
}
