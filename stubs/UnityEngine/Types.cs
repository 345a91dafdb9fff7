// Stand-in for Unity's engine, not Unity itself: the small types, settings and components that
// the game's scripts use, with just the members they call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this static dictionary for the life of the process, while Unity's
		/// PlayerPrefs keeps them on disk between runs.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}

		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static bool quitting;

		/// <summary>
		/// Prints the URL where Unity would open it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}

		/// <summary>
		/// Prints and raises the flag instead of closing the player, as Unity's Quit does.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("quit");
			quitting = true;
		}

		public static void LoadLevel(string name)
		{
			SceneManagement.SceneManager.LoadScene(name);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 up = new Vector3(0, 1, 0);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public struct Color
	{
		public float r, g, b;
		public static readonly Color green = new Color { g = 1 };
		public static readonly Color red = new Color { r = 1 };
	}

	public class Material : Object
	{
		public Color color;
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material();
	}

	public class AudioSource : Behaviour
	{
		public bool mute, playOnAwake, loop;
		public float spatialBlend;
	}

	public class AudioClip : Object
	{
	}

	public class Animation : Behaviour
	{
		string playing;

		public void CrossFade(string animation)
		{
			playing = animation;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out bool value) && value;
		}
	}

	public class Camera : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class HideInInspector : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}
	}
}
