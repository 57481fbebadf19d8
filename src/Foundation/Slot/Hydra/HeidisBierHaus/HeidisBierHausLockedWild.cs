/*
 * Finds locked positions on a 6×6 reel grid and plays pooled half-height or full-height overlay
 * animations on them. DisplayLockedWildPosition first calls GetLockedWildPosition, which scans a
 * reel set, sets cells in bLockingWildPosArray and appends positions to _positions_LockedSymbols.
 * It then joins vertically adjacent marked cells into full sprites and shows every other marked
 * cell as a half sprite. SetLockedWild makes each recorded position wild on reel set 1, and
 * FreeGameClear resets everything so the next scan starts fresh. Update and Draw must run every
 * frame for the pooled sprites to animate.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class HeidisBierHausLockedWild
	{
		private HeidisBierHausAssetMap _assetMap_HBH;

		/// <summary>
		/// Index 0 is scanned outside free games and index 1 during them, but sprite placement and
		/// SetLockedWild always read index 1.
		/// </summary>
		private PhantomArrayList<HydraReelSet> _reelSets_HBH;
		/// <summary>
		/// Clones of every position holding symbol 18 or 19. Each scan appends to it and only
		/// FreeGameClear empties it, so SetLockedWild applies every position found since the last
		/// clear.
		/// </summary>
		private List<SlotSymbolPosition> _positions_LockedSymbols;

		/// <summary>
		/// Eighteen full sprites, one for each possible two-cell pair. DisplayLockedWildPosition
		/// gives the i-th pair the i-th sprite.
		/// </summary>
		private PhantomSprite[] _sprites_LockedWildList_Full;
		/// <summary>
		/// Thirty-six half sprites, one per cell of the 6×6 grid, used by index in the same way as
		/// the full pool.
		/// </summary>
		private PhantomSprite[] _sprites_LockedWildList_Half;
		/// <summary>
		/// Indexed [reel][row - 1]. It stays null until the first scan and is set back to null by
		/// FreeGameClear, which makes the next scan allocate a new grid.
		/// </summary>
		public bool[][] bLockingWildPosArray;
		/// <summary>
		/// Holds only the particle made for the last full sprite. Each full sprite keeps its own
		/// particle inside its composition.
		/// </summary>
		private PhantomSprite _sprites_Particle_LockedWildList_Full;

		public HeidisBierHausLockedWild(HeidisBierHausAssetMap pAssetMap_HBH, PhantomArrayList<HydraReelSet> pListReelSet)
		{
			_assetMap_HBH = pAssetMap_HBH;
			_reelSets_HBH = pListReelSet;
			// The arrays must exist before InitPhantomSprite fills them, so this order matters.
			InitAllLists();
			InitPhantomSprite();
		}

		private void InitAllLists()
		{
			_sprites_LockedWildList_Half = new PhantomSprite[36];
			_sprites_LockedWildList_Full = new PhantomSprite[18];
			_positions_LockedSymbols = new List<SlotSymbolPosition>();
		}
		private void InitLockingWild()
		{
			bLockingWildPosArray = new bool[6][];
			bLockingWildPosArray[0] = new bool[6];
			bLockingWildPosArray[1] = new bool[6];
			bLockingWildPosArray[2] = new bool[6];
			bLockingWildPosArray[3] = new bool[6];
			bLockingWildPosArray[4] = new bool[6];
			bLockingWildPosArray[5] = new bool[6];
		}

		private void InitPhantomSprite()
		{
			int i = 0;
			for (i = 0; i < _sprites_LockedWildList_Half.Length; i++)
			{
				PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_HBH.aeComp_LockingWild_Half,
					HeidisBierHausSlotEnums.point_Center, 0.0f);
				_sprites_LockedWildList_Half[i] = sprite;
			}

			for (i = 0; i < _sprites_LockedWildList_Full.Length; i++)
			{
				_sprites_Particle_LockedWildList_Full = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_HBH.particle_LockingWild_Big.Clone(), new PhantomPoint(), 1.0f, true, true);

				PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_HBH.aeComp_LockingWild_Full.Clone(),
					HeidisBierHausSlotEnums.point_Center, 0.0f);
				// Layer 2 of each cloned full composition becomes this sprite's own particle.
				// Because attached layers animate together, the particle plays in step with the
				// composition.
				sprite.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprites_Particle_LockedWildList_Full, false);
				sprite.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

				_sprites_LockedWildList_Full[i] = sprite;
			}
		}

		private void GetLockedWildPosition(bool pB_isFreeGame)
		{

			int reelIndex = 0, rowIndex = 0;

			HydraReelSet currentSet = _reelSets_HBH[0];
			if (pB_isFreeGame)
			{
				currentSet = _reelSets_HBH[1];
			}

			HydraSymbol currentSymbol;

			int symbolIndex = 0;

			// The first scan allocates the grid. Later scans only hide the sprites, so cells
			// marked earlier stay marked and are shown again.
			if (bLockingWildPosArray == null)
			{
				InitLockingWild();
			}
			else
			{
				VisualClear();
			}
			bool isWild = false;

			for (reelIndex = 0; reelIndex < 6; reelIndex++)
			{
				isWild = false;
				// Rows are 1-based for the symbol lookup and stored at row - 1 in the grid.
				for (rowIndex = 1; rowIndex <= 6; rowIndex++)
				{
					currentSymbol = currentSet.GetHydraSymbolImage(reelIndex, rowIndex);
					symbolIndex = (int)currentSymbol.GetIndex();

					if (symbolIndex == 16 || symbolIndex == 17 || symbolIndex == 14 || symbolIndex == 15)
					{
						isWild = true;
					}

					// Only 18 and 19 are recorded. Indexes 14–17 just let the scan go on to the
					// next reel.
					if (symbolIndex == 18 || symbolIndex == 19)
					{
						SlotSymbolPosition locPos = currentSymbol.SymbolPosition.Clone();
						_positions_LockedSymbols.Add(locPos);
						bLockingWildPosArray[reelIndex][rowIndex - 1] = true;
						isWild = true;
					}

				}
				// The scan stops at the first reel with none of 14–19. For example, if reel 2 has
				// none, reels 3–5 are never checked.
				if (!isWild) break;
			}
		}

		public void DisplayLockedWildPosition(bool pB_isFreeGame)
		{
			GetLockedWildPosition(pB_isFreeGame);
			int i = 0;
			HydraReelSet currentSet = _reelSets_HBH[1];
			HydraSymbol currentSymbol;
			int row = 0, reel = 0;
			int bottomRow = 0;

			List<SlotSymbolPosition> positionOfFullSpriteBottom = new List<SlotSymbolPosition>();
			List<SlotSymbolPosition> positionOfFullSpriteTop = new List<SlotSymbolPosition>();
			// Rows are walked from the top. When the row below a marked cell is also marked, the
			// pair becomes one full sprite at the upper cell and row++ skips the lower one;
			// otherwise the cell gets a half sprite. For example, marks in rows 0, 1 and 2 give a
			// full sprite for rows 0–1 and a half sprite for row 2.
			for (reel = 0; reel < 6; reel++)
			{
				for (row = 0; row < 6; row++)
				{
					bottomRow = row + 1;
					if (bLockingWildPosArray[reel][row])
					{
						SlotSymbolPosition position = new SlotSymbolPosition();
						position.reel = reel;
						position.row = row + 1;
						// The last row has no row below it, so it cannot start a pair and this
						// check avoids reading index 6.
						if (bottomRow == 6)
						{
							positionOfFullSpriteBottom.Add(position);
						}
						else if (bLockingWildPosArray[reel][bottomRow])
						{
							positionOfFullSpriteTop.Add(position);
							row++;
						}
						else
						{
							positionOfFullSpriteBottom.Add(position);
						}
					}
				}
			}

			for (i = 0; i < positionOfFullSpriteBottom.Count; i++)
			{
				currentSymbol = currentSet.GetHydraSymbolImage(positionOfFullSpriteBottom[i].reel, positionOfFullSpriteBottom[i].row);

				_sprites_LockedWildList_Half[i].SetMidPosition(currentSymbol.GetMidPosition());
				_sprites_LockedWildList_Half[i].SetFadeLevel(1);
				_sprites_LockedWildList_Half[i].StartAnimation();
			}
			for (i = 0; i < positionOfFullSpriteTop.Count; i++)
			{
				currentSymbol = currentSet.GetHydraSymbolImage(positionOfFullSpriteTop[i].reel,
							positionOfFullSpriteTop[i].row);
				// The full sprite is centred horizontally on the upper symbol, with its vertical
				// centre at that symbol's lower edge, where the two cells meet.
				float heightBoost = currentSymbol.GetRectAtCurrentPosition().LowerRight.y;
				PhantomPoint pos = new PhantomPoint(currentSymbol.GetMidPosition().x, heightBoost);
				_sprites_LockedWildList_Full[i].SetMidPosition(pos);
				_sprites_LockedWildList_Full[i].SetFadeLevel(1);
				_sprites_LockedWildList_Full[i].StartAnimation();

			}
		}

		private void VisualClear()
		{
			// Hides and stops every sprite but leaves the grid and the position list untouched.
			for (int i = 0; i < _sprites_LockedWildList_Half.Length; i++)
			{
				_sprites_LockedWildList_Half[i].SetFadeLevel(0);
				_sprites_LockedWildList_Half[i].StopAnimation();
			}
			for (int i = 0; i < _sprites_LockedWildList_Full.Length; i++)
			{
				_sprites_LockedWildList_Full[i].SetFadeLevel(0);
				_sprites_LockedWildList_Full[i].StopAnimation();
			}
		}

		public void FreeGameClear()
		{
			VisualClear();
			_positions_LockedSymbols.Clear();
			bLockingWildPosArray = null;
		}

		public void SetLockedWild()
		{
			int i = 0;
			HydraReelSet currentSet = _reelSets_HBH[1];
			for (i = 0; i < _positions_LockedSymbols.Count; i++)
			{
				HydraSymbol currentSymbol = currentSet.GetHydraSymbolImage(_positions_LockedSymbols[i].reel, _positions_LockedSymbols[i].row);
				// Turns each recorded position into a wild on the free-game reel set.
				currentSymbol.SetWildBehavior(true, true);
				currentSymbol.SetSymbolAsDirty();
			}
		}
		/// <summary>
		/// Every pooled sprite is updated, hidden ones included.
		/// </summary>
		public void Update()
		{
			int i = 0;
			for (i = 0; i < _sprites_LockedWildList_Half.Length; i++)
			{
				_sprites_LockedWildList_Half[i].Update();
			}
			for (i = 0; i < _sprites_LockedWildList_Full.Length; i++)
			{
				_sprites_LockedWildList_Full[i].Update();
			}
		}

		public void Draw()
		{
			int i = 0;
			for (i = 0; i < _sprites_LockedWildList_Half.Length; i++)
			{
				_sprites_LockedWildList_Half[i].Draw();
			}
			for (i = 0; i < _sprites_LockedWildList_Full.Length; i++)
			{
				_sprites_LockedWildList_Full[i].Draw();
			}
		}
	}
}
