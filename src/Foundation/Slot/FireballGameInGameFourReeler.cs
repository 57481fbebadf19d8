/*
 * Adds the four-reel shape to the shared in-game base: 4 reels, 5 visible rows and an anticipation
 * threshold of 3 symbols. It also adds one extra under sprite, which each subclass supplies. Every
 * lifecycle override runs the base step first and then applies the same step to the under sprite.
 * InitPhantomSprites must therefore run before update, fade, reset or draw, or the field is still
 * null.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    namespace Hydra.Fireball
    {
        public abstract class FireballGameInGameFourReeler : FireballGameInGame
        {
            private PhantomSprite _sprite_FourWheelUnder;

            public FireballGameInGameFourReeler(FireballAssetMap assetMap, PaylineConfigData paylineConfigData, bool bShowAsCash = true)
                : base(assetMap, paylineConfigData, bShowAsCash)
            {

            }

            public override void InitPhantomSprites()
            {
                base.InitPhantomSprites();
                _sprite_FourWheelUnder = GetFourWheelUnderSprite();
            }

            public override void UpdateGameObjects(SlotMachineDenominations slotMachineDenominations, bool bShouldShowCash, long lBetPerLine)
            {
                base.UpdateGameObjects(slotMachineDenominations, bShouldShowCash, lBetPerLine);

                _sprite_FourWheelUnder.Update();
            }

            public override void FadeInForBonus(float fTime)
            {
                base.FadeInForBonus(fTime);

                // The first argument is offset 1050 past the bonus fade time the base receives, so
                // an fTime of 500 passes 1550.
                _sprite_FourWheelUnder.QueueFade(fTime + 1050, 0, 1, 150.0f);
            }

            public override void ResetDefaultValues()
            {
                base.ResetDefaultValues();

                // Clearing the queue first drops any fade still pending from FadeInForBonus, so
                // that fade cannot later override the level set next.
                _sprite_FourWheelUnder.ClearActionsQueue();
                _sprite_FourWheelUnder.SetFadeLevel(0);
            }

            public override void DrawReelBackground()
            {
                base.DrawReelBackground();

                // The under sprite is drawn after the base reel background within the same call.
                _sprite_FourWheelUnder.Draw();
            }

            protected abstract PhantomSprite GetFourWheelUnderSprite();

            public override int GetReelCount()
            {
                return 4;
            }

            protected override int GetVisibleRowCount()
            {
                return 5;
            }

            protected override int GetNumberOfSymbolsNeededToAnticipate()
            {
                // One less than the reel count, as in the three-reel base.
                return 3;
            }
        }
    }
}
