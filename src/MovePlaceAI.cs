using UnityEngine;

/// <summary>
/// Places the traffic; the view button sets how far ahead.
/// </summary>
public class MovePlaceAI : MonoBehaviour
{
	public float DISTANCE;
}
