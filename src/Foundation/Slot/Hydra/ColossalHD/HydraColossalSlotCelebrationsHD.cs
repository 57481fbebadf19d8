/*
 * Chooses the bangup sound and countup time for each win, and stages the big-win show that runs
 * when the celebration level is 1 to 3. GetCountupDuration sets iBangupIndex from the win measured
 * in bets per line and from the bet size. GetCelebrationSample and StopCreditCounterLoop then use
 * that index to play, stop or replace the matching bangup. HandleMainAreaTextures queues timed
 * fades, moves, animations and sounds on sprites that SetupAssets builds, so SetupAssets must run
 * before any handler or draw method. bFireworksEnabled switches between a fireworks-only show and
 * the staged Big/Super/Mega titles. StopCreditCounterLoop and StopMainAreaCelebrations both clear
 * it.
 */
using System;
using System.Linq;


/*
 * HydraColossalSlotCelebrationsHD.cs
 *
 * This class defines how the wins are celebrated.
 *
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD
{
    public class HydraColossalSlotCelebrationsHD : HydraSlotCelebrations
    {
		/**************** Phantom Objects *************/
		// Samples
		protected PhantomSample[] pSample_Bangups = new PhantomSample[16];
		/// <summary>
		/// Parallel to pSample_Bangups. When StopCreditCounterLoop cuts off a bangup of index 4 or
		/// more, it plays the stinger at the same slot.
		/// </summary>
		protected PhantomSample[] pSample_Stingers = new PhantomSample[16];
		/// <summary>
		/// One long sample per celebration level, picked by GetBigWinSampleForCelebrationLevel.
		/// StopMainAreaCelebrations calls Stop on all three without null checks.
		/// </summary>
		protected PhantomSample pSample_BigWin;
		protected PhantomSample pSample_SuperBigWin;
		protected PhantomSample pSample_MegaBigWin;
		/// <summary>
		/// Played by StopMainAreaCelebrations only when the big win is cut short before
		/// pSprite_BigWinSoundTimer finishes.
		/// </summary>
		protected PhantomSample pSample_BigWinStinger;
		protected PhantomSample pSample_SuperBigWinStinger;
		protected PhantomSample pSample_MegaBigWinStinger;
		//sprites
		protected PhantomSprite pSprite_BigWinSoundTimer = new PhantomSprite();
		protected PhantomSprite pSprite_BigWinMeterCore;
		protected PhantomSprite pSprite_BigWinMeterCenter;
		protected PhantomSprite pSprite_BigWinMeterLeft;
		protected PhantomSprite pSprite_BigWinMeterRight;
		protected PhantomSprite pSprite_SearchlightLeft;
		protected PhantomSprite pSprite_SearchlightRight;
		protected PhantomSprite pSprite_FireworksParticle;
		/// <summary>
		/// Supplied by SetupAssets. It is moved and scaled to shrink the reels during a big win,
		/// and StopMainAreaCelebrations returns it to scale 1.
		/// </summary>
		protected PhantomSprite pControlSprite_ReelScaling;
		protected PhantomSprite pSprite_BigWinTitle;
		protected PhantomSprite pSprite_SuperWinTitle;
		protected PhantomSprite pSprite_MegaWinTitle;
		protected PhantomSprite pSprite_BigWinBackground;
		/// <summary>
		/// Eleven sprites, one per exclamation text. Indices 0 to 10 match
		/// UnityEngine.Random.Range(0,11), whose upper bound is exclusive.
		/// </summary>
		protected PhantomSprite[] pSprite_Exclamations;
		protected PhantomSprite pSprite_SearchLightBaseLeft;
		protected PhantomSprite pSprite_SearchLightBaseRight;
		protected PhantomSprite pSprite_BigWinChaseLightsRight;
		protected PhantomSprite pSprite_BigWinChaseLightsLeft;
		protected PhantomSprite pSprite_ExclamationFX;
		

		/*********************************************/

		/**************** Asset Maps *****************/
		protected HydraColossalGraphicsAssetMapHD assetMap_Colossal_Graphics;
		protected HydraColossalSoundAssetMapHD assetMap_Colossal_Sounds;
		/*********************************************/
		/**************** Variables ******************/
		protected int iBangupIndex;
		/// <summary>
		/// When set, a big win shows only fireworks. It also stops the fixed big-win countup time
		/// and the big-win sound from replacing the normal ones.
		/// </summary>
		protected bool bFireworksEnabled;
		protected bool bUseWinMeterFX;
		protected bool bIsDoingBigWin;
		/// <summary>
		/// The exclamation sprite chosen for the current big win. DrawMainAreaCelebrations updates
		/// and draws only this one each frame.
		/// </summary>
		private int currentCelebrationIndex;
		/*********************************************/


        //Constructor
        public HydraColossalSlotCelebrationsHD(bool showingCash) : base(showingCash)
        {

        }

		/// <summary>
		/// Reports every celebration level as not a counter loop.
		/// </summary>
		protected override bool IsCounterLoop(int celebrationLevel)
		{
			return false;
		}

		protected override void InitVariables()
		{
			base.InitVariables();
			
			bFireworksEnabled = false;

		}

		/// <summary>
		/// Levels 1 to 3 start at 25, 100 and 250. Level 4 is set out of reach, so the highest
		/// level that can occur is 3.
		/// </summary>
		protected override void InitThresholdLevels()
		{
			fThresholds[1] = 25f;
			fThresholds[2] = 100f;
			fThresholds[3] = 250f;
			fThresholds[4] = 30000000000000000000f; //number so high we will never get this amount of wins.
		}

		public override void InitCelebrationCountupFont(PhantomFont pCountupFont, PhantomRect pRect)
		{
			base.InitCelebrationCountupFont(pCountupFont, pRect);
			// Shrinks the countup text to 0.6 after the base class has set it up.
			pSprite_CelebrationCountup.SetScale(0.6f);
		}

		///////////////////
		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			// Ignores the level passed in and returns the bangup picked by the last
			// GetCountupDuration. It returns null when no index is set or that slot is empty.
			if(iBangupIndex > 0 && pSample_Bangups[iBangupIndex - 1] != null)
				return pSample_Bangups[iBangupIndex - 1];

			return null;
		}

		public void SetBangups(PhantomSample[] pBangUps)
		{
			// Replaces the whole array. Its new Length becomes the cap applied to iBangupIndex.
			pSample_Bangups = pBangUps;
		}

		public void SetStingers(PhantomSample[] pStingers)
		{
			pSample_Stingers = pStingers;
		}

		public void SetBigWinSounds(PhantomSample pBigWin, PhantomSample pSuperBigWin,PhantomSample pMegaBigWin)
		{
			// Any null argument leaves the sample already stored for that level unchanged.
			if(pBigWin != null){
				pSample_BigWin = pBigWin;
			}
			if(pSuperBigWin != null){
				pSample_SuperBigWin = pSuperBigWin;
			}
			if(pMegaBigWin != null){
				pSample_MegaBigWin = pMegaBigWin;
			}

		}

		public void SetBigWinStingers(PhantomSample pBigWinStinger, PhantomSample pSuperBigWinStinger, PhantomSample pMegaBigWinStinger)
		{
			// As with SetBigWinSounds, null arguments keep the earlier stingers.
			if(pBigWinStinger != null){
				pSample_BigWinStinger = pBigWinStinger;
			}
			if(pSuperBigWinStinger != null){
				pSample_SuperBigWinStinger = pSuperBigWinStinger;
			}
			if(pMegaBigWinStinger != null){
				pSample_MegaBigWinStinger = pMegaBigWinStinger;
			}
			
		}

		/// <summary>
		/// Measures the win in bets per line, maps it to one of 16 bangup slots, and shifts the
		/// slot by the bet level. The slot is then clamped and turned into a time in ms. For
		/// example, a win of 5000 at 20 per line gives 250, which falls in the "&gt;241" band, so
		/// the index is 12. With a bet above two thirds of the max bet, the index becomes 13 and
		/// the time is 15483 ms. Integer division truncates, so 259/20 gives 12 and lands in index
		/// 2.
		/// </summary>
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{ 
			float countupTime = 0.0f;
			
			long bigWinBangup = totalWinAmount/GetBetPerLine();

			iBangupIndex = 0;
			if(bigWinBangup > 10000000)
			{
				iBangupIndex = 16; //Bangup time 46.562 seconds
			}
			else if(bigWinBangup > 800)
			{
				iBangupIndex = 15; //Bangup time 31.562 seconds
			}
			else if(bigWinBangup > 520)
			{
				iBangupIndex = 14;//Bangup time 19.741 seconds
			}
			else if(bigWinBangup > 281)
			{
				iBangupIndex = 13;//Bangup time 15.483 seconds;
			}
			else if(bigWinBangup > 241)
			{
				iBangupIndex = 12;//Bangup time 10.838 seconds;
			}
			else if(bigWinBangup > 201)
			{
				iBangupIndex = 11;//Bangup time 7.441 seconds;
			}
			else if(bigWinBangup > 161)
			{
				iBangupIndex = 10;//Bangup time 6.037 seconds;
			}
			else if(bigWinBangup > 129)
			{
				iBangupIndex = 9; //Bangup time 4.074 seconds;
			}
			else if(bigWinBangup > 97)
			{
				iBangupIndex = 8; //Bangup time 3.244 seconds;
			}
			else if(bigWinBangup > 65)
			{
				iBangupIndex = 7; //Bangup time 2.492 seconds;
			}
			else if(bigWinBangup > 41)
			{
				iBangupIndex = 6; //Bangup time 2.123 seconds;
			}
			else if(bigWinBangup > 33)
			{
				iBangupIndex = 5; //Bangup time 1.500 seconds;
			}
			else if(bigWinBangup > 25)
			{
				iBangupIndex = 4; //Bangup time 1.126 seconds;
			}
			else if(bigWinBangup > 17)
			{
				iBangupIndex = 3; //Bangup time .754 seconds. No reaction
			}
			else if(bigWinBangup > 9)
			{
				iBangupIndex = 2; //Bangup time .567 seconds. No reaction
			}
			else
			{
				iBangupIndex = 1; //Bangup time .100 seconds. No reaction
			}


			// High bets get one slot longer and low bets one slot shorter. Bets in the middle
			// third keep the band's slot.
			if(betAmount > GetTotalMaxBet() * 0.6666667f ){
				iBangupIndex+=1; //always plus 1 scaled from 1 to 3
			}
			else if(betAmount < GetTotalMaxBet() * 0.33333334f ){
				iBangupIndex-=1; //always minus 1  scaled from 1 to 3
			}

			// Clamps the index to the bangup array. A low bet can take index 1 down to 0, which is
			// raised back to 1. A win over 10000000 at a high bet reaches 17, which the default
			// 16-entry array caps at 16.
			if(iBangupIndex <= 0){
				iBangupIndex = 1;
			}
			else if(iBangupIndex > pSample_Bangups.Length){
				iBangupIndex = pSample_Bangups.Length;
			}

			// Each case is the play length of the bangup in that slot. Index 1 and any unlisted
			// value give 100 ms.
			switch(iBangupIndex){
			case 1:
			default:
				countupTime = 100; //ms
				break;
			case 2:
				countupTime =  567; //ms
				break;
			case 3:
				countupTime =  754; //ms
				break;
			case 4:
				countupTime =  1126; //ms
				break;
			case 5:
				countupTime =  1500; //ms
				break;
			case 6:
				countupTime =  2123; //ms
				break;
			case 7:
				countupTime =  2492; //ms
				break;
			case 8:
				countupTime =  3244; //ms
				break;
			case 9:
				countupTime =  4074; //ms
				break;
			case 10:
				countupTime =  6037; //ms
				break;
			case 11:
				countupTime =  7441; //ms
				break;
			case 12:
				countupTime =  10838; //ms
				break;
			case 13:
				countupTime =  15483; //ms
				break;
			case 14:
				countupTime =  19741; //ms
				break;
			case 15:
				countupTime =  31562; //ms
				break;
			case 16:
				countupTime =  46562; //ms
				break;
			}


			// A big win without fireworks ignores the bangup time and uses the fixed length of the
			// big-win show for its level.
			if(iCurrentCelebrationLevel > 0 && !bFireworksEnabled){
				countupTime = GetBigWinCountupDuration();
			}


			// The result is stored in fCurrentCountUpDuration as well as returned.
			fCurrentCountUpDuration = countupTime;
			return fCurrentCountUpDuration;
		}
		/// <summary>
		/// Total length in ms of the big-win show for levels 1, 2 and 3. Any other level, including
		/// 0, gives 0.
		/// </summary>
		protected float GetBigWinCountupDuration()
		{
			switch(iCurrentCelebrationLevel){
			case 1:
				//Total Duration : 15.207s
				return 15207;
			case 2:
				//Total duration : 24.692s
				return 24692;
			case 3:
				//Total duration : 34.128s
				return 34128;
			}

			
			return 0;
		}

		public override void  StopCreditCounterLoop()
		{
			base.StopCreditCounterLoop();

			// Slots 1 to 3 hold short sounds. They are stopped only once at least 850 ms have
			// played, so a short bangup is never cut off near its start.
			if(iBangupIndex > 0){
				if( iBangupIndex < 4  ){
					if( pSample_Bangups[iBangupIndex -1] !=null &&
					    pSample_Bangups[iBangupIndex -1].IsPlaying() &&
					    pSample_Bangups[iBangupIndex -1].GetCurrentPosMS()>=850){
						pSample_Bangups[iBangupIndex -1].Stop();
					}
				}
				else {
					// Longer bangups that are still playing are stopped at once and replaced by
					// the stinger in the same slot, so the sound ends on a finish.
					if( pSample_Bangups[iBangupIndex -1] !=null && pSample_Bangups[iBangupIndex -1].IsPlaying() ){
						pSample_Bangups[iBangupIndex -1].Stop();
						if(pSample_Stingers[iBangupIndex -1]  !=null){
							pSample_Stingers[iBangupIndex -1].Play();
						}
					}
				}
			}

			// Restores the free-spins music that PlayPayingOutSound turned down to 1.
			if(m_bDoingFreeSpins && pSample_FreeSpinsMusic != null){
				pSample_FreeSpinsMusic.SetVolume(100f);
			}

			// Clears fireworks so the next win starts in the normal mode unless EnableFireworks is
			// called again.
			bFireworksEnabled = false;

		}
		///////////////////
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			// Turns the free-spins music down while the win pays out. StopCreditCounterLoop sets
			// it back to 100.
			if(m_bDoingFreeSpins && pSample_FreeSpinsMusic != null){
				pSample_FreeSpinsMusic.SetVolume(1f);
			}

			float fTime = PhantomUtil.PhantomGetTimeMS();

			// For a big win, both steps are queued at the same moment on pSprite_Timer: fade out
			// the bangup and start the level's big-win sample. StopMainAreaCelebrations clears
			// that queue. All other wins use the base sound.
			if(GetShowCelebrations() && iCurrentCelebrationLevel > 0 && !bFireworksEnabled){ //big wins
				pSprite_Timer.QueueFadeOutSound( fTime , 0f, GetCelebrationSample(iCurrentCelebrationLevel),false);
				pSprite_Timer.QueuePlaySound( fTime , GetBigWinSampleForCelebrationLevel(),false);
			}else{
				base.PlayPayingOutSound(m_bDoingFreeSpins);
			}

		}

		//This logic is to have no repeated exclamation
		protected virtual int GetNextRandomExclamation(int iPrevRandomOne, int iPrevRandomTwo)
		{
			int random;
			
			do{
				random = UnityEngine.Random.Range(0,11);
			}while(random == iPrevRandomOne || random == iPrevRandomTwo);
			
			return random;
		}

		/// <summary>
		/// Queues a burst and sound at fTime, then one every 3250 ms while the time is still inside
		/// the big-win length. At level 1 (15207 ms), bursts come at 0, 3250, 6500, 9750, 13000 and
		/// 16250 ms. The last one falls past the length, because the check runs before the step.
		/// Clearing first keeps repeated calls from stacking bursts.
		/// </summary>
		void PlayFireworkAnimations(float fTime)
		{
			float startTime = fTime;
			pSprite_FireworksParticle.ClearActionsQueue();
			
			pSprite_FireworksParticle.QueueStartAnimation(fTime);
			pSprite_FireworksParticle.QueuePlaySound(fTime,this.assetMap_Colossal_Sounds.pSample_Fireworks); 
			while(GetBigWinCountupDuration() + startTime > fTime){

				fTime += 3250;
				pSprite_FireworksParticle.QueueStartAnimation(fTime);
				pSprite_FireworksParticle.QueuePlaySound(fTime,this.assetMap_Colossal_Sounds.pSample_Fireworks); 
			}
		}

		/// <summary>
		/// Queues the whole big-win timeline from now. Level 1 stages start at about 900 ms (reels
		/// shrink), 1337.5 ms (exclamation), 2900 ms (title and meter slide in) and 3300 ms
		/// (animations). Level 2 begins at 12675 ms and level 3 at 22050 ms. Each extra level adds
		/// 9375 ms. Level 0 queues nothing.
		/// </summary>
		protected override void HandleMainAreaTextures()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			// With fireworks on, no titles, meters or reel scaling are queued. The show is only
			// the fireworks bursts.
			if(iCurrentCelebrationLevel > 0 && bFireworksEnabled){ // No need for main area celebrations if at super scaling
				PlayFireworkAnimations(fCurrentTime);
				bIsDoingBigWin = true;
				return;
			}
			const float tweenTime = 400.0f;
			const float MaxAnimationTime = 9375f;
			const float CooloffTime = 1000.0f;

			// Only elements 1 to 3 are used. They are the exclamation picks for levels 1, 2 and 3,
			// all drawn before anything is queued so the three are distinct.
			int[] iPrevRandoms = new int[10];

			iPrevRandoms[1] = UnityEngine.Random.Range(0,11);
			iPrevRandoms[2] = GetNextRandomExclamation( iPrevRandoms[1], -1 );
			iPrevRandoms[3] = GetNextRandomExclamation( iPrevRandoms[1], iPrevRandoms[2] );

			if(iCurrentCelebrationLevel > 0)
			{
				bIsDoingBigWin = true;
				//Make sure Win Meter Sounds stay appropriately timed	
				pSprite_BigWinSoundTimer.QueueDummyAction(fCurrentTime, GetBigWinCountupDuration());
				//COOL OFF
				fCurrentTime += 900f;
			
				// Over 200 ms, the reels move to (0.5, 0.45) and shrink from scale 1 to 0.65,
				// making room for the title and meter.
				pControlSprite_ReelScaling.QueueMove(fCurrentTime, pControlSprite_ReelScaling.GetMidPosition(),
				                                     new PhantomPoint(0.5f,0.45f), tweenTime/2.0f);
				pControlSprite_ReelScaling.QueueScale(fCurrentTime, 1f, 0.65f, tweenTime/2.0f);

				int i = iPrevRandoms[1];
				currentCelebrationIndex = i;

				pSprite_ExclamationFX.ClearActionsQueue();
				// A zero-length fade makes the glow appear at once when its animation starts.
				pSprite_ExclamationFX.QueueFade(fCurrentTime, 0.0f , 1.0f, 0.0f);
				pSprite_ExclamationFX.QueueStartAnimation(fCurrentTime);

				fCurrentTime += 437.5f;
				pSprite_BigWinBackground.ClearActionsQueue();
				pSprite_BigWinBackground.QueueFade(fCurrentTime, 0.0f , 1.0f, 0.0f);

			

				// Earlier queued actions are cleared so a leftover fade from a previous win cannot
				// hide this exclamation.
				pSprite_Exclamations[currentCelebrationIndex].ClearActionsQueue();
				pSprite_Exclamations[currentCelebrationIndex].QueueFade(fCurrentTime, 0.0f , 1.0f, 0.0f);

				pSprite_Exclamations[currentCelebrationIndex].QueueStartAnimation(fCurrentTime);
				pSprite_Exclamations[currentCelebrationIndex].QueuePlaySound(fCurrentTime,
				                                                             this.assetMap_Colossal_Sounds.pSamples_Exclamations[currentCelebrationIndex],
				                                                             false); 


				// The exclamation stays up for 1562.5 ms after it appears, then fades out over
				// 437.5 ms while the title arrives.
				fCurrentTime += 562.5f;
				fCurrentTime += 1000f;
				pSprite_Exclamations[currentCelebrationIndex].QueueFade(fCurrentTime, 1.0f , 0.0f, 437.5f);



				pSprite_BigWinTitle.ClearActionsQueue();
				// The title animates its tile map and slides between two loaded rect centres over
				// tweenTime. Super and Mega titles repeat this with the same two rects.
				pSprite_BigWinTitle.QueueTileMapAnimation(fCurrentTime, 0, 0, 16);
				pSprite_BigWinTitle.QueueFade(fCurrentTime, 0.0f , 1.0f, 0.0f);

				PhantomPoint BigWinTitleStartPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(188).Center();
				PhantomPoint BigWinTitleEndPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(182).Center();

				// Each meter piece slides from its own SetupAssets start rect to its end rect, and
				// they all arrive together.
				pSprite_BigWinTitle.QueueMove(fCurrentTime, BigWinTitleStartPos, BigWinTitleEndPos, tweenTime);

				pSprite_BigWinMeterCore.ClearActionsQueue();
				pSprite_BigWinMeterCore.QueueFade(fCurrentTime, 0.0f , 1.0f, 0.0f);
				BigWinTitleStartPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(190).Center();
				BigWinTitleEndPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(184).Center();
				pSprite_BigWinMeterCore.QueueMove(fCurrentTime, BigWinTitleStartPos, BigWinTitleEndPos, tweenTime);

				pSprite_BigWinMeterLeft.ClearActionsQueue();
				pSprite_BigWinMeterLeft.QueueFade(fCurrentTime, 0.0f , 1.0f, 0.0f);
				BigWinTitleStartPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(192).Center();
				BigWinTitleEndPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(186).Center();
				pSprite_BigWinMeterLeft.QueueMove(fCurrentTime, BigWinTitleStartPos, BigWinTitleEndPos, tweenTime);

				pSprite_BigWinMeterCenter.ClearActionsQueue();
				pSprite_BigWinMeterCenter.QueueFade(fCurrentTime, 0.0f , 1.0f, 0.0f);
				BigWinTitleStartPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(191).Center();
				BigWinTitleEndPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(185).Center();
				pSprite_BigWinMeterCenter.QueueMove(fCurrentTime, BigWinTitleStartPos, BigWinTitleEndPos, tweenTime);



				pSprite_BigWinMeterRight.ClearActionsQueue();
				pSprite_BigWinMeterRight.QueueFade(fCurrentTime, 0.0f , 1.0f, 0.0f);
				BigWinTitleStartPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(193).Center();
				BigWinTitleEndPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(187).Center();
				pSprite_BigWinMeterRight.QueueMove(fCurrentTime, BigWinTitleStartPos, BigWinTitleEndPos, tweenTime);


				pSprite_CelebrationCountup.ClearActionsQueue();
				pSprite_CelebrationCountup.QueueFade(fCurrentTime, 0.0f , 1.0f, 0.0f);

				BigWinTitleStartPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(190).Center();
				BigWinTitleEndPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(201).Center();
				// The countup text starts at the meter core's rect and moves to its own end rect
				// along with the meter.
				pSprite_CelebrationCountup.QueueMove(fCurrentTime, BigWinTitleStartPos, BigWinTitleEndPos, tweenTime);

				/////
				pSprite_BigWinChaseLightsRight.ClearActionsQueue();
				pSprite_BigWinChaseLightsRight.QueueFade(fCurrentTime, 0.0f , 1.0f, 0.0f);
				// Sets the base chase-light tile map at once, not queued. This matters because
				// levels 2 and 3 queue changes to the Super and Mega tile maps, and a later win
				// must start from the base look.
				pSprite_BigWinChaseLightsRight.SetAnimatingTileMap(assetMap_Colossal_Graphics.pAnimTileMap_ChaseLightsRight);


				pSprite_BigWinChaseLightsLeft.ClearActionsQueue();
				pSprite_BigWinChaseLightsLeft.QueueFade(fCurrentTime, 0.0f , 1.0f, 0.0f);
				pSprite_BigWinChaseLightsLeft.SetAnimatingTileMap(assetMap_Colossal_Graphics.pAnimTileMap_ChaseLightsLeft);
				//////


				fCurrentTime += tweenTime;
			
				// Starts the level 1 award and the meter and chase-light animations once the
				// slide-in ends.
				pMainAreaAward_Sprite[1].QueueStartAnimation(fCurrentTime);
				pSprite_BigWinMeterLeft.QueueStartAnimation(fCurrentTime);
				pSprite_BigWinMeterCenter.QueueStartAnimation(fCurrentTime);
				pSprite_BigWinMeterRight.QueueStartAnimation(fCurrentTime);
				pSprite_BigWinChaseLightsRight.QueueStartAnimation(fCurrentTime);
				pSprite_BigWinChaseLightsLeft.QueueStartAnimation(fCurrentTime);


				// The award animates for 7375 ms and then stops. A 2000 ms cool-off follows before
				// the next level.
				fCurrentTime += MaxAnimationTime - (CooloffTime*2f);
				pMainAreaAward_Sprite[1].QueueStopAnimation(fCurrentTime);

				//COOL OFF
				fCurrentTime += CooloffTime*2f;

				if(iCurrentCelebrationLevel > 1){

					// Moves the reels further down and shrinks them from 0.6 to 0.55 over 200 ms.
					pControlSprite_ReelScaling.QueueMove(fCurrentTime, new PhantomPoint(0.5f,0.45f),
					                                     new PhantomPoint(0.5f,0.48333332f), tweenTime/2.0f);
					pControlSprite_ReelScaling.QueueScale(fCurrentTime, 0.6f, 0.55f, tweenTime/2.0f);
					
					i = iPrevRandoms[2];
					// Only the sound changes to the second pick. It is queued on the first
					// exclamation's sprite, and no new exclamation sprite is shown.
					pSprite_Exclamations[currentCelebrationIndex].QueuePlaySound(fCurrentTime,
					                                                             this.assetMap_Colossal_Sounds.pSamples_Exclamations[i],
					                                                             false); 

					pSprite_SuperWinTitle.ClearActionsQueue();
					pSprite_SuperWinTitle.QueueTileMapAnimation(fCurrentTime, 0, 0, 16);
					pSprite_SuperWinTitle.QueueFade(fCurrentTime, 0.0f , 1.0f, 0.0f);

					// The Big title fades out over 200 ms while the Super title appears in its
					// place.
					pSprite_BigWinTitle.QueueFade(fCurrentTime, 1.0f , 0.0f, tweenTime/2);

					BigWinTitleStartPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(188).Center();
					BigWinTitleEndPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(182).Center();
					
					pSprite_SuperWinTitle.QueueMove(fCurrentTime, BigWinTitleStartPos, BigWinTitleEndPos, tweenTime);

					
					// Swapping the meter and chase-light tile maps, then starting each again,
					// gives the Super look without rebuilding the sprites.
					pSprite_BigWinMeterLeft.QueueChangeAnimatingTilemap(fCurrentTime, this.assetMap_Colossal_Graphics.pAnimTileMap_BigWinMeterLeftSuper);
					pSprite_BigWinMeterLeft.QueueStartAnimation(fCurrentTime);

					pSprite_BigWinMeterCenter.QueueChangeAnimatingTilemap(fCurrentTime, this.assetMap_Colossal_Graphics.pAnimTileMap_BigWinMeterCenterSuper);
					pSprite_BigWinMeterCenter.QueueStartAnimation(fCurrentTime);

					pSprite_BigWinMeterRight.QueueChangeAnimatingTilemap(fCurrentTime, this.assetMap_Colossal_Graphics.pAnimTileMap_BigWinMeterRightSuper);
					pSprite_BigWinMeterRight.QueueStartAnimation(fCurrentTime);

					///////////////
					pSprite_BigWinChaseLightsRight.QueueChangeAnimatingTilemap(fCurrentTime, this.assetMap_Colossal_Graphics.pAnimTileMap_ChaseLightsRightSuper);
					pSprite_BigWinChaseLightsRight.QueueStartAnimation(fCurrentTime);
					
					pSprite_BigWinChaseLightsLeft.QueueChangeAnimatingTilemap(fCurrentTime, this.assetMap_Colossal_Graphics.pAnimTileMap_ChaseLightsLeftSuper);
					pSprite_BigWinChaseLightsLeft.QueueStartAnimation(fCurrentTime);
					//////////////

					pMainAreaAward_Sprite[2].QueueStartAnimation(fCurrentTime);

					fCurrentTime += MaxAnimationTime - (CooloffTime*2f);

					pMainAreaAward_Sprite[2].QueueStopAnimation(fCurrentTime);

					//COOL OFF
					fCurrentTime += CooloffTime*2f;

					if(iCurrentCelebrationLevel == 3){
							// The final stage moves the reels to (0.5, 0.5159722) and scales them
							// from 0.55 to 0.50.
							pControlSprite_ReelScaling.QueueMove(fCurrentTime, new PhantomPoint(0.5f,0.48333332f),
						                new PhantomPoint(0.5f,0.5159722f), tweenTime/2.0f);
							pControlSprite_ReelScaling.QueueScale(fCurrentTime, 0.55f, 0.50f, tweenTime/2.0f);
							i = iPrevRandoms[3];
							pSprite_Exclamations[currentCelebrationIndex].QueuePlaySound(fCurrentTime,
							                                                             this.assetMap_Colossal_Sounds.pSamples_Exclamations[i],
							                                                             false); 



							pSprite_BigWinMeterLeft.QueueChangeAnimatingTilemap(fCurrentTime, this.assetMap_Colossal_Graphics.pAnimTileMap_BigWinMeterLeftMega);
							pSprite_BigWinMeterLeft.QueueStartAnimation(fCurrentTime);
							
							pSprite_BigWinMeterCenter.QueueChangeAnimatingTilemap(fCurrentTime, this.assetMap_Colossal_Graphics.pAnimTileMap_BigWinMeterCenterMega);
							pSprite_BigWinMeterCenter.QueueStartAnimation(fCurrentTime);
							
							pSprite_BigWinMeterRight.QueueChangeAnimatingTilemap(fCurrentTime, this.assetMap_Colossal_Graphics.pAnimTileMap_BigWinMeterRightMega);
							pSprite_BigWinMeterRight.QueueStartAnimation(fCurrentTime);

							///////////////
							pSprite_BigWinChaseLightsRight.QueueChangeAnimatingTilemap(fCurrentTime, this.assetMap_Colossal_Graphics.pAnimTileMap_ChaseLightsRightMega);
							pSprite_BigWinChaseLightsRight.QueueStartAnimation(fCurrentTime);
							
							pSprite_BigWinChaseLightsLeft.QueueChangeAnimatingTilemap(fCurrentTime, this.assetMap_Colossal_Graphics.pAnimTileMap_ChaseLightsLeftMega);
							pSprite_BigWinChaseLightsLeft.QueueStartAnimation(fCurrentTime);
							//////////////

							pSprite_SuperWinTitle.QueueFade(fCurrentTime, 1.0f , 0.0f, tweenTime/2);

							pSprite_SearchLightBaseLeft.ClearActionsQueue();
							pSprite_SearchLightBaseLeft.QueueFade(fCurrentTime, 0.0f , 1.0f, 500f);
							// Resetting the tile at once makes both searchlights start from their
							// first frame.
							pSprite_SearchlightLeft.SetCurrentTile(0);
							pSprite_SearchlightRight.SetCurrentTile(0);
							pSprite_SearchlightLeft.ClearActionsQueue();
							pSprite_SearchlightLeft.QueueFade(fCurrentTime, 0.0f , 1.0f, 500f);
							pSprite_SearchlightLeft.QueueStartAnimation(fCurrentTime);

							pSprite_SearchlightRight.ClearActionsQueue();
							pSprite_SearchlightRight.QueueFade(fCurrentTime, 0.0f , 1.0f, 500f);
							pSprite_SearchlightRight.QueueStartAnimation(fCurrentTime);

							pSprite_SearchLightBaseRight.ClearActionsQueue();
							pSprite_SearchLightBaseRight.QueueFade(fCurrentTime, 0.0f , 1.0f, 500f);

							
							pSprite_MegaWinTitle.ClearActionsQueue();
							pSprite_MegaWinTitle.QueueTileMapAnimation(fCurrentTime, 0, 0, 16);
							pSprite_MegaWinTitle.QueueFade(fCurrentTime, 0.0f , 1.0f, 0.0f);
							
							BigWinTitleStartPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(188).Center();
							BigWinTitleEndPos = this.assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(182).Center();
							
							pSprite_MegaWinTitle.QueueMove(fCurrentTime, BigWinTitleStartPos, BigWinTitleEndPos, tweenTime);
				
							// The searchlights start swinging 200 ms after the Mega stage begins,
							// once the title has settled.
							fCurrentTime += tweenTime/2;

							
							// Ten cycles of 1000 ms swings between 0 and 45 degrees, with 250 ms
							// pauses, take 25000 ms. Each cycle is 2 × (1000 + 250) = 2500 ms.
							RotateSearchlights(fCurrentTime, 1000, 0, 45f, 250, 10);

							pMainAreaAward_Sprite[3].QueueStartAnimation(fCurrentTime);

					}

				}

			}
		}
		/// <summary>
		/// Cancels every queued big-win action and hides every big-win sprite at once. It stops all
		/// big-win, firework and exclamation sounds, then plays the level's stinger if the big-win
		/// timer had not yet run out. It also queues the reels back to full size and their home
		/// rect over 200 ms.
		/// </summary>
		protected override void StopMainAreaCelebrations()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			bIsDoingBigWin = false;
			// Clearing pSprite_Timer drops any bangup fade or big-win sound that
			// PlayPayingOutSound queued but has not yet started.
			pSprite_Timer.ClearActionsQueue();
			
			pSprite_ExclamationFX.ClearActionsQueue();
			pSprite_ExclamationFX.SetFadeLevel(0.0f);

			foreach(PhantomSprite exclamation in  pSprite_Exclamations){
				exclamation.ClearActionsQueue();
				exclamation.SetFadeLevel(0.0f);
			}


			pSprite_BigWinBackground.ClearActionsQueue();
			pSprite_BigWinBackground.SetFadeLevel(0.0f);

			pSprite_BigWinTitle.ClearActionsQueue();
			pSprite_BigWinTitle.SetFadeLevel(0.0f);

			pSprite_SuperWinTitle.ClearActionsQueue();
			pSprite_SuperWinTitle.SetFadeLevel(0.0f);

			pSprite_MegaWinTitle.ClearActionsQueue();
			pSprite_MegaWinTitle.SetFadeLevel(0.0f);

			pSprite_BigWinMeterCore.ClearActionsQueue();
			pSprite_BigWinMeterCore.SetFadeLevel(0.0f);
			
			pSprite_BigWinMeterLeft.ClearActionsQueue();
			// Meter pieces are cleared first and then get a fresh stop at the current time, so
			// their animation halts while they are hidden.
			pSprite_BigWinMeterLeft.QueueStopAnimation(fCurrentTime);
			pSprite_BigWinMeterLeft.SetFadeLevel(0.0f);
			
			pSprite_BigWinMeterCenter.ClearActionsQueue();
			pSprite_BigWinMeterCenter.QueueStopAnimation(fCurrentTime);
			pSprite_BigWinMeterCenter.SetFadeLevel(0.0f);
			
			pSprite_BigWinMeterRight.ClearActionsQueue();
			pSprite_BigWinMeterRight.QueueStopAnimation(fCurrentTime);
			pSprite_BigWinMeterRight.SetFadeLevel(0.0f);

			/////
			pSprite_BigWinChaseLightsRight.ClearActionsQueue();
			pSprite_BigWinChaseLightsRight.SetFadeLevel(0.0f);
			// The chase lights are hidden but get a start animation queued, so they keep running
			// while invisible.
			pSprite_BigWinChaseLightsRight.QueueStartAnimation(fCurrentTime);

			pSprite_BigWinChaseLightsLeft.ClearActionsQueue();
			pSprite_BigWinChaseLightsLeft.SetFadeLevel(0.0f);
			pSprite_BigWinChaseLightsLeft.QueueStartAnimation(fCurrentTime);
			//////


			pSprite_CelebrationCountup.ClearActionsQueue();
			pSprite_CelebrationCountup.SetFadeLevel(0.0f);


			pSprite_SearchLightBaseLeft.ClearActionsQueue();
			pSprite_SearchLightBaseLeft.SetFadeLevel(0.0f);

			pSprite_SearchlightLeft.ClearActionsQueue();
			pSprite_SearchlightLeft.SetFadeLevel(0.0f);

			pSprite_SearchlightRight.ClearActionsQueue();
			pSprite_SearchlightRight.SetFadeLevel(0.0f); 

			pSprite_SearchLightBaseRight.ClearActionsQueue();
			pSprite_SearchLightBaseRight.SetFadeLevel(0.0f);


			// Covers award slots 0 to 3 and skips any that were never set.
			for(int i = 0; i < 4;i++){
				if(pMainAreaAward_Sprite[i] != null){
					pMainAreaAward_Sprite[i].ClearActionsQueue();
					pMainAreaAward_Sprite[i].QueueStopAnimation(fCurrentTime);
					pMainAreaAward_Sprite[i].QueueKillParticles(fCurrentTime);
				}
			}

			pSample_BigWin.Stop();
			pSample_SuperBigWin.Stop();
			pSample_MegaBigWin.Stop();
			assetMap_Colossal_Sounds.pSample_Fireworks.Stop();

			// The count of 11 matches the number of exclamation sprites. pSamples_Exclamations
			// must hold at least 11 entries.
			for(int i = 0; i < 11 ; ++i){
				assetMap_Colossal_Sounds.pSamples_Exclamations[i].Stop();
			}

			// The timer still running means the show ended early. Only then does the level's
			// stinger play, so a show that ran its full length ends without one.
			if(!pSprite_BigWinSoundTimer.ActionsComplete())
			{ //STOP stuff.

				switch(iCurrentCelebrationLevel){
				case 1:
					pSample_BigWinStinger.Play();
					break;
				case 2:
					pSample_SuperBigWinStinger.Play();
					break;
				case 3:
					pSample_MegaBigWinStinger.Play();
					break;
				};
			}


			/***** MORE ALWAYS STOP STUFF ******/
			pSprite_FireworksParticle.ClearActionsQueue();
			pSprite_FireworksParticle.QueueStopAnimation(fCurrentTime);
			pSprite_FireworksParticle.QueueKillParticles(fCurrentTime);
			

			//pControlSprite_ReelScaling
			pControlSprite_ReelScaling.ClearActionsQueue();
			// Both tweens start from the reels' current scale and position. This makes a stop in
			// the middle of a stage return smoothly.
			pControlSprite_ReelScaling.QueueScale(fCurrentTime,
			                                      pControlSprite_ReelScaling.GetScale(), 1.0f, 200);
			pControlSprite_ReelScaling.QueueMove(fCurrentTime, pControlSprite_ReelScaling.GetMidPosition(),
			                                     assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(2).Center(), 200);


			/******************/


			bFireworksEnabled = false;


		}

		/// <summary>
		/// Each cycle swings the left light from fStartDegrees to fEndDegrees and back, with
		/// fWaitTime after each swing. The right light uses the negated angles, so the two swing as
		/// mirror images. A cycle takes 2 × (fHalfCycleDuration + fWaitTime).
		/// </summary>
		public virtual void RotateSearchlights(float fTime, float fHalfCycleDuration, float fStartDegrees, float fEndDegrees, float fWaitTime, int iNumberOfCycles)
		{
			int i = 0;

			for(i= 0; i < iNumberOfCycles; i++){

				pSprite_SearchlightLeft.QueueRotation(fTime, fHalfCycleDuration, fStartDegrees, fEndDegrees); //swing left
				pSprite_SearchlightRight.QueueRotation(fTime, fHalfCycleDuration, -fStartDegrees, -fEndDegrees); //swing left
				fTime += (fHalfCycleDuration + fWaitTime);
				pSprite_SearchlightLeft.QueueRotation(fTime, fHalfCycleDuration, fEndDegrees, fStartDegrees); //swing right
				pSprite_SearchlightRight.QueueRotation(fTime, fHalfCycleDuration, -fEndDegrees, -fStartDegrees); //swing right
				fTime += (fHalfCycleDuration + fWaitTime);
			}
		}

	
		/// <summary>
		/// Levels outside 1 to 3 fall back to the Big Win sample rather than returning null.
		/// </summary>
		public PhantomSample GetBigWinSampleForCelebrationLevel()
		{
			if(iCurrentCelebrationLevel == 1){
				return pSample_BigWin;
			}
			else if(iCurrentCelebrationLevel == 2){
				return pSample_SuperBigWin;
			}
			else if(iCurrentCelebrationLevel == 3){
				return pSample_MegaBigWin;
			}

			return pSample_BigWin;

		}

		public override void AddMainParticleSystem(PhantomParticleSystem pParticle, int celebrationLevel)
		{
			base.AddMainParticleSystem(pParticle,celebrationLevel);
			// Centres the award sprite for that level on the screen after the base class adds it.
			pMainAreaAward_Sprite[celebrationLevel].SetMidPosition(0.5f, 0.5f);
		}

		/// <summary>
		/// Stores the asset maps, the reel control sprite and the win-meter flag. It builds every
		/// big-win sprite hidden at fade 0 and placed at a rect from the coordinate loader. It must
		/// run before HandleMainAreaTextures, StopMainAreaCelebrations or either draw method, since
		/// they use these sprites without null checks.
		/// </summary>
		public void SetupAssets(HydraColossalGraphicsAssetMapHD pGraphicsAssetMap,
		                        HydraColossalSoundAssetMapHD pSoundAssetMap,
		                        PhantomSprite pControlSprite,
		                        bool bUseWinMeter)
		{
			assetMap_Colossal_Graphics = pGraphicsAssetMap;
			assetMap_Colossal_Sounds = pSoundAssetMap;
			pControlSprite_ReelScaling = pControlSprite;
			bUseWinMeterFX = bUseWinMeter;

			CoordLoader CoordLoader_HydraColossal = assetMap_Colossal_Graphics.coordLoader_HydraColossal;



			pSprite_BigWinBackground = new PhantomSprite();
			pSprite_BigWinBackground.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_BigWinBackground);
			pSprite_BigWinBackground.SetFadeLevel(0.0f);
			pSprite_BigWinBackground.SetMidPosition(0.5f, 0.5f);

			pSprite_BigWinMeterCore = new PhantomSprite();
			pSprite_BigWinMeterCore.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_BigWinCore);
			pSprite_BigWinMeterCore.SetFadeLevel(0.0f);
			PhantomRect Rect = CoordLoader_HydraColossal.GetRect(190);
			pSprite_BigWinMeterCore.SetMidPosition(Rect.Center()); 

			pSprite_BigWinMeterLeft = new PhantomSprite();
			pSprite_BigWinMeterLeft.CreateFromAnimatingTileMap(assetMap_Colossal_Graphics.pAnimTileMap_BigWinMeterLeft); 
			pSprite_BigWinMeterLeft.SetFadeLevel(0.0f);
			Rect = CoordLoader_HydraColossal.GetRect(192);
			pSprite_BigWinMeterLeft.SetMidPosition(Rect.Center()); 

			pSprite_BigWinMeterCenter = new PhantomSprite();
			pSprite_BigWinMeterCenter.CreateFromAnimatingTileMap(assetMap_Colossal_Graphics.pAnimTileMap_BigWinMeterCenter); pSprite_BigWinMeterCenter.SetFadeLevel(0.0f);
			Rect = CoordLoader_HydraColossal.GetRect(191);
			pSprite_BigWinMeterCenter.SetMidPosition(Rect.Center()); 

			pSprite_BigWinMeterRight = new PhantomSprite();
			pSprite_BigWinMeterRight.CreateFromAnimatingTileMap(assetMap_Colossal_Graphics.pAnimTileMap_BigWinMeterRight); pSprite_BigWinMeterRight.SetFadeLevel(0.0f);
			Rect = CoordLoader_HydraColossal.GetRect(193);
			pSprite_BigWinMeterRight.SetMidPosition(Rect.Center()); 

			//////////////
			pSprite_BigWinChaseLightsRight = new PhantomSprite();
			// The right sprite is built from a Clone() of the left tile map, and the left sprite
			// from the right's. HandleMainAreaTextures later sets each to its own side's tile map
			// before the show.
			pSprite_BigWinChaseLightsRight.CreateFromAnimatingTileMap(assetMap_Colossal_Graphics.pAnimTileMap_ChaseLightsLeft.Clone());
			pSprite_BigWinChaseLightsRight.SetFadeLevel(0.0f);
			pSprite_BigWinChaseLightsRight.SetMidPosition(
			       assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(196).Center()); 
			
			pSprite_BigWinChaseLightsLeft = new PhantomSprite();
			pSprite_BigWinChaseLightsLeft.CreateFromAnimatingTileMap(assetMap_Colossal_Graphics.pAnimTileMap_ChaseLightsRight.Clone());
			pSprite_BigWinChaseLightsLeft.SetFadeLevel(0.0f);
			pSprite_BigWinChaseLightsLeft.SetMidPosition(
			       assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(195).Center());
			////////////

			pSprite_BigWinTitle = new PhantomSprite();
			pSprite_BigWinTitle.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_BigWinTitle);
			pSprite_BigWinTitle.SetFadeLevel(0.0f);
			pSprite_BigWinTitle.SetMidPosition(
				assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(188).Center());
	
			pSprite_SuperWinTitle = new PhantomSprite();
			pSprite_SuperWinTitle.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_SuperBigWinTitle);
			pSprite_SuperWinTitle.SetFadeLevel(0.0f);
			pSprite_SuperWinTitle.SetMidPosition(
				assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(188).Center());

			pSprite_MegaWinTitle = new PhantomSprite();
			pSprite_MegaWinTitle.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_MegaBigWinTitle);
			pSprite_MegaWinTitle.SetFadeLevel(0.0f);
			pSprite_MegaWinTitle.SetMidPosition(
				assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(188).Center());




			pSprite_ExclamationFX = new PhantomSprite();
			pSprite_ExclamationFX.CreateFromParticleSystem(assetMap_Colossal_Graphics.pParticle_TitleGlow);
			pSprite_ExclamationFX.SetFadeLevel(0.0f);
			// Shares rect 194 with the exclamation sprites, so the glow sits behind the
			// exclamation text.
			pSprite_ExclamationFX.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(194).Center());

			pSprite_SearchLightBaseLeft = new PhantomSprite();
			pSprite_SearchLightBaseLeft.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_SearchlightBase);
			pSprite_SearchLightBaseLeft.SetFadeLevel(0.0f);
			// Each base and its searchlight share one rect, 198 on the left and 200 on the right,
			// so the light rotates from its base.
			pSprite_SearchLightBaseLeft.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(198).Center());
			
			pSprite_SearchlightLeft = new PhantomSprite();
			pSprite_SearchlightLeft.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_Searchlight);
			pSprite_SearchlightLeft.SetFadeLevel(0.0f);
			pSprite_SearchlightLeft.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(198).Center());

			pSprite_SearchLightBaseRight = new PhantomSprite();
			pSprite_SearchLightBaseRight.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_SearchlightBase);
			pSprite_SearchLightBaseRight.SetFadeLevel(0.0f);
			pSprite_SearchLightBaseRight.SetMidPosition(
				assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(200).Center());
			
			pSprite_SearchlightRight = new PhantomSprite();
			pSprite_SearchlightRight.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_Searchlight);
			pSprite_SearchlightRight.SetFadeLevel(0.0f);
			pSprite_SearchlightRight.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(200).Center());


			// One sprite per pTexture_Texts entry. All sit at rect 194 and only one is shown per
			// big win.
			pSprite_Exclamations = new PhantomSprite[11];

			for(int i= 0; i < pSprite_Exclamations.Length; i++){				
				pSprite_Exclamations[i] = new PhantomSprite();
				pSprite_Exclamations[i].CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_Texts[i]);
				pSprite_Exclamations[i].SetFadeLevel(0.0f);
				pSprite_Exclamations[i].SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(194).Center());
			}

			pSprite_FireworksParticle = new PhantomSprite();
			pSprite_FireworksParticle.CreateFromParticleSystem(assetMap_Colossal_Graphics.pParticle_Fireworks);
			// Centred on screen. Unlike the other sprites, it is not faded to 0.
			pSprite_FireworksParticle.SetMidPositionXY(0.5f, 0.5f);
		}
		
		
		/// <summary>
		/// Only the big-win background is drawn here, apart from DrawMainAreaCelebrations, so the
		/// caller can draw it on a separate layer.
		/// </summary>
		public virtual void DrawBigWinPreReelFrameLayerObjects()
		{
			pSprite_BigWinBackground.Update();
			pSprite_BigWinBackground.Draw();
		}

		
		/// <summary>
		/// Every sprite is updated before it is drawn, so its queued actions advance each frame.
		/// The sound timer is only updated, never drawn. Only the current exclamation is updated,
		/// so the other exclamation sprites' queues stay still. The base celebrations are drawn in
		/// the middle of the sequence, before the searchlights and fireworks.
		/// </summary>
		public override void DrawMainAreaCelebrations()
		{

			pSprite_BigWinSoundTimer.Update();
			
			pSprite_BigWinMeterCore.Update();
			pSprite_BigWinMeterCore.Draw();

			pSprite_BigWinMeterLeft.Update();
			pSprite_BigWinMeterLeft.Draw();
			
			pSprite_BigWinMeterCenter.Update();
			pSprite_BigWinMeterCenter.Draw();
			
			pSprite_BigWinMeterRight.Update();
			pSprite_BigWinMeterRight.Draw();
			//////
			pSprite_BigWinChaseLightsRight.Update();
			pSprite_BigWinChaseLightsRight.Draw();
			
			pSprite_BigWinChaseLightsLeft.Update();
			pSprite_BigWinChaseLightsLeft.Draw();
			/////
			
			pSprite_BigWinTitle.Update();
			pSprite_BigWinTitle.Draw();

			pSprite_SuperWinTitle.Update();
			pSprite_SuperWinTitle.Draw();
			
			pSprite_MegaWinTitle.Update();
			pSprite_MegaWinTitle.Draw();


			pSprite_Exclamations[currentCelebrationIndex].Update();
			pSprite_Exclamations[currentCelebrationIndex].Draw();
			
			pSprite_ExclamationFX.Update();
			pSprite_ExclamationFX.Draw();


			base.DrawMainAreaCelebrations();

			pSprite_SearchlightLeft.Update();
			pSprite_SearchlightLeft.Draw();
			
			pSprite_SearchLightBaseLeft.Update();	
			pSprite_SearchLightBaseLeft.Draw();

			pSprite_SearchlightRight.Update();
			pSprite_SearchlightRight.Draw();

			pSprite_SearchLightBaseRight.Update();	
			pSprite_SearchLightBaseRight.Draw();

			pSprite_FireworksParticle.Update();
			pSprite_FireworksParticle.Draw();
		}

		public override void DrawWinMeterCelebrations()
		{
			base.DrawWinMeterCelebrations();
		}

		/// <summary>
		/// Left empty so the base class adds no main-area particles. HandleMainAreaTextures starts
		/// the award animations on its own timeline.
		/// </summary>
		protected override void HandleMainAreaParticles()
		{
			
		}


		/// <summary>
		/// Must be set before GetCountupDuration, PlayPayingOutSound and HandleMainAreaTextures run
		/// for a win, since all three read it. Both stop methods clear it.
		/// </summary>
		public virtual void EnableFireworks(bool bShow)
		{
			bFireworksEnabled = bShow;
		}

		public virtual bool GetAreFireworksEnabled()
		{
			return bFireworksEnabled;
		}

		/// <summary>
		/// True from the start of HandleMainAreaTextures for a big win until
		/// StopMainAreaCelebrations runs.
		/// </summary>
		public virtual bool CurrentlyDoingBigWin()
		{
			return bIsDoingBigWin;
		}

		/// <summary>
		/// With the level at 0, the countup, sound and main-area code treat the next win as a
		/// normal win until a level is set again.
		/// </summary>
		public void ResetCelebrationLevel(){
			iCurrentCelebrationLevel = 0;
		}

    }
}
