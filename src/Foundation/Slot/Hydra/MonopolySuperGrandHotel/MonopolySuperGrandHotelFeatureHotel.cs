/*
 * Runs the hotel elevator bonus, climbing one floor per prize. After a lights-on transition and
 * lighting up to the starting floor, the evaluate, init and wait steps loop. Each wait takes the
 * next prize, switches off that floor's other room lights in random order on a 500 ms timer, and
 * sends the machine back to evaluate. When the prizes run out, evaluate jumps to complete, which
 * blinks the last winning room. The pay step uses only the last prize's multiplier times the bet
 * per line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	public class MonopolySuperGrandHotelFeatureHotel : MonopolySuperGrandHotelFeature
	{
		private MonopolySuperGrandHotelBuildingLights _MSGH_Building;

		private PhantomPickemPrizeList _pickemPrizeList_Rooms;

		private int _iWinningRoom;
		private int _iWinningFloor;
	    private int _iStartingFloor;
		private int _iSoundRoomLightIndex;
	    private int _iTimerID_FloorLightsOff = -1;

	    private long _lWinningMultiplier;
        private List<int> _iFloorLightsOut;

		private MonopolySuperGrandHotelAssetMap _assetMap_MSGH;

		public MonopolySuperGrandHotelFeatureHotel(int iFeatureID, MonopolySuperGrandHotelBuildingLights buildingLights, MonopolySuperGrandHotelAssetMap assetMap, MonopolySuperGrandHotelCreditCardTally creditcardTally = null, PhantomTexture texture_Black = null) : base(iFeatureID, creditcardTally, texture_Black)
		{
			_MSGH_Building = buildingLights;

			_iFloorLightsOut = new List<int>();

			_assetMap_MSGH = assetMap;
		}

		public void SetupMath(long betPerLine, PhantomPickemPrizeList hotelPrizeList)
		{
			_lBetPerLine = betPerLine;
			_pickemPrizeList_Rooms = hotelPrizeList;

			// The starting floor is the first prize's type divided by 7 with integer division,
			// e.g. type 23 gives floor 3; CheckNext leaves the prize for ActionFeatureWait to
			// take.
			_iStartingFloor = _pickemPrizeList_Rooms.CheckNext().iPrizeType / 7;
			_iWinningFloor = _iStartingFloor;
		}

		protected override float ActionInitial(float fTime)
        {
            _MSGH_Building.SetFadeLevel(_FLOAT1);
			float baseTime = _MSGH_Building.QueueTransition(fTime, true, 6);
			return baseTime;
		}

		protected override float ActionPlayIntro(float fTime)
		{
			float baseTime = _MSGH_Building.LightUpToStartingFloor(_iStartingFloor);
			return baseTime;
		}

		protected override float ActionFeatureEvaluate(float fTime)
		{
			float baseTime = 0.0f;

			if(_pickemPrizeList_Rooms.CheckNext() != null)
			{
				// Set explicitly even though UpdateBonus already chose this state; the else branch
				// skips init and wait altogether.
				SetState(STATE_FEATURE_INIT);

				// Only floors above the starting one get the up-arrow sound, whose length is added
				// to this step's duration.
				if(_iWinningFloor > _iStartingFloor)
				{
					int iRandomIndex = UnityEngine.Random.Range(0, _assetMap_MSGH.samples_EB_UPARROW.Length);
					_assetMap_MSGH.samples_EB_UPARROW[iRandomIndex].Play();
					baseTime += _assetMap_MSGH.samples_EB_UPARROW[iRandomIndex].GetSampleLength();
                }
			}
			else
			{
				SetState(STATE_FEATURE_COMPLETE);
			}

			return baseTime;
		}

		protected override float ActionFeatureInit(float fTime)
		{
			if(_iWinningFloor > _iStartingFloor)
			{
				_MSGH_Building.LightUpFloor(_iWinningFloor, true, true);
			}

			return 1250.0f;
		}

		protected override float ActionFeatureWait(float fTime)
		{
			// Takes the prize; each floor overwrites the room and the multiplier, so the last
			// floor's values are the ones paid.
			PhantomPickemPrize currentPrize = _pickemPrizeList_Rooms.GetNext();
			_iWinningRoom = currentPrize.iPrizeType;
			_lWinningMultiplier = currentPrize.iPrizeValue;

			int[] arrayOfFloors = _MSGH_Building.GetFloorLights(_iWinningFloor);
			int winningRoomLayerNumber = _MSGH_Building.GetRoomLayerFromID(_iWinningRoom);

			// Every light on the floor except the winning room is queued to go out.
			for(int i = 0; i < arrayOfFloors.Length; i++)
			{
				if(winningRoomLayerNumber != arrayOfFloors[i])
					_iFloorLightsOut.Add(arrayOfFloors[i]);
			}

			ShuffleList();

			_iSoundRoomLightIndex = 0;

		    // Repeating 500 ms timer; the 4000 ms step leaves room for about 8 ticks before the
		    // next floor.
		    if(!bInstaSpinsEnabled)
			    _iTimerID_FloorLightsOff = HydraTime.StartTimer(500, true, -1, TurnOffRoomLights);

			// Overrides the STATE_FEATURE_COMPLETE set by UpdateBonus, which closes the evaluate,
			// init and wait loop.
			SetState(STATE_FEATURE_EVALUATE);

			_iWinningFloor++;

            return 4000.0f;
		}

	    private void ShuffleList()
	    {
	        // Fisher–Yates style shuffle that swaps each slot from the end with one picked by
	        // IntRange(0, i + 1).
	        for(int i = _iFloorLightsOut.Count - 1; i > 0; i--)
	        {
                int j = SDRandomSingleton.Instance.IntRange(0, i + 1);
	            int temp = _iFloorLightsOut[i];
	            _iFloorLightsOut[i] = _iFloorLightsOut[j];
	            _iFloorLightsOut[j] = temp;
	        }
	    }

		protected override float ActionFeatureComplete(float fTime)
		{
		    _MSGH_Building.BlinkWinningRoom(_iWinningRoom, !(_creditCardTally == null));

            return 3000.0f;
		}

		protected override float ActionPayAndLeave(float fTime)
		{
			_lWinAmount = _lBetPerLine * _lWinningMultiplier;

			float baseTime = _MSGH_Building.QueueTransition(fTime, false);

			// The base pay step starts after the transition; it queues nothing and returns 0 when
			// no tally was given.
			baseTime += base.ActionPayAndLeave(fTime + baseTime);

			if(_creditCardTally != null)
			{
				_assetMap_MSGH.sample_TYCOON_BONUSLOOP.Loop();
				_assetMap_MSGH.samples_TB_CC_CHANCE_LOOP[1].Stop();
			}

			return baseTime;
		}

		private void TurnOffRoomLights()
		{
		    if(_iFloorLightsOut.Count > 0)
		    {
		        if(_creditCardTally != null)
                    _assetMap_MSGH.samples_TYC_ELEV_REVEAL[_iSoundRoomLightIndex++].Play();
		        else
                    _assetMap_MSGH.samples_FREESP_ELEV_REVEAL[_iSoundRoomLightIndex++].Play();

				// Always takes the front of the shuffled list.
				_MSGH_Building.ToggleRoomLight(_iFloorLightsOut[0], false);
				_iFloorLightsOut.RemoveAt(0);
			}
		    else
		    {
                HydraTime.StopTimer(_iTimerID_FloorLightsOff);
		    }
		}

	    public override void DeInit()
		{
			_iFloorLightsOut.Clear();
			_MSGH_Building.DeInit();
        }

		public override void Update()
		{
			base.Update();
			_MSGH_Building.Update();
        }

		public override void Draw()
		{
			// The building is drawn first so the shadow covers it.
			_MSGH_Building.Draw();
			base.Draw();
        }
	}
}
