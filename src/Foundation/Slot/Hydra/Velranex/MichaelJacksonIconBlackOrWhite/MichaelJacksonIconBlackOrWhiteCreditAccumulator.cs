namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
	/// <summary>
	/// The player's credit count appears as a different value after they have won
	/// on a spin, this class keeps track of the changes.
	/// </summary>
	public class MichaelJacksonIconBlackOrWhiteCreditAccumulator
	{
		// Sprite used to display the accumulated value
		PhantomSprite _sprite_textSprite;
		
		// Holds the current value of the accumulator
		long _lCurrentValue;		
		
		// Holds the current bet per value
		long _lCurrentBetPerLine;
		
		// Flag to tell if the accumulatior value is changing
		public bool bAddingValue;
		
		/// <summary>
		/// Taken from the latest Update call and used when formatting the text.
		/// </summary>
		bool _bShowAsCash;
		
		// Holds the list of adjusments to run through applying to the accumulator value
		public PhantomArrayList<ValueAdjustment> adjustmentList = new PhantomArrayList<ValueAdjustment>();
		
		/// <summary>
		/// Constructor for the MichaelJacksonIconWhiteOrBlackCreditAccumulator class
        /// </summary>
		/// <param name="textSprite">A PhantomSprite assigned to a specific text object on the game screen</param>
		public MichaelJacksonIconBlackOrWhiteCreditAccumulator(PhantomSprite textSprite)
		{
			_sprite_textSprite = textSprite;
			bAddingValue = false;
			
			// Clear the list of adjustments to run through
			adjustmentList.Clear();
		}
		
		/// <summary>
		/// Adds a new adjustment to the adjustment list
		/// </summary>
		/// <param name="newAmountToAdd">The amount to add to the current accumulator value</param>
		/// <param name="fDuration">The amount of time the adjustment will take to finish</param>
		/// <param name="fWhen">When to apply the logic listed in the update method</param>
		public void Add(long newAmountToAdd, float fDuration, float fWhen)
		{
			// Create a new value adjustment
			ValueAdjustment Adjust = new ValueAdjustment();
			
			// Determines whether to run adjustments through Update method
			bAddingValue = true;
			
			// The start value is the current accumulator value
			Adjust.iStartValue = _lCurrentValue;
			
			// The amount that will be added to the start value
			Adjust.iValueToAdd = newAmountToAdd;
			
			// The length of time the adjustment will be running
			Adjust.fAddDuration = fDuration;
			
			// When to start the adjustment
			Adjust.fAddStartTime = fWhen;
			
			// Add the adjustment to the list
			adjustmentList.Add(Adjust);
		}
		
		/// <summary>
		/// Determines whether the value adjusment is running
		/// </summary>
		/// <returns><c>true</c>, if adjusting is in process, <c>false</c> otherwise.</returns>
		public bool IsAdjusting()
		{
			// Becomes true on Add and false only when the list empties or on Reset.
			return bAddingValue;
		}
		
		/// <summary>
		/// Must be called every frame, updates accumulator value and adjustment list
		/// </summary>
		public void Update(bool bShowCash, long betPerLine)
		{
			// The display settings are refreshed every frame even when idle, so a later Reset
			// formats with current values.
			_bShowAsCash = bShowCash;
			_lCurrentBetPerLine = betPerLine;
			
			if(bAddingValue == true)
			{
				// Create a new Value Adjustment
				ValueAdjustment Adjust = new ValueAdjustment();
				
				// Assign the first adjustment in the list to the local interger
				Adjust = adjustmentList.First();
				
				// Calculate the elapsed time since the transition started
				float fScale = (PhantomUtil.PhantomGetTimeMS() - Adjust.fAddStartTime)/ Adjust.fAddDuration;
				
				// Special case for 0 transition time, force full transition
				if (Adjust.fAddDuration == 0)
				{
					// A zero duration would divide by zero above, producing infinity or NaN.
					// Forcing 1 completes the adjustment at once.
					fScale = 1;
				}
				
				// Clamp the elapsed time
				if (fScale > 1)
				{
					// Clamping makes fScale exactly 1 at the end, so the equality check below is
					// reliable. For example, from 1000 adding 500 over 1000ms, 250ms in gives
					// 0.25, so the value is 1125.
					fScale = 1;
				}
				else if (fScale < 0)
				{
					// Before fAddStartTime the value stays at the start value.
					fScale = 0;
				}
				
				// Add to the value
				_lCurrentValue = Adjust.iStartValue + (long)(Adjust.iValueToAdd * fScale);
				
				// Check if the transition is complete
				if(fScale == 1)
				{
					// Set the currenct value to the start + increment value
					_lCurrentValue = Adjust.iStartValue + Adjust.iValueToAdd;
					
					// Remove the transition since it is done
					adjustmentList.PopFront();
					
					// Check if adjustment list is empty
					if(adjustmentList.Size() > 0)
					{							
						// Setup next adjustment
						adjustmentList[0].fAddStartTime = PhantomUtil.PhantomGetTimeMS();
						// Queued adjustments run back to back. Each restarts now from the value
						// just reached, ignoring its own fWhen and start value.
						adjustmentList[0].iStartValue = _lCurrentValue;
					}
					else
					{
						// Adjustment has been finished
						bAddingValue = false;
					}
				}
				
				// Set the text to the current value
				SetTextToCurrentValue();
			}
		}
		
		/// <summary>
		/// Used by the Update method, sets the textfield with the current accumulator value
		/// </summary>
		private void SetTextToCurrentValue()
		{
				// A null sprite is allowed. The value is still tracked but not shown.
				if(_sprite_textSprite != null)
				{
					// The flags are derived from bet per line. At or above 100 turns on the third
					// argument, and above 1000000000 turns on the second.
					_sprite_textSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_lCurrentValue,
																							((_lCurrentBetPerLine > 1000000000)),
																							(_lCurrentBetPerLine >= 100),
																							true,
																							1,
																							_bShowAsCash));
																							
				}

		}
		
		/// <summary>
		/// Resets the accumulator vlue for the next set of wins
		/// </summary>
		public void Reset()
		{
			// Set the current value to zero
			_lCurrentValue = 0;
			
			// Show 0 in the textfield
			SetTextToCurrentValue();
			
			// Clear the win adjustment list
			adjustmentList.Clear();
			
			// No adjustment in process
			bAddingValue = false;
		}
	}
}
