/*
 * Plain holder for a reel id, a direction and the HydraReelSet they apply to, all set once in the
 * constructor.
 */
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.TowersOfTheTemple
{
	[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
public class TowersOfTheTempleShiftParameters
	{
		public int iReelID;

		public int iDirection;

		public HydraReelSet pSet;

		public TowersOfTheTempleShiftParameters(int reelID, int direction, HydraReelSet set)
		{
			this.iReelID = reelID;
			this.iDirection = direction;
			this.pSet = set;
		}
	}
}
