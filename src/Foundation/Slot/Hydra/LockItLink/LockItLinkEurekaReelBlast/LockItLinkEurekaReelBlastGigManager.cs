/*
 * Base manager for the bonus sub-games. The constructor builds all 45 block patterns and measures
 * their screen rects against the main reel set. It keeps master and active sub-game lists and
 * starts inactive. Update and Draw do nothing until _isActive is set. When active, Update runs
 * UpdateBonus and then updates each active sub-game, and Draw draws each one in list order.
 * InitBonus and UpdateBonus are empty hooks left for subclasses.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class LockItLinkEurekaReelBlastGigManager
	{
		protected LockItLinkEurekaReelBlastAssetMap _assetMap_LLERB;

		protected LockItLinkEurekaReelBlastMathModel _mathModel_LLERB;

		/// <summary>
		/// Built in pattern order 0–44, so a pattern's position in this list equals its
		/// iPatternIndex; GetReelsetIndexFromPatternIndex relies on that.
		/// </summary>
		protected List<LockItLinkEurekaReelBlastDynamiteSymbolType> dynamiteSymbolTypes;

		/// <summary>
		/// Sub-game kind codes; the sub-game's Draw clips only for value 2.
		/// </summary>
		protected const int NONE = 0;

		protected const int DYNAMITE = 1;

		protected const int NOUGAT = 2;

		/// <summary>
		/// Substate codes for iSubstate; the numbers do not follow the listed order (SPIN is 5,
		/// INPUT is 6), and this class reads none of them.
		/// </summary>
		protected const int STATE_IDLE = -1;

		protected const int STATE_INTRO = 1;

		protected const int STATE_BANNER = 2;

		protected const int STATE_PRESSTOEXPLODE = 3;

		protected const int STATE_PRE_SPIN = 4;

		protected const int STATE_INPUT = 6;

		protected const int STATE_SPIN = 5;

		protected const int STATE_SPIN_COMPLETE = 12;

		protected const int STATE_FORMPATTERN = 13;

		protected const int STATE_EXIT = 14;

		protected const int STATE_INITIAL = 0;

		protected const int STATE_WAIT_REEL_STOP = 7;

		protected const int STATE_DO_COUNTUP = 8;

		protected const int STATE_PLAY_OUTRO = 9;

		protected const int STATE_PAY_AND_LEAVE = 10;

		protected const int STATE_LIMBO = 11;

		protected int iSubstate;

		/// <summary>
		/// Only the active list is updated and drawn here.
		/// </summary>
		protected List<LockItLinkEurekaReelBlastGIG> _list_Master;

		protected List<LockItLinkEurekaReelBlastGIG> _list_Active;

		protected LockItLinkEurekaReelBlastGIG _activeGig;

		protected bool _isActive;

		protected PhantomSprite _pSprite_DummyTimer;

		protected HydraReelSet _reelset_Main;

		public LockItLinkEurekaReelBlastGigManager(LockItLinkEurekaReelBlastAssetMap _assetMap, LockItLinkEurekaReelBlastMathModel _mathModel, HydraReelSet mainReelSet)
		{
			_reelset_Main = mainReelSet;
			// Runs before the asset map and math model are stored, since it needs only the reel
			// set; that reel set's symbols must already have positions because their current rects
			// are read.
			PopulateDynamiteData(mainReelSet);
			_assetMap_LLERB = _assetMap;
			_mathModel_LLERB = _mathModel;
			_list_Master = new List<LockItLinkEurekaReelBlastGIG>();
			_list_Active = new List<LockItLinkEurekaReelBlastGIG>();
			_pSprite_DummyTimer = new PhantomSprite();
			// Clears _isActive, so the manager starts inactive.
			IsActive();
		}

		public virtual void InitBonus(List<int> iDynamiteIndexes)
		{
		}

		public virtual void UpdateBonus()
		{
		}

		public virtual void Update()
		{
			if (_isActive)
			{
				int i = 0;
				// The bonus step runs before the sub-games update, so sub-games see state changed
				// in the same frame.
				UpdateBonus();
				for (i = 0; i < _list_Active.Count; i++)
				{
					_list_Active[i].Update();
				}
			}
		}

		/// <summary>
		/// Assumes three rows per reel with rows counted from 1, as the pattern start cells use.
		/// For example, reel 2 row 3 gives 6 + 2 = 8, and reel 0 row 1 gives 0. Reels 0–4 with rows
		/// 1–3 give 0–14.
		/// </summary>
		public int Get1x1Index(int reel, int row)
		{
			return reel * 3 + (row - 1);
		}

		public virtual void Draw()
		{
			if (_isActive)
			{
				int i = 0;
				for (i = 0; i < _list_Active.Count; i++)
				{
					_list_Active[i].Draw();
				}
			}
		}

		public virtual void IsActive()
		{
			_isActive = false;
		}

		protected bool IsContaining(List<int> list, int index)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] == index)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Matches with SlotSymbolPosition's == operator; returns false for an empty list.
		/// </summary>
		protected bool IsContaining(List<SlotSymbolPosition> list, SlotSymbolPosition symbol)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] == symbol)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sizes run from largest area (5×3) to smallest (1×2). Every placement of each listed size
		/// within reels 0–4 and rows 1–3 appears once; for example, 2×2 has 4 reel starts × 2 row
		/// starts = 8 entries. In total there are 1+2+2+3+4+4+6+8+5+10 = 45 patterns.
		/// </summary>
		private void PopulateDynamiteData(HydraReelSet reelset)
		{
			dynamiteSymbolTypes = new List<LockItLinkEurekaReelBlastDynamiteSymbolType>
			{
				new LockItLinkEurekaReelBlastDynamiteSymbolType(0, 5, 3, new SlotSymbolPosition(0, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(1, 4, 3, new SlotSymbolPosition(1, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(2, 4, 3, new SlotSymbolPosition(0, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(3, 5, 2, new SlotSymbolPosition(0, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(4, 5, 2, new SlotSymbolPosition(0, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(5, 3, 3, new SlotSymbolPosition(2, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(6, 3, 3, new SlotSymbolPosition(1, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(7, 3, 3, new SlotSymbolPosition(0, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(8, 4, 2, new SlotSymbolPosition(1, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(9, 4, 2, new SlotSymbolPosition(0, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(10, 4, 2, new SlotSymbolPosition(1, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(11, 4, 2, new SlotSymbolPosition(0, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(12, 2, 3, new SlotSymbolPosition(3, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(13, 2, 3, new SlotSymbolPosition(2, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(14, 2, 3, new SlotSymbolPosition(1, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(15, 2, 3, new SlotSymbolPosition(0, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(16, 3, 2, new SlotSymbolPosition(2, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(17, 3, 2, new SlotSymbolPosition(1, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(18, 3, 2, new SlotSymbolPosition(0, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(19, 3, 2, new SlotSymbolPosition(2, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(20, 3, 2, new SlotSymbolPosition(1, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(21, 3, 2, new SlotSymbolPosition(0, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(22, 2, 2, new SlotSymbolPosition(3, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(23, 2, 2, new SlotSymbolPosition(2, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(24, 2, 2, new SlotSymbolPosition(3, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(25, 2, 2, new SlotSymbolPosition(2, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(26, 2, 2, new SlotSymbolPosition(1, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(27, 2, 2, new SlotSymbolPosition(0, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(28, 2, 2, new SlotSymbolPosition(1, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(29, 2, 2, new SlotSymbolPosition(0, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(30, 1, 3, new SlotSymbolPosition(4, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(31, 1, 3, new SlotSymbolPosition(3, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(32, 1, 3, new SlotSymbolPosition(2, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(33, 1, 3, new SlotSymbolPosition(1, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(34, 1, 3, new SlotSymbolPosition(0, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(35, 1, 2, new SlotSymbolPosition(4, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(36, 1, 2, new SlotSymbolPosition(4, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(37, 1, 2, new SlotSymbolPosition(3, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(38, 1, 2, new SlotSymbolPosition(3, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(39, 1, 2, new SlotSymbolPosition(2, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(40, 1, 2, new SlotSymbolPosition(2, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(41, 1, 2, new SlotSymbolPosition(1, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(42, 1, 2, new SlotSymbolPosition(1, 1)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(43, 1, 2, new SlotSymbolPosition(0, 2)),
				new LockItLinkEurekaReelBlastDynamiteSymbolType(44, 1, 2, new SlotSymbolPosition(0, 1))
			};
			// Rects and centers are fixed from reel positions at construction time; they are not
			// recomputed later in this class.
			foreach (LockItLinkEurekaReelBlastDynamiteSymbolType dynamiteSymbolType in dynamiteSymbolTypes)
			{
				dynamiteSymbolType.CalculateMidPoint(reelset);
			}
		}

		/// <summary>
		/// The index is used directly as a list position, so it must be 0–44; other values are out
		/// of the list's range.
		/// </summary>
		protected int GetReelsetIndexFromPatternIndex(int index)
		{
			return dynamiteSymbolTypes[index].iReelSetIndex;
		}
	}
}
