using UnityEngine;

/// <summary>
/// What a scene file gives the engine, written as code: objects with tags, parents and colliders,
/// script fields set by name, and HUD buttons seen through a HUD camera.
/// </summary>
public static class SceneKit
{
	// Where the HUD camera stands; it looks along +z, and a screen point (x, y) is the point
	// (x, y) away from it, so HUD objects sit far from the world's objects.
	public static readonly Vector3 HudOrigin = new Vector3 (0, 1000, 0);

	public static GameObject Make (string name, Transform parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject obj = new GameObject (name);
		obj.tag = tag;
		obj.transform.parent = parent;
		obj.SetActive (active);
		return obj;
	}

	public static GameObject Box (string name, Vector3 position, Vector3 size, string tag = "Untagged", Transform parent = null)
	{
		GameObject obj = Make (name, parent, tag);
		obj.transform.position = position;
		obj.AddComponent<BoxCollider> ().size = size;
		return obj;
	}

	public static Camera HudCamera ()
	{
		GameObject obj = Make ("Hud Camera");
		obj.transform.position = HudOrigin;
		return obj.AddComponent<Camera> ();
	}

	/// <summary>A HUD button at screen point (x, y).</summary>
	public static GameObject Button (string name, float x, float y, string tag = "Untagged", Transform parent = null)
	{
		return Box (name, HudOrigin + new Vector3 (x, y, 10), new Vector3 (2, 2, 1), tag, parent);
	}

	/// <summary>The screen point at which a HUD object is seen.</summary>
	public static Vector3 ScreenPoint (GameObject hudObject)
	{
		Vector3 offset = hudObject.transform.position - HudOrigin;
		return new Vector3 (offset.x, offset.y, 0);
	}

	/// <summary>A press on a HUD object in one frame and its release in the next.</summary>
	public static void Tap (GameObject hudObject)
	{
		Engine.MouseDown (ScreenPoint (hudObject));
		Engine.Frame ();
		Engine.MouseUp ();
		Engine.Frame ();
	}

	/// <summary>Sets the script's public fields by name, as a scene file does; names it lacks are passed over.</summary>
	public static T Wire<T> (T script, params object[] namesAndValues)
	{
		for (int i = 0; i < namesAndValues.Length; i += 2) {
			System.Reflection.FieldInfo field = script.GetType ().GetField ((string)namesAndValues [i]);
			if (field != null)
				field.SetValue (script, namesAndValues [i + 1]);
		}
		return script;
	}
}
