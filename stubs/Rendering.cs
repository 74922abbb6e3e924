// Stand-in for the Unity 4 engine's camera, audio, sprite, text, particle and rendering types. Nothing
// is drawn or heard: each holds the values the scripts set, and Graphics.Blit records its material.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>As an orthographic camera of one unit a pixel: the screen point's x and y are offsets
		/// from the camera along its right and up axes, and the ray runs along its forward.</summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (transform.position + transform.rotation * new Vector3 (position.x, position.y, 0), transform.forward);
		}

		/// <summary>Hands a frame to OnRenderImage of each enabled script on the camera.</summary>
		public void Render ()
		{
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour> ().ToArray ()) {
				MethodInfo method = script.GetType ().GetMethod ("OnRenderImage", Engine.Methods);
				if (script.enabled && method != null)
					Engine.Call (script, method, new object[] { new RenderTexture (1, 1, 0), new RenderTexture (1, 1, 0) });
			}
		}
	}

	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class ParticleAnimator : Component
	{
		public float sizeGrow;
	}

	public class RenderTexture : Object
	{
		public RenderTexture (int width, int height, int depth)
		{
		}
	}

	public class Shader : Object
	{
		public static Shader Find (string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public Shader shader;

		public Material (Shader shader)
		{
			this.shader = shader;
		}

		public void SetFloat (string propertyName, float value)
		{
			values [propertyName] = value;
		}

		public float GetFloat (string propertyName)
		{
			return (float)values [propertyName];
		}

		public void SetVector (string propertyName, Vector4 value)
		{
			values [propertyName] = value;
		}

		public Vector4 GetVector (string propertyName)
		{
			return (Vector4)values [propertyName];
		}
	}

	public static class Graphics
	{
		public static void Blit (RenderTexture source, RenderTexture dest, Material mat)
		{
			Engine.BlitMaterial = mat;
		}
	}

	public sealed class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	public sealed class ExecuteInEditMode : System.Attribute
	{
	}
}
