using UnityEngine;

/// <summary>
/// Shows the player's money.
/// </summary>
public class MoneyUIController : MonoBehaviour
{
	public GUIText moneyVal;

	public void SetMoney()
	{
		moneyVal.text = ""+GlobalInf.money;
	}
}
