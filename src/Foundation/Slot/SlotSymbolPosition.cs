namespace RENNOTIA.Foundation.Slot
{
	public class SlotSymbolPosition
	{
		public int reel;
		public int row;

		public SlotSymbolPosition()
		{
			this.reel = 0;
			this.row = 0;
		}

		public SlotSymbolPosition(int reel, int row)
		{
			this.reel = reel;
			this.row = row;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			SlotSymbolPosition item = obj as SlotSymbolPosition;
			
			if ((object)item == null)
				return false;
			
			return this.reel == item.reel && this.row == item.row;
		}
		
		/// <summary>
		/// Compares by value with null handled, matching Equals, so two different instances with
		/// the same reel and row are equal.
		/// </summary>
		public static bool operator ==(SlotSymbolPosition a, SlotSymbolPosition b)
		{
			// If both are null, or both are same instance, return true.
			if (System.Object.ReferenceEquals(a, b))
			{
				return true;
			}
			
			// If one is null, but not both, return false.
			if (((object)a == null) || ((object)b == null))
			{
				// Casts to object so the check does not call this operator again and recurse.
				return false;
			}
			
			// Return true if the values match:
			return a.reel == b.reel && a.row == b.row;
		}
		
		public static bool operator !=(SlotSymbolPosition a, SlotSymbolPosition b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Bit-shift the reel and row and return as an int.
		/// Each possible slot configuration will provide a unique hash,
		/// but it also allot for unused bits between values (e.g. Slot_3x5 uses
		/// 4 bits for row but only requires 3) so its not a space efficient way
		/// to store any array that won't grow based on these two values.
		/// </summary>
		/// <returns>The code.</returns>
		public override int GetHashCode()
		{
			// Row takes the low 12 bits and reel the bits above; e.g. reel 2 row 3 gives 8195.
			// Keys stay distinct only while row is below 4096.
			return ((this.reel << 12) | this.row);
		}

		public override string ToString()
		{
			return string.Format ( "Reel: " + this.reel.ToString() + " Row: " + this.row.ToString() );
		}

		public SlotSymbolPosition Clone()
		{
			SlotSymbolPosition newSlotGamePosition = 
				new SlotSymbolPosition(this.reel, this.row);
			return newSlotGamePosition;
		}

	} // class
} // namespace
