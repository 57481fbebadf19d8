/*
 * Caches one Unity Material for each combination of texture, colour, shader and vertex-colour
 * flag. This lets renderables with the same look share a material instead of each creating its
 * own. Instance creates the manager on first access, and shaders are looked up by name and cached.
 * Release destroys every cached material and empties the cache, but keeps the instance, so later
 * GetMaterial calls build materials again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Shares materials between renderables: one material per texture, colour, shader and
	/// vertex-colour use.
	/// </summary>
	public class PhantomMaterialManager
	{
		private static PhantomMaterialManager s_Instance;

		private readonly Dictionary<string, Material> m_Materials = new Dictionary<string, Material>();
		private Shader m_DefaultShader;
		private Shader m_DefaultVertexColorShader;
		private Shader m_AdditiveShader;
		private Shader m_AdditiveVertexColorShader;

		public static PhantomMaterialManager Instance
		{
			get
			{
				if (s_Instance == null)
				{
					s_Instance = new PhantomMaterialManager();
				}
				return s_Instance;
			}
		}

		public Shader TextureAdditiveColorTransparent
		{
			// If Shader.Find returns null, the field stays null and the next access searches
			// again.
			get { return m_AdditiveShader ?? (m_AdditiveShader = Shader.Find("Phantom/TextureAdditiveColorTransparent")); }
		}

		public Shader TextureAdditiveVertexColorTransparent
		{
			get { return m_AdditiveVertexColorShader ?? (m_AdditiveVertexColorShader = Shader.Find("Phantom/TextureAdditiveVertexColorTransparent")); }
		}

		private Shader DefaultShader(bool bPerVertexColor)
		{
			if (bPerVertexColor)
			{
				// The default shader is chosen by the vertex-colour flag: with per-vertex colour
				// the vertex-colour variant is used, otherwise the plain one.
				return m_DefaultVertexColorShader ?? (m_DefaultVertexColorShader = Shader.Find("Phantom/TextureVertexColorTransparent"));
			}
			return m_DefaultShader ?? (m_DefaultShader = Shader.Find("Phantom/TextureColorTransparent"));
		}

		/// <summary>
		/// The shared material for this combination; a null shader uses the default one.
		/// </summary>
		public Material GetMaterial(Texture2D texture, Color color, Shader shader, bool bPerVertexColor)
		{
			Shader useShader = shader ?? DefaultShader(bPerVertexColor);
			// The key joins the texture and shader instance IDs (0 when null), the colour's string
			// form and the flag. Colours that print alike therefore share one material.
			string key = (texture != null ? texture.GetInstanceID() : 0) + "|" + color + "|" + (useShader != null ? useShader.GetInstanceID() : 0) + "|" + bPerVertexColor;
			Material material;
			// A cached material that Unity has destroyed compares equal to null, so it is rebuilt
			// under the same key.
			if (!m_Materials.TryGetValue(key, out material) || material == null)
			{
				material = new Material(useShader);
				material.mainTexture = texture;
				material.color = color;
				m_Materials[key] = material;
			}
			return material;
		}

		/// <summary>
		/// Drops every shared material.
		/// </summary>
		public static void Release()
		{
			if (s_Instance == null)
			{
				return;
			}
			foreach (Material material in s_Instance.m_Materials.Values)
			{
				if (material != null)
				{
					// Destroying a material also affects renderers still using it, so Release
					// suits only times when none of these materials is needed anymore.
					Object.Destroy(material);
				}
			}
			s_Instance.m_Materials.Clear();
		}
	}
}
