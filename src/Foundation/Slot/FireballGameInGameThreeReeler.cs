/*
 * Fixes the reel shape shared by the three-reel mini games: 3 reels, 5 visible rows and an
 * anticipation threshold of 2 symbols. Art, coordinates and sounds are left to each subclass.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    namespace Hydra.Fireball
    {
        public abstract class FireballGameInGameThreeReeler : FireballGameInGame
        {
            public FireballGameInGameThreeReeler(FireballAssetMap assetMap, PaylineConfigData paylineConfigData, bool bShowAsCash = true)
                : base(assetMap, paylineConfigData, bShowAsCash)
            {

            }

            public override int GetReelCount()
            {
                return 3;
            }

            protected override int GetVisibleRowCount()
            {
                return 5;
            }

            protected override int GetNumberOfSymbolsNeededToAnticipate()
            {
                // One less than GetReelCount, matching the four-reel base's 3 for 4 reels.
                return 2;
            }
        }
    }
}
