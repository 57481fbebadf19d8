/*
 * Animates a credit value shown in a text sprite. Add queues adjustments, which Update plays one
 * at a time in order, interpolating each linearly over its duration. Reset zeroes the value and
 * drops anything pending.
 */
using UnityEngine;



namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class MichaelJacksonIconLeaveMeAloneCreditAccumulator
	{
		private PhantomSprite _sprite_textSprite;
		public PhantomArrayList<ValueAdjustment> adjustmentList = new PhantomArrayList<ValueAdjustment>();
		
		long _lCurrentValue = 0;

		long _lCurrentBetPerLine = 0;

		public bool bAddingValue = false;

		bool _bShowAsCash;

		public MichaelJacksonIconLeaveMeAloneCreditAccumulator(PhantomSprite textSprite)
		{
			_sprite_textSprite = textSprite;

			bAddingValue = false;
			adjustmentList.Clear();
		}

		public void Add(long newAmountToAdd, float fDuration, float fWhen)
		{
			ValueAdjustment adjustment = new ValueAdjustment();
				bAddingValue = true;
			// This is only the final start value for the first entry; later entries are rebased
			// when they reach the front.
			adjustment.iStartValue = _lCurrentValue;
			adjustment.iValueToAdd = newAmountToAdd;
			adjustment.fAddDuration = fDuration;
			// Read against PhantomUtil.PhantomGetTimeMS in Update, so it must be on that clock.
			adjustment.fAddStartTime = fWhen;
			adjustmentList.Add(adjustment);
		}

		public bool IsAdjusting()
		{
			return bAddingValue;
		}

		public void Update(bool bShowCash, long betPerLine)
		{
			_bShowAsCash = bShowCash;
			_lCurrentBetPerLine = betPerLine;

			if(bAddingValue)
			{
				ValueAdjustment firstAdjustment = new ValueAdjustment();
				firstAdjustment = adjustmentList.First();

				// For example, a start at 1000 with a duration of 500 read at 1250 gives 0.5, so
				// an add of 200 shows +100.
				float fPercentOfAdjustmentCompleted = (PhantomUtil.PhantomGetTimeMS() - firstAdjustment.fAddStartTime) / (firstAdjustment.fAddDuration);
				
				// A zero-duration adjustment completes on its first update.
				if(firstAdjustment.fAddDuration == 0.0f)
				{
					fPercentOfAdjustmentCompleted = 1.0f;
				}
				if(fPercentOfAdjustmentCompleted > 1.0f)
				{
					fPercentOfAdjustmentCompleted = 1.0f;
				}
				else if(fPercentOfAdjustmentCompleted < 0.0f)
				{
					// Before its start time the value holds at the start value.
					fPercentOfAdjustmentCompleted = 0.0f;
				}

				_lCurrentValue = firstAdjustment.iStartValue + (long)((float)firstAdjustment.iValueToAdd * fPercentOfAdjustmentCompleted);
				if(fPercentOfAdjustmentCompleted == 1.0f)
				{
					// Sets the exact end value so the float cast cannot leave the total short.
					_lCurrentValue = firstAdjustment.iStartValue + firstAdjustment.iValueToAdd;
				
					adjustmentList.PopFront();
					if(adjustmentList.Size() > 0)
					{
						// The next adjustment restarts from now and from the reached value,
						// replacing its own fWhen, so queued adds play back to back.
						adjustmentList[0].fAddStartTime = (float)PhantomUtil.PhantomGetTimeMS();
						adjustmentList[0].iStartValue = _lCurrentValue;
					}
					else
					{
						bAddingValue = false;
					}
				}
				SetTextToCurrentValue();
			}
		}
		private void SetTextToCurrentValue()
		{
			if(_sprite_textSprite != null)
			{
				// Formatting flags come from thresholds on the bet per line passed to Update.
				_sprite_textSprite.SetText( HydraUtil.GetFormattedNumberStringFromPennies( _lCurrentValue,
					_lCurrentBetPerLine > 1000000000, _lCurrentBetPerLine >= 100,
					true, 1, _bShowAsCash ) 
				);
			}
		}

		/// <summary>
		/// Updates the text immediately, even though Update would not do so while nothing is
		/// pending.
		/// </summary>
		public void Reset()
		{
			_lCurrentValue = 0;
			SetTextToCurrentValue();

			adjustmentList.Clear();
			bAddingValue = false;
		}
	}
}
