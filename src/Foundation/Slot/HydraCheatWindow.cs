using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The cheat window of a Hydra slot game (only shown while cheating is enabled): the game's
    /// custom cheat buttons, pick'em cheat windows whose buttons choose the next picks, the text of
    /// the picks chosen so far, a log of device data and the free-spin cheats. Window 0 is the main
    /// window; each pick'em cheat window added comes after it.
    /// </summary>
    public class HydraCheatWindow
    {
        /// <summary>
        /// One button: its text, what it does, whether it can be pressed and whether it shows green.
        /// </summary>
        protected class CheatButton
        {
            public string sText;
            public HydraPhantomButton.HandleButtonEvent handler;
            public bool bActive = true;
            public bool bGreen;
            public int iIndex;
        }

        protected readonly HydraBaseAssetMap pAssetMap;
        protected readonly PhantomArrayList<HydraReelSet> pListReelSets;
        protected PhantomRect[] pRect_CheatCoords;

        protected readonly List<CheatButton> pList_CustomCheats = new List<CheatButton>();
        protected readonly List<List<CheatButton>> pList_PickemWindows = new List<List<CheatButton>>();
        protected readonly List<string> pList_PickedTexts = new List<string>();
        protected int iActiveWindow;
        protected bool bVisible;
        protected List<string> pList_Log;
        protected bool bFreeSpinsPaused;
        protected int[][][] iFreeSpinCheatReelStops;
        protected HydraPhantomButton.HandleButtonEvent pauseFreeSpinsHandler;

        public HydraCheatWindow(HydraBaseAssetMap passedMap, PhantomArrayList<HydraReelSet> newReels)
        {
            pAssetMap = passedMap;
            pListReelSets = newReels;
            InitCheatCoords();
        }

        /// <summary>
        /// The screen size the cheat layout is authored in.
        /// </summary>
        protected virtual float TARGET_SCREEN_WIDTH
        {
            get { return 2048; }
        }

        protected virtual float TARGET_SCREEN_HEIGHT
        {
            get { return 1536; }
        }

        protected float STAGE_SCREEN_WIDTH
        {
            get { return Screen.width; }
        }

        protected float STAGE_SCREEN_HEIGHT
        {
            get { return Screen.height; }
        }

        /// <summary>
        /// The landscape layout, authored in the 2048x1536 target: the window's own button near the top left corner (below the client's top bar), the
        /// main window's buttons in columns from the upper left, the pick'em window's buttons in a column on the right.
        /// </summary>
        protected virtual void InitCheatCoords()
        {
            Vector2 targetScreenSize = new Vector2(TARGET_SCREEN_WIDTH, TARGET_SCREEN_HEIGHT);
            Vector2 stageSize = new Vector2(STAGE_SCREEN_WIDTH, STAGE_SCREEN_HEIGHT);
            Vector2 buttonSize = new Vector2(156, 42);

            pRect_CheatCoords = new PhantomRect[HydraCheatWindowEnums.RECT_COUNT];
            pRect_CheatCoords[HydraCheatWindowEnums.RECT_ButtonSize] = GetStageDimensionAdjustedRect(new Rect(0, 0, buttonSize.x, buttonSize.y), targetScreenSize, stageSize);
            pRect_CheatCoords[HydraCheatWindowEnums.RECT_ActivateWindowButton] = GetStageDimensionAdjustedRect(new Rect(8, 200, buttonSize.x, buttonSize.y), targetScreenSize, stageSize);
            pRect_CheatCoords[HydraCheatWindowEnums.RECT_HideCheatsButton] = GetStageDimensionAdjustedRect(new Rect(172, 200, buttonSize.x, buttonSize.y), targetScreenSize, stageSize);
            pRect_CheatCoords[HydraCheatWindowEnums.RECT_ButtonUpperLeft] = GetStageDimensionAdjustedRect(new Rect(150, 300, buttonSize.x + 16, buttonSize.y + 8), targetScreenSize, stageSize);
            pRect_CheatCoords[HydraCheatWindowEnums.RECT_CheatButtonDistance] = GetStageDimensionAdjustedRect(new Rect(0, 0, 16, 8), targetScreenSize, stageSize);
            pRect_CheatCoords[HydraCheatWindowEnums.RECT_HistoryTextLineOne] = GetStageDimensionAdjustedRect(new Rect(1300, 300, 576, 24), targetScreenSize, stageSize);
            pRect_CheatCoords[HydraCheatWindowEnums.RECT_PickemTextLineOne] = GetStageDimensionAdjustedRect(new Rect(1300, 1200, 345, 24), targetScreenSize, stageSize);
            pRect_CheatCoords[HydraCheatWindowEnums.RECT_PickemPickButton] = GetStageDimensionAdjustedRect(new Rect(1800, 300, buttonSize.x, buttonSize.y), targetScreenSize, stageSize);
            pRect_CheatCoords[HydraCheatWindowEnums.RECT_PickemNavButton] = GetStageDimensionAdjustedRect(new Rect(1800, 1300, buttonSize.x, buttonSize.y), targetScreenSize, stageSize);
            pRect_CheatCoords[HydraCheatWindowEnums.RECT_PickemButtonDistance] = GetStageDimensionAdjustedRect(new Rect(0, 0, 0, 8), targetScreenSize, stageSize);
        }

        /// <summary>
        /// A rectangle authored in the target screen size, as fractions of the stage.
        /// </summary>
        protected PhantomRect GetStageDimensionAdjustedRect(Rect rect, Vector2 targetScreenSize, Vector2 stageSize)
        {
            return new PhantomRect(rect.x / targetScreenSize.x, rect.y / targetScreenSize.y, rect.width / targetScreenSize.x, rect.height / targetScreenSize.y);
        }

        #region Custom cheats

        /// <summary>
        /// applyToAllFreeSpins: the button starts with green text (marked as on).
        /// </summary>
        public void AddCustomCheat(string sText, HydraPhantomButton.HandleButtonEvent handler = null, bool applyToAllFreeSpins = false)
        {
            pList_CustomCheats.Add(new CheatButton { sText = sText, handler = handler, bGreen = applyToAllFreeSpins });
        }

        public int GetNumberOfCustomCheatButtons()
        {
            return pList_CustomCheats.Count;
        }

        public int GetLastCustomButtonIndex()
        {
            return pList_CustomCheats.Count - 1;
        }

        public void SetCheatText(int iButtonIndex, string sText)
        {
            pList_CustomCheats[iButtonIndex].sText = sText;
        }

        public void SetCheatTextColor(int iButtonIndex, bool bIsGreen)
        {
            pList_CustomCheats[iButtonIndex].bGreen = bIsGreen;
        }

        #endregion

        #region Pick'em cheat windows

        /// <summary>
        /// Adds an empty pick'em cheat window after the last one.
        /// </summary>
        public void AddPickemCheatWindow()
        {
            pList_PickemWindows.Add(new List<CheatButton>());
        }

        /// <summary>
        /// Adds a button to the pick'em cheat window with the given index (-1: the last one added).
        /// </summary>
        public void AddPickemCheatButton(string sText, HydraPhantomButton.HandleButtonEvent handler, int iWindow = -1, bool bGreen = false)
        {
            if (pList_PickemWindows.Count == 0)
            {
                AddPickemCheatWindow();
            }
            GetPickemWindow(iWindow).Add(new CheatButton { sText = sText, handler = handler, bGreen = bGreen });
        }

        public void RemovePickemCheatButton(int iWindow, int iButton)
        {
            List<CheatButton> window = GetPickemWindow(iWindow);
            if (iButton >= 0 && iButton < window.Count)
            {
                window.RemoveAt(iButton);
            }
        }

        public void SetPickemButtonActive(int iWindow, int iButton, bool activate = true)
        {
            GetPickemWindow(iWindow)[iButton].bActive = activate;
        }

        public void SetPickemButtonText(int iWindow, int iButton, string sText)
        {
            GetPickemWindow(iWindow)[iButton].sText = sText;
        }

        /// <summary>
        /// Flips a button of the given pick'em window between green and plain.
        /// </summary>
        public void ToggleButtonGreen(int iWindow, int iButton)
        {
            CheatButton button = GetPickemWindow(iWindow)[iButton];
            button.bGreen = !button.bGreen;
        }

        public void AddPickemPickedText(string sText)
        {
            pList_PickedTexts.Add(sText);
        }

        /// <summary>
        /// Removes a picked text (by default the last one).
        /// </summary>
        public void RemovePickemPickedText(int iIndex = -1)
        {
            if (iIndex < 0)
            {
                iIndex = pList_PickedTexts.Count - 1;
            }
            if (iIndex >= 0 && iIndex < pList_PickedTexts.Count)
            {
                pList_PickedTexts.RemoveAt(iIndex);
            }
        }

        /// <summary>
        /// Clears the picked texts and turns the buttons of the given window plain again.
        /// </summary>
        public void ResetTextOnWindow(int iWindow)
        {
            pList_PickedTexts.Clear();
            List<CheatButton> buttons = iWindow == 0 ? pList_CustomCheats : (iWindow - 1 < pList_PickemWindows.Count ? pList_PickemWindows[iWindow - 1] : null);
            if (buttons != null)
            {
                foreach (CheatButton button in buttons)
                {
                    button.bGreen = false;
                }
            }
        }

        public int GetActiveWindow()
        {
            return iActiveWindow;
        }

        /// <summary>
        /// Moves on by the given number of windows, wrapping after the last one.
        /// </summary>
        public void AdvanceActiveWindow(int iCount)
        {
            int iWindows = Mathf.Max(1, pList_PickemWindows.Count);
            iActiveWindow = ((iActiveWindow + iCount) % iWindows + iWindows) % iWindows;
        }

        /// <summary>
        /// Hides the window and goes back to the first one.
        /// </summary>
        public void HidePickemCheatMenu()
        {
            bVisible = false;
            iActiveWindow = 0;
        }

        private List<CheatButton> GetPickemWindow(int iWindow)
        {
            return iWindow < 0 || iWindow >= pList_PickemWindows.Count ? pList_PickemWindows[pList_PickemWindows.Count - 1] : pList_PickemWindows[iWindow];
        }

        #endregion

        #region Free spins and log

        /// <summary>
        /// Reel stops (per reel set, per reel) the next spins use to start free spins.
        /// </summary>
        public void ActivateFreeSpinCheat(int[][][] iReelStops)
        {
            iFreeSpinCheatReelStops = iReelStops;
        }

        public void ActivatePauseFreeSpinsCheat(HydraPhantomButton.HandleButtonEvent handler)
        {
            pauseFreeSpinsHandler = handler;
        }

        public void SetFreeSpinsPaused(bool bPaused)
        {
            bFreeSpinsPaused = bPaused;
        }

        /// <summary>
        /// Forces the next spin to the free-spin cheat's stops ([reel set][reel][sub-reel]; a null set is left as it is) and hides
        /// the window.
        /// </summary>
        public void HandleStartFreeSpins(ButtonEvent e)
        {
            SlotEventForceReelStops forceStops = null;
            foreach (int[][] reelSet in iFreeSpinCheatReelStops)
            {
                // A reel set the cheat gives no stops for keeps its own.
                PhantomArrayList<int> stops = reelSet != null ? new PhantomArrayList<int>() : null;
                for (int i = 0; reelSet != null && i < reelSet.Length; i++)
                {
                    stops.Add(reelSet[i][0]);
                }
                if (forceStops == null)
                {
                    forceStops = new SlotEventForceReelStops(stops);
                }
                else
                {
                    forceStops.reelStops.Add(stops);
                }
            }
            SlotEventDispatcher.Broadcast(forceStops);
            bVisible = false;
        }

        public void HandleActivateInterface(ButtonEvent e)
        {
            bVisible = !bVisible;
        }

        public bool IsLogEnabled()
        {
            return pList_Log != null;
        }

        public void EnableLog(List<string> log)
        {
            pList_Log = log;
        }

        public void DisableLog()
        {
            pList_Log = null;
        }

        #endregion

        /// <summary>
        /// A mouse release over a shown button calls its handler (its index in its window as the event id).
        /// </summary>
        public void Update()
        {
            if (!PhantomUtil.IsMouseButtonUp())
            {
                return;
            }
            PhantomPoint mouseCoord = PhantomUtil.GetCurrentMouseCoord();
            foreach (KeyValuePair<CheatButton, PhantomRect> shown in GetShownButtons())
            {
                if (shown.Key.bActive && shown.Key.handler != null && PhantomUtil.IsPointInRect(mouseCoord, shown.Value))
                {
                    shown.Key.handler(new ButtonEvent { eventID = shown.Key.iIndex, p = mouseCoord, controlName = shown.Key.sText });
                    return;
                }
            }
        }

        /// <summary>
        /// The buttons shown now with their rectangles: the window's own button; while the window is open, the hide
        /// button, the free-spin cheats and the custom cheats in columns from the upper left, and the buttons of the
        /// active pick'em window in a column from the pick button's place.
        /// </summary>
        protected List<KeyValuePair<CheatButton, PhantomRect>> GetShownButtons()
        {
            List<KeyValuePair<CheatButton, PhantomRect>> shown = new List<KeyValuePair<CheatButton, PhantomRect>>();
            shown.Add(new KeyValuePair<CheatButton, PhantomRect>(new CheatButton { sText = "Cheats", handler = HandleActivateInterface }, pRect_CheatCoords[HydraCheatWindowEnums.RECT_ActivateWindowButton]));
            if (!bVisible)
            {
                return shown;
            }
            shown.Add(new KeyValuePair<CheatButton, PhantomRect>(new CheatButton { sText = "Hide Cheats", handler = e => HidePickemCheatMenu() }, pRect_CheatCoords[HydraCheatWindowEnums.RECT_HideCheatsButton]));
            List<CheatButton> main = new List<CheatButton>();
            if (iFreeSpinCheatReelStops != null)
            {
                main.Add(new CheatButton { sText = "Start Free Spins", handler = HandleStartFreeSpins });
            }
            if (pauseFreeSpinsHandler != null)
            {
                main.Add(new CheatButton { sText = "Pause Free Spins", handler = pauseFreeSpinsHandler, bGreen = bFreeSpinsPaused });
            }
            for (int i = 0; i < pList_CustomCheats.Count; i++)
            {
                pList_CustomCheats[i].iIndex = i;
                main.Add(pList_CustomCheats[i]);
            }
            PhantomRect upperLeft = pRect_CheatCoords[HydraCheatWindowEnums.RECT_ButtonUpperLeft];
            PhantomRect size = pRect_CheatCoords[HydraCheatWindowEnums.RECT_ButtonSize];
            PhantomRect distance = pRect_CheatCoords[HydraCheatWindowEnums.RECT_CheatButtonDistance];
            int iRows = Mathf.Max(1, (int)((0.9f - upperLeft.y) / (upperLeft.h + distance.h)));
            for (int i = 0; i < main.Count; i++)
            {
                shown.Add(new KeyValuePair<CheatButton, PhantomRect>(main[i], new PhantomRect(upperLeft.x + (i / iRows) * (upperLeft.w + distance.w), upperLeft.y + (i % iRows) * (upperLeft.h + distance.h), size.w, size.h)));
            }
            if (pList_PickemWindows.Count > 0)
            {
                List<CheatButton> window = GetPickemWindow(iActiveWindow);
                PhantomRect pick = pRect_CheatCoords[HydraCheatWindowEnums.RECT_PickemPickButton];
                PhantomRect pickDistance = pRect_CheatCoords[HydraCheatWindowEnums.RECT_PickemButtonDistance];
                for (int i = 0; i < window.Count; i++)
                {
                    window[i].iIndex = i;
                    shown.Add(new KeyValuePair<CheatButton, PhantomRect>(window[i], new PhantomRect(pick.x, pick.y + i * (pick.h + pickDistance.h), pick.w, pick.h)));
                }
            }
            return shown;
        }

        public void Draw()
        {
        }

        public void Deinit()
        {
            pList_CustomCheats.Clear();
            pList_PickemWindows.Clear();
            pList_PickedTexts.Clear();
            pList_Log = null;
        }
    }
}
