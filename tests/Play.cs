// Test helper: one start of the host example, typed commands in, printed lines out.
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	public StringWriter output = new StringWriter();
	public Host host;

	/// <summary>
	/// prefs is the device's saved data, "key=value" pairs separated by spaces.
	/// </summary>
	public Play(string prefs = "FirstOpenGame=1", bool tv = false)
	{
		string file = Path.GetTempFileName();
		File.WriteAllText(file, prefs.Replace(' ', '\n'));
		host = new Host(output, tv, file);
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
}
