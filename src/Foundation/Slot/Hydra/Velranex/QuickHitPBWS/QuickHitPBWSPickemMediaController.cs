/*
 * Drives the pick-em screen: the tile sprites, the per-prize red dots, the chasers and sparkles
 * for winning picks, transitions and sounds. A click chooses only which tile is uncovered; the
 * prize shown there is always the next entry in the prize list, taken in order through _iPick. The
 * Perform methods queue fades, animations and sounds from a start time and return how many
 * milliseconds they added, and the bonus round waits for that long. InitMediaController must run
 * before any pick, Reset or FadeOut, because it allocates the per-tile and per-prize arrays.
 */
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitPBWS{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitPBWSPickemMediaController{
        private QuickHitPBWSAssetMap _pAssetMap;
		
		/// <summary>
		/// Prize type that counts as the winning one; a pick of this type or of a wild gets a
		/// chaser and marks its tile as a winner.
		/// </summary>
		private int _iWinnerEnum;
		/// <summary>
		/// Reveal count for each non-wild prize type 0 to 5, which is also the index of the next
		/// red dot to light for that type.
		/// </summary>
		private int[] iNumberOfRevealed;
		/// <summary>
		/// For each of the three chaser slots, the slot index if a wild was placed there, otherwise
		/// -1; only those slots get a sparkle on a match.
		/// </summary>
		private int[] iNumberOfWildsRevealed;
		/// <summary>
		/// Index of the next prize-list entry to reveal; it rises by one per pick.
		/// </summary>
		private int _iPick;
		/// <summary>
		/// Next free chaser slot; slots 0 to 2 are filled in pick order and later winning picks get
		/// no chaser.
		/// </summary>
		private int _iChaserTracker;
		
		private bool[] _bRevealed;
		private bool[] _bWinner;
		
		private PhantomPickemPrizeList _pList_Prizes;
		
		private PhantomRect[] _pRects_PickemRects;
		private PhantomRect _pRect_Picked;
		
		private PhantomSprite _pSprite_Transin;
        private PhantomSprite _pSprite_Transout;
        private PhantomSprite _pSprite_BackGround;
        /// <summary>
        /// Has no image; it serves only as a timeline so that sounds can be queued at future times.
        /// </summary>
        private PhantomSprite _pSprite_Sounds;
		private PhantomSprite _pSprite_TopBanner;
		
		private PhantomSprite[] _pSprites_RedChasers;	
		private PhantomSprite[] _pSprites_WildSparkle;
		private PhantomSprite[] _pSprites_AwardedPrizes;
		private PhantomSprite[] _pSprites_Shadows;
		private PhantomSprite[] _pSprites_LosingPrizes;	
		private PhantomSprite[][] _pSprites_RedDots;
		
		/// <summary>
		/// Both transitions come from the same asset call; the banner starts fully faded out and is
		/// faded in halfway through a transition.
		/// </summary>
		public QuickHitPBWSPickemMediaController(QuickHitPBWSAssetMap pAssetMap){
			_pAssetMap = pAssetMap;

            _pSprite_Transin = _pAssetMap.GetTranstionSprite();
            _pSprite_Transout = _pAssetMap.GetTranstionSprite();
            _pSprite_Transout.IsAnimationPlaybackFlipped();
            _pSprite_BackGround = _pAssetMap.GetPickemBackGround();
			_pSprites_RedDots = _pAssetMap.GetRedDotsSprites();
			_pSprites_RedChasers = _pAssetMap.GetRedChasers();
			_pSprites_WildSparkle = _pAssetMap.GetWildSparkles();
			_pSprite_TopBanner = _pAssetMap.GetBannerForBonus(QuickHitPBWSSlotEnums.BONUS_PICKEM);
			_pSprite_TopBanner.SetFadeLevel(0);
			_pSprite_Sounds = new PhantomSprite();
		}

		/// <summary>
		/// The arrays are recreated on every call, so no tile, count or wild state carries over
		/// from an earlier bonus.
		/// </summary>
		public void InitMediaController(long iBetPerLine, long lTotalBetAmount, PhantomPickemPrizeList pList, int iWinningScenrio){
			int i = 0;
			_pList_Prizes = pList;
			_pSprites_AwardedPrizes = _pAssetMap.GetPickemSprites(_pList_Prizes);
			_pRects_PickemRects = _pAssetMap.GetPickemWinRect();
			_pSprites_Shadows = _pAssetMap.GetShadowAeComps(QuickHitPBWSSlotEnums.PICKEM_SYMBOL_COUNT);
			_pSprites_LosingPrizes = _pAssetMap.GetRandomLosingPrizes(QuickHitPBWSSlotEnums.PICKEM_SYMBOL_COUNT);

            _iPick = 0;
			_iChaserTracker = 0;
			_iWinnerEnum = iWinningScenrio;

			_bWinner = new bool[QuickHitPBWSSlotEnums.PICKEM_SYMBOL_COUNT];
			for(i = 0; i < _bWinner.Length; i++){
				_bWinner[i] = false;
			}

			// PICK_COUNT - 1 gives six slots, one per non-wild prize type; the wild type has no
			// counter.
			iNumberOfRevealed = new int[QuickHitPBWSSlotEnums.PICK_COUNT - 1];
			for(i = 0; i < iNumberOfRevealed.Length; i++){
				iNumberOfRevealed[i] = 0;
			}
			
			_bRevealed = new bool[QuickHitPBWSSlotEnums.PICKEM_SYMBOL_COUNT];
			for(i = 0; i < _bRevealed.Length; i++){
				_bRevealed[i] = false;
			}
			
			iNumberOfWildsRevealed = new int[3];
			for(i = 0; i < iNumberOfWildsRevealed.Length; i++){
				iNumberOfWildsRevealed[i] = -1;
			}
		}
		
		/// <summary>
		/// Returns only the entering transition's duration; see PerformTrans for how that duration
		/// is made up.
		/// </summary>
		public float PerformIntro(float fTime){
            float fLocalTime = fTime;
			fTime += PerformTrans(true, fTime);
			return (fTime - fLocalTime);
		}
		
		/// <summary>
		/// Fades in and starts the background, crossfades the drum fill into the intro sound over
		/// 100 ms, and returns the background animation's length; the pick loop starts at once
		/// rather than being queued.
		/// </summary>
		public float PerformWaitingForPick(float fTime)
        {
			float fLocalTime = fTime;
			
			_pSprite_BackGround.QueueFade(fTime, _pSprite_BackGround.GetFadeLevel(),1f,0f);
			_pSprite_BackGround.QueueStartAnimation(fTime);
			_pSprite_Sounds.QueueFadeOutSound(fTime, 100, _pAssetMap.pSample_DrumFill, false);
			_pSprite_Sounds.QueueFadeInSound(fTime, 100, _pAssetMap.pSample_FreeGameIntro, false, 100);
			fTime += _pSprite_BackGround.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1);
			
			_pAssetMap.pSample_QHBW_PickLoop.Loop(80f);
			
			return (fTime - fLocalTime);
		}
		
		/// <summary>
		/// GetPrizeWithHighestCount is read before this pick changes any count, so a wild can
		/// complete the type that already had two reveals.
		/// </summary>
		public float PerformClick(PhantomPoint pPoint, float fTime){
			int i = GetPrizeWithHighestCount();
			int j;
			int iPrizeType = _pList_Prizes.prizes[_iPick].iPrizeType;
			float fLocalTime = fTime;			
			_pSprites_AwardedPrizes[_iPick].SetMidPosition(_pRect_Picked.Center());
			_pSprites_AwardedPrizes[_iPick].QueueFade(fTime, _pSprites_AwardedPrizes[_iPick].GetFadeLevel(), 1f, 0f);
			_pSprites_AwardedPrizes[_iPick].QueuePlaySound(fTime, _pAssetMap.pSample_QHBW_Select);
			
			_pSprites_AwardedPrizes[_iPick].QueueStartAnimation(fTime);
			fTime += _pSprites_AwardedPrizes[_iPick].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1);
			
			// A non-wild lights the red dot at that type's current count before the count is
			// raised, so the first reveal of a type lights dot 0.
			if(iPrizeType != QuickHitPBWSSlotEnums.PICK_WILD_PLUS_5_FS){
				_pSprites_RedDots[iPrizeType][iNumberOfRevealed[iPrizeType]].QueueFade(fTime, _pSprites_RedDots[iPrizeType][iNumberOfRevealed[iPrizeType]].GetFadeLevel(), 1f, 0f);
			} else if(iPrizeType == QuickHitPBWSSlotEnums.PICK_WILD_PLUS_5_FS){
				WildHandler(fTime);
			}
			
			SetWinningTiles(iPrizeType);

			if(iPrizeType != QuickHitPBWSSlotEnums.PICK_WILD_PLUS_5_FS){
				iNumberOfRevealed[iPrizeType]++;
			}

			// Match three occurs when the leading type or this pick's type reaches 3; for example,
			// if type 2 has two reveals, a wild raises every count and type 2 hits 3. The type
			// guard keeps a wild from indexing the six-slot count array.
			if((i != -1 && iNumberOfRevealed[i] == 3) || (iPrizeType < QuickHitPBWSSlotEnums.PICK_WILD_PLUS_5_FS && iNumberOfRevealed[iPrizeType] == 3)){
				if(_iWinnerEnum == QuickHitPBWSSlotEnums.PICK_20_FS_3X_MULT){
					_pAssetMap.pSample_PickIntro.Play();
				}
				// The match sound starts 100 ms after the reveal animation; the 20-spin scenario
				// also gets its own match sample and an extra intro sound.
				_pSprite_Sounds.QueuePlaySound(fTime + 100, _iWinnerEnum == QuickHitPBWSSlotEnums.PICK_20_FS_3X_MULT ? _pAssetMap.pSample_Match_20FreeGames : _pAssetMap.pSample_MatchThree);
				for(j = 0; j < _pSprites_RedChasers.Length; j++){
					_pSprites_RedChasers[j].QueueFade(fTime, _pSprites_RedChasers[j].GetFadeLevel(), 1f, 0f);
					_pSprites_RedChasers[j].QueueStartAnimation(fTime);
					if(iNumberOfWildsRevealed[j] != -1){
						_pSprites_WildSparkle[j].QueueFade(fTime, _pSprites_WildSparkle[j].GetFadeLevel(), 1f, 0f);
						_pSprites_WildSparkle[j].QueueStartAnimation(fTime);
					}
				}
				
				// Unrevealed tiles get a shadow and a random losing prize; revealed tiles that did
				// not win get only a shadow, and winning tiles stay uncovered.
				for(j = 0; j < _pSprites_Shadows.Length; j++){
					if(!_bRevealed[j]){
						_pSprites_Shadows[j].SetMidPosition(_pRects_PickemRects[j].Center());
						_pSprites_LosingPrizes[j].SetMidPosition(_pRects_PickemRects[j].Center());
						_pSprites_Shadows[j].QueueFade(fTime, _pSprites_Shadows[j].GetFadeLevel(),1f ,0f);
						_pSprites_LosingPrizes[j].QueueFade(fTime, _pSprites_LosingPrizes[j].GetFadeLevel(), 1f, 0f);
						_pSprites_Shadows[j].QueueStartAnimation(fTime);
					}
					else if(_bRevealed[j] && !_bWinner[j]){
						_pSprites_Shadows[j].SetMidPosition(_pRects_PickemRects[j].Center());
						_pSprites_Shadows[j].QueueFade(fTime, _pSprites_Shadows[j].GetFadeLevel(), 1f, 0f);
						_pSprites_Shadows[j].QueueStartAnimation(fTime);
					}
				}

				// A fixed 2500 ms hold is added so the match display stays on screen before the
				// bonus round moves on.
				fTime += 2500;
			}
			_iPick++;
			
			return (fTime - fLocalTime);
		}
		
		/// <summary>
		/// Uses the same count, chaser and wild logic as PerformClick but queues nothing, and it
		/// does not mark any tile as revealed or set the picked rect.
		/// </summary>
		public void PerformSimulatedClick(){
			int iPrizeType = _pList_Prizes.prizes[_iPick].iPrizeType;
			
			if(iPrizeType == QuickHitPBWSSlotEnums.PICK_WILD_PLUS_5_FS){
				WildHandler(PhantomUtil.PhantomGetTimeMS());
			}
			
			SetWinningTiles(iPrizeType);

			if(iPrizeType != QuickHitPBWSSlotEnums.PICK_WILD_PLUS_5_FS){
				iNumberOfRevealed[iPrizeType]++;
			}

			_iPick++;
		}

		/// <summary>
		/// A wild lights the next red dot of every non-wild type and raises every count by one.
		/// </summary>
		private void WildHandler(float fTime){
			for(int i = 0; i < iNumberOfRevealed.Length; i++){
				if(iNumberOfRevealed[i] == 2){
					_pSprites_RedDots[i][iNumberOfRevealed[i]].QueueFade(fTime, _pSprites_RedDots[i][iNumberOfRevealed[i]].GetFadeLevel(), 1f, 0f);
					iNumberOfRevealed[i] += 1;
				}
				else{
					_pSprites_RedDots[i][iNumberOfRevealed[i]].QueueFade(fTime, _pSprites_RedDots[i][iNumberOfRevealed[i]].GetFadeLevel(), 1f, 0f);
					iNumberOfRevealed[i] += 1;
				}
			}
		}
		
		private void SetWinningTiles(int iPrizeType){
			if(iPrizeType == _iWinnerEnum || iPrizeType == QuickHitPBWSSlotEnums.PICK_WILD_PLUS_5_FS){
				if(_iChaserTracker < 3){
					_pSprites_RedChasers[_iChaserTracker].SetMidPosition(_pRect_Picked.Center());
					if(iPrizeType == QuickHitPBWSSlotEnums.PICK_WILD_PLUS_5_FS){
						_pSprites_WildSparkle[_iChaserTracker].SetMidPosition(_pRect_Picked.Center());
						iNumberOfWildsRevealed[_iChaserTracker] = _iChaserTracker;
					}
					_iChaserTracker++;
				}
				
			}
		}
		
		/// <summary>
		/// Returns the first type with two reveals, else the first with one, else -1; for example,
		/// counts {1,0,2,0,0,0} give 2, and a type already at 3 is never returned.
		/// </summary>
		private int GetPrizeWithHighestCount(){
			int i = 0;
			for(i = 0; i < iNumberOfRevealed.Length; i++){
				if(iNumberOfRevealed[i] > 0 && iNumberOfRevealed[i] == 2){
					return i;
				}
			}
			for(i = 0; i < iNumberOfRevealed.Length; i++){
				if(iNumberOfRevealed[i] > 0 && iNumberOfRevealed[i] == 1){
					return i;
				}
			}
			return -1;
		}
		
		public float PerformOutro(float fTime){
			float fLocalTime = fTime;
			
			fTime += PerformTrans(false, fTime);
			FadeOutPickemStuff(fTime);
			
			return (fTime - fLocalTime);
		}
		
		/// <summary>
		/// Entering adds the drum-fill length before the animation starts; exiting plays the intro
		/// sound and starts at once. Both add half the animation, so with a 1000 ms drum fill and a
		/// 2000 ms animation entering returns 2000 and exiting returns 1000.
		/// </summary>
		public float PerformTrans(bool bEntering, float fTime){
			float fLocalTime = fTime;
			
			PhantomSprite pSprite = bEntering ? _pSprite_Transin : _pSprite_Transout;
			pSprite.QueueFade(fTime, pSprite.GetFadeLevel(), 1f, 0f);
			
			
			if(bEntering){
				_pSprite_Sounds.QueuePlaySound(fTime, _pAssetMap.pSample_DrumFill);
				fTime += _pAssetMap.pSample_DrumFill.GetSampleLength();
			}else{
				_pSprite_Sounds.QueuePlaySound(fTime, _pAssetMap.pSample_FreeGameIntro);
			}

			pSprite.QueueStartAnimation(fTime);
			
			// The banner fades in at the transition's midpoint, and the duration returned ends
			// there too.
			fTime += pSprite.GetAEComp().GetAnimationDuration(-1, -1, -1) / 2f;
			
			_pSprite_TopBanner.QueueFade(fTime, _pSprite_TopBanner.GetFadeLevel(), 1f, 0f);
			
			return (fTime-fLocalTime);
		}

		/// <summary>
		/// Sets the winning type to -1 so that no prize type can match until InitMediaController
		/// runs again.
		/// </summary>
		public void Reset(){
            _iPick = 0;
            _iWinnerEnum = -1;
            _iChaserTracker = 0;

			int i;
			for(i = 0; i < iNumberOfRevealed.Length; i++){
				iNumberOfRevealed[i] = 0;
			}
			
			for(i = 0; i < _bRevealed.Length; i++){
				_bRevealed[i] = false;
			}
			
			for(i = 0; i < _bWinner.Length; i++){
				_bWinner[i] = false;
			}

			for(i = 0; i < iNumberOfWildsRevealed.Length; i++){
				iNumberOfWildsRevealed[i] = -1;
			}
		}
		
		/// <summary>
		/// Takes the first unrevealed tile that contains the point, records it as the picked rect
		/// and marks it revealed. The winner flag depends on the next prize-list entry, not on the
		/// tile. It returns false if the point is on no tile or only on revealed ones.
		/// </summary>
		public bool IsClickInsideOfRect(PhantomPoint pPoint){
			for(int i = 0; i < _pRects_PickemRects.Length; i++){
				if(_pRects_PickemRects[i].Contains(pPoint) && !_bRevealed[i]){
					_pRect_Picked = _pRects_PickemRects[i];
					_bRevealed[i] = true;
					if(_iWinnerEnum == _pList_Prizes.prizes[_iPick].iPrizeType || _pList_Prizes.prizes[_iPick].iPrizeType == QuickHitPBWSSlotEnums.PICK_WILD_PLUS_5_FS){
						_bWinner[i] = true;
					}
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Becomes true once every prize-list entry has been revealed, whether by click or by
		/// simulation.
		/// </summary>
		public bool BonusShouldEnd(){
			return _iPick == _pList_Prizes.prizes.Count;
		}
		
		/// <summary>
		/// Layers are drawn back to front: background, prizes, dots, losing prizes, shadows,
		/// chasers, sparkles and banner. The transitions come last, clipped to their own rect so
		/// they cover the rest.
		/// </summary>
		public void Draw(){
            _pSprite_BackGround.Draw();

			// The null checks are needed because these arrays exist only after
			// InitMediaController.
			for(int i = 0; (_pSprites_AwardedPrizes != null) && i < _pSprites_AwardedPrizes.Length; i++){
				_pSprites_AwardedPrizes[i].Draw();
			}
			
			for(int i = 0; i < _pSprites_RedDots.Length; i++){
				for(int j = 0; j < _pSprites_RedDots[i].Length; j++){
					_pSprites_RedDots[i][j].Draw();
				}
			}
			
			for(int i = 0; (_pSprites_LosingPrizes != null) && i < _pSprites_LosingPrizes.Length; i++){
				_pSprites_LosingPrizes[i].Draw();
			}
			
			for(int i = 0; (_pSprites_Shadows != null) && i < _pSprites_Shadows.Length; i++){
				_pSprites_Shadows[i].Draw();
			}
			
			for(int i = 0; i < _pSprites_RedChasers.Length; i++){
				_pSprites_RedChasers[i].Draw();
			}
			
			for(int i = 0; i < _pSprites_WildSparkle.Length; i++){
				_pSprites_WildSparkle[i].Draw();
			}

            _pSprite_TopBanner.Draw();

            DrawUtils.SetClipRect(_pAssetMap.cl_pCoords.GetRect(QuickHitPBWSSlotEnums.COORDS_TransClipRect));
            _pSprite_Transin.Draw();
            _pSprite_Transout.Draw();
            DrawUtils.UnSetClipRect();
		}
		
		public void Update(){
            // The background must ALWAYS be updated.
            _pSprite_BackGround.Update();

            for (int i = 0; (_pSprites_AwardedPrizes != null) && i < _pSprites_AwardedPrizes.Length; i++){
                _pSprites_AwardedPrizes[i].Update();
            }
			
			for(int i = 0; i < _pSprites_RedDots.Length; i++){
				for(int j = 0; j < _pSprites_RedDots[i].Length; j++){
					_pSprites_RedDots[i][j].Update();
				}
			}
			
			for(int i = 0; (_pSprites_LosingPrizes != null) && i < _pSprites_LosingPrizes.Length; i++){
				_pSprites_LosingPrizes[i].Update();
			}
			
			for(int i = 0; (_pSprites_Shadows != null) && i < _pSprites_Shadows.Length; i++){
				_pSprites_Shadows[i].Update();
			}
			
			for(int i = 0; i < _pSprites_RedChasers.Length; i++){
				_pSprites_RedChasers[i].Update();
			}
			
			for(int i = 0; i < _pSprites_WildSparkle.Length; i++){
				_pSprites_WildSparkle[i].Update();
			}

            _pSprite_Transin.Update();
            _pSprite_Transout.Update();
			_pSprite_Sounds.Update();
			_pSprite_TopBanner.Update();
        }

        /// <summary>
        /// Fades all pick-em layers to zero and fades out the pick loop over 100 ms. The exit
        /// transition itself is not faded.
        /// </summary>
        private void FadeOutPickemStuff(float fTime)
        {
            _pSprite_BackGround.QueueFade(fTime, _pSprite_BackGround.GetFadeLevel(), 0, 0f);
            _pSprite_Transin.QueueFade(fTime, _pSprite_Transin.GetFadeLevel(), 0, 0f);
			_pAssetMap.pSample_QHBW_PickLoop.SetFadeOut(100f);
			_pSprite_TopBanner.QueueFade(fTime, _pSprite_TopBanner.GetFadeLevel(), 0f, 0f);
			
			int i;
			
			for(i = 0; i < _pSprites_AwardedPrizes.Length; i++){
				_pSprites_AwardedPrizes[i].QueueFade(fTime, _pSprites_AwardedPrizes[i].GetFadeLevel(), 0f, 0f);
			}
			
			for(i = 0; i < _pSprites_RedChasers.Length; i++){
				_pSprites_RedChasers[i].QueueFade(fTime, _pSprites_RedChasers[i].GetFadeLevel(), 0f, 0f);
			}
			
			for(i = 0; i < _pSprites_WildSparkle.Length; i++){
				_pSprites_WildSparkle[i].QueueFade(fTime, _pSprites_WildSparkle[i].GetFadeLevel(), 0f, 0f);
			}
			
			for(i = 0; i < _pSprites_RedDots.Length; i++){
				for(int j = 0; j < _pSprites_RedDots[i].Length; j++){
					_pSprites_RedDots[i][j].QueueFade(fTime, _pSprites_RedDots[i][j].GetFadeLevel(), 0f, 0f);
				}
			}
			
			for(i = 0; i < _pSprites_LosingPrizes.Length; i++){
				_pSprites_LosingPrizes[i].QueueFade(fTime, _pSprites_LosingPrizes[i].GetFadeLevel(), 0f, 0f);
			}
			
			for(i = 0; i < _pSprites_Shadows.Length; i++){
				_pSprites_Shadows[i].QueueFade(fTime, _pSprites_Shadows[i].GetFadeLevel(), 0f, 0f);
			}
        }
    }
}
