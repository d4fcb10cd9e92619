using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The example host: starts the game in MainMenu and plays it from typed lines, a command a line
/// (click, touch, key, hold, release, wait, screen, prefs); each frame is 0.02 s.
/// </summary>
public static class Program
{
	static bool quit;

	/// <summary>Registers the scenes and loads the first, with the preferences kept in the given file.</summary>
	public static void Start(string prefsFile)
	{
		PlayerPrefs.path = prefsFile;
		Scenes.Register();
		quit = false;
		Host.quit = () => { quit = true; Host.output("quit"); };
		Time.timeScale = 1;
		Input.held.Clear();
		Input.touches = new Touch[0];
		GUI.calls.Clear();
		Host.Load(0);
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>Runs one command; false once the game has quit.</summary>
	public static bool Run(string line)
	{
		var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "click":
				Input.click = new Vector2(Number(words[1]), Number(words[2]));
				Host.Frame();
				break;
			case "touch":
				Input.touches = Enumerable.Range(0, (words.Length - 1) / 2)
					.Select(i => new Touch { position = new Vector2(Number(words[1 + 2 * i]), Number(words[2 + 2 * i])) }).ToArray();
				break;
			case "key":
				Input.pressed.Add(Enum.Parse<KeyCode>(words[1]));
				Host.Frame();
				break;
			case "hold":
				Input.held.Add(Enum.Parse<KeyCode>(words[1]));
				break;
			case "release":
				Input.held.Remove(Enum.Parse<KeyCode>(words[1]));
				break;
			case "wait":
				for (int i = (int)Math.Round(Number(words[1]) / 0.02f); i > 0 && !quit; i--) Host.Frame();
				break;
			case "screen":
				foreach (var call in GUI.calls) Host.output(call.ToString());
				foreach (var o in Host.objects) Host.output(Describe(o));
				Host.output("audio listener " + (AudioListener.pause ? "paused" : "playing"));
				break;
			case "prefs":
				foreach (var pair in PlayerPrefs.All) Host.output(pair.Key + " = " + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
				break;
			case null:
				break;
			default:
				Host.output("unknown command: " + line);
				break;
		}
		return !quit;
	}

	/// <summary>An object as the screen shows it: name, place, renderer, sound, particles and text.</summary>
	public static string Describe(GameObject o)
	{
		var text = o.name + " " + o.transform.position;
		if (o.renderer is Renderer r)
			text += " renderer " + (r.enabled ? "on" : "off") + (r.material.mainTexture ? " " + r.material.mainTexture.name : "")
				+ " offset " + r.material.mainTextureOffset + (r.material.color.b < 1 ? " tinted" : "");
		if (o.audio is AudioSource a && a.clip)
			text += " audio " + a.clip.name + (a.isPlaying ? " playing" : " stopped") + (a.mute ? " muted" : "");
		if (o.particleEmitter is ParticleEmitter p) text += p.emit ? " emitting" : " not emitting";
		if (o.GetComponent<TextMesh>() is TextMesh t) text += " text \"" + t.text + "\"";
		return text;
	}

	public static void Main()
	{
		Start(Environment.GetEnvironmentVariable("GAME_PREFS") ?? "PlayerPrefs.txt");
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) { }
	}
}
