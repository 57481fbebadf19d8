namespace RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator
{
	using System.Text;
	using System.Collections.Generic;

	/// <summary>
	/// Simple data storage for line pay value.
	/// </summary>
	public class LinePayData
	{
		/// <summary>
		/// PayingSymbols is stored as given and is not copied.
		/// </summary>
		public LinePayData(int iPay, int iMultiplier, List<int> iPayingSymbols)
		{
			this.Pay = iPay;
			this.Multiplier = iMultiplier;
			this.PayingSymbols = iPayingSymbols;
		}

		/// <summary>
		/// The value of the pay.
		/// </summary>
		public int Pay { get; private set; }

		/// <summary>
		/// The multiplier applied to the pay.
		/// </summary>
		public int Multiplier { get; private set; }

		/// <summary>
		/// List of symbols that contribute to the pay.
		/// </summary>
		public List<int> PayingSymbols { get; private set; }

		/// <summary>
		/// Convert this line pay data to a string.
		/// </summary>
		/// <returns>An output that shows the class fields and their values.</returns>
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append("Pay: " + this.Pay + ", Multiplier: " + this.Multiplier + ", Paying Symbols: [");

			for (int index = 0; index < this.PayingSymbols.Count; ++index)
			{
				sb.Append(this.PayingSymbols[index]);

				if (index != this.PayingSymbols.Count - 1)
				{
					sb.Append(",");
				}
			}

			sb.Append("]");

			return sb.ToString();
		}

	}
}
