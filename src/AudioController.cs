using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sound effects: which ones play, and whether they are paused by the pause screen.
/// </summary>
public class AudioController : MonoBehaviour
{
	public static List<AudioName> playing = new List<AudioName>();
	public static bool paused;

	public static void playSound(AudioName name)
	{
		if(!playing.Contains(name))
		{
			playing.Add(name);
		}
		Debug.Log("sound: play " + name);
	}

	public static void stopSound(AudioName name)
	{
		playing.Remove(name);
	}

	public static void pauseSounds()
	{
		paused = true;
	}

	public static void resumeSounds()
	{
		paused = false;
	}

	public static void stopAllSounds()
	{
		playing.Clear();
		paused = false;
	}
}
