// Stand-in for the game's Android side (Platform): Flurry analytics events, the feature-view and
// small full-screen ads, the more-games page, and the hearts refill service. Each call prints one
// line; the hearts service counts for real, on the engine's real time.
using UnityEngine;

public class Platform
{
	public static ExitGameController exitGame;
	/// <summary>
	/// Whether a small full-screen ad will show with the exit dialog: a setting a run gives with
	/// PLATFORM_SMALL_AD=1.
	/// </summary>
	public static bool smallAdReady = System.Environment.GetEnvironmentVariable("PLATFORM_SMALL_AD") == "1";
	public static bool adsCanShow = true;
	/// <summary>
	/// Real time at which the current 600 s hearts period began.
	/// </summary>
	static float periodStart;

	public static void showFeatureView(FeatureViewPosType pos)
	{
		Debug.Log("platform: showFeatureView " + pos);
	}

	public static void hideFeatureView()
	{
		Debug.Log("platform: hideFeatureView");
	}

	public static bool willShowFullScreenSamll()
	{
		Debug.Log("platform: willShowFullScreenSamll " + smallAdReady);
		return smallAdReady;
	}

	public static void hideFullScreenSmall()
	{
		Debug.Log("platform: hideFullScreenSmall");
	}

	public static void showMoreGames()
	{
		Debug.Log("platform: showMoreGames");
	}

	public static bool checkAdsCanShow()
	{
		Debug.Log("platform: checkAdsCanShow " + adsCanShow);
		return adsCanShow;
	}

	public static void flurryEvent_onSightStyle(int style)
	{
		Debug.Log("flurry: onSightStyle " + style);
	}

	public static void flurryEvent_onContinue()
	{
		Debug.Log("flurry: onContinue");
	}

	public static void flurryEvent_onPassLV(int level)
	{
		Debug.Log("flurry: onPassLV " + level);
	}

	public static void flurryEvent_onPressMap()
	{
		Debug.Log("flurry: onPressMap");
	}

	public static void flurryEvent_onPressGarage()
	{
		Debug.Log("flurry: onPressGarage");
	}

	public static void flurryEvent_onRestart()
	{
		Debug.Log("flurry: onRestart");
	}

	/// <summary>
	/// The hearts refilled since the last call: one each 600 s while there are fewer than 5.
	/// </summary>
	public static int getHarts()
	{
		float now = Time.realtimeSinceStartup;
		if (GlobalInf.hart >= 5)
		{
			periodStart = now;
			return 0;
		}
		int refilled = System.Math.Min((int)((now - periodStart) / 600), 5 - GlobalInf.hart);
		periodStart += refilled * 600;
		if (refilled > 0)
		{
			Debug.Log("platform: getHarts " + refilled);
		}
		return refilled;
	}

	/// <summary>
	/// Whole seconds spent in the current 600 s period.
	/// </summary>
	public static int getRemainHartTime()
	{
		return (int)(Time.realtimeSinceStartup - periodStart);
	}
}
