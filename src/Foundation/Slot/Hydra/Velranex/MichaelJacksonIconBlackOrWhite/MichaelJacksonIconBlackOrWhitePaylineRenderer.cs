/*
 * Replaces each paying tile of a payline with an animated clone of its symbol's composition and
 * draws the clone there. The constructor builds clone pools per symbol ID: base compositions for
 * every ID, plus black-or-white variants where those exist. CreatePayline records each paying tile
 * in a list for its ID, hides the tile, and starts the clone whose index matches the tile's place
 * in that list. Update and Draw walk the same lists, pairing tile i with clone i, and reel sets 1
 * to 4 switch non-wild symbols to the black-or-white pool. Reset shows the tiles again and empties
 * the lists before the next set of paylines.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
    using System.Collections.Generic;

    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class MichaelJacksonIconBlackOrWhitePaylineRenderer : HydraPaylineRendererHD
    {
        private RenderTransform _transform_Default;
        /// <summary>
        /// Clone pools keyed by symbol ID. Entry i animates the i-th recorded tile of that ID, so a
        /// pool in use must hold at least as many clones as that ID's tile list.
        /// </summary>
        private Dictionary<int, List<AnimatingAEComposition>> _aeComps_BasePaylineAnimations;
        private Dictionary<int, List<AnimatingAEComposition>> _aeComps_BlackOrWhitePaylineAnimations;
        private const int MAX_PAYLINE_SIZE = 5;
        private int iWinningSymbolCount;
        /// <summary>
        /// Winning tiles recorded by CreatePayline, keyed only by the IDs of the base composition
        /// dictionary; tiles of any other ID cannot be recorded.
        /// </summary>
        private Dictionary<int, List<HydraSymbol>> _symbolList_SymbolPositions;
        private List<PhantomPoint> _midPositions_PayboxMidPositions;
        private const int NUM_PAYLINE_CYCLES = 1;
        private const int MIN_PAYLINE_SYMBOL_COUNT = 3;
        /// <summary>
        /// Longest animation duration among the clones started so far; it is 2000 after
        /// construction and 0 after Reset.
        /// </summary>
        private float _fCycleInterval;
        private int _iCurrentReelSet = 0;
        /// <summary>
        /// Values 1 to 4 switch non-wild symbols to the black-or-white compositions; any other
        /// value uses the base ones.
        /// </summary>
        public int CurrentReelSet
        {
            get { return _iCurrentReelSet; }
            set { _iCurrentReelSet = value; }
        }

        private PhantomRect _baseClipRect;
        /// <summary>
        /// Clip rectangle that is set around every symbol draw and unset after it.
        /// </summary>
        public PhantomRect ClipRect
        {
            get { return _baseClipRect; }
            set { _baseClipRect = value; }
        }

        private bool[] _bools_LeaveMeAloneFullReelWildReels;
        private Dictionary<int, AnimatingAEComposition> _animatingTileMaps_BaseSymbols;
        private Dictionary<int, AnimatingAEComposition> _animatingTileMaps_LeaveMeAloneSymbols;
        private Dictionary<int, PhantomParticleSystem> _particles_symbolAnimatingParticleOverlays;

        /// <summary>
        /// Both dictionaries are kept as the sources for later clones. Only keys of the base
        /// dictionary get lists, and a black-or-white pool exists only for keys found in both.
        /// Every ID starts with three clones per pool at 30 frames per second, except the wild,
        /// whose loop stops after one.
        /// </summary>
        public MichaelJacksonIconBlackOrWhitePaylineRenderer(Dictionary<int, AnimatingAEComposition> aeComps_BaseAnimations, Dictionary<int, AnimatingAEComposition> aeComps_BlackOrWhiteAnimations)
            : base(null, null)
        {
            _transform_Default = new RenderTransform();
            _symbolList_SymbolPositions = new Dictionary<int, List<HydraSymbol>>();
            _aeComps_BasePaylineAnimations = new Dictionary<int, List<AnimatingAEComposition>>();
            _aeComps_BlackOrWhitePaylineAnimations = new Dictionary<int, List<AnimatingAEComposition>>();
            _midPositions_PayboxMidPositions = new List<PhantomPoint>();
            _animatingTileMaps_BaseSymbols = aeComps_BaseAnimations;
            _animatingTileMaps_LeaveMeAloneSymbols = aeComps_BlackOrWhiteAnimations;

            foreach (int key in _animatingTileMaps_BaseSymbols.Keys)
            {
                _aeComps_BasePaylineAnimations[key] = new List<AnimatingAEComposition>();
                if (_animatingTileMaps_LeaveMeAloneSymbols.ContainsKey(key)) { _aeComps_BlackOrWhitePaylineAnimations[key] = new List<AnimatingAEComposition>(); }
                _symbolList_SymbolPositions[key] = new List<HydraSymbol>();

                for (int i = 0; i < 3; i++)
                {
                    _aeComps_BasePaylineAnimations[key].Add(_animatingTileMaps_BaseSymbols[key].Clone());
                    _aeComps_BasePaylineAnimations[key][i].SetFrameRate(30.0f);

                    if (_animatingTileMaps_LeaveMeAloneSymbols.ContainsKey(key))
                    {
                        _aeComps_BlackOrWhitePaylineAnimations[key].Add(_animatingTileMaps_LeaveMeAloneSymbols[key].Clone());
                        _aeComps_BlackOrWhitePaylineAnimations[key][i].SetFrameRate(30.0f);
                    }

                    // Wilds don't need extra animations
                    if (key == (int)HydraSymbolID.WILD)
                    {
                        break;
                    }
                }
            }

            _fCycleInterval = 2000.0f;
        }

        public float GetPaylineCycleInterval()
        {
            return _fCycleInterval;
        }

        /// <summary>
        /// For each recorded tile, stops the clone at the same index if it is still animating and
        /// makes the tile visible again. It then clears the ID's list, so the next CreatePayline
        /// restarts slot numbering at 0.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            List<AnimatingAEComposition> thisAeCompList = null;

            foreach (int symbolID in _symbolList_SymbolPositions.Keys)
            {
                List<HydraSymbol> thisSymbolList = _symbolList_SymbolPositions[symbolID];

                if (CurrentReelSet == 1 || CurrentReelSet == 2 || CurrentReelSet == 3 || CurrentReelSet == 4)
                {
                    if (_aeComps_BlackOrWhitePaylineAnimations.ContainsKey(symbolID) && symbolID != 0)
                    {
                        thisAeCompList = _aeComps_BlackOrWhitePaylineAnimations[symbolID];
                    }
                }

                if (_aeComps_BasePaylineAnimations.ContainsKey(symbolID))
                {
                    thisAeCompList = _aeComps_BasePaylineAnimations[symbolID];
                }

                for (int i = 0; i < thisSymbolList.Count; i++)
                {
                    if (thisAeCompList != null && thisAeCompList[i].IsAnimating())
                    {
                        thisAeCompList[i].StopAnimating();
                    }

                    thisSymbolList[i].SetVisibility(true);
                }

                _symbolList_SymbolPositions[symbolID].Clear();

                _midPositions_PayboxMidPositions.Clear();
            }

            // Zero lets the next CreatePayline set the interval from its own durations alone.
            _fCycleInterval = 0;
        }

        /// <summary>
        /// Each paying tile's GetIndex must be a key of the base dictionary, because the tile list
        /// is indexed by it directly.
        /// </summary>
        public override void CreatePayline(WinningLineInfo payline)
        {
            base.CreatePayline(payline);

            PhantomArrayList<HydraSymbol> mTilesWinningInPaylinePositions = payline.GetPayingSymbolsInPayline();

            if (mTilesWinningInPaylinePositions.Count == 0)
            {
                return;
            }

            int mTileIndex = -1;
            iWinningSymbolCount = mTilesWinningInPaylinePositions.Count;

            if (mTilesWinningInPaylinePositions != null)
            {
                for (int i = 0; i < iWinningSymbolCount; i++)
                {
                    mTileIndex = mTilesWinningInPaylinePositions[i].GetIndex();
                    // After this add, the list's count minus one is the slot this tile uses in the
                    // clone pools.
                    _symbolList_SymbolPositions[mTileIndex].Add(mTilesWinningInPaylinePositions[i]);

                    if (_aeComps_BasePaylineAnimations.ContainsKey(mTileIndex))
                    {
                        if (CurrentReelSet == 1 || CurrentReelSet == 2 || CurrentReelSet == 3 || CurrentReelSet == 4)
                        {
                            // Grows a pool by one clone when the ID now has more tiles than
                            // clones. For example, a fourth paying tile of one ID in reel set 2
                            // adds a fourth clone and starts clone 3.
                            if (_aeComps_BlackOrWhitePaylineAnimations.ContainsKey(mTileIndex) && (_aeComps_BlackOrWhitePaylineAnimations[mTileIndex].Count < _symbolList_SymbolPositions[mTileIndex].Count))
                            {
                                _aeComps_BlackOrWhitePaylineAnimations[mTileIndex].Add(_animatingTileMaps_LeaveMeAloneSymbols[mTileIndex].Clone());
                                _aeComps_BlackOrWhitePaylineAnimations[mTileIndex][_aeComps_BlackOrWhitePaylineAnimations[mTileIndex].Count - 1].SetFrameRate(30.0f);
                            }
                        }

                        // Wilds too: Reset and Update read a clone for every listed instance.
                        if (_aeComps_BasePaylineAnimations[mTileIndex].Count < _symbolList_SymbolPositions[mTileIndex].Count)
                        {
                            _aeComps_BasePaylineAnimations[mTileIndex].Add(_animatingTileMaps_BaseSymbols[mTileIndex].Clone());
                            _aeComps_BasePaylineAnimations[mTileIndex][_aeComps_BasePaylineAnimations[mTileIndex].Count - 1].SetFrameRate(30.0f);
                        }

                        // On Playline set hide
                        mTilesWinningInPaylinePositions[i].SetVisibility(false);

                        // Each started clone's duration feeds a running maximum. Starting from 0
                        // after Reset, durations 1.2 and 1.8 leave 1.8; after construction the
                        // interval only changes once a duration exceeds 2000.
                        float fCurrentCycleInterval = 0;

                        // All wilds share clone 0, which is restarted for each wild tile, so every
                        // winning wild plays in step and DrawWinningSymbolWildAlt draws that one
                        // clone at each wild position.
                        if (mTileIndex == (int)HydraSymbolID.WILD)
                        {
                            _aeComps_BasePaylineAnimations[mTileIndex][0].StopAnimating();
                            _aeComps_BasePaylineAnimations[mTileIndex][0].StartAnimating();
                            fCurrentCycleInterval = _aeComps_BasePaylineAnimations[mTileIndex][0].GetAnimationDuration();
                        }
                        else
                        {
                            if ((CurrentReelSet == 1 || CurrentReelSet == 2 || CurrentReelSet == 3 || CurrentReelSet == 4) && _aeComps_BlackOrWhitePaylineAnimations.ContainsKey(mTileIndex))
                            {
                                // Each non-wild tile starts its own clone, chosen by the tile's
                                // slot in the list.
                                _aeComps_BlackOrWhitePaylineAnimations[mTileIndex][_symbolList_SymbolPositions[mTileIndex].Count - 1].StopAnimating();
                                _aeComps_BlackOrWhitePaylineAnimations[mTileIndex][_symbolList_SymbolPositions[mTileIndex].Count - 1].StartAnimating();
                                fCurrentCycleInterval = _aeComps_BlackOrWhitePaylineAnimations[mTileIndex][_symbolList_SymbolPositions[mTileIndex].Count - 1].GetAnimationDuration();
                            }
                            else
                            {
                                _aeComps_BasePaylineAnimations[mTileIndex][_symbolList_SymbolPositions[mTileIndex].Count - 1].StopAnimating();
                                _aeComps_BasePaylineAnimations[mTileIndex][_symbolList_SymbolPositions[mTileIndex].Count - 1].StartAnimating();
                                fCurrentCycleInterval = _aeComps_BasePaylineAnimations[mTileIndex][_symbolList_SymbolPositions[mTileIndex].Count - 1].GetAnimationDuration();
                            }
                        }

                        if (fCurrentCycleInterval > _fCycleInterval)
                        {
                            _fCycleInterval = fCurrentCycleInterval;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advances clone i for each recorded tile i, choosing the pool the same way the draw
        /// methods do; wilds always advance base clones.
        /// </summary>
        public override void Update()
        {
            base.Update();
            List<AnimatingAEComposition> thisAeCompList = null;

            foreach (int symbolID in _symbolList_SymbolPositions.Keys)
            {
                List<HydraSymbol> thisSymbolList = _symbolList_SymbolPositions[symbolID];

                if (_aeComps_BasePaylineAnimations.ContainsKey(symbolID))
                {
                    if ((CurrentReelSet == 1 || CurrentReelSet == 2 || CurrentReelSet == 3 || CurrentReelSet == 4) && _aeComps_BlackOrWhitePaylineAnimations.ContainsKey(symbolID) && symbolID != (int)HydraSymbolID.WILD)
                    {
                        thisAeCompList = _aeComps_BlackOrWhitePaylineAnimations[symbolID];
                    }
                    else if (_aeComps_BasePaylineAnimations.ContainsKey(symbolID))
                    {
                        thisAeCompList = _aeComps_BasePaylineAnimations[symbolID];
                    }

                    for (int i = 0; i < thisSymbolList.Count; i++)
                    {
                        if (thisAeCompList != null) { thisAeCompList[i].Update(); }
                    }
                }
            }
        }

        public override void Draw()
        {
            // Wilds are drawn first, so non-wild animations are drawn after them.
            DrawWinningSymbols();
        }

        public void DrawWinningSymbols()
        {
            DrawWinningSymbolWildAlt();
            DrawWinningAllOtherSymbols();
        }

        /// <summary>
        /// Requires the wild ID to have a tile list, which exists only when the base dictionary
        /// holds a wild composition. Clone 0 is drawn at each wild tile's mid position.
        /// </summary>
        public void DrawWinningSymbolWildAlt()
        {
            List<AnimatingAEComposition> aeSymbol = null;
            bool shouldDraw = false;
            int symbolID = (int)HydraSymbolID.WILD;
            List<HydraSymbol> thisSymbolList = _symbolList_SymbolPositions[symbolID];

            if (_aeComps_BasePaylineAnimations.ContainsKey(symbolID))
            {
                aeSymbol = _aeComps_BasePaylineAnimations[symbolID];
                shouldDraw = true;
            }

            for (int i = 0; i < thisSymbolList.Count; i++)
            {
                if (shouldDraw)
                {
                    DrawUtils.SetClipRect(ClipRect);
                    aeSymbol[0].Draw(thisSymbolList[i].GetMidPosition().x, thisSymbolList[i].GetMidPosition().y, _transform_Default);
                    DrawUtils.UnSetClipRect();
                }
            }
        }

        /// <summary>
        /// Skips the wild ID, which is already drawn, and draws clone i of the selected pool at
        /// tile i's mid position, with the clip rectangle set only for each single draw.
        /// </summary>
        private void DrawWinningAllOtherSymbols()
        {
            List<AnimatingAEComposition> aeSymbol = null;
            bool shouldDraw = false;

            foreach (int symbolID in _symbolList_SymbolPositions.Keys)
            {
                if (symbolID == (int)HydraSymbolID.WILD) { continue; }

                List<HydraSymbol> thisSymbolList = _symbolList_SymbolPositions[symbolID];

                if (_aeComps_BasePaylineAnimations.ContainsKey(symbolID))
                {
                    if ((CurrentReelSet == 1 || CurrentReelSet == 2 || CurrentReelSet == 3 || CurrentReelSet == 4) && _aeComps_BlackOrWhitePaylineAnimations.ContainsKey(symbolID))
                    {
                        aeSymbol = _aeComps_BlackOrWhitePaylineAnimations[symbolID];
                    }
                    else
                    {
                        aeSymbol = _aeComps_BasePaylineAnimations[symbolID];
                    }

                    shouldDraw = true;
                }
                else
                {
                    shouldDraw = false;
                }

                for (int i = 0; i < thisSymbolList.Count; i++)
                {
                    if (shouldDraw)
                    {
                        DrawUtils.SetClipRect(ClipRect);
                        if (aeSymbol != null) { aeSymbol[i].Draw(thisSymbolList[i].GetMidPosition().x, thisSymbolList[i].GetMidPosition().y, _transform_Default); }
                        DrawUtils.UnSetClipRect();
                    }
                }
            }
        }
    }
}
