using UnityEngine;

/// <summary>
/// The game's state shared between scenes. The saved part starts from PlayerPrefs, under the keys
/// that the code and StoreDate save it under.
/// </summary>
public class GlobalInf
{
	public static bool isTVMode;
	public static int controlStyle;
	public static int money = PlayerPrefs.GetInt("money",0);
	public static int hart = PlayerPrefs.GetInt("hart",5);
	public static int exp = PlayerPrefs.GetInt("exp",0);
	public static int playerLevel = PlayerPrefs.GetInt("playerLevel",1);
	public static int[] highestScore = StoreDate.GetArray("highestScore",0);
	public static int[] highestScore2 = StoreDate.GetArray("highestScore2",0);
	public static int[] highestDistance = StoreDate.GetArray("highestDistance",0);
	public static int[] highestDistance2 = StoreDate.GetArray("highestDistance2",0);
	// Stage 1 is always open.
	public static int[] unLockedLevel = StoreDate.GetArray("unLockLevel",1);
	public static int choosedLevel;
	public static GAMEMODE game_Mode = GAMEMODE.ONEWAY;
	// Runs played since the game started; the results screen's ad rule reads it.
	public static int playCount;
	public static bool repaireFlag;
	public static bool onFullScreenSmallClosed;
	public static bool isReturnBack;
	public static bool loadFlag;
	public static int nextSence;
	public static bool returnToMap;
	public static bool returnToGarage;
	public static bool popSale;
	public static bool isUnityAdsVideoComplete;
}
