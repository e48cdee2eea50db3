// Stand-in for the engine's sample image-effect helpers ImageEffectBase and ImageEffects.RenderDistortion
// (not their code), written from SepiaToneEffect, TwirlEffect and VortexEffect in src/: the effect's
// material is made from its shader, and a distortion sets its angle, centre and radius before the blit.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material effectMaterial;

	protected Material material
	{
		get { return effectMaterial ?? (effectMaterial = new Material(shader)); }
	}
}

public static class ImageEffects
{
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("_Angle", angle);
		material.SetVector("_Center", center);
		material.SetVector("_Radius", radius);
		Graphics.Blit(source, destination, material);
	}
}
