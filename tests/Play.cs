using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>Loads a scene of the example, as the program starts it, and reaches its objects.</summary>
static class Play {
	/// <summary>Starts the game afresh in a new save folder, loads the scene and lets its fade-in end.</summary>
	public static void Scene(int index, Action before = null) {
		Game.Start(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
		before?.Invoke();
		Engine.Load(index);
		Game.Frames(150);
	}

	public static PlayerStats Stats { get { return PlayerStats.getInstance(); } }

	public static GameObject Get(string name) { return Engine.SceneObjects().First(go => go.name == name); }

	public static T Get<T>(string name) where T : Component { return Get(name).GetComponent<T>(); }

	public static Vector3 At(string name) { return Get(name).transform.position; }

	public static AudioSource Sfx { get { return SoundsScript.instance.sfxPlayer; } }

	/// <summary>Runs frames until done, failing if that takes over 100 s.</summary>
	public static void Until(Func<bool> done) {
		for (int i = 0; i < 5000 && !done(); i++) { Game.Frames(1); }
		Xunit.Assert.True(done());
	}
}
