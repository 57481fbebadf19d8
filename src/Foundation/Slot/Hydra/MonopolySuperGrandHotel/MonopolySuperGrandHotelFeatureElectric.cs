/*
 * Runs the electric-company bonus. After a lights-on transition, every room light is switched on,
 * then rooms returned by GetElectricRooms for the winning room are switched off one at a time on a
 * chained timer, and finally the winning room blinks. SetupMath must be called first to pick the
 * winning room and the multiplier from the last prize. The pay step multiplies that multiplier by
 * the bet per line and shows the result on the credit card tally. The intro and pay steps also
 * swap the looping background sounds.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
    public class MonopolySuperGrandHotelFeatureElectric : MonopolySuperGrandHotelFeature
    {
        private MonopolySuperGrandHotelBuildingLights _MSGH_Building;

        private MonopolySuperGrandHotelAssetMap _assetMap_MSGH;

        private bool _bIsComingFromChest;
        private int _iWinningRoom;
        private int _iDurationCounter;
        private int _iTimerID_LightsOut = -1;
        /// <summary>
        /// Per-step delays in ms between room switch-offs, one entry per room index.
        /// </summary>
        private float[] _fTimerDurations;
        private long _lWinningMultiplier;
        private float _fTotalTimeForLightsOut;
        private PhantomArrayList<int> _iRooms;
        private PhantomSprite _sprite_SoundTimer;

        public MonopolySuperGrandHotelFeatureElectric(int iFeatureID, MonopolySuperGrandHotelBuildingLights buildingLights, MonopolySuperGrandHotelAssetMap assetMap, MonopolySuperGrandHotelCreditCardTally creditcardTally, PhantomTexture texture_Black): base(iFeatureID, creditcardTally, texture_Black)
        {
            _MSGH_Building = buildingLights;
            _fTimerDurations = new float[_MSGH_Building.NUM_ROOMS];
            _fTotalTimeForLightsOut = 0.0f;

            for(int i = 0; i < _fTimerDurations.Length; i++)
            {
                // Delay grows with index as i^1.8 + 150, e.g. 150 for i = 0, 151 for i = 1 and
                // about 213 for i = 10; the sum becomes the duration reported for the whole
                // lights-out step.
                _fTimerDurations[i] = Mathf.Pow((float)i, 1.8f) + 150.0f;
                _fTotalTimeForLightsOut += _fTimerDurations[i];
            }

            _assetMap_MSGH = assetMap;

            _sprite_SoundTimer = new PhantomSprite();
        }

        public void SetupMath(long betPerLine, PhantomPickemPrizeList hotelPrizeList, bool bIsComingFromChest = false)
        {
            _lBetPerLine = betPerLine;
            _bIsComingFromChest = bIsComingFromChest;

            // Only the last prize in the list is used: its type is mapped to a room layer and its
            // value becomes the multiplier.
            PhantomPickemPrize currentPrize = hotelPrizeList.prizes[hotelPrizeList.prizes.Count-1];

            _iWinningRoom = _MSGH_Building.GetRoomLayerFromID((int)currentPrize.iPrizeType);
            _lWinningMultiplier = currentPrize.iPrizeValue;
        }

        public override void InitBonus()
        {
            base.InitBonus();
            // Restarts the delay index, so a replayed feature begins again with the shortest
            // delay.
            _iDurationCounter = 0;
        }

        protected override float ActionPlayIntro(float fTime)
        {
            _assetMap_MSGH.sample_TYCOON_BONUSLOOP.Stop();
            _assetMap_MSGH.samples_TB_CC_CHANCE_LOOP[1].Stop();
            _assetMap_MSGH.sample_TYC_ELEC_COMP.Loop();

            _MSGH_Building.SetFadeLevel(_FLOAT1);

            return _MSGH_Building.QueueTransition(fTime, true, 6);
        }

        protected override float ActionFeatureInit(float fTime)
        {
            _assetMap_MSGH.sample_TB_ELECTRIC_COMPANY_1.Play();
            _MSGH_Building.ToggleAllLightsWithoutArrows(true);
            _iRooms = _MSGH_Building.GetElectricRooms(_iWinningRoom);

            // The first switch-off fires after _fTimerDurations[0], and LightsOut then re-arms the
            // same timer ID with the next delay. With insta-spins no timer starts, so the rooms
            // stay lit.
            if(!bInstaSpinsEnabled)
                _iTimerID_LightsOut = HydraTime.StartTimer(_fTimerDurations[_iDurationCounter++], false, _iTimerID_LightsOut, LightsOut);

            // Returns the full sum of delays rather than the time of the last switch-off, so the
            // wait covers the whole sequence.
            return _fTotalTimeForLightsOut;
        }

        /// <summary>
        /// Timer callback: plays a zap, re-arms the timer for the next delay and turns off the
        /// front room; once the list is empty it stops the timer.
        /// </summary>
        private void LightsOut()
        {
            if(_iRooms.Count > 0)
            {
                _assetMap_MSGH.sample_TB_ELECTRIC_WINDOW_ZAP.Play();
                _iTimerID_LightsOut = HydraTime.StartTimer(_fTimerDurations[_iDurationCounter++], false, _iTimerID_LightsOut, LightsOut);
                _MSGH_Building.ToggleRoomLight(_iRooms.PopFront(), false);
            }
            else
            {
                HydraTime.StopTimer(_iTimerID_LightsOut);
            }            
        }

        protected override float ActionFeatureComplete(float fTime)
        {
            // The second argument is whether a credit card tally exists.
            _MSGH_Building.BlinkWinningRoom(_iWinningRoom, !(_creditCardTally == null));

            return 3000.0f;
        }

        protected override float ActionPayAndLeave(float fTime)
        {
            float baseTime = fTime;

            // E.g. a bet per line of 5 with a multiplier of 40 pays 200.
            _lWinAmount = _lBetPerLine * _lWinningMultiplier;

            fTime += _MSGH_Building.QueueTransition(fTime, false);

            // Unlike the base version, this step assumes both the shadow texture and the tally
            // were supplied.
            sprite_BlackShadow.QueueFade(fTime, _FLOAT0, 0.5f, 200.0f);
            fTime += 200.0f;

            // Reports feature ID 7 instead of this feature's own ID when the bonus was entered
            // from the chest.
            _creditCardTally.SetGuestTypeAndCredit(_bIsComingFromChest ? 7 : _iFeatureID, _lWinAmount, _guest.GuestType, _lBetPerLine);

            // The background sound swaps when the card appears, after the transition and the fade.
            _sprite_SoundTimer.QueueStopSound(fTime, _assetMap_MSGH.sample_TYC_ELEC_COMP);
            _sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.sample_TYCOON_BONUSLOOP, true);

            fTime += _creditCardTally.ShowCreditCard(fTime);

            sprite_BlackShadow.QueueFade(fTime, 0.5f, _FLOAT0, 200.0f);
            fTime += 200.0f;

            return (fTime - baseTime);
        }

        public override void DeInit()
        {
            _MSGH_Building.ToggleRoomLight(_iWinningRoom, false);
            _MSGH_Building.DeInit();
        }

        public override void Update()
        {
            base.Update();
            _MSGH_Building.Update();
            _sprite_SoundTimer.Update();
        }

        public override void Draw()
        {
            // The building is drawn first so the shadow covers it.
            _MSGH_Building.Draw();
            base.Draw();
        }
    }
}
