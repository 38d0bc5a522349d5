/*
 * Data for one level marker: its number, lock state, best score and icon objects.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour {
	public int levelNum;
	public bool isLock;
	public int hightestScorce;
	public GameObject lockIcon;
	public GameObject dot;
	public GameObject outCircle;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}
	
}
