/*
 * Runs a short credit-prize reveal for a bonus as a two-stage animated sequence, then hands
 * control back to the base game. The owner attaches three callbacks and sets prizeValue before
 * InitBonus, because InitBonus builds the sprites with the prize text and calls the win-amount
 * callback straight away. The intro stage queues fades and animations at fixed offsets from its
 * entry time and waits on the inherited dummy timer. The outro stage plays a wipe forward, fades
 * the bonus art out under it, reverses the wipe, and then frees every sprite. UpdateBonus and Draw
 * skip all bonus sprites once they are freed, except the black backdrop.
 */
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class MichaelJacksonIconBlackOrWhiteCreditBonus : MichaelJacksonIconBlackOrWhiteBonus
	{
		/// <summary>
		/// Substate keys registered with the inherited enter and update tables; intro always
		/// switches to outro.
		/// </summary>
		private const int SUBSTATE_INTRO = 100;
		private const int SUBSTATE_OUTRO = 101;

		public delegate void DelegateSetWinAmountOnSlotGame();
		public DelegateSetWinAmountOnSlotGame setWinAmountOnSlotGame;
		public delegate void DelegateHandleTurnOnBAseAnimations();
		public DelegateHandleTurnOnBAseAnimations handleTurnOnBaseAnimation;
		public delegate void DelegateHandleStartStoryboardMusicAndBangupsForBase();
		public DelegateHandleStartStoryboardMusicAndBangupsForBase handlStartStoryboardMusicAndBangupsForBase;
		private MichaelJacksonIconBlackOrWhiteAssetMap _assetMap_Game;

		private PhantomPoint _point_CenterScreen;

		private PhantomSprite _sprite_TransitionWipe;
		private PhantomSprite _sprite_TransitionWipeEFX;
		private PhantomSprite _sprite_PickEmRecordPicks;
		private PhantomSprite _sprite_PickEmRecord;
		private PhantomSprite _sprite_PickEmTransIn;
		private PhantomSprite _sprite_PickEmCreditsText;
		private PhantomSprite _sprite_PickEmCreditsTextEFX;
		private PhantomSprite _sprite_PickEmMeter;
		private PhantomSprite _sprite_CreditsFont;
		private PhantomSprite _sprite_BGBurstEFX;
		private PhantomSprite _sprite_GoldBurstEFX;

		private PhantomSprite _sprite_BlackBKG;

		/// <summary>
		/// Duration of one full 360-degree turn of the record, in the same time units as
		/// PhantomGetTimeMS.
		/// </summary>
		private float _fRecordDelayTime = 15500f;
		private string _sPrizeValue;
		/// <summary>
		/// Write-only from outside; it must be set before InitBonus, since the font sprite is built
		/// from it, and it is also read again when the intro starts.
		/// </summary>
		public string prizeValue
		{
			private get
			{
				return _sPrizeValue;
			}
			set
			{
				_sPrizeValue = value;
			}
		}

		/// <summary>
		/// Sizes the shared black backdrop so it covers the rect at coords index 2, e.g. a rect
		/// 1920 wide over a 64-wide texture gives an x scale of 30. The backdrop starts fully
		/// transparent and stays hidden until the intro fades it in.
		/// </summary>
		public MichaelJacksonIconBlackOrWhiteCreditBonus(MichaelJacksonIconBlackOrWhiteAssetMap assetMap_game, PhantomSprite blackBKG)
		{
			_assetMap_Game = assetMap_game;
			_point_CenterScreen = _assetMap_Game.Coords.GetMidPoint(2);

			_sprite_BlackBKG = blackBKG;
			_sprite_BlackBKG.SetFadeLevel(0f);
			_sprite_BlackBKG.SetMidPosition(_point_CenterScreen);
			float xScale = _assetMap_Game.Coords.GetRect(2).w / blackBKG.GetPhantomTexture().GetWidth();
			_sprite_BlackBKG.SetXScale(xScale);
			float yScale = _assetMap_Game.Coords.GetRect(2).h / blackBKG.GetPhantomTexture().GetHeight();
			_sprite_BlackBKG.SetYScale(yScale);
			_sPrizeValue = string.Empty;
			bonusEnterFuncs.Add(SUBSTATE_INTRO, new Action <float>(EnterTransitionIntroSubstate));
			bonusEnterFuncs.Add(SUBSTATE_OUTRO, new Action <float>(EnterTransitionOutroSubstate));
			bonusUpdateFuncs.Add(SUBSTATE_INTRO, new Action(UpdateTransitionIntroSubstate));
			bonusUpdateFuncs.Add(SUBSTATE_OUTRO, new Action(UpdateTransitionOutroSubstate));
		}

		public void AttachTurnOnBaseAnimationDelegate(DelegateHandleTurnOnBAseAnimations delegateMethod)
		{
			handleTurnOnBaseAnimation = delegateMethod;
		}

		public void AttachStartStoryboardMusicAndBangupsForBaseDelegate(DelegateHandleStartStoryboardMusicAndBangupsForBase delegateMethod)
		{
			handlStartStoryboardMusicAndBangupsForBase = delegateMethod;
		}

		public override void InitBonus()
		{
			// The win-amount callback is called without a null check, so
			// AttachSetWinAmountDelegate must run before this.
			base.InitBonus();
			InitPhantomSprites();
			setWinAmountOnSlotGame();
			SwitchToSubstate(SUBSTATE_INTRO);
		}

		public void AttachSetWinAmountDelegate(DelegateSetWinAmountOnSlotGame delegateMethod)
		{
			setWinAmountOnSlotGame = delegateMethod;
		}

		/// <summary>
		/// Builds fresh sprites from the asset map and nests child sprites into AE comp layers by
		/// index. Each ReplaceLayerWithPhantomSprite call makes the parent draw the child in that
		/// layer, so the children are not drawn on their own. The record sprite is also kept in a
		/// field so UpdateBonus can keep spinning it.
		/// </summary>
		private void InitPhantomSprites()
		{
			_sprite_BGBurstEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Burst.Clone(), _point_CenterScreen, 1f, bResetOnComplete: true, bStartImmediately: true);
			_sprite_TransitionWipe = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Transition_Wipe_AECompData.Clone(), _point_CenterScreen);
			_sprite_TransitionWipeEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Transition_Wipe.Clone(), _point_CenterScreen, 1f, bResetOnComplete: true, bStartImmediately: true);
			_sprite_PickEmRecordPicks = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Record_Picks_AECompData.Clone(), _point_CenterScreen);
			PhantomSprite phantomSprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_Record_Picks.Clone(), new PhantomPoint(), 1f, bResetOnComplete: true, bStartImmediately: true);
			_sprite_PickEmRecordPicks.GetAEComp().ReplaceLayerWithPhantomSprite(5, phantomSprite);
			_sprite_PickEmTransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Trans_In_AECompData.Clone(), _point_CenterScreen);
			PhantomSprite phantomSprite2 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_PickEm_Trans_In01.Clone(), _point_CenterScreen, 1f, bResetOnComplete: true, bStartImmediately: true);
			PhantomSprite phantomSprite3 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_PickEm_Trans_In02.Clone(), _point_CenterScreen, 1f, bResetOnComplete: true, bStartImmediately: true);
			PhantomSprite phantomSprite4 = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_ATTACH_Speaker_AECompData.Clone(), _point_CenterScreen, 1f);
			// Both speaker comps loop, so they keep playing for as long as the transition-in comp
			// is shown.
			phantomSprite4.GetAEComp().SetLoopFlag(bLoopFlag: true, -1f);
			PhantomSprite phantomSprite5 = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_ATTACH_Speaker_AECompData.Clone(), _point_CenterScreen, 1f);
			phantomSprite5.GetAEComp().SetLoopFlag(bLoopFlag: true, -1f);
			_sprite_PickEmRecord = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Record_AECompData.Clone(), new PhantomPoint(), 1f);
			_sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(2, phantomSprite2);
			_sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(7, phantomSprite3);
			_sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(12, phantomSprite4);
			_sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(13, phantomSprite5);
			_sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(10, _sprite_PickEmRecord);
			_sprite_PickEmTransIn.GetAEComp().SetLayerDisabled(14, bDisabled: true);
			_sprite_GoldBurstEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_GoldBurst.Clone(), _point_CenterScreen, 1f, bResetOnComplete: true, bStartImmediately: true);
			_sprite_PickEmCreditsText = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Credit_Text_AECompData, _point_CenterScreen);
			_sprite_CreditsFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_CreditsMeter, _assetMap_Game.Coords.GetMidPoint(128), 0f, _sPrizeValue, _assetMap_Game.Coords.GetRect(128).w);
			_sprite_PickEmCreditsTextEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Pickem_Credit_Text, _point_CenterScreen, 1f, bResetOnComplete: true, bStartImmediately: true);
			_sprite_PickEmCreditsText.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprite_GoldBurstEFX);
			_sprite_PickEmMeter = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Meter_AECompData.Clone(), _assetMap_Game.Coords.GetMidPoint(121));
			PhantomSprite phantomSprite6 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Meter_Sparkle.Clone(), _point_CenterScreen, 1f, bResetOnComplete: true, bStartImmediately: true);
			_sprite_PickEmMeter.GetAEComp().ReplaceLayerWithPhantomSprite(14, phantomSprite6);
		}

		/// <summary>
		/// Releases every sprite made in InitPhantomSprites. Nested sprites that have no field of
		/// their own are reached through their parent's comp layers, so they are released before
		/// the parent. Setting the transition-wipe field to null is what makes UpdateBonus and Draw
		/// skip the bonus sprites from then on.
		/// </summary>
		private void DestroySpritesForBonus()
		{
			_sprite_BGBurstEFX.nullPointers();
			_sprite_BGBurstEFX = null;
			_sprite_TransitionWipe.nullPointers();
			_sprite_TransitionWipe = null;
			_sprite_TransitionWipeEFX.nullPointers();
			_sprite_TransitionWipeEFX = null;
			_sprite_PickEmRecordPicks.GetAEComp().GetLayer(5).GetReplacementSprite().nullPointers();
			_sprite_PickEmRecordPicks.nullPointers();
			_sprite_PickEmRecordPicks = null;
			_sprite_PickEmTransIn.GetAEComp().GetLayer(2).GetReplacementSprite().nullPointers();
			_sprite_PickEmTransIn.GetAEComp().GetLayer(7).GetReplacementSprite().nullPointers();
			_sprite_PickEmTransIn.GetAEComp().GetLayer(12).GetReplacementSprite().nullPointers();
			_sprite_PickEmTransIn.GetAEComp().GetLayer(13).GetReplacementSprite().nullPointers();
			_sprite_PickEmRecord.nullPointers();
			_sprite_PickEmRecord = null;
			_sprite_PickEmTransIn.nullPointers();
			_sprite_PickEmTransIn = null;
			_sprite_GoldBurstEFX.nullPointers();
			_sprite_GoldBurstEFX = null;
			_sprite_PickEmCreditsText.nullPointers();
			_sprite_PickEmCreditsText = null;
			_sprite_CreditsFont.nullPointers();
			_sprite_CreditsFont = null;
			_sprite_PickEmCreditsTextEFX.nullPointers();
			_sprite_PickEmCreditsTextEFX = null;
			_sprite_PickEmMeter.GetAEComp().GetLayer(14).GetReplacementSprite().nullPointers();
			_sprite_PickEmMeter.nullPointers();
			_sprite_PickEmMeter = null;
			GC.Collect();
		}

		/// <summary>
		/// Schedules the reveal relative to fTime. Traced offsets: transition-in at 0, backdrop at
		/// 972, credit text at 1872 with its particles at 2172, gold burst and meter at 3272, prize
		/// font fade at 3472, and the dummy timer at 6272, which ends the stage.
		/// </summary>
		private void EnterTransitionIntroSubstate(float fTime)
		{
			float fOffset = 0f;

			_sprite_PickEmTransIn.QueueFade(fTime, 0f, 1f, 0f);
			_sprite_PickEmTransIn.QueueStartAnimation(fTime);

			fOffset += 972f;
			_sprite_BlackBKG.QueueFade(fTime + fOffset, 0f, 1f, 0f);
			fOffset += 900f;
			_sprite_PickEmCreditsText.QueueFade(fTime + fOffset, 0f, 1f, 0f);
			_sprite_PickEmCreditsText.QueueStartAnimation(fTime + fOffset);
			_sprite_PickEmCreditsTextEFX.QueueStartAnimation(fTime + fOffset + 300f);
			fOffset += 1400f;
			_sprite_GoldBurstEFX.QueueStartAnimation(fTime + fOffset);
			_sprite_PickEmMeter.QueueFade(fTime + fOffset, 0f, 1f, 0f);
			_sprite_PickEmMeter.QueueStartAnimation(fTime + fOffset);
			// The text is refreshed here and recentred, because a changed width would shift the
			// centre point.
			_sprite_CreditsFont.SetText(_sPrizeValue.ToString());
			_sprite_CreditsFont.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(128));
			float fFontFadeDelay = 200f;
			_sprite_CreditsFont.QueueFade(fTime + fOffset + fFontFadeDelay, 0f, 1f, 0f);
			fOffset += 3000f;
			_sprite_BonusDummyTimer.QueueDummyAction(fTime + fOffset);
		}

		/// <summary>
		/// Polled each frame; the gold burst is stopped by hand when the stage ends, before the
		/// outro starts.
		/// </summary>
		private void UpdateTransitionIntroSubstate()
		{
			if (_sprite_BonusDummyTimer.ActionsComplete())
			{
				_sprite_GoldBurstEFX.StopAnimation();
				SwitchToSubstate(SUBSTATE_OUTRO);
			}
		}

		/// <summary>
		/// The wipe may still be reversed from an earlier run, so it is set back to forward
		/// playback first. The bonus art fades out once the forward wipe has fully played, and the
		/// base animations are switched on from a timer of the same length. The wipe reverses 1000
		/// later. With a wipe duration D the stage ends at fTime + 2D + 1000, e.g. D = 1500 ends at
		/// fTime + 4000, which is 1000 after the reverse play has finished.
		/// </summary>
		private void EnterTransitionOutroSubstate(float fTime)
		{
			if (_sprite_TransitionWipe.GetAEComp().IsFlippedPlayback())
			{
				_sprite_TransitionWipe.GetAEComp().FlipPlayback();
			}

			_sprite_TransitionWipe.SetFadeLevel(1f);
			_sprite_TransitionWipe.StartAnimation();
			_sprite_TransitionWipeEFX.StartAnimation();
			float animationDuration = _sprite_TransitionWipe.GetAEComp().GetAnimationDuration();
			_sprite_BGBurstEFX.QueueStartAnimation(fTime + 800f);
			_sprite_PickEmCreditsText.QueueFade(fTime + animationDuration, 1f, 0f);
			_sprite_PickEmTransIn.QueueFade(fTime + animationDuration, 1f, 0f);
			_sprite_PickEmTransIn.QueueStopAnimation(fTime + animationDuration);
			_sprite_PickEmMeter.QueueStopAnimation(fTime + animationDuration);
			_sprite_PickEmMeter.QueueFade(fTime + animationDuration, 1f, 0f);
			_sprite_PickEmCreditsTextEFX.QueueStopAnimation(fTime + animationDuration);
			// Live credit-text particles are cleared at once, while the emitter itself is stopped
			// on the queue.
			_sprite_PickEmCreditsTextEFX.KillParticles();
			_sprite_BlackBKG.QueueFade(fTime + animationDuration, 1f, 0f);
			_sprite_CreditsFont.QueueFade(fTime + animationDuration, 1f, 0f);
			HydraTime.StartTimer(animationDuration, false, -1, DelayDelegateHandleTurnOnBAseAnimations);
			float fReverseTime = animationDuration + 1000f;
			_sprite_TransitionWipe.QueueFlipAnimationPlayback(fTime + fReverseTime);
			_sprite_TransitionWipe.QueueStartAnimation(fTime + fReverseTime);
			_sprite_TransitionWipeEFX.QueueStopAnimation(fTime + fReverseTime);
			_sprite_TransitionWipeEFX.QueueKillParticles(fTime + fReverseTime);
			float fDuration = animationDuration + fReverseTime;
			_sprite_BonusDummyTimer.QueueDummyAction(fTime + fDuration);
		}

		/// <summary>
		/// Timer callback; the turn-on-base-animation delegate must be attached, since it is called
		/// without a check.
		/// </summary>
		private void DelayDelegateHandleTurnOnBAseAnimations()
		{
			handleTurnOnBaseAnimation();
		}

		/// <summary>
		/// When the last queued action is done, base music and bangups start, the wheel-hit sample
		/// stops, and the wipe is hidden. All bonus sprites are then freed and the substate is set
		/// to -1, a key this class never registers.
		/// </summary>
		private void UpdateTransitionOutroSubstate()
		{
			if (_sprite_BonusDummyTimer.ActionsComplete())
			{
				handlStartStoryboardMusicAndBangupsForBase();
				_assetMap_Game._sample_MJ3_Wheel_Hit_Credits.Stop();
				_sprite_TransitionWipe.SetFadeLevel(0f);
				_sprite_TransitionWipe.StopAnimation();
				_sprite_PickEmCreditsTextEFX.KillParticles();
				DestroySpritesForBonus();
				SwitchToSubstate(-1);
			}
		}

		/// <summary>
		/// The black backdrop lives outside the freed set, so it is updated even before InitBonus
		/// and after the bonus ends.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			_sprite_BlackBKG.Update();
			// A null wipe means the bonus sprites have not been built yet or have already been
			// freed; every sprite in this block is created and freed along with it.
			if (_sprite_TransitionWipe != null)
			{
				_sprite_TransitionWipe.Update();
				_sprite_TransitionWipeEFX.Update();
				_sprite_PickEmMeter.Update();
				float a = PhantomUtil.PhantomGetTimeMS();
				// The record spins by chaining rotations: each time its queue drains, another
				// 0-to-360 turn lasting _fRecordDelayTime is queued from now. The record is not
				// updated here itself; it goes through the transition-in comp that holds it in a
				// layer.
				if (_sprite_PickEmRecord.ActionsComplete())
				{
					_sprite_PickEmRecord.QueueRotation(a, _fRecordDelayTime, 0f, 360f);
				}

				_sprite_PickEmTransIn.Update();
				_sprite_PickEmCreditsText.Update();
				_sprite_PickEmCreditsTextEFX.Update();
				_sprite_CreditsFont.Update();
				_sprite_BGBurstEFX.Update();
			}
		}

		/// <summary>
		/// Draw order sets stacking: the pick-em art goes first, then the wipe and its particles
		/// cover it, and the background burst is drawn on top of everything.
		/// </summary>
		public void Draw()
		{
			_sprite_BlackBKG.Draw();
			if (_sprite_TransitionWipe != null)
			{
				_sprite_PickEmTransIn.Draw();
				_sprite_PickEmCreditsText.Draw();
				_sprite_PickEmCreditsTextEFX.Draw();
				_sprite_PickEmMeter.Draw();
				_sprite_CreditsFont.Draw();
				_sprite_TransitionWipe.Draw();
				_sprite_TransitionWipeEFX.Draw();
				_sprite_BGBurstEFX.Draw();
			}
		}
	}
}
