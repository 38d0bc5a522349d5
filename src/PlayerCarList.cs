/*
 * Loads showroom cars one at a time from prefabs named in carNameList. It keeps the newest car and
 * the one before it, so either can be destroyed and unused assets released.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCarList : MonoBehaviour {

	public int index = 0;
	
	public bool switchFlag;
	
	public string[] carNameList;
	
	public PlayerCarInfo car;
	public PlayerCarInfo preCar;
	
	public List<PlayerCarInfo> carList = new List<PlayerCarInfo>();
	
	void Start () 
	{
	}
	
	void Update () 
	{
		
	}
	
	
	/// <summary>
	/// Instantiates "preferbChooseCar/" plus the name, parents it here at the origin, loads saved
	/// data through StoreDate and forces car 0 unlocked. carList is written by index, so it needs
	/// at least n+1 slots.
	/// </summary>
	public PlayerCarInfo GetPlayerCarInfo(int n)
	{	
		GameObject tmp = (GameObject)Instantiate(Resources.Load("preferbChooseCar/" + carNameList[n]));
		tmp.transform.parent = transform;
		tmp.transform.localPosition = Vector3.zero;
		carList[n] = tmp.GetComponent<PlayerCarInfo>();
	    StoreDate.GetPlayerCarInfo(carList[n],n);
		if(n == 0)
		{
			carList[n].unLock = 1;
		}
		preCar = car;
	    car = carList[n];
		return carList[n];
	}
	
	public void RemovePlayerCarInfo()
	{		
		Destroy(preCar.gameObject);			
		Resources.UnloadUnusedAssets();
	}
	
	public void RemovePlayerCar()
	{			
		Destroy(car.gameObject);			
		Resources.UnloadUnusedAssets();
	}
}
