/*
 * Moves a highlight between menu buttons with a gamepad, only in TV mode. curBtn is the focused
 * button. Each direction reads a list in curBtn.btnGroup and takes its first active entry, and the
 * old button is tinted dark grey while the new one is tinted light grey. Every axis must come back
 * within ±0.3 before the next move, and changeBtnFlag records this, so one push moves once.
 * Releasing joystick button 0 clicks curBtn by setting isClick. ExitGameController pops
 * preBtnStack to restore focus when its dialog closes.
 */
using UnityEngine;

//游戏中游戏手柄的控制
public class JoyStickCtlMenu : MonoBehaviour {
	
	/// <summary>
	/// The focused button; Update returns early while it is null.
	/// </summary>
	public MyButton curBtn;
	public MyButton preBtn;
	 
	/// <summary>
	/// Set only when all four axes rest within ±0.3 and cleared by a move. Axis values between 0.3
	/// and 0.6 neither move focus nor re-arm it.
	/// </summary>
	public bool changeBtnFlag; 
	public MyStack<MyButton> preBtnStack = new MyStack<MyButton>();
	
	public bool lockCurBtn;
	
	
	void Start () 
	{ 
	   
	}
	
	/// <summary>
	/// Sets focus directly by dimming preBtn and lighting btn. Buttons with no btnTeature entries
	/// are tinted through their own guiTexture; otherwise every active texture is tinted, while
	/// Update tints only the first. preBtn is not changed here, so the caller sets it to choose
	/// which button goes dark.
	/// </summary>
	public void SetJoyStickBtn(MyButton btn)
	{
		//改变按键
		curBtn = btn;
		//状态设定
		if(preBtn != null)
		{
			if(preBtn.btnTeature.Length == 0)
			{
				preBtn.guiTexture.color = new Color(0.39f,0.39f,0.39f,0.5f);
			}
			else{
				for(int i = 0; i < preBtn.btnTeature.Length; i ++)
				{
		            if(preBtn.btnTeature[i].gameObject.active == true)
					{
						preBtn.btnTeature[i].color = new Color(0.39f,0.39f,0.39f,0.5f);
					}
				}
			}
		}
		if(btn != null)
		{
			// The null test is on btn but the reads are on curBtn, which is the same object after
			// the assignment above.
			if(curBtn.btnTeature.Length == 0)
			{
				curBtn.guiTexture.color = new Color(0.65f,0.65f,0.65f,0.5f);
			}
			else{
				for(int i = 0; i < curBtn.btnTeature.Length; i ++)
				{
		            if(curBtn.btnTeature[i].gameObject.active == true)
					{
						curBtn.btnTeature[i].color = new Color(0.65f,0.65f,0.65f,0.5f);
					}
				}
			}
		}
	}
	
