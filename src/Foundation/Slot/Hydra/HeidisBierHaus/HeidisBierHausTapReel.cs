/*
 * Runs the tap-reel feature. It picks which of six reels are tapped, either from cheat flags, from
 * the math model, or from the math model's guaranteed taps on a chosen free spin. For those reels
 * it queues the character tap, the voice and beer-fill sounds and the beer-fill animations one
 * after another, and it turns every symbol on a tapped reel wild. The chosen pattern is kept in
 * bAutoTapReels or bRewardTapReels, so GetAutoTapReels or GetRewardTapReels must run before the
 * matching delay method and before SetTapReel. The pattern is also stored per game mode, so the
 * filled glasses can be redrawn when a base or free game resumes. Update and Draw drive the six
 * beer-fill sprites.
 */
using System;

using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
  /// <summary>
  /// Main turn to wild class.  Calls the component classes.
  /// </summary>
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
  public class HeidisBierHausTapReel
  {
    #region Variables

      //Reference holders.
      private HeidisBierHausAssetMap _assetMap_HBH;
      private HeidisBierHausMathModel _mathModel_HBH;
      private PhantomArrayList<HydraReelSet> _reelSets_HBH;
      private HeidisBierHausCharacterAnimation _charAnim;
      
      /// <summary>
      /// Set by GetAutoTapReels when a reel is tapped, and by GetRewardTapReels when taps are
      /// returned. Cleared by MainSpinClear and FreeSpinClear.
      /// </summary>
      public bool bIsTapActive;
      public bool[] bAutoTapReels;
      public bool[] bRewardTapReels;
      /// <summary>
      /// Last tap pattern for each game mode. It outlives the live arrays, which the clear methods
      /// set to null, so the resume methods can still redraw the filled glasses.
      /// </summary>
      private bool[] _bBaseTapRef;
      private bool[] _bFreeTapRef;
      
      // Tap reel reward fields.
      private int _iFreeSpinCount;
      /// <summary>
      /// Spin number from the math model on which isRewardTapReel returns true. It is compared
      /// against _iFreeSpinCount, which counts the calls to isRewardTapReel.
      /// </summary>
      private int _iRewardedSpin;
      
      // TapReel music handling.
      private float[] _fTapAnimFrameRateMod;
      /// <summary>
      /// Gives an index into samples_BeerVoices for the voice played with each tapped reel.
      /// </summary>
      private RandomWithoutRepeat _musicSelector;
      private PhantomSprite[] _sprites_BeerFill;
      private PhantomRect[] _rects_Reel;
      /// <summary>
      /// When any entry is true, GetAutoTapReels uses this array instead of the math model's
      /// result.
      /// </summary>
      public bool[] bCheatReels;
      
      private PhantomSprite _sprite_Particle_BeerFill;

    #endregion

    #region Setup
      /// <summary>
      /// InitAllLists must run first, because InitPhantomSprite fills the _sprites_BeerFill array
      /// that InitAllLists allocates.
      /// </summary>
      public HeidisBierHausTapReel(HeidisBierHausAssetMap pAssetMap_HBH, HeidisBierHausMathModel pMathModel_HBH, PhantomArrayList<HydraReelSet> pListReelSet, HeidisBierHausCharacterAnimation pCharAnim)
      {
          _assetMap_HBH = pAssetMap_HBH;
          _mathModel_HBH = pMathModel_HBH;
          _reelSets_HBH = pListReelSet;
          _charAnim = pCharAnim;
          InitAllLists();
          InitPhantomSprite();
      }

      private void InitAllLists()
      {
        _sprites_BeerFill = new PhantomSprite[6];

        bCheatReels = new bool[6];
        _bBaseTapRef = new bool[6];
        _bFreeTapRef = new bool[6];
        
        _musicSelector = new RandomWithoutRepeat(0, _assetMap_HBH.samples_BeerVoices.Length);

        // Per-reel multipliers on each reel's tap animation duration, used when spacing the
        // timeline. For example, a 1000 ms tap on reel 1 reserves 1300 ms.
        _fTapAnimFrameRateMod = new float[6];
        _fTapAnimFrameRateMod[0] = 1.1f;
        _fTapAnimFrameRateMod[1] = 1.3f;
        _fTapAnimFrameRateMod[2] = 1.3f;
        _fTapAnimFrameRateMod[3] = 1.3f;
        _fTapAnimFrameRateMod[4] = 1.2f;
        _fTapAnimFrameRateMod[5] = 1.2f;
      }

      private void InitPhantomSprite()
      {
        for (int iCounterA = 0; iCounterA < 6; iCounterA++)
        {
          // Each beer-fill sprite is placed at the center of its reel's rect.
          PhantomPoint tempMiddleForReel = GetRectForReel(iCounterA).Center();

          _sprite_Particle_BeerFill = PhantomSpriteFactory.CreateParticleSprite(_assetMap_HBH.particle_TapBeerFill.Clone(), new PhantomPoint(), 1, true, true);

          PhantomSprite tempBeerFill = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_BeerFill.Clone(), tempMiddleForReel, 0);
          // A fresh particle sprite replaces layer 8 of the cloned beer-fill composition. The
          // attached layers are set to animate together with the composition.
          tempBeerFill.GetAEComp().ReplaceLayerWithPhantomSprite(8, _sprite_Particle_BeerFill, false);
          tempBeerFill.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

          _sprites_BeerFill[iCounterA] = tempBeerFill;
        }
      }

      /// <summary>
      /// Reel ids 0 to 5 map to coordinate entries 2 to 7 of the asset map's loader. Any other id
      /// gives a 1 by 1 rect at the origin.
      /// </summary>
      private PhantomRect GetRectForReel(int iReelID)
      {
        switch (iReelID)
        {
          case 0 : return _assetMap_HBH.coordLoader_HBH.GetNewRect(2);
          case 1 : return _assetMap_HBH.coordLoader_HBH.GetNewRect(3);
          case 2 : return _assetMap_HBH.coordLoader_HBH.GetNewRect(4);
          case 3 : return _assetMap_HBH.coordLoader_HBH.GetNewRect(5);
          case 4 : return _assetMap_HBH.coordLoader_HBH.GetNewRect(6);
          case 5 : return _assetMap_HBH.coordLoader_HBH.GetNewRect(7);
          default : return new PhantomRect(0f, 0f, 1f, 1f);
        }
      }


      public int GetRewardActiveTapSpin()
      {
        return _mathModel_HBH.GetGuaranteedActiveTapsSpin();
      }

      /// <summary>
      /// The count goes up on every call, so the method must be called once per free spin. Only the
      /// call whose count equals _iRewardedSpin returns true; with a rewarded spin of 3, the third
      /// call does. After FreeGameClear, _iRewardedSpin is 0 and the first call makes the count 1.
      /// </summary>
      public bool isRewardTapReel()
      {
        _iFreeSpinCount++;

        if (_iFreeSpinCount == _iRewardedSpin)
        {
          return true;
        }
        return false;
      }

      /// <summary>
      /// Gets the reels to tap automatically, using the cheat reels when any of them is set.
      /// </summary>
      /// <param name="pB_isFreeGame">PB_is free game.</param>
      public bool GetAutoTapReels(bool pB_isFreeGame)
      {
        // The flag becomes true at the first set cheat entry, and once it is true, later entries
        // are not read.
        bool bCheatedReels = false;

        for (int iCounterA = 0; iCounterA < bCheatReels.Length; iCounterA++)
        {
          if (!bCheatedReels)
          {
            bCheatedReels = bCheatReels[iCounterA];
          }
        }

        if (bCheatedReels)
        {
          // The cheat array itself is assigned here, not copied, so CheatClear also clears the
          // entries of bAutoTapReels.
          bAutoTapReels = bCheatReels;
        }
        else
        {
          bAutoTapReels = _mathModel_HBH.GetActiveTaps(pB_isFreeGame);
        }

        // The pattern is copied by value into the current mode's reference, so it survives
        // MainSpinClear setting bAutoTapReels to null.
        if (pB_isFreeGame)
        {
          for (int iCounterA = 0; iCounterA < bAutoTapReels.Length; iCounterA++)
          {
            _bFreeTapRef[iCounterA] = bAutoTapReels[iCounterA];
          }
        }
        else
        {
          for (int iCounterA = 0; iCounterA < bAutoTapReels.Length; iCounterA++)
          {
            _bBaseTapRef[iCounterA] = bAutoTapReels[iCounterA];
          }
        }

        // Returns true at the first tapped reel. A pattern with every entry false leaves
        // bIsTapActive unchanged and returns false.
        if (bAutoTapReels != null)
        {
          for (int iCounterA = 0; iCounterA < bAutoTapReels.Length; iCounterA++)
          {
            if (bAutoTapReels[iCounterA])
            {
              bIsTapActive = true;
              return true;
            }
          }
        }

        return false;
      }

      public bool GetRewardTapReels()
      {
        // The guaranteed taps are shared with _bFreeTapRef by reference. Any non-null result
        // counts as active, even if every entry is false.
        bRewardTapReels = _mathModel_HBH.GetGuaranteedActiveTaps();
        _bFreeTapRef = bRewardTapReels;
        
        if (bRewardTapReels != null)
        {
          bIsTapActive = true;
          return true;
        }
        return false;
      }

      /// <summary>
      /// Gets the auto reel delay relative to all the existing reel with true on certain tag.
      /// </summary>
      /// <returns>The auto reel delay.</returns>
      public float GetAutoReelDelay(float pF_Delay, bool pB_isFreeGame)
      {
        // Builds a timeline that starts pF_Delay ms from now and walks the tapped reels from 0
        // upward. Each reel gets its own slot in turn, and the method returns the ms offset at
        // which the last slot ends.
        float fReturnVal = pF_Delay;
        // Sprite queues take absolute times, so the current time is added to each offset. The
        // character animation gets the offset alone.
        float fCurrTimeMS = PhantomUtil.PhantomGetTimeMS();

        for (int iCounterA = 0; iCounterA < bAutoTapReels.Length; iCounterA++)
        {
          if (bAutoTapReels[iCounterA])
          {
            // Example: reel 0 is tapped, its tap lasts 1000 ms and pF_Delay is 0. The voice (free
            // game only) and the character tap are queued at 0, the fill sound, animation and fade
            // at 600, and the next tapped reel starts at 600 + 1000 × 1.1 = 1700.
            float fTempDurationOnReel = _assetMap_HBH.aeComp_Heidis_Tap[iCounterA].GetAnimationDuration(-1,-1,-1) * _fTapAnimFrameRateMod[iCounterA];
            int iMusicCounter = _musicSelector.GetNextIndex();

            if (pB_isFreeGame)
            {
              _sprites_BeerFill[iCounterA].QueuePlaySound(fReturnVal + fCurrTimeMS, _assetMap_HBH.samples_BeerVoices[iMusicCounter]);
            }
            _charAnim.HiediTapAnimation(iCounterA, fReturnVal);
            fReturnVal += 600f;
            _sprites_BeerFill[iCounterA].QueuePlaySound(fReturnVal + fCurrTimeMS, _assetMap_HBH.sample_BeerFill);
            _sprites_BeerFill[iCounterA].QueueStartAnimation(fReturnVal + fCurrTimeMS);
            _sprites_BeerFill[iCounterA].QueueFade(fReturnVal + fCurrTimeMS, 1f, 0f);

            fReturnVal += fTempDurationOnReel;
          }
        }
        return fReturnVal;
      }

      /// <summary>
      /// Same timeline as GetAutoReelDelay, but over bRewardTapReels, and the voice sample is
      /// queued for every tapped reel.
      /// </summary>
      public float GetRewardReelDelay(float pF_Delay)
      {
        float fReturnVal = pF_Delay;
        float fCurrTimeMS = PhantomUtil.PhantomGetTimeMS();

        for (int iCounterA = 0; iCounterA < bRewardTapReels.Length; iCounterA++)
        {
          if (bRewardTapReels[iCounterA])
          {
            float fTempDurationOnReel = _assetMap_HBH.aeComp_Heidis_Tap[iCounterA].GetAnimationDuration(-1,-1,-1) * _fTapAnimFrameRateMod[iCounterA];
            int iMusicCounter = _musicSelector.GetNextIndex();
            _sprites_BeerFill[iCounterA].QueuePlaySound(fReturnVal + fCurrTimeMS, _assetMap_HBH.samples_BeerVoices[iMusicCounter]);
            _charAnim.HiediTapAnimation(iCounterA, fReturnVal);
            fReturnVal += 600f;
            _sprites_BeerFill[iCounterA].QueuePlaySound(fReturnVal + fCurrTimeMS, _assetMap_HBH.sample_BeerFill);
            _sprites_BeerFill[iCounterA].QueueStartAnimation(fReturnVal + fCurrTimeMS);
            _sprites_BeerFill[iCounterA].QueueFade(fReturnVal + fCurrTimeMS, 1f, 0f);

            fReturnVal += fTempDurationOnReel;
          }
        }
        return fReturnVal;
      }

      #endregion


      #region Tap Reel Reward Handlers

        /// <summary>
        /// Stores the math model's guaranteed spin number for isRewardTapReel to match. The call
        /// counter is not reset here; FreeGameClear resets it.
        /// </summary>
        public void InitializeTapReelReward()
        {
          int iFreeSpinCount = _mathModel_HBH.GetGuaranteedActiveTapsSpin();

          _iRewardedSpin = iFreeSpinCount;
        }

      #endregion

    /// <summary>
    /// Sets the wild on the reel.  Picks the direction for setting the reel and calls the turn to wild animation for the symbols.
    /// </summary>
    /// <param name="pB_IsFreeGame">PB_ is free game.</param>
    public void SetTapReel(bool pB_IsFreeGame)
    {
      int iDirection = UnityEngine.Random.Range(0,2);
      iDirection = 1;
      // iMax is the last reel index. The descending loops visit reels 5 down to 0.
      int iMax = 5;

      // Reward taps take priority. While bRewardTapReels is set, bAutoTapReels is not read.
      if (bRewardTapReels != null)
      {
        if (iDirection == 0)
        {
          for (int iCounterA = 0; iCounterA < bRewardTapReels.Length; iCounterA++)
          {
            if (bRewardTapReels[iCounterA])
            {
              TurnReelWild(iCounterA, pB_IsFreeGame);
            }
          }
        }
        else
        {
          for (int iCounterA = iMax; iCounterA >= 0; iCounterA--)
          {
            if (bRewardTapReels[iCounterA])
            {
              TurnReelWild(iCounterA, pB_IsFreeGame);
            }
          }
        }
      }
      else
      {
        // With no pattern from either source, no reel is changed.
        if (bAutoTapReels == null)
        {
          return;
        }

        if (iDirection == 0)
        {
          for (int iCounterA = 0; iCounterA < bAutoTapReels.Length; iCounterA++)
          {
            if (bAutoTapReels[iCounterA])
            {
              TurnReelWild(iCounterA, pB_IsFreeGame);
            }
          }
        }
        else
        {
          for (int iCounterA = iMax; iCounterA >= 0; iCounterA--)
          {
            if (bAutoTapReels[iCounterA])
            {
              TurnReelWild(iCounterA, pB_IsFreeGame);
            }
          }
        }
      }
    }

    /// <summary>
    /// Turns the reel wild.  Call the turn to wild animation on the symbols on the active reel.
    /// </summary>
    /// <param name="pI_ReelNo">The reel to turns wild</param>
    /// <param name="pB_IsFreeGame">If set to <c>true</c> P b is free game.</param>
    private void TurnReelWild(int pI_ReelNo, bool pB_IsFreeGame)
    {
      // Reel set 0 holds the base game and reel set 1 the free game.
      HydraReelSet activeReelSet = _reelSets_HBH[0];

      if (pB_IsFreeGame)
      {
        activeReelSet = _reelSets_HBH[1];
      }

      // Rows are read with indices 1 to 6, unlike the 0-based reel index. Each symbol is given
      // wild behavior and marked dirty.
      for (int iCounterA = 1; iCounterA <= 6; iCounterA++)
      {
        HydraSymbol tempSymbol = activeReelSet.GetHydraSymbolImage(pI_ReelNo, iCounterA);
        tempSymbol.SetWildBehavior(true, true);
        tempSymbol.SetSymbolAsDirty();
      }
    }


    /// <summary>
    /// Sets the taps on the visual elements from free game to the base game.
    /// </summary>
    public void SetTapsOnFreeGameResume()
    {
      // For reels in the last free-game pattern, sets each glass to full fade level and its end
      // frame without replaying the animation.
      if (_bFreeTapRef == null)
      {
        return;
      }

      for(int iCounterA = 0; iCounterA < _sprites_BeerFill.Length; iCounterA++)
      {
        if (_bFreeTapRef[iCounterA])
        {
          _sprites_BeerFill[iCounterA].SetFadeLevel(1f);
          _sprites_BeerFill[iCounterA].SetCurrentTile(_sprites_BeerFill[iCounterA].GetAEComp().GetEndFrame());
        }
      }
    }

    /// <summary>
    /// Sets the taps on the visual elements from base game to the free game.
    /// </summary>
    public void SetTapsOnBaseGameResume()
    {
      // Does the same as SetTapsOnFreeGameResume for the base-game pattern. FreeGameClear uses it
      // to restore the base glasses.
      if (_bBaseTapRef == null)
      {
        return;
      }

      for (int iCounterA = 0; iCounterA < _sprites_BeerFill.Length; iCounterA++)
      {
        if (_bBaseTapRef[iCounterA])
        {
          _sprites_BeerFill[iCounterA].SetFadeLevel(1f);
          _sprites_BeerFill[iCounterA].SetCurrentTile(_sprites_BeerFill[iCounterA].GetAEComp().GetEndFrame());
        }
      }
    }

    #region Clearing Functions
    /// <summary>
    /// Resets all six glasses to fade 0 and tile 1, stops their animation and stops the shared fill
    /// sample. The mode reference arrays are kept for the resume methods.
    /// </summary>
    public void MainSpinClear()
    {
      bAutoTapReels = null;
      
      for (int iCounterA = 0; iCounterA < _sprites_BeerFill.Length; iCounterA++)
      {
        _sprites_BeerFill[iCounterA].SetFadeLevel(0);
        _sprites_BeerFill[iCounterA].SetCurrentTile(1);
        _sprites_BeerFill[iCounterA].StopAnimation();
      }
      _assetMap_HBH.sample_BeerFill.Stop();
      bIsTapActive = false;
    }

    /// <summary>
    /// Matches MainSpinClear, but it sets the reward pattern to null and leaves bAutoTapReels as it
    /// is.
    /// </summary>
    public void FreeSpinClear()
    {
      bRewardTapReels = null;

      for (int iCounterA = 0; iCounterA < _sprites_BeerFill.Length; iCounterA++)
      {
        _sprites_BeerFill[iCounterA].SetFadeLevel(0);
        _sprites_BeerFill[iCounterA].SetCurrentTile(1);
        _sprites_BeerFill[iCounterA].StopAnimation();
      }
      _assetMap_HBH.sample_BeerFill.Stop();
      bIsTapActive = false;
    }

    /// <summary>
    /// The order matters. FreeSpinClear blanks every glass, SetTapsOnBaseGameResume then refills
    /// the glasses from the base pattern, and last the free pattern and both reward counters are
    /// zeroed.
    /// </summary>
    public void FreeGameClear()
    {
      FreeSpinClear();
      SetTapsOnBaseGameResume();

      for (int iCounterA = 0; iCounterA < _bFreeTapRef.Length; iCounterA++)
      {
        _bFreeTapRef[iCounterA] = false;
      }

      _iRewardedSpin = 0;
      _iFreeSpinCount = 0;
    }

    /// <summary>
    /// Clears the entries in place. If GetAutoTapReels used the cheat array, bAutoTapReels points
    /// to the same array and sees the change.
    /// </summary>
    public void CheatClear()
    {
      for (int iCounterA = 0; iCounterA < bCheatReels.Length; iCounterA++)
      {
        bCheatReels[iCounterA] = false;
      }
    }
    #endregion

    #region Game Loop

    /// <summary>
    /// Updates every beer-fill sprite, tapped or not. Draw then renders all six.
    /// </summary>
    public void Update()
    {
      for (int iCounterA = 0; iCounterA < _sprites_BeerFill.Length; iCounterA++)
      {
        _sprites_BeerFill[iCounterA].Update();
      }
    }

    public void Draw()
    {
      for (int iCounterA = 0; iCounterA < _sprites_BeerFill.Length; iCounterA++)
      {
        _sprites_BeerFill[iCounterA].Draw();
      }
    }

    #endregion
  }
}
