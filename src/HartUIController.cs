/*
 * Shows the heart row and the refill countdown. Each frame CountHartTime adds any hearts
 * Platform.getHarts reports to GlobalInf.hart and compares the total with last frame's preHart. A
 * drop from one to zero switches to the countdown line, and a rise redraws the hearts. ShowHart
 * caps the count at five, shows that many icons and saves it to PlayerPrefs under "hart". While no
 * hearts remain, the countdown text is refreshed from Platform's remaining time.
 */
using UnityEngine;

public class HartUIController : MonoBehaviour {
	
	public GameObject hartObj;
	
	public GameObject[] harts;
	
	public GameObject hartLine0;
	public GameObject hartLine1;
	
	public GameObject hartCountObj;
	public GUIText hartMin;
	public GUIText hartSec;
	
	public int preHart;
	
	void Start () 
	{ 
	  
	}
	
	void Update () 
	{
		CountHartTime();
	}
	
	public void ShowHart(){
		if(GlobalInf.hart == 0)
		{
		   // With no hearts, every icon is hidden, parked at the origin and made half transparent.
		   for(int i = 0;i < 5; i ++)
		   {
		     harts[i].SetActiveRecursively(false);	
			 harts[i].transform.localPosition = new Vector3(0,0,2);
			 harts[i].guiTexture.color = new Color(harts[i].guiTexture.color.r,harts[i].guiTexture.color.g,harts[i].guiTexture.color.b,0.5f);	 
		   }
		   hartLine0.SetActiveRecursively(false);
		   hartLine1.SetActiveRecursively(true);
		   hartCountObj.SetActiveRecursively(true);
		   return;
		}		
		else
		{
		  hartLine0.SetActiveRecursively(true);	
		  hartLine1.SetActiveRecursively(false);
		  hartCountObj.SetActiveRecursively(false);	
		}
		if(GlobalInf.hart >= 5)
		{
		  GlobalInf.hart = 5;
		}
		for(int i = 0; i < 5; i ++)
		   {
		     harts[i].SetActiveRecursively(false);	
		   }
		// Enables the first GlobalInf.hart icons, e.g. three hearts enable harts[0] to harts[2];
		// harts needs at least five entries.
		for(int i = 0; i < GlobalInf.hart; i ++)
		   {
		     harts[i].SetActiveRecursively(true);	
		   }
		PlayerPrefs.SetInt("hart",GlobalInf.hart);
	}
	
	public void LooseHart()
	{
	  // Plays on harts[GlobalInf.hart]; with a count of 2 that is the third icon.
	  harts[GlobalInf.hart].animation.Play("looseHartAnimi");
	}
	
	public void CountHartTime()
	{
	   GlobalInf.hart = Platform.getHarts() + GlobalInf.hart;
	   if(preHart == 1 && GlobalInf.hart == 0)
	   {
		   hartLine0.SetActiveRecursively(false);
		   hartLine1.SetActiveRecursively(true);
		   hartCountObj.SetActiveRecursively(true);
		   for(int i = 0;i < 5; i ++)
		   {
		     harts[i].SetActiveRecursively(false);	
		   }
	   }else if(GlobalInf.hart - preHart >= 1)
	   {
	   		hartLine0.SetActiveRecursively(true);	
		    hartLine1.SetActiveRecursively(false);
		    hartCountObj.SetActiveRecursively(false);	
			ShowHart();
	   }
	   if(GlobalInf.hart == 0)
	   {
		  // 600-second refill: e.g. 75 s elapsed gives 525, shown as "08" min and "45" sec;
		  // minutes below 10 get a leading zero, as seconds do.
		  int time = 600 - Platform.getRemainHartTime();
		  
		  hartMin.text = (time/60 < 10 ? "0" : "") + time/60;
		  if(time%60 < 10)
		  {
			hartSec.text = "0" + time%60;
		  }else{
		    hartSec.text = ""+ time%60;
		  }
	   }
	   preHart = GlobalInf.hart;
	}
}
