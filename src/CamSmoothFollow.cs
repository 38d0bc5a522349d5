using UnityEngine;

/// <summary>
/// A race camera; the view button sets its height.
/// </summary>
public class CamSmoothFollow : MonoBehaviour
{
	public float height;
}
