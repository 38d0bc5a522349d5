using UnityEngine;

/// <summary>
/// The run's statistics and tables, and the stage advance: levelN rises at each levelDistance
/// threshold and, past stage 7, at each 5,000 lap, where the shown level is 3 + laps.
/// </summary>
public class LevelController : MonoBehaviour
{
	public const int MAXLEVEL = 15;
	// Experience needed to leave each player level; level 1 needs 1,000.
	public static int[] expVal = {0,1000,2000,3000,4000,5000,6000,7000,8000,9000,10000,11000,12000,13000,14000};
	// Distance at the end of each of the 7 stages; the last falls in 25,000-29,999 so that the
	// laps after it go on from level 8.
	public static int[] levelDistance = {1000,3000,6000,10000,15000,20000,25000};
	public static int levelN;
	public static float sumDistance;
	public static float above100SumDis;
	public static int score;
	public static int overTake;
	public static int dollorPurse;
	public static int crashNum;

	public ButtonController btCtl;

	void Update ()
	{
		if(levelN < 7 ? sumDistance >= levelDistance[levelN] : 3+(int)sumDistance/5000 > levelN+1)
		{
			levelN++;
			btCtl.ChangeLevel();
		}
	}
}
