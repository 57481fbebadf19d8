using System.Xml.Serialization;
using UnityEngine;
using PhantomOnGUI;
using Utils=UnityUtils;
using SpinUtils=UnityUtils.Spin;
using vCurrencyType = VBucksDefines.vCurrencyType;
using vBucksFont = VBucksFont;
using vBucksWrapper = VBucksVisualScriptWrapper;
#if UNITY_IPHONE
#endif
namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurst
{
    public class HydraMoneyBurstSlotEnums
    {
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_FREE_LOCKED = 2;

        public const int REEL_SET_COUNT = 3;
        public const int NUM_REELS = 5;
        public const float REEL_STOP_TIME = 0.0f;

        public const int BONUS_BIGWIN_ANIMATION = 91;
        public const int BONUS_FREE_SPINS = 92;
        public const int BONUS_TRANS_IN_A = 93;
        public const int BONUS_TRANS_IN_B = 94;
        public const int BONUS_TRANS_OUT = 95;
        public const int BONUS_RETRIGGER = 96;
        public const int BONUS_TALLY = 97;

        public const int COORDS_ReelPlate = 0;
        public const int COORDS_FSReelFrame = 1;
        public const int COORDS_BaseReelFrame = 2;
        public const int COORDS_Square1 = 3;
        public const int COORDS_Square2 = 4;
        public const int COORDS_Square3 = 5;
        public const int COORDS_Square4 = 6;
        public const int COORDS_Reel1 = 7;
        public const int COORDS_Reel2 = 8;
        public const int COORDS_Reel3 = 9;
        public const int COORDS_SampleSymbol132x112 = 10;
        public const int COORDS_BaseKidneyRight = 11;
        public const int COORDS_BaseKidneyLeft = 12;
        public const int COORDS_BaseCreditsMeter = 13;
        public const int COORDS_BaseTotalBetMeter = 14;
        public const int COORDS_FSKidneyLeft = 15;
        public const int COORDS_FSKidneyRight = 16;
        public const int COORDS_BaseWinMeter = 17;
        public const int COORDS_FSWinMeter = 18;
        public const int COORDS_FSCreditsMeter = 19;
        public const int COORDS_SpinsLeftMeter = 20;
        public const int COORDS_FSTotalBetMeter = 21;
        public const int COORDS_BigWinMeter = 22;
        public const int COORDS_Bigwin_Center = 23;
        public const int COORDS_Bigwin_Top = 24;
        public const int COORDS_HelpPaysButton = 25;
        public const int COORDS_ChangeDenom = 26;
        public const int COORDS_DenomRect = 27;
        public const int COORDS_LineMultiplier = 28;
        public const int COORDS_LineMultiplierUp = 29;
        public const int COORDS_LineMultiplierDown = 30;
        public const int COORDS_LineMultiplierFontRect = 31;
        public const int COORDS_CreditsFontRect = 32;
        public const int COORDS_TotalBetFontRect = 33;
        public const int COORDS_WinMeterFontRect = 34;
        public const int COORDS_SpinsLeftFontRect = 35;
        public const int COORDS_BigWinMeterFontRect = 36;
        public const int COORDS_Logo = 37;
        public const int COORDS_BaseTeeth = 38;
        public const int COORDS_FSTeeth = 39;
        public const int COORDS_BurstLines = 40;
        public const int COORDS_BonusReelsInPlay = 41;
        public const int COORDS_MessageBarFontRect = 42;
        public const int COORDS_TransitionMessage = 43;
        public const int COORDS_Fireworks = 44;
        public const int COORDS_HelpPage = 45;
        public const int COORDS_PreviousButton = 46;
        public const int COORDS_ReturnToGameButton = 47;
        public const int COORDS_NextButton = 48;
        public const int COORDS_COUNT = 49;

        public const int TRANSITION_COORDS_RedBall = 0;
        public const int TRANSITION_COORDS_Message = 1;
        public const int TRANSITION_COORDS_GoldRing = 2;
        public const int TRANSITION_COORDS_TransitionSE = 3;
        public const int TRANSITION_COORDS_TransitionNW = 4;
        public const int TRANSITION_COORDS_TransitionNE = 5;
        public const int TRANSITION_COORDS_TransitionSW = 6;
        public const int TRANSITION_COORDS_CreditsWon = 7;
        public const int TRANSITION_COORDS_CreditsWonText = 8;
        public const int TRANSITION_COORDS_Line_1 = 9;
        public const int TRANSITION_COORDS_Line_2 = 10;
        public const int TRANSITION_COORDS_Line_3 = 11;
        public const int TRANSITION_COORDS_Line_4 = 12;
        public const int TRANSITION_COORDS_Line_5 = 13;
        public const int TRANSITION_COORDS_Line_6 = 14;
        public const int TRANSITION_COORDS_Line_7 = 15;
        public const int TRANSITION_COORDS_Max = 16;

        public const int NOT_TRIGGERED = 0;
        public const int SUBREELS_TRIGGERED = 1;
        public const int THREE_SYMBOLS_TRIGGERED = 2;
        public const int SUBREELS_AND_SYMBOLS_TRIGGERED = 3;

        public const int FIREWORKS_ONE = 0;
        public const int FIREWORKS_TWO = 1;
        public const int FIREWORKS_THREE = 2;
        public const int FIREWORKS_FOUR = 3;
        public const int FIREWORKS_COUNT = 4;
    }
}
