using UnityEngine;

public class senceLight : MonoBehaviour {

	void Start () {
	   
	}

	/// <summary>
	/// Random start delay and repeat period, each up to 4.99 seconds, so scene lights do not flash
	/// in sync.
	/// </summary>
	void Awake () { 
		float time = Random.Range(0.0f, 4.99f);
		float time1 = Random.Range(0.0f, 4.99f);
		InvokeRepeating("PlayAnimi",time1,time);
	}
	
	void Update () {}
	
	public void PlayAnimi()
	{
	 animation.Play("flashLight0");
    } 
}
