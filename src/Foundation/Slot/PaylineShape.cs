/*
 * Holds one five-reel payline as the row for each reel, in reel order. GetRowForReel indexes the
 * array directly, so with the constructor's array a reel outside 0 to 4 throws
 * IndexOutOfRangeException. ToString leaves a trailing separator; for example, 1, 2, 3, 2, 1 gives
 * "1, 2, 3, 2, 1, ".
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	public class PaylineShape
	{
		//------------------------------------------------------------------
		public PaylineShape(int reel1, int reel2, int reel3, int reel4, int reel5)
		{
			paylineIndexes = new int[5];
			paylineIndexes[0] = reel1;
			paylineIndexes[1] = reel2;
			paylineIndexes[2] = reel3;
			paylineIndexes[3] = reel4;
			paylineIndexes[4] = reel5;
		}

		//------------------------------------------------------------------
		public int   GetRowForReel(int reel)
		{
			return paylineIndexes[reel];
		}

		//------------------------------------------------------------------
		public override string ToString()
		{
			string message = string.Empty;
			for (int i = 0; i < paylineIndexes.Length; i++)
			{
				message += (paylineIndexes[i]) + ", ";
			}
			return message;
		}

		public int[] paylineIndexes;
	}
}
