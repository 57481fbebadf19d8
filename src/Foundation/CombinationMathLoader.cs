using System.Collections.Generic;
using System.IO;
using System;

namespace RENNOTIA.Foundation {
	/// <summary>
	/// Combination math loader. This loader needs to deal with a lot of different variance
	/// //  models, depending on game feature. Therefore, PAYTABLE is kept separate to make it
	/// //  easy to work with in different settings
	/// </summary>
    public class CombinationMathLoader : MathLoader {
		/// <summary>
		/// Major version sits in the upper 16 bits, so version 1 is 65536; Read rejects any other
		/// value outright.
		/// </summary>
		public const int VERSION = (1*0x00010000);

		// Main internal data of the variance model.
		private int[][]         m_paytable; 
		private int[][]         m_payCategoryCombinations; 	// Pay categories by combination.
		private int[][]         m_payCategories; 			// Pay categories by pay.
		private int[][]         m_payPatternCombinations;	// Pay category patterns by pattern combination index order.
		private int[][]         m_patternPayCategories;		// Pay category order pay mapping by order.
		private int[][]         m_scatterCategories;		// Scatter pay categories by individual scatter pays.
		private int[][]         m_scatterPays; 				// Scatter pay tables.
		private int[][][]       m_scatterCombinations; 		// Scatter mapping categories
		private CombinationPayoutData[] m_payoutData;       // Payout/curve information

		/// <summary>
		/// The whole blob is parsed in the constructor, so a bad tag, version or truncated stream
		/// throws before the object exists.
		/// </summary>
		public CombinationMathLoader(string name, string filepath, byte[] binary) : base(name, filepath, binary) {
			using (MemoryStream ms = new MemoryStream(binary)) {
				using (BinaryReader reader = new BinaryReader(ms)) {
					Read(reader);
				}
			}
		}
		
		/// <summary>
		/// Gets the symbol pay array.
		/// </summary>
		/// <returns>The symbol pay array.</returns>
		/// <param name="idx">Unimplemented.</param>
		public virtual int[][] GetSymbolPayArray(int idx) {
			// Callers get a copy, so changing the returned arrays never alters the loaded pay
			// table; idx is ignored.
			return CreateCopy(m_paytable);
		}

		/// <summary>
		/// Gets the pay combination array.
		/// </summary>
		/// <returns>The pay combination array.</returns>
		public virtual int[][] GetPayCombinationArray() {
			return CreateCopy(m_payCategoryCombinations);
		}

		/// <summary>
		/// Gets the pay category array.
		/// </summary>
		/// <returns>The pay category array.</returns>
		public virtual int[][] GetPayCategoryArray() {
			return CreateCopy(m_payCategories);
		}

		/// <summary>
		/// Gets the pattern pay combination array.
		/// </summary>
		/// <returns>The pattern pay combination array.</returns>
		public virtual int[][] GetPatternPayCombinationArray() {
			return CreateCopy(m_payPatternCombinations);
		}

		/// <summary>
		/// Gets the pattern pay category array.
		/// </summary>
		/// <returns>The pattern pay category array.</returns>
		public virtual int[][] GetPatternPayCategoryArray() {
			return CreateCopy(m_patternPayCategories);
		}

		/// <summary>
		/// Gets the scatter category array.
		/// </summary>
		/// <returns>The scatter category array.</returns>
		public virtual int[][] GetScatterCategoryArray() {
			return CreateCopy(m_scatterCategories);
		}

		/// <summary>
		/// Gets the pay scatter pay array.
		/// </summary>
		/// <returns>The pay scatter pay array.</returns>
		public virtual int[][] GetPayScatterPayArray() {
			return CreateCopy(m_scatterPays);
		}

		/// <summary>
		/// Gets the scatter combination array.
		/// </summary>
		/// <returns>The scatter combination array.</returns>
		public virtual int[][][] GetScatterCombinationArray() {
			return CreateCopy(m_scatterCombinations);
		}

