using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Picks encouragement text for each spin, tracking base game versus free spins through slot
	/// events, so it must be built before free spins can start.
	/// </summary>
	public class EncouragementTextGenerator
	{
		//arrays of added strings like "Trigger Treasure Tumble"
		protected List<string> _strings_Added;

		//arrays of the strings used in the game that always plays
		protected List<string> _strings_DefaultBaseGame = new List<string>{"Good Luck!"};
		protected List<string> _strings_DefaultFreeSpins = new List<string>{"Bonus Reels In Play"};

		//this is what makes sure you don't get the exact same text every single spin
		protected RandomWithoutRepeat _rwr_Added;
		/// <summary>
		/// Range 0..1 covers the single default entry; every method that changes a list rebuilds
		/// its RandomWithoutRepeat so the range matches the new count.
		/// </summary>
		protected RandomWithoutRepeat _rwr_DefaultBaseGame = new RandomWithoutRepeat(0, 1);
		protected RandomWithoutRepeat _rwr_DefaultFreeSpins = new RandomWithoutRepeat(0, 1);

		//need to know if we are playing the base game or free spins
		private bool _bDoingFreeSpins;

		/// <summary>
		/// Registers event listeners on construction, so each instance stays subscribed to the
		/// dispatcher.
		/// </summary>
		public EncouragementTextGenerator()
		{
			AddSlotEventListeners();
		}

		private void AddSlotEventListeners()
		{
			SlotGameEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED, HandleFreeSpinsStarted);
			SlotGameEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED , HandleFreeSpinsEnded);
		}

		private void HandleFreeSpinsStarted(SlotEvent e)
		{
			_bDoingFreeSpins = true;
		}

		private void HandleFreeSpinsEnded(SlotEvent e)
		{
			_bDoingFreeSpins = false;
		}

		//if you want to replace the default base game text with a completely new set of text
		//for things like "Congratulations, Good Luck", "Good Luck!", "Go for the Jackpot", etc
		//If activating this, handle resetting the game back to the original if that's needed
		public virtual void ReplaceDefaultBaseGameText(string[] strings_BaseText)
		{
			// An empty array here leaves a zero-sized range, and GetText would then index an empty
			// list.
			_strings_DefaultBaseGame = strings_BaseText.ToList();
			_rwr_DefaultBaseGame = new RandomWithoutRepeat(0, _strings_DefaultBaseGame.Count);
		}

		//if you want to replace the default free spins text with a completely new set of text
		//for things like "Bonus Reels In Play", "Good luck on your free spins", "Congratulations on your free spins", etc
		//If activating this, handle resetting the game back to the original if that's needed
		public virtual void ReplaceDefaultFreeSpinsText(string[] strings_FreeText)
		{
			_strings_DefaultFreeSpins = strings_FreeText.ToList();
			_rwr_DefaultFreeSpins = new RandomWithoutRepeat(0, _strings_DefaultFreeSpins.Count);
		}

		//if you want to add to the existing defaults for the base game
		public virtual void AddToDefaultBaseGameText(string[] strings_BaseText)
		{
			_strings_DefaultBaseGame.AddRange(strings_BaseText.ToList());
			_rwr_DefaultBaseGame = new RandomWithoutRepeat(0, _strings_DefaultBaseGame.Count);
		}

		//if you want to add to the existing defaults for the free spins
		public virtual void AddToDefaultFreeSpinsText(string[] strings_FreeText)
		{
			_strings_DefaultFreeSpins.AddRange(strings_FreeText.ToList());
			_rwr_DefaultFreeSpins = new RandomWithoutRepeat(0, _strings_DefaultFreeSpins.Count);
		}

		//if you have much more useful text for the game that shows up only during the base game
		public virtual void AddGameSpecificText(string[] strings_Text)
		{
			if(_strings_Added == null)
			{
				_strings_Added = strings_Text.ToList();
			}
			else
			{
				_strings_Added.AddRange(strings_Text.ToList());
			}

			_rwr_Added = new RandomWithoutRepeat(0, _strings_Added.Count);
		}

		/// <summary>
		/// iRange sets the odds of using default text once game text exists, e.g. 2 gives 1 in 2
		/// and 4 gives 1 in 4. An iRange of 1 or less always picks the defaults.
		/// </summary>
		public virtual string GetText(int iRange = 2)
		{
			//if there's no game specific text, or 1/2 odds, your encouragement text will be the default
			if(_strings_Added == null || UnityEngine.Random.Range(0, iRange) == 0)
			{
				if(!_bDoingFreeSpins)
				{
					return _strings_DefaultBaseGame[_rwr_DefaultBaseGame.GetNextIndex()];
				}
				return _strings_DefaultFreeSpins[_rwr_DefaultFreeSpins.GetNextIndex()];
			}
			//want the game specific stuff
			else
			{
				// Only reached once AddGameSpecificText has run, so _rwr_Added is set by then.
				// Added text is used in free spins too, not only in the base game.
				return _strings_Added[_rwr_Added.GetNextIndex()];
			}
		}
	} //end of class
} //end of namespace
