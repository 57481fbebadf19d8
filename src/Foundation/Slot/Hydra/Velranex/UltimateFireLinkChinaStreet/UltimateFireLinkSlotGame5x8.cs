/*
 * Runs a slot game with a five-reel, four-row base reel set and a 40-cell Fire Link grid in which
 * each cell is its own one-symbol stacked reel. InitReelSet builds both kinds of reel set, and
 * during bonus 107 UpdateSpinningReelsState drives CheckToStopNextReel so cells stop one after
 * another in the diagonal order of list_ReelStops. Each cell's landed handler calls
 * LockingFirelinkSymbol, which locks fireball symbols, counts down the four locked tiers of five
 * cells in iFirelinkCounts and opens a tier through CalculateFireLinkCountToUnlock when its count
 * runs out. A fireball on an open cell sets bFreeSpinsReset, which PostSpinCleanup turns into a
 * reset to three remaining spins. ResetFireLinkCount restores the tier counts and the open or
 * locked state of all 40 cells.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkChinaStreet
{
    using Unity.IL2CPP.CompilerServices;
    /// <summary>
    /// With null, array-bounds and divide-by-zero checks turned off for this class, cell indexes
    /// (0-39) and tier indexes (0-3) passed to its methods have to be kept in range by the callers.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class UltimateFireLinkSlotGame5x8 : HydraReelSlotGame
    {
        /// <summary>
        /// Supplies the sounds, animations, fonts and the coordinate loader from which every rect
        /// and midpoint in this class is read.
        /// </summary>
        protected UltimateFireLinkChinaStreetAssetMap assetmap_UFLCS;
        protected int iFreeGameSymbolCount;
        /// <summary>
        /// Set to 0 at the start of each LockingFirelinkSymbol call, raised by
        /// CalculateFireLinkCountToUnlock for each fireball already showing in a tier that just
        /// opened, and subtracted from the counts of the tiers handled after it in the same call.
        /// </summary>
        protected int iFireLinkSymCount;

        /// <summary>
        /// Index into samples_FireLink_Landing; it cycles 0, 1, 2, 3 and back to 0, so the landing
        /// sound changes with each fireball in a spin, and PostSpinCleanup restarts it at 0.
        /// </summary>
        private int _iFireLinkSym_Landing_Sample;
        /// <summary>
        /// One lock animation per tier, placed at coordinate midpoints 60, 59, 58 and 57 for tiers
        /// 0 to 3.
        /// </summary>
        protected PhantomSprite[] sprites_FireLink_ReelLock;
        protected PhantomSprite sprite_FireLink_RemainingSpins;
        protected PhantomSprite[] sprites_FL_Reel_Lock_particle;
        protected PhantomSprite[] sprites_FirelinkCount;
        /// <summary>
        /// Fireballs still needed to open each tier, indexed like list_LockedReels;
        /// ResetFireLinkCount sets them to 16, 12, 8 and 4.
        /// </summary>
        protected int[] iFirelinkCounts;
        /// <summary>
        /// Set true for a tier once its count has run out in LockingFirelinkSymbol.
        /// </summary>
        protected bool[] bReelCanUnlocks;
        /// <summary>
        /// Per cell: true means the cell is open, so a fireball landing there counts toward the
        /// tiers; false means it is still in a locked tier.
        /// </summary>
        protected bool[] bReelUnLockeds;
        /// <summary>
        /// Per cell: true once the cell has stopped and has already ordered the next cell in
        /// list_ReelStops to stop, so CheckToStopNextReel does not order it again on the same spin.
        /// </summary>
        protected bool[] bReelCheckedAfterStoppings;
        /// <summary>
        /// Cleared before each spin and set when a fireball lands on an open cell; PostSpinCleanup
        /// reads it to reset the remaining spins to three.
        /// </summary>
        protected bool bFreeSpinsReset;
        protected PhantomSprite sprite_FL_ExpandedReel;
        protected PhantomSprite sprite_OrnaBorder;
        /// <summary>
        /// Symbol image index of the fireball locked in each cell, kept until another fireball
        /// lands in that cell.
        /// </summary>
        protected int[] iLockedSymbolIndexInReel;
        /// <summary>
        /// Cells of each locked tier: tier 0 is cells 0-4, tier 3 is cells 15-19; cells 20-39
        /// belong to no tier and start open.
        /// </summary>
        protected int[][] list_LockedReels = new int[][]
        {
            new int[]{0,  1,  2,  3,  4},
            new int[]{5,  6,  7,  8,  9},
            new int[]{10, 11, 12, 13, 14},
            new int[]{15, 16, 17, 18, 19}
        };

        /// <summary>
        /// Entry r holds 0 followed by the four cells 20 + r, 25 + r, 30 + r and 35 + r, which are
        /// spaced five apart in the upper half of the cell numbering.
        /// </summary>
        protected int[][] list_BaseReelMap = new int[][]{
            new int[]{0,  20, 25, 30, 35},
            new int[]{0,  21, 26, 31, 36},
            new int[]{0,  22, 27, 32, 37},
            new int[]{0,  23, 28, 33, 38},
            new int[]{0,  24, 29, 34, 39}};
        /// <summary>
        /// Order in which cells are stopped: cells are grouped by diagonals whose row plus column
        /// stays the same under cell = row * 5 + column, e.g. 0, then 5 and 1, then 10, 6 and 2;
        /// the 40 entries cover each cell once and end with 39.
        /// </summary>
        protected int[] list_ReelStops = new int[]{
            0,  5,  1,
            10, 6,  2,
            15, 11, 7,  3,
            20, 16, 12, 8,  4,
            25, 21, 17, 13, 9,
            30, 26, 22, 18, 14,
            35, 31, 27, 23, 19,
            36, 32, 28, 24,
            37, 33, 29,
            38, 34,
            39};
        protected int iReelAmtIndex;
        protected int iReelStartIndex;
        /// <summary>
        /// Coordinate IDs of the five base reel rects, looked up by GetRectForReel with reel index
        /// 0-4.
        /// </summary>
        private int[] iReelRectCoordIDs = new int[5]{ 1, 2, 3, 4, 5 };
        protected int[] iReelFireLinkRectCoordIDs = new int[5]{ 52, 53, 54, 55, 56 };
        /// <summary>
        /// Starts at -1; GetFreeSpinsPaidText switches its label when this holds 109.
        /// </summary>
        protected int iLastBonusInformation = -1;

        /// <summary>
        /// Landing flash shown over a fireball as it locks, then faded out after one run of its
        /// animation.
        /// </summary>
        protected PhantomSprite sprites_Sym_FireLink_Landing;
        /// <summary>
        /// One sprite placed into layer 8 of all four tier lock animations, so all four share it.
        /// </summary>
        protected PhantomSprite sprites_Sym_FireLink_ReelLock;

        public UltimateFireLinkSlotGame5x8() { }

        /// <summary>
        /// Sizes the per-cell arrays for 40 cells and the per-tier arrays for 4 tiers; these must
        /// exist before ResetFireLinkCount or any landed handler runs.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            bReelCheckedAfterStoppings=new bool[40];

            bReelUnLockeds = new bool[40];
            iFirelinkCounts = new int[4];
            bReelCanUnlocks=new bool[4];
            iLockedSymbolIndexInReel=new int[40];

            for (int i = 0; i < this.bReelCheckedAfterStoppings.Length;i++)
            {
                this.bReelCheckedAfterStoppings[i]=false;
            }

        }

        /// <summary>
        /// ResetFireLinkCount writes to sprites_FirelinkCount and sprite_FL_ExpandedReel, so
        /// InitPhantomSprites must have built those sprites before this runs.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            this.ResetFireLinkCount();
        }

        /// <summary>
        /// Clears the per-cell stop-chain marks so each spin starts the stop order from scratch.
        /// </summary>
        protected virtual void ResetReelCheckArray()
        {
            for (int i = 0; i < this.bReelCheckedAfterStoppings.Length; i++)
            {
                this.bReelCheckedAfterStoppings[i] = false;
            }
        }

        /// <summary>
        /// Reel index 0-4 selects coordinate ID 1-5 through iReelRectCoordIDs.
        /// </summary>
        protected PhantomRect GetRectForReel(int iReelID)
        {
            return this.assetmap_UFLCS.coordLoader_UFLOS.GetRect(iReelRectCoordIDs[iReelID]);
        }

        private PhantomRect GetRectForFireLink(int iReelID)
        {
            return this.assetmap_UFLCS.coordLoader_UFLOS.GetRect(iReelFireLinkRectCoordIDs[iReelID]);
        }

        /// <summary>
        /// Builds one reel set per call and appends it to pListReelSets, so the reel set ID must
        /// match its position in that list for the At(2) lookups used by the Fire Link code.
        /// </summary>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

            HydraReelSet hydraReelSet;
            int i = 0;
            // Only reel set 0 starts active, visible and broadcasting line info; the others are
            // switched on elsewhere.
            bool isBaseReelSet = reelSetID == 0;
            // Reel set 2 is the 40-cell Fire Link grid; every other ID gets a five-reel set.
            if (reelSetID == 2)
            {
                hydraReelSet = new UltimateFireLinkChinaStreetStackReelSet();
                hydraReelSet.SetNumberOfReels(40);
                System.Collections.Generic.List<PhantomRect> rowClipRects = new System.Collections.Generic.List<PhantomRect>();
                // Eight row clip rects, added from coordinate 68 down to 61, so list index 0 holds
                // coordinate 68.
                for (int j = 68; j >= 61; j--)
                {
                    PhantomRect rect = this.assetmap_UFLCS.coordLoader_UFLOS.GetRect(j);
                    rowClipRects.Add(rect);
                }
                System.Collections.Generic.List<PhantomSprite> cellOverlays = new System.Collections.Generic.List<PhantomSprite>();
                // One half-transparent black overlay per cell, sized to the cell rects at
                // coordinates 7-46, the same rects GetRectForStackedSubReel returns.
                for (int k = 7; k <= 46; k++)
                {
                    PhantomRect cellRect = this.assetmap_UFLCS.coordLoader_UFLOS.GetRect(k);
                    PhantomSprite phantomSprite = PhantomSpriteFactory.CreateTextureSprite(this.assetMap_HydraBase.pTexture_whiteBox, default(PhantomPoint), 1f);
                    phantomSprite.SetMidPosition(cellRect.Center());
                    phantomSprite.SetColor(new PhantomColor(0f, 0f, 0f, 0.5f));
                    phantomSprite.SetDesiredDimensions(cellRect.w, cellRect.h);
                    cellOverlays.Add(phantomSprite);
                }
                (hydraReelSet as UltimateFireLinkChinaStreetStackReelSet).UpdateClips(rowClipRects);
                (hydraReelSet as UltimateFireLinkChinaStreetStackReelSet).UpdateSymbolOverlay(cellOverlays);
                // Stays 0 because each cell's stack holds a single slot reel, and this is that
                // reel's index inside the stack.
                int reelOrderIndex = 0;
                for (i = 0; i < 40; i++)
                {
                    // Each cell is a stacked reel showing one symbol, with its own probability
                    // strip reelProbs[i], so reelProbs needs 40 entries for this set.
                    UltimateFireLinkHydraStackedReel hydraStackedReel = new UltimateFireLinkHydraStackedReel(i, symbols, reelProbs[i], 1, this.GetRectForStackedSubReel(i));
                    hydraStackedReel.SetNumberOfStackedReels(1);
                    float standardReelSpinSpeed = 0.002f;
                    UltimateFireLinkHydraReel slotReel = new UltimateFireLinkHydraReel(reelOrderIndex, symbols, reelProbs[i], 1, this.GetRectForStackedSubReel(i), hydraStackedReel);
                    // The landed handler for cell i calls LockingFirelinkSymbol for that cell, so
                    // each cell checks for a fireball as soon as it lands.
                    slotReel.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForStackedReel(i));
                    
                    slotReel.SetStandardReelSpinSpeed(standardReelSpinSpeed);
                    // Cells stop without a bounce and start without a wind-up, which keeps the
                    // diagonal stop chain tight.
                    slotReel.bBounceDisabled = true;
                    slotReel.SetDoesReelWindUpBeforeSpinning(false);
                    hydraStackedReel.AttachSlotReel(reelOrderIndex, slotReel);
                    hydraStackedReel.SetMappingForAttachedReels();
                    hydraReelSet.Add(hydraStackedReel);
                    (hydraReelSet as HydraStackedReelsReelSet).SetReelIsStacked(i);
                }
                (hydraReelSet as HydraStackedReelsReelSet).SetDelayBetweenStackedReels(0f);
            }
            else
            {
                hydraReelSet = new HydraReelSet(this.ShowAsCash);
                hydraReelSet.SetNumberOfReels(5);
                hydraReelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(this.GetMultiplierForPayout));
                i = 0;
                
                while (i < 5)
                {
                    // Base reels show four symbols each, with rects from GetRectForReel.
                    HydraSlotReel item = new HydraSlotReel(i, symbols, reelProbs[i], 4, this.GetRectForReel(i), true);
                    hydraReelSet.Add(item);
                    i++;
                }     

            }
            // Delegates and settings shared by both kinds of reel set; Init is called last, after
            // all of them are attached.
            hydraReelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(this.GetMultiplierForPayout));
            hydraReelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(this.HandleReelLandedEvent));
            hydraReelSet.AttachOnBounceFinishedDelegate(new HydraReelSet.DelegateOnBounceFinished(this.OnBounceFinished));
            hydraReelSet.SetReelSetID(reelSetID);
            hydraReelSet.AttachPaylineShapes(paylines);
            hydraReelSet.AttachPaylineColors(paylineColors);
            hydraReelSet.SetBetPerLine(betPerLine);
            hydraReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
            hydraReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            hydraReelSet.SetIsActive(isBaseReelSet);
            hydraReelSet.SetIsVisible(isBaseReelSet);
            hydraReelSet.SetDoBroadcastLineInfo(isBaseReelSet);
            // Winning lines are reordered by DoResortWinningLines after the base sort.
            hydraReelSet.resortWinningLines = new HydraReelSet.DelegateResortWinningLines(this.DoResortWinningLines);
            hydraReelSet.Init();
            pListReelSets.Add(hydraReelSet);
        }

        /// <summary>
        /// Runs the base sort, then orders lines by creditsWon from high to low: when a later line
        /// pays more, it is moved to position i. Example: credits 5, 9, 7 become 9, 5, 7 (9 moved
        /// up), then 9, 7, 5; lines with equal credits keep their order.
        /// </summary>
        private PhantomArrayList<WinningLineInfo> DoResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
        {
            pList_Lines = base.ResortWinningLines(pList_Lines);
            for (int i = 0; i < pList_Lines.Size(); i++)
            {
                for (int j = i + 1; j < pList_Lines.Size(); j++)
                {
                    if (pList_Lines.At(i).creditsWon < pList_Lines.At(j).creditsWon)
                    {
                        // Insert shifts the old item j to j + 1, so removing at j + 1 drops the
                        // duplicate and the list keeps its size.
                        pList_Lines.Insert(i, pList_Lines[j]);
                        pList_Lines.RemoveAt(j + 1);
                    }
                }
            }
            return pList_Lines;
        }

        /// <summary>
        /// Cell 0-39 maps to coordinate ID 7-46.
        /// </summary>
        protected PhantomRect GetRectForStackedSubReel(int iReelID)
        {
            return this.assetmap_UFLCS.coordLoader_UFLOS.GetRect(7 + iReelID);
        }

        /// <summary>
        /// Returns the landed handler for cell 0-39, each of which passes its own cell index to
        /// LockingFirelinkSymbol on reel set 2; any other index gives null.
        /// </summary>
        public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int iReelID)
        {
            HydraSlotReel.DelegateHandleReelLandedEvent result = null;
            switch (iReelID)
            {
                case 0:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_1_Reel);
                    break;
                case 1:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_2_Reel);
                    break;
                case 2:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_3_Reel);
                    break;
                case 3:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_4_Reel);
                    break;
                case 4:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_5_Reel);
                    break;
                case 5:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_6_Reel);
                    break;
                case 6:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_7_Reel);
                    break;
                case 7:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_8_Reel);
                    break;
                case 8:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_9_Reel);
                    break;
                case 9:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_10_Reel);
                    break;
                case 10:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_11_Reel);
                    break;
                case 11:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_12_Reel);
                    break;
                case 12:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_13_Reel);
                    break;
                case 13:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_14_Reel);
                    break;
                case 14:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_15_Reel);
                    break;
                case 15:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_16_Reel);
                    break;
                case 16:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_17_Reel);
                    break;
                case 17:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_18_Reel);
                    break;
                case 18:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_19_Reel);
                    break;
                case 19:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_20_Reel);
                    break;
                case 20:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_21_Reel);
                    break;
                case 21:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_22_Reel);
                    break;
                case 22:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_23_Reel);
                    break;
                case 23:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_24_Reel);
                    break;
                case 24:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_25_Reel);
                    break;
                case 25:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_26_Reel);
                    break;
                case 26:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_27_Reel);
                    break;
                case 27:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_28_Reel);
                    break;
                case 28:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_29_Reel);
                    break;
                case 29:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_30_Reel);
                    break;
                case 30:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_31_Reel);
                    break;
                case 31:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_32_Reel);
                    break;
                case 32:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_33_Reel);
                    break;
                case 33:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_34_Reel);
                    break;
                case 34:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_35_Reel);
                    break;
                case 35:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_36_Reel);
                    break;
                case 36:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_37_Reel);
                    break;
                case 37:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_38_Reel);
                    break;
                case 38:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_39_Reel);
                    break;
                case 39:
                    result = new HydraSlotReel.DelegateHandleReelLandedEvent(this.HandleReelLandedEventFor_40_Reel);
                    break;
            }
            return result;
        }
        /// <summary>
        /// The reelID argument is not used; the cell index is fixed in each handler.
        /// </summary>
        private void HandleReelLandedEventFor_40_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 39);
		}
        private void HandleReelLandedEventFor_39_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 38);
		}
        private void HandleReelLandedEventFor_38_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 37);
		}
        private void HandleReelLandedEventFor_37_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 36);
		}
        private void HandleReelLandedEventFor_36_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 35);
		}
        private void HandleReelLandedEventFor_35_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 34);
		}
        private void HandleReelLandedEventFor_34_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 33);
		}
        private void HandleReelLandedEventFor_33_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 32);
		}
        private void HandleReelLandedEventFor_32_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 31);
		}
        private void HandleReelLandedEventFor_31_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 30);
		}
        private void HandleReelLandedEventFor_30_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 29);
		}
        private void HandleReelLandedEventFor_29_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 28);
		}
        private void HandleReelLandedEventFor_28_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 27);
		}
        private void HandleReelLandedEventFor_27_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 26);
		}
        private void HandleReelLandedEventFor_26_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 25);
		}
        private void HandleReelLandedEventFor_25_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 24);
		}
        private void HandleReelLandedEventFor_24_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 23);
		}
        private void HandleReelLandedEventFor_23_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 22);
		}
        private void HandleReelLandedEventFor_22_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 21);
		}
        private void HandleReelLandedEventFor_21_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 20);
		}
        private void HandleReelLandedEventFor_20_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 19);
		}
        private void HandleReelLandedEventFor_19_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 18);
		}
        private void HandleReelLandedEventFor_18_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 17);
		}
        private void HandleReelLandedEventFor_17_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 16);
		}
        private void HandleReelLandedEventFor_16_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 15);
		}
        private void HandleReelLandedEventFor_15_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 14);
		}
        private void HandleReelLandedEventFor_14_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 13);
		}
        private void HandleReelLandedEventFor_13_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 12);
		}
        private void HandleReelLandedEventFor_12_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 11);
		}
        private void HandleReelLandedEventFor_11_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 10);
		}
        private void HandleReelLandedEventFor_10_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 9);
		}
        private void HandleReelLandedEventFor_9_Reel(int reelID)  
		{ 
			this.LockingFirelinkSymbol(2, 8);
		}
        private void HandleReelLandedEventFor_8_Reel(int reelID)
		{ 
			this.LockingFirelinkSymbol(2, 7);
		}
        private void HandleReelLandedEventFor_7_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 6);
		}
        private void HandleReelLandedEventFor_6_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 5);
		}
        private void HandleReelLandedEventFor_5_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 4);
		}
        private void HandleReelLandedEventFor_4_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 3);
		}
        private void HandleReelLandedEventFor_3_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 2);
		}
        private void HandleReelLandedEventFor_2_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 1);
		}
        private void HandleReelLandedEventFor_1_Reel(int reelID) 
		{ 
			this.LockingFirelinkSymbol(2, 0);
		}

        /// <summary>
        /// Called when one cell lands. If the cell shows a fireball it is locked; on an open cell
        /// the fireball also counts toward every tier whose count is still above zero, from tier 3
        /// down to tier 0, and a tier whose count reaches zero or below is opened.
        /// </summary>
        protected virtual void LockingFirelinkSymbol(int iSetID, int ReelID)
        {
            // The stop sound plays for every landed cell, fireball or not.
            this.assetmap_UFLCS.sample_Set3_ReelStop_3.Play();
            HydraStackedReelsReelSet hydraStackedReelsReelSet = this.pListReelSets.At(iSetID) as HydraStackedReelsReelSet;
            HydraStackedSlotReel hydraStackedSlotReel = hydraStackedReelsReelSet.GetReel(ReelID) as HydraStackedSlotReel;
            HydraSlotReel subReel = hydraStackedSlotReel.GetSubReel(0);
            // Reset here so only fireballs found in tiers opened during this call are subtracted
            // from the tiers handled after them.
            this.iFireLinkSymCount = 0;
            // Position 1 of the cell's sub-reel is the symbol read for the result, the same
            // position used for the landing flash and GetMidPointForReel.
            int symbolImageIndex = subReel.GetSymbolImageIndex(1);
            if (this.IsFireBallSymbol(symbolImageIndex))
            {
                subReel.GetReelSymbol(1).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                // Locking the cell makes CheckToStopNextReel treat it as stopped on later spins.
                subReel.SetReelLocked(true);
                this.iLockedSymbolIndexInReel[ReelID] = symbolImageIndex;
                if (this.bReelUnLockeds[ReelID])
                {
                    // Wraps the sound index so it never goes past 3, which requires
                    // samples_FireLink_Landing to hold at least four sounds.
                    if (this._iFireLinkSym_Landing_Sample > 3)
                    {
                        this._iFireLinkSym_Landing_Sample = 0;
                    }
                    this.assetmap_UFLCS.samples_FireLink_Landing[this._iFireLinkSym_Landing_Sample].Play();
                    this._iFireLinkSym_Landing_Sample++;
                    // Any fireball on an open cell resets the remaining spins after this spin.
                    this.bFreeSpinsReset = true;
                    // Going from tier 3 (cells 15-19) up to tier 0 lets a tier opened here add its
                    // showing fireballs to iFireLinkSymCount before the lower-numbered tiers are
                    // counted down.
                    for (int i = 3; i >= 0; i--)
                    {
                        if (this.iFirelinkCounts[i] > 0)
                        {
                            this.iFirelinkCounts[i]--;
                            // Example: tier 3 has 1 left and tier 2 has 8; the fireball takes tier
                            // 3 to 0, it opens and two fireballs show in cells 15-19, so
                            // iFireLinkSymCount is 2 and tier 2 goes 8 to 7 to 5.
                            this.iFirelinkCounts[i] -= this.iFireLinkSymCount;
                            this.sprites_FirelinkCount[i].SetText(this.iFirelinkCounts[i].ToString());
                            this.sprites_Sym_FireLink_ReelLock.SetFadeLevel(1f);
                            this.sprites_FireLink_ReelLock[i].StartAnimation();
                            // While fireballs are still needed, the count label is placed into
                            // layer 6 of the tier's lock animation.
                            if (this.iFirelinkCounts[i] > 0)
                            {
                                this.sprites_FireLink_ReelLock[i].GetAEComp().ReplaceLayerWithPhantomSprite(6, this.sprites_FirelinkCount[i], false);
                            }
                            else
                            {
                                // Tier opened: the explosion plays, the lock animation is hidden,
                                // and its five cells are marked open.
                                this.bReelCanUnlocks[i] = true;
                                this.bFreeSpinsReset = true;
                                this.assetmap_UFLCS.sample_HAP_Unlock.Play();
                                this.sprites_FL_Reel_Lock_particle[i].SetMidPosition(this.sprites_FL_Reel_Lock_particle[i].GetMidPosition());
                                this.sprites_FL_Reel_Lock_particle[i].SetFadeLevel(1f);
                                this.sprites_FL_Reel_Lock_particle[i].StartAnimation();
                                this.sprites_FireLink_ReelLock[i].SetFadeLevel(0f);
                                this.CalculateFireLinkCountToUnlock(i);
                                // Opening tier 0 opens the last locked tier, and layers 20 and 21
                                // of the expanded reel animation are turned on.
                                if (i == 0)
                                {
                                    this.sprite_FL_ExpandedReel.GetAEComp().GetLayer(20).SetDisabled(false);
                                    this.sprite_FL_ExpandedReel.GetAEComp().GetLayer(21).SetDisabled(false);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A fireball in a still-locked tier locks the cell but does not count; layer
                    // 8, which holds the shared fireball sprite, is turned off on all four lock
                    // animations.
                    this.assetmap_UFLCS.sample_HAP_Fireball_Ant_Locked.Play();
                    for (int j = 0; j < 4; j++)
                    {
                        this.sprites_FireLink_ReelLock[j].GetAEComp().GetLayer(8).SetDisabled(true);
                    }
                }
                // The landing flash is restarted over the cell and fades to 0 once its animation
                // length has passed.
                this.sprites_Sym_FireLink_Landing.ClearActionsQueue();
                this.sprites_Sym_FireLink_Landing.GetAEComp().StartAnimating();
                this.sprites_Sym_FireLink_Landing.SetMidPosition(subReel.GetSymbolMidPosition(1));
                this.sprites_Sym_FireLink_Landing.SetFadeLevel(1f);
                this.sprites_Sym_FireLink_Landing.QueueFade(PhantomUtil.PhantomGetTimeMS() + this.sprites_Sym_FireLink_Landing.GetAEComp().GetAnimationDuration(-1, -1, -1f), 0f, 0f);
            }
        }

        /// <summary>
        /// Empty hook for subclasses; nothing in this class calls it.
        /// </summary>
        protected virtual void GetApparopriateAttachmentLayer(int symId, HydraStackedSlotReel stackedReel, int iReelId)
        {
        }

        /// <summary>
        /// Marks the five cells of a tier open and adds the fireballs already showing there to
        /// iFireLinkSymCount. Example: lockLevel 2 covers cells 10 to 14, since the range runs from
        /// 2 * 5 up to but not including 3 * 5.
        /// </summary>
        protected virtual void CalculateFireLinkCountToUnlock(int lockLevel)
        {
            int nextLockLevel = lockLevel + 1;
            HydraStackedReelsReelSet hydraStackedReelsReelSet = (this.pListReelSets.At(2) as HydraStackedReelsReelSet);
            int endCell = nextLockLevel * 5;
            for (int i = lockLevel * 5; i < endCell; i++)
            {
                this.bReelUnLockeds[i] = true;
                HydraStackedSlotReel hydraStackedSlotReel = hydraStackedReelsReelSet.GetReel(i) as HydraStackedSlotReel;
                HydraSlotReel subReel = hydraStackedSlotReel.GetSubReel(0);
                if (this.IsFireBallSymbol(subReel.GetSymbolImageIndex(1)))
                {
                    this.iFireLinkSymCount++;
                }
            }
        }

        /// <summary>
        /// Creates the tier lock animations, count labels and explosions, then the border, expanded
        /// reel and remaining-spins sprites; ResetFireLinkCount and LockingFirelinkSymbol need
        /// these to exist.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            int i = 0;
            this.sprites_FireLink_ReelLock = new PhantomSprite[4];
            this.sprites_FirelinkCount = new PhantomSprite[4];
            this.sprites_FL_Reel_Lock_particle = new PhantomSprite[4];
            this.sprites_Sym_FireLink_Landing = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetmap_UFLCS.aeComp_FireLink_Landing, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0f);
            // Uses the same animation as the landing flash at 0.3 scale, as the small fireball
            // shown inside each lock animation.
            this.sprites_Sym_FireLink_ReelLock = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetmap_UFLCS.aeComp_FireLink_Landing, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0f);
            this.sprites_Sym_FireLink_ReelLock.SetScale(0.3f);
            i = 0;
            while (i < 4)
            {
                // Tier i sits at coordinate midpoint 60 - i; the lock animation, count label and
                // explosion for a tier share that point.
                this.sprites_FireLink_ReelLock[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetmap_UFLCS.aeComp_FireLink_ReelLock.Clone(), this.assetmap_UFLCS.coordLoader_UFLOS.GetMidPoint(60 - i), 0f);
                // The one shared sprite is placed into layer 8 of every tier's lock animation, so
                // turning it off affects all four.
                this.sprites_FireLink_ReelLock[i].GetAEComp().ReplaceLayerWithPhantomSprite(8, this.sprites_Sym_FireLink_ReelLock, false);
                this.sprites_FirelinkCount[i] = PhantomSpriteFactory.CreateFontSprite(this.assetmap_UFLCS.font_Tally, this.assetmap_UFLCS.coordLoader_UFLOS.GetMidPoint(60 - i), 1f, string.Empty, 1f);
                this.sprites_FirelinkCount[i].SetScale(0.3f);
                this.sprites_FL_Reel_Lock_particle[i] = PhantomSpriteFactory.CreateParticleSprite(this.assetmap_UFLCS.particle_FL_ReelLock_Explosion.Clone(), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0f, true, true);
                this.sprites_FL_Reel_Lock_particle[i].SetMidPosition(this.assetmap_UFLCS.coordLoader_UFLOS.GetMidPoint(60 - i));
                this.sprites_FireLink_ReelLock[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                i++;
            }
            this.sprite_OrnaBorder = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetmap_UFLCS.aeComp_FireLink_OrnaBorders, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0f);
            this.sprite_FL_ExpandedReel = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetmap_UFLCS.aeComp_BG_ExpandedReel.Clone(), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0f);
            this.sprite_FireLink_RemainingSpins = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetmap_UFLCS.aeComp_FireLink_SpinsRemaining, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1f);
            // The particle effect is placed into layer 4 of the remaining-spins animation and
            // animates with it.
            PhantomSprite phantomSprite = PhantomSpriteFactory.CreateParticleSprite(this.assetmap_UFLCS.particle_FL_SpinRemaining, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1f, true, true);
            this.sprite_FireLink_RemainingSpins.GetAEComp().ReplaceLayerWithPhantomSprite(4, phantomSprite, false);
            this.sprite_FireLink_RemainingSpins.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            // Starts with layer 3 turned on but the display hidden and stopped.
            this.ResetRemainingSpinsLayers(3, false);
        }

        /// <summary>
        /// Symbol image indexes 10 to 27 inclusive, 18 in all, count as fireballs.
        /// </summary>
        protected virtual bool IsFireBallSymbol(int symbolID)
        {
            return symbolID >= 10 && symbolID <= 27;
        }

        /// <summary>
        /// Clears the stop-chain marks so CheckToStopNextReel can stop each cell again on the new
        /// spin.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            this.ResetReelCheckArray();
        }

        /// <summary>
        /// Returns true when cell value belongs to tier index of list_LockedReels.
        /// </summary>
        private bool ContainsValue(int value, int index)
        {
            for (int i = 0; i < this.list_LockedReels[index].Length; i++)
            {
                if (this.list_LockedReels[index][i] == value)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens every cell, then closes the ones in the four tiers and sets their counts: 16 for
        /// tier 0, 12 for tier 1, 8 for tier 2 and 4 for tier 3. Cells 20-39 stay open.
        /// </summary>
        protected void ResetFireLinkCount()
        {
            for (int i = 0; i < 40; i++)
            {
                this.bReelUnLockeds[i] = true;
                if (this.ContainsValue(i, 0))
                {
                    // The count and label are set once per cell of the tier, five times in all,
                    // with the same value each time.
                    this.iFirelinkCounts[0] = 16;
                    this.bReelUnLockeds[i] = false;
                    this.sprites_FirelinkCount[0].SetText(this.iFirelinkCounts[0].ToString());
                }
                else if (this.ContainsValue(i, 1))
                {
                    this.iFirelinkCounts[1] = 12;
                    this.bReelUnLockeds[i] = false;
                    this.sprites_FirelinkCount[1].SetText(this.iFirelinkCounts[1].ToString());
                }
                else if (this.ContainsValue(i, 2))
                {
                    this.iFirelinkCounts[2] = 8;
                    this.bReelUnLockeds[i] = false;
                    this.sprites_FirelinkCount[2].SetText(this.iFirelinkCounts[2].ToString());
                }
                else if (this.ContainsValue(i, 3))
                {
                    this.iFirelinkCounts[3] = 4;
                    this.bReelUnLockeds[i] = false;
                    this.sprites_FirelinkCount[3].SetText(this.iFirelinkCounts[3].ToString());
                }
            }
            // Turns on layers 20 and 21 of the expanded reel animation, the same layers turned on
            // when tier 0 opens.
            this.sprite_FL_ExpandedReel.GetAEComp().GetLayer(20).SetDisabled(false);
            this.sprite_FL_ExpandedReel.GetAEComp().GetLayer(21).SetDisabled(false);
        }

        /// <summary>
        /// Reads the prize for a symbol from the math model, which must be an
        /// UltimateFireLinkChinaStreetMathModel.
        /// </summary>
        protected long GetAppropriateMultiplier(int symbolIndex)
        {
            return (this.mathModel as UltimateFireLinkChinaStreetMathModel).GetHoldAndPlaySymbolPrize(symbolIndex);
        }

        /// <summary>
        /// Multiplies bet per line by the symbol's prize; e.g. a bet of 50 and a prize of 20 give
        /// 1000.
        /// </summary>
        protected long GetAppropriateAmountForSymbol(int symbolIndex)
        {
            return this.m_iBetPerLine * this.GetAppropriateMultiplier(symbolIndex);
        }

        /// <summary>
        /// Returns the middle of the symbol at position 1 in the cell, where LockingFirelinkSymbol
        /// reads the result and places the landing flash.
        /// </summary>
        protected PhantomPoint GetMidPointForReel(int ReelIndex)
        {
            HydraStackedReelsReelSet hydraStackedReelsReelSet = this.pListReelSets.At(2) as HydraStackedReelsReelSet;
            HydraStackedSlotReel hydraStackedSlotReel = hydraStackedReelsReelSet.GetReel(ReelIndex) as HydraStackedSlotReel;
            HydraSlotReel subReel = hydraStackedSlotReel.GetSubReel(0);
            PhantomPoint symbolMidPosition = subReel.GetSymbolMidPosition(1);

            return symbolMidPosition;
        }

        public override void PreSpinCleanUp()
        {
            base.PreSpinCleanUp();
            // Cleared before the spin so only fireballs landing on open cells in this spin trigger
            // the reset in PostSpinCleanup.
            this.bFreeSpinsReset = false;
        }

        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();
            // Restarts the landing sound cycle for the next spin.
            this._iFireLinkSym_Landing_Sample = 0;
            if (this.bFreeSpinsReset)
            {
                // A fireball on an open cell sets the remaining spins back to 3 and shows layer 3
                // of the remaining-spins animation.
                this.m_iNumberOfFreeSpins = 3;
                this.ResetRemainingSpinsLayers(this.m_iNumberOfFreeSpins, true);
                this.assetmap_UFLCS.sample_HAP_ResetSpins.Play();
            }
        }

        /// <summary>
        /// A negative layer does nothing. With DoneFireLink false the layer is turned on but the
        /// display is hidden and stopped; with true, layers 0-3 are turned off, only the given
        /// layer is turned on and shown, and the animation starts only for layer 3.
        /// </summary>
        protected void ResetRemainingSpinsLayers(int layer, bool DoneFireLink = false)
        {
            if (layer >= 0)
            {
                this.sprite_FireLink_RemainingSpins.GetAEComp().SetLayerDisabled(layer, false);

                if (!DoneFireLink)
                {
                    this.sprite_FireLink_RemainingSpins.GetAEComp().SetLayerDisabled(layer, false);
                    this.sprite_FireLink_RemainingSpins.SetFadeLevel(0f);
                    this.sprite_FireLink_RemainingSpins.StopAnimation();
                }
                else
                {
                    int layerIndex = 0;
                    layerIndex = 0;
                    while (layerIndex < 4)
                    {
                        this.sprite_FireLink_RemainingSpins.GetAEComp().SetLayerDisabled(layerIndex, true);
                        layerIndex++;
                    }
                    this.sprite_FireLink_RemainingSpins.SetFadeLevel(1f);
                    this.sprite_FireLink_RemainingSpins.GetAEComp().SetLayerDisabled(layer, false);
                    if (layer == 3)
                    {
                        this.sprite_FireLink_RemainingSpins.StartAnimation();
                    }
                }
            }
        }

        /// <summary>
        /// Formats the credits with a prefix; the formatting flag depends on whether bet per line
        /// is 100 or more.
        /// </summary>
        public override string GetBonusPaidText(long credits)
        {
            return "Bonus Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, this.m_iBetPerLine >= 100L, false, 1, ShowAsCash);
        }

        public override string GetFreeSpinsPaidText(long credits)
        {
            // Bonus information 109 gives a Feature Paid label; any other value gives Free Spins
            // Paid.
            if (this.iLastBonusInformation == 109)
            {
                return "Feature Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, this.m_iBetPerLine >= 100L, false, 1, ShowAsCash);
            }
            return "Free Spins Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, this.m_iBetPerLine >= 100L, false, 1, ShowAsCash);
        }

        /// <summary>
        /// The stop chain only runs while bonus 107 is active.
        /// </summary>
        public override void UpdateSpinningReelsState()
        {
            base.UpdateSpinningReelsState();
            if (this.IsDoingFireLink())
            {
                this.CheckToStopNextReel();
            }
        }

        /// <summary>
        /// Walks cells in list_ReelStops order: each cell that has stopped or is locked orders the
        /// next cell in that order to stop, once per spin.
        /// </summary>
        protected virtual void CheckToStopNextReel()
        {
            int iReelID;
            HydraReelSet reelSet = this.pListReelSets.At(2);
            // Once set false in a pass, it stays false, so no later cell passes the stop on in
            // that pass.
            bool canStopNext = true;
            for (int i = 0; i < reelSet.GetNumberOfReels(); i++)
            {
                iReelID = this.list_ReelStops[i];
                // Locked cells count as stopped, so a locked cell lets the chain run through it.
                if (reelSet.IsReelDoneSpinning(iReelID) || reelSet.GetReel(iReelID).GetIsReelLocked())
                {
                    // A locked cell does not pass the stop on while the cell before it in the
                    // order is still spinning, so the chain waits for that cell to land.
                    if (iReelID > 0 && reelSet.GetReel(iReelID).GetIsReelLocked() && !reelSet.IsReelDoneSpinning(this.list_ReelStops[i - 1]))
                    {
                        canStopNext = false;
                    }
                    if (!this.bReelCheckedAfterStoppings[iReelID] && canStopNext)
                    {
                        this.bReelCheckedAfterStoppings[iReelID] = true;
                        // Cell 39 is last in list_ReelStops, so it has no next cell, which keeps i
                        // + 1 inside the array.
                        if (iReelID < 39)
                        {
                            this.StopSpinStreakStackedReels(this.list_ReelStops[i + 1], false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops every stacked sub-reel of the cell, which is one per cell here, with a stop time
        /// of 75.
        /// </summary>
        public virtual void StopSpinStreakStackedReels(int iReelID, bool bDoSkillStop)
        {
            float skillStopTime = 75f;
            HydraStackedReelsReelSet hydraStackedReelsReelSet = this.pListReelSets.At(2) as HydraStackedReelsReelSet;
            for (int i = 0; i < (hydraStackedReelsReelSet.GetReel(iReelID) as HydraStackedSlotReel).GetNumberOfStackedReels(); i++)
            {
                hydraStackedReelsReelSet.StopStackedReel(iReelID, i, skillStopTime);
            }
        }

        protected virtual bool IsDoingFireLink()
        {
            // Bonus ID 107 marks Fire Link play.
            return this.GetCurrentBonusID() == 107;
        }
    }
}
