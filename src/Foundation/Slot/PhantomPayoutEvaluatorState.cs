using System;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Phantom payout evaluator state.
	/// </summary>
	public class PhantomPayoutEvaluatorState
	{
	
	    /// <summary>
	    /// Constructor
	    /// </summary>
	    /// <param name="reel"></param>
		public PhantomPayoutEvaluatorState(int reel)
		{
			// A node made with a reel index starts as a leaf until AddMatch decides otherwise. The
			// default constructor leaves reel at 0 and the flag false, so the head node gets
			// expanded.
			this.reel = reel;
			this.bLeafFlag = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RENNOTIA.Foundation.Slot.PhantomPayoutEvaluatorState"/> class.
		/// </summary>
		public PhantomPayoutEvaluatorState()
		{

		}
		
		/// <summary>
		/// Printing raw array information.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string str_possibleMatches = "POSSIBLE MATCHES\n";
			for (int match = 0; match < this.pListPossibleMatches.Size(); ++match)
			{
				str_possibleMatches += "\t\t" + this.pListPossibleMatches[match].ToString() + "\n";
			}
			
			string str_Children = string.Empty;
			for(int child = 0; child < this.pListChildren.Size(); ++child)
			{
				str_Children += this.pListChildren[child].ToString();
				if (child != this.pListChildren.Size() - 1)
				{
					str_Children += ", ";
				}
				else
				{
					str_Children += ".";
				}
			}
			
			string str_Result = string.Empty;
			str_Result += "\treel: " + this.reel.ToString() + "\n";
			str_Result += "\tbLeafFlag: " + this.bLeafFlag.ToString() + "\n";
			str_Result += "\tpListChildren: " + str_Children + "\n"; 
			str_Result += "\tpListPossibleMatches: " + str_possibleMatches + "\n";			
	
			return (str_Result);
		}
		
		/// <summary>
		/// Determines whether the specified <see cref="RENNOTIA.Foundation.Slot.PhantomPayoutEvaluatorState"/> is equal to the current <see cref="RENNOTIA.Foundation.Slot.PhantomPayoutEvaluatorState"/>.
		/// </summary>
		/// <param name="pState">P state.</param>
		/// <returns><c>true</c> if the specified <see cref="RENNOTIA.Foundation.Slot.PhantomPayoutEvaluatorState"/> is equal to the current
		/// <see cref="RENNOTIA.Foundation.Slot.PhantomPayoutEvaluatorState"/>; otherwise, <c>false</c>.</returns>
		public bool Equals(PhantomPayoutEvaluatorState pState) {
			if (pState == null)
			{
				return false;
			}
			
			return (this.reel == pState.reel && this.bLeafFlag == pState.bLeafFlag && 
				this.pListPossibleMatches.Equals(pState.pListPossibleMatches));
		}
		
		/// <summary>
		/// Adds the child.
		/// </summary>
		/// <param name="newSymbol">New symbol.</param>
		/// <param name="childID">Child ID.</param>
		public void AddChild(PhantomMathSymbol newSymbol, int childID)
		{
			while (newSymbol.GetIntValue() >= this.pListChildren.Size()) {
				this.pListChildren.Add(0);
			}
			
			this.pListChildren[newSymbol.GetIntValue()] = childID;
		}
		
		/// <summary>
		/// Adds the match.
		/// </summary>
		/// <param name="newCombo">New combo.</param>
		public void AddMatch(PhantomPaylineCombo newCombo)
		{
			this.pListPossibleMatches.Add(newCombo);
			this.bLeafFlag = (this.pListPossibleMatches.Size() < 1 || this.reel == newCombo.GetComboListSize());
		}
		
		/// <summary>
		/// Determines whether this instance is leaf.
		/// </summary>
		/// <returns><c>true</c> if this instance is leaf; otherwise, <c>false</c>.</returns>
		public bool IsLeaf()
		{
			return (this.bLeafFlag);
		}
		
		/// <summary>
		/// Makes the child.
		/// </summary>
		/// <returns>The child.</returns>
		/// <param name="childSymbol">Child symbol.</param>
		public PhantomPayoutEvaluatorState MakeChild(PhantomMathSymbol childSymbol)
		{
			PhantomPayoutEvaluatorState newChild = new PhantomPayoutEvaluatorState(this.reel + 1);
			
			for(int i = 0; i < this.pListPossibleMatches.Size(); ++i) {
				PhantomMathSymbol pSymtoMatch = pListPossibleMatches[i].GetSymbol(this.reel);
				
				if(childSymbol.Matches(pSymtoMatch) || pSymtoMatch.Equals(0)) {
					newChild.AddMatch(pListPossibleMatches[i]);
				}
			}
			
			return (newChild);
		}
		
		/// <summary>
		/// Gets the child.
		/// </summary>
		/// <returns>The child.</returns>
		/// <param name="symbolToFind">Symbol to find.</param>
		public int GetChild(PhantomMathSymbol symbolToFind)
		{
			return (this.pListChildren[symbolToFind.GetIntValue()]);
		}
		
		/// <summary>
		/// Gets the reel.
		/// </summary>
		/// <returns>The reel.</returns>
		public int GetReel()
		{
			return (this.reel);
		}
		
		/// <summary>
		/// Gets the match.
		/// </summary>
		/// <returns>The match.</returns>
		public PhantomPaylineCombo GetMatch()
		{
			return (this.pListPossibleMatches.Size() > 0 ? pListPossibleMatches.First() : NullPhantomPaylineCombo);
		}
		
		static PhantomPaylineCombo NullPhantomPaylineCombo = new PhantomPaylineCombo(-1, -1, -1L);
		private int reel;
		private bool bLeafFlag;
		private PhantomArrayList<PhantomPaylineCombo> pListPossibleMatches = new PhantomArrayList<PhantomPaylineCombo>();
		private PhantomArrayList<int> pListChildren = new PhantomArrayList<int>();
	}
}
