// Stand-in for the Unity 4 engine's services: Time, Application, Input, PlayerPrefs (in memory),
// Debug (to standard error), Handheld and the coroutine yield types. A host sets input and platform
// through Engine; what the scripts would send out (addresses, vibrations) is recorded there.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName = "";

		/// <summary>Names the level at once; the scene's objects end when the frame ends.</summary>
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Engine.levelLoading = true;
		}

		public static void OpenURL (string url)
		{
			Engine.OpenedURLs.Add (url);
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Vector3 pointer;
		internal static bool down, held, up;
		internal static List<Touch> touches = new List<Touch> ();
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static HashSet<string> keys = new HashSet<string> ();

		public static Vector3 mousePosition { get { return pointer; } }
		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}

		/// <summary>
		/// Only button 0 is modelled: any other button always reads false here, where Unity reports
		/// it.
		/// </summary>
		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButton (int button)
		{
			return button == 0 && held;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && up;
		}

		public static float GetAxis (string axisName)
		{
			float value;
			return axes.TryGetValue (axisName, out value) ? value : 0;
		}

		public static bool GetKey (string name)
		{
			return keys.Contains (name);
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static string GetString (string key)
		{
			object value;
			return values.TryGetValue (key, out value) && value is string ? (string)value : "";
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static void Save ()
		{
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			// Writes nothing unless Engine.Logging is set, unlike Unity, which always logs;
			// LogError below writes regardless.
			if (Engine.Logging)
				Console.Error.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.Error.WriteLine ("Error: " + message);
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Handheld
	{
		public static void Vibrate ()
		{
			Engine.Vibrations++;
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction
	{
	}
}
