using UnityEngine;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A drawable region of a texture: the uv rect picks the part of the texture, the draw size is
	/// in normalised screen units. Drawing records where the texture was last drawn; the pixels go
	/// to the renderer.
	/// </summary>
	public class PhantomTexture : IAsset
	{
		public Texture2D texture;
		public PhantomRect uvRect = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
		public PhantomColor color = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		public float xScale = 1.0f;
		public float yScale = 1.0f;

		protected float m_fDrawWidth;
		protected float m_fDrawHeight;
		protected PhantomRect m_BaseUVRect = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
		protected PhantomPoint m_LastDrawnMid;
		protected bool m_bLoops;

		/// <summary>
		/// The renderer-side object of this texture; null until something attaches one, and after Unload.
		/// </summary>
		public IPhantomRenderable Renderable { get; set; }

		/// <summary>
		/// Draw size is the texture's pixel size over the default 1280x720 screen.
		/// </summary>
		public PhantomTexture(Texture2D tex)
		{
			texture = tex;
			if (tex != null)
			{
				m_fDrawWidth = tex.width / DefaultScreenWidth;
				m_fDrawHeight = tex.height / DefaultScreenHeight;
			}
		}

		public PhantomTexture(Texture2D tex, float drawWidth, float drawHeight)
		{
			texture = tex;
			m_fDrawWidth = drawWidth;
			m_fDrawHeight = drawHeight;
		}

		public PhantomTexture(Texture2D tex, float drawWidth, float drawHeight, PhantomRect uv)
			: this(tex, drawWidth, drawHeight)
		{
			uvRect = uv;
			m_BaseUVRect = uv;
		}

		/// <summary>
		/// A crop of the texture with an offset that is added to every draw position.
		/// </summary>
		public PhantomTexture(Texture2D tex, PhantomRect uv, float xOffset, float yOffset, float drawWidth, float drawHeight)
			: this(tex, drawWidth, drawHeight, uv)
		{
			m_fXOffset = xOffset;
			m_fYOffset = yOffset;
		}

		/// <summary>
		/// A frame of the bundle's packed textures, by extract name ("Coin" or "Coin_0003");
		/// its draw size is its untrimmed pixel size over the view size. A name the data does not
		/// hold gives a blank placeholder texture the size of the view.
		/// </summary>
		public PhantomTexture(PhantomJSONData jsonData, string extractName, int viewWidth, int viewHeight)
		{
			m_sExtractName = extractName;
			TexturePackerSpriteFrameJSONModel frame = FindFrame(jsonData, extractName);
			if (frame != null)
			{
				SetFromFrame(frame, viewWidth, viewHeight);
			}
			else
			{
				texture = new Texture2D(viewWidth > 0 ? viewWidth : 1, viewHeight > 0 ? viewHeight : 1);
				m_fDrawWidth = 1.0f;
				m_fDrawHeight = 1.0f;
			}
		}

		public PhantomTexture(TexturePackerSpriteFrameJSONModel frame, int viewWidth, int viewHeight)
		{
			m_sExtractName = frame != null ? frame.GetName() : null;
			if (frame != null)
			{
				SetFromFrame(frame, viewWidth, viewHeight);
			}
		}

		/// <summary>
		/// The frame with this whole name, or else frame N of the root name ("Coin_0003" is frame 3
		/// of "Coin_"), or else the first frame of the root; null when there is none.
		/// </summary>
		public static TexturePackerSpriteFrameJSONModel FindFrame(PhantomJSONData jsonData, string name)
		{
			if (jsonData == null || string.IsNullOrEmpty(name))
			{
				return null;
			}
			try
			{
				TexturePackerSpriteFrameJSONModel whole = jsonData.GetFrameNamed(name, -1);
				if (whole != null)
				{
					return whole;
				}
			}
			catch (System.Collections.Generic.KeyNotFoundException)
			{
			}
			string root;
			int number;
			System.Collections.Generic.Dictionary<int, TexturePackerSpriteFrameJSONModel> frames;
			if (TexturePackerSpriteFrameJSONModel.GetRootNameAndFrameNumber(name, out root, out number)
				&& jsonData.TryGetFramesNamed(root, out frames))
			{
				TexturePackerSpriteFrameJSONModel frame;
				if (frames.TryGetValue(number, out frame))
				{
					return frame;
				}
			}
			if (jsonData.TryGetFramesNamed(name, out frames))
			{
				int first = int.MaxValue;
				foreach (int key in frames.Keys)
				{
					if (key < first)
					{
						first = key;
					}
				}
				return first == int.MaxValue ? null : frames[first];
			}
			return null;
		}

		private void SetFromFrame(TexturePackerSpriteFrameJSONModel frame, int viewWidth, int viewHeight)
		{
			texture = frame.texture;
			float sheetW = frame.textureDef != null ? frame.textureDef.meta.GetSize().x : 0.0f;
			float sheetH = frame.textureDef != null ? frame.textureDef.meta.GetSize().y : 0.0f;
			if (sheetW <= 0.0f && texture != null) sheetW = texture.width;
			if (sheetH <= 0.0f && texture != null) sheetH = texture.height;
			Rect r = frame.GetFrame();
			if (sheetW > 0.0f && sheetH > 0.0f)
			{
				uvRect = new PhantomRect(r.x / sheetW, r.y / sheetH, r.width / sheetW, r.height / sheetH);
				m_BaseUVRect = uvRect;
			}
			Vector2 source = frame.GetSourceSize();
			m_fDrawWidth = viewWidth > 0 ? source.x / viewWidth : 0.0f;
			m_fDrawHeight = viewHeight > 0 ? source.y / viewHeight : 0.0f;
		}

		protected float m_fXOffset;
		protected float m_fYOffset;
		protected string m_sExtractName;

		public const float DefaultScreenWidth = 1280.0f;
		public const float DefaultScreenHeight = 720.0f;

		public float GetWidth()
		{
			return m_fDrawWidth * xScale;
		}

		public float GetHeight()
		{
			return m_fDrawHeight * yScale;
		}

		public string GetExtractName()
		{
			return m_sExtractName;
		}

		/// <summary>
		/// Puts the uv rect back to the one the texture was made with.
		/// </summary>
		public void ResetUV()
		{
			uvRect = m_BaseUVRect;
		}

		/// <summary>
		/// Draws with the top-left corner at drawRect's corner, stretched to its size.
		/// </summary>
		public virtual void Draw(PhantomRect drawRect, RenderTransform trans = null)
		{
			m_LastDrawnMid = drawRect.Center();
		}

		/// <summary>
		/// Draws with the top-left corner at (x, y).
		/// </summary>
		public virtual void Draw(float x, float y, RenderTransform trans = null)
		{
			DrawMid(x + GetWidth() / 2.0f, y + GetHeight() / 2.0f, trans);
		}

		public void Draw(PhantomPoint topLeft, RenderTransform trans = null)
		{
			Draw(topLeft.x, topLeft.y, trans);
		}

		public virtual void DrawMid(float x, float y, RenderTransform trans = null)
		{
			m_LastDrawnMid = new PhantomPoint(x + m_fXOffset, y + m_fYOffset);
		}

		public void DrawMid(PhantomPoint mid, RenderTransform trans = null)
		{
			DrawMid(mid.x, mid.y, trans);
		}

		public void DrawMidXY(float x, float y, RenderTransform trans = null)
		{
			DrawMid(x, y, trans);
		}

		public PhantomPoint GetLastDrawnMidPosition()
		{
			return m_LastDrawnMid;
		}

		/// <summary>
		/// Maps a normalised draw position into the world space of the current draw region (x to the
		/// right, y up, one unit per screen height) and gives the scale the transform draws at.
		/// </summary>
		public void GetWorldPositionAndScaleInCurrentDrawRegion(Vector2 drawnPosition, RenderTransform trans, ref Vector3 worldPos, ref Vector3 scale)
		{
			float aspect = DefaultScreenWidth / DefaultScreenHeight;
			worldPos = new Vector3(drawnPosition.x * aspect, 1.0f - drawnPosition.y, 0.0f);
			float g = trans != null ? trans.globalScale : 1.0f;
			float xs = trans != null ? trans.xScale : 1.0f;
			float ys = trans != null ? trans.yScale : 1.0f;
			scale = new Vector3(GetWidth() * aspect * g * xs, GetHeight() * g * ys, 1.0f);
		}

		public void Unload()
		{
			if (Renderable is PhantomRenderable)
			{
				((PhantomRenderable)Renderable).Destroy();
			}
			Renderable = null;
		}

		public PhantomTexture Clone()
		{
			PhantomTexture copy = (PhantomTexture)MemberwiseClone();
			copy.Renderable = null;
			return copy;
		}

		#region IAsset

		public IAsset CloneAsset(AssetPool assetPool_OwnedPool)
		{
			return Clone();
		}

		public bool EqualsAsset(IAsset asset_Other)
		{
			PhantomTexture other = asset_Other as PhantomTexture;
			return other != null && other.texture == texture && other.uvRect.IsSame(uvRect);
		}

		public void ReleaseAsset()
		{
		}

		public void StartAnimating()
		{
		}

		public void StopAnimating()
		{
		}

		public float GetAssetDuration()
		{
			return 0.0f;
		}

		public void SetLoops(bool bLoops)
		{
			m_bLoops = bLoops;
		}

		public void UpdateAsset(float x, float y)
		{
		}

		public void DrawAsset(float x, float y, RenderTransform renderTransform_Transform = null)
		{
			DrawMid(x, y, renderTransform_Transform);
		}

		#endregion
	}
}