		/// <summary>
		/// Gets the multi payout data.
		/// </summary>
		/// <returns>The multi payout data.</returns>
		public virtual CombinationPayoutData[] GetMultiPayoutData() {
			// Each entry is cloned as well as the array, so callers cannot reach the loader's
			// payout data; this throws if the file marked payout data as absent and the field is
			// still null.
			CombinationPayoutData[] copy = new CombinationPayoutData[m_payoutData.Length];
			for (int i = 0; i < m_payoutData.Length; i++) {
				copy[i] = m_payoutData[i].Clone();
			}
			return copy;
		}

		/// <summary>
		/// Read the specified reader.
		/// 
		/// NOTE: This function needs to read the "declared" version, NOT members of this instance.  This is so that we
		/// can verify the data is in a SUPPORTED state before clobbering our internal data.
		/// </summary>
		/// <param name="reader">Reader.</param>
        public sealed override void Read(BinaryReader reader) {
			// The order of the reads below is the file layout; moving, adding or dropping any one
			// shifts every later field and misreads the rest of the stream.
			PhantomBinaryUtil.ReadTag(reader, BinaryFileType.MathLoader);
			int declaredVersion = reader.ReadInt32();
			if (declaredVersion != VERSION) {
				throw new FileLoadException(
					string.Format("Invalid file version found \"{0}\", require \"{1}\".", declaredVersion, VERSION));
			}

			// Read this out to keep backwards compatibility.
			this.ReadReelSets(reader);

			// Read the variance model data.
			m_paytable = PhantomBinaryUtil.Read2DIntArray(reader);
			// Some tables go through the FromBytes reader and others through the plain int reader;
			// each call must match how that table was written.
			m_payCategoryCombinations = PhantomBinaryUtil.Read2DIntArrayFromBytes(reader);
			m_payCategories = PhantomBinaryUtil.Read2DIntArrayFromBytes(reader);
			m_payPatternCombinations = PhantomBinaryUtil.Read2DIntArrayFromBytes(reader);
			m_patternPayCategories = PhantomBinaryUtil.Read2DIntArrayFromBytes(reader);
			this.ReadWeightTables(reader);
			this.ReadWeightedReelInfos(reader);
			this.ReadLongValueTables(reader);
			this.ReadValueTables(reader);
			m_scatterCategories = PhantomBinaryUtil.Read2DIntArrayFromBytes(reader);
			m_scatterPays = PhantomBinaryUtil.Read2DIntArray(reader);
			m_scatterCombinations = PhantomBinaryUtil.Read3DIntArrayFromBytes(reader);
			ReadMultiPayoutData(reader);
			this.ReadCustomData(reader);
		}
		
        private void ReadMultiPayoutData(BinaryReader reader) {
            // short.MinValue marks an absent block: the field is left unset (null) instead of
            // becoming an empty array.
            short payoutLength = reader.ReadInt16();
			if(payoutLength == short.MinValue) {
				return;
			}

            m_payoutData = new CombinationPayoutData[payoutLength];
            for (int i = 0; i < payoutLength; i++)
                m_payoutData[i] = new CombinationPayoutData(reader);
        }

		/// <summary>
		/// The numeric values are the type tags stored in the file, so existing members must keep
		/// their numbers.
		/// </summary>
		private enum CustomDataTypes
		{
			IntArray = 0,
			Int2DArray = 1,
			Int3DArray = 2,
			Int4DArray = 3,
			OohAahStops = 4,
			TripleGoldenCherriesWithSprinklesOnTopTrail = 5,
		}

