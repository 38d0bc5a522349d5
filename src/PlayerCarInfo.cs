/*
 * Per-car data carried on each car prefab: model and shadow objects, the paint and brake-light
 * renderers, wheel positions, the chosen wheel and colour, upgrade values and levels, per-level
 * speed, shift and braking lists, unlocked colours and wheels, prices and lock state.
 * PlayerCarList fills it through StoreDate.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCarInfo : MonoBehaviour {
	
	public GameObject car;
	public GameObject shadow;
	
	public PLAYER_CAR carType;		
	
	public Renderer color;
	public Renderer redLight;
	
	public Vector3 FLWheelPos;
	public Vector3 FRWheelPos;
	public Vector3 BLWheelPos;
	public Vector3 BRWheelPos;
	
	public GameObject leftLight;
	public GameObject rightLight;
	
	public WheelRotate wheelRotate;
	public GameObject wheels;
	
	public int wheelIndex;
	public int colorIndex;
	
	public int speedVal;
	public int shiftVal;
	public int brakeVal;
	
	public List<int> unLockColor;
	public List<int> unLockWheel;
	
	
	public List<int> speed;		
	public List<int> shift;		
	public List<int> braking;		
	
	public int speedLevel;
	public int shiftLevel;
	public int brakeLevel;
	
	public int unLock;
	public int money;
	public float accSpeed;
	
	public int wheelPrice;
	public int colorPrice;
	
	public int defaultColor;
}
