using UnityEngine;

/// <summary>
/// The heart shop, opened from the results screen. Its back key closes it and gives the results
/// screen its buttons back.
/// </summary>
public class BuyHartController : MonoBehaviour
{
	public GameObject blackPix_hart;
	public EndUIController endUI;
	public bool inGame;
	public MyButton bt_Hart0;

	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape) || (GlobalInf.isTVMode && Input.GetKeyDown(KeyCode.JoystickButton1)))
		{
			blackPix_hart.SetActiveRecursively(false);
			endUI.ReAbleBtn();
			endUI.blackFlag = false;
			// Focus goes back where it was when a restart with no hearts opened the shop.
			if(GlobalInf.isTVMode && endUI.joySitck.preBtnStack.Count > 0)
			{
				endUI.joySitck.SetJoyStickBtn(endUI.joySitck.preBtnStack.Pop());
			}
			Destroy(gameObject);
		}
	}
}
