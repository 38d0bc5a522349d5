using UnityEngine;

/// <summary>
/// The tutorial on TV: CouseController's steps, each answered with the gamepad's select.
/// </summary>
public class TVCouseController : CouseController
{
	new void Update ()
	{
		if(Input.GetKeyUp(KeyCode.JoystickButton0))
		{
			if(couseState == 1)
			{
				bt_check.isClick = true;
			}
			else if(couseState == 4)
			{
				bt_checkRight.isClick = true;
			}
			else if(couseState == 7)
			{
				bt_checkLeft.isClick = true;
			}
			else if(couseState == 10)
			{
				bt_crashOk.isClick = true;
			}
			else if(couseState == 11)
			{
				bt_truckOk.isClick = true;
			}
		}
		base.Update();
	}
}
