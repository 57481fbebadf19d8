/*
 * Tracks one pick'em tally box: a free-spins count and a multiplier shown as text sprites, plus
 * gem slot rectangles with a flag per slot saying whether it is still free. Slots are filled by
 * asking for the first free one and then marking it occupied. Reset reopens every slot, and the
 * constructor calls it so a new box starts empty. The Update*Text methods change the stored count
 * at once but queue the visible change for halfway through a short scale-and-move animation.
 * Update and Draw advance and render both text sprites.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge {
    [Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class ReelRichesFortuneAgePickemTallyBox {

        public PhantomSprite pSprite_FreeSpinsText;
        public PhantomSprite pSprite_MultiplierText;
        public PhantomRect [] pGemSlotRects;

        /// <summary>
        /// True means the slot at that index is still free; sized to match pGemSlotRects.
        /// </summary>
        private bool [] bSlotsAvailable;

        public int iFreeSpins;
        public int iMultiplier;

        public ReelRichesFortuneAgePickemTallyBox(PhantomSprite freeSpinsText, PhantomSprite multiplierText, PhantomRect [] gemSlotRects) {
            pSprite_FreeSpinsText = freeSpinsText;
            pSprite_MultiplierText = multiplierText;
            pGemSlotRects = gemSlotRects;
            bSlotsAvailable = new bool [pGemSlotRects.Length];
            Reset();
        }

        /// <summary>
        /// Scans from index 0 and returns the first free slot, or -1 when none is free; e.g. with
        /// slots 0 and 1 taken it returns 2.
        /// </summary>
        public int GetNextAvailableGemSlot() {
            int i;
            int availableGemSlot = -1;
            for (i = 0; i < bSlotsAvailable.Length; i++) {
                if (bSlotsAvailable[i]) {
                    availableGemSlot = i;
                    break;
                }
            }

            return availableGemSlot;
        }

        /// <summary>
        /// The index is not checked and must lie between 0 and the slot count minus one.
        /// </summary>
        public void SetGemSlotOccupied(int slot) {
            bSlotsAvailable[slot] = false;
        }

        public void SetFreeSpinsText(int numFreeSpins) {
            iFreeSpins = numFreeSpins;
            pSprite_FreeSpinsText.SetText(iFreeSpins.ToString());
        }

        public void SetMultiplierText(int multiplier) {
            iMultiplier = multiplier;
            // The multiplier is shown with an x suffix, so 2 displays as "2x".
            pSprite_MultiplierText.SetText(iMultiplier.ToString() + "x");
        }

        public void Reset() {
            for (int i = 0; i < bSlotsAvailable.Length; i++) {
                bSlotsAvailable[i] = true;
            }
        }

        public void Fade(float time, float fadeIn, float fadeOut, float duration) {
            pSprite_FreeSpinsText.QueueFade(time, fadeIn, fadeOut, duration);
            pSprite_MultiplierText.QueueFade(time, fadeIn, fadeOut, duration);
        }

        /// <summary>
        /// Adds to iMultiplier immediately, so reads already see the new total. With duration 300,
        /// the text grows to 1.1 and rises by 0.0146484375 over 150 ms, switches text at time+150,
        /// then scales from 1.3 to 1 while moving back over the next 150 ms.
        /// </summary>
        public void UpdateMultiplierText(float time, int addMultiplierValue, float duration) {
            float halfTiming = duration / 2f;
            PhantomPoint oriPos = pSprite_MultiplierText.GetMidPosition();
            PhantomPoint pos = oriPos;
            pos.y += 0.0146484375f;
            pSprite_MultiplierText.QueueScale(time, 1f, 1.1f, halfTiming);
            pSprite_MultiplierText.QueueMove(time, pos, halfTiming);
            iMultiplier += addMultiplierValue;
            pSprite_MultiplierText.QueueChangeText(time + halfTiming, iMultiplier.ToString() + "x");
            pSprite_MultiplierText.SetMidPosition(pos);
            pSprite_MultiplierText.QueueScale(time + halfTiming, 1.3f, 1f, halfTiming);
            pSprite_MultiplierText.QueueMove(time + halfTiming, oriPos, halfTiming);
            pSprite_MultiplierText.SetMidPosition(oriPos);
        }

        /// <summary>
        /// Same timing as UpdateMultiplierText, applied to iFreeSpins with no suffix.
        /// </summary>
        public void UpdateFreeSpinsText(float time, int addFreeSpinsValue, float duration) {
            float halfTiming = duration / 2f;
            PhantomPoint oriPos = pSprite_FreeSpinsText.GetMidPosition();
            PhantomPoint pos = oriPos;
            pos.y += 0.0146484375f;
            pSprite_FreeSpinsText.QueueScale(time, 1f, 1.1f, halfTiming);
            pSprite_FreeSpinsText.QueueMove(time, pos, halfTiming);
            iFreeSpins += addFreeSpinsValue;
            pSprite_FreeSpinsText.QueueChangeText(time + halfTiming, iFreeSpins.ToString());
            pSprite_FreeSpinsText.SetMidPosition(pos);
            pSprite_FreeSpinsText.QueueScale(time + halfTiming, 1.3f, 1f, halfTiming);
            pSprite_FreeSpinsText.QueueMove(time + halfTiming, oriPos, halfTiming);
            pSprite_FreeSpinsText.SetMidPosition(oriPos);
        }

        public void Update() {
            pSprite_FreeSpinsText.Update();
            pSprite_MultiplierText.Update();
        }
        public void Draw() {
            pSprite_FreeSpinsText.Draw();
            pSprite_MultiplierText.Draw();
        }
    }
}
