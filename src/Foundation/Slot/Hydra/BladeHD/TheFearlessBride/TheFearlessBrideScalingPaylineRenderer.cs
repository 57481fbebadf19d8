/*
 * Draws scaled-up winning symbols for a payline and handles a two-row girl symbol whose top and
 * bottom pieces have symbol indices 1 and 2. Call AssignReelSet and InitTallGirlSprites before
 * use, because Draw and CreatePayline read the reel set and Reset touches six girl sprites.
 * CreatePayline records the reel and row of each payline position and hides the partner pieces of
 * tall symbols; Reset shows those pieces again and clears the lists. Draw paints shadows first,
 * then the non-animating symbols, with tall pieces replaced by a full girl sprite. Animating
 * symbols are drawn last so they sit on top.
 */
using Foundation.Tasks;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.TheFearlessBride
{
	public class TheFearlessBrideScalingPaylineRenderer : HydraSymbolScalingPaylineRenderer
	{
		//--------------------------------------------------------
		// Constructors
		//--------------------------------------------------------
		private PhantomArrayList<PhantomSprite> pList_TallGirlSprites;
		
		/// <summary>
		/// Reel and row of each payline position, indexed by reel; FindCorrectTallSpriteMidpoint
		/// reads it with the clone index, so clone i must correspond to reel i.
		/// </summary>
		private PhantomArrayList<SlotSymbolPosition> pList_SlotSymbolPositions;
		/// <summary>
		/// Partner pieces hidden by CreatePayline; Reset makes them visible again before clearing
		/// the list.
		/// </summary>
		private PhantomArrayList<HydraSymbol> pList_TallSymbolPiecesNotInPayline;

		/// <summary>
		/// Null until AssignReelSet is called; Draw, CreatePayline and
		/// FindCorrectTallSpriteMidpoint all dereference it.
		/// </summary>
		private HydraReelSet reelset;

		public TheFearlessBrideScalingPaylineRenderer(ReelplateScaleFunc globalScaleFunc, HydraWinstack winstack, float fMaxScale, float fScaleDuration, PhantomPoint pMinScalePoint, PhantomTexture shadowTexture, PhantomTexture outlineTexture, PhantomTexture symbolVoidTexture, PhantomPoint maxShadowOffset)
			: base(globalScaleFunc, winstack, fMaxScale, fScaleDuration, pMinScalePoint, shadowTexture, outlineTexture, symbolVoidTexture, maxShadowOffset)
		{
			pList_TallGirlSprites = new PhantomArrayList<PhantomSprite>();
			
			pList_SlotSymbolPositions = new PhantomArrayList<SlotSymbolPosition>();
			pList_TallSymbolPiecesNotInPayline = new PhantomArrayList<HydraSymbol>();
		}

		//--------------------------------------------------------
		// Initialization
		//--------------------------------------------------------

		public void AssignReelSet(HydraReelSet reelSetInput)
		{
			reelset = reelSetInput;
		}

		/// <summary>
		/// All six sprites share the same texture and start at fade 0, so nothing shows until Draw
		/// raises a sprite's fade to 1.
		/// </summary>
		public void InitTallGirlSprites(PhantomTexture girlTexture)
		{
			for (var i = 0; i < 6; i++)
			{
				var girlSprite = new PhantomSprite();
				girlSprite.CreateFromPhantomTexture(girlTexture);
				girlSprite.SetFadeLevel(0f);		// Ensures that the sprite doesn't appear right away.
				pList_TallGirlSprites.Add(girlSprite);
			}
		}

		//--------------------------------------------------------
		// Overrides
		//--------------------------------------------------------

		override public void Reset()
		{
			base.Reset();

			// Reset stuff for the payline renderer.
			pList_SlotSymbolPositions.Clear();

			// Fading back to 0 hides any girl sprite that Draw showed for the previous payline;
			// this loop needs InitTallGirlSprites to have created all six.
			for (var i = 0; i < 6; i++)
			{
				pList_TallGirlSprites.At(i).SetFadeLevel(0f);
			}

			// Pieces hidden by CreatePayline are shown again before the list is cleared; clearing
			// first would leave them hidden.
			for (var i = 0; i < pList_TallSymbolPiecesNotInPayline.Size(); i++)
			{
				// This is equal to the original hybrid. This doesn't work if the payline consists of 3 or higher symbols.
				pList_TallSymbolPiecesNotInPayline.At(i).SetVisibility(true);
			}
			
			pList_TallSymbolPiecesNotInPayline.Clear();
		}
		
		override public void CreatePayline(WinningLineInfo payline)
		{
			// The cycle rate is set from the longest animation in this payline before the base
			// builds the payline.
			SetPaylineCycleRate(payline.GetLongestAnimationInPayline());

			base.CreatePayline(payline);

			// Runs only for payline indices above -1. For other wins both lists keep their
			// contents, which are empty after Reset, so the hide loop below does nothing.
			if (payline.paylineIndex > -1)
			{
				// We need to get the list of SlotSymbolPositions (i.e. reel / row).
				pList_SlotSymbolPositions = GetSlotSymbolPositionsForPayline(payline);
				pList_TallSymbolPiecesNotInPayline = GetRestOfTallPieces(pList_SlotSymbolPositions, payline.winningSymbolCount);
            }

			for (var i = 0; i < pList_TallSymbolPiecesNotInPayline.Size(); i++)
			{
				// This is equal to the original hybrid. This doesn't work if the payline consists of 3 or higher symbols.
				pList_TallSymbolPiecesNotInPayline.At(i).SetVisibility(false);
			}
			
		}

		//--------------------------------------------------------
		// Rendering / Drawing Methods
		//--------------------------------------------------------

		/* FUNCTION : Draw
		 * ------------------------------------
		 * Updates and draws the animation.
		 * ------------------------------------*/
		override public void Draw()
		{
			// Overall symbol scale is the reel-plate scale times the current winning-symbol scale,
			// so symbols grow with the scaling animation.
			RenderTransform transform = new RenderTransform(0f, new PhantomColor(1f, 1f, 1f, 1f), getReelplateGlobalScale() * pSprite_WinningSymbolScale.GetScale());
			// The third argument runs from 0 at scale 1 to 1 at fMaxSymbolScale: with a maximum of
			// 1.5 and a current scale of 1.25 it is 0.5.
			float shadowAndOutlineScale = InterpolateNumbers(1f, 0f, (pSprite_WinningSymbolScale.GetScale() - 1f) / (fMaxSymbolScale - 1f));

			// The clone count bounds all three loops; bases and shadows are read with the same
			// index, and tall girl sprites only go up to index 5.
			int shadowCount = pSymbols_SymbolClones.Size();

			PhantomPoint interpolatedMidPosition;
			PhantomSprite curSprite;


			// Cloned so the reel set's own clip rect is not changed when the mask is rescaled
			// below.
			PhantomRect symbolMask = reelset.GetClipRect().Clone();
			PhantomPoint topLeft = new PhantomPoint(symbolMask.x, symbolMask.y);
			PhantomPoint botRight = new PhantomPoint(symbolMask.x + symbolMask.w, symbolMask.y + symbolMask.h);
			// This point holds the top-right corner (x + w, y); only its x is used, to get the
			// mask width.
			PhantomPoint botLeft = new PhantomPoint(symbolMask.x + symbolMask.w, symbolMask.y);

			// The top corners are scaled about pPoint_ReelPlateMin by the winning-symbol scale.
			// botRight is not scaled, so the mask height runs from the scaled top to the unscaled
			// bottom edge.
			topLeft = PhantomUtil.InterpolatePointsGlobally(topLeft, pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());
			botLeft = PhantomUtil.InterpolatePointsGlobally(botLeft, pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());

			symbolMask.x = topLeft.x;
			symbolMask.y = topLeft.y;
			symbolMask.w = botLeft.x - topLeft.x;
			symbolMask.h = botRight.y - topLeft.y;

			for (int i = 0; i < shadowCount; ++i)
			{
				if (pSprites_SymbolShadows.At(i) != null) 
				{
					int symbolIndex = pSymbols_SymbolBases.At(i).GetIndex();
					PhantomPoint curSymbolMidpoint;
					
					// Tall pieces take their position from the reel set so the shadow lines up
					// with the full-height sprite drawn later.
					if (symbolIndex == 1 || symbolIndex == 2)
					{
						curSymbolMidpoint = FindCorrectTallSpriteMidpoint(i);
					}
					else
					{
						curSymbolMidpoint = pSymbols_SymbolBases.At(i).GetMidPosition().Clone();
					}

					interpolatedMidPosition = PhantomUtil.InterpolatePointsGlobally(new PhantomPoint(curSymbolMidpoint.x + pPoint_MaxShadowOffset.x, curSymbolMidpoint.y + pPoint_MaxShadowOffset.y), curSymbolMidpoint, shadowAndOutlineScale);
					
					curSprite = pSprites_SymbolShadows.At(i);
					// Shadows fade out as symbols grow, from 0.5 at scale 1 to 0 at the maximum
					// scale, since shadowAndOutlineScale goes from 1 to 0.
					curSprite.SetFadeLevel(shadowAndOutlineScale * 0.5f);
					curSprite.SetMidPosition(interpolatedMidPosition);

					// Shadows are slightly narrower than the symbol; tall pieces get double height
					// to cover both rows of the girl.
					curSprite.SetXScale(transform.globalScale * 0.9f);

					if (symbolIndex == 1 || symbolIndex == 2)
					{
						curSprite.SetYScale(transform.globalScale * 2f);
					}
					else
					{
						curSprite.SetYScale(transform.globalScale);
					}

					// The clip is set and removed around each draw so it does not apply to
					// anything drawn afterwards.
					DrawUtils.SetClipRect(symbolMask);
					curSprite.Draw();
					DrawUtils.UnSetClipRect();
				}
				
			}

			// Draw tall symbols first
			for (var i = 0; i < shadowCount; ++i)
			{
				int iCurIndex = pSymbols_SymbolBases.At(i).GetIndex();

				PhantomPoint curSymbolMidpoint;
					
				if (iCurIndex == 1 || iCurIndex == 2)
				{
					curSymbolMidpoint = FindCorrectTallSpriteMidpoint(i);
				}
				else
				{
					curSymbolMidpoint = pSymbols_SymbolBases.At(i).GetMidPosition();
				}

				interpolatedMidPosition = PhantomUtil.InterpolatePointsGlobally(curSymbolMidpoint, pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());
				
						
				// Clones with no animation frames are drawn in this pass; animated ones wait for
				// the last loop so they end up on top.
				if (pSymbols_SymbolClones.At(i).GetAnimatingComposition().GetEndFrame() <= 0)
				{
					// A tall piece is not drawn as a clone; the full girl sprite in the same slot
					// is shown and drawn instead, clipped to the mask.
					if (iCurIndex == 1 || iCurIndex == 2)
					{
						pList_TallGirlSprites.At(i).SetScale(transform.globalScale);
						pList_TallGirlSprites.At(i).SetMidPosition(interpolatedMidPosition);
						pList_TallGirlSprites.At(i).SetFadeLevel(1f);
						
						DrawUtils.SetClipRect(symbolMask);
						pList_TallGirlSprites.At(i).Draw();
						DrawUtils.UnSetClipRect();
					}
					else
					{
						pSymbols_SymbolClones.At(i).SetMidPosition(interpolatedMidPosition);
						pSymbols_SymbolClones.At(i).Draw(transform);
					}

					
				}
			}

			for (var i = 0; i < shadowCount; ++i)
			{
				// Animated clones use the plain base midpoint, with no tall-piece adjustment.
				interpolatedMidPosition = PhantomUtil.InterpolatePointsGlobally(pSymbols_SymbolBases.At(i).GetMidPosition(), pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());

				if (pSymbols_SymbolClones.At(i).GetAnimatingComposition().GetEndFrame() > 0)
				{
					pSymbols_SymbolClones.At(i).SetMidPosition(interpolatedMidPosition);
					pSymbols_SymbolClones.At(i).Draw(transform);
				}
			}
		}
		//--------------------------------------------------------
		// Private Methods
		//--------------------------------------------------------

		private PhantomPoint FindCorrectTallSpriteMidpoint(int index)
		{
			HydraSymbol curBase = pSymbols_SymbolBases.At(index);
			PhantomPoint symbolOrigin = curBase.GetMidPosition().Clone();
			int iCurIndex = curBase.GetIndex();

			// Line 1 => Bottom piece, top piece belongs to Line 2
			// Line 32 => Top piece, bottom piece belongs to Line 1
			// Other lines => Pieces are next to each other 
			
			SlotSymbolPosition symbolPosition = pList_SlotSymbolPositions.At(index);

			// The reel-set midpoint for this payline slot is used instead of the base's own. It is
			// then shifted by half a scaled symbol height, added for the top piece and subtracted
			// for the bottom.
			if (iCurIndex == 1)//Girl Top
			{
				symbolOrigin = reelset.GetSymbolMidPosition(symbolPosition.reel, symbolPosition.row).Clone();
				// Example: a symbol height of 200 at reel-plate scale 0.5 shifts y by 50.
				symbolOrigin.y += (curBase.GetSymbolHeight() / 2f) * getReelplateGlobalScale();
			}
			else if (iCurIndex == 2)//Girl Bot
			{
				symbolOrigin = reelset.GetSymbolMidPosition(symbolPosition.reel, symbolPosition.row).Clone();
				symbolOrigin.y -= (curBase.GetSymbolHeight() / 2f) * getReelplateGlobalScale();
			}

			// Any other index returns a copy of the base's own midpoint.
			return symbolOrigin;
		}

		private PhantomArrayList<SlotSymbolPosition> GetSlotSymbolPositionsForPayline(WinningLineInfo payline)
		{
			PhantomArrayList<SlotSymbolPosition> symbolPositions = new PhantomArrayList<SlotSymbolPosition>();

			if (payline.paylineIndex > -1)
			{
				// Entry r of the shape is the row on reel r, so a shape {1, 1, 2} gives positions
				// (0,1), (1,1), (2,2).
				int[] reelToRowCombo = reelset.GetPaylineShape(payline.paylineIndex);
				for (int reel = 0; reel < reelToRowCombo.Length; reel++)
				{
					int row = reelToRowCombo[reel];
				
					symbolPositions.Add(new SlotSymbolPosition(reel, row));
				}
			}
			return symbolPositions;
		}

		/// <summary>
		/// Scans the first winningSymbolCount positions and collects the other half of each tall
		/// girl piece found. A top piece's partner is taken at row + 1 when its row is under 4, and
		/// a bottom piece's partner at row - 1 when its row is above 1.
		/// </summary>
		private PhantomArrayList<HydraSymbol> GetRestOfTallPieces(PhantomArrayList<SlotSymbolPosition> symbolPositions, int winningSymbolCount)
		{
			PhantomArrayList<HydraSymbol> tallSymbolPieces = new PhantomArrayList<HydraSymbol>();
			for (int i = 0; i < winningSymbolCount; i++)
			{
				HydraSymbol curSymbol;
				int symbolIndex;

				// symbolPositions needs at least winningSymbolCount entries, which holds when it
				// comes from GetSlotSymbolPositionsForPayline and the count does not exceed the
				// payline length.
				SlotSymbolPosition symbolPosition = symbolPositions.At(i);
				curSymbol = reelset.GetHydraSymbolImage(symbolPosition.reel, symbolPosition.row);
				symbolIndex = curSymbol.GetIndex();

				// Please NOTE, that this method will NOT work if the payline consists of 3 or more symbols.
				if (symbolIndex == 1 && 
					symbolPosition.reel < winningSymbolCount && symbolPosition.row < 4)
				{
					tallSymbolPieces.Add((HydraSymbol) reelset.GetHydraSymbolImage(symbolPosition.reel, symbolPosition.row + 1));
				}
				else if(symbolIndex == 2 && 
					symbolPosition.reel < winningSymbolCount && symbolPosition.row > 1)
				{
					tallSymbolPieces.Add((HydraSymbol) reelset.GetHydraSymbolImage(symbolPosition.reel, symbolPosition.row - 1));
				}
			}
			return tallSymbolPieces;
		}
	}
}
