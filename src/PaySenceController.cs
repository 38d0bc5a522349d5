using UnityEngine;

/// <summary>
/// The coin shop, opened for a continue (continueFlag) or from the results screen (hartFlag). Its
/// back key closes it and gives the screen under it its buttons back.
/// </summary>
public class PaySenceController : MonoBehaviour
{
	public ButtonController btCtl;
	public EndUIController endCtl;
	public bool inGame;
	public bool continueFlag;
	public bool hartFlag;
	public MyButton[] bt_Moneys;

	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape) || (GlobalInf.isTVMode && Input.GetKeyDown(KeyCode.JoystickButton1)))
		{
			if(continueFlag)
			{
				// The count-down goes on from where the continue left it.
				btCtl.repaireSence.SetActiveRecursively(true);
				btCtl.nums.animation.Play("countNum");
				btCtl.nums.animation["countNum"].time = btCtl.repaireAnimiTime;
				btCtl.repaireState = REPAIRESTATE.COUNT;
				if(GlobalInf.isTVMode)
				{
					btCtl.joyStick.SetJoyStickBtn(btCtl.joyStick.preBtnStack.Pop());
				}
			}
			else if(hartFlag)
			{
				endCtl.blackPix_hart.SetActiveRecursively(false);
				endCtl.ReAbleBtn();
				endCtl.blackFlag = false;
			}
			Destroy(gameObject);
		}
	}
}
