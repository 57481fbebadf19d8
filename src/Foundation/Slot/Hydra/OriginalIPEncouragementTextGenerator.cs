/*
 * Supplies eleven default base-game encouragement lines, with a no-repeat index generator sized to
 * the list.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class OriginalIPEncouragementTextGenerator : EncouragementTextGenerator
	{
		public OriginalIPEncouragementTextGenerator()
		{	
			_strings_DefaultBaseGame = new List<string>()
			{
				"Good luck!",
				"Happy Spinning!",
				"Win! Win! Win!",
				"You gotta spend big to win big!",
				"Spin to win!",
				"Keep winning!",
				"Best of luck!",
				"Luck!",
				"Cash is coming your way!",
				"Don't stop now!",
				"Big wins are around the corner!",
			};
			
			_rwr_DefaultBaseGame = new RandomWithoutRepeat(0, _strings_DefaultBaseGame.Count);
		}
	}
}
