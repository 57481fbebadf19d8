using System;
using RENNOTIA.Foundation.Slot.Interpreter;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// One sub-region rectangle for each screen aspect the slot supports. Each rectangle is in
    /// fractions of the screen (x, y, width, height).
    /// </summary>
    public class AspectSubregionRects
    {
        public Rect Aspect16by9 = new Rect(0f, 0f, 1f, 1f);
        public Rect Aspect16by10 = new Rect(0f, 0f, 1f, 1f);
        public Rect Aspect3by2 = new Rect(0f, 0f, 1f, 1f);
        public Rect Aspect4by3 = new Rect(0f, 0f, 1f, 1f);
        public Rect Aspect5by4 = new Rect(0f, 0f, 1f, 1f);

        /// <summary>
        /// The rectangle of the listed aspect nearest to the given width / height ratio.
        /// </summary>
        public Rect ForAspect(float fAspect)
        {
            float[] ratios = { 16f / 9f, 16f / 10f, 3f / 2f, 4f / 3f, 5f / 4f };
            Rect[] rects = { Aspect16by9, Aspect16by10, Aspect3by2, Aspect4by3, Aspect5by4 };
            int best = 0;
            for (int i = 1; i < ratios.Length; i++)
            {
                if (Math.Abs(ratios[i] - fAspect) < Math.Abs(ratios[best] - fAspect))
                {
                    best = i;
                }
            }
            return rects[best];
        }
    }

    /// <summary>
    /// The component that runs one slot game: it sits beside the game's <see cref="SlotGame"/>
    /// component and, once the interface has loaded the game, drives its UpdateGame, HandleInput
    /// and Draw each frame (the game has no Unity Update of its own).
    /// </summary>
    [RequireComponent(typeof(SlotGame))]
    public abstract class SGSlotGameController<T> : MonoBehaviour, ISGSlotGameController where T : SlotGame
    {
        /// <summary>
        /// Sub-region of the screen the game is drawn in, per aspect. Games set these in Awake.
        /// </summary>
        protected static AspectSubregionRects AspectSubregionRect = new AspectSubregionRects();

        /// <summary>
        /// Sub-region used while the help pages (paycharts) are shown, when UseHelpSubregionRect is set.
        /// </summary>
        protected static AspectSubregionRects AspectHelpSubregionRect = new AspectSubregionRects();

        protected SGSlotGameController()
        {
        }

        /// <summary>
        /// The slot game component on the same object.
        /// </summary>
        public T Slot { get; protected set; }

        public SGSlotGameInterface SlotInterface { get; set; }

        /// <summary>
        /// The last exception thrown while the game played; null while it plays without failure.
        /// </summary>
        public Exception PlayingException { get; protected set; }

        /// <summary>
        /// The game's interpreter, taken from the slot once loading completes.
        /// </summary>
        protected SlotGameInterpreter Interpreter { get; set; }

        /// <summary>
        /// Whether the help sub-region replaces the game's sub-region while paycharts are shown.
        /// </summary>
        protected bool UseHelpSubregionRect { get; set; }

        /// <summary>
        /// The sub-region (screen fractions) for the current screen aspect and paychart state.
        /// </summary>
        protected PhantomRect SubregionRect
        {
            get
            {
                float fAspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 16f / 9f;
                bool bHelp = UseHelpSubregionRect && SlotInterface != null && SlotInterface.IsViewingPaycharts;
                Rect r = (bHelp ? AspectHelpSubregionRect : AspectSubregionRect).ForAspect(fAspect);
                return new PhantomRect(r.x, r.y, r.width, r.height);
            }
        }

        protected virtual void Awake()
        {
            Slot = GetComponent<T>();
        }

        protected virtual void Start()
        {
        }

        /// <summary>
        /// Runs the game one frame: the frame's mouse and keys handed to PhantomUtil, update, input
        /// (when the interface lets input through), draw (when visible), then the frame's clicks
        /// and releases cleared. Nothing runs before the interface has finished loading the game.
        /// </summary>
        protected virtual void Update()
        {
            if (Slot == null || SlotInterface == null || !SlotInterface.Enabled)
            {
                return;
            }

            try
            {
                PhantomUtil.SetInputInformation();
                Slot.UpdateGame();
                if (SlotInterface.InputEnabled && SlotInterface.ShouldSlotHandleInput())
                {
                    Slot.HandleInput();
                }
                if (SlotInterface.Visible)
                {
                    Slot.Draw();
                }
                PhantomUtil.ResetInputData();
            }
            catch (Exception e)
            {
                PlayingException = e;
                SlotInterface.OnPlayingException.Invoke(e);
            }
        }

        protected virtual void OnDestroy()
        {
            RemoveSlotEventListeners();
        }

        /// <summary>
        /// Stops listening to the slot events the controller listens to.
        /// </summary>
        protected virtual void RemoveSlotEventListeners()
        {
        }

        public virtual void OnLoadComplete()
        {
            Interpreter = Slot.Interpreter;
        }
    }
}
