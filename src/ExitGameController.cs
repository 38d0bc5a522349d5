/*
 * Runs the exit confirmation dialog. Reset lays out the panel for the current mode. Outside TV
 * mode it requests a full-screen ad, and when Platform reports a small full-screen view it hides
 * the bottom art, lowers Yes, No and More Games into a row and registers itself with Platform. In
 * TV mode it hides More Games. Update turns Escape, or joystick button 1 on TV, into a No click
 * and then handles the isClick flags: No closes, Yes quits and More Games opens the platform list.
 * CloseExitUI restores the main menu buttons and, on TV, the joystick focus.
 */
using UnityEngine;

public class ExitGameController : MonoBehaviour 
{
	
	public GameObject buttom;
	public GameObject word;
	
	public MyButton bt_Yes;
	public MyButton bt_No;
	public MyButton bt_MoreGame;
	
	public MainMenuControl mainCtl;
	
	void Start () 
	{ 
	  
	}
	
	public void Reset(){
	    if(!GlobalInf.isTVMode)
		{
		  Adunion4Unity.Instance.ShowFullScreenAd("13");
		  
		  if(Platform.willShowFullScreenSamll())
		  {
		    buttom.SetActiveRecursively(false);
			word.transform.localPosition = new Vector3(0.085f,0.6f,5);
			bt_Yes.transform.localPosition = new Vector3(-0.05f,-0.3f,6);
			bt_No.transform.localPosition = new Vector3(0.05f,-0.3f,6);
			bt_MoreGame.transform.localPosition = new Vector3(0f,-0.3f,6);
			Platform.exitGame = this;
		  }else{
		    buttom.SetActiveRecursively(true);
		    word.transform.localPosition = new Vector3(0.085f,0.3f,5);
		    bt_Yes.gameObject.transform.localPosition = new Vector3(0f,0f, 6); 
		    bt_No.gameObject.transform.localPosition = new Vector3(0,0f,6);
		    bt_MoreGame.gameObject.transform.localPosition = new Vector3(0,0f,6);
		  }
		}else{
		    buttom.SetActiveRecursively(true);
		    word.transform.localPosition = new Vector3(0.085f,0.3f,5);
			bt_Yes.transform.localPosition = new Vector3(0.05f,0,6);
			bt_No.transform.localPosition = new Vector3(-0.06f,0,6);
			bt_MoreGame.gameObject.SetActiveRecursively(false);
		}
	}
	
	void Update () 
	{
	   if(!GlobalInf.isTVMode)
		{
		  if(Input.GetKeyDown(KeyCode.Escape))
		  {
			bt_No.isClick = true;
		  	Debug.Log ("+++ !GlobalInf.isTVMode");
		  }
		}else{
	       if(Input.GetKeyDown(KeyCode.Escape)||Input.GetKeyDown(KeyCode.JoystickButton1))
	       {
			 bt_No.isClick = true;
		 	 Debug.Log ("+++ Escape+JoystickButton1");
		   } 
		}
	   // Clicks are flags polled here each frame; each is cleared before it acts, so one click
	   // runs once.
	   if(bt_No.isClick)
	   {
		 bt_No.isClick = false;
		 CloseExitUI();
	   }
	   if(bt_Yes.isClick)
	   {
		 bt_Yes.isClick = false;
		 Application.Quit();
	   }
		if(!GlobalInf.isTVMode)
		{
			if(bt_MoreGame.isClick)
			{
				bt_MoreGame.isClick = false;
				Platform.showMoreGames();
			}
		}
	}
	
	public void CloseExitUI()
	{
		mainCtl.mainBlackFLag = false;
	    mainCtl.optblack.SetActiveRecursively(false);		
		Platform.hideFullScreenSmall();
		
	    gameObject.SetActiveRecursively(false);
	    mainCtl.bt_Play.state = ButtonState.Normal; 
	    mainCtl.bt_rate.state = ButtonState.Normal;
		mainCtl.bt_Sale.state = ButtonState.Normal;
		if(!GlobalInf.isTVMode)
		{
			mainCtl.bt_Options.state = ButtonState.Normal;
			mainCtl.bt_MoreGames.state = ButtonState.Normal;
		}else{
		 	// preBtn is set to the dialog's focused button so SetJoyStickBtn dims it and lights
		 	// the button popped from preBtnStack; preBtn is then moved to that restored button.
		 	mainCtl.joyStick.preBtn = mainCtl.joyStick.curBtn;
		 	mainCtl.joyStick.SetJoyStickBtn(mainCtl.joyStick.preBtnStack.Pop()); 
		 	mainCtl.joyStick.preBtn = mainCtl.joyStick.curBtn; 
		} 
	} 
}
