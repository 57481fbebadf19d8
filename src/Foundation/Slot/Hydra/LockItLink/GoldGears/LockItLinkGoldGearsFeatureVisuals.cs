/*
 * Builds and times the visuals of the Lock-It Link feature. At feature start it plays a steam
 * transition and a white box, then slides each clumped symbol from its old main-reel cell to its
 * new cell. It then swaps the symbols for background tiles and starts the rope animation. Later
 * calls without a clump report only add tiles for newly clumped cells and restart the rope
 * animation. sprite_DummyTimer gets an empty action queued at the end of each sequence, so
 * IsCompleted reports when the sequence is over. The owner calls Update, Draw and
 * DrawHeartBackgrounds each frame, and ClearHeartAnimations between features.
 */
using UnityEngine;
using System.Collections.Generic;


namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
	public class LockItLinkGoldGearsFeatureVisuals : ILockitBonusVisuals
	{
		LockItLinkGoldGearsAssetMap		_assetMap_GoldGears;
        LockItLinkRopeAnimationHandler ropeAnimHandler;

		/// <summary>
		/// Cell centers cached per [reel][row] from the main reel set; rows are 1-based, so entry 0
		/// and entry rows+1 are left unset.
		/// </summary>
		PhantomPoint[][]				point_SlotSymbolPositions;
		/// <summary>
		/// Moving symbol, shadow, prize and multiplier sprites; dropped by Reset.
		/// </summary>
		List<PhantomSprite>				lockitSprites;
		/// <summary>
		/// Tiles left on clumped cells; dropped by ClearHeartAnimations.
		/// </summary>
		List<PhantomSprite>				sprites_FeatureSymbolBackgrounds;
		PhantomSprite					sprite_DummyTimer;
		PhantomSprite					sprite_Transition;
		PhantomSprite					sprite_LongTransition;
		PhantomSprite					sprite_FeatureIntroWhiteBox;
		PhantomTexture					texture_FeatureSymbol;
		/// <summary>
		/// Cells that already have a tile, checked so a cell gets only one.
		/// </summary>
		List<SlotSymbolPosition>		slotpositions_CellLocations;

        HydraReelSet _reelSet_Main;
		/// <summary>
		/// Time at which the intro symbols fade out, exposed through GetFontSpriteFadeTime.
		/// </summary>
		float							_fFontSpriteFadeTime;

        HydraReelSet _reelset_LockItLink;
	    PhantomFont					    font_Prize;


		public LockItLinkGoldGearsFeatureVisuals(HydraReelSet reelset_Main,  HydraReelSet reelSet_LockItLink, LockItLinkGoldGearsAssetMap assetMap,  PhantomTexture texture_FeatureSym,
		                                        PhantomSprite transition, PhantomSprite longTransition, PhantomSprite whitebox, PhantomFont font, LockItLinkRopeAnimationHandler ropeAnimHandler)
		{
			_assetMap_GoldGears 		= assetMap;
			texture_FeatureSymbol		= texture_FeatureSym;
			// Goes through the reelset_Main property, which writes _reelSet_Main.
			this.reelset_Main			= reelset_Main;
			_reelset_LockItLink			= reelSet_LockItLink;
            font_Prize = font;
            point_SlotSymbolPositions = new PhantomPoint[reelset_Main.GetNumberOfReels()][];

			for (int x = 0; x < reelset_Main.GetNumberOfReels(); x++)
			{
				point_SlotSymbolPositions[x] = new PhantomPoint[reelset_Main.GetNumberOfVisibleRowsForReel(x) + 2 /*Array indices are 1 based*/];
				for (int y = 1; y <= reelset_Main.GetNumberOfVisibleRowsForReel(x); y++)
				{
					point_SlotSymbolPositions[x][y] = reelset_Main.GetSymbolMidPosition(x, y);
				}
			}
			sprite_Transition				= transition;
			sprite_LongTransition			= longTransition;
			sprite_FeatureIntroWhiteBox		= whitebox;
			lockitSprites					= new List<PhantomSprite>();
			sprites_FeatureSymbolBackgrounds= new List<PhantomSprite>();
			sprite_DummyTimer				= new PhantomSprite();
			slotpositions_CellLocations		= new List<SlotSymbolPosition>();
            this.ropeAnimHandler = ropeAnimHandler;
		}

	    public HydraReelSet reelset_Main
        {
            get { return _reelSet_Main; }
            set { _reelSet_Main = value; }
        }

       public HydraReelSet reelSet_LockItLink
        {
            get { return _reelset_LockItLink; }
            set { _reelset_LockItLink = value; }
        }

        /// <summary>
        /// Only the symbol sprites are dropped; tiles and the cell list stay until
        /// ClearHeartAnimations.
        /// </summary>
        public void Reset()
		{
			lockitSprites.Clear();
		}

		public void ResetRopeAnim()
		{
			ropeAnimHandler.ResetRopeSprites();
		}

		/// <summary>
		/// A clump report marks the start of the feature and runs the full intro; without one, only
		/// newly clumped cells are handled.
		/// </summary>
		public void AddNewLockits(List<CellContainer> addedCells, List<CellContainer> allClumps, ClumpingReport initialClumpReport)
		{
			if (initialClumpReport != null)
			{
				CreateInitialLockitVisuals(initialClumpReport, allClumps);
			}
			else
			{
				AddAdditionalLockits(addedCells, allClumps);
			}
		}

		void CreateInitialLockitVisuals(ClumpingReport initialClumpReport, List<CellContainer> allClumps)
		{
			float		fTimeOfNextEvent			= PhantomUtil.PhantomGetTimeMS();
			float		fTimeOfNextLockitFade		= fTimeOfNextEvent;
			float		fDurationOfSymbolMove		= 750.0f;
			bool		bNeedLongIntro				= false;
			
			// The long intro is chosen if any symbol has to change column, for example a move from
			// reel 1 to reel 2; moves within a column keep the short one.
			for (int x = 0; x < initialClumpReport.OldPositions.Count; x++)
			{
				PhantomPoint pointOld = point_SlotSymbolPositions[initialClumpReport.OldPositions[x].XIndex][initialClumpReport.OldPositions[x].YIndex];
				PhantomPoint pointNew = point_SlotSymbolPositions[initialClumpReport.NewPositions[x].XIndex][initialClumpReport.NewPositions[x].YIndex];

				if (pointOld.x != pointNew.x)
				{
					bNeedLongIntro = true;
				}
			}

			// Gap between the symbol fade-out and the start of the rope animation.
			float fTimeFeatureSymbolBGFadeStarts = 250.0f;
			PhantomSprite	activeTransitionImage = bNeedLongIntro == true ? sprite_LongTransition : sprite_Transition;
			PhantomSprite	activeWhiteboxSprite = sprite_FeatureIntroWhiteBox;

			// The short transition waits 900 before showing; the long one shows at once.
			float fTimeToWaitForParticles2 = (bNeedLongIntro == true) ? 0.0f : 900.0f;
            activeTransitionImage.QueueFadeInSound(fTimeOfNextEvent, 0.0f, _assetMap_GoldGears.sample_GGFeatureIntroSteam, false, 100);
			activeTransitionImage.QueueFade(fTimeOfNextEvent + fTimeToWaitForParticles2, 0.0f, 1.0f, 0.0f);
			activeTransitionImage.QueueStartAnimation(fTimeOfNextEvent + fTimeToWaitForParticles2);
			// The transition fades out and stops when its particle asset ends, counted from the
			// intro start.
			activeTransitionImage.QueueFade(fTimeOfNextEvent + activeTransitionImage.GetParticleSystem().GetAssetDuration(), 1.0f, 0.0f, 0.0f);
			activeTransitionImage.QueueStopAnimation(fTimeOfNextEvent + activeTransitionImage.GetParticleSystem().GetAssetDuration());
			// The white box fades in over 1200 and starts fading out at +1700 over 300, so it is
			// gone at +2000.
			activeWhiteboxSprite.QueueFade(fTimeOfNextEvent, 0f, 1f, 1200f);
			activeWhiteboxSprite.QueueFade(fTimeOfNextEvent + 1700f, 1f, 0f, 300f);
			
			// Symbol moves start once the white box has fully faded in.
			fTimeOfNextEvent += 1200.0f;

			for (int x = 0; x < initialClumpReport.OldPositions.Count; x++)
			{
				PhantomPoint	pointOld			= point_SlotSymbolPositions[initialClumpReport.OldPositions[x].XIndex][initialClumpReport.OldPositions[x].YIndex];
				PhantomPoint	pointNew			= point_SlotSymbolPositions[initialClumpReport.NewPositions[x].XIndex][initialClumpReport.NewPositions[x].YIndex];
				// The symbol is read from the main reel set at its old cell; its index picks the
				// sprite.
				HydraSymbol		symbolContainer		= GetSymbolFromCell(true, initialClumpReport.OldPositions[x].XIndex, initialClumpReport.OldPositions[x].YIndex);
				int				iOldSymbolId		= symbolContainer.GetIndex();

				// The new cell is recorded so that later calls do not add a second tile there.
				slotpositions_CellLocations.Add(new SlotSymbolPosition(initialClumpReport.NewPositions[x].XIndex, initialClumpReport.NewPositions[x].YIndex));
					
				PhantomSprite bgImage = new PhantomSprite();
				bgImage.CreateFromPhantomTexture(texture_FeatureSymbol);
				bgImage.SetMidPosition(pointNew);
				bgImage.SetFadeLevel(0.0f);

				sprites_FeatureSymbolBackgrounds.Add(bgImage);
				PhantomSprite lockitSprite = new PhantomSprite();
				// The fresh sprite is replaced by the asset map's sprite for this symbol id.
				lockitSprite = _assetMap_GoldGears.GetSymbolTexture(iOldSymbolId);
				lockitSprite.SetMidPosition(pointOld);
				lockitSprite.QueueMove(fTimeOfNextEvent, pointOld, pointNew, fDurationOfSymbolMove);
				lockitSprite.SetFadeLevel(0.0f);  

				// Shown at once at the intro start, while its move waits until +1200.
				lockitSprite.QueueFade(fTimeOfNextLockitFade, 0f, 1f, 0f);

				lockitSprites.Add(lockitSprite);

					// 13 is the symbol index of the Heart

				if (iOldSymbolId == 13)
				{
					PhantomSprite symbolShadowImage = PhantomSpriteFactory.CreateTextureSprite(_assetMap_GoldGears.textureShadow, pointOld, 0.0f);
					symbolShadowImage.QueueMove(fTimeOfNextEvent, pointOld, pointNew, fDurationOfSymbolMove);
					symbolShadowImage.QueueFade(fTimeOfNextLockitFade, 0.0f, 1, 0.0f);
                    
					lockitSprites.Add(symbolShadowImage);

				    // Heart symbols also get a shadow and a text sprite that copies the prize text
				    // from the decorated symbol.
				    PhantomRect textRect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect((int)LockItMultiplierResource.PRIZEBOUNDS);

                    LockItLinkDecoratedSymbol lit =
				        (symbolContainer as LockItLinkDecoratedSymbol);
                    
					PhantomSprite prizeValueSprite = lit.GetDecoratorFontSprite();

                    PhantomSprite mainReelPrize = new PhantomSprite();
                    
					mainReelPrize.CreateFromText (prizeValueSprite.GetText (), font_Prize);
					// Only the width of this rect is used, so the prize text is limited to the
					// prize-bounds width.
					mainReelPrize.SetDrawWithinWidth (new PhantomRect (-textRect.w / 2f, 0f, textRect.w, 0f).w);
					mainReelPrize.SetMidPosition (pointOld);
					mainReelPrize.QueueMove (fTimeOfNextEvent, pointOld, pointNew, fDurationOfSymbolMove);
					mainReelPrize.SetFadeLevel (0.0f);  

					mainReelPrize.QueueFade(fTimeOfNextLockitFade, 0f, 1f, 0f);

					lockitSprites.Add(mainReelPrize);

				}
				else //Multiplier
				{
					// Other symbols get a copy of their first AE animation; symbols with no
					// animations get no overlay.
					PhantomArrayList<PhantomSprite> multiplierAnimatons	=
                        (symbolContainer as LockItLinkDecoratedSymbol).GetAECompSymbolAnimations();

					if (multiplierAnimatons.Size() > 0)
					{
						PhantomSprite baseAE = multiplierAnimatons.At(0);
						PhantomSprite	lockitMultiplierImage = new PhantomSprite();
						
						lockitMultiplierImage.CreateFromAnimatingAEComposition(baseAE.GetAEComp());
						lockitMultiplierImage.SetMidPosition(pointOld);
						lockitMultiplierImage.QueueMove(fTimeOfNextEvent, pointOld, pointNew, fDurationOfSymbolMove);
						lockitMultiplierImage.SetFadeLevel(0.0f);  

						lockitMultiplierImage.QueueFade(fTimeOfNextLockitFade, 0f, 1f, 0f);

						lockitSprites.Add(lockitMultiplierImage);
					}
				}
			}

			// The hold before fading is 3300 after the move start for the long intro and 2000 for
			// the short one; for example, the short intro fades at now + 1200 + 2000 = now + 3200.
			fTimeOfNextEvent += (bNeedLongIntro == true) ? 3300.0f : 2000.0f;

			_fFontSpriteFadeTime = fTimeOfNextEvent;
			
			foreach (PhantomSprite bgImage in sprites_FeatureSymbolBackgrounds)
			{
				// Tiles are switched to full 500 before the symbols are faded out, so the tiles
				// take over the cells.
				bgImage.QueueFadeFromCurrent(fTimeOfNextEvent - 500, 1.0f, 0.0f);
			}

			foreach (PhantomSprite symbol in lockitSprites)
			{
				symbol.QueueFadeFromCurrent(fTimeOfNextEvent, 0.0f, 0.0f);
			}

            fTimeOfNextEvent += fTimeFeatureSymbolBGFadeStarts;

			ropeAnimHandler.ResetRopeSprites();
			// StartRopeAnimation returns its length, so the dummy action lands when the rope ends
			// and IsCompleted turns true at that point.
			fTimeOfNextEvent += ropeAnimHandler.StartRopeAnimation(fTimeOfNextEvent, allClumps);

			sprite_DummyTimer.QueueDummyAction(fTimeOfNextEvent, 0.0f);
			initialClumpReport = null;
		}

		public float GetFontSpriteFadeTime() 
		{
			return _fFontSpriteFadeTime;
		}

		/// <summary>
		/// The first pass adds a tile for each untiled cell of any clump of three or more cells.
		/// The second pass restarts the rope animation if any added cell belongs to such a clump.
		/// </summary>
		void AddAdditionalLockits(List<CellContainer> addedCells, List<CellContainer> allClumps)
		{
			bool	bNeedNewRopeAnimation	= false;

			foreach (CellContainer container in allClumps)
			{
				foreach (Cell cell in container.Cells)
				{
					if ((container.CellCount >= 3) && 
                        (!slotpositions_CellLocations.Contains(new SlotSymbolPosition(cell.XIndex, cell.YIndex))))
                    {
						// Positions here come from the Lock-It reel set, while the intro reads the
						// main reels.
						HydraSymbol symbolContainer		= GetSymbolFromCell(false, cell.XIndex, cell.YIndex);
						
						slotpositions_CellLocations.Add(new SlotSymbolPosition(cell.XIndex, cell.YIndex));
						
						PhantomSprite bgImage = new PhantomSprite();
						bgImage.CreateFromPhantomTexture(texture_FeatureSymbol);
						bgImage.SetMidPosition(symbolContainer.GetMidPosition());
						// New tiles are shown at once rather than faded in on a schedule.
						bgImage.QueueFadeFromCurrent(HydraTime.Time, 1.0f, 0.0f);
						
						sprites_FeatureSymbolBackgrounds.Add(bgImage);
					}
				}
			}
			foreach (CellContainer changedContainer in addedCells)
			{
				foreach (CellContainer container in allClumps)
				{
					if (container.CellCount >= 3)
					{
						foreach (Cell cell in changedContainer.Cells)
						{
							if (container.ContainsCell(cell))
							{
								float	fTimeOfNextEvent	= PhantomUtil.PhantomGetTimeMS();
								
								ropeAnimHandler.ResetRopeSprites();
								fTimeOfNextEvent += ropeAnimHandler.StartRopeAnimation(fTimeOfNextEvent, allClumps);
								
								sprite_DummyTimer.QueueDummyAction(fTimeOfNextEvent, 0.0f);	
								bNeedNewRopeAnimation = true;
								// This break and the two flag checks below leave all loops after
								// the first match, so the rope animation restarts only once per
								// call.
								break;
							}
						}
					}
					if (bNeedNewRopeAnimation == true)
					{
						break;
					}
				}
				if (bNeedNewRopeAnimation == true)
				{
					break;
				}
			}
		}

		public void Update()
		{
			// The dummy timer must be updated here for IsCompleted to advance.
			sprite_DummyTimer.Update();
			foreach (PhantomSprite pSprite in lockitSprites)
			{
				pSprite.Update();
			}
			foreach (PhantomSprite pSprite in sprites_FeatureSymbolBackgrounds)
			{
				pSprite.Update();
			}
			ropeAnimHandler.Update();
		}

		/// <summary>
		/// Tiles are not drawn here; DrawHeartBackgrounds lets the owner draw them on a separate
		/// layer.
		/// </summary>
		public void Draw()
		{
			foreach (PhantomSprite pSprite in lockitSprites)
			{
				pSprite.Draw();
			}
			ropeAnimHandler.Draw();
		}

		public void DrawHeartBackgrounds()
		{
			foreach (PhantomSprite pSprite in sprites_FeatureSymbolBackgrounds)
			{
				pSprite.Draw();
			}
		}

		/// <summary>
		/// Also kills the transition particles; lockitSprites are left for Reset.
		/// </summary>
		public void ClearHeartAnimations()
		{
			sprites_FeatureSymbolBackgrounds.Clear();
			slotpositions_CellLocations.Clear();
			sprite_LongTransition.KillParticles();
			sprite_Transition.KillParticles();
		}

		public bool IsCompleted()
		{
			// True once the dummy action queued at the end of the latest sequence has run.
			return sprite_DummyTimer.ActionsComplete();
		}

		/// <summary>
		/// True selects the main reel set; false selects the Lock-It reel set.
		/// </summary>
		HydraSymbol GetSymbolFromCell(bool bMainReelSet, int x, int y)
		{
			if (bMainReelSet)
				return _reelSet_Main.GetHydraSymbolImage(x, y);

		    return reelSet_LockItLink.GetHydraSymbolImage(x, y);
		}

		public PhantomSprite GetFeatureSymbolPulseAnimationForLockItFeature(int iSymbolIndex)
		{
			PhantomSprite pSprite	= new PhantomSprite();

			return pSprite;
		}
	}

}
