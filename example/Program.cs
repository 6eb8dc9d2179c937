// The start: does the engine's part around the game's scripts. It builds the scenes, opens
// CarSelection, then turns each line of standard input into a load, click, key, contact or wait,
// running one frame after each (two after load, so the scene has started; wait runs its own); show prints what the scene shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

Scenes.Register();
Advertisement.Ready = true;
Application.LoadLevel("CarSelection");
Engine.Run(2 * Engine.FrameLength);
string line;
while ((line = Console.ReadLine()) != null)
{
	var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0) continue;
	try
	{
		switch (w[0])
		{
		case "load":
			if (int.TryParse(w[1], out int index)) Application.LoadLevel(index);
			else Application.LoadLevel(w[1]);
			Engine.Frame();
			break;
		case "click":
			if (!Engine.Click(w[1])) throw new ArgumentException();
			break;
		case "key":
			Engine.Press(Enum.GetValues<KeyCode>().First(k => k.ToString() == w[1].ToUpperInvariant()));
			break;
		case "wait":
			Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
			continue;
		case "shoot":
			Scenes.Shoot(Find(w[1]));
			break;
		case "hit":
			Engine.Touch(Find(w[1]), Find(w[2]));
			break;
		case "ads" when w[1] is "on" or "off":
			Advertisement.Ready = w[1] == "on";
			continue;
		case "show":
			Show();
			continue;
		default:
			Console.WriteLine("unknown command: " + line);
			continue;
		}
		Engine.Frame();
	}
	catch (Exception)
	{
		Console.WriteLine("unknown name in: " + line);
	}
}

static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException(name);

static void Show()
{
	Console.WriteLine("scene " + Application.loadedLevel);
	foreach (var g in Engine.Objects)
	{
		var text = g.GetComponent<Text>();
		var button = g.GetComponent<Button>();
		var state = g.GetComponent<Animator>()?.state;
		var p = g.transform.position;
		Console.WriteLine("  " + g.name
			+ (text != null ? " \"" + text.text + "\"" : "")
			+ (button != null && !button.interactable ? " (not interactable)" : "")
			+ (state != null ? " playing " + state : "")
			+ (p.x != 0 || p.y != 0 || p.z != 0 ? " at " + p : ""));
	}
	var gm = GameManager.Instance;
	Console.WriteLine($"timeScale {Time.timeScale} volume {AudioListener.volume} Gun {gm.Gun} Sounds {gm.Sounds} Cash {PlayerPrefs.GetInt("Cash")}");
}
