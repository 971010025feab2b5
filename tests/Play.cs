using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example as a player does, in a folder of its own (where its saved data goes), types
/// the commands and returns what it printed.
/// </summary>
public class Play
{
	public readonly string folder = Directory.CreateTempSubdirectory("game").FullName;
	public string account;

	public string Run(string commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
		{
			WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
		};
		start.Environment["PLAY_GAMES_ACCOUNT"] = account ?? "";
		start.Environment["LANG"] = "en_US.UTF-8";
		using Process p = Process.Start(start);
		p.StandardInput.Write(commands.Replace(';', '\n') + "\nquit\n");
		p.StandardInput.Close();
		string output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		return output;
	}

	// What the last `show` printed.
	public static string Screen(string output)
	{
		return output.Substring(output.LastIndexOf("> show"));
	}

	public void Save(string prefs)
	{
		File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), prefs.Replace(';', '\n'));
	}

	public string Saved(string key)
	{
		foreach (string line in File.ReadAllLines(Path.Combine(folder, "PlayerPrefs.txt")))
			if (line.StartsWith(key + "=")) return line.Substring(key.Length + 1);
		return null;
	}
}
