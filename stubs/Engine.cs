// The stand-in engine's own host class (not part of Unity's API): a host such as the example or a
// test plays the engine's part through it, running frames, setting input and resetting all state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static double time;
		internal static bool levelLoading;
		static readonly List<Routine> routines = new List<Routine> ();

		/// <summary>Whether Debug.Log writes to standard error (errors are always written).</summary>
		public static bool Logging = true;
		public static readonly List<string> OpenedURLs = new List<string> ();
		public static int Vibrations;
		public static Material BlitMaterial;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
		}

		/// <summary>Ends the scene and clears time, input, PlayerPrefs and what was recorded.</summary>
		public static void Reset ()
		{
			scene.Clear ();
			routines.Clear ();
			time = 0;
			levelLoading = false;
			Time.timeScale = 1;
			Application.loadedLevelName = "";
			Application.platform = RuntimePlatform.LinuxPlayer;
			PlayerPrefs.values.Clear ();
			Input.pointer = Vector3.zero;
			Input.down = Input.held = Input.up = false;
			Input.touches.Clear ();
			Input.axes.Clear ();
			Input.keys.Clear ();
			OpenedURLs.Clear ();
			Vibrations = 0;
			BlitMaterial = null;
		}

		/// <summary>One frame of step seconds: Start where due, Update, LateUpdate, then the coroutines
		/// whose wait has run out in scaled time; a level load ends the scene at the frame's end.</summary>
		public static void Frame (float step = 0.02f)
		{
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			MonoBehaviour[] scripts = scene.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ();
			foreach (MonoBehaviour script in scripts) {
				if (Live (script) && !script.started) {
					script.started = true;
					Call (script, "Start");
				}
			}
			foreach (string message in new[] { "Update", "LateUpdate" }) {
				foreach (MonoBehaviour script in scripts) {
					if (Live (script) && script.started)
						Call (script, message);
				}
			}
			foreach (Routine routine in routines.ToArray ()) {
				if (!Live (routine.owner, false))
					routines.Remove (routine);
				else if (time >= routine.due - 1e-4)
					Advance (routine);
			}
			if (levelLoading) {
				scene.Clear ();
				routines.Clear ();
				levelLoading = false;
			}
			Input.down = Input.up = false;
			Input.touches = Input.touches.Where (t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
				.Select (t => { if (t.phase == TouchPhase.Began) t.phase = TouchPhase.Stationary; return t; }).ToList ();
		}

		/// <summary>Frames of step seconds until the given time has passed.</summary>
		public static void Play (float seconds, float step = 0.1f)
		{
			for (int i = 0; i < Math.Round (seconds / step); i++)
				Frame (step);
		}

		public static void MouseDown (Vector3 position)
		{
			Input.pointer = position;
			Input.down = Input.held = true;
		}

		public static void MouseMove (Vector3 position)
		{
			Input.pointer = position;
		}

		public static void MouseUp ()
		{
			Input.held = false;
			Input.up = true;
		}

		/// <summary>Sets the touches of the next frame; one that began is held from then on, one that
		/// ended or was canceled is gone.</summary>
		public static void Touches (params Touch[] touches)
		{
			Input.touches = touches.ToList ();
		}

		public static void Axis (string name, float value)
		{
			Input.axes [name] = value;
		}

		public static void Key (string name, bool pressed)
		{
			if (pressed)
				Input.keys.Add (name);
			else
				Input.keys.Remove (name);
		}

		static bool Live (MonoBehaviour script, bool enabledOnly = true)
		{
			GameObject obj = script.gameObject;
			return (script.enabled || !enabledOnly) && obj.components.Contains (script) && scene.Contains (obj) && obj.activeInHierarchy;
		}

		static void Call (MonoBehaviour script, string name)
		{
			MethodInfo method = script.GetType ().GetMethod (name, Methods, null, Type.EmptyTypes, null);
			if (method != null)
				Call (script, method, null);
		}

		internal static void Call (MonoBehaviour script, MethodInfo method, object[] args)
		{
			try {
				method.Invoke (script, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		internal static Coroutine Run (MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add (routine);
			Advance (routine);
			return new Coroutine ();
		}

		static void Advance (Routine routine)
		{
			if (!routine.body.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = time + (wait == null ? 0 : wait.seconds);
		}
	}
}
