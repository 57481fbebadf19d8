/*
 * Lists machine layouts as one enum whose values are positions: PHANTOM_5X3 is 0 and each later
 * name is one more, so OBDEREL_5X3 is 2 and ADVENTURE is 46.
 */
namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Machine layouts. LAST must remain final so that it equals the layout count, which is 47
    /// here.
    /// </summary>
    public enum SlotTypes
    {
        PHANTOM_5X3,
        PHANTOM_5X4,
        OBDEREL_5X3,
        OBDEREL_5X4,
        UNITY_5X3,
        UNITY_5X4,
        OBDEREL_CLASSIC_5X3,
        OBDEREL_MECHANICAL_5X3,
        OBDEREL_MECHANICAL_5X3_TYPE2,
        OBDEREL_CLASSIC_REI,
        OBDEREL_CLASSIC_RII,
        OBDEREL_CLASSIC_9S,
        OBDEREL_CLASSIC_GW,
        OBDEREL_CLASSIC_MAS,
        OBDEREL_MECHANICAL_3X3,
        PHANTOM_HEX,
        OBDEREL_UNITY_5X3_CASCADE,
        OBDEREL_5X4_HHSR,
        OBDEREL_CLASSIC_ATG,
        OBDEREL_MONEYBURST_WIDE,
        OBDEREL_MONEYBURST_NARROW,
        OBDEREL_WIN_IT_AGAIN,
        ADVENTURE5_5X3,
        OBDEREL_5X3_SJP,
        OBDEREL_G_PLUS_DELUXE,
		OBDEREL_G_PLUS_DELUXE_BS,
        OBDEREL_G_PLUS_DELUXE_5OAKU,
        PHANTOM_PLUS_5X3,
        PHANTOM_PLUS_5X4,
        OBDEREL_UNITY_5X3_CASCADE_CF,
        OBDEREL_RRD,
        PHANTOM_PLUS_TOP_SHELF,
        OBDEREL_5X4_WIDE_CASE,
        OBDEREL_5X3_WIDE_CASE,
        OBDEREL_5x3_HHP,
        OBDEREL_COLOSSAL_REELS,
        OBDEREL_5X4_HHSR_CANVAS,
        OBDEREL_5X4_LF,
        OBDEREL_G_PLUS_DELUXE_5X4,
        OBDEREL_5X3_SJP_RETAIL,
        OBDEREL_5X3_WRAP_AROUND,
        OBDEREL_COLOSSAL_KISS,
        OBDEREL_UNITY_5X3_CASCADE_v2,
        OBDEREL_CLASSIC_GENERIC,
        OBDEREL_5X4_WIDE_CASE_SS,
        OBDEREL_5X3_WIDE_CASE_SPINSTREAK,
        /// <summary>
        /// A new layout belongs just above LAST. Inserting one anywhere else shifts every later
        /// value, which changes the meaning of any number already stored or sent for those layouts.
        /// </summary>
        ADVENTURE,
        LAST
    }
}
