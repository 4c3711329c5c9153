// Stand-in of the Unity 4 engine (UnityEngine): plain holders for sound, particles, rendering and GUI (nothing is
// played or drawn), and WWW, whose answers come from the ad server stand-in (stubs/AdServer.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public float startSpeed;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Renderer : Component
	{
		public Material[] sharedMaterials = new Material[0];
		public Material sharedMaterial { get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; } set { sharedMaterials = new[] { value }; } }
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public int renderQueue;
		public Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();
		public Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		public Material(Shader shader) { this.shader = shader; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { textureOffsets[propertyName] = offset; }
		public void SetVector(string propertyName, Vector4 vector) { vectors[propertyName] = vector; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
		public static void WarmupAllShaders() { }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public byte[] image;
		public Texture2D(int width, int height, TextureFormat format = TextureFormat.ARGB32, bool mipmap = false) { this.width = width; this.height = height; }
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.matrix = new Matrix4x4 { rotation = angle, pivot = pivotPoint }; }
	}

	/// <summary>Done at once: the ad server stand-in answers URLs on its host; another host gives an error and empty text.</summary>
	public class WWW
	{
		public string text = "";
		public byte[] bytes = new byte[0];
		public string error;

		public WWW(string url)
		{
			Uri uri;
			if (Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.Host == AdServer.Host && !AdServer.down) text = AdServer.Answer(uri, out bytes);
			else error = "Couldn't resolve host name";
		}

		/// <summary>Takes the size from a PNG header, when the bytes hold one.</summary>
		public void LoadImageIntoTexture(Texture2D texture)
		{
			texture.image = bytes;
			if (bytes.Length < 24) return;
			texture.width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
			texture.height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
		}
	}
}
