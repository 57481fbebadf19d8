/*
 * Runs the Go bonus: the guest runs one lap of the board in four one-second legs while every
 * property with a hotel plays its selection animation in turn, and the win is the sum of those
 * properties' current credits. Only the init step is overridden, so all other steps, including the
 * credit card pay step, use the base class defaults.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
    public class MonopolySuperGrandHotelFeatureGo : MonopolySuperGrandHotelFeature
    {
		private MonopolySuperGrandHotelTycoonBoard _MSGH_Board;

		private MonopolySuperGrandHotelAssetMap _assetMap_MSGH;

        private PhantomSprite _sprite_SoundTimer;

        private const float _RUNTIME_ONESIDE = 1000.0f;
	    private const float _RUNTIME_PROPERTY = 100.0f;

        public MonopolySuperGrandHotelFeatureGo(int iFeatureID, MonopolySuperGrandHotelAssetMap assetMap, MonopolySuperGrandHotelCreditCardTally creditcardTally, PhantomTexture texture_Black, MonopolySuperGrandHotelTycoonBoard board): base(iFeatureID, creditcardTally, texture_Black)
        {
			_MSGH_Board = board;

			_assetMap_MSGH = assetMap;

            _sprite_SoundTimer = new PhantomSprite();
        }

		protected override float ActionFeatureInit(float fTime)
		{
            _sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.sample_TB_GO_GO_GO);

			float baseTime = fTime;
			_lWinAmount = 0;

			MonopolySuperGrandHotelTycoonProperty[] allProperties = _MSGH_Board.TycoonProperties;

            for(int i = 0; i < allProperties.Length; i++)
            {
                if(allProperties[i].HasHotel)
                {
                    // Animations are staggered by property ID rather than by the guest's position,
                    // e.g. ID 4 starts 500 ms after the step begins.
                    allProperties[i].QueuePlaySelectionAnimation(baseTime + ((allProperties[i].PropertyID + 1) * _RUNTIME_PROPERTY), _guest.GuestMultiplier);
                    _lWinAmount += allProperties[i].CurrentCredit;
                }
            }

			// Corner-to-corner legs run through properties 37, 8, 18 and 28 and back to 37, so the
			// board needs at least 38 properties.
			_guest.QueueRunTo(fTime, _RUNTIME_ONESIDE, allProperties[37].Point_Centre, allProperties[8].Point_Centre);
			fTime += _RUNTIME_ONESIDE;

			_guest.QueueRunTo(fTime, _RUNTIME_ONESIDE, allProperties[8].Point_Centre, allProperties[18].Point_Centre);
			fTime += _RUNTIME_ONESIDE;

			_guest.QueueRunTo(fTime, _RUNTIME_ONESIDE, allProperties[18].Point_Centre, allProperties[28].Point_Centre);
			fTime += _RUNTIME_ONESIDE;

			_guest.QueueRunTo(fTime, _RUNTIME_ONESIDE, allProperties[28].Point_Centre, allProperties[37].Point_Centre);
            fTime += _RUNTIME_ONESIDE;

			fTime += 500.0f;

			_guest.QueueFade(fTime, 1.0f, 0.0f, 0.0f);

			// The step always lasts 4 × 1000 + 500 = 4500 ms, and the guest fades out instantly at
			// its end.
			return (fTime - baseTime);
        }

        public override void Update()
        {
            base.Update();
            // Ticks the sound timer that plays the start sound queued in the init step.
            _sprite_SoundTimer.Update();
        }
    }
}
