using UnityEngine;

/// <summary>
/// The garage screen's state, as the video reward dialog holds and restores it.
/// </summary>
public class ChooseCarController : MonoBehaviour
{
	public MENUSWITCHSTATE switchState;
	public bool blackFlag;
	public bool exitBlackFlag;
	public GameObject blackPix;

	public void SaveMoney()
	{
		PlayerPrefs.SetInt("money",GlobalInf.money);
		PlayerPrefs.Save();
	}
}
