/*
 * Builds this slot game's symbol lists, reel sets, info banners and effect sprites.
 * InitSymbolLists makes three parallel lists of 16 symbols (main, small and free spins), takes
 * pays for ids below 12 from the math model, and makes ids 0 and 12 to 14 wilds that pay like id
 * 0, with id 11 as the bonus. InitReelSets then builds five inactive reel sets from those lists:
 * set 0 uses the main symbols, set 1 the free-spin symbols, and sets 2 to 4 share the small ones.
 * InitInfotexts sets up a base banner and a free-spin banner whose show and hide delegates fade a
 * shared tile sprite. InitBasePhantomSprites positions trigger, anticipation and win effects from
 * symbol positions, so pListReelSets must already hold at least five sets when it runs.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
    public partial class EpicMonopolySlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Each pass builds the main, small and free-spin symbol for one id. Only the width and
        /// height of each coords rect are used, as the symbol's tile size.
        /// </summary>
        protected override void InitSymbolLists() 
        {
			base.InitSymbolLists();
            // The main, small and free-spin arrays must hold at least 16 entries, because ids 0 to
            // 15 are written directly.
            for (int i = 0; i < 16; i++)
			{
                HydraSymbol pSymbol = null;
                HydraSymbol pSmallSymbol = null;
                HydraSymbol pFSSymbol = null;

                PhantomRect tileRect = assetMap_EpicMonopoly.coords_EpicMonopoly.GetRect(27);
                pSymbol = new HydraSymbol(i, assetMap_EpicMonopoly.pAnimTilemaps_Main[i], tileRect.w, tileRect.h);
                // Only ids 0 to 11 get pays and a rank here. Ids 12 to 14 get their pays later in
                // SetupMatchingWilds. Id 15 gets no pay in this file.
                if (i < 12)
                {
                    // The same pays table sets both the normal pay and the any-symbol pay for the
                    // id.
                    pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                    pSymbol.SetAnySymbolPay(mathModel.GetHydraSymbolPays(i));
                    pSymbol.SetSymbolRank(iSymbolRank[i]);
                }

                // Store it.
                pSymbols_Main[i] = pSymbol;

                tileRect = assetMap_EpicMonopoly.coords_EpicMonopoly.GetRect(28);
                pSmallSymbol = new HydraSymbol(i, assetMap_EpicMonopoly.pAnimTilemaps_SmallMain[i], tileRect.w, tileRect.h);
                if (i < 12)
                {
                    pSmallSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                    pSmallSymbol.SetAnySymbolPay(mathModel.GetHydraSymbolPays(i));
                    pSmallSymbol.SetSymbolRank(iSymbolRank[i]);
                }

                // Store it.
                pSymbols_Small[i] = pSmallSymbol;

                tileRect = assetMap_EpicMonopoly.coords_EpicMonopoly.GetRect(46);
                pFSSymbol = new HydraSymbol(i, assetMap_EpicMonopoly.pAnimTilemaps_FS[i], tileRect.w, tileRect.h);
                // Free-spin symbols get pays but no rank, unlike the main and small lists.
                if (i < 12)
                {
                    pFSSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                    pFSSymbol.SetAnySymbolPay(mathModel.GetHydraSymbolPays(i));
                }

                // Store it.
                pSymbols_Free[i] = pFSSymbol;
            }

            // Add the wild behavior to the wilds.
            pSymbols_Main[0].SetWildBehavior(true, true);
            pSymbols_Free[0].SetWildBehavior(true, true);
            pSymbols_Small[0].SetWildBehavior(true, true);

            // Make it a bonus symbol.
            pSymbols_Main[11].SetIsBonusSymbol(true);
            // Id 11 is the bonus in all three lists, so every reel set built from them treats it
            // the same way.
            pSymbols_Free[11].SetIsBonusSymbol(true);
            pSymbols_Small[11].SetIsBonusSymbol(true);

            // Let it render, but also render the reel.
            pSymbols_Main[11].SetRenderBehavior(true, true);
            pSymbols_Free[11].SetRenderBehavior(true, true);
            pSymbols_Small[11].SetRenderBehavior(true, true);

            // This has to run after the loop. It reads entries 12 to 14, which only exist once the
            // loop has finished, and it overwrites the pays of id 0.
            SetupMatchingSymbols();
        }

        /// <summary>
        /// Ids 0, 12, 13 and 14 in each of the three lists become wilds that pay from id 0's table.
        /// Id 15 is left as the loop built it.
        /// </summary>
        private void SetupMatchingSymbols()
        {
            SetupMatchingWilds(pSymbols_Main[0]);
            SetupMatchingWilds(pSymbols_Free[0]);
            SetupMatchingWilds(pSymbols_Small[0]);

            SetupMatchingWilds(pSymbols_Main[12]);
            SetupMatchingWilds(pSymbols_Main[13]);
            SetupMatchingWilds(pSymbols_Main[14]);

            SetupMatchingWilds(pSymbols_Free[12]);
            SetupMatchingWilds(pSymbols_Free[13]);
            SetupMatchingWilds(pSymbols_Free[14]);

            SetupMatchingWilds(pSymbols_Small[12]);
            SetupMatchingWilds(pSymbols_Small[13]);
            SetupMatchingWilds(pSymbols_Small[14]);
        }

        /// <summary>
        /// All three pay kinds get id 0's table. For example, symbol 13 then pays exactly as symbol
        /// 0 on any line it completes. For id 0 itself, this adds the wild-only pay, which the loop
        /// never set.
        /// </summary>
        private void SetupMatchingWilds(HydraSymbol pSymbol)
        {
            pSymbol.SetWildBehavior(true, true);
            pSymbol.SetAnySymbolPay(mathModel.GetHydraSymbolPays(0));
            pSymbol.SetWildOnlySymbolPay(mathModel.GetHydraSymbolPays(0));
            pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(0));
        }

        /// <summary>
        /// The loop index doubles as the reel-set id and the key for its reel probabilities.
        /// mathModel must be an EpicMonopolyMathModel, or the 'as' cast yields null and the call
        /// throws.
        /// </summary>
        protected override void InitReelSets()
        {
            // Generate the reel sets.
            base.InitReelSets();

            int i = 0;
            // Set 0 spins the main symbols.
            dummyReelSets[i] = DoubleInitReelSet(i, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as EpicMonopolyMathModel).GetReelProbsForSet(i));

            i = 1;
            // Set 1 spins the free-spin symbols.
            dummyReelSets[i] = DoubleInitReelSet(i, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as EpicMonopolyMathModel).GetReelProbsForSet(i));

            i = 2;
            // Sets 2, 3 and 4 all take the same pSymbols_Small list, so they share the same
            // HydraSymbol objects and differ only in id and probabilities.
            dummyReelSets[i] = DoubleInitReelSet(i, m_iBetPerLine, pSymbols_Small, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as EpicMonopolyMathModel).GetReelProbsForSet(i));

            i = 3;
            dummyReelSets[i] = DoubleInitReelSet(i, m_iBetPerLine, pSymbols_Small, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as EpicMonopolyMathModel).GetReelProbsForSet(i));

            i = 4;
            dummyReelSets[i] = DoubleInitReelSet(i, m_iBetPerLine, pSymbols_Small, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as EpicMonopolyMathModel).GetReelProbsForSet(i));

            // Every set starts inactive. Nothing in this method switches one on.
            for (i = 0; i < dummyReelSets.Length; i++)
            {
                dummyReelSets[i].SetIsActive(false);
            }
        }

        /// <summary>
        /// Two banners are built from the same tile map. Each one holds its own sprite and its own
        /// show and hide delegates.
        /// </summary>
        public override void InitInfotexts()
        {
            base.InitInfotexts();

			pInfoText_Base = new HydraInfotext(0, 3);
			pInfoText_Free = new HydraInfotext(0, 3);

            int i;

			// One sprite is shared by every entry added below. Entries differ only by the index
			// the banner passes to the delegates.
			PhantomSprite pSprite = new PhantomSprite();
			pSprite.CreateFromTileMap(assetMap_EpicMonopoly.pTileMap_InfoText);
			pSprite.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(2));
			// The banner is tied to the SPIN_STARTED slot event.
			pInfoText_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);

			// One entry is added per tile except the last. For example, a five-tile map gives four
			// entries, and the final tile is never registered.
			for (i = 0; i < pSprite.GetNumberOfTiles() - 1; i++)
			{
				pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pSprite,
													new HydraInfotext.TransitionDelegate(ShowInfoText),
													new HydraInfotext.TransitionDelegate(HideInfoText));
			}
			// The base banner starts enabled and the free-spin banner disabled.
			pInfoText_Base.SetEnabled(true);

			pSprite = new PhantomSprite();
			pSprite.CreateFromTileMap(assetMap_EpicMonopoly.pTileMap_InfoText);
			pSprite.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(2));
            // The free-spin banner matches the base one apart from this 0.91 scale.
            pSprite.SetScale(0.91f);
			pInfoText_Free.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);

			for (i = 0; i < pSprite.GetNumberOfTiles() - 1; i++)
			{
				pInfoText_Free.AddInfotextSpriteAndTransitionDelegates(pSprite,
													new HydraInfotext.TransitionDelegate(ShowFSInfoText),
													new HydraInfotext.TransitionDelegate(HideFSInfoText));
			}
			pInfoText_Free.SetEnabled(false);
        }

        /// <summary>
        /// The tile only changes while free spins run. Otherwise the fade-in replays whatever tile
        /// the sprite already shows. Because fDuration equals fStartTime, the return value is
        /// always 250, the fade length.
        /// </summary>
        private float ShowFSInfoText(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
            if (IsDoingFreeSpins)
            {
				pSprite.SetCurrentTile(iInfotextIndex);
            }

			float fDuration = fStartTime;
			pSprite.QueueFade(fDuration, 0.0f, 1.0f, 250.0f);
			return fDuration - fStartTime + 250.0f;
		}

		/// <summary>
		/// The tile is left as it is, and the sprite fades from full to zero over 250, which is
		/// also the value returned.
		/// </summary>
		private float HideFSInfoText(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
			float fDuration = fStartTime;
			pSprite.QueueFade(fDuration, 1.0f, 0.0f, 250.0f);
			return fDuration - fStartTime + 250.0f;
		}

        /// <summary>
        /// This mirrors ShowFSInfoText, but the tile only changes outside free spins, so each
        /// banner only advances in its own mode.
        /// </summary>
        private float ShowInfoText(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
            if (!IsDoingFreeSpins)
            {
  				pSprite.SetCurrentTile(iInfotextIndex);
            }

			float fDuration = fStartTime;
			pSprite.QueueFade(fDuration, 0.0f, 1.0f, 250.0f);
			return fDuration - fStartTime + 250.0f;
		}

		/// <summary>
		/// The fade-out is identical to HideFSInfoText: 1 to 0 over 250, returning 250.
		/// </summary>
		private float HideInfoText(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
			float fDuration = fStartTime;
			pSprite.QueueFade(fDuration, 1.0f, 0.0f, 250.0f);
			return fDuration - fStartTime + 250.0f;
		}

		// Will render the logo and the info banners.
        public override void RenderGameLogoAndInfoBanners()
        {
            // Render the game logo and info.
            base.RenderGameLogoAndInfoBanners();

			// Render infotexts.
			pInfoText_Base.Update();
			// Update runs before Draw so the transitions queued for this frame are applied before
			// drawing.
			pInfoText_Base.Draw();

			// The free-spin banner is updated and drawn on every call as well, whatever mode the
			// game is in.
			pInfoText_Free.Update();
			pInfoText_Free.Draw();
        }

        /// <summary>
        /// Sets the reel plates, runs the base sprite setup, then builds per-set and per-reel
        /// effect sprites. Several arrays filled here, such as pSprites_MultipliersForFeature and
        /// pSprites_ReelFrameBlackBox, are not allocated in this method, so they must exist before
        /// it runs.
        /// </summary>
        public void InitBasePhantomSprites()
        {
            // Drawing plate.
            reelPlateDrawable = assetMap_EpicMonopoly.pTexture_BaseReelPlate;
            // Both plates are assigned before base.InitPhantomSprites, so they are already set
            // when it runs.
            freeSpinReelPlateDrawable = assetMap_EpicMonopoly.pTexture_FSReelPlate;

            // Init the base one to handle the custom symbols, etc.
            base.InitPhantomSprites();

            PhantomParticleSystem particles;
            HydraReelSet pSet;
            int i = 0;
            int j = 0;
            // Row index k starts at 1 because every per-row array below leaves slot 0 empty.
            int k = 1;
            int l = 0;
            int specialAssetIndex = -1;

            // This is the only per-set array allocated here, one sprite for each of the five sets.
            pSprites_FullReelAnticipation = new PhantomSprite[5];

            for (i = 0; i < 5; i++)
            {
                pSet = pListReelSets.At(i);

                // Feature multiplier text exists only for sets 2 to 4, at coords mid points 29, 30
                // and 31 (29 + i - 2). Slots 0 and 1 stay unset.
                if (i > 1)
                {
                    pSprites_MultipliersForFeature[i] = new PhantomSprite();
                    pSprites_MultipliersForFeature[i].CreateFromText(string.Empty, assetMap_EpicMonopoly.pFont_Feature);
                    pSprites_MultipliersForFeature[i].SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(29 + i - 2));
                }

                // Picks the coords mid point for each set's black box: 3, 40, 4, 5 and 6 for sets
                // 0 to 4.
                switch (i)
                {
                    case 0:
                        specialAssetIndex = 3;
                        break;
                    case 1:
                        specialAssetIndex = 40;
                        break;
                    case 2:
                        specialAssetIndex = 4;
                        break;
                    case 3:
                        specialAssetIndex = 5;
                        break;
                    case 4:
                        specialAssetIndex = 6;
                        break;
                }

                // The colored box is scaled up tenfold and starts fully faded, so it draws nothing
                // until its fade level is raised.
                pSprites_ReelFrameBlackBox[i] = new PhantomSprite();
                pSprites_ReelFrameBlackBox[i].CreateFromPhantomTexture(assetMap_HydraBase.pTexture_coloredBox);
                pSprites_ReelFrameBlackBox[i].SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(specialAssetIndex));
                pSprites_ReelFrameBlackBox[i].SetScale(10.0f);
                pSprites_ReelFrameBlackBox[i].SetFadeLevel(0.0f);
            
                // Sets 2 to 4 all clone the small anticipation particles. The default branch only
                // covers indexes outside 0 to 4, which this loop never produces.
                switch (i)
                {
                    case 0:
                        // Each set gets its own Clone, so fading or playing one set's particles
                        // does not affect the shared asset.
                        particles = assetMap_EpicMonopoly.pPart_FullReelAnticipation.Clone();
                        break;
                    case 1:
                        particles = assetMap_EpicMonopoly.pPart_FullReelAnticipationFS.Clone();
                        break;
                    case 2:
                        particles = assetMap_EpicMonopoly.pPart_FullReelAnticipationSmall.Clone();
                        break;
                    case 3:
                        particles = assetMap_EpicMonopoly.pPart_FullReelAnticipationSmall.Clone();
                        break;
                    case 4:
                        particles = assetMap_EpicMonopoly.pPart_FullReelAnticipationSmall.Clone();
                        break;
                    default:
                        particles = assetMap_EpicMonopoly.pPart_FullReelAnticipation.Clone();
                        break;
                }

                // The anticipation sprite gets no position here and starts invisible.
                pSprites_FullReelAnticipation[i] = new PhantomSprite();
                pSprites_FullReelAnticipation[i].CreateFromParticleSystem(particles);
                pSprites_FullReelAnticipation[i].SetFadeLevel(0.0f);

                // The layout is [set][reel][row]. Each reel's row array has one extra slot, and
                // slot 0 stays null. For example, 3 visible rows give length 4, with entries 1 to
                // 3 filled.
                pSprites_TransferSymbols[i] = new PhantomSprite[pSet.GetNumberOfReels()][];
                for (j = 0; j < pSet.GetNumberOfReels(); j++)
                {
                    pSprites_TransferSymbols[i][j] = new PhantomSprite[pSet.GetNumberOfVisibleRowsForReel(j) + 1];
                    for (k = 1; k <  pSet.GetNumberOfVisibleRowsForReel(j) + 1; k++)
                    {
                        pSprites_TransferSymbols[i][j][k] = new PhantomSprite();
                    }
                }
            }

            // Here j is the reel (0 to 4), k the row (1 to 3) and i a small set (2 to 4). The
            // length-5 arrays therefore leave row 0 and sets 0 and 1 unset.
            for (j = 0; j < 5; j++)
            {
                pSprites_BonusLargeTrigger[j] = new PhantomSprite[5];
                pSprites_WildLargeTrigger[j] = new PhantomSprite[5];

                pSprites_FreeSpinsBonusTrigger[j] = new PhantomSprite[5];
                pSprites_FreeSpinsWildTrigger[j] = new PhantomSprite[5];

                pSprites_BonusSmallTrigger[j] = new PhantomSprite[5][];
                pSprites_WildSmallTrigger[j] = new PhantomSprite[5][];
                pSprites_WinboxSmall[j] = new PhantomSprite[5];

                pSprites_AnticipationBonusFS[j] = new PhantomSprite[5];
                pSprites_AnticipationBonusLarge[j] = new PhantomSprite[5];
                pSprites_AnticipationBonusSmall[j] = new PhantomSprite[5][];

                // Large win boxes are one per reel. Small ones are one per reel for each small
                // set, 2 to 4.
                pSprites_WinboxLarge[j] = new PhantomSprite();
                pSprites_WinboxLarge[j].CreateFromParticleSystem(assetMap_EpicMonopoly.pParts_WinboxLarge[j]);
                for (i = 2; i <= 4; i++)
                {
                    pSprites_WinboxSmall[j][i] = new PhantomSprite();
                    pSprites_WinboxSmall[j][i].CreateFromParticleSystem(assetMap_EpicMonopoly.pParts_WinboxSmall[j][i]);
                }

                // Large-symbol effects take row positions from set 0 and free-spin effects from
                // set 1. Rows 1 to 3 must be valid on both.
                for (k = 1; k < 4; k++)
                {
                    pSprites_BonusLargeTrigger[j][k] = new PhantomSprite();
                    pSprites_BonusLargeTrigger[j][k].CreateFromParticleSystem(assetMap_EpicMonopoly.pParts_BonusLargeTrigger[j][k]);

                    pSprites_BonusLargeTrigger[j][k].SetMidPosition(pListReelSets.At(0).GetSymbolMidPosition(j, k));

                    pSprites_WildLargeTrigger[j][k] = new PhantomSprite();
                    pSprites_WildLargeTrigger[j][k].CreateFromParticleSystem(assetMap_EpicMonopoly.pParts_WildLargeTrigger[j][k]);

                    pSprites_WildLargeTrigger[j][k].SetMidPosition(pListReelSets.At(0).GetSymbolMidPosition(j, k));

                    pSprites_FreeSpinsBonusTrigger[j][k] = new PhantomSprite();
                    pSprites_FreeSpinsBonusTrigger[j][k].CreateFromParticleSystem(assetMap_EpicMonopoly.pParts_FreeSpinsBonusTrigger[j][k]);
                    pSprites_FreeSpinsBonusTrigger[j][k].SetMidPosition(pListReelSets.At(1).GetSymbolMidPosition(j, k));

                    pSprites_FreeSpinsWildTrigger[j][k] = new PhantomSprite();
                    pSprites_FreeSpinsWildTrigger[j][k].CreateFromParticleSystem(assetMap_EpicMonopoly.pParts_FreeSpinsWildTrigger[j][k]);
                    pSprites_FreeSpinsWildTrigger[j][k].SetMidPosition(pListReelSets.At(1).GetSymbolMidPosition(j, k));

                    pSprites_AnticipationBonusLarge[j][k] = new PhantomSprite();
                    pSprites_AnticipationBonusLarge[j][k].CreateFromParticleSystem(assetMap_EpicMonopoly.pParts_AnticipationBonusLarge[j][k]);

                    pSprites_AnticipationBonusLarge[j][k].SetMidPosition(pListReelSets.At(0).GetSymbolMidPosition(j, k));
                    pSprites_AnticipationBonusFS[j][k] = new PhantomSprite();
                    pSprites_AnticipationBonusFS[j][k].CreateFromParticleSystem(assetMap_EpicMonopoly.pParts_AnticipationBonusFS[j][k]);
                    pSprites_AnticipationBonusFS[j][k].SetMidPosition(pListReelSets.At(1).GetSymbolMidPosition(j, k));

                    // These inner arrays are indexed by set id, and only slots 2 to 4 are filled
                    // below.
                    pSprites_BonusSmallTrigger[j][k] = new PhantomSprite[5];
                    pSprites_WildSmallTrigger[j][k] = new PhantomSprite[5];
                    pSprites_AnticipationBonusSmall[j][k] = new PhantomSprite[5];

                    for (i = 2; i <= 4; i++)
                    {
                        pSprites_BonusSmallTrigger[j][k][i] = new PhantomSprite();
                        pSprites_BonusSmallTrigger[j][k][i].CreateFromParticleSystem(assetMap_EpicMonopoly.pParts_BonusSmallTrigger[j][k][i]);
                        // Each small-set effect is placed at the same reel and row position on its
                        // own set, i, so the three small sets can differ in layout.
                        pSprites_BonusSmallTrigger[j][k][i].SetMidPosition(pListReelSets.At(i).GetSymbolMidPosition(j, k));

                        pSprites_WildSmallTrigger[j][k][i] = new PhantomSprite();
                        pSprites_WildSmallTrigger[j][k][i].CreateFromParticleSystem(assetMap_EpicMonopoly.pParts_WildSmallTrigger[j][k][i]);
                        pSprites_WildSmallTrigger[j][k][i].SetMidPosition(pListReelSets.At(i).GetSymbolMidPosition(j, k));

                        pSprites_AnticipationBonusSmall[j][k][i] = new PhantomSprite();
                        pSprites_AnticipationBonusSmall[j][k][i].CreateFromParticleSystem(assetMap_EpicMonopoly.pParts_AnticipationBonusSmall[j][k][i]);
                        pSprites_AnticipationBonusSmall[j][k][i].SetMidPosition(pListReelSets.At(i).GetSymbolMidPosition(j, k));
                    }
                }
            }

            // These single sprites are created from particles but not allocated here, and all are
            // centred on pPoint_WorldMid.
            pSprite_TransferMultipliersOverlay.CreateFromParticleSystem(assetMap_EpicMonopoly.pPart_TransferMultipliersOverlay);
            pSprite_TransferMultipliersOverlay.SetMidPosition(pPoint_WorldMid);

            pSprite_MrMonopolyMoneyAnims.CreateFromParticleSystem(assetMap_EpicMonopoly.pPart_MrMonopolyAnims);
            pSprite_MrMonopolyMoneyAnims.SetMidPosition(pPoint_WorldMid);

            pSprite_MrMonopolyMoneyAnimsNoMultiplier.CreateFromParticleSystem(assetMap_EpicMonopoly.pPart_MrMonopolyAnimsNoMultiplier);
            pSprite_MrMonopolyMoneyAnimsNoMultiplier.SetMidPosition(pPoint_WorldMid);

            // This loop covers pListReelSets.Size() sets rather than a fixed five. The transfer
            // particle arrays must hold at least that many sets, with four entries each.
            for (i = 0; i < pListReelSets.Size(); i++)
            {
                pSprites_MonopolyMoneyMultiplier[i] = new PhantomSprite[4];
                pSprites_MonopolyMoneyMultiplierNoMultiplier[i] = new PhantomSprite[4];

                for(l = 0; l < 4; l++)
                {
                    pSprites_MonopolyMoneyMultiplier[i][l] = new PhantomSprite();
                    pSprites_MonopolyMoneyMultiplier[i][l].CreateFromParticleSystem(assetMap_EpicMonopoly.pPart_MultiplierTransferToSet[i][l]);
                    pSprites_MonopolyMoneyMultiplier[i][l].SetMidPosition(pPoint_WorldMid);

                    pSprites_MonopolyMoneyMultiplierNoMultiplier[i][l] = new PhantomSprite();
                    pSprites_MonopolyMoneyMultiplierNoMultiplier[i][l].CreateFromParticleSystem(assetMap_EpicMonopoly.pPart_MultiplierTransferToSetNoMultiplier[i][l]);
                    pSprites_MonopolyMoneyMultiplierNoMultiplier[i][l].SetMidPosition(pPoint_WorldMid);
                }
            }

            // 5 reel sets
            for (i = 0; i < 5; i++)
            {
                pSprites_ElectricityBonus_FullReelLightning[i] = new PhantomSprite[5];
                pSprites_ElectricityBonus_FullReelWilds[i] = new PhantomSprite[5];

                for (j = 0; j < 5; j++)
                {
                    pSprites_ElectricityBonus_FullReelLightning[i][j] = new PhantomSprite();
                    pSprites_ElectricityBonus_FullReelWilds[i][j] = new PhantomSprite();

                    // Sets 0 and 1 use the large tall wild and sets 2 to 4 the small one, matching
                    // the symbol lists those sets spin.
                    if (i == 0 || i == 1)
                    {
                        pSprites_ElectricityBonus_FullReelWilds[i][j].CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_LargeSymbolWildTall);
                    }
                    else
                    {
                        pSprites_ElectricityBonus_FullReelWilds[i][j].CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_SmallSymbolWildTall);
                    }

                    // The overlay is centred on the reel's rect, scaled to 1.01, and starts
                    // invisible.
                    pSprites_ElectricityBonus_FullReelWilds[i][j].SetMidPosition(GetRectForReel(i, j).Center());
                    pSprites_ElectricityBonus_FullReelWilds[i][j].SetFadeLevel(0.0f);
                    pSprites_ElectricityBonus_FullReelWilds[i][j].SetScale(1.01f);

                    // A white box is stretched to the full reel rect, so raising its fade level
                    // lights the whole reel.
                    pSprites_ElectricityBonus_FullReelLightning[i][j].CreateFromPhantomTexture(assetMap_HydraBase.pTexture_whiteBox);
                    pSprites_ElectricityBonus_FullReelLightning[i][j].SetDesiredDimensions(GetRectForReel(i, j).w, GetRectForReel(i, j).h);
                    pSprites_ElectricityBonus_FullReelLightning[i][j].SetMidPosition(GetRectForReel(i, j).Center());
                    pSprites_ElectricityBonus_FullReelLightning[i][j].SetFadeLevel(0.0f);
                }
            }

            pSprite_ElectricityBonus_StartToMiddleLoop.CreateFromParticleSystem(assetMap_EpicMonopoly.pParticle_ElectricityBonus_StartToMiddleLoop);
            pSprite_ElectricityBonus_StartToMiddleLoop.SetMidPositionXY(0.5f, 0.5f);

            pSprite_ElectricityBonus_MiddleToFull.CreateFromParticleSystem(assetMap_EpicMonopoly.pParticle_ElectricityBonus_MiddleToFull);
            pSprite_ElectricityBonus_MiddleToFull.SetMidPositionXY(0.5f, 0.5f);

            pSprite_ElectricityBonus_Exit.CreateFromParticleSystem(assetMap_EpicMonopoly.pParticle_ElectricityBonus_Exit);
            pSprite_ElectricityBonus_Exit.SetMidPositionXY(0.5f, 0.5f);


            // Both fake plates reuse the base reel plate texture centred on the world mid point.
            // They start fully faded, so they draw nothing until faded in.
            pSprite_FakePlate.CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_BaseReelPlate);
            pSprite_FakePlate.SetMidPosition(pPoint_WorldMid);
            pSprite_FakePlate.SetFadeLevel(0.0f);

            pSprite_FakePlateOnEverything.CreateFromPhantomTexture(assetMap_EpicMonopoly.pTexture_BaseReelPlate);
            pSprite_FakePlateOnEverything.SetMidPosition(pPoint_WorldMid);
            pSprite_FakePlateOnEverything.SetFadeLevel(0.0f);
        }
    }
}
