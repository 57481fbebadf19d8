/*
 * Runs the TwinFireHD win celebrations on top of the base Hydra celebrations: a big or huge win
 * graphic with its sound, and a banner, credits and winner group that cycles while credits pay
 * out. The graphics are built or handed in by the Add and Set calls and stay invisible until a
 * celebration fades them in. DrawMainAreaCelebrations updates and draws them every frame and also
 * drives the winner cycle, which is timed by a helper sprite that is never drawn.
 * PlayPayingOutSound starts the banner group only after SetPlayQHCelebration(true) and
 * SetQHBannerAndCredit have supplied its flag and sprites. StopQHWinnerAnimation and
 * StopCreditCounterLoop tear the group down again.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using Direct2RealLib;
namespace RENNOTIA.Foundation.Slot.Hydra.TwinFireHD {
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class TwinFireHDCelebrations : HydraSlotCelebrations {
    /// <summary>
    /// Never drawn; only its action queue is used, as a timer. ActionsComplete tells the draw loop
    /// when the pause between winner animation cycles is over.
    /// </summary>
    protected PhantomSprite pSprite_QHDummy = new PhantomSprite();
    protected PhantomSprite pSprite_BigWin_Graphic;
    protected PhantomSprite pSprite_HugeWin_Graphic;
    protected PhantomSprite pSprite_QHBanner;
    protected PhantomSprite pSprite_QHCredits;
    protected PhantomSprite pSprite_QHWinner;
    protected PhantomSample pSample_QHCelebration;
    protected PhantomSample pSample_BigWin;
    /// <summary>
    /// Set by SetPlayQHCelebration and cleared by StopCreditCounterLoop, so it must be set again
    /// before each payout that should show the banner.
    /// </summary>
    protected bool bPlayQHCelebration;
    /// <summary>
    /// Milliseconds, on the same clock as PhantomGetTimeMS, between queuing the winner animation
    /// and its start; it is also the length of the dummy timer action.
    /// </summary>
    protected float fQHWinnerCycleDelay = 1500f;
    protected int iQHCount;
    public TwinFireHDCelebrations (bool showingCash) : base(showingCash) {
    }
    protected override void HandleMainAreaCelebrations () {
      // The big or huge win celebration is skipped entirely during free spins and at level 0.
      if (this.iCurrentCelebrationLevel >= 1 && !this.m_bDoingFreeSpins) {
        base.HandleMainAreaCelebrations();
        // -> Play Big Win animation.
        this.StartBigWinAnimation (this.iCurrentCelebrationLevel);
      }
    }
    private void StartBigWinAnimation (int level) {
      float currentTime = PhantomUtil.PhantomGetTimeMS();
      // Any level above 0 plays the sound, but only levels 1 and 2 have a graphic, so level 3 or
      // more gets sound only.
      if (level > 0) {
        // -> Play audio for current animation level.
        if (this.pSample_BigWin != null) {
          this.pSample_BigWin.Play();
        }
        if (level == 1) {
          // -> Animation queue for level 1 animation.
          if (this.pSprite_BigWin_Graphic != null) {
            // Graphics are created at fade 0, so this queued fade brings the graphic in at the
            // same time as its animation starts.
            this.pSprite_BigWin_Graphic.QueueFade (currentTime, 0f, 1f, 0f);
            this.pSprite_BigWin_Graphic.QueueStartAnimation (currentTime);
          }
        }
        if (level == 2) {
          // -> Animation queue for level 2 animation.
          if (this.pSprite_HugeWin_Graphic != null) {
            this.pSprite_HugeWin_Graphic.QueueFade (currentTime, 0f, 1f, 0f);
            this.pSprite_HugeWin_Graphic.QueueStartAnimation (currentTime);
          }
        }
      }
    }
    public override void StopCelebrations () {
      base.StopCelebrations();
      // -> Stop Big Win animation.
      this.StopBigWinAnimation();
    }
    /// <summary>
    /// Runs on every stop, even if no big win ran; both graphics are faded out whichever one was
    /// shown.
    /// </summary>
    private void StopBigWinAnimation () {
      float currentTime = PhantomUtil.PhantomGetTimeMS();
      // -> Stop playing sound.
      if (this.pSample_BigWin != null) {
        this.pSample_BigWin.Stop();
      }
      // -> Fade out big win graphic.
      if (this.pSprite_BigWin_Graphic != null) {
        this.pSprite_BigWin_Graphic.QueueFade (currentTime, 1f, 0f, 0f);
      }
      // -> Fade out huge win graphic.
      if (this.pSprite_HugeWin_Graphic != null) {
        this.pSprite_HugeWin_Graphic.QueueFade (currentTime, 1f, 0f, 0f);
      }
    }
    public void AddBigWinGraphic (AnimatingAEComposition pTilemap) {
      // Replaces any earlier big win sprite; it is placed at mid position (0.5, 0.5) and kept at
      // fade 0 until StartBigWinAnimation fades it in.
      this.pSprite_BigWin_Graphic = new PhantomSprite();
      this.pSprite_BigWin_Graphic.CreateFromAnimatingAEComposition (pTilemap);
      this.pSprite_BigWin_Graphic.SetMidPosition (new PhantomPoint (0.5f, 0.5f));
      this.pSprite_BigWin_Graphic.SetFadeLevel (0f);
    }
    public void AddHugeWinGraphic (AnimatingAEComposition pTilemap) {
      this.pSprite_HugeWin_Graphic = new PhantomSprite();
      this.pSprite_HugeWin_Graphic.CreateFromAnimatingAEComposition (pTilemap);
      this.pSprite_HugeWin_Graphic.SetMidPosition (new PhantomPoint (0.5f, 0.5f));
      this.pSprite_HugeWin_Graphic.SetFadeLevel (0f);
    }
    public override void DrawMainAreaCelebrations () {
      if (this.pSprite_BigWin_Graphic != null) {
        this.pSprite_BigWin_Graphic.Update();
        this.pSprite_BigWin_Graphic.Draw();
      }
      if (this.pSprite_HugeWin_Graphic != null) {
        this.pSprite_HugeWin_Graphic.Update();
        this.pSprite_HugeWin_Graphic.Draw();
      }
      if (this.pSprite_QHBanner != null) {
        this.pSprite_QHBanner.Update();
        this.pSprite_QHBanner.Draw();
      }
      if (this.pSprite_QHCredits != null) {
        this.pSprite_QHCredits.Update();
        this.pSprite_QHCredits.Draw();
      }
      if (this.pSprite_QHWinner != null) {
        this.pSprite_QHWinner.Update();
        this.pSprite_QHWinner.Draw();
        // Winner and credits alternate: while the winner animation plays the credits are hidden,
        // and between runs the winner is hidden and the credits show again, but only once the
        // banner has been faded in.
        if (this.pSprite_QHWinner.GetAEComp().IsAnimating()) {
          this.pSprite_QHWinner.SetFadeLevel (1f);
          this.pSprite_QHCredits.SetFadeLevel (0f);
        }
        else {
          this.pSprite_QHWinner.SetFadeLevel (0f);
          if (this.pSprite_QHBanner.GetFadeLevel() > 0f) {
            this.pSprite_QHCredits.SetFadeLevel (1f);
          }
          // The dummy timer finishes one cycle delay after the last queue, so the winner is queued
          // again only once it has stopped and the pause has passed. Example: queued at t, the
          // winner starts at t+1500 and the dummy completes at t+1500; after the animation ends,
          // the next run begins 1500 ms after it is queued.
          if (this.pSprite_QHDummy.ActionsComplete()) {
            this.QueueQHWinnerAnimation();
          }
        }
      }
      // Updated every frame, even with no QH sprites, so its timer keeps advancing.
      this.pSprite_QHDummy.Update();
      base.DrawMainAreaCelebrations();
    }
    public void AddQHCelebration (PhantomSample sample) {
      this.pSample_QHCelebration = sample;
    }
    public void SetPlayQHCelebration (bool play) {
      this.bPlayQHCelebration = play;
    }
    public void SetQHBannerAndCredit (PhantomSprite banner, PhantomSprite credit, PhantomSprite winner) {
      this.pSprite_QHBanner = banner;
      this.pSprite_QHCredits = credit;
      this.pSprite_QHWinner = winner;
      // A dummy action lasting 1e9 ms keeps the timer busy, so the draw loop does not cycle the
      // winner until QueueQHWinnerAnimation replaces it with a cycle-length action.
      this.pSprite_QHDummy.QueueDummyAction (PhantomUtil.PhantomGetTimeMS(), 1e+09f);
    }
    protected override void PlayPayingOutSound (bool m_bDoingFreeSpins) {
      base.PlayPayingOutSound (m_bDoingFreeSpins);
      // The QH group runs only when the flag is set and the sample, banner, credits and winner are
      // all present.
      if (this.bPlayQHCelebration &&
          this.pSample_QHCelebration != null &&
          this.pSprite_QHBanner != null &&
          this.pSprite_QHCredits != null &&
          this.pSprite_QHWinner != null) {
        // -> Play celebration sound, if Big Win sound is not playing.
        if (this.pSample_BigWin == null || !this.pSample_BigWin.IsPlaying()) {
          this.pSample_QHCelebration.Play();
        }
        this.pSprite_QHBanner.SetFadeLevel (1f);
        this.QueueQHWinnerAnimation();
      }
    }
    public void StopQHWinnerAnimation () {
      if (this.pSprite_QHWinner != null) {
        this.pSprite_QHWinner.StopAnimation();
      }
      // Clearing these references turns off QH drawing and payout triggering until
      // SetQHBannerAndCredit supplies sprites again.
      this.pSprite_QHBanner = null;
      this.pSprite_QHCredits = null;
      this.pSprite_QHWinner = null;
    }
    private void QueueQHWinnerAnimation () {
      float time = PhantomUtil.PhantomGetTimeMS();
      // Both callers check pSprite_QHWinner for null before calling this.
      this.pSprite_QHWinner.QueueStartAnimation (time + this.fQHWinnerCycleDelay);
      // Clearing first discards the long initial dummy action or any pending one, so the timer
      // always measures from this call.
      this.pSprite_QHDummy.ClearActionsQueue();
      this.pSprite_QHDummy.QueueDummyAction (time, this.fQHWinnerCycleDelay);
    }
    public override void StopCreditCounterLoop () {
      base.StopCreditCounterLoop ();
      if (this.bPlayQHCelebration && this.pSample_QHCelebration != null) {
        // With the flag cleared, a later payout won't restart the QH sound or banner until
        // SetPlayQHCelebration(true) is called again.
        this.bPlayQHCelebration = false;
        this.pSample_QHCelebration.Stop();
      }
    }
    public void SetBigWinSample (PhantomSample sample) {
      // -> store big win animation audio sample.
      this.pSample_BigWin = sample;
    }
  }
}
