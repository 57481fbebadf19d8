using System.IO;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Math document whose pays are evaluated from pay graphs (GraphPayoutEvaluator). Layout, in
	/// the terms of MathLoader: tag with BinaryFileType.PredeterminedMathLoader, Int32 VERSION,
	/// reel sets, weight tables, weighted reels, long value tables, value tables, then Int16
	/// count of GraphPayoutData blocks (short.MinValue for none), each read by GraphPayoutData.
	/// </summary>
	public class EvaluatorMathLoader : MathLoader
	{
		public const int VERSION = (1*0x00010000);

		private GraphPayoutData[] _payoutData;

		/// <summary>
		/// For math built in code rather than loaded (see PROTOTYPE_EvaluatorMathLoader).
		/// </summary>
		protected EvaluatorMathLoader()
		{
		}

		public EvaluatorMathLoader(string name, string filepath, byte[] binary) : base(name, filepath, binary)
		{
			using (MemoryStream ms = new MemoryStream(binary))
			{
				using (BinaryReader reader = new BinaryReader(ms))
				{
					Read(reader);
				}
			}
		}

		public override void Read(BinaryReader reader)
		{
			PhantomBinaryUtil.ReadTag(reader, BinaryFileType.PredeterminedMathLoader);
			int declaredVersion = reader.ReadInt32();
			if (declaredVersion != VERSION)
			{
				throw new FileLoadException(
					string.Format("Invalid file version found \"{0}\", require \"{1}\".", declaredVersion, VERSION));
			}
			ReadReelSets(reader);
			ReadWeightTables(reader);
			ReadWeightedReelInfos(reader);
			ReadLongValueTables(reader);
			ReadValueTables(reader);

			short count = reader.ReadInt16();
			if (count == short.MinValue)
			{
				_payoutData = null;
				return;
			}
			GraphPayoutData[] payoutData = new GraphPayoutData[count];
			for (int i = 0; i < count; i++)
			{
				payoutData[i] = new GraphPayoutData(reader);
			}
			_payoutData = payoutData;
		}

		/// <summary>
		/// The payout data set at index; GraphPayoutEvaluator starts with 0 and may switch per
		/// reel set. Null when the document has none.
		/// </summary>
		public GraphPayoutData GetPayoutData(int index)
		{
			if (_payoutData == null || index < 0 || index >= _payoutData.Length)
			{
				return null;
			}
			return _payoutData[index];
		}

		protected void SetGraphPayoutData(GraphPayoutData[] payoutData)
		{
			_payoutData = payoutData;
		}
	}
}
