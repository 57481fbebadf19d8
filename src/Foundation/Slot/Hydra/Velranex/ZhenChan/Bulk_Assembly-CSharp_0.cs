/*
 * Three slot-bonus sequences, each an integer state machine that the caller advances through an
 * update method and polls with IsFinished. Each step first waits for a timer sprite's action queue
 * to drain. It then queues the next animations, fades, sounds and a new timer wait against the
 * current time. When bInstaSpinsEnabled is set, most of that queueing is skipped, so the states
 * advance with little or no waiting. ZhenChanRedEnvelope finds the dragon symbols on the outer
 * reels, plays their envelope animations and then drives an owned ZhenChanRedEnvTally that shows
 * the win amount on a red packet. ZhenChanReveal turns every visible index-18 symbol into the math
 * model's chosen symbol under a per-cell reveal animation, with graphics update and draw kept as
 * separate entry points from the state updates.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ZhenChan
{
	/// <summary>
	/// In IL2CPP builds these attributes switch off array bounds, null and divide-by-zero checks
	/// for this class, so every reel, row and layer index used below must stay in range.
	/// </summary>
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class ZhenChanRedEnvTally
	{
		/// <summary>
		/// The state values for _iState run in order from 0 to 7; UpdateTallyStates switches on the
		/// literal numbers, so these names must stay in step with that switch.
		/// </summary>
		private const int _STATE_INIT = 0;

		private const int _STATE_TALLY_INTRO = 1;

		private const int _STATE_TALLY_COUNTUP = 2;

		private const int _STATE_TALLY_COUNTUP_UPDATE = 3;

		private const int _STATE_TALLY_COUNTUP_DONE = 4;

		private const int _STATE_TALLY_OUT = 5;

		private const int _STATE_TALLY_END = 6;

		private const int _STATE_FINISH = 7;

		private const float _fFLOAT1 = 1f;

		private const float _fFLOAT0 = 0f;

		/// <summary>
		/// _pCENTRE is the placement point for most factory-built sprites here; the intro explosion
		/// and outro particles use default(PhantomPoint) instead.
		/// </summary>
		private PhantomPoint _pCENTRE = new PhantomPoint(0.5f, 0.5f);

		private int _iState = 0;

		/// <summary>
		/// _sprite_DummyTimer is never drawn; its action queue is the tally's clock, and
		/// UpdateTallyStates does nothing while it still holds actions.
		/// </summary>
		private PhantomSprite _sprite_DummyTimer = new PhantomSprite();

		private PhantomSprite _sprite_AEC_RedPacketIntro = new PhantomSprite();

		private PhantomSprite _sprite_AEC_RedPacketWait = new PhantomSprite();

		private PhantomSprite _sprite_AEC_RedPacketOut = new PhantomSprite();

		private PhantomSprite _sprite_RedEnvIntro_Particle = new PhantomSprite();

		private PhantomSprite _sprite_RedEnvIntroExplosion_Particle = new PhantomSprite();

		private PhantomSprite _sprite_RedEnvOutro_Particle = new PhantomSprite();

		private PhantomSprite _sprite_FONT_RedPacket = new PhantomSprite();

		private ZhenChanAssetMap _assetMap_ZC;

		/// <summary>
		/// Each of these arrays holds two particle sprites, one for each intro-composition layer it
		/// fills.
		/// </summary>
		private PhantomSprite[] _sprites_YellowSparks;

		private PhantomSprite[] _sprites_WhiteSparks;

		private PhantomSprite[] _sprites_DragonFireTrails;

		protected bool bInstaSpinsEnabled;

		/// <summary>
		/// Set by InitTallyVariables and formatted into the packet text in state 1.
		/// </summary>
		public long lWinAmountToCountup;

		public long lBetPerLine;

		/// <summary>
		/// All sprites are built here, so assetMap_ZC must already hold the compositions,
		/// particles, font and coordinate rect 13 that SetupGraphicsForBonus reads.
		/// </summary>
		public ZhenChanRedEnvTally(ZhenChanAssetMap assetMap_ZC, bool bInstaSpinsEnabled)
		{
			this.bInstaSpinsEnabled = bInstaSpinsEnabled;
			_assetMap_ZC = assetMap_ZC;
			SetupGraphicsForBonus();
		}

		public void SetupGraphicsForBonus()
		{
			_sprite_AEC_RedPacketIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ZC.aeComp_RedEnvelope_RedPacketIntro, _pCENTRE, 0f);
			AnimatingAEComposition animComp = _sprite_AEC_RedPacketIntro.GetAEComp();
			_sprite_RedEnvIntro_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_RedEnv_Intro.Clone(), _pCENTRE, 1f, true, true);
			_sprite_RedEnvIntroExplosion_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_ButtonExplosion_1.Clone(), default(PhantomPoint), 1f, true, true);
			_sprites_WhiteSparks = new PhantomSprite[2];
			for (int i = 0; i < 2; i = checked(i + 1))
			{
				_sprites_WhiteSparks[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_WhiteSparks.Clone(), _pCENTRE, 1f, false, true);
			}
			// Intro layers are replaced with particle sprites: white sparks on 1 and 3, yellow
			// sparks on 0 and 2, red trails on 4 and 5, the intro particle on 15 and the explosion
			// on 16.
			animComp.ReplaceLayerWithPhantomSprite(1, _sprites_WhiteSparks[0], false);
			animComp.ReplaceLayerWithPhantomSprite(3, _sprites_WhiteSparks[1], false);
			_sprites_YellowSparks = new PhantomSprite[2];
			for (int j = 0; j < 2; j = checked(j + 1))
			{
				_sprites_YellowSparks[j] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_YellowSparks.Clone(), _pCENTRE, 1f, false, true);
			}
			animComp.ReplaceLayerWithPhantomSprite(0, _sprites_YellowSparks[0], false);
			animComp.ReplaceLayerWithPhantomSprite(2, _sprites_YellowSparks[1], false);
			_sprites_DragonFireTrails = new PhantomSprite[2];
			for (int k = 0; k < 2; k = checked(k + 1))
			{
				_sprites_DragonFireTrails[k] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_RedTrail.Clone(), _pCENTRE, 1f, false, true);
			}
			animComp.ReplaceLayerWithPhantomSprite(4, _sprites_DragonFireTrails[0], false);
			animComp.ReplaceLayerWithPhantomSprite(5, _sprites_DragonFireTrails[1], false);
			animComp.ReplaceLayerWithPhantomSprite(15, _sprite_RedEnvIntro_Particle, false);
			animComp.ReplaceLayerWithPhantomSprite(16, _sprite_RedEnvIntroExplosion_Particle, false);
			_sprite_AEC_RedPacketWait = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ZC.aeComp_RedEnvelope_RedPacketWait, _pCENTRE, 0f);
			_sprite_AEC_RedPacketOut = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ZC.aeComp_RedEnvelope_RedPacketOut, _pCENTRE, 0f);
			_sprite_RedEnvOutro_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_RedEnv_Outro, default(PhantomPoint), 1f, true, true);
			// The out composition takes the outro particle on layer 7, and the next call makes
			// attached layers animate together with it.
			_sprite_AEC_RedPacketOut.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(7, _sprite_RedEnvOutro_Particle, false);
			_sprite_AEC_RedPacketOut.GetAnimatingAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			PhantomPoint center = new PhantomPoint(0f, 0f);
			float width = 0f;
			// The text is centred on coordinate rect 13 and limited to its width; it starts as an
			// empty string until StartTally or state 1 sets it.
			center = _assetMap_ZC.coordLoader_Zhenchan.GetRect(13).Center();
			width = _assetMap_ZC.coordLoader_Zhenchan.GetRect(13).w;
			_sprite_FONT_RedPacket = PhantomSpriteFactory.CreateFontSprite(_assetMap_ZC.font_RedPacket, center, 0f, string.Empty, width);
		}

		/// <summary>
		/// Must run before the tally reaches state 1, which formats lWinAmountToCountup into the
		/// text; lBPLine only chooses one formatting flag.
		/// </summary>
		public void InitTallyVariables(long iWinAmountToCountup, long lBPLine)
		{
			lWinAmountToCountup = iWinAmountToCountup;
			lBetPerLine = lBPLine;
		}

		/// <summary>
		/// Sets the text to "$0" (left unchanged in insta-spin mode) and returns to state 0; the
		/// real amount replaces it in state 1.
		/// </summary>
		public void StartTally()
		{
			if (!bInstaSpinsEnabled)
			{
				_sprite_FONT_RedPacket.SetText("$0");
			}
			_iState = 0;
		}

		/// <summary>
		/// Advances at most one state per call, and only once the timer queue is empty. Worked
		/// timing for state 1, called at time t with an intro composition lasting D ms: the intro
		/// starts at t, the explosion at t + 3000, and the text fade and a 1000 ms timer action
		/// both sit at t + D, so state 2 waits until that queue drains.
		/// </summary>
		public void UpdateTallyStates()
		{
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			if (!_sprite_DummyTimer.ActionsComplete())
			{
				return;
			}
			switch (_iState)
			{
			// State 0 only queues a 25 ms timer action, so the first visible step happens on a
			// later call.
			case 0:
				_iState = 1;
				if (!bInstaSpinsEnabled)
				{
					_sprite_DummyTimer.QueueDummyAction(fTimeMS, 25f);
				}
				break;
			case 1:
				// Queues a 250 ms fade of the intro composition from its current level up to 1.
				FadeInIntroGraphics(250f);
				if (!bInstaSpinsEnabled)
				{
					_sprite_AEC_RedPacketIntro.QueueStartAnimation(fTimeMS);
					_sprite_RedEnvIntroExplosion_Particle.QueueStartAnimation(fTimeMS + 3000f);
					fTimeMS += _sprite_AEC_RedPacketIntro.GetAEComp().GetAnimationDuration(-1, -1, -1f);
					_sprite_DummyTimer.QueueDummyAction(fTimeMS, 1000f);
					// The third formatting flag is true when lBetPerLine is 100 or more; the
					// text's fade level, queued next, decides when the amount appears.
					_sprite_FONT_RedPacket.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lWinAmountToCountup, true, lBetPerLine >= 100, false, 1, true).ToString());
					_sprite_FONT_RedPacket.QueueFade(fTimeMS, _sprite_FONT_RedPacket.GetFadeLevel(), 1f, 0f);
				}
				_iState = 2;
				break;
			case 2:
				// Hides the intro at once and shows the wait composition, whose animation starts
				// now; the timer action sits 1500 ms later.
				FadeOutIntroGraphics();
				_sprite_AEC_RedPacketWait.SetFadeLevel(1f);
				if (!bInstaSpinsEnabled)
				{
					_sprite_AEC_RedPacketWait.QueueStartAnimation(fTimeMS);
					fTimeMS += 1500f;
					_sprite_DummyTimer.QueueDummyAction(fTimeMS, 10f);
				}
				_iState = 3;
				break;
			case 3:
				if (_sprite_DummyTimer.ActionsComplete())
				{
					_iState = 4;
				}
				break;
			case 4:
				// This 250 ms offset is the gap that the zero-length timer action puts before
				// state 5.
				fTimeMS += 250f;
				_iState = 5;
				if (!bInstaSpinsEnabled)
				{
					_sprite_DummyTimer.QueueDummyAction(fTimeMS, 0f);
				}
				break;
			case 5:
				if (!bInstaSpinsEnabled)
				{
					// State 5 swaps the wait composition for the out composition. The text fades
					// out over 250 ms, the wait sprite is cleared and hidden, and the out
					// animation starts with a timer action 1000 ms after it.
					_sprite_FONT_RedPacket.QueueFade(fTimeMS, _sprite_FONT_RedPacket.GetFadeLevel(), 0f, 250f);
				}
				_sprite_AEC_RedPacketWait.ClearActionsQueue();
				_sprite_AEC_RedPacketWait.SetFadeLevel(0f);
				_sprite_AEC_RedPacketOut.SetFadeLevel(1f);
				if (!bInstaSpinsEnabled)
				{
					_sprite_AEC_RedPacketOut.QueueStartAnimation(fTimeMS);
					fTimeMS += 1000f;
					_sprite_DummyTimer.QueueDummyAction(fTimeMS, 1000f);
				}
				_iState = 6;
				break;
			case 6:
				// The out composition is cleared, hidden and set back to tile 0, so it is ready
				// for the next tally; state 7 is the value IsFinished reports.
				_sprite_AEC_RedPacketOut.ClearActionsQueue();
				_sprite_AEC_RedPacketOut.SetFadeLevel(0f);
				_sprite_AEC_RedPacketOut.SetCurrentTile(0);
				_iState = 7;
				if (!bInstaSpinsEnabled)
				{
					_sprite_DummyTimer.QueueDummyAction(fTimeMS, 10f);
				}
				break;
			}
		}

		/// <summary>
		/// The fade is queued only outside insta-spin mode; in insta-spin mode the intro keeps its
		/// current fade level.
		/// </summary>
		private void FadeInIntroGraphics(float fFadeInTime)
		{
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled)
			{
				_sprite_AEC_RedPacketIntro.QueueFade(fTimeMS, _sprite_AEC_RedPacketIntro.GetFadeLevel(), 1f, fFadeInTime);
			}
		}

		/// <summary>
		/// Clearing the queue drops any fade still pending from state 1, so setting the level to 0
		/// hides the intro for good.
		/// </summary>
		private void FadeOutIntroGraphics()
		{
			_sprite_AEC_RedPacketIntro.ClearActionsQueue();
			_sprite_AEC_RedPacketIntro.ClearActionsQueue();
			_sprite_AEC_RedPacketIntro.SetFadeLevel(0f);
			_sprite_AEC_RedPacketIntro.SetFadeLevel(0f);
		}

		/// <summary>
		/// True only in state 7; EndTally moves the state back to 0, after which this returns
		/// false.
		/// </summary>
		public bool IsFinished()
		{
			if (_iState == 7)
			{
				return true;
			}
			return false;
		}

		public void EndTally()
		{
			_iState = 0;
		}

		/// <summary>
		/// Advances the timer and the four drawable sprites; the particle sprites are not updated
		/// here directly, as they sit in composition layers.
		/// </summary>
		public void UpdateGraphics()
		{
			_sprite_DummyTimer.Update();
			_sprite_AEC_RedPacketIntro.Update();
			_sprite_AEC_RedPacketWait.Update();
			_sprite_AEC_RedPacketOut.Update();
			_sprite_FONT_RedPacket.Update();
		}

		/// <summary>
		/// The text is drawn last, over all three compositions.
		/// </summary>
		public void DrawBonusGraphics()
		{
			_sprite_AEC_RedPacketIntro.Draw();
			_sprite_AEC_RedPacketWait.Draw();
			_sprite_AEC_RedPacketOut.Draw();
			_sprite_FONT_RedPacket.Draw();
		}
	}
	/// <summary>
	/// The red-envelope bonus plays the dragons' envelope animations, then the tally, then a short
	/// hold before IsFinished turns true. The owned ZhenChanRedEnvTally is driven only through
	/// UpdateBonus, UpdateBonusGraphics and DrawBonusGraphics.
	/// </summary>
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class ZhenChanRedEnvelope
	{
		/// <summary>
		/// State order: 0 start, 1 dragons, 2 tally start, 3 tally running, 4 end, 5 finished.
		/// </summary>
		private const int _STATE_INIT = 0;

		private const int _STATE_DRAGONS_FLY = 1;

		private const int _STATE_TALLY_START = 2;

		private const int _STATE_TALLY_UPDATE = 3;

		private const int _STATE_END = 4;

		private const int _STATE_FINISH_BONUS = 5;

		private float _fFLOAT1 = 1f;

		/// <summary>
		/// _fFLOAT0 is never assigned, so it holds 0, while _fFLOAT1 holds 1.
		/// </summary>
		private float _fFLOAT0;

		/// <summary>
		/// UpdateBonus returns early while this timer still holds actions.
		/// </summary>
		private PhantomSprite _sprite_BonusTimer = new PhantomSprite();

		private ZhenChanAssetMap _assetMap_ZC;

		/// <summary>
		/// Reel and row of each dragon, found in InitBonus and used later to fetch the symbols to
		/// fade.
		/// </summary>
		private SlotSymbolPosition _symbolPosition_LeftDragon = new SlotSymbolPosition();

		private SlotSymbolPosition _symbolPosition_RightDragon = new SlotSymbolPosition();

		private HydraReelSet _reelSet;

		private ZhenChanRedEnvTally _redEnvTally;

		private PhantomSprite _sprite_DragonEnvLeft;

		private PhantomSprite _sprite_DragonEnvRight;

		protected bool bInstaSpinsEnabled;

		private int _iState = 0;

		public ZhenChanRedEnvelope(ZhenChanAssetMap assetMap_ZC, HydraReelSet pSet, bool bInstaSpinsEnabled)
		{
			this.bInstaSpinsEnabled = bInstaSpinsEnabled;
			_assetMap_ZC = assetMap_ZC;
			_reelSet = pSet;
			_redEnvTally = new ZhenChanRedEnvTally(_assetMap_ZC, bInstaSpinsEnabled);
			SetupGraphicsForBonus();
		}

		/// <summary>
		/// Each dragon composition gets the dragon particle on layer 7 (the right one a Clone of
		/// the left one's), and both start at fade 0, so nothing shows until state 1.
		/// </summary>
		private void SetupGraphicsForBonus()
		{
			PhantomSprite particle_Dragon = new PhantomSprite();
			particle_Dragon = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ZC.particle_Sym_Dragon.Clone(), default(PhantomPoint), 1f, true, true);
			_sprite_DragonEnvLeft = new PhantomSprite();
			_sprite_DragonEnvLeft.CreateFromAnimatingAEComposition(_assetMap_ZC.aeComp_RedEnvelope_DragonSymbolStartLeft);
			_sprite_DragonEnvLeft.GetAEComp().ReplaceLayerWithPhantomSprite(7, particle_Dragon, false);
			_sprite_DragonEnvLeft.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_DragonEnvLeft.SetFadeLevel(_fFLOAT0);
			_sprite_DragonEnvRight = new PhantomSprite();
			_sprite_DragonEnvRight.CreateFromAnimatingAEComposition(_assetMap_ZC.aeComp_RedEnvelope_DragonSymbolStartRight);
			_sprite_DragonEnvRight.GetAEComp().ReplaceLayerWithPhantomSprite(7, particle_Dragon.Clone(), false);
			_sprite_DragonEnvRight.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_DragonEnvRight.SetFadeLevel(_fFLOAT0);
		}

		/// <summary>
		/// Passes the amounts to the tally and then finds the dragons: reel 0 rows 1 to 3 for image
		/// index 16, and reel 4 rows 1 to 3 for 14, 15 or 17. A later row overwrites an earlier
		/// match, so with 16 on rows 1 and 3 the left dragon comes from row 3. With no match, the
		/// sprite sits at default(PhantomPoint) and the stored position keeps its previous value.
		/// </summary>
		public void InitBonus(long long_WinAmountToGiveBack, long long_BetPerLine)
		{
			_redEnvTally.InitTallyVariables(long_WinAmountToGiveBack, long_BetPerLine);
			PhantomPoint dragonLeftPos = default(PhantomPoint);
			PhantomPoint dragonRightPos = default(PhantomPoint);
			int imageIndex = -1;
			for (int reelId = 0; reelId < 5; reelId = checked(reelId + 1))
			{
				for (int symbolRow = 1; symbolRow < 4; symbolRow = checked(symbolRow + 1))
				{
					imageIndex = _reelSet.GetSymbolImageIndex(reelId, symbolRow);
					if (reelId == 0)
					{
						if (imageIndex == 16)
						{
							dragonLeftPos = _reelSet.GetSymbolMidPosition(reelId, symbolRow);
							_symbolPosition_LeftDragon = new SlotSymbolPosition(reelId, symbolRow);
						}
					}
					else if (reelId == 4 && (imageIndex == 14 || imageIndex == 17 || imageIndex == 15))
					{
						dragonRightPos = _reelSet.GetSymbolMidPosition(reelId, symbolRow);
						_symbolPosition_RightDragon = new SlotSymbolPosition(reelId, symbolRow);
					}
				}
			}
			_sprite_DragonEnvLeft.SetMidPosition(dragonLeftPos);
			_sprite_DragonEnvRight.SetMidPosition(dragonRightPos);
			// Back to state 0, so the next UpdateBonus starts the sequence.
			_iState = 0;
		}

		public void UpdateBonus()
		{
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			if (!_sprite_BonusTimer.ActionsComplete())
			{
				return;
			}
			HydraSymbol symbol = null;
			switch (_iState)
			{
			case 0:
				// State 0 only moves to 1, so the dragons start on the following call.
				_iState = 1;
				break;
			case 1:
				// Worked timing from call time t: the music and both 250 ms envelope fade-ins
				// start at t + 600, the envelope animations at t + 850 and the dragon-symbol fade
				// actions at t + 870. A 3500 ms timer action from t + 600 holds back state 2.
				fTimeMS += 600f;
				if (!bInstaSpinsEnabled)
				{
					_sprite_BonusTimer.QueuePlaySound(fTimeMS, _assetMap_ZC.sample_RPMusic);
				}
				// slotSymbols is indexed by the stored row directly, using the same row numbering
				// InitBonus scanned.
				symbol = _reelSet.GetReel(0).slotSymbols[_symbolPosition_LeftDragon.row];
				if (!bInstaSpinsEnabled)
				{
					symbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fTimeMS + 270f, 10f, _fFLOAT1, _fFLOAT0, 10f));
				}
				symbol = _reelSet.GetReel(4).slotSymbols[_symbolPosition_RightDragon.row];
				if (!bInstaSpinsEnabled)
				{
					symbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fTimeMS + 270f, 10f, _fFLOAT1, _fFLOAT0, 10f));
					_sprite_DragonEnvLeft.QueueFade(fTimeMS, _sprite_DragonEnvLeft.GetFadeLevel(), _fFLOAT1, 250f);
					_sprite_DragonEnvRight.QueueFade(fTimeMS, _sprite_DragonEnvRight.GetFadeLevel(), _fFLOAT1, 250f);
					_sprite_DragonEnvLeft.QueueStartAnimation(fTimeMS + 250f);
					_sprite_DragonEnvRight.QueueStartAnimation(fTimeMS + 250f);
				}
				if (!bInstaSpinsEnabled)
				{
					_sprite_BonusTimer.QueueDummyAction(fTimeMS, 3500f);
				}
				_iState = 2;
				break;
			case 2:
				// The tally starts at once, and the dragon symbols get fade actions at t + 2000
				// with the 1 and 0 values in the reverse order from state 1.
				_redEnvTally.StartTally();
				symbol = _reelSet.GetReel(0).slotSymbols[_symbolPosition_LeftDragon.row];
				if (!bInstaSpinsEnabled)
				{
					symbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fTimeMS + 2000f, 10f, _fFLOAT0, _fFLOAT1, 10f));
				}
				symbol = _reelSet.GetReel(4).slotSymbols[_symbolPosition_RightDragon.row];
				if (!bInstaSpinsEnabled)
				{
					symbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fTimeMS + 2000f, 10f, _fFLOAT0, _fFLOAT1, 10f));
				}
				// Clearing first drops anything still queued on the envelopes from state 1 before
				// they are queued to fade to 0 at t + 2000.
				_sprite_DragonEnvLeft.ClearActionsQueue();
				_sprite_DragonEnvRight.ClearActionsQueue();
				if (!bInstaSpinsEnabled)
				{
					_sprite_DragonEnvLeft.QueueFade(fTimeMS + 2000f, _sprite_DragonEnvLeft.GetFadeLevel(), _fFLOAT0, 10f);
					_sprite_DragonEnvRight.QueueFade(fTimeMS + 2000f, _sprite_DragonEnvRight.GetFadeLevel(), _fFLOAT0, 10f);
				}
				_sprite_DragonEnvLeft.ClearActionsQueue();
				_sprite_DragonEnvRight.ClearActionsQueue();
				if (!bInstaSpinsEnabled)
				{
					_sprite_DragonEnvLeft.QueueFade(fTimeMS + 2000f, _sprite_DragonEnvLeft.GetFadeLevel(), _fFLOAT0, 10f);
					_sprite_DragonEnvRight.QueueFade(fTimeMS + 2000f, _sprite_DragonEnvRight.GetFadeLevel(), _fFLOAT0, 10f);
				}
				_iState = 3;
				break;
			case 3:
				// The tally is pumped once per call until it reports finished, and its state is
				// only ever advanced from here.
				if (!_redEnvTally.IsFinished())
				{
					_redEnvTally.UpdateTallyStates();
					break;
				}
				// EndTally returns the tally to state 0, ready for the next bonus.
				_redEnvTally.EndTally();
				_iState = 4;
				break;
			case 4:
				// A final 100 ms timer action delays state 5.
				_iState = 5;
				if (!bInstaSpinsEnabled)
				{
					_sprite_BonusTimer.QueueDummyAction(fTimeMS, 100f);
				}
				break;
			}
		}

		/// <summary>
		/// True only in state 5; EndBonus sets the state back to 0.
		/// </summary>
		public bool IsFinished()
		{
			if (_iState == 5)
			{
				return true;
			}
			return false;
		}

		public void EndBonus()
		{
			_iState = 0;
		}

		/// <summary>
		/// Forwarding to the tally is how its timer and sprites get updated.
		/// </summary>
		public void UpdateBonusGraphics()
		{
			_sprite_BonusTimer.Update();
			_sprite_DragonEnvLeft.Update();
			_sprite_DragonEnvRight.Update();
			_redEnvTally.UpdateGraphics();
		}

		/// <summary>
		/// The envelopes are drawn first, so the packet and its text appear over them.
		/// </summary>
		public void DrawBonusGraphics()
		{
			_sprite_DragonEnvLeft.Draw();
			_sprite_DragonEnvRight.Draw();
			_redEnvTally.DrawBonusGraphics();
		}
	}
	/// <summary>
	/// The reveal turns every visible index-18 symbol into the math model's chosen symbol, with a
	/// reveal animation over each changed cell until the shared timer drains.
	/// </summary>
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class ZhenChanReveal
	{
		private const int _STATE_INIT = 0;

		private const int _STATE_PERFORM = 1;

		private const int _STATE_END = 2;

		private PhantomPoint _CENTER;

		private float _fFLOAT1 = 1f;

		private float _fFLOAT0;

		private int iState = 0;

		private ZhenChanAssetMap _assetMap_ZC;

		private PhantomSprite _sprite_Timer;

		private ZhenChanMathModel _mathModel_ZC;

		private HydraReelSet _reelSet;

		/// <summary>
		/// Reveal sprites and flags are 5 reels by 3 rows, indexed [reel][row - 1] for visible rows
		/// 1 to 3; a set flag marks a cell whose animation is updated and drawn.
		/// </summary>
		private PhantomSprite[][] _spritesList_RevealAnims;

		private bool[][] bSymbolsToSet;

		protected bool bInstaSpinsEnabled;

		public ZhenChanReveal(ZhenChanAssetMap assetMap_ZC, HydraReelSet pSet, ZhenChanMathModel pMath, bool bInstaSpinsEnabled)
		{
			this.bInstaSpinsEnabled = bInstaSpinsEnabled;
			_assetMap_ZC = assetMap_ZC;
			_reelSet = pSet;
			_mathModel_ZC = pMath;
			_CENTER = new PhantomPoint(0.5f, 0.5f);
			_sprite_Timer = new PhantomSprite();
			CreateBonus();
		}

		/// <summary>
		/// Each of the 15 cells gets a sprite built from its own Clone() of the reveal composition,
		/// starting at fade 0, with its flag cleared.
		/// </summary>
		private void CreateBonus()
		{
			_spritesList_RevealAnims = new PhantomSprite[5][];
			bSymbolsToSet = new bool[5][];
			PhantomSprite spriteAEC_Temp = null;
			for (int reelId = 0; reelId < 5; reelId = checked(reelId + 1))
			{
				_spritesList_RevealAnims[reelId] = new PhantomSprite[3];
				bSymbolsToSet[reelId] = new bool[3];
				for (int symbolRow = 0; symbolRow < 3; symbolRow = checked(symbolRow + 1))
				{
					spriteAEC_Temp = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ZC.aeComp_SymAnim_ModReveal.Clone(), _CENTER, _fFLOAT0);
					_spritesList_RevealAnims[reelId][symbolRow] = spriteAEC_Temp;
					bSymbolsToSet[reelId][symbolRow] = false;
				}
			}
			ResetSymbolsToSetBools();
		}

		/// <summary>
		/// Ids 2 to 6 map to the coordinate rect with the same number, and anything else maps to
		/// rect 2; DrawBonusGraphics passes reelId + 2, so reel 0 clips to rect 2 and reel 4 to
		/// rect 6.
		/// </summary>
		private PhantomRect GetReelClipRect(int iReelId)
		{
			switch (iReelId)
			{
			case 2:
				return _assetMap_ZC.coordLoader_Zhenchan.GetRect(2);
			case 3:
				return _assetMap_ZC.coordLoader_Zhenchan.GetRect(3);
			case 4:
				return _assetMap_ZC.coordLoader_Zhenchan.GetRect(4);
			case 5:
				return _assetMap_ZC.coordLoader_Zhenchan.GetRect(5);
			case 6:
				return _assetMap_ZC.coordLoader_Zhenchan.GetRect(6);
			default:
				return _assetMap_ZC.coordLoader_Zhenchan.GetRect(2);
			}
		}

		/// <summary>
		/// Returns false when the reel set is inactive; otherwise returns true if any row from 1 to
		/// the reel's visible count holds index 18. The outer loop stops after the reel where the
		/// first match is found.
		/// </summary>
		public bool TriggeredBonus()
		{
			if (!_reelSet.GetIsActive())
			{
				return false;
			}
			bool bTriggered = false;
			for (int reelId = 0; !bTriggered && reelId < _reelSet.GetNumberOfReels(); reelId = checked(reelId + 1))
			{
				HydraSlotReel reel = _reelSet.GetReel(reelId);
				for (int symbolRow = 1; symbolRow < checked(reel.GetNumberOfVisibleRows() + 1); symbolRow = checked(symbolRow + 1))
				{
					if (reel.slotSymbols[symbolRow].GetIndex() == 18)
					{
						bTriggered = true;
					}
				}
			}
			return bTriggered;
		}

		public void InitBonus()
		{
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			// Example: for a reveal lasting 1200 ms, called at t, each revealed cell's fade is
			// queued at t + 1200, and the timer action covers t to t + 1200, so UpdateBonus ends
			// the reveal after that.
			float fDurationMS = _assetMap_ZC.aeComp_SymAnim_ModReveal.GetAnimationDuration(-1, -1, -1f);
			float fTimeFinish = fTimeMS + fDurationMS;
			// One symbol is chosen for the whole reveal, so every index-18 cell becomes the same
			// symbol.
			int symToReveal = _mathModel_ZC.GetSymbolToReveal();
			for (int reelId = 0; reelId < _reelSet.GetNumberOfReels(); reelId = checked(reelId + 1))
			{
				for (int symbolRow = 1; symbolRow <= 3; symbolRow = checked(symbolRow + 1))
				{
					HydraSymbol symbol = _reelSet.GetHydraSymbolImage(reelId, symbolRow);
					if (symbol.GetIndex() == 18)
					{
						// The reel symbol changes at once, while the cell's animation, fully
						// visible and started, sits over the symbol's mid position.
						_reelSet.SetSymbolType(reelId, symbolRow, symToReveal);
						bSymbolsToSet[reelId][checked(symbolRow - 1)] = true;
						_spritesList_RevealAnims[reelId][checked(symbolRow - 1)].SetFadeLevel(_fFLOAT1);
						_spritesList_RevealAnims[reelId][checked(symbolRow - 1)].SetMidPosition(symbol.GetMidPosition());
						_spritesList_RevealAnims[reelId][checked(symbolRow - 1)].StartAnimation();
						if (!bInstaSpinsEnabled)
						{
							_spritesList_RevealAnims[reelId][checked(symbolRow - 1)].QueueFadeFromCurrent(fTimeFinish, _fFLOAT0, _fFLOAT0);
						}
					}
				}
			}
			// The sound and the timer action are both anchored at the start time; in insta-spin
			// mode nothing is queued here, so the reveal can end on the next UpdateBonus.
			if (!bInstaSpinsEnabled)
			{
				_sprite_Timer.QueuePlaySound(fTimeMS, _assetMap_ZC.sample_ZNCN_BG_MStackReveal);
				_sprite_Timer.QueueDummyAction(fTimeMS, fDurationMS);
			}
			iState = 1;
		}

		/// <summary>
		/// Ending clears every cell flag, which stops the animations from being updated and drawn,
		/// while the replaced symbols stay as set.
		/// </summary>
		public void UpdateBonus()
		{
			if (iState == 1 && _sprite_Timer.ActionsComplete())
			{
				ResetSymbolsToSetBools();
				iState = 2;
			}
		}

		public bool IsFinished()
		{
			return iState == 2;
		}

		/// <summary>
		/// Clears every flag; called at creation and when the reveal ends.
		/// </summary>
		private void ResetSymbolsToSetBools()
		{
			for (int reelId = 0; reelId < bSymbolsToSet.Length; reelId = checked(reelId + 1))
			{
				for (int symbolId = 0; symbolId < bSymbolsToSet[reelId].Length; symbolId = checked(symbolId + 1))
				{
					bSymbolsToSet[reelId][symbolId] = false;
				}
			}
		}

		public void UpdateBonusGraphics()
		{
			_sprite_Timer.Update();
			for (int reelId = 0; reelId < 5; reelId = checked(reelId + 1))
			{
				for (int symIndex = 0; symIndex < 3; symIndex = checked(symIndex + 1))
				{
					if (bSymbolsToSet[reelId][symIndex])
					{
						_spritesList_RevealAnims[reelId][symIndex].Update();
					}
				}
			}
		}

		/// <summary>
		/// Each reel's cells draw inside that reel's clip rect, which is added before its three
		/// rows and removed after them, so the add and remove calls must stay paired.
		/// </summary>
		public void DrawBonusGraphics()
		{
			for (int reelId = 0; reelId < 5; reelId = checked(reelId + 1))
			{
				DrawUtils.AddClipRect(GetReelClipRect(checked(reelId + 2)));
				for (int symbolRow = 0; symbolRow < 3; symbolRow = checked(symbolRow + 1))
				{
					if (bSymbolsToSet[reelId][symbolRow])
					{
						_spritesList_RevealAnims[reelId][symbolRow].Draw();
					}
				}
				DrawUtils.RemoveLastClipRectAdded();
			}
		}
	}
}
