/*
 * Integer constants used as indices and identifiers for one game: reel set ids, coordinate
 * rectangle indices, sound indices, bonus ids, feature state ids and two layer attach indices.
 * Each group is a separate numbering, so equal values in different groups do not clash.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels;

public class HydraAwesomeReelsSlotGameEnums
{
   public const int REEL_SET_MAIN = 0;
   public const int REEL_SET_FREE = 1;
   /// <summary>
   /// Two reel set ids come before this, so REEL_SET_COUNT is the length of any array indexed by
   /// REEL_SET_MAIN or REEL_SET_FREE.
   /// </summary>
   public const int REEL_SET_COUNT = 2;

   public const int COORDS_ReelFrame = 0;
   public const int COORDS_AwesomeReelSampleSymbol = 1;
   public const int COORDS_Reel1 = 2;
   public const int COORDS_Reel2 = 3;
   public const int COORDS_Reel3 = 4;
   public const int COORDS_Reel4 = 5;
   public const int COORDS_Reel5 = 6;
   public const int COORDS_Reel6 = 7;
   public const int COORDS_CreditsWonFontRect = 8;
   public const int COORDS_FSAwardedMultiplyFontRect = 9;
   public const int COORDS_FreeSpinsAwardedFontRect = 10;
   public const int COORDS_AdditonalFreeSpinsAwardedFontRect = 11;
   public const int COORDS_MultiplyNumberFontRect = 12;
   /// <summary>
   /// COORDS_COUNT is one past the last coordinate index (12), so it sizes a list that holds every
   /// COORDS_ entry.
   /// </summary>
   public const int COORDS_COUNT = 13;

   public const int SOUNDS_AwesomeHitLow = 0;
   public const int SOUNDS_AwesomeHitMed = 1;
   public const int SOUNDS_AwesomeHit = 2;

   public const int BONUS_CLUMPANIMATION = 0;
   public const int BONUS_AWESOMEBURST = 1;
   public const int BONUS_AWESOMEMULTIPLIER = 2;
   public const int BONUS_AWESOMERESPIN = 3;
   public const int BONUS_FREESPINS = 4;
   public const int BONUS_TRANS_IN_A = 5;
   public const int BONUS_TRANS_IN_B = 6;
   public const int BONUS_TALLY = 7;
   public const int BONUS_AFTER_TRANS_OUT = 8;
   public const int BONUS_RETRIGGER = 9;

   /// <summary>
   /// The state ids run without gaps from 0 to 9 across the burst, respin and free-spins groups, so
   /// each state keeps a unique value; a new state needs a value that is not already used.
   /// </summary>
   public const int STATE_INITIAL = 0;
   public const int STATE_BURST_PAYCYCLE = 1;
   public const int STATE_BURST_DISTRIBUTE = 2;
   public const int STATE_BURST_DELAY = 3;

   public const int STATE_RESPIN_TRIGGER = 4;
   public const int STATE_RESPIN_SPIN = 5;
   public const int STATE_RESPIN_DELAY = 6;
   public const int STATE_RESPIN_EVALUATION = 7;

   public const int STATE_FREESPINS_TOUCHTOSTART_IN = 8;
   public const int STATE_FREESPINS_TOUCHTOSTART_EXIT = 9;

   /// <summary>
   /// The layer constants are not a sequence; 8 and 0 are independent indices that are each paired
   /// with their own named element.
   /// </summary>
   public const int LAYERS_WinningAEComp_Comp_1_ATTACH_BigWinSparkles = 8;
   public const int LAYERS_MultiplyScaleEffect_MultiplyScale_ATTACH_MultiplyNumber = 0;
}
