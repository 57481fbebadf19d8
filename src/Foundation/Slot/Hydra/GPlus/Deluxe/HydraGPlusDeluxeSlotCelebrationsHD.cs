/*
 * Runs the HD deluxe big-win celebration for this slot: it picks countup lengths and bangup
 * sounds, and schedules timed sprite, sound and reel-frame actions for celebration levels 1 to 3.
 * SetupAssets and the setters must be called first, because they build the sprites, points and
 * samples that every later method uses without null checks. GetCountupDuration stores the 1-based
 * bangup tier in iBangupIndex, and GetCelebrationSample and StopCreditCounterLoop read it back.
 * HandleMainAreaTextures queues the whole timeline once at the start, DrawMainAreaCelebrations and
 * DrawBigWinPreReelFrameLayerObjects update and draw each frame, and StopMainAreaCelebrations
 * clears everything. When fireworks are enabled, a looping particle effect replaces the staged
 * title, meter and exclamation sequence.
 */
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe
{
  public class HydraGPlusDeluxeSlotCelebrationsHD : HydraGPlusSlotCelebrations
  {
    ///////////////////
    //  VARIABLES  ///
    /////////////////
    protected PhantomSample pSample_BigWin;
    protected PhantomSample pSample_SuperBigWin;
    protected PhantomSample pSample_MegaBigWin;

    /// <summary>
    /// Stingers for levels 1 to 3. StopBaseMainAreaCelebrations plays the one for the current level
    /// only when the celebration is stopped before pSprite_BigWinSoundTimer has finished its dummy
    /// action.
    /// </summary>
    protected PhantomSample pSample_BigWinStinger;
    protected PhantomSample pSample_SuperBigWinStinger;
    protected PhantomSample pSample_MegaBigWinStinger;

    /// <summary>
    /// Full-screen backdrop. Draws in DrawBigWinPreReelFrameLayerObjects, so it sits behind
    /// whatever is drawn after that call.
    /// </summary>
    protected PhantomSprite   pSprite_BigWinBackground;

    protected PhantomSprite   pSprite_SearchlightBaseLeft;
    protected PhantomSprite   pSprite_SearchlightBeamLeft;
    protected PhantomSprite   pSprite_SearchlightBaseRight;
    protected PhantomSprite   pSprite_SearchlightBeamRight;

    protected PhantomSprite   pSprite_ExclamationFX;
    protected PhantomSprite   pSprite_BigWinMeter;
    protected PhantomSprite   pSprite_BigWinTitle;
    protected PhantomSprite   pSprite_BigWinChaseLightsLeft;
    protected PhantomSprite   pSprite_BigWinChaseLightsRight;

    protected PhantomSprite   pSprite_Exclamations;
    protected PhantomSprite   pSprite_FireworksParticle;

    /// <summary>
    /// Sprite supplied by the caller that stands for the reel frame. Moving and scaling it is how
    /// the reels shrink and shift for each level, and StopBaseMainAreaCelebrations returns it to
    /// scale 1 at pPoint_ReelFrame.
    /// </summary>
    protected PhantomSprite   pControlSprite_ReelScaling;

    /// <summary>
    /// Indexed by iBangupIndex - 1. SetBangups replaces the whole array, and the new length then
    /// becomes the upper clamp for the tier in GetCountupDuration.
    /// </summary>
    protected PhantomSample[] pSample_Bangups = new PhantomSample[16];
    /// <summary>
    /// Parallel to pSample_Bangups. For tiers 4 and up, StopCreditCounterLoop plays the stinger at
    /// the same index when it cuts the bangup off.
    /// </summary>
    protected PhantomSample[] pSample_Stingers = new PhantomSample[16];
    /// <summary>
    /// Never drawn, only updated. Its single dummy action lasts the level's big-win countup time,
    /// so ActionsComplete tells whether the big-win music has had its full length.
    /// </summary>
    protected PhantomSprite pSprite_BigWinSoundTimer = new PhantomSprite();
    /// <summary>
    /// 1-based bangup tier chosen by GetCountupDuration. It is 0 before the first countup, and the
    /// methods that read it check for that.
    /// </summary>
    protected int iBangupIndex;

    /// <summary>
    /// When true at a celebration level above 0, the staged sequence is skipped and only the
    /// fireworks particle and its sound run. Every stop path resets it to false.
    /// </summary>
    protected bool bFireworksEnabled;

    protected PhantomSample pSample_Fireworks;
    /// <summary>
    /// Expected to hold at least 11 samples. Exclamation indices run from 0 to 10, and
    /// StopBaseMainAreaCelebrations stops entries 0 to 10.
    /// </summary>
    protected PhantomSample[] pSamples_Exclamations;

    /// <summary>
    /// Fade durations in milliseconds for the elements that appear after the exclamation. Only the
    /// background and text times are given values in the constructor.
    /// </summary>
    protected float fPostStarryBackgroundFadeTime;
    protected float fPostStarryBackgroundMeterFadeTime;
    protected float fPostStarryBackgroundCountupFadeTime;
    protected float fPostTextFadeTime;
    /// <summary>
    /// Vertical nudge in pixels for the countup text. SetupAssets divides it by 720 to turn it into
    /// the normalized units of the coordinate points, giving about -0.0069.
    /// </summary>
    protected float cfPixelAdjustmentMadeForBigWinCountupFont = -5f;


    /// <summary>
    /// Resting centre of the reel frame, read from the HD coordinates. The reel control sprite
    /// returns here when a celebration stops.
    /// </summary>
    protected PhantomPoint pPoint_ReelFrame;
    protected PhantomPoint pPoint_BigWinTitleStart;
    protected PhantomPoint pPoint_BigWinTitleEnd;
    protected PhantomPoint pPoint_BigWinMeterStart;
    protected PhantomPoint pPoint_BigWinMeterEnd;
    protected PhantomPoint pPoint_BigWinMeterFontStart;
    protected PhantomPoint pPoint_BigWinMeterFontEnd;
    /// <summary>
    /// For chase lights and searchlights, start and end are read from the same coordinate, so their
    /// queued moves leave them in place.
    /// </summary>
    protected PhantomPoint pPoint_ChaselightsLeftStart;
    protected PhantomPoint pPoint_ChaselightsLeftEnd;
    protected PhantomPoint pPoint_ChaselightsRightStart;
    protected PhantomPoint pPoint_ChaselightsRightEnd;
    protected PhantomPoint pPoint_SearchlightBaseLeftStart;
    protected PhantomPoint pPoint_SearchlightBaseLeftEnd;
    protected PhantomPoint pPoint_SearchlightBaseRightStart;
    protected PhantomPoint pPoint_SearchlightBaseRightEnd;
    protected PhantomPoint pPoint_SearchlightBeamLeftStart;
    protected PhantomPoint pPoint_SearchlightBeamLeftEnd;
    protected PhantomPoint pPoint_SearchlightBeamRightStart;
    protected PhantomPoint pPoint_SearchlightBeamRightEnd;

    /// <summary>
    /// Centre meter and chase-light animations for each level. At each level-up the timeline swaps
    /// to the matching one with QueueChangeAnimatingTilemap.
    /// </summary>
    protected AnimatingTileMap pAnim_BigWinMeterMegaWin;
    protected AnimatingTileMap pAnim_BigWinChaseLightsMegaWin;
    protected AnimatingTileMap pAnim_BigWinMeterBigWin;
    protected AnimatingTileMap pAnim_BigWinChaseLightsBigWin;
    protected AnimatingTileMap pAnim_BigWinMeterSuperWin;
    protected AnimatingTileMap pAnim_BigWinChaseLightsSuperWin;

    ////////////////
    // POSITIONS //
    //////////////
    private float fBigWinScaleDownPosition;
    /// <summary>
    /// Normalized Y targets for the reel control sprite at each level. Each setter stores pixels
    /// divided by screen height.
    /// </summary>
    private float fSuperBigWinScaleDownPosition;
    private float fMegaBigWinScaleDownPosition;

    /// <summary>
    /// Reel frame scale at each level. These fields start at 0, so SetBigWinScales must be called
    /// before a celebration plays.
    /// </summary>
    private float fBigWinScale;
    private float fSuperBigWinScale;
    private float fMegaBigWinScale;

    //////////////
    // OPTION //
    /////////////

     protected AnimatingTileMap pAnim_BigWinMeterLeftMegaWin;
     /// <summary>
     /// Left and right meter animations for each level, plus the core sprite, used only by the HD
     /// timeline in HandleMainAreaTextures.
     /// </summary>
     protected AnimatingTileMap pAnim_BigWinMeterLeftSuperWin;
     protected AnimatingTileMap pAnim_BigWinMeterLeftBigWin;
     protected AnimatingTileMap pAnim_BigWinMeterRightMegaWin;
     protected AnimatingTileMap pAnim_BigWinMeterRightSuperWin;
     protected AnimatingTileMap pAnim_BigWinMeterRightBigWin;
     protected PhantomSprite   pSprite_BigWinMeterLeft;
     protected PhantomSprite   pSprite_BigWinMeterRight;
     protected PhantomSprite   pSprite_BigWinMeterCore;

     /// <summary>
     /// Start and end points for the side and core meter pieces. They slide from start to end over
     /// fMoveScaleTime when the meter appears.
     /// </summary>
     protected PhantomPoint pPoint_BigWinMeterLeftStart;
     protected PhantomPoint pPoint_BigWinMeterLeftEnd;
     protected PhantomPoint pPoint_BigWinMeterRightStart;
     protected PhantomPoint pPoint_BigWinMeterRightEnd;
     protected PhantomPoint pPoint_BigWinMeterCoreStart;
     protected PhantomPoint pPoint_BigWinMeterCoreEnd;

     /// <summary>
     /// Particle glow placed at the same coordinate as the exclamations and meter core. It is shown
     /// at full fade level in the same instant its animation starts.
     /// </summary>
     protected PhantomSprite   pSprite_TitleGlow;


    ////////////////
    // FUNCTIONS //
    //////////////

    public HydraGPlusDeluxeSlotCelebrationsHD( bool bShowAsCash )
        :
        base( bShowAsCash )
    {
      // Reel frame Y targets given in pixels on a 720-pixel-high screen. For example, 380 / 720
      // gives about 0.528 normalized.
      SetBigWinReelFrameScaleDownYPosition( 380f, 720f );
      SetSuperBigWinReelFrameScaleDownYPosition( 371.5f, 720f );
      SetMegaBigWinReelFrameScaleDownYPosition( 448f, 720f );
      // Making the text fade equal to the background fade gives the exclamation a hold of 1000 +
      // 500 ms in HandleBaseMainAreaTextures.
      fPostStarryBackgroundFadeTime = 500f;
      fPostTextFadeTime = fPostStarryBackgroundFadeTime;
    }

    /// <summary>
    /// The countup is never looped, whatever the level.
    /// </summary>
    protected override bool IsCounterLoop(int celebrationLevel)
    {
      return false;
    }

    protected override void InitVariables()
    {
      base.InitVariables();
      // Fireworks start off for every round until EnableFireworks turns them on.
      bFireworksEnabled = false;
    }

    protected override void InitThresholdLevels()
    {
      // Sets the thresholds for levels 1 to 3 and puts level 4 far above them. The base
      // implementation is not called, so entry 0 keeps whatever value it already had.
      fThresholds[1] = 25f;
      fThresholds[2] = 100f;
      fThresholds[3] = 250f;
      fThresholds[4] = 3e+19f;
    }

    public override void InitCelebrationCountupFont( PhantomFont pCountupFont, PhantomRect pRect )
    {
      base.InitCelebrationCountupFont( pCountupFont, pRect );
      // Scales the countup text to 73% after the base has set up the font sprite.
      pSprite_CelebrationCountup.SetScale( 0.73f );
    }

    protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
    {
      // Ignores the level and returns the bangup for the tier that GetCountupDuration last stored,
      // or null when that slot is empty.
      if(pSample_Bangups[iBangupIndex-1] != null)
      {
        return pSample_Bangups[iBangupIndex-1];
      }
      return null;
    }

    /// <summary>
    /// Replaces the array rather than copying into it, so its length becomes the tier clamp.
    /// </summary>
    public void SetBangups( PhantomSample[] pBangUps)
    {
        pSample_Bangups = pBangUps;
    }
    /// <summary>
    /// Replaces the stinger array. It should line up index for index with the bangups.
    /// </summary>
    public void SetStingers( PhantomSample[] pStingers){
      pSample_Stingers = pStingers;
    }

    /// <summary>
    /// Null arguments leave the existing sample in place, so one level can be updated on its own.
    /// </summary>
    public void SetBigWinSounds(PhantomSample pBigWin, PhantomSample pSuperBigWin, PhantomSample pMegaBigWin)
    {
        if (pBigWin != null)
        {
            pSample_BigWin = pBigWin;
        }
        if (pSuperBigWin != null)
        {
            pSample_SuperBigWin = pSuperBigWin;
        }
        if (pMegaBigWin != null)
        {
            pSample_MegaBigWin = pMegaBigWin;
        }
    }

    /// <summary>
    /// Same rule as SetBigWinSounds: a null argument keeps the previous stinger.
    /// </summary>
    public void SetBigWinStingers( PhantomSample pBigWinStinger, PhantomSample pSuperBigWinStinger, PhantomSample pMegaBigWinStinger)
    {
      if (pBigWinStinger != null)
        {
            pSample_BigWinStinger = pBigWinStinger;
        }
        if (pSuperBigWinStinger != null)
        {
            pSample_SuperBigWinStinger = pSuperBigWinStinger;
        }
        if (pMegaBigWinStinger != null)
        {
            pSample_MegaBigWinStinger = pMegaBigWinStinger;
        }
    }

    /// <summary>
    /// Picks a bangup tier from the win's multiple of the line bet, shifts it by bet size, clamps
    /// it, and maps it to a countup time in milliseconds. Big-win levels without fireworks use the
    /// level's fixed duration instead. As a side effect it stores iBangupIndex for the sound
    /// methods.
    /// </summary>
    protected override float GetCountupDuration( long betAmount, long totalWinAmount )
    {
      float duration = 0;
      long totalMaxBet = GetTotalMaxBet();
      long betPerLine = GetBetPerLine();
      // Integer division, so a nonzero bet per line is required. For example, a win of 5000 with
      // 50 per line gives a multiple of 100.
      long multipler = totalWinAmount/betPerLine;

      iBangupIndex = 0;

      // Tested from highest to lowest, so the first bound exceeded wins. A multiple of 100 passes
      // > 97 and gets tier 8, while anything of 9 or less falls to tier 1.
      if(multipler > 10000000)
      {
        iBangupIndex = 16;
      }
      else if(multipler > 800)
      {
        iBangupIndex = 15;
      }
      else if(multipler > 520)
      {
        iBangupIndex = 14;
      }
      else if(multipler > 281)
      {
        iBangupIndex = 13;
      }
      else if(multipler > 241)
      {
        iBangupIndex = 12;
      }
      else if (multipler > 201)
      {
        iBangupIndex = 11;
      }
      else if(multipler > 161)
      {
        iBangupIndex = 10;
      }
      else if(multipler > 129)
      {
        iBangupIndex = 9;
      }
      else if(multipler > 97)
      {
        iBangupIndex = 8;
      }
      else if(multipler > 65)
      {
        iBangupIndex = 7;
      }
      else if(multipler > 41)
      {
        iBangupIndex = 6;
      }
      else if(multipler > 33)
      {
        iBangupIndex = 5;
      }
      else if(multipler > 25)
      {
        iBangupIndex = 4;
      }
      else if(multipler > 17)
      {
        iBangupIndex = 3;
      }
      else if(multipler > 9)
      {
        iBangupIndex = 2;
      }
      else{
        iBangupIndex = 1;
      }


      // Bets above two thirds of the maximum raise the tier by one, and bets below one third lower
      // it by one. For example, with a max bet of 300, a bet of 250 takes tier 8 to 9.
      if(betAmount > totalMaxBet*(2/3f))
      {
        iBangupIndex +=1;

      }
      else if(betAmount < totalMaxBet*(1/3f))
      {
        iBangupIndex -=1;
      }

      // Keeps the tier between 1 and the bangup array length. With the default 16-entry array, a
      // 16 raised to 17 comes back to 16.
      if(iBangupIndex <= 0)
      {
        iBangupIndex = 1;
      }
      else if(iBangupIndex > pSample_Bangups.Length)
      {
        iBangupIndex = pSample_Bangups.Length;
      }

      // Tier-to-duration table in milliseconds. The default label shares case 1, so a tier outside
      // 1 to 16, possible after SetBangups with a longer array, gets 100 ms.
      switch(iBangupIndex)
      {
        default:
        case 1:
        {
          duration = 100f;
          break;
        }
        case 2:
        {
          duration = 567f;
          break;
        }
        case 3:
        {
          duration = 754f;
          break;
        }
        case 4:
        {
          duration = 1126f;
          break;
        }
        case 5:
        {
          duration = 1500f;
          break;
        }
        case 6:
        {
          duration = 2123F;
          break;
        }
        case 7:
        {
          duration = 2492F;
          break;
        }
        case 8:
        {
          duration = 3244f;
          break;
        }
        case 9:
        {
          duration = 4074f;
          break;
        }
        case 10:
        {
          duration = 6037f;
          break;
        }
        case 11:
        {
          duration = 7441f;
          break;
        }
        case 12:
        {
          duration = 10838F;
          break;
        }
        case 13:
        {
          duration = 15483F;
          break;
        }
        case 14:
        {
          duration = 19741F;
          break;
        }
        case 15:
        {
          duration = 31562F;
          break;
        }
        case 16:
        {
          duration = 46562F;
          break;
        }
      }

      // At a big-win level without fireworks the countup lasts as long as the big-win sequence,
      // overriding the tier value. Level 2, for example, takes 24692 ms.
      if(iCurrentCelebrationLevel > 0 && !bFireworksEnabled)
      {
        duration = GetBigWinCountupDuration();
      }
      return duration;
    }

    /// <summary>
    /// Countup length for levels 1 to 3. Any other level gives 0. It is also the length of the
    /// sound-timer dummy action that decides whether a stinger plays on stop.
    /// </summary>
    protected float GetBigWinCountupDuration()
    {
      switch( iCurrentCelebrationLevel )
      {
        case 1:
          return 15261F;
        case 2:
          return 24692F;
        case 3:
          return 34128F;
      }
      return 0f;
    }

    /// <summary>
    /// Ends the bangup according to tier, restores the free-spins music volume lowered in
    /// PlayPayingOutSound, and clears the fireworks flag. A tier of 0 means no countup has run, and
    /// then no sample is touched.
    /// </summary>
    public override void StopCreditCounterLoop()
    {
      base.StopCreditCounterLoop();
      if( iBangupIndex > 0)
      {
        // Tiers 1 to 3 are stopped only once they have played at least 850 ms. Earlier than that
        // they keep playing to their end.
        if(iBangupIndex < 4 )
        {
          if(pSample_Bangups[iBangupIndex -1] != null && pSample_Bangups[iBangupIndex -1].IsPlaying() && pSample_Bangups[iBangupIndex-1].GetCurrentPosMS() >= 850)
          {
            pSample_Bangups[iBangupIndex -1].Stop();
          }
        }
        else
        {
          // From tier 4 up, a bangup still playing is cut off and the stinger at the same index
          // plays in its place.
          if(pSample_Bangups[iBangupIndex -1] != null && pSample_Bangups[iBangupIndex -1].IsPlaying())
          {
            pSample_Bangups[iBangupIndex -1].Stop();
            if(pSample_Stingers[iBangupIndex -1] != null)
            {
              pSample_Stingers[iBangupIndex -1].Play();
            }
          }
        }

      }

      // Undoes the volume of 1 set by PlayPayingOutSound during free spins.
      if( m_bDoingFreeSpins )
      {
        pSample_FreeSpinsMusic.SetVolume(100);
      }
      bFireworksEnabled = false;
    }

    /// <summary>
    /// The parameter has the same name as the m_bDoingFreeSpins field used elsewhere, so this
    /// method reads the argument it is given. During free spins the music drops to volume 1 while
    /// paying out.
    /// </summary>
    protected override void PlayPayingOutSound( bool m_bDoingFreeSpins )
    {
      if( m_bDoingFreeSpins )
      {
         pSample_FreeSpinsMusic.SetVolume(1);
      }

      float fTime = PhantomUtil.PhantomGetTimeMS();

      // At a big-win level without fireworks, the tier's bangup fades out at once (zero length)
      // and the level's big-win sample plays instead. Otherwise the base handles it, always told
      // that free spins are off.
      if( iCurrentCelebrationLevel > 0 && !bFireworksEnabled )
      {
        pSprite_Timer.QueueFadeOutSound( fTime, 0, GetCelebrationSample( iCurrentCelebrationLevel ), false );
        pSprite_Timer.QueuePlaySound( fTime, GetBigWinSampleForCelebrationLevel(), false );
      }
      else
      {
        base.PlayPayingOutSound( false );
      }
    }

    /// <summary>
    /// Returns a random exclamation index from 0 to 10 that differs from both previous picks. Pass
    /// -1 for no second restriction, since Range never returns it.
    /// </summary>
    protected virtual int GetNextRandomExclamation( int iPrevRandomOne, int iPrevRandomTwo )
    {
      int iNextExclamation;
      do
      {
        // The integer overload of Range leaves out its upper bound, so this yields 0 to 10.
        iNextExclamation = UnityEngine.Random.Range( 0, 11 );
      }
      while( iNextExclamation == iPrevRandomOne || iNextExclamation == iPrevRandomTwo );

      return iNextExclamation;
    }

    /// <summary>
    /// Must run before any celebration. It builds every sprite, starts each one hidden at fade
    /// level 0 on its start point, and caches the sounds, animations and points that the timelines
    /// switch between.
    /// </summary>
    public void SetupAssets( AssetMap pAssetMap, HydraGPlusDeluxeSoundAssetMap pAssetMapSounds, PhantomSprite pControlSprite )
    {
      // The map is expected to be an HydraGPlusDeluxeHDAssetMap, whose HD coordinate set supplies
      // all the points below.
      HydraGPlusDeluxeHDAssetMap assetMap = pAssetMap as HydraGPlusDeluxeHDAssetMap;
      CoordLoader pCoords = assetMap.pCoordsHD;
      pControlSprite_ReelScaling = pControlSprite;

      pSample_Fireworks = pAssetMapSounds.pSample_Fireworks;
      pSamples_Exclamations = pAssetMapSounds.pSamples_Exclamations;

      pAnim_BigWinMeterBigWin = assetMap.pAnim_BigWinMeterCenter;
      pAnim_BigWinMeterSuperWin = assetMap.pAnim_BigWinMeterCenterSuper;
      pAnim_BigWinMeterMegaWin = assetMap.pAnim_BigWinMeterCenterMega;

      pAnim_BigWinMeterLeftMegaWin = assetMap.pAnim_BigWinMeterLeftMega;
      pAnim_BigWinMeterLeftSuperWin =  assetMap.pAnim_BigWinMeterLeftSuper;
      pAnim_BigWinMeterLeftBigWin =  assetMap.pAnim_BigWinMeterLeft;
      pAnim_BigWinMeterRightMegaWin = assetMap.pAnim_BigWinMeterRightMega;
      pAnim_BigWinMeterRightSuperWin = assetMap.pAnim_BigWinMeterRightSuper;
      pAnim_BigWinMeterRightBigWin =  assetMap.pAnim_BigWinMeterRight;

      pAnim_BigWinChaseLightsBigWin = assetMap.pAnim_ChaseLightsRight;
      pAnim_BigWinChaseLightsSuperWin = assetMap.pAnim_ChaseLightsRightSuper;
      pAnim_BigWinChaseLightsMegaWin =  assetMap.pAnim_ChaseLightsRightMega;

      pPoint_ReelFrame = pCoords.GetMidPoint( 2 );

      pPoint_BigWinTitleStart = pCoords.GetMidPoint(51);
      pPoint_BigWinTitleEnd = pCoords.GetMidPoint(49);

      pPoint_BigWinMeterStart = pCoords.GetMidPoint(38);
      pPoint_BigWinMeterEnd = pCoords.GetMidPoint(34);

      pPoint_BigWinMeterCoreStart = pCoords.GetMidPoint(37);
      pPoint_BigWinMeterCoreEnd = pCoords.GetMidPoint(33);

      pPoint_BigWinMeterLeftStart = pCoords.GetMidPoint(39);
      pPoint_BigWinMeterLeftEnd = pCoords.GetMidPoint(35);
      pPoint_BigWinMeterRightStart = pCoords.GetMidPoint( 40 );
      pPoint_BigWinMeterRightEnd = pCoords.GetMidPoint( 36 );

      pPoint_BigWinMeterFontStart = pCoords.GetMidPoint( 50 );
      // The -5 pixel adjustment becomes -5/720 in normalized Y, applied to both ends of the
      // countup text's slide.
      pPoint_BigWinMeterFontStart.y += cfPixelAdjustmentMadeForBigWinCountupFont/720f;
      pPoint_BigWinMeterFontEnd = pCoords.GetMidPoint( 48 );
      pPoint_BigWinMeterFontEnd.y += cfPixelAdjustmentMadeForBigWinCountupFont/720f;

      pPoint_ChaselightsLeftStart = pCoords.GetMidPoint( 43 );
      pPoint_ChaselightsLeftEnd = pCoords.GetMidPoint( 43 );
      pPoint_ChaselightsRightStart = pCoords.GetMidPoint( 42 );
      pPoint_ChaselightsRightEnd = pCoords.GetMidPoint( 42 );

      pPoint_SearchlightBaseLeftStart = pCoords.GetMidPoint( 47 );
      pPoint_SearchlightBaseLeftEnd = pCoords.GetMidPoint( 47 );
      pPoint_SearchlightBaseRightStart = pCoords.GetMidPoint( 46 );
      pPoint_SearchlightBaseRightEnd = pCoords.GetMidPoint( 46 );
      pPoint_SearchlightBeamLeftStart = pCoords.GetMidPoint( 45 );
      pPoint_SearchlightBeamLeftEnd = pCoords.GetMidPoint( 45 );
      pPoint_SearchlightBeamRightStart = pCoords.GetMidPoint( 44 );
      pPoint_SearchlightBeamRightEnd = pCoords.GetMidPoint( 44 );

      pSprite_BigWinBackground = new PhantomSprite();
      pSprite_BigWinBackground.CreateFromPhantomTexture( assetMap.pTexture_BigWinBackground );
      pSprite_BigWinBackground.SetFadeLevel( 0 );
      pSprite_BigWinBackground.SetMidPosition( pCoords.GetMidPoint( 0 ) );

      pSprite_BigWinChaseLightsLeft = new PhantomSprite();
      pSprite_BigWinChaseLightsLeft.CreateFromAnimatingTileMap( assetMap.pAnim_ChaseLightsLeft );
      pSprite_BigWinChaseLightsLeft.SetFadeLevel( 0 );
      pSprite_BigWinChaseLightsLeft.SetMidPosition( pPoint_ChaselightsLeftStart );

      pSprite_BigWinChaseLightsRight = new PhantomSprite();
      // The right chase lights reuse the left animation mirrored with a horizontal flip. The
      // timeline later swaps in the level animations for both sides.
      pSprite_BigWinChaseLightsRight.CreateFromAnimatingTileMap( assetMap.pAnim_ChaseLightsLeft );
      pSprite_BigWinChaseLightsRight.SetFadeLevel( 0 );
      pSprite_BigWinChaseLightsRight.SetHorizontalFlip( true );
      pSprite_BigWinChaseLightsRight.SetMidPosition( pPoint_ChaselightsRightStart );

      pSprite_BigWinMeter = new PhantomSprite();
      pSprite_BigWinMeter.CreateFromAnimatingTileMap( assetMap.pAnim_BigWinMeterCenter );
      pSprite_BigWinMeter.SetFadeLevel( 0 );
      pSprite_BigWinMeter.SetMidPosition( pPoint_BigWinMeterStart );

      pSprite_BigWinMeterLeft = new PhantomSprite();
      pSprite_BigWinMeterLeft.CreateFromAnimatingTileMap( assetMap.pAnim_BigWinMeterLeft );
      pSprite_BigWinMeterLeft.SetFadeLevel( 0 );
      pSprite_BigWinMeterLeft.SetMidPosition( pPoint_BigWinMeterLeftStart );

      pSprite_BigWinMeterRight = new PhantomSprite();
      pSprite_BigWinMeterRight.CreateFromAnimatingTileMap( assetMap.pAnim_BigWinMeterRight );
      pSprite_BigWinMeterRight.SetFadeLevel( 0 );
      pSprite_BigWinMeterRight.SetMidPosition( pPoint_BigWinMeterRightStart );

      pSprite_BigWinMeterCore = new PhantomSprite();
      pSprite_BigWinMeterCore.CreateFromPhantomTexture( assetMap.pTexture_BigWinMeterCore );
      pSprite_BigWinMeterCore.SetFadeLevel( 0 );
      pSprite_BigWinMeterCore.SetMidPosition( pPoint_BigWinMeterCoreStart );

      pSprite_BigWinTitle = new PhantomSprite();
      pSprite_BigWinTitle.CreateFromTileMap( assetMap.pTileMap_BigWinText );
      pSprite_BigWinTitle.SetFadeLevel( 0 );
      pSprite_BigWinTitle.SetMidPosition( pPoint_BigWinTitleStart );

      pSprite_TitleGlow = new PhantomSprite();
      pSprite_TitleGlow.CreateFromParticleSystem( assetMap.pParticleSys_TitleGlow );
      pSprite_TitleGlow.SetFadeLevel( 0 );
      pSprite_TitleGlow.SetMidPosition( pCoords.GetMidPoint( 33 ) );


      pSprite_ExclamationFX = new PhantomSprite();
      pSprite_Exclamations = new PhantomSprite();
      pSprite_Exclamations.CreateFromTileMap( assetMap.pTileMap_Exclamations );
      pSprite_Exclamations.SetFadeLevel( 0 );
      pSprite_Exclamations.SetMidPosition( pCoords.GetMidPoint( 33 ) );


      pSprite_SearchlightBaseLeft = new PhantomSprite();
      pSprite_SearchlightBaseLeft.CreateFromPhantomTexture( assetMap.pTexture_SearchlightBase );
      pSprite_SearchlightBaseLeft.SetFadeLevel( 0 );
      pSprite_SearchlightBaseLeft.SetMidPosition( pPoint_SearchlightBaseLeftStart );

      pSprite_SearchlightBeamLeft = new PhantomSprite();
      pSprite_SearchlightBeamLeft.CreateFromPhantomTexture( assetMap.pTexture_Searchlight );
      pSprite_SearchlightBeamLeft.SetFadeLevel( 0 );
      pSprite_SearchlightBeamLeft.SetMidPosition( pPoint_SearchlightBeamLeftStart );

      pSprite_SearchlightBaseRight = new PhantomSprite();
      pSprite_SearchlightBaseRight.CreateFromPhantomTexture( assetMap.pTexture_SearchlightBase );
      pSprite_SearchlightBaseRight.SetFadeLevel( 0 );
      pSprite_SearchlightBaseRight.SetHorizontalFlip( true );
      pSprite_SearchlightBaseRight.SetMidPosition( pPoint_SearchlightBaseRightStart );

      pSprite_SearchlightBeamRight = new PhantomSprite();
      pSprite_SearchlightBeamRight.CreateFromPhantomTexture( assetMap.pTexture_Searchlight );
      pSprite_SearchlightBeamRight.SetFadeLevel( 0 );
      pSprite_SearchlightBeamRight.SetHorizontalFlip( true );
      pSprite_SearchlightBeamRight.SetMidPosition( pPoint_SearchlightBeamRightStart );

      pSprite_FireworksParticle = new PhantomSprite();
      pSprite_FireworksParticle.CreateFromParticleSystem( assetMap.pParticleSys_Unity_GPlus_Fireworks );
      // The fireworks are centred on the screen midpoint in normalized coordinates. No fade is set
      // here, unlike the other sprites.
      pSprite_FireworksParticle.SetMidPositionXY( 0.5f, 0.5f );
    }

    /// <summary>
    /// Queues the shared staged timeline from the current time t0. Reel shrink and exclamation come
    /// first, then title, meter, countup and chase lights, then a level-up every 9375 ms for levels
    /// 2 and 3, ending with searchlights at level 3. With fireworks it only restarts the particle
    /// and its sound.
    /// </summary>
    private void HandleBaseMainAreaTextures()
    {
      float fStartTime = PhantomUtil.PhantomGetTimeMS();

      // The fireworks path returns before anything else is queued. DrawBaseMainAreaCelebrations
      // keeps restarting the effect each time it finishes.
      if( iCurrentCelebrationLevel > 0 && bFireworksEnabled )
      {
        pSprite_FireworksParticle.ClearActionsQueue();
        pSprite_FireworksParticle.QueueStartAnimation( fStartTime );
        pSprite_Timer.QueuePlaySound( fStartTime, pSample_Fireworks );
        return;
      }

      float fMoveScaleTime = 400f;
      float fFOBTimeLength = 9375f;
      float fFOBHalf = 1000f;
      // Only entries 1 to 3 are used: three exclamations, each different from the one before. The
      // third also differs from the first.
      int[] aiExclamationRandomHistory = new int[ 10 ];
      aiExclamationRandomHistory[ 1 ] = UnityEngine.Random.Range( 0, 11 );
      aiExclamationRandomHistory[ 2 ] = GetNextRandomExclamation( aiExclamationRandomHistory[ 1 ], -1 );
      aiExclamationRandomHistory[ 3 ] = GetNextRandomExclamation( aiExclamationRandomHistory[ 1 ], aiExclamationRandomHistory[ 2 ] );

      //Level 1************************************
      if( iCurrentCelebrationLevel > 0 )
      {

        // Starts the dummy action that measures the big-win music length.
        // StopBaseMainAreaCelebrations checks it to decide on a stinger.
        pSprite_BigWinSoundTimer.QueueDummyAction( fStartTime, GetBigWinCountupDuration() );
        // At t0 + 900 ms the reel frame moves from wherever it is to the big-win Y and scales from
        // 1 to fBigWinScale, both over 200 ms.
        fStartTime += ( fFOBHalf - fMoveScaleTime/4 );
        pControlSprite_ReelScaling.QueueMove( fStartTime, pControlSprite_ReelScaling.GetMidPosition(), new PhantomPoint( 0.5f, fBigWinScaleDownPosition ), fMoveScaleTime/2 );
        pControlSprite_ReelScaling.QueueScale( fStartTime, 1, fBigWinScale, fMoveScaleTime/2 );

        pSprite_ExclamationFX.ClearActionsQueue();
        pSprite_ExclamationFX.QueueFade( fStartTime, 0, 1, 0 );
        pSprite_ExclamationFX.QueueTileMapAnimation( fStartTime, 0, pSprite_ExclamationFX.GetNumberOfTiles() - 1, 16 );

        // At t0 + 1462.5 ms the first exclamation's fade and sound are queued 500 ms later, at t0
        // + 1962.5.
        fStartTime += 9f/16f*1000;

        pSprite_Exclamations.ClearActionsQueue();
        pSprite_Exclamations.QueueFade( fStartTime + fPostStarryBackgroundFadeTime, 0, 1, fPostStarryBackgroundFadeTime );
        pSprite_Exclamations.SetCurrentTile( aiExclamationRandomHistory[ 1 ] );
        pSprite_Exclamations.QueuePlaySound( fStartTime + fPostStarryBackgroundFadeTime, pSamples_Exclamations[ aiExclamationRandomHistory[ 1 ] ], false );

        //Exclamations last for 1 seconds
        fStartTime += 1000 + fPostTextFadeTime;

        // At t0 + 2962.5 ms the exclamation fades out over 437.5 ms. At t0 + 3400 the FX vanish
        // and the background, title, meter, countup and chase lights fade in.
        pSprite_Exclamations.QueueFade( fStartTime, 1, 0, 7f/16f*1000 );
        fStartTime += 7f/16f*1000 ;

        pSprite_ExclamationFX.QueueFade( fStartTime, 1, 0, 0 );

        // HandleMainAreaTextures, which runs after this, clears this queue again and fades the
        // background in earlier, at t0 + 1462.5.
        pSprite_BigWinBackground.ClearActionsQueue();
        pSprite_BigWinBackground.QueueFade( fStartTime, 0, 1, fPostStarryBackgroundFadeTime );

        pSprite_BigWinTitle.ClearActionsQueue();
        pSprite_BigWinTitle.QueueTileMapAnimation( fStartTime, 0, 0, 16 );
        pSprite_BigWinTitle.QueueFade( fStartTime, 0, 1, fPostStarryBackgroundMeterFadeTime );
        pSprite_BigWinTitle.SetMidPosition( pPoint_BigWinTitleStart );
        // The title, meter and countup slide from their start points to their end points over the
        // 400 ms move time. Each is first snapped to its start point.
        pSprite_BigWinTitle.QueueMove( fStartTime, pPoint_BigWinTitleStart, pPoint_BigWinTitleEnd, fMoveScaleTime );

        pSprite_BigWinMeter.ClearActionsQueue();
        pSprite_BigWinMeter.QueueFade( fStartTime, 0, 1, fPostStarryBackgroundMeterFadeTime );
        pSprite_BigWinMeter.SetAnimatingTileMap( pAnim_BigWinMeterBigWin );
        pSprite_BigWinMeter.SetMidPosition( pPoint_BigWinMeterStart );
        pSprite_BigWinMeter.QueueMove( fStartTime, pPoint_BigWinMeterStart, pPoint_BigWinMeterEnd, fMoveScaleTime );

        pSprite_CelebrationCountup.ClearActionsQueue();
        pSprite_CelebrationCountup.QueueFade( fStartTime, 0, 1, fPostStarryBackgroundCountupFadeTime );
        pSprite_CelebrationCountup.SetMidPosition( pPoint_BigWinMeterFontStart );
        pSprite_CelebrationCountup.QueueMove( fStartTime, pPoint_BigWinMeterFontStart, pPoint_BigWinMeterFontEnd, fMoveScaleTime );

        pSprite_BigWinChaseLightsLeft.ClearActionsQueue();
        pSprite_BigWinChaseLightsLeft.QueueFade( fStartTime, 0, 1, fPostStarryBackgroundFadeTime );
        pSprite_BigWinChaseLightsLeft.SetAnimatingTileMap( pAnim_BigWinChaseLightsBigWin );
        pSprite_BigWinChaseLightsLeft.SetMidPosition( pPoint_ChaselightsLeftStart );
        pSprite_BigWinChaseLightsLeft.QueueMove( fStartTime, pPoint_ChaselightsLeftStart, pPoint_ChaselightsLeftEnd, fMoveScaleTime );

        pSprite_BigWinChaseLightsRight.ClearActionsQueue();
        pSprite_BigWinChaseLightsRight.QueueFade( fStartTime, 0, 1, fPostStarryBackgroundFadeTime );
        pSprite_BigWinChaseLightsRight.SetAnimatingTileMap( pAnim_BigWinChaseLightsBigWin );
        pSprite_BigWinChaseLightsRight.SetMidPosition( pPoint_ChaselightsRightStart );
        pSprite_BigWinChaseLightsRight.QueueMove( fStartTime, pPoint_ChaselightsRightStart, pPoint_ChaselightsRightEnd, fMoveScaleTime );

        //---positions moving
        fStartTime += fMoveScaleTime;
        // At t0 + 3800 ms, once the slide has ended, the level-1 award particle, the meter and the
        // chase lights start animating.
        pMainAreaAward_Sprite[ 1 ].QueueStartAnimation( fStartTime );
        pSprite_BigWinMeter.QueueStartAnimation( fStartTime );
        pSprite_BigWinChaseLightsLeft.QueueStartAnimation( fStartTime );
        pSprite_BigWinChaseLightsRight.QueueStartAnimation( fStartTime );

        // The level-1 award stops at t0 + 11175 ms. The next level begins 2000 ms later, so each
        // level spans 9375 ms.
        fStartTime += fFOBTimeLength - fFOBHalf*2;
        pMainAreaAward_Sprite[ 1 ].QueueStopAnimation( fStartTime );
        //REEL FRAME TO SUPER PT 1
        fStartTime += fFOBHalf*2;
        // At t0 + 13175 ms the reel frame moves from the big-win pose to the super pose. This
        // assumes it still sits where the level-1 move left it.
        if( iCurrentCelebrationLevel > 1 )
        {
          pControlSprite_ReelScaling.QueueMove( fStartTime, new PhantomPoint( 0.5f, fBigWinScaleDownPosition ), new PhantomPoint( 0.5f, fSuperBigWinScaleDownPosition ), fMoveScaleTime/2 );
          pControlSprite_ReelScaling.QueueScale( fStartTime, fBigWinScale, fSuperBigWinScale, fMoveScaleTime/2 );

          pSprite_Exclamations.QueuePlaySound( fStartTime, pSamples_Exclamations[ aiExclamationRandomHistory[ 2 ] ], false );
          pSprite_BigWinTitle.QueueTileMapAnimation( fStartTime, 1, 1, 16 );
          // The title switches to tile 1 and slides in again from its start point, in half the
          // usual move time.
          pSprite_BigWinTitle.QueueMove( fStartTime, pPoint_BigWinTitleStart, pPoint_BigWinTitleEnd, fMoveScaleTime/2 );

          pSprite_BigWinMeter.QueueChangeAnimatingTilemap( fStartTime, pAnim_BigWinMeterSuperWin );
          pSprite_BigWinMeter.QueueStartAnimation( fStartTime );

          pSprite_BigWinChaseLightsLeft.QueueChangeAnimatingTilemap( fStartTime, pAnim_BigWinChaseLightsSuperWin );
          pSprite_BigWinChaseLightsLeft.QueueStartAnimation( fStartTime );

          pSprite_BigWinChaseLightsRight.QueueChangeAnimatingTilemap( fStartTime, pAnim_BigWinChaseLightsSuperWin );
          pSprite_BigWinChaseLightsRight.QueueStartAnimation( fStartTime );

          pMainAreaAward_Sprite[ 2 ].QueueStartAnimation( fStartTime );

          fStartTime += fFOBTimeLength - fFOBHalf*2;
          pMainAreaAward_Sprite[ 2 ].QueueStopAnimation( fStartTime );

          fStartTime += fFOBHalf*2;
          // SUPER TO MEGA
          if( iCurrentCelebrationLevel == 3 )
          {

            // At t0 + 22550 ms, level 3 only: the reel goes to the mega pose, the second-stage
            // assets switch to mega, the title switches to tile 2, and the searchlights fade in.
            pControlSprite_ReelScaling.QueueMove( fStartTime, new PhantomPoint( 0.5f, fSuperBigWinScaleDownPosition ), new PhantomPoint( 0.5f, fMegaBigWinScaleDownPosition ), fMoveScaleTime/2 );
            pControlSprite_ReelScaling.QueueScale( fStartTime, fSuperBigWinScale, fMegaBigWinScale, fMoveScaleTime/2 );

            pSprite_Exclamations.QueuePlaySound( fStartTime, pSamples_Exclamations[ aiExclamationRandomHistory[ 3 ] ], false );
            pSprite_BigWinMeter.QueueChangeAnimatingTilemap( fStartTime, pAnim_BigWinMeterMegaWin );
            pSprite_BigWinMeter.QueueStartAnimation( fStartTime );

            pSprite_BigWinChaseLightsLeft.QueueChangeAnimatingTilemap( fStartTime, pAnim_BigWinChaseLightsMegaWin );
            pSprite_BigWinChaseLightsLeft.QueueStartAnimation( fStartTime );

            pSprite_BigWinChaseLightsRight.QueueChangeAnimatingTilemap( fStartTime, pAnim_BigWinChaseLightsMegaWin );
            pSprite_BigWinChaseLightsRight.QueueStartAnimation( fStartTime );

            pSprite_BigWinTitle.QueueTileMapAnimation( fStartTime, 2, 2, 16 );
            pSprite_BigWinTitle.QueueMove( fStartTime, pPoint_BigWinTitleStart, pPoint_BigWinTitleEnd, fMoveScaleTime/2 );

            // The searchlights are cleared and faded in only at level 3, so they stay hidden at
            // lower levels.
            pSprite_SearchlightBaseLeft.ClearActionsQueue();
            pSprite_SearchlightBaseLeft.QueueFade( fStartTime, 0, 1, fPostStarryBackgroundFadeTime );
            pSprite_SearchlightBaseLeft.QueueMove( fStartTime, pPoint_SearchlightBaseLeftStart, pPoint_SearchlightBaseLeftEnd, fMoveScaleTime/2 );

            pSprite_SearchlightBaseRight.ClearActionsQueue();
            pSprite_SearchlightBaseRight.QueueFade( fStartTime, 0, 1, fPostStarryBackgroundFadeTime );
            pSprite_SearchlightBaseRight.QueueMove( fStartTime, pPoint_SearchlightBaseRightStart, pPoint_SearchlightBaseRightEnd, fMoveScaleTime/2 );

            pSprite_SearchlightBeamLeft.ClearActionsQueue();
            pSprite_SearchlightBeamLeft.QueueFade( fStartTime, 0, 1, fPostStarryBackgroundFadeTime );
            pSprite_SearchlightBeamLeft.QueueMove( fStartTime, pPoint_SearchlightBeamLeftStart, pPoint_SearchlightBeamLeftEnd, fMoveScaleTime/2 );

            pSprite_SearchlightBeamRight.ClearActionsQueue();
            pSprite_SearchlightBeamRight.QueueFade( fStartTime, 0, 1, fPostStarryBackgroundFadeTime );
            pSprite_SearchlightBeamRight.QueueMove( fStartTime, pPoint_SearchlightBeamRightStart, pPoint_SearchlightBeamRightEnd, fMoveScaleTime/2 );

            // The searchlight sweep and the level-3 award begin at t0 + 22750 ms, after the 200 ms
            // move.
            fStartTime += fMoveScaleTime/2;

            //after moving, continue the Title and searchlight animation
            float fRotationCycleDuration = 1000;
            float fStartingDegrees = 0;
            float fEndDegrees = 45;
            float fWaitTime = 250;
            int iNumberOfCycles = 10;

            // Ten sweeps of 0 to 45 degrees and back, each half lasting 1000 ms with a 250 ms
            // pause, run for 25000 ms in all.
            RotateSearchlights(fStartTime, fRotationCycleDuration, fStartingDegrees, fEndDegrees, fWaitTime, iNumberOfCycles);
            pMainAreaAward_Sprite[ 3 ].QueueStartAnimation( fStartTime );
          }
        }
      }
    }

    /// <summary>
    /// Runs the base setup, then the shared timeline, then adds the HD-only pieces: glow, side
    /// meters and core. Their times are recomputed with the same offsets so they line up with the
    /// shared timeline.
    /// </summary>
    protected override void HandleMainAreaTextures()
    {
      float fStartTime = PhantomUtil.PhantomGetTimeMS();

      // The order matters: this method queues after the shared timeline, so any ClearActionsQueue
      // below replaces what the shared timeline queued on the same sprite.
      base.HandleMainAreaTextures();
      HandleBaseMainAreaTextures();

      // With fireworks there is no staged sequence, so none of the HD pieces are shown.
      if( iCurrentCelebrationLevel > 0 && bFireworksEnabled )
      {
        return;
      }

      float fMoveScaleTime = 400f;
      float fFOBTimeLength = 9375f;
      float fFOBHalf = 1000f;

      //Level 1************************************
      if( iCurrentCelebrationLevel > 0 )
      {
        // Same offsets as the shared timeline: t0 + 900, then t0 + 1462.5 when the starry
        // background appears.
        fStartTime += ( fFOBHalf - fMoveScaleTime/4 );

        fStartTime += 9f/16f*1000;

        // Replaces the shared timeline's later background fade, so the backdrop comes in together
        // with the first exclamation.
        pSprite_BigWinBackground.ClearActionsQueue();
        pSprite_BigWinBackground.QueueFade( fStartTime, 0, 1, fPostStarryBackgroundFadeTime );

        // The glow appears at once at t0 + 1462.5 ms and starts animating in the same instant.
        pSprite_TitleGlow.QueueFade( fStartTime, 0, 1, 0 );
        pSprite_TitleGlow.QueueStartAnimation( fStartTime );

        //Exclamations last for 1 seconds
        fStartTime += 1000 + fPostTextFadeTime;

        fStartTime += 7f/16f*1000 ;

        //---positions moving
        pSprite_BigWinMeterLeft.ClearActionsQueue();
        // At t0 + 3400 ms the side meters and core fade in and slide to their end points, together
        // with the centre meter.
        pSprite_BigWinMeterLeft.QueueFade( fStartTime, 0, 1, fPostStarryBackgroundMeterFadeTime );
        pSprite_BigWinMeterLeft.SetAnimatingTileMap( pAnim_BigWinMeterLeftBigWin );
        pSprite_BigWinMeterLeft.SetMidPosition( pPoint_BigWinMeterLeftStart );
        pSprite_BigWinMeterLeft.QueueMove( fStartTime, pPoint_BigWinMeterLeftStart, pPoint_BigWinMeterLeftEnd, fMoveScaleTime );

        pSprite_BigWinMeterRight.ClearActionsQueue();
        pSprite_BigWinMeterRight.QueueFade( fStartTime, 0, 1, fPostStarryBackgroundMeterFadeTime );
        pSprite_BigWinMeterRight.SetAnimatingTileMap( pAnim_BigWinMeterRightBigWin );
        pSprite_BigWinMeterRight.SetMidPosition( pPoint_BigWinMeterRightStart );
        pSprite_BigWinMeterRight.QueueMove( fStartTime, pPoint_BigWinMeterRightStart, pPoint_BigWinMeterRightEnd, fMoveScaleTime );

        pSprite_BigWinMeterCore.ClearActionsQueue();
        pSprite_BigWinMeterCore.QueueFade( fStartTime, 0, 1, fPostStarryBackgroundMeterFadeTime );
        pSprite_BigWinMeterCore.SetMidPosition( pPoint_BigWinMeterCoreStart );
        pSprite_BigWinMeterCore.QueueMove( fStartTime, pPoint_BigWinMeterCoreStart, pPoint_BigWinMeterCoreEnd, fMoveScaleTime );

        //---positions moving
        fStartTime += fMoveScaleTime;
        // At t0 + 3800 ms, level 1: the side meters start animating. The core is a plain texture,
        // so it has no animation to start.
        pMainAreaAward_Sprite[ 1 ].QueueStartAnimation( fStartTime );
        pSprite_BigWinMeterLeft.QueueStartAnimation( fStartTime );
        pSprite_BigWinMeterRight.QueueStartAnimation( fStartTime );

        fStartTime += fFOBTimeLength - fFOBHalf*2;
        //REEL FRAME TO SUPER PT 1
        fStartTime += fFOBHalf*2;
        // The side meters swap to super at t0 + 13175 ms and to mega at t0 + 22550 ms, matching
        // the centre meter's swaps.
        if( iCurrentCelebrationLevel > 1 )
        {
          pSprite_BigWinMeterLeft.QueueChangeAnimatingTilemap( fStartTime, pAnim_BigWinMeterLeftSuperWin );
          pSprite_BigWinMeterLeft.QueueStartAnimation( fStartTime );

          pSprite_BigWinMeterRight.QueueChangeAnimatingTilemap( fStartTime, pAnim_BigWinMeterRightSuperWin );
          pSprite_BigWinMeterRight.QueueStartAnimation( fStartTime );

          fStartTime += fFOBTimeLength - fFOBHalf*2;

          fStartTime += fFOBHalf*2;
          // SUPER TO MEGA
          if( iCurrentCelebrationLevel == 3 )
          {
            pSprite_BigWinMeterLeft.QueueChangeAnimatingTilemap( fStartTime, pAnim_BigWinMeterLeftMegaWin );
            pSprite_BigWinMeterLeft.QueueStartAnimation( fStartTime );

            pSprite_BigWinMeterRight.QueueChangeAnimatingTilemap( fStartTime, pAnim_BigWinMeterRightMegaWin );
            pSprite_BigWinMeterRight.QueueStartAnimation( fStartTime );

            fStartTime += fMoveScaleTime/2;
          }
        }
      }
    }

    /// <summary>
    /// Restarts the fireworks each time the particle's queued actions finish, which keeps them
    /// looping with sound for as long as they stay enabled. It then draws the side meters and core
    /// under the base celebration, and the glow over it.
    /// </summary>
    private void DrawBaseMainAreaCelebrations()
    {
      // ActionsComplete is what gates the restart, so a new burst is only queued after the
      // previous one has played out.
      if( bFireworksEnabled && iCurrentCelebrationLevel > 0 && pSprite_FireworksParticle.ActionsComplete() )
      {
        float fStartTime = PhantomUtil.PhantomGetTimeMS();
        pSprite_FireworksParticle.QueueStartAnimation( fStartTime );
        pSprite_Timer.QueuePlaySound( fStartTime, pSample_Fireworks );
      }

      pSprite_BigWinMeterLeft.Update();
      pSprite_BigWinMeterLeft.Draw();

      pSprite_BigWinMeterRight.Update();
      pSprite_BigWinMeterRight.Draw();

      pSprite_BigWinMeterCore.Update();
      pSprite_BigWinMeterCore.Draw();


      // The base version is called here, not this class's override, so DrawMainAreaCelebrations is
      // not entered again.
      base.DrawMainAreaCelebrations();

      pSprite_TitleGlow.Update();
      pSprite_TitleGlow.Draw();

    }

    /// <summary>
    /// Base cleanup first, then the shared elements, then the HD-only pieces are cleared and
    /// hidden.
    /// </summary>
    protected override void StopMainAreaCelebrations()
    {
      base.StopMainAreaCelebrations();

      StopBaseMainAreaCelebrations();

      pSprite_BigWinMeterLeft.ClearActionsQueue();
      pSprite_BigWinMeterLeft.SetFadeLevel( 0 );

      pSprite_BigWinMeterRight.ClearActionsQueue();
      pSprite_BigWinMeterRight.SetFadeLevel( 0 );

      pSprite_BigWinMeterCore.ClearActionsQueue();
      pSprite_BigWinMeterCore.SetFadeLevel( 0 );

      pSprite_TitleGlow.ClearActionsQueue();
      pSprite_TitleGlow.SetFadeLevel( 0 );
    }

    /// <summary>
    /// Each setter stores pixels divided by screen height. For example, 448 / 720 gives about 0.622
    /// for the mega pose.
    /// </summary>
    public void SetBigWinReelFrameScaleDownYPosition( float _fYInPixels, float _fScreenHeight )
    {
      fBigWinScaleDownPosition = _fYInPixels / _fScreenHeight;
    }

    public void SetSuperBigWinReelFrameScaleDownYPosition( float _fYInPixels, float _fScreenHeight )
    {
      fSuperBigWinScaleDownPosition = _fYInPixels / _fScreenHeight;
    }

    public void SetMegaBigWinReelFrameScaleDownYPosition( float _fYInPixels, float _fScreenHeight )
    {
      fMegaBigWinScaleDownPosition = _fYInPixels / _fScreenHeight;
    }

    /// <summary>
    /// The reel frame scales for the three levels. They are used as is by the QueueScale calls in
    /// the timeline.
    /// </summary>
    public void SetBigWinScales( float _fBigWinScale, float _fSuperBigWinScale, float _fMegaBigWinScale )
    {
      fBigWinScale = _fBigWinScale;
      fSuperBigWinScale = _fSuperBigWinScale;
      fMegaBigWinScale = _fMegaBigWinScale;
    }
    /// <summary>
    /// Cancels every queued action and hides all the sprites. It also stops all the celebration
    /// samples, plays the level stinger if the big-win music was cut short, and eases the reel
    /// frame back over 200 ms.
    /// </summary>
    private void StopBaseMainAreaCelebrations()
    {
      float fStartTime = PhantomUtil.PhantomGetTimeMS();

      // Clearing the shared timer cancels any sounds still queued on it, such as the big-win
      // sample and the fireworks.
      pSprite_Timer.ClearActionsQueue();

      pSprite_ExclamationFX.ClearActionsQueue();
      pSprite_ExclamationFX.SetFadeLevel( 0 );

      pSprite_Exclamations.ClearActionsQueue();
      pSprite_Exclamations.SetFadeLevel( 0 );

      pSprite_BigWinBackground.ClearActionsQueue();
      pSprite_BigWinBackground.SetFadeLevel( 0 );

      pSprite_BigWinTitle.ClearActionsQueue();
      pSprite_BigWinTitle.SetFadeLevel( 0 );

      pSprite_BigWinMeter.ClearActionsQueue();
      pSprite_BigWinMeter.QueueStopAnimation( fStartTime );
      pSprite_BigWinMeter.SetFadeLevel( 0 );

      pSprite_BigWinChaseLightsLeft.ClearActionsQueue();
      pSprite_BigWinChaseLightsLeft.SetFadeLevel( 0 );
      // The chase lights are hidden, but their animation is restarted on the cleared queue.
      pSprite_BigWinChaseLightsLeft.QueueStartAnimation( fStartTime );

      pSprite_BigWinChaseLightsRight.ClearActionsQueue();
      pSprite_BigWinChaseLightsRight.SetFadeLevel( 0 );
      pSprite_BigWinChaseLightsRight.QueueStartAnimation( fStartTime );

      pSprite_CelebrationCountup.ClearActionsQueue();
      pSprite_CelebrationCountup.SetFadeLevel( 0 );

      pSprite_SearchlightBaseLeft.ClearActionsQueue();
      pSprite_SearchlightBaseLeft.SetFadeLevel( 0 );
      pSprite_SearchlightBaseRight.ClearActionsQueue();
      pSprite_SearchlightBaseRight.SetFadeLevel( 0 );
      pSprite_SearchlightBeamLeft.ClearActionsQueue();
      pSprite_SearchlightBeamLeft.SetFadeLevel( 0 );
      // Zero-length rotations snap both beams back to 0 degrees, ready for the next sweep.
      pSprite_SearchlightBeamLeft.QueueRotation( fStartTime, 0, 0, 0 );
      pSprite_SearchlightBeamRight.ClearActionsQueue();
      pSprite_SearchlightBeamRight.SetFadeLevel( 0 );
      pSprite_SearchlightBeamRight.QueueRotation( fStartTime, 0, 0, 0 );

      // Award slots 0 to 3 are stopped and their particles killed. Empty slots are skipped.
      for( int i = 0; i < 4; ++i )
      {
        if( pMainAreaAward_Sprite[ i ] != null )
        {
          pMainAreaAward_Sprite[ i ].ClearActionsQueue();
          pMainAreaAward_Sprite[ i ].QueueStopAnimation( fStartTime );
          pMainAreaAward_Sprite[ i ].QueueKillParticles( fStartTime );
        }
      }

      // These samples are stopped without null checks, so SetBigWinSounds and SetupAssets must
      // have supplied all of them.
      pSample_BigWin.Stop();
      pSample_SuperBigWin.Stop();
      pSample_MegaBigWin.Stop();

      pSample_Fireworks.Stop();
      for( int i = 0; i < 11; ++i )
      {
        pSamples_Exclamations[ i ].Stop();
      }

      // An unfinished sound timer means the celebration ended before the level's big-win length
      // ran out. The matching stinger then plays, and level 0 plays none.
      if( !pSprite_BigWinSoundTimer.ActionsComplete() )
      {
        switch( iCurrentCelebrationLevel )
        {
          case 1:
            pSample_BigWinStinger.Play();
            break;
          case 2:
            pSample_SuperBigWinStinger.Play();
            break;
          case 3:
            pSample_MegaBigWinStinger.Play();
            break;
        }
      }

      pSprite_FireworksParticle.ClearActionsQueue();
      pSprite_FireworksParticle.QueueStopAnimation( fStartTime );
      pSprite_FireworksParticle.QueueKillParticles( fStartTime );

      // Scale and move start from the frame's current values, so stopping in the middle of a move
      // still lands at scale 1 on pPoint_ReelFrame.
      pControlSprite_ReelScaling.ClearActionsQueue();
      pControlSprite_ReelScaling.QueueScale( fStartTime, pControlSprite_ReelScaling.GetScale(), 1f, 200f );
      pControlSprite_ReelScaling.QueueMove( fStartTime, pControlSprite_ReelScaling.GetMidPosition(), pPoint_ReelFrame, 200f );

      bFireworksEnabled = false;
    }

    /// <summary>
    /// Each cycle queues a sweep from start to end, a wait, a sweep back, and another wait, so one
    /// cycle lasts 2 × (half cycle + wait). With 1000 and 250 that is 2500 ms per cycle.
    /// </summary>
    public virtual void RotateSearchlights(float fTime, float fHalfCycleDuration, float fStartDegrees, float fEndDegrees, float fWaitTime,int iNumberOfCycles)
    {
        int i = 0;
        for (i = 0; i < iNumberOfCycles; i++)
        {
            pSprite_SearchlightBeamLeft.QueueRotation(fTime, fHalfCycleDuration, fStartDegrees, fEndDegrees);//first rotation start/mid point
            // The right beam uses negated angles, so it sweeps as the mirror image of the left
            // beam.
            pSprite_SearchlightBeamRight.QueueRotation(fTime, fHalfCycleDuration, -fStartDegrees, -fEndDegrees);//first rotation start/mid point
            fTime += fHalfCycleDuration+fWaitTime;
            pSprite_SearchlightBeamLeft.QueueRotation(fTime, fHalfCycleDuration, fEndDegrees, fStartDegrees);
            pSprite_SearchlightBeamRight.QueueRotation(fTime, fHalfCycleDuration, -fEndDegrees, -fStartDegrees);
            fTime += fHalfCycleDuration+fWaitTime;
        }
    }

    /// <summary>
    /// Levels outside 1 to 3, including 0, fall back to the plain big-win sample.
    /// </summary>
    public PhantomSample GetBigWinSampleForCelebrationLevel()
    {
      if( iCurrentCelebrationLevel == 1 )
      {
        return pSample_BigWin;
      }
      else if( iCurrentCelebrationLevel == 2 )
      {
        return pSample_SuperBigWin;
      }
      else if( iCurrentCelebrationLevel == 3 )
      {
        return pSample_MegaBigWin;
      }

      return pSample_BigWin;
    }

    /// <summary>
    /// After the base registers the particle, it is re-centred at the screen midpoint for its level
    /// slot.
    /// </summary>
    public override void AddMainParticleSystem( PhantomParticleSystem pParticle, int celebrationLevel )
    {
      base.AddMainParticleSystem(pParticle, celebrationLevel);

      pMainAreaAward_Sprite[ celebrationLevel ].SetMidPositionXY( 0.5f, 0.5f );
    }

    ////////////////////////
    // DRAWING FUNCTIONS //
    //////////////////////

    // Note that this still needs to get called in order to draw any of the Deluxe celebrations
    public virtual void DrawBigWinPreReelFrameLayerObjects()
    {
      // The backdrop and chase lights are drawn here, apart from DrawMainAreaCelebrations.
      // Anything drawn after this call, such as the reel frame, covers them.
      pSprite_BigWinBackground.Update();
      pSprite_BigWinBackground.Draw();

      pSprite_BigWinChaseLightsLeft.Update();
      pSprite_BigWinChaseLightsLeft.Draw();

      pSprite_BigWinChaseLightsRight.Update();
      pSprite_BigWinChaseLightsRight.Draw();
    }

    public override void DrawMainAreaCelebrations()
    {
      // The sound timer is only updated so its dummy action advances. It has nothing to draw.
      pSprite_BigWinSoundTimer.Update();

      pSprite_BigWinMeter.Update();
      pSprite_BigWinMeter.Draw();

      pSprite_BigWinTitle.Update();
      pSprite_BigWinTitle.Draw();

      pSprite_Exclamations.Update();
      pSprite_Exclamations.Draw();

      pSprite_ExclamationFX.Update();
      pSprite_ExclamationFX.Draw();

      // Draw order sets layering: meter, title and exclamations are drawn first, then the HD
      // pieces and base, then the searchlights. The fireworks come last, on top.
      DrawBaseMainAreaCelebrations();

      pSprite_SearchlightBeamLeft.Update();
      pSprite_SearchlightBeamLeft.Draw();

      pSprite_SearchlightBaseLeft.Update();
      pSprite_SearchlightBaseLeft.Draw();

      pSprite_SearchlightBeamRight.Update();
      pSprite_SearchlightBeamRight.Draw();

      pSprite_SearchlightBaseRight.Update();
      pSprite_SearchlightBaseRight.Draw();

      // Drawn every frame. When fireworks are off, the particle only has actions after a stop
      // queues them.
      pSprite_FireworksParticle.Update();
      pSprite_FireworksParticle.Draw();
    }

    /// <summary>
    /// Left empty so the base does not drive the award particles. They start and stop only through
    /// the texture timelines.
    /// </summary>
    protected override void HandleMainAreaParticles()
    {
    }

    public virtual void EnableFireworks( bool bShow )
    {
      // Read when the next payout and timeline are set up. It is reset to false by
      // StopCreditCounterLoop and StopBaseMainAreaCelebrations.
      bFireworksEnabled = bShow;
    }

    public virtual void SetFreeSpinMusicVolume( float iVolume )
    {
      // Does nothing outside free spins or when no music sample is set.
      if( pSample_FreeSpinsMusic != null && m_bDoingFreeSpins )
      {
        pSample_FreeSpinsMusic.SetVolume( iVolume );
      }
    }
  }
}
