// Stand-in for the Unity engine: audio, lights, renderers, particles, cameras, canvases and GUI
// elements as plain state, with no output.

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	public class Light : Behaviour
	{
		public float range { get; set; } = 10f;
		public float intensity { get; set; } = 1f;
	}

	public class Renderer : Component
	{
		Material current;
		public Material material { get { return current ?? (current = new Material()); } set { current = value; } }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera on an object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
	}

	/// <summary>A disabled Canvas hides its screen: its uGUI and the OnGUI of scripts under it.</summary>
	public class Canvas : Behaviour { }

	public class GUIText : Behaviour
	{
		public string text { get; set; }
		public int fontSize { get; set; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset { get; set; }
	}
}
