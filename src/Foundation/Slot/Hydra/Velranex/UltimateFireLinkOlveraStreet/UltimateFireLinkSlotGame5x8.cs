/*
 * Runs a slot game with three reel sets: a 5-reel, 4-row main set, a free set built the same way,
 * and a fire-link set of 40 one-symbol sub-reels laid out as 5 columns by 8 rows, where sub-reel
 * index = row * 5 + column. In the fire-link set the sub-reels stop one after another in the
 * diagonal order of list_ReelStops, and each landing goes through LockingFirelinkSymbol, which
 * locks any fireball symbol in place. Rows 0-3 start locked as four lock levels, with counters of
 * 16, 12, 8 and 4. Each fireball that lands on an unlocked sub-reel lowers these counters, and a
 * counter that reaches zero unlocks its row. bFreeSpinsReset links those landings to
 * PostSpinCleanup, which puts the remaining spin count back to 3. ResetFireLinkCount restores the
 * starting locks and needs the sprites made in InitPhantomSprites to exist already.
 */
using Blaze;
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkOlveraStreet
{
    /// <summary>
    /// Abstract base for a concrete game. These IL2CPP options turn off null, bounds and
    /// divide-by-zero checks in generated code, so every array index used in this class must
    /// already be in range.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public abstract class UltimateFireLinkSlotGame5x8: HydraReelSlotGame
	{
		
		// Asset Map
		protected UltimateFireLinkOlveraStreetAssetMap assetmap_UFLOS;
		
		
		// Used to track # of Symbols to be unlocked
		protected int iFreeGameSymbolCount = 0;
		/// <summary>
		/// Set to 0 at the start of every LockingFirelinkSymbol call.
		/// CalculateFireLinkCountToUnlock raises it for each fireball found in a row that has just
		/// unlocked, and the lock-level loop subtracts it from the levels that come after in the
		/// same pass.
		/// </summary>
		protected int iFireLinkSymCount = 0;
		/// <summary>
		/// Index into samples_FireLink_Landing that cycles 0, 1, 2, 3 and back to 0 across
		/// landings; PostSpinCleanup sets it back to 0.
		/// </summary>
		private int _iFireLinkSym_Landing_Sample = 0;

		// Used to determine which reel to stop next when using stacked reels
		protected int _iNextReelStop = 0;
		
		/// <summary>
		/// Row k holds the five sub-reel indices of lock level k, 5k to 5k+4. ContainsValue
		/// searches these rows when ResetFireLinkCount assigns the starting locks.
		/// </summary>
		protected int[][] list_LockedReels = new int[][]{ new int[]{ 0,  1,  2,  3,  4 },
												new int[]{ 5,  6,  7,  8,  9 },
												new int[]{ 10, 11, 12, 13, 14},
												new int[]{ 15, 16, 17, 18, 19} };
												
        /// <summary>
        /// Row c lists a leading 0 and then the sub-reel indices 20+c, 25+c, 30+c and 35+c, which
        /// are column c of rows 4-7 of the fire-link grid.
        /// </summary>
        protected int[][] list_BaseReelMap = new int[][]{ new int[]{ 0, 20, 25, 30, 35 },
                                                new int[]{ 0, 21, 26, 31, 36 },
                                                new int[]{ 0, 22, 27, 32, 37 },
                                                new int[]{ 0, 23, 28, 33, 38 },
                                                new int[]{ 0, 24, 29, 34, 39 } };

        /// <summary>
        /// Stop order for the 40 sub-reels, walking the anti-diagonals of the 5 x 8 grid: 0, then 5
        /// and 1, then 10, 6 and 2, and so on to 39. HandleStackedReelLandedEvent advances
        /// _iNextReelStop before it stops the next entry, so that handler never stops entry 0.
        /// </summary>
        protected int[] list_ReelStops = new int[] {0, 5, 1, 10, 6, 2, 15,11, 7, 3,
                                                 20, 16, 12, 8, 4, 25, 21, 17, 13, 9,
                                                 30, 26, 22, 18, 14, 35, 31, 27, 23, 19,
                                                 36, 32, 28, 24, 37, 33, 29, 38, 34, 39};

        protected int iReelAmtIndex = 0;
        
        /// <summary>
        /// Indexed by main reel ID 0-4 in GetRectForReel.
        /// </summary>
        private int[] iReelRectCoordIDs = new int[]{ UltimateFirelinkEnums5x8.COORDS_Reel_1, 
                                                        UltimateFirelinkEnums5x8.COORDS_Reel_2, 
                                                        UltimateFirelinkEnums5x8.COORDS_Reel_3, 
                                                        UltimateFirelinkEnums5x8.COORDS_Reel_4, 
                                                        UltimateFirelinkEnums5x8.COORDS_Reel_5};
                                                        
        protected int iReelStartIndex = 0;
		/// <summary>
		/// One entry per lock level. Each level animates its own clone of the reel-lock
		/// composition, placed at coordinate 60 - level.
		/// </summary>
		protected PhantomSprite[] sprites_FireLink_ReelLock;
        protected PhantomSprite[] sprites_FL_Reel_Lock_particle;
		protected PhantomSprite[] sprites_FirelinkCount;
		protected PhantomSprite sprite_FireLink_RemainingSpins;
		protected PhantomSprite sprite_FL_ExpandedReel;
		protected PhantomSprite sprite_OrnaBorder;
		protected PhantomSprite _sprite_SymbolOverlay;
		
		/// <summary>
		/// A single landing effect that is moved to whichever fireball landed last; its queued fade
		/// hides it once one animation length has passed.
		/// </summary>
		protected PhantomSprite sprites_Sym_FireLink_Landing;
		/// <summary>
		/// Shared by all four reel-lock sprites through their layer 8, so a change to it shows on
		/// every lock level at once.
		/// </summary>
		protected PhantomSprite sprites_Sym_FireLink_ReelLock;
		
		// Booleans
		protected bool[] bReelCanUnlocks;
		/// <summary>
		/// One flag per sub-reel; true means a fireball landing there counts down the lock levels.
		/// ResetFireLinkCount sets sub-reels 0-19 to false and 20-39 to true, and
		/// CalculateFireLinkCountToUnlock flips a whole row to true.
		/// </summary>
		protected bool[] bReelUnLockeds;
		/// <summary>
		/// Set when a fireball lands on an unlocked sub-reel or a level unlocks. PreSpinCleanUp
		/// clears it and PostSpinCleanup reads it to restore three remaining spins.
		/// </summary>
		protected bool bFreeSpinsReset = false;
		
		// Counts
		protected int[] iFirelinkCounts;
		
		// Holds the index for the locked symbols
		protected int[] iLockedSymbolIndexInReel;
		
        /// <summary>
        /// Compared with BONUS_FIRELINK_TRANSOUT in GetFreeSpinsPaidText; at -1 it matches none of
        /// the bonus IDs in UltimateFirelinkEnums5x8.
        /// </summary>
        protected int iLastBonusInformation = -1;

        public UltimateFireLinkSlotGame5x8() { }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
			// Arrays sized for 40 sub-reels and 4 lock levels. ResetFireLinkCount fills them, so
			// they must exist before InitPostAssetVariables runs.
			bReelUnLockeds = new bool[40];
			iFirelinkCounts = new int[4];
			bReelCanUnlocks = new bool[4];
			iLockedSymbolIndexInReel = new int[(int)40];
			_iNextReelStop = 0;
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
			// Writes counter text into sprites_FirelinkCount and toggles layers on
			// sprite_FL_ExpandedReel, so InitPhantomSprites must have created those sprites before
			// this point.
			ResetFireLinkCount();
        }

        protected PhantomRect GetRectForReel(int iReelID)
        {
            return assetmap_UFLOS.Coords.GetRect(iReelRectCoordIDs[iReelID]);
        }

        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            HydraReelSet reelSet = new HydraReelSet(ShowAsCash);
            int iReelID = 0;

            // Only the main set starts active, visible and broadcasting line info; the free and
            // fire-link sets are built hidden and inactive.
            bool bIsActive = (reelSetID == UltimateFirelinkEnums5x8.REEL_SET_MAIN);

            if (reelSetID == UltimateFirelinkEnums5x8.REEL_SET_FIRELINK)
            {
                // 40 independent sub-reels, each one symbol high on its own rect, make up the 5 x
                // 8 fire-link grid.
                reelSet.SetNumberOfReels(UltimateFirelinkEnums5x8.NUM_STACKED_REELS);
                float fSpeed = 0.002f;
                for (iReelID = 0; iReelID < UltimateFirelinkEnums5x8.NUM_STACKED_REELS; ++iReelID)
                {
                    UltimateFireLinkHydraReel reel = new UltimateFireLinkHydraReel(iReelID, symbols, reelProbs[iReelID],
                                                                                1,
                                                                                GetRectForStackedSubReel(iReelID));
                    // Very slow standard speed with no bounce and no wind-up;
                    // HandleStackedReelLandedEvent drives the stops one at a time with StopReel.
                    reel.SetStandardReelSpinSpeed(fSpeed);
                    reel.bBounceDisabled = true;
                    reel.SetDoesReelWindUpBeforeSpinning(false);
					// Draws the half-transparent black overlay after this set's first symbol
					// layer.
					reelSet.AttachRenderAfterFirstSymbolsLayerDelegate(RenderSymbolOverlay);
                    reelSet.Add(reel);
                }
                // Locks fireballs on landing and then stops the next sub-reel in list_ReelStops.
                reelSet.AttachHandleReelLandedEventDelegate(HandleStackedReelLandedEvent);
            }
            else
            {
                // Main and free sets get five reels of four rows, along with the payline, bounce,
                // multiplier and resort hooks that the fire-link set does not get.
                reelSet.SetNumberOfReels(UltimateFirelinkEnums5x8.NUM_REELS);
                for (iReelID = 0; iReelID < UltimateFirelinkEnums5x8.NUM_REELS; ++iReelID)
                {
                    HydraSlotReel reel = new HydraSlotReel(iReelID, symbols, reelProbs[iReelID],
                                                       UltimateFirelinkEnums5x8.NUM_VISIBLE_ROWS,
                                                       GetRectForReel(iReelID), true);
                    reelSet.Add(reel);
                }

                reelSet.AttachPaylineShapes(paylines);
                reelSet.AttachPaylineColors(paylineColors);
                reelSet.AttachOnBounceFinishedDelegate(OnBounceFinished);
                reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
                reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
                reelSet.AttachResortWinningLinesDelegate(DoResortWinningLines);
                reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            }


            reelSet.SetReelSetID(reelSetID);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet.SetIsActive(bIsActive);
            reelSet.SetIsVisible(bIsActive);
            reelSet.SetDoBroadcastLineInfo(bIsActive);
            reelSet.Init();

            pListReelSets.Add(reelSet);
        }
		
		private PhantomArrayList<WinningLineInfo> DoResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
        {
			pList_Lines = base.ResortWinningLines(pList_Lines);
			
			// After the base ordering, each pass moves a line with more credits to position t1.
			// Inserting at t1 shifts the original t2 entry to t2+1, and RemoveAt then drops that
			// copy. Example with credits [5, 20, 10]: t1=0 gives [20, 5, 10], then t1=1 gives [20,
			// 10, 5]. Lines with equal credits are never swapped, because the test is strict.
			for (int t1 = 0; t1 < pList_Lines.Size() ; ++t1)
			{
				for (int t2 = t1 + 1; t2 < pList_Lines.Size() ; ++t2)
				{
					if (pList_Lines.At(t1).creditsWon < pList_Lines.At(t2).creditsWon)
                    {
						pList_Lines.Insert(t1, pList_Lines[t2]);
						pList_Lines.RemoveAt(t2+1);
					}
				}
			}
			
			return pList_Lines;
		}
		
		protected PhantomRect GetRectForStackedSubReel(int iReelID)
        {
            // Relies on COORDS_ExpandedReel_0 to _39 being consecutive, so sub-reel 12 reads
            // coordinate 19.
            return assetmap_UFLOS.Coords.GetRect(UltimateFirelinkEnums5x8.COORDS_ExpandedReel_0 + iReelID);
        }

        public override void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            // The spin is also flagged as free when it was not paid for.
            if (bBroadcastSpinStarted)
            {
                SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount,
                                                                      m_iNumberOfPaylines,
                                                                      m_iBetPerLine,
                                                                      m_iMaxBetPerLine,
                                                                      GetTotalBetAmount(true),
                                                                      GetMaxTotalBetAmount(true),
                                                                      IsDoingFreeSpins || !PaidForSpin(),
                                                                      GetTotalFeatureBet(),
                                                                      m_iLinesPerBet));
            }

            // Starts the active sets spinning; the loop below then forces every reel to land at
            // once.
            SpinActiveReels();

            for (int iReelSetID = 0; iReelSetID < pListReelSets.Size(); ++iReelSetID)
            {
                if (pListReelSets[iReelSetID].GetIsActive())
                {
                    
                    
                    for (int iReelID = 0; iReelID < pListReelSets[iReelSetID].GetNumberOfReels(); ++iReelID)
                    {
                        // Main and free sets (IDs below 2) go through the normal landing and
                        // bounce handlers. The fire-link set skips HandleStackedReelLandedEvent,
                        // so no StopReel chain runs, and each sub-reel that is not yet locked goes
                        // straight to LockingFirelinkSymbol.
                        if (iReelSetID < UltimateFirelinkEnums5x8.REEL_SET_FIRELINK)
                        {
                            pListReelSets[iReelSetID].GetReel(iReelID).InstaSpinHandleReelLandedEvent(iReelID);
                            pListReelSets[iReelSetID].HandleReelLandedEvent(iReelID);
                            pListReelSets[iReelSetID].OnBounceFinished(iReelID);
                        }
                        else
                        {
                            HydraSlotReel oThisReel = pListReelSets[iReelSetID].GetReel(iReelID);
                            if(oThisReel != null)
                            {
                                oThisReel.InstaSpinHandleReelLandedEvent(iReelID);
                                if(oThisReel.GetIsReelLocked())
                                {
                                    //already locked, don't need to do anything
                                }
                                else
                                {
                                    LockingFirelinkSymbol(UltimateFirelinkEnums5x8.REEL_SET_FIRELINK, iReelID);
                                }
                            }
                            
                        }
                    }
                }
            }

            // Runs only after every active reel has landed and any fireballs are locked.
            SetupPostSpinVariables();
        }
        
        void HandleStackedReelLandedEvent(int iReelSetID, int iReelID)
        {
            HydraReelSet reelSet = pListReelSets.At(iReelSetID);

            // check if locked
            if(reelSet.GetReel(iReelID).GetIsReelLocked()) {}//Do Nothing
            else
                LockingFirelinkSymbol(iReelSetID, iReelID);

            //start next reel if applicable
            if (++_iNextReelStop < list_ReelStops.Length)
            {
                // Pre-increment: the first landing moves to entry 1 (sub-reel 5). Once the index
                // reaches 40, no further reel is stopped until ResetSpinBasedVariables sets it
                // back to 0.
                iReelID = list_ReelStops[_iNextReelStop];
                float fSpeed = 75f;
                reelSet.StopReel(iReelID, fSpeed);
            }
        }

		protected virtual void LockingFirelinkSymbol( int iSetID, int ReelID )
		{
			//this is the reel that stopped
            assetmap_UFLOS.sample_Set3_ReelStop_3.Play();

            // Each fire-link sub-reel shows one symbol, which this class always reads at position
            // 1.
            HydraSlotReel reel = pListReelSets.At(iSetID).GetReel(ReelID);
			
			// Reset Count
			this.iFireLinkSymCount = 0;
				
			//get index of symbol that landed
			int iSymID = reel.GetSymbolImageIndex(1);

			// Fireballs are image indices 10-27. Any other symbol leaves the sub-reel unlocked and
			// changes no counters.
			if (IsFireBallSymbol(iSymID))
			{
                //start fireball symbol animation
                reel.GetReelSymbol(1).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);

                //reel lockdown effect here
                reel.SetReelLocked(true);

                // Store SymbolID
                iLockedSymbolIndexInReel[ReelID] = iSymID;

				// Reset boolean
				if(bReelUnLockeds[ReelID])
				{
					// Cycles the four landing sounds: 0, 1, 2, 3, then back to 0 on the fifth
					// landing.
					if(this._iFireLinkSym_Landing_Sample > 3)
					{
						_iFireLinkSym_Landing_Sample = 0;
					}
					this.assetmap_UFLOS.samples_FireLink_Landing[this._iFireLinkSym_Landing_Sample].Play();
					this._iFireLinkSym_Landing_Sample++;
					// Any fireball on an unlocked sub-reel makes PostSpinCleanup restore three
					// spins.
					bFreeSpinsReset = true;
					
					// Used for Firelink count down
					for(int iReelSetID = UltimateFirelinkEnums5x8.LOCKED_REEL_4; iReelSetID >= UltimateFirelinkEnums5x8.LOCKED_REEL_1; --iReelSetID)
					{
						// Levels are visited from 3 down to 0. Every level still above zero drops
						// by one per landing, plus iFireLinkSymCount, which is non-zero only after
						// a higher level has unlocked in this same pass. Example: level 3 at 1,
						// level 2 at 5, level 1 at 9, level 0 at 13, with two fireballs already on
						// sub-reels 15-19. Level 3 reaches 0 and unlocks, then level 2 becomes
						// 5-1-2 = 2, level 1 becomes 6 and level 0 becomes 10.
						if(iFirelinkCounts[iReelSetID] > 0)
						{

							iFirelinkCounts[iReelSetID] = iFirelinkCounts[iReelSetID] - 1;
							iFirelinkCounts[iReelSetID] = iFirelinkCounts[iReelSetID] - iFireLinkSymCount;
							this.sprites_FirelinkCount[iReelSetID].SetText(iFirelinkCounts[iReelSetID].ToString());
							this.sprites_Sym_FireLink_ReelLock.SetFadeLevel(1.0f);
							this.sprites_FireLink_ReelLock[iReelSetID].StartAnimation();

                            // A level can fall below zero when several fireballs are deducted at
                            // once; any value not above zero counts as unlocked.
                            if (iFirelinkCounts[iReelSetID] > 0)
                            {
                                // Attaches the updated number to layer 6 of the lock animation
                                // while the level stays locked.
                                this.sprites_FireLink_ReelLock[iReelSetID].GetAEComp().ReplaceLayerWithPhantomSprite(6, this.sprites_FirelinkCount[iReelSetID], false);
                            }
							else
							{
								// CalculateFireLinkCountToUnlock marks this level's five sub-reels
								// unlocked and adds their fireballs to iFireLinkSymCount for the
								// lower levels still to come in this loop.
								bReelCanUnlocks[iReelSetID] = true;
								bFreeSpinsReset = true;

								
								this.assetmap_UFLOS.sample_HAP_Unlock.Play();
								this.sprites_FL_Reel_Lock_particle[iReelSetID].SetMidPosition(this.sprites_FL_Reel_Lock_particle[iReelSetID].GetMidPosition());
								this.sprites_FL_Reel_Lock_particle[iReelSetID].SetFadeLevel(1.0f);
								this.sprites_FL_Reel_Lock_particle[iReelSetID].StartAnimation();
								this.sprites_FireLink_ReelLock[iReelSetID].SetFadeLevel(0.0f);
							CalculateFireLinkCountToUnlock(iReelSetID);
                                if (iReelSetID == 0)
                                {
                                    // Unlocking level 0 re-enables layers 20 and 21, the same
                                    // layers ResetFireLinkCount enables.
                                    this.sprite_FL_ExpandedReel.GetAEComp().GetLayer(20).SetDisabled(false);
								    this.sprite_FL_ExpandedReel.GetAEComp().GetLayer(21).SetDisabled(false);
                                }
							}
						}
					}
				}
				else
				{
					// A fireball on a still-locked sub-reel is locked in place but changes no
					// counters; it is counted when its row unlocks.
					this.assetmap_UFLOS.sample_HAP_Fireball_Ant_Locked.Play();
					for (int picLayers = 0; picLayers < UltimateFirelinkEnums5x8.NUM_LOCK_LEVELS; ++picLayers)
					{
						this.sprites_FireLink_ReelLock[picLayers].GetAEComp().GetLayer(8).SetDisabled(true);
					}
				}

				// Clearing the queue drops any fade still pending from an earlier landing before
				// the effect restarts on this fireball and fades out after one animation length.
				this.sprites_Sym_FireLink_Landing.ClearActionsQueue();
				this.sprites_Sym_FireLink_Landing.GetAEComp().StartAnimating();
				this.sprites_Sym_FireLink_Landing.SetMidPosition(reel.GetSymbolMidPosition(1));
				this.sprites_Sym_FireLink_Landing.SetFadeLevel(1.0f);
				this.sprites_Sym_FireLink_Landing.QueueFade(PhantomUtil.PhantomGetTimeMS() + this.sprites_Sym_FireLink_Landing.GetAEComp().GetAnimationDuration(), 0.0f, 0.0f);
			}
		}
		
		protected virtual void GetApparopriateAttachmentLayer(int symId, HydraSlotReel subReel,  int iReelId)
		{
			// Does nothing in this class; a derived class may override it.
			return;
		}
		
		// Gets the amount of firelink spin needed to be unlock
		protected virtual void CalculateFireLinkCountToUnlock(int lockLevel)
		{
			// Level L covers sub-reels 5L to 5L+4, so level 2 marks 10-14 unlocked. The fireball
			// tally adds to iFireLinkSymCount without resetting it, so the counts from two levels
			// unlocking in one pass add up.
			int iMaxIndex = lockLevel + 1;
			
			HydraReelSet mainReelSet = pListReelSets.At(UltimateFirelinkEnums5x8.REEL_SET_FIRELINK);
			
	        for (int iReelID = lockLevel * 5; iReelID < iMaxIndex * 5; ++iReelID)
	        {
	        	bReelUnLockeds[iReelID] = true;
	            HydraSlotReel reel = mainReelSet.GetReel(iReelID);
	            
	            if(this.IsFireBallSymbol(reel.GetSymbolImageIndex(1)))
	            {
	                this.iFireLinkSymCount++;
	            }
	        }
		}

