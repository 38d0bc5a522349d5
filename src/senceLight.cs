/*
 * Plays "flashLight0" after a random delay and then repeats it at a random period under five
 * seconds.
 */
using UnityEngine;

public class senceLight : MonoBehaviour {

	void Start () {
	   
	}

	void Awake () { 
		float period = Random.Range(0.0f, 4.99f);
		float delay = Random.Range(0.0f, 4.99f);
		InvokeRepeating("PlayAnimi",delay,period);
	}
	
	void Update () {}
	
	public void PlayAnimi()
	{
	 animation.Play("flashLight0");
    } 
}
