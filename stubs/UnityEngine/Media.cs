// Stand-in for the Unity engine: texts, sound, sprites, renderers, materials, textures and meshes.
// Nothing is drawn or heard; each keeps the state that the scripts set.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GUIText : Component
	{
		public string text = "";
		public Color color = Color.white;

		// A box round the object's viewport position: 16 pixels wide a character, 32 high.
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			return Math.Abs(screenPosition.x - p.x * Screen.width) <= text.Length * 8 && Math.Abs(screenPosition.y - p.y * Screen.height) <= 16;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		/// <summary>
		/// Nothing here ever clears isPlaying, while Unity sets it false when a clip that does not
		/// loop ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// An empty body: Unity plays the clip once, while here nothing happens and isPlaying is
		/// left as it was.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material() };

		public Material material { get { return materials[0]; } }

		internal override Component CopyTo(GameObject g)
		{
			Renderer r = (Renderer)base.CopyTo(g);
			r.materials = materials.Select(m => m.Copy()).ToArray();
			return r;
		}
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

		public Vector4 GetVector(string propertyName)
		{
			Vector4 v;
			vectors.TryGetValue(propertyName, out v);
			return v;
		}

		public void SetVector(string propertyName, Vector4 vector) { vectors[propertyName] = vector; }

		internal Material Copy()
		{
			Material m = (Material)MemberwiseClone();
			m.vectors = new Dictionary<string, Vector4>(vectors);
			return m;
		}
	}

	public class Texture : Object { }

	// A new texture is opaque white, as the blank placeholders of the level pictures need.
	public class Texture2D : Texture
	{
		public readonly int width, height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		public Color32[] GetPixels32() { return Enumerable.Repeat(new Color32(255, 255, 255, 255), width * height).ToArray(); }
	}

	public class Mesh : Object
	{
		Vector3[] points = new Vector3[0];
		public Color32[] colors32;

		public Vector3[] vertices { get { return (Vector3[])points.Clone(); } set { points = (Vector3[])value.Clone(); } }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();

		internal override Component CopyTo(GameObject g)
		{
			MeshFilter f = (MeshFilter)base.CopyTo(g);
			f.mesh = new Mesh { vertices = mesh.vertices, colors32 = mesh.colors32 };
			return f;
		}
	}
}
