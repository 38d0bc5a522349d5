using UnityEngine;

/// <summary>
/// The level-up screen over the results screen; Continue hands back to it (COUNTDONE).
/// </summary>
public class LevelUpUIController : MonoBehaviour
{
	public JoyStickCtlMenu joyStick;
	public MyButton bt_Continue;
	public GUIText levelUpMoney;
	public GUIText levelUpStage;
	public GUIText levelUpLevelNum;
	public GameObject lockPic;
	public GameObject wordStage;
	public EndUIController endUI;

	void Update ()
	{
		if(bt_Continue.isClick)
		{
			bt_Continue.isClick = false;
			endUI.lvUpState = LEVELUPSTATE.COUNTDONE;
			if(GlobalInf.isTVMode)
			{
				joyStick.preBtn = joyStick.curBtn;
				joyStick.SetJoyStickBtn(joyStick.preBtnStack.Pop());
			}
			Destroy(gameObject);
		}
	}
}
