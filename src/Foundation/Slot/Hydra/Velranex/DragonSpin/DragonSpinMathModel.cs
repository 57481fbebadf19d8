/*
 * Prepares each spin's randomness for one slot game on top of the base math model. It draws stops
 * for eight reel sets, finds where overlay symbols sit on the first and fifth main reels, and
 * builds the live reel strips. On each spin, SetReelProbs calls SetMysteryReplacementSymbols,
 * which picks the mystery pattern and symbols and then calls InitOverlayCalc for stops and
 * overlays. SetReelProbs then checks for a bonus and copies SavedReelProbs into ReelProbs through
 * GetMysteryReplacementSymbol. The other public methods draw feature outcomes from named weight
 * tables, and the cheat setters store flags that the next matching draw reads. All of this shares
 * instance fields, so the order of calls matters.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class DragonSpinMathModel : HydraPhantomMathModel
	{
		/// <summary>
		/// Names of weight tables that the constructor registers in WeightKeys and that later code
		/// reads through GetWeightTable.
		/// </summary>
		private const string ACTIVETG = "ActiveTG";
		private const string EXPLODING_WILD = "Exploding_Wild";
		private const string LOCKING_WILD_WEIGHTS = "Locking_Wild_Weights";
		private const string MYSTERY_PATTERN_WEIGHTS = "Mystery_Pattern_Weights";
		private const string MYSTERYSYMBOL_2_WEIGHTS = "MysterySymbol_2_Weights";
		private const string MYSTERYSYMBOL_3_WEIGHTS = "MysterySymbol_3_Weights";
		private const string JACKPOTLIST_WEIGHTS = "JackpotList_Weights";
		private const string FREEGAME_PICK = "FreeGame_Pick";
		private const string JACKPOT_TRIGGER = "Jackpot_Trigger";
		private const string JACKPOT_PRIZE_WEIGHT = "Jackpot_Prize_Weight";
		private const string LOCKINGANDEXPLODING_MS = "LockingAndExploding_MS";

		/// <summary>
		/// Names of value lists that the constructor registers in ValueKeys and that later code
		/// reads through GetArrayListValueAt.
		/// </summary>
		private const string JACKPOT_PRIZE = "Jackpot_Prize";
		private const string FS_COUNT = "FS_Count";
		private const string MYSTERY_PATTERN = "Mystery_Pattern";
		private const string LOCKING_WILD_0 = "Locking_Wild_0";
		private const string LOCKING_WILD_1 = "Locking_Wild_1";
		private const string LOCKING_WILD_2 = "Locking_Wild_2";
		private const string LOCKING_WILD_3 = "Locking_Wild_3";
		private const string LOCKING_WILD_4 = "Locking_Wild_4";
		private const string LOCKING_WILD_5 = "Locking_Wild_5";
		private const string LOCKING_WILD_6 = "Locking_Wild_6";
		private const string LOCKING_WILD_7 = "Locking_Wild_7";
		private const string LOCKING_WILD_8 = "Locking_Wild_8";
		private const string LOCKING_WILD_9 = "Locking_Wild_9";
		private const string LOCKING_WILD_10 = "Locking_Wild_10";
		private const string LOCKING_WILD_11 = "Locking_Wild_11";
		private const string LOCKING_WILD_12 = "Locking_Wild_12";
		private const string LOCKING_WILD_13 = "Locking_Wild_13";
		private const string LOCKING_WILD_14 = "Locking_Wild_14";
		/// <summary>
		/// Joined with a drawn table ID to pick one of the Locking_Wild_0 to Locking_Wild_14 lists,
		/// so those lists must stay numbered without gaps.
		/// </summary>
		private const string LOCKING_WILD_PREFIX = "Locking_Wild_";
		private const string REEL_BLAST_MS = "Reel_Blast_MS";

		/// <summary>
		/// Row of the Mystery_Pattern value list chosen for the current base spin.
		/// </summary>
		private int _iMysteryPatternID;
		/// <summary>
		/// Last symbol that GetMysteryReplacementSymbol chose for a mystery entry.
		/// </summary>
		private int _iClumpPick;
		/// <summary>
		/// Working cursors for the overlay scans: main-strip and overlay-strip indices for reels
		/// one and five.
		/// </summary>
		private int _iMainReelOneID;
		private int _iOverlayReelOneID;
		private int _iMainReelFiveID;
		private int _iOverlayReelFiveID;
		/// <summary>
		/// Single symbol returned for every mystery entry on the blast reel sets (4 to 7) during a
		/// spin.
		/// </summary>
		private int _iReelBlast_MS;
		/// <summary>
		/// Main-strip symbol found at the window position where an overlay landed;
		/// GetSymbolUnderOverlay returns it.
		/// </summary>
		private int _iSymbolUnderOverlay_R1;
		private int _iSymbolUnderOverlay_R5;
		private int _iOverlayLandedInWindowPos_R1;
		private int _iOverlayLandedInWindowPos_R5;
		private int _iPicturePaySymbol;
		private int _iNumOfCheatedExplodingWilds;
		private int _iLandOverlayCheatReel;
		private int _iWinner;
		private int _iLWildIndex;
		private int _iCheatNumOfLWilds;
		/// <summary>
		/// Single symbol returned for every mystery entry on the free reel sets (2 and 3).
		/// </summary>
		private int _iReelFree_MS;

		private bool _bPicturePaySizeFour;
		private bool _bCheatExplodingWilds;
		private bool _bTwoSymbols;
		private bool _bThreeSymbols;
		private bool _bReelBlast;
		private bool _bOverlayLandedOnReel1;
		private bool _bOverlayLandedOnReel5;
		private bool _bCheatPicturePayEnabled;
		private bool _bCheatingPicturePay;
		private bool _bJackpotEnabled;
		private bool _bLandOneOverlaySymbol;
		private bool _bReelFree;
		private bool _bCheatingJackpot;
		private bool _bCheatLockingWild;
		private bool _bBonusTriggered;

		/// <summary>
		/// Kept across calls of GetLockingWildList, so positions drawn earlier in one sequence stay
		/// out of later draws.
		/// </summary>
		private PhantomWeightTable _pwtLockingPosWeights = new PhantomWeightTable();

		/// <summary>
		/// One base-5 digit per reel after the decode and swap; the digit chooses which mystery
		/// symbol that reel gets.
		/// </summary>
		private int[] _iMysteryPatternList = new int[5];
		private int[] _iTwoMysterySymbols = new int[2];
		private int[] _iThreeMysterySymbols = new int[3];
		/// <summary>
		/// Five per-call locking wild counts, filled when a sequence starts.
		/// </summary>
		private int[] _iNumLockingWilds = new int[5];

		/// <summary>
		/// Main-strip indices that carry an overlay for reels one and five; SetReelProbs writes 11
		/// at these indices.
		/// </summary>
		private PhantomArrayList<int> _iOverlayPosReelOne = new PhantomArrayList<int>();
		private PhantomArrayList<int> _iOverlayPosReelFive = new PhantomArrayList<int>();

		// [reel set][reel][pos]
		private int[][] _iReelStops = new int[8][] {
			new int[5], new int[5], new int[5], new int[5], new int[5], new int[5], new int[5], new int[5]
		};

		/// <summary>
		/// The position of each key matters. ReelProbKeys order fixes the reel-set indices used
		/// elsewhere: 0 main, 1 overlay, 2 and 3 free, 4 to 7 blast.
		/// </summary>
		public DragonSpinMathModel()
		{
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Overlay");
			ReelProbKeys.Add("Free");
			ReelProbKeys.Add("Free");
			ReelProbKeys.Add("Reel_Blast");
			ReelProbKeys.Add("Reel_Blast");
			ReelProbKeys.Add("Reel_Blast");
			ReelProbKeys.Add("ReelBlast_Middle");

			WeightKeys.Add(ACTIVETG);
			WeightKeys.Add(EXPLODING_WILD);
			WeightKeys.Add(LOCKING_WILD_WEIGHTS);
			WeightKeys.Add(MYSTERY_PATTERN_WEIGHTS);
			WeightKeys.Add(MYSTERYSYMBOL_2_WEIGHTS);
			WeightKeys.Add(MYSTERYSYMBOL_3_WEIGHTS);
			WeightKeys.Add(JACKPOTLIST_WEIGHTS);
			WeightKeys.Add(FREEGAME_PICK);
			WeightKeys.Add(REEL_BLAST_MS);
			WeightKeys.Add(JACKPOT_TRIGGER);
			WeightKeys.Add(JACKPOT_PRIZE_WEIGHT);
			WeightKeys.Add(LOCKINGANDEXPLODING_MS);

			ValueKeys.Add(JACKPOT_PRIZE);
			ValueKeys.Add(MYSTERY_PATTERN);
			ValueKeys.Add(LOCKING_WILD_0);
			ValueKeys.Add(LOCKING_WILD_1);
			ValueKeys.Add(LOCKING_WILD_2);
			ValueKeys.Add(LOCKING_WILD_3);
			ValueKeys.Add(LOCKING_WILD_4);
			ValueKeys.Add(LOCKING_WILD_5);
			ValueKeys.Add(LOCKING_WILD_6);
			ValueKeys.Add(LOCKING_WILD_7);
			ValueKeys.Add(LOCKING_WILD_8);
			ValueKeys.Add(LOCKING_WILD_9);
			ValueKeys.Add(LOCKING_WILD_10);
			ValueKeys.Add(LOCKING_WILD_11);
			ValueKeys.Add(LOCKING_WILD_12);
			ValueKeys.Add(LOCKING_WILD_13);
			ValueKeys.Add(LOCKING_WILD_14);

			FreeSpinKeys.Add(FS_COUNT);
			FreeSpinKeys.Add(FS_COUNT);
		}

		/// <summary>
		/// Draws a first set of stops and overlay positions the same way a base spin does.
		/// </summary>
		protected override void CreateReelProbs()
		{
			InitOverlayCalc(false);
		}

		/// <summary>
		/// Returns the stop from the last InitOverlayCalc call. Set 7 only gets a new stop for reel
		/// 0, so its other reels keep their old values.
		/// </summary>
		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			return _iReelStops[iReelSetId][iReel];
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			int a, b, c, d, e;

			// Clears the per-spin symbol choices so that nothing from the last spin carries over.
			_bTwoSymbols = false;
			_bThreeSymbols = false;
			_bCheatingPicturePay = false;
			_iMainReelOneID = 0;
			_iOverlayReelOneID = 0;
			_iMainReelFiveID = 0;
			_iOverlayReelFiveID = 0;

			// The free and blast feature flags set by FreeGamePick survive through free spins and
			// are cleared on the next base spin.
			if (!bDoingFreeSpins) {
				_bReelBlast = false;
				_bReelFree = false;
			}

			// The picture-pay cheat works once: its flag is used up here, and _bCheatingPicturePay
			// marks the current spin.
			if (_bCheatPicturePayEnabled) {
			  _bCheatPicturePayEnabled = false;
			  _bCheatingPicturePay = true;

			  // Chooses pattern row 0 or row 5 depending on the size-four flag, instead of drawing
			  // a row from the weight table.
			  if (_bPicturePaySizeFour) {
				_iMysteryPatternID = 0;
				e = GetArrayListValueAt(MYSTERY_PATTERN, _iMysteryPatternID);
			  } else {
				_iMysteryPatternID = 5;
				e = GetArrayListValueAt(MYSTERY_PATTERN, _iMysteryPatternID);
			  }

			  // Splits e into base-5 digits, lowest digit at index 0. For example, e = 36 gives
			  // [1,2,1,0,0], and the swap below turns that into [0,0,1,2,1].
			  for (int i = (_iMysteryPatternList.Length - 1); i >= 0; i--) {
				_iMysteryPatternList[i] = (int)(e / Math.Pow(5, i));
				e %= (int)Math.Pow(5, i);
			  }

			  // reverse order since it is set to num of symbols in that order
			  d = _iMysteryPatternList[0];
			  // Swapping 0 with 4 and 1 with 3 reverses a five-entry array; the middle digit stays
			  // where it is.
			  _iMysteryPatternList[0] = _iMysteryPatternList[(_iMysteryPatternList.Length - 1)];
			  _iMysteryPatternList[(_iMysteryPatternList.Length - 1)] = d;
			  d = _iMysteryPatternList[1];
			  _iMysteryPatternList[1] = _iMysteryPatternList[(_iMysteryPatternList.Length - 2)];
			  _iMysteryPatternList[(_iMysteryPatternList.Length - 2)] = d;

			  // Reels whose digit is 1 get the cheated picture symbol. Every other reel gets one
			  // random symbol from 0 to 9, all equally likely.
			  _iTwoMysterySymbols[0] = _iPicturePaySymbol;

			  var pwt = new PhantomWeightTable();

			  for (int i = 0, j = 10; i < j; i++) {
				pwt.AddWeightPair(i, 1);
			  }
			  // Removing the picture symbol means the second symbol differs from the first
			  // whenever the picture symbol is between 0 and 9.
			  pwt.RemoveWeight(_iPicturePaySymbol);
			  _iTwoMysterySymbols[1] = pwt.GetWeightedRandomID();

			} else if (!_bReelBlast && !_bReelFree) {
			  // Normal base spin: draws a pattern row and then draws the symbols for the pattern's
			  // digits.
			  _iMysteryPatternID = GetMysterySymbolID();
			  e = GetArrayListValueAt(MYSTERY_PATTERN, _iMysteryPatternID);
			  for (int i = (_iMysteryPatternList.Length - 1); i >= 0; i--) {
				_iMysteryPatternList[i] = (int)(e / Math.Pow(5, i));
				e %= (int)Math.Pow(5, i);
			  }

			  // reverse order since it is set to num of symbols in that order
			  d = _iMysteryPatternList[0];
			  _iMysteryPatternList[0] = _iMysteryPatternList[(_iMysteryPatternList.Length - 1)];
			  _iMysteryPatternList[(_iMysteryPatternList.Length - 1)] = d;
			  d = _iMysteryPatternList[1];
			  _iMysteryPatternList[1] = _iMysteryPatternList[(_iMysteryPatternList.Length - 2)];
			  _iMysteryPatternList[(_iMysteryPatternList.Length - 2)] = d;

			  // Pattern IDs 0 to 14 use two mystery symbols; any higher ID uses three.
			  if (_iMysteryPatternID <= 14) {
				a = GetWeightTable(MYSTERYSYMBOL_2_WEIGHTS).GetWeightedRandomID();

				// Splits the drawn ID into decimal digits and swaps them, so the tens digit ends
				// up first. For example, a = 37 gives [3,7].
				for (int i = (_iTwoMysterySymbols.Length - 1); i >= 0; i--) {
				  _iTwoMysterySymbols[i] = (int)(a / Math.Pow(10, i));
				  a %= (int)Math.Pow(10, i);
				}

				c = _iTwoMysterySymbols[0];
				_iTwoMysterySymbols[0] = _iTwoMysterySymbols[1];
				_iTwoMysterySymbols[1] = c;

				_bTwoSymbols = true;
			  } else {
				b = GetWeightTable(MYSTERYSYMBOL_3_WEIGHTS).GetWeightedRandomID();

				// Same approach with three digits: b = 125 first decodes to [5,2,1], and the swap
				// makes it [1,2,5].
				for (int i = (_iThreeMysterySymbols.Length - 1); i >= 0; i--) {
				  _iThreeMysterySymbols[i] = (int)(b / Math.Pow(10, i));
				  b %= (int)Math.Pow(10, i);
				}

				c = _iThreeMysterySymbols[0];
				_iThreeMysterySymbols[0] = _iThreeMysterySymbols[2];
				_iThreeMysterySymbols[2] = c;

				_bThreeSymbols = true;
			  }
			} else if (_bReelFree) {
			  // In the free and blast features, one symbol drawn per spin replaces every mystery
			  // entry on those reel sets.
			  _iReelFree_MS = GetWeightTable(LOCKINGANDEXPLODING_MS).GetWeightedRandomID();
			} else if (_bReelBlast) {
			  _iReelBlast_MS = GetWeightTable(REEL_BLAST_MS).GetWeightedRandomID();
			}

			// Stops are drawn only after the mystery symbols are known. The bonus check in
			// SetReelProbs depends on both.
			InitOverlayCalc(bDoingFreeSpins);

			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}
		
		/// <summary>
		/// Only entries equal to -1 are replaced, except when the picture-pay cheat is active: then
		/// every entry on reel set 0 is replaced. For two symbols, digit 1 maps to the first symbol
		/// and any other digit maps to the second. For three symbols, digits 1, 2 and anything else
		/// map to slots 0, 1 and 2. Entries that do not match go to the base class.
		/// </summary>
		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			if (_bCheatingPicturePay && iReelSetId == 0) {
			  return _iClumpPick = (_iMysteryPatternList[iReel] == 1) ? _iTwoMysterySymbols[0]: _iTwoMysterySymbols[1];
			} else if (iReelSetId == 0 && _bTwoSymbols && iClumpIndex == -1) {
			  return _iClumpPick = (_iMysteryPatternList[iReel] == 1) ? _iTwoMysterySymbols[0] : _iTwoMysterySymbols[1];
			} else if (iReelSetId == 0 && _bThreeSymbols && iClumpIndex == -1) {
			  if (_iMysteryPatternList[iReel] == 1) {
				_iClumpPick = _iThreeMysterySymbols[0];
			  } else if (_iMysteryPatternList[iReel] == 2) {
				_iClumpPick = _iThreeMysterySymbols[1];
			  } else {
				_iClumpPick = _iThreeMysterySymbols[2];
			  }

			  return _iClumpPick;
			} else if ((iReelSetId == 2 || iReelSetId == 3) && iClumpIndex == -1) {
			  return _iReelFree_MS;
			} else if ((iReelSetId == 4 || iReelSetId == 5 || iReelSetId == 6 || iReelSetId == 7) && iClumpIndex == -1) {
			  return _iReelBlast_MS;
			}

			return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
		}

		/// <summary>
		/// Order matters. SetMysteryReplacementSymbols must run first, because it sets the symbols
		/// and redraws the stops that the bonus check and the copy loop below both read.
		/// </summary>
		protected override void SetReelProbs(bool bDoingFreeSpins)
		{
			SetMysteryReplacementSymbols(bDoingFreeSpins);

			if (!bDoingFreeSpins) {
			    // The bonus check derives this spin's main-set symbols from the saved set,
			    // because the loop below has not yet rewritten them.
			    _bBonusTriggered = DidThreeBonusSymbolsLand();
			}
				
			// Rebuilds ReelProbs entry by entry from SavedReelProbs. The saved strips are never
			// changed, so every spin starts again from the same unresolved strips.
			for (int i = 0; i < SavedReelProbs.Length; i++) {
				for (int j = 0; j < SavedReelProbs[i].Length; j++) {
					for (int k = 0; k < SavedReelProbs[i][j].Length; k++) {
						if (!bDoingFreeSpins) {
							ReelProbs[i][j][k] = GetMysteryReplacementSymbol(SavedReelProbs[i][j][k], i, j);

							// On normal base spins, records the symbol under each landed overlay
							// and then writes 11 at every overlay index on reels one and five.
							// When three bonus symbols landed, the 11s are left out.
							if (!_bCheatingPicturePay) {
								if (_bOverlayLandedOnReel1 && i == 0 && j == 0 && k == _iOverlayLandedInWindowPos_R1) {
									_iSymbolUnderOverlay_R1 = ReelProbs[i][j][k];
								}

								if (_bOverlayLandedOnReel5 && i == 0 && j == 4 && k == _iOverlayLandedInWindowPos_R5) {
									_iSymbolUnderOverlay_R5 = ReelProbs[i][j][k];
								}

								if (i == 0 && j == 0 && !_bBonusTriggered) {
									foreach (var iOverlay in _iOverlayPosReelOne) {
										if (k == iOverlay) {
											ReelProbs[i][j][k] = 11;
										}
									}
								}

								if (i == 0 && j == 4 && !_bBonusTriggered) {
									foreach (var iOverlay in _iOverlayPosReelFive) {
										if (k == iOverlay) {
											ReelProbs[i][j][k] = 11;
										}
									}
								}
							} else {
								// During the picture-pay cheat no overlays are recorded or
								// written, so reel set 0 shows only the forced symbols.
								ReelProbs[i][j][k] = GetMysteryReplacementSymbol(SavedReelProbs[i][j][k], i, j);
							}

						} else {
							// During free spins the main set is left as it was. The break only
							// leaves the k loop, but since i is 0 for every reel j, all of set 0
							// is skipped.
							if (i == 0) {
								break;
							} else {
								ReelProbs[i][j][k] = GetMysteryReplacementSymbol(SavedReelProbs[i][j][k], i, j);
							}
						}
					}
				}
			}

			// Cleared so that a bonus from this spin cannot stop overlays from being written on a
			// later spin.
			_bBonusTriggered = false;
		}

		/// <summary>
		/// The weight table is drawn before the cheat flags are checked, so a cheat still uses up
		/// one random draw. Cheat priority is raining, then boost, then sticky. Otherwise ID 0
		/// gives 2, ID 1 gives 7, and any other ID gives 3. The feature flag set here is read by
		/// SetMysteryReplacementSymbols on later free spins.
		/// </summary>
		public int FreeGamePick(bool bCheatRaining, bool bCheatBoost, bool bCheatSticky)
		{
			var id = GetWeightTable(FREEGAME_PICK).GetWeightedRandomID();

			if (bCheatRaining || bCheatBoost || bCheatSticky) {
				if (bCheatRaining) {
					_bReelFree = true;
					return 2;
				} else if (bCheatBoost) {
					_bReelBlast = true;
					return 7;
				} else {
					_bReelFree = true;
					return 3;
				}
			} else {
				if (id == 0) {
					_bReelFree = true;
					return 2;
				} else if (id == 1) {
					_bReelBlast = true;
					return 7;
				} else {
					_bReelFree = true;
					return 3;
				}
			}
		}

		/// <summary>
		/// True only when the Jackpot_Trigger table draws ID 0.
		/// </summary>
		public bool ShouldJackpotTrigger()
		{
			return GetWeightTable(JACKPOT_TRIGGER).GetWeightedRandomID() == 0 ? true : false;
		}

		/// <summary>
		/// Any reel index other than 0 returns the reel-five value. The value is the one recorded
		/// by the last base-spin SetReelProbs in which an overlay landed.
		/// </summary>
		public int GetSymbolUnderOverlay(int iReel)
		{
			if(iReel == 0){
				return _iSymbolUnderOverlay_R1;
			}

			return _iSymbolUnderOverlay_R5;
		}
	  
		/// <summary>
		/// Builds a shuffled list of filler prizes and then appends the winning level last. Digit
		/// 4-m of the base-3 pattern gives how many prizes of level (winner+m) mod 5 go in. For
		/// example, pattern 20 decodes to [2,0,2,0,0]; with winner 1 the list is two 3s and two 0s,
		/// shuffled, followed by 1.
		/// </summary>
		public PhantomPrizeList<PhantomPrize> GetJackpotPrizeList()
		{
			int[] _iPatternArray = new int[5]; 
			int pattern;
			PhantomPrizeList<PhantomPrize> _JackpotList = new PhantomPrizeList<PhantomPrize> ();

			pattern = GetJackpotPattern();

			for (int i = (_iPatternArray.Length - 1); i >= 0; i--) {
				_iPatternArray[i] = (int)(pattern / Math.Pow(3, i));
				pattern %= (int)Math.Pow(3, i);
			}

			_JackpotList.Clear();

			// While the jackpot cheat is active, _iWinner keeps the value given to
			// CheatJackpotPrize instead of being drawn.
			if(!_bCheatingJackpot) {
				_iWinner = GetWeightTable(JACKPOT_PRIZE_WEIGHT).GetWeightedRandomID();
			}

			// A winner outside 0 to 4 matches no branch, so the list comes back empty.
			if (_iWinner == 0) {
			  // mini win
			  for (int i = 0; i < _iPatternArray[4]; i++) {
				_JackpotList.Add(new PhantomPrize(0));
			  }
			  for (int i = 0; i < _iPatternArray[3]; i++) {
				_JackpotList.Add(new PhantomPrize(1));
			  }
			  for (int i = 0; i < _iPatternArray[2]; i++) {
				_JackpotList.Add(new PhantomPrize(2));
			  }
			  for (int i = 0; i < _iPatternArray[1]; i++) {
				_JackpotList.Add(new PhantomPrize(3));
			  }
			  for (int i = 0; i < _iPatternArray[0]; i++) {
				_JackpotList.Add(new PhantomPrize(4));
			  }
			  _JackpotList.Shuffle();
			  // mini win is added as the last prize
			  _JackpotList.Add(new PhantomPrize(0));
			} else if (_iWinner == 1) {
			  // minor win
			  for (int i = 0; i < _iPatternArray[4]; i++) {
				_JackpotList.Add(new PhantomPrize(1));
			  }
			  for (int i = 0; i < _iPatternArray[3]; i++) {
				_JackpotList.Add(new PhantomPrize(2));
			  }
			  for (int i = 0; i < _iPatternArray[2]; i++) {
				_JackpotList.Add(new PhantomPrize(3));
			  }
			  for (int i = 0; i < _iPatternArray[1]; i++) {
				_JackpotList.Add(new PhantomPrize(4));
			  }
			  for (int i = 0; i < _iPatternArray[0]; i++) {
				_JackpotList.Add(new PhantomPrize(0));
			  }
			  _JackpotList.Shuffle();
			  // minor win is added as the last prize
			  _JackpotList.Add(new PhantomPrize(1));
			} else if (_iWinner == 2) {
			  // major win
			  for (int i = 0; i < _iPatternArray[4]; i++) {
				_JackpotList.Add(new PhantomPrize(2));
			  }
			  for (int i = 0; i < _iPatternArray[3]; i++) {
				_JackpotList.Add(new PhantomPrize(3));
			  }
			  for (int i = 0; i < _iPatternArray[2]; i++) {
				_JackpotList.Add(new PhantomPrize(4));
			  }
			  for (int i = 0; i < _iPatternArray[1]; i++) {
				_JackpotList.Add(new PhantomPrize(0));
			  }
			  for (int i = 0; i < _iPatternArray[0]; i++) {
				_JackpotList.Add(new PhantomPrize(1));
			  }
			  _JackpotList.Shuffle();
			  // major win is added as the last prize
			  _JackpotList.Add(new PhantomPrize(2));
			} else if (_iWinner == 3) {
			  // grand win
			  for (int i = 0; i < _iPatternArray[4]; i++) {
				_JackpotList.Add(new PhantomPrize(3));
			  }
			  for (int i = 0; i < _iPatternArray[3]; i++) {
				_JackpotList.Add(new PhantomPrize(4));
			  }
			  for (int i = 0; i < _iPatternArray[2]; i++) {
				_JackpotList.Add(new PhantomPrize(0));
			  }
			  for (int i = 0; i < _iPatternArray[1]; i++) {
				_JackpotList.Add(new PhantomPrize(1));
			  }
			  for (int i = 0; i < _iPatternArray[0]; i++) {
				_JackpotList.Add(new PhantomPrize(2));
			  }
			  _JackpotList.Shuffle();
			  // grand win is added as the last prize
			  _JackpotList.Add(new PhantomPrize(3));
			} else if (_iWinner == 4) {
			  // super grand win
			  for (int i = 0; i < _iPatternArray[4]; i++) {
				_JackpotList.Add(new PhantomPrize(4));
			  }
			  for (int i = 0; i < _iPatternArray[3]; i++) {
				_JackpotList.Add(new PhantomPrize(0));
			  }
			  for (int i = 0; i < _iPatternArray[2]; i++) {
				_JackpotList.Add(new PhantomPrize(1));
			  }
			  for (int i = 0; i < _iPatternArray[1]; i++) {
				_JackpotList.Add(new PhantomPrize(2));
			  }
			  for (int i = 0; i < _iPatternArray[0]; i++) {
				_JackpotList.Add(new PhantomPrize(3));
			  }
			  _JackpotList.Shuffle();
			  // super grand win is added as the last prize
			  _JackpotList.Add(new PhantomPrize(4));
		  }

		  // The prize cheat applies to one list only.
		  _bCheatingJackpot = false;

		  return _JackpotList;
		}
	  
		/// <summary>
		/// Expects a sequence of calls that starts with iSpin 5. That call draws five counts and
		/// fills a pool of 15 positions. Each call takes the next count and draws that many
		/// distinct positions, removing them from the pool so later calls in the sequence cannot
		/// land on them. A call with iSpin 1 empties the pool.
		/// </summary>
		public List<SlotSymbolPosition> GetLockingWildList(int iSpin)
		{
			var weightTableSize = 15; // number of weights in weight table

			var lockingWildList = new List<SlotSymbolPosition>();

			if(iSpin == 5) {
			  _iLWildIndex = 0;
			  _iNumLockingWilds = GetAmountOfLockingWilds();

			  for (int i = 0; i < weightTableSize; i++) {
				_pwtLockingPosWeights.AddWeightPair(i, 1);
			  }
			}

			// A cheat replaces only the count for the current call, and it is cleared at the end
			// of the call.
			if (_bCheatLockingWild) 
			{
			  _iNumLockingWilds[_iLWildIndex] = _iCheatNumOfLWilds;
			}

			for(int i = 0; i < _iNumLockingWilds[_iLWildIndex]; i++) {
			  var id = _pwtLockingPosWeights.GetWeightedRandomID();
			  _pwtLockingPosWeights.RemoveWeight(id);
			  lockingWildList.Add(new SlotSymbolPosition(GetReelPositionID(id), GetRowPositionID(id)));
			}

			// The pool is emptied only here, so the next iSpin 5 call refills it from nothing.
			if (iSpin == 1) {
			  for (int i = 0; i < weightTableSize; i++) {
				_pwtLockingPosWeights.RemoveWeight(i);
			  }
			}

			_iLWildIndex++;
			_bCheatLockingWild = false;

			return lockingWildList;
		}
	  
		/// <summary>
		/// Jackpot level 0 to 4 is used as the index into the Jackpot_Prize value list, matching
		/// the levels in GetJackpotPrizeList.
		/// </summary>
		public int GetJackpotWinAmount(int iJackpotLevel)
		{
			return GetArrayListValueAt(JACKPOT_PRIZE, iJackpotLevel);
		}

		/// <summary>
		/// The drawn Exploding_Wild ID is used directly as the number of wilds. Each call uses a
		/// new pool of 15 positions, so the positions within one list never repeat.
		/// </summary>
		public List<SlotSymbolPosition> CreateExplodingWildList()
		{
			var explodingWildListSize = 15;
			int numOfWilds;
			var weightTable = new PhantomWeightTable();
			var explodingWildList = new List<SlotSymbolPosition>();

			if (_bCheatExplodingWilds) 
			{
				numOfWilds = _iNumOfCheatedExplodingWilds;
			} 
			else 
			{
				numOfWilds = GetAmountOfExplodingWilds();
			}

			_bCheatExplodingWilds = false;

			for (int i = 0; i < explodingWildListSize; i++) {
				weightTable.AddWeightPair(i, 1);
			}

			for (int i = 0; i < numOfWilds; i++) {
				var id = weightTable.GetWeightedRandomID();
				weightTable.RemoveWeight(id);
				explodingWildList.Add(new SlotSymbolPosition(GetReelPositionID(id), GetRowPositionID(id)));
			}

			return explodingWildList;
		}

		/// <summary>
		/// These setters only store values. Each flag is read, and mostly cleared, by the next draw
		/// of its kind. ForceJackpotCheat is never cleared here, so it stays on until it is called
		/// with false.
		/// </summary>
		public void CheatExplodingWilds(int iNumWilds, bool bEnabled)
		{
			_bCheatExplodingWilds = bEnabled;
			_iNumOfCheatedExplodingWilds = iNumWilds;
		}

		public void SetPicturetoCheat(int iSymbol , bool bPicturePaySizeFour, bool bEnable)
		{
			_iPicturePaySymbol = iSymbol;
			_bPicturePaySizeFour = bPicturePaySizeFour;
			_bCheatPicturePayEnabled = bEnable;

		}

		public void ForceJackpotCheat(bool bEnable)
		{
			_bJackpotEnabled = bEnable;
		}

		public void CheatLockingWilds(int iNumOfWilds, bool bEnabled)
		{
			_iCheatNumOfLWilds = iNumOfWilds;
			_bCheatLockingWild = bEnabled;
		}

		public void CheatJackpotPrize(int iJackpotId, bool bEnabled)
		{
			_iWinner = iJackpotId;
			_bCheatingJackpot = bEnabled;
		}

		public void LandOneOverlaySymbolCheat(bool bEnable , int iReel )
		{
			_bLandOneOverlaySymbol = bEnable;
			_iLandOverlayCheatReel = iReel;
		}

		private int GetJackpotPattern()
		{
			return GetWeightTable(JACKPOTLIST_WEIGHTS).GetWeightedRandomID();
		}

		/// <summary>
		/// Positions 0 to 14 run reel by reel, three rows per reel. For example, ID 7 gives reel 2.
		/// </summary>
		private int GetReelPositionID(int iPosID)
		{
			return iPosID / 3;
		}

		/// <summary>
		/// Rows come out as 1 to 3. For example, ID 7 gives row 2.
		/// </summary>
		private int GetRowPositionID(int iPosID)
		{
			return iPosID % 3 + 1;
		}

		private int GetAmountOfExplodingWilds()
		{
			return GetWeightTable(EXPLODING_WILD).GetWeightedRandomID();
		}

		/// <summary>
		/// The drawn ID selects the list, for example 3 selects Locking_Wild_3. Entries 0 to 4 of
		/// that list are the counts for the five calls of a sequence.
		/// </summary>
		private int[] GetAmountOfLockingWilds()
		{
			int iSize = 5;
			int mult = GetWeightTable(LOCKING_WILD_WEIGHTS).GetWeightedRandomID();
			int[] iNumLockingWilds = new int[5];

			for(int i = 0; i < iSize; i++)
			{
				iNumLockingWilds[i] = GetArrayListValueAt(LOCKING_WILD_PREFIX + mult, i);
			}

			return iNumLockingWilds;
		}

		private int GetMysterySymbolID()
		{
			return GetWeightTable(MYSTERY_PATTERN_WEIGHTS).GetWeightedRandomID();
		}

		/// <summary>
		/// Steps a main cursor, cycle 134, and an overlay cursor, cycle 61, together for one full
		/// main cycle, both starting one past their stops. It records each main index at which the
		/// overlay cursor equals 10 or 41. A recorded index lands if it falls in the three main
		/// indices starting one past the main stop. Because each main index is visited once, there
		/// are no duplicates.
		/// </summary>
		private void SetReelOneOverlaySymbolPositions()
		{
			int iOverlayCycle = 134;
			int iMainReelSize = 61;
			int iOverlaySymbol = 10;
			int iTransformSymbol = 41;
			int symbolDiff = 1;

			_bOverlayLandedOnReel1 = false ;

			_iMainReelOneID = _iReelStops[0][0];
			_iOverlayReelOneID = _iReelStops[1][0];

			_iMainReelOneID   = (_iMainReelOneID + symbolDiff) % iOverlayCycle;
			_iOverlayReelOneID = (_iOverlayReelOneID + symbolDiff) % iMainReelSize;

			_iOverlayPosReelOne.Clear();

			// The jackpot and single-overlay cheats skip the scan and put one overlay at the first
			// window index, which is one past the main stop.
			if(_bJackpotEnabled) {
		 		_iOverlayPosReelOne.Add(_iMainReelOneID);
				_iOverlayLandedInWindowPos_R1 = _iOverlayPosReelOne.At(0);
				_bOverlayLandedOnReel1 = true;		  	  
			} else if (_bLandOneOverlaySymbol) {
				if (_iLandOverlayCheatReel == 0) {
			  		_iOverlayPosReelOne.Add(_iMainReelOneID);
			  		_iOverlayLandedInWindowPos_R1 = _iOverlayPosReelOne.At(0);
			  		_bOverlayLandedOnReel1 = true; 
				} else {
			  		// Returns without clearing the cheat flag, so
			  		// SetReelFiveOverlaySymbolPositions, which runs next, can still use it and
			  		// clear it.
			  		return;
				}
		  	} else {

			  for (int iPos = 0; iPos < iOverlayCycle; iPos++) {
				  
				  if (_iOverlayReelOneID == iOverlaySymbol || _iOverlayReelOneID == iTransformSymbol) {
					  _iOverlayPosReelOne.Add(_iMainReelOneID);
				  }

				  _iMainReelOneID++;
				  _iOverlayReelOneID++;

				  _iMainReelOneID   %= iOverlayCycle;
				  _iOverlayReelOneID %= iMainReelSize;
			  }

			  for (int i = 0; i < _iOverlayPosReelOne.Count; i++)
			  {
				  // Window check with wrap-around. For example, a main stop of 133 gives window
				  // indices 0, 1 and 2.
				  int newPos = (_iReelStops[0][0] + symbolDiff) % iOverlayCycle;

				  for (int j = 0; j < 3; j++) {				  
					  
					  if (newPos == _iOverlayPosReelOne[i]) {
						  _bOverlayLandedOnReel1 = true ;
						  _iOverlayLandedInWindowPos_R1 = _iOverlayPosReelOne[i];
					  }

					  newPos++;
					  newPos %= iOverlayCycle;
				  }
			  }

			  // An ACTIVETG draw of 1 removes the landed overlay. If more than one index landed,
			  // only the last one found was saved and is the one removed.
			  if (_bOverlayLandedOnReel1 && !_bJackpotEnabled && !_bLandOneOverlaySymbol)
			  {
				  int id = GetWeightTable(ACTIVETG).GetWeightedRandomID(); 
				  if (id == 1) {
				 	 _iOverlayPosReelOne.Remove(_iOverlayLandedInWindowPos_R1);
				  	 _bOverlayLandedOnReel1 = false;
				  }
			  }

			  _bLandOneOverlaySymbol = false;
		  	}
		}
		
		private void SetReelFiveOverlaySymbolPositions()
		{
			// Same as the reel-one scan except the main cycle is 130. This method also clears the
			// single-overlay cheat flag on every path, including the cheat branch for the other
			// reel.
			int iOverlayCycle		= 130;
			int iMainReelSize		   = 61;
			int iOverlaySymbol	   = 10;
			int iTransformSymbol	 = 41;
			int symbolDiff				  = 1;

			_bOverlayLandedOnReel5 = false ;

			_iMainReelFiveID = _iReelStops[0][4];
			_iOverlayReelFiveID = _iReelStops[1][4];

			_iMainReelFiveID   = (_iMainReelFiveID + symbolDiff) % iOverlayCycle;
			_iOverlayReelFiveID = (_iOverlayReelFiveID + symbolDiff)   % iMainReelSize;

			_iOverlayPosReelFive.Clear();

			if(_bJackpotEnabled) {
		 		_iOverlayPosReelFive.Add(_iMainReelFiveID);
				_iOverlayLandedInWindowPos_R5 = _iOverlayPosReelFive.At(0);
				_bOverlayLandedOnReel5 = true;		  	  
			} else if (_bLandOneOverlaySymbol) {
				if (_iLandOverlayCheatReel == 4) {
			  		_iOverlayPosReelFive.Add(_iMainReelFiveID);
			  		_iOverlayLandedInWindowPos_R5 = _iOverlayPosReelFive.At(0);
			  		_bOverlayLandedOnReel5 = true; 
				} else {
			  		_bLandOneOverlaySymbol = false;
			  		return;
				}
			} else {

			  for (int iPos = 0; iPos < iOverlayCycle; iPos++) {
				  
				  if (_iOverlayReelFiveID == iOverlaySymbol || _iOverlayReelFiveID == iTransformSymbol) {
					  _iOverlayPosReelFive.Add(_iMainReelFiveID);
				  }

				  _iMainReelFiveID++;
				  _iOverlayReelFiveID++;

				  _iMainReelFiveID   %= iOverlayCycle;
				  _iOverlayReelFiveID %= iMainReelSize;
			  }

			  for (int i = 0; i < _iOverlayPosReelFive.Count; i++)
			  {
				  int newPos = (_iReelStops[0][4] + symbolDiff) % iOverlayCycle;

				  for (int j = 0; j < 3; j++) {				  
					  
					  if (newPos == _iOverlayPosReelFive[i]) {
						  _bOverlayLandedOnReel5 = true ;
						  _iOverlayLandedInWindowPos_R5 = _iOverlayPosReelFive[i];
					  }

					  newPos++;
					  newPos %= iOverlayCycle;
				  }
			  }

			  if (_bOverlayLandedOnReel5 && !_bJackpotEnabled && !_bLandOneOverlaySymbol)
			  {
				  int id = GetWeightTable(ACTIVETG).GetWeightedRandomID(); 
				  if (id == 1) {
				 	 _iOverlayPosReelFive.Remove(_iOverlayLandedInWindowPos_R5);
				  	 _bOverlayLandedOnReel5 = false;
				  }
			  }
			}

			_bLandOneOverlaySymbol = false;
		}

		/// <summary>
		/// Draws all five stops for sets 0 to 6 but only reel 0 for set 7. The overlay scans run
		/// only on base spins, and reel one must run before reel five because of how they share the
		/// cheat flag.
		/// </summary>
		private void InitOverlayCalc(bool bDoingFreeSpins)
		{
			for (int i = 0; i < 7; i++) {
				for (int j = 0; j < 5; j++) {
		  			_iReelStops[i][j] = GetRandomStopForReel(i, j); 
				}
			}
			int k = 7;
			 _iReelStops[k][0] = GetRandomStopForReel(k, 0);

			if (!bDoingFreeSpins) {
			  SetReelOneOverlaySymbolPositions();
			  SetReelFiveOverlaySymbolPositions();
			}
		}

		/// <summary>
		/// For each main reel, reads the three saved-strip entries starting one past this spin's
		/// stop, wrapping at the strip length, and resolves mystery entries first. It returns true
		/// once at least three of the checked entries across all reels equal 10. The overlay 11s
		/// are not yet written at this point, so they are not counted.
		/// </summary>
		private bool DidThreeBonusSymbolsLand()
		{
		    int         iReel, 
						iPos, 
						rows = 1;
			int 		iBonusSymbol = 10;
			bool 		bTrigger     = false;

			int numBonus = 0;

			iReel = 0;
			for (; iReel < 5; iReel++) {
				var pos = (_iReelStops[0][iReel] + rows) % SavedReelProbs[0][iReel].Length;
				for (iPos = 1; iPos <= 3; iPos++) {

					if (GetMysteryReplacementSymbol(SavedReelProbs[0][iReel][pos], 0, iReel) == iBonusSymbol) {
						numBonus++;
					}

					if (numBonus >= 3) {
						bTrigger = true;
					}

					pos++;
					pos %= SavedReelProbs[0][iReel].Length;
				}
			}

			return bTrigger;
		}
	}
}
