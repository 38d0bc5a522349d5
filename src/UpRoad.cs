using UnityEngine;

/// <summary>
/// The road under the player's car; its blue marker shows that the stage is about to end.
/// </summary>
public class UpRoad : MonoBehaviour
{
	public GameObject bluePix;

	public void SetBluePix()
	{
		bluePix.SetActiveRecursively(true);
	}
}
