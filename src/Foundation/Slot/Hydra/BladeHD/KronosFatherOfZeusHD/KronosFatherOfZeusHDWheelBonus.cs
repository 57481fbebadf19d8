/*
 * Runs a multi-spin bonus wheel that records one landed symbol index per spin. ActivateBonusReel
 * sets the spin count and fades the visuals in. UpdateLogic is then polled every frame and steps a
 * state machine: start spin, wait for the final stop, slow down, evaluate, set up the next spin,
 * become ready, exit. Each step waits until pSprite_DummyTimer's action queue is empty, so that
 * queue serves as the delay between states. Callers poll GetActiveState until it is false, then
 * read GetListOfJackpotsFromLastActivation; UpdateGraphics and DrawGraphics run alongside every
 * frame.
 */
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Animation;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class KronosFatherOfZeusHDWheelBonus
	{
		// constants
		const int BONUS_WHEEL_SPIN_START = 1;		
		const int BONUS_WHEEL_SPIN_IN_PROGRESS = 2;	
		const int BONUS_WHEEL_SPIN_SLOWDOWN = 3;
		const int BONUS_WHEEL_EVAL = 4;				
		const int BONUS_WHEEL_NEXT_SPIN_SETUP = 5;
		const int BONUS_WHEEL_NEXT_SPIN_READY = 6;
		const int BONUS_WHEEL_EXIT = 7;

		/// <summary>
		/// Durations are in milliseconds, matching PhantomGetTimeMS.
		/// </summary>
		const float fSpinDuration			= 6000.0f;
		const float fSlowDownDuration		= 5200.0f;
		const float fSymbolScaleDuration	= 1000.0f;
		const float fSymbolScaleInDuration	= 400.0f;

		/// <summary>
		/// Layer of the Kronos composition that ToggleKronosColorOverlay disables or tints.
		/// </summary>
		const int LAYER_Kronos_Color_Overlay = 44;

		/// <summary>
		/// Indices into coordLoader for the prize text area, the spin-count art and the reel rect.
		/// </summary>
		const int iTEXTURE_FRAC_BNS_REEL_AWARDEDPRIZE_MIDPOSITION	= 26;
		const int iTEXTURE_FRAC_BNS_REEL_SPINCOUNT_BG_MIDPOINT		= 36;
		const int iTEXTURE_FRAC_BNS_REEL_SPINCOUNT_TEXT_MIDPOINT	= 37;
		const int iTEXTURE_FRAC_BNS_REEL_BL							= 38;

		// members
		// BNS REEL
		PhantomSprite					pSprite_Background;
		PhantomSprite					pSprite_Clouds;
		PhantomSprite					pSprite_Kronos;
		PhantomSprite					pSprite_KronosFlash;
		
		KronosFatherOfZeusHDLightning	pSprite_ReelPointer;
		KronosFatherOfZeusHDLightning	pSprite_RespinLightning;
		
		/// <summary>
		/// Enlarged clones of the landed symbols built in the evaluate state; cleared when the next
		/// spin is ready and on deactivation.
		/// </summary>
		PhantomArrayList<PhantomSprite>	pArray_SymbolSpirtes = new PhantomArrayList<PhantomSprite>();

		HydraSlotReel					pBonusReel;

		// FG_Reel_Awarded
		int								iJackpotIdx;
		PhantomSprite					pSprite_AwardedTextAnimation;
		PhantomSprite					pSprite_AwardedCoinBurst;
		PhantomSprite					pSprite_AwardedWinAmount;
		
		PhantomSprite					pSprite_SpinCount;
		PhantomSprite					pSprite_SpinCountBG;
		
		int		iBonusState;
		bool	bIsActive;
		int		iSpinCount;
		/// <summary>
		/// One entry per spin, sized to boltCount; entries not yet evaluated hold 0.
		/// </summary>
		int[]	iJackpots;
		bool	_bShowAsCash;
		/// <summary>
		/// Multiplied by the wheel's win amount for the displayed prize.
		/// </summary>
		long	lBetPerLine;
		
		KronosFatherOfZeusHDAssetMap	pAssetMap_Kronos;
		KronosFatherOfZeusHDMathModel	pMathModel;

		/// <summary>
		/// Never drawn; its action queue schedules sounds and delays, and UpdateLogic only advances
		/// when the queue is empty.
		/// </summary>
		PhantomSprite	pSprite_DummyTimer = new PhantomSprite();
		/// <summary>
		/// Indexed by iColorType, which GetColorIDFromJackpotSymbol sets.
		/// </summary>
		PhantomColor[]	pColors_Tint;
		int iColorType;
		
		
		/// <summary>
		/// CreateBonusReel must run before InitPhantomSprites, because the sprites are positioned
		/// from pBonusReel's symbol positions.
		/// </summary>
		public KronosFatherOfZeusHDWheelBonus(KronosFatherOfZeusHDAssetMap assetMap, KronosFatherOfZeusHDMathModel math, HydraSymbol[] symbols, bool bShowAsCash)
		{
			pAssetMap_Kronos = assetMap;
			pMathModel = math;
			_bShowAsCash = bShowAsCash;

			CreateBonusReel(symbols);
			InitPhantomSprites();
			// Palette order matches the values returned by GetColorIDFromJackpotSymbol.
			pColors_Tint = new PhantomColor[5];//colours
			
			//blueish cyan
			pColors_Tint[1] = new PhantomColor(2.0f/255.0f, 169.0f/255.0f, 1.0f, 1.0f);
			
			//bluish green
			pColors_Tint[0] = new PhantomColor(2.0f/255.0f, 1.0f, 126.0f/255.0f, 1.0f);
			
			// purple
			pColors_Tint[2] = new PhantomColor(142.0f/255.0f, 2.0f/255.0f, 1.0f, 1.0f);
			//red
			pColors_Tint[3] = new PhantomColor(1.0f, 2.0f/255.0f, 63.0f/255.0f, 1.0f);
			//yellow
			pColors_Tint[4] = new PhantomColor(1.0f, 1.0f, 2.0f/255.0f, 1.0f);

			iColorType = 0;
		}
		
		
		public int ColorType
		{
			get{return iColorType;}
			set{iColorType = value;}
		}
		
		
		
		
		private void InitPhantomSprites()
		{
			// Both lightning pairs sit at reel symbol position 3, the position read for the
			// result.
			pSprite_ReelPointer			= new KronosFatherOfZeusHDLightning(PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_Kronos.ae_BNS_Reel_Lightning, pBonusReel.GetSymbolMidPosition(3), 0.0f), 
			                                                             PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_Kronos.ae_BNS_Reel_Lightning, pBonusReel.GetSymbolMidPosition(3), 0.0f));
			
			pSprite_RespinLightning		= new KronosFatherOfZeusHDLightning(PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_Kronos.ae_BNS_Reel_LightningIntro, pBonusReel.GetSymbolMidPosition(3), 0.0f),
			                                                             PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_Kronos.ae_BNS_Reel_LightningIntro, pBonusReel.GetSymbolMidPosition(3), 0.0f));
			
			pSprite_Background			= CreateAnimatingAECompSprite(pAssetMap_Kronos.ae_Bns_Reel_Bck, 0.0f);
			pSprite_Clouds				= CreateAnimatingAECompSprite(pAssetMap_Kronos.ae_BNS_Kronos_FullScreen_Clouds, 0.0f);
			pSprite_Kronos				= CreateAnimatingAECompSprite(pAssetMap_Kronos.ae_BNS_Reel_Kronos, 0.0f);
			pSprite_KronosFlash			= CreateAnimatingAECompSprite(pAssetMap_Kronos.ae_Respin_Fullscreen_Lightning, 0.0f);
			pSprite_AwardedTextAnimation= CreateAnimatingAECompSprite(pAssetMap_Kronos.ae_FG_Reel_Awarded_AECompData, 0.0f);

			pSprite_AwardedCoinBurst	= CreateParticlesSprite(pAssetMap_Kronos.pParticle_FG_Reel_Coins, 0.0f);

			pSprite_AwardedWinAmount	= PhantomSpriteFactory.CreateFontSprite(pAssetMap_Kronos.pFont_Winstack_Tally, pAssetMap_Kronos.coordLoader.GetMidPoint(iTEXTURE_FRAC_BNS_REEL_AWARDEDPRIZE_MIDPOSITION),0.0f, "", 1.0f);
			// Limits the prize text to the width of its coordLoader rect.
			pSprite_AwardedWinAmount.SetDrawWithinWidth(pAssetMap_Kronos.coordLoader.GetRect(iTEXTURE_FRAC_BNS_REEL_AWARDEDPRIZE_MIDPOSITION).w);
			
			pSprite_SpinCount			= PhantomSpriteFactory.CreateFontSprite(pAssetMap_Kronos.pFont_FG_Respin_Tally, pAssetMap_Kronos.coordLoader.GetMidPoint(iTEXTURE_FRAC_BNS_REEL_SPINCOUNT_TEXT_MIDPOINT), 0.0f, "", 1.0f);
			pSprite_SpinCountBG			= PhantomSpriteFactory.CreateTextureSprite(pAssetMap_Kronos.pTexture_JackpotSpinsBG, pAssetMap_Kronos.coordLoader.GetMidPoint(iTEXTURE_FRAC_BNS_REEL_SPINCOUNT_BG_MIDPOINT), 0.0f);
		}
		
		
		
		/// <summary>
		/// Builds reel 0 with the math model's wheel probabilities and the coordLoader rect, then
		/// wires the landed handler. Wind-up, bounce and stop adjustment are switched off. The reel
		/// starts faded out and the bonus starts inactive.
		/// </summary>
		void CreateBonusReel(HydraSymbol[] symbols)
		{
			// bns reel
			pBonusReel	= new HydraSlotReel(0,
			                                symbols,
			                                pMathModel.GetBonusWheelProbs(),
			                                6,
			                                GetRectForBonusReel(),
			                                true);

			pBonusReel.AttachHandleReelLandedEventDelegate(HandleBonusReelLandedEvent);
			
			pBonusReel.SetDoesReelWindUpBeforeSpinning(false);
			pBonusReel.SetStandardReelSpinSpeed(0.0022f);
			pBonusReel.SetBounceEnabled(false);
			pBonusReel.SetUseDirectSymbolSizeOption(false);
			pBonusReel.SetAlwaysAdjustReelWhenStopping(false);
			pBonusReel.SetDoesAdjustReelStops(false);
			
			// sets extra introduced slowness for more even spin timings
			pBonusReel.fSlowDownAmount = 0.002f;


			// Used by the slowdown started in the spin-in-progress state.
			pBonusReel.fReelSlowDownDuration = fSlowDownDuration;
			pBonusReel.SetToFadeOut(0.0f);

			bIsActive = false;
		}

		
		public bool GetActiveState()
		{
			return bIsActive;
		}
		
		
		/// <summary>
		/// boltCount is the number of spins. Zero or negative does nothing and leaves every field
		/// unchanged. Otherwise all layers fade in at the same timestamp and the state is set to
		/// spin start.
		/// </summary>
		public void ActivateBonusReel(int boltCount, long betPerLine)
		{
			if(boltCount > 0)
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();
				
				bIsActive	= true;
				iSpinCount = boltCount;
				lBetPerLine = betPerLine;
				iJackpots = new int[boltCount];
				iJackpotIdx = -1;
				
				//reel stuffs
				pBonusReel.RandomizePosition();
				pBonusReel.SetToFadeIn(0.0f);
				
				// grabbed stuffs
				pSprite_Background.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
				pSprite_ReelPointer.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
				pSprite_ReelPointer.QueueStartAnimation(fTime);
				
				// The intro lightning fades in, plays for its animation length, then stops and
				// fades out; the next-spin setup repeats this sequence.
				float duration = pAssetMap_Kronos.ae_BNS_Reel_LightningIntro.GetAnimationDuration();
				pSprite_RespinLightning.QueueStartAnimation(fTime); //BNS_Reel_LightningIntro
				pSprite_RespinLightning.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
				pSprite_RespinLightning.QueueStopAnimation(fTime + duration);
				pSprite_RespinLightning.QueueFade(fTime + duration, 1.0f, 0.0f, 0.0f);
				
				pSprite_Clouds.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
				pSprite_Clouds.QueueStartAnimation(fTime);//BNS_Kronos_FullScreen_Clouds
				
				pSprite_Kronos.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
				pSprite_Kronos.QueueStartAnimation(fTime);//BNS_Reel_Kronos
				
				// The counter is only shown for more than one spin; with boltCount 3 it shows 2, 1
				// and 0 as the spins start.
				if (boltCount > 1){//if one auto spin is expected, then just have to display indicators with respins; 

					pSprite_SpinCountBG.QueueFade(fTime, 0.0f, 1.0f, 0.0f);

					pSprite_SpinCount.QueueFade(fTime, 0.0f, 1.0f, 0.0f); 
				}
				
				iColorType = 0;//blue,green,purple,red,yellow

				iBonusState = BONUS_WHEEL_SPIN_START;
			}
		}
		
		
		/// <summary>
		/// Hides the visuals and drops every queued dummy-timer action, which also cancels pending
		/// delays and sounds. It does not change iBonusState or bIsActive.
		/// </summary>
		public void DeactivateBonusReel()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			pArray_SymbolSpirtes.Clear();
			
			pBonusReel.SetToFadeOut(0.0f);
			pSprite_ReelPointer.Reset();
			pSprite_RespinLightning.Reset();
			
			pSprite_Background.QueueFade(fTime, 1.0f, 0.0f, 0.0f);
			pSprite_Clouds.QueueFade(fTime, 1.0f, 0.0f, 0.0f);
			pSprite_Clouds.QueueStopAnimation(fTime);

			pSprite_Kronos.QueueFade(fTime, 1.0f, 0.0f, 0.0f);
			pSprite_Kronos.QueueStopAnimation(fTime);

			pSprite_AwardedTextAnimation.QueueFade(fTime,1.0f,0.0f,0.0f);
			pSprite_AwardedTextAnimation.QueueStopAnimation(fTime);

			pSprite_AwardedCoinBurst.QueueFade(fTime,1.0f,0.0f,0.0f);
			pSprite_AwardedCoinBurst.QueueStopAnimation(fTime);

			pSprite_AwardedWinAmount.QueueFade(fTime,1.0f,0.0f,0.0f);
			pSprite_SpinCountBG.QueueFade(fTime, 1.0f, 0.0f, 0.0f);
			pSprite_SpinCount.QueueFade(fTime, 1.0f, 0.0f, 0.0f);

			pSprite_DummyTimer.ClearActionsQueue();
		}
		
		
		/// <summary>
		/// Called by the reel when it lands. It stops the looping electricity sound and queues a
		/// 250 ms fade of the spin sound on the dummy timer. That queued fade also holds back
		/// UpdateLogic until it completes.
		/// </summary>
		public virtual void HandleBonusReelLandedEvent(int iReelID)
		{

			float fTime = PhantomUtil.PhantomGetTimeMS();

			pAssetMap_Kronos.pSample_ELECTRICITY_20_SEC.Stop();
			pSprite_DummyTimer.QueueFadeOutSound(fTime, 250.0f, pAssetMap_Kronos.pSample_PROG_WHEEL_SPIN_EQ1, false);

			pAssetMap_Kronos.pSample_PROG_WHEEL_AWARDv2.Play();

			pAssetMap_Kronos.pSample_RESPIN_LIGHTNING_FX.Play();
			int symbolImageIndex = pBonusReel.GetSymbolImageIndex(3);
			// Image index 4 is the one mapped to yellow by GetColorIDFromJackpotSymbol.
			if (symbolImageIndex == 4) {
				pAssetMap_Kronos.pSample_en_US_Kronos.Play();
			}
		}
		
		
		
		
		/// <summary>
		/// Returns the array from the latest activation, or null before any activation.
		/// </summary>
		public  int[] GetListOfJackpotsFromLastActivation()
		{
			return iJackpots;
		}

		/// <summary>
		/// Advances at most one state per call, and none while the dummy timer still has actions.
		/// </summary>
		public virtual void UpdateLogic()
		{
			int j; //generic index.

			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if(pSprite_DummyTimer.ActionsComplete())
			{
				switch(iBonusState)
				{
				case BONUS_WHEEL_SPIN_START:	//stuffs to start respin.
					int nextStop = pMathModel.GetNextBonusWheelStop();
					// The stop index comes from the math model and is the spin's target stop.
					pBonusReel.SpinReel(fTime, fSpinDuration,nextStop, ReelSpinDirections.FORWARDS);

					pAssetMap_Kronos.pSample_PROG_WHEEL_SPIN_EQ1.Play();
					pSprite_DummyTimer.QueuePlaySound(fTime, pAssetMap_Kronos.pSample_ELECTRICITY_20_SEC, true);
					// Decremented before display, so the counter shows the spins left after this
					// one.
					iSpinCount--;
					iJackpotIdx++;
					pSprite_SpinCount.SetText((iSpinCount).ToString());
					// The 100 ms delay keeps the next state from checking the reel immediately.
					pSprite_DummyTimer.QueueDummyAction(fTime, 100.0f);
					
					ToggleKronosColorOverlay(true); 

					iBonusState = BONUS_WHEEL_SPIN_IN_PROGRESS;
					break;
				case BONUS_WHEEL_SPIN_IN_PROGRESS:
					// Slowdown is started only once, when the reel is still spinning, not yet
					// slowing, and its next stop has reached the final stop.
					if (pSprite_DummyTimer.ActionsComplete() && 
					    !pBonusReel.IsDoneSpinning() && 
					    !pBonusReel.bDoingReelSlowDown &&
					    pBonusReel.iNextReelStop == pBonusReel.iFinalReelStop) {
						iBonusState = BONUS_WHEEL_SPIN_SLOWDOWN;
						pBonusReel.StartSlowDown(pBonusReel.fReelSlowDownDuration);	
						pBonusReel.SetOKToStopSpinning(true);
					}
					break;
				case BONUS_WHEEL_SPIN_SLOWDOWN: //wait for slow down to do - no logic at this state yet.
					// Waits for the reel to stop, then adds a 10 ms pause before evaluation.
					if(!pBonusReel.IsSpinning())
					{
						// DO EVAL
						pSprite_DummyTimer.QueueDummyAction(fTime, 10.0f);
						iBonusState = BONUS_WHEEL_EVAL;
					}
					break;
				case BONUS_WHEEL_EVAL:			//evaluate results + prepare visuals
					// Position 3 is the symbol under the pointer; its image index is both recorded
					// and priced.
					int winningSymbolIdx = pBonusReel.GetSymbolImageIndex(3);
					iJackpots[iJackpotIdx] = winningSymbolIdx;
					// Clones positions 1 to 6 as overlay sprites. Non-winners shrink to 0 over
					// 1000 ms. The winner gets two 500 ms scale actions queued at the same start
					// time: to 0.5 and back to 1.
					for (int i=1; i<7; i++) {
						HydraSymbol symbol = pBonusReel.GetReelSymbol(i);
						AnimatingAEComposition clone = symbol.GetAECompSymbolAnimations().At(0).GetAEComp().Clone();
						PhantomSprite spriteBIG = CreateAnimatingAECompSprite(clone, 1.0f);
						spriteBIG.SetMidPosition(symbol.GetMidPosition());
						if (i != 3) {
							spriteBIG.QueueScale(fTime, 1.0f, 0.0f, fSymbolScaleDuration);
						} else {
							spriteBIG.QueueScale(fTime, 1.0f, 0.5f, 500.0f);
							spriteBIG.QueueScale(fTime, 0.5f, 1.0f, 500.0f);
						}
						pArray_SymbolSpirtes.Add(spriteBIG);		
					}

					ShowAwardedPrizeGraphics(fTime,winningSymbolIdx);
					
					// Hides the reel so only the overlays show, then holds for 3000 ms.
					pBonusReel.SetToFadeOut(0.0f);
					pSprite_DummyTimer.QueueDummyAction(fTime + 3000.0f, 0.0f);

					// iSpinCount was already decremented at spin start, so 0 means this was the
					// last spin.
					if(iSpinCount == 0)
					{
						iBonusState = BONUS_WHEEL_EXIT;
					}
					else
					{
						iBonusState = BONUS_WHEEL_NEXT_SPIN_SETUP;
					}
					break;

				case BONUS_WHEEL_NEXT_SPIN_SETUP:	//after intial results are shown, get ready for another spin.						 				

					// Scales back in only the sprites that finished shrinking to 0, i.e. the
					// non-winners.
					for (j = 0; j < pArray_SymbolSpirtes.Size(); j++) {
						PhantomSprite spr = pArray_SymbolSpirtes.At(j);
						if (spr.GetScale() == 0.0f) 
						{
							spr.QueueScale(fTime, 0.0f, 1.0f, fSymbolScaleInDuration);
						} 
					}
					
					float respinLightningDuration = pAssetMap_Kronos.ae_BNS_Reel_LightningIntro.GetAnimationDuration();
					pSprite_RespinLightning.QueueStartAnimation(fTime); //BNS_Reel_LightningIntro
					pSprite_RespinLightning.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
					pSprite_RespinLightning.QueueStopAnimation(fTime + respinLightningDuration);
					pSprite_RespinLightning.QueueFade(fTime + respinLightningDuration, 1.0f, 0.0f, 0.0f);
					
					float flashDuration = pSprite_KronosFlash.GetAEComp().GetAnimationDuration();
					pSprite_KronosFlash.QueueStartAnimation(fTime); 
					pSprite_KronosFlash.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
					pSprite_KronosFlash.QueueStopAnimation(fTime + flashDuration);
					pSprite_KronosFlash.QueueFade(fTime + flashDuration, 1.0f, 0.0f, 0.0f);
					
					iBonusState = BONUS_WHEEL_NEXT_SPIN_READY;

					// Prize graphics are cleared instantly rather than faded.
					pSprite_AwardedTextAnimation.SetFadeLevel(0.0f);
					pSprite_AwardedCoinBurst.SetFadeLevel(0.0f);
					pSprite_AwardedWinAmount.SetFadeLevel(0.0f);

					pSprite_ReelPointer.SetColorType(0);

					// Waits for the scale-in before the ready state.
					pSprite_DummyTimer.QueueDummyAction(fTime + fSymbolScaleInDuration, 0.0f);
					break;
				case BONUS_WHEEL_NEXT_SPIN_READY:	//a new gameplay start

					// Shows the reel again and drops the overlays; the next call starts a new
					// spin.
					pBonusReel.SetToFadeIn(0.0f);
					pArray_SymbolSpirtes.Clear();
					iBonusState = BONUS_WHEEL_SPIN_START;
					break;
				case BONUS_WHEEL_EXIT:				//exits Gameplay loop here
					// The state stays EXIT, so later calls only keep the flag false until the next
					// activation.
					bIsActive = false;
					break;
				default:							
					break;
				}
			}
		}
		
		
		
		
		
		void ShowAwardedPrizeGraphics(float time, int winningSymbolIdx)
		{
			// GetColorIDFromJackpotSymbol also sets iColorType, so the overlay enabled on the next
			// line uses the winning colour.
			pSprite_ReelPointer.SetColorType(GetColorIDFromJackpotSymbol(winningSymbolIdx));
			ToggleKronosColorOverlay(false);
			pSprite_AwardedTextAnimation.QueueFade(time, 1.0f, 0.0f);
			pSprite_AwardedTextAnimation.QueueStartAnimation(time);
			
			pSprite_AwardedCoinBurst.QueueFade(time, 1.0f, 0.0f);
			pSprite_AwardedCoinBurst.QueueStartAnimation(time);

			// The cast happens before the multiply, e.g. amount 50 × 20 per line = 1000 pennies.
			// The third formatting flag is true when the bet per line is 100 or more.
			long winAmount = (long)pMathModel.GetBonusWheelWinAmount(winningSymbolIdx) * lBetPerLine;
			string winAmountStr = HydraUtil.GetFormattedNumberStringFromPennies(
				winAmount,
				true,
				(lBetPerLine >= 100),
				false,
				1, 
				_bShowAsCash);
			
			pSprite_AwardedWinAmount.QueueFade(time,1.0f,0.0f);
			pSprite_AwardedWinAmount.SetText(winAmountStr);
		}
		
		/// <summary>
		/// true disables the tint layer; false enables it and applies pColors_Tint[iColorType].
		/// </summary>
		void ToggleKronosColorOverlay(bool disabled)
		{
			pSprite_Kronos.GetAEComp().SetLayerDisabled(LAYER_Kronos_Color_Overlay, disabled);
			if(!disabled){
				pSprite_Kronos.GetAEComp().SetColorForLayer(LAYER_Kronos_Color_Overlay, pColors_Tint[iColorType]);
				
			}
		}
		
		//=============================================================================
		// assumes symbol id matches my color convention.
		//=============================================================================
		int GetColorIDFromJackpotSymbol(int symbolIdx)
		{
			int rtrn=-1;
			switch(symbolIdx)
			{
			case 1://blue
				rtrn=0;
				break;
			case 0: // diamond sym ==blue
				rtrn=1;
				break;
			case 2:// purple
				rtrn=2;
				break;
			case 3://red
				rtrn=3;
				break;
			case 4://yellow
				rtrn=4;
				break;
			default:
				break;
			}
			iColorType = rtrn;
			return rtrn;
		}
		
		
		
		
		/// <summary>
		/// Overlay symbols update after the reel they cover.
		/// </summary>
		public virtual void UpdateGraphics()
		{
			pSprite_DummyTimer.Update();
			pSprite_Background.Update();
			pBonusReel.Update();
			for (int j = 0; j < pArray_SymbolSpirtes.Size(); j++) {
				pArray_SymbolSpirtes.At(j).Update();
			}
			pSprite_ReelPointer.Update();
			pSprite_RespinLightning.Update();
			pSprite_Clouds.Update();
			pSprite_Kronos.Update();
			pSprite_KronosFlash.Update();
			pSprite_AwardedTextAnimation.Update();
			pSprite_AwardedCoinBurst.Update();
			pSprite_AwardedWinAmount.Update();
			pSprite_SpinCountBG.Update();
			pSprite_SpinCount.Update();
		}
		
		
		/// <summary>
		/// Drawn back to front, so later items layer over the reel and overlays.
		/// </summary>
		public virtual void DrawGraphics()
		{
			pSprite_Background.Draw();
			pBonusReel.Render();
			for (int j = 0; j < pArray_SymbolSpirtes.Size(); j++) {
				pArray_SymbolSpirtes.At(j).Draw();
			}
			pSprite_ReelPointer.Draw();
			pSprite_RespinLightning.Draw();
			pSprite_Clouds.Draw();
			pSprite_Kronos.Draw();
			pSprite_KronosFlash.Draw();
			pSprite_AwardedTextAnimation.Draw();
			pSprite_AwardedCoinBurst.Draw();
			pSprite_AwardedWinAmount.Draw();
			pSprite_SpinCountBG.Draw();
			pSprite_SpinCount.Draw();
		}
		

		
		PhantomRect GetRectForBonusReel()
		{
			return pAssetMap_Kronos.coordLoader.GetRect(iTEXTURE_FRAC_BNS_REEL_BL);
		}
		
		
		/// <summary>
		/// Centres the sprite at (0.5, 0.5) with scale 1; the default fade of 0 starts it hidden.
		/// </summary>
		PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition anim, float fade = 0.0f)
		{
			PhantomSprite sprite = new PhantomSprite();
			PhantomPoint tmpPoint = new PhantomPoint(0.5f, 0.5f);
			
			sprite.CreateFromAnimatingAEComposition(anim);
			sprite.SetMidPosition(tmpPoint);
			sprite.SetScale(1.0f);
			sprite.SetFadeLevel(fade);
			
			return sprite;
		}
		
		
		PhantomSprite CreateParticlesSprite(PhantomParticleSystem particles, float fade = 0.0f)
		{
			PhantomSprite sprite = new PhantomSprite();
			PhantomPoint tmpPoint = new PhantomPoint(0.5f, 0.5f);
			
			sprite.CreateFromParticleSystem(particles);
			sprite.SetMidPosition(tmpPoint);
			// The second SetFadeLevel overrides this one, so only fade takes effect.
			sprite.SetFadeLevel(1.0f);
			sprite.SetFadeLevel(fade);
			return sprite;
		}
	}

}
