using UnityEngine;

/// <summary>
/// Screen scale against the 960 x 640 layout the game was drawn for, and the game's enums.
/// </summary>
public class GlobalDefine
{
	public static bool smallPhone;

	public static Vector2 screenScale
	{
		get { return new Vector2(Screen.width / 960f, Screen.height / 640f); }
	}
}

public enum ButtonState
{
	Normal, Disable
}

public enum REPAIRESTATE
{
	NONE, START, COUNT, EXIT
}

public enum LEVELUPSTATE
{
	START, LVUPSTART, LVUPWAIT, COUNTDONE, NONE
}

public enum GAMEMODE
{
	ONEWAY, TWO_WAY
}

public enum VERTICALSTATE
{
	NORMAL, ACCELERATE, BARKING
}

public enum HORIZONTALSTATE
{
	FORWARD, LEFT, RIGHT
}

public enum FeatureViewPosType
{
	MIDDLE
}

public enum MENUSWITCHSTATE
{
	NONE, VIDEOADS
}

public enum PLAYER_CAR
{
	CAR0
}

public enum AudioName
{
	effect_BtnChooseLevel, effect_CountNum, effect_ConsumeMoney, effect_EndUI, effect_NewRecourd
}
