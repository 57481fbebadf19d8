/*
 * Extends the Hydra math model with the draws made on each spin: a revealed mystery symbol, a
 * progressive pick level, whether the envelope feature triggers, and how many random wilds appear.
 * A cheat value set through the properties can replace each draw. The constructor registers the
 * reel, weight, value and free-spin keys, and builds nine candidate wild positions.
 * SetMysteryReplacementSymbols makes the draws before handing over to the base replacement. Later
 * calls such as GetListRandomWilds, ShouldWeTriggerThePickem and GetJackpotMatchingPickScript read
 * that spin's results.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ZhenChan
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.DivideByZeroChecks, false)]
	public class ZhenChanMathModel : HydraPhantomMathModel {
		/// <summary>
		/// Names passed to GetWeightTable, GetArrayList and GetArrayListValueAt, registered with
		/// the base key lists in the constructor.
		/// </summary>
		private const string STR_CONST_MAIN = "Main";
		private const string STR_CONST_FREE = "Free";
		private const string STR_CONST_BASE_CLUMP_CHOICE = "BaseClumpChoice";
		private const string STR_CONST_FS_CLUMP_CHOICE = "FSClumpChoice";
		private const string STR_CONST_PROGRESSIVE_PICK_WEIGHTS = "ProgressivePickWeights";
		private const string STR_CONST_BANK_PROGRESSIVE_WEIGHTS = "BankProgressiveWeight";
		private const string STR_CONST_PROGRESSIVE_LEVEL_WEIGHT = "ProgressiveLevelWeight";
		private const string STR_CONST_RANDOM_WILDS_WEIGHTS = "FGRandomWildCount";
		private const string STR_CONST_BANKPROGRESSIVE_PRIZE_VALUES = "BankProgressivePrizeValues";
		private const string STR_CONST_PROGRESSIVE_PICK_PRIZE_VALUES = "ProgressivePickPrizeValues";
		private const string STR_CONST_FREE_SPIN_COUNT = "FSCount";
		private const int NUM_REELS = 5;
		private int iClumpChoice = (int)-1;
		private int iPickProgLevel = (int)0;
		/// <summary>
		/// Each cheat field uses -1 for no cheat; any value above -1 replaces the weighted draw.
		/// </summary>
		private int _iCheatPickProgLevel = -1;
		private int _iCheatNumberOfRandomWilds = -1;
		private int _iCheatRevealSymbol = -1;
		PhantomPrizeList<TypedSymbolPosition> positions_RandomWilds = null;
		private int iNumRandomWilds = 0;
		bool bWillTriggerEnvelopeFeature = false;
		bool _bCheatTriggerEnvelopeFeature = false;
		public bool WillTriggerEnvelopeFeature {
			get {
				return bWillTriggerEnvelopeFeature;
			}
		}
		public bool CheatTriggerEnvelopeFeature {
			get {
				return _bCheatTriggerEnvelopeFeature;
			}
			set {
				_bCheatTriggerEnvelopeFeature = value;
			}
		}
		public int CheatProgressiveLevel {
			get {
				return _iCheatPickProgLevel;
			}
			set {
				_iCheatPickProgLevel = value;
			}
		}
		public int CheatNumberOfRandomWilds {
			get {
				return _iCheatNumberOfRandomWilds;
			}
			set {
				_iCheatNumberOfRandomWilds = value;
			}
		}
		public int CheatRevealSymbol {
			get {
				return _iCheatRevealSymbol;
			}
			set {
				_iCheatRevealSymbol = value;
			}
		}
		public ZhenChanMathModel() : base() {
			ReelProbKeys.Add(STR_CONST_MAIN);
			ReelProbKeys.Add(STR_CONST_FREE);
			WeightKeys.Add(STR_CONST_BASE_CLUMP_CHOICE);
			WeightKeys.Add(STR_CONST_FS_CLUMP_CHOICE);
			WeightKeys.Add(STR_CONST_PROGRESSIVE_PICK_WEIGHTS);
			WeightKeys.Add(STR_CONST_BANK_PROGRESSIVE_WEIGHTS);
			WeightKeys.Add(STR_CONST_PROGRESSIVE_LEVEL_WEIGHT);
			WeightKeys.Add(STR_CONST_RANDOM_WILDS_WEIGHTS);
			ValueKeys.Add(STR_CONST_BANKPROGRESSIVE_PRIZE_VALUES);
			ValueKeys.Add(STR_CONST_PROGRESSIVE_PICK_PRIZE_VALUES);
			FreeSpinKeys.Add(STR_CONST_FREE_SPIN_COUNT);
			FreeSpinKeys.Add(STR_CONST_FREE_SPIN_COUNT);
			positions_RandomWilds = new PhantomPrizeList<TypedSymbolPosition>();
			// Nine candidate positions: reels 1 to 3 (the loop stops before NUM_REELS - 1 = 4) and
			// rows 1 to 3.
			for (int index = 1; index < NUM_REELS - 1; index++) {
				for (int jindex = 0; jindex < 3; jindex++) {
					positions_RandomWilds.Add(new TypedSymbolPosition(0, index, jindex + 1));
				}
			}
		}
		/// <summary>
		/// One retrigger spin per bonus symbol: 3 symbols give 3 spins.
		/// </summary>
		public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols) {
			return nBonusSymbols;
		}
		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins) {
			SetProgLevel();
			// The feature triggers when the cheat flag is set or the bank progressive table draws
			// any ID other than 0. SetProgLevel runs first, so every draw is fresh for this spin.
			bWillTriggerEnvelopeFeature = _bCheatTriggerEnvelopeFeature || (GetWeightTable(STR_CONST_BANK_PROGRESSIVE_WEIGHTS).GetWeightedRandomID() != 0);
			string strWeightTable = STR_CONST_BASE_CLUMP_CHOICE;
			if (bDoingFreeSpins) {
				strWeightTable = STR_CONST_FS_CLUMP_CHOICE;
			}
			// Free spins draw from the free-spin clump table, base spins from the base one.
			iClumpChoice = (_iCheatRevealSymbol > -1) ? _iCheatRevealSymbol : GetWeightTable(strWeightTable).GetWeightedRandomID();
			iNumRandomWilds = (_iCheatNumberOfRandomWilds > -1) ? _iCheatNumberOfRandomWilds : GetWeightTable(STR_CONST_RANDOM_WILDS_WEIGHTS).GetWeightedRandomID();
			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}
		/// <summary>
		/// On reel 0, when the envelope feature is not triggering, envelope IDs are swapped for
		/// plain symbols (14→11, 15→12, 16 and 17→13), so no envelope lands there. Every other case
		/// goes to the base replacement.
		/// </summary>
		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel) {
			int iRet = iClumpIndex;
			if ((iReel == 0) && !bWillTriggerEnvelopeFeature && SymbolIsAnEnvelope(iClumpIndex)) {
				iRet = MapEnvelopeSymbolIDToBaseSymbolID(iClumpIndex);
			}else {
				iRet = base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
			}
			return iRet;
		}
		public int GetSymbolToReveal() {
			return iClumpChoice;
		}
		/// <summary>
		/// Builds a pick pool. For each level i from 1 up to the prize-value count minus 1, it adds
		/// as many prizes of that level's value as the pick weight table gives ID i. Level 0 is
		/// never added. The pool is shuffled, then trimmed by GenerateResultScript.
		/// </summary>
		public PhantomPickemPrizeList GetJackpotMatchingPickScript() {
			int i = 0;
			int k = 0;
			PhantomPickemPrizeList ret;
			PhantomPickemPrizeList gen = new PhantomPickemPrizeList();
			for (i = 1; i < GetArrayList(STR_CONST_PROGRESSIVE_PICK_PRIZE_VALUES).Count; i++) {
				int iNumPrizes = GetWeightTable(STR_CONST_PROGRESSIVE_PICK_WEIGHTS).GetWeightForUniqueID(i);
				for (k = 0; k < iNumPrizes; k++) {
					gen.AddPrize(GetArrayListValueAt(STR_CONST_PROGRESSIVE_PICK_PRIZE_VALUES, i), i);
				}
			}
			gen.Shuffle();
			ret = GenerateResultScript(gen);
			return ret;
		}
		public long GetProgressivePrizeValue(int iProgressiveLevel) {
			return GetArrayListValueAt(STR_CONST_PROGRESSIVE_PICK_PRIZE_VALUES, iProgressiveLevel);
		}
		public long GetBankProgressivePrize() {
			return GetArrayListValueAt(STR_CONST_BANKPROGRESSIVE_PRIZE_VALUES, 1);
		}
		/// <summary>
		/// True when SetProgLevel drew any level other than 0 for this spin.
		/// </summary>
		public bool ShouldWeTriggerProgressivePickem() {
			return (iPickProgLevel == 0) ? false : true;
		}
		/// <summary>
		/// Shuffles the nine candidates and takes clones of the first iNumRandomWilds. The list is
		/// then reset so the next call draws from all nine again.
		/// </summary>
		public PhantomPrizeList<TypedSymbolPosition> GetListRandomWilds() {
			PhantomPrizeList<TypedSymbolPosition> ret = new PhantomPrizeList<TypedSymbolPosition>();
			positions_RandomWilds.Shuffle();
			for (int index = 0; index < iNumRandomWilds; index++) {
				ret.Add(positions_RandomWilds.GetNext().Clone());
			}
			positions_RandomWilds.Reset();
			return ret;
		}
		private void SetProgLevel() {
			iPickProgLevel = (_iCheatPickProgLevel > -1) ? _iCheatPickProgLevel : GetWeightTable(STR_CONST_PROGRESSIVE_LEVEL_WEIGHT).GetWeightedRandomID();
		}
		public bool ShouldWeTriggerThePickem() {
			return (iPickProgLevel > 0) ? true : false;
		}
		/// <summary>
		/// Walks the shuffled pool, keeping up to two prizes per level (NUM_REELS - 3 = 2). When a
		/// prize's level already has two, the walk ends only if the drawn level iPickProgLevel has
		/// two, appending a third prize of that level; otherwise that prize is skipped. For
		/// example, with pool 2,1,2,1,3,2 and level 2 drawn, it keeps 2,1,2,1,3. The sixth prize
		/// finds level 2 full, so a third level-2 prize is added and the walk ends.
		/// </summary>
		private PhantomPickemPrizeList GenerateResultScript(PhantomPickemPrizeList ppplGen) {
			int i = 0;
			int[] piPrizeCount = new int[NUM_REELS];
			PhantomPickemPrizeList ret = new PhantomPickemPrizeList();
			for (i = 0; i < ppplGen.prizes.Count; i++) {
				PhantomPickemPrize pplpTemp = (PhantomPickemPrize)ppplGen.GetNext();
				if (piPrizeCount[pplpTemp.iPrizeType] < NUM_REELS - 3) {
					ret.Add(pplpTemp);
					piPrizeCount[pplpTemp.iPrizeType]++;
				}else {
					if (piPrizeCount[iPickProgLevel] == NUM_REELS - 3) {
						ret.AddPrize(GetArrayListValueAt(STR_CONST_PROGRESSIVE_PICK_PRIZE_VALUES, iPickProgLevel), iPickProgLevel);
						break;
					}else continue;
				}
			}
			return ret;
		}
		/// <summary>
		/// Envelope symbols are IDs 14 to 17.
		/// </summary>
		private bool SymbolIsAnEnvelope(int iSymbolIndex) {
			bool bRet = false;
			if ((iSymbolIndex == 14) ||
			 (iSymbolIndex == 15) ||
			 (iSymbolIndex == 16) ||
			 (iSymbolIndex == 17)) {
				bRet = true;
			}
			return bRet;
		}
		private int MapEnvelopeSymbolIDToBaseSymbolID(int iEnvelopeSymbolID) {
			int iRet = iEnvelopeSymbolID;
			switch (iEnvelopeSymbolID) {
				case 16:
				case 17:
					iRet = 13;
					break;
				case 15:
					iRet = 12;
					break;
				case 14:
					iRet = 11;
					break;
				default:
					break;
			}
			return iRet;
		}
	}
}
