namespace RENNOTIA.Foundation.Slot
{
  /// <summary>
  /// Members have implicit values counted from 0 in declaration order. Inserting, removing or
  /// reordering any entry renumbers everything after it, which breaks any stored or serialized
  /// number. Add new entries just before COUNT.
  /// </summary>
  public enum BaseMathSymbols
  {
    /// <summary>
    /// SYMBOL_WILD is 0, the default value of an unset field of this type.
    /// </summary>
    SYMBOL_WILD, // WILD
    SYMBOL_WILD_MULT, // Multipliers
    SYMBOL_WILD_MULT_2X,
    SYMBOL_WILD_MULT_3X,
    SYMBOL_WILD_MULT_4X,
    SYMBOL_WILD_MULT_5X,
    SYMBOL_WILD_MULT_10X,
    SYMBOL_OVERLAY_WILD,
    /// <summary>
    /// SYMBOL_A is 8, after the seven wild and multiplier-wild entries and the overlay wild.
    /// </summary>
    SYMBOL_A, // Game Symbols
    SYMBOL_B,
    SYMBOL_C,
    SYMBOL_D,
    SYMBOL_E,
    SYMBOL_F,
    SYMBOL_G,
    SYMBOL_H,
    SYMBOL_I,
    SYMBOL_J,
    SYMBOL_K,
    SYMBOL_L,
    /// <summary>
    /// SYMBOL_NUM_0 to SYMBOL_NUM_11 are twelve consecutive values, so a digit n maps to
    /// SYMBOL_NUM_0 + n for n from 0 to 11.
    /// </summary>
    SYMBOL_NUM_0, // Numbers
    SYMBOL_NUM_1,
    SYMBOL_NUM_2,
    SYMBOL_NUM_3,
    SYMBOL_NUM_4,
    SYMBOL_NUM_5,
    SYMBOL_NUM_6,
    SYMBOL_NUM_7,
    SYMBOL_NUM_8,
    SYMBOL_NUM_9,
    SYMBOL_NUM_10,
    SYMBOL_NUM_11,
    SYMBOL_SPECIAL_TALL_TOP, // Special Tall
    SYMBOL_SPECIAL_TALL_MIDDLE_A,
    SYMBOL_SPECIAL_TALL_MIDDLE_B,
    SYMBOL_SPECIAL_TALL_BOTTOM,
    SYMBOL_MIXED_A, // Mixed Symbols
    SYMBOL_MIXED_B,
    SYMBOL_MIXED_C,
    SYMBOL_MIXED_D,
    SYMBOL_MIXED_E,
    SYMBOL_BLANK, // Blank
    SYMBOL_BONUS, // Bonuses
    SYMBOL_BONUS_TRIGGER,
    SYMBOL_BONUS_TOP,
    SYMBOL_BONUS_BOTTOM,
    SYMBOL_FREE_SPIN, // Free Spins
    SYMBOL_SPECIAL_ON_REEL_FEATURE, // Special On Reel Feature
    SYMBOL_SPECIAL_ON_REEL_FEATURE_A,
    SYMBOL_SPECIAL_ON_REEL_FEATURE_B,
    SYMBOL_SPECIAL_ON_REEL_FEATURE_C,
    SYMBOL_SCATTER, // Scatter
    SYMBOL_MULTIPLIER_1X, // Multipliers
    SYMBOL_MULTIPLIER_2X,
    SYMBOL_MULTIPLIER_3X,
    SYMBOL_MULTIPLIER_4X,
    SYMBOL_MULTIPLIER_5X,
    SYMBOL_MULTIPLIER_10X,
    SYMBOL_MULTIPLIER_20X,
    SYMBOL_MULTIPLIER_50X,
    /// <summary>
    /// Each plain stacked group has four parts, numbered 0 to 3.
    /// </summary>
    STACKED_0_SYMBOL_A, // Stacked Symbols
    STACKED_1_SYMBOL_A,
    STACKED_2_SYMBOL_A,
    STACKED_3_SYMBOL_A,
    STACKED_0_SYMBOL_B,
    STACKED_1_SYMBOL_B,
    STACKED_2_SYMBOL_B,
    STACKED_3_SYMBOL_B,
    STACKED_0_SYMBOL_CLUSTER,
    STACKED_1_SYMBOL_CLUSTER,
    STACKED_2_SYMBOL_CLUSTER,
    STACKED_3_SYMBOL_CLUSTER,
    COL_SYMBOL_WILD, // WILD (Color)
    COL_SYMBOL_WILD_MULT, // Multipliers (Color)
    COL_SYMBOL_OVERLAY_WILD, // Wild (Overlay, Color)
    COL_SYMBOL_A, // Game Symbols (Color)
    COL_SYMBOL_B,
    COL_SYMBOL_C,
    COL_SYMBOL_D,
    COL_SYMBOL_E,
    COL_SYMBOL_F,
    COL_SYMBOL_G,
    COL_SYMBOL_H,
    COL_SYMBOL_I,
    COL_SYMBOL_J,
    COL_SYMBOL_K,
    COL_SYMBOL_L,
    COL_SYMBOL_BONUS, // Bonus (Color)
    COL_SYMBOL_BONUS_TOP, // Bonus Top (Color)
    COL_SYMBOL_BONUS_BOTTOM, // Bonus Bottom (Color)
    /// <summary>
    /// Colour stacked groups have twelve parts, numbered 0 to 11, not four. Index arithmetic that
    /// works for the plain stacked groups does not carry over to these.
    /// </summary>
    COL_STACKED_0_SYMBOL_A, // Stacked Symbols (Color)
    COL_STACKED_1_SYMBOL_A,
    COL_STACKED_2_SYMBOL_A,
    COL_STACKED_3_SYMBOL_A,
    COL_STACKED_4_SYMBOL_A,
    COL_STACKED_5_SYMBOL_A,
    COL_STACKED_6_SYMBOL_A,
    COL_STACKED_7_SYMBOL_A,
    COL_STACKED_8_SYMBOL_A,
    COL_STACKED_9_SYMBOL_A,
    COL_STACKED_10_SYMBOL_A,
    COL_STACKED_11_SYMBOL_A,
    COL_STACKED_0_SYMBOL_B, // Stacked Symbols (Color)
    COL_STACKED_1_SYMBOL_B,
    COL_STACKED_2_SYMBOL_B,
    COL_STACKED_3_SYMBOL_B,
    COL_STACKED_4_SYMBOL_B,
    COL_STACKED_5_SYMBOL_B,
    COL_STACKED_6_SYMBOL_B,
    COL_STACKED_7_SYMBOL_B,
    COL_STACKED_8_SYMBOL_B,
    COL_STACKED_9_SYMBOL_B,
    COL_STACKED_10_SYMBOL_B,
    COL_STACKED_11_SYMBOL_B,
    COL_STACKED_0_SYMBOL_CLUSTER, // Stacked Symbols (Color)
    COL_STACKED_1_SYMBOL_CLUSTER,
    COL_STACKED_2_SYMBOL_CLUSTER,
    COL_STACKED_3_SYMBOL_CLUSTER,
    COL_STACKED_4_SYMBOL_CLUSTER,
    COL_STACKED_5_SYMBOL_CLUSTER,
    COL_STACKED_6_SYMBOL_CLUSTER,
    COL_STACKED_7_SYMBOL_CLUSTER,
    COL_STACKED_8_SYMBOL_CLUSTER,
    COL_STACKED_9_SYMBOL_CLUSTER,
    COL_STACKED_10_SYMBOL_CLUSTER,
    COL_STACKED_11_SYMBOL_CLUSTER,
    SYMBOL_SINGLE_BAR, // Single Bar
    SYMBOL_DOUBLE_BAR, // Double Bar
    SYMBOL_TRIPLE_BAR, // Triple Bar
    SYMBOL_RED_SEVEN, // Red Seven
    SYMBOL_SINGLE_BAR_2X, // Single Bar 2X
    SYMBOL_DOUBLE_BAR_2X, // Double Bar 2X
    SYMBOL_TRIPLE_BAR_2X, // Triple Bar 2X
    SYMBOL_RED_SEVEN_2X, // Red Seven 2X
    SYMBOL_RED_SEVEN_5X, // RED SEVEN 5X
    /// <summary>
    /// FS_SYMBOL_WILD is 135. The free-spin block leaves out several base entries, such as the
    /// numbers and the free-spin symbol, so there is no fixed offset from a base symbol to its
    /// free-spin twin. FS_SYMBOL_A - SYMBOL_A is 135, but FS_SYMBOL_SCATTER - SYMBOL_SCATTER is
    /// 122.
    /// </summary>
    FS_SYMBOL_WILD, // WILD (Free Spins)
    FS_SYMBOL_WILD_MULT, // Multipliers (Free Spins)
    FS_SYMBOL_WILD_MULT_2X,
    FS_SYMBOL_WILD_MULT_3X,
    FS_SYMBOL_WILD_MULT_4X,
    FS_SYMBOL_WILD_MULT_5X,
    FS_SYMBOL_WILD_MULT_10X,
    FS_SYMBOL_OVERLAY_WILD, // WILD (Overlay, Free Spins)
    FS_SYMBOL_A, // Game Symbols (Free Spins)
    FS_SYMBOL_B,
    FS_SYMBOL_C,
    FS_SYMBOL_D,
    FS_SYMBOL_E,
    FS_SYMBOL_F,
    FS_SYMBOL_G,
    FS_SYMBOL_H,
    FS_SYMBOL_I,
    FS_SYMBOL_J,
    FS_SYMBOL_K,
    FS_SYMBOL_L,
    FS_SYMBOL_SPECIAL_TALL_TOP, // Special Tall (Free Spins)
    FS_SYMBOL_SPECIAL_TALL_MIDDLE_A,
    FS_SYMBOL_SPECIAL_TALL_MIDDLE_B,
    FS_SYMBOL_SPECIAL_TALL_BOTTOM,
    FS_SYMBOL_MIXED_A, // Mixed Symbols (Free Spins)
    FS_SYMBOL_MIXED_B,
    FS_SYMBOL_MIXED_C,
    FS_SYMBOL_MIXED_D,
    FS_SYMBOL_MIXED_E,
    FS_SYMBOL_BLANK, // Blank (Free Spins)
    FS_SYMBOL_BONUS, // Bonuses (Free Spins)
    FS_SYMBOL_BONUS_TRIGGER,
    FS_SYMBOL_BONUS_TOP,
    FS_SYMBOL_BONUS_BOTTOM,
    FS_SYMBOL_SPECIAL_ON_REEL_FEATURE, // Special On Reel Feature (Free Spins)
    FS_SYMBOL_SPECIAL_ON_REEL_FEATURE_A,
    FS_SYMBOL_SPECIAL_ON_REEL_FEATURE_B,
    FS_SYMBOL_SPECIAL_ON_REEL_FEATURE_C,
    FS_SYMBOL_SCATTER, // Scatter (Free Spins)
    FS_SYMBOL_MULTIPLIER_1X, // Multipliers (Free Spins)
    FS_SYMBOL_MULTIPLIER_2X,
    FS_SYMBOL_MULTIPLIER_3X,
    FS_SYMBOL_MULTIPLIER_4X,
    FS_SYMBOL_MULTIPLIER_5X,
    FS_SYMBOL_MULTIPLIER_10X,
    FS_SYMBOL_MULTIPLIER_20X,
    FS_SYMBOL_MULTIPLIER_50X,
    FS_STACKED_0_SYMBOL_A, // Stacked Symbols (Free Spins)
    FS_STACKED_1_SYMBOL_A,
    FS_STACKED_2_SYMBOL_A,
    FS_STACKED_3_SYMBOL_A,
    FS_STACKED_0_SYMBOL_B,
    FS_STACKED_1_SYMBOL_B,
    FS_STACKED_2_SYMBOL_B,
    FS_STACKED_3_SYMBOL_B,
    FS_STACKED_0_SYMBOL_CLUSTER,
    FS_STACKED_1_SYMBOL_CLUSTER,
    FS_STACKED_2_SYMBOL_CLUSTER,
    FS_STACKED_3_SYMBOL_CLUSTER,
    FS_COL_SYMBOL_WILD, // WILD (Color, Free Spins)
    FS_COL_SYMBOL_WILD_MULT, // Multipliers (Color, Free Spins)
    FS_COL_SYMBOL_OVERLAY_WILD, // Wild (Overlay, Color)
    FS_COL_SYMBOL_A, // Game Symbols (Color, Free Spins)
    FS_COL_SYMBOL_B,
    FS_COL_SYMBOL_C,
    FS_COL_SYMBOL_D,
    FS_COL_SYMBOL_E,
    FS_COL_SYMBOL_F,
    FS_COL_SYMBOL_G,
    FS_COL_SYMBOL_H,
    FS_COL_SYMBOL_I,
    FS_COL_SYMBOL_J,
    FS_COL_SYMBOL_K,
    FS_COL_SYMBOL_L,
    FS_COL_SYMBOL_BONUS, // Bonus (Color, Free Spins)
    FS_COL_SYMBOL_BONUS_TOP, // Bonus Top (Color, Free Spins)
    FS_COL_SYMBOL_BONUS_BOTTOM, // Bonus Bottom (Color, Free Spins)
    FS_COL_STACKED_0_SYMBOL_A, // Stacked Symbols (Color, Free Spins)
    FS_COL_STACKED_1_SYMBOL_A,
    FS_COL_STACKED_2_SYMBOL_A,
    FS_COL_STACKED_3_SYMBOL_A,
    FS_COL_STACKED_4_SYMBOL_A,
    FS_COL_STACKED_5_SYMBOL_A,
    FS_COL_STACKED_6_SYMBOL_A,
    FS_COL_STACKED_7_SYMBOL_A,
    FS_COL_STACKED_8_SYMBOL_A,
    FS_COL_STACKED_9_SYMBOL_A,
    FS_COL_STACKED_10_SYMBOL_A,
    FS_COL_STACKED_11_SYMBOL_A,
    FS_COL_STACKED_0_SYMBOL_B, // Stacked Symbols (Color, Free Spins)
    FS_COL_STACKED_1_SYMBOL_B,
    FS_COL_STACKED_2_SYMBOL_B,
    FS_COL_STACKED_3_SYMBOL_B,
    FS_COL_STACKED_4_SYMBOL_B,
    FS_COL_STACKED_5_SYMBOL_B,
    FS_COL_STACKED_6_SYMBOL_B,
    FS_COL_STACKED_7_SYMBOL_B,
    FS_COL_STACKED_8_SYMBOL_B,
    FS_COL_STACKED_9_SYMBOL_B,
    FS_COL_STACKED_10_SYMBOL_B,
    FS_COL_STACKED_11_SYMBOL_B,
    FS_COL_STACKED_0_SYMBOL_CLUSTER, // Stacked Symbols (Color, Free Spins)
    FS_COL_STACKED_1_SYMBOL_CLUSTER,
    FS_COL_STACKED_2_SYMBOL_CLUSTER,
    FS_COL_STACKED_3_SYMBOL_CLUSTER,
    FS_COL_STACKED_4_SYMBOL_CLUSTER,
    FS_COL_STACKED_5_SYMBOL_CLUSTER,
    FS_COL_STACKED_6_SYMBOL_CLUSTER,
    FS_COL_STACKED_7_SYMBOL_CLUSTER,
    FS_COL_STACKED_8_SYMBOL_CLUSTER,
    FS_COL_STACKED_9_SYMBOL_CLUSTER,
    FS_COL_STACKED_10_SYMBOL_CLUSTER,
    FS_COL_STACKED_11_SYMBOL_CLUSTER,
    /// <summary>
    /// COUNT equals the number of entries before it, currently 248. It is not a symbol itself and
    /// must stay last.
    /// </summary>
    COUNT
  }
}
