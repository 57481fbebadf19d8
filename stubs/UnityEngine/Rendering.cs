// Stand-in of the Unity engine: textures, sprites, materials, shaders, meshes, renderers, cameras and fonts. They keep what is set on them and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB4444 = 2,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5,
		RGB565 = 7,
		DXT1 = 10,
		DXT5 = 12,
		RGBA4444 = 13,
		BGRA32 = 14,
		PVRTC_RGB4 = 32,
		PVRTC_RGBA4 = 33,
		ETC_RGB4 = 34,
		ETC2_RGB = 45,
		ETC2_RGBA8 = 47
	}

	public enum FilterMode
	{
		Point = 0,
		Bilinear = 1,
		Trilinear = 2
	}

	public enum TextureWrapMode
	{
		Repeat = 0,
		Clamp = 1,
		Mirror = 2,
		MirrorOnce = 3
	}

	public class Texture : Object
	{
		private int m_Width;
		private int m_Height;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; }
		public Vector2 texelSize { get { return new Vector2(width > 0 ? 1f / width : 0f, height > 0 ? 1f / height : 0f); } }
	}

	public class Texture2D : Texture
	{
		private Color32[] m_Pixels;

		public Texture2D(int width, int height)
			: this(width, height, TextureFormat.RGBA32, true, false)
		{
		}

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
			: this(width, height, textureFormat, mipChain, false)
		{
		}

		/// <summary>
		/// mipChain and linear are ignored, whereas Unity builds mip levels and linear or sRGB
		/// storage from them.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
		{
			format = textureFormat;
			Allocate(width, height);
		}

		public TextureFormat format { get; private set; }

		public bool isReadable { get { return true; } }

		private void Allocate(int w, int h)
		{
			base.width = Math.Max(0, w);
			base.height = Math.Max(0, h);
			m_Pixels = new Color32[base.width * base.height];
		}

		public bool Resize(int width, int height)
		{
			Allocate(width, height);
			return true;
		}

		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
		{
			this.format = format;
			Allocate(width, height);
			return true;
		}

		public Color GetPixel(int x, int y)
		{
			if (m_Pixels.Length == 0) return Color.clear;
			// Coordinates outside the texture are always clamped to the edge, whereas Unity clamps
			// or repeats them according to wrapMode.
			x = Mathf.Clamp(x, 0, width - 1);
			y = Mathf.Clamp(y, 0, height - 1);
			return m_Pixels[y * width + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= width || y >= height) return;
			m_Pixels[y * width + x] = color;
		}

		public Color[] GetPixels()
		{
			Color[] result = new Color[m_Pixels.Length];
			for (int i = 0; i < m_Pixels.Length; i++) result[i] = m_Pixels[i];
			return result;
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] result = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
			{
				for (int i = 0; i < blockWidth; i++) result[j * blockWidth + i] = GetPixel(x + i, y + j);
			}
			return result;
		}

		public Color32[] GetPixels32() { return (Color32[])m_Pixels.Clone(); }

		public void SetPixels(Color[] colors)
		{
			// Copies only as many colors as both arrays hold, whereas Unity rejects an array
			// smaller than the texture.
			int n = Math.Min(colors.Length, m_Pixels.Length);
			for (int i = 0; i < n; i++) m_Pixels[i] = colors[i];
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
			{
				for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
			}
		}

		public void SetPixels32(Color32[] colors)
		{
			int n = Math.Min(colors.Length, m_Pixels.Length);
			Array.Copy(colors, m_Pixels, n);
		}

		public void Apply()
		{
		}

		public void Apply(bool updateMipmaps)
		{
		}

		/// <summary>
		/// All three Apply calls do nothing and the texture always stays readable, whereas Unity
		/// uploads the pixels to the GPU and, with makeNoLongerReadable true, drops the CPU copy.
		/// </summary>
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
		{
		}

		// Reads the size of a PNG or JPEG image; the pixels stay blank (nothing is drawn).
		// Data that is not an image gives Unity's 8x8 error texture and false.
		public bool LoadImage(byte[] data)
		{
			return LoadImage(data, false);
		}

		/// <summary>
		/// markNonReadable is ignored and format is left unchanged, whereas Unity makes the texture
		/// unreadable on request and sets the format from the image type.
		/// </summary>
		public bool LoadImage(byte[] data, bool markNonReadable)
		{
			int w, h;
			if (!ImageSize(data, out w, out h))
			{
				Allocate(8, 8);
				return false;
			}
			Allocate(w, h);
			return true;
		}

		/// <summary>
		/// Always an empty array, whereas Unity returns the texture encoded as PNG.
		/// </summary>
		public byte[] EncodeToPNG() { return new byte[0]; }

		private static bool ImageSize(byte[] data, out int w, out int h)
		{
			w = 0;
			h = 0;
			if (data == null) return false;
			// PNG: signature, then the IHDR chunk with big-endian width and height.
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47)
			{
				w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
				return true;
			}
			// JPEG: walk the segments to a start-of-frame marker.
			if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < data.Length)
				{
					if (data[i] != 0xFF) return false;
					byte marker = data[i + 1];
					int len = (data[i + 2] << 8) | data[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = (data[i + 5] << 8) | data[i + 6];
						w = (data[i + 7] << 8) | data[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}

		public static Texture2D whiteTexture
		{
			get
			{
				// Each read makes a new texture, whereas Unity returns one shared built-in
				// texture.
				Texture2D t = new Texture2D(4, 4);
				Color[] c = new Color[16];
				for (int i = 0; i < c.Length; i++) c[i] = Color.white;
				t.SetPixels(c);
				return t;
			}
		}

		public static Texture2D blackTexture { get { return new Texture2D(4, 4); } }
	}

	public enum RenderTextureFormat
	{
		ARGB32 = 0,
		Depth = 1,
		Default = 7
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
			this.depth = depth;
		}

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
			: this(width, height, depth)
		{
			this.format = format;
		}

		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
		public static RenderTexture active { get; set; }

		public bool Create() { return true; }
		public void Release() { }
		public bool IsCreated() { return true; }

		/// <summary>
		/// Always makes a new texture and ReleaseTemporary does nothing, whereas Unity reuses
		/// released temporaries from a pool.
		/// </summary>
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
		public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public enum SpriteAlignment
	{
		Center = 0,
		TopLeft = 1,
		TopCenter = 2,
		TopRight = 3,
		LeftCenter = 4,
		RightCenter = 5,
		BottomLeft = 6,
		BottomCenter = 7,
		BottomRight = 8,
		Custom = 9
	}

	public enum SpriteMeshType
	{
		FullRect = 0,
		Tight = 1
	}

	public sealed class Sprite : Object
	{
		// A blank placeholder (as Resources makes it): one pixel of a one-pixel texture, pivot in the middle.
		public Sprite()
		{
			texture = new Texture2D(1, 1);
			rect = new Rect(0f, 0f, 1f, 1f);
			pivot = new Vector2(0.5f, 0.5f);
			pixelsPerUnit = 100f;
		}

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect { get { return rect; } }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Vector4 border { get; private set; }

		public Bounds bounds
		{
			get
			{
				Vector2 size = new Vector2(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit);
				Vector2 center = new Vector2((rect.width / 2f - pivot.x) / pixelsPerUnit, (rect.height / 2f - pivot.y) / pixelsPerUnit);
				return new Bounds(center, size);
			}
		}

		/// <summary>
		/// extrude and meshType are ignored, since no sprite mesh is generated.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
		{
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			// The pivot is given relative to the rect (0..1) and kept in pixels, as Unity reports it.
			s.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
			s.pixelsPerUnit = pixelsPerUnit;
			s.border = border;
			if (texture != null) s.name = texture.name;
			return s;
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType)
		{
			return Create(texture, rect, pivot, pixelsPerUnit, extrude, meshType, Vector4.zero);
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude)
		{
			return Create(texture, rect, pivot, pixelsPerUnit, extrude, SpriteMeshType.Tight, Vector4.zero);
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero);
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, Vector4.zero);
		}
	}

	public class Shader : Object
	{
		private static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();

		public static Shader Find(string name)
		{
			// Any name, including one no shader has, gives a new Shader, whereas Unity returns
			// null for a shader it cannot find.
			Shader s = new Shader();
			s.name = name;
			return s;
		}

		public static int PropertyToID(string name)
		{
			lock (s_PropertyIds)
			{
				int id;
				if (!s_PropertyIds.TryGetValue(name, out id))
				{
					// Ids count up from 1 in the order names are first asked for, so they differ
					// from Unity's and depend on call order.
					id = s_PropertyIds.Count + 1;
					s_PropertyIds[name] = id;
				}
				return id;
			}
		}

		public bool isSupported { get { return true; } }

		/// <summary>
		/// Global values are dropped, whereas Unity keeps them for every shader to use.
		/// </summary>
		public static void SetGlobalFloat(string name, float value) { }
		public static void SetGlobalColor(string name, Color value) { }
		public static void SetGlobalTexture(string name, Texture value) { }
	}

	// Property values kept by name id, shared by Material and MaterialPropertyBlock.
	public class PropertyStore
	{
		internal readonly Dictionary<int, object> values = new Dictionary<int, object>();

		internal void Set(int id, object value) { values[id] = value; }

		internal T Get<T>(int id, T fallback)
		{
			object v;
			if (values.TryGetValue(id, out v) && v is T) return (T)v;
			return fallback;
		}

		internal bool Has(int id) { return values.ContainsKey(id); }
	}

	public class Material : Object
	{
		private readonly PropertyStore m_Props = new PropertyStore();
		private static readonly int s_Color = Shader.PropertyToID("_Color");
		private static readonly int s_MainTex = Shader.PropertyToID("_MainTex");
		private readonly HashSet<string> m_Keywords = new HashSet<string>();

		public Material(Shader shader)
		{
			this.shader = shader;
			if (shader != null) name = shader.name;
		}

		public Material(Material source)
		{
			if (source != null)
			{
				shader = source.shader;
				name = source.name;
				renderQueue = source.renderQueue;
				foreach (KeyValuePair<int, object> kv in source.m_Props.values) m_Props.values[kv.Key] = kv.Value;
				foreach (string k in source.m_Keywords) m_Keywords.Add(k);
			}
		}

		public Shader shader { get; set; }
		public int renderQueue { get; set; }

		public Color color { get { return GetColor(s_Color); } set { SetColor(s_Color, value); } }
		public Texture mainTexture { get { return GetTexture(s_MainTex); } set { SetTexture(s_MainTex, value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		public string[] shaderKeywords { get { return new List<string>(m_Keywords).ToArray(); } set { m_Keywords.Clear(); if (value != null) foreach (string k in value) m_Keywords.Add(k); } }
		public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
		public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
		public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }

		/// <summary>
		/// True only for a property set on this material, whereas Unity answers from the properties
		/// the shader declares.
		/// </summary>
		public bool HasProperty(string name) { return m_Props.Has(Shader.PropertyToID(name)); }
		public bool HasProperty(int nameID) { return m_Props.Has(nameID); }

		public void SetFloat(string name, float value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public void SetFloat(int nameID, float value) { m_Props.Set(nameID, value); }
		public float GetFloat(string name) { return m_Props.Get(Shader.PropertyToID(name), 0f); }
		public float GetFloat(int nameID) { return m_Props.Get(nameID, 0f); }
		public void SetInt(string name, int value) { m_Props.Set(Shader.PropertyToID(name), (float)value); }
		public void SetInt(int nameID, int value) { m_Props.Set(nameID, (float)value); }
		public int GetInt(string name) { return (int)m_Props.Get(Shader.PropertyToID(name), 0f); }
		public int GetInt(int nameID) { return (int)m_Props.Get(nameID, 0f); }
		public void SetColor(string name, Color value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public void SetColor(int nameID, Color value) { m_Props.Set(nameID, value); }
		public Color GetColor(string name) { return m_Props.Get(Shader.PropertyToID(name), Color.white); }
		public Color GetColor(int nameID) { return m_Props.Get(nameID, Color.white); }
		public void SetVector(string name, Vector4 value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public void SetVector(int nameID, Vector4 value) { m_Props.Set(nameID, value); }
		public Vector4 GetVector(string name) { return m_Props.Get(Shader.PropertyToID(name), Vector4.zero); }
		public Vector4 GetVector(int nameID) { return m_Props.Get(nameID, Vector4.zero); }
		public void SetTexture(string name, Texture value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public void SetTexture(int nameID, Texture value) { m_Props.Set(nameID, value); }
		public Texture GetTexture(string name) { return m_Props.Get<Texture>(Shader.PropertyToID(name), null); }
		public Texture GetTexture(int nameID) { return m_Props.Get<Texture>(nameID, null); }
		public void SetMatrix(string name, Matrix4x4 value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public void SetMatrix(int nameID, Matrix4x4 value) { m_Props.Set(nameID, value); }
		public void SetTextureOffset(string name, Vector2 value) { m_Props.Set(Shader.PropertyToID(name + "_ST_Offset"), value); }
		public Vector2 GetTextureOffset(string name) { return m_Props.Get(Shader.PropertyToID(name + "_ST_Offset"), Vector2.zero); }
		public void SetTextureScale(string name, Vector2 value) { m_Props.Set(Shader.PropertyToID(name + "_ST_Scale"), value); }
		public Vector2 GetTextureScale(string name) { return m_Props.Get(Shader.PropertyToID(name + "_ST_Scale"), Vector2.one); }
		public void CopyPropertiesFromMaterial(Material mat)
		{
			if (mat == null) return;
			foreach (KeyValuePair<int, object> kv in mat.m_Props.values) m_Props.values[kv.Key] = kv.Value;
		}
	}

	public sealed class MaterialPropertyBlock
	{
		private readonly PropertyStore m_Props = new PropertyStore();

		public bool isEmpty { get { return m_Props.values.Count == 0; } }
		public void Clear() { m_Props.values.Clear(); }
		public void SetFloat(string name, float value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public void SetFloat(int nameID, float value) { m_Props.Set(nameID, value); }
		public float GetFloat(string name) { return m_Props.Get(Shader.PropertyToID(name), 0f); }
		public float GetFloat(int nameID) { return m_Props.Get(nameID, 0f); }
		public void SetColor(string name, Color value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public void SetColor(int nameID, Color value) { m_Props.Set(nameID, value); }
		public Color GetColor(string name) { return m_Props.Get(Shader.PropertyToID(name), Color.white); }
		public Color GetColor(int nameID) { return m_Props.Get(nameID, Color.white); }
		public void SetVector(string name, Vector4 value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public void SetVector(int nameID, Vector4 value) { m_Props.Set(nameID, value); }
		public Vector4 GetVector(string name) { return m_Props.Get(Shader.PropertyToID(name), Vector4.zero); }
		public Vector4 GetVector(int nameID) { return m_Props.Get(nameID, Vector4.zero); }
		public void SetTexture(string name, Texture value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public void SetTexture(int nameID, Texture value) { m_Props.Set(nameID, value); }
		public Texture GetTexture(string name) { return m_Props.Get<Texture>(Shader.PropertyToID(name), null); }
		public Texture GetTexture(int nameID) { return m_Props.Get<Texture>(nameID, null); }
		public void SetMatrix(string name, Matrix4x4 value) { m_Props.Set(Shader.PropertyToID(name), value); }
		public void SetMatrix(int nameID, Matrix4x4 value) { m_Props.Set(nameID, value); }
	}

	public enum MeshTopology
	{
		Triangles = 0,
		Quads = 2,
		Lines = 3,
		LineStrip = 4,
		Points = 5
	}

	public sealed class Mesh : Object
	{
		private Vector3[] m_Vertices = new Vector3[0];
		private int[][] m_Indices = new int[][] { new int[0] };
		private MeshTopology[] m_Topology = new MeshTopology[] { MeshTopology.Triangles };

		public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; } }
		public Vector3[] normals { get; set; }
		public Vector4[] tangents { get; set; }
		public Vector2[] uv { get; set; }
		public Vector2[] uv2 { get; set; }
		public Color[] colors { get; set; }
		public Color32[] colors32 { get; set; }
		public int vertexCount { get { return m_Vertices.Length; } }
		public Bounds bounds { get; set; }
		public bool isReadable { get { return true; } }

		public int subMeshCount
		{
			get { return m_Indices.Length; }
			set
			{
				int n = Math.Max(1, value);
				Array.Resize(ref m_Indices, n);
				Array.Resize(ref m_Topology, n);
				for (int i = 0; i < n; i++) if (m_Indices[i] == null) m_Indices[i] = new int[0];
			}
		}

		public int[] triangles { get { return GetTriangles(0); } set { SetTriangles(value, 0); } }

		public int[] GetTriangles(int submesh) { return (int[])m_Indices[submesh].Clone(); }
		public int[] GetIndices(int submesh) { return (int[])m_Indices[submesh].Clone(); }
		public MeshTopology GetTopology(int submesh) { return m_Topology[submesh]; }

		public void SetTriangles(int[] triangles, int submesh) { SetIndices(triangles, MeshTopology.Triangles, submesh); }

		public void SetIndices(int[] indices, MeshTopology topology, int submesh)
		{
			if (submesh >= subMeshCount) subMeshCount = submesh + 1;
			m_Indices[submesh] = indices != null ? (int[])indices.Clone() : new int[0];
			m_Topology[submesh] = topology;
		}

		public void SetVertices(List<Vector3> inVertices) { vertices = inVertices.ToArray(); }
		public void SetUVs(int channel, List<Vector2> uvs) { if (channel == 0) uv = uvs.ToArray(); else uv2 = uvs.ToArray(); }
		public void SetColors(List<Color> inColors) { colors = inColors.ToArray(); }
		public void SetColors(List<Color32> inColors) { colors32 = inColors.ToArray(); }
		public void SetTriangles(List<int> inTriangles, int submesh) { SetTriangles(inTriangles.ToArray(), submesh); }

		public void Clear()
		{
			m_Vertices = new Vector3[0];
			m_Indices = new int[][] { new int[0] };
			m_Topology = new MeshTopology[] { MeshTopology.Triangles };
			normals = null;
			tangents = null;
			uv = null;
			uv2 = null;
			colors = null;
			colors32 = null;
		}

		public void Clear(bool keepVertexLayout) { Clear(); }

		public void RecalculateBounds()
		{
			if (m_Vertices.Length == 0)
			{
				bounds = new Bounds(Vector3.zero, Vector3.zero);
				return;
			}
			Vector3 min = m_Vertices[0], max = m_Vertices[0];
			foreach (Vector3 v in m_Vertices)
			{
				min = Vector3.Min(min, v);
				max = Vector3.Max(max, v);
			}
			Bounds b = new Bounds();
			b.SetMinMax(min, max);
			bounds = b;
		}

		/// <summary>
		/// RecalculateNormals leaves normals as they are, whereas Unity computes them from the
		/// triangles.
		/// </summary>
		public void RecalculateNormals() { }
		public void MarkDynamic() { }
		public void UploadMeshData(bool markNoLongerReadable) { }
	}

	public class Renderer : Component
	{
		private Material[] m_Materials = new Material[0];
		private MaterialPropertyBlock m_Block;

		public bool enabled { get; set; } = true;
		/// <summary>
		/// Follows enabled only, whereas Unity reports whether any camera currently sees the
		/// renderer.
		/// </summary>
		public bool isVisible { get { return enabled; } }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get; set; }
		public Bounds bounds { get; set; }

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
		}

		public Material material
		{
			// Returns the shared material, whereas Unity gives each renderer its own copy on first
			// access; materials behaves the same way.
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}

		public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; } }
		public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }

		public void SetPropertyBlock(MaterialPropertyBlock properties) { m_Block = properties; }

		/// <summary>
		/// dest is never changed, whereas Unity copies the renderer's properties into it.
		/// </summary>
		public void GetPropertyBlock(MaterialPropertyBlock dest)
		{
			// The caller's block is filled from the one set last.
			if (dest == null || m_Block == null || ReferenceEquals(dest, m_Block)) return;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
		public Vector2 size { get; set; }
	}

	public enum CameraClearFlags
	{
		Skybox = 1,
		Color = 2,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

	public class Camera : Behaviour
	{
		private static readonly List<Camera> s_Cameras = new List<Camera>();

		public Camera()
		{
			lock (s_Cameras) s_Cameras.Add(this);
		}

		// The first camera tagged MainCamera that is still alive.
		public static Camera main
		{
			get
			{
				lock (s_Cameras)
				{
					foreach (Camera c in s_Cameras)
					{
						if (c != null && c.isActiveAndEnabled && c.gameObject.tag == "MainCamera") return c;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Always the main camera, whereas Unity returns the camera currently rendering and null
		/// outside rendering.
		/// </summary>
		public static Camera current { get { return main; } }
		public static int allCamerasCount { get { return allCameras.Length; } }

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> alive = new List<Camera>();
				// Disabled cameras are included, whereas Unity lists only enabled ones.
				lock (s_Cameras) foreach (Camera c in s_Cameras) if (c != null) alive.Add(c);
				return alive.ToArray();
			}
		}

		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; } = Color.black;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public RenderTexture targetTexture { get; set; }
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		public Rect pixelRect
		{
			// Always scaled by the screen size, even with a targetTexture, whereas Unity uses the
			// target texture's size.
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
		}

		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }
		/// <summary>
		/// The setter discards the value, whereas Unity keeps a set aspect until it is reset.
		/// </summary>
		public float aspect { get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } set { } }

		private Vector3 CameraPosition { get { return transform != null ? transform.position : Vector3.zero; } }

		// Orthographic mapping (the game's cameras are orthographic): the camera looks down +z.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			// Only the camera's position counts: rotation and a perspective setting are ignored,
			// unlike Unity.
			Rect pr = pixelRect;
			float halfH = orthographicSize;
			float halfW = halfH * aspect;
			Vector3 d = position - CameraPosition;
			return new Vector3(pr.x + (d.x / halfW + 1f) * 0.5f * pr.width, pr.y + (d.y / halfH + 1f) * 0.5f * pr.height, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect pr = pixelRect;
			float halfH = orthographicSize;
			float halfW = halfH * aspect;
			Vector3 c = CameraPosition;
			float x = pr.width > 0f ? ((position.x - pr.x) / pr.width * 2f - 1f) * halfW : 0f;
			float y = pr.height > 0f ? ((position.y - pr.y) / pr.height * 2f - 1f) * halfH : 0f;
			return new Vector3(c.x + x, c.y + y, c.z + position.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 s = WorldToScreenPoint(position);
			Rect pr = pixelRect;
			return new Vector3(pr.width > 0f ? (s.x - pr.x) / pr.width : 0f, pr.height > 0f ? (s.y - pr.y) / pr.height : 0f, s.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Rect pr = pixelRect;
			return ScreenToWorldPoint(new Vector3(pr.x + position.x * pr.width, pr.y + position.y * pr.height, position.z));
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect pr = pixelRect;
			return new Vector3(pr.width > 0f ? (position.x - pr.x) / pr.width : 0f, pr.height > 0f ? (position.y - pr.y) / pr.height : 0f, position.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect pr = pixelRect;
			return new Vector3(pr.x + position.x * pr.width, pr.y + position.y * pr.height, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			// The direction is always world +z, whereas Unity uses the camera's forward direction.
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), Vector3.forward);
		}

		public bool allowMSAA { get; set; } = true;
		public bool allowHDR { get; set; } = true;

		private Matrix4x4? m_Projection;

		// Orthographic (or perspective) projection of the camera's settings, unless one was set.
		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (m_Projection.HasValue) return m_Projection.Value;
				if (orthographic)
				{
					float halfH = orthographicSize;
					float halfW = halfH * aspect;
					return Matrix4x4.Ortho(-halfW, halfW, -halfH, halfH, nearClipPlane, farClipPlane);
				}
				float f = 1f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
				Matrix4x4 m = new Matrix4x4();
				m.m00 = f / aspect;
				m.m11 = f;
				m.m22 = -(farClipPlane + nearClipPlane) / (farClipPlane - nearClipPlane);
				m.m23 = -2f * farClipPlane * nearClipPlane / (farClipPlane - nearClipPlane);
				m.m32 = -1f;
				return m;
			}
			set { m_Projection = value; }
		}

		public void ResetProjectionMatrix() { m_Projection = null; }

		// Camera space looks down -z (OpenGL convention), as in Unity.
		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				Vector3 p = transform != null ? transform.position : Vector3.zero;
				Quaternion r = transform != null ? transform.rotation : Quaternion.identity;
				return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * Matrix4x4.TRS(p, r, Vector3.one).inverse;
			}
		}

		public void Render() { }

		private readonly List<Rendering.CommandBuffer> m_Buffers = new List<Rendering.CommandBuffer>();
		/// <summary>
		/// Buffers are only listed, never executed, and the event is ignored.
		/// </summary>
		public void AddCommandBuffer(Rendering.CameraEvent evt, Rendering.CommandBuffer buffer) { m_Buffers.Add(buffer); }
		public void RemoveCommandBuffer(Rendering.CameraEvent evt, Rendering.CommandBuffer buffer) { m_Buffers.Remove(buffer); }
		public void RemoveAllCommandBuffers() { m_Buffers.Clear(); }
	}

	public class Font : Object
	{
		public Font()
		{
		}

		public Font(string name)
		{
			this.name = name;
		}

		public Material material { get; set; }
		public int fontSize { get; set; } = 16;
		public bool dynamic { get { return true; } }
		public int lineHeight { get { return fontSize; } }

		public static Font CreateDynamicFontFromOSFont(string fontname, int size)
		{
			Font f = new Font(fontname);
			f.fontSize = size;
			return f;
		}

		/// <summary>
		/// Always true and RequestCharactersInTexture does nothing, whereas Unity checks the font's
		/// glyphs and renders requested characters into the font texture.
		/// </summary>
		public bool HasCharacter(char c) { return true; }
		public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
		public void RequestCharactersInTexture(string characters, int size) { }
		public void RequestCharactersInTexture(string characters) { }
	}

	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldAndItalic = 3
	}

	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8
	}

	public static class Graphics
	{
		/// <summary>
		/// All draw and copy calls do nothing; a destination texture keeps its contents.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
		public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { }
		public static void DrawTexture(Rect screenRect, Texture texture) { }
	}
}

