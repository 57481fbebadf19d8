/*
 * Draws a line of PhantomFont text as an IAsset through one PhantomSprite that it owns and aligns
 * to centre and middle. Update and draw both move the sprite's middle to the given point first, so
 * the sprite's position always follows the last call. The animation, loop and release members do
 * nothing, and the duration is always 0.
 */
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Text in a PhantomFont used as an asset (see IAsset): drawn centred at the asset's position
	/// and squeezed into fDrawWithinWidth when that is below 1.
	/// </summary>
	public class HydraText : IAsset
	{
		private readonly PhantomFont m_Font;
		private readonly float m_fDrawWithinWidth;
		private readonly PhantomSprite m_Sprite;

		public HydraText(PhantomFont font, float fDrawWithinWidth)
		{
			m_Font = font;
			m_fDrawWithinWidth = fDrawWithinWidth;
			// The sprite starts with empty text, and this class never sets text on it.
			m_Sprite = new PhantomSprite(string.Empty, font);
			m_Sprite.SetTextOrientation(PhantomText.PHANTOM_TEXT_ALIGN_CENTER | PhantomText.PHANTOM_TEXT_ALIGN_MIDDLE);
			m_Sprite.SetDrawWithinWidth(fDrawWithinWidth);
		}

		public IAsset CloneAsset(AssetPool assetPool_OwnedPool)
		{
			// The copy has the same font and width but a new, empty sprite, so any text set on
			// this sprite is not carried over. The pool is not used.
			return new HydraText(m_Font, m_fDrawWithinWidth);
		}

		public bool EqualsAsset(IAsset asset_Other)
		{
			HydraText other = asset_Other as HydraText;
			// Only the font is compared. Two instances with different draw widths still count as
			// equal.
			return other != null && other.m_Font == m_Font;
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
		}

		public void UpdateAsset(float x, float y)
		{
			// The position is set before Update so that the sprite updates at the asset's current
			// spot.
			m_Sprite.SetMidPosition(x, y);
			m_Sprite.Update();
		}

		public void DrawAsset(float x, float y, RenderTransform renderTransform_Transform = null)
		{
			m_Sprite.SetMidPosition(x, y);
			m_Sprite.Draw();
		}
	}
}
