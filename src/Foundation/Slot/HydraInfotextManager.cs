/*
 * Runs infotext rotation driven by slot events. HydraInfotextManager registers its handlers with
 * SlotEventDispatcher and remembers each event type it registered, so RemoveSlotEventHandlers can
 * detach them all later. On each update-check event it runs the prep-work hook and then asks
 * whether the infotext may change. Every hook is empty here and IsReadyToChangeInfotext returns
 * false, so only subclasses produce actual changes. SpecialEventInfotext reacts only to special
 * events carrying its own id.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class HydraInfotextManager
    {
        protected PhantomSprite pSprite_Timer;

        /// <summary>
        /// Starts at 0 and is changed only by subclass overrides such as UpdateInfotextTracker.
        /// </summary>
        protected int iInfotextTracker;
        protected int iInfotextCount;

        /// <summary>
        /// Each type passed to SetSwitchInfotextSetEvent is kept, so every such listener can be
        /// removed later.
        /// </summary>
        private PhantomArrayList<SlotEventTypes> pEventTypes_SwitchInfotext;
        /// <summary>
        /// NONE means no update-check listener is registered. A second SetUpdateCheckSlotEvent call
        /// overwrites the stored type.
        /// </summary>
        private SlotEventTypes pEventType_UpdateCheck;

        public HydraInfotextManager(int iNumInfotexts)
        {
            pSprite_Timer = new PhantomSprite();
            pEventTypes_SwitchInfotext = new PhantomArrayList<SlotEventTypes>();
            pEventType_UpdateCheck = SlotEventTypes.NONE;

            iInfotextTracker = 0;
            iInfotextCount = iNumInfotexts;
        }

        public void SetUpdateCheckSlotEvent(SlotEventTypes eventType)
        {
            pEventType_UpdateCheck = eventType;
            SlotEventDispatcher.AddSlotEventListener(eventType, HandleUpdateCheckSlotEvent);
        }

        public void SetSwitchInfotextSetEvent(SlotEventTypes eventType)
        {
            pEventTypes_SwitchInfotext.Add(eventType);
            SlotEventDispatcher.AddSlotEventListener(eventType, HandleSwitchInfotextSet);
        }

        public void RemoveSlotEventHandlers()
        {
            // Skipped when SetUpdateCheckSlotEvent was never called.
            if (pEventType_UpdateCheck != SlotEventTypes.NONE)
            {
                SlotEventDispatcher.RemoveSlotEventListener(pEventType_UpdateCheck, HandleUpdateCheckSlotEvent);
            }

            for (int a = 0; a < pEventTypes_SwitchInfotext.Size(); a++)
            {
                SlotEventDispatcher.RemoveSlotEventListener(pEventTypes_SwitchInfotext[a], HandleSwitchInfotextSet);
            }
            // Clearing after removal means a second call removes nothing again.
            pEventTypes_SwitchInfotext.Clear();
        }

        public virtual void InitAssets(AssetMap assetMap) { }
        public virtual void Update() { pSprite_Timer.Update(); }
        public virtual void Draw() { }
        protected virtual void UpdateInfotextTracker() { }
        protected virtual void DoUpdatePrepWork() { }
        /// <summary>
        /// Because the default answer is false, a manager without overrides runs prep work but
        /// never changes its infotext.
        /// </summary>
        protected virtual bool IsReadyToChangeInfotext() { return false; }
        protected virtual void ChangeInfotextAndResetPrepWork() { }
        protected virtual void HandleSwitchInfotextSet(SlotEvent pEvent) { }


        /// <summary>
        /// Prep work runs on every event. The change-and-reset step runs only when the readiness
        /// check passes.
        /// </summary>
        private void HandleUpdateCheckSlotEvent(SlotEvent pEvent)
        {
            DoUpdatePrepWork();

            if (IsReadyToChangeInfotext())
            {
                ChangeInfotextAndResetPrepWork();
            }
        }

    }


    public class SpecialEventInfotext : HydraInfotext
    {
        private int iSpecialEventId;

        public SpecialEventInfotext(int _iUpdateStyle, int _iUpdatesTilChange, int _iSpecialEventId)
            : base(_iUpdateStyle, _iUpdatesTilChange)
        {
            iSpecialEventId = _iSpecialEventId;
            // Subscribes to every special event, whatever its id. The id filter is applied in the
            // override below.
            SetUpdateCheckSlotEvent(SlotEventTypes.SLOT_SPECIAL_EVENT);
        }

        protected override void HandleUpdateInfoTextCheck(SlotEvent e)
        {
            SlotEventSlotSpecialEvent eSlotEvent = e as SlotEventSlotSpecialEvent;

            // Events whose specialEventID differs from this instance's id are ignored and never
            // reach the base check.
            if (eSlotEvent.specialEventID == iSpecialEventId)
            {
                base.HandleUpdateInfoTextCheck(e);
            }
        }


    }

}