namespace UnityEngine.Rendering
{
	public enum CameraEvent
	{
		BeforeDepthTexture = 0,
		AfterDepthTexture = 1,
		BeforeForwardOpaque = 4,
		AfterForwardOpaque = 5,
		BeforeImageEffects = 17,
		AfterImageEffects = 19,
		AfterEverything = 20
	}

	public class CommandBuffer : IDisposable
	{
		private readonly List<object> m_Commands = new List<object>();

		public string name { get; set; }
		/// <summary>
		/// Counts recorded commands, not bytes.
		/// </summary>
		public int sizeInBytes { get { return m_Commands.Count; } }

		public void Clear() { m_Commands.Clear(); }
		public void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material) { m_Commands.Add(mesh); }
		public void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int submeshIndex) { m_Commands.Add(mesh); }
		public void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int submeshIndex, int shaderPass) { m_Commands.Add(mesh); }
		public void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int submeshIndex, int shaderPass, MaterialPropertyBlock properties) { m_Commands.Add(mesh); }
		public void SetViewport(Rect pixelRect) { m_Commands.Add(pixelRect); }
		public void SetViewProjectionMatrices(Matrix4x4 view, Matrix4x4 proj) { m_Commands.Add(view); m_Commands.Add(proj); }
		public void Release() { m_Commands.Clear(); }
		public void Dispose() { Release(); }
	}
}
