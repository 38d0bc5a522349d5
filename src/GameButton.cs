/*
 * Each frame, inBtn is set true while any current touch lies inside this object's on-screen
 * GUITexture rectangle, and false otherwise, for other code to poll.
 */
using UnityEngine;

public class GameButton : MonoBehaviour {
	public bool inBtn;
	public bool needInit;

	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount == 0)
		{
			inBtn = false;
			return;
		}
		for(int i = 0; i < Input.touchCount;i ++)
		{
			if(TouchInTheBtn(Input.GetTouch(i).position))
			{
				inBtn = true;
				return;
			}
			else
			inBtn = false;
		}
	}
	/// <summary>
	/// The pixelInset size is kept, but its position is replaced by the transform's viewport
	/// position converted to screen pixels.
	/// </summary>
	public bool TouchInTheBtn(Vector2 t)
	{
		Rect r = guiTexture.pixelInset;
		
		r.x = transform.position.x *Screen.width;
		r.y = transform.position.y * Screen.height;
		if((r.Contains(t)))
		{
			return true;
		}
		return false;
	}
}
