// Does the engine's part: builds level 0 (the menu) and level 1 (the match) as their scenes would,
// with a blank placeholder, named after its field, for each asset the scripts leave unassigned, then
// plays the commands typed on standard input into them.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Enemies built for waves 1 to 3, 41 in all; with one unit per enemy from z 5, wave 1 spans z 5 to
/// 10, wave 2 z 11 to 25 and wave 3 z 26 to 45.
/// </summary>
public static class Program
{
	static readonly int[] enemiesPerWave = { 6, 15, 20 };

	public static void Main()
	{
		Start();
		// Quit is checked before reading, so once a command quits, no further input line is
		// consumed.
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
			Do(line);
		PlayerPrefs.Save();
	}

	public static void Start()
	{
		// Clearing quit lets Start run again after a quit, as the tests do; loader has to be set
		// before Load, which calls it.
		Engine.quit = false;
		Engine.loader = Build;
		Engine.Load(0);
	}

	public static void Do(string line)
	{
		// Debug.Log prints each distinct message once per command, so clearing here lets a
		// repeated message show again.
		Engine.printed.Clear();
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float Number(int i) => float.Parse(words[i]);
		// Seconds become frames at 30 per second: 1.5 gives 45 frames.
		int Frames(int i) => (int)MathF.Round(Number(i) * 30);
		switch (words.FirstOrDefault())
		{
			case "tap": Hold(Number(1), Number(2), 1); break;
			case "hold": Hold(Number(1), Number(2), Frames(3)); break;
			case "key":
				// Held for one frame, then released for one, so on the second frame GetKeyUp finds
				// the key in lastKey and not in key.
				Input.key = Enum.Parse<KeyCode>(words[1]);
				Run(1);
				Input.key = null;
				Run(1);
				break;
			case "wait": Run(Frames(1)); break;
			case "screen":
				GUI.drawn.ForEach(Console.WriteLine);
				Console.WriteLine($"volume {AudioListener.volume} pause {AudioListener.pause}");
				if (Camera.main != null)
					Console.WriteLine($"fieldOfView {Camera.main.fieldOfView}");
				break;
			default: Console.WriteLine("commands: tap X Y, hold X Y S, key Escape, wait S, screen"); break;
		}
	}

	static void Hold(float x, float y, int frames)
	{
		// Fractions of the screen become pixels: 0.45 0.5 gives (360, 240). touchBegan holds only
		// for the first frame, because Frame clears it.
		Input.touch = (x * Screen.width, y * Screen.height);
		Input.touchBegan = true;
		Run(frames);
		Input.touch = null;
		Run(1);
	}

	static void Run(int frames)
	{
		for (int i = 0; i < frames && !Engine.quit; i++)
			Engine.Frame();
	}

	static void Build(int level)
	{
		if (level == 0)
		{
			var menu = new GameObject("Menu");
			menu.AddComponent<AudioSource>();
			menu.AddComponent<MainMenu>();
		}
		else
		{
			var player = new GameObject("Player");
			player.AddComponent<Camera>();
			player.AddComponent<GunHanddle>();
			var gameGUI = player.AddComponent<GameGUI>();
			player.AddComponent<SoundScript>();
			var waves = new GameObject[3];
			int z = 5;
			for (int w = 0; w < 3; w++)
			{
				waves[w] = new GameObject("wavePoint" + (w + 1));
				// Only wave 1 starts active; its enemies are active or not through their parent.
				waves[w].SetActive(w == 0);
				for (int i = 0; i < enemiesPerWave[w]; i++)
				{
					var enemy = new GameObject("enemy");
					enemy.transform.parent = waves[w].transform;
					// Every enemy sits on the line x = y = 0, so a shot along +z from the camera
					// at the origin hits the nearest enabled one.
					enemy.transform.position = new Vector3(0, 0, z++);
					enemy.AddComponent<Collider>();
					enemy.AddComponent<Hit_Body>();
					var move = enemy.AddComponent<iMove>();
					move.target = new Vector3(0, 0, 2);
					move.speed = 1;
				}
			}
			gameGUI.wavePoint1 = waves[0];
			gameGUI.wavePoint2 = waves[1];
			gameGUI.wavePoint3 = waves[2];
			// Wave 1's six enemies, picked by their parent, are also given as enemyArrayWave4.
			gameGUI.enemyArrayWave4 = Engine.objects.Where(o => o.transform.parent == waves[0].transform).ToArray();
		}
		// Each public field of a UnityEngine.Object type still null on any component gets a blank
		// asset named after the field, so drawn output shows that name.
		foreach (var component in Engine.objects.SelectMany(o => o.components))
			foreach (var field in component.GetType().GetFields().Where(f => typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && f.GetValue(component) == null))
			{
				var asset = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				asset.name = field.Name;
				if (asset is GUISkin skin)
					skin.customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() };
				field.SetValue(component, asset);
			}
	}
}
