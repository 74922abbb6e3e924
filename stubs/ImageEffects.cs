// Stand-in for Unity's Standard Assets image-effect base (ImageEffectBase, ImageEffects) that the
// sepia, twirl and vortex effects extend: a material made once from the effect's shader, and the
// distortion helper that hands its values to that material before drawing the frame through it.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material madeMaterial;

	protected Material material {
		get {
			if (madeMaterial == null)
				madeMaterial = new Material (shader);
			return madeMaterial;
		}
	}
}

public static class ImageEffects
{
	public static void RenderDistortion (Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat ("_Angle", angle);
		material.SetVector ("_CenterRadius", new Vector4 (center.x, center.y, radius.x, radius.y));
		Graphics.Blit (source, destination, material);
	}
}
