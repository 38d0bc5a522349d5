using UnityEngine;

/// <summary>
/// Saves the records in PlayerPrefs, one key per stage ("highestScore0" to "highestScore4"), and
/// reads a garage car's saved data.
/// </summary>
public class StoreDate
{
	/// <summary>
	/// The five stages' values saved under key0 to key4; first is the default of stage 1.
	/// </summary>
	public static int[] GetArray(string key, int first)
	{
		int[] values = new int[5];
		for(int i = 0; i < values.Length; i ++)
		{
			values[i] = PlayerPrefs.GetInt(key+i, i == 0 ? first : 0);
		}
		return values;
	}

	static void SetArray(string key, int[] values)
	{
		for(int i = 0; i < values.Length; i ++)
		{
			PlayerPrefs.SetInt(key+i, values[i]);
		}
		PlayerPrefs.Save();
	}

	public static void SetHighestScore()
	{
		SetArray("highestScore",GlobalInf.highestScore);
	}

	public static void SetHighestScore2()
	{
		SetArray("highestScore2",GlobalInf.highestScore2);
	}

	public static void SetHighestDistance()
	{
		SetArray("highestDistance",GlobalInf.highestDistance);
	}

	public static void SetHighestDistance2()
	{
		SetArray("highestDistance2",GlobalInf.highestDistance2);
	}

	public static void SetUnLockLevel()
	{
		SetArray("unLockLevel",GlobalInf.unLockedLevel);
	}

	/// <summary>
	/// Car n's saved unlock, colour, wheel and upgrade levels.
	/// </summary>
	public static void GetPlayerCarInfo(PlayerCarInfo info, int n)
	{
		info.unLock = PlayerPrefs.GetInt("car"+n+"_unLock",0);
		info.colorIndex = PlayerPrefs.GetInt("car"+n+"_color",info.defaultColor);
		info.wheelIndex = PlayerPrefs.GetInt("car"+n+"_wheel",0);
		info.speedLevel = PlayerPrefs.GetInt("car"+n+"_speedLevel",0);
		info.shiftLevel = PlayerPrefs.GetInt("car"+n+"_shiftLevel",0);
		info.brakeLevel = PlayerPrefs.GetInt("car"+n+"_brakeLevel",0);
	}
}
