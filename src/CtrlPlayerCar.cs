using UnityEngine;

/// <summary>
/// The player's car: vState and hState from the HUD become speed, lane and distance. Hitting
/// traffic stops it and asks the HUD for the repair screen.
/// </summary>
public class CtrlPlayerCar : MonoBehaviour
{
	public VERTICALSTATE vState;
	public HORIZONTALSTATE hState;
	public UpRoad upRoad;
	public float speed;
	public float normalSpeed = 80;
	public float maxSpeed = 160;
	public float accSpeed = 40;
	public float sideSpeed = 6;
	// The lanes lie within this distance of the road's middle.
	public float roadWidth = 6;
	public bool crashed;

	void Update ()
	{
		if(crashed)
		{
			return;
		}
		float target = normalSpeed;
		if(vState == VERTICALSTATE.ACCELERATE)
		{
			target = maxSpeed;
		}
		else if(vState == VERTICALSTATE.BARKING)
		{
			target = 0;
		}
		speed = Mathf.MoveTowards(speed,target,accSpeed*Time.deltaTime);
		float x = transform.localPosition.x;
		if(!GlobalInf.isTVMode && GlobalInf.controlStyle == 0)
		{
			// Pedals only: the phone's tilt steers.
			x += Input.acceleration.x*sideSpeed*Time.deltaTime;
		}
		else if(hState == HORIZONTALSTATE.LEFT)
		{
			x -= sideSpeed*Time.deltaTime;
		}
		else if(hState == HORIZONTALSTATE.RIGHT)
		{
			x += sideSpeed*Time.deltaTime;
		}
		transform.localPosition = new Vector3(Mathf.Clamp(x,-roadWidth,roadWidth),transform.localPosition.y,transform.localPosition.z);
		LevelController.sumDistance += speed*Time.deltaTime;
		if(speed > 100)
		{
			LevelController.above100SumDis += speed*Time.deltaTime;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(crashed)
		{
			return;
		}
		crashed = true;
		speed = 0;
		GlobalInf.repaireFlag = true;
	}

	/// <summary>
	/// Back on the road's middle at normal speed.
	/// </summary>
	public void ResetCarNow()
	{
		crashed = false;
		speed = normalSpeed;
		transform.localPosition = new Vector3(0,transform.localPosition.y,transform.localPosition.z);
	}
}