//~~~~~~~~~~~~~~~~~~~~MANAGING THE SPRITES~~~~~~~~~~~~~~~~~~~~
        
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            int i = 0;
			this.sprites_FireLink_ReelLock = new PhantomSprite[UltimateFirelinkEnums5x8.NUM_LOCK_LEVELS];
			this.sprites_FirelinkCount = new PhantomSprite[UltimateFirelinkEnums5x8.NUM_LOCK_LEVELS];
            this.sprites_FL_Reel_Lock_particle = new PhantomSprite[UltimateFirelinkEnums5x8.NUM_LOCK_LEVELS];
			this.sprites_Sym_FireLink_Landing = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetmap_UFLOS.aeComp_FireLink_Landing, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0.0f);
			this.sprites_Sym_FireLink_ReelLock = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_UFLOS.aeComp_FireLink_Landing, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0.0f);
			this.sprites_Sym_FireLink_ReelLock.SetScale(0.3f);
			for (i = 0; i < UltimateFirelinkEnums5x8.NUM_LOCK_LEVELS; ++i)
			{
				// Level i sits at coordinate 60 - i: level 0 uses COORDS_ReelLock4 (60) and level
				// 3 uses COORDS_ReelLock1 (57). Each level gets its own cloned composition and
				// particle so their animations run independently.
				this.sprites_FireLink_ReelLock[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetmap_UFLOS.aeComp_FireLink_ReelLock.Clone(), this.assetmap_UFLOS.Coords.GetMidPoint(60 - i), 0.0f);
				this.sprites_FireLink_ReelLock[i].GetAEComp().ReplaceLayerWithPhantomSprite(8, this.sprites_Sym_FireLink_ReelLock, false);
				this.sprites_FirelinkCount[i] = PhantomSpriteFactory.CreateFontSprite(this.assetmap_UFLOS.font_Tally, this.assetmap_UFLOS.Coords.GetMidPoint(60 - i), 1f, string.Empty, 1.0f);
				this.sprites_FirelinkCount[i].SetScale(0.3f);
				this.sprites_FL_Reel_Lock_particle[i] = PhantomSpriteFactory.CreateParticleSprite(this.assetmap_UFLOS.particle_FL_ReelLock_Explosion.Clone(), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0.0f, true, true);
				this.sprites_FL_Reel_Lock_particle[i].SetMidPosition(this.assetmap_UFLOS.Coords.GetMidPoint(60 - i));
				this.sprites_FireLink_ReelLock[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			}

			this.sprite_OrnaBorder = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetmap_UFLOS.aeComp_FireLink_OrnaBorders, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0.0f);
			this.sprite_FL_ExpandedReel = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetmap_UFLOS.aeComp_BG_ExpandedReel, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0.0f);
			
			// Set up Firelink Spin layer and attach Particle Layer
			PhantomSprite spin_REmains = PhantomSpriteFactory.CreateParticleSprite(this.assetmap_UFLOS.particle_FL_SpinRemaining, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1.0f, true, true);
			this.sprite_FireLink_RemainingSpins = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetmap_UFLOS.aeComp_FireLink_SpinsRemaining, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1.0f);
			// Attaches the remaining-spins particle to layer 4 of the spins composition.
			this.sprite_FireLink_RemainingSpins.GetAEComp().ReplaceLayerWithPhantomSprite(UltimateFirelinkEnums5x8.LAYERS_FireLink_SpinsRemaining_ATTACH_SpinsRemaining_4, spin_REmains, false);
			this.sprite_FireLink_RemainingSpins.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			
			// Reset back to 3 (Take away extra numbers)
			this.ResetRemainingSpinsLayers(3);
			
			//Created black box behind numbers
			PhantomRect symbolCoords = this.assetmap_UFLOS.Coords.GetRect(UltimateFirelinkEnums5x8.COORDS_ExpandedReel_0);
			// The overlay spans 5 columns by 8 rows of the first sub-reel's size, which holds only
			// while every sub-reel rect has that size.
			symbolCoords.w *= 5f;
			symbolCoords.h *= 8f;
			
			this._sprite_SymbolOverlay = PhantomSpriteFactory.CreateTextureSprite(this.assetMap_HydraBase.pTexture_whiteBox, new PhantomPoint(), 1.0f);
			this._sprite_SymbolOverlay.SetDesiredDimensions(symbolCoords.w, symbolCoords.h);
			this._sprite_SymbolOverlay.SetMidPosition(symbolCoords.Center().x, symbolCoords.Center().y);
			// Black at 50% alpha; RenderSymbolOverlay draws it after the fire-link set's first
			// symbol layer.
			this._sprite_SymbolOverlay.SetColor(new PhantomColor(0.0f, 0.0f, 0.0f, 0.5f));
		}
		
		protected virtual bool IsFireBallSymbol(int symbolID)
		{
			// Inclusive range 10-27, covering 18 image indices; a derived game can change it by
			// overriding.
			if (symbolID >= 10 &&
                symbolID <= 27)
             {
                 return true;
             }
             return false;	
		}


        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            // Restarts the stop chain so the next fire-link spin begins at entry 0 of
            // list_ReelStops.
            _iNextReelStop = 0;
        }

        private bool ContainsValue(int value, int index)
        {
            // Linear search of one lock-level row; index must be 0-3.
            for (int x = 0; x < list_LockedReels[index].Length; ++x)
            {
                if (list_LockedReels[index][x] == value)
                    return true;
            }
            return false;
        }

        protected void ResetFireLinkCount()
        {
            // Every sub-reel starts unlocked; those listed in list_LockedReels are then locked and
            // their level counter set. The result is counters of 16, 12, 8 and 4 for levels 0-3,
            // with sub-reels 20-39 left unlocked. Each counter is written five times, once per
            // member sub-reel, with the same value.
            for (int x = 0; x < 40; ++x)
            {
                bReelUnLockeds[x] = true;
                if (ContainsValue(x, UltimateFirelinkEnums5x8.LOCKED_REEL_1))
                {
                    iFirelinkCounts[UltimateFirelinkEnums5x8.LOCKED_REEL_1] = (UltimateFirelinkEnums5x8.FIRELINKS_REMAINING_UNLOCKINGREEL_1);
                    bReelUnLockeds[x] = false;
					this.sprites_FirelinkCount[UltimateFirelinkEnums5x8.LOCKED_REEL_1].SetText(iFirelinkCounts[UltimateFirelinkEnums5x8.LOCKED_REEL_1].ToString());
                }
                else if (ContainsValue(x, UltimateFirelinkEnums5x8.LOCKED_REEL_2))
                {
                   iFirelinkCounts[UltimateFirelinkEnums5x8.LOCKED_REEL_2] =  (UltimateFirelinkEnums5x8.FIRELINKS_REMAINING_UNLOCKINGREEL_2);
				   bReelUnLockeds[x] = false;
					this.sprites_FirelinkCount[UltimateFirelinkEnums5x8.LOCKED_REEL_2].SetText(iFirelinkCounts[UltimateFirelinkEnums5x8.LOCKED_REEL_2].ToString());
                }
                else if (ContainsValue(x, UltimateFirelinkEnums5x8.LOCKED_REEL_3))
                {
                    iFirelinkCounts[UltimateFirelinkEnums5x8.LOCKED_REEL_3] = (UltimateFirelinkEnums5x8.FIRELINKS_REMAINING_UNLOCKINGREEL_3) ;
					bReelUnLockeds[x] = false;
					this.sprites_FirelinkCount[UltimateFirelinkEnums5x8.LOCKED_REEL_3].SetText(iFirelinkCounts[UltimateFirelinkEnums5x8.LOCKED_REEL_3].ToString());
                }
                else if (ContainsValue(x, UltimateFirelinkEnums5x8.LOCKED_REEL_4))
                {
                    iFirelinkCounts[UltimateFirelinkEnums5x8.LOCKED_REEL_4] = (UltimateFirelinkEnums5x8.FIRELINKS_REMAINING_UNLOCKINGREEL_4);
					bReelUnLockeds[x] = false;
					this.sprites_FirelinkCount[UltimateFirelinkEnums5x8.LOCKED_REEL_4].SetText(iFirelinkCounts[UltimateFirelinkEnums5x8.LOCKED_REEL_4].ToString());
                }
            }
            this.sprite_FL_ExpandedReel.GetAEComp().GetLayer(20).SetDisabled(false);
			this.sprite_FL_ExpandedReel.GetAEComp().GetLayer(21).SetDisabled(false);
        }

        protected long GetAppropriateMultiplier(int symbolIndex)
        {
            // mathModel must be an UltimateFireLinkOlveraStreetMathModel; with any other type the
            // as cast yields null and the call throws NullReferenceException.
            return (mathModel as UltimateFireLinkOlveraStreetMathModel).GetHoldAndPlaySymbolPrize(symbolIndex);
        }

        protected long GetAppropriateAmountForSymbol(int symbolIndex)
        {
            // Prize multiplier times bet per line; for example, multiplier 8 at 25 per line gives
            // 200.
            return (this.m_iBetPerLine * this.GetAppropriateMultiplier(symbolIndex));
        }

        protected PhantomPoint GetMidPointForReel(int ReelIndex)
        {
            // Uses symbol position 1, the only symbol of a fire-link sub-reel.
            return (this.pListReelSets.At(UltimateFirelinkEnums5x8.REEL_SET_FIRELINK).GetReel(ReelIndex).GetSymbolMidPosition(1));
        }

        public override void PreSpinCleanUp()
        {
            base.PreSpinCleanUp();
            // Cleared before each spin, so only landings in the coming spin can trigger the reset
            // in PostSpinCleanup.
            this.bFreeSpinsReset = false;
        }

        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();
            this._iFireLinkSym_Landing_Sample = 0;
            // When set, the remaining spin count returns to 3, and passing it as the layer shows
            // layer 3 of the spins display with its animation.
            if (this.bFreeSpinsReset == true)
            {
                this.m_iNumberOfFreeSpins = 3;
                ResetRemainingSpinsLayers(this.m_iNumberOfFreeSpins, true);
                this.assetmap_UFLOS.sample_HAP_ResetSpins.Play();
            }
        }
		
		protected void ResetRemainingSpinsLayers(int layer, bool DoneFireLink = false)
		{
			// A negative layer leaves the display unchanged.
			if(layer >= 0)
			{
				this.sprite_FireLink_RemainingSpins.GetAEComp().SetLayerDisabled(layer, false);
				
				// Hides layers 0-3, fades in and shows only the requested layer, and starts the
				// animation only for layer 3. The other branch enables the layer but fades the
				// whole sprite out and stops it, as InitPhantomSprites does with 3.
				if(DoneFireLink == true)
				{
					// REset to start
					int i = 0;
					for (i = 0; i < 4; ++i)
					{
						this.sprite_FireLink_RemainingSpins.GetAEComp().SetLayerDisabled(i, true);
					}
					this.sprite_FireLink_RemainingSpins.SetFadeLevel(1.0f);
					this.sprite_FireLink_RemainingSpins.GetAEComp().SetLayerDisabled(layer, false);
					if(layer == 3)
					{
						this.sprite_FireLink_RemainingSpins.StartAnimation();
					}
				}
				else
				{
					this.sprite_FireLink_RemainingSpins.GetAEComp().SetLayerDisabled(layer, false);
					this.sprite_FireLink_RemainingSpins.SetFadeLevel(0.0f);
					this.sprite_FireLink_RemainingSpins.StopAnimation();
				}
			}
		}

		public override string GetFreeSpinsPaidText(long credits)
		{
			// Only the fire-link transition-out bonus is labelled as a feature payout; anything
			// else, including the initial -1, gets the free-spins label. A bet per line of 100 or
			// more turns on the third formatting flag.
			if(this.iLastBonusInformation == UltimateFirelinkEnums5x8.BONUS_FIRELINK_TRANSOUT)
			{
				return "Feature Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, this.m_iBetPerLine >= 100L, false, 1, this.ShowAsCash);
			}
			return "Free Spins Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, this.m_iBetPerLine >= 100L, false, 1, this.ShowAsCash);
		}
		
		protected virtual bool IsDoingFireLink()
		{
			// True only while the current bonus ID is 107; the other fire-link stages (105, 106
			// and 108-112) return false.
			return this.GetCurrentBonusID() == UltimateFirelinkEnums5x8.BONUS_FIRELINK;
		}
		
		/// <summary>
		/// Attached in InitReelSet as the fire-link set's render delegate; draws the overlay built
		/// in InitPhantomSprites.
		/// </summary>
		protected virtual void RenderSymbolOverlay()
		 {
        	this._sprite_SymbolOverlay.Draw();
		 }
    }

    /// <summary>
    /// IDs shared across the game: asset-map coordinate slots, grid sizes, reel-set IDs, animation
    /// layers, lock counters and bonus states.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    internal class UltimateFirelinkEnums5x8
	{
		// Varied Coordinates
		public const int COORDS_Gamewindow = 0;
		public const int COORDS_Reel_1 = 1;
		public const int COORDS_Reel_2 = 2;
		public const int COORDS_Reel_3 = 3;
		public const int COORDS_Reel_4 = 4;
		public const int COORDS_Reel_5 = 5;
		public const int COORDS_SymbolSize = 6;
		/// <summary>
		/// ExpandedReel_0 to _39 run from 7 to 46 without gaps; GetRectForStackedSubReel adds the
		/// sub-reel ID to this value.
		/// </summary>
		public const int COORDS_ExpandedReel_0 = 7;
		public const int COORDS_ExpandedReel_1 = 8;
		public const int COORDS_ExpandedReel_2 = 9;
		public const int COORDS_ExpandedReel_3 = 10;
		public const int COORDS_ExpandedReel_4 = 11;
		public const int COORDS_ExpandedReel_5 = 12;
		public const int COORDS_ExpandedReel_6 = 13;
		public const int COORDS_ExpandedReel_7 = 14;
		public const int COORDS_ExpandedReel_8 = 15;
		public const int COORDS_ExpandedReel_9 = 16;
		public const int COORDS_ExpandedReel_10 = 17;
		public const int COORDS_ExpandedReel_11 = 18;
		public const int COORDS_ExpandedReel_12 = 19;
		public const int COORDS_ExpandedReel_13 = 20;
		public const int COORDS_ExpandedReel_14 = 21;
		public const int COORDS_ExpandedReel_15 = 22;
		public const int COORDS_ExpandedReel_16 = 23;
		public const int COORDS_ExpandedReel_17 = 24;
		public const int COORDS_ExpandedReel_18 = 25;
		public const int COORDS_ExpandedReel_19 = 26;
		public const int COORDS_ExpandedReel_20 = 27;
		public const int COORDS_ExpandedReel_21 = 28;
		public const int COORDS_ExpandedReel_22 = 29;
		public const int COORDS_ExpandedReel_23 = 30;
		public const int COORDS_ExpandedReel_24 = 31;
		public const int COORDS_ExpandedReel_25 = 32;
		public const int COORDS_ExpandedReel_26 = 33;
		public const int COORDS_ExpandedReel_27 = 34;
		public const int COORDS_ExpandedReel_28 = 35;
		public const int COORDS_ExpandedReel_29 = 36;
		public const int COORDS_ExpandedReel_30 = 37;
		public const int COORDS_ExpandedReel_31 = 38;
		public const int COORDS_ExpandedReel_32 = 39;
		public const int COORDS_ExpandedReel_33 = 40;
		public const int COORDS_ExpandedReel_34 = 41;
		public const int COORDS_ExpandedReel_35 = 42;
		public const int COORDS_ExpandedReel_36 = 43;
		public const int COORDS_ExpandedReel_37 = 44;
		public const int COORDS_ExpandedReel_38 = 45;
		public const int COORDS_ExpandedReel_39 = 46;
		public const int COORDS_JackPot_Meter2 = 47;
		public const int COORDS_JackPot_Meter1 = 48;
		public const int COORDS_Help_Coord = 49;
		public const int COORDS_InfoText_01 = 50;
		public const int COORDS_InfoText_02 = 51;
		public const int COORDS_FireLink_Reel1 = 52;
		public const int COORDS_FireLink_Reel2 = 53;
		public const int COORDS_FireLink_Reel3 = 54;
		public const int COORDS_FireLink_Reel4 = 55;
		public const int COORDS_FireLink_Reel5 = 56;
		public const int COORDS_ReelLock1 = 57;
		public const int COORDS_ReelLock2 = 58;
		public const int COORDS_ReelLock3 = 59;
		/// <summary>
		/// ReelLock1 to ReelLock4 are 57-60, which InitPhantomSprites reaches as 60 - level.
		/// </summary>
		public const int COORDS_ReelLock4 = 60;
		public const int COORDS_FL_8 = 61;
		public const int COORDS_FL_7 = 62;
		public const int COORDS_FL_6 = 63;
		public const int COORDS_FL_5 = 64;
		public const int COORDS_FL_4 = 65;
		public const int COORDS_FL_3 = 66;
		public const int COORDS_FL_2 = 67;
		public const int COORDS_FL_1 = 68;
		public const int COORDS_FG_Meter = 69;
		public const int COORDS_Firelink_Meter = 70;
        public const int COORDS_ATTACH_FL_1 = 71;
        public const int COORDS_ATTACH_FL_2 = 72;
        public const int COORDS_ATTACH_FL_3 = 73;
		public const int COORDS_COUNT = 74;
		
		public const int NUM_PAYLINES = 50;
		public const int CENTER_REEL = 2;
		public const int NUM_VISIBLE_ROWS = 4;
        public const int NUM_LOCK_LEVELS = 4;
        public const int NUM_VISIBLE_ROWS_FIRELINK = 8;
        public const int NUM_REELS_FIRELINK = 40;
		
		public const int NUM_REELS = 5;
        public const int REEL_1 = 0;
        public const int REEL_2 = 1;
        public const int REEL_3 = 2;
        public const int REEL_4 = 3;
        public const int REEL_5 = 4;
        /// <summary>
        /// Equals FIRELINK_REEL_COUNT x FIRELINK_ROW_COUNT (5 x 8). The main grid is NUM_REELS x
        /// NUM_VISIBLE_ROWS (5 x 4).
        /// </summary>
        public const int NUM_STACKED_REELS = 40;

		// Reel Sets (1 free)
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		/// <summary>
		/// InstaSpinReels treats every set ID below this as a normal reel set, so the fire-link set
		/// must keep the highest ID.
		/// </summary>
		public const int REEL_SET_FIRELINK = 2;
		public const int REEL_SET_COUNT = 3;
		
		// Layers
		public const int LAYERS_FireLink_ReelLock_ATTACH_ReelLockValue_6 = 6;
		public const int LAYERS_FireLink_SpinsRemaining_ATTACH_SpinsRemaining_4 = 4;
		public const int LAYERS_FireLink_ReelLock_ATTACH_LockNumberExplosion_8 = 8;

        public const int MAX_LOCKING_REEL_POS = 19;
        public const int MAX_NUM_LOCKING_REELS = 20;
        /// <summary>
        /// Lock-level IDs index iFirelinkCounts, bReelCanUnlocks, the lock sprites and the rows of
        /// list_LockedReels.
        /// </summary>
        public const int LOCKED_REEL_1 = 0;
        public const int LOCKED_REEL_2 = 1;
        public const int LOCKED_REEL_3 = 2;
        public const int LOCKED_REEL_4 = 3;
        public const int FIRELINK_REEL_COUNT = 5;
        public const int FIRELINK_ROW_COUNT = 8;
        /// <summary>
        /// Starting counters: the fireball landings needed to unlock each level, highest for level
        /// 0.
        /// </summary>
        public const int FIRELINKS_REMAINING_UNLOCKINGREEL_1 = 16;
        public const int FIRELINKS_REMAINING_UNLOCKINGREEL_2 = 12;
        public const int FIRELINKS_REMAINING_UNLOCKINGREEL_3 = 8;
        public const int FIRELINKS_REMAINING_UNLOCKINGREEL_4 = 4;
        public const int FIRELINK_REMAINING_REEL_1 = 0;
        public const int FIRELINK_REMAINING_REEL_2 = 1;
        public const int FIRELINK_REMAINING_REEL_3 = 2;
        public const int FIRELINK_REMAINING_REEL_4 = 3;
        public const int LAYERS_FireLink_ReelLock_Border_Design_4 = 4;
        public const int LAYERS_FireLink_ReelLock_Border_Design_5 = 5;
        public const int LAYERS_Sym_FireLink_ATTACH_FireLink_Value_7 = 7;
        public const float fFLOAT_0 = 0.0f;
        public const float fFLOAT_1 = 1.0f;
        // Free Spins

        public const int NUM_FIRELINK_SPINS = 3;
        public const int BONUS_FREE_SPINS = 10;
        public const int BONUS_FIRELINK_TRANSIN = 105;
        public const int BONUS_FIRELINK_CLICKTOSTART = 106;
        /// <summary>
        /// The value GetCurrentBonusID returns while fire-link spins run, as tested by
        /// IsDoingFireLink.
        /// </summary>
        public const int BONUS_FIRELINK = 107;
        public const int BONUS_FIRELINK_TALLY = 108;
        public const int BONUS_FIRELINK_TRANSOUT = 109;
        public const int BONUS_FIRELINK_TOUCH_TO_START = 111;
        public const int BONUS_FIRELINK_COMPLETE = 112;

     /// <summary>
     /// pWorld_Mid_Point is the position passed when most sprites are created, before they are
     /// moved to their own coordinates.
     /// </summary>
     public static PhantomPoint pWorld_Mid_Point = new PhantomPoint(0.5f, 0.5f);
     public static PhantomPoint pWorld_Zero_Point = new PhantomPoint(0.0f, 0.0f);
     public static PhantomPoint pWorld_Top_Point = new PhantomPoint(0.5f, 0.13f);
     public static PhantomPoint pWorld_Top2_Point = new PhantomPoint(0.5f, 0.22f);
    }
}
