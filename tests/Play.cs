using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example as a player does, in a folder of its own (where its saved data goes), types
/// commands and returns what each batch printed.
/// </summary>
public class Play : IDisposable
{
	public readonly string folder = Directory.CreateTempSubdirectory("game").FullName;
	public string account;
	Process game;

	// Runs the commands (separated by ';') and returns their output; "wait 0" marks its end.
	public string Do(string commands)
	{
		if (game == null)
		{
			ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
			{
				WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
			};
			start.Environment["PLAY_GAMES_ACCOUNT"] = account ?? "";
			start.Environment["LANG"] = "en_US.UTF-8";
			game = Process.Start(start);
		}
		game.StandardInput.Write(commands.Replace(';', '\n') + "\nwait 0\n");
		game.StandardInput.Flush();
		string output = "", line;
		while ((line = game.StandardOutput.ReadLine()) != null && line != "> wait 0") output += line + "\n";
		return output;
	}

	// Taps the commands until the output shows what is looked for, at most a number of times.
	public string Until(string commands, string sought, int most = 2000)
	{
		string output = "";
		for (int i = 0; i < most && !output.Contains(sought); i++) output = Do(commands);
		Assert.Contains(sought, output);
		return output;
	}

	// A whole start: the commands, then quit.
	public string Run(string commands)
	{
		string output = Do(commands);
		Dispose();
		return output;
	}

	public void Dispose()
	{
		if (game == null) return;
		game.StandardInput.WriteLine("quit");
		game.WaitForExit();
		game.Dispose();
		game = null;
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
