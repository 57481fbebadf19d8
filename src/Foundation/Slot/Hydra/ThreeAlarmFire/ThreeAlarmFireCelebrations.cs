/*
 * Maps a win's size relative to the total bet onto a count-up duration, and drives one looping
 * bang-up sample and a stop sound during credit count-up. GetCountupDuration records the chosen
 * level in iBangupSampleIndex, which StopCreditCounterLoop checks later. Both samples start as
 * empty PhantomSample objects until SetBangupSounds and SetStopBangup replace them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ThreeAlarmFire {
using UnityEngine;
	
	public class ThreeAlarmFireCelebrations : HydraSlotCelebrations {
		protected PhantomSample pSample_StopSound = new PhantomSample();
		protected PhantomSample pSample_Bangups = new PhantomSample();
		
		private float _fCountUpDuration;
				
		public ThreeAlarmFireCelebrations(bool bShowingCash) : base(bShowingCash){
		}
		
		/// <summary>
		/// Each whole multiple of the bet moves up one level, capped at 8: a win of 450 on a bet of
		/// 100 gives ratio 4.5, level 5 and a duration of 11000; anything under the bet gives level
		/// 1 and zero.
		/// </summary>
		protected override float GetCountupDuration(long betAmount, long totalWinAmount){	
			// Float division: with a total bet of zero, a positive win gives infinity (level 8),
			// while a zero win gives NaN, which fails every comparison and falls to level 1.
			float fpostToBetRatio = (float)totalWinAmount / (float)GetTotalBetAmount();
			
			//Set the appropriate length for countup durations
			if(fpostToBetRatio >= 7f)			{iBangupSampleIndex = 8;}
			else if(fpostToBetRatio >= 6f)		{iBangupSampleIndex = 7;}
			else if(fpostToBetRatio >= 5f)		{iBangupSampleIndex = 6;}
			else if(fpostToBetRatio >= 4f)		{iBangupSampleIndex = 5;}
			else if(fpostToBetRatio >= 3f)		{iBangupSampleIndex = 4;}
			else if(fpostToBetRatio >= 2f)		{iBangupSampleIndex = 3;}
			else if(fpostToBetRatio >= 1f)		{iBangupSampleIndex = 2;}
			else								{iBangupSampleIndex = 1;}

			switch(iBangupSampleIndex){
				case 1: 	_fCountUpDuration = 0f; break;
				case 2: 	_fCountUpDuration = 2000; break; 
				case 3: 	_fCountUpDuration = 4000; break;
				case 4: 	_fCountUpDuration = 6995; break;
				case 5: 	_fCountUpDuration = 11000; break;
				case 6: 	_fCountUpDuration = 14000; break;
				case 7: 	_fCountUpDuration = 17000; break;
				case 8: 	_fCountUpDuration = 19969; break;
				default:	_fCountUpDuration = 0f; break;
			}
			
			
			return _fCountUpDuration;
		}
		
		protected override void InitThresholdLevels(){
			fThresholds[1] = 20;
			fThresholds[2] = 30000000000;
		}
		
		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel){
			return pSample_Bangups;
		}
		
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins){
			pSample_Bangups.Loop();
		}


		public override void StopCreditCounterLoop() {
			base.StopCreditCounterLoop();
			
			// The level is at least 1 once GetCountupDuration has run. GetCelebrationSample
			// ignores the level, so pSample is the bang-up loop itself; if it is still playing, it
			// is stopped and the stop sound plays.
			if(iBangupSampleIndex > 0){
				PhantomSample pSample = GetCelebrationSample(iBangupSampleIndex);
			
				if(pSample.IsPlaying()) {
					pSample.Stop();
					
					if(pSample_Bangups.IsPlaying()){
						pSample_Bangups.Stop();
					}
					
					
					pSample_StopSound.Play();
				}
			}
		}
		
		public void SetStopBangup(PhantomSample pSample) {
			pSample_StopSound = pSample;
		}
		
		public void SetBangupSounds(PhantomSample pSample){
			pSample_Bangups = pSample;
		}
	}
}
