/*
 * A MyButton with a lock icon. It ignores input while Disabled, passes a single touch to
 * touchBehaviour, and with two touches passes the second one only when isTwoTouch is set.
 */
using UnityEngine;

public class LockButton : MyButton
{
 public GameObject lockIcon;
 public bool isLocked;
   
 void Start () {
		init();
 }
	
 void Update () {
	  if(state == ButtonState.Disable)
		{ 
			return;
		}
		if(Input.touchCount > 0)
		{
			if(Input.touchCount == 1)
			{
				touchBehaviour(Input.GetTouch(0));
			}
			else if(Input.touchCount == 2)
			{
				if(isTwoTouch)
				{ 
				    touchBehaviour(Input.GetTouch(1));
				}
			}
		}
	} 
}
