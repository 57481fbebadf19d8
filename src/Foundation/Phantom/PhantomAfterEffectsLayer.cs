/*
 * Holds the state one layer of a playing composition needs besides its definition: the tint, the
 * disabled flag, rotation and scale flags, an optional clip rect, the draw size and an optional
 * replacement sprite or asset. GetFrame reads the layer's transform from the definition and falls
 * back to the nearest stored frame, or to a shared default frame when the definition is missing or
 * has no frames. StartAnimating and StopAnimating pass through to the replacement sprite and the
 * replacement asset when either is set.
 */
using System.IO;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// One layer of a playing composition: its definition, a tint, whether it is shown, and an
	/// optional sprite that is drawn in its place.
	/// </summary>
	public class PhantomAfterEffectsLayer
	{
		/// <summary>
		/// Built once on first use and shared by every layer. Callers must not change the frame
		/// they get back.
		/// </summary>
		private static PhantomAfterEffectsFrameInfoDef s_DefaultFrame;

		private readonly PhantomAfterEffectsLayerDef m_Def;
		private PhantomSprite m_ReplacementSprite;
		private IAsset m_ReplacementAsset;
		/// <summary>
		/// Opaque white, so an untinted layer is drawn in its own colours.
		/// </summary>
		private PhantomColor m_Color = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		private bool m_bDisabled;
		private bool m_bIgnoreRotation;
		private bool m_bIgnoreScale;
		private bool m_bCloneInsteadOfReplace;
		/// <summary>
		/// Tells a clip rect that was set apart from the default value of m_AnchorClipRect.
		/// </summary>
		private bool m_bUseAnchorClipRect;
		private PhantomRect m_AnchorClipRect;
		private float m_fDrawWidth;
		private float m_fDrawHeight;

		public PhantomAfterEffectsLayer(PhantomAfterEffectsLayerDef def, float fDrawWidth, float fDrawHeight)
		{
			m_Def = def;
			m_fDrawWidth = fDrawWidth;
			m_fDrawHeight = fDrawHeight;
		}

		public PhantomAfterEffectsLayerDef GetDef()
		{
			return m_Def;
		}

		public PhantomSprite GetReplacementSprite()
		{
			return m_ReplacementSprite;
		}

		public void SetReplacementSprite(PhantomSprite sprite)
		{
			m_ReplacementSprite = sprite;
		}

		public IAsset GetReplacementAsset()
		{
			return m_ReplacementAsset;
		}

		public void SetReplacementAsset(IAsset asset)
		{
			m_ReplacementAsset = asset;
		}

		public PhantomColor GetColorForLayer()
		{
			return m_Color;
		}

		public void SetColorForLayer(PhantomColor color)
		{
			m_Color = color;
		}

		public bool IsDisabled()
		{
			return m_bDisabled;
		}

		public void SetDisabled(bool bDisabled)
		{
			m_bDisabled = bDisabled;
		}

		public void SetIgnoreRotation(bool bIgnoreRotation, bool bIgnoreScale = false)
		{
			m_bIgnoreRotation = bIgnoreRotation;
			m_bIgnoreScale = bIgnoreScale;
		}

		public bool GetIgnoreRotation()
		{
			return m_bIgnoreRotation;
		}

		public bool GetIgnoreScale()
		{
			return m_bIgnoreScale;
		}

		public void SetShouldCloneInsteadOfReplaceReplacementLayer(bool bClone)
		{
			m_bCloneInsteadOfReplace = bClone;
		}

		public bool ShouldCloneInsteadOfReplaceReplacementLayer()
		{
			return m_bCloneInsteadOfReplace;
		}

		public void SetAnchorClipRect(PhantomRect rect)
		{
			m_AnchorClipRect = rect;
			// The flag is set here and nothing clears it, so once a clip rect is set the layer
			// keeps clipping.
			m_bUseAnchorClipRect = true;
		}

		public bool GetAnchorClipRect(out PhantomRect rect)
		{
			rect = m_AnchorClipRect;
			// When no rect was set this returns false and rect holds the field's default value.
			return m_bUseAnchorClipRect;
		}

		public float GetDrawWidth()
		{
			return m_fDrawWidth;
		}

		public float GetDrawHeight()
		{
			return m_fDrawHeight;
		}

		/// <summary>
		/// Width and height are the draw size; they do not come from the definition.
		/// </summary>
		public float GetWidth()
		{
			return m_fDrawWidth;
		}

		public float GetHeight()
		{
			return m_fDrawHeight;
		}

		public int GetFrameCount()
		{
			return m_Def != null ? m_Def.GetFrameCount() : 0;
		}

		/// <summary>
		/// The layer's transform on composition frame i. A layer without stored frames sits at
		/// the centre, unscaled, unrotated and opaque.
		/// </summary>
		public PhantomAfterEffectsFrameInfoDef GetFrame(int i = 0)
		{
			PhantomAfterEffectsFrameInfoDef frame = m_Def != null ? m_Def.GetFrame(i) : null;
			// When the definition gives no frame for i but does have frames, i is clamped. A
			// negative i takes the first frame and any other i takes the last. For example, with
			// 10 frames and i = 12, frame 9 is returned if the definition gives null for 12.
			if (frame == null && m_Def != null && m_Def.GetFrameCount() > 0)
			{
				frame = m_Def.GetFrame(i < 0 ? 0 : m_Def.GetFrameCount() - 1);
			}
			return frame ?? DefaultFrame();
		}

		private static PhantomAfterEffectsFrameInfoDef DefaultFrame()
		{
			if (s_DefaultFrame == null)
			{
				// The default frame is made by writing six floats and parsing them with the same
				// Read used for stored frames, so their order has to match the layout Read
				// expects.
				MemoryStream stream = new MemoryStream();
				BinaryWriter writer = new BinaryWriter(stream);
				writer.Write(0.5f);
				writer.Write(0.5f);
				writer.Write(1.0f);
				writer.Write(1.0f);
				writer.Write(0.0f);
				writer.Write(1.0f);
				writer.Flush();
				// Rewinds the stream so that the reader starts at the first written value rather
				// than at the end.
				stream.Position = 0;
				s_DefaultFrame = PhantomAfterEffectsFrameInfoDef.Read(new BinaryReader(stream));
			}
			return s_DefaultFrame;
		}

		public void StartAnimating()
		{
			if (m_ReplacementSprite != null)
			{
				m_ReplacementSprite.StartAnimation();
			}
			if (m_ReplacementAsset != null)
			{
				m_ReplacementAsset.StartAnimating();
			}
		}

		public void StopAnimating()
		{
			if (m_ReplacementSprite != null)
			{
				m_ReplacementSprite.StopAnimation();
			}
			if (m_ReplacementAsset != null)
			{
				m_ReplacementAsset.StopAnimating();
			}
		}

		/// <summary>
		/// A copy with the same definition and settings; the replacement sprite is shared.
		/// </summary>
		public PhantomAfterEffectsLayer Clone()
		{
			// A shallow copy: the definition, the replacement asset and the clip rect are copied
			// by reference or value like every other field, so the copy shares the replacement
			// asset as well as the sprite.
			PhantomAfterEffectsLayer copy = (PhantomAfterEffectsLayer)MemberwiseClone();
			return copy;
		}
	}
}
