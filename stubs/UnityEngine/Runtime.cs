// Stand-in for the Unity engine (UnityEngine): time, screen, log, application, resources and
// saved preferences. A frame is 1/30 s; the screen is 960 x 640; the device is Android.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float realtimeSinceStartup;
		public static float time;

		public static float unscaledDeltaTime
		{
			get { return 1f / 30; }
		}

		public static float deltaTime
		{
			get { return unscaledDeltaTime * timeScale; }
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.log.WriteLine(message);
		}
	}

	public enum RuntimePlatform
	{
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		/// <summary>
		/// The scene is built at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void Quit()
		{
			Debug.Log("application: Quit");
			Engine.quit = true;
		}
	}

	public static class Resources
	{
		public class Prefab : Object
		{
			public System.Func<GameObject> build;
		}

		/// <summary>
		/// The prefabs the host registered, by path.
		/// </summary>
		public static Dictionary<string, System.Func<GameObject>> prefabs = new Dictionary<string, System.Func<GameObject>>();

		public static Object Load(string path)
		{
			System.Func<GameObject> build;
			if (!prefabs.TryGetValue(path, out build))
			{
				return null;
			}
			return new Prefab { name = path, build = build };
		}

		/// <summary>
		/// Nothing to free here: unused objects are left to the garbage collector.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}

	/// <summary>
	/// Kept in memory, loaded from a key=value file; Save writes that file back.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static void Load(string path)
		{
			values.Clear();
			file = path;
			if (path == null || !File.Exists(path))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.IndexOf('=');
				if (eq > 0)
				{
					values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
				}
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			int result;
			if (values.TryGetValue(key, out value) && int.TryParse(value, out result))
			{
				return result;
			}
			return defaultValue;
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString();
		}

		public static void Save()
		{
			if (file == null)
			{
				return;
			}
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}
	}
}