	void Update () 
	{
		if(!GlobalInf.isTVMode)
		{
			return;	
		}
		if(curBtn == null) return;
		// The click fires on release and comes before the lockCurBtn check, so a locked focus can
		// still be pressed.
		if(Input.GetKeyUp(KeyCode.JoystickButton0) && curBtn != null)
		{
		    curBtn.isClick = true;
		} 
		// While locked, focus cannot move and changeBtnFlag is not re-armed.
		if (lockCurBtn)
		{
			return;
		}
		// Vertical or 6thAxis below -0.6 moves up and above 0.6 moves down; Horizontal or 5thAxis
		// then goes left or right. The checks run in order, so only one move happens in a frame.
		if(Input.GetAxis("Vertical") < -0.6f || Input.GetAxis("6thAxis") < -0.6f)
		{
			if(changeBtnFlag)
			{
				changeBtnFlag = false;
				preBtn = curBtn;
			    MoveCurBtnUp();
				// If the move found nothing, curBtn is back to preBtn, and that button is only
				// re-lit, not dimmed.
				if(preBtn != curBtn)
				{
					if(preBtn.btnTeature.Length == 0)
					{
						preBtn.gameObject.guiTexture.color = new Color(0.39f,0.39f,0.39f,0.5f);
					}
					else{
						for(int i = 0; i < preBtn.btnTeature.Length; i ++)
						{
				           if(preBtn.btnTeature[i].gameObject.activeSelf == true)
						   {
							preBtn.btnTeature[i].color = new Color(0.39f,0.39f,0.39f,0.5f);
							break;
						   }
						}
					}
				}
				if(curBtn.btnTeature.Length == 0)
				{
					curBtn.gameObject.guiTexture.color = new Color(0.65f,0.65f,0.65f,0.5f);
				}
				else{
					for(int i = 0; i < curBtn.btnTeature.Length; i ++)
					{
				       if(curBtn.btnTeature[i].gameObject.activeSelf == true)
					   {
						curBtn.btnTeature[i].color = new Color(0.65f,0.65f,0.65f,0.5f);
						break;
					   }
				    }
				}
			}
		}else if(Input.GetAxis("Vertical") > 0.6f || Input.GetAxis("6thAxis") > 0.6f)
		{
		   if(changeBtnFlag)
		   {
				changeBtnFlag = false;
			    preBtn = curBtn;
			    MoveCurBtnDown();
			    if(preBtn != curBtn)
				{
			    if(preBtn.btnTeature.Length == 0)
					{
						preBtn.gameObject.guiTexture.color = new Color(0.39f,0.39f,0.39f,0.5f);
					}
					else{
						for(int i = 0; i < preBtn.btnTeature.Length; i ++)
						{
				           if(preBtn.btnTeature[i].gameObject.activeSelf == true)
						   {
							preBtn.btnTeature[i].color = new Color(0.39f,0.39f,0.39f,0.5f);
							break;
						   }
						}
					}
				}
				if(curBtn.btnTeature.Length == 0)
				{
					curBtn.gameObject.guiTexture.color = new Color(0.65f,0.65f,0.65f,0.5f);
				}
				else{
					for(int i = 0; i < curBtn.btnTeature.Length; i ++)
					{
				       if(curBtn.btnTeature[i].gameObject.activeSelf == true)
					   {
						curBtn.btnTeature[i].color = new Color(0.65f,0.65f,0.65f,0.5f);
						break;
					   }
				    }
				}
			}
		}else if(Input.GetAxis("Horizontal") < -0.6f || Input.GetAxis("5thAxis") < -0.6f)
		{
			if(changeBtnFlag)
		   {
				changeBtnFlag = false;
			    preBtn = curBtn;
			    MoveCurBtnLeft();
				if(preBtn != curBtn)
				{
			    if(preBtn.btnTeature.Length == 0)
					{
						preBtn.gameObject.guiTexture.color = new Color(0.39f,0.39f,0.39f,0.5f);
					}
					else{
						for(int i = 0; i < preBtn.btnTeature.Length; i ++)
						{
				           if(preBtn.btnTeature[i].gameObject.activeSelf == true)
						   {
							preBtn.btnTeature[i].color = new Color(0.39f,0.39f,0.39f,0.5f);
							break;
						   }
						}
					}
				}
				if(curBtn.btnTeature.Length == 0)
				{
					curBtn.gameObject.guiTexture.color = new Color(0.65f,0.65f,0.65f,0.5f);
				}
				else{
					for(int i = 0; i < curBtn.btnTeature.Length; i ++)
					{
				       if(curBtn.btnTeature[i].gameObject.activeSelf == true)
					   {
						curBtn.btnTeature[i].color = new Color(0.65f,0.65f,0.65f,0.5f);
						break;
					   }
				    }
				}
			
			}
		}else if(Input.GetAxis("Horizontal") > 0.6f || Input.GetAxis("5thAxis") > 0.6f)
		{
			if(changeBtnFlag)
			{
				changeBtnFlag = false;
			    preBtn = curBtn;
			    MoveCurBtnRight();
				if(preBtn != curBtn)
				{
			    if(preBtn.btnTeature.Length == 0)
					{
						preBtn.gameObject.guiTexture.color = new Color(0.39f,0.39f,0.39f,0.5f);
					}
					else{
						for(int i = 0; i < preBtn.btnTeature.Length; i ++)
						{
				           if(preBtn.btnTeature[i].gameObject.activeSelf == true)
						   {
							preBtn.btnTeature[i].color = new Color(0.39f,0.39f,0.39f,0.5f);
							break;
						   }
						}
					}
				}
				if(curBtn.btnTeature.Length == 0)
				{
					curBtn.gameObject.guiTexture.color = new Color(0.65f,0.65f,0.65f,0.5f);
				}
				else{
					for(int i = 0; i < curBtn.btnTeature.Length; i ++)
					{
				       if(curBtn.btnTeature[i].gameObject.activeSelf == true)
					   {
						curBtn.btnTeature[i].color = new Color(0.65f,0.65f,0.65f,0.5f);
						break;
					   }
				    }
				}
			}
		}else if(Input.GetAxis("Vertical") > -0.3f && Input.GetAxis("Vertical") < 0.3f && Input.GetAxis("6thAxis") < 0.3f && Input.GetAxis("6thAxis") > -0.3f
			  &&Input.GetAxis("Horizontal") > -0.3f && Input.GetAxis("Horizontal") < 0.3f && Input.GetAxis("5thAxis") < 0.3f && Input.GetAxis("5thAxis") > -0.3f		
			){
			 changeBtnFlag = true;
		}
	}
	
