/*
 * Runs the main menu: in TV mode focus starts on Play, and the back key opens the exit dialog,
 * which disables the menu buttons and takes focus.
 */
using UnityEngine;

/// <summary>
/// The main menu: its buttons, and the back key that opens the exit dialog.
/// </summary>
public class MainMenuControl : MonoBehaviour
{
	public bool mainBlackFLag;
	public GameObject optblack;
	public MyButton bt_Play;
	public MyButton bt_rate;
	public MyButton bt_Sale;
	public MyButton bt_Options;
	public MyButton bt_MoreGames;
	public JoyStickCtlMenu joyStick;
	public ExitGameController exitGame;

	void Start ()
	{
		if(GlobalInf.isTVMode)
		{
			joyStick.SetJoyStickBtn(bt_Play);
		}
	}

	void Update ()
	{
		// While mainBlackFLag is set the dialog is up, so a further back press does not open it
		// again.
		if(!mainBlackFLag && (Input.GetKeyDown(KeyCode.Escape) || (GlobalInf.isTVMode && Input.GetKeyDown(KeyCode.JoystickButton1))))
		{
			OpenExitUI();
		}
	}

	/// <summary>
	/// The reverse of ExitGameController.CloseExitUI.
	/// </summary>
	public void OpenExitUI()
	{
		mainBlackFLag = true;
		optblack.SetActiveRecursively(true);
		exitGame.gameObject.SetActiveRecursively(true);
		exitGame.mainCtl = this;
		exitGame.Reset();
		bt_Play.state = ButtonState.Disable;
		bt_rate.state = ButtonState.Disable;
		bt_Sale.state = ButtonState.Disable;
		if(!GlobalInf.isTVMode)
		{
			bt_Options.state = ButtonState.Disable;
			bt_MoreGames.state = ButtonState.Disable;
		}
		else
		{
			// The focused button is pushed on preBtnStack before focus moves to No, so it can be
			// restored from there.
			joyStick.preBtnStack.Push(joyStick.curBtn);
			joyStick.preBtn = joyStick.curBtn;
			joyStick.SetJoyStickBtn(exitGame.bt_No);
		}
	}
}
