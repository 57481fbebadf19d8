/*
 * Lists celebration styles. Default_None is 0, and COUNT, being last, is 10, the number of styles
 * before it including Default_None.
 */
namespace RENNOTIA.Foundation.Slot
{
    public enum SlotCelebrationStyles
    {
        Default_None,
        GameShow,
        EpicMale,
        Jenna,
        YoungMale,
        WMSGPlusDeluxe,
        BritishMale1,
        BritishFemale1,
        AmericanMale1,
        AmericanFemale1,
        COUNT
    }
}
