/*
 * Keeps the state of the free-spin wheel and picks its prizes. The constructor registers the table
 * keys. InitMathVars resets the wheel to stage 0, and AdvanceWheelState cycles through four
 * stages, each loading its own wedge values. SetNextPrize reads those values using the current
 * stage's stop weights. The stage also sets how many free spins the first trigger awards, while
 * retriggers award none.
 */
using System.Collections.Generic;
using System.Linq;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FennoRix
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class FennoRixMathModel : HydraPhantomMathModel
	{
		private const string _STR_MAIN = "Main";
		private const string _STR_FREE = "Free";
		private const string _STR_FS_WILD_REEL_CONFIG = "FSWildReelConfig";
		private const string _STR_FS_AWARDED = "FreeSpinsAwarded";
		
		private const int _NUM_WHEEL_STAGES = 4;
		private const int _NUM_WHEEL_WEDGES = 20;
		private int _iCurrentWheelUpgradeStage = 0;
		/// <summary>
		/// Index i of both key arrays belongs to stage i, so each must keep four entries in step
		/// with _NUM_WHEEL_STAGES.
		/// </summary>
		private string[] _strWheelWeights = {"WheelStopWeights_1", "WheelStopWeights_2", "WheelStopWeights_3", "WheelStopWeights_4"};
		private string[] _strWheelValues = {"WheelValues_1", "WheelValues_2", "WheelValues_3", "WheelValues_4"};
		private int[] _iFullReelWild = new int[2];
		
		public int[] WheelWedges = new int [20];
		public int iPrizeWedgeID = -1;
		public int iPrizeType = -1;
		public long iPrizeValue = -1;
		public bool IsCheatingEnabled { get; set; }

		public FennoRixMathModel() : base()
		{
			ReelProbKeys.Add(_STR_MAIN);
			ReelProbKeys.Add(_STR_FREE);
			WeightKeys.Add(_STR_FS_WILD_REEL_CONFIG);
			
			foreach(string str in _strWheelWeights)
				WeightKeys.Add(str);
			
			foreach(string str in _strWheelValues)
				ValueKeys.Add(str);
			
			FreeSpinKeys.Add(_STR_FS_AWARDED);
			FreeSpinKeys.Add(_STR_FS_AWARDED);
		}
		
		public override void InitMathVars()
		{
			base.InitMathVars();
			SetWheelToOriginalState();
		}
		
		public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
		{
			return this.FreeSpinAwardMap[_iCurrentWheelUpgradeStage];
		}
		
		public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
		{
			return 0;
		}
		
		public void SetNextPrize(int iCheatInput)
		{
			// A cheat index is used only when cheating is enabled and the index lies from 0 to 19;
			// any other input falls back to a weighted draw from the current stage's stop weights.
			if(this.IsCheatingEnabled && iCheatInput >= 0 && iCheatInput < _NUM_WHEEL_WEDGES)
			{
				this.iPrizeWedgeID = iCheatInput;
			}
			else
			{
				this.iPrizeWedgeID = GetWeightTable(_strWheelWeights[_iCurrentWheelUpgradeStage]).GetWeightedRandomID();
			}
			
			this.iPrizeValue = this.WheelWedges[this.iPrizeWedgeID];
			// A positive value is cash (0), exactly -1 is ring of fire (2), and 0 or any other
			// negative value is bonus (1), matching the PRIZE_ ids in the enums file.
			this.iPrizeType = iPrizeValue > 0 ? 0 : iPrizeValue == -1 ? 2 : 1;
		}

		public void SetWheelToOriginalState()
		{
			_iCurrentWheelUpgradeStage = 0;
			WheelWedges = GetArrayList(_strWheelValues[0]).ToArray();
		}

		public void AdvanceWheelState()
		{
			_iCurrentWheelUpgradeStage++;
			// The stage wraps after the fourth, so stage 3 advances to 4 and is reset to 0.
			if(_iCurrentWheelUpgradeStage >= _NUM_WHEEL_STAGES)
			{
				_iCurrentWheelUpgradeStage = 0;
			}
			
			WheelWedges = GetArrayList(_strWheelValues[_iCurrentWheelUpgradeStage]).ToArray();
		}

		public int[] GetFullReelWildLocations() 
		{
			List<bool> gbObjsList = IntToBoolVector(GetWeightTable(_STR_FS_WILD_REEL_CONFIG).GetWeightedRandomID(), 5, true);
			
			// The first and last true entries among the five reels give the two wild reels. With
			// one true entry both slots hold it, and with none FindIndex gives -1 for both. The
			// same array is returned and overwritten on every call.
			_iFullReelWild[0] = gbObjsList.FindIndex(x => x == true);
			_iFullReelWild[1] = gbObjsList.FindLastIndex(x => x == true);
			
			return _iFullReelWild;
		}
	}
}
