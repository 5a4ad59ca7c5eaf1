// Plain stand-in for the rest of the Unity engine that the scripts call: time, saved settings, the
// application, logging, cameras, renderers and sound. Sound and web pages are printed, not played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	static public class Time
	{
		static public float timeScale = 1;

		/// <summary>
		/// Always Player.step (0.02) times timeScale here, unlike Unity, where deltaTime is the
		/// measured length of the last frame.
		/// </summary>
		static public float deltaTime
		{
			get { return Player.step * timeScale; }
		}

		static public float time
		{
			get { return (float)Player.clock; }
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	static public class PlayerPrefs
	{
		/// <summary>
		/// Settings live only in memory and are lost when the process ends, unlike Unity's
		/// PlayerPrefs, which are saved on the device.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static Dictionary<string, string> strings = new Dictionary<string, string>();

		static public int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		static public void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		static public string GetString(string key, string defaultValue)
		{
			string value;
			return strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		static public void SetString(string key, string value)
		{
			strings[key] = value;
		}
	}

	static public class Application
	{
		static public string loadedLevelName
		{
			get { return Player.level; }
		}

		static public void LoadLevel(string name)
		{
			Player.pending = name;
		}

		static public void OpenURL(string url)
		{
			Console.WriteLine("url " + url);
		}

		static public void Quit()
		{
			Console.WriteLine("quit");
			Player.quit = true;
		}
	}

	static public class Handheld
	{
		static public void StopActivityIndicator()
		{
		}
	}

	static public class Debug
	{
		static public void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Camera : Component
	{
		static public Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
	}

	public class Material : Object
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 value)
		{
			offsets[name] = value;
		}

		public void SetTextureScale(string name, Vector2 value)
		{
			scales[name] = value;
		}

		public Vector2 GetTextureOffset(string name)
		{
			return offsets[name];
		}

		public Vector2 GetTextureScale(string name)
		{
			return scales[name];
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class LineRenderer : Renderer
	{
		internal List<Vector3> points = new List<Vector3> { Vector3.zero, Vector3.zero };

		public void SetVertexCount(int count)
		{
			while (points.Count < count)
				points.Add(Vector3.zero);
			points.RemoveRange(count, points.Count - count);
		}

		public void SetPosition(int index, Vector3 position)
		{
			points[index] = position;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool loop;
		public AudioClip clip;
		/// <summary>
		/// Stays true until Stop, even for a clip that does not loop, unlike Unity, where isPlaying
		/// turns false when the clip ends.
		/// </summary>
		public bool isPlaying;

		public void Play()
		{
			Console.WriteLine("plays " + clip.name);
			isPlaying = true;
		}

		public void Stop()
		{
			Console.WriteLine("stops " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound " + clip.name);
		}
	}
}
