/*
 * Paychart that shows its pages as sprites and ignores the return-to-game button while its buttons
 * are fading out.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LuckyTreeHD {

    public class LuckyTreeHDHydraPaychart : HydraPaychart {

        public LuckyTreeHDHydraPaychart() {

        }

        /// <summary>
        /// Each page is appended, but pSprite_Payglass stays on the first page added.
        /// </summary>
        public override void AddPaychartPageSprite(PhantomSprite sprite) {
            pList_PayglassPageSprites.Add(sprite);
            pSprite_Payglass = pList_PayglassPageSprites[0];
            bUsingSpritesAsPages = true;
        }

        protected override void HandleReturnToGameButton(ButtonEvent e) {
            if (ePaychartState == _PayChartStates.BUTTONS_FADING_OUT) {
                return;
            }
            base.HandleReturnToGameButton(e);
        }

    }
}
