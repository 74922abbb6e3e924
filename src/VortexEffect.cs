/*
 * Uses the same distortion call as TwirlEffect, with its own material and a default radius of 0.4
 * instead of 0.3.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Displacement/Vortex")]
[ExecuteInEditMode]
public class VortexEffect : ImageEffectBase
{
    public float angle = 50f;
    public Vector2 center = new Vector2(0.5f, 0.5f);
    public Vector2 radius = new Vector2(0.4f, 0.4f);

    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        ImageEffects.RenderDistortion(material, source, destination, angle, center, radius);
    }
}
