/*
 * Sets up and runs one slot game on top of HydraActionBankSlotGame: it loads its asset map and
 * math model, builds the symbol tables and two reel sets, creates every game-specific sprite, and
 * answers the base class's symbol-id, prize and reel-rect queries. Later Init overrides read what
 * earlier ones stored, so they must run in order: _assetMap_ABBGOTD comes from InitAssetBundles,
 * InitMathModel reads it, and InitSymbolLists and InitReelSets read mathModel. The free-spins
 * entry and exit run as two frame-driven step machines that share _iBonusSubstate. Each step waits
 * until sprite_GameTimer's queued dummy delay has finished before it runs. The per-frame Update
 * and Render overrides step and draw the plate, symbol-overlay and game-overlay sprites in fixed
 * back-to-front lists around the base layers.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.ActionBank.ActionBankBlackGoldOnTheDouble
{
	/// <summary>
	/// Turns off IL2CPP's divide-by-zero, null and array-bounds checks for this class, so indices
	/// such as hitIdx and the symbol slots must already be in range.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class ActionBankBlackGoldOnTheDoubleSlotGame : HydraActionBankSlotGame
	{
		#region ActionBank_TBFLAME7Specific_VARS_FUNCS

		/// <summary>
		/// Extra milliseconds added to the reel-3 anticipation start, used only when
		/// m_iNumberOfFreeSpins equals GetNumberOfInitialFreeSpins(3) minus one.
		/// </summary>
		private const float _FREE_SPINS_FIRST_SPIN_DELAY = 500.0f;

		#endregion // ActionBank_TBFLAME7Specific_VARS_FUNCS

		#region private_vars_ambition2
		
		/// <summary>
		/// Null until InitAssetBundles runs, and nearly every method below dereferences it, so none
		/// of them may run before that call.
		/// </summary>
		private ActionBankBlackGoldOnTheDoubleAssetMap _assetMap_ABBGOTD = null;
		
        /// <summary>
        /// Counts the free-games total up on _sprite_FreeGamesTallyFont during the transition out;
        /// UpdateGameObjects steps it every frame and step 2 of UpdateFSTransOut resets it.
        /// </summary>
        private CreditAccumulator _creditAccumlator_FreeGames;

		/// <summary>
		/// These plate sprites are stepped and drawn in the reel-plate layer. _sprite_BG_Reels and
		/// _sprite_FS_Reels swap between fade 1 and 0 when free spins start and end.
		/// _sprite_FrameCoins and _sprite_ABFSFrameCoins swap in Hide/ShowAllBaseGameAssets.
		/// </summary>
		private PhantomSprite _sprite_Background;
		private PhantomSprite _sprite_Frame;
		private PhantomSprite _sprite_FrameCoins;
		private PhantomSprite _sprite_ABFSFrameCoins;
		private PhantomSprite _sprite_BG_Reels;
		private PhantomSprite _sprite_FS_Reels;
		private PhantomSprite _sprite_Winstack;
		private PhantomSprite _sprite_Winstack_Banners;

		/// <summary>
		/// These celebration and free-games screen sprites are created at fade 0 and shown only
		/// through queued fades and animations.
		/// </summary>
		private PhantomSprite _sprite_FreeGamesScreen;
		private PhantomSprite _sprite_FreeGamesScreenParticle;
		private PhantomSprite _sprite_PressToStart;
		private PhantomSprite _sprite_PressToStartBoom;
		private PhantomSprite _sprite_FiveOfAKind;
		private PhantomSprite _sprite_BigWin;
		private PhantomSprite _sprite_BonusDoubled;
		private PhantomSprite _sprite_FreeGamesTallyScreen;
        private PhantomSprite _sprite_FreeGamesTallyFont;

		/// <summary>
		/// Holds one scatter-hit particle per reel 1 to 3, indexed by iReelId - 1 in
		/// ShowFreeGameBonusSymbolHitAnimation.
		/// </summary>
		private PhantomSprite[] _sprites_FreeGameHitParticle;
		private PhantomSprite _sprite_FSReelAnticipation;

		/// <summary>
		/// The transition-in and transition-out step machines share this step counter. Each Init
		/// resets it to 0, so only one of them can be running at a time.
		/// </summary>
		private int _iBonusSubstate;
		
		#endregion // private_vars_ambition2

		#region inheritedFuncs_ambition2

		public override PhantomSample GetIntroMusic()
		{
			return _assetMap_ABBGOTD.sample_ABTB7_GameIntro;
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			// The dictionary indexer throws KeyNotFoundException if the bundle was not loaded
			// under exactly this name.
			_assetMap_ABBGOTD =  new ActionBankBlackGoldOnTheDoubleAssetMap(pLoadedBundles["ActionBankBlackGoldOnTheDouble.unity3d"], stageWidth, stageHeight);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			
			// Replaces the model set by the base call, then attaches the math loader before
			// InitMathVars is called.
			mathModel =  new ActionBankBlackGoldOnTheDoubleMathModel();

			mathModel.SetMathLoader( _assetMap_ABBGOTD.mathLoader );

			mathModel.InitMathVars();
		}

		#region InitSymbols

		protected override void InitSymbolLists()
		{
			// Slots 9 and 11 take compositions from the shared ActionBank asset map. They are
			// written before the loop so that SetAECompAsSymbolAnimation picks them up for the
			// ActionBank and hot zone wild symbols.
			_assetMap_ABBGOTD.aeComps_Symbol[9] = assetMap_ActionBank.aeComp_SYM_ABank_Trigger;
			_assetMap_ABBGOTD.aeComps_Symbol[11] = assetMap_ActionBank.aeComp_SYM_HZ_Wild;

			// Every symbol uses the width and height of MAIN_GAME_SYMBOL_0, and only symbol 9 gets
			// the clipped anticipation rect.
			PhantomRect symbolRect = _assetMap_ABBGOTD.Coords.GetRect((int)ActionBankBlackGoldOnTheDoubleAssetMap.Rects.MAIN_GAME_SYMBOL_0);
			PhantomRect clipRect_ActionBankAnticipation = _assetMap_ABBGOTD.Coords.GetRect((int)ActionBankBlackGoldOnTheDoubleAssetMap.Rects.SYMBOLRECT_ACTIONBANKSYMBOL_CLIPPED);
			
			// The arrays are sized by GetTotalSymbolCount's 14, but the loop fills only indices 0
			// to 11, so entries 12 and 13 stay null in this method.
			symbols_Main = new HydraSymbol[14]; // total num of symbols for this game
			symbols_Free = new HydraSymbol[14];

			for (int i = 0; i <= 11; i++)
			{
				HydraSymbol sym;

				// Index 9 is the same id that GetActionBankBonusSymbolId returns.
				if(i == 9)
				{
					// trigger symbol has a clipped anticipation
					sym = new HydraActionBankSymbol(i, new AnimatingTileMap(), symbolRect.w, symbolRect.h, true, clipRect_ActionBankAnticipation);
				}
				else
				{
					sym = new HydraSymbolUnclipped(i, new AnimatingTileMap(), symbolRect.w, symbolRect.h, false, new PhantomRect());
				}

				// Each case swaps one numbered layer of the symbol's composition for a new
				// particle sprite and makes the attached layers animate together; the layer number
				// differs per composition. Indices 7, 9 and 11 take the default branch and keep
				// their compositions unchanged.
				switch (i)
				{
					case 0:
						_assetMap_ABBGOTD.aeComps_Symbol[i].ReplaceLayerWithPhantomSprite(6, PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_SYM_Wild, point_ScreenCenter), true);
						_assetMap_ABBGOTD.aeComps_Symbol[i].SetAttachedLayersToAnimateSimultaneously(true);
						break;
					case 1:
						_assetMap_ABBGOTD.aeComps_Symbol[i].ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_SYM_A, point_ScreenCenter), true);
						_assetMap_ABBGOTD.aeComps_Symbol[i].SetAttachedLayersToAnimateSimultaneously(true);
						break;
					case 2:
						_assetMap_ABBGOTD.aeComps_Symbol[i].ReplaceLayerWithPhantomSprite(6, PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_SYM_B, point_ScreenCenter), true);
						_assetMap_ABBGOTD.aeComps_Symbol[i].SetAttachedLayersToAnimateSimultaneously(true);
						break;
					case 3:
						_assetMap_ABBGOTD.aeComps_Symbol[i].ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_SYM_C, point_ScreenCenter), true);
						_assetMap_ABBGOTD.aeComps_Symbol[i].SetAttachedLayersToAnimateSimultaneously(true);
						break;
					case 4:
						_assetMap_ABBGOTD.aeComps_Symbol[i].ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_SYM_D, point_ScreenCenter), true);
						_assetMap_ABBGOTD.aeComps_Symbol[i].SetAttachedLayersToAnimateSimultaneously(true);
						break;
					case 5:
						_assetMap_ABBGOTD.aeComps_Symbol[i].ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_SYM_E, point_ScreenCenter), true);
						_assetMap_ABBGOTD.aeComps_Symbol[i].SetAttachedLayersToAnimateSimultaneously(true);
						break;
					case 6:
						_assetMap_ABBGOTD.aeComps_Symbol[i].ReplaceLayerWithPhantomSprite(15, PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_SYM_F, point_ScreenCenter), true);
						_assetMap_ABBGOTD.aeComps_Symbol[i].SetAttachedLayersToAnimateSimultaneously(true);
						break;
					case 8:
						_assetMap_ABBGOTD.aeComps_Symbol[i].ReplaceLayerWithPhantomSprite(17, PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_SYM_Scatter_Trigger, point_ScreenCenter), true);
						_assetMap_ABBGOTD.aeComps_Symbol[i].SetAttachedLayersToAnimateSimultaneously(true);
						break;
					case 10:
						_assetMap_ABBGOTD.aeComps_Symbol[i].ReplaceLayerWithPhantomSprite(21, PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_Sym_Double_Trigger, point_ScreenCenter), true);
						_assetMap_ABBGOTD.aeComps_Symbol[i].SetAttachedLayersToAnimateSimultaneously(true);
						break;
					default:
						break;
				}
					
				sym.SetAECompAsSymbolAnimation(_assetMap_ABBGOTD.aeComps_Symbol[i]);
				
				// Pays are read from the math model by the same index, so the symbol order must
				// match the order of the model's pay tables.
				sym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));

				// Both arrays hold the same object, so a setter called through symbols_Free also
				// changes symbols_Main, and the other way round.
				symbols_Main[i] = sym;
				symbols_Free[i] = sym;
			}

			// One pay table is shared by every mixed combination of symbols 3, 4 and 5.
			int[] mixedBarPaytable = (mathModel as ActionBankBlackGoldOnTheDoubleMathModel).GetMixedBarPayArray();

			// Symbol 0 gets wild behaviour (true, true), 10 and 11 get (true, false), and 8 and 9
			// get (false, false). Symbol 8 is also flagged as the bonus symbol, which matches
			// GetFreeGamesBonusSymbolId.
			symbols_Main[0].SetWildBehavior(true, true);
			symbols_Main[8].SetIsBonusSymbol(true);       // for freegames
			symbols_Main[8].SetWildBehavior(false, false);
			symbols_Main[9].SetWildBehavior(false, false);
			symbols_Main[9].SetRenderBehavior(true, true);
			symbols_Main[10].SetWildBehavior(true, false);
			symbols_Main[11].SetWildBehavior(true, false);

			// Symbols 3, 4 and 5 each register the other two, so any mix of the three can pay from
			// mixedBarPaytable.
			symbols_Main[5].AddAnyPaySymbol(4);
			symbols_Main[5].AddAnyPaySymbol(3);
			symbols_Main[5].SetAnySymbolPay(mixedBarPaytable);

			symbols_Main[4].AddAnyPaySymbol(5);
			symbols_Main[4].AddAnyPaySymbol(3);
			symbols_Main[4].SetAnySymbolPay(mixedBarPaytable);

			symbols_Main[3].AddAnyPaySymbol(5);
			symbols_Main[3].AddAnyPaySymbol(4);
			symbols_Main[3].SetAnySymbolPay(mixedBarPaytable);

			// Because the arrays share their objects, these calls act on the same symbol instances
			// that were configured above.
			symbols_Free[0].SetWildBehavior(true, true);
			symbols_Main[10].SetWildBehavior(true, false);
			symbols_Free[5].AddAnyPaySymbol(4);
			symbols_Free[5].AddAnyPaySymbol(3);
			symbols_Free[5].SetAnySymbolPay(mixedBarPaytable);

			symbols_Free[4].AddAnyPaySymbol(5);
			symbols_Free[4].AddAnyPaySymbol(3);
			symbols_Free[4].SetAnySymbolPay(mixedBarPaytable);

			symbols_Free[3].AddAnyPaySymbol(5);
			symbols_Free[3].AddAnyPaySymbol(4);
			symbols_Free[3].SetAnySymbolPay(mixedBarPaytable);

			// Keeps symbol 11's pay table, the hot zone wild id returned by
			// GetHotZoneWildSymbolId.
			_iHotZoneWildPay = mathModel.GetHydraSymbolPays(11);
		}

		#endregion // InitSymbols

		#region InitReelSets

		protected override void InitReelSets()
		{
			// Reel set 0 is the base game and set 1 the free games, each with its own probability
			// table from the math model. Set 2's table is fetched on its own by
			// GetActionBankFeatureReelProbsFromMathModel.
			InitReelSet(0, m_iBetPerLine, symbols_Main, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (mathModel as ActionBankBlackGoldOnTheDoubleMathModel).GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, symbols_Free, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (mathModel as ActionBankBlackGoldOnTheDoubleMathModel).GetReelProbsForSet(1));
            
			// Only the base set starts active; UpdateFSTransIn and UpdateFSTransOut switch sets 0
			// and 1.
			ToggleReelSet(0, true);
		}

		#endregion // InitReelSets

		#region InitPhantomSprites

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			// The base plate pieces are created with 1f, while the free-spins reels, the
			// ActionBank coin frame and the celebrations use 0f and are faded in later by
			// SetFadeLevel or QueueFade.
			_sprite_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_PLT_Bkg, this.point_ScreenCenter,1f);
			_sprite_Frame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_PLT_Frm, this.point_ScreenCenter,1f);
			// Two separate clones of the same coin composition give the base frame and the
			// ActionBank free-spins frame their own animation state.
			_sprite_FrameCoins = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_PLT_Frm_Coins.Clone(), this.point_ScreenCenter,1f);
			_sprite_ABFSFrameCoins = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_PLT_Frm_Coins.Clone(), this.point_ScreenCenter,0f);
			_sprite_BG_Reels = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_PLT_Frm_BGReels, this.point_ScreenCenter,1f);
			_sprite_FS_Reels = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_PLT_Frm_FSReels, this.point_ScreenCenter,0f);

			_sprite_Winstack = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_PLT_Winstack, this.point_ScreenCenter,1f);
			_sprite_Winstack_Banners = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_PLT_Winstack_Banners, this.point_ScreenCenter,1f);
			
			_sprite_FiveOfAKind = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_CEL_5OAK, this.point_ScreenCenter, 0f);
			PhantomSprite particleSprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_CEL_5OAK_Coins, this.point_ScreenCenter);
			PhantomSprite particleSpriteFlare = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_CEL_5OAK_Flare, this.point_ScreenCenter);
			
			// Layers 1 and 7 become the flare and coin particles, then the attached layers are set
			// to animate together with the composition. The big-win and bonus-doubled sprites
			// below follow the same pattern with other layer numbers.
			_sprite_FiveOfAKind.GetAEComp()
				.ReplaceLayerWithPhantomSprite(1, particleSpriteFlare, false);
			_sprite_FiveOfAKind.GetAEComp()
				.ReplaceLayerWithPhantomSprite(7, particleSprite, false);
			_sprite_FiveOfAKind.GetAEComp().SetAttachedLayersToAnimateSimultaneously();
			
			_sprite_BigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_CEL_BigWin, this.point_ScreenCenter, 0f);
			PhantomSprite particleSpriteBigWin = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_CEL_BigWin_Coins, this.point_ScreenCenter);
			PhantomSprite particleSpriteFlareBigWin = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_CEL_BigWin_Flare, this.point_ScreenCenter);
			
			_sprite_BigWin.GetAEComp()
				.ReplaceLayerWithPhantomSprite(1, particleSpriteFlareBigWin, false);
			_sprite_BigWin.GetAEComp()
				.ReplaceLayerWithPhantomSprite(10, particleSpriteBigWin, false);
			_sprite_BigWin.GetAEComp().SetAttachedLayersToAnimateSimultaneously();
			
			_sprite_BonusDoubled = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_CEL_Bonus_Doubled, this.point_ScreenCenter, 0f);
			PhantomSprite particleSpriteBonusDoubled = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_CEL_Bonus_Doubled, this.point_ScreenCenter);
			
			_sprite_BonusDoubled.GetAEComp()
				.ReplaceLayerWithPhantomSprite(5, particleSpriteBonusDoubled, false);
			_sprite_BonusDoubled.GetAEComp().SetAttachedLayersToAnimateSimultaneously();

			_sprite_PressToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_CEL_PressToStart, this.point_ScreenCenter, 0f);
			// The local particleSpriteFlare is reused, but each assignment builds a new sprite
			// from a separate clone of particle_FlarePurple. Press-to-start and the free-games
			// screen therefore each get their own flare.
			particleSpriteFlare = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_FlarePurple.Clone(), this.point_ScreenCenter);
			
			_sprite_PressToStart.GetAEComp()
				.ReplaceLayerWithPhantomSprite(1, particleSpriteFlare, false);
			_sprite_PressToStart.GetAEComp().SetAttachedLayersToAnimateSimultaneously();
			
			_sprite_FreeGamesTallyScreen = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_CEL_FS_Final_Tally_Intro, this.point_ScreenCenter, 0f);

			PhantomRect tallyFontRect = _assetMap_ABBGOTD.Coords.GetRect((int)ActionBankBlackGoldOnTheDoubleAssetMap.Rects.WINTALLY_GAME_TALLY);
			// The font sprite starts with an empty string, centred in WINTALLY_GAME_TALLY and
			// limited to its width. The accumulator created next writes the counting total into
			// it.
			_sprite_FreeGamesTallyFont = PhantomSpriteFactory.CreateFontSprite(assetMap_ActionBank.font_ABTally, tallyFontRect.Center(), 0.0f, string.Empty, tallyFontRect.w);
			_creditAccumlator_FreeGames = new CreditAccumulator(_sprite_FreeGamesTallyFont);
			_creditAccumlator_FreeGames.bAbbreviateMoneyString = true;

			_sprite_FreeGamesScreen = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_CEL_FS_GameTally, this.point_ScreenCenter,0f);
			particleSpriteFlare = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_FlarePurple.Clone(), this.point_ScreenCenter);
			_sprite_FreeGamesScreen.GetAEComp()
				.ReplaceLayerWithPhantomSprite(1, particleSpriteFlare, false);

			_sprite_FreeGamesScreenParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_CEL_FS_GameTally, this.point_ScreenCenter,0f);
			
			_sprite_PressToStartBoom = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ABBGOTD.particle_CEL_PressToStart_Boom, this.point_ScreenCenter,0f);

			// Each of the three sprites gets its own clone, so hits on different reels can play at
			// the same time.
			_sprites_FreeGameHitParticle = new PhantomSprite[3];
			for(int i = 0; i < 3; i++)
			{
				_sprites_FreeGameHitParticle[i] = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_ABBGOTD.particle_SYM_Scatter_Hit.Clone(), 
					this.point_ScreenCenter);
			}
			
			_sprite_FSReelAnticipation = PhantomSpriteFactory.CreateParticleSprite(
				_assetMap_ABBGOTD.particle_Reel_Anti,
				this.point_ScreenCenter, 0f);
		}
		#endregion // InitPhantomSprites

		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart("ActionBankBlackGoldOnTheDouble");
		}

	// Rendering and drawrects

		public override PhantomRect GetPaychartDrawRect()
		{
			// Paycharts draw inside the PAYCHART_CENTER_WINDOW rect from the asset map's
			// coordinates.
			return _assetMap_ABBGOTD.Coords.GetRect((int)ActionBankBlackGoldOnTheDoubleAssetMap.Rects.PAYCHART_CENTER_WINDOW);
		}


		// Game Specific Init Calls

		public override void InitAllOtherAssets()
		{
			base.InitAllOtherAssets();

			// This is how long the end of a spin waits for a scatter hit: the full intro animation
			// plus the reel debounce. ShowFreeGameBonusSymbolHitAnimation adds the same debounce
			// before it starts the intro.
			fFreeGameSymbolHitDelayEndOfSpinDuration = _assetMap_ABBGOTD.aeComp_SYM_Scatter_Hit_Intro.GetAnimationDuration(-1,-1,-1f)+fReelDebounceDuration;
		}

		protected override void HandleWinningSpin(long lWinAmount)
		{
			// During ordinary free spins (not ActionBank free spins), the counter sample is chosen
			// before the base class handles the win. It is the doubled sync when an on-the-double
			// symbol landed, otherwise the normal sync; both have been looping since the last step
			// of UpdateFSTransIn.
			if(IsDoingFreeSpins && !IsDoingABFreeSpins())
			{
				if(bOnTheDoubleSymbolOnReel)
				{
					pSlotCelebrationManager.SetFreeSpinsCounter(_assetMap_ABBGOTD.sample_ABTB7_FG_Credit_Sync_Double);
				}
				else
				{
					pSlotCelebrationManager.SetFreeSpinsCounter(_assetMap_ABBGOTD.sample_aFGCreditSync);
				}
			}
			
			base.HandleWinningSpin(lWinAmount);
		}

		// Game Specific Functionality

		public override void OnBounceFinished(int iReelSetId, int iReelId)
		{
			// Only reel 2 matters to ToggleOnTheDoubleSymbol. Once that reel settles, its
			// on-the-double symbols fade out, and ResetSpinBasedVariables fades them back in
			// before the next spin.
			if(iReelId == 2)
			{
				ToggleOnTheDoubleSymbol(0f, iReelSetId);
			}
		}
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			ToggleOnTheDoubleSymbol(1f, this.GetAppropriateReelSetId());
		}

		private void ToggleOnTheDoubleSymbol(float fadeLevel, int iReelSetId)
		{
			// Only rows 0 and 4 of reel 2 are checked, and a symbol there is faded only if its
			// index is GetOnTheDoubleSymbolId's 10; other symbols keep their fade.
			HydraReelSet reelSet = this.GetReelSet(iReelSetId);
			HydraSymbol symbol = reelSet.GetReel(2).GetReelSymbol(0);

			if(symbol.GetIndex() == GetOnTheDoubleSymbolId())
			{
				symbol.pSprite_Controller.SetFadeLevel(fadeLevel);
			}
			symbol = reelSet.GetReel(2).GetReelSymbol(4);

			if(symbol.GetIndex() == GetOnTheDoubleSymbolId())
			{
				symbol.pSprite_Controller.SetFadeLevel(fadeLevel);
			}
		}

		public override void HandleShowPaycharts(SlotEvent e)
		{
			base.HandleShowPaycharts(e);

			// The banners are hidden while paycharts show and restored in
			// HandleReturnToGamePaychart.
			_sprite_Winstack_Banners.SetFadeLevel(0f);
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);

			_sprite_Winstack_Banners.SetFadeLevel(1f);
		}
		
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
          
            // Steps the free-games tally every frame at penny denomination with the current bet
            // per line.
            _creditAccumlator_FreeGames.Update(SlotMachineDenominations.PENNY, false, this.m_iBetPerLine);
		}

		public override void UpdateReelPlateLayer()
		{
			// The update order mirrors the draw order in RenderReelPlateLayer, background first
			// and frame coins last, so a new plate sprite has to be added to both. These sprites
			// are drawn before the base reel-plate content, which therefore appears on top of
			// them.
			_sprite_Background.Update();
			_sprite_Winstack.Update();
			_sprite_Winstack_Banners.Update();
			_sprite_Frame.Update();
			_sprite_BG_Reels.Update();
			_sprite_FS_Reels.Update();
			_sprite_FrameCoins.Update();

			base.UpdateReelPlateLayer();
		}

		public override void RenderReelPlateLayer()
		{
			_sprite_Background.Draw();
			_sprite_Winstack.Draw();
			_sprite_Winstack_Banners.Draw();
			_sprite_Frame.Draw();
			_sprite_BG_Reels.Draw();
			_sprite_FS_Reels.Draw();
			_sprite_FrameCoins.Draw();

			base.RenderReelPlateLayer();
		}

		public override void UpdateSymbolOverlayLayer()
		{
			// The base layer draws first, so the anticipation and celebration sprites appear above
			// the symbols; RenderSymbolOverlayLayer keeps the same order.
			base.UpdateSymbolOverlayLayer();
			
			_sprite_FSReelAnticipation.Update();
			_sprite_BonusDoubled.Update();
			_sprite_FiveOfAKind.Update();
			_sprite_BigWin.Update();
		}

		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();

			_sprite_FSReelAnticipation.Draw();
			_sprite_BonusDoubled.Draw();
			_sprite_FiveOfAKind.Draw();
			_sprite_BigWin.Draw();
		}

		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();

			_sprite_ABFSFrameCoins.Update();
			_sprite_FreeGamesScreen.Update();
			_sprite_FreeGamesScreenParticle.Update();
			_sprite_PressToStart.Update();
			_sprite_PressToStartBoom.Update();
			_sprite_FreeGamesTallyScreen.Update();
			_sprite_FreeGamesTallyFont.Update();
			
			sprite_Transition.Update();
		}

		public override void RenderGameOverlay()
		{
			// These sprites draw after the base overlay, and sprite_Transition draws last, so it
			// covers everything else during the free-spins transitions.
			base.RenderGameOverlay();

			_sprite_ABFSFrameCoins.Draw();
			_sprite_FreeGamesScreen.Draw();
			_sprite_FreeGamesScreenParticle.Draw();
			_sprite_PressToStart.Draw();
			_sprite_PressToStartBoom.Draw();
			_sprite_FreeGamesTallyScreen.Draw();
			_sprite_FreeGamesTallyFont.Draw();
			
			sprite_Transition.Draw();
		}

		protected override PhantomRect GetRectForReel(int iReelSetId, int iReelID)
		{
			// Returns an empty PhantomRect for any reel set other than 0 or 1 and for any reel id
			// outside 0 to 4.
			PhantomRect rectToReturn = new PhantomRect();

			if(iReelSetId == 0)
			{
				switch(iReelID)
				{
					case 0:
						rectToReturn = _assetMap_ABBGOTD.Coords.GetRect((int)ActionBankBlackGoldOnTheDoubleAssetMap.Rects.MAIN_REEL_AREA_0);
						break;
					case 1:
						rectToReturn = _assetMap_ABBGOTD.Coords.GetRect((int)ActionBankBlackGoldOnTheDoubleAssetMap.Rects.MAIN_REEL_AREA_1);
						break;
					case 2:
						rectToReturn = _assetMap_ABBGOTD.Coords.GetRect((int)ActionBankBlackGoldOnTheDoubleAssetMap.Rects.MAIN_REEL_AREA_2);
						break;
					case 3:
						rectToReturn = _assetMap_ABBGOTD.Coords.GetRect((int)ActionBankBlackGoldOnTheDoubleAssetMap.Rects.MAIN_REEL_AREA_3);
						break;
					case 4:
						rectToReturn = _assetMap_ABBGOTD.Coords.GetRect((int)ActionBankBlackGoldOnTheDoubleAssetMap.Rects.MAIN_REEL_AREA_4);
						break;
					default:
						break;
				}
			}
			else if(iReelSetId == 1)
			{
				switch(iReelID)
				{
					case 0:
						rectToReturn = _assetMap_ABBGOTD.Coords.GetRect((int)ActionBankBlackGoldOnTheDoubleAssetMap.Rects.FREE_GAMES_REEL_AREA_0);
						break;
					case 1:
						rectToReturn = _assetMap_ABBGOTD.Coords.GetRect((int)ActionBankBlackGoldOnTheDoubleAssetMap.Rects.FREE_GAMES_REEL_AREA_1);
						break;
					case 2:
						rectToReturn = _assetMap_ABBGOTD.Coords.GetRect((int)ActionBankBlackGoldOnTheDoubleAssetMap.Rects.FREE_GAMES_REEL_AREA_2);
						break;
					case 3:
						rectToReturn = _assetMap_ABBGOTD.Coords.GetRect((int)ActionBankBlackGoldOnTheDoubleAssetMap.Rects.FREE_GAMES_REEL_AREA_3);
						break;
					case 4:
						rectToReturn = _assetMap_ABBGOTD.Coords.GetRect((int)ActionBankBlackGoldOnTheDoubleAssetMap.Rects.FREE_GAMES_REEL_AREA_4);
						break;
					default:
						break;
				}
			}

			return rectToReturn;
		}

		protected override void InitFSInfoText(HydraInfotext infoText_Left, HydraInfotext infoText_Right)
		{
			base.InitFSInfoText(infoText_Left, infoText_Right);

			// Each left and right free-spins banner composition becomes its own sprite, centred on
			// ActionBank coordinate rect 0 or 1, and shares that side's transition delegates.
			for (int i = 0; i < _assetMap_ABBGOTD.aeComps_InfoBannerFSLeft.Length; ++i)
			{
				PhantomSprite spriteLayer = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComps_InfoBannerFSLeft[i], rects_ActionBankCoord[0].Center());

				infoText_Left.AddInfotextSpriteAndTransitionDelegates(spriteLayer, this.InfoTextLeftTransIn, this.InfoTextLeftTransOut);
			}

			for (int i = 0; i < _assetMap_ABBGOTD.aeComps_InfoBannerFSRight.Length; ++i)
			{
				PhantomSprite spriteLayer = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComps_InfoBannerFSRight[i], rects_ActionBankCoord[1].Center());

				infoText_Right.AddInfotextSpriteAndTransitionDelegates(spriteLayer, this.InfoTextRightTransIn, this.InfoTextRightTransOut);
			}
		}
		

	// symbol ids

		protected override int GetTotalSymbolCount()
		{
			// Ids 0 to 11 are built in InitSymbolLists, while the mini-game ids 12 and 13 are not.
			return 14;
		}

		protected override int GetFreeGamesBonusSymbolId()
		{
			return 8;
		}

		protected override int GetActionBankBonusSymbolId()
		{
			return 9;
		}

		protected override int GetOnTheDoubleSymbolId()
		{
			return 10;
		}

		protected override int GetHotZoneWildSymbolId()
		{
			return 11;
		}

		protected override int GetMiniGameActionBankSymbolId()
		{
			return 12;
		}
		
		protected override int GetMiniGameBlankSymbolId()
		{
			return 13;
		}
		
		protected override void InitializeOnTheDoubleSymbolHitSprite()
		{
			// The particle replaces layer 13 of the double-hit composition.
			// ShowOnTheDoubleSymbolHitAnimation moves and replays this one sprite for every hit.
			PhantomSprite particleSprite = PhantomSpriteFactory.CreateParticleSprite(
				_assetMap_ABBGOTD.particle_Sym_Double_Hit.Clone(), this.point_ScreenCenter);
			sprite_OnTheDoubleSymbolHit = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_SYM_Double_Hit, this.point_ScreenCenter, 0f);
			sprite_OnTheDoubleSymbolHit.GetAEComp().ReplaceLayerWithPhantomSprite(13, particleSprite, false);
			sprite_OnTheDoubleSymbolHit.GetAEComp().SetAttachedLayersToAnimateSimultaneously();
		}

		protected override PhantomSample GetActionBankSymbolHitSample()
		{
			return _assetMap_ABBGOTD.sample_ABTB7_BG_ActionBankAnt;
		}

		protected override void InitFSTransIn()
		{
			float curTime = PhantomUtil.PhantomGetTimeMS();
			// Resets the step machine and waits 2500 ms before UpdateFSTransIn runs step 0.
			_iBonusSubstate = 0;
			sprite_GameTimer.QueueDummyAction(curTime, 2500);
		}

		#region Bonus
		protected override void UpdateFSTransIn()
		{
			// Each frame, once sprite_GameTimer has no pending actions, the current step runs and
			// queues the delay before the next. Step 0 shows the free-games screen (2700 ms), step
			// 1 starts the transition (1000 ms), step 2 swaps to reel set 1 and shows
			// press-to-start (2200 ms), and step 3 starts the wait loop (10 ms). Adding the first
			// wait gives 2500 + 2700 + 1000 + 2200 + 10 = 8410 ms before step 4 waits for input.
			if (sprite_GameTimer.ActionsComplete())
			{
				float curTime = PhantomUtil.PhantomGetTimeMS();

				switch(_iBonusSubstate)
				{
					case 0:
						_assetMap_ABBGOTD.sample_ABTB7_FG_TransToWait.Play();
						_sprite_FreeGamesScreen.QueueFade(curTime, 0f, 1f, 0f);
						_sprite_FreeGamesScreen.QueueStartAnimation(curTime);
						_sprite_FreeGamesScreenParticle.QueueFade(curTime, 0f, 1f, 0f);
						_sprite_FreeGamesScreenParticle.QueueStartAnimation(curTime);
						_iBonusSubstate = 1;
						sprite_GameTimer.QueueDummyAction(curTime, 2700);
						break;
					case 1:
						sprite_Transition.QueueFade(curTime, 0f, 1f, 0f);
						sprite_Transition.QueueStartAnimation(curTime);
						_iBonusSubstate = 2;
						sprite_GameTimer.QueueDummyAction(curTime, 1000);
						break;
					case 2:
						// clear hit particles
						this.sprites_FreeGameHitOverlay.Clear();
						_sprite_FreeGamesScreen.QueueFade(curTime, 1f, 0f, 0f);
						_sprite_FreeGamesScreen.QueueStopAnimation(curTime);
						_sprite_FreeGamesScreenParticle.QueueStopAnimation(curTime);
						// The particle starts fading 1000 ms after the screen does.
						_sprite_FreeGamesScreenParticle.QueueFade(curTime + 1000f, 1f, 0f, 0f);
						_sprite_PressToStart.QueueFade(curTime, 0f, 1f, 0f);
						_sprite_PressToStart.QueueStartAnimation(curTime);
						// Reel set 1 is randomized before it is enabled. The reel plates and the
						// base and free-spins info texts are then swapped to match.
						ToggleReelSet(0, false);

						GetReelSet(1).RandomizeReels();

						ToggleReelSet(1, true);
						_sprite_BG_Reels.SetFadeLevel(0f);
						_sprite_FS_Reels.SetFadeLevel(1f);
						infoText_BaseLeft.SetEnabled(false);
						infoText_BaseRight.SetEnabled(false);
						infoText_FSLeft.SetEnabled(true);
						infoText_FSRight.SetEnabled(true);
						_iBonusSubstate = 3;
						sprite_GameTimer.QueueDummyAction(curTime, 2200);
						break;
					case 3:
						sprite_GameTimer.QueuePlaySound(curTime, _assetMap_ABBGOTD.sample_ABTB7_FG_WaitLoop, true);
						_iBonusSubstate = 4;
						sprite_GameTimer.QueueDummyAction(curTime, 10);
						break;
					case 4:
						// Step 4 queues no delay, so it is checked again every frame until a mouse
						// button is released or insta spins are on. It then fades out the
						// transition and press-to-start, plays the boom for its estimated
						// duration, and sets the first free spin's reel time to 1000 ms.
						if(PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
						{
							sprite_Transition.QueueStopAnimation(curTime);
							sprite_Transition.QueueFade(curTime, 1f, 0f, 0f);
							_sprite_PressToStart.QueueStopAnimation(curTime);
							_sprite_PressToStart.QueueFade(curTime, 1f, 0f, 100f);
							
							float boomDuration = _sprite_PressToStartBoom.GetPhantomParticleSystem().GetEstimatedDuration();
							
							_sprite_PressToStartBoom.QueueFade(curTime, 0f, 1f, 1f);
							_sprite_PressToStartBoom.QueueStartAnimation(curTime);
							_sprite_PressToStartBoom.QueueFade(curTime + boomDuration, 1f, 0f, 0f);
							_sprite_PressToStartBoom.QueueStopAnimation(curTime + boomDuration);
							
							SetFirstReelSpinDuration(1000);
							_iBonusSubstate = 5;
						}
						break;
					case 5:
						// Fades the wait loop over 500 ms, then starts both credit-sync loops;
						// HandleWinningSpin picks which one acts as the counter.
						sprite_GameTimer.QueueFadeOutSound(curTime, 500, _assetMap_ABBGOTD.sample_ABTB7_FG_WaitLoop);

						// kick in music
						pSlotCelebrationManager.StartFreeSpinMusic();
						// put up counter
						_assetMap_ABBGOTD.sample_aFGCreditSync.Loop();
						_assetMap_ABBGOTD.sample_ABTB7_FG_Credit_Sync_Double.Loop();

						// Hands control back to the payout flow; this step sets no further
						// substate.
						this.CheckPayoutStatus();
				
						break;
				}
			}
		}

		protected override void InitFSTransOut()
		{
			float curTime = PhantomUtil.PhantomGetTimeMS();

			// Both credit-sync loops are stopped if they are playing, and the music fades over 500
			// ms, before the tally screen starts. UpdateFSTransOut's step 0 runs 475 ms later.
			if(_assetMap_ABBGOTD.sample_ABTB7_FG_Credit_Sync_Double.IsPlaying())
			{
				_assetMap_ABBGOTD.sample_ABTB7_FG_Credit_Sync_Double.Stop();
			}

			if(_assetMap_ABBGOTD.sample_aFGCreditSync.IsPlaying())
			{
				_assetMap_ABBGOTD.sample_aFGCreditSync.Stop();
			}

			pSlotCelebrationManager.StopFreeSpinMusic(500f);
			_assetMap_ABBGOTD.sample_ABTB7_FG_TransOut.Play();
			_sprite_FreeGamesTallyScreen.QueueFade(curTime, 0f, 1f, 0f);
			_sprite_FreeGamesTallyScreen.QueueStartAnimation(curTime);

			_iBonusSubstate = 0;

			sprite_GameTimer.QueueDummyAction(curTime, 475);
		}

		protected override void UpdateFSTransOut()
		{
			if (sprite_GameTimer.ActionsComplete())
			{
				float curTime = PhantomUtil.PhantomGetTimeMS();
				switch(_iBonusSubstate)
				{
					case 0:
						// The tally shows the free-spin win plus iFreeSpinWinOffset. For example,
						// 12000 plus 0 counts up over 5275 ms, the same time the timer waits
						// before step 1.
						long totalWin = m_i64FreeSpinWinAmount+iFreeSpinWinOffset;
						float tallyDuration = 5275f;
						
						_sprite_FreeGamesTallyFont.QueueFade(curTime, 0f, 1f, 1f);
						_creditAccumlator_FreeGames.Add(totalWin, tallyDuration, curTime);
						_iBonusSubstate = 1;
						sprite_GameTimer.QueueDummyAction(curTime, tallyDuration);
						break;
					case 1:
						float timeToFadeMS = 1400.0f;
						// The transition starts 1400 ms from now and the timer waits 2400 ms, so
						// it has been running for 1000 ms when step 2 swaps back.
						sprite_Transition.QueueFade(curTime+timeToFadeMS, 0f, 1f, 1f);
						sprite_Transition.QueueStartAnimation(curTime+timeToFadeMS);
						_iBonusSubstate = 2;
						sprite_GameTimer.QueueDummyAction(curTime, timeToFadeMS+1000);
						break;
					case 2:
						_sprite_FreeGamesTallyScreen.QueueFade(curTime, 1f, 0f, 0f);
						_sprite_FreeGamesTallyFont.QueueFade(curTime, 1f, 0f, 0f);
						
						// Clears the accumulator before any later free-games tally.
						_creditAccumlator_FreeGames.Reset();
						
						// Reverses step 2 of UpdateFSTransIn, returning the reel sets, plates and
						// info texts to their base-game state.
						ToggleReelSet(1, false);
						ToggleReelSet(0, true);

						_sprite_BG_Reels.SetFadeLevel(1f);
						_sprite_FS_Reels.SetFadeLevel(0f);
						infoText_BaseLeft.SetEnabled(true);
						infoText_BaseRight.SetEnabled(true);
						infoText_FSLeft.SetEnabled(false);
						infoText_FSRight.SetEnabled(false);

						_iBonusSubstate = 3;
						sprite_GameTimer.QueueDummyAction(curTime, 1350);
						
						break;
					case 3:
						// Clears the flag that HandleWinningSpin reads to choose the free-spins
						// counter sound, then hands control back.
						bOnTheDoubleSymbolOnReel = false;
						this.CheckPayoutStatus();
						break;
				}
			}
		}

		protected override void InitFiveOfAKindBonus()
		{
			float curTime = PhantomUtil.PhantomGetTimeMS();
			// Shows the five-of-a-kind celebration and waits its full animation length;
			// UpdateFiveOfAKindBonus stops the animation once the timer is done.
			_sprite_FiveOfAKind.QueueFade(curTime, 0, 1, 0);
			_sprite_FiveOfAKind.QueueStartAnimation(curTime);

			_assetMap_ABBGOTD.sample_ABTB7_BG_5aK.Play();
			
			float fiveOfAKindTime = _sprite_FiveOfAKind.GetAEComp().GetAnimationDuration();
			
			sprite_GameTimer.QueueDummyAction(curTime, fiveOfAKindTime);
		}
		
		protected override void UpdateFiveOfAKindBonus()
		{
			if(sprite_GameTimer.ActionsComplete())
			{
				float curTime = PhantomUtil.PhantomGetTimeMS();
				
				_sprite_FiveOfAKind.QueueStopAnimation(curTime);
				
				CheckPayoutStatus();
			}
		}

		protected override void InitBigWinBonus()
		{
			float curTime = PhantomUtil.PhantomGetTimeMS();
			// Works like the five-of-a-kind celebration: full animation length, then
			// UpdateBigWinBonus stops it and hands control back.
			_sprite_BigWin.QueueFade(curTime, 0, 1, 0);
			_sprite_BigWin.QueueStartAnimation(curTime);

			_assetMap_ABBGOTD.sample_ABTB7_BG_BigWin.Play();
			float bigWinAnimTime = _sprite_BigWin.GetAEComp().GetAnimationDuration();
			sprite_GameTimer.QueueDummyAction(curTime, bigWinAnimTime);
		}

		protected override void UpdateBigWinBonus()
		{
			if(sprite_GameTimer.ActionsComplete())
			{
				float curTime = PhantomUtil.PhantomGetTimeMS();
				
				_sprite_BigWin.QueueStopAnimation(curTime);
				
				CheckPayoutStatus();
			}
		}

		protected override float ShowFreeGameBonusSymbolHitAnimation(int iReelSetId, int iReelId, int iRowId)
		{
			// hitIdx maps reels 1, 2 and 3 to 0, 1 and 2. It indexes _sprites_FreeGameHitParticle,
			// samples_ABTB7_BG_Ant and arrayOfHitDurations, which all hold three entries, so a
			// scatter hit is expected only on those reels.
			int hitIdx = iReelId - 1;
			
			HydraReelSet reelSet = this.GetReelSet(iReelSetId);
			PhantomPoint symbolCenter = reelSet.GetSymbolMidPosition(iReelId, iRowId);
			
			// The intro and the looping hit are separate clones placed at the symbol centre, and
			// layer 15 of the hit composition gets this reel's particle.
			PhantomSprite spriteHitIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_SYM_Scatter_Hit_Intro.Clone(), symbolCenter);
			PhantomSprite spriteHit = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_SYM_Scatter_Hit.Clone(), symbolCenter);
			
			spriteHit.GetAEComp().ReplaceLayerWithPhantomSprite(15, this._sprites_FreeGameHitParticle[hitIdx], false);
			spriteHit.GetAEComp().SetAttachedLayersToAnimateSimultaneously();
			
			float timeNow = PhantomUtil.PhantomGetTimeMS();
			float introDuration = _assetMap_ABBGOTD.aeComp_SYM_Scatter_Hit_Intro.GetAnimationDuration();
			
			// Both animations start after the reel debounce. The intro plays its full length and
			// fades out at the same instant the hit fades in and starts.
			timeNow += this.fReelDebounceDuration;
			
			spriteHitIntro.QueueFade(timeNow, 0f, 1f, 0f);
			spriteHitIntro.QueueStartAnimation(timeNow);
			spriteHitIntro.QueueStopAnimation(timeNow + introDuration);
			spriteHitIntro.QueueFade(timeNow + introDuration, 1f, 0f, 0f);
	
			spriteHit.QueueFade(timeNow + introDuration, 0f, 1f, 0f);
			spriteHit.QueueStartAnimation(timeNow + introDuration);

			// A reel-3 hit is inserted one place before the end of the lists instead of being
			// appended.
			if(iReelId == 3)
			{
				this.sprites_FreeGameHitIntroOverlay.Insert(this.sprites_FreeGameHitOverlay.Count - 1, spriteHitIntro);
				this.sprites_FreeGameHitOverlay.Insert(this.sprites_FreeGameHitOverlay.Count - 1, spriteHit);
			}
			else
			{
				this.sprites_FreeGameHitIntroOverlay.Add(spriteHitIntro);
				this.sprites_FreeGameHitOverlay.Add(spriteHit);
			}
			
			// Gives the returned wait per reel before the debounce is added; a hit on reel 2 has
			// hitIdx 1, so the method returns 2048 + fReelDebounceDuration.
			float[] arrayOfHitDurations = new float[] { 300, 2048, 500 };
			
			_assetMap_ABBGOTD.samples_ABTB7_BG_Ant[hitIdx].Play();
			
			return arrayOfHitDurations[hitIdx] + this.fReelDebounceDuration;
		}

		protected override float HideAllFreeGameBonusSymbolHitAnimations()
		{
			float timeNow = PhantomUtil.PhantomGetTimeMS();
			float hideDuration = 0;
			// on a skill stop the hits go away immediately
			if(this.m_bDoingSkillStop)
			{
				// This branch returns 0. Only reel 2's sound, samples_ABTB7_BG_Ant[1], is faded
				// out, over 300 ms.
				this.sprites_FreeGameHitOverlay.Clear();

				if(_assetMap_ABBGOTD.samples_ABTB7_BG_Ant[1].IsPlaying())
				{
					sprite_GameTimer.QueueFadeOutSound(timeNow, 300, _assetMap_ABBGOTD.samples_ABTB7_BG_Ant[1]);
				}
			}
			else
			{
				// Positions are captured first, so the second loop places exactly one outro per
				// old hit and never walks over the outros it adds to the same list. Old hits fade
				// and stop 10 ms from now, and the return value is the outro's length.
				List<PhantomPoint> currentPositions = new List<PhantomPoint>();
				for(int i = 0; i < sprites_FreeGameHitOverlay.Count; i++)
				{
					currentPositions.Add(sprites_FreeGameHitOverlay[i].GetMidPosition());
					sprites_FreeGameHitOverlay[i].QueueFade(timeNow+10, 1, 0, 0);
					sprites_FreeGameHitOverlay[i].QueueStopAnimation(timeNow+10);
				}
				hideDuration = _assetMap_ABBGOTD.aeComp_SYM_Scatter_Hit_Outro.GetAnimationDuration();
				for(int i = 0; i < currentPositions.Count; i++)
				{
					PhantomSprite outroSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ABBGOTD.aeComp_SYM_Scatter_Hit_Outro.Clone(), currentPositions[i]);
					outroSprite.QueueFade(timeNow, 0, 1, 0);
					outroSprite.QueueStartAnimation(timeNow);
					outroSprite.QueueStopAnimation(timeNow+hideDuration);
					outroSprite.QueueFade(timeNow+hideDuration, 1, 0, 0);
					sprites_FreeGameHitOverlay.Add(outroSprite);
				}
			}
			return hideDuration;
		}

		protected override void ShowFreeSpinsReel3Anticipation()
		{
			float timeNow;
			// The start is half the first-reel spin duration from now, plus 500 ms on the matching
			// spin. After UpdateFSTransIn sets 1000 ms, that gives now + 500, or now + 1000 on
			// that spin. The sound, fade-in and particle start together and end after the
			// particle's estimated duration.
			float anticipationDuration = _sprite_FSReelAnticipation.GetPhantomParticleSystem().GetEstimatedDuration();

			if(m_iNumberOfFreeSpins == mathModel.GetNumberOfInitialFreeSpins(3) -1)
			{
				timeNow = PhantomUtil.PhantomGetTimeMS() + fFirstReelSpinDuration/2 + _FREE_SPINS_FIRST_SPIN_DELAY;
			}
			else
			{
				timeNow = PhantomUtil.PhantomGetTimeMS() + fFirstReelSpinDuration/2;
			}

			sprite_GameTimer.QueuePlaySound(timeNow, _assetMap_ABBGOTD.sample_ABTB7_FG_WindUpNoDouble);
			_sprite_FSReelAnticipation.QueueFade(timeNow, 0f, 1f, 1f);
			_sprite_FSReelAnticipation.QueueStartAnimation(timeNow);
			_sprite_FSReelAnticipation.QueueFade(timeNow + anticipationDuration, 1f, 0f, 0f);
			_sprite_FSReelAnticipation.QueueStopAnimation(timeNow + anticipationDuration);
		}

		protected override float ShowOnTheDoubleSymbolHitAnimation(int iReelSetId, int iReelId, int iRowId)
		{
			float hitDuration;
			float timeNow = PhantomUtil.PhantomGetTimeMS();
			
			HydraReelSet reelSet = this.GetReelSet(iReelSetId);
			// The symbol under the hit is faded out while the double-hit particle plays and faded
			// back in after the particle's estimated duration. The returned wait adds the reel
			// debounce that also delays the start.
			HydraSymbol symbol = reelSet.GetHydraSymbolImage(iReelId, iRowId);

			// Free spins and the base game use different hit sounds.
			if(IsDoingFreeSpins)
			{
				_assetMap_ABBGOTD.sample_ABTB7_FG_Double.Play();
			}
			else
			{
				_assetMap_ABBGOTD.sample_ABTB7_BG_Double.Play();
			}

			timeNow += this.fReelDebounceDuration;
			hitDuration = this._assetMap_ABBGOTD.particle_Sym_Double_Hit.GetEstimatedDuration();
			sprite_OnTheDoubleSymbolHit.SetMidPosition(reelSet.GetSymbolMidPosition(iReelId, iRowId));
			sprite_OnTheDoubleSymbolHit.QueueFade(timeNow, 0f, 1f, 0f);
			sprite_OnTheDoubleSymbolHit.QueueStartAnimation(timeNow);
			symbol.pSprite_Controller.QueueFade(timeNow, 1f, 0f, 0f);
			symbol.pSprite_Controller.QueueFade(timeNow + hitDuration, 0f, 1f, 1f);

			return hitDuration + this.fReelDebounceDuration;
		}

		protected override float ShowFreeSpinsDoubleWinAnimation()
		{
			float timeNow = PhantomUtil.PhantomGetTimeMS();
			
			_assetMap_ABBGOTD.sample_ABTB7_BonusWinDoubled.Play();
			float animDuration = _sprite_BonusDoubled.GetAEComp().GetAnimationDuration();
			_sprite_BonusDoubled.QueueFade(timeNow, 0f, 1f, 0f);
			_sprite_BonusDoubled.QueueStartAnimation(timeNow);
			_sprite_BonusDoubled.QueueStopAnimation(timeNow + animDuration);
			_sprite_BonusDoubled.QueueFade(timeNow + animDuration, 1f, 0f, 0f);

			// The caller waits for the animation length plus a further 500 ms.
			return animDuration + 500f;
		}
		#endregion

	// Jackpot/bonus Item Stuff

		protected override void UpdateJackpotInfoValues()
		{
			// Fills the info texts in reverse jackpot order: text i shows jackpot NUM_OF_JACKPOTS
			// - 1 - i, so with four jackpots text 0 would show jackpot 3. Values are multiplied by
			// bet per line and formatted as pennies, with one formatting flag set when the bet per
			// line is at least 100.
			for(int i =  0; i < (int)ActionBankBlackGoldOnTheDoubleMathModel.ABBGOTD_JACKPOTS.NUM_OF_JACKPOTS; ++i )
			{
				int jackpotAmt = (mathModel as ActionBankBlackGoldOnTheDoubleMathModel).GetJackpotValue(
					((int)ActionBankBlackGoldOnTheDoubleMathModel.ABBGOTD_JACKPOTS.NUM_OF_JACKPOTS - 1 - i));
				sprites_JackpotInfoText[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(jackpotAmt * m_iBetPerLine, true, (m_iBetPerLine >= 100L), false, 1, true));
			}
		}

		protected override PhantomPickemPrizeList GetActionBankSelectionPrizeListFromMathModel()
		{
			return (mathModel as ActionBankBlackGoldOnTheDoubleMathModel).GetActionBankSelectionPrizeList();
		}

		protected override int GetActionBankCreditAwardFromMathModel(int iPickIdx)
		{
			return (mathModel as ActionBankBlackGoldOnTheDoubleMathModel).GetActionBankCreditAward();
		}

		protected override void SetCheatActionBankFeatureToMathModel(int iCheatFeatureIdx)
		{
			(mathModel as ActionBankBlackGoldOnTheDoubleMathModel).CheatActionBankFeature = iCheatFeatureIdx;
		}

		protected override void SetCheatJackpotPrizeTypeToMathModel(int iCheatJackpotPrizeType)
		{
			(mathModel as ActionBankBlackGoldOnTheDoubleMathModel).CheatJackpotMatchWinningType = iCheatJackpotPrizeType;
		}

		protected override int[][] GetActionBankFeatureReelProbsFromMathModel()
		{
			// Reel set 2's probabilities drive the ActionBank feature reels.
			return (mathModel as ActionBankBlackGoldOnTheDoubleMathModel).GetReelProbsForSet(2);	
		}

		protected override List<SlotSymbolPosition> GetHotZonePositionsFromMathModel()
		{
			return (mathModel as ActionBankBlackGoldOnTheDoubleMathModel).GetHotZoneWildLocations();
		}

		protected override PhantomPickemPrizeList GetJackpotMatchPrizeListFromMathModel()
		{
			return (mathModel as ActionBankBlackGoldOnTheDoubleMathModel).GetJackpotMatchPrizeList();
		}

		protected override int GetJackpotPrizeValueFromMathModel(int iJackpotId)
		{
			return (mathModel as ActionBankBlackGoldOnTheDoubleMathModel).GetJackpotValue(iJackpotId);
		}

		protected override int GetActionBankLadderPrizeFromMathModel(int iLadderIdx)
		{
			return (mathModel as ActionBankBlackGoldOnTheDoubleMathModel).GetActionBankFreeGamesLadderPrize(iLadderIdx);
		}

		#region These functions are necessary for hotzones/Actionbank

		protected override void HideAllBaseGameAssets()
		{
			base.HideAllBaseGameAssets();

			// The frame keeps its current fade only while the current bonus ID is 50. Every other
			// base plate sprite is hidden, and the ActionBank free-spins coin frame is shown.
			if(GetCurrentBonusID() != 50)
			{
				_sprite_Frame.SetFadeLevel(0f);	
			}
			_sprite_Winstack.SetFadeLevel(0f);
			_sprite_Winstack_Banners.SetFadeLevel(0f);
			_sprite_BG_Reels.SetFadeLevel(0f);
			_sprite_FrameCoins.SetFadeLevel(0f);
			_sprite_ABFSFrameCoins.SetFadeLevel(1f);
		}

		protected override void ShowAllBaseGameAssets()
		{
			base.ShowAllBaseGameAssets();

			// The frame is restored only if the base reels were hidden (fade 0). The check must
			// run before the base reels are set back to 1 two lines below; otherwise the frame's
			// fade is left unchanged.
			if(_sprite_BG_Reels.GetFadeLevel() == 0)
			{
				_sprite_Frame.SetFadeLevel(1f);	
			}
			_sprite_Winstack.SetFadeLevel(1f);
			_sprite_Winstack_Banners.SetFadeLevel(1f);
			_sprite_BG_Reels.SetFadeLevel(1f);
			_sprite_FrameCoins.SetFadeLevel(1f);
			_sprite_ABFSFrameCoins.SetFadeLevel(0f);
		}
		#endregion

		protected override void SetFreeSpinsSamples()
		{
			pSlotCelebrationManager.SetFreeSpinsMusic(_assetMap_ABBGOTD.sample_ABTB7_FG_Loop);
			// The counter is cleared here, and HandleWinningSpin sets it on each winning free
			// spin.
			pSlotCelebrationManager.SetFreeSpinsCounter(null);
			pSlotCelebrationManager.SetFreeSpinStinger(_assetMap_ABBGOTD.sample_aFGCreditStop);
		}
		
		//Required to use collectables in a generic manner
		public override bool CollectablesEnabled() { return true; }
		
		//Any special settings for collectables for this game.
		protected override void SetupCollectablesInfo( CollectablesSlotInfo collectableInfo )
		{
			// Both reel sets register SymbolIds.Bonus; reel set 0 passes -1 and reel set 1 passes
			// 45 as the third value.
			base.SetupCollectablesInfo( collectableInfo );

			//Must include settings of reel set and symbol IDs that can trigger this bonus
			collectableInfo.SetReelSetInfo(0, (int) SymbolIds.Bonus, -1 );
			collectableInfo.SetReelSetInfo(1, (int) SymbolIds.Bonus, 45 );
		}//SetupCollectablesInfo

		#endregion
	}
}
