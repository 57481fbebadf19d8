/*
 * Math model for this slot game that registers its reel sets and weight table. At each spin start
 * it draws one two-digit choice that steers the stops of the Main_Michael and Main_Gang reel sets;
 * every other reel set uses the base picker.
 */
using UnityEngine;
using RENNOTIA.KickstartEngine.Math;


namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BeatItMegaMoneyburst
{
    using Unity.IL2CPP.CompilerServices;
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class BeatItMegaMoneyburstMathModel : HydraPhantomMathModel
    {
        private const string WILD_WEIGHTS_CHOICE_WEIGHTS = "BaseWildReelWeightChoice";

        public const string MAIN = "Main";
        public const string FREE = "Free";

        public const string MICHAEL = "Michael";
        public const string GANG = "Gang";
        public const string FS_COUNT = "FS_Count";
        public const string BIG = "Big";

		private int[] iBaseWildReelsWeightChoice;
        /// <summary>
        /// Reel set IDs follow this Add order: 0 Main, 1 Free, 2 Main_Michael, 3 Main_Gang, 4
        /// Free_Michael, 5 Free_Gang, 6 Big_Michael.
        /// </summary>
        public BeatItMegaMoneyburstMathModel()
        {
            ReelProbKeys.Add( MAIN );
            ReelProbKeys.Add( FREE );

            ReelProbKeys.Add( MAIN + "_" + MICHAEL );
            ReelProbKeys.Add( MAIN + "_" + GANG );
            ReelProbKeys.Add( FREE + "_" + MICHAEL );
            ReelProbKeys.Add( FREE + "_" + GANG );
            ReelProbKeys.Add( BIG + "_" + MICHAEL );

            FreeSpinKeys.Add( FS_COUNT );
            FreeSpinKeys.Add( FS_COUNT );
            
            WeightKeys.Add( WILD_WEIGHTS_CHOICE_WEIGHTS );
        }

        public override void HandleSpinStarted(SlotEvent e)
        {
            base.HandleSpinStarted(e);

            int iTotalIDs =  GetWeightTable(WILD_WEIGHTS_CHOICE_WEIGHTS).GetWeightedRandomID();
			// Splits the ID into its tens and ones digits, so 37 gives {3, 7}; the tens digit
			// serves reel set 2 and the ones digit reel set 3.
			iBaseWildReelsWeightChoice = new int[]{iTotalIDs / 10, iTotalIDs % 10};
        }

        protected override int GetRandomStopForReel( int iReelSetId, int iReel )
        {
            string probKey = ReelProbKeys[iReelSetId];

            if ( probKey == MAIN+"_" + MICHAEL || probKey == MAIN+"_" + GANG )
            {
                WeightedReelInfo wri = ReelWeights[ probKey ];
                int cnt = ReelProbs[ iReelSetId ][ iReel ].Length;
                int rowOffset = wri.RowOffset;
				// Adding cnt keeps the sum non-negative for offsets down to -cnt; for example cnt
				// 30, offset -2 and ID 1 give 29. HandleSpinStarted must run first so that the
				// choice array exists.
				return ( (wri.Weights[ iBaseWildReelsWeightChoice[ iReelSetId - 2 ] ].GetWeightedRandomID() + rowOffset) + cnt) % (cnt);
            }
            else
            {
                return base.GetRandomStopForReel(iReelSetId, iReel);
            }
        }
    }
}
