/*
 * Configures an OriginalIP celebrations object through its interface. The constructor sets the
 * thresholds, the asset map, effects, a default voice set, the win samples, and win amounts scaled
 * by payline count together with countup durations. The public setters can later replace the
 * samples, the voice set or the durations. SetCountupDurations reuses the win amounts cached
 * during construction.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class OriginalIPCelebrationsInitializer
	{	
		private const int STANDARD_PAYLINE_COUNT = 40;
		private const float LOW_SCALE = 1f;
		private const float HIGH_SCALE = 1.1f;
		
		private int[] _iWinAmounts;
		private IOriginalIPSlotCelebrations _slotCelebrations;
		private ICelebrationsManagerAssetMap _assetMap;
		/// <summary>
		/// Eighteen durations, rising from 0 to 48000, as many as the entries GetWinAmounts
		/// returns.
		/// </summary>
		private float[] _fCountupDurations = new float[] { 0f, 450f, 900f, 1200f, 1500f, 2400f, 2800f, 3500f, 3700f, 5400f, 6800f, 9800f, 15500f, 22250f, 28000f, 34000f, 39500f, 48000f };
		
		public OriginalIPCelebrationsInitializer(IOriginalIPSlotCelebrations slotCelebrations, ICelebrationsManagerAssetMap assetMap, int iPaylineCount)
		{
			_slotCelebrations = slotCelebrations;
			_assetMap = assetMap;	
			// Calls the virtual Init from the constructor, so a subclass override runs before the
			// subclass constructor body.
			Init(iPaylineCount);
		}
		
		public virtual void SetSamples(
			PhantomSample[] samples_MicroPays,
			PhantomSample[] samples_SmallPays,
			PhantomSample[] samples_CounterLoops,
			PhantomSample[] samples_CounterStingers,
			PhantomSample[] samples_SmallJackLoops,
			PhantomSample[] samples_SmallJackStingers,
			PhantomSample[] samples_LargeJackLoops,
			PhantomSample[] samples_LargeJackStingers,
			PhantomSample sample_FreeSpinLoop,
			PhantomSample sample_FreeSpinsCounterLoop,
			PhantomSample sample_FreeSpinsCounterStinger
		)
		{
			OriginalIPSlotCelebrationsSample microPaysSample = new OriginalIPSlotCelebrationsSample(samples_MicroPays, null, false);
			OriginalIPSlotCelebrationsSample smallPaysSample = new OriginalIPSlotCelebrationsSample(samples_SmallPays, null, false);
			// Only the three counter kinds carry stingers and are marked as counter loops.
			OriginalIPSlotCelebrationsSample counterSample = new OriginalIPSlotCelebrationsSample(samples_CounterLoops, samples_CounterStingers, true);
			OriginalIPSlotCelebrationsSample smallJackSample = new OriginalIPSlotCelebrationsSample(samples_SmallJackLoops, samples_SmallJackStingers, true);
			OriginalIPSlotCelebrationsSample largeJackSample = new OriginalIPSlotCelebrationsSample(samples_LargeJackLoops, samples_LargeJackStingers, true);
			
			_slotCelebrations.InitFreeSpinSamples(sample_FreeSpinLoop, sample_FreeSpinsCounterLoop, sample_FreeSpinsCounterStinger);
			// Indexes 1 to 9 get samples and index 0 gets none. Indexes 3 to 5, 6 and 7, and 8 and
			// 9 each share one object, so their no-repeat picks are shared too.
			_slotCelebrations.AddCelebrationSample(1, microPaysSample);
			_slotCelebrations.AddCelebrationSample(2, smallPaysSample);
			_slotCelebrations.AddCelebrationSample(3, counterSample);
			_slotCelebrations.AddCelebrationSample(4, counterSample);
			_slotCelebrations.AddCelebrationSample(5, counterSample);
			_slotCelebrations.AddCelebrationSample(6, smallJackSample);
			_slotCelebrations.AddCelebrationSample(7, smallJackSample);
			_slotCelebrations.AddCelebrationSample(8, largeJackSample);
			_slotCelebrations.AddCelebrationSample(9, largeJackSample);
		}
		
		public virtual void SetVoiceType(int iVoiceType)
		{
			// iVoiceType indexes the asset map's voice sets, which is the role of the VOICE_TYPE
			// constants 0 to 6 in OriginalIPSlotEnums.
			_slotCelebrations.AddCelebrationVoiceSamples(_assetMap.GetCelebrationVoiceSamples()[iVoiceType]);
		}
		
		public virtual void SetCountupDurations(float[] fCountupDurations)
		{
			// Uses the win amounts that GetWinAmounts cached during construction, not amounts
			// recomputed for a new payline count.
			_slotCelebrations.SetWinAmountsAndCountupDurations(_iWinAmounts, fCountupDurations);
		}
		
		public virtual void SetWinVoiceOverSamples(PhantomSample sample_GoodWin, PhantomSample sample_ExcellentWin, PhantomSample sample_AmazingWin, PhantomSample sample_IncredibleWin)
		{
			PhantomSample[] samples = new PhantomSample[4];
			
			// The order follows the WIN_TYPE constants, from good at 0 to incredible at 3.
			samples[0] = sample_GoodWin;
			samples[1] = sample_ExcellentWin;
			samples[2] = sample_AmazingWin;
			samples[3] = sample_IncredibleWin;
			
			_slotCelebrations.AddCelebrationVoiceSamples(samples);	
		}
		
		protected virtual void Init(int iPaylineCount)
		{
			_slotCelebrations.SetThresholds(GetThresholds());

			_slotCelebrations.AddAssetMap(_assetMap);
			
			_slotCelebrations.AddEffects(2);
			// Voice set 5 is the default, the same value as VOICE_TYPE_CHARACTER_GAME_SHOW.
			_slotCelebrations.AddCelebrationVoiceSamples(_assetMap.GetCelebrationVoiceSamples()[5]);
			_slotCelebrations.AddCelebrationWinSamples(_assetMap.GetCelebrationWinSamples());
			_slotCelebrations.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
			// GetWinAmounts also stores its result in _iWinAmounts for later SetCountupDurations
			// calls.
			_slotCelebrations.SetWinAmountsAndCountupDurations(GetWinAmounts(iPaylineCount), _fCountupDurations);	
		}
		
		protected virtual float[] GetThresholds()
		{
			float[] fThresholds = new float[10];
			fThresholds[0] = 0;
			fThresholds[1] = 0;

			fThresholds[2] = .25f;
			fThresholds[3] = 1f;
			fThresholds[4] = 5f;
			fThresholds[5] = 10f;
			fThresholds[6] = 15f;
			fThresholds[7] = 35f;
			fThresholds[8] = 50f;
			fThresholds[9] = 100f;
			
			return fThresholds;
		}
		
		protected virtual int[] GetWinAmounts(int iPaylines)
		{
			// Each amount is floor(multiplier × paylines − 1). For 40 lines, 0.125 gives 4, 1
			// gives 39 and 6250 gives 249999; for 30 lines, 0.125 gives floor(2.75) = 2. Below 8
			// lines the second entry goes negative, so 4 lines gives -1.
			int[] iWinAmounts = new int[] {0,
										   Mathf.FloorToInt(0.125f * iPaylines - 1),
										   Mathf.FloorToInt(0.25f * iPaylines - 1),
										   Mathf.FloorToInt(0.5f * iPaylines - 1),
										   Mathf.FloorToInt(0.75f * iPaylines - 1),
										   Mathf.FloorToInt(1 * iPaylines - 1),
										   Mathf.FloorToInt(3 * iPaylines - 1),										  
										   Mathf.FloorToInt(5 * iPaylines - 1),
										   Mathf.FloorToInt(7.5f * iPaylines - 1),
										   Mathf.FloorToInt(10 * iPaylines - 1),
										   Mathf.FloorToInt(12.5f * iPaylines - 1),
										   Mathf.FloorToInt(15 * iPaylines - 1),
										   Mathf.FloorToInt(25 * iPaylines - 1),
										   Mathf.FloorToInt(35 * iPaylines - 1),
										   Mathf.FloorToInt(42.5f * iPaylines - 1),
										   Mathf.FloorToInt(50 * iPaylines - 1),
										   Mathf.FloorToInt(100 * iPaylines - 1),
										   Mathf.FloorToInt(6250f * iPaylines - 1)
			};
		
			_iWinAmounts = iWinAmounts;
			
			return _iWinAmounts;
		}
	}
	
}
