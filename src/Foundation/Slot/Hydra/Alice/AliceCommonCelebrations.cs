using System.Collections.Generic;
namespace RENNOTIA.Foundation.Slot.Hydra.Alice
{
	/// <summary>
	/// A class for controlling common celebrations in our Alice slot series.
	/// </summary>
	public class AliceCommonCelebrations : HydraSlotCelebrations
	{
		// Keeps track of all the common art assets for this slot series.
		private AliceCommonAssetMap assetMap_Common;

		// This is our collection or list of current winning lines
		private PhantomArrayList<WinningLineInfo> pList_CurrentWinningLines;

		// This keeps track of how many five of a kind paylines we've
		// had in the current spin. Used to determine if we need to 
		// do the five of a kind animations.
		private int iNumberOfFiveOfAKinds;

		// Keeps track of whether or not we are playing the five of a kind
		// animations. Not to be confused with bFireworksActive in the
		// GUIHydraCelebration class, which is only true when a win tumbler
		// animates up the entire way.
		private bool bIsFiveOfAKindAnimating;

		// Constructor
		public AliceCommonCelebrations( bool showingCash, AliceCommonAssetMap assetMap ) : base( showingCash )
		{
			assetMap_Common = assetMap;
		}

		/// <summary>
		/// Handles the animations of all the sprites in the main area.
		/// Without any parameters specified, this will just start animating the 
		/// sprite that belongs to the current celebration level.
		/// </summary>
		protected override void HandleMainAreaCelebrations()
		{
			// Get the current time.
			float f_Time = PhantomUtil.PhantomGetTimeMS();

			// This is the amount of time it will take for the scale+bounce to
			// animate up to the screen and then bounce, should just match the sound. 
			float f_BounceUpTime = 2125.0f;

			// The amount of time it will take for the scale to animate out.
			float f_ScaleOutTime = f_BounceUpTime - ( f_BounceUpTime * 0.85f );

			// Check for special case of five of a kind wins.
			if( iCurrentCelebrationLevel == 0 &&
			    iNumberOfFiveOfAKinds > 0 )
			{
				// We have our special flag set to override the celebrations so that
				// we can animate our five of a kinds together.
				bIsFiveOfAKindAnimating = true;
			}
			
			// The level 0 sprite only plays for a five of a kind. For any other level 0 win,
			// return before its action queue is cleared or refilled.
			if( pSprite_MainAreaTexture[ iCurrentCelebrationLevel ] != null )
			{
				// Special handling for 5 of a kind wins.
				if( iCurrentCelebrationLevel == 0 &&
				    bIsFiveOfAKindAnimating == false )
				{
					return;
				}

				// Clear the queue first.
				pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].ClearActionsQueue();

				// Queue the fly up + bounce.
				pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].QueueFade( f_Time, 0.0f, 1.0f, 0.0f );
				// Example start at 0 ms: the bounce ends at 2125 and the scale-out time passed is
				// 318.75. The bounce scales 0 to 1.25 to 1.0, three times.
				pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].QueueScaleBounce( f_Time, f_Time + f_BounceUpTime, f_Time + f_ScaleOutTime, 0.0f, 1.0f, 1.25f, 3 );
			}
		} // End HandleMainAreaCelebrations.

		/// <summary>
		/// Provides the sample to play for the given celebration level.
		/// </summary>
		protected override PhantomSample GetCelebrationSample( int iCelebrationLevel )
		{
			// Check to see if we should play the sound for the 5 of a kinds.
			// If this is the case, figure out which sound to play, as we generally have
			// a different 5 of a kind sound per paytable. Like different names or something.
			switch( iCelebrationLevel )
			{
				case 0:
				{
					// Check for 5 of akinds.
					if( bIsFiveOfAKindAnimating == true &&
					    assetMap_Common.pSamples_FiveOfAKind != null )
					{
						// Get the index by using a ratio based on our index in our array
						// from 0 to iWinAmounts.Length ( how many chunks)
						int iTempIndex = ( int ) ( ( iBangupSampleIndex / ( iWinAmounts.Length * 1.0f ) ) * assetMap_Common.pSamples_FiveOfAKind.Length );

						// A null slot in the sample array falls through to the base sample instead
						// of playing nothing.
						if( assetMap_Common.pSamples_FiveOfAKind[ iTempIndex ] != null )
						{
							// Return the appropriate sample.
							return assetMap_Common.pSamples_FiveOfAKind[ iTempIndex ];
						}
					}

					// If not, continue to the default handling below.
				}
				// Level 0 without a usable five of a kind sample reaches the base class sample
				// below.
				break;

				// Big win sample.
				case 1:
				{
					// Give them the big win sample.
					return assetMap_Common.pSample_BigWin; 
				}

				// Super big win sample.
				case 2:
				{
					// Give them the super big win sample.
					return assetMap_Common.pSample_SuperBigWin;
				}
			} // End switch on celebration level.

			// If we get here, just pass up the sample to the base class.
			return base.GetCelebrationSample( iCelebrationLevel );

		} // End GetCelebrationSample.

		/// <summary>
		/// Stops any animations that are currently playing. This function can be used to
		/// stop animations if the user presses a button to skip the celebration.
		/// </summary>
		protected override void StopMainAreaCelebrations()
		{
			// Check for special case of a five of a kind animating.
			if( iCurrentCelebrationLevel != 0 ||
			    // Stop everything if we aren't doing our five of a kind animation.
			    bIsFiveOfAKindAnimating == true )
			{
				// Pass up to base class.
				base.StopMainAreaCelebrations();
			}
			
			// This is reserved for free spins only.
			if( m_bDoingFreeSpins == true )
			{
				// fade back up the fs music
				FadeInFreeSpinMusic( 250.0f );
			}
		}
		
		/// <summary>
		/// Stops any looping samples that are currently playing.
		/// </summary>
		public override void StopCreditCounterLoop()
		{
			// The base loop stop runs first. The five of a kind flag is cleared afterwards, so
			// Update stops polling the banner sprite.
			base.StopCreditCounterLoop();
			
			// Auxiliary flags.
			if( bIsFiveOfAKindAnimating == true )
			{
				bIsFiveOfAKindAnimating = false;
			}
		}

		/// <summary>
		/// Add all slot event listeners. Override for new event listeners.
		/// </summary>
		public override void AddSlotEventListeners()
		{
			// The base listeners are registered first. Remove mirrors this so the same handler is
			// never left attached.
			base.AddSlotEventListeners();

			// Add common listeners.
			SlotEventDispatcher.AddSlotEventListener( SlotEventTypes.CLEAR_WINNING_LINES, HandleClearWinningLines );
		} // End AddSlotEventListeners.

		/// <summary>
		/// Removes all slot event listeners.
		/// </summary>
		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();

			// Remove common listeners.
			SlotEventDispatcher.RemoveSlotEventListener( SlotEventTypes.CLEAR_WINNING_LINES, HandleClearWinningLines );
		} // End RemoveSlotEventListeners.

		/// <summary>
		/// Used to clear the winning lines and other flags that might impact
		/// fireworks. This should be called whenever the game starts another spin,
		/// so we don't have additional fireworks occur when doing gambles for instance.
		/// </summary>
		private void HandleClearWinningLines( SlotEvent se )
		{
			// Both fields are reset together, so a stale five of a kind count can't relight the
			// celebration after a gamble or the next spin.
			pList_CurrentWinningLines = null;
			iNumberOfFiveOfAKinds = 0;
		} // End HandleClearWinningLines.

		/// <summary>
		/// This function sees if we have any five of a kind paylines in our current
		/// set of winning lines. This is useful for determining whether we do the
		/// "five of a kind"-type of fireworks or what not.
		/// </summary>
		/// <remarks>Must set the winning lines in order for this to work.</remarks>
		private int GetNumberOfFiveOfAKindPaylines()
		{
			// This local hides the field of the same name. Only the caller,
			// SetCurrentWinningLines, writes the result to the field.
			int iNumberOfFiveOfAKinds = 0;

			// Cycle through the paylines to see
			// if any are five of a kinds.
			for( int i = 0; i < pList_CurrentWinningLines.Size(); i++ )
			{
				WinningLineInfo wli = pList_CurrentWinningLines.At( i );
				if( wli.winningSymbolCount == 5 )
				{
					iNumberOfFiveOfAKinds++;
				}
			}

			return iNumberOfFiveOfAKinds;

		} // End GetNumberOfFiveOfAKindPaylines.

		/// <summary>
		/// This sets the current winning lines.
		/// </summary>
		public virtual void SetCurrentWinningLines( PhantomArrayList<WinningLineInfo> pList_Lines )
		{
			// The list is stored, not copied. The five of a kind count is computed once, at this
			// call.
			pList_CurrentWinningLines = pList_Lines;

			// Also compute the number of five of a kinds on the current paylines.
			iNumberOfFiveOfAKinds = GetNumberOfFiveOfAKindPaylines();

		} // End SetCurrentWinningLines.

		/// <summary>
		/// Updates this object and all of its children.
		/// </summary>
		public override void Update()
		{
			// First call our base Update() so we can update the particle emitters.
			base.Update();

			// This polls every frame until the five of a kind banner's queue drains, then stops
			// it. Stopping can also fade the free spin music back up.
			if( bIsFiveOfAKindAnimating == true )
			{
				// Wait for it!!!
				if( pSprite_MainAreaTexture[ iCurrentCelebrationLevel ].ActionsComplete() == true )
				{
					// Done!
					StopMainAreaCelebrations();
				}//end if
			}//end if

		} // End Update.

		/// <summary>
		/// This function can be used to provide a different fade volume for 
		/// a free spin music fadeup.
		/// </summary>
		public override float GetFreeSpinMusicVolumeDuringCountup()
		{
			// For this particular slot, we want to the FS music to be faded a bit lower
			// during the win countup to make the win sounds more obvious. We will reset afterwards.
			return 10.0f;
		}
		
	} // End AliceCommonCelebrations.
}
