/*
 * Pans the object it sits on across a level map from a one-finger touch drag or a right-mouse
 * drag. The last per-frame motion is kept as a velocity that coasts and decays after release. The
 * result is clamped to a rectangle whose X range depends on GlobalDefine.smallPhone. Separately,
 * when lerpCam is set, the cam object glides from camStartPos to target. Update gathers input and
 * momentum, then doMove applies the clamped position.
 */
using UnityEngine;

public class ChooseLevelCamMove : MonoBehaviour {
	
	
	public float speedx;
	public float speedy;
		
	public float posX;
	public float posY;
	
	public float prePosX;
	public float prePosY;
	
	public float sensitivityX;
	public float sensitivityY;
	
	public float lerpPosX;
	public float lerpPosY;
	
	public bool flag;
	public bool lockCamera;
	
	public GameObject cam;
	public Vector3 camStartPos;
	
	public bool lerpCam;
	public float lerpPercent;
	
	public Vector3 target;
	public Vector3 startPos;
	
	void Start () 
	{
		
	}
		
	void Awake () 
	{
		
	}
	
	void Update () 
	{
		
		// lerpPercent rises by 2 per second, so a glide from 0 takes about half a second; it is
		// not reset here, so a new glide needs it set below 1 first.
		if(lerpCam)
		{
			cam.transform.position = Vector3.Lerp(camStartPos,target,lerpPercent);
			lerpPercent += Time.deltaTime * 2;
			if(lerpPercent >= 1)
			{
				cam.transform.position = target;
				lerpCam = false;
			}
		}
		
		// The glide still runs while lockCamera is set; only dragging and coasting stop.
		if(lockCamera)
		{
			return ;
		}
		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Moved)
			{
				prePosX = posX;
				prePosY = posY;
				
				posX += Input.GetTouch(0).deltaPosition.x * sensitivityX;
				posY += Input.GetTouch(0).deltaPosition.y * sensitivityY;
				
				speedx = posX - prePosX;
				speedy = posY - prePosY;
				flag = false;
			}
		}
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				flag = true;
			}
		}
		if(Input.GetMouseButton(1))
		{
			prePosX = posX;
			prePosY = posY;
			
			posX += Input.GetAxis("Mouse X") * sensitivityX;
			posY += Input.GetAxis("Mouse Y") * sensitivityY;
			
			speedx = posX - prePosX;
			speedy = posY - prePosY;
			flag = false;
		}
		if(Input.GetMouseButtonUp(1))
		{
			flag = true;
		}
		// Coasting adds the speed each frame and removes a twentieth of it, e.g. 0.2 becomes 0.19,
		// then 0.1805.
		if(flag)
		{
			posX += speedx;
			posY += speedy;
			speedx -= speedx / 20;
		    speedy -= speedy / 20;
		}
	   doMove();
	}
	
	void doMove()
	{
		if(posY > 1.405113f)
		{
			posY = 1.405113f;
		}
		if(posY < -1.049753f)
		{
			posY = -1.049753f;
		}
		if(GlobalDefine.smallPhone)
		{
			if(posX < -5.441828f)
			{
				posX = -5.441828f;
			}	
			if(posX > 10f)
			{
				posX = 10f;
			}	
		}
		else
		{
			if(posX < -3.267349f)
			{
				posX = -3.267349f;
			}	
			if(posX > 2.925438f)
			{
				posX = 2.925438f;
			}
		}
		// posY is written to local Z, and local Y is kept.
		transform.localPosition = new Vector3(posX,transform.localPosition.y, posY);
	}
}
