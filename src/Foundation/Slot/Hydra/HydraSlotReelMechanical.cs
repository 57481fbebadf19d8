/*
 * Draws a mechanical-style reel whose symbols are shifted down by a random vertical offset chosen
 * at Init. It can also draw extra sprite strips below and above the symbols. RenderSymbols lowers
 * the shared fCurrentYOffset by that offset for a single render, then restores it. In between it
 * draws the underlays on the first-layer pass, the base symbols, and the overlays on the
 * second-layer pass. Each strip sprite is picked from the visible symbol's reel-strip position
 * plus a fixed offset, and it takes that symbol's mid position and render transform.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class HydraSlotReelMechanical : HydraSlotReel
	{
		/// <summary>
		/// Vertical shift subtracted from fCurrentYOffset during each render. Init sets it
		/// randomly, and RandYOffsetForReel can override it.
		/// </summary>
		private float _fRandYOffset;
		/// <summary>
		/// Added to a symbol's reel-strip position before indexing the overlay or underlay sprite
		/// rows, so a sprite row can be shifted against the strip.
		/// </summary>
		private int _iReelStripOverlayOffset;
		private int _iReelStripUnderlayOffset;
		
		/// <summary>
		/// Each non-null row is indexed by reel-strip stop and must hold a sprite for every index
		/// the wrapped position can reach, from 0 up to iMaxReelStop minus one.
		/// </summary>
		private PhantomSprite[][] _reelStripOverlays;
		private PhantomSprite[][] _reelStripUnderlays;
		
		public HydraSlotReelMechanical(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn)
		: base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, true)
		{
		}
		
		public float RandYOffsetForReel
		{
			get { return _fRandYOffset; }
			set { _fRandYOffset = value; }
		}
		
		public override void Init(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn)
		{
			base.Init(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn);
			SetDoesAdjustReelStops(false);
			
			// Unity's float Random.Range includes both ends, so with a symbol height of 100 the
			// shift lands anywhere from 0 to 20. This reads the first symbol, so the symbol list
			// must not be empty.
			_fRandYOffset = Random.Range(0.0f, (float)(pListSymbolsIn[0].GetSymbolHeight() / 5.0f));
		}
		
		public void SetReelStripOverlays(PhantomSprite[][] reelStripOverlaysIn, int iReelStripOverlayOffset = 0)
		{
			_reelStripOverlays = reelStripOverlaysIn;
			_iReelStripOverlayOffset = iReelStripOverlayOffset;
		}
		
		public void SetReelStripUnderlays(PhantomSprite[][] reelStripUnderlaysIn, int iReelStripUnderlayOffset)
		{
			_reelStripUnderlays = reelStripUnderlaysIn;
			_iReelStripUnderlayOffset = iReelStripUnderlayOffset;
		}
		
		private void RenderReelStripOverlays(bool bSecondLayer)
		{
			DrawUtils.SetClipRect(GetClipRect());
			int i = 0;
			int j = 0;
			int posOnReelStrip = 0;

			if (bSecondLayer)
			{
				if (_reelStripOverlays != null)
				{
					for (i = 0; i < _reelStripOverlays.Length; i++)
					{
						if (_reelStripOverlays[i] != null)
						{
							for(j = 0; j < slotSymbols.Length; j++)
							{
								// Wraps the shifted position onto the strip: position 18 with
								// offset 3 on a 20-stop strip picks sprite 1.
								posOnReelStrip = HydraUtil.Mod(slotSymbols[j].GetPositionOnReelStrip() + _iReelStripOverlayOffset, iMaxReelStop);
								// The sprite copies the symbol's mid position and render
								// transform, so it moves and scales with the symbol it belongs to.
								_reelStripOverlays[i][posOnReelStrip].SetMidPosition(slotSymbols[j].GetMidPosition());
								_reelStripOverlays[i][posOnReelStrip].SetModifierRenderTransform(slotSymbols[j].GetRenderTransform());
								
								_reelStripOverlays[i][posOnReelStrip].Update();
								_reelStripOverlays[i][posOnReelStrip].Draw();
							}
						}
					}
				}
			}
			DrawUtils.UnSetClipRect();
		}
		
		private void RenderReelStripUnderlays(bool bSecondLayer)
		{
			DrawUtils.SetClipRect(GetClipRect());
			int i = 0;
			int j = 0;
			int posOnReelStrip = 0;

			// Underlays draw only on the first-layer pass and overlays only on the second, so
			// together they sandwich the base symbols drawn by RenderSymbols.
			if (!bSecondLayer)
			{
				if (_reelStripUnderlays != null)
				{
					for (i = 0; i < _reelStripUnderlays.Length; i++)
					{
						if (_reelStripUnderlays[i] != null)
						{
							for(j = 0; j < slotSymbols.Length; j++)
							{
								posOnReelStrip = HydraUtil.Mod(slotSymbols[j].GetPositionOnReelStrip() + _iReelStripUnderlayOffset, iMaxReelStop);
								_reelStripUnderlays[i][posOnReelStrip].SetMidPosition(slotSymbols[j].GetMidPosition());
								_reelStripUnderlays[i][posOnReelStrip].SetModifierRenderTransform(slotSymbols[j].GetRenderTransform());
								
								_reelStripUnderlays[i][posOnReelStrip].Update();
								_reelStripUnderlays[i][posOnReelStrip].Draw();
							}
						}
					}
				}
			}
			DrawUtils.UnSetClipRect();
		}
		
		public override void RenderSymbols(bool bSecondLayer)
		{
			// The shift is subtracted in place. Without the restore below, every call would lower
			// the offset again and the reel would drift further each frame.
			float fYOffsetBackUp = fCurrentYOffset;
			// apply random reel strip offset
			fCurrentYOffset -= _fRandYOffset;
			
			RenderReelStripUnderlays(bSecondLayer);
			
			// then apply regular reel offset
			base.RenderSymbols(bSecondLayer);
			
			RenderReelStripOverlays(bSecondLayer);
			
			// restore offset
			fCurrentYOffset = fYOffsetBackUp;
		}
	}
}
