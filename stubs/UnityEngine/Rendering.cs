// Stand-in for the Unity engine (UnityEngine): Camera (with plain projection maths), Screen, renderers, Material, Shader, textures and fonts; they keep what is set, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	[Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }
	public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredLighting = 2 }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public sealed class Screen
	{
		/// <summary>
		/// The screen size is fixed at 1280 by 720 in this stub, unlike Unity, which reports the
		/// real window or display size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float depth;
		public int cullingMask = -1;
		public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public DepthTextureMode depthTextureMode;
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
		public RenderTexture targetTexture;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		// the first enabled camera tagged MainCamera
		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras)
					if (c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}

		// the enabled cameras on active objects
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> r = new List<Camera>();
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
				{
					Camera c = (Camera)o;
					if (c.enabled) r.Add(c);
				}
				return r.ToArray();
			}
		}
		public static int allCamerasCount { get { return allCameras.Length; } }

		// the screen part the camera draws to, in pixels
		Rect PixelRect() { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
		float Aspect() { Rect r = PixelRect(); return r.height > 0f ? r.width / r.height : 1f; }

		// half the view's height at distance z (camera space: x right, y up, z along the view)
		float HalfHeight(float z) { return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z; }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfH = HalfHeight(c.z);
			float vx = 0.5f, vy = 0.5f;
			if (halfH != 0f)
			{
				vx = 0.5f + c.x / (2f * halfH * Aspect());
				vy = 0.5f + c.y / (2f * halfH);
			}
			Rect r = PixelRect();
			return new Vector3(r.x + vx * r.width, r.y + vy * r.height, c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect r = PixelRect();
			float vx = (position.x - r.x) / r.width, vy = (position.y - r.y) / r.height;
			float halfH = HalfHeight(position.z);
			Vector3 c = new Vector3((vx - 0.5f) * 2f * halfH * Aspect(), (vy - 0.5f) * 2f * halfH, position.z);
			return transform.position + transform.rotation * c;
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			if (orthographic) return new Ray(near, transform.forward);
			return new Ray(transform.position, near - transform.position);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] m_Materials = new Material[0];
		[NonSerialized] bool m_Instanced;

		// as in Unity, material/materials give this renderer's own copies of the materials it was given
		public Material material
		{
			get { if (m_Materials.Length == 0) m_Materials = new Material[] { new Material((Shader)null) }; Instance(); return m_Materials[0]; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; m_Instanced = true; }
		}
		public Material[] materials
		{
			get { Instance(); return (Material[])m_Materials.Clone(); }
			set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; m_Instanced = true; }
		}
		void Instance()
		{
			if (m_Instanced) return;
			m_Instanced = true;
			for (int i = 0; i < m_Materials.Length; i++)
				if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]);
		}

		/// <summary>
		/// The bounds here are a zero-size box at the object's position, unlike Unity, which gives
		/// the world-space box around what the renderer draws.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public sealed class TrailRenderer : Renderer
	{
		public float startWidth = 1f;
		public float endWidth = 1f;
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		// every shader asked for is there
		public static Shader Find(string name)
		{
			// Any name yields a shader here, made on first request, unlike Unity, which returns
			// null for a shader it cannot find.
			if (name == null) return null;
			Shader s;
			lock (s_Shaders)
			{
				if (!s_Shaders.TryGetValue(name, out s) || !s)
				{
					s = new Shader();
					s.m_Name = name;
					s_Shaders[name] = s;
				}
			}
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public int renderQueue = 2000;
		Dictionary<string, object> m_Props = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; m_Name = shader != null ? shader.name : ""; }
		public Material(Material source)
		{
			shader = source.shader;
			renderQueue = source.renderQueue;
			m_Name = source.m_Name;
			m_Props = new Dictionary<string, object>(source.m_Props);
		}

		internal override void Cloned() { m_Props = new Dictionary<string, object>(m_Props); }

		T Get<T>(string name, T defaultValue) { object v; return m_Props.TryGetValue(name, out v) && v is T ? (T)v : defaultValue; }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		// a property is there once set; every material has the main colour and texture
		public bool HasProperty(string propertyName) { return m_Props.ContainsKey(propertyName) || propertyName == "_Color" || propertyName == "_MainTex"; }
		public void SetColor(string propertyName, Color color) { m_Props[propertyName] = color; }
		public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
		public void SetVector(string propertyName, Vector4 vector) { m_Props[propertyName] = vector; }
		public Vector4 GetVector(string propertyName) { return Get(propertyName, Vector4.zero); }
		public void SetFloat(string propertyName, float value) { m_Props[propertyName] = value; }
	}

	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }
	}

	public sealed class Texture2D : Texture
	{
		byte[] m_Image;

		/// <summary>
		/// The format and mipmap arguments are ignored here, unlike Unity, where the texture keeps
		/// its format and mip levels.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width;
			m_Height = height;
		}

		// keeps the encoded image and takes its size from a PNG or JPEG header, as LoadImage resizes the texture
		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (data == null || !ImageSize(data, out w, out h)) return false;
			m_Image = (byte[])data.Clone();
			m_Width = w;
			m_Height = h;
			return true;
		}

		static bool ImageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19];
				h = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
				return true;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF) { i++; continue; }
					byte m = d[i + 1];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
					{
						h = d[i + 5] << 8 | d[i + 6];
						w = d[i + 7] << 8 | d[i + 8];
						return true;
					}
					i += 2 + (d[i + 2] << 8 | d[i + 3]);
				}
			}
			return false;
		}
	}

	public sealed class RenderTexture : Texture { }

	public sealed class Font : Object { }
}
