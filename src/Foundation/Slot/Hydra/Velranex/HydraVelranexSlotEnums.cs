/*
 * Dash ids and the indices of rectangles in the pro view coordinate file, read through
 * coordLoader_DASH. Each COUNT constant is one past the last index in its group.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex;

public class HydraVelranexSlotEnums
{
   /// <summary>
   /// DASH_COUNT gives the size of this group of three dash ids.
   /// </summary>
   public const int DASH_BASE_RIGHT = 0;
   public const int DASH_BASE_LEFT = 1;
   public const int DASH_FREE_LEFT = 2;
   public const int DASH_COUNT = 3;

// Pro View Enums
//slot Enums need to match flash
   public const int COORDS_DashA = 0;
   public const int COORDS_DashB = 1;
   public const int COORDS_DashC = 2;
   public const int COORDS_HelpButton_ClickRect = 3;
   public const int COORDS_Cash_FontRect = 4;
   public const int COORDS_Bet_FontRect = 5;
   public const int COORDS_Win_FontRect = 6;
   public const int COORDS_LeftMsg_FontRect = 7;
   public const int COORDS_CenterMsg_FontRect = 8;
   public const int COORDS_RightMsg_FontRect = 9;
   public const int COORDS_FreeGames_FontRect = 10;
   public const int COORDS_GoodLuckText = 11;
   public const int COORDS_HelpBar = 12;
   public const int COORDS_BackButton = 13;
   public const int COORDS_ExitButton = 14;
   public const int COORDS_NextButton = 15;
   public const int COORDS_COUNT = 16;
}
