using System.Collections.Generic;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A playing After Effects composition: the frame timing of AnimatingComposition plus its
	/// layers, each of which can be tinted, hidden or replaced by a sprite or pooled asset that
	/// is updated and drawn where the layer is.
	/// </summary>
	public class AnimatingAEComposition : AnimatingComposition, IAsset
	{
		protected AnimatingAECompositionDef m_Def;
		protected PhantomJSONData m_JsonData;
		protected List<PhantomAfterEffectsLayer> m_Layers = new List<PhantomAfterEffectsLayer>();
		protected Dictionary<int, AssetPool> m_ReplacementPools = new Dictionary<int, AssetPool>();
		protected float m_fWidth = 1.0f;
		protected float m_fHeight = 1.0f;
		protected int m_iViewWidth;
		protected int m_iViewHeight;
		protected bool m_bAttachedLayersAnimateSimultaneously;
		protected bool m_bUseRelativeClipRect;
		protected PhantomRect m_RelativeClipRect = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
		protected PhantomPoint m_MidPosition = new PhantomPoint(0.5f, 0.5f);

		protected AnimatingAEComposition()
		{
		}

		public AnimatingAEComposition(AnimatingAECompositionDef def, PhantomJSONData jsonData = null, int viewWidth = 1280, int viewHeight = 720)
		{
			m_Def = def;
			m_JsonData = jsonData;
			m_iViewWidth = viewWidth;
			m_iViewHeight = viewHeight;
			if (def != null)
			{
				m_fWidth = def.width;
				m_fHeight = def.height;
				m_fFps = def.fps > 0.0f ? def.fps : 30.0f;
				m_iEndFrame = def.frameCount > 0 ? def.frameCount - 1 : 0;
				foreach (PhantomAfterEffectsLayerDef layerDef in def.GetLayers())
				{
					m_Layers.Add(new PhantomAfterEffectsLayer(layerDef, m_fWidth, m_fHeight));
				}
			}
			else
			{
				m_fFps = 30.0f;
			}
		}

		public AnimatingAECompositionDef GetDef()
		{
			return m_Def;
		}

		public override float GetWidth()
		{
			return m_fWidth;
		}

		public override float GetHeight()
		{
			return m_fHeight;
		}

		#region Layers

		/// <summary>
		/// Layer i. A layer beyond the stored ones is added as an empty layer, so replacing or
		/// tinting by index always has a target.
		/// </summary>
		public PhantomAfterEffectsLayer GetLayer(int i)
		{
			if (i < 0)
			{
				return null;
			}
			while (m_Layers.Count <= i)
			{
				m_Layers.Add(new PhantomAfterEffectsLayer(null, m_fWidth, m_fHeight));
			}
			return m_Layers[i];
		}

		public PhantomAfterEffectsLayer[] GetLayers()
		{
			return m_Layers.ToArray();
		}

		public int GetLayerCount()
		{
			return m_Layers.Count;
		}

		public void ReplaceLayerWithPhantomSprite(int iLayer, PhantomSprite sprite, bool bStartAnimation = true)
		{
			PhantomAfterEffectsLayer layer = GetLayer(iLayer);
			if (layer == null)
			{
				return;
			}
			layer.SetReplacementSprite(sprite);
			if (sprite != null && bStartAnimation && m_bAnimating && m_bAttachedLayersAnimateSimultaneously)
			{
				sprite.StartAnimation();
			}
		}

		public void SetLayerDisabled(int iLayer, bool bDisabled = true)
		{
			PhantomAfterEffectsLayer layer = GetLayer(iLayer);
			if (layer != null)
			{
				layer.SetDisabled(bDisabled);
			}
		}

		public bool IsLayerDisabled(int iLayer)
		{
			return iLayer >= 0 && iLayer < m_Layers.Count && m_Layers[iLayer].IsDisabled();
		}

		public void SetColorForLayer(int iLayer, PhantomColor color)
		{
			PhantomAfterEffectsLayer layer = GetLayer(iLayer);
			if (layer != null)
			{
				layer.SetColorForLayer(color);
			}
		}

		/// <summary>
		/// Tints every layer.
		/// </summary>
		public void SetColorForLayer(PhantomColor color)
		{
			foreach (PhantomAfterEffectsLayer layer in m_Layers)
			{
				layer.SetColorForLayer(color);
			}
		}

		/// <summary>
		/// When set, starting or stopping the composition also starts or stops the sprites and
		/// assets attached to its layers.
		/// </summary>
		public void SetAttachedLayersToAnimateSimultaneously(bool bSimultaneous = true)
		{
			m_bAttachedLayersAnimateSimultaneously = bSimultaneous;
		}

		public bool GetAttachedLayersToAnimateSimultaneously()
		{
			return m_bAttachedLayersAnimateSimultaneously;
		}

		public void SetReplacementPool(int iLayer, AssetPool pool)
		{
			m_ReplacementPools[iLayer] = pool;
		}

		/// <summary>
		/// Gives each pooled layer a fresh asset from its pool.
		/// </summary>
		public void InitReplacements()
		{
			foreach (KeyValuePair<int, AssetPool> pair in m_ReplacementPools)
			{
				PhantomAfterEffectsLayer layer = GetLayer(pair.Key);
				if (layer != null && pair.Value != null)
				{
					layer.SetReplacementAsset(pair.Value.GetAvailableAsset());
				}
			}
		}

		#endregion

		#region Clip rect

		/// <summary>
		/// Clips drawing to rect, given relative to the composition (0..1 of its size).
		/// </summary>
		public void CreateRelativeClipRect(PhantomRect rect)
		{
			m_RelativeClipRect = rect;
			m_bUseRelativeClipRect = true;
		}

		public void SetRelativeClipRect(bool bUse)
		{
			m_bUseRelativeClipRect = bUse;
		}

		public bool GetRelativeClipRect(out PhantomRect rect)
		{
			rect = m_RelativeClipRect;
			return m_bUseRelativeClipRect;
		}

		#endregion

		#region Playback

		public override void StartAnimating()
		{
			base.StartAnimating();
			if (m_bAttachedLayersAnimateSimultaneously)
			{
				foreach (PhantomAfterEffectsLayer layer in m_Layers)
				{
					layer.StartAnimating();
				}
			}
		}

		public override void StopAnimating()
		{
			base.StopAnimating();
			if (m_bAttachedLayersAnimateSimultaneously)
			{
				foreach (PhantomAfterEffectsLayer layer in m_Layers)
				{
					layer.StopAnimating();
				}
			}
		}

		public override void Update()
		{
			base.Update();
			foreach (PhantomAfterEffectsLayer layer in m_Layers)
			{
				if (layer.IsDisabled())
				{
					continue;
				}
				PhantomPoint mid = GetLayerMidPosition(layer, m_MidPosition.x, m_MidPosition.y);
				if (layer.GetReplacementSprite() != null)
				{
					layer.GetReplacementSprite().Update();
				}
				if (layer.GetReplacementAsset() != null)
				{
					layer.GetReplacementAsset().UpdateAsset(mid.x, mid.y);
				}
			}
		}

		#endregion

		#region Drawing

		public void SetMidPosition(PhantomPoint mid)
		{
			m_MidPosition = mid;
		}

		public PhantomPoint GetMidPosition()
		{
			return m_MidPosition;
		}

		/// <summary>
		/// Where a layer's centre is on screen on the current frame: its frame position is
		/// relative to the composition's top-left corner, in units of the composition's size.
		/// </summary>
		public PhantomPoint GetLayerMidPosition(PhantomAfterEffectsLayer layer, float x, float y)
		{
			PhantomAfterEffectsFrameInfoDef frame = layer.GetFrame(m_iCurrentFrame);
			float left = x - m_fWidth / 2.0f;
			float top = y - m_fHeight / 2.0f;
			return new PhantomPoint(left + frame.xPos * m_fWidth, top + frame.yPos * m_fHeight);
		}

		public override void DrawMid(float x, float y, int tile, RenderTransform trans)
		{
			m_MidPosition = new PhantomPoint(x, y);
			foreach (PhantomAfterEffectsLayer layer in m_Layers)
			{
				if (layer.IsDisabled())
				{
					continue;
				}
				PhantomPoint mid = GetLayerMidPosition(layer, x, y);
				PhantomSprite sprite = layer.GetReplacementSprite();
				if (sprite != null)
				{
					sprite.SetMidPosition(mid.x, mid.y);
					sprite.Draw();
				}
				if (layer.GetReplacementAsset() != null)
				{
					layer.GetReplacementAsset().DrawAsset(mid.x, mid.y, trans);
				}
			}
		}

		public void Draw()
		{
			DrawMid(m_MidPosition.x, m_MidPosition.y, m_iCurrentFrame, null);
		}

		/// <summary>
		/// Draws the current frame centred on x, y.
		/// </summary>
		public void Draw(float x, float y, RenderTransform trans)
		{
			DrawMid(x, y, m_iCurrentFrame, trans);
		}

		#endregion

		/// <summary>
		/// Stops the composition and puts it back on its first frame.
		/// </summary>
		public void ResetData()
		{
			StopAnimating();
			m_iCurrentFrame = m_bFlipped ? m_iEndFrame : m_iStartFrame;
		}

		/// <summary>
		/// Takes over another composition's definition, timing and layer settings (the layers'
		/// replacement sprites are shared).
		/// </summary>
		public void CopyFrom(AnimatingAEComposition other)
		{
			if (other == null)
			{
				return;
			}
			other.CopyTimingTo(this);
			m_Def = other.m_Def;
			m_JsonData = other.m_JsonData;
			m_fWidth = other.m_fWidth;
			m_fHeight = other.m_fHeight;
			m_bAttachedLayersAnimateSimultaneously = other.m_bAttachedLayersAnimateSimultaneously;
			m_bUseRelativeClipRect = other.m_bUseRelativeClipRect;
			m_RelativeClipRect = other.m_RelativeClipRect;
			m_Layers.Clear();
			foreach (PhantomAfterEffectsLayer layer in other.m_Layers)
			{
				m_Layers.Add(layer.Clone());
			}
		}

		public override AnimatingAEComposition Clone()
		{
			AnimatingAEComposition copy = new AnimatingAEComposition();
			CopyTimingTo(copy);
			copy.m_Def = m_Def;
			copy.m_JsonData = m_JsonData;
			copy.m_fWidth = m_fWidth;
			copy.m_fHeight = m_fHeight;
			copy.m_iViewWidth = m_iViewWidth;
			copy.m_iViewHeight = m_iViewHeight;
			copy.m_bAttachedLayersAnimateSimultaneously = m_bAttachedLayersAnimateSimultaneously;
			copy.m_bUseRelativeClipRect = m_bUseRelativeClipRect;
			copy.m_RelativeClipRect = m_RelativeClipRect;
			copy.m_MidPosition = m_MidPosition;
			foreach (PhantomAfterEffectsLayer layer in m_Layers)
			{
				copy.m_Layers.Add(layer.Clone());
			}
			foreach (KeyValuePair<int, AssetPool> pair in m_ReplacementPools)
			{
				copy.m_ReplacementPools[pair.Key] = pair.Value;
			}
			return copy;
		}

		#region IAsset

		public IAsset CloneAsset(AssetPool assetPool_OwnedPool)
		{
			return Clone();
		}

		public bool EqualsAsset(IAsset asset_Other)
		{
			AnimatingAEComposition other = asset_Other as AnimatingAEComposition;
			return other != null && other.m_Def == m_Def;
		}

		public void ReleaseAsset()
		{
			StopAnimating();
		}

		public float GetAssetDuration()
		{
			return GetAnimationDuration();
		}

		public void UpdateAsset(float x, float y)
		{
			m_MidPosition = new PhantomPoint(x, y);
			Update();
		}

		public void DrawAsset(float x, float y, RenderTransform renderTransform_Transform = null)
		{
			DrawMid(x, y, m_iCurrentFrame, renderTransform_Transform);
		}

		#endregion
	}
}
