/*
 * Runs a dynamite bonus. At the start it times blast animations for small 1x1 dynamite and for
 * larger non-reel-set dynamite, and adds each of their credit prizes at once. It then spins one
 * small reel set (a gig) per remaining dynamite, in turn, and adds whatever prize that reel set's
 * middle row lands on. InitBonus sorts the inputs, takes gigs from a pool of twenty built in the
 * constructor, and queues the opening blasts. UpdateBonus then walks a substate machine that moves
 * on only when the dummy timer has no pending actions, and the gigs call back into SpinComplete
 * and ReelLanded to advance it and add prizes to _lWinAmount. After the last gig, the total is
 * counted up through the celebration object and the borrowed reel sets are removed from the shared
 * phantom list; substate 11 then reports the bonus finished.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
    /// <summary>
    /// IL2CPP builds of this class skip null, array-bounds and divide-by-zero checks. Every index
    /// below must already be in range, and the total bet passed to InitBonus must not be zero.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class LockItLinkEurekaReelBlastNougatJackpot : LockItLinkEurekaReelBlastGigManager
    {
        /// <summary>
        /// Set true only when substate 3 runs, and set false when the click in substate 6 is taken
        /// or when InitBonus starts.
        /// </summary>
        public bool EnablePressDynamiteBanner { get; set; }
        /// <summary>
        /// Every prize read from the math model is multiplied by this before it is added to the
        /// total or broadcast, so the caller must set it before InitBonus.
        /// </summary>
        public long LBetPerLine { get; set; }
        /// <summary>
        /// While this is true, substate 5 keeps waiting and the next gig does not spin.
        /// </summary>
        public bool bPausedBetweenSpin;

        /// <summary>
        /// Running bonus total in bet-scaled credits. InitBonus resets it to zero, and
        /// DoDummyRackingAfterBlastAnimation counts up to it.
        /// </summary>
        public long lWinAmount { get {return _lWinAmount;}}
        public Dictionary<int, List<SlotSymbolPosition>> dict_DynamiteSymPositions;

        /// <summary>
        /// Celebration object that performs the final count-up, coin celebration and award of
        /// remaining credits.
        /// </summary>
        private LockItLinkEurekaReelBlastCelebrations _ERBCelebration;

        /// <summary>
        /// Twenty reel sets indexed by local reel set ID; GetShapeIdFromLocalReelsetID gives ID i
        /// and ID i+10 the same shape.
        /// </summary>
        private List<HydraReelSet> _reelSets;
        /// <summary>
        /// Shared list that PopulateReelSet extends with fourteen reel sets and ClearReelSet trims
        /// back, starting from index 3.
        /// </summary>
        private PhantomArrayList <HydraReelSet> _hydraReelSet_PList;
        /// <summary>
        /// Starts at 5000 and is handed to every gig at construction.
        /// PlaySpinSoundAndSetSpinDuration replaces it before each spin, and ReelLanded returns it.
        /// </summary>
        private float _fReelSpinDuration;

        private HydraBaseAssetMap _assetMap_HydraBase;

        private PhantomSprite _sprite_Banner_GrandTally;
        private PhantomSprite _sprite_Banner_MajorTally;

        private PhantomSprite _sprite_GrandTally_Font;
        private PhantomSprite _sprite_MajorTally_Font;

        /// <summary>
        /// Meter prizes kept so the major and grand tally fonts can show the prize times
        /// LBetPerLine.
        /// </summary>
        private int _iGrandPrizeValue;
        private int _iMajorPrizeValue;

        private PhantomSprite _sprite_GrandTally_Particle;
        private PhantomSprite _sprite_MajorTally_Particle;


        /// <summary>
        /// Set by ReelLanded on symbols 56 and 55. Substate 9 then waits 10500 ms instead of 1500,
        /// and substate 10 clears both flags.
        /// </summary>
        private bool _bIsGrandJackpotTriggered;
        private bool _bIsMajorJackpotTriggered;

        private LockItLinkEurekaReelBlastDynamiteSymbolType _DynamiteSymbolType;
        /// <summary>
        /// Scratch rectangle rebuilt for each gig in InitBonus before it is handed to SetClipRect.
        /// </summary>
        private PhantomRect _rect_Temp;
        private PhantomRect _rect_JackpotTally;
        /// <summary>
        /// First holds the math shape ID of each reel-set dynamite; GetActiveDynamiteReelSets then
        /// replaces it with the reel set IDs to spin, in the same order.
        /// </summary>
        private List <int> _reelsets_Active;
        /// <summary>
        /// Position of _activeGig in _list_Active. InitBonus resets it to 0, and SpinComplete steps
        /// it forward.
        /// </summary>
        private int _iActiveGigIndex;

        private PhantomSprite[] _sprites_BlastAnimation_1x1;
        /// <summary>
        /// Twenty blast sprites indexed by a dynamite type's iReelSetIndex. Entries 10 to 19 serve
        /// dynamite indexes 30 and above, which also use the ten post-blast sprites at
        /// iReelSetIndex minus 10.
        /// </summary>
        private PhantomSprite[] _sprite_BlastAnimation;
        private PhantomSprite[] _sprite_PostBlastAnimation;
        private PhantomSprite[] _sprites_PostBlastAnimation_1x1;
        /// <summary>
        /// Multiplier text for each post-blast sprite, sharing its index and placed inside that
        /// sprite's layer 1.
        /// </summary>
        private PhantomSprite[] _sprites_WheelTallyFont;
        private PhantomSprite[] _sprites_WheelTallyFont1x1;

        private PhantomSprite _sprite_Banner_PressPlay;

        /// <summary>
        /// Empty sprite used only as a timeline for queued sounds and waits. Its actions never hold
        /// back the substate machine.
        /// </summary>
        private PhantomSprite _pSprite_SoundTimer;

        private SlotSymbolPosition _symbolPos_Dummy;
        private PhantomPoint _pPoint_Dummy;
        private int _iIndexDummy;
        /// <summary>
        /// Wait in ms between InitBonus and the first press-play banner, long enough for every
        /// opening blast queued by DoBlastAnimation.
        /// </summary>
        private float _fDelayDummy;

        private bool _bShowAsCash;

        /// <summary>
        /// Backing field of lWinAmount; summed from every 1x1, non-reel-set and gig prize during
        /// one bonus.
        /// </summary>
        private long _lWinAmount;
        private long _lTotalBet;
        /// <summary>
        /// Last prize divided by total bet, shown as the "Nx" text on a post-blast sprite.
        /// </summary>
        private long _lMultiplier;

        public PhantomSprite[] _sprites_Dynamite_NougatSymbol_Loop; 
        public PhantomSprite[] _sprites_Dynamite_Loop1x1;
        public PhantomSprite _sprite_DynamiteLanding_Particle;


        /// <summary>
        /// Reused buffer that the position overload of ArrangeDynamiteBlastOrder clears, refills
        /// and returns, so each call overwrites the previous result.
        /// </summary>
        private List <SlotSymbolPosition> _tempSympositions;

        /// <summary>
        /// Gigs already handed out during this bonus, so GetGiGWithReelSetId never returns the same
        /// gig twice; InitBonus clears it.
        /// </summary>
        private List<LockItLinkEurekaReelBlastGIG> _iSelectedGigs = new List<LockItLinkEurekaReelBlastGIG>();

        /// <summary>
        /// Delay before the press-play banner appears: 0 for the first gig, and 2000 ms once
        /// SpinComplete moves to a later gig.
        /// </summary>
        private float _fDelay_PressPlay;

        /// <summary>
        /// With insta spins, substate 5 sets the reels from math stops instead of spinning, and no
        /// press is needed in substate 6.
        /// </summary>
        private bool _bInstaSpinsEnabled;
        private bool _bAutoClickEnabledOut;
        private bool _bDoingFreeSpinsOut;
        /// <summary>
        /// Raised only around the direct SpinComplete calls of an insta spin. It lets those calls
        /// pass the guard that makes gig-driven callbacks return early.
        /// </summary>
        private bool _bMathDoSpinComplete;


        /// <summary>
        /// Builds the twenty-gig pool and every sprite up front so InitBonus only positions and
        /// times them. listNougatReelSets must hold at least twenty reel sets, and loopAnims must
        /// cover every iReelSetIndex used, and loopAnims1x1 every 1x1 index used, by the dynamite
        /// types.
        /// </summary>
        public LockItLinkEurekaReelBlastNougatJackpot (List<HydraReelSet> listNougatReelSets, LockItLinkEurekaReelBlastAssetMap assetMap, 
                                        LockItLinkEurekaReelBlastMathModel mathModel, HydraReelSet mainReelSet, bool bShowAsCash,
                                        PhantomArrayList <HydraReelSet> pList, PhantomSprite[] loopAnims, PhantomSprite[] loopAnims1x1,
                                        LockItLinkEurekaReelBlastCelebrations erbCelebration,
                                        HydraBaseAssetMap assetMap_HydraBase, bool bInstaSpinsEnabled,bool bAutoClickEnabledIn) : base(assetMap, mathModel, mainReelSet)
        {

            _assetMap_HydraBase = assetMap_HydraBase;
            // Placeholder spin time given to each gig; PlaySpinSoundAndSetSpinDuration sets the
            // real value before every spin.
            _fReelSpinDuration = 5000;

            _ERBCelebration = erbCelebration;

            _reelSets = listNougatReelSets;
            _sprites_Dynamite_NougatSymbol_Loop = loopAnims;
            _sprites_Dynamite_Loop1x1 = loopAnims1x1;

            _hydraReelSet_PList = pList;
            _pSprite_SoundTimer = new PhantomSprite();
            _rect_Temp = new PhantomRect();
            _reelsets_Active = new List <int>();
            _symbolPos_Dummy = new SlotSymbolPosition();
            _tempSympositions = new List <SlotSymbolPosition>();

            _bIsGrandJackpotTriggered = false;
            _bIsMajorJackpotTriggered = false;

            _bShowAsCash = bShowAsCash;

            EnablePressDynamiteBanner = false;

            _bInstaSpinsEnabled = bInstaSpinsEnabled;

            _bAutoClickEnabledOut = bAutoClickEnabledIn;

            _bMathDoSpinComplete = false;


            // Local IDs 0 to 19 map one-to-one onto _reelSets. GetGiGWithReelSetId later finds a
            // gig by matching this ID together with its reel set's ID.
            for(int iReelsetCounter = 0; iReelsetCounter < 20; iReelsetCounter++)
            {
                // SpinComplete and ReelLanded are handed in as callbacks, so every spin and reel
                // landing of a gig runs back through this class.
                LockItLinkEurekaReelBlastGIG singleGigInstance = new LockItLinkEurekaReelBlastGIG(_reelSets[iReelsetCounter],_mathModel_LLERB, SpinComplete, PhantomUtil.bInstaSpinsEnabled, _fReelSpinDuration, ReelLanded);
                singleGigInstance.GigType = 2; 
                singleGigInstance.ReelsetId_Local = iReelsetCounter;
                // Math shape ID for this local ID. InitBonus reads it to ask the math model for a
                // reel set, and substate 6 checks it for the value 15.
                singleGigInstance.ShapeId_Math = GetShapeIdFromLocalReelsetID(iReelsetCounter);
                _list_Master.Add (singleGigInstance);
            }

            PhantomSprite banner_GrandTally = new PhantomSprite();
            PhantomSprite particleSprite_WickSpark = new PhantomSprite();

            particleSprite_WickSpark = PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_WickSpark);
            // Both tally banners are centred on rect 0 of the coordinate loader.
            PhantomPoint rect_MidPoint = _assetMap_LLERB.coordLoader_LLERB.GetRect(0).Center();

            // Rect 41 only supplies the width that bounds the tally font text.
            _rect_JackpotTally = _assetMap_LLERB.coordLoader_LLERB.GetRect(41);

            // Grand Tally
            _sprite_Banner_GrandTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Banner_GrandTally);
            // Hidden at fade level 0 until ReelLanded lands symbol 56 and queues its fade-in.
            _sprite_Banner_GrandTally.SetFadeLevel (LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            _sprite_GrandTally_Font =  PhantomSpriteFactory.CreateFontSprite(
                                                            _assetMap_LLERB.font_Jackpot_TallyBanner,
                                                            LockItLinkEurekaReelBlastSlotEnums.MidPoint,
                                                            LockItLinkEurekaReelBlastSlotEnums.FLOAT0,
                                                            string.Empty);
            _sprite_GrandTally_Font.SetDrawWithinWidth (_rect_JackpotTally .w);
            _sprite_GrandTally_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_JackpotTally.Clone(),
                LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            // Layers 18 and 17 of the banner comp are replaced with the font and particle sprites,
            // so the number and sparks play as part of the banner animation.
            _sprite_Banner_GrandTally.GetAEComp().ReplaceLayerWithPhantomSprite(18, _sprite_GrandTally_Font, false);
            _sprite_Banner_GrandTally.GetAEComp().ReplaceLayerWithPhantomSprite(17, _sprite_GrandTally_Particle, false);
            _sprite_Banner_GrandTally.SetMidPosition (rect_MidPoint);
            _sprite_Banner_GrandTally.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            // Major Tally
            _sprite_Banner_MajorTally = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_LLERB.aeComp_Banner_MajorTally);
            // Same build as the grand banner, with symbol 55 in ReelLanded revealing it.
            _sprite_Banner_MajorTally.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            _sprite_MajorTally_Font =  PhantomSpriteFactory.CreateFontSprite(
                                                            _assetMap_LLERB.font_Jackpot_TallyBanner, 
                                                            LockItLinkEurekaReelBlastSlotEnums.MidPoint,
                                                            LockItLinkEurekaReelBlastSlotEnums.FLOAT0,
                                                            string.Empty);
            _sprite_MajorTally_Font.SetDrawWithinWidth(_rect_JackpotTally.w);
            _sprite_MajorTally_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_JackpotTally.Clone(),
                LockItLinkEurekaReelBlastSlotEnums.MidPoint,
                LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            _sprite_Banner_MajorTally.GetAEComp().ReplaceLayerWithPhantomSprite(18, _sprite_MajorTally_Font, false);
            _sprite_Banner_MajorTally.GetAEComp().ReplaceLayerWithPhantomSprite(17, _sprite_MajorTally_Particle, false);
            _sprite_Banner_MajorTally.SetMidPosition (rect_MidPoint);
            _sprite_Banner_MajorTally.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

              
            // 3X5 Blast Animations 
            _sprite_BlastAnimation = new PhantomSprite [20]; 
            // Slots 0 to 2 each use their own comp, with the blast particle in layer 30 and a
            // wick-spark clone in layer 28.
            _sprite_BlastAnimation[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComps_Dynamite_Blast[0], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);

            // banner_GrandTally is only a holder for the current blast particle; each target
            // sprite gets its own Clone() of it.
            banner_GrandTally = PhantomSpriteFactory.CreateParticleSprite (_assetMap_LLERB.particle_Blast_3x5);
            _sprite_BlastAnimation[0].GetAEComp().ReplaceLayerWithPhantomSprite(30, banner_GrandTally.Clone(), false);

            _sprite_BlastAnimation[0].GetAEComp().ReplaceLayerWithPhantomSprite(28, particleSprite_WickSpark.Clone(), false);
            _sprite_BlastAnimation[0].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            // 3X4 Blast Animations
            banner_GrandTally = PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_Blast_3x4);
            _sprite_BlastAnimation[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComps_Dynamite_Blast[1], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            _sprite_BlastAnimation[1].GetAEComp().ReplaceLayerWithPhantomSprite(30, banner_GrandTally.Clone(), false);
            _sprite_BlastAnimation[1].GetAEComp().ReplaceLayerWithPhantomSprite(28, particleSprite_WickSpark.Clone(), false);
            _sprite_BlastAnimation[1].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            // 3X3 Blast 
            banner_GrandTally = PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_Blast_3x3);
            _sprite_BlastAnimation[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComps_Dynamite_Blast[2], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            _sprite_BlastAnimation[2].GetAEComp().ReplaceLayerWithPhantomSprite(30, banner_GrandTally.Clone(), false);
            _sprite_BlastAnimation[2].GetAEComp().ReplaceLayerWithPhantomSprite(28, particleSprite_WickSpark.Clone(), false);
            _sprite_BlastAnimation[2].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            // 3X2 Blast
            banner_GrandTally = PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_Blast_3x2);
            // Slots 3 and 4 both clone comp 3 and put the particle and spark into layers 28 and 26
            // rather than 30 and 28.
            _sprite_BlastAnimation[3] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComps_Dynamite_Blast[3].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);            
            _sprite_BlastAnimation[3].GetAEComp().ReplaceLayerWithPhantomSprite(28, banner_GrandTally.Clone(), false);
            _sprite_BlastAnimation[3].GetAEComp().ReplaceLayerWithPhantomSprite(26, particleSprite_WickSpark.Clone(), false);
            _sprite_BlastAnimation[3].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            _sprite_BlastAnimation[4] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComps_Dynamite_Blast[3].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            _sprite_BlastAnimation[4].GetAEComp().ReplaceLayerWithPhantomSprite(28, banner_GrandTally.Clone(), false);
            _sprite_BlastAnimation[4].GetAEComp().ReplaceLayerWithPhantomSprite(26, particleSprite_WickSpark.Clone(), false);
            _sprite_BlastAnimation[4].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            // The 3x4 particle set here also feeds slots 6 and 7, since the holder is not
            // reassigned until slot 8.
            banner_GrandTally = PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_Blast_3x4);            
            _sprite_BlastAnimation[5] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComps_Dynamite_Blast[5], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            _sprite_BlastAnimation[5].GetAEComp().ReplaceLayerWithPhantomSprite(30, banner_GrandTally.Clone(), false);
            _sprite_BlastAnimation[5].GetAEComp().ReplaceLayerWithPhantomSprite(28, particleSprite_WickSpark.Clone(), false);
            _sprite_BlastAnimation[5].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            _sprite_BlastAnimation[6] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComps_Dynamite_Blast[6], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            _sprite_BlastAnimation[6].GetAEComp().ReplaceLayerWithPhantomSprite(28, banner_GrandTally.Clone(), false);
            _sprite_BlastAnimation[6].GetAEComp().ReplaceLayerWithPhantomSprite(26, particleSprite_WickSpark.Clone(), false);
            _sprite_BlastAnimation[6].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            _sprite_BlastAnimation[7] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComps_Dynamite_Blast[7], LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            // Slot 7 puts the particle in layer 26 and the spark in layer 29.
            _sprite_BlastAnimation[7].GetAEComp().ReplaceLayerWithPhantomSprite(26, banner_GrandTally.Clone(), false);
            _sprite_BlastAnimation[7].GetAEComp().ReplaceLayerWithPhantomSprite(29, particleSprite_WickSpark.Clone(), false);
            _sprite_BlastAnimation[7].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            banner_GrandTally = PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_Blast_3x3);
            // Slots 8 and 9 both clone comp 8 and use the 3x3 particle in layer 26 and the spark
            // in layer 24.
            _sprite_BlastAnimation[8] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComps_Dynamite_Blast[8].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            _sprite_BlastAnimation[8].GetAEComp().ReplaceLayerWithPhantomSprite(26, banner_GrandTally.Clone(), false);
            _sprite_BlastAnimation[8].GetAEComp().ReplaceLayerWithPhantomSprite(24, particleSprite_WickSpark.Clone(), false);
            _sprite_BlastAnimation[8].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            _sprite_BlastAnimation[9] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComps_Dynamite_Blast[8].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            _sprite_BlastAnimation[9].GetAEComp().ReplaceLayerWithPhantomSprite(26, banner_GrandTally.Clone(), false);
            _sprite_BlastAnimation[9].GetAEComp().ReplaceLayerWithPhantomSprite(24, particleSprite_WickSpark.Clone(), false);
            _sprite_BlastAnimation[9].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            // Non ReelSets 
            banner_GrandTally = PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_Blast_3x2);
            // Fills slots 10 to 14 from comp 4 and slots 15 to 19 from comp 9, all with the 3x2
            // particle, for the non-reel-set dynamite.
            for (int i = 10; i < 15; i++)
            {
                _sprite_BlastAnimation[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComps_Dynamite_Blast[4].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);                
                _sprite_BlastAnimation[i].GetAEComp().ReplaceLayerWithPhantomSprite(18, banner_GrandTally.Clone(), false);
                _sprite_BlastAnimation[i].GetAEComp().ReplaceLayerWithPhantomSprite(16, particleSprite_WickSpark.Clone(), false);
                _sprite_BlastAnimation[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                _sprite_BlastAnimation[i + 5] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComps_Dynamite_Blast[9].Clone(), 
                                                                        LockItLinkEurekaReelBlastSlotEnums.MidPoint, 
                                                                        LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                _sprite_BlastAnimation[i + 5].GetAEComp().ReplaceLayerWithPhantomSprite(18, banner_GrandTally.Clone(), false);                
                _sprite_BlastAnimation[i + 5].GetAEComp().ReplaceLayerWithPhantomSprite(17, particleSprite_WickSpark.Clone(), false);  
                _sprite_BlastAnimation[i + 5].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            }
                
            // 1X1 Blast Animations 
            _sprites_BlastAnimation_1x1 = new PhantomSprite [15];
            // The fifteen 1x1 blasts, nugget sprites and fonts are indexed by Get1x1Index for a
            // reel and row, one per visible main-reel cell.
            _sprites_PostBlastAnimation_1x1 = new PhantomSprite[15];
            _sprites_WheelTallyFont1x1 = new PhantomSprite [15];
            banner_GrandTally = PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_Blast_3x3);
            for (int i = 0; i < _sprites_BlastAnimation_1x1.Length; i++)
            {
                // Each 1x1 blast clones comp 10, with the 3x3 particle in layer 24 and the spark
                // in layer 22.
                _sprites_BlastAnimation_1x1[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComps_Dynamite_Blast[10].Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                _sprites_BlastAnimation_1x1[i].GetAEComp().ReplaceLayerWithPhantomSprite(24, banner_GrandTally.Clone(), false);
                _sprites_BlastAnimation_1x1[i].GetAEComp().ReplaceLayerWithPhantomSprite(22, particleSprite_WickSpark.Clone(), false);
                _sprites_BlastAnimation_1x1[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

                _sprites_PostBlastAnimation_1x1[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_GoldNugget_1X1.Clone(),                                                                                                             
                                                                                                        LockItLinkEurekaReelBlastSlotEnums.MidPoint,
                                                LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                _sprites_WheelTallyFont1x1[i] = PhantomSpriteFactory.CreateFontSprite(_assetMap_LLERB.font_Wheel_GoldNugget, default(PhantomPoint), 1f, string.Empty);
                // The multiplier font sits in layer 1 of the nugget comp, so DoBlastAnimation only
                // needs to set its text and fade.
                _sprites_PostBlastAnimation_1x1[i].GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprites_WheelTallyFont1x1[i], false);
                _sprites_PostBlastAnimation_1x1[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            }

            // POST COLLBACK ANIMATIONS

            _sprites_WheelTallyFont = new PhantomSprite[10];
            // Slots 0 to 4 use the 3X1 nugget comp and slots 5 to 9 the 2X1 comp. Each slot gets
            // its own font in layer 1.
            _sprite_PostBlastAnimation = new PhantomSprite[10];
            for (int i = 0; i < 5; i++)
            {
                _sprite_PostBlastAnimation[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_GoldNugget_3X1.Clone(), 
                    LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                _sprites_WheelTallyFont[i] = PhantomSpriteFactory.CreateFontSprite(_assetMap_LLERB.font_Wheel_GoldNugget, default(PhantomPoint), 1f, string.Empty);
                _sprite_PostBlastAnimation[i].GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprites_WheelTallyFont[i], false);
                _sprite_PostBlastAnimation[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

                _sprite_PostBlastAnimation[i + 5] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_GoldNugget_2X1.Clone(),
                    LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                _sprites_WheelTallyFont[i + 5] = PhantomSpriteFactory.CreateFontSprite(_assetMap_LLERB.font_Wheel_GoldNugget, default(PhantomPoint), 1f, string.Empty);
                _sprite_PostBlastAnimation[i + 5].GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprites_WheelTallyFont[i + 5], false);
                _sprite_PostBlastAnimation[i + 5].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                
            }            

            // Press-play banner drawn over the gig waiting for a click in substate 6.
            _sprite_Banner_PressPlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeCompBanner_PressPlay,
                                                                                        LockItLinkEurekaReelBlastSlotEnums.MidPoint,
                                                                                        LockItLinkEurekaReelBlastSlotEnums.FLOAT0);

            // Particle that SpinComplete fades in and starts 450 ms after each gig finishes.
            _sprite_DynamiteLanding_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_DynamiteLanding,
                LockItLinkEurekaReelBlastSlotEnums.MidPoint,
                LockItLinkEurekaReelBlastSlotEnums.FLOAT0);

        }

        /// <summary>
        /// Returns the first pooled gig not yet handed out in this bonus whose reel set reports
        /// setId and whose local ID equals iReelSetIndex, or null if none is left.
        /// </summary>
        private LockItLinkEurekaReelBlastGIG GetGiGWithReelSetId(int setId, int iReelSetIndex)
        {
            int iCurrentSetId;
            foreach(LockItLinkEurekaReelBlastGIG gig in _list_Master)
            {
                iCurrentSetId = gig.ReelSetForGameInGame.GetReelSetID();
                // Both IDs must match. The two pooled reel sets of one shape share a shape ID but
                // differ in local ID.
                if ((!_iSelectedGigs.Contains(gig)) 
                    && (iCurrentSetId == setId) && (gig.ReelsetId_Local == iReelSetIndex))
                {
                    // Recording the gig before returning it keeps a second dynamite with the same
                    // IDs from receiving the same gig.
                    _iSelectedGigs.Add(gig);
                    return gig;
                }
            }

            return null;
        }

        /// <summary>
        /// Starts a bonus from dynamite pattern indexes and 1x1 cell positions. It resets all
        /// per-bonus state, adds the opening blast prizes through DoBlastAnimation, queues one gig
        /// per reel-set dynamite, and sets substate 0. With no dynamite indexes it goes straight to
        /// substate 8 to rack up the zero total. Both input lists are reordered.
        /// </summary>
        public void InitBonus(List<int> iDynamiteIndexes, List<SlotSymbolPosition> dynamite_1x1Pos, long totalBet, bool bDoingFreeSpinsIn)
        {
            base.InitBonus (iDynamiteIndexes);
            _bDoingFreeSpinsOut = bDoingFreeSpinsIn;

            // Cleared before DoBlastAnimation, which adds the opening prizes to it.
            _lWinAmount = 0;
            _lTotalBet = totalBet;
            
            // DoBlastAnimation overwrites this on the only path that reaches substate 0.
            _fDelayDummy = 1000;
            // The first gig's press-play banner appears with no delay.
            _fDelay_PressPlay = 0;

            int iListIndex = 0;

			_iSelectedGigs.Clear ();

            EnablePressDynamiteBanner = false;

            _list_Active.Clear();
            _reelsets_Active.Clear();

            ResetWinAmountTexts();

            _bIsGrandJackpotTriggered = false;
            _bIsMajorJackpotTriggered = false;

            // Sorted in place in descending order, so indexes 30 and above come first and the
            // reel-set dynamite are spun from the highest index down.
            iDynamiteIndexes = ArrangeDynamiteBlastOrder(iDynamiteIndexes);
            // The result is the shared _tempSympositions buffer, ordered by reel, then row.
            dynamite_1x1Pos = ArrangeDynamiteBlastOrder(dynamite_1x1Pos);

            
            // storing the active reelsets
            // based on whether the reelset is 4XX or 8XX, add either +10 or 0 to get a reelset from the bank of 4 sets
            if (iDynamiteIndexes.Count > 0)
            {
                // start resolving list of active reelsets
                // to separate out nugget and dynamite indexes
                for  (int iCounter = 0; iCounter < iDynamiteIndexes.Count; iCounter++)
                {
                    int iCurrentIndex = iDynamiteIndexes[iCounter];
                    // Indexes below 30 are reel-set dynamite that get a gig; indexes 30 and above
                    // only blast in DoBlastAnimation.
                    if (iCurrentIndex < 30)
                    {
                        int iReelsetIndex = dynamiteSymbolTypes[iCurrentIndex].iReelSetIndex;
                        // The pool entry at the dynamite's iReelSetIndex only supplies the shape
                        // ID sent to the math model.
                        _reelsets_Active.Add(_list_Master[iReelsetIndex].ShapeId_Math);
                    }
                }
                // The second loop reads this list by iListIndex, so the math model must return one
                // entry per reel-set dynamite, in the same order.
                _reelsets_Active = _mathModel_LLERB.GetActiveDynamiteReelSets(_reelsets_Active);

                for (int iCounter = 0; iCounter < iDynamiteIndexes.Count; iCounter++)
                {
                    int iIndex = iDynamiteIndexes[iCounter];
                    if (iIndex < 30)
                    {
                        // An even reel set ID selects the pool copy ten places higher. For
                        // example, iReelSetIndex 2 with reel set ID 8 picks local 12, and with ID
                        // 9 it picks local 2.
                        int iExtraIndex = ((int) _reelsets_Active[iListIndex] % 2 == 0) ? 10 : 0;
                        int iReelsetIndex = dynamiteSymbolTypes[iIndex].iReelSetIndex + iExtraIndex;
                        // iListIndex counts only indexes below 30, so gig order matches
                        // _reelsets_Active.
                        _list_Active.Add(GetGiGWithReelSetId(_reelsets_Active[iListIndex], iReelsetIndex));  
                        _list_Active[iListIndex].iPatternIndex = iIndex;
                        // GigSpriteIndex keeps the unshifted iReelSetIndex, so the blast sprite
                        // and loop sprite are the same for both pool copies.
                        _list_Active[iListIndex].GigSpriteIndex = dynamiteSymbolTypes[iIndex].iReelSetIndex;
                        _DynamiteSymbolType = null;
                        _DynamiteSymbolType = dynamiteSymbolTypes[iIndex];
                        // A fresh rectangle copied from the dynamite type's rect becomes this
                        // gig's clip area.
                        _rect_Temp = new PhantomRect(
                            _DynamiteSymbolType.rect_Dynamite.x,
                            _DynamiteSymbolType.rect_Dynamite.y,
                            _DynamiteSymbolType.rect_Dynamite.w,
                            _DynamiteSymbolType.rect_Dynamite.h);
                        _list_Active[iListIndex].SetMidPosition(_DynamiteSymbolType.point_DynamitePosition);
                        _list_Active[iListIndex].SetClipRect(_rect_Temp);                                               
                        _list_Active[iListIndex].ReelSetForGameInGame.SetIsVisible(true);
                        _list_Active[iListIndex].ShowGIG();
                        // Reset on each pass so that, after the loop, _activeGig is the first gig
                        // in _list_Active.
                        _iActiveGigIndex = 0;                         
                        _activeGig = _list_Active[_iActiveGigIndex];
                        iListIndex++;
                    }
                }
                // Needs _list_Active and the sorted lists in place, and sets _fDelayDummy for
                // substate 0.
                DoBlastAnimation(iDynamiteIndexes, dynamite_1x1Pos);
                
                iSubstate = 0;
                _isActive = true;

                // Adds the borrowed reel sets to the shared list; ClearReelSet in substate 10
                // removes them.
                PopulateReelSet();
            }
            else
            {
                // Substate 8 starts the count-up at once, with _lWinAmount still zero.
                iSubstate = 8;
            }
        }

        /// <summary>
        /// Queues the opening blasts 1400 ms apart: first every 1x1 position, then every dynamite
        /// index of 30 or above. It adds each blast's prize to _lWinAmount and shows its multiplier
        /// right away, then sets _fDelayDummy to cover the whole sequence plus 2800 ms. Blasts for
        /// indexes below 30 are only positioned here; substate 6 starts them.
        /// </summary>
        private void DoBlastAnimation(List <int>  iDynamiteIndexes, List <SlotSymbolPosition> dynamite_1x1Pos)
        {
            uint uiSoundIndex = 0;
            // dummy timer to start after each animation
            float fStartTime = PhantomUtil.PhantomGetTimeMS ();
            // Half of this, 1400 ms, separates consecutive blasts; the full 2800 ms is added once
            // after the last one.
            float fDummyTimerDelay = 2800;
            int x1Counter = 0;

            float fActionDelayService;

            int iIndex;
            long lWinAmount = 0;

            int iReelsetIndex;

            for (int i = 0; i < dynamite_1x1Pos.Count; i++)
            {
                _symbolPos_Dummy = dynamite_1x1Pos[i];
                _pPoint_Dummy = _reelset_Main.GetHydraSymbolImage(_symbolPos_Dummy.reel, _symbolPos_Dummy.row).GetMidPosition();                
                _iIndexDummy = Get1x1Index(dynamite_1x1Pos[i].reel, dynamite_1x1Pos[i].row);

                // The i-th 1x1 blast starts i times 1400 ms after fStartTime, so the third one
                // starts at 2800 ms.
                fActionDelayService = (i > 0) ? i*fDummyTimerDelay/2 : 0;
                
                _sprites_BlastAnimation_1x1[_iIndexDummy].SetMidPosition(_pPoint_Dummy);
                // At one moment, the looping dynamite fades from 1 to 0 and its blast fades from 0
                // to 1, swapping one for the other.
                _sprites_Dynamite_Loop1x1[_iIndexDummy].QueueFade(fStartTime + fActionDelayService,
                                                        LockItLinkEurekaReelBlastSlotEnums.FLOAT1,
                                                        LockItLinkEurekaReelBlastSlotEnums.FLOAT0,
                                                        LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                _sprites_BlastAnimation_1x1[_iIndexDummy].QueueFade(
                                                        fStartTime + fActionDelayService,
                                                        LockItLinkEurekaReelBlastSlotEnums.FLOAT0,
                                                        LockItLinkEurekaReelBlastSlotEnums.FLOAT1,
                                                        LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                _sprites_BlastAnimation_1x1[_iIndexDummy].QueueStartAnimation(fStartTime + fActionDelayService);
                // uiSoundIndex goes up once per blast across both loops, so
                // samples_Dynamite_1X1Blast needs one clip per 1x1 and non-reel-set blast.
                _pSprite_SoundTimer.QueuePlaySound(fStartTime + fActionDelayService, _assetMap_LLERB.samples_Dynamite_1X1Blast[uiSoundIndex]);

                _sprites_PostBlastAnimation_1x1[_iIndexDummy].SetMidPosition(_pPoint_Dummy);
                // The nugget is shown at once, underneath the blast that covers it, rather than
                // queued.
                _sprites_PostBlastAnimation_1x1[_iIndexDummy].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
             
                lWinAmount = _mathModel_LLERB.GetNonReelSetDynamiteCreditPrize(1);
                // Integer division after bet scaling. A prize of 50 with LBetPerLine 20 and total
                // bet 500 gives 1000 credits and a multiplier of 2, shown as "2x".
                _lMultiplier = (lWinAmount * LBetPerLine)/_lTotalBet;
                
                _lWinAmount = _lWinAmount + (lWinAmount*LBetPerLine);

                // Bonus-ended events are broadcast per prize only when insta spins or auto-click
                // are on and free spins are not running.
                if(_bInstaSpinsEnabled || _bAutoClickEnabledOut)
                {
                    if(!_bDoingFreeSpinsOut)
                    {
                        SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(lWinAmount*LBetPerLine,0,false,false,4));

                        SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(lWinAmount*LBetPerLine,0,false,false,99));
                    }
                }
                _sprites_WheelTallyFont1x1[_iIndexDummy].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
                _sprites_WheelTallyFont1x1[_iIndexDummy].SetText(_lMultiplier.ToString() + "x");

                uiSoundIndex++;
            }

            // Non-reel-set blasts start after all 1x1 blasts. Two 1x1 positions push the start
            // back by 2800 ms.
            fStartTime = fStartTime + ((dynamite_1x1Pos.Count > 0) ? (dynamite_1x1Pos.Count*fDummyTimerDelay/2) : 0f);

            for (int i = 0; i < iDynamiteIndexes.Count; i++)
            
            {
                iIndex = iDynamiteIndexes[i];
                iReelsetIndex = dynamiteSymbolTypes[iIndex].iReelSetIndex;
                // Positioned for every index, including those below 30, whose blast substate 6
                // starts when their gig is chosen.
                _sprite_BlastAnimation[iReelsetIndex].SetMidPosition(dynamiteSymbolTypes[iIndex].point_DynamitePosition);

                if (iIndex >= 30)
                {
                    // Indexes 35 and above use non-reel-set prize kind 2, and indexes 30 to 34 use
                    // kind 3. Their event tag is the index plus 100.
                    if(iIndex >= 35)
                    {
                        lWinAmount = _mathModel_LLERB.GetNonReelSetDynamiteCreditPrize(2);
                        _lWinAmount = _lWinAmount + (lWinAmount*LBetPerLine);
                        _lMultiplier = (lWinAmount * LBetPerLine)/_lTotalBet;
                        if(_bInstaSpinsEnabled || _bAutoClickEnabledOut)
                        {
                            if(!_bDoingFreeSpinsOut)
                            {
                                SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(lWinAmount*LBetPerLine,0,false,false,4));

                                SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(lWinAmount*LBetPerLine,0,false,false,iIndex + 100));
                            }
                        }
                    }
                    else
                    {
                        lWinAmount = _mathModel_LLERB.GetNonReelSetDynamiteCreditPrize(3);
                        _lWinAmount = _lWinAmount + (lWinAmount*LBetPerLine);
                        _lMultiplier = (lWinAmount * LBetPerLine)/_lTotalBet;
                        if(_bInstaSpinsEnabled || _bAutoClickEnabledOut)
                        {
                            if(!_bDoingFreeSpinsOut)
                            {
                                SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(lWinAmount*LBetPerLine,0,false,false,4));

                                SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(lWinAmount*LBetPerLine,0,false,false,iIndex + 100));
                            }
                        }
                    }

                    // Indexes 30 and above have iReelSetIndex 10 to 19, which map to the ten font
                    // and post-blast slots 0 to 9.
                    _sprites_WheelTallyFont[iReelsetIndex-10].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
                    _sprites_WheelTallyFont[iReelsetIndex-10].SetText(_lMultiplier.ToString() + "x");

                    // x1Counter counts only these larger blasts, so they are spaced 1400 ms apart
                    // from the shifted fStartTime.
                    fActionDelayService = (x1Counter > 0) ? x1Counter*fDummyTimerDelay/2 : 0;
                    
                    _sprites_Dynamite_NougatSymbol_Loop[iReelsetIndex].QueueFade(fStartTime + fActionDelayService,
                                                        LockItLinkEurekaReelBlastSlotEnums.FLOAT1,
                                                        LockItLinkEurekaReelBlastSlotEnums.FLOAT0,
                                                        LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                    _sprite_BlastAnimation[iReelsetIndex].QueueFade(
                                                        fStartTime + fActionDelayService,
                                                        LockItLinkEurekaReelBlastSlotEnums.FLOAT0,
                                                        LockItLinkEurekaReelBlastSlotEnums.FLOAT1,
                                                        LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                    _sprite_BlastAnimation[iReelsetIndex].QueueStartAnimation(fStartTime + fActionDelayService);
                    
                    _sprite_PostBlastAnimation[iReelsetIndex-10].SetMidPosition(dynamiteSymbolTypes[iIndex].point_DynamitePosition);
                    _sprite_PostBlastAnimation[iReelsetIndex-10].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);

                    _pSprite_SoundTimer.QueuePlaySound(fStartTime + fActionDelayService, _assetMap_LLERB.samples_Dynamite_1X1Blast[uiSoundIndex]);

                    x1Counter++;
                    uiSoundIndex++;
                }
            }

            // Two 1x1 and two larger blasts give 2800 + 2800 + 2800 = 8400 ms. With neither kind
            // present, the wait is 0.
            _fDelayDummy = (x1Counter > 0) ? x1Counter*fDummyTimerDelay/2 : 0;
            _fDelayDummy += ((dynamite_1x1Pos.Count > 0) ? (dynamite_1x1Pos.Count*fDummyTimerDelay/2) : 0);
            if((x1Counter != 0) || (dynamite_1x1Pos.Count != 0))
            {
                _fDelayDummy += fDummyTimerDelay;
            }
        }

        /// <summary>
        /// Moves through the bonus substates. A step runs only when the dummy timer is idle, and
        /// most steps queue a wait on it before the next. Substate 7 has no case: it waits for
        /// SpinComplete to set 2 or 9. Substate 11 is the end state that IsFinished checks.
        /// </summary>
        public override void UpdateBonus ()
        {
			base.UpdateBonus ();
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS ();
            
            // Any wait queued on _pSprite_DummyTimer holds the machine at its current substate
            // until it ends.
            if(_pSprite_DummyTimer.ActionsComplete())
            {
                switch(iSubstate)
                {

                    case 0:
                        iSubstate = 1;
                        // Holds for the whole opening blast sequence queued by DoBlastAnimation.
                        _pSprite_DummyTimer.QueueDummyAction(fCurrentTime, _fDelayDummy); 
                        break;
                    case 1:
                        // A null active gig means no reel-set dynamite, so the bonus goes straight
                        // to the count-up.
                        if(_activeGig != null)
                        {
                                _activeGig.ClearWinningLines();
                                iSubstate = 2;
                        }
                        else
                        {
                            iSubstate = 8;
                        }
                            break;
                    case 2:
                        int iIndex = _activeGig.iPatternIndex;
                        // The banner sits on the active gig's dynamite and scales by pattern index
                        // through GetPressPlayScale.
                        _sprite_Banner_PressPlay.SetMidPosition(dynamiteSymbolTypes[iIndex].point_DynamitePosition);
                        _sprite_Banner_PressPlay.QueueFade(fCurrentTime+_fDelay_PressPlay, 
                            LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                        _sprite_Banner_PressPlay.SetScale(GetPressPlayScale(iIndex));
                        _sprite_Banner_PressPlay.QueueStartAnimation(fCurrentTime+_fDelay_PressPlay);
                        iSubstate = 3;
                            // Waits for the same delay, so substate 3 raises the flag when the
                            // banner appears.
                            _pSprite_DummyTimer.QueueDummyAction(fCurrentTime, _fDelay_PressPlay);
                            
                        break;
                    case 3:
                        EnablePressDynamiteBanner = true;
                        iSubstate = 6;
                        
                        break;
                    case 6:
                        // With insta spins or auto-click, no press is needed and the gig starts
                        // without a click.
                        if(PhantomUtil.IsMouseButtonUp() || _bInstaSpinsEnabled || _bAutoClickEnabledOut)
                        {
                            _pSprite_SoundTimer.QueuePlaySound(fCurrentTime+50f, _assetMap_LLERB.sample_Dynamite_SpinInit);
                                // Only local IDs 0 and 10 map to shape 15. They keep the full
                                // blast-sound wait; every other shape takes 1000 ms off it.
                                if (_activeGig.ShapeId_Math >= 15)
                                {
                                    _sprite_BlastAnimation[_activeGig.GigSpriteIndex].QueueStartAnimation(fCurrentTime);

                                    _pSprite_SoundTimer.QueuePlaySound(fCurrentTime, _assetMap_LLERB.samples_Dynamite_1X1Blast[0]);                                    
                                    // This wait goes on the sound timer, not the dummy timer, so
                                    // it does not hold the substate machine.
                                    _pSprite_SoundTimer.QueueDummyAction(fCurrentTime, 
                                                                         _assetMap_LLERB.samples_Dynamite_1X1Blast[0].GetAssetDuration());
                                }
                                else
                                {
                                    _sprite_BlastAnimation[_activeGig.GigSpriteIndex].QueueStartAnimation(fCurrentTime);

                                    _pSprite_SoundTimer.QueuePlaySound(fCurrentTime, _assetMap_LLERB.samples_Dynamite_1X1Blast[0]);
                                    _pSprite_SoundTimer.QueueDummyAction(fCurrentTime, 
                                                                         _assetMap_LLERB.samples_Dynamite_1X1Blast[0].GetAssetDuration()-1000);
                                }
                                
                                // Hides the prompt, then swaps the dynamite loop sprite for its
                                // blast sprite.
                                _sprite_Banner_PressPlay.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                                _sprite_Banner_PressPlay.StopAnimation();
                                EnablePressDynamiteBanner = false;

                                    
                                iIndex = _activeGig.iPatternIndex;
                                int iPattern = dynamiteSymbolTypes[iIndex].iReelSetIndex;
                                _sprites_Dynamite_NougatSymbol_Loop[iPattern].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);

                                _sprite_BlastAnimation[_activeGig.GigSpriteIndex].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
                            
                            iSubstate = 4;
                        }
                        

                        break;
                    case 4:
                        // Reached if SpinComplete ran out of gigs; the bonus then goes to the
                        // count-up.
                        if(_activeGig==null)
                        {
                            iSubstate = 8;
                        }
                        else
                        {


                            _activeGig.ReelSetForGameInGame.SetIsActive(true);
                            // Some local IDs need their slot in the shared reel set list swapped
                            // for this exact reel set before it becomes active.
                            if(IsModificationRequired(_activeGig.ReelsetId_Local)){ModifyReelSet (_activeGig.ReelsetId_Local);}
                            iSubstate = 5;
                            // 1500 ms pause before the spin starts in substate 5.
                            _pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 1500);
                        }
                       
                        break;
                    case 5:
                        if(!bPausedBetweenSpin)
                        {
                            iSubstate=7;
                            // Sets _fReelSpinDuration from the reel set ID before Spin reads it.
                            PlaySpinSoundAndSetSpinDuration();
                            if (!_bInstaSpinsEnabled)
                            {
                                _activeGig.Spin (_fReelSpinDuration);
                            }
                            else
                            {
                                // Insta path: every reel is first set to the math model's next
                                // stop for this reel set, then every landed handler runs with no
                                // spin.
                                for (int iReel = 0; iReel < _activeGig.ReelSetForGameInGame.GetNumberOfReels(); iReel++)
                                {
                                    _activeGig.ReelSetForGameInGame.GetHydraSlotReel(iReel).SetReelPosition(
                                        _mathModel_LLERB.GetNextReelStop (_activeGig.ReelSetForGameInGame.GetReelSetID(), iReel));
                                }

                                for (int iReel = 0; iReel < _activeGig.ReelSetForGameInGame.GetNumberOfReels(); iReel++)
                                {                                    
                                    _activeGig.ReelSetForGameInGame.GetReel (iReel).InstaSpinHandleReelLandedEvent(iReel);
                                    _activeGig.ReelSetForGameInGame.HandleReelLandedEvent(iReel);
                                    _activeGig.ReelSetForGameInGame.OnBounceFinished(iReel);
                                    // The flag is raised only for this direct SpinComplete call,
                                    // which runs inside the per-reel loop once per reel.
                                    _bMathDoSpinComplete = true;
                                    SpinComplete();
                                    _bMathDoSpinComplete =false;
                                }
                            }
                        }
                        break;
                    case 9:
                        iSubstate = 8;
                        // A major or grand win waits 10500 ms, longer than the 10000 ms its tally
                        // banner stays up; other endings wait 1500 ms.
                        if (_bIsGrandJackpotTriggered || _bIsMajorJackpotTriggered)
                        {
                            _pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 10500);
                        }
                        else
                        {
                            _pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 1500);
                        }
                        break;
                    case 8:
                        // Queues a wait for the whole count-up, so substate 14 runs only after it,
                        // unless Update ends it early on a click.
                        DoDummyRackingAfterBlastAnimation();
                        iSubstate = 14;
                        break;
                        case 14:
                            // Completes the count-up at once and queues a 1000 ms wait before
                            // substate 10.
                            StopDummyRacking();
                            iSubstate = 10;
                            break;
                    case 10:
                            // Hides and deactivates every pooled reel set, not only the ones used,
                            // and hides both tally banners.
                            for(int iCounter=0; iCounter<_list_Master.Count;iCounter++)
                            {
                               _list_Master[iCounter].ReelSetForGameInGame.SetIsVisible(false);
                               _list_Master[iCounter].ReelSetForGameInGame.SetIsActive(false);
                            }
                            _isActive = false;
                            _sprite_Banner_GrandTally.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                            _sprite_Banner_MajorTally.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                            _bIsGrandJackpotTriggered = false;
                            _bIsMajorJackpotTriggered = false;
                            // Must run only once per PopulateReelSet, since it removes the
                            // fourteen entries that call added.
                            ClearReelSet();
                        iSubstate = 11;
                        
                        break;

                }
                
            }
            // Both timers are updated on every call, even while a step is waiting.
            _pSprite_DummyTimer.Update();
            _pSprite_SoundTimer.Update ();
        }

        /// <summary>
        /// Gig callback for a finished spin, also called directly by the insta path in substate 5.
        /// It moves to the next gig with a 2000 ms press-play delay (substate 2), or to substate 9
        /// after the last gig, and plays the landing particle 450 ms later.
        /// </summary>
        public void SpinComplete()
        {
            // With insta spins, calls that come from the gig return here; only calls made while
            // _bMathDoSpinComplete is raised go on.
            if (_bInstaSpinsEnabled && (!_bMathDoSpinComplete))
            {
                return;
            }
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS ();

            _iActiveGigIndex++;
            // When there are three active gigs, the call that moves the index to 3 selects none
            // and ends the spins.
            if((_list_Active.Count - _iActiveGigIndex) != 0)
            {
                _activeGig = _list_Active[_iActiveGigIndex];
                iSubstate = 2;
                _fDelay_PressPlay = 2000;
            }
            else
            {
                iSubstate = 9;
            }
            _sprite_DynamiteLanding_Particle.QueueFade(fCurrentTime+450, LockItLinkEurekaReelBlastSlotEnums.FLOAT1
                , LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            _sprite_DynamiteLanding_Particle.QueueStartAnimation(fCurrentTime+450);
        }

        /// <summary>
        /// Gig callback for one landed reel. It reads the symbol in row 1 and adds its prize:
        /// symbols 53 to 56 pay jackpot meter entries 0 to 3, and any other index pays
        /// GetDynamiteCreditPrize for that symbol. Returns _fReelSpinDuration to the gig.
        /// </summary>
        public float ReelLanded (HydraSlotReel hSlotReel)
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS ();
            int iWinAmount;
            HydraSymbol middleSymbol = hSlotReel.GetReelSymbol(1);
            // With insta spins, only landings made during substate 7 count, so early landings add
            // nothing.
            if(_bInstaSpinsEnabled && iSubstate != 7)
            {
                return 0;
            }
            // Insta landings read the symbol's own index; animated landings read the symbol image
            // index.
            int iSymbolIndex = _bInstaSpinsEnabled? hSlotReel.GetReelSymbol(1).GetIndex() : hSlotReel.GetSymbolImageIndex (1);
            switch (iSymbolIndex)
            {
                // Symbols 53 and 54 pay meter entries 0 and 1 with only a sound. Reel set IDs 15
                // and up play the long jackpot clip; lower IDs play the other bonus clip.
                case 53:
                    iWinAmount = _mathModel_LLERB.GetJackpotPrizesForMeter()[0];
                    _lWinAmount = _lWinAmount + (iWinAmount * LBetPerLine);
                    if(_bInstaSpinsEnabled || _bAutoClickEnabledOut)
                    {

                        if(!_bDoingFreeSpinsOut){
                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(iWinAmount*LBetPerLine,
                                0,false,false,53));

                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(iWinAmount*LBetPerLine,
                                0,false,false,5));

                            // Besides tags 53 and 5, one event is tagged with the reel set ID plus
                            // 200.
                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(iWinAmount*LBetPerLine,
                                0,false,false, _activeGig.ReelSetForGameInGame.GetReelSetID() + 200));
                        }
                    }

                    if (_activeGig.ReelSetForGameInGame.GetReelSetID() >= 15) 
                    {
                        _assetMap_LLERB.sample_longJackpot.Play ();
                    } 
                    else 
                    {
                        _assetMap_LLERB.sample_miniMinoorBonus.Play ();
                    }

                    // The trigger loop sound is stopped 500 ms later only once _iActiveGigIndex
                    // has reached the count of active gigs.
                    if ((_list_Active.Count - _iActiveGigIndex) == 0) 
                    {
                        _pSprite_SoundTimer.QueueStopSound (fCurrentTime + 500, _assetMap_LLERB.sample_DynamiteTrigge_Loop);
                    }
                    break;
                case 54:
                    iWinAmount = _mathModel_LLERB.GetJackpotPrizesForMeter()[1];
                    _lWinAmount += iWinAmount * LBetPerLine;
                    if(_bInstaSpinsEnabled || _bAutoClickEnabledOut)
                    {
                        if(!_bDoingFreeSpinsOut){
                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(iWinAmount*LBetPerLine,
                                0,false,false,54));

                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(iWinAmount*LBetPerLine,
                                0,false,false,5));

                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(iWinAmount*LBetPerLine,
                                0,false,false, _activeGig.ReelSetForGameInGame.GetReelSetID() + 200));
                        }
                    }

                    if (_activeGig.ReelSetForGameInGame.GetReelSetID() >= 15) 
                    {
                        _assetMap_LLERB.sample_longJackpot.Play ();
                    } 
                    else 
                    {
                        _assetMap_LLERB.sample_miniMinoorBonus.Play ();
                    }
                    
                    if ((_list_Active.Count - _iActiveGigIndex) == 0) 
                    {
                        _pSprite_SoundTimer.QueueStopSound (fCurrentTime + 500, _assetMap_LLERB.sample_DynamiteTrigge_Loop);
                    }
                    break;
                // Major win. With a 4000 ms clip, the intro sound and banner start at 3000 ms, the
                // amount at 5700, the particle at 6200, and all four fade out at 10000.
                case 55:
                            float majorJackpotLandedSoundDuration = _assetMap_LLERB.sample_mediumJackpot.GetAssetDuration ();
                    if ((_list_Active.Count - _iActiveGigIndex) == 0) 
                    {
                            _pSprite_SoundTimer.QueueStopSound (fCurrentTime + majorJackpotLandedSoundDuration, _assetMap_LLERB.sample_DynamiteTrigge_Loop);
                    }
                            _pSprite_SoundTimer.QueuePlaySound(fCurrentTime + 50,_assetMap_LLERB.sample_mediumJackpot); 
                    _pSprite_SoundTimer.QueuePlaySound(fCurrentTime + (majorJackpotLandedSoundDuration - 1000), _assetMap_LLERB.sample_GameIntro); 

                    _bIsMajorJackpotTriggered = true;
                            _sprite_Banner_MajorTally.QueueFade(fCurrentTime+(majorJackpotLandedSoundDuration-1000),
                        LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                            _sprite_Banner_MajorTally.QueueStartAnimation(fCurrentTime+(majorJackpotLandedSoundDuration-1000));
                    // Meter entry 2, scaled by LBetPerLine, is both added to the total and shown
                    // on the banner.
                    _iMajorPrizeValue = _mathModel_LLERB.GetJackpotPrizesForMeter()[2];
                    _lWinAmount += (_iMajorPrizeValue * LBetPerLine);
                    if(_bInstaSpinsEnabled || _bAutoClickEnabledOut)
                    {
                        if(!_bDoingFreeSpinsOut){
                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(_iMajorPrizeValue*LBetPerLine,
                                0,false,false,55));
                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(_iMajorPrizeValue*LBetPerLine,
                                0,false,false,5));
                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(_iMajorPrizeValue*LBetPerLine,
                                0,false,false, _activeGig.ReelSetForGameInGame.GetReelSetID() + 200));
                        }
                    }

                    _sprite_MajorTally_Font.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_iMajorPrizeValue * LBetPerLine, true, 
                        LBetPerLine >= 100, false, 1, _bShowAsCash));
                            _sprite_MajorTally_Font.QueueFade(fCurrentTime+5700,
                                LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                            _sprite_MajorTally_Particle.QueueFade(fCurrentTime+6200,
                                LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                            _sprite_Banner_MajorTally.QueueStopAnimation(fCurrentTime+10000);
                            _sprite_Banner_MajorTally.QueueFade(fCurrentTime+10000, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                            _sprite_MajorTally_Font.QueueFade(fCurrentTime+10000, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                            _sprite_MajorTally_Particle.QueueFade(fCurrentTime+10000, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                            
                    break;
                case 56:
                            // Grand win timing is measured from a clip length plus 50 ms, and the
                            // grand sound and banner start 1000 ms before that ends.
                            float grandJackpotLandedSoundDuration = 50 + _assetMap_LLERB.sample_longJackpot.GetAssetDuration ();
                    if ((_list_Active.Count - _iActiveGigIndex) == 0) 
                    {
                            _pSprite_SoundTimer.QueueStopSound (fCurrentTime + grandJackpotLandedSoundDuration, _assetMap_LLERB.sample_DynamiteTrigge_Loop);
                    }
                            _pSprite_SoundTimer.QueuePlaySound(fCurrentTime + 50,_assetMap_LLERB.sample_longJackpot);
                    _pSprite_SoundTimer.QueuePlaySound(fCurrentTime + (grandJackpotLandedSoundDuration - 1000), _assetMap_LLERB.sample_GrandJackpot); 
                            
                    _bIsGrandJackpotTriggered = true;
                            _sprite_Banner_GrandTally.QueueFade(fCurrentTime+(grandJackpotLandedSoundDuration-1000),
                        LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                            _sprite_Banner_GrandTally.QueueStartAnimation(fCurrentTime+(grandJackpotLandedSoundDuration-1000));
                    // Meter entry 3, scaled by LBetPerLine, is added to the total and shown on the
                    // banner.
                    _iGrandPrizeValue = _mathModel_LLERB.GetJackpotPrizesForMeter()[3];
                    _lWinAmount += (_iGrandPrizeValue * LBetPerLine);

                    if(_bInstaSpinsEnabled || _bAutoClickEnabledOut)
                    {   
                        if(!_bDoingFreeSpinsOut)
                        {
                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(_iGrandPrizeValue*LBetPerLine,
                                0,false,false,56));

                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(_iGrandPrizeValue*LBetPerLine,
                                0,false,false,5));

                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(_iGrandPrizeValue*LBetPerLine,
                                0,false,false, _activeGig.ReelSetForGameInGame.GetReelSetID() + 200));
                        }
                    }


                    _sprite_GrandTally_Font.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_iGrandPrizeValue * LBetPerLine, true, 
                        LBetPerLine >= 100,false,1,_bShowAsCash));
                            // The grand amount appears at 7200 ms, later than the 5700 ms used for
                            // the major.
                            _sprite_GrandTally_Font.QueueFade(fCurrentTime+7200,
                                LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                            _sprite_GrandTally_Particle.QueueFade(fCurrentTime+6200,
                                LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                            _sprite_Banner_GrandTally.QueueStopAnimation(fCurrentTime+10000);
                            _sprite_Banner_GrandTally.QueueFade(fCurrentTime+10000, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                            _sprite_GrandTally_Font.QueueFade(fCurrentTime+10000, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                            _sprite_GrandTally_Particle.QueueFade(fCurrentTime+10000, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                    break;
                    // Any other symbol pays a credit prize by the row-1 symbol's own index, even
                    // when the switch was chosen by image index.
                    default:
                    if ((_list_Active.Count - _iActiveGigIndex) == 0) 
                    {
                        _pSprite_SoundTimer.QueueStopSound (fCurrentTime + 500, _assetMap_LLERB.sample_DynamiteTrigge_Loop);
                    }
                    PlayCreditLandedSound();
                    iWinAmount = _mathModel_LLERB.GetDynamiteCreditPrize(middleSymbol.GetIndex());
                    _lWinAmount += iWinAmount * LBetPerLine;
                    if(_bInstaSpinsEnabled || _bAutoClickEnabledOut)
                    {
                        if(!_bDoingFreeSpinsOut)
                        {
                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(iWinAmount*LBetPerLine,
                                0,false,false,5));

                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(iWinAmount*LBetPerLine,
                                0,false,false, (_activeGig.ReelSetForGameInGame.GetReelSetID() + 200)));
                        }
                    }
                    
                    break;
            }

            // The row-1 symbol is marked dirty after every landing, whatever prize it paid.
            middleSymbol.SetSymbolAsDirty();
            return _fReelSpinDuration;
        }

        /// <summary>
        /// Pattern indexes 12 to 15 and 22 to 29 scale the press-play banner to 0.8; all others use
        /// 1.
        /// </summary>
        private float GetPressPlayScale(int index)
        {
            if ((index > 11 && index < 16) || (index > 21 && index < 30))
            {
                return 0.8f;
            }

            return 1f;
        }

        /// <summary>
        /// Starts the final count-up of lWinAmount. The bangup sound starts at 500 ms and the
        /// countup at 2000 ms, running 2200 ms shorter than the bangup time. The dummy timer then
        /// waits the full bangup time from 2000 ms, which keeps substate 14 waiting.
        /// </summary>
        private void DoDummyRackingAfterBlastAnimation ()
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS ();
            float fBangupDummyTimerDelay = _ERBCelebration.GetBangUpDuration (lWinAmount);

            // iBangupIndex is read after GetBangUpDuration and treated as one-based.
            int iBangupSoundIndex = _ERBCelebration.iBangupIndex - 1;
            _pSprite_SoundTimer.QueuePlaySound (fCurrentTime + 500, _assetMap_LLERB.samples_BangUps[iBangupSoundIndex]);

            _ERBCelebration.DoPrePayCountup (lWinAmount, fBangupDummyTimerDelay - 2200, fCurrentTime + 2000);

            _pSprite_DummyTimer.QueueDummyAction (fCurrentTime + 2000, fBangupDummyTimerDelay);
            _ERBCelebration.StartCoinCelebrationManually(lWinAmount);
            // Stops the trigger loop outright, whatever stop was queued on landing.
            _assetMap_LLERB.sample_DynamiteTrigge_Loop.Stop();
        }

        /// <summary>
        /// Ends the count-up early or on time. It stops the bangup sound, awards what is left,
        /// stops the coins, and replaces any pending wait with 1000 ms so substate 10 follows one
        /// second later.
        /// </summary>
        private void StopDummyRacking ()
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS ();
            int iBangupSoundIndex = _ERBCelebration.iBangupIndex - 1;
            _assetMap_LLERB.samples_BangUps[iBangupSoundIndex].Stop();
            _ERBCelebration.AwardRemainingCredits();
            _ERBCelebration.StopCoinCelebrationManually();
            _pSprite_DummyTimer.ClearActionsQueue();
            _pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 1000);
        }
        
        /// <summary>
        /// Sorts the caller's list in place and returns that same list.
        /// </summary>
        private List <int> ArrangeDynamiteBlastOrder (List <int>  dynamiteIndex)
        {
            BubbleSort(dynamiteIndex);
            return dynamiteIndex;
        }

        /// <summary>
        /// In-place descending bubble sort that stops after a pass with no swaps. For example, [3,
        /// 31, 12] becomes [31, 12, 3].
        /// </summary>
        void BubbleSort (List < int > arr)
        {
            for (int i = 0; i < arr.Count - 1; i++)
            {
                int j;
                Boolean swapped = false;
                for (j = 0; j < arr.Count - i - 1; ++j)
                {
                    if (arr[j] < arr[j + 1])
                    {
                        int temp;                
                        temp = arr[j];
                        arr[j] = arr[j + 1];
                        arr[j + 1] = temp;
                        swapped = true;
                    }
                }

                if (!swapped)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Builds the order by checking reels 0 to 4 and rows 1 to 3 against the input using
        /// Contains. Duplicates appear once, and positions outside those reels and rows are left
        /// out.
        /// </summary>
        private List <SlotSymbolPosition> ArrangeDynamiteBlastOrder (List <SlotSymbolPosition> dynamite_1x1Pos)
        {
            _tempSympositions.Clear();
            for (int i = 0; i < 5; i++)
            {
                for (int j = 1; j <= 3; j++)
                {
                    var sym = new SlotSymbolPosition(i, j);
                    if (dynamite_1x1Pos.Contains(sym))
                    {
                        _tempSympositions.Add(sym);
                    }
                }                
            }
            return _tempSympositions;
        }
        /// <summary>
        /// Despite its name, this override returns nothing and marks the bonus inactive.
        /// </summary>
        public override void IsActive()
        {
            _isActive = false;
        }

        public LockItLinkEurekaReelBlastGIG GetActiveGig()
        {
            return _activeGig;
        }

        public bool IsFinished()
        {
            // Substate 11 is set only after substate 10 has hidden the reel sets and trimmed the
            // shared list.
            return (iSubstate == 11) ? true : false;
        }
        
        /// <summary>
        /// Maps a local reel set ID to the shape ID sent to the math model. IDs i and i+10 share a
        /// shape, and 3, 4, 7, 13, 14 and 17 all map to 6. For example, 5 and 15 give 10; any ID
        /// outside 0 to 19 gives 0.
        /// </summary>
        private int GetShapeIdFromLocalReelsetID(int localReelID)
        {
            switch (localReelID)
            {
                case 0: 
                case 10: 
                    return 15;
                case 1: 
                case 11: 
                    return 12;
                case 2: 
                case 12: 
                    return 9;
                case 3: 
                case 4: 
                case 13: 
                case 7:
                case 17: 
                case 14: 
                    return 6;
                case 5: 
                case 15: 
                    return 10; 
                case 6: 
                case 16: 
                    return 8;
                case 8: 
                case 18: 
                case 9: 
                case 19: 
                    return 4;
                    default:
                     return 0;
            }          
        }

        /// <summary>
        /// Clears the active gig, then stops and hides every post-blast and 1x1 sprite and hides
        /// all multiplier texts.
        /// </summary>
        public void Reset()
        {
            _activeGig = null;
            // Bounded by the ten post-blast slots, so this loop reaches only blast sprites 0 to 9.
            for(int iDummy=0 ; iDummy<_sprite_PostBlastAnimation.Length ; iDummy++)
            {
                _sprite_PostBlastAnimation[iDummy].ClearActionsQueue();
                _sprite_PostBlastAnimation[iDummy].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                _sprite_BlastAnimation[iDummy].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                _sprite_BlastAnimation[iDummy].StopAnimation();
                _sprite_BlastAnimation[iDummy].ClearActionsQueue();
            }

            for(int iDummy=0 ; iDummy<_sprites_PostBlastAnimation_1x1.Length ; iDummy++)
            {
                _sprites_PostBlastAnimation_1x1[iDummy].ClearActionsQueue();
                _sprites_PostBlastAnimation_1x1[iDummy].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
                _sprites_BlastAnimation_1x1[iDummy].ClearActionsQueue();
                _sprites_BlastAnimation_1x1[iDummy].StopAnimation();
                _sprites_BlastAnimation_1x1[iDummy].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            }

            ResetWinAmountTexts();
        }

        /// <summary>
        /// Hides every multiplier font but leaves its text as it is; DoBlastAnimation sets new text
        /// before showing one.
        /// </summary>
        private void ResetWinAmountTexts()
        {
            for(int iDummy=0 ; iDummy<_sprites_WheelTallyFont1x1.Length ; iDummy++)
            {
                _sprites_WheelTallyFont1x1[iDummy].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            }
            for(int iDummy=0 ; iDummy<_sprites_WheelTallyFont.Length ; iDummy++)
            {
                _sprites_WheelTallyFont[iDummy].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
            }
        }

        /// <summary>
        /// Per-frame sprite update. During substate 14, it advances the count-up and lets a mouse
        /// release end it early.
        /// </summary>
        public override void Update()
        {
            base.Update ();
            // A click here does the same as substate 14 in UpdateBonus, so the count-up ends at
            // once.
            if(iSubstate == 14)
            {
                _ERBCelebration.UpdateAccumulator();
                if(PhantomUtil.IsMouseButtonUp())
                {
                    StopDummyRacking();
                    iSubstate = 10;
                }
            }
            for(int iDummy=0 ; iDummy<_sprite_PostBlastAnimation.Length ; iDummy++)
            {
                _sprite_PostBlastAnimation[iDummy].Update();
            }
            for(int iDummy=0 ; iDummy<_sprites_PostBlastAnimation_1x1.Length ; iDummy++)
            {
                _sprites_PostBlastAnimation_1x1[iDummy].Update();
            }
            for(int iDummy=0 ; iDummy<_sprite_BlastAnimation.Length ; iDummy++)
            {
                _sprite_BlastAnimation[iDummy].Update();
            }
            for(int iDummy=0 ; iDummy<_sprites_BlastAnimation_1x1.Length ; iDummy++)
            {
                _sprites_BlastAnimation_1x1[iDummy].Update();
            }
            _sprite_Banner_PressPlay.Update();
            _sprite_Banner_GrandTally.Update();
            _sprite_Banner_MajorTally.Update();
            _sprite_DynamiteLanding_Particle.Update();
        }

        /// <summary>
        /// Draws the nuggets, tally banners and landing particle. The blasts and press-play banner
        /// are left to DrawOnTop.
        /// </summary>
        public override void Draw()
        {
            base.Draw ();
            for(int iDummy=0 ; iDummy<_sprite_PostBlastAnimation.Length ; iDummy++)
            {
                _sprite_PostBlastAnimation[iDummy].Draw();
            }
            for(int iDummy=0 ; iDummy<_sprites_PostBlastAnimation_1x1.Length ; iDummy++)
            {
                _sprites_PostBlastAnimation_1x1[iDummy].Draw();
            }
            _sprite_Banner_GrandTally.Draw();
            _sprite_Banner_MajorTally.Draw();
            _sprite_DynamiteLanding_Particle.Draw();
        }

        /// <summary>
        /// Draws every blast sprite and the press-play banner. Whether these end up on top depends
        /// on when the caller calls this after Draw.
        /// </summary>
        public void DrawOnTop()
        {
            for(int iDummy=0 ; iDummy<_sprite_BlastAnimation.Length ; iDummy++)
            {
                _sprite_BlastAnimation[iDummy].Draw();
            }
            for(int iDummy=0 ; iDummy<_sprites_BlastAnimation_1x1.Length ; iDummy++)
            {
                _sprites_BlastAnimation_1x1[iDummy].Draw();
            }
            _sprite_Banner_PressPlay.Draw();
        }

        /// <summary>
        /// Appends fourteen reel sets in pairs (local i, then i+10) for locals 9, 7, 6, 2, 5, 1 and
        /// 0. After three existing entries, _reelSets[9] ends up at index 3, [19] at 4, [7] at 5
        /// and [17] at 6.
        /// </summary>
        private void PopulateReelSet ()
        {
            _hydraReelSet_PList.Add(_reelSets [9]);
            _hydraReelSet_PList.Add(_reelSets [19]);

            _hydraReelSet_PList.Add(_reelSets [7]);
            _hydraReelSet_PList.Add(_reelSets [17]);

            _hydraReelSet_PList.Add(_reelSets [6]);
            _hydraReelSet_PList.Add(_reelSets [16]);

            _hydraReelSet_PList.Add(_reelSets [2]);
            _hydraReelSet_PList.Add(_reelSets [12]);

            _hydraReelSet_PList.Add(_reelSets [5]);
            _hydraReelSet_PList.Add(_reelSets [15]);

            _hydraReelSet_PList.Add(_reelSets [1]);
            _hydraReelSet_PList.Add(_reelSets [11]);

            _hydraReelSet_PList.Add(_reelSets [0]);
            _hydraReelSet_PList.Add(_reelSets [10]);

            // Sets the reel stop font on every entry in the list, including ones that were there
            // before this call.
            for (int i = 0; i < _hydraReelSet_PList.Size(); i++) 
            {
                _hydraReelSet_PList[i].SetReelStopFont (_assetMap_HydraBase.pFont_BaseText, 
                                                        _assetMap_HydraBase.pTexture_coloredBox);
            }
        }

        private void ClearReelSet()
        {
            // Removes index 3 fourteen times, undoing PopulateReelSet only if the list held
            // exactly three entries before it.
            for(int iCounter=3; iCounter<=16; iCounter++)
            {
                _hydraReelSet_PList.RemoveAt(3);
            }
        }

        /// <summary>
        /// True for exactly the local IDs that ModifyReelSet handles.
        /// </summary>
        private bool IsModificationRequired(int iReelSetLocalID)
        {
            switch(iReelSetLocalID)
            {
            case 3:  
            case 4: 
            case 7:
                return true;
            case 13:  
            case 14:  
            case 17:  
                return true;
            case 8:   
            case 9:  
                return true;
            case 18: 
            case 19: 
                return true;
           }
            return false;
        }

        /// <summary>
        /// Swaps the shared slot of a shape for the reel set about to spin. For example, local 4
        /// replaces index 5, which PopulateReelSet filled with _reelSets[7]; locals 8 and 9 replace
        /// index 3, which held _reelSets[9].
        /// </summary>
        private void ModifyReelSet(int iReelSetLocalID)
        {
            switch(iReelSetLocalID)
            {
            case 3:  
            case 4: 
            case 7:
                _hydraReelSet_PList[5] = (_reelSets[iReelSetLocalID]);
                    break;
            case 13:  
            case 14:  
            case 17:  
                    _hydraReelSet_PList[6] = (_reelSets[iReelSetLocalID]);
                    break;
            case 8:   
            case 9:  
                    _hydraReelSet_PList[3] = (_reelSets[iReelSetLocalID]);
                    break;
            case 18: 
            case 19: 
                    _hydraReelSet_PList[4] = (_reelSets[iReelSetLocalID]);
                    break;
                }
            }
        /// <summary>
        /// Fades in the trigger loop, then sets the spin length and spin sound by reel set ID: up
        /// to 8 gives 6500 ms, 9 to 14 gives 8000 ms, and 15 and above gives 10500 ms.
        /// </summary>
        private void PlaySpinSoundAndSetSpinDuration()
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS ();
            _pSprite_SoundTimer.QueueFadeInSound(fCurrentTime, 50, _assetMap_LLERB.sample_DynamiteTrigge_Loop, true, 40);
            if(_activeGig.ReelSetForGameInGame.GetReelSetID() <= 8)
            {
                _fReelSpinDuration = 6500;
                _pSprite_SoundTimer.QueuePlaySound(fCurrentTime+400, _assetMap_LLERB.sample_SmallNougatSpin);
            }
            else if(_activeGig.ReelSetForGameInGame.GetReelSetID() < 15)
            {
                _fReelSpinDuration = 8000;
                _pSprite_SoundTimer.QueuePlaySound(fCurrentTime+300, _assetMap_LLERB.sample_MediumlNougaSpin);
            }
            else
            {
                _fReelSpinDuration = 10500;
                _pSprite_SoundTimer.QueuePlaySound(fCurrentTime+400, _assetMap_LLERB.sample_LongNougatSpin);
            }
        }

        /// <summary>
        /// Plays the credit landing clip for the active gig, using the same reel set ID bands as
        /// the spin sound; nothing plays with insta spins.
        /// </summary>
        private void PlayCreditLandedSound()
        {
            if (_bInstaSpinsEnabled)
            {
                return;
            }

            if(_activeGig.ReelSetForGameInGame.GetReelSetID() <= 8)
            {
                _assetMap_LLERB.sample_smallSpinCredit.Play ();
            }
            else if(_activeGig.ReelSetForGameInGame.GetReelSetID() < 15)
            {
                _assetMap_LLERB.sample_mediumSpinCredit.Play ();
            }
            else
            {
                _assetMap_LLERB.sample_longSpinCredit.Play ();
            }
        } 
    }
}
