// The example host: builds the game's scenes in code, loads "MainMenu", then reads commands from
// standard input (wait, tap, press, release, show, ad, quit) and prints what is seen and heard.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.Load("MainMenu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			int hash = line.IndexOf('#');
			string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Host.Say("> " + string.Join(" ", words));
			if (words[0] == "quit") break;
			string rest = string.Join(" ", words.Skip(1));
			try
			{
				switch (words[0])
				{
					case "wait": Host.Wait(Number(words[1])); break;
					case "tap": if (Press(words)) { Host.Step(); Host.Release(); Host.Step(); Host.Step(); } break;
					case "press": if (Press(words)) Host.Step(); break;
					case "release": Host.Release(); Host.Step(); break;
					case "ad": AdMob.ShowBanner(Number(words[1])); break;
					case "show": Show(); break;
					default: Host.Say("unknown command: " + words[0]); break;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Host.Say("usage: wait S | tap NAME | tap X Y | press NAME | press X Y | release | show | ad H | quit");
			}
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// Presses on a screen point, or on the centre of the first visible object of that name.
	static bool Press(string[] words)
	{
		if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
		    && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
		{
			Host.Press(x, y);
			return true;
		}
		// A name ending in * takes any name that starts so; live things (that take a tap) come first.
		string name = string.Join(" ", words.Skip(1));
		GameObject target = Host.Visible().Where(g => name.EndsWith("*") ? g.name.StartsWith(name.TrimEnd('*')) : g.name == name)
		                        .OrderBy(g => g.collider != null && g.collider.enabled ? 0 : 1).FirstOrDefault();
		if (target == null) { Host.Say("not on screen: " + name); return false; }
		Vector2 p = Host.ToScreen(target.transform.position);
		Host.Press(p.x, p.y);
		return true;
	}

	static void Show()
	{
		Host.Say("scene " + Application.loadedLevelName);
		foreach (GameObject go in Host.Visible())
		{
			Vector2 p = Host.ToScreen(go.transform.position), corner = Host.ToScreen(go.transform.position + go.transform.lossyScale);
			Material m = go.renderer.sharedMaterial;
			string look = m == null ? "-" : m.mainTexture != null ? m.mainTexture.name : m.name;
			string alpha = m != null && m.color.a < 0.995f ? " alpha " + Math.Max(0f, m.color.a).ToString("0.00", CultureInfo.InvariantCulture) : "";
			Host.Say(string.Format(CultureInfo.InvariantCulture, "  {0} at {1:0},{2:0} size {3:0}x{4:0} {5}{6}",
			                       go.name, p.x, p.y, Math.Abs(corner.x - p.x), Math.Abs(corner.y - p.y), look, alpha));
		}
	}
}
