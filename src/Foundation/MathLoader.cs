using System.Collections.Generic;
using System.IO;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Base of the math documents a slot game loads (CombinationMathLoader, EvaluatorMathLoader):
	/// named reel strips, weight tables, weighted reels, value tables and custom data, which the
	/// math models read back by key.
	///
	/// Math document layout. Every number is little-endian (BinaryWriter); a string is a
	/// BinaryWriter string (7-bit encoded byte length, then UTF-8). The array families are those of
	/// PhantomBinaryUtil: "int" arrays carry an Int32 count, "FromInt16" and "FromBytes" arrays an
	/// Int16 count with Int16 or byte elements; a count equal to the minimum of its type marks a
	/// null array. A section count of short.MinValue means "no such section".
	///
	///   tag                 'S' 'G' then the type byte (BinaryFileType.MathLoader = 5;
	///                       BinaryFileType.PredeterminedMathLoader = 12 for EvaluatorMathLoader)
	///   version             Int32 (CombinationMathLoader.VERSION = 0x00010000)
	///   reel sets           [ReadReelSets] Int16 n, then n times: string key,
	///                       Read2DIntArrayFromInt16 strips (strips[reel][stop] = symbol id).
	///                       Read back by GetReelProbs(key), e.g. the models' ReelProbKeys "Main",
	///                       "Free".
	///   ... the CombinationMathLoader pay tables (see CombinationMathLoader.Read) ...
	///   weight tables       [ReadWeightTables] Int16 n, then n times: string key, Read2DIntArray
	///                       rows {unique id, weight}. Read back by GetWeightTable(key) as a
	///                       PhantomWeightTable; the models' WeightKeys name them.
	///   weighted reels      [ReadWeightedReelInfos] Int16 n, then n times: string key (the reel set
	///                       key it belongs to), Int32 row offset, Int16 reel count, then per reel a
	///                       Read2DIntArray of rows {stop index, weight}. A model draws the stop as
	///                       (weighted id + row offset + strip length) % strip length.
	///   long value tables   [ReadLongValueTables] Int16 n, then n times: string key, ReadInt64Array.
	///   value tables        [ReadValueTables] Int16 n, then n times: string key, ReadIntArray.
	///                       Read back by GetValueTable(key) as a List&lt;int&gt;; the models'
	///                       ValueKeys and FreeSpinKeys name them, and the pay evaluators read
	///                       "LinePayValues", "TotalPaylineMultiplier", "ExcludedSymbolCategories",
	///                       "PatternPayValues", "TotalPatternPayMultiplier" and
	///                       "ExcludedPatternPayCategories" from them.
	///   ... the rest of CombinationMathLoader.Read (scatter tables, payout data, custom data) ...
	/// </summary>
	public abstract class MathLoader
	{
		/// <summary>
		/// Which reel configuration a reel set index stands for; a game adds its own offsets to
		/// NORMAL.
		/// </summary>
		public enum ReelConfigDataType
		{
			NORMAL = 0,
		}

		/// <summary>
		/// Reel strips by reel set key: strips[reel][stop] = symbol id.
		/// </summary>
		protected Dictionary<string, int[][]> reelStrips;
		protected Dictionary<string, PhantomWeightTable> weightTables;
		protected Dictionary<string, WeightedReelInfo> weightedReelInfos;
		protected Dictionary<string, long[]> longValueTables;
		protected Dictionary<string, int[]> valueTables;
		/// <summary>
		/// Filled by a loader that reads custom data; values are int[], int[][], int[][][] … as
		/// tagged in the document.
		/// </summary>
		protected Dictionary<string, object> customData;

		protected MathLoader()
		{
			reelStrips = new Dictionary<string, int[][]>();
			weightTables = new Dictionary<string, PhantomWeightTable>();
			weightedReelInfos = new Dictionary<string, WeightedReelInfo>();
			longValueTables = new Dictionary<string, long[]>();
			valueTables = new Dictionary<string, int[]>();
			customData = new Dictionary<string, object>();
		}

		/// <summary>
		/// Keeps the name and path only; the derived loader parses the binary itself.
		/// </summary>
		protected MathLoader(string name, string filepath, byte[] binary) : this()
		{
			Name = name;
			FilePath = filepath;
		}

		public string Name { get; private set; }
		public string FilePath { get; private set; }

		public abstract void Read(BinaryReader reader);

		#region Sections of the document

		protected void ReadReelSets(BinaryReader reader)
		{
			short count = reader.ReadInt16();
			if (count == short.MinValue)
			{
				return;
			}
			for (int i = 0; i < count; i++)
			{
				string key = reader.ReadString();
				reelStrips[key] = PhantomBinaryUtil.Read2DIntArrayFromInt16(reader);
			}
		}

		protected void ReadWeightTables(BinaryReader reader)
		{
			short count = reader.ReadInt16();
			if (count == short.MinValue)
			{
				return;
			}
			for (int i = 0; i < count; i++)
			{
				string key = reader.ReadString();
				int[][] pairs = PhantomBinaryUtil.Read2DIntArray(reader);
				weightTables[key] = new PhantomWeightTable(pairs);
			}
		}

		protected void ReadWeightedReelInfos(BinaryReader reader)
		{
			short count = reader.ReadInt16();
			if (count == short.MinValue)
			{
				return;
			}
			for (int i = 0; i < count; i++)
			{
				string key = reader.ReadString();
				int rowOffset = reader.ReadInt32();
				short reels = reader.ReadInt16();
				PhantomWeightTable[] weights = new PhantomWeightTable[reels];
				for (int reel = 0; reel < reels; reel++)
				{
					weights[reel] = new PhantomWeightTable(PhantomBinaryUtil.Read2DIntArray(reader));
				}
				weightedReelInfos[key] = new WeightedReelInfo(rowOffset, weights);
			}
		}

		protected void ReadLongValueTables(BinaryReader reader)
		{
			short count = reader.ReadInt16();
			if (count == short.MinValue)
			{
				return;
			}
			for (int i = 0; i < count; i++)
			{
				string key = reader.ReadString();
				longValueTables[key] = PhantomBinaryUtil.ReadInt64Array(reader);
			}
		}

		protected void ReadValueTables(BinaryReader reader)
		{
			short count = reader.ReadInt16();
			if (count == short.MinValue)
			{
				return;
			}
			for (int i = 0; i < count; i++)
			{
				string key = reader.ReadString();
				valueTables[key] = PhantomBinaryUtil.ReadIntArray(reader);
			}
		}

		#endregion

		#region Lookups (every lookup hands out a copy, so callers may change what they get)

		/// <summary>
		/// The reel strips of a reel set, strips[reel][stop] = symbol id; null for an unknown key.
		/// </summary>
		public int[][] GetReelProbs(string key)
		{
			int[][] strips;
			if (key == null || !reelStrips.TryGetValue(key, out strips))
			{
				return null;
			}
			return CreateCopy(strips);
		}

		/// <summary>
		/// A clone of the named weight table, so drawing and removing entries never changes the
		/// loaded one; null for an unknown key.
		/// </summary>
		public PhantomWeightTable GetWeightTable(string key)
		{
			PhantomWeightTable table;
			if (key == null || !weightTables.TryGetValue(key, out table) || table == null)
			{
				return null;
			}
			return table.Clone();
		}

		/// <summary>
		/// The weighted stops of a reel set; null when the reel set has none.
		/// </summary>
		public WeightedReelInfo GetWeightedReelInfo(string key)
		{
			WeightedReelInfo info;
			if (key == null || !weightedReelInfos.TryGetValue(key, out info) || info == null)
			{
				return null;
			}
			return info.Clone();
		}

		/// <summary>
		/// The named value table; null for an unknown key.
		/// </summary>
		public List<int> GetValueTable(string key)
		{
			int[] values;
			if (key == null || !valueTables.TryGetValue(key, out values) || values == null)
			{
				return null;
			}
			return new List<int>(values);
		}

		public T GetCustomData<T>(string key)
		{
			object data;
			if (customData == null || key == null || !customData.TryGetValue(key, out data) || !(data is T))
			{
				return default(T);
			}
			return (T)data;
		}

		public int[] GetIntArray(string key)
		{
			int[] data = GetCustomData<int[]>(key);
			return data == null ? null : (int[])data.Clone();
		}

		public int[][] GetTwoDimensionalIntArray(string key)
		{
			return CreateCopy(GetCustomData<int[][]>(key));
		}

		public int[][][] GetThreeDimensionalIntArray(string key)
		{
			return CreateCopy(GetCustomData<int[][][]>(key));
		}

		#endregion

		#region Copies

		protected static int[][] CreateCopy(int[][] source)
		{
			if (source == null)
			{
				return null;
			}
			int[][] copy = new int[source.Length][];
			for (int i = 0; i < source.Length; i++)
			{
				copy[i] = source[i] == null ? null : (int[])source[i].Clone();
			}
			return copy;
		}

		protected static int[][][] CreateCopy(int[][][] source)
		{
			if (source == null)
			{
				return null;
			}
			int[][][] copy = new int[source.Length][][];
			for (int i = 0; i < source.Length; i++)
			{
				copy[i] = CreateCopy(source[i]);
			}
			return copy;
		}

		#endregion
	}
}
