// Stand-in for the ad SDK (Adunion4Unity, AdVedioCallBack): banners, full-screen ads, the
// rewarded video and its icon. No ad is shown; each call prints one line ("ad: ..."). The video
// ends when the host says the viewer watched it to the end (AdVedioCallBack.onVideoComplete).
using UnityEngine;

public class Adunion4Unity
{
	public static Adunion4Unity Instance = new Adunion4Unity();
	/// <summary>
	/// The SDK's switch for the pause-screen ad.
	/// </summary>
	public static bool option = true;
	/// <summary>
	/// Where the video icon sits on the screen, in pixels.
	/// </summary>
	public static Rect videoIconArea = new Rect(440, 210, 80, 40);
	public bool videoIconShown;

	public void ShowFullScreenAd(string id)
	{
		Debug.Log("ad: ShowFullScreenAd " + id);
	}

	public void ShowBanner(string id)
	{
		Debug.Log("ad: ShowBanner " + id);
	}

	public void CloseBanner()
	{
		Debug.Log("ad: CloseBanner");
	}

	public void ShowVideoIcon()
	{
		videoIconShown = true;
		Debug.Log("ad: ShowVideoIcon");
	}

	public void HiddenVideoIcon()
	{
		videoIconShown = false;
		Debug.Log("ad: HiddenVideoIcon");
	}

	/// <summary>
	/// True in the frame a touch ends on the shown video icon.
	/// </summary>
	public bool CheckInVideoIconArea()
	{
		for (int i = 0; videoIconShown && i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Ended && videoIconArea.Contains(Input.GetTouch(i).position))
			{
				return true;
			}
		}
		return false;
	}

	public void ShowVideoAd(string id)
	{
		Debug.Log("ad: ShowVideoAd " + id);
	}

	public void ShowVideoRewardDlg(int reward)
	{
		Debug.Log("ad: ShowVideoRewardDlg " + reward);
	}
}

public class AdVedioCallBack
{
	public static AdVedioCallBack Instance = new AdVedioCallBack();
	System.Action callback;

	public void SetCallback(System.Action callback)
	{
		this.callback = callback;
	}

	/// <summary>
	/// The viewer watched the video to the end: the callback given to SetCallback runs once.
	/// </summary>
	public void onVideoComplete()
	{
		Debug.Log("ad: video complete");
		System.Action done = callback;
		callback = null;
		if (done != null)
		{
			done();
		}
	}
}
