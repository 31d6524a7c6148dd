// Stand-in for the Unity host, not Unity itself: a plain engine that loads a scene's script from
// scenes/NAME.json, runs its frames on a virtual clock and draws its immediate-mode GUI as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

namespace UnityStandIn
{
	public class Engine
	{
		private class Routine
		{
			public IEnumerator Body;
			public string Name;
			public double WakeAt;
			public bool Done;
		}

		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>A wait ends in the first frame that is this close to its end or past it.</summary>
		private const double Slack = 1e-4;

		private static readonly JsonSerializerOptions SceneOptions = new JsonSerializerOptions
		{
			IncludeFields = true,
			UnmappedMemberHandling = JsonUnmappedMemberHandling.Disallow,
		};

		public static Engine Current { get; private set; }

		private readonly TextWriter output;
		private readonly List<Routine> routines = new List<Routine>();
		private List<string> drawn = new List<string>();
		private List<Rect> buttons = new List<Rect>();
		private List<Rect> shownButtons = new List<Rect>();
		private bool started;
		private string pendingLevel;
		private int frames;
		private float pointerX = -1, pointerY = -1;
		private bool click;

		public Engine(TextWriter output, System.Random random = null)
		{
			this.output = output;
			Random = random ?? new System.Random();
			Current = this;
		}

		public System.Random Random { get; }

		public MonoBehaviour Script { get; private set; }

		public double Now
		{
			get { return frames / 60.0; }
		}

		/// <summary>The last screen drawn: boxes and labels as text, buttons numbered from 1.</summary>
		public string Screen { get; private set; } = string.Empty;

		/// <summary>Loads scenes/NAME.json: the script with its constructor and field initialisers, then the public fields it lists.</summary>
		public void Load(string name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "scenes", name + ".json");
			using JsonDocument scene = JsonDocument.Parse(File.ReadAllText(path));
			JsonElement root = scene.RootElement;
			Type type = typeof(Engine).Assembly.GetType(root.GetProperty("script").GetString(), true);
			string fields = root.TryGetProperty("fields", out JsonElement values) ? values.GetRawText() : "{}";
			Script = (MonoBehaviour)JsonSerializer.Deserialize(fields, type, SceneOptions);
			if (root.TryGetProperty("audioClip", out JsonElement clip))
				Script.audio.clip = clip.Deserialize<AudioClip>(SceneOptions);
			routines.Clear();
			started = false;
		}

		/// <summary>Starts on a scene and plays it from commands, one a line, until q or the end of input.</summary>
		public void Play(string scene, TextReader input)
		{
			Print("Commands: a number clicks that button, h N hovers over button N, w S waits S seconds, an empty line lets a frame pass, q quits.");
			Load(scene);
			Frame();
			PrintScreen();
			string line;
			while ((line = input.ReadLine()) != null && line.Trim() != "q")
			{
				if (Command(line))
					PrintScreen();
			}
		}

		/// <summary>Runs one command and the frames it takes, and one frame more; false if it is not understood.</summary>
		public bool Command(string line)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				Frame();
				return true;
			}
			if (words.Length == 1 && int.TryParse(words[0], out int number))
			{
				if (!Point(number))
					return false;
				click = true;
				Frame();
			}
			else if (words.Length == 2 && words[0] == "h" && int.TryParse(words[1], out number))
			{
				if (!Point(number))
					return false;
			}
			else if (words.Length == 2 && words[0] == "w" && double.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double seconds) && seconds >= 0)
			{
				for (long i = (long)Math.Round(seconds * 60); i > 0; i--)
					Frame();
			}
			else
			{
				Print("Not a command: " + line.Trim());
				return false;
			}
			Frame();
			return true;
		}

		private bool Point(int number)
		{
			if (number < 1 || number > shownButtons.Count)
			{
				Print("There is no button " + number + ".");
				return false;
			}
			Rect rect = shownButtons[number - 1];
			pointerX = rect.x + rect.width / 2;
			pointerY = rect.y + rect.height / 2;
			return true;
		}

		/// <summary>One frame: the clock, Start once, Update, the coroutines due, then OnGUI with the click and OnGUI to draw.</summary>
		public void Frame()
		{
			Current = this;
			frames++;
			if (!started)
			{
				started = true;
				Call("Start");
			}
			Call("Update");
			foreach (Routine routine in routines.ToList())
			{
				if (!routine.Done && Now + Slack >= routine.WakeAt)
					Step(routine);
			}
			routines.RemoveAll(routine => routine.Done);
			GuiPass(click ? EventType.MouseUp : EventType.Layout);
			click = false;
			GuiPass(EventType.Repaint);
			Screen = string.Join(Environment.NewLine, drawn);
			shownButtons = buttons;
			if (pendingLevel != null)
			{
				Load(pendingLevel);
				pendingLevel = null;
			}
		}

		private void GuiPass(EventType type)
		{
			Event.current.type = type;
			drawn = new List<string>();
			buttons = new List<Rect>();
			GUI.tooltip = string.Empty;
			Call("OnGUI");
		}

		private void Call(string method)
		{
			Script.GetType().GetMethod(method, Members, Type.EmptyTypes)?.Invoke(Script, null);
		}

		public void StartCoroutine(IEnumerator body, string name)
		{
			Routine routine = new Routine { Body = body, Name = name };
			routines.Add(routine);
			Step(routine);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Script.GetType().GetMethod(methodName, Members, Type.EmptyTypes).Invoke(Script, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Routine routine in routines.Where(routine => routine.Name == methodName))
				routine.Done = true;
		}

		private void Step(Routine routine)
		{
			if (!routine.Body.MoveNext())
				routine.Done = true;
			else if (routine.Body.Current is WaitForSeconds wait)
				routine.WakeAt = Now + wait.seconds;
			else
				routine.WakeAt = Now + 0.5 / 60;
		}

		public void LoadLevel(string name)
		{
			pendingLevel = name;
		}

		public void Draw(string text)
		{
			if (!string.IsNullOrEmpty(text))
				drawn.Add(text);
		}

		/// <summary>Draws a button; in the click pass the first one under the pointer takes the click.</summary>
		public bool Button(Rect rect, string text, string tooltip)
		{
			bool inside = pointerX >= rect.x && pointerX < rect.x + rect.width && pointerY >= rect.y && pointerY < rect.y + rect.height;
			if (inside && tooltip != null)
				GUI.tooltip = tooltip;
			buttons.Add(rect);
			drawn.Add("[" + buttons.Count + "] " + text);
			if (!inside || !click)
				return false;
			click = false;
			return true;
		}

		public void Print(string line)
		{
			output.WriteLine(line);
		}

		private void PrintScreen()
		{
			output.WriteLine();
			output.WriteLine(Screen);
		}
	}
}
