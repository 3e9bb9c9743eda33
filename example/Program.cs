/*
 * Drives the game from typed console commands without a screen. Main starts the engine on the save
 * folder, prints a status line, then runs one command per input line until input ends or the game
 * quits. Start resets the engine, builds the PlayerStats and Sounds objects with their audio
 * sources and clips, registers the scenes and loads scene 0. Each command sets keys, touches or a
 * click and then steps frames. Run answers with Status, or with Show's line for "show".
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: makes the objects kept through every scene, registers the scenes, loads the
/// first, then turns typed commands into frames, keys, touches and clicks.
/// </summary>
public static class Game {
	public const string savePath = "save";

	/// <summary>
	/// Reset has to come first because it clears the scene list, timers and input. Register has to
	/// come before Load(0), or SceneIndex finds no scene 0 and throws.
	/// </summary>
	public static void Start(string dataPath) {
		Engine.Reset();
		Screen.width = 800;
		Screen.height = 480;
		Directory.CreateDirectory(dataPath);
		Application.persistentDataPath = dataPath;
		new GameObject("PlayerStats").AddComponent<PlayerStats>();
		GameObject sounds = new GameObject("Sounds");
		SoundsScript soundsScript = sounds.AddComponent<SoundsScript>();
		soundsScript.sfxPlayer = sounds.AddComponent<AudioSource>();
		soundsScript.musicPlayer = sounds.AddComponent<AudioSource>();
		soundsScript.songs = new[] { new AudioClip("song0"), new AudioClip("song1") };
		soundsScript.death = new AudioClip("death");
		soundsScript.levelComplete = new AudioClip("levelComplete");
		Scenes.Register();
		Engine.Load(0);
	}

	public static void Frames(int count) {
		// Stops after the frame in which Application.Quit sets Engine.quit, so "frames 100" may
		// run fewer frames.
		for (int i = 0; i < count && !Engine.quit; i++) { Engine.Frame(); }
	}

	/// <summary>Holds the key for that many frames and lets go on the next.</summary>
	public static void Hold(KeyCode key, int frames) {
		// "hold Space 3" runs four frames: GetKeyDown is true in frame 1, GetKey stays true
		// through frame 3, and GetKeyUp is true in frame 4. "key" is the same with 1 frame, so it
		// takes two frames.
		Input.SetKey(key, true);
		Frames(frames);
		Input.SetKey(key, false);
		Frames(1);
	}

	/// <summary>One frame with one touch at the middle of the button's GUITexture.</summary>
	public static void Touch(string name, TouchPhase phase) {
		GUITexture button = Active(name).guiTexture;
		if (button == null) { throw new ArgumentException(name + " is no on-screen button"); }
		Rect r = button.pixelInset;
		// For a pixelInset of (20, 20, 100, 100) the touch lands at (70, 70).
		Input.touches = new[] { new Touch { position = new Vector2(r.x + r.width / 2, r.y + r.height / 2), phase = phase } };
		Frames(1);
		// Clearing the touches stops later frames from seeing the same touch again.
		Input.touches = new Touch[0];
	}

	/// <summary>A mouse click on the object, then a frame.</summary>
	public static void Click(string name) {
		// The message goes straight to the object, with no hit test or position check.
		Active(name).SendMessage("OnMouseUpAsButton");
		Frames(1);
	}

	static GameObject Active(string name) {
		GameObject go = GameObject.Find(name);
		if (go == null) { throw new ArgumentException("no active object named " + name); }
		return go;
	}

	static string F(float f) { return f.ToString("0.##"); }

	public static string Status() {
		string line = "t " + F(Time.timeSinceLevelLoad) + " scene " + Application.loadedLevel + " " + Application.loadedLevelName;
		GameObject player = Engine.SceneObjects().FirstOrDefault(go => go.tag == "Player");
		PlayerStats stats = PlayerStats.getInstance();
		if (player != null) {
			line += " | player " + player.transform.position + " v " + player.rigidbody2D.velocity + " health " + F(stats.health)
				+ " keys [" + string.Join(",", stats.keys.Where(k => k.Value).Select(k => k.Key)) + "]";
		}
		GameObject fader = GameObject.FindGameObjectWithTag("Fader");
		AudioSource music = SoundsScript.instance.musicPlayer;
		return line + " | highest " + stats.highestLevelBeaten + " fader " + (fader == null ? "-" : F(fader.guiTexture.color.a))
			+ " music " + (music.isPlaying ? music.clip.name : "off") + " timeScale " + F(Time.timeScale);
	}

	public static string Show(string name) {
		// Looks through SceneObjects, so unlike Touch and Click it also finds inactive objects.
		GameObject go = Engine.SceneObjects().FirstOrDefault(o => o.name == name);
		if (go == null) { throw new ArgumentException("no object named " + name); }
		Transform t = go.transform;
		string line = name + " active " + go.activeInHierarchy + " position " + t.position + " z rotation " + F(t.rotation.eulerAngles.z) + " x scale " + F(t.localScale.x);
		TextMesh text = go.GetComponent<TextMesh>();
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		Animator animator = go.GetComponent<Animator>();
		if (text != null) { line += " text \"" + text.text + "\""; }
		if (sprite != null) { line += " sprite " + (sprite.sprite == null ? "-" : sprite.sprite.name) + " shown " + sprite.enabled + " colour " + sprite.color; }
		if (animator != null) { line += " animator {" + string.Join(", ", animator.parameters.Select(p => p.Key + " " + p.Value)) + "}"; }
		if (go.rigidbody2D != null) { line += " velocity " + go.rigidbody2D.velocity; }
		return line;
	}

	/// <summary>Carries out one typed command and gives what to print.</summary>
	public static string Run(string command) {
		// Extra spaces are dropped, and an empty line gives "", which falls to the help text.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length == 0 ? "" : words[0]) {
			case "frames": Frames(int.Parse(words[1])); break;
			case "hold": Hold(Enum.Parse<KeyCode>(words[1]), int.Parse(words[2])); break;
			case "key": Hold(Enum.Parse<KeyCode>(words[1]), 1); break;
			case "touch": Touch(words[1], Enum.Parse<TouchPhase>(words[2])); break;
			case "click": Click(words[1]); break;
			case "show": return Show(words[1]);
			default: return "error: commands are frames N, hold KEY N, key KEY, touch NAME PHASE, click NAME, show NAME";
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
			return "error: " + e.Message;
		}
		return Status();
	}

	public static void Main() {
		Start(savePath);
		Console.WriteLine(Status());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) { Console.WriteLine(Run(line)); }
	}
}
