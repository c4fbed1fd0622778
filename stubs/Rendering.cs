// Stand-in for Unity 4's cameras, renderers, materials, 2D colliders and image effects
// (UnityEngine is not here, and nothing is drawn), with only the members that the scripts call.
// Screen and world points are one to one. Graphics.Blit writes one line to standard output that
// names the shader and each value set on the material.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;

		// Sends OnRenderImage to each enabled behaviour of its object.
		public void Render()
		{
			foreach (Component c in gameObject.components.ToArray())
				if (c is MonoBehaviour b && b.enabled)
					Player.Send(b, "OnRenderImage", null, null);
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material[] sharedMaterials { get; set; } = new Material[0];
		public Material sharedMaterial => sharedMaterials.Length > 0 ? sharedMaterials[0] : null;
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class Texture : Object
	{
	}

	public class RenderTexture : Texture
	{
	}

	public class Shader : Object
	{
		public bool isSupported { get; }

		public Shader(string name, bool isSupported)
		{
			this.name = name;
			this.isSupported = isSupported;
		}
	}

	public class Material : Object
	{
		internal readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public Shader shader { get; }
		public int renderQueue { get; set; } = 2000;

		public Material(Shader shader) => this.shader = shader;

		public void SetFloat(string propertyName, float value) => values[propertyName] = value.ToString(CultureInfo.InvariantCulture);

		public void SetTexture(string propertyName, Texture value) => values[propertyName] = value ? value.name : "none";
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects => true;
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
			string line = "blit " + mat.shader.name + ":";
			foreach (KeyValuePair<string, string> v in mat.values)
				line += " " + v.Key + "=" + v.Value;
			Console.WriteLine(line);
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1, 1);
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }

		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D
	{
		// The direction is not followed: the hit is the collider whose box holds the origin.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D { collider = Under(origin) };

		// The first enabled box collider of an active object whose box around its position holds the point.
		internal static Collider2D Under(Vector2 point)
		{
			foreach (GameObject o in Player.objects)
			{
				BoxCollider2D box = o.GetComponent<BoxCollider2D>();
				Vector3 p = o.transform.position;
				if (o.activeInHierarchy && box && box.enabled && Math.Abs(point.x - p.x) <= box.size.x / 2 && Math.Abs(point.y - p.y) <= box.size.y / 2)
					return box;
			}
			return null;
		}
	}
}
