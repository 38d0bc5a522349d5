using UnityEngine;

/// <summary>
/// Starts the race: the tutorial until it has been seen, the saved view, and a new run, which a
/// restart from the results screen also asks for.
/// </summary>
public class GameController : MonoBehaviour
{
	public ButtonController btCtl;
	public CtrlPlayerCar playerCar;

	void Awake ()
	{
		btCtl.courseFlag = PlayerPrefs.GetInt("FirstOpenGame",0) != 1;
		btCtl.SetView(PlayerPrefs.GetInt("viewStyle",1));
		ResetGame();
	}

	public void ResetGame()
	{
		LevelController.levelN = 0;
		LevelController.sumDistance = 0;
		LevelController.above100SumDis = 0;
		LevelController.score = 0;
		LevelController.overTake = 0;
		LevelController.dollorPurse = 0;
		LevelController.crashNum = 0;
		playerCar.ResetCarNow();
		Time.timeScale = 1;
		GlobalInf.playCount++;
	}
}
