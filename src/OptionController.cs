using UnityEngine;

/// <summary>
/// Options screen opened from the pause menu: control style 0 or 1, the credits, and return to the
/// race through the pause menu's resume.
/// </summary>
public class OptionController : MonoBehaviour
{
	public ButtonController btControl;
	public bool creditsFlag;
	public MyButton bt_chooseStyle0;
	public MyButton bt_chooseStyle1;
	public MyButton bt_credits;
	public MyButton bt_music;
	public MyButton bt_musicLine;
	public MyButton bt_return;
	public MyButton bt_sound;
	public MyButton bt_soundLine;
	public string creditsSource;

	/// <summary>
	/// The screen as it opens: no credits, every button enabled.
	/// </summary>
	public void Reset()
	{
		creditsFlag = false;
		SetButtons(ButtonState.Normal);
	}

	void Update ()
	{
		// While the credits are open, back is theirs.
		if(Input.GetKeyDown(KeyCode.Escape) && !creditsFlag)
		{
			bt_return.isClick = true;
		}
		if(bt_chooseStyle0.isClick)
		{
			bt_chooseStyle0.isClick = false;
			SetStyle(0);
		}
		if(bt_chooseStyle1.isClick)
		{
			bt_chooseStyle1.isClick = false;
			SetStyle(1);
		}
		if(bt_credits.isClick)
		{
			bt_credits.isClick = false;
			creditsFlag = true;
			SetButtons(ButtonState.Disable);
			GameObject credits = Instantiate(Resources.Load(creditsSource)) as GameObject;
			credits.GetComponent<CreditsController>().optCtl = this;
		}
		if(bt_return.isClick)
		{
			bt_return.isClick = false;
			btControl.optFLag = false;
			btControl.bt_Resume.isClick = true;
			Destroy(gameObject);
		}
	}

	void SetStyle(int style)
	{
		GlobalInf.controlStyle = style;
		PlayerPrefs.SetInt("controlStyle",style);
		PlayerPrefs.Save();
		btControl.SetControlStyle();
	}

	void SetButtons(ButtonState state)
	{
		bt_chooseStyle0.state = state;
		bt_chooseStyle1.state = state;
		bt_credits.state = state;
		bt_music.state = state;
		bt_musicLine.state = state;
		bt_return.state = state;
		bt_sound.state = state;
		bt_soundLine.state = state;
	}
}
