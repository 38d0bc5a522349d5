using UnityEngine;

/// <summary>
/// A garage car's wheels.
/// </summary>
public class WheelRotate : MonoBehaviour
{
}
