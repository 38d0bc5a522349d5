// Test helper: one start of the host example, typed commands in, printed lines out.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	public StringWriter output = new StringWriter();
	public Host host;
	string file = Path.GetTempFileName();

	/// <summary>
	/// prefs is the device's saved data, "key=value" pairs separated by spaces.
	/// </summary>
	public Play(string prefs = "FirstOpenGame=1", bool tv = false)
	{
		File.WriteAllText(file, prefs.Replace(' ', '\n'));
		host = new Host(output, tv, file);
	}

	public static Play Race(string prefs = "FirstOpenGame=1 money=500", bool tv = false)
	{
		Play p = new Play(prefs, tv);
		p.Do("scene 1");
		return p;
	}

	public string Do(params string[] lines)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string line in lines)
		{
			host.Run(line);
		}
		return output.ToString().Substring(start);
	}

	public string Get(string path)
	{
		string line = Do("get " + path).Trim();
		return line.Substring(line.LastIndexOf(" = ") + 3);
	}

	public float Number(string path)
	{
		return float.Parse(Get(path), System.Globalization.CultureInfo.InvariantCulture);
	}

	public GameObject Find(string name)
	{
		return GameObject.all.FindLast(go => go.name == name);
	}

	/// <summary>
	/// The value saved in the prefs file, or null.
	/// </summary>
	public string Saved(string key)
	{
		string line = Array.Find(File.ReadAllLines(file), l => l.StartsWith(key + "="));
		return line == null ? null : line.Substring(key.Length + 1);
	}

	public static int Count(string text, string part)
	{
		return text.Split(part).Length - 1;
	}
}
