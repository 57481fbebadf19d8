/*
 * Names the 32 index positions of the help-screen pieces. Each constant is a slot in
 * GorillaChiefHDAssetMap.pTextures_HelpPieces, and COORDS_COUNT (0x20, which is 32) sets that
 * array's length. The same names and values are repeated in GorillaChiefHDSlotEnums, so a change
 * here needs the same change there to keep both lookups pointing at the same piece.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD.FiveByFourHD.GorillaChiefHD {
using UnityEngine;

using Unity.IL2CPP.CompilerServices;
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class GorillaChiefHDHelpScreenEnums {
	/// <summary>
	/// Indexes 0 and 1 have names here, but the asset map leaves those two array slots unassigned.
	/// </summary>
	public const int COORDS_ReelPlate = 0;
	public const int COORDS_HelpPage = 1;
	public const int COORDS_Background = 2;
	public const int COORDS_ContinuedOnNextPage = 3;
	public const int COORDS_HighestWinnerPaidText = 4;
	public const int COORDS_LinePays = 5;
	public const int COORDS_WinLinesText = 6;
	public const int COORDS_WinLinesParagraph1 = 7;
	public const int COORDS_WinLinesParagraph2 = 8;
	public const int COORDS_WinLines = 9;
	public const int COORDS_PoweredBy = 10;
	public const int COORDS_GorillaChiefBonus = 11;
	public const int COORDS_Pg4Line1 = 12;
	public const int COORDS_Pg4Line2 = 13;
	public const int COORDS_Pg4Line3 = 14;
	public const int COORDS_Pg4Line4 = 15;
	public const int COORDS_Pg4Line5 = 16;
	public const int COORDS_Pg4Line6 = 17;
	public const int COORDS_Pg4WinningCombText = 18;
	public const int COORDS_Pg3HighestWinnerPaidText = 19;
	public const int COORDS_Continued = 20;
	public const int COORDS_Pg3WildText = 21;
	public const int COORDS_Pg3Zebra = 22;
	public const int COORDS_Pg3Iguana = 23;
	public const int COORDS_Pg3Butterfly = 24;
	public const int COORDS_Pg2WildText = 25;
	public const int COORDS_Pg2Wild = 26;
	public const int COORDS_Pg2Gorilla = 27;
	public const int COORDS_Pg2Chimp = 28;
	public const int COORDS_Pg2Cheetah = 29;
	public const int COORDS_Pg1Wild = 30;
	/// <summary>
	/// 0x1f is 31, the last valid index; COORDS_COUNT has to stay one above it or the array would
	/// be too short to hold this slot.
	/// </summary>
	public const int COORDS_Pg1Reveal = 0x1f;
	public const int COORDS_COUNT = 0x20;
}
}
