/*
 * Adds per-level sound and label animation to the base Hydra celebrations. The Add and Set methods
 * fill ten-entry arrays indexed by celebration level. Each base hook (counter loop, stinger, stop,
 * update, draw, start) checks the entry for a level and skips null ones. Starting a main-area
 * celebration resets the level's sprite, fades it in with its voice and win clips, and fades it
 * out after a fixed computed hold. Stopping clears every sprite's queue and fades out the visible
 * ones.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015 {
public class OriginalIPSlotCelebrations2015 : HydraSlotCelebrations {
	
	/// <summary>
	/// Indexed by celebration level 0 to 9; a level outside that range throws.
	/// </summary>
	protected OriginalIPSlotCelebrationsSample[]	pSamples_CelebrationSamples = new OriginalIPSlotCelebrationsSample[10];
	
	protected PhantomSprite[]						pSprite_CelebrationAnims = new PhantomSprite[10];
	
	/// <summary>
	/// Only levels 6 to 9 receive voice and win clips, so lower levels play neither.
	/// </summary>
	private PhantomSample[]							pSample_CelebrationVoices = new PhantomSample[10];
	private PhantomSample[] 						pSample_CelebrationWins = new PhantomSample[10];
	
	public OriginalIPSlotCelebrations2015(bool showingCash) : base(showingCash) {
	}
	
	/// <summary>
	/// Replaces any sample already stored for that level.
	/// </summary>
	public virtual void AddCelebrationSample(int iCelebrationLevel, OriginalIPSlotCelebrationsSample pCelSample) {
		this.pSamples_CelebrationSamples[iCelebrationLevel] = pCelSample;
	}
	
	/// <summary>
	/// Expects one character's four tier clips in tier order, and the array needs at least four
	/// entries; tiers 0 to 3 map to levels 6 to 9.
	/// </summary>
	public virtual void AddCelebrationVoiceSamples(PhantomSample[] pVoiceSamples) {
		pSample_CelebrationVoices[6] = pVoiceSamples[0];
		pSample_CelebrationVoices[7] = pVoiceSamples[1];
		pSample_CelebrationVoices[8] = pVoiceSamples[2];
		pSample_CelebrationVoices[9] = pVoiceSamples[3];
	}
	
	public virtual void AddCelebrationWinSamples(PhantomSample[] pWinSamples) {
		pSample_CelebrationWins[6] = pWinSamples[0];
		pSample_CelebrationWins[7] = pWinSamples[1];
		pSample_CelebrationWins[8] = pWinSamples[2];
		pSample_CelebrationWins[9] = pWinSamples[3];
	}
	
	public virtual void SetThresholds(float[] fThresholds) {
		this.fThresholds = fThresholds;
	}
	
	/// <summary>
	/// The counter loop is simply the level's main sample.
	/// </summary>
	override protected PhantomSample GetCounterLoop(int iCelebrationLevel) {
		return this.GetCelebrationSample(iCelebrationLevel);
	}
	
	override protected PhantomSample GetStinger(int iCelebrationLevel) {
		if(this.pSamples_CelebrationSamples[iCelebrationLevel] != null) {
			return this.pSamples_CelebrationSamples[iCelebrationLevel].GetStinger();
		}
		return null;
	}
	
	override protected PhantomSample GetCelebrationSample(int iCelebrationLevel) {
		if(this.pSamples_CelebrationSamples[iCelebrationLevel] != null) {
			return this.pSamples_CelebrationSamples[iCelebrationLevel].GetSample();
		}
		return null;
	}
	
	override protected bool IsCounterLoop(int celebrationLevel) {
		if(this.pSamples_CelebrationSamples[celebrationLevel] != null) {
			return this.pSamples_CelebrationSamples[celebrationLevel].GetIsCounterLoop();
		}
		return false;
	}
	
	override public void StopNonCounterLoopSounds() {
		base.StopNonCounterLoopSounds();
		
		for(int idx = 0; idx < 10; idx++) {
			// Counter-loop samples are left running; only the others are stopped.
			if(this.pSamples_CelebrationSamples[idx] != null && this.pSamples_CelebrationSamples[idx].GetIsCounterLoop() == false) {
				this.pSamples_CelebrationSamples[idx].Stop();
			}
		}		
	}
	
	public void SetTileMapAnimations(int iCelLevel, AnimatingTileMap pAnimTileMap) {
		// Each call builds a new sprite and replaces the old one. Fade level 0 keeps it invisible
		// until a celebration fades it in.
		this.pSprite_CelebrationAnims[iCelLevel] = new PhantomSprite();
		this.pSprite_CelebrationAnims[iCelLevel].CreateFromAnimatingTileMap(pAnimTileMap);
		this.pSprite_CelebrationAnims[iCelLevel].SetMidPosition(new PhantomPoint(0.5f,0.4f));
		this.pSprite_CelebrationAnims[iCelLevel].SetFadeLevel(0);
	}
	
	override public void Update() {
		base.Update();
		
		for(int idx = 0; idx < 10; ++idx) {
			if(this.pSprite_CelebrationAnims[idx] != null) {
				this.pSprite_CelebrationAnims[idx].Update();
			}
		}
	}
	
	override public void DrawWinMeterCelebrations() {
		base.DrawWinMeterCelebrations();
	}
	
	override public void DrawMainAreaCelebrations() {
		base.DrawMainAreaCelebrations();
		
		// Every existing sprite is drawn, including faded-out ones.
		for(int idx = 0; idx < 10; ++idx) {
			if(this.pSprite_CelebrationAnims[idx] != null) {
				this.pSprite_CelebrationAnims[idx].Draw();
			}
		}
	}

	override protected void HandleMainAreaCelebrations() {
		base.HandleMainAreaCelebrations();
		
		float fStartTime = PhantomUtil.PhantomGetTimeMS();
		int celebrationLevel = GetCurrentCelebrationLevel();
		if(this.pSprite_CelebrationAnims[celebrationLevel] != null) {
		
			//Flush what was happening if we had a previous animation
			this.pSprite_CelebrationAnims[celebrationLevel].ClearActionsQueue();
			
			float fFrameDelay = 16f;//Anim at 60fps
			float fStopFrameDelay = 1000f;
			
			this.pSprite_CelebrationAnims[celebrationLevel].GetAnimatingComposition().SetPlaybackInfo(0,15,fFrameDelay,true,fStopFrameDelay,15,5);
			
			int iNumLoops = 3;
			// 1000 / 16 = 62.5 ms per frame.
			float fHoldFrameDelay = 1000f / 16f;//Frame count is 16
			int iNumBeforeHoldFrames 	= 16;
			int iNumHoldFrames 			= 11;
			
			// (16 + 3 × 11) × 62.5 + 1000 × 3 = 3062.5 + 3000 = 6062.5 ms before the fade-out
			// begins.
			float fNonLoopTime = (((float)(iNumBeforeHoldFrames + iNumLoops * iNumHoldFrames)) * fHoldFrameDelay) + (fStopFrameDelay * (float)iNumLoops);
			
			this.pSprite_CelebrationAnims[celebrationLevel].QueueStartAnimation(fStartTime);
			this.pSprite_CelebrationAnims[celebrationLevel].QueueFade(fStartTime,0,1f,0);
			if(this.pSample_CelebrationVoices[celebrationLevel] != null) {
				this.pSprite_CelebrationAnims[celebrationLevel].QueuePlaySound(fStartTime,this.pSample_CelebrationVoices[celebrationLevel]);
			}
			if(this.pSample_CelebrationWins[celebrationLevel] != null) {
				this.pSprite_CelebrationAnims[celebrationLevel].QueuePlaySound(fStartTime,this.pSample_CelebrationWins[celebrationLevel]);
			}
			fStartTime += fNonLoopTime;
			
			// Fades from full to zero over 800 ms, starting about 6.06 s after the start.
			this.pSprite_CelebrationAnims[celebrationLevel].QueueFade(fStartTime,1f,0f,800f);
		}
	}
	
	override protected void StopMainAreaCelebrations() {
		base.StopMainAreaCelebrations();
		float fStartTime = PhantomUtil.PhantomGetTimeMS();
		for(int idx = 0; idx < 10; ++idx) {
			if(this.pSprite_CelebrationAnims[idx] != null) {
				this.pSprite_CelebrationAnims[idx].ClearActionsQueue();
				// Only visible sprites get a 250 ms fade; invisible ones just lose their queued
				// actions.
				if(this.pSprite_CelebrationAnims[idx].GetFadeLevel() > 0f) {
					this.pSprite_CelebrationAnims[idx].QueueFade(fStartTime,0,250f);
				}
			}
		}
	}
}
}
