/*
 * Closes the credits panel when Escape is pressed, or also joystick button 1 in TV mode, by
 * raising bt_close.isClick so key and click share one path. Closing clears optCtl.creditsFlag,
 * resets the option screen's buttons to Normal and destroys this panel.
 */
using UnityEngine;

public class CreditsController : MonoBehaviour {
	public MyButton bt_close;
	public OptionController optCtl;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!GlobalInf.isTVMode)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				bt_close.isClick = true;
			}
		}
		else
		{
			if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.JoystickButton1))
			{
				bt_close.isClick = true;
			}
		}
			
		if(bt_close.isClick)
		{
			bt_close.isClick = false;
			optCtl.creditsFlag = false;
			// Each option button is put back to Normal so none stays highlighted or disabled after
			// the panel is gone.
			optCtl.bt_chooseStyle0.state = ButtonState.Normal;
			optCtl.bt_chooseStyle1.state = ButtonState.Normal;
			optCtl.bt_credits.state = ButtonState.Normal;
			optCtl.bt_music.state = ButtonState.Normal;
			optCtl.bt_musicLine.state = ButtonState.Normal;
			optCtl.bt_return.state = ButtonState.Normal;
			optCtl.bt_sound.state = ButtonState.Normal;
			optCtl.bt_soundLine.state = ButtonState.Normal;
			Destroy(gameObject);
			Resources.UnloadUnusedAssets();
		}
	}
}
