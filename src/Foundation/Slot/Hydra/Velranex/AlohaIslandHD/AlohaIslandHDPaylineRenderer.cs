/*
 * Draws a winning payline through the base renderer and adds a flower pulse overlay and a wild
 * sheen overlay for each of the five reels, each placed on that reel's payline symbol. The
 * constructor builds these sprite pairs once and hides them. CreatePayline shows the pairs for
 * reels below winningSymbolCount, Reset hides all of them, and Update and Draw run every pair
 * after the base renderer has run. The clipping helpers turn two points and optional symbols into
 * a rectangle bounded on one axis, and AddPaylineSymbolWing uses the x-axis helper for its end
 * segment.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIslandHD
{
	using SGS;
	using UnityEngine;

	using Unity.IL2CPP.CompilerServices;

	/// <summary>
	/// IL2CPP builds this class without null, array-bounds or divide-by-zero checks, so every index
	/// into the overlay arrays must stay below REEL_SET_NUMREELS, as the loops here keep it.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivisionByZeroChecks, false)]

	public class AlohaIslandHDPaylineRenderer : HydraPaylineRenderer
	{
		/// <summary>
		/// Each reel gets its own Clone() of both compositions rather than sharing one instance,
		/// and every sprite starts hidden until CreatePayline places it.
		/// </summary>
		public AlohaIslandHDPaylineRenderer(HydraBaseAssetMap pAssetMap_HydraBase, AlohaIslandHDAssetMap pAssetMap_AlohaIsland)
			: base(pAssetMap_HydraBase.paylineDrawable, pAssetMap_HydraBase.payboxDrawable)
		{
			for (int i = 0; i < AlohaIslandHDSlotEnums.REEL_SET_NUMREELS; ++i)
			{
				PhantomSprite pFlowerOverlayAnimation = new PhantomSprite();
				pFlowerOverlayAnimation.CreateFromAnimatingAEComposition(pAssetMap_AlohaIsland.aeComp_FlowerPulse.Clone());
				pFlowerOverlayAnimation.SetVisible(false);

				PhantomSprite pWildSheenAnimation = new PhantomSprite();
				pWildSheenAnimation.CreateFromAnimatingAEComposition(pAssetMap_AlohaIsland.aeComp_WildSheen.Clone());
				pWildSheenAnimation.SetVisible(false);

				pArray_FlowerOverlayAnimations[i]    = pFlowerOverlayAnimation;
				pArray_WildSheenOverlayAnimations[i] = pWildSheenAnimation;
			}

			SetPaylineThickness(3f);
			SetDisplayPayboxes(false);
		}

		/// <summary>
		/// The scale multiplies the half-width or half-height used by the clipping helpers. The
		/// default of 1 puts a clip edge exactly at the symbol's scaled edge, and smaller values
		/// pull that edge toward the symbol's centre.
		/// </summary>
		public float GetSymbolLineClippingScale()                { return fSymbolLineClippingScale; }
		public void  SetSymbolLineClippingScale(float fClippingScale) { fSymbolLineClippingScale = fClippingScale; }

		/// <summary>
		/// Overlays are placed after the base payline, using the same WinningLineInfo. Call Reset
		/// first, because this never hides a wild sheen on a winning reel whose symbol is not wild.
		/// </summary>
		public override void CreatePayline(WinningLineInfo payline)
		{
			base.CreatePayline(payline);
			CreateFlowerOverlays(payline);
		}

		public override void Reset()
		{
			base.Reset();
			DestroyFlowerOverlays();
		}

		public override void Update()
		{
			base.Update();
			UpdateFlowerOverlays();
		}

		public override void Draw()
		{
			base.Draw();
			DrawFlowerOverlays();
		}

		//-----------------------------------------------
		//-----------------------------------------------
		// Protected Methods
		//-----------------------------------------------
		//-----------------------------------------------
		protected void CreateFlowerOverlays(WinningLineInfo payline)
		{
			// One timestamp keeps every start or stop queued in this pass in step.
			float fCurrentTimeInMS = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0;  i < AlohaIslandHDSlotEnums.REEL_SET_NUMREELS;  ++i)
			{
				// Reel i is paired with entry i of the payline's symbol list. With
				// winningSymbolCount 3, reels 0 to 2 get overlays, and reels 3 and 4 are stopped
				// and hidden.
				if (i < payline.winningSymbolCount)
				{
					HydraSymbol pSymbol = payline.GetSymbolsInPayline().At(i);
					pArray_FlowerOverlayAnimations[i].SetVisible(true);
					pArray_FlowerOverlayAnimations[i].SetMidPosition(pSymbol.GetMidPosition());
					pArray_FlowerOverlayAnimations[i].QueueStartAnimation(fCurrentTimeInMS);
					if (pSymbol.SymbolIsWild())
					{
						pArray_WildSheenOverlayAnimations[i].SetVisible(true);
						pArray_WildSheenOverlayAnimations[i].SetMidPosition(pSymbol.GetMidPosition());
						pArray_WildSheenOverlayAnimations[i].QueueStartAnimation(fCurrentTimeInMS);
					}
				}
				else
				{
					pArray_FlowerOverlayAnimations[i].QueueStopAnimation(fCurrentTimeInMS);
					pArray_FlowerOverlayAnimations[i].SetVisible(false);

					pArray_WildSheenOverlayAnimations[i].QueueStopAnimation(fCurrentTimeInMS);
					pArray_WildSheenOverlayAnimations[i].SetVisible(false);
				}
			}
		}

		protected void UpdateFlowerOverlays()
		{
			for (int i = 0;  i < AlohaIslandHDSlotEnums.REEL_SET_NUMREELS;  ++i)
			{
				pArray_FlowerOverlayAnimations[i].Update();
				pArray_WildSheenOverlayAnimations[i].Update();
			}				
		}
		
		protected void DrawFlowerOverlays()
		{
			for (int i = 0;  i < AlohaIslandHDSlotEnums.REEL_SET_NUMREELS;  ++i)
			{
				pArray_FlowerOverlayAnimations[i].Draw();
				pArray_WildSheenOverlayAnimations[i].Draw();
			}
		}

		/// <summary>
		/// Only hides the sprites and queues no stop, unlike the losing-reel branch of
		/// CreateFlowerOverlays.
		/// </summary>
		protected void DestroyFlowerOverlays()
		{
			for (int i = 0;  i < AlohaIslandHDSlotEnums.REEL_SET_NUMREELS;  ++i)
			{
				pArray_FlowerOverlayAnimations[i].SetVisible(false);
				pArray_WildSheenOverlayAnimations[i].SetVisible(false);
			}
		}

		/// <summary>
		/// Adds a short horizontal segment at one end of the payline. When rightSide is true it
		/// runs from the last symbol's centre to its right edge; otherwise it runs from the first
		/// symbol's left edge to its centre. With a centre x of 100 and a width of 80, the right
		/// wing spans 100 to 140 and the left wing spans 60 to 100.
		/// </summary>
		protected virtual void AddPaylineSymbolWing(PhantomArrayList<PhantomArrayList<PhantomPoint>> ppPositions, PhantomArrayList<PhantomArrayList<PhantomPoint>> ppExtracts, float xScale, float yScale, PhantomArrayList<HydraSymbol> symbolList, int winningSymbolCount, bool rightSide)
		{
			// pick the outermost symbol in the wing
			int winSymbolIndex = (rightSide == true) ? (symbolList.Size() - 1) : 0;
			HydraSymbol leftSymbol = symbolList.At(winSymbolIndex);

			// get the mid position of the symbol so we can figure out where to start drawing from
			PhantomPoint leftMid = leftSymbol.GetMidPosition();

			// draw past the edge of the symbol
			PhantomPoint rightMid = leftMid;

			if (rightSide == true)
			{
				rightMid.x += leftSymbol.GetSymbolWidth() * 0.5f;
			}
			else
			{
				leftMid.x -= leftSymbol.GetSymbolWidth() * 0.5f;
			}

			// The left wing always clips its right end to the symbol. The right wing clips its
			// left end only when every listed symbol is winning. For the left wing above, with
			// transform scales of 1 and a clipping scale of 0.5, xMax = 100 - 80*0.5*0.5 = 80, so
			// the clip spans 60 to 80.
			HydraSymbol startSymbol = (rightSide == true) ? ((winningSymbolCount < symbolList.Size()) ? null : leftSymbol) : null;
			HydraSymbol endSymbol   = (rightSide == true) ? null : leftSymbol;

			PhantomRect clippingRect = GetVertClippingRect(leftMid, rightMid, startSymbol, endSymbol);

			// add a segment between the mid position of the symbol and its edge
			AddSegment(ppPositions, ppExtracts,  pTexture_Payline,  GetMidPosOfLineSprite(leftMid, rightMid),  clippingRect,
						GetRotationOfLineSprite(leftMid,  rightMid, rightMid),  xScale, yScale);
		}

		/// <summary>
		/// The endpoints are sorted so that xMin is the smaller x, and the clip symbols swap along
		/// with their ends. A symbol on the min side moves xMin to its scaled right edge, and a
		/// symbol on the max side moves xMax to its scaled left edge. The result has y 0 and height
		/// 1.
		/// </summary>
		protected PhantomRect GetVertClippingRect(PhantomPoint start, PhantomPoint end, HydraSymbol clipStartToSymbol, HydraSymbol clipEndToSymbol)
		{
			float xMin = start.x;
			float xMax = end.x;

			HydraSymbol pClipXMinToSymbol = clipStartToSymbol;
			HydraSymbol pClipXMaxToSymbol = clipEndToSymbol;

			if (xMin > xMax)
			{
				xMin = end.x;
				xMax = start.x;

				pClipXMinToSymbol = clipEndToSymbol;
				pClipXMaxToSymbol = clipStartToSymbol;
			}

			if (pClipXMinToSymbol != null)
			{
				float fWidthPad = (pClipXMinToSymbol.GetSymbolWidth() * pClipXMinToSymbol.GetRenderTransform().xScale * pClipXMinToSymbol.GetRenderTransform().globalScale);
				xMin = pClipXMinToSymbol.GetMidPosition().x + (fWidthPad * 0.5f * fSymbolLineClippingScale);
			}

			if (pClipXMaxToSymbol != null)
			{
				float fWidthPad = (pClipXMaxToSymbol.GetSymbolWidth() * pClipXMaxToSymbol.GetRenderTransform().xScale * pClipXMaxToSymbol.GetRenderTransform().globalScale);
				xMax = pClipXMaxToSymbol.GetMidPosition().x - (fWidthPad * 0.5f * fSymbolLineClippingScale);
			}

			return new PhantomRect(xMin, 0, xMax - xMin, 1);
		}

		/// <summary>
		/// Follows the same rule as GetVertClippingRect on the y axis, with x fixed at 0 and width
		/// 1. The pad comes from symbol height times yScale and globalScale.
		/// </summary>
		protected PhantomRect GetHorzClippingRect(PhantomPoint start, PhantomPoint end, HydraSymbol clipStartToSymbol, HydraSymbol clipEndToSymbol)
		{
			float yMin = start.y;
			float yMax = end.y;

			HydraSymbol pClipYMinToSymbol = clipStartToSymbol;
			HydraSymbol pClipYMaxToSymbol = clipEndToSymbol;

			if (yMin > yMax)
			{
				yMin = end.y;
				yMax = start.y;

				pClipYMinToSymbol = clipEndToSymbol;
				pClipYMaxToSymbol = clipStartToSymbol;
			}

			if (pClipYMinToSymbol != null)
			{
				float fHeightPad = (pClipYMinToSymbol.GetSymbolHeight() * pClipYMinToSymbol.GetRenderTransform().yScale * pClipYMinToSymbol.GetRenderTransform().globalScale);
				yMin = pClipYMinToSymbol.GetMidPosition().y + (fHeightPad * 0.5f * fSymbolLineClippingScale);
			}

			if (pClipYMaxToSymbol != null)
			{
				float fHeightPad = (pClipYMaxToSymbol.GetSymbolHeight() * pClipYMaxToSymbol.GetRenderTransform().yScale * pClipYMaxToSymbol.GetRenderTransform().globalScale);
				yMax = pClipYMaxToSymbol.GetMidPosition().y - (fHeightPad * 0.5f * fSymbolLineClippingScale);
			}

			return new PhantomRect(0, yMin, 1, yMax - yMin);
		}

		//-----------------------------------------------
		//-----------------------------------------------
		// Protected Data Members
		//-----------------------------------------------
		//-----------------------------------------------
		protected float fSymbolLineClippingScale = 1f;

		/// <summary>
		/// Indexed by reel from 0 to REEL_SET_NUMREELS - 1, filled only in the constructor and
		/// reused for every payline.
		/// </summary>
		protected PhantomSprite[] pArray_FlowerOverlayAnimations = new PhantomSprite[AlohaIslandHDSlotEnums.REEL_SET_NUMREELS];
		protected PhantomSprite[] pArray_WildSheenOverlayAnimations = new PhantomSprite[AlohaIslandHDSlotEnums.REEL_SET_NUMREELS];
	}
}
