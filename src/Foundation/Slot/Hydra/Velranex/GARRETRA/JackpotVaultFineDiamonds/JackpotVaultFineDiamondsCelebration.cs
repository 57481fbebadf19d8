/*
 * Picks a win count-up duration and a bangup sound from the ratio of total win to total bet, and
 * manages sounds when the count-up stops. GetCountupDuration sets iBangupIndex from 1 to 18.
 * GetCelebrationSample then reads pSample_Bangups[iBangupIndex - 1], so the duration must be
 * chosen before the sound for the two to match. Bangup and big win samples come from callers
 * through SetBangups and SetBigWinSample. In free spins, the asset map's free game sample is faded
 * out in GetCountupDuration and faded back in by StopCreditCounterLoop.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.JackpotVaultFineDiamonds
{
	/// <summary>
	/// These IL2CPP options turn off the divide-by-zero, null and bounds checks, so the bet divisor
	/// and bangup index below are not guarded at runtime.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class JackpotVaultFineDiamondsCelebration : HydraSlotCelebrations
	{
		/// <summary>
		/// Stays 0 until GetCountupDuration runs, then holds 1 to 18. GetCelebrationSample returns
		/// null while it is 0.
		/// </summary>
		protected int iBangupIndex;
		protected PhantomSample pSample_BigWin;
		protected PhantomSample[] pSample_Bangups;
		private JackpotVaultFineDiamondsAssetMap assetMap_JackpotVault;

		public JackpotVaultFineDiamondsCelebration(bool showingCash, JackpotVaultFineDiamondsAssetMap assetMap)
			:base(showingCash)
		{
			pSample_BigWin = new PhantomSample();
			pSample_Bangups = new PhantomSample[18];
			assetMap_JackpotVault = assetMap;
			// With trailing audio on, StopCreditCounterLoop fades the bangup only while the win
			// accumulator is still adjusting.
			SetPlayTrailingAudioForBangups(true);
		}
		
		public void SetBigWinSample(PhantomSample pBigWinSample)
		{
			pSample_BigWin = pBigWinSample;
		}
		
		/// <summary>
		/// Ignores the level and returns the bangup picked by the last duration call, or null if
		/// there is none.
		/// </summary>
		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			if(iBangupIndex > 0 && pSample_Bangups[iBangupIndex - 1] != null)
				return pSample_Bangups[iBangupIndex - 1];
			return null;
		}
		
		public void SetBangups(PhantomSample[] pBangUps)
		{
			pSample_Bangups = pBangUps;
		}
		
		protected override void InitThresholdLevels()
		{
			fThresholds[1] = 20;
			fThresholds[2] = 30000000000000000000000.0f;
		}
		
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			float tally_duration = 0;
			if (m_bDoingFreeSpins)
			{
				assetMap_JackpotVault.pSample_FreeGameFeature.SetFadeOut(500);
			}
			// Integer division truncates the ratio. A win of 750 on a bet of 100 gives 7.
			long wintoBetRatio = (long)totalWinAmount/GetTotalBetAmount() ;		
			
			iBangupIndex = 0;
			
			// Every ratio from 2 to 16 maps to the index of the same number. 18 and 19 give 17, 20
			// and above give 18, and anything below 2, including 0, gives 1. For example, a ratio
			// of 17 gives 16.
			if (wintoBetRatio >= 20)
			{
				iBangupIndex = 18;
			}
			else if (wintoBetRatio >= 18)
			{
				iBangupIndex = 17;
			}
			else if (wintoBetRatio >= 16)
			{
				iBangupIndex = 16;
			}
			else if (wintoBetRatio >= 15)
			{
				iBangupIndex = 15;
			}
			
			else if (wintoBetRatio >= 14)
			{
				iBangupIndex = 14;
			}
			else if (wintoBetRatio >= 13)
			{
				iBangupIndex = 13;
			}
			else if (wintoBetRatio >= 12)
			{
				iBangupIndex = 12;
			}
			
			else if (wintoBetRatio >= 11)
			{
				iBangupIndex = 11;
			}
			
			else if (wintoBetRatio >= 10)
			{
				iBangupIndex = 10;
			}
			else if (wintoBetRatio >= 9)
			{
				iBangupIndex = 9;
			}
			else if (wintoBetRatio >= 8)
			{
				iBangupIndex = 8;
			}
			else if (wintoBetRatio >= 7)
			{
				iBangupIndex = 7;
			}
			else if (wintoBetRatio >= 6)
			{
				iBangupIndex = 6;
			}			
			
			else if (wintoBetRatio >= 5)
			{
				iBangupIndex = 5;
			}
			else if (wintoBetRatio >= 4)
			{
				iBangupIndex = 4;
			}
			else if (wintoBetRatio >= 3)
			{
				iBangupIndex = 3;
			}			
			
			else if (wintoBetRatio >= 2)
			{
				iBangupIndex = 2;
			}
			
			else
			{
				iBangupIndex = 1;
			}

			// The duration grows with the index. Ratio 7 gives index 7 and a duration of 4290.
			switch(iBangupIndex)
			{
			case 1: 
				tally_duration = 310;
				break;
			case 2: 
				tally_duration = 770;
				break;
			case 3: 
				tally_duration = 1030;
				break;
			case 4: 
				tally_duration = 1880;
				break;
			case 5: 
				tally_duration = 2300;
				break;
			case 6: 
				tally_duration = 3340;
				break;
			case 7: 
				tally_duration = 4290;
				break;
			case 8: 
				tally_duration = 6280;
				break;
			case 9: 
				tally_duration = 6625;
				break;
			case 10: 
				tally_duration = 7130;
				break;
			case 11: 
				tally_duration = 8350;
				break;
			case 12: 
				tally_duration = 9730;
				break;
			case 13: 
				tally_duration = 12920;
				break;
			case 14: 
				tally_duration = 14800;
				break;
			case 15: 
				tally_duration = 18248;
				break;
			case 16: 
				tally_duration = 19800;
				break;
			case 17: 
				tally_duration = 29800;
				break;
			case 18: 
				tally_duration = 44800;
				break;
			}
			
			return tally_duration;
		}
		
		
		/// <summary>
		/// Below level 1, plays the bangup sample if one was found. From level 1 up, plays the big
		/// win sample instead, which is an empty sample until SetBigWinSample is called.
		/// </summary>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if (iCurrentCelebrationLevel < 1)
			{
				PhantomSample pSample = GetCelebrationSample(iCurrentCelebrationLevel);
				if (pSample != null)
				{
					pSample.Play();
				}
			}
			else
			{
				pSample_BigWin.Play();
			}
		}
		
		public override void StopCreditCounterLoop()
		{
			base.StopCreditCounterLoop();
			PhantomSample pSample = GetCelebrationSample(iCurrentCelebrationLevel);

			// Fades the free game sample back in to pair with the fade-out in GetCountupDuration.
			if (m_bDoingFreeSpins)
			{
				assetMap_JackpotVault.pSample_FreeGameFeature.SetFadeIn(500);

				if(iBangupIndex > 0)
				{
					// Fades out the bangup when trailing audio is off, or when the accumulator is
					// still adjusting.
					if(!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting())
					{
						pSprite_Timer.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fBangupFadeOutDuration, pSample, false);
					}
				}	
			}
		}
		
	
		protected override void StopWinMeterCelebrations()
		{
			base.StopWinMeterCelebrations();
			// After the base stops the celebration, fades this level's particle loop sample only
			// when both its controller and its sample exist.
			if (pSprite_ParticleLoopController[iCurrentCelebrationLevel] != null && pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null)
			{
				pSample_ParticleLoopSamples[iCurrentCelebrationLevel].SetFadeOut(250);
			}
		}
	}
}
