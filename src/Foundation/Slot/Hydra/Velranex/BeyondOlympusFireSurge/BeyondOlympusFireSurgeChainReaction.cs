/*
 * Holds an array of position ids behind a plain get/set property. The array reference is stored
 * exactly as given, so the caller and this object share it, and it stays null until it is set.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BeyondOlympusFireSurge
{
    //////////////////////////////////////////////////////////////////////////////////////////////////
    // BeyondOlympusFireSurgeChainReaction
    /////////////////////////////////////////////////////////////////////////////////////////////////
    public class BeyondOlympusFireSurgeChainReaction
    {
        private int[] _iarrPossiblePositionIds;

	    public int[] IarrPossiblePositionIds
	    {
		    get { return _iarrPossiblePositionIds; }
		    set { _iarrPossiblePositionIds = value; }
	    }
    }
}
