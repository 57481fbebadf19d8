/*********************************************
 * 
 * Reel Streak Slot Enums
 * 
 * NOTE: This file was generated automatically by Phantom Assets. To change the
 * code here, please edit this file's .pasmap2 file.
 *
 */


namespace RENNOTIA.Foundation.Slot.Hydra.SpinStreak
{
/// <summary>
/// The reel and row counts here must agree with the reel set built in InitReelSet and with the
/// five-entry bSymbolLocked array.
/// </summary>
public class HydraSpinStreak5x3SlotEnums {
	public const int REEL_SET_MAIN			= 0;
	public const int REEL_SET_FREE			= 1;
	
	/// <summary>
	/// Equals the number of reel set IDs above, 0 and 1.
	/// </summary>
	public const int REEL_SET_COUNT			= 2;
	
	public const int NUM_REELS				= 5;
	public const int NUM_ROWS				= 3;
	
	public const int BONUS_RESPIN			= 0;
	
	// Phantom LabelRects
	public const int COORDS_SpinningStreak		= 0;
	public const int COORDS_COUNT = 1;
	
}
}
