/*
 * Drives the visuals and sounds of a four-train pick bonus: trains slide in, blink until one is
 * picked, the pick reveals either a guest count or a crazy-train coin, the other trains show their
 * values, and guests run off the chosen train before everything slides back out. A pick controller
 * calls ResetGFX, PlayIntro, PlayActivateButtons, PlayShowPicked, PlayShowUnpicked, PlayOutro and
 * PlayPayAndLeave in that order, and the float each Play method returns is taken as its duration
 * in milliseconds. Update and Draw must be called every frame so the queued moves, fades and the
 * blink loop advance. State passes between calls through _iChosenTrain, _bIsCrazyTrain,
 * _fTimeToFinishVoiceOver and the shared prize list and guest list.
 */
using Unity.IL2CPP.CompilerServices;
using System;
using System.Collections.Generic;
namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel {
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MonopolySuperGrandHotelMCTrain : IPickemBonusMediaController {
		/// <summary>
		/// Called when a train is picked, with the pick time and true, so an outside character
		/// animation can react in step with the reveal.
		/// </summary>
		public delegate void DelegatePlayMrMonopolyRewardAnim(float fTime, bool bIsReward);

		MonopolySuperGrandHotelAssetMap _assetMap;
		
		CoordLoader _coordLoader;
		
		bool _bIsCrazyTrain;
		
		List<MonopolySuperGrandHotelGuest> _guests;

		/// <summary>
		/// These four indices are shared by every per-train sprite array and by the coordinate
		/// helpers below, so index 0 always means the north train in both places.
		/// </summary>
		const int _iTrainNorthIndex = 0;
		const int _iTrainSouthIndex = 1;
		const int _iTrainEastIndex = 2;
		const int _iTrainWestIndex = 3;

		PhantomSprite _sprite_SoundTimer;
		PhantomSprite[] _sprites_Trains;
		PhantomSprite[] _sprites_TrainAdditive;
		/// <summary>
		/// Holds three sprites, one for each train that was not chosen out of the four.
		/// </summary>
		PhantomSprite[] _sprites_UnpickedGuestCountFonts;
		PhantomSprite _sprite_PickedGuestCountFont;
		PhantomSprite _sprite_CrazyTrainCoin;
		PhantomSprite _sprite_CrazyTrainCoinGrey;
		PhantomSprite _sprite_CrazyTrainReveal;

		PhantomSprite _sprite_PickATrain;
		PhantomSprite _sprite_TrainBlinkTimer;
		/// <summary>
		/// While true, Update keeps restarting the blink cycle on the additive overlays; it is set
		/// in PlayActivateButtons and cleared on pick or reset.
		/// </summary>
		bool _bShouldBlinkTrains;

		public bool bIsCrazyTrain { set { _bIsCrazyTrain = value; } }

		/// <summary>
		/// Set by PlayShowPicked and read later by PlayShowUnpicked and PlayOutro, so those must
		/// run after a pick.
		/// </summary>
		int _iChosenTrain;

		CreditAccumulator _accumulator_GuestCount;

		PhantomPickemPrizeList _prizeList;
		public PhantomPickemPrizeList PrizeList { set { _prizeList = value; } }

		/// <summary>
		/// Absolute time at which the chained voice-over queued in PlayShowPicked ends;
		/// PlayPayAndLeave waits for it.
		/// </summary>
		float _fTimeToFinishVoiceOver;

		DelegatePlayMrMonopolyRewardAnim _delegatePlayMrMonopolyRewardAnim;
		
		public MonopolySuperGrandHotelMCTrain(MonopolySuperGrandHotelAssetMap assetMap, List<MonopolySuperGrandHotelGuest> guestQueue, PhantomSprite sprite_SoundTimer, DelegatePlayMrMonopolyRewardAnim delegatePlayMrMonopolyRewardAnim){
			_assetMap = assetMap;

			_coordLoader = assetMap.Coords;

			_delegatePlayMrMonopolyRewardAnim = delegatePlayMrMonopolyRewardAnim;

			_sprite_SoundTimer = sprite_SoundTimer;

			_sprite_TrainBlinkTimer = new PhantomSprite();

			// Each train gets a body sprite at its off-screen start point and an additive overlay
			// at its resting end point; the overlays never move, because only the bodies travel
			// between the two points.
			_sprites_Trains = new PhantomSprite[4];
			_sprites_TrainAdditive = new PhantomSprite[4];

			for(int i = 0; i < _sprites_Trains.Length; i++){
				_sprites_Trains[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap.texture_Train, GetTrainStartPoint(i));
				_sprites_TrainAdditive[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap.texture_TrainAdditive, GetTrainEndPoint(i));
				_sprites_TrainAdditive[i].SetAdditive(true);
			}

			// South is left at 0 degrees; the other trains are turned so each faces in from its
			// own side, and the overlays get the same angles to stay aligned.
			_sprites_Trains[_iTrainNorthIndex].SetRotation(180f);
			_sprites_Trains[_iTrainEastIndex].SetRotation(270f);
			_sprites_Trains[_iTrainWestIndex].SetRotation(90f);

			_sprites_TrainAdditive[_iTrainNorthIndex].SetRotation(180f);
			_sprites_TrainAdditive[_iTrainEastIndex].SetRotation(270f);
			_sprites_TrainAdditive[_iTrainWestIndex].SetRotation(90f);

			_sprites_UnpickedGuestCountFonts = new PhantomSprite[3];

			for(int i = 0; i < _sprites_UnpickedGuestCountFonts.Length; i++){
				_sprites_UnpickedGuestCountFonts[i] = PhantomSpriteFactory.CreateFontSprite(_assetMap.font_TrainFontGrey, new PhantomPoint(), 1f, string.Empty, 1f);
			}

			_sprite_PickedGuestCountFont = PhantomSpriteFactory.CreateFontSprite(_assetMap.font_TrainFont, new PhantomPoint(), 1f, string.Empty, 1f);
			// The picked train's count is shown through an accumulator so the number can count up
			// instead of appearing at once.
			_accumulator_GuestCount = new CreditAccumulator(_sprite_PickedGuestCountFont);
			_accumulator_GuestCount.bAbbreviateMoneyString = false;

			_sprite_CrazyTrainCoin = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_Bonus_CrazyTrainCoin, new PhantomPoint(0.5f, 0.5f));
			_sprite_CrazyTrainCoinGrey = PhantomSpriteFactory.CreateTextureSprite(_assetMap.texture_CrazyTrainCoinGrey, new PhantomPoint());
			_sprite_CrazyTrainReveal = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_Bonus_CrazyTrainReveal, new PhantomPoint(0.5f, 0.5f));

			_sprite_PickATrain = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_Bonus_Text, new PhantomPoint(0.5f, 0.5f));

			_guests = guestQueue;
		}

		public void Update(){
			for(int i = 0; i < _sprites_Trains.Length; i++){
				_sprites_Trains[i].Update();
			}

			for(int i = 0; i < _sprites_TrainAdditive.Length; i++){
				_sprites_TrainAdditive[i].Update();
			}

			for(int i = 0; i < _sprites_UnpickedGuestCountFonts.Length; i++){
				_sprites_UnpickedGuestCountFonts[i].Update();
			}

			_sprite_PickedGuestCountFont.Update();

			_sprite_CrazyTrainCoin.Update();
			_sprite_CrazyTrainCoinGrey.Update();
			_sprite_CrazyTrainReveal.Update();
			_accumulator_GuestCount.Update();

			_sprite_PickATrain.Update();
			_sprite_TrainBlinkTimer.Update();

			// The blink timer is an empty sprite used only as a clock: once its dummy action has
			// finished, the overlays flash to full and fade out at now + 500 ms, and a new 1000 ms
			// dummy action is queued, so the flash repeats every second while blinking is on.
			if(_bShouldBlinkTrains && _sprite_TrainBlinkTimer.ActionsComplete()){
                float fTime = PhantomUtil.PhantomGetTimeMS();

				for(int i = 0; i < _sprites_TrainAdditive.Length; i++){
					_sprites_TrainAdditive[i].SetFadeLevel(1f);
					_sprites_TrainAdditive[i].QueueFade(fTime + 500f, 1f, 0f, 0f);
				}

				_sprite_TrainBlinkTimer.QueueDummyAction(fTime + 1000f, 0f);
			}
		}

		public void Draw(){
			for(int i = 0; i < _sprites_Trains.Length; i++){
				_sprites_Trains[i].Draw();
			}

			for(int i = 0; i < _sprites_TrainAdditive.Length; i++){
				_sprites_TrainAdditive[i].Draw();
			}

			_sprite_CrazyTrainReveal.Draw();
			_sprite_CrazyTrainCoin.Draw();
			_sprite_CrazyTrainCoinGrey.Draw();

			for(int i = 0; i < _sprites_UnpickedGuestCountFonts.Length; i++){
				_sprites_UnpickedGuestCountFonts[i].Draw();
			}

			_sprite_PickedGuestCountFont.Draw();

			_sprite_PickATrain.Draw();
		}

		/// <summary>
		/// Puts every sprite back to its hidden starting state and stops the blink loop; trains
		/// return to their start points so PlayIntro can slide them in again.
		/// </summary>
		public void ResetGFX(){
			_bShouldBlinkTrains = false;
			_sprite_TrainBlinkTimer.ClearActionsQueue();
			
			for(int i = 0; i < _sprites_Trains.Length; i++){
				_sprites_Trains[i].SetMidPosition(GetTrainStartPoint(i));
				_sprites_Trains[i].SetFadeLevel(0f);
			}

			for(int i = 0; i < _sprites_TrainAdditive.Length; i++){
				_sprites_TrainAdditive[i].SetFadeLevel(0f);
			}

			_sprite_CrazyTrainReveal.SetFadeLevel(0f);
			_sprite_CrazyTrainCoin.SetFadeLevel(0f);
			_sprite_CrazyTrainCoinGrey.SetFadeLevel(0f);

			for(int i = 0; i < _sprites_UnpickedGuestCountFonts.Length; i++){
				_sprites_UnpickedGuestCountFonts[i].SetFadeLevel(0f);
				_sprites_UnpickedGuestCountFonts[i].SetText(string.Empty);
			}

			_sprite_PickedGuestCountFont.SetFadeLevel(0f);
			_accumulator_GuestCount.Reset();

			_sprite_PickATrain.SetFadeLevel(0f);
		}

		/// <summary>
		/// Fades all trains in and slides each from its start point to its end point in parallel,
		/// so the returned duration is one move, 1000 ms.
		/// </summary>
		public float PlayIntro(float fTime){
			float fMoveDurationMs = 1000f;
			
			for(int i = 0; i < _sprites_Trains.Length; i++){
				_sprites_Trains[i].SetFadeLevel(1f);
				_sprites_Trains[i].QueueMove(fTime, GetTrainStartPoint(i), GetTrainEndPoint(i), fMoveDurationMs, PhantomSpriteInterpolationCurveTypes.SWAPPED_EXPONENTIAL, 2f, 1f);
			}

			_sprite_SoundTimer.QueuePlaySound(fTime, _assetMap.sample_LOCOMOTIVE_IN);

			return fMoveDurationMs;
		}

		public float PlayActivateButtons(float fTime){
			_bShouldBlinkTrains = true;
			// Whether this round is a crazy train is decided from the next prize's type: -1 means
			// crazy train.
			_bIsCrazyTrain = _prizeList.CheckNext().iPrizeType == -1;
			
			_sprite_PickATrain.SetFadeLevel(1f);
			_sprite_PickATrain.StartAnimation();

			// One random pick prompt is played; PlayShowPicked later stops all of them, since it
			// cannot tell which one is sounding.
			_assetMap.samples_TB_PICK_RAILROAD[UnityEngine.Random.Range(0, _assetMap.samples_TB_PICK_RAILROAD.Length)].Play();

			return 0f;
		}

		/// <summary>
		/// Reveals the chosen train and builds a chained voice-over: fCurrentSoundTime starts at
		/// fTime and grows by each clip's length so clips play one after another. Only the
		/// crazy-train coin animation adds to fTime, so a normal pick returns 0 and a crazy pick
		/// returns the coin animation's duration.
		/// </summary>
		public float PlayShowPicked(float fTime, int iWinningID){
			int iCurrentPrize = (int)_prizeList.CheckNext().iPrizeValue;

			int iNumMilGuestIndex = 0;
			int iNumBilGuestIndex = 0;
			
			float fOriginalTime = fTime;
			float fCurrentSoundTime = fTime;

			_iChosenTrain = iWinningID;

			for(int i = 0; i < _assetMap.samples_TB_PICK_RAILROAD.Length; i++){
				_assetMap.samples_TB_PICK_RAILROAD[i].Stop();
			}

			// Clearing the shared sound timer drops any sound actions still pending on it before
			// the pick sounds are queued.
			_sprite_SoundTimer.ClearActionsQueue();
			_sprite_SoundTimer.QueueStopSound(fCurrentSoundTime, _assetMap.sample_TYCOON_WAIT);
			_sprite_SoundTimer.QueuePlaySound(fCurrentSoundTime, _assetMap.sample_TYCOON_DEEDPICK, true);

			_delegatePlayMrMonopolyRewardAnim(fTime, true);

			_sprite_PickATrain.SetFadeLevel(0f);
			_sprite_PickATrain.StopAnimation();

			_bShouldBlinkTrains = false;
			_sprite_TrainBlinkTimer.ClearActionsQueue();
			
			// Blinking stops and all overlays are hidden right away, whatever phase the blink
			// cycle was in.
			for(int i = 0; i < _sprites_TrainAdditive.Length; i++){
				_sprites_TrainAdditive[i].SetFadeLevel(0f);
			}

			if(_bIsCrazyTrain){
				_assetMap.sample_CRAZY_TRAIN_PICK.Play();
				_assetMap.sample_TB_CRAZYTRAIN.Play();
				
				fCurrentSoundTime += _assetMap.sample_TB_CRAZYTRAIN.GetSampleLength();

				_sprite_CrazyTrainCoin.SetFadeLevel(1f);
				_sprite_CrazyTrainCoin.SetMidPosition(GetCrazyTrainCoinMidpoint(iWinningID));
				_sprite_CrazyTrainCoin.StartAnimation();

				_sprite_CrazyTrainReveal.SetFadeLevel(1f);
				_sprite_CrazyTrainReveal.SetMidPosition(GetTrainEndPoint(iWinningID));
				_sprite_CrazyTrainReveal.StartAnimation();

				// The reveal reuses the train rotation angles so it lines up with the chosen
				// train.
				switch(iWinningID){
				case _iTrainNorthIndex: _sprite_CrazyTrainReveal.SetRotation(180f); break;
				case _iTrainSouthIndex: _sprite_CrazyTrainReveal.SetRotation(0f); break;
				case _iTrainEastIndex: _sprite_CrazyTrainReveal.SetRotation(270f); break;
				case _iTrainWestIndex: _sprite_CrazyTrainReveal.SetRotation(90f); break;
				}

				fTime += _sprite_CrazyTrainCoin.GetAEComp().GetAnimationDuration();
			}
			else{
				// For a normal pick the clip for the chosen train is picked by the train index, so
				// samples_TB_RR_NAMES needs at least four entries.
				_assetMap.samples_TB_RR_NAMES[iWinningID].Play();
				fCurrentSoundTime += _assetMap.samples_TB_RR_NAMES[iWinningID].GetSampleLength();
			}

			// Counts guests of type 1 and type 2 in the queue; other types are not counted.
			for(int i = 0; i < _guests.Count; i++){
				switch(_guests[i].GuestType){
				case 1: iNumMilGuestIndex++; break;
				case 2: iNumBilGuestIndex++; break;
				}
			}

			// Prize values of 5 and up pick a guest clip starting at index 0, clamped to the last
			// clip: with four clips, a value of 7 gives index 2 and a value of 20 gives index 3.
			if(iCurrentPrize >= 5){
				int iSampleIndex = UnityEngine.Mathf.Min(iCurrentPrize - 5, _assetMap.samples_TB_GUESTS.Length - 1);
				_sprite_SoundTimer.QueuePlaySound(fCurrentSoundTime, _assetMap.samples_TB_GUESTS[iSampleIndex]);
				fCurrentSoundTime += _assetMap.samples_TB_GUESTS[iSampleIndex].GetSampleLength();
			}

			if(iNumMilGuestIndex > 0){
				// A count of 1 plays the first clip and larger counts step up, clamped to the last
				// clip; the same rule holds for the type 2 count below.
				int iSampleIndex = UnityEngine.Mathf.Min(iNumMilGuestIndex - 1, _assetMap.samples_TB_RICHCOUPLE.Length - 1);
				_sprite_SoundTimer.QueuePlaySound(fCurrentSoundTime, _assetMap.samples_TB_RICHCOUPLE[iSampleIndex]);
				fCurrentSoundTime += _assetMap.samples_TB_RICHCOUPLE[iSampleIndex].GetSampleLength();
			}

			if(iNumBilGuestIndex > 0){
				int iSampleIndex = UnityEngine.Mathf.Min(iNumBilGuestIndex - 1, _assetMap.samples_TB_BILLIONAIRE.Length - 1);
				_sprite_SoundTimer.QueuePlaySound(fCurrentSoundTime, _assetMap.samples_TB_BILLIONAIRE[iSampleIndex]);
				fCurrentSoundTime += _assetMap.samples_TB_BILLIONAIRE[iSampleIndex].GetSampleLength();
			}

			_fTimeToFinishVoiceOver = fCurrentSoundTime;

			return fTime - fOriginalTime;
		}

		/// <summary>
		/// Shows the picked value, fills in the other three trains and sends the guests running off
		/// the chosen train. Guest starts are staggered by 100 ms; for example, three guests at
		/// fTime 0 return 300 + 500 = 800 ms, while a crazy train returns at least 1500 + 1000 =
		/// 2500 ms.
		/// </summary>
		public float PlayShowUnpicked(float fTime){
			float fOriginalTime = fTime;

			float fMoveDurationMs = 1000f;
			float fExplodeHoldMs = _bIsCrazyTrain ? 1500f: 0f;
			float fFadeAfterDurationMs = 1000f;

			_sprite_PickedGuestCountFont.SetMidPosition(GetCountFontMidpoint(_iChosenTrain));
			_sprite_PickedGuestCountFont.SetFadeLevel(1f);
			// The picked prize is taken first with GetNext, then one more per unpicked train in
			// the loop below, so the prize list is consumed in that order.
			_accumulator_GuestCount.Add(_prizeList.GetNext().iPrizeValue, fExplodeHoldMs, fTime);

			int countFonts = 0;

			// countFonts walks the train indices and skips the chosen one: with train 1 chosen,
			// the three fonts land on trains 0, 2 and 3; with train 3 chosen they land on 0, 1 and
			// 2.
			for(int i = 0; i < _sprites_UnpickedGuestCountFonts.Length; i++){
				if(countFonts == _iChosenTrain){
					countFonts++;
				}

				PhantomPickemPrize prize = _prizeList.GetNext();

				// An unpicked crazy-train prize shows the grey coin instead of a number, and that
				// font sprite stays hidden with the empty text ResetGFX left in it.
				if(prize.iPrizeType == -1){
					_sprite_CrazyTrainCoinGrey.SetMidPosition(GetCountFontMidpoint(countFonts));
					_sprite_CrazyTrainCoinGrey.SetFadeLevel(1f);
				}
				else{
					_sprites_UnpickedGuestCountFonts[i].SetMidPosition(GetCountFontMidpoint(countFonts));
					_sprites_UnpickedGuestCountFonts[i].SetFadeLevel(1f);
					_sprites_UnpickedGuestCountFonts[i].SetText(prize.iPrizeValue.ToString());
				}

				countFonts++;
			}

			for(int i = 0; i < _guests.Count; i++){
				MonopolySuperGrandHotelGuest guest = _guests[i];
				// Each guest is first placed at the chosen train's start point and then runs to a
				// slot position given by its index in the queue.
				guest.SetMidPosition(GetTrainStartPoint(_iChosenTrain));
				guest.RunTo(fTime, GetTrainStartPoint(_iChosenTrain), GetGuestTargetPoint(i, _assetMap.Coords), fMoveDurationMs);
				
				fTime += 100f;
			}

			// For a crazy train the step must last at least until the explode hold plus the
			// follow-up fade have passed, even with few guests.
			fTime = _bIsCrazyTrain ? UnityEngine.Mathf.Max(fTime + (fMoveDurationMs / 2f), fOriginalTime + fExplodeHoldMs + fFadeAfterDurationMs): fTime + (fMoveDurationMs / 2f);

			return fTime - fOriginalTime;
		}

		/// <summary>
		/// Reverses the intro: every train slides from its end point back to its start point and
		/// fades out when the move finishes. On a crazy train the reveal slides out with the chosen
		/// train. Returns 1000 ms.
		/// </summary>
		public float PlayOutro(float fTime){
			float fMoveDurationMs = 1000f;

			if(_bIsCrazyTrain){
				_sprite_CrazyTrainCoin.SetFadeLevel(0f);
				_sprite_CrazyTrainReveal.QueueMove(fTime, GetTrainEndPoint(_iChosenTrain), GetTrainStartPoint(_iChosenTrain), fMoveDurationMs, PhantomSpriteInterpolationCurveTypes.EXPONENTIAL, 2f, 1f);
				_sprite_CrazyTrainReveal.QueueFade(fTime + fMoveDurationMs, 1f, 0f, 0f);
			}

			_sprite_CrazyTrainCoinGrey.SetFadeLevel(0f);
			_sprite_PickedGuestCountFont.SetFadeLevel(0f);

			for(int i = 0; i < _sprites_UnpickedGuestCountFonts.Length; i++){
				_sprites_UnpickedGuestCountFonts[i].SetFadeLevel(0f);
			}

			for(int i = 0; i < _sprites_Trains.Length; i++){
				_sprites_Trains[i].QueueMove(fTime, GetTrainEndPoint(i), GetTrainStartPoint(i), fMoveDurationMs, PhantomSpriteInterpolationCurveTypes.EXPONENTIAL, 2f, 1f);
				_sprites_Trains[i].QueueFade(fTime + fMoveDurationMs, 1f, 0f, 0f);
			}

			_sprite_SoundTimer.QueuePlaySound(fTime, _assetMap.sample_LOCOMOTIVE_OUT);

			return fMoveDurationMs;
		}

		/// <summary>
		/// Waits only for what is left of the voice-over queued at pick time; if that has already
		/// ended it returns 0 instead of a negative time.
		/// </summary>
		public float PlayPayAndLeave(float fTime){
			float fRemainingTime = _fTimeToFinishVoiceOver - fTime;

			return (fRemainingTime > 0f) ? fRemainingTime: 0f;
		}

		public void DeInit() {}

		/// <summary>
		/// Always false, so each round takes exactly one pick.
		/// </summary>
		public bool ShouldPickAgain(int iWinningID){
			return false;
		}
		#region CoordLoader Helper Funcitons
		/// <summary>
		/// Maps a train index to its coordinate in the asset map's coordinate loader; an index
		/// outside 0 to 3 gets a default point. The three helpers below follow the same pattern.
		/// </summary>
		PhantomPoint GetTrainStartPoint(int iTrainIndex){
			switch(iTrainIndex){
				case _iTrainNorthIndex: return _coordLoader.GetMidPoint(206);
				case _iTrainSouthIndex: return _coordLoader.GetMidPoint(198);
				case _iTrainEastIndex: return _coordLoader.GetMidPoint(210);
				case _iTrainWestIndex: return _coordLoader.GetMidPoint(202);
				default: return new PhantomPoint();
			}
		}

		PhantomPoint GetTrainEndPoint(int iTrainIndex){
			switch(iTrainIndex){
				case _iTrainNorthIndex: return _coordLoader.GetMidPoint(205);
				case _iTrainSouthIndex: return _coordLoader.GetMidPoint(197);
				case _iTrainEastIndex: return _coordLoader.GetMidPoint(209);
				case _iTrainWestIndex: return _coordLoader.GetMidPoint(201);
				default: return new PhantomPoint();
			}
		}

		PhantomPoint GetCountFontMidpoint(int iTrainIndex){
			switch(iTrainIndex){
				case _iTrainNorthIndex: return _coordLoader.GetMidPoint(207);
				case _iTrainSouthIndex: return _coordLoader.GetMidPoint(199);
				case _iTrainEastIndex: return _coordLoader.GetMidPoint(211);
				case _iTrainWestIndex: return _coordLoader.GetMidPoint(203);
				default: return new PhantomPoint();
			}
		}

		PhantomPoint GetCrazyTrainCoinMidpoint(int iTrainIndex){
			switch(iTrainIndex){
				case _iTrainNorthIndex: return _coordLoader.GetMidPoint(208);
				case _iTrainSouthIndex: return _coordLoader.GetMidPoint(200);
				case _iTrainEastIndex: return _coordLoader.GetMidPoint(212);
				case _iTrainWestIndex: return _coordLoader.GetMidPoint(204);
				default: return new PhantomPoint();
			}
		}

		/// <summary>
		/// Guest numbers 0 to 20 map to coordinate IDs 122 to 142 in order (guest 3 gives 125); any
		/// other number falls back to 122, so guests past the twenty-first share the first slot.
		/// </summary>
		PhantomPoint GetGuestTargetPoint(int iGuestNumber, CoordLoader coord){
			int iCoordID = 0;

			switch(iGuestNumber){
				case 0: iCoordID = 122; break;
				case 1: iCoordID = 123; break;
				case 2: iCoordID = 124; break;
				case 3: iCoordID = 125; break;
				case 4: iCoordID = 126; break;
				case 5: iCoordID = 127; break;
				case 6: iCoordID = 128; break;
				case 7: iCoordID = 129; break;
				case 8: iCoordID = 130; break;
				case 9: iCoordID = 131; break;
				case 10: iCoordID = 132; break;
				case 11: iCoordID = 133; break;
				case 12: iCoordID = 134; break;
				case 13: iCoordID = 135; break;
				case 14: iCoordID = 136; break;
				case 15: iCoordID = 137; break;
				case 16: iCoordID = 138; break;
				case 17: iCoordID = 139; break;
				case 18: iCoordID = 140; break;
				case 19: iCoordID = 141; break;
				case 20: iCoordID = 142; break;
				default: iCoordID = 122; break;
			}

			return (iCoordID == -1) ? new PhantomPoint(): coord.GetMidPoint(iCoordID);
		}
		#endregion
		#region Train Helper Functions
		/// <summary>
		/// Returns true when no guest in the queue has type 0, which includes an empty queue.
		/// </summary>
		bool IsTrainCrazy(){
			bool isTrainCrazy = true;
			
			for(int i = 0; i < _guests.Count; i++){
				if(_guests[i].GuestType == 0){
					isTrainCrazy = false;
					break;
				}
			}

			return isTrainCrazy;
		}
		#endregion
    }

}
