// Stand-in for Unity's engine (UnityEngine): time, screen, input, saved preferences and the
// application. The host sets the input and the screen; no device stands behind them.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Screen size here is a fixed settable default of 1080 by 1920, where Unity reports the real
	/// display.
	/// </summary>
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeScale { get; set; } = 1f;

		internal static void Advance(float seconds)
		{
			unscaledDeltaTime = seconds;
			deltaTime = seconds * timeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			deltaTime = unscaledDeltaTime = time = 0f;
			timeScale = 1f;
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Touch? finger;
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 acceleration { get; set; }
		public static int touchCount => finger.HasValue ? 1 : 0;

		/// <summary>
		/// Ignores the index and returns the one finger, where Unity throws for an index not below
		/// touchCount.
		/// </summary>
		public static Touch GetTouch(int index) => finger.Value;

		/// <summary>
		/// An axis that was never set gives 0 here, where Unity throws for an axis not defined in
		/// its input settings.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		/// <summary>A finger goes down: phase Began on the next frame, held after it.</summary>
		public static void Press(Vector2 position)
		{
			finger = new Touch { position = position, phase = TouchPhase.Began };
		}

		public static void Release()
		{
			finger = null;
		}

		internal static void EndFrame()
		{
			if (finger is Touch held && held.phase == TouchPhase.Began)
				finger = new Touch { position = held.position, phase = TouchPhase.Stationary };
		}

		internal static void Reset()
		{
			finger = null;
			axes.Clear();
			acceleration = new Vector3(0f, 0f, 0f);
		}
	}

	/// <summary>Ints by key, written by Save to a file in the working directory and read back from it at first use.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(FileName))
						foreach (string line in File.ReadAllLines(FileName))
						{
							string[] pair = line.Split('=');
							if (pair.Length == 2 && int.TryParse(pair[1], out int value))
								values[pair[0].Trim()] = value;
						}
				}
				return values;
			}
		}

		public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FileName, lines);
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, int>();
		}
	}

	public static class Application
	{
		public static bool quitRequested;

		/// <summary>
		/// Only sets a flag for the host to read, where Unity closes the running player.
		/// </summary>
		public static void Quit()
		{
			quitRequested = true;
		}
	}
}
