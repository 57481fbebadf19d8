/*
 * Drives one spinning reel and the win tally shown when free spins end. The reel class keeps a
 * private fade sprite. On each Update, that sprite's level is written into the alpha of the shared
 * symbol render transform and copied to every rendered symbol. When the reel refills a row, it
 * takes the symbol from a queue of temp symbols or from the reel strip, and reports spawns and
 * despawns to the collectables manager. The tally class is a timed state machine running from 900
 * to 904: BeginBonus starts it, and UpdateBonusLogic advances it each frame once a dummy timer
 * sprite has finished its queued action. InitGameOverlayLayer must run first, and
 * SetupNecessaryTallyVariables, lCreditsWon and the reel-switch delegate must be set before the
 * states that read them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin {
	using System;
	using System.Collections.Generic;
	using Unity.IL2CPP.CompilerServices;
	using UnityEngine;

	/// <summary>
	/// These IL2CPP options turn off the null, array bounds and divide-by-zero checks for this
	/// class. In those builds, a null symbol or a row index out of range does not raise a managed
	/// exception here.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class DragonSpinSlotReel : HydraSlotReel {
	    /// <summary>
	    /// Holds the reel's fade level. UpdateSymbols copies it into renderTrans_Symbols.color.a
	    /// every frame, so this sprite, not the transform, is what decides the visible alpha.
	    /// </summary>
	    private PhantomSprite		_sprite_FadeLevel;

        public DragonSpinSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn, bool bClipReel = true)
            : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, bClipReel) { }

        /// <summary>
        /// The fade sprite is built before base.Init runs. Any override in this class that
        /// base.Init may reach therefore finds it set.
        /// </summary>
        public override void Init(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn) {
		    this._sprite_FadeLevel = new PhantomSprite();
            base.Init(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn);
		}

	    /// <summary>
	    /// The order matters. The fade sprite advances its queued fade first, and UpdateSymbols
	    /// then pushes that frame's level onto the symbols, so they never lag a frame behind.
	    /// </summary>
	    public override void Update() {
	        base.Update();
	        this._sprite_FadeLevel.Update();
	        this.UpdateSymbols();
	    }

        /// <summary>
        /// Applies a slowdown that grows linearly from the moment fReelSlowDownStartTime is
        /// reached. Example: with a duration of 1000 ms, 250 ms elapsed, a standard speed of 2000
        /// and a slowdown amount of 800, the fraction is 0.25 and the speed becomes 2000 - 800*0.25
        /// = 1800.
        /// </summary>
        public virtual void SetSpinSpeed(float fSpeed) {
            this.SetStandardReelSpinSpeed(fSpeed);

            float fTimeSinceStart = PhantomUtil.PhantomGetTimeMS() - fReelSlowDownStartTime;
            // The fraction is clamped to the range 0 to 1. Before the start time the speed stays
            // at the standard value, and after the duration it stays at standard minus the full
            // slowdown amount.
            float fTimeAlongCurve = Mathf.Min(Mathf.Max(0.0f, (fTimeSinceStart / fReelSlowDownDuration)), 1.0f);
            this.fSpinPixelsPerSecond = (fStandardReelSpinSpeed - (fSlowDownAmount * fTimeAlongCurve));
        }

        /// <summary>
        /// After the base applies the new transform, its alpha is written back into the fade
        /// sprite. Otherwise the next UpdateSymbols would overwrite the new alpha with the old fade
        /// level.
        /// </summary>
        public override void SetRenderTransformOnSymbols(RenderTransform trans) {
            base.SetRenderTransformOnSymbols(trans);
            this._sprite_FadeLevel.SetFadeLevel(this.renderTrans_Symbols.color.a);
        }

        /// <summary>
        /// Both tests must pass: the fade state is VISIBLE and the fade level is above zero. A reel
        /// in the VISIBLE state that has faded to 0 therefore counts as not visible, and newly
        /// cloned symbols take on that visibility.
        /// </summary>
        public bool IsVisible() { return ((this.iFadeState == ReelFadeStates.VISIBLE) && (this._sprite_FadeLevel.GetFadeLevel() > 0.0f)); }
        /// <summary>
        /// The fade sprite is forced to 0 and 1 here as well. Without that, UpdateSymbols would
        /// restore the old alpha on the next frame.
        /// </summary>
        public override void SetInvisible() {
            base.SetInvisible();
            this._sprite_FadeLevel.SetFadeLevel(0.0f);
        }

        public override void SetVisible() {
            base.SetVisible();
            this._sprite_FadeLevel.SetFadeLevel(1.0f);
        }

        /// <summary>
        /// Sets the starting level at once and clears any pending actions, so a new fade replaces
        /// an earlier one instead of queuing behind it. Note that the sprite's QueueFade takes its
        /// arguments as time, start, end, duration.
        /// </summary>
        public void QueueFade(float fTime, float fDuration, float fStartingFadeLevel, float fEndingFadeLevel) {
            this._sprite_FadeLevel.SetFadeLevel(fStartingFadeLevel);
            this._sprite_FadeLevel.ClearActionsQueue();
            this._sprite_FadeLevel.QueueFade(fTime, fStartingFadeLevel, fEndingFadeLevel, fDuration);
        }

        /// <summary>
        /// Rows 0 through LastRenderedRow inclusive get a copy of the shared transform, with the
        /// alpha already taken from the fade level.
        /// </summary>
        private void UpdateSymbols() {
            this.renderTrans_Symbols.color.a = this._sprite_FadeLevel.GetFadeLevel();
            for (int i = 0; i <= LastRenderedRow; i++) {
                this.renderTrans_Symbols.CopyTo(slotSymbols[i].GetRenderTransform());
            }
        }

        /// <summary>
        /// A symbol whose type changes is a new object. It gets the shared transform straight away
        /// rather than waiting for the next UpdateSymbols.
        /// </summary>
        public override void SetSymbolType(int pos, int type) {
            base.SetSymbolType(pos, type);
            this.renderTrans_Symbols.CopyTo(this.slotSymbols[pos].GetRenderTransform());
        }

        /// <summary>
        /// The y position adds the scroll offset scaled by both globalScale and yScale. The
        /// symbol's mid position is updated on every call, but the symbol is drawn only when its
        /// second-layer flag matches bSecondLayer, so each symbol appears in just one layer pass.
        /// </summary>
        protected override void RenderSymbol(bool bSecondLayer, int row) {
            float tmpXpos = 0.0f;
            float tmpYpos = 0.0f;

            PhantomPoint pPos = this.GetSymbolMidPosition(row);
            tmpXpos = pPos.x;
            tmpYpos = pPos.y + (this.fCurrentYOffset * this.renderTrans_Symbols.globalScale * this.renderTrans_Symbols.yScale);
            this.slotSymbols[row].SetMidPosition(new PhantomPoint(tmpXpos, tmpYpos));

            if ((this.slotSymbols[row].DoesSymbolRenderOnSecondLayer()) == bSecondLayer) {
                this.slotSymbols[row].Draw(this.renderTrans_Symbols);
            }
        }

        /// <summary>
        /// Refills a row. Queued temp symbols are used first, oldest first, and the strip symbol at
        /// stripIndex is used only when the queue is empty.
        /// </summary>
        public override void CloneSymbolAtPoint(int row, int stripIndex) {
            if (this.list_TempSymbols.Count > 0) {
                this.slotSymbolTypes[row] = this.list_TempSymbols[0];
                this.list_TempSymbols.RemoveAt(0);
            }
            else {
                this.slotSymbolTypes[row] = this.GetSymbolIDAtReelStop(stripIndex);
            }

            // The outgoing symbol is reported as despawned and returned to its pool before the
            // slot is overwritten, whether or not it was visible.
            if (this.slotSymbols[row] != null) {
                pCollectablesManager.OnSymbolDeSpawn(this.slotSymbols[row].pSymbolInfo);
                this.slotSymbols[row].ReleaseToPool();
            }

            this.slotSymbols[row] = pListSymbols[this.slotSymbolTypes[row]].Clone(false);
            this.slotSymbols[row].SetMidPosition(this.GetSymbolMidPosition(row));
            this.slotSymbols[row].SetVisibility(this.IsVisible());

            // Finds which visible row the final reel stop lands in, counted relative to
            // stripIndex. It stays 255 when none of the checked positions match.
            int iRowNum = 255;
            // Checks positions stripIndex - iVisibleRowCount through stripIndex - 1, wrapping a
            // negative index once by adding iMaxReelStop. The loop counts down, so the smallest
            // matching i wins. Example: with 3 visible rows, stripIndex 1, iMaxReelStop 20 and
            // final stop 19, the positions are 18, 19 and 0, so iRowNum is 2.
            for (int i = this.iVisibleRowCount; i > 0; i--) {
                int iStrip = stripIndex - i;
                if (iStrip < 0) { iStrip += this.iMaxReelStop; }

                if (iStrip == this.iFinalReelStop) { iRowNum = i; }
            }

            // A reel with no parent passes its own ID where a parent ID would go and the constant
            // 63 as the last argument. A reel with a parent passes the parent ID and then its own
            // ID.
            if (this.iParentReelID == REEL_ID_PARENTLESS) {
                this.slotSymbols[row].SetupSymbolInfo(stripIndex, this.iReelSetID, iRowNum, this.iSlotReelID, 63);
            }
            else {
                this.slotSymbols[row].SetupSymbolInfo(stripIndex, this.iReelSetID, iRowNum, this.iParentReelID, this.iSlotReelID);
            }

            // A spawn is reported only while the shared alpha is above zero, so symbols cloned on
            // a fully faded reel are not announced.
            if (this.renderTrans_Symbols.color.a > 0.0f) {
                pCollectablesManager.OnSymbolSpawn(this.slotSymbols[row].pSymbolInfo);
            }
        }

        /// <summary>
        /// Checks the strip symbol at iReelStop, with the index taken through HydraUtil.Mod against
        /// iMaxReelStop.
        /// </summary>
        public bool IsSymbolAdjustable(int iReelStop) { return this.pListSymbols[this.iReelStrip[HydraUtil.Mod(iReelStop, this.iMaxReelStop)]].IsAdjustableSymbol(); }
        /// <summary>
        /// Walks forward from iReelStop to the first adjustable symbol. Because of the
        /// post-increment, the result counts that symbol too. Example: if iReelStop itself is
        /// adjustable the result is 1, and if the first adjustable symbol is two stops further on
        /// the result is 3. The loop only ends when an adjustable symbol is found.
        /// </summary>
        public int GetAdjustmentOffset(int iReelStop) {
            int iFinalOffset = iReelStop;

            while (!this.pListSymbols[this.iReelStrip[HydraUtil.Mod(iFinalOffset++, this.iMaxReelStop)]].IsAdjustableSymbol()) { }

            return (iFinalOffset - iReelStop);
        }

        /// <summary>
        /// Converts a stop offset into the time needed to scroll that many symbol heights at the
        /// standard speed. Example: a height of 100, an offset of 3 and a speed of 1000 give 0.3.
        /// </summary>
        public float GetTimeOffsetForAdjustment(int iOffset) {
            return ((this.fSlotSymbolHeight * iOffset) / this.fStandardReelSpinSpeed);
        }
	}

    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DragonSpinTallyBonusRound : IDragonSpinBonusRound {
        //------------------------------------------------------------------------
        //This Class handles the ending win part of the code in DS only
        //-------------------------------------------------------------------------
        private HydraBaseAssetMap			_assetMap_HydraBase;
        /// <summary>
        /// The game asset map supplies coordinates, render lists, sounds and the tally animatic
        /// helpers. The HydraBase map supplies only the coloured box texture for the black
        /// backdrop.
        /// </summary>
        private DragonSpinAssetMap			_assetMap_Game;
        /// <summary>
        /// Set by SetupNecessaryTallyVariables. States 901 and 903 call into it, so it must be set
        /// before the tally reaches them.
        /// </summary>
        private DragonSpinsCelebrations		_slotCelebrations;

        //Sprites used in tally
        private PhantomSprite				_sprite_TallyBlackBackground;
        /// <summary>
        /// The tally layout composition. Its layer 5 is replaced by _sprite_TallyText during
        /// InitGameOverlayLayer.
        /// </summary>
        private PhantomSprite				_sprite_Tally_Layout_AEComp;
        private PhantomSprite				_sprite_TallyText;
        private PhantomSprite				_sprite_TallyBackground;
        private PhantomSprite				_sprite_TallyScaleSky;
        /// <summary>
        /// Moved by the intro and outro clip wipes, and exposed through ClipPosition.
        /// </summary>
        private PhantomSprite				_sprite_TallyWipePosition;
        private PhantomSprite				_sprite_TallyFireWorks;

        //Big Win fireworks
        private PhantomSprite				_sprite_FireWorkRed;
        /// <summary>
        /// The three fireworks and both dragons are handed to PlayTallyOutroAnimaticForBigWin.
        /// State 904 forces the dragons' fade to 0 afterwards.
        /// </summary>
        private PhantomSprite				_sprite_FireWorkBlue;
        private PhantomSprite				_sprite_FireWorkGreen;
        private PhantomSprite				_sprite_BigWin_Dragon_LeftToRight;
        private PhantomSprite				_sprite_BigWin_Dragon_RightToLeft;

        //Additional Sprites used in the manager (non fx)
        private PhantomSprite				_sprite_DummyTimer;
        /// <summary>
        /// Neither of these dummy sprites is drawn for its own sake. _sprite_DummyTimer paces the
        /// state machine through queued dummy actions, and _sprite_SFX_Dummy carries queued sounds.
        /// </summary>
        private PhantomSprite				_sprite_SFX_Dummy;

        //Outro animatic queued action
        private IQueuedAction				_action_BigWinAnimatic;
        //Credits Accumulator for tally text
        private CreditAccumulator			_creditAccumulator_ForTallyText;

        //Because of timing issues we need to make sure the dragon begins where we left off
        private PhantomPoint				_point_DragonStart;

        //State variable information
        private bool						_bIsFinished;
        /// <summary>
        /// Holds 900 to 904 while the tally runs and -1 once it has finished. BeginBonus sets it to
        /// 900.
        /// </summary>
        private int							_iCurrentState;
        /// <summary>
        /// Reset to -1 by BeginBonus. PlayTallySFX sets it to 2 for a big win, 1 for a medium win
        /// and 0 otherwise, and it is then passed to SetTransOutBangupVariables.
        /// </summary>
        private int							_iCurrentTallySFXPlayed = -1;
        private long						_lCreditsWon;
        private long						_lBetPerLine;
        /// <summary>
        /// These two thresholds are multiples of the total bet, compared in DidPlayerGetBigWin and
        /// DidPlayerGetMediumWin.
        /// </summary>
        private long						_lBigWinThreshold;
        private long						_lMediumWinThreshold;
        private long						_lTotalBet;
        /// <summary>
        /// Invoked through SwitchReelSetsFromFreespinsToBaseGame when the outro timer fires. It
        /// must be assigned before state 903.
        /// </summary>
        private System.Action				_funcAction_SwitchReelSetsFromFreespinsToBaseGame;

        public DragonSpinTallyBonusRound(DragonSpinAssetMap assetMap_Game, HydraBaseAssetMap assetmap_HydraBase, long lBigWinTimesTotalBetThreshold, long lMediumWinThreshold) {
            this._assetMap_Game = assetMap_Game;
            this._assetMap_HydraBase = assetmap_HydraBase;
            this._lBigWinThreshold = lBigWinTimesTotalBetThreshold;
            this._lMediumWinThreshold = lMediumWinThreshold;
        }

	    /// <summary>
	    /// Callers can set this but not read it back. It feeds the win tier checks and the credit
	    /// accumulator in state 902.
	    /// </summary>
	    public long lCreditsWon {
	        private get { return this._lCreditsWon; }
            set { this._lCreditsWon = value; }
	    }

        /// <summary>
        /// Returns the current mid position of the wipe sprite, which follows the clip wipe
        /// animation.
        /// </summary>
        public PhantomPoint ClipPosition { get { return this._sprite_TallyWipePosition.GetMidPosition(); } }
        public Action SwitchReelSetsFromFreespinsToBaseGameDelegate {
            private get { return this._funcAction_SwitchReelSetsFromFreespinsToBaseGame; }
            set { this._funcAction_SwitchReelSetsFromFreespinsToBaseGame = value; }
        }

        /// <summary>
        /// Must run before BeginBonus, because every sprite, the credit accumulator and the big win
        /// action chain are created here.
        /// </summary>
        public void InitGameOverlayLayer() {
            this._sprite_DummyTimer = new PhantomSprite();
            this._sprite_SFX_Dummy = new PhantomSprite();

            //Initialization of all the AECOMP sprites and variables
            this._assetMap_Game.sprites_Rendering[5].Add(this._sprite_DummyTimer);
            this._assetMap_Game.sprites_Rendering[5].Add(this._sprite_SFX_Dummy);

            this._creditAccumulator_ForTallyText = new CreditAccumulator();		//Credit Accumulator for updating

            //Initialize the Tally Sprites
            PhantomPoint point_Center = this._assetMap_Game.Coords.GetMidPoint(0);

            //Background
            this._sprite_TallyBlackBackground = PhantomSpriteFactory.CreateTextureSprite(this._assetMap_HydraBase.pTexture_coloredBox, point_Center, 0f);
            this._sprite_TallyBlackBackground.SetDesiredDimensions(1f, 1f);
            this._assetMap_Game.sprites_Rendering[12].Add(this._sprite_TallyBlackBackground);

            this._sprite_TallyBackground = this._assetMap_Game.CreatePhantomSpriteFromAsset(this._assetMap_Game.string_BigWin_Bkg_AECompData, 0, 12, 0f, this._assetMap_Game.Coords.GetMidPoint(0));
            this._sprite_TallyScaleSky = this._assetMap_Game.CreatePhantomSpriteFromAsset("BG_Bkg_AECompData", 0, 4, 0F, this._assetMap_Game.Coords.GetMidPoint(105));
            this._sprite_TallyFireWorks = this._assetMap_Game.CreatePhantomSpriteFromAsset(this._assetMap_Game.string_Tally_FountainFirework, 1, 4, 0f, this._assetMap_Game.Coords.GetMidPoint(0));

            this._sprite_Tally_Layout_AEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_Game.aecomp_Tally_Layout_AECompData, this._assetMap_Game.Coords.GetMidPoint(104));
            this._assetMap_Game.sprites_Rendering[4].Add(this._sprite_Tally_Layout_AEComp);
            
            // The width is read from layer 5 before that layer is replaced by the text sprite. It
            // then limits how wide the tally text may draw.
            float fClipDrawWidth = this._assetMap_Game.aecomp_Tally_Layout_AECompData.GetLayer(5).GetDrawWidth();
            this._sprite_TallyWipePosition = this._assetMap_Game.CreatePhantomSpriteFromAsset(string.Empty, 5, 4, 0f, this._assetMap_Game.Coords.GetMidPoint(104));
            this._sprite_TallyText = PhantomSpriteFactory.CreateFontSprite(this._assetMap_Game.GetPhantomFont("Font1", this._assetMap_Game.string_ProgressiveFont), this._assetMap_Game.Coords.GetMidPoint(99), 0f, string.Empty, 1f);
            this._sprite_TallyText.SetDrawWithinWidth(fClipDrawWidth);
            this._sprite_TallyText.SetText("$13.37");
            this._assetMap_Game.aecomp_Tally_Layout_AECompData.ReplaceLayerWithPhantomSprite(5, this._sprite_TallyText, false);
            
            SettingUpBigWinAnimaticActions(point_Center);
	    }

        /// <summary>
        /// Builds one reusable three-stage chain of actions: trans-in, trans-out and fade-out. The
        /// chain is stored in _action_BigWinAnimatic and passed to PlayTallyOutroAnimaticForBigWin.
        /// It moves the background and scale sky away from their start points, which is why
        /// ResetBonusLogic puts them back.
        /// </summary>
        private void SettingUpBigWinAnimaticActions(PhantomPoint point_Center) {
            const float SCALESKY_THIRD_MOVEMENT = 8000.0F;
            const float BG_PEARL_THIRD_MOVEMENT = 4000.0F;
            const float BIGWIN_WAIT_TIME = 7000.0F;
            const float ANIMATIC_FADE_TIME = 9000.0F;
            const float SPARKLE_FADE_DURATION = 100.0F;

            PhantomPoint point_BackgroundMid = this._assetMap_Game.Coords.GetMidPoint(0);
            PhantomPoint point_ScalingSkyMid = this._assetMap_Game.Coords.GetMidPoint(105);
            PhantomPoint point_BGPearlFinalPos = this._assetMap_Game.Coords.GetMidPoint(106);
            PhantomPoint point_BGPearlMidPoint2 = this._assetMap_Game.Coords.GetMidPoint(10);
            PhantomPoint point_BWText = new PhantomPoint(0.49479166F, 0.37695312F);

            //Initialize Firework variables
            this._sprite_FireWorkRed = this._assetMap_Game.CreatePhantomSpriteFromAsset(this._assetMap_Game.string_BigWin_FireworkRed, 1, 4, 0f, this._assetMap_Game.Coords.GetMidPoint(0));
            this._sprite_FireWorkBlue = this._assetMap_Game.CreatePhantomSpriteFromAsset(this._assetMap_Game.string_BigWin_FireworkBlue, 1, 4, 0f, this._assetMap_Game.Coords.GetMidPoint(0));
            this._sprite_FireWorkGreen = this._assetMap_Game.CreatePhantomSpriteFromAsset(this._assetMap_Game.string_BigWin_FireworkGreen, 1, 4, 0f, this._assetMap_Game.Coords.GetMidPoint(0));

            //Initialize 2 Dragons that we will be using to fly for the Big Win
            //Moving from Right to Left
            this._point_DragonStart = new PhantomPoint(point_Center.x + 0.25F, point_Center.y - 0.15F);

            this._sprite_BigWin_Dragon_RightToLeft = this._assetMap_Game.CreatePhantomSpriteFromAsset(this._assetMap_Game.string_RB_Intro_AECompData, 0, 4, 0f, this._assetMap_Game.Coords.GetMidPoint(0));
            this._sprite_BigWin_Dragon_RightToLeft.SetHorizontalFlip(true);
            this._sprite_BigWin_Dragon_RightToLeft.SetScale(0.45f);
            this._sprite_BigWin_Dragon_RightToLeft.SetRotation(286f);
            this._sprite_BigWin_Dragon_RightToLeft.SetMidPosition(this._point_DragonStart);
            
            //Initialize the Pearl Trail Sprite
            PhantomSprite sprite_PearlTrail = this._assetMap_Game.CreatePhantomSpriteFromAsset(this._assetMap_Game.string_BigWin_PearlTrail, 1, 4, 0f, this._assetMap_Game.Coords.GetMidPoint(106));
            sprite_PearlTrail.GetPhantomParticleSystem().ActivateFullOffset(true);
            sprite_PearlTrail.SetScale(2F);

            //Initialize Background PearlGlow and Dragon locations
            PhantomSprite sprite_BackgroundPearl = this._assetMap_Game.CreatePhantomSpriteFromAsset(this._assetMap_Game.string_BG_Pearl, 2, 4, 0f, this._assetMap_Game.Coords.GetMidPoint(106));
            PhantomSprite sprite_BigWinText = this._assetMap_Game.CreatePhantomSpriteFromAsset(this._assetMap_Game.string_BW_Text, 2, 4, 0F, point_BWText.Clone());
            PhantomSprite sprite_PearlBurst = this._assetMap_Game.CreatePhantomSpriteFromAsset(this._assetMap_Game.string_Pearl_Burst, 1, 4, 0F, point_BWText.Clone());
            sprite_PearlBurst.SetScale(5F);

            //Left to Right
            this._sprite_BigWin_Dragon_LeftToRight = this._assetMap_Game.CreatePhantomSpriteFromAsset(this._assetMap_Game.string_RB_Intro_AECompData, 0, 4, 0f, this._assetMap_Game.Coords.GetMidPoint(0));
            this._sprite_BigWin_Dragon_LeftToRight.SetScale(0.85f);
            this._sprite_BigWin_Dragon_LeftToRight.SetRotation(83);
            this._sprite_BigWin_Dragon_LeftToRight.SetMidPosition(new PhantomPoint(point_Center.x, point_Center.y + 0.15F));
            
            //Initialize each queued action as a parallel set of actions
            // -Scaling up the Big Win
            // -Move background pearl up behind text
            // -fade in all of the Asset Maps sprites we need for the Firework
            SimultaneousAction simultaneousAction_TransIn = new SimultaneousAction();
                //Actions happening immediately
            simultaneousAction_TransIn.AddAction(new SpriteScaleAction(sprite_BackgroundPearl, 0F, 2F, 0F));
            simultaneousAction_TransIn.AddAction(new FadeSpriteQueuedAction(sprite_BackgroundPearl, 0F, 1f, 0F));
            simultaneousAction_TransIn.AddAction(new FadeSpriteQueuedAction(this._sprite_TallyScaleSky, 0F, 1f, 0F));
            simultaneousAction_TransIn.AddAction(new FadeSpriteQueuedAction(this._sprite_FireWorkRed, 0F, 1f, 0F));
            simultaneousAction_TransIn.AddAction(new FadeSpriteQueuedAction(this._sprite_FireWorkBlue, 0F, 1f, 0F));
            simultaneousAction_TransIn.AddAction(new FadeSpriteQueuedAction(this._sprite_FireWorkGreen, 0F, 1f, 0F));
            simultaneousAction_TransIn.AddAction(new FadeSpriteQueuedAction(sprite_PearlTrail, 0F, 1f, 0F));
            simultaneousAction_TransIn.AddAction(new StartAnimationAction(sprite_PearlTrail, 0F));

                //Actions we want to delay
                // - The Repeating Scale Sky
                // - Move the Repeating Scale Sky
                // - The Move in the Pearl Trail
                // - The Move in the Background Pearl 
            simultaneousAction_TransIn.AddAction(new MoveSpriteAction(this._sprite_TallyBackground, point_BackgroundMid, point_BGPearlFinalPos, SCALESKY_THIRD_MOVEMENT));
            // The background, scale sky, pearl and pearl trail moves run in parallel. The first
            // two take 8000 ms and the others 4000 ms.
            simultaneousAction_TransIn.AddAction(new MoveSpriteAction(this._sprite_TallyScaleSky, point_ScalingSkyMid, point_BackgroundMid, SCALESKY_THIRD_MOVEMENT));
            simultaneousAction_TransIn.AddAction(new MoveSpriteAction(sprite_BackgroundPearl, point_BGPearlFinalPos, point_BGPearlMidPoint2, BG_PEARL_THIRD_MOVEMENT));
            simultaneousAction_TransIn.AddAction(new MoveSpriteAction(sprite_PearlTrail, point_BGPearlFinalPos, point_BGPearlMidPoint2, BG_PEARL_THIRD_MOVEMENT));
            simultaneousAction_TransIn.AddAction(new PlaySoundViaSpriteAction(this._sprite_SFX_Dummy, this._assetMap_Game.sample_DS_Bigwin_SFX, 0));
            // A 7000 ms wait is added with the flag set to true, matching the delay this stage is
            // queued with.
            simultaneousAction_TransIn.AddAction(new WaitAction(BIGWIN_WAIT_TIME), true);

            //Transition Out Part of the Animatic
            SimultaneousAction simultaneousAction_TransOut = new SimultaneousAction();
            //Actions we want to play at the same time (Moving Text and fading Background out/In)
            simultaneousAction_TransOut.AddAction(new FadeSpriteQueuedAction(sprite_PearlBurst, 0F, 1f, 0F));
            simultaneousAction_TransOut.AddAction(new SpriteScaleAction(sprite_BackgroundPearl, 2.0F, 0.0F, 50.0F));
            simultaneousAction_TransOut.AddAction(new StartAnimationAction(sprite_PearlBurst, 0f));
            simultaneousAction_TransOut.AddAction(new FadeSpriteQueuedAction(sprite_BigWinText, 0F, 1f, 0));

            SimultaneousAction simultaneousAction_ScaleText = new SimultaneousAction();
            ConsecutiveAction consecutiveAction_ExpandSquish = new ConsecutiveAction();
            // The text overshoots and settles: it scales 0 to 2 over 500 ms, 2 to 0.95 over 250
            // ms, then 0.95 to 1 over 250 ms, for 1000 ms in total.
            consecutiveAction_ExpandSquish.Enqueue(new SpriteScaleAction(sprite_BigWinText, 0F, 2F, 500), 500.0F);
            consecutiveAction_ExpandSquish.Enqueue(new SpriteScaleAction(sprite_BigWinText, 2F, .95F, 250), 250.0F);
            consecutiveAction_ExpandSquish.Enqueue(new SpriteScaleAction(sprite_BigWinText, .95F, 1F, 250), 250.0F);

            simultaneousAction_ScaleText.AddAction(consecutiveAction_ExpandSquish, true);
            simultaneousAction_ScaleText.AddAction(new ConsecutiveAction());
            simultaneousAction_TransOut.AddAction(simultaneousAction_ScaleText, true);

            SimultaneousAction simultaneousAction_FadeOut = new SimultaneousAction();
            simultaneousAction_FadeOut.AddAction(new SpriteScaleAction(sprite_BigWinText, 1F, 3F, 500));
            simultaneousAction_FadeOut.AddAction(new FadeSpriteQueuedAction(sprite_BigWinText, 1F, 0F, 500));
            simultaneousAction_FadeOut.AddAction(new FadeSpriteQueuedAction(this._sprite_TallyBackground, 1F, 0F, 0F));
            simultaneousAction_FadeOut.AddAction(new FadeSpriteQueuedAction(this._sprite_TallyScaleSky, 1F, 0F, SPARKLE_FADE_DURATION));
            simultaneousAction_FadeOut.AddAction(new FadeSpriteQueuedAction(sprite_BackgroundPearl, 1F, 0F, 0F));

            //Add it all to the Big Win Animatic
            ConsecutiveAction consecutiveAction_BigWinAnimatic = new ConsecutiveAction();
            // The stages are queued with delays of 7000 ms, 9000 + 700 = 9700 ms, and 0 ms.
            consecutiveAction_BigWinAnimatic.Enqueue(simultaneousAction_TransIn, BIGWIN_WAIT_TIME);
            consecutiveAction_BigWinAnimatic.Enqueue(simultaneousAction_TransOut, ANIMATIC_FADE_TIME + 700.0F);
            consecutiveAction_BigWinAnimatic.Enqueue(simultaneousAction_FadeOut, 0F);

            this._action_BigWinAnimatic = consecutiveAction_BigWinAnimatic;
        }

        /// <summary>
        /// Simply the inverse of IsFinished. It also reports true before BeginBonus has ever run,
        /// since _bIsFinished starts out false.
        /// </summary>
        public bool HasStarted {
            get { return !this.IsFinished; }
        }

        public bool IsFinished {
            get { return this._bIsFinished; }
        }

        public void Interrupt() {	//Cannot be interrupted during tally

        }

        /// <summary>
        /// Zeroes the credits and the bets, so SetupNecessaryTallyVariables and lCreditsWon must be
        /// set again before the next tally. It also puts the background and sky back where the big
        /// win chain moves them from.
        /// </summary>
        public void ResetBonusLogic() {
            this._lCreditsWon = 0;
            this._lTotalBet = 0;
            this._lBetPerLine = 0;

            this._sprite_TallyBackground.SetMidPosition(this._assetMap_Game.Coords.GetMidPoint(0));
            this._sprite_TallyScaleSky.SetMidPosition(this._assetMap_Game.Coords.GetMidPoint(105));
        }
        
        /// <summary>
        /// Resets the sound tier and enters state 900. It does not clear the credits or the bets.
        /// </summary>
        public void BeginBonus(float fTime) {
            this._sprite_BigWin_Dragon_RightToLeft.SetMidPosition(this._point_DragonStart);	//Set this everytime we start the bonus

            //Determine the layers on the TallyLayout AECOMP
            this._assetMap_Game.SetTallyAECompLayersForPickem(false);
			
            //Start state machine
            this._bIsFinished = false;
            this._iCurrentTallySFXPlayed = -1;
            this._iCurrentState = 900;
        }

        /// <summary>
        /// Called every frame. At most one state branch runs per call, and each branch queues a
        /// dummy action. The next state starts only once that action completes.
        /// </summary>
        public void UpdateBonusLogic() {
            //Local temporary variables
            float fTimeQueue = HydraTime.Time;

            // While the accumulator is counting up, the text is reformatted from its current
            // value. Whether _lBetPerLine is at least 100 is passed as one of the formatting
            // flags.
            if (this._creditAccumulator_ForTallyText.IsAdjusting()) {
                this._creditAccumulator_ForTallyText.Update();
                this._sprite_TallyText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(this._creditAccumulator_ForTallyText.GetCurrentValue(), true, this._lBetPerLine >= 100, true, 1, true));
            }

            //State machine
            if ((this._iCurrentState == 900) && this._sprite_DummyTimer.ActionsComplete()) { 
                //Start in Dummy timer
                fTimeQueue += 500F;
                this._sprite_DummyTimer.QueueDummyAction(fTimeQueue, 0F);
                this._iCurrentState = 901;
            } else if ((this._iCurrentState == 901) && this._sprite_DummyTimer.ActionsComplete()) {
                this._slotCelebrations.StopFreeSpinMusic(1500F);
                this._sprite_Tally_Layout_AEComp.QueueFade(fTimeQueue, 0F, 1F, 250F);
                this._sprite_TallyFireWorks.QueueFade(fTimeQueue, 0F, 1F);
                this._sprite_TallyBackground.SetMidPosition(this._assetMap_Game.Coords.GetMidPoint(0));
                this._sprite_TallyBackground.QueueFade(fTimeQueue, 0F, 1F, 250F);
                this._sprite_TallyBlackBackground.QueueFade(fTimeQueue, 0F, 1F, 250F);

                // The intro durations come from frame counts of 13, 10 and 4 at 30. The value
                // returned is used as the intro's total length.
                float fAnimaticDuration = this._assetMap_Game.PlayTallyIntroAnimatic(this._sprite_Tally_Layout_AEComp, this._sprite_TallyFireWorks, HydraTime.CalculateDurationOverFrames(13F, 30F),
                                                                                                                                 HydraTime.CalculateDurationOverFrames(10F, 30F),
                                                                                                                                 HydraTime.CalculateDurationOverFrames(4F, 30F));
                this._assetMap_Game.PlayTallyIntroClipWipe(this._sprite_TallyWipePosition, this._sprite_Tally_Layout_AEComp.GetMidPosition());

                //Update FTime and play the correct TransIn Sounds
                fTimeQueue += fAnimaticDuration;
                // The tier sound is queued 500 ms before the intro animatic ends.
                this.PlayTallySFX(fTimeQueue - 500F);
                this._sprite_DummyTimer.QueueDummyAction(fTimeQueue, 0F);
                this._iCurrentState = 902;
            } else if ((this._iCurrentState == 902) && this._sprite_DummyTimer.ActionsComplete()) {
                this._creditAccumulator_ForTallyText.Reset();
                // Counts from zero up to _lCreditsWon over 5706 ms, starting 684 ms after this
                // frame. State 903 begins 6500 ms from now.
                this._creditAccumulator_ForTallyText.Add(this._lCreditsWon, 5706F, fTimeQueue + 684F);
                this._sprite_TallyText.QueueFade(fTimeQueue, 0F, 1F, 250F);

                fTimeQueue += 6500F;
                this._sprite_DummyTimer.QueueDummyAction(fTimeQueue, 0F);
                this._iCurrentState = 903;
            } else if ((this._iCurrentState == 903) && this._sprite_DummyTimer.ActionsComplete()) {
                float fTimeOutPlay = 500F;
                float fAnimaticDuration = 0F;

                //We play a different Out sweep or animatic for special wins
                this._sprite_TallyText.QueueFade(fTimeQueue + fTimeOutPlay, 1F, 0F, 150F);

                // On a big win the special outro receives the 500 ms lead. fTimeOutPlay is then
                // set to 0, so the later background and layout fades are timed from fTimeQueue
                // alone. The basic outro keeps the 500 ms lead.
                if (this.DidPlayerGetBigWin()) { //Show the special win
                    fAnimaticDuration = this._assetMap_Game.PlayTallyOutroAnimaticForBigWin(fTimeOutPlay, this._action_BigWinAnimatic,
                                                                                            this._sprite_Tally_Layout_AEComp, this._sprite_FireWorkRed, this._sprite_FireWorkGreen, this._sprite_FireWorkBlue,
                                                                                            this._sprite_BigWin_Dragon_LeftToRight, this._sprite_BigWin_Dragon_RightToLeft);
                    fTimeOutPlay = 0;
                } else { //Play the basic Tally
                    fAnimaticDuration = this._assetMap_Game.PlayTallyOutroAnimatic(fTimeOutPlay, this._sprite_Tally_Layout_AEComp);
                    this._assetMap_Game.PlayTallyOutroClipWipe(fTimeOutPlay, this._sprite_TallyWipePosition);
                }

                fTimeQueue += fAnimaticDuration;

                //Prize result already revealed and continuing does not require waiting the full TallyWipe duration, so transition immediately at the end of the tally.
                HydraTime.StartTimer(fAnimaticDuration - 1000F, false, -1, this.SwitchReelSetsFromFreespinsToBaseGame);						
                this._slotCelebrations.SetTransOutBangupVariables(this._iCurrentTallySFXPlayed, true);

                //Fade out the Tally Sprite
                this._sprite_TallyBackground.QueueFade(fTimeQueue + fTimeOutPlay, 1F, 0F, 0F);
                //We need to fade out the background black after the AECOMP animatic is done playing
                this._sprite_TallyBlackBackground.QueueFade(fTimeQueue + 750F, 1F, 0F, 250F);
                this._sprite_Tally_Layout_AEComp.QueueFade(fTimeQueue + fTimeOutPlay + 250F, 1F, 0F, 0F);

                this._sprite_DummyTimer.QueueDummyAction(fTimeQueue, 0F);
                this._iCurrentState = 904;
            } else if ((this._iCurrentState == 904) && this._sprite_DummyTimer.ActionsComplete()) {
                //Make sure the BigWin Sprites are gone
                this._sprite_BigWin_Dragon_LeftToRight.SetFadeLevel(0F);
                this._sprite_BigWin_Dragon_RightToLeft.SetFadeLevel(0F);

                // This is the terminal state. Only BeginBonus restarts the machine.
                this._bIsFinished = true;
                this._iCurrentState = -1;
            }
        }

        /// <summary>
        /// The medium-win and low-win branches queue the same sound. They differ only in the tier
        /// value recorded for SetTransOutBangupVariables.
        /// </summary>
        private void PlayTallySFX(float fTime) {
            //Determine the type of SFX to play
            if (this.DidPlayerGetBigWin()) {
                this._sprite_SFX_Dummy.QueuePlaySound(fTime, this._assetMap_Game.sample_Tally_Transout_Mega);
                this._iCurrentTallySFXPlayed = 2;
            } else if (this.DidPlayerGetMediumWin()) {
                this._sprite_SFX_Dummy.QueuePlaySound(fTime, this._assetMap_Game.sample_Tally_Transout_LowMed);
                this._iCurrentTallySFXPlayed = 1;
            } else {
                this._sprite_SFX_Dummy.QueuePlaySound(fTime, this._assetMap_Game.sample_Tally_Transout_LowMed);
                this._iCurrentTallySFXPlayed = 0;
            }
        }
        private bool DidPlayerGetBigWin() {
            // Wins at or above the total bet times the threshold count. Example: a total bet of
            // 200 and a threshold of 10 give a bar of 2000. With a total bet of 0 any win of 0 or
            // more passes, as it does in the medium check.
            return (this._lCreditsWon >= (this._lTotalBet * this._lBigWinThreshold));
        }
        private bool DidPlayerGetMediumWin() {
            return (this._lCreditsWon >= (this._lTotalBet * this._lMediumWinThreshold));
        }

        /// <summary>
        /// Must be called before state 901, which uses the celebrations object, and before the win
        /// checks run.
        /// </summary>
        public void SetupNecessaryTallyVariables(long lBetPerLine, long lTotalBet, DragonSpinsCelebrations slotCelebrations) {
            this._slotCelebrations = slotCelebrations;
            this._lBetPerLine = lBetPerLine;
            this._lTotalBet = lTotalBet;
        }

        /// <summary>
        /// Public so it can be handed to HydraTime.StartTimer as the timer callback. It invokes
        /// whatever delegate was assigned.
        /// </summary>
        public void SwitchReelSetsFromFreespinsToBaseGame() {
            this.SwitchReelSetsFromFreespinsToBaseGameDelegate();
        }
    }
}
