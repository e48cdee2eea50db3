// Stand-in for the Unity engine's components and assets (not the engine's code), written from the calls
// in src/: Animator keeps its parameters, Camera projects with a plain perspective, Graphics.Blit passes
// an image through a material and records it. Art, sound and fonts are blank named assets.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1;
		readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
		readonly Dictionary<int, float> floats = new Dictionary<int, float>();

		// The same name always gives the same number (FNV-1a).
		public static int StringToHash(string name)
		{
			unchecked
			{
				uint hash = 2166136261;
				foreach (char ch in name) hash = (hash ^ ch) * 16777619;
				return (int)hash;
			}
		}
		public void SetBool(int id, bool value) { bools[id] = value; }
		public bool GetBool(int id) { return bools.TryGetValue(id, out bool value) && value; }
		public void SetFloat(int id, float value) { floats[id] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material ownMaterial;
		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material((Shader)null)); }
			set { ownMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component { }

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;

		// Viewport (0..1 from the bottom left) at distance z in front of the camera, to world space.
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfHeight = (float)System.Math.Tan(fieldOfView * System.Math.PI / 360) * position.z;
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x * 2 - 1) * halfWidth, (position.y * 2 - 1) * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 onNearPlane = ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, nearClipPlane));
			return new Ray(onNearPlane, onNearPlane - transform.position);
		}
	}

	public class Shader : Object { }

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; name = shader == null ? "Default" : shader.name; }
		public void SetFloat(string property, float value) { properties[property] = value; }
		public void SetVector(string property, Vector2 value) { properties[property] = value; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class RenderTexture : Texture { }
	public class Font : Object { }
	public class AudioClip : Object { }
	public class TextAsset : Object
	{
		public string text = "";
	}

	public static class Graphics
	{
		public static readonly List<string> blits = new List<string>();
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
		{
			blits.Add(source.name + " -> " + mat.name + " -> " + dest.name);
		}
	}
}