	/// <summary>
	/// An empty list leaves focus on preBtn, which Update set to the starting button. Otherwise the
	/// first active entry wins. If none is active, the search jumps to the last entry and repeats
	/// from that button's own list; e.g. with Up = [A, B] and both hidden, it continues from B's Up
	/// list.
	/// </summary>
	public void MoveCurBtnUp()
	{
		if(curBtn.btnGroup.btnListUp.Length == 0)
		{
			curBtn = preBtn;
			return ;
		}
		for(int i = 0; i < curBtn.btnGroup.btnListUp.Length; i ++ )
		{
		   if(curBtn.btnGroup.btnListUp[i].gameObject.activeSelf == true)
		   {
			 curBtn = curBtn.btnGroup.btnListUp[i];
			 return;
		   }
		}
		curBtn = curBtn.btnGroup.btnListUp[curBtn.btnGroup.btnListUp.Length-1];
		MoveCurBtnUp();
	}
	
	/// <summary>
	/// Same search as MoveCurBtnUp, over btnListDown.
	/// </summary>
	public void MoveCurBtnDown()
	{
		if(curBtn.btnGroup.btnListDown.Length == 0)
		{
			curBtn = preBtn;
			return ;
		}
		for(int i = 0; i < curBtn.btnGroup.btnListDown.Length; i ++ )
		{
		   if(curBtn.btnGroup.btnListDown[i].gameObject.activeSelf == true)
		   {
			 curBtn = curBtn.btnGroup.btnListDown[i];
			 return;
		   }
		}
		curBtn = curBtn.btnGroup.btnListDown[curBtn.btnGroup.btnListDown.Length-1];
		MoveCurBtnDown();
	}
	
	/// <summary>
	/// Same search as MoveCurBtnUp, over btnListLeft.
	/// </summary>
	public void MoveCurBtnLeft()
	{
		if(curBtn.btnGroup.btnListLeft.Length == 0)
		{
			curBtn = preBtn;
			return ;
		}
		for(int i = 0; i < curBtn.btnGroup.btnListLeft.Length; i ++ )
		{
		   if(curBtn.btnGroup.btnListLeft[i].gameObject.activeSelf == true)
		   {
			 curBtn = curBtn.btnGroup.btnListLeft[i];
			 return;
		   }
		}
		curBtn = curBtn.btnGroup.btnListLeft[curBtn.btnGroup.btnListLeft.Length-1];
		MoveCurBtnLeft();
	}
	
	/// <summary>
	/// Same search as MoveCurBtnUp, over btnListRight.
	/// </summary>
	public void MoveCurBtnRight()
	{
		if(curBtn.btnGroup.btnListRight.Length == 0)
		{
			curBtn = preBtn;
			return ;
		}
		for(int i = 0; i < curBtn.btnGroup.btnListRight.Length; i ++ )
		{
		   if(curBtn.btnGroup.btnListRight[i].gameObject.activeSelf == true)
		   {
			 curBtn = curBtn.btnGroup.btnListRight[i];
			 return;
		   }
		}
		curBtn = curBtn.btnGroup.btnListRight[curBtn.btnGroup.btnListRight.Length-1];
		MoveCurBtnRight();
	}
	
}
