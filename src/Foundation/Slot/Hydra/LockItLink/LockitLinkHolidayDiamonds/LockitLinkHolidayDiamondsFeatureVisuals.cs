/*
 * Builds and animates the sprites for the lock-it feature: hearts that slide from their main-reel
 * cells into lock-it cells, plus their backgrounds, pulse animations, decorator text or
 * animations, and the ropes joining clumps. AddNewLockits runs the full entry transition when a
 * clump report is given and otherwise adds visuals for clumps that grew. Both paths record the
 * cells they visualize in slotpositions_CellLocations, so no cell is built twice. Update and the
 * Draw methods run each frame; backgrounds and pulses are drawn apart from hearts and ropes so the
 * caller can layer them. IsCompleted stays false until the dummy timer action queued after the
 * rope animation has run. With insta-spins enabled, cells are still recorded but no sprites or
 * timings are queued.
 */
using Spin;
using System;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Middleware;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockitLinkHolidayDiamonds
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockitLinkHolidayDiamondsFeatureVisuals : ILockitBonusVisuals
	{
		private LockitLinkHolidayDiamondsAssetMap assetMap_Game;

		private LockItLinkRopeAnimationHandler ropeAnimHandler;

		/// <summary>
		/// Symbol centres of the main reel set by [reel][row], with rows counted from 1.
		/// </summary>
		private PhantomPoint[][] 		positions;
		/// <summary>
		/// Heart symbols and decorators drawn by Draw; Reset empties only this list.
		/// </summary>
		private List<PhantomSprite> 	lockitSprites;
		private List<PhantomSprite> 	sprites_HeartBackgrounds;
		private List<PhantomSprite> 	sprites_HeartsPulsing;
		private PhantomSprite			pSprite_DummyTimer;
		private PhantomSprite			pSprite_Transition;
		private PhantomSprite			pSprite_LongTransition;
		private PhantomTexture		texture_HeartSymbol;
		private PhantomTexture		texture_HeartSymbolBackground;
		private bool					bInstaSpinsEnabled;
		/// <summary>
		/// Lock-it cells that already have visuals; ClearHeartAnimations empties it, Reset does
		/// not.
		/// </summary>
		private List<SlotSymbolPosition>	slotpositions_CellLocations;
		private bool					bComingFromSelection;
		private HydraReelSet 			reelsetMain;
		private HydraReelSet 			reelsetLockItLink;
		private PhantomFont				font;
		
		public LockitLinkHolidayDiamondsFeatureVisuals(HydraReelSet reelset_Main, HydraReelSet reelSet_LockItLink, LockitLinkHolidayDiamondsAssetMap assetMap, PhantomTexture texture_HeartSym, 
		                                               PhantomTexture texture_HeartBG, PhantomSprite transition, PhantomSprite longTransition, PhantomSprite transoutParticle,
		                                               PhantomFont font, LockItLinkRopeAnimationHandler ropeAnimHandler, bool bInstaSpinsEnabledIn)
		{ 
			bInstaSpinsEnabled = bInstaSpinsEnabledIn;
			assetMap_Game = assetMap;
			
			texture_HeartSymbol = texture_HeartSym;
			texture_HeartSymbolBackground = texture_HeartBG;
			
			reelsetMain = reelset_Main;
			reelsetLockItLink = reelSet_LockItLink;
			
			this.font = font;
			
			positions = new PhantomPoint[reelsetMain.GetNumberOfReels()][];
			for(int i = 0; i < reelsetMain.GetNumberOfReels(); i++)
			{
				// Each reel gets two extra slots and only rows 1 to the visible count are filled.
				// Example: 3 visible rows give length 5 with entries 1 to 3 set.
				positions[i] = new PhantomPoint[reelsetMain.GetNumberOfVisibleRowsForReel(i)+2];
				for(int j = 1; j <= reelsetMain.GetNumberOfVisibleRowsForReel(i); j++)
				{
					positions[i][j] = reelsetMain.GetSymbolMidPosition(i,j);
				}
			}
			
			pSprite_Transition = transition;
			pSprite_LongTransition = longTransition;
			lockitSprites = new List<PhantomSprite>();
			sprites_HeartBackgrounds = new List<PhantomSprite>();
			sprites_HeartsPulsing = new List<PhantomSprite>();
			pSprite_DummyTimer = new PhantomSprite();

			slotpositions_CellLocations = new List<SlotSymbolPosition>();

			this.ropeAnimHandler = ropeAnimHandler;
		}

		public bool ComingFromSelection
		{
			get
			{
				return bComingFromSelection;
			}
			set
			{
				bComingFromSelection = value;
			}
		}

		public HydraReelSet ReelsetMain
		{
			get
			{
				return reelsetMain;
			}
			set
			{
				reelsetMain = value;
			}
		}

		public HydraReelSet ReelsetLockItLink
		{
			get
			{
				return reelsetLockItLink;
			}
			set
			{
				reelsetLockItLink = value;
			}
		}

		public void Reset()
		{
			//Empties the lockitSprites list.
			lockitSprites.Clear();
		}

		public void ResetRopeAnim()
		{
			ropeAnimHandler.ResetRopeSprites();
		}

		public void AddNewLockits(List<CellContainer> addedCells, List<CellContainer> allClumps, ClumpingReport initialClumpReport)
		{
			// A clump report means the feature is starting and hearts move in from the main reels;
			// without one, only the cells added to clumps are handled.
			if(initialClumpReport != null)
			{
				CreateInitialLockitVisuals(initialClumpReport, allClumps);
				return;
			}
			
			AddAdditionalLockits(addedCells, allClumps);
		}
		
		private void CreateInitialLockitVisuals(ClumpingReport initialClumpReport, List<CellContainer> allClumps)
		{
			PhantomSprite phSpr;
			PhantomSprite currentTransition;
			bool bLongTransition = false;
			HydraSymbol currentSymbol;
			int index;
		
			
			float fDuration = 500;
			float addedBufferX = 250;
			// Times below are relative to start = now + 250 ms: hearts fade in at start + 500 and
			// move from start + 800 over 750 ms.
			float fAddedCellStartTime = PhantomUtil.PhantomGetTimeMS() + addedBufferX;
			
			float fCurrentTime = fAddedCellStartTime;
			float moveTime = 750;
			
			#region Setup Transition
			PhantomPoint oldPoint, newPoint;

			// Any heart that changes reel, not just row, selects the long transition for the whole
			// group.
			for(int j = 0; j < initialClumpReport.OldPositions.Count; j++)
			{
				oldPoint = positions[initialClumpReport.OldPositions[j].XIndex][initialClumpReport.OldPositions[j].YIndex];
				newPoint = positions[initialClumpReport.NewPositions[j].XIndex][initialClumpReport.NewPositions[j].YIndex];
				
				if(oldPoint.x != newPoint.x){
					bLongTransition = true;
				}
			}
			currentTransition = (bLongTransition) ? pSprite_LongTransition : pSprite_Transition;
			// The short transition starts 600 ms after start and the long one at start; both are
			// faded off at start + 3300.
			int offsetBetweenAnimatedSymbolbackgroundandTransitionAnimation = (bLongTransition) ? 0 : 600;

			if(!bInstaSpinsEnabled)
			{
				currentTransition.SetFadeLevel(1);
				currentTransition.QueueStartAnimation(fCurrentTime + offsetBetweenAnimatedSymbolbackgroundandTransitionAnimation);
				currentTransition.QueueFade(fCurrentTime + 3300, 1, 0, 0);
			}
			#endregion
			fCurrentTime += 800;

			#region Setup Reemerging Symbols
			for(int j = 0; j < initialClumpReport.OldPositions.Count; j++)
			{
				oldPoint = positions[initialClumpReport.OldPositions[j].XIndex][initialClumpReport.OldPositions[j].YIndex];
				newPoint = positions[initialClumpReport.NewPositions[j].XIndex][initialClumpReport.NewPositions[j].YIndex];

				// Recorded even with insta-spins, so AddAdditionalLockits will not build these
				// cells again.
				slotpositions_CellLocations.Add(new SlotSymbolPosition(initialClumpReport.NewPositions[j].XIndex, initialClumpReport.NewPositions[j].YIndex));

				#region Setup Background
				phSpr = new PhantomSprite();

				if(!bInstaSpinsEnabled)
				{
					phSpr.CreateFromPhantomTexture(texture_HeartSymbolBackground);
					phSpr.SetMidPosition(newPoint);
					phSpr.SetFadeLevel(0);
					sprites_HeartBackgrounds.Add(phSpr);
				}
				#endregion
				
				#region Setup Heart Symbol
				phSpr = new PhantomSprite();

				if(!bInstaSpinsEnabled)
				{
					phSpr.CreateFromPhantomTexture(texture_HeartSymbol);
					phSpr.SetMidPosition(oldPoint);
					phSpr.QueueMove(fCurrentTime, oldPoint, newPoint, moveTime);
					phSpr.SetFadeLevel(0);
					phSpr.QueueFade(fAddedCellStartTime + fDuration, 0, 1, 0);		//Fade from 0 to 1.  After 0 more seconds, all payouts complete
					lockitSprites.Add(phSpr);
				}
				#endregion

				#region Setup Pulsing Animation
				// Read from the main reel set at the old position because the heart has not moved
				// yet; its index picks the pulse animation and the decorator type.
				currentSymbol = GetSymbolFromCell(true, initialClumpReport.OldPositions[j].XIndex, initialClumpReport.OldPositions[j].YIndex);
				index = currentSymbol.GetIndex();
				phSpr = new PhantomSprite();

				if(!bInstaSpinsEnabled)
				{
					// The asset map's sprite replaces the empty one; it sits at the destination
					// and starts animating as the move begins.
					phSpr = assetMap_Game.GetHeartPulseAnimationForLockItFeature(index);
					phSpr.SetMidPosition(newPoint);
					phSpr.SetFadeLevel(0);
					phSpr.QueueStartAnimation(fCurrentTime);
					sprites_HeartsPulsing.Add(phSpr);
				}
				#endregion

				#region Setup Decorator
				// The feature heart's value text is rebuilt in this class's font and fitted to the
				// symbol width; other symbols copy their first AE animation, if they have one.
				// Both move with the heart.
				if(index == LockitLinkHolidayDiamondsSlotEnums.SYMBOL_FEATURE_HEART)
				{
					PhantomSprite heartFont = (currentSymbol as LockItLinkDecoratedSymbol).GetDecoratorFontSprite();
					phSpr = new PhantomSprite();
					if(!bInstaSpinsEnabled)
					{
						phSpr.CreateFromText(heartFont.GetText(), font);
						phSpr.SetDrawWithinWidth(currentSymbol.GetSymbolWidth());
						phSpr.SetMidPosition(oldPoint);
						phSpr.QueueMove(fCurrentTime, oldPoint, newPoint, moveTime);
						phSpr.SetFadeLevel(0);
						phSpr.QueueFade(fAddedCellStartTime + fDuration, 0, 1, 0);		//Fade from 0 to 1.  After 0 more seconds, all payouts complete
						lockitSprites.Add(phSpr);
					}
				}
				else
				{
					PhantomArrayList<PhantomSprite> decoratorAECompSymbolAnims = (currentSymbol as LockItLinkDecoratedSymbol).GetAECompSymbolAnimations();
					if(decoratorAECompSymbolAnims.Size() > 0)
					{
						PhantomSprite decoratorAECompSymbolAnim = decoratorAECompSymbolAnims.At(0);
						phSpr = new PhantomSprite();
						if(!bInstaSpinsEnabled)
						{
							phSpr.CreateFromAnimatingAEComposition(decoratorAECompSymbolAnim.GetAEComp());
							phSpr.SetMidPosition(oldPoint);
							phSpr.QueueMove(fCurrentTime, oldPoint, newPoint, moveTime);
							phSpr.SetFadeLevel(0);
							phSpr.QueueFade(fAddedCellStartTime + fDuration, 0, 1, 0);		//Fade from 0 to 1.  After 0 more seconds, all payouts complete
							lockitSprites.Add(phSpr);
						}
					}
				}
				#endregion
			}
			
			// Example, short transition with now = 0: start = 250, fCurrentTime goes 1050 then
			// 3050, so backgrounds and pulses get their fade at 2550, ropes begin at 3300, and the
			// timer ends after the rope duration.
			fCurrentTime += bLongTransition ? (3300) : (2000);
			#endregion

			if(!bInstaSpinsEnabled)
			{
				#region Setup Transition of Background Cells
				foreach(PhantomSprite ps in sprites_HeartBackgrounds)
				{
					ps.QueueFadeFromCurrent(fCurrentTime - 500, 1, 0);
				}
				#endregion
				
				#region Setup Transition of HeadToFlower Cells
				foreach(PhantomSprite ps in sprites_HeartsPulsing)
				{
					ps.QueueFadeFromCurrent(fCurrentTime - 500, 1, 0);
				}
				#endregion
				
				fCurrentTime += addedBufferX;	//Manipulate this for timing shenanigans!
				#region Setup Rope
				foreach(PhantomSprite p in lockitSprites)	//Whole point is to get heart symbols to appear so the player can see where they are going.
				{
					p.QueueFadeFromCurrent(fCurrentTime, 0, 0);        //just wait
				}
				
				//Generates the ropes sprites
				ropeAnimHandler.ResetRopeSprites();

				// Ropes are rebuilt for all clumps, and the returned duration pushes the dummy
				// timer back so IsCompleted waits for them.
				var ropeAnimTime = ropeAnimHandler.StartRopeAnimation(fCurrentTime, allClumps);
				fCurrentTime += ropeAnimTime;
				#endregion
				
				#region Setup Nothing Sprite to Normalize Game (Rope Anims Take Time)
				pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 0);        //just wait
				#endregion
			}
		}
		
		private void AddAdditionalLockits(List<CellContainer> addedCells, List<CellContainer> allClumps)
		{
			bool bGenerateSymbol = false;
			PhantomSprite phSpr;
			PhantomSprite phSpr2;
			
			foreach(CellContainer cellContainer in allClumps)
			{
				foreach(Cell cell in cellContainer.Cells)
				{
					// Only clumps of at least 3 cells get visuals, and recorded cells are skipped,
					// so repeated calls add each cell once.
					if(cellContainer.CellCount >= 3 && !slotpositions_CellLocations.Contains(new SlotSymbolPosition(cell.XIndex, cell.YIndex)))
					{
						// Read from the lock-it reel set, where the cell now is; both sprites are
						// shown at once rather than on a schedule.
						HydraSymbol currentSymbol = GetSymbolFromCell(false, cell.XIndex, cell.YIndex);
						int index = currentSymbol.GetIndex();
						
						slotpositions_CellLocations.Add(new SlotSymbolPosition(cell.XIndex, cell.YIndex));
						
						if(!bInstaSpinsEnabled)
						{
							#region Setup Background
							phSpr = new PhantomSprite();
							phSpr.CreateFromPhantomTexture(texture_HeartSymbolBackground);
							phSpr.SetMidPosition(currentSymbol.GetMidPosition());
							phSpr.QueueFadeFromCurrent(HydraTime.Time, 1, 0);
							sprites_HeartBackgrounds.Add(phSpr);
							#endregion
							
							#region Setup Pulsing Animation
							phSpr2 = new PhantomSprite();
							phSpr2 = assetMap_Game.GetHeartPulseAnimationForLockItFeature(index);
							phSpr2.SetMidPosition(currentSymbol.GetMidPosition());
							phSpr2.QueueFadeFromCurrent(HydraTime.Time, 1, 0);
							sprites_HeartsPulsing.Add(phSpr2);
							#endregion
						}
					}
				}
			}
			
			// Restarts every pulse, old and new, at the same moment so they stay in step.
			StartHeartPulseAnimations();
			
			// Finds the first added cell that belongs to a clump of 3 or more; ropes are then
			// redrawn for all clumps and the three breaks end the search, so one call starts at
			// most one rope animation.
			foreach(CellContainer newHearts in addedCells)
			{
				foreach(CellContainer allHearts in allClumps)
				{
					if(allHearts.CellCount >= 3)
					{
						foreach(Cell cell in newHearts.Cells)
						{
							if(allHearts.ContainsCell(cell))
							{
								float fTime = PhantomUtil.PhantomGetTimeMS();
								
								//Generates the ropes sprites
								if(!bInstaSpinsEnabled)
								{
									ropeAnimHandler.ResetRopeSprites();

									var ropeAnimTime = ropeAnimHandler.StartRopeAnimation(fTime, allClumps);
									fTime += ropeAnimTime;
									// Pushing the timer past the rope duration keeps IsCompleted
									// false while the ropes play.
									pSprite_DummyTimer.QueueDummyAction(fTime, 0);
								}
								
								bGenerateSymbol = true;
								
								break;
							}
						}
					}
					
					if(bGenerateSymbol)
					{
						break;
					}
				}
				
				if(bGenerateSymbol)
				{
					break;
				}
			}
		}
		
		public void Update()
		{
			// The dummy timer must be updated here for IsCompleted to become true.
			pSprite_DummyTimer.Update();
			foreach(PhantomSprite ps in lockitSprites)
			{
				ps.Update();
			}
			foreach(PhantomSprite ps in sprites_HeartBackgrounds)
			{
				ps.Update();
			}
			foreach(PhantomSprite ps in sprites_HeartsPulsing)
			{
				ps.Update();
			}
			ropeAnimHandler.Update();
		}
		
		public void Draw()
		{
			foreach(PhantomSprite ps in lockitSprites)
			{
				ps.Draw();
			}
			// Ropes are drawn over the heart sprites.
			ropeAnimHandler.Draw();
		}
		public void DrawHeartBackgrounds(){
			foreach(PhantomSprite ps in sprites_HeartBackgrounds)
			{
				ps.Draw();
			}
		}
		
		public void DrawHeartPulseAnimations(){
			foreach(PhantomSprite ps in sprites_HeartsPulsing)
			{
				ps.Draw();
			}
		}

		/// <summary>
		/// Leaves lockitSprites and the ropes alone; Reset and ResetRopeAnim clear those.
		/// </summary>
		public void ClearHeartAnimations(){
			sprites_HeartBackgrounds.Clear();
			sprites_HeartsPulsing.Clear();
			slotpositions_CellLocations.Clear();
		}

		public void StartHeartPulseAnimations(){
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if(!bInstaSpinsEnabled)
			{
				foreach(PhantomSprite ps in sprites_HeartsPulsing){
					ps.QueueStartAnimation(fTime);
				}
			}
		}
		
		public void StopHeartPulseAnimations(){
			float fTime = PhantomUtil.PhantomGetTimeMS();
			foreach(PhantomSprite ps in sprites_HeartsPulsing){
				// Unlike starting, stopping queues regardless of the insta-spins setting.
				ps.QueueStopAnimation(fTime);
			}
		}

		public bool IsCompleted()
		{
			// True once the dummy timer has no pending actions; the last one queued follows the
			// rope animation.
			return pSprite_DummyTimer.ActionsComplete();
		}

		private HydraSymbol GetSymbolFromCell(bool bMainReelSet, int x, int y){
			// true reads the main reel set, used for hearts before they move; false reads the
			// lock-it reel set.
			if(bMainReelSet){
				return reelsetMain.GetHydraSymbolImage(x,y);
			}
			return ReelsetLockItLink.GetHydraSymbolImage(x,y);
		}
	}
}
