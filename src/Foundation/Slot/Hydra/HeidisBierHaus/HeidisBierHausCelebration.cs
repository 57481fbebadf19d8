namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
    using System;
	using System.Runtime.CompilerServices;
	using Unity.IL2CPP.CompilerServices;
	using UnityEngine;
	
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class HeidisBierHausCelebration : HydraSlotCelebrations
	{	
		/// <summary> Asset Map for HeidisBierHaus assets and such </summary>
		private HeidisBierHausAssetMap _assetMap_HBH;
		/// <summary> Character Animations for Heidi</summary>
		private HeidisBierHausCharacterAnimation _charAnim_HBH;
		/// <summary> This is the intro sprite</summary>
		private PhantomSprite _sprite_BigWin_Intro;
		/// <summary> This is the outro sprite</summary>
		private PhantomSprite _sprite_BigWin_Outro;
		/// <summary> This is the Mug anim sprite</summary>
		private PhantomSprite _sprite_BigWin_MugAnim;
		/// <summary> This is the trails sprite</summary>
		private PhantomSprite _sprite_BigWin_Trails;
		/// <summary> This is the moving bubble particle</summary>
		private PhantomSprite _sprite_BigWin_bubble_Particle;
		/// <summary> This is the looped bubble particle</summary>
		private PhantomSprite _sprite_BigWin_bubbleLoop_Particle;
		/// <summary> This is the blue lines sprite</summary>
		private PhantomSprite _sprite_BigWin_Blue;
		/// <summary> This is the purple lines sprite</summary>
		private PhantomSprite _sprite_BigWin_Purple;
		/// <summary> This is the orange lines sprite</summary>
		private PhantomSprite _sprite_BigWin_Orange;
		/// <summary> This is the green lines sprite</summary>
		private PhantomSprite _sprite_BigWin_Green;
		/// <summary> This is the white lines sprite</summary>
		private PhantomSprite _sprite_BigWin_White;
		/// <summary> This is the coin spray sprite</summary>
		private PhantomSprite _sprite_BigWin_CoinSpray;
		/// <summary> This is the spark sprite</summary>
		private PhantomSprite _sprite_BigWin_spark;
		/// <summary> This is the side spark sprite</summary>
		private PhantomSprite _sprite_BigWin_SideSpark;
		/// <summary> This is the blast sprite</summary>
		private PhantomSprite _sprite_BigWin_Blast;
		/// <summary> This is the big win text sprite</summary>
		private PhantomSprite _sprite_BigwinText;
		/// <summary> This is the racking animation sprite</summary>
		private PhantomSprite _sprite_BigWinRacking;
		/// <summary> This is the racking text sprite</summary>
		public PhantomSprite _sprite_BigWinRackingText;
		/// <summary> This is the start point of the bigwintext</summary>
		private PhantomPoint _pPoint_Outside;
		/// <summary> This is the end point of the bigwintext</summary>
		private PhantomPoint _pPoint_TextMidPoint;
		/// <summary> Accumulator for the racking text </summary>
		private CreditAccumulator _accum_WheelWinText;
		
		/// <summary>
		/// These are the start and end scales of the headline word's shrink-in.
		/// </summary>
		private float _fMaxTextScale =  5;
		private float _fMinTextScale = .5f;
		/// <summary>
		/// These are the scale limits for the racking text pulse.
		/// </summary>
		const float _fMaxPulseScale = 2;
		const float _fMinPulseScale = 1f;
		
		/// <summary>
		/// Strings for bigwins
		/// </summary>
		private string[] bigWinTexts;

		/// <summary>
		///  Intro duration
		/// </summary>
		private float _fIntroDur;
		/// <summary>
		/// Index for bigwintext
		/// </summary>
		private int _iBigwinTextindex;
		/// <summary>
		/// Trail duration
		/// </summary>
		private float _fRepeatduration;
	
		/// <summary>
		/// ID for bigwin blast timer
		/// </summary>
		private int iBigwinTimerBlastID = -1;
		/// <summary>
		/// Is clap anim is playing or not
		/// </summary>
		private bool _bIsClapAnimPlaying;
		/// <summary>
		/// Happens when doing racking bigwin celebration
		/// </summary>
		public bool _bIsDoingBigWin;
		/// <summary>
		/// Is wheel bigwin celebration is going on
		/// </summary>
		public bool _bIsWheelBigWin;
		
		/// <summary>
		/// Is base ambience playing or not
		/// </summary>
		public bool _bIsBaseAmbienceStopped;
		/// <summary>
		/// First Bigwin celebration amount to set the initial value to run freespin accummulator correctly
		/// </summary>
		private long _lFirstval;
		/// <summary>
		/// This holds the last amount shown on the pedestal: the current accumulator value minus
		/// _lFirstval.
		/// </summary>
		private long _lDifVal;
		
		/// <summary>
		/// Is First time racking playing or not
		/// </summary>
		private bool _bIsFirstTime;
		
		/// <summary>
		/// Count up duration
		/// </summary>
		public float fCountUpDuration;

		/// <summary>
		/// Bangup sample index
		/// </summary>
		private int _iBangUpIndex;
		
		/// <summary>
		/// This is the win passed to the last GetCountupDuration call; PlayPayingOutSound reads it.
		/// </summary>
		private long _lTotalWinAmount;

		public bool forceStop;

		/// <summary>
		/// This is set by a tap or by a still-counting accumulator, and is read when stopping to
		/// decide whether the outro is cut short.
		/// </summary>
		public bool bCanSkillStop;

		#region Constructor
		public HeidisBierHausCelebration( bool bShowingCash ) : base (bShowingCash)
		{
		}
		#endregion
		
		#region Functions
		/// <summary>
		/// This function is used to set base game celebrations
		/// </summary>
		/// <param name="assetmap">Heidis Bier Haus asset map</param>
		/// <param name="charAnim">Character animation class</param>
		/// <param name="AmbientTexture">Ambient texture</param>
		public void SetBigWinAssets( HeidisBierHausAssetMap assetmap, HeidisBierHausCharacterAnimation charAnim, PhantomTexture AmbientTexture )
		{
			//Asset Loading part

			this._assetMap_HBH = assetmap;
			
			this._charAnim_HBH = charAnim;
			
			// A fade-in of 0 makes free-spin music resume immediately when StopCelebrations
			// restarts it.
			SetFreeSpinMusicFadeInDuration(0);

			this._fRepeatduration = assetmap.particle_Blast.GetAssetDuration();
			
			PhantomPoint bubblePoint = _assetMap_HBH.coordLoader_HBH.GetMidPoint(11);

			// The particle assets are cloned so these sprites do not share playback state with the
			// asset map's copies.
			_sprite_BigWin_bubble_Particle = PhantomSpriteFactory.CreateParticleSprite(assetmap.particle_bubble.Clone(), new PhantomPoint(), 1, true, true);
			
			_sprite_BigWin_bubbleLoop_Particle = PhantomSpriteFactory.CreateParticleSprite(assetmap.particle_bubble_loop.Clone(), new PhantomPoint(), 1, true, true);

			_sprite_BigWin_Blue = PhantomSpriteFactory.CreateParticleSprite(assetmap.particle_Blue, HeidisBierHausSlotEnums.point_Center, 0, false, true);
			_sprite_BigWin_Purple = PhantomSpriteFactory.CreateParticleSprite(assetmap.particle_Purple,HeidisBierHausSlotEnums.point_Center, 0, false, true);
			_sprite_BigWin_Orange = PhantomSpriteFactory.CreateParticleSprite(assetmap.particle_Orange, HeidisBierHausSlotEnums.point_Center, 0, false, true);
			_sprite_BigWin_Green = PhantomSpriteFactory.CreateParticleSprite(assetmap.particle_Green, HeidisBierHausSlotEnums.point_Center, 0, false, true);
			_sprite_BigWin_White = PhantomSpriteFactory.CreateParticleSprite(assetmap.particle_White, HeidisBierHausSlotEnums.point_Center, 0, false, true);
			_sprite_BigWin_CoinSpray = PhantomSpriteFactory.CreateParticleSprite(assetmap.particle_CoinSpray, HeidisBierHausSlotEnums.point_Center, 0, false, true);
			_sprite_BigWin_spark = PhantomSpriteFactory.CreateParticleSprite(assetmap.particle_spark, HeidisBierHausSlotEnums.point_Center, 1, true, true);
			_sprite_BigWin_SideSpark = PhantomSpriteFactory.CreateParticleSprite(assetmap.particle_SideSpark, bubblePoint, 0, true, true);
			_sprite_BigWin_Blast = PhantomSpriteFactory.CreateParticleSprite(assetmap.particle_Blast, HeidisBierHausSlotEnums.point_Center, 0, true, true);
			this._sprite_BigWin_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap.aeComp_BigWin_Intro.Clone(), HeidisBierHausSlotEnums.point_Center, 0);
			
			// Layers 3 and 19 of the composition get their own clone of the bubble particle, so
			// each layer animates independently of the template sprite.
			_sprite_BigWin_Intro.GetAEComp().ReplaceLayerWithPhantomSprite(3, _sprite_BigWin_bubble_Particle.Clone(), false);
			_sprite_BigWin_Intro.GetAEComp().ReplaceLayerWithPhantomSprite(19, _sprite_BigWin_bubble_Particle.Clone(), false);
			
			_sprite_BigWin_Outro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap.aeComp_BigWin_Intro.Clone(), HeidisBierHausSlotEnums.point_Center, 0);
			
			_sprite_BigWin_Outro.GetAEComp().ReplaceLayerWithPhantomSprite(3, _sprite_BigWin_bubble_Particle.Clone(), false);
			_sprite_BigWin_Outro.GetAEComp().ReplaceLayerWithPhantomSprite(19, _sprite_BigWin_bubble_Particle.Clone(), false);
			// The outro reuses the intro composition played in reverse, so it needs the same
			// bubble layer replacements as the intro.
			_sprite_BigWin_Outro.FlipAnimationPlayback();
			
			_sprite_BigWin_MugAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap.aeComp_BigWin_MugAnim, HeidisBierHausSlotEnums.point_Center, 0);
			
			_sprite_BigWin_MugAnim.GetAEComp().ReplaceLayerWithPhantomSprite(3, _sprite_BigWin_bubbleLoop_Particle.Clone(), false);
			_sprite_BigWin_MugAnim.GetAEComp().ReplaceLayerWithPhantomSprite(20, _sprite_BigWin_bubbleLoop_Particle.Clone(), false);
			
			_sprite_BigWin_Trails = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap.aeComp_BigWin_Trails, HeidisBierHausSlotEnums.point_Center, 0);
			_sprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(0, _sprite_BigWin_Blue.Clone(), false);
			_sprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprite_BigWin_Purple.Clone(), false);
			_sprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprite_BigWin_Orange.Clone(), false);
			_sprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(3, _sprite_BigWin_Green.Clone(), false);
			_sprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(4, _sprite_BigWin_Blue.Clone(), false);
			_sprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(5, _sprite_BigWin_White.Clone(), false);
			_sprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(6, _sprite_BigWin_White.Clone(), false);
			_sprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(7, _sprite_BigWin_Blue.Clone(), false);
			_sprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(8, _sprite_BigWin_Orange.Clone(), false);
			_sprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(9, _sprite_BigWin_Purple.Clone(), false);
			
			_sprite_BigwinText = PhantomSpriteFactory.CreateFontSprite(assetmap.font_BigWin, HeidisBierHausSlotEnums.point_Center, 0, string.Empty, 1);
			
			// The headline word starts 2 units above centre and moves to coordinate midpoint 10.
			this._pPoint_Outside = new PhantomPoint(HeidisBierHausSlotEnums.point_Center.x, HeidisBierHausSlotEnums.point_Center.y+2);
			
			this._pPoint_TextMidPoint = _assetMap_HBH.coordLoader_HBH.GetMidPoint(10);
			
			_sprite_BigWinRacking = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap.aeComp_BigWinRacking, HeidisBierHausSlotEnums.point_Center, 0);
			_sprite_BigWinRackingText = PhantomSpriteFactory.CreateFontSprite(assetmap.font_BigWin_Racking, HeidisBierHausSlotEnums.point_Center, 0, string.Empty, 1);
			
			// The spark and racking text are inserted without cloning, so later SetText, fade and
			// pulse calls on _sprite_BigWinRackingText show up inside the racking composition.
			_sprite_BigWinRacking.GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprite_BigWin_spark, false);
			_sprite_BigWinRacking.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprite_BigWinRackingText, false);
			
			_fIntroDur = assetmap.aeComp_BigWin_Intro.GetAnimationDuration();
			
			//Accumulator
			
			_accum_WheelWinText = new CreditAccumulator(_sprite_BigWinRackingText);
			
			_accum_WheelWinText.SetUsesAbbreviatedMoneyString(true);
			
			// Order matters: each word's index is also used for samples_BigWinTexts, so the voice
			// array must be at least this long and in the same order.
			this.bigWinTexts = new string[]{ "OUTSTANDING", "SUPERIOR", "PHENOMENAL", "REMARKABLE", "AMAZING", "PRODIGIOUS", "UNBELIEVABLE", "IMPRESSIVE", "BEAUTIFUL", "GORGEOUS", "FANTASTIC", "EXCELLENT", "SUPERB", "UNIMAGINABLE", "MONUMENTAL", "INCONCEIVABLE", "TERRIFIC", "AWESOME", "STEINSUP", "DELICIOUS", "INCREDIBLE", "FABULOUS" };
		}

		
		
		
		/// <summary>
		/// This function is used to change the celebration level dependant upon the win amount
		/// </summary>
		protected override void HandleMainAreaCelebrations ()
		{
			base.HandleMainAreaCelebrations();
			
			//Actions for base game celebration
			if(iCurrentCelebrationLevel >= (int)HeidisBierHausEnums.CelebrationLevel.BigWin )
			{
				// Clearing the first-value tracking makes UpdateWinAmount capture the accumulator
				// value when this celebration starts, so the pedestal shows only the amount won
				// since then.
				_bIsDoingBigWin = true;
				_lFirstval = 0;
				_lDifVal = 0;
				_bIsFirstTime = false;
				StopFreeSpinMusic(0);
				StopBaseGameAmbience(0);
				float fCelebrationStartTime = PhantomUtil.PhantomGetTimeMS();


				_sprite_BigWinRacking.ClearActionsQueue();

				_sprite_BigWinRacking.SetFadeLevel(1f);
				_sprite_BigWinRackingText.SetFadeLevel(1f);
				_sprite_BigWinRackingText.SetPulseScale(fCelebrationStartTime, _fMinPulseScale, _fMaxPulseScale, 750, 0, 0);
				
				_sprite_BigWinRacking.StartAnimation();

				// An exact BigWin level gets only the racking pedestal. Higher levels add the
				// intro, mug, trails, coin spray, headline word and clap.
				if(iCurrentCelebrationLevel > (int)HeidisBierHausEnums.CelebrationLevel.BigWin )
				{
					//Intro
					_sprite_BigWin_Intro.ClearActionsQueue();
					_sprite_BigWin_Intro.QueueFade(fCelebrationStartTime, 0, 1, 0);
					_sprite_BigWin_Intro.QueueStartAnimation(fCelebrationStartTime);
					
					
					_assetMap_HBH.samples_BigWinClink.Play();
					
					// Everything queued after this point starts once the intro animation finishes.
					fCelebrationStartTime+= _fIntroDur;
					
					//Outro
					_sprite_BigWin_Intro.QueueFade(fCelebrationStartTime, 1, 0, 0);
					
					//MugAnim
					_sprite_BigWin_MugAnim.ClearActionsQueue();
					_sprite_BigWin_MugAnim.QueueFade(fCelebrationStartTime, 0, 1, 0);
					_sprite_BigWin_MugAnim.QueueStartAnimation(fCelebrationStartTime);
					
					
					//Trails
					_sprite_BigWin_Trails.ClearActionsQueue();
					_sprite_BigWin_Trails.QueueFade(fCelebrationStartTime, 0, 1, 0);
					_sprite_BigWin_Trails.QueueStartAnimation(fCelebrationStartTime);
					
					// Blast

					_sprite_BigWin_Blast.ClearActionsQueue();
					_sprite_BigWin_Blast.QueueFade(fCelebrationStartTime, 0, 1, 0);
					_sprite_BigWin_Blast.QueueStartAnimation(fCelebrationStartTime);

					// Repeating timer, fired once per blast-particle duration, that restarts the
					// trails and blast so they keep looping for the whole count-up; passing the
					// previous ID lets the timer service reuse that slot, and both stop paths stop
					// it by this ID.
					this.iBigwinTimerBlastID = HydraTime.StartTimer(_fRepeatduration, true, iBigwinTimerBlastID, StartTrailAnim);


					// Coin sprays
					_sprite_BigWin_CoinSpray.ClearActionsQueue();
					_sprite_BigWin_CoinSpray.QueueFade(fCelebrationStartTime, 0, 1, 0);
					_sprite_BigWin_CoinSpray.QueueStartAnimation(fCelebrationStartTime);
					
					// Side Sparks
					_sprite_BigWin_SideSpark.ClearActionsQueue();
					_sprite_BigWin_SideSpark.QueueFade(fCelebrationStartTime, 0, 1, 0);
					_sprite_BigWin_SideSpark.QueueStartAnimation(fCelebrationStartTime);



					//Bigwin Text
					_sprite_BigwinText.ClearActionsQueue();
					// The int overload of Random.Range excludes the maximum, so the index stays
					// within 0 to bigWinTexts.Length - 1. The same index also picks the voice
					// sample from samples_BigWinTexts.
					_iBigwinTextindex = UnityEngine.Random.Range(0, bigWinTexts.Length);
					
					_sprite_BigwinText.SetText(GetBigWinText(_iBigwinTextindex));
					_sprite_BigwinText.QueueFade(fCelebrationStartTime, 0, 1, 0);
					// The word shrinks from 5x to 0.5x over 1000 ms while it moves from just above
					// centre to its midpoint.
					_sprite_BigwinText.QueueScale(fCelebrationStartTime, _fMaxTextScale, _fMinTextScale, 1000);
					
					//Added a 1000ms delay to wait for the intro to complete; hopefully that's the right amount!
					_sprite_BigwinText.QueueFadeInSound(fCelebrationStartTime + 1000, 0, _assetMap_HBH.samples_BigWinTexts[_iBigwinTextindex]);
					
					_sprite_BigwinText.QueueMove(fCelebrationStartTime, _pPoint_Outside, _pPoint_TextMidPoint, 1000);
					
					// The word fades out 3000 ms after the intro ends.
					_sprite_BigwinText.QueueFade(fCelebrationStartTime+3000, 1, 0, 0);
					
					//Clap Anim
					_charAnim_HBH.PlayHeidiClapCelebration(CurrentCountUpDuration);

					// The outro is timed to start as the count-up ends. fCelebrationStartTime
					// already includes one intro duration, so adding (count-up - intro) gives now
					// + count-up. For example, with now = 0, intro = 2000 and count-up = 8000, the
					// outro starts at 2000 + 6000 = 8000.
					_sprite_BigWin_Outro.QueueFade(fCelebrationStartTime + (CurrentCountUpDuration - _fIntroDur), 0, 1, 0);
					_sprite_BigWin_Outro.QueueStartAnimation(fCelebrationStartTime + (CurrentCountUpDuration - _fIntroDur));

				}

			}
		}
		
		/// <summary>
		/// This function is used to stop bigwin celebration
		/// </summary>
		public override void StopCelebrations ()
		{
			base.StopCelebrations();

			if( iCurrentCelebrationLevel >= (int)HeidisBierHausEnums.CelebrationLevel.BigWin  )
			{

				float fCelebrationStartTime = PhantomUtil.PhantomGetTimeMS();

				if(m_bDoingFreeSpins)
				{
					StopFreeSpinMusic(0);
					StartFreeSpinMusic();
				
				}
				else
				{
					StartBaseGameAmbience();
				}

				// If no big win is running, only the music or ambience is restored, and the skip
				// flag is cleared so the next celebration starts unskippable.
				if(!_bIsDoingBigWin)
				{
					bCanSkillStop = false;
					return;
					
				}

				_bIsDoingBigWin = false;
				_bIsClapAnimPlaying = true;
				
				// A tap in Update may already have set this flag. Otherwise stopping counts as a
				// skip only while the win accumulator is still counting.
				if( bCanSkillStop == false )
				{
					bCanSkillStop = m_Accumulator_winAmount.IsAdjusting();
				}

				_assetMap_HBH.samples_BigWinClink.Stop();
				HydraTime.StopTimer(iBigwinTimerBlastID, false);
				

			//Change over to Outro , its general. If we can stop then stop and set fadelevel to zero and clear all the events in the queue
				_sprite_BigWin_Intro.SetFadeLevel(0);

				_sprite_BigWin_Intro.ClearActionsQueue();
				
				_sprite_BigWin_MugAnim.SetFadeLevel(0);
				_sprite_BigWin_MugAnim.StopAnimation();
				_sprite_BigWin_MugAnim.ClearActionsQueue();

				_sprite_BigwinText.ClearActionsQueue();

				// _iBigwinTextindex holds the word picked most recently, so this stops the voice
				// line that was actually queued.
				_assetMap_HBH.samples_BigWinTexts[_iBigwinTextindex].Stop();
				
				_sprite_BigwinText.SetFadeLevel(0);
				
				//If we can skip, stop the outro immediately: reset the fadelevel to zero and clear all remaining events
				// If we cannot skip then we will continue the celebration and stop it after completing the fadeout
				if( bCanSkillStop )
				{
					_sprite_BigWin_Outro.StopAnimation();
					_sprite_BigWin_Outro.SetFadeLevel(0);
					_sprite_BigWin_Outro.ClearActionsQueue();

					_bIsClapAnimPlaying = false;
				}
				else
				{
					_sprite_BigWin_Outro.QueueFade(fCelebrationStartTime + _fIntroDur, 1, 0, 0);
					_sprite_BigWin_Outro.QueueStopAnimation(fCelebrationStartTime + _fIntroDur);
					
					_bIsClapAnimPlaying = false;
				}
				
				//-----------------------------------------------
				
				// Slight hack:  will make sure the win amount sprite has the correct win amount after adjusting.
				WinAmountFinalUpdate();
				
				// To finish the fade of the racking text sprite
				_sprite_BigWinRackingText.EndPulseScale();
				
				// The pedestal stays visible for 100 ms after the final amount is written, then
				// fades out and stops.
				_sprite_BigWinRacking.QueueFade(fCelebrationStartTime + 100, 1, 0, 0);
				_sprite_BigWinRacking.QueueStopAnimation(fCelebrationStartTime + 100);
				
				//Sprites
								
				//Trails
				_sprite_BigWin_Trails.SetFadeLevel(0);
				_sprite_BigWin_Trails.StopAnimation();
				_sprite_BigWin_Trails.ClearActionsQueue();
				
				// Blast
				_sprite_BigWin_Blast.SetFadeLevel(0);
				_sprite_BigWin_Blast.StopAnimation();
				_sprite_BigWin_Blast.ClearActionsQueue();

				
				// Coin sprays
				_sprite_BigWin_CoinSpray.SetFadeLevel(0);
				_sprite_BigWin_CoinSpray.StopAnimation();
				_sprite_BigWin_CoinSpray.ClearActionsQueue();
				
				// Side Sparks
				_sprite_BigWin_SideSpark.SetFadeLevel(0);
				_sprite_BigWin_SideSpark.StopAnimation();
				_sprite_BigWin_SideSpark.ClearActionsQueue();

				//Clap Anim
				_charAnim_HBH.StopHeidiClapCelebration( bCanSkillStop );

				//We are done with the celebration process so we can make further celebration as we want
				
				bCanSkillStop = false;
			}
		}
		
		/// <summary>
		/// This function is used to start bigwin wheel celebration
		/// </summary>
		/// <param name="winamount">Winamount that we have passed</param>
		public void StartBigWinWheelCelebration(long winamount)
		{
			float fCelebrationStartTime = PhantomUtil.PhantomGetTimeMS();

			// The wheel win is added straight into the main win accumulator as well as counted up
			// separately on the pedestal.
			m_Accumulator_winAmount.iCurrentValue += winamount;
			
			_bIsWheelBigWin = true;
			_bIsDoingBigWin = true;
			StopFreeSpinMusic(50);
			
			// The bet and win together pick the bangup tier; the result indexes samples_Bangups,
			// and StopBigWinWheelCelebration stops the same sample by this index.
			_iBangUpIndex = GetBangupSampleIndex(GetTotalBetAmount(), winamount);
			
			_assetMap_HBH.samples_Bangups[_iBangUpIndex].Play();
			
			// This goes through the GetCountupDuration override, which also records winamount in
			// _lTotalWinAmount.
			fCountUpDuration = GetRackingDuration(GetTotalBetAmount(), winamount);
			
			_accum_WheelWinText.Add(winamount, fCountUpDuration, fCelebrationStartTime);
			
			_sprite_BigWinRacking.ClearActionsQueue();
			

			_sprite_BigWinRacking.SetFadeLevel(1f);
			
			_sprite_BigWinRackingText.SetFadeLevel(1f);
			// The wheel pedestal pulses on a 500 ms period, against 750 ms for the normal big win.
			_sprite_BigWinRackingText.SetPulseScale(fCelebrationStartTime, _fMinPulseScale, _fMaxPulseScale, 500, 0, 0);

			_sprite_BigWinRacking.StartAnimation();
			

			//Intro
			_sprite_BigWin_Intro.ClearActionsQueue();
			_sprite_BigWin_Intro.QueueFade(fCelebrationStartTime, 0, 1, 0);
			_sprite_BigWin_Intro.QueueStartAnimation(fCelebrationStartTime);
			
			
			_assetMap_HBH.samples_BigWinClink.Play();
			
			fCelebrationStartTime+= _fIntroDur;
			
			//Outro
			_sprite_BigWin_Intro.QueueFade(fCelebrationStartTime, 1, 0, 0);
			
			//MugAnim
			_sprite_BigWin_MugAnim.ClearActionsQueue();
			_sprite_BigWin_MugAnim.QueueFade(fCelebrationStartTime, 0, 1, 0);
			_sprite_BigWin_MugAnim.QueueStartAnimation(fCelebrationStartTime);
			
			//Trails
			_sprite_BigWin_Trails.ClearActionsQueue();
			_sprite_BigWin_Trails.QueueFade(fCelebrationStartTime, 0, 1, 0);
			_sprite_BigWin_Trails.QueueStartAnimation(fCelebrationStartTime);

			//Blast
			_sprite_BigWin_Blast.ClearActionsQueue();
			_sprite_BigWin_Blast.QueueFade(fCelebrationStartTime, 0, 1, 0);
			_sprite_BigWin_Blast.QueueStartAnimation(fCelebrationStartTime);	
			
			this.iBigwinTimerBlastID = HydraTime.StartTimer(_fRepeatduration, true, iBigwinTimerBlastID, StartTrailAnim);
			
			// Coin sprays
			_sprite_BigWin_CoinSpray.ClearActionsQueue();
			_sprite_BigWin_CoinSpray.QueueFade(fCelebrationStartTime, 0, 1, 0);
			_sprite_BigWin_CoinSpray.QueueStartAnimation(fCelebrationStartTime);
			
			// Side Sparks
			_sprite_BigWin_SideSpark.ClearActionsQueue();
			_sprite_BigWin_SideSpark.QueueFade(fCelebrationStartTime, 0, 1, 0);
			_sprite_BigWin_SideSpark.QueueStartAnimation(fCelebrationStartTime);

			
						
			//Bigwin Text
			_sprite_BigwinText.ClearActionsQueue();
			_iBigwinTextindex = UnityEngine.Random.Range(0, bigWinTexts.Length);
			_sprite_BigwinText.SetText(GetBigWinText(_iBigwinTextindex));
			_sprite_BigwinText.QueueFade(fCelebrationStartTime, 0, 1, 0);
			_sprite_BigwinText.QueueScale(fCelebrationStartTime, _fMaxTextScale, _fMinTextScale, 1000);
			//Added a 1000ms delay to wait for the intro to complete; hopefully that's the right amount!
			_sprite_BigwinText.QueueFadeInSound(fCelebrationStartTime+1000, 0, _assetMap_HBH.samples_BigWinTexts[_iBigwinTextindex]);
			_sprite_BigwinText.QueueMove(fCelebrationStartTime, _pPoint_Outside, _pPoint_TextMidPoint, 1000);
			
			_sprite_BigwinText.QueueFade(fCelebrationStartTime+3000, 1, 0, 0);
			
		}
		
		/// <summary>
		/// This function is used to stop bigwin wheel celeration
		/// </summary>
		public void StopBigWinWheelCelebration()
		{
			_bIsWheelBigWin = false;
			_bIsDoingBigWin = false;
			
			_accum_WheelWinText.Reset();
			
			_assetMap_HBH.samples_Bangups[_iBangUpIndex].Stop();

			// If a clap is flagged as playing, only the flags, wheel accumulator and bangup are
			// reset, and the sprites are left as they are.
			if(	_bIsClapAnimPlaying )
			{
				return;
			}

			_bIsClapAnimPlaying = true;
			
			_assetMap_HBH.samples_BigWinClink.Stop();
			HydraTime.StopTimer(iBigwinTimerBlastID, false);
			
			_sprite_BigWin_Intro.SetFadeLevel(0);
			_sprite_BigWin_Intro.ClearActionsQueue();
			
			_sprite_BigWin_MugAnim.SetFadeLevel(0);
			_sprite_BigWin_MugAnim.StopAnimation();
			_sprite_BigWin_MugAnim.ClearActionsQueue();
			_sprite_BigwinText.ClearActionsQueue();
			
			_assetMap_HBH.samples_BigWinTexts[_iBigwinTextindex].Stop();
			_sprite_BigwinText.SetFadeLevel(0);
			
			_sprite_BigWin_Outro.StopAnimation();
			_sprite_BigWin_Outro.SetFadeLevel(0);
			_sprite_BigWin_Outro.ClearActionsQueue();
			
			_bIsClapAnimPlaying = false;
			
			_sprite_BigWinRacking.SetFadeLevel(0);
			_sprite_BigWinRackingText.SetFadeLevel(0);
			_sprite_BigWinRacking.StopAnimation();
						
			//Sprites
			
			//Trails
			_sprite_BigWin_Trails.SetFadeLevel(0);
			_sprite_BigWin_Trails.StopAnimation();
			_sprite_BigWin_Trails.ClearActionsQueue();
			
			// Blast
			_sprite_BigWin_Blast.SetFadeLevel(0);
			_sprite_BigWin_Blast.StopAnimation();
			_sprite_BigWin_Blast.ClearActionsQueue();
			
			
			// Coin sprays
			_sprite_BigWin_CoinSpray.SetFadeLevel(0);
			_sprite_BigWin_CoinSpray.StopAnimation();
			_sprite_BigWin_CoinSpray.ClearActionsQueue();
			
			// Side Sparks
			_sprite_BigWin_SideSpark.SetFadeLevel(0);
			_sprite_BigWin_SideSpark.StopAnimation();
			_sprite_BigWin_SideSpark.ClearActionsQueue();

		}
		
		/// <summary>
		/// This function is used to start trail anim
		/// </summary>
		private void StartTrailAnim()
		{
			float fCelebrationStartTime = PhantomUtil.PhantomGetTimeMS();
			_sprite_BigWin_Trails.SetFadeLevel(0);
			_sprite_BigWin_Trails.StopAnimation();

			_sprite_BigWin_Blast.StopAnimation();
			_sprite_BigWin_Blast.SetFadeLevel(0);
			
			//Trails
			_sprite_BigWin_Trails.ClearActionsQueue();
			_sprite_BigWin_Trails.QueueFade(fCelebrationStartTime, 0, 1, 0);
			_sprite_BigWin_Trails.QueueStartAnimation(fCelebrationStartTime);
			
			// Blast
			_sprite_BigWin_Blast.ClearActionsQueue();
			_sprite_BigWin_Blast.QueueFade(fCelebrationStartTime, 0, 1, 0);
			_sprite_BigWin_Blast.QueueStartAnimation(fCelebrationStartTime);

		}
		/// <summary>
		/// Update Function
		/// </summary>
		public override void Update ()
		{
			base.Update();

			// A tap anywhere marks the running celebration as skippable; StopCelebrations reads
			// this flag.
			if( PhantomUtil.IsMouseButtonDown() )
			{
				bCanSkillStop = true;
			}


		}
		
		/// <summary>
		/// Drawing the sprites
		/// </summary>
		public override void DrawMainAreaCelebrations ()
		{
			// Draw order sets layering: later sprites draw on top, so the headline word covers the
			// pedestal and the side sparks cover everything.
			base.DrawMainAreaCelebrations();
			
			if( pSprite_WinAmount != null )
			{
				pSprite_WinAmount.Update();
				pSprite_WinAmount.Draw();
			}
			
			// Trails
			_sprite_BigWin_Trails.Update();
			_sprite_BigWin_Trails.Draw();

			// Blast
			_sprite_BigWin_Blast.Update();
			_sprite_BigWin_Blast.Draw();
			
			// Coin Sprays
			_sprite_BigWin_CoinSpray.Update();
			_sprite_BigWin_CoinSpray.Draw();
			
			//Intro
			_sprite_BigWin_Intro.Update();
			_sprite_BigWin_Intro.Draw();
			
			
			//MugAnim
			_sprite_BigWin_MugAnim.Update();
			_sprite_BigWin_MugAnim.Draw();
			
			//Outro
			_sprite_BigWin_Outro.Update();
			_sprite_BigWin_Outro.Draw();
			
			//Racking
			_sprite_BigWinRacking.Update();
			_sprite_BigWinRacking.Draw();
			
			//BigWinText
			_sprite_BigwinText.Update();
			_sprite_BigwinText.Draw();
			
			//Side Sparks
			_sprite_BigWin_SideSpark.Update();
			_sprite_BigWin_SideSpark.Draw();


		}
		
		/// <summary>
		/// This function is used to show win amount in the Racking padestal in base game for free spins
		/// </summary>
		private void WinAmountFinalUpdate()
		{
			if(this.m_bDoingFreeSpins)
			{
				this._lDifVal = this.m_Accumulator_winAmount.GetCurrentValue() - this._lFirstval;
				
				// In free spins, only the amount won since this celebration started is shown, not
				// the whole accumulated free-spin total.
				_sprite_BigWinRackingText.SetText( HydraUtil.GetFormattedNumberStringFromPennies( _lDifVal, true, m_iBetPerLine >= 100, true, 1, true ) );
			}
			else
			{
				this._sprite_BigWinRackingText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, true));
			}

		}
		/// <summary>
		/// This function is used to update win amount 
		/// </summary>
		protected override void UpdateWinAmount()
		{
			// The wheel accumulator advances on every update, even outside a wheel celebration, so
			// that a later Reset starts from a settled value.
			this._accum_WheelWinText.Update(SlotMachineDenominations.PENNY, false, GetBetPerLine());

			// Update Wheel Win Text Special

			if( _bIsWheelBigWin )
			{

				_sprite_BigWinRackingText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_accum_WheelWinText.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, true));

			}

			// Normal big wins show the accumulator difference. Wheel wins are shown from the wheel
			// accumulator above, so they are excluded here.
			if (pSprite_WinAmountControl != null && _bIsDoingBigWin && !_bIsWheelBigWin)
			{
				// A zero _lFirstval means nothing has been captured yet. If the accumulator reads
				// 0 at that moment, the capture is tried again on the next update.
				if (_lFirstval == 0 && !_bIsFirstTime)
				{
					_lFirstval = m_Accumulator_winAmount.GetCurrentValue();
				}
				
				// For example, if _lFirstval is 5000 and the accumulator reads 12500, the pedestal
				// shows 7500 pennies.
				_lDifVal = m_Accumulator_winAmount.GetCurrentValue() - _lFirstval;
				_sprite_BigWinRackingText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_lDifVal, true, m_iBetPerLine >= 100, true, 1, true));
			}

		}
		
		/// <summary>
		/// This function is used to reset win amount sprite
		/// </summary>
		public override void ResetWinAmount ()
		{
			this._sprite_BigWinRackingText.SetFadeLevel(0);
		}

		/// <summary>
		/// This function is used to stop the free spin music
		/// </summary>
		/// <param name="fadeOutDuration"></param>
		public override void StopFreeSpinMusic(float fadeOutDuration)
		{
			if( pSample_FreeSpinsMusic != null )
			{
				if( pSample_FreeSpinsMusic.IsPlaying() )
				{
					// A duration of zero stops the music immediately instead of fading it.
					if( fadeOutDuration != 0 )
					{
						pSample_FreeSpinsMusic.SetFadeOut( fadeOutDuration );
					}
					else
					{
						pSample_FreeSpinsMusic.Stop();
					}
				}
			}
			
			// During a big win the free-spin counter sound keeps running, because it plays under
			// the celebration.
			if( !this._bIsDoingBigWin )
			{
				if( pSample_FreeSpinsCounter != null )
				{
					if( pSample_FreeSpinsCounter.IsPlaying() )
					{
						pSample_FreeSpinsCounter.Stop();
					}
				}
			}
			
		}

		private string GetBigWinText(int index)
		{
			return bigWinTexts[index];
		}
		
		/// <summary>
		/// This function is used to reset the accumulator
		/// </summary>
		public void ResetAccumulator()
		{
			// This clears the main win accumulator's value directly, without any count-down.
			this.m_Accumulator_winAmount.iCurrentValue = 0;
		}
		
		/// <summary>
		/// This function is used to get the racking duration
		/// </summary>
		/// <returns></returns>
		public float GetRackingDuration(long betAmount, long winamount)
		{
			return this.GetCountupDuration(betAmount, winamount);
		}
		
		/// <summary>
		/// This function is used to play bangup paying out sound for free spin
		/// </summary>
		/// <param name="m_bDoingFreeSpins"></param>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if(m_bDoingFreeSpins)
			{
				if( iCurrentCelebrationLevel >= (int)HeidisBierHausEnums.CelebrationLevel.BigWin  )
				{
					_iBangUpIndex = GetBangupSampleIndex( GetTotalBetAmount(), _lTotalWinAmount );
					
					// Free-spin big wins use the bangup one tier above the computed one, limited
					// to the last sample. For example, with 4 samples, a computed index of 3 stays
					// at 3.
					if( _iBangUpIndex + 1 < _assetMap_HBH.samples_Bangups.Length )
					{
						_iBangUpIndex = _iBangUpIndex + 1;
					}
										
					pSample_FreeSpinsCounter.Stop();
					
					pSample_FreeSpinsCounter = _assetMap_HBH.samples_Bangups[ _iBangUpIndex ];
					pSample_FreeSpinsStinger = _assetMap_HBH.samples_Stingers[0];
					
					pSample_FreeSpinsCounter.Loop();
					
					// The counter loop starts silent; the base call that follows handles audible
					// playback.
					pSample_FreeSpinsCounter.SetVolume(0);

				}
				else
				{
					pSample_FreeSpinsCounter.Stop();
					
					pSample_FreeSpinsCounter = _assetMap_HBH.sample_FreeBangups;
					pSample_FreeSpinsStinger = _assetMap_HBH.sample_FreeStingers;
					
					pSample_FreeSpinsCounter.Loop();
					
					pSample_FreeSpinsCounter.SetVolume(0);
				}

			}

			base.PlayPayingOutSound(m_bDoingFreeSpins);
		}

		/// <summary>
		/// Get the count up duration
		/// </summary>
		/// <param name="betAmount"></param>
		/// <param name="totalWinAmount"></param>
		/// <returns>Count up duration</returns>
		
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			// The total is cached so that PlayPayingOutSound can choose a bangup tier later
			// without taking the win as a parameter.
			_lTotalWinAmount = totalWinAmount;

			float timevalue = base.GetCountupDuration(betAmount, totalWinAmount);
			
			return timevalue;
		}




		/// <summary>
		/// This function is used to start base game ambience
		/// </summary>
		private void StartBaseGameAmbience()
		{
			_assetMap_HBH.sample_BaseGameAmbience.Loop();

			_bIsBaseAmbienceStopped = false;
		}

		/// <summary>
		/// This function is used to stop base Game Ambience
		/// </summary>
		/// <param name="delay"></param>
		private void StopBaseGameAmbience(float delay)
		{
			// The argument is used as the fade-out duration. Passing 0 from
			// HandleMainAreaCelebrations cuts the ambience at once.
			_assetMap_HBH.sample_BaseGameAmbience.SetFadeOut(delay);

			_bIsBaseAmbienceStopped = true;
		}




		#endregion
	}
}
