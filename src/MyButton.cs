using UnityEngine;

/// <summary>
/// Touch button polled through isClick: a touch that ends on it clicks it, unless it is disabled.
/// btnGroup holds its gamepad neighbours, btnTeature the textures tinted when it has the focus.
/// </summary>
public class MyButton : MonoBehaviour
{
	public bool isClick;
	public ButtonState state = ButtonState.Normal;
	public GUITexture[] btnTeature = new GUITexture[0];
	public ButtonGroup btnGroup = new ButtonGroup();
	public bool isTwoTouch;

	void Start () {
		init();
	}

	void Update () {
		if(state == ButtonState.Disable)
		{
			return;
		}
		if(Input.touchCount == 1)
		{
			touchBehaviour(Input.GetTouch(0));
		}
		else if(Input.touchCount == 2 && isTwoTouch)
		{
			touchBehaviour(Input.GetTouch(1));
		}
	}

	/// <summary>
	/// Clears a click left over from before; the state stays as the screen set it.
	/// </summary>
	public void init()
	{
		isClick = false;
	}

	public void touchBehaviour(Touch touch)
	{
		if(state == ButtonState.Disable)
		{
			return;
		}
		// The inset rectangle is placed at the transform position in viewport units, as in
		// GameButton.
		Rect r = guiTexture.pixelInset;
		r.x = transform.position.x * Screen.width;
		r.y = transform.position.y * Screen.height;
		if(touch.phase == TouchPhase.Ended && r.Contains(touch.position))
		{
			isClick = true;
		}
	}
}
