/*
 * Keeps two kinds of special wilds: locking wilds tied to a reel and row, and exploding wilds that
 * spread to other symbol positions. Locking wilds are limited to one per position and are looked
 * up by reel and row. InitExplodingWild creates the exploding wilds, hands each a share of the
 * target positions and starts its animation; EndExplodingWildBonus later sets those targets to
 * symbol type 0 and clears everything. A wild standing on a locked position is animated as melting
 * rather than plainly. The Update and Draw methods forward each frame to every wild in the
 * matching list.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
	[Il2CppSetOption (Option.NullChecks, false)]
	[Il2CppSetOption (Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption (Option.DivideByZeroChecks, false)]
	public class HotShotRevolutionFireAndIceHDWildHandler
	{
		private List<HotShotRevolutionFireAndIceHDLockingWild> _lockingWildList; 		
		private List <HotShotRevolutionFireAndIceHDExplodingWild> _explodingWildList;
		
		private HotShotRevolutionFireAndIceHDAssetMap _assetMap;
		private List <SlotSymbolPosition> _explodingWildSymbolPositions;
		private List <HydraSymbol> _explodingWilds;
		private bool _bInstaSpinsEnabled;
		public HotShotRevolutionFireAndIceHDWildHandler(HotShotRevolutionFireAndIceHDAssetMap assetMap, bool bInstaSpinsEnabled)
		{
			_bInstaSpinsEnabled = bInstaSpinsEnabled;
			_assetMap = assetMap;
			_explodingWildList = new List <HotShotRevolutionFireAndIceHDExplodingWild> ();
			_lockingWildList = new List <HotShotRevolutionFireAndIceHDLockingWild> ();
			_explodingWilds = new List<HydraSymbol> (); 
		}

		public HotShotRevolutionFireAndIceHDExplodingWild CreateExplodingWild (HydraSymbol hydraSymbol, HydraReelSet reelSet, bool setAsWild)
		{
			// Each exploding wild is given the handler's own locking-wild list object rather than
			// a new list.
			HotShotRevolutionFireAndIceHDExplodingWild ExplodingWild = new HotShotRevolutionFireAndIceHDExplodingWild (hydraSymbol,
			                                                                                                        reelSet,
			                                                                                                        _assetMap,
			                                                                                                        _bInstaSpinsEnabled,
			                                                                                                        _lockingWildList);
			hydraSymbol.SetSymbolAsDirty(); 
			_explodingWildList.Add (ExplodingWild); 
			return ExplodingWild;
		} 
		
		/// <summary>
		/// Returns null without adding anything when a locking wild already holds the symbol's reel
		/// and row, so each position has at most one. Otherwise it stores the new wild and plays
		/// the ice-wild sample. The duplicate check uses hydraSymbol.SymbolPosition, while the wild
		/// itself is built with symPosition.
		/// </summary>
		public HotShotRevolutionFireAndIceHDLockingWild CreateLockingWild (HydraSymbol hydraSymbol, PhantomPoint symPosition)
		{					
			for (int i = 0; i < _lockingWildList.Count; i++) 
			{
				if (_lockingWildList [i].GetLockedPosition ().reel == hydraSymbol.SymbolPosition.reel &&
				    _lockingWildList [i].GetLockedPosition ().row == hydraSymbol.SymbolPosition.row) 
				{					
					return null; 
				}
			}
			
			HotShotRevolutionFireAndIceHDLockingWild LockingWild = new HotShotRevolutionFireAndIceHDLockingWild (hydraSymbol, 
			                                                                                              symPosition, 
			                                                                                              _assetMap);
			_lockingWildList.Add (LockingWild);
			_assetMap.pSample_FS_IceWild.Play(); 
			return LockingWild;
		}
		
		/// <summary>
		/// Linear search by reel and row; returns the first match, or null when there is none.
		/// </summary>
		public HotShotRevolutionFireAndIceHDLockingWild GetLockedWildAtPosition (SlotSymbolPosition position)
		{			
			for (int i = 0; i < _lockingWildList.Count; i++)
			{
				if (_lockingWildList [i].GetLockedPosition ().reel == position.reel && 
				    _lockingWildList [i].GetLockedPosition ().row == position.row)
				{					
					return _lockingWildList [i]; 
				}
			}
			return null; 
		}
		
		/// <summary>
		/// Returns the handler's own list, so changes made through it affect the handler.
		/// </summary>
		public List <HotShotRevolutionFireAndIceHDLockingWild> GetLockedWildsList()
		{
			return _lockingWildList; 
		}
		
		/// <summary>
		/// For each locking wild on reel iReel, the symbol under it becomes type 15 unless it is
		/// type 14, and it is marked dirty in both cases. Wilds on other reels are skipped, so
		/// callers pass one reel at a time.
		/// </summary>
		public void UpdateLockedWilds (HydraReelSet reelSet, int iReel)
		{					
			foreach (HotShotRevolutionFireAndIceHDLockingWild wild in _lockingWildList)
			{				
				SlotSymbolPosition symPos = wild.GetLockedPosition (); 				
				if (symPos.reel == iReel) 
				{
					HydraSymbol hydraSymbol = reelSet.GetReel (symPos.reel).GetReelSymbol (symPos.row); 
					if (hydraSymbol.GetIndex () != 14)
					{						
						reelSet.SetSymbolType (symPos.reel, symPos.row, 15); 					 						
					}
					
					
					
					reelSet.GetReel (symPos.reel).GetReelSymbol (symPos.row).SetSymbolAsDirty(); 
				}							
			}			
		}

		/// <summary>
		/// A position can melt exactly when a locking wild sits on it.
		/// </summary>
		private bool CanMelt (SlotSymbolPosition symPosition)
		{					
			foreach (HotShotRevolutionFireAndIceHDLockingWild wild in _lockingWildList)
			{					
				if(wild.GetLockedPosition().reel == symPosition.reel && 
				   wild.GetLockedPosition().row == symPosition.row)
				{					
					return true;
				}				
			}			
			return false;
		}
		
		/// <summary>
		/// Hides the overlay of the first locking wild on the position and returns that wild for
		/// the melt animation; returns null if no locking wild is there.
		/// </summary>
		private HotShotRevolutionFireAndIceHDLockingWild HideLockingWildOverlay (SlotSymbolPosition position)
		{			
			for (int i = 0; i < _lockingWildList.Count; i++) 
			{
				SlotSymbolPosition pos = _lockingWildList [i].GetLockedPosition ();				
				if (pos.reel == position.reel && 
				    pos.row == position.row) 
				{					
					_lockingWildList [i].HideLockedWild ();				
					return _lockingWildList [i]; 
				}
			}			
			return null; 
		} 		
		
		/// <summary>
		/// Splits the target positions into consecutive runs, one per exploding wild, with the
		/// remainder added to the last wild. Example: 7 positions and 3 wilds give 7 / 3 = 2 and 7
		/// % 3 = 1, so the wilds get positions 0-1, 2-3 and 4-6. explodingWilds must not be empty,
		/// since its count is the divisor. Returns the longest animation time, so the caller can
		/// wait for all of them.
		/// </summary>
		public float InitExplodingWild (List <HydraSymbol> explodingWilds, List<SlotSymbolPosition> explodingWildSymbolPositions, HydraReelSet reelSet)
		{
			int i; 
			float fMaxAnimTime = 0; 
			// Both lists are kept by reference, so ClearExplodingWild later empties the caller's
			// own list objects.
			_explodingWilds = explodingWilds; 
			_explodingWildSymbolPositions = explodingWildSymbolPositions; 
			
			int iWildExplosionNum = explodingWildSymbolPositions.Count / explodingWilds.Count;			
			int remainder = explodingWildSymbolPositions.Count % explodingWilds.Count; 
			
			int iPos = 0; 			
			bool bAnyMelt = false; 			
			// bAnyMelt is worked out before any animation starts, so every wild, melting or not,
			// receives the same value.
			for (i = 0; i < explodingWilds.Count; i++) 
			{			
				SlotSymbolPosition symPosition = explodingWilds [i].SymbolPosition; 				
				if (CanMelt (symPosition)) 
				{
					bAnyMelt = true;					
					break; 
				}
			}
			
			for (i = 0; i < explodingWilds.Count; i++) 
			{
				// Adding the remainder only on the last pass makes the final run end exactly at
				// Count, keeping GetRange within the list.
				if (i == explodingWilds.Count - 1) 
				{
					iWildExplosionNum += remainder; 
				}
				SlotSymbolPosition symPosition = explodingWilds [i].SymbolPosition; 				
				float fAnimTime = 0; 
				// A wild on a locked position is created with setAsWild false, its locking overlay
				// is hidden, and its animation gets the melt duration and that overlay; other
				// wilds start with no melt time and no overlay.
				if (CanMelt (symPosition)) 
				{					
					HotShotRevolutionFireAndIceHDExplodingWild _newExplodingWild = CreateExplodingWild (explodingWilds[i], reelSet, false);

					float fMeltDuration = _assetMap.pAEComp_SYM_Melting_Wild.GetAnimationDuration ();					
					HotShotRevolutionFireAndIceHDLockingWild hidedLockedWild = HideLockingWildOverlay (symPosition); 										
					
					fAnimTime = _newExplodingWild.PlayWildAnimation (fMeltDuration, 
																	 hidedLockedWild, 
				                                                     iWildExplosionNum, 
				                                                     explodingWildSymbolPositions.GetRange (iPos, iWildExplosionNum), bAnyMelt);				
				} 
				else 
				{
					HotShotRevolutionFireAndIceHDExplodingWild _newExplodingWild = CreateExplodingWild(explodingWilds [i], reelSet, true);
					fAnimTime = _newExplodingWild.PlayWildAnimation (0, 
					                                                 null, 
					                                                 iWildExplosionNum, 
					                                                 explodingWildSymbolPositions.GetRange (iPos, iWildExplosionNum), bAnyMelt); 
				}				
				
				if (fMaxAnimTime < fAnimTime) 
				{
					fMaxAnimTime = fAnimTime; 
				} 				
				
				// Moves past the run just used, so the next wild's range starts where this one
				// ended.
				iPos += iWildExplosionNum; 
			} 
			return fMaxAnimTime; 
		} 		
		
		/// <summary>
		/// Assumes InitExplodingWild has stored the target positions. Each target symbol has its
		/// animation and queued actions stopped, is made fully opaque, is set to symbol type 0 and
		/// is marked dirty; then all exploding wilds are cleared.
		/// </summary>
		public void EndExplodingWildBonus (HydraReelSet reelSet)
		{				
			for (int i = 0; i < _explodingWildSymbolPositions.Count; i++) 
			{
				SlotSymbolPosition pos = _explodingWildSymbolPositions [i];			
				HydraSymbol hydraSym = reelSet.GetHydraSymbolImage (pos.reel, pos.row);
				hydraSym.pSprite_Controller.StopAnimation (); 
				hydraSym.pSprite_Controller.ClearActionsQueue (); 
				hydraSym.pSprite_Controller.SetFadeLevel (1); 
				
				reelSet.SetSymbolType (pos.reel, pos.row, 0); 				
				reelSet.GetReel (pos.reel).GetReelSymbol (pos.row).SetSymbolAsDirty ();
			}	
			ClearExplodingWild (); 			
		} 
		
		public void ClearExplodingWild ()
		{
			foreach (HotShotRevolutionFireAndIceHDExplodingWild wild in _explodingWildList)
			{
				wild.ClearSparks ();
				wild.ClearGrowingWild (); 
				wild.Reset (); 
			}
			_explodingWildList.Clear (); 
			_explodingWilds.Clear ();				
			// The positions list is null until InitExplodingWild first runs, while _explodingWilds
			// is created in the constructor, so only the positions list needs this check.
			if(_explodingWildSymbolPositions != null)
			{
				_explodingWildSymbolPositions.Clear(); 
			}
		}
		
		/// <summary>
		/// Resets each locking wild before emptying the list; the same list object given to
		/// exploding wilds is emptied too.
		/// </summary>
		public void ClearLockingWild()
		{
			for (int i = 0; i < _lockingWildList.Count; i++) 
			{
				_lockingWildList [i].Reset (); 
			}
			
			_lockingWildList.Clear ();		
		}
		
		/// <summary>
		/// Each exploding wild gets both its general Update and UpdateExplodingWild on every call.
		/// </summary>
		public void UpdateExplodingWild ()
		{
			foreach (HotShotRevolutionFireAndIceHDExplodingWild wild in _explodingWildList)
			{
				wild.Update (); 
				wild.UpdateExplodingWild ();
			}			
		}		
		
		public void UpdateLockingWild ()
		{
			foreach (HotShotRevolutionFireAndIceHDLockingWild wild in _lockingWildList)
			{
				wild.UpdateLockingWild ();
			}			
		}	
		
		public void DrawExplodingWild () 
		{
			foreach (HotShotRevolutionFireAndIceHDExplodingWild wild in _explodingWildList)
			{
				wild.DrawExplodingWild ();
			}			
		}
		
		/// <summary>
		/// Growing wilds have their own pass, separate from DrawExplodingWild, so the two can be
		/// drawn at different points in the frame.
		/// </summary>
		public void DrawGrowingWild ()
		{
			foreach (HotShotRevolutionFireAndIceHDExplodingWild wild in _explodingWildList) 
			{
				wild.DrawGrowingWild (); 
			} 
		} 
		
		public void DrawLockingWild ()
		{
			foreach (HotShotRevolutionFireAndIceHDLockingWild wild in _lockingWildList)
			{
				wild.DrawLockingWild ();
			}			
		}
	}
}
