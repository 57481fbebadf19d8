namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// All reels share one stop and move together, so reel 0's position drives the rest.
	/// </summary>
	public class HydraLinkedReelSet : HydraReelSet
	{
		//for when a stop isn't specified for this spin
		//can't send it to the reel in this case because it will strip the stop schedule
		//and default to always using the first stop to control the reels
		private int iNextReelStop;

		public HydraLinkedReelSet(bool bShowAsCash = true) : base(bShowAsCash)
		{
		}

		public override void StopReel(int iReelID, float delay)
		{
			// All reels are sent the same delay, so they stop together.
			for(int i = 0; i < this.pListReels.Size(); i++)
			{
				this.pListReels.At(i).Stop(delay);
			}
		}

		public override void RandomizeReels()
		{
			this.pListReels.At(0).RandomizePosition();

			for(int i = 1; i < this.pListReels.Size(); ++i)
			{
				this.pListReels.At(i).SetReelPosition(this.pListReels.At(0).GetReelPosition());
			}
		}

		public override void CheatShiftReel(int reel, int symbolsToShift, float fLastYPosition)
		{
			// The shifted position of the given reel is applied to every reel, so all reels stay
			// aligned.
			int finalPosition = pListReels[reel].GetReelPositionWithOffset(symbolsToShift);

			int i = 0;
			for (; i < pListReels.Size(); i++)
			{
				pListReels.At(i).SetReelPosition(finalPosition);
			}

			i = 0;
			for (; i < pListReels.Size(); i++)
			{
				SetCheatReelStopToCurrentReelPosition(i);
			}
		}

		public override void SpinReel(int iReelID, float fTimeToStartSpinning, PhantomMathModel mathModel)
		{
			if (this.bIsActive)
			{
				this.bOKToStopSpinning = false;
				this.pListReels.At(iReelID).SpinReel(fTimeToStartSpinning, this.GetReelSpinDuration(iReelID), this.iNextReelStop, this.iSpinDirection);
			}
		}

		public override void SpinAllReels(float firstReelSpinDuration, PhantomMathModel mathModel)
		{
			// One stop is read from reel 0's schedule and reused for every reel.
			this.iNextReelStop = mathModel.GetNextReelStop(this.iReelSetID, 0);
			if (this.bIsActive)
			{
				this.bOKToStopSpinning = false;
				int index = 0;
				for (; index < this.pListReels.Size(); index++)
				{
					int iStopToUse = this.iNextReelStop;
					if (this.bCheatNextSpin)
						iStopToUse = this.iCheatReelStops[index][0];
					
					if (this.m_bInstaSpinsEnabled)	//this bool must be set to false within the derived class once it's job is complete
					{
						this.pListReels[index].SetReelPosition(iStopToUse);
					}
					else
					{
						this.pListReels[index].SpinReel(PhantomUtil.PhantomGetTimeMS(), this.GetReelSpinDuration(index), iStopToUse, ReelSpinDirections.FORWARDS);
					}
				}
				this.ResetCheatVariables();
				// A positive duration schedules stops for all unlocked reels right away; locked
				// reels keep spinning.
				if ((double)firstReelSpinDuration > 0.0f)
				{
					//turn off the PhantomSprite's that are cheating to be locked on for futher SG_Enhancement stuff
					index = 0;
					for (; index < this.pListReels.Size(); ++index)
					{
						if (!this.pListReels.At(index).GetIsReelLocked())
						{
							this.pListReels.At(index).Stop(firstReelSpinDuration);
						}
					}
				}
			}
		}
	}//end of HydraLinkedReelSet
}//end of RENNOTIA.Foundation.Slot
