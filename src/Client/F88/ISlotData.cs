/*
 * A slot's ID and status, together with the slot status values and a regular or hidden slot type.
 */
namespace RENNOTIA.Client.F88
{
    public interface ISlotData
    {
        int ID { get; }
        SlotStatus Status { get; }
    }

    public enum SlotStatus
    {
        Hidden,
        Open,
        Locked,
        ComingSoon,
        Invisible
    }

    public enum SlotType
    {
        Regular,
        Hidden
    }
}
