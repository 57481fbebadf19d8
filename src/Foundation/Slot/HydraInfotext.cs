/*
 * Rotates sprites in one spot, advancing either on a timer polled by Update or on slot events that
 * SlotEventDispatcher delivers to HandleUpdateInfoTextCheck. SetToFrame is where every change
 * happens: it wraps the index, starts the outgoing and incoming transitions (or snaps fade
 * levels), and resets the counters both advance styles read. Draw paints the previous text under
 * the current one, so a text still fading out stays visible. A handler registered for the
 * slot-event style stays registered until RemoveSlotEventListeners is called.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Info texts shown one after another in the same place. Type 1 moves to the next text after
    /// the given number of update-check slot events (spin starts unless set otherwise); type 0
    /// after the given number of seconds. Each text has its sprite and the transitions that bring
    /// it in and take it out; a transition is given the sprite, its start time (ms) and the text's
    /// index, and returns how long it plays.
    /// </summary>
    public class HydraInfotext
    {
        /// <summary>
        /// The returned duration is added to the start time in ms, so the next text's transition in
        /// begins when this one ends.
        /// </summary>
        public delegate float TransitionDelegate(PhantomSprite pSprite, float fStartTime, int iInfotextIndex);

        public const int UPDATE_STYLE_TIMED = 0;
        public const int UPDATE_STYLE_SLOT_EVENTS = 1;

        protected class Infotext
        {
            public PhantomSprite pSprite;
            public TransitionDelegate transIn;
            public TransitionDelegate transOut;
        }

        protected readonly List<Infotext> pList_Infotexts = new List<Infotext>();
        protected int iUpdateStyle;
        protected int iUpdatesTilChange;
        protected int iUpdatesSinceChange;
        protected int iCurrentIndex;
        /// <summary>
        /// -1 means no text has been replaced yet, and Draw skips the previous slot.
        /// </summary>
        protected int iPreviousIndex = -1;
        protected float fLastChangeTime;
        protected bool bEnabled = true;
        private SlotEventTypes eUpdateCheckEvent;
        /// <summary>
        /// Lets RemoveSlotEventListeners remove the handler only when one is registered.
        /// </summary>
        private bool bListening;

        public HydraInfotext(int type, int duration)
        {
            iUpdateStyle = type;
            // A count of events for the slot-event style, seconds for the timed style.
            iUpdatesTilChange = duration;
            fLastChangeTime = PhantomUtil.PhantomGetTimeMS();
            if (iUpdateStyle == UPDATE_STYLE_SLOT_EVENTS)
            {
                SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
            }
        }

        public void AddInfotextSpriteAndTransitionDelegates(PhantomSprite pSprite, TransitionDelegate transIn = null, TransitionDelegate transOut = null)
        {
            pList_Infotexts.Add(new Infotext { pSprite = pSprite, transIn = transIn, transOut = transOut });
            // Only the first text transitions in here, because index 0 is current from the start;
            // later texts wait for SetToFrame.
            if (pList_Infotexts.Count == 1 && transIn != null)
            {
                transIn(pSprite, PhantomUtil.PhantomGetTimeMS(), 0);
            }
        }

        /// <summary>
        /// The slot event that counts as one update (replaces the one listened to before).
        /// </summary>
        public void SetUpdateCheckSlotEvent(SlotEventTypes eType)
        {
            // Removing the old handler first keeps at most one registration.
            RemoveSlotEventListeners();
            eUpdateCheckEvent = eType;
            SlotEventDispatcher.AddSlotEventListener(eUpdateCheckEvent, HandleUpdateInfoTextCheck);
            bListening = true;
        }

        public void RemoveSlotEventListeners()
        {
            if (bListening)
            {
                SlotEventDispatcher.RemoveSlotEventListener(eUpdateCheckEvent, HandleUpdateInfoTextCheck);
                bListening = false;
            }
        }

        protected virtual void HandleUpdateInfoTextCheck(SlotEvent e)
        {
            if (!bEnabled)
            {
                return;
            }
            iUpdatesSinceChange++;
            // With a duration of 0 or 1, every event advances the text.
            if (iUpdatesSinceChange >= iUpdatesTilChange)
            {
                SetToFrame(iCurrentIndex + 1, true);
            }
        }

        public void SetEnabled(bool bEnable)
        {
            bEnabled = bEnable;
        }

        public int GetCurrentlyShownInfotextIndex()
        {
            return iCurrentIndex;
        }

        /// <summary>
        /// Shows the text with the given index (wrapping past the last), with its transitions or at once.
        /// </summary>
        public void SetToFrame(int iIndex, bool bTransition)
        {
            if (pList_Infotexts.Count == 0)
            {
                return;
            }
            // Wraps in both directions: with 3 texts, index 3 becomes 0 and index -1 becomes ((-1
            // % 3) + 3) % 3 = 2.
            iIndex = ((iIndex % pList_Infotexts.Count) + pList_Infotexts.Count) % pList_Infotexts.Count;
            float fTime = PhantomUtil.PhantomGetTimeMS();
            Infotext current = pList_Infotexts[iCurrentIndex];
            Infotext next = pList_Infotexts[iIndex];
            if (bTransition)
            {
                // If the out transition at 5000 ms returns 300, the next text's in transition is
                // queued for 5300 ms.
                float fOutDuration = current.transOut != null ? current.transOut(current.pSprite, fTime, iCurrentIndex) : 0f;
                if (next.transIn != null)
                {
                    next.transIn(next.pSprite, fTime + fOutDuration, iIndex);
                }
            }
            else
            {
                // When the same index is chosen again, its sprite is left at full level.
                if (current.pSprite != null && iIndex != iCurrentIndex)
                {
                    current.pSprite.SetFadeLevel(0f);
                }
                if (next.pSprite != null)
                {
                    next.pSprite.SetFadeLevel(1f);
                }
            }
            // Kept so Draw can paint the outgoing sprite while it fades.
            iPreviousIndex = iCurrentIndex;
            iCurrentIndex = iIndex;
            iUpdatesSinceChange = 0;
            fLastChangeTime = fTime;
        }

        public void ResetToFirstFrame()
        {
            SetToFrame(0, false);
        }

        public void Update()
        {
            // Duration is in seconds, so with a duration of 5 the text changes once 5000 ms have
            // passed; a single text never changes.
            if (bEnabled && iUpdateStyle == UPDATE_STYLE_TIMED && pList_Infotexts.Count > 1
                && PhantomUtil.PhantomGetTimeMS() - fLastChangeTime >= iUpdatesTilChange * 1000f)
            {
                SetToFrame(iCurrentIndex + 1, true);
            }
            // Hidden sprites are updated too, so their queued fades keep running.
            foreach (Infotext text in pList_Infotexts)
            {
                if (text.pSprite != null)
                {
                    text.pSprite.Update();
                }
            }
        }

        public void Draw()
        {
            if (!bEnabled)
            {
                return;
            }
            // The previous text is drawn first, beneath the current one.
            if (iPreviousIndex >= 0 && iPreviousIndex != iCurrentIndex && pList_Infotexts[iPreviousIndex].pSprite != null)
            {
                pList_Infotexts[iPreviousIndex].pSprite.Draw();
            }
            // The count check guards an empty list, where iCurrentIndex is still 0.
            if (pList_Infotexts.Count > 0 && pList_Infotexts[iCurrentIndex].pSprite != null)
            {
                pList_Infotexts[iCurrentIndex].pSprite.Draw();
            }
        }
    }
}
