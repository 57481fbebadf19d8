/*
 * Runs the reel-blast bonus round: it builds the bonus sprites and reel sets, sequences the intro
 * and anticipation effects, and orders the round's winning lines. Five-reel sets come from
 * InitMultiReelSet and are cycled by a shared manager, while InitTallReelSet builds a one-reel set
 * whose symbols follow a scaling helper sprite. GetReelSet finds each set by its ID minus 4, so
 * sets 4 to 7 must be created in ID order, and SetPostInitAssets must run before ResetSpin. Per
 * spin, PreSpinCleanUp and ResetSpin prepare state, HandleReelLandedEvent chains reel stops across
 * sets, and PostSpinCleanup copies symbols from set 7's first reel onto the other sets' middle
 * reels.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
    using System;

    [Il2CppSetOption(Option.DivideByZeroChecks, false), Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class DragonSpinReelBlastBonusRound
    {
        private DragonSpinAssetMap _assetMap_Game;
        /// <summary>
        /// True after construction and after ResetReelBlastBonus. ResetSpin plays the full intro
        /// only while it is set and then clears it, so the intro runs once per bonus entry.
        /// </summary>
        private bool _bNeedsToPlayIntro;
        private bool _bInstaSpinsEnabled;
        /// <summary>
        /// Set by DoSkillStop and cleared at the start of ResetSpin. While it is set,
        /// StartNextAnticipation does nothing and each finished reel set plays a skill-stop sample.
        /// </summary>
        private bool m_bDoingSkillStop;
        private PhantomSprite sprite_Background;
        private PhantomSprite sprite_GrowBackGround;
        private PhantomSprite sprite_Grow;
        private PhantomSprite sprite_Intro;
        private PhantomSprite sprite_IntroReelFrame;
        /// <summary>
        /// Six reel frame backings placed at the iRBEndReelRects positions. Entries 4 and 5 fade in
        /// early in the intro and entries 0 to 3 later, and ResetReelBlastBonus sets all six to
        /// level 0.
        /// </summary>
        private PhantomSprite[] _sprites_ReelFrameBG;
        /// <summary>
        /// Has no visible role of its own. ResetSpin queues a dummy action on it, so
        /// OkayToDoSkillStop stays false until the intro has run.
        /// </summary>
        private PhantomSprite sprite_IntroTimer;

        /// <summary>
        /// Supplied by SetPostInitAssets. These are set to fade level 0 when the intro starts and
        /// back to 1 in ResetReelBlastBonus.
        /// </summary>
        private List<PhantomSprite> _pListBaseGameSprites;
        /// <summary>
        /// Holds the sets in the order the Init methods were called, and GetReelSet reads it by
        /// reel set ID minus 4.
        /// </summary>
        protected List<HydraReelSet> _pListReelSets;

        private HydraReelSet _reelset_Base;
        private HydraReelSet _reelset_Overlay;
        private DragonSpinPaylineRenderer _paylineRenderer;

        /// <summary>
        /// Next index into DragonSpinSlotEnums.iAnticipationRects. StartNextAnticipation advances
        /// it and PreSpinCleanUp resets it.
        /// </summary>
        private int _iAnticipationRect;
        private PhantomSprite _sprite_Anticipation_Large;
        /// <summary>
        /// Two sprites used in turn by StartNextAnticipation, so one can start at a new rect while
        /// the other is being stopped.
        /// </summary>
        private PhantomSprite[] _sprite_Anticipation_Small;

        /// <summary>
        /// Helper sprite whose render transform is handed to the tall reel set's symbols. ResetSpin
        /// animates its scale, and UpdateGameObjects ties the speed of set 7's reel to that scale.
        /// </summary>
        private PhantomSprite _sprite_ReelSetScale;
        /// <summary>
        /// Template scale for free-game symbols. InitMultiReelSet gives each reel a copy of it, and
        /// FadeInFreeGameReels applies it again to set 6's edge reels.
        /// </summary>
        private RenderTransform _renderTransform_FreeGamesScale;
        /// <summary>
        /// Reused across spins: HandleWinningSpin clears and refills it before renumbering and
        /// sorting.
        /// </summary>
        private PhantomArrayList<WinningLineInfo> _winningLines_Current;

        /// <summary>
        /// Holds only the sets built by InitMultiReelSet and drives their payline cycling.
        /// </summary>
        private SequentialCyclingReelSetManager _reelSetManager_FreeGames;
        /// <summary>
        /// Reel most recently told to stop by HandleReelLandedEvent. It is cleared when a set's
        /// last reel lands, then set again if another set's first reel is stopped.
        /// </summary>
        private HydraSlotReel _slotReel_Current;
        /// <summary>
        /// Counts the reel sets that have fully landed this spin. HandleReelLandedEvent uses it to
        /// pick which set's first reel to stop next, and PreSpinCleanUp resets it.
        /// </summary>
        private int _iBigSymbolRow;

        /// <summary>
        /// Supplies indices into samples_DS_RB_SkillStop when a set finishes during a skill stop.
        /// </summary>
        private RandomWithoutRepeat rwor_SkillStopSample;
        private const float _fStartReelScale = 0.3175f;

        public DragonSpinReelBlastBonusRound(DragonSpinAssetMap assetMap, HydraReelSet reelset_Base, HydraReelSet reelset_Overlay, bool bInstaSpinsEnabled)
        {
            this._assetMap_Game = assetMap;

            this._iAnticipationRect = 0;

            this._iBigSymbolRow = 0;

            this.rwor_SkillStopSample = new RandomWithoutRepeat(0, 3);

            this._winningLines_Current = new PhantomArrayList<WinningLineInfo>();

            this._pListReelSets = new List<HydraReelSet>();

            this._reelset_Base = reelset_Base;
            this._reelset_Overlay = reelset_Overlay;

            this._reelSetManager_FreeGames = new SequentialCyclingReelSetManager();

            this._renderTransform_FreeGamesScale = new RenderTransform();
            this._renderTransform_FreeGamesScale.xScale = 0.84f;
            this._renderTransform_FreeGamesScale.yScale = 0.87f;

            this._sprite_ReelSetScale = _assetMap_Game.CreatePhantomSpriteFromAsset(string.Empty, 5, 5, 1f, default(PhantomPoint), "Font1");

            this.sprite_Background = assetMap.CreatePhantomSpriteFromAsset(assetMap.string_RB_Bkg_AECompData, 0, 1, 0f, assetMap.Coords.GetMidPoint(0), "Font1");

            this._sprites_ReelFrameBG = new PhantomSprite[6];

            int iter = 0;
            PhantomColor c = _assetMap_Game.CreateColor(248f, 15f, 15f, 0f);

            iter = 0;

            // Each backing gets the same colour and a 1.72 scale, centred on its iRBEndReelRects
            // entry.
            while (iter < 6)
            {
                this._sprites_ReelFrameBG[iter] = _assetMap_Game.CreatePhantomSpriteFromAsset("Reel", 2, 1, 0f, _assetMap_Game.Coords.GetMidPoint(DragonSpinSlotEnums.iRBEndReelRects[iter]), "Font1");
                this._sprites_ReelFrameBG[iter].SetColor(c);

                this._sprites_ReelFrameBG[iter].SetScale(1.72f);

                ++iter;
            }

            this.sprite_IntroReelFrame = _assetMap_Game.CreatePhantomSpriteFromAsset(_assetMap_Game.string_RB_ThreeTall_AECompData, 0, 1, 0f, _assetMap_Game.Coords.GetMidPoint(0), "Font1");
            PhantomSprite phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.GetAeComposition(_assetMap_Game.string_Reel_Frame_AECompData).Clone());
            sprite_IntroReelFrame.GetAEComp().ReplaceLayerWithPhantomSprite(0, phantomSprite);

            // Only the background grow sprite carries nested reel frame art; the overlay version
            // does not (see CreateGrowSprite).
            this.sprite_GrowBackGround = this.CreateGrowSprite(false);
            this.sprite_Grow = this.CreateGrowSprite(true);

            // Two separate clones of the intro particle system fill layers 0 and 6 of the intro
            // composition. Attached layers are set to animate simultaneously, so both play
            // alongside the composition.
            PhantomSprite particleSprite_Up = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.GetParticleSystem(assetMap.string_RB_Intro).Clone(), default(PhantomPoint), 1f, true, true);
            particleSprite_Up.GetParticleSystem().ActivateNewStyleClipping();
            particleSprite_Up.GetParticleSystem().ActivateFullOffset(false);
            PhantomSprite particleSprite_Down = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.GetParticleSystem(assetMap.string_RB_Intro).Clone(), default(PhantomPoint), 1f, true, true);
            particleSprite_Down.GetParticleSystem().ActivateNewStyleClipping();
            particleSprite_Down.GetParticleSystem().ActivateFullOffset(false);

            this.sprite_Intro = assetMap.CreatePhantomSpriteFromAsset(assetMap.string_RB_Intro_AECompData, 0, 4, 0f, assetMap.Coords.GetMidPoint(0), "Font1");
            this.sprite_Intro.GetAEComp().ReplaceLayerWithPhantomSprite(0, particleSprite_Up);
            this.sprite_Intro.GetAEComp().ReplaceLayerWithPhantomSprite(6, particleSprite_Down);
            this.sprite_Intro.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            // The large and both small anticipation sprites start at rect 79.
            // StartNextAnticipation moves the small ones before each use.
            this._sprite_Anticipation_Large = _assetMap_Game.CreatePhantomSpriteFromAsset(assetMap.string_RB_PicPayPayline, 1, 4, 1f, _assetMap_Game.Coords.GetMidPoint(79), "Font1");

            this._sprite_Anticipation_Small = new[] {
                _assetMap_Game.CreatePhantomSpriteFromAsset(assetMap.string_RB_ReelPayline, 1, 4, 1f, _assetMap_Game.Coords.GetMidPoint(79), "Font1"),
                _assetMap_Game.CreatePhantomSpriteFromAsset(assetMap.string_RB_ReelPayline, 1, 4, 1f, _assetMap_Game.Coords.GetMidPoint(79), "Font1")
            };

            this.sprite_IntroTimer = _assetMap_Game.CreatePhantomSpriteFromAsset(string.Empty, 5, 5, 0f, default(PhantomPoint), "Font1");

            this._bNeedsToPlayIntro = true;

            this._bInstaSpinsEnabled = bInstaSpinsEnabled;
        }

        private float Time
        {
            get
            {
                return HydraTime.Time;
            }
        }

        /// <summary>
        /// Builds a five-reel free-game set and registers it with both the cycling manager and
        /// _pListReelSets. The set is returned inactive and hidden until SwitchReelSets. reelSetID
        /// minus 4 selects the row of iReelRects, so ID 4 uses row 0.
        /// </summary>
        public SequentialCyclingReelSet InitMultiReelSet(int reelSetID, long m_iBetPerLine, long m_iPaylinesBetCount, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs, int iPaylineOffset)
        {
            int iter = 0;
            var reelsetid = reelSetID - 4;
            HydraSlotReel reel = null;

            var set = new SequentialCyclingReelSet(iPaylineOffset, string.Empty, this._reelSetManager_FreeGames, true);

            set.SetNumberOfReels(5);
            set.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            set.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            set.SetReelSetID(reelSetID);
            set.AttachPaylineShapes(paylines);
            set.AttachPaylineColors(paylineColors);
            set.SetBetPerLine(m_iBetPerLine);
            set.SetPaylinesBetCount(m_iPaylinesBetCount);
            set.SetShouldStopAnimationsWhenCyclingPaylines(true);
            set.SetRendersInvisibleRowsOnPaylineCycling(false);
            set.SetFadingControlledByRenderTransform(true);
            const float bounceHeight = 0.048611112f;

            for (iter = 0; iter < 5; iter++)
            {
                PhantomRect r = _assetMap_Game.Coords.GetRect(DragonSpinSlotEnums.iReelRects[reelsetid][iter]);
                reel = new DragonSpinSlotReel(iter, symbols, reelProbs[iter], 3, r, true);
                RenderTransform newRenderTransform = new RenderTransform();

                // Each reel gets its own RenderTransform filled from the shared template, so the
                // alpha change below affects only that reel.
                _renderTransform_FreeGamesScale.CopyTo(newRenderTransform);

                reel.SetMinimumScalePosition(r.Center());
                reel.SetUseDirectSymbolSizeOption(true);
                reel.SetAlwaysAdjustReelWhenStopping(true);
                reel.SetBounceHeight(bounceHeight, 0f, 0f);
                reel.SetClipRectTiedToGlobalScale(false);
                reel.SetFadingControlledByRenderTransform(true);

                // Only the first and last reels get the standard spin speed. Reels 1 to 3 instead
                // get symbol alpha 0, so only the two edge reels show their symbols.
                if (iter + 1 == 5) // spinning for last reel
                {
                    reel.SetStandardReelSpinSpeed(0.00105f);
                }
                else if (iter == 0) // spinning for first reel
                {
                    reel.SetStandardReelSpinSpeed(0.00105f);
                }
                else
                {
                    newRenderTransform.color.a = 0;
                }

                reel.SetRenderTransformOnSymbols(newRenderTransform);

                set.Add(reel);
            }

            set.SetIsActive(false);
            set.SetIsVisible(false);
            set.SetDoBroadcastLineInfo(false);

            set.Init();

            this._reelSetManager_FreeGames.AddReelSet(set);
            this._pListReelSets.Add(set);

            return set;
        }

        /// <summary>
        /// Builds a set holding only reel 0. It is returned inactive and hidden and is not added to
        /// the cycling manager, so its lines reach payline cycling only through HandleWinningSpin.
        /// </summary>
        public HydraReelSet InitTallReelSet(int reelSetID, long betPerLine, long m_iPaylinesBetCount, HydraSymbol[] symbols, int[][] reelProbs, HydraPhantomMathModel mathModel)
        {
            var reelsetid = reelSetID - 4;
            const bool isactive = false;
            var bouncehei = 0.048611112f;

            var set = new DragonSpinReelSet();

            set.SetNumberOfReels(DragonSpinSlotEnums.iReelRects[reelsetid].Length);
            set.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            set.SetReelSetID(reelSetID);
            set.SetBetPerLine(betPerLine);
            set.SetPaylinesBetCount(m_iPaylinesBetCount);
            set.SetShouldStopAnimationsWhenCyclingPaylines(true);
            set.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

            PhantomRect r = _assetMap_Game.Coords.GetRect(DragonSpinSlotEnums.iReelRects[reelsetid][0]);

            HydraSlotReel reel = new DragonSpinSlotReel(0, symbols, reelProbs[0], 3, r, true);
            reel.SetMinimumScalePosition(r.Center());
            reel.SetBounceHeight(bouncehei, 0f, 0f);
            reel.SetBounceEnabled(true);
            reel.SetDoesReelWindUpBeforeSpinning(false);
            reel.SetStandardReelSpinSpeed(0.00105f);
            reel.SetUseDirectSymbolSizeOption(true);
            reel.SetAlwaysAdjustReelWhenStopping(true);
            set.Add(reel);

            set.SetFadingControlledByRenderTransform(true);
            set.SetIsActive(isactive);
            set.SetIsVisible(isactive);
            set.SetDoBroadcastLineInfo(isactive);
            set.SetMathModel(mathModel);
            set.UsesPayoutEvaluator = false;
            set.Init();

            // After Init, the reel's minimum-scale point moves from its own centre to the bottom
            // centre of rect 92. The symbols take the scale helper's transform, so scaling
            // _sprite_ReelSetScale scales this reel's symbols.
            var r2 = this._assetMap_Game.Coords.GetRect(92);
            var p = r2.Center();
            p.y = r2.LowerRight.y;
            set.SetRenderTransformForSymbols(this._sprite_ReelSetScale.GetRenderTransform());
            set.GetReel(0).SetMinimumScalePosition(p);

            this._pListReelSets.Add(set);

            return set;
        }

        /// <summary>
        /// Exactly four remaining spins gets 6000; every other count, including 0, gets 3000.
        /// </summary>
        public float GetFirstReelSpinDuration(int iNumberOfFreeSpinsRemaining)
        {
            return iNumberOfFreeSpinsRemaining == 4 ? 6000 : 3000;
        }

        /// <summary>
        /// Landing callback attached to every bonus set. Each landed reel stops the next reel of
        /// the same set; when the set's last reel lands, control passes to another set's first
        /// reel. For a one-reel set, reel 0 landing takes the last-reel branch, because 1 is not
        /// below a count of 1.
        /// </summary>
        private void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            var iNextReelID = iReelID + 1;
            var set = GetReelSet(iSetID); // geter function

            // This is read before the branch, so iNextReelStopDelays needs an entry for every reel
            // of each set, the last one included. For example, set 5 reel 2 uses row 1, column 2.
            float flDelay = DragonSpinSlotEnums.iNextReelStopDelays[iSetID - 4][iReelID];

            if (iNextReelID < set.GetNumberOfReels())
            {
                this._slotReel_Current = set.GetReel(iNextReelID);
                this._slotReel_Current.Stop(flDelay);
                // For sets other than 7, the first reel landing starts the next anticipation
                // highlight.
                if (iSetID != 7)
                {
                    if (iReelID == 0)
                    {
                        this.StartNextAnticipation();
                    }
                }

                // Also queues stops, with the same delay, for every reel from the next one up to
                // reel 4.
                for (var i = iNextReelID; i < 5; i++)
                {
                    set.StopReel(i, flDelay);
                }
            }
            else
            {
                this._slotReel_Current = null;
                if (iSetID == 7)
                {
                    this._sprite_Anticipation_Large.StopAnimation();
                }

                this.StartNextAnticipation();
                // Increments the counter and uses the new value. The first set to finish gives 1,
                // which stops reel 0 of _pListReelSets[0] (set 4). Stops continue while the count
                // is within REEL_SETS_BLAST.Length.
                var big_symbol_row = _iBigSymbolRow += 1;
                if (big_symbol_row <= DragonSpinSlotEnums.REEL_SETS_BLAST.Length)
                {
                    this._slotReel_Current = this._pListReelSets[big_symbol_row - 1].GetReel(0);
                    this._slotReel_Current.Stop(flDelay);
                }

                // During a skill stop, each completed set plays one sample.
                if (this.m_bDoingSkillStop)
                {
                    this._assetMap_Game.samples_DS_RB_SkillStop[this.rwor_SkillStopSample.GetNextIndex()].Play();
                }
            }
        }

        /// <summary>
        /// Payout multiplier delegate for every bonus set; it is always 1.
        /// </summary>
        private int GetMultiplierForPayout()
        {
            return 1;
        }

        /// <summary>
        /// Builds the grow (false) or grow-overlay (true) composition at rect 0's midpoint. Only
        /// the non-overlay version has layer 0 replaced by a three-tall composition, whose layers 1
        /// and 2 each hold their own reel-frame sprite.
        /// </summary>
        private PhantomSprite CreateGrowSprite(bool bOverlayGrowSprite)
        {
            var sprite = this._assetMap_Game.CreatePhantomSpriteFromAsset(bOverlayGrowSprite ? this._assetMap_Game.string_RB_GrowOverlay_AECompData : this._assetMap_Game.string_RB_Grow_AECompData, 0, bOverlayGrowSprite ? 3 : 1, 0f, this._assetMap_Game.Coords.GetMidPoint(0), "Font1");

            if (!bOverlayGrowSprite)
            {
                PhantomSprite phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_Game.GetAeComposition(this._assetMap_Game.string_RB_ThreeTall_AECompData).Clone());
                PhantomSprite phantomSprite_ReelFrameTop = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_Game.GetAeComposition(this._assetMap_Game.string_Reel_Frame_AECompData).Clone());
                PhantomSprite phantomSprite_ReelFrameBottom = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_Game.GetAeComposition(this._assetMap_Game.string_Reel_Frame_AECompData).Clone());

                phantomSprite.GetAEComp().ReplaceLayerWithPhantomSprite(1, phantomSprite_ReelFrameTop);
                phantomSprite.GetAEComp().ReplaceLayerWithPhantomSprite(2, phantomSprite_ReelFrameBottom);
                sprite.GetAEComp().ReplaceLayerWithPhantomSprite(0, phantomSprite);
            }

            return sprite;
        }

        /// <summary>
        /// Must run before ResetSpin, SwitchReelSets and ResetReelBlastBonus, which use the sprite
        /// list and renderer stored here. The renderer is also passed to the cycling manager.
        /// </summary>
        public void SetPostInitAssets(List<PhantomSprite> baseSpritesInput, DragonSpinPaylineRenderer paylineRenderer)
        {
            this._pListBaseGameSprites = baseSpritesInput;
            this._paylineRenderer = paylineRenderer;

            this._reelSetManager_FreeGames.SetPaylineRenderer(paylineRenderer);
        }

        /// <summary>
        /// Gathers the current winning lines of each active set from 4 to 7. It then renumbers and
        /// sorts them before handing them to the manager for cycling.
        /// </summary>
        public void HandleWinningSpin(long lWinAmount)
        {
            this._winningLines_Current.Clear();

            for (var i = 4; i <= 7; i++)
            {
                if (this.GetReelSet(i).GetIsActive())
                {
                    this._winningLines_Current.AddRange(this.GetReelSet(i).GetCurrentWinningLines());
                }
            }

            this._reelSetManager_FreeGames.SetPaylineList(this.SortWinningLines(_winningLines_Current));
        }

        /// <summary>
        /// Rewrites each line's index and text in place, then sorts that same list and returns it.
        /// </summary>
        private PhantomArrayList<WinningLineInfo> SortWinningLines(PhantomArrayList<WinningLineInfo> winningLines_Info)
        {
            for (var i = 0; i < winningLines_Info.Count; i++)
            {
                // Merges the sets into one numbering: paylineIndex 2 on reel set 5 becomes 2 * 3 +
                // (5 - 3) = 8.
                winningLines_Info[i].paylineIndex = winningLines_Info[i].paylineIndex * 3 + (winningLines_Info[i].iReelSet - 3);
                var pays = " Pays: ";
                var linenum = "Line ";
                var payAmount = winningLines_Info[i].text.Split(':')[1].TrimStart();
                winningLines_Info[i].text = linenum + winningLines_Info[i].paylineIndex + pays + payAmount;
            }

            winningLines_Info.Sort(new Comparison<WinningLineInfo>(this.SortHighestToLowest));

            return winningLines_Info;
        }

        /// <summary>
        /// Orders by creditsWon from high to low, then by paylineIndex from low to high. For
        /// example, lines paying 50 and 20 put 50 first, and two lines paying 20 with indexes 3 and
        /// 8 put 3 first.
        /// </summary>
        private int SortHighestToLowest(WinningLineInfo firstWinningLine, WinningLineInfo secondWinningLine)
        {
            if (firstWinningLine.creditsWon > secondWinningLine.creditsWon)
            {
                return -1;
            }

            if (firstWinningLine.creditsWon < secondWinningLine.creditsWon)
            {
                return 1;
            }

            if (firstWinningLine.paylineIndex < secondWinningLine.paylineIndex)
            {
                return -1;
            }

            return 1;
        }

        public void StartPaylineCycling(int iSetID)
        {
            this._reelSetManager_FreeGames.SetPaylinesToCycle(this.GetPaylineCycleInterval());
        }

        public void EndPaylineCycling()
        {
            this._reelSetManager_FreeGames.EndPaylineCycling();
        }

        /// <summary>
        /// Advances payline cycling, then updates the scale helper and compares its global scale
        /// before and after. Only when the scale changes does set 7's reel speed follow it: at
        /// 0.3175 the speed is 0.00105 * 0.3175 = 0.000333375, and at 1 it is 0.00105.
        /// </summary>
        public void UpdateGameObjects()
        {
            this._reelSetManager_FreeGames.UpdatePaylineCycling(this.GetPaylineCycleInterval());
            float scale = _sprite_ReelSetScale.GetRenderTransform().globalScale;
            this._sprite_ReelSetScale.Update();

            var glrtrns = this._sprite_ReelSetScale.GetRenderTransform().globalScale;
            if (scale != glrtrns)
            {
                var reel = this.GetReelSet(7).GetReel(0) as DragonSpinSlotReel;
                reel.SetSpinSpeed(0.00105f * this._sprite_ReelSetScale.GetRenderTransform().globalScale);
            }
        }

        /// <summary>
        /// Insta-spins shorten each payline's display interval from 2000 to 5.
        /// </summary>
        private float GetPaylineCycleInterval()
        {
            return this._bInstaSpinsEnabled ? 5 : 2000f;
        }

        /// <summary>
        /// Clears the manager and drops the reference, so any later call that reaches it, such as
        /// UpdateGameObjects, would throw. This must be the last call.
        /// </summary>
        public void Dispose()
        {
            this._reelSetManager_FreeGames.Clear();
            this._reelSetManager_FreeGames = null;
        }

        /// <summary>
        /// Timer callback scheduled by ResetSpin. For sets 4 and 5, when active, edge reels 0 and 4
        /// are made visible and given a 500 fade. Set 6's edge reels get back the free-game scale
        /// and their iReelRects row 2 clip rects, which SetupFreeGamesReelSets had replaced.
        /// </summary>
        public void FadeInFreeGameReels()
        {
            var lastreel_iter = 4;
            for (var i = 4; i < 6; i++)
            {
                if (this.GetReelSet(i).GetIsActive())
                {
                    var reel1 = (DragonSpinSlotReel)GetReelSet(i).GetReel(0);

                    this.GetReelSet(i).GetReel(0).SetVisible();
                    reel1.QueueFade(this.Time, 500f, 0f, 1f);

                    var reel2 = (DragonSpinSlotReel)GetReelSet(i).GetReel(lastreel_iter);

                    this.GetReelSet(i).GetReel(lastreel_iter).SetVisible();
                    reel2.QueueFade(this.Time, 500f, 0f, 1f);
                }
            }

            int intrid = 2;
            int reelid = 0;
            this.ChangeReelScale(6, reelid, this._renderTransform_FreeGamesScale, this._assetMap_Game.Coords.GetRect(DragonSpinSlotEnums.iReelRects[intrid][reelid]));
            this.ChangeReelScale(6, lastreel_iter, this._renderTransform_FreeGamesScale, this._assetMap_Game.Coords.GetRect(DragonSpinSlotEnums.iReelRects[intrid][lastreel_iter]));
        }

        /// <summary>
        /// Prepares the sets for the intro. The scale helper starts at 0.3175, set 7's reel gets
        /// standard spin speed 0.0025, and edge reels 0 and 4 get immediate fades. Set 6's edge
        /// reels also get a default transform and clip rects 90 and 94 until FadeInFreeGameReels
        /// restores them.
        /// </summary>
        private void SetupFreeGamesReelSets()
        {
            this._sprite_ReelSetScale.SetScale(0.3175f);
            var reels = GetReelSet(7).GetReel(0);
            reels.SetStandardReelSpinSpeed(0.0025f);

            var renderTransformDefault = new RenderTransform();
            var lastreel_iter = 4;
            for (var i = 4; i <= 7; i++)
            {
                // The test uses the set's own ID, so the set stored for ID 7 fades only its reel
                // 0, and sets 4 and 5 get the opposite fade arguments to set 6.
                if (GetReelSet(i).GetReelSetID() != 7)
                {
                    if (i == 6)
                    {
                        var reel1 = (DragonSpinSlotReel)GetReelSet(i).GetReel(0);
                        reel1.QueueFade(this.Time, 0f, 0f, 1f);

                        this.ChangeReelScale(i, 0, renderTransformDefault, _assetMap_Game.Coords.GetRect(90));
                        var reel2 = (DragonSpinSlotReel)GetReelSet(i).GetReel(lastreel_iter);
                        reel2.QueueFade(this.Time, 0f, 0f, 1f);
                        this.ChangeReelScale(i, lastreel_iter, renderTransformDefault, _assetMap_Game.Coords.GetRect(94));
                    }
                    else
                    {
                        var reel1 = (DragonSpinSlotReel)GetReelSet(i).GetReel(0);
                        reel1.QueueFade(this.Time, 0f, 1f, 0f);

                        var reel2 = (DragonSpinSlotReel)GetReelSet(i).GetReel(lastreel_iter);
                        reel2.QueueFade(this.Time, 0f, 1f, 0f);
                    }
                }
                else
                {
                    var reel1 = (DragonSpinSlotReel)GetReelSet(i).GetReel(0);
                    reel1.QueueFade(this.Time, 0f, 0f, 1f);
                }
            }
        }

        /// <summary>
        /// Applies one transform and one rect together to a reel's symbols, clip rect and secondary
        /// clip rect.
        /// </summary>
        private void ChangeReelScale(int iReelSetID, int iReelID, RenderTransform renderTransform_Scale, PhantomRect rect_ClipRect)
        {
            this.GetReelSet(iReelSetID).GetReel(iReelID).SetRenderTransformOnSymbols(renderTransform_Scale);
            this.GetReelSet(iReelSetID).GetReel(iReelID).SetClipRect(rect_ClipRect);
            this.GetReelSet(iReelSetID).GetReel(iReelID).SetSecondaryClipRect(rect_ClipRect);
        }

        /// <summary>
        /// For each entry i of REEL_SET_PAYLINE_ORDER, reads the symbol in row i + 1 of set 7's
        /// reel 0 and writes it into every visible row of the listed set's middle reels. For
        /// example, i = 0 copies row 1 into set REEL_SET_PAYLINE_ORDER[0].
        /// </summary>
        public void PostSpinCleanup()
        {
            var qq = this.GetReelSet(7);
            for (var i = 0; i < DragonSpinSlotEnums.REEL_SET_PAYLINE_ORDER.Length; i++)
            {
                var symboltypefromgettingreel = qq.GetSymbolImageIndex(0, (i + 1));
                SetSymbolTypes(symboltypefromgettingreel, GetReelSet(DragonSpinSlotEnums.REEL_SET_PAYLINE_ORDER[i]));
            }
        }

        /// <summary>
        /// Must run before each spin, because HandleReelLandedEvent and StartNextAnticipation count
        /// upward from these zeros.
        /// </summary>
        public void PreSpinCleanUp()
        {
            this._iBigSymbolRow = 0;
            this._iAnticipationRect = 0;
        }

        /// <summary>
        /// Skips the first and last reels, so a five-reel set has reels 1 to 3 written. Rows are
        /// written with the same +1 offset PostSpinCleanup uses when reading.
        /// </summary>
        private void SetSymbolTypes(int iSymbolToSet, HydraReelSet reelSet_ToUpdate)
        {
            for (int i = 1; i < reelSet_ToUpdate.GetNumberOfReels() - 1; i++)
            {
                for (int i2 = 0; i2 < reelSet_ToUpdate.GetNumberOfVisibleRowsForReel(i); i2++)
                {
                    reelSet_ToUpdate.SetSymbolType(i, i2 + 1, iSymbolToSet);
                }
            }
        }

        /// <summary>
        /// Prepares each spin. On the first spin after entry it queues the intro relative to now:
        /// background, frame and sound at 0, backings 4 and 5 plus the intro animation at 1000, and
        /// grow sprites at 1250. The other backings follow at 2450, and the scale-up from 0.3175 to
        /// 1 starts at 1250. FadeInFreeGameReels and the skill-stop gate come at 3750, and the
        /// large anticipation at 5250. Later spins play only the big reel stop sound and start the
        /// anticipation now.
        /// </summary>
        public void ResetSpin()
        {
            this.m_bDoingSkillStop = false;

            int i = 0;
            float startTime = this.Time;

            const float timeBeforeFadingInSkillStop = 1200f; // delay before fading in the remaining reel frames
            const float dur_fadefreegameset_timfilidi = 900f; // duration of the reel set scale-up
            const float Timeafterdurtime_fthinofofoffremafr = 2500f; // delay before fading in the free game reels

            if (this._bNeedsToPlayIntro)
            {
                this._bNeedsToPlayIntro = false;

                this.sprite_Background.QueueFade(startTime, 0f, 1f, 1f);

                this.sprite_IntroReelFrame.QueueFade(startTime, 0f, 1f, 1f);

                this.sprite_Intro.QueuePlaySound(startTime, this._assetMap_Game.sample_DS_RB_IntroFX);
                startTime += 1000f;

                this._sprites_ReelFrameBG[4].QueueFade(startTime, 0f, 1f, 250f);
                this._sprites_ReelFrameBG[5].QueueFade(startTime, 0f, 1f, 250f);

                this.sprite_Intro.QueueFade(startTime, 0f, 1f, 1f);
                this.sprite_Intro.QueueStartAnimation(startTime);

                startTime += 250f;

                this.sprite_GrowBackGround.QueueFade(startTime, 0f, 1f, 1f);
                this.sprite_GrowBackGround.QueueStartAnimation(startTime);

                this.sprite_Grow.QueueFade(startTime, 0f, 1f, 1f);
                this.sprite_Grow.QueueStartAnimation(startTime);

                i = 0;
                while (i < 4)
                {
                    this._sprites_ReelFrameBG[i].QueueFade(startTime + timeBeforeFadingInSkillStop, 0f, 1f, 250f);

                    ++i;
                }

                i = 0;
                // Base-game sprites are hidden at once rather than through a queued fade.
                while (i < this._pListBaseGameSprites.Count)
                {
                    this._pListBaseGameSprites[i].SetFadeLevel(0f);

                    ++i;
                }

                this.SetupFreeGamesReelSets();
                this.SwitchReelSets(true);
                this._sprite_ReelSetScale.QueueScale(startTime, 0.3175f, 1f, dur_fadefreegameset_timfilidi);
                startTime += Timeafterdurtime_fthinofofoffremafr;
                // StartTimer takes a delay rather than a time, hence startTime minus the current
                // time, about 3750.
                HydraTime.StartTimer(startTime - this.Time, false, -1, FadeInFreeGameReels);

                this.sprite_IntroTimer.QueueDummyAction(startTime, 1f);

                startTime += 1500f;
            }
            else
            {
                this.sprite_Intro.QueuePlaySound(startTime, this._assetMap_Game.sample_DS_RB_Bigreelstop);
            }

            this._sprite_Anticipation_Large.QueueStartAnimation(startTime);
        }

        /// <summary>
        /// Marks a skill stop, halts the large anticipation and any small one still running, and
        /// stops the intro and big reel stop sounds. ResetSpin clears the mark on the next spin.
        /// </summary>
        public void DoSkillStop()
        {
            this.m_bDoingSkillStop = true;
            this._sprite_Anticipation_Large.StopAnimation();

            int i = 0;

            while (i < this._sprite_Anticipation_Small.Length)
            {
                if (!this._sprite_Anticipation_Small[i].ActionsComplete())
                {
                    this._sprite_Anticipation_Small[i].StopAnimation();
                }

                ++i;
            }

            this._assetMap_Game.sample_DS_RB_IntroFX.Stop();
            this._assetMap_Game.sample_DS_RB_Bigreelstop.Stop();
        }

        /// <summary>
        /// Always resets the payline renderer. With true it also activates and shows sets 4 to 7
        /// and deactivates and hides the base and overlay sets, with line broadcasting off for all
        /// of them. With false nothing else changes.
        /// </summary>
        private void SwitchReelSets(bool bSwitchToReelBlast)
        {
            this._paylineRenderer.Reset();

            if (bSwitchToReelBlast)
            {
                for (var i = 4; i <= 7; i++)
                {
                    this.GetReelSet(i).SetIsActive(true);
                    this.GetReelSet(i).SetIsVisible(true);
                    this.GetReelSet(i).SetDoBroadcastLineInfo(false);
                }

                this._reelset_Base.SetIsActive(false);
                this._reelset_Base.SetIsVisible(false);
                this._reelset_Base.SetDoBroadcastLineInfo(false);

                this._reelset_Overlay.SetIsActive(false);
                this._reelset_Overlay.SetIsVisible(false);
                this._reelset_Overlay.SetDoBroadcastLineInfo(false);
            }
        }

        /// <summary>
        /// Queues fades on the bonus sprites, restores base sprites to level 1, sets all six
        /// backings to level 0 and re-arms the intro. Reel set activity is not changed here.
        /// </summary>
        public void ResetReelBlastBonus()
        {
            this.sprite_Background.QueueFade(this.Time, 1f, 0f, 1f);
            this.sprite_GrowBackGround.QueueFade(this.Time, 1f, 0f, 1f);
            this.sprite_Grow.QueueFade(this.Time, 1f, 0f, 1f);
            this.sprite_Intro.QueueFade(this.Time, 1f, 0f, 1f);

            int i = 0;

            while (i < this._pListBaseGameSprites.Count)
            {
                this._pListBaseGameSprites[i].SetFadeLevel(1f);

                ++i;
            }

            i = 0;

            while (i < 6)
            {
                this._sprites_ReelFrameBG[i].SetFadeLevel(0f);

                ++i;
            }

            this._bNeedsToPlayIntro = true;
        }

        /// <summary>
        /// Maps ID 4 to index 0 through ID 7 to index 3. An ID whose index was never added throws
        /// from the list indexer.
        /// </summary>
        private HydraReelSet GetReelSet(int iReelSetID)
        {
            return this._pListReelSets[iReelSetID - 4];
        }

        /// <summary>
        /// Does nothing during a skill stop. Otherwise it stops any small sprite still running and,
        /// while rects remain, moves the next sprite to the next anticipation rect and starts it.
        /// </summary>
        private void StartNextAnticipation()
        {
            if (this.m_bDoingSkillStop)
            {
                return;
            }

            int i = 0;

            while (i < _sprite_Anticipation_Small.Length)
            {
                if (!this._sprite_Anticipation_Small[i].ActionsComplete())
                {
                    this._sprite_Anticipation_Small[i].StopAnimation();
                }

                ++i;
            }

            if (this._iAnticipationRect < DragonSpinSlotEnums.iAnticipationRects.Length)
            {
                // The rect index's parity picks the sprite: rects 0, 2 and 4 use sprite 0, and
                // rects 1 and 3 use sprite 1.
                i = this._iAnticipationRect & 1;

                this._sprite_Anticipation_Small[i].SetMidPosition(this._assetMap_Game.Coords.GetMidPoint(DragonSpinSlotEnums.iAnticipationRects[_iAnticipationRect++]));
                this._sprite_Anticipation_Small[i].StartAnimation();
            }
        }

        /// <summary>
        /// Stays false until the dummy action queued during ResetSpin's intro has completed.
        /// </summary>
        public bool OkayToDoSkillStop()
        {
            return this.sprite_IntroTimer.ActionsComplete();
        }
    }
}
