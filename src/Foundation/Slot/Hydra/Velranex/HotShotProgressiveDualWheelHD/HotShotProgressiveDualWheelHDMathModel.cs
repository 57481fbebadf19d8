/*
 * Extends the game-in-game math model with this game's reel sets and with weight and value tables
 * for a credit wheel, a free-spins wheel and a multiplier wheel that depends on the free-spins
 * value. Reel sets after the first two get random or cheated stops per reel. Each Setup method
 * stores a wedge index, so it must run before the layout and wedge getters that read that index.
 * The cheat fields replace the random picks.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotProgressiveDualWheelHD {
	using Assets.Plugins.SG.Foundation.SG.Foundation.Slot.MathFoundation;

    public class HotShotProgressiveDualWheelHDMathModel : GigMathModel {
        private const string FS_WHEEL = "FreeSpinsWheel_";
        private const string CRED_WHEEL = "CreditWheel_";
        private const string MULT_WHEEL = "MultWheel_";
        private const string WEIGHTS = "Weights";
        private const string VALUES = "Values";

        /// <summary>
        /// Array order gives the reel set index: 0 Main and 1 Free go to the base model, and 2 to 6
        /// are handled here.
        /// </summary>
        private string[] sReelSets = new string[] { "Main", "Free", "TB7", "DL", "DJTB7", "TJDB7", "7XB7" };
        /// <summary>
        /// Each entry forms a multiplier table key, for example "MultWheel_" + "10_" + "Weights".
        /// The free-spins wheel values must match these entries for the keys to be found.
        /// </summary>
        private string[] possibleFSValues = new string[] { "5_", "7_", "10_", "12_", "15_", "20_", "25_", "50_" };

        private int creditWedge;
        private int fsWedge;
        private int multWedge;

        /// <summary>
        /// Used in place of a random pick only while cheatingWheel is true.
        /// </summary>
        public int cheatCredWedge = -1;
        public int cheatFSWedge = -1;
        public int cheatMultWedge = -1;
        public bool cheatingWheel = false;

        public HotShotProgressiveDualWheelHDMathModel() {
            foreach (string sReelSet in this.sReelSets) {
                this.ReelProbKeys.Add(sReelSet);
            }

            // Weight Tables
            WeightKeys.Add(FS_WHEEL + WEIGHTS);
            ValueKeys.Add(FS_WHEEL + VALUES);

            WeightKeys.Add(CRED_WHEEL + WEIGHTS);
            ValueKeys.Add(CRED_WHEEL + VALUES);

            for(int i = 0; i < possibleFSValues.Length; i++) {
                WeightKeys.Add(MULT_WHEEL + possibleFSValues[i] + WEIGHTS);
                ValueKeys.Add(MULT_WHEEL + possibleFSValues[i] + VALUES);
            }
        }

        /// <summary>
        /// Reel sets 0 and 1 use the base model. For the others, a cheated spin returns the cheated
        /// stops; otherwise each reel gets its own random stop.
        /// </summary>
        public override int[] SetReelStops(int iReelSet) {
            if(iReelSet == 0 || iReelSet == 1) {
                return base.SetReelStops(iReelSet);
            }

            int iNumReels = this.ReelProbs[iReelSet].Length;
            int[] stops = new int[iNumReels];

            if(gigSpinCheated) {
                return GetCheatedReelStops(iReelSet);
            }

            for(int k = 0; k < iNumReels; k++) {
                stops[k] = this.GetRandomStopForReel(iReelSet, k);
            }
            return stops;
        }

        public void SetupFreeSpinsWheelSpin() {
            fsWedge = cheatingWheel ? cheatFSWedge : GetWeightTable(FS_WHEEL + WEIGHTS).GetWeightedRandomID();
            // Chooses the multiplier table by the value of the free-spins wedge, so fsWedge must
            // be set first. Example: a value of 10 reads "MultWheel_10_Weights".
            multWedge = cheatingWheel ? cheatMultWedge : GetWeightTable(MULT_WHEEL + GetArrayListValueAt(FS_WHEEL + VALUES, fsWedge) + "_" + WEIGHTS).GetWeightedRandomID();
        }

        public void SetupCreditWheelSpin() {
            creditWedge = cheatingWheel ? cheatCredWedge : GetWeightTable(CRED_WHEEL + WEIGHTS).GetWeightedRandomID();
        }

        public int[] GetCreditWheelLayout() {
            return GetArrayList(CRED_WHEEL + VALUES).ToArray();
        }

        public int[] GetFreeSpinWheelLayout() {
            return GetArrayList(FS_WHEEL + VALUES).ToArray();
        }

        public int[] GetMultWheelLayout() {
            // Reads fsWedge, so SetupFreeSpinsWheelSpin must have run first.
            return GetArrayList(MULT_WHEEL + GetArrayListValueAt(FS_WHEEL + VALUES, fsWedge) + "_" + VALUES).ToArray();
        }

        public PhantomWheelPrize GetWedgeForCreditWheel() {
            // Returns the wedge's value together with its index.
            int Value = GetArrayListValueAt(CRED_WHEEL + VALUES, creditWedge);
            return new PhantomWheelPrize(Value, creditWedge);
        }

        public PhantomWheelPrize GetWedgeForFSWheel() {
            int Value = GetArrayListValueAt(FS_WHEEL + VALUES, fsWedge);
            return new PhantomWheelPrize(Value, fsWedge);
        }

        public PhantomWheelPrize GetWedgeForMultWheel() {
            int mult = GetArrayListValueAt(MULT_WHEEL + GetArrayListValueAt(FS_WHEEL + VALUES, fsWedge) + "_" + VALUES, multWedge);
            return new PhantomWheelPrize(mult, multWedge);
        }
    }
}
