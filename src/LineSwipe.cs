/*
 * Moves a pair of crossing lines over the map, with a dot at their crossing. While unlocked, each
 * line drifts at its own speed and bounces at fixed edges. LockToLevel switches to gliding both
 * lines so they cross over a chosen level, and backToSwipe resumes drifting from where they
 * stopped. Every frame the dot takes X from the vertical line and Z from the horizontal one.
 */
using UnityEngine;

public class LineSwipe : MonoBehaviour {
	 
	public GameObject horizontal;
	public GameObject vertical;
	public GameObject dot;
	public GameObject cam;
	public Vector3 horizontalSpeed;
	public Vector3 verticalSpeed;
	
	public bool lockState;
	
	public Transform target;
	public Vector3 hStartPos;
	public Vector3 hToPos;
	public Vector3 vStartPos;
	public Vector3 vToPos;
	public float lerpPercent;
	   	
	void Start () { 
	  
	}
	 
	void Update () {
		if(!lockState)
		{
			horizontal.transform.position += horizontalSpeed * Time.deltaTime;
		    vertical.transform.position += verticalSpeed * Time.deltaTime;
		
		 
		    // Reverses direction at the map edges; a line that steps past an edge is stepped back
		    // inside at once, so it turns back whatever the next frame's time.
		    if(horizontal.transform.localPosition.z < -26.15924f || horizontal.transform.localPosition.z > 27.15431f)
		    {
			   horizontalSpeed *= -1;
			   horizontal.transform.position += horizontalSpeed * Time.deltaTime;
		    } 
		    if(vertical.transform.localPosition.x < -41.69223f || vertical.transform.localPosition.x > 46.36375f)
		    {
			   verticalSpeed *= -1;
			   vertical.transform.position += verticalSpeed * Time.deltaTime;
		    } 
		}else{
			// lerpPercent grows by 2 per second and stops at 1, so the lines reach the level in
			// half a second and hold there until backToSwipe.
			horizontal.transform.position = Vector3.Lerp(hStartPos,hToPos,lerpPercent);
			vertical.transform.position = Vector3.Lerp(vStartPos,vToPos,lerpPercent); 
			lerpPercent += Time.deltaTime * 2;
			if(lerpPercent >= 1)
			{
				lerpPercent = 1;
			}
		}
		dot.transform.localPosition = new Vector3(vertical.transform.localPosition.x,dot.transform.localPosition.y,horizontal.transform.localPosition.z);
	}
	
	public void LockToLevel(Transform tar)
	{ 
	 lockState = true; 
	 target = tar;
	 hStartPos = horizontal.transform.position;
	 vStartPos = vertical.transform.position;
	 // Only the horizontal line's Z and the vertical line's X change, both taken from the target's
	 // world position.
	 hToPos = new Vector3(horizontal.transform.position.x,horizontal.transform.position.y,tar.position.z);
	 vToPos = new Vector3(tar.position.x,vertical.transform.position.y,vertical.transform.position.z);
	 lerpPercent = 0;
	}
	
	public void backToSwipe()
	{
	 lockState = false; 
	}
	
}
