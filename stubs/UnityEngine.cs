// Stand-in for Unity's UnityEngine, not Unity itself: only the members that the scripts in src/
// call. The text host in stubs/Engine.cs plays the engine's part, so the scenes run in a terminal.
using System.Collections;
using UnityStandIn;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		private AudioSource source;

		public AudioSource audio
		{
			get { return source ??= new AudioSource(); }
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Current.StartCoroutine(routine, null);
		}

		public void StartCoroutine(string methodName)
		{
			Engine.Current.StartCoroutine(methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.Current.StopCoroutine(methodName);
		}
	}

	/// <summary>A scene object; here it only carries an AudioSource.</summary>
	public class GameObject
	{
		public string name;

		private AudioSource source;

		public AudioSource audio
		{
			get { return source ??= new AudioSource(); }
		}
	}

	/// <summary>A sound by name: there is no sound device, so the sound itself is a blank placeholder.</summary>
	public class AudioClip
	{
		public string name;
	}

	public class AudioSource
	{
		public AudioClip clip;

		public bool loop;

		/// <summary>Prints a line naming the clip in place of playing it.</summary>
		public void Play()
		{
			Engine.Current.Print("(sound: " + (clip == null ? "none" : clip.name) + ")");
		}

		public void Stop()
		{
		}
	}

	/// <summary>Styles are ignored by the text screen.</summary>
	public class GUIStyle
	{
	}

	public class GUIContent
	{
		public string text;

		public string tooltip;

		public GUIContent(string text, string tooltip)
		{
			this.text = text;
			this.tooltip = tooltip;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum EventType
	{
		Layout,
		MouseUp,
		Repaint,
	}

	/// <summary>The GUI event that OnGUI is running for.</summary>
	public class Event
	{
		public static Event current = new Event();

		public EventType type;
	}

	public static class GUI
	{
		public static string tooltip = string.Empty;

		public static void Box(Rect position, string text)
		{
			Engine.Current.Draw(string.IsNullOrEmpty(text) ? text : "== " + text + " ==");
		}

		public static void Label(Rect position, string text)
		{
			Engine.Current.Draw(text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Engine.Current.Draw(text);
		}

		public static bool Button(Rect position, string text)
		{
			return Engine.Current.Button(position, text, null);
		}

		public static bool Button(Rect position, GUIContent content)
		{
			return Engine.Current.Button(position, content.text, content.tooltip);
		}
	}

	public static class Random
	{
		/// <summary>An int from min up to max, max left out.</summary>
		public static int Range(int min, int max)
		{
			return Engine.Current.Random.Next(min, max);
		}
	}

	public static class Time
	{
		public static float time
		{
			get { return (float)Engine.Current.Now; }
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Engine.Current.LoadLevel(name);
		}
	}
}
