// A stand-in for the Unity engine's renderer, animator, text, GUI textures and sound: there is no screen and no
// sound device, so each only keeps what the scripts set, for the host to read.
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		/// <summary>The size of the box that bounds covers, centred on the object.</summary>
		public Vector2 size = new Vector2(1, 1);
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
		public Sprite sprite;
	}

	/// <summary>A named blank placeholder.</summary>
	public class Sprite : Object {
		public Sprite(string name) { this.name = name; }
	}

	/// <summary>A named blank placeholder.</summary>
	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Keeps its parameters; nothing is animated.</summary>
	public class Animator : Component {
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
	}

	public class TextMesh : Component {
		public string text;
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Color color = Color.white;
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop, isPlaying;
		/// <summary>Every clip PlayOneShot was given, in order.</summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}
}
