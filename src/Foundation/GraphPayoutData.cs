/*
 * Holds payout definitions for line, pattern, scatter and anyway pays. One constructor reads them
 * from a binary stream in a fixed order: two pay graphs, a scatter flag and scatter tables, then
 * anyway tables; the other takes prebuilt parts. Multiplier rows become dictionaries through
 * BuildMultiplierLookup, and flat key-value arrays become ID maps through IntArrayToDictionary.
 */
using RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// Holds data used to define payouts
/// </summary>
namespace RENNOTIA.Foundation
{
    public class GraphPayoutData
    {
        /// <summary>
        /// Raw multiplier rows as read; the public multiplier dictionaries are built from them, and
        /// the rows themselves are not exposed.
        /// </summary>
        private int[][] _iScatterPayMultiplierArray;
        private int[][] _iAnywayPayMultiplierArray;

        public GraphPayoutData(BinaryReader reader)
        {
            // Both dictionaries must exist before the reads below, since BuildMultiplierLookup
            // adds into them; they stay empty when the multiplier array is null.
            ScatterPayMultipliers   = new Dictionary<int, int>();
            AnywayPayMultipliers    = new Dictionary<int, int>();

            // Line and pattern pay graphs
            LinePayEvaluator        = LinePayGraph.BuildFromBinary(reader);
            // Both graphs use the same builder, so the stream holds the line graph immediately
            // followed by the pattern graph.
            PatternPayEvaluator     = LinePayGraph.BuildFromBinary(reader);

            // Scatter Pay
            ScatterPayMultiplicative    = reader.ReadBoolean();
            // The flat array is paired into a map; a null array yields an empty map rather than
            // null.
            ScatterPayIdMap             = IntArrayToDictionary(PhantomBinaryUtil.ReadIntArrayFromInt16(reader));
            ScatterPayCategories        = PhantomBinaryUtil.Read2DIntArrayFromBytes(reader);
            ScatterPayTable             = PhantomBinaryUtil.Read2DIntArrayFromInt16(reader);
            _iScatterPayMultiplierArray = PhantomBinaryUtil.Read2DIntArrayFromBytes(reader);
            BuildMultiplierLookup(_iScatterPayMultiplierArray, ScatterPayMultipliers);

            // Anyway Pay
            AnywayPayIdMap          = IntArrayToDictionary(PhantomBinaryUtil.ReadIntArrayFromInt16(reader));
            AnywayPayCategories     = PhantomBinaryUtil.Read2DIntArrayFromBytes(reader);
            AnywayPayTable          = PhantomBinaryUtil.Read2DIntArrayFromInt16(reader);
            _iAnywayPayMultiplierArray = PhantomBinaryUtil.Read2DIntArrayFromBytes(reader);
            BuildMultiplierLookup(_iAnywayPayMultiplierArray, AnywayPayMultipliers);
        }
        /// <summary>
        /// Use this constructor if you are getting your math data from another source other than
        /// a compiled math database.
        /// </summary>
        public GraphPayoutData(LinePayGraph lineGraph, LinePayGraph patternGraph,
                                Dictionary<int, int> anywayPayIdMap = null, int[][] anywayPayCategories = null, int[][] anywayPayTable = null,
                                Dictionary<int, int> scatterPayIdMap = null, int[][] scatterPayCategories = null, int[][] scatterPayTable = null)
        {
            // Arguments left null leave the matching properties null, unlike the stream
            // constructor, which always creates the maps; ScatterPayMultiplicative stays false.
            if (lineGraph != null)
                LinePayEvaluator = lineGraph;
            
            if (patternGraph != null)
                PatternPayEvaluator = patternGraph;

            // Categories and table are kept only when the ID map is given, and the multiplier map
            // starts empty since no multiplier rows are passed in.
            if (anywayPayIdMap != null)
            {
                AnywayPayIdMap = anywayPayIdMap;
                AnywayPayCategories = anywayPayCategories;
                AnywayPayTable = anywayPayTable;
                AnywayPayMultipliers = new Dictionary<int, int>();
            }
            
            if (scatterPayIdMap != null)
            {
                ScatterPayIdMap = scatterPayIdMap;
                ScatterPayCategories = scatterPayCategories;
                ScatterPayTable = scatterPayTable;
                ScatterPayMultipliers = new Dictionary<int, int>();
            }
        }

        public LinePayGraph LinePayEvaluator { get; private set; }
        public LinePayGraph PatternPayEvaluator { get; private set; }

        // Scatter Pay
        public bool ScatterPayMultiplicative { get; private set; }
        public Dictionary<int, int> ScatterPayIdMap { get; private set; }
        public int[][] ScatterPayCategories { get; private set; }
        public int[][] ScatterPayTable { get; private set; }
        public Dictionary<int, int> ScatterPayMultipliers { get; private set; }

        // Anyway Pay
        public Dictionary<int, int> AnywayPayIdMap { get; private set; }
        public int[][] AnywayPayCategories { get; private set; }
        public int[][] AnywayPayTable { get; private set; }
        public Dictionary<int, int> AnywayPayMultipliers { get; private set; }

        /// <summary>
        /// Adds one entry per row, taking element 0 as key and element 1 as value; a row [5, 3]
        /// maps symbol 5 to 3. A repeated symbol ID makes Dictionary.Add throw.
        /// </summary>
        private void BuildMultiplierLookup(int[][] iMultipliers, Dictionary<int, int> iLookup)
        {
            if (iMultipliers == null)
            {
                return;
            }

            for (int i = 0; i < iMultipliers.Length; ++i)
            {
                // First element is the symbol id
                // Second element is the multiplier
                iLookup.Add(iMultipliers[i][0], iMultipliers[i][1]);
            }
        }

        /// <summary>
        /// Reads the array two values at a time: [4, 0, 7, 1] gives {4: 0, 7: 1}. The array must
        /// have even length, since an odd length throws IndexOutOfRangeException on the final read,
        /// and a repeated key throws.
        /// </summary>
        private Dictionary<int, int> IntArrayToDictionary(int[] iMap)
        {
            Dictionary<int, int> iDictionary = new Dictionary<int, int>();

            if (iMap != null)
            {
                // iMap is organized in pairs
                for (int i = 0; i < iMap.Length; )
                {
                    int iKey = iMap[i++];
                    int iValue = iMap[i++];
                    iDictionary.Add(iKey, iValue);
                }
            }

            return iDictionary;
        }
    }
}
