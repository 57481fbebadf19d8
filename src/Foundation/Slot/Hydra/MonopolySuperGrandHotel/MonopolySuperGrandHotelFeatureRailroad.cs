/*
 * Runs the railroad bonus: extra guests, one per prize, leave from a start point chosen by the
 * current guest's destination property, gather at the board centre, walk to their own properties
 * and trigger each property's payout animation. All guest movement is queued in the initial step,
 * whose duration ends when the last guest finishes. The win is the sum of each destination's
 * current credit times that guest's multiplier. Guests come from a shared pool and go back to it
 * in DeInit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
    public class MonopolySuperGrandHotelFeatureRailroad : MonopolySuperGrandHotelFeature
    {
		private List<MonopolySuperGrandHotelGuest> _guests_new;

		private MonopolySuperGrandHotelGuestPoolManager _guestPoolManager;

		private MonopolySuperGrandHotelAssetMap _assetMap_MSGH;

		private MonopolySuperGrandHotelTycoonBoard _board;

		private PhantomPickemPrizeList _prizes;

        private PhantomSprite _sprite_SoundTimer;

		/// <summary>
		/// Only the feature ID reaches the base, so there is no credit card tally or shadow sprite,
		/// and the inherited pay step queues nothing.
		/// </summary>
		public MonopolySuperGrandHotelFeatureRailroad(int iFeatureID, MonopolySuperGrandHotelAssetMap assetMap_MSGH, MonopolySuperGrandHotelGuestPoolManager guestPoolManager, MonopolySuperGrandHotelTycoonBoard board, PhantomSprite soundTimer) : base(iFeatureID)
		{
			_guests_new = new List<MonopolySuperGrandHotelGuest>();

			_guestPoolManager = guestPoolManager;

			_assetMap_MSGH = assetMap_MSGH;

			_board = board;

            // The sound timer is supplied by the caller, and this class never updates it.
            _sprite_SoundTimer = soundTimer;
		}

		public void SetupMath(PhantomPickemPrizeList prizes, long betPerLine, MonopolySuperGrandHotelGuest currentGuest)
		{
            // The current guest supplies the destination property and the guest type; SetupMath
            // must run before the feature starts.
            _guest = currentGuest;
			_lBetPerLine = betPerLine;
			_lWinAmount = 0;

			_prizes = prizes;
		}

        protected override float ActionInitial(float fTime)
        {
            float baseTime = fTime;

			float baseTimeForRunTo = fTime;
			float runTime = 1000.0f;
			float postGuestPauseTime = 500.0f;
			float dewdroppieTime = 200.0f;

			// The count sound plays at once; see PlayNumGuestsAwardedSound.
			PlayNumGuestsAwardedSound(_prizes.prizes.Count, _guest.GuestType);

            _board.TycoonProperties[_guest.DestinationProperty].QueueStartCirclingParticle(fTime);

            while(_prizes.CheckNext() != null)
            {
                // Each guest starts 500 ms after the previous one, so their routes overlap.
                fTime += postGuestPauseTime;
                baseTimeForRunTo = fTime;

                PhantomPickemPrize baseGuestPrize = _prizes.GetNext();

                MonopolySuperGrandHotelGuest tempGuest = _guestPoolManager.GetGuest((int)baseGuestPrize.iPrizeType, (int)baseGuestPrize.iPrizeValue);

                tempGuest.SetMidPosition(GetGuestStartPoint(_guest.DestinationProperty));
                // The centre slot is chosen by how many guests are already placed, so the first
                // guest uses slot 0.
                tempGuest.RunTo(baseTimeForRunTo, GetGuestStartPoint(_guest.DestinationProperty), GetBoardCenter(_guests_new.Count), runTime);
                baseTimeForRunTo += runTime;

                PhantomPoint ptStop = _board.GetGuestStopForProperty(tempGuest.DestinationProperty, _assetMap_MSGH.Coords);
                PhantomPoint ptMoneyRect = _board.GetCreditFontRect(tempGuest.DestinationProperty, _assetMap_MSGH.Coords).Center();

                tempGuest.RunTo(baseTimeForRunTo, GetBoardCenter(_guests_new.Count), ptStop, runTime);
                // Route per guest: 1000 ms to the centre, 1000 ms to its stop, a 200 ms pause, 500
                // ms to the credit area, a 200 ms pause, an instant fade, then the property's
                // selection animation.
                baseTimeForRunTo += runTime + dewdroppieTime;

                tempGuest.RunTo(baseTimeForRunTo, ptStop, ptMoneyRect, postGuestPauseTime);
                baseTimeForRunTo += postGuestPauseTime + dewdroppieTime;

                tempGuest.QueueFade(baseTimeForRunTo, 1.0f, 0.0f, 0);
                baseTimeForRunTo += _board.TycoonProperties[tempGuest.DestinationProperty].QueuePlaySelectionAnimation(baseTimeForRunTo, tempGuest.GuestMultiplier, false, true);

                _guests_new.Add(tempGuest);
                _lWinAmount += _board.TycoonProperties[tempGuest.DestinationProperty].CurrentCredit * tempGuest.GuestMultiplier;
            }

            // Ends when the last guest's animation ends: with one guest and an animation of A ms
            // it returns 500 + 1000 + 1200 + 700 + A = 3400 + A, and each extra guest adds 500.
            // With no prizes it returns 0.
            return (baseTimeForRunTo - baseTime);

        }

        protected override float ActionPayAndLeave(float fTime)
        {
            float baseTime = fTime;

            fTime += base.ActionPayAndLeave(baseTime);

            // Stops the circling particle started in ActionInitial at the end of the pay step.
            _board.TycoonProperties[_guest.DestinationProperty].QueueKillCirclingParticle(fTime);

            return (fTime - baseTime);
        }

        public override void DeInit()
		{
			// Clears _guest first; the pooled guests are then returned and the list is emptied so
			// they are neither drawn nor returned twice.
			base.DeInit();

			for(int i = 0; i < _guests_new.Count; i++)
			{
				_guestPoolManager.StoreGuest(_guests_new[i]);
			}

			_guests_new.Clear();
        }

		public override void Update()
		{
			base.Update();

			for(int i = 0; i < _guests_new.Count; i++)
			{
				_guests_new[i].Update();
			}
        }

		public override void Draw()
		{
			base.Draw();

			for(int i = 0; i < _guests_new.Count; i++)
			{
				_guests_new[i].Draw();
			}
		}

		/// <summary>
		/// Counts 2, 3, 4, 5, 6, 8 and 10 have a sound. Any other count plays nothing, and the
		/// multiplier sound is then queued for the current time. Timing uses the current clock, not
		/// the step's start time.
		/// </summary>
		private void PlayNumGuestsAwardedSound(int iNumGuests, int iGuestType)
		{
            float baseTime = PhantomUtil.PhantomGetTimeMS();
            int iRandomIndex = 0;

			switch(iNumGuests)
			{
				case 2:
					_assetMap_MSGH.sample_TB_RR_2MOREGUESTS.Play();
                    baseTime += _assetMap_MSGH.sample_TB_RR_2MOREGUESTS.GetSampleLength();
					break;

				case 3:
                    iRandomIndex = UnityEngine.Random.Range(0, _assetMap_MSGH.samples_TB_RR_3ADDEDGUESTS.Length);
					_assetMap_MSGH.samples_TB_RR_3ADDEDGUESTS[iRandomIndex].Play();
                    baseTime += _assetMap_MSGH.samples_TB_RR_3ADDEDGUESTS[iRandomIndex].GetSampleLength();
					break;

				case 4:
                    iRandomIndex = UnityEngine.Random.Range(0, _assetMap_MSGH.samples_TB_RR_4ADDEDGUESTS.Length);
					_assetMap_MSGH.samples_TB_RR_4ADDEDGUESTS[iRandomIndex].Play();
                    baseTime += _assetMap_MSGH.samples_TB_RR_4ADDEDGUESTS[iRandomIndex].GetSampleLength();
					break;

				case 5:
                    iRandomIndex = UnityEngine.Random.Range(0, _assetMap_MSGH.samples_TB_RR_5ADDEDGUESTS.Length);
					_assetMap_MSGH.samples_TB_RR_5ADDEDGUESTS[iRandomIndex].Play();
                    baseTime += _assetMap_MSGH.samples_TB_RR_5ADDEDGUESTS[iRandomIndex].GetSampleLength();
					break;

				case 6:
					_assetMap_MSGH.sample_TB_RR_6MOREGUESTS.Play();
                    baseTime += _assetMap_MSGH.sample_TB_RR_6MOREGUESTS.GetSampleLength();
					break;

				case 8:
					_assetMap_MSGH.sample_TB_RR_8MOREGUESTS.Play();
                    baseTime += _assetMap_MSGH.sample_TB_RR_8MOREGUESTS.GetSampleLength();
					break;

				case 10:
					_assetMap_MSGH.sample_TB_RR_10MOREGUESTS.Play();
                    baseTime += _assetMap_MSGH.sample_TB_RR_10MOREGUESTS.GetSampleLength();
					break;
			}

            // The multiplier sound follows the count sound for the Monopoly and Hotwire guest
            // types only.
            if((MonopolySuperGrandHotelGuestTypes)iGuestType == MonopolySuperGrandHotelGuestTypes.Monopoly)
                _sprite_SoundTimer.QueuePlaySound(baseTime, _assetMap_MSGH.sample_TB_ALL_MULTIPLIERS_1);
            else if((MonopolySuperGrandHotelGuestTypes)iGuestType == MonopolySuperGrandHotelGuestTypes.Hotwire)
                _sprite_SoundTimer.QueuePlaySound(baseTime, _assetMap_MSGH.sample_TB_ALL_MULTIPLIERS_2);
        }

		/// <summary>
		/// Properties 23, 3 and 33 map to their own path points; any other property uses the
		/// default one.
		/// </summary>
		private PhantomPoint GetGuestStartPoint(int iTrainProperty)
		{
			int iPathNumber = 0;

			switch(iTrainProperty)
			{
				case 23:
					iPathNumber = 206;
					break;

				case 3:
					iPathNumber = 198;
					break;

				case 33:
					iPathNumber = 210;
					break;

				default:
					iPathNumber = 202;
					break;
			}

			return _assetMap_MSGH.Coords.GetMidPoint(iPathNumber);
		}

		/// <summary>
		/// Guests 0 to 3 get separate centre points; from the fifth guest on they share one.
		/// </summary>
		private PhantomPoint GetBoardCenter(int iGuestNumber)
		{
			int iPathNumber = 0;

			switch(iGuestNumber)
			{
				case 0:
					iPathNumber = 142;
					break;

				case 1:
					iPathNumber = 141;
					break;

				case 2:
					iPathNumber = 140;
					break;

				case 3:
					iPathNumber = 139;
					break;

				default:
					iPathNumber = 138;
					break;
			}

			return _assetMap_MSGH.Coords.GetMidPoint(iPathNumber);
		}
    }
}