		protected void ReadCustomData(BinaryReader reader)
		{
			// short.MinValue means no custom data at all, and customData is then left unassigned
			// by this method.
			short size = reader.ReadInt16();
			if (size == short.MinValue)
			{
				return;
			}
			customData = new Dictionary<string, object>(size);
			for (int i = 0; i < size; i++)
			{
				string key = reader.ReadString();
				// Any tag byte outside the enum reaches the default case and aborts the whole
				// load.
				byte CustomDataTypeByte = reader.ReadByte();
				CustomDataTypes customDataType = (CustomDataTypes)CustomDataTypeByte;

				object data;
				switch (customDataType)
				{
					case CustomDataTypes.IntArray:
					{
						data = PhantomBinaryUtil.ReadIntArray(reader);
					}
					break;
					case CustomDataTypes.Int2DArray:
						{
							data = PhantomBinaryUtil.Read2DIntArray(reader);
						}
						break;
					case CustomDataTypes.Int3DArray:
						{
							data = PhantomBinaryUtil.Read3DIntArray(reader);
						}
						break;
					case CustomDataTypes.Int4DArray:
						{
							data = PhantomBinaryUtil.Read4DIntArray(reader);
						}
						break;
					case CustomDataTypes.OohAahStops:
						{
							data = ReadOohAahStops(reader);
						}
						break;
					case CustomDataTypes.TripleGoldenCherriesWithSprinklesOnTopTrail:
						{
							data = ReadTripleGoldenCherriesWithSprinklesOnTopTrail(reader);
						}
						break;
					default:
						throw new Exception(string.Format("Unsupported data type {0} found.", customDataType));
				};
				// Add throws on a repeated key, so duplicate names in the file fail the load.
				customData.Add(key, data);
			}
		}

		/// <summary>
		/// Returns null when the path count is short.MinValue, so consumers must allow a null
		/// trail.
		/// </summary>
		private Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation.Node[][] ReadTripleGoldenCherriesWithSprinklesOnTopTrail(BinaryReader reader)
		{
			short paths = reader.ReadInt16();
			if (paths == short.MinValue)
			{
				return null;
			}
			Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation.Node[][] trailArray = new Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation.Node[paths][];

			for (int i = 0; i < paths; i++)
			{
				trailArray[i] = ReadTripleGoldenCherriesWithSprinklesOnTopTrailPath(reader);
			}

			return trailArray;
		}

		private Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation.Node[] ReadTripleGoldenCherriesWithSprinklesOnTopTrailPath(BinaryReader reader)
		{
			short pathLength = reader.ReadInt16();
			if (pathLength == short.MinValue)
			{
				return null;
			}
			Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation.Node[] paths = new Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation.Node[pathLength];
			for (int i = 0; i < pathLength; i++)
			{
				Byte nodeTypeByte = reader.ReadByte();
				// Unknown node type bytes fall back to a plain Node instead of failing, but that
				// node still reads its own data from the stream.
				Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation.Node.NodeTypes nodeType = (Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation.Node.NodeTypes)nodeTypeByte;
				Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation.Node node;
				switch (nodeType)
				{
					case Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation.Node.NodeTypes.ChoiceNode:
						node = new Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation.ChoiceNode();
						break;
					case Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation.Node.NodeTypes.JunctionNode:
						node = new Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation.JunctionNode();
						break;
					default:
						node = new Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation.Node();
						break;
				}
				// Each node reads its own payload, so the reader position depends on the concrete
				// node type chosen above.
				node.Read(reader);
				paths[i] = node;
			}

			return paths;
		}
		private Dictionary<long, long[]>[] ReadOohAahStops(BinaryReader reader)
		{
			// One dictionary per lane; short.MinValue yields null for the whole set, and a column
			// can also be null on its own.
			short lanes = reader.ReadInt16();
			if (lanes == short.MinValue)
			{
				return null;
			}
			Dictionary<long, long[]>[] stopsArray = new Dictionary<long, long[]>[lanes];

			for(int i = 0; i < lanes; i++) {
				stopsArray[i] = ReadOohAahStopsColumn(reader);
			}

			return stopsArray;
		}

		private Dictionary<long, long[]> ReadOohAahStopsColumn(BinaryReader reader)
		{
			short rows = reader.ReadInt16();
			if (rows == short.MinValue)
			{
				return null;
			}
			Dictionary<long, long[]> symbolReelLocations = new Dictionary<long, long[]>(rows);

			for (int i = 0; i < rows; i++)
			{
				long key = reader.ReadInt64();
				long[] reelLocations = PhantomBinaryUtil.ReadInt64Array(reader);
				// Duplicate keys within one column throw and abort the load.
				symbolReelLocations.Add(key, reelLocations);
			}

			return symbolReelLocations;
		}
	}
}
