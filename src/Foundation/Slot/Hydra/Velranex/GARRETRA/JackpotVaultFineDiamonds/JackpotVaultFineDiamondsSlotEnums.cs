/*
 * Collects the game's integer constants: grid sizes, bonus state IDs, animation layer numbers,
 * prize kinds and pick-em amounts, symbol IDs, pick-em phases and events, and coordinate slot
 * indices. Most groups are numbered from 0, and several end with a COUNT one past their last
 * index, such as SYMBOL_COUNT 14 for IDs 0 to 13 or COORDS_COUNT 26 for slots 0 to 25. Values are
 * only read, never computed, so renumbering one group means checking each place that indexes by
 * it.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.JackpotVaultFineDiamonds
{
using UnityEngine;

using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.Common;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA;

public class JackpotVaultFineDiamondsSlotEnums
{
  public const int REEL_COUNT = 5;
  public const int REEL_SET_MAIN = 0;
  public const int REEL_SET_FREE = 1;
  public const int REEL_SET_COUNT = 2;

  /// <summary>
  /// 243 is 3 rows raised to 5 reels, 3 × 3 × 3 × 3 × 3, one way for each choice of row on every
  /// reel.
  /// </summary>
  public const int NUM_OF_PAYLINES = 243;
  public const int NUM_OF_REELS = 5;
  public const int NUM_OF_ROWS = 3;

  public const int BANGUP_SOUND_COUNT = 18;
  public const int REELSTOP_SOUND_COUNT = 5;
  public const int MAX_SYMBOLS_IN_CYCLE = 15;

  /// <summary>
  /// Six matches PRIZE_COUNT in the math model, the size of the shuffled vault prize list.
  /// </summary>
  public const int NUM_OF_BRICKS = 6;  // pickem

  //JackpotVaultFineDiamondsSoloBonus
  public const int BONUS_FREE_SPINS = 0;
  /// <summary>
  /// Bonus state IDs run from 0 to 6 in the order they are listed.
  /// </summary>
  public const int BONUS_TRANS_IN = 1;
  public const int BONUS_PRESS_TO_START = 2;
  public const int BONUS_RETRIGGER = 3;
  public const int BONUS_TRANS_OUT = 4;
  public const int BONUS_JACKPOT_VAULTOPEN_TRIGGER = 5;
  public const int BONUS_JACKPOT_TRIGGER = 6;
  
  public const int LAYERS_Bunus_Sym_Anim_Loop_Attach_bonus_sym_particle = 1;
  public const int LAYERS_Wild_SymAnim_Trigger_ATTACH_Wild_Sym_Trigger_EFX = 2;
  //JackpotVaultJackpotReveal
  public const int LAYERS_JackpotVaultFeature_Major_Reveal_Attach_JackpotReveal_particle = 9;   
  /// <summary>
  /// Major, Minor and Grand reveals share layer 9, while Mini uses layer 8.
  /// </summary>
  public const int LAYERS_JackpotVaultFeature_Minor_Reveal_Attach_JackpotReveal_particle = 9;
  public const int LAYERS_JackpotVaultFeature_Mini_Reveal_Attach_JackpotReveal_particle = 8;
  public const int LAYERS_JackpotVaultFeature_Grand_Reveal_Attach_JackpotReveal_particle = 9;
  //JackpotVaultJockpotTrigger
  public const int LAYERS_JackpotVaultFeature_Credit_trigger_Attach_JackpotTrigger_particle = 1;  
  public const int LAYERS_JackpotVaultFeature_Trigger_Attach_JackpotTrigger_particle = 3;
  
  public const int PRIZE_CREDIT = 0;
  public const int PRIZE_GRAND = 1;
  public const int PRIZE_MAJOR = 2;
  public const int PRIZE_MINOR = 3;
  public const int PRIZE_MINI = 4;
  public const int PRIZE_JACKPOT_COUNT = 5;
  /// <summary>
  /// -1 lies outside the prize IDs 0 to 4, so it cannot collide with a real prize.
  /// </summary>
  public const int PRIZE_NULL_VALUE = -1;  
  /// <summary>
  /// Six covers the credit prize plus the five jackpot kinds counted by PRIZE_JACKPOT_COUNT.
  /// </summary>
  public const int PRIZE_CREDITPLUSJACKPOT_COUNT = 6;
  
  /// <summary>
  /// The credit tier indices 0 to 2 follow the same order as PICKEM_CREDIT1 to 3, which hold 100,
  /// 160 and 200.
  /// </summary>
  public const int CREDITS_100 = 0;
  public const int CREDITS_160 = 1;
  public const int CREDITS_200 = 2;

  public const int SYMBOL_WILD = 0;
  public const int SYMBOL_A = 1;
  public const int SYMBOL_B = 2;
  public const int SYMBOL_C = 3;
  public const int SYMBOL_D = 4;
  public const int SYMBOL_E = 5;
  public const int SYMBOL_F = 6;
  public const int SYMBOL_G = 7;
  public const int SYMBOL_H = 8;
  public const int SYMBOL_I = 9;
  public const int SYMBOL_J = 10;
  public const int SYMBOL_K = 11;
  /// <summary>
  /// The free-game wild and the bonus symbol follow symbol K as IDs 12 and 13.
  /// </summary>
  public const int SYMBOL_WILD_FG = 12;
  public const int SYMBOL_BONUS = 13;

  public const int SYMBOL_COUNT = 14;

  public const int PICKEM_INIT = 0; 
  public const int PICKEM_PLAYER_PICKS = 1; 
  public const int PICKEM_TALLY = 2;
  public const int PICKEM_END = 3;
  
  public const int EVENT_BABY_PICKEM_BEGIN = 0;
  public const int EVENT_BABY_PICKEM_END = 1;

  public const int PICKEM_CREDIT1 = 100;
  public const int PICKEM_CREDIT2 = 160;
  public const int PICKEM_CREDIT3 = 200;
  /// <summary>
  /// The jackpot amounts rise from Mini 300 to Grand 50000, all above the largest credit amount of
  /// 200.
  /// </summary>
  public const int PICKEM_MINI = 300;
  public const int PICKEM_MINOR = 1400;
  public const int PICKEM_MAJOR = 16000;
  public const int PICKEM_GRAND = 50000;

  public const int COORDS_GameWndow = 0;
  public const int COORDS_Reel_01 = 1;
  public const int COORDS_Reel_02 = 2;
  public const int COORDS_Reel_03 = 3;
  public const int COORDS_Reel_04 = 4;
  public const int COORDS_Reel_05 = 5;
  public const int COORDS_Symbol = 6;
  public const int COORDS_JackpotMeter_left = 7;
  public const int COORDS_JackpotMeter_right = 8;
  public const int COORDS_BG_Logo_Infotext = 9;
  public const int COORDS_JackpotMeter_tallyfont_left = 10;
  public const int COORDS_JackpotMeter_tallyfont_right = 11;
  public const int COORDS_TotalBonusCredits_popup = 12;
  /// <summary>
  /// Goldstack labels run from 6 down to 1 while their indices rise from 13 to 18.
  /// </summary>
  public const int COORDS_Goldstack_6 = 13;
  public const int COORDS_Goldstack_5 = 14;
  public const int COORDS_Goldstack_4 = 15;
  public const int COORDS_Goldstack_3 = 16;
  public const int COORDS_Goldstack_2 = 17;
  public const int COORDS_Goldstack_1 = 18;
  /// <summary>
  /// The chance indicators run from 3 down to 1 across indices 19 to 21.
  /// </summary>
  public const int COORDS_Chance_Indicator3 = 19;
  public const int COORDS_Chance_Indicator2 = 20;
  public const int COORDS_Chance_Indicator1 = 21;
  public const int COORDS_Select_Symbol = 22;
  public const int COORDS_JackpotTally_PopupGrand = 23;
  public const int COORDS_JackpotTally_PopupGrandMeter = 24;
  public const int COORDS_JackpotTallyFont = 25;

  public const int COORDS_COUNT = 26;
}

}
