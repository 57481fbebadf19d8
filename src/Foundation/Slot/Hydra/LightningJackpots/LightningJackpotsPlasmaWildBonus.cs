/*
 * Stages a slot feature in which groups of reel positions, one group per landed generator, are
 * joined by lightning bolts and then turned into animated wilds. InitBonus reorders each group so
 * a generator sits at index 0 with the remaining positions in bolt order. UpdateBonusStates then
 * walks a state machine. It draws the first bolt of every group, then the second, and optionally a
 * third and fourth for centre-origin groups. Next it plays wild intro animations and finally sets
 * looping wild animations on the reel symbols. Each step waits until the timer sprite's queued
 * actions finish, so UpdateGraphics must be called every frame for the sequence to advance.
 * ResetBonus must run before the next InitBonus, because several lists and counters only grow
 * during a run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LightningJackpots
{
    /// <summary>
    /// The IL2CPP options turn off null, array-bounds and divide-by-zero checks in the generated
    /// code, so the index ranges noted below are preconditions the build does not guard.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class LightningJackpotsPlasmaWildBonus
    {
        /// <summary>
        /// Holds one of the _STATE_ values below and is advanced only by UpdateBonusStates, reset
        /// to init by InitBonus and EndBonus.
        /// </summary>
        private int _iState;

        /// <summary>
        /// States run in numeric order, except that the third and fourth connect states are skipped
        /// when no group has enough positions; finish is terminal and reported by IsFinished.
        /// </summary>
        private const int _STATE_INIT = 0;
        private const int _STATE_CONNECT_FIRST_SYMBOLS = 1;
        private const int _STATE_CONNECT_SECOND_SYMBOLS = 2;
        private const int _STATE_CONNECT_THIRD_SYMBOLS = 3;
        private const int _STATE_CONNECT_FOURTH_SYMBOLS = 4;
        private const int _STATE_PLAY_INTRO_ANIMATION = 5;
        private const int _STATE_CHANGE_SYMBOLS_WILD = 6;
        private const int _STATE_END = 7;
        private const int _STATE_FINISH = 8;


        /// <summary>
        /// Positions within a group after sorting, with the origin at 0. The same numbers also
        /// index that group's bolt sprite list, because bolts are appended in the order they are
        /// drawn: the first bolt is 0, the second 1, and so on.
        /// </summary>
        private const int _CHAIN_ORIGIN = 0;
        private const int _CHAIN_FIRST = 1;
        private const int _CHAIN_SECOND = 2;
        private const int _CHAIN_THIRD = 3;
        private const int _CHAIN_FOURTH = 4;
        /// <summary>
        /// Passed as the fade index for the first bolt of each group; it marks that no earlier bolt
        /// exists to fade and that a new per-group sprite list must be started.
        /// </summary>
        private const int _DO_NOT_FADE = -1;

        private const int _LIGHTNING_FIRST = 0;
        private const int _LIGHTNING_SECOND = 1;
        private const int _LIGHTNING_THIRD = 2;
        private const int _LIGHTNING_FOURTH = 3;

        private LightningJackpotsAssetMap _assetMap_Game;
        private LightningJackpotsTools _lightningJackpotTools;
        private LightningJackpotsMathModel _mathModel;

        private HydraReelSet _reelSet_Main;
        /// <summary>
        /// Indexed [reel][row] over a 5 by 3 grid, one landing particle per visible reel position,
        /// positioned once in InitGraphics and hidden by StopAndClearAnimations.
        /// </summary>
        private PhantomSprite[][] _sprites_PlasmaWildLanding;
        private List<PhantomSprite> _sprites_WildIntro = new List<PhantomSprite>();
        /// <summary>
        /// One inner list per group, in the same order as the spawn-location groups, holding that
        /// group's bolt sprites in creation order.
        /// </summary>
        private List<List<PhantomSprite>> _sprites_WildTransferLightning = new List<List<PhantomSprite>>();
        /// <summary>
        /// Never drawn. Its queued dummy actions act as the delay that UpdateBonusStates waits on
        /// between states.
        /// </summary>
        private PhantomSprite _sprite_DummyTimer = new PhantomSprite();
        /// <summary>
        /// Never drawn. It carries the zap sounds queued to play in step with each delayed bolt.
        /// </summary>
        private PhantomSprite _sprite_SFX_Dummy = new PhantomSprite();


        /// <summary>
        /// Outer list has one entry per generator, and each inner list holds the positions of that
        /// group. The reference is the caller's own list, so the sorting in InitBonus reorders the
        /// caller's data in place.
        /// </summary>
        private List<List<TypedSymbolPosition>> _typedSymbolPositions_WildSpawnLocations;
        /// <summary>
        /// One flag per group, appended in the init state; a true flag means the second bolt starts
        /// from the first destination instead of from the origin.
        /// </summary>
        private List<bool> _bHasChainedPatternList = new List<bool>();

        /// <summary>
        /// Start delay per group index, so group 0 fires at 230, group 1 at 460 and so on. Only
        /// group indices 0 to 4 have an entry.
        /// </summary>
        private readonly float[] _fChainOffsetTimes = new float[]
        {
            230f,
            460f,
            690f,
            920f,
            1150f
        };

        private int _iNumberOfPlasmaGeneratorsLanded;
        /// <summary>
        /// Largest group size minus one across all groups. For example, groups of 3 and 5 positions
        /// give 4, so all four connect states run.
        /// </summary>
        private int _iMaxNumberOfLightningConnections;

        private int _iLightningTransferParticleIterator;
        private const float _fInterpolationValueOfMidpointsBetweenTwoSymbol = 0.5f;

        /// <summary>
        /// Set when a landing animation is played and cleared only by ResetBonus; read through
        /// WillBonusBeTriggered.
        /// </summary>
        private bool _bWillTriggerBonus = false;


        /// <summary>
        /// Keeps the given references rather than copying them and positions the landing sprites
        /// immediately, so the tools object must already resolve base reel symbols.
        /// </summary>
        public LightningJackpotsPlasmaWildBonus(LightningJackpotsAssetMap assetMap_SlotGame, LightningJackpotsTools lightningJackpotsTools, HydraReelSet reelSet_Main, List<List<TypedSymbolPosition>> plasmaGeneratedListIn)
        {
            _assetMap_Game = assetMap_SlotGame;
            _reelSet_Main = reelSet_Main;
            _lightningJackpotTools = lightningJackpotsTools;
            _typedSymbolPositions_WildSpawnLocations = plasmaGeneratedListIn;
            InitGraphics();
        }

        public void InitGraphics()
        {
            // The asset map must supply at least 5 arrays of at least 3 sprites, matching the
            // loops here and in the update, draw and clear methods.
            _sprites_PlasmaWildLanding = _assetMap_Game.CreateSpritesWildChangeParticle();
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    _sprites_PlasmaWildLanding[i][j].SetMidPosition(_lightningJackpotTools.GetBaseReelSetSymbolAt(i, j).GetMidPosition());
                }
            }
        }

        /// <summary>
        /// Makes the landing particle at this reel position visible and starts it, and records that
        /// the feature will trigger; reel must be 0 to 4 and row 0 to 2.
        /// </summary>
        public void PlayLandingAnimationOnWild(int iReel,int iSubReel)
        {
            _bWillTriggerBonus = true;
            _sprites_PlasmaWildLanding[iReel][iSubReel].SetFadeLevel(1f);
            _sprites_PlasmaWildLanding[iReel][iSubReel].StartAnimation();
            _assetMap_Game.sample_shut_down_sound_2.Play();
        }

        /// <summary>
        /// Builds one bolt sprite for a group. If bInitialGroup is true, it adds a new list to
        /// _sprites_WildTransferLightning. The first connect step calls this for groups 0, 1, 2… in
        /// order, so list i belongs to group i. Later bolts are appended to the existing list at
        /// iLocationIndex.
        /// </summary>
        private void CreateLightningChainSprite(int iLocationIndex, PhantomPoint point_LightningTransfer, PhantomPoint point_Rotation_First, PhantomPoint point_Rotation_Second, bool bInitialGroup)
        {
            float fCurrentTime = HydraTime.Time;
            List<PhantomSprite> sprite_LightningChain = new List<PhantomSprite>();
            _iLightningTransferParticleIterator++;

            // The bolt is centred on the midpoint between the two symbols and rotated along the
            // line from the first point to the second, so it spans the two positions.
            PhantomSprite sprite_WildTransfer_Lightning = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_WildTransfer_AECompData.Clone(), point_LightningTransfer, 1f);
            float fAngle = GetCorrectedAngleForPlasmaWildFeature(point_Rotation_First, point_Rotation_Second);
            sprite_WildTransfer_Lightning.SetRotation(fAngle);
            // Both the bolt and its zap sound are delayed by the group's offset, so groups fire
            // one after another instead of all at once.
            sprite_WildTransfer_Lightning.QueueStartAnimation(fCurrentTime + GetLightningChainOffsetTime(iLocationIndex));
            sprite_LightningChain.Add(sprite_WildTransfer_Lightning);

            _sprite_SFX_Dummy.QueuePlaySound(fCurrentTime + GetLightningChainOffsetTime(iLocationIndex), _assetMap_Game.sample_zap_1);
            
            if (bInitialGroup)
            {
                _sprites_WildTransferLightning.Add(sprite_LightningChain);
            }
            else
            {
                _sprites_WildTransferLightning[iLocationIndex].Add(sprite_WildTransfer_Lightning);
            }
        }

        /// <summary>
        /// iLocationIndex is a group index, not a position index, and must be 0 to 4 to fall inside
        /// the offset table.
        /// </summary>
        private float GetLightningChainOffsetTime(int iLocationIndex)
        {
            return _fChainOffsetTimes[iLocationIndex];
        }

        /// <summary>
        /// Replaces the animation of the symbol at index 1 of the given sub-reel with a clone of
        /// the composition, after marking the symbol dirty.
        /// </summary>
        private void SetWildSymbolAnimation(int iReel, int iSubReel, AnimatingAEComposition aeComp_Wild)
        {
            HydraSymbol hydraSymbol_Wild = ((HydraStackedSlotReel)_reelSet_Main.GetReel(iReel)).GetSubReel(iSubReel).GetReelSymbol(1);
            hydraSymbol_Wild.SetSymbolAsDirty();
            hydraSymbol_Wild.SetAECompAsSymbolAnimation(aeComp_Wild.Clone());
        }

        /// <summary>
        /// Plays a clone of the composition as a free sprite over the base symbol's midpoint; the
        /// sprite stays in _sprites_WildIntro until the end state clears that list.
        /// </summary>
        private void CreateWildIntroAnimation(int iReel, int iSubReel, AnimatingAEComposition aeComp_Wild)
        {
            PhantomSprite spriteWildIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_Wild.Clone(), _lightningJackpotTools.GetBaseReelSetSymbolAt(iReel, iSubReel).GetMidPosition(), 1f);
            spriteWildIntro.StartAnimation();
            _sprites_WildIntro.Add(spriteWildIntro);
        }

        /// <summary>
        /// Runs in the end state after the intro sprites are dropped, so the reel symbols
        /// themselves carry the looping wild animation from then on.
        /// </summary>
        private void SetWildOverlayAnimationsOnSpawnedWilds()
        {
            for (int i = 0; i < _typedSymbolPositions_WildSpawnLocations.Count; i++)
            {
                for (int j = 0; j < _typedSymbolPositions_WildSpawnLocations[i].Count; j++)
                {
                    // Positions whose base symbol index is 0 get no wild animation; for the
                    // others, the text-loop composition is used when the target is a game-in-game
                    // symbol.
                    if (_lightningJackpotTools.GetBaseReelSetSymbolAt(_typedSymbolPositions_WildSpawnLocations[i][j].reel, _typedSymbolPositions_WildSpawnLocations[i][j].row).GetIndex() != 0)
                    {
                        if (!_lightningJackpotTools.IsTargetSymbolAGameInGameSymbol(_typedSymbolPositions_WildSpawnLocations[i][j].reel, _typedSymbolPositions_WildSpawnLocations[i][j].row))
                        {
                            SetWildSymbolAnimation(_typedSymbolPositions_WildSpawnLocations[i][j].reel, _typedSymbolPositions_WildSpawnLocations[i][j].row, _assetMap_Game.aeComp_SymWild_Loop_AECompData);
                        }
                        else
                        {
                            SetWildSymbolAnimation(_typedSymbolPositions_WildSpawnLocations[i][j].reel, _typedSymbolPositions_WildSpawnLocations[i][j].row, _assetMap_Game.aeComp_SymWild_TextLoop_AECompData);
                        }
                    } 
                }
            }
        }

        /// <summary>
        /// Moves a generator to index 0 of each group. A left or right edge generator takes
        /// precedence over a centre one. For example, [(2,1),(1,1),(0,0)] becomes
        /// [(0,0),(1,1),(2,1)]: the edge generator at (0,0) swaps with the centre generator, and
        /// because (0,0) and (1,1) are adjacent no further swap happens.
        /// </summary>
        private void SortSymbolPositionsReceivedFromMathModel()
        {
            for (int i = 0; i < _typedSymbolPositions_WildSpawnLocations.Count; i++)
            {
                bool bHasSortedBasedOnLeftSideRightSideGenerators = false;
                for (int j = 1; j < _typedSymbolPositions_WildSpawnLocations[i].Count; j++)
                {
                    // Once a swap happens, index 0 no longer holds the centre, so this branch can
                    // swap at most once per group.
                    if (IsAGeneratorOnTheLeft(_typedSymbolPositions_WildSpawnLocations[i][j]) || IsAGeneratorOnTheRight(_typedSymbolPositions_WildSpawnLocations[i][j]))
                    {
                        if (IsSymbolPositionCenterGenerator(_typedSymbolPositions_WildSpawnLocations[i][0]))
                        {
                            SwapPositions(_CHAIN_ORIGIN, j, _typedSymbolPositions_WildSpawnLocations[i]);
                            bHasSortedBasedOnLeftSideRightSideGenerators = true;
                        }
                    }
                }

                // Used only when index 0 still isn't a generator. It pulls the first generator
                // found into the origin slot.
                if (!IsSymbolPositionAGenerator(_typedSymbolPositions_WildSpawnLocations[i][0]) && !bHasSortedBasedOnLeftSideRightSideGenerators)
                {
                    for (int j = 1; j < _typedSymbolPositions_WildSpawnLocations[i].Count; j++)
                    {
                        if (IsSymbolPositionAGenerator(_typedSymbolPositions_WildSpawnLocations[i][j]))
                        {
                            SwapPositions(_CHAIN_ORIGIN, j, _typedSymbolPositions_WildSpawnLocations[i]);
                            break;
                        }
                    }
                }

                // For a non-centre origin, the first destination must touch the origin. If it
                // doesn't, it trades places with the second, which needs the group to have at
                // least three positions.
                if (_typedSymbolPositions_WildSpawnLocations[i][_CHAIN_ORIGIN].reel != 2
                    || _typedSymbolPositions_WildSpawnLocations[i][_CHAIN_ORIGIN].row != 1)
                {
                    if (!AreTwoPositionsAdjacent(_typedSymbolPositions_WildSpawnLocations[i][_CHAIN_ORIGIN], _typedSymbolPositions_WildSpawnLocations[i][_CHAIN_FIRST]))
                    {
                        SwapPositions(_CHAIN_FIRST, _CHAIN_SECOND, _typedSymbolPositions_WildSpawnLocations[i]);
                    }
                } 

            }
        }

        /// <summary>
        /// A generator is either edge corner, reel 0 or 4 in row 0 or 2, or the centre cell at reel
        /// 2, row 1.
        /// </summary>
        private bool IsSymbolPositionAGenerator(TypedSymbolPosition symbolPosition_ToCheck)
        {
            if (IsAGeneratorOnTheRight(symbolPosition_ToCheck) || IsAGeneratorOnTheLeft(symbolPosition_ToCheck))
            {
                return true;
            }

            if (IsSymbolPositionCenterGenerator(symbolPosition_ToCheck))
            {
                return true;
            }

            return false;
        }

        private bool IsAGeneratorOnTheLeft(TypedSymbolPosition symbolPosition_ToCheck)
        {
            if (symbolPosition_ToCheck.reel == 0)
            {
                if (symbolPosition_ToCheck.row == 0 || symbolPosition_ToCheck.row == 2)
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsAGeneratorOnTheRight(TypedSymbolPosition symbolPosition_ToCheck)
        {
            if (symbolPosition_ToCheck.reel == 4)
            {
                if (symbolPosition_ToCheck.row == 0 || symbolPosition_ToCheck.row == 2)
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsSymbolPositionCenterGenerator(TypedSymbolPosition symbolPosition_ToCheck)
        {
            if (symbolPosition_ToCheck.reel == 2 && symbolPosition_ToCheck.row == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Swaps two entries of the given list in place.
        /// </summary>
        private void SwapPositions(int iPositionOne, int iPositionTwo, List<TypedSymbolPosition> typedSymbolPositions_ToBeSwapped)
        {
            TypedSymbolPosition typedSymbolPosition_PlaceHolder = typedSymbolPositions_ToBeSwapped[iPositionOne];
            typedSymbolPositions_ToBeSwapped[iPositionOne] = typedSymbolPositions_ToBeSwapped[iPositionTwo];
            typedSymbolPositions_ToBeSwapped[iPositionTwo] = typedSymbolPosition_PlaceHolder;
        }


        /// <summary>
        /// Positions count as adjacent when both the reel and row differ by at most one, which
        /// includes diagonals and the same cell.
        /// </summary>
        private bool AreTwoPositionsAdjacent(TypedSymbolPosition positionOne, TypedSymbolPosition positionTwo)
        {
            if (Mathf.Abs(positionOne.reel - positionTwo.reel) > 1 ||  Mathf.Abs(positionOne.row - positionTwo.row) > 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Chooses the text-intro composition for game-in-game targets and skips symbols with index
        /// 0, mirroring the overlay selection so intro and loop match.
        /// </summary>
        private void PlayWildIntroAnimationsOnSpawnedSymbols()
        {
            for (int i = 0; i < _typedSymbolPositions_WildSpawnLocations.Count; i++)
            {
                for (int j = 0; j < _typedSymbolPositions_WildSpawnLocations[i].Count; j++)
                {
                    if (_lightningJackpotTools.GetBaseReelSetSymbolAt(_typedSymbolPositions_WildSpawnLocations[i][j].reel, _typedSymbolPositions_WildSpawnLocations[i][j].row).GetIndex() != 0)
                    {
                        if (!_lightningJackpotTools.IsTargetSymbolAGameInGameSymbol(_typedSymbolPositions_WildSpawnLocations[i][j].reel, _typedSymbolPositions_WildSpawnLocations[i][j].row))
                        {
                            CreateWildIntroAnimation(_typedSymbolPositions_WildSpawnLocations[i][j].reel, _typedSymbolPositions_WildSpawnLocations[i][j].row, _assetMap_Game.aeComp_SymWild_Intro_AECompData);
                        }
                        else
                        {
                            CreateWildIntroAnimation(_typedSymbolPositions_WildSpawnLocations[i][j].reel, _typedSymbolPositions_WildSpawnLocations[i][j].row, _assetMap_Game.aeComp_SymWild_TextIntro_AECompData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Must run once per round before UpdateBonusStates, after the caller has filled the shared
        /// spawn list, since the generator count is read here.
        /// </summary>
        public void InitBonus()
        {
            _iState = _STATE_INIT;
            _iNumberOfPlasmaGeneratorsLanded = _typedSymbolPositions_WildSpawnLocations.Count;
            SortSymbolPositionsReceivedFromMathModel();
        }

        /// <summary>
        /// Call every frame. Nothing happens while the timer sprite still has queued actions, and
        /// the init state queues none, so the first bolts follow on the next call.
        /// </summary>
        public void UpdateBonusStates()
        {
            float fTime = HydraTime.Time;
            if (_sprite_DummyTimer.ActionsComplete())
            {
                if (_iState == _STATE_INIT)
                {
                    // Both of these append or accumulate, so values from an earlier round stay
                    // unless ResetBonus ran first.
                    CreateLookupTableForChainedPatterns();
                    CalculateNumberOfLightningConnectionsToStepThrough();
                    _iState = _STATE_CONNECT_FIRST_SYMBOLS;
                }
                else if (_iState == _STATE_CONNECT_FIRST_SYMBOLS)
                {
                    ConnectFirstLightningChain(fTime);
                    _iState = _STATE_CONNECT_SECOND_SYMBOLS;
                }
                else if (_iState == _STATE_CONNECT_SECOND_SYMBOLS)
                {
                    ConnectSecondLightningChain(fTime);
                    // A largest group of 3 positions gives 2 connections, so states jump from the
                    // second bolt straight to the intro animations.
                    if (_iMaxNumberOfLightningConnections > 2)
                    {
                        _iState = _STATE_CONNECT_THIRD_SYMBOLS;
                    }
                    else
                    {
                        _iState = _STATE_PLAY_INTRO_ANIMATION;
                    }
                }
                else if (_iState == _STATE_CONNECT_THIRD_SYMBOLS)
                {
                    ConnectThirdLightningChain(fTime);
                    if (_iMaxNumberOfLightningConnections > 3)
                    {
                        _iState = _STATE_CONNECT_FOURTH_SYMBOLS;
                    }
                    else
                    {
                        _iState = _STATE_PLAY_INTRO_ANIMATION;
                    }
                }
                else if (_iState == _STATE_CONNECT_FOURTH_SYMBOLS)
                {
                    ConnectFourthLightningChain(fTime);
                    _iState = _STATE_PLAY_INTRO_ANIMATION;
                }
                else if (_iState == _STATE_PLAY_INTRO_ANIMATION)
                {
                    PlayWildIntroAnimationsOnSpawnedSymbols();
                    _assetMap_Game.sample_win2.Play();
                    // Holds the end state back for the length of the intro composition, so the
                    // loop animations replace the intro only after it finishes.
                    _sprite_DummyTimer.QueueDummyAction(fTime + _assetMap_Game.aeComp_SymWild_Intro_AECompData.GetAnimationDuration(-1, -1, -1f), 0f);
                    _iState = _STATE_END;
                }
                else if (_iState == _STATE_END)
                {
                    // Dropping the intro sprites here stops them from being updated or drawn
                    // before the reel symbols take over in the next call.
                    _sprites_WildIntro.Clear();
                    SetWildOverlayAnimationsOnSpawnedWilds();
                    _iState = _STATE_FINISH;
                }
            } 
        }

        /// <summary>
        /// Needs _bHasChainedPatternList to be empty on entry, so entry i lines up with group i.
        /// </summary>
        private void CreateLookupTableForChainedPatterns()
        {
            for (int i = 0; i < _iNumberOfPlasmaGeneratorsLanded; i++)
            {
                _bHasChainedPatternList.Add(IsLightningPatternChained(_typedSymbolPositions_WildSpawnLocations[i]));
            }
        }

        /// <summary>
        /// Starts from the current value of the field, which ResetBonus sets back to 0.
        /// </summary>
        private void CalculateNumberOfLightningConnectionsToStepThrough()
        {
            for (int iSetOfSymbols = 0; iSetOfSymbols < _iNumberOfPlasmaGeneratorsLanded; iSetOfSymbols++)
            {
                if (_iMaxNumberOfLightningConnections <= _typedSymbolPositions_WildSpawnLocations[iSetOfSymbols].Count() - 1)
                {
                    _iMaxNumberOfLightningConnections = _typedSymbolPositions_WildSpawnLocations[iSetOfSymbols].Count() - 1;
                }
            }
        }

        /// <summary>
        /// Every group gets its origin-to-first bolt; these calls create each group's bolt list,
        /// which every later step depends on.
        /// </summary>
        private void ConnectFirstLightningChain(float fTime)
        {
            for (int iSetOfSymbols = 0; iSetOfSymbols < _iNumberOfPlasmaGeneratorsLanded; iSetOfSymbols++)
            {
                CalculateLightningChain(iSetOfSymbols, _CHAIN_ORIGIN, _CHAIN_FIRST, _DO_NOT_FADE);
            }

            // Queues a dummy action on the timer so the next state waits for it to complete.
            _sprite_DummyTimer.QueueDummyAction(fTime, 1000f);
        }

        /// <summary>
        /// Chained groups continue from the first destination to the second; the others fan out
        /// from the origin again. In both cases the first bolt, sprite 0, fades out.
        /// </summary>
        private void ConnectSecondLightningChain(float fTime)
        {
            for (int iSetOfSymbols = 0; iSetOfSymbols < _iNumberOfPlasmaGeneratorsLanded; iSetOfSymbols++)
            {
                if (_bHasChainedPatternList[iSetOfSymbols])
                {
                    CalculateLightningChain(iSetOfSymbols, _CHAIN_FIRST, _CHAIN_SECOND, _CHAIN_ORIGIN);
                }
                else
                {
                    CalculateLightningChain(iSetOfSymbols, _CHAIN_ORIGIN, _CHAIN_SECOND, _CHAIN_ORIGIN);
                }
                
            }
            _sprite_DummyTimer.QueueDummyAction(fTime, 1000f);
        }

        /// <summary>
        /// Only centre-origin groups that are not chained get a third bolt from the origin, and
        /// bolt sprite 1 fades. Such groups need at least four positions.
        /// </summary>
        private void ConnectThirdLightningChain(float fTime)
        {
            for (int iSetOfSymbols = 0; iSetOfSymbols < _iNumberOfPlasmaGeneratorsLanded; iSetOfSymbols++)
            {
                if (IsSymbolPositionCenterGenerator(_typedSymbolPositions_WildSpawnLocations[iSetOfSymbols][_CHAIN_ORIGIN]) && !_bHasChainedPatternList[iSetOfSymbols])
                {
                    CalculateLightningChain(iSetOfSymbols, _CHAIN_ORIGIN, _CHAIN_THIRD, _CHAIN_FIRST);
                }
            }
            _sprite_DummyTimer.QueueDummyAction(fTime, 1000f);
        }

        private void ConnectFourthLightningChain(float fTime)
        {
            for (int iSetOfSymbols = 0; iSetOfSymbols < _iNumberOfPlasmaGeneratorsLanded; iSetOfSymbols++)
            {
                if (IsSymbolPositionCenterGenerator(_typedSymbolPositions_WildSpawnLocations[iSetOfSymbols][_CHAIN_ORIGIN]) && !_bHasChainedPatternList[iSetOfSymbols])
                {
                    CalculateLightningChain(iSetOfSymbols, _CHAIN_ORIGIN, _CHAIN_FOURTH, _CHAIN_SECOND);
                }
            }
            _sprite_DummyTimer.QueueDummyAction(fTime, 1000f);
        }

        /// <summary>
        /// Draws one bolt from one position of a group to another. Optionally it fades an earlier
        /// bolt of that group by its sprite index, then lights the landing particle at the
        /// destination.
        /// </summary>
        private void CalculateLightningChain(int iLocationIndex, int iStartingSymbolPositionIndex, int iDestinationSymbolPositionIndex, int iIndexToFadeOut)
        {
            float fTime = HydraTime.Time;
            PhantomPoint p1, p2, p3;
            int iStartingSymbolPositionReel = _typedSymbolPositions_WildSpawnLocations[iLocationIndex][iStartingSymbolPositionIndex].reel;
            int iStartingSymbolPositionRow = _typedSymbolPositions_WildSpawnLocations[iLocationIndex][iStartingSymbolPositionIndex].row;

            int iDesintionSymbolPositionReel = _typedSymbolPositions_WildSpawnLocations[iLocationIndex][iDestinationSymbolPositionIndex].reel;
            int iDesintationSymbolPositionRow = _typedSymbolPositions_WildSpawnLocations[iLocationIndex][iDestinationSymbolPositionIndex].row;

            p1 = _lightningJackpotTools.GetBaseReelSetSymbolAt(iStartingSymbolPositionReel, iStartingSymbolPositionRow).GetMidPosition();
            p2 = _lightningJackpotTools.GetBaseReelSetSymbolAt(iDesintionSymbolPositionReel, iDesintationSymbolPositionRow).GetMidPosition();
            // An interpolation value of 0.5 places the bolt at the exact midpoint of the two
            // symbol centres.
            p3 = PhantomUtil.InterpolatePointsGlobally(p2, p1, _fInterpolationValueOfMidpointsBetweenTwoSymbol);

            CreateLightningChainSprite(iLocationIndex, p3, p1, p2, iIndexToFadeOut == _DO_NOT_FADE);

            // The earlier bolt fades to zero over 100, starting 230 after now, from whatever fade
            // level it has at this moment.
            if (iIndexToFadeOut != _DO_NOT_FADE)
            {
                _sprites_WildTransferLightning[iLocationIndex][iIndexToFadeOut].QueueFade(
                    fTime + 230f,
                    _sprites_WildTransferLightning[iLocationIndex][iIndexToFadeOut].GetFadeLevel(),
                    0f,
                    100f);
            }

            // The destination particle is made visible at once, but its animation starts with the
            // same group delay as the bolt.
            _sprites_PlasmaWildLanding[iDesintionSymbolPositionReel][iDesintationSymbolPositionRow].SetFadeLevel(1f);
            _sprites_PlasmaWildLanding[iDesintionSymbolPositionReel][iDesintationSymbolPositionRow].QueueStartAnimation(HydraTime.Time + GetLightningChainOffsetTime(iLocationIndex));
        }

        public bool IsFinished()
        {
            if (_iState == _STATE_FINISH)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only resets the state; lists, counters and sprites are cleared by ResetBonus.
        /// </summary>
        public void EndBonus()
        {
            _iState = _STATE_INIT;
        }

        /// <summary>
        /// Clears everything a round accumulates so the next InitBonus starts clean: the chained
        /// flags, counters, queued timer and sound actions, and all sprites.
        /// </summary>
        public void ResetBonus()
        {
            _bWillTriggerBonus = false;
            _bHasChainedPatternList.Clear();
            _iNumberOfPlasmaGeneratorsLanded = 0;
            _iMaxNumberOfLightningConnections = 0;
            _iLightningTransferParticleIterator = 0;
            _sprite_DummyTimer.ClearActionsQueue();
            _sprite_SFX_Dummy.ClearActionsQueue();
            StopAndClearAnimations();
        }

        /// <summary>
        /// Hides and stops every landing particle and bolt. It then empties the bolt list so the
        /// next first connect step rebuilds it with group i at index i.
        /// </summary>
        public void StopAndClearAnimations()
        {
            for (int iRowsOfPlasmaBottomSymbol = 0; iRowsOfPlasmaBottomSymbol < 5; iRowsOfPlasmaBottomSymbol++)
            {
                for (int iSetsOfWilds = 0; iSetsOfWilds < 3; iSetsOfWilds++)
                {
                    _sprites_PlasmaWildLanding[iRowsOfPlasmaBottomSymbol][iSetsOfWilds].ClearActionsQueue();
                    _sprites_PlasmaWildLanding[iRowsOfPlasmaBottomSymbol][iSetsOfWilds].SetFadeLevel(0f);
                    _sprites_PlasmaWildLanding[iRowsOfPlasmaBottomSymbol][iSetsOfWilds].StopAnimation();
                }
            }

            for (int iPlasmaGenerator = 0; iPlasmaGenerator < _sprites_WildTransferLightning.Count; iPlasmaGenerator++)
            {
                for (int iSetOfSprites = 0; iSetOfSprites < _sprites_WildTransferLightning[iPlasmaGenerator].Count; iSetOfSprites++)
                {
                    _sprites_WildTransferLightning[iPlasmaGenerator][iSetOfSprites].ClearActionsQueue();
                    _sprites_WildTransferLightning[iPlasmaGenerator][iSetOfSprites].SetFadeLevel(0f);
                    _sprites_WildTransferLightning[iPlasmaGenerator][iSetOfSprites].StopAnimation();
                }
            }
            // The bolt sprites are dropped here, while the landing sprites are reused across
            // rounds.
            _sprites_WildTransferLightning.Clear();
        }
        
        /// <summary>
        /// Ticks the timer and sound sprites first; without this the state machine's wait never
        /// completes.
        /// </summary>
        public void UpdateGraphics()
        {
            _sprite_DummyTimer.Update();
            _sprite_SFX_Dummy.Update();

            for (int iRowsOfPlasmaBottomSymbol = 0; iRowsOfPlasmaBottomSymbol < 5; iRowsOfPlasmaBottomSymbol++)
            {
                for (int iSetsOfWilds = 0; iSetsOfWilds < 3; iSetsOfWilds++)
                {
                    _sprites_PlasmaWildLanding[iRowsOfPlasmaBottomSymbol][iSetsOfWilds].Update();
                }
            }
            
            for (int iPlasmaGenerator = 0; iPlasmaGenerator < _sprites_WildTransferLightning.Count; iPlasmaGenerator++)
            {
                for (int iSetOfSprites = 0; iSetOfSprites < _sprites_WildTransferLightning[iPlasmaGenerator].Count; iSetOfSprites++)
                {
                    _sprites_WildTransferLightning[iPlasmaGenerator][iSetOfSprites].Update();
                }
            }

            for (int i = 0; i < _sprites_WildIntro.Count; i++)
            {
                _sprites_WildIntro[i].Update();
            }
        }

        /// <summary>
        /// Draws intro sprites, then landing particles, then bolts, in that order each frame.
        /// </summary>
        public void DrawGraphics()
        {
            foreach (PhantomSprite sprite in _sprites_WildIntro)
            {
                sprite.Draw();
            }

            for (int iRowsOfPlasmaBottomSymbol = 0; iRowsOfPlasmaBottomSymbol < 5; iRowsOfPlasmaBottomSymbol++)
            {
                for (int iSetsOfWilds = 0; iSetsOfWilds < 3; iSetsOfWilds++)
                {
                    _sprites_PlasmaWildLanding[iRowsOfPlasmaBottomSymbol][iSetsOfWilds].Draw();
                }
            }

            for (int iPlasmaGenerator = 0; iPlasmaGenerator < _sprites_WildTransferLightning.Count; iPlasmaGenerator++)
            {
                for (int iSetOfSprites = 0; iSetOfSprites < _sprites_WildTransferLightning[iPlasmaGenerator].Count; iSetOfSprites++)
                {
                    _sprites_WildTransferLightning[iPlasmaGenerator][iSetOfSprites].Draw();
                }
            }
        }

        public bool WillBonusBeTriggered()
        {
            return _bWillTriggerBonus;
        }

        /// <summary>
        /// Returns the angle of the line from the first point to the second, without adjustment.
        /// </summary>
        private float GetCorrectedAngleForPlasmaWildFeature(PhantomPoint point_one, PhantomPoint point_two)
        {
            float fAngle = PhantomPoint.GetAngleOfLineBetweenTwoPoints(point_one, point_two);
            return fAngle;
        }

        /// <summary>
        /// Centre origins and non-generator origins give false, and right-edge origins give true.
        /// Left-edge origins give true unless the order is (0,0),(1,0),(0,1) or (0,2),(0,1),(1,2),
        /// where both bolts leave the origin. Every pass tests the same entries, and an empty list
        /// returns false.
        /// </summary>
        private bool IsLightningPatternChained(List<TypedSymbolPosition> typedSymbolPositions_Lookup)
        {
            bool isChainedPattern = false;
            for (int i = 0; i < typedSymbolPositions_Lookup.Count; i++)
            {
                if (IsSymbolPositionCenterGenerator(typedSymbolPositions_Lookup[_CHAIN_ORIGIN]))
                {
                    isChainedPattern = false;
                }
                else if (IsAGeneratorOnTheRight(typedSymbolPositions_Lookup[_CHAIN_ORIGIN]))
                {
                    isChainedPattern = true;
                }
                else if (IsAGeneratorOnTheLeft(typedSymbolPositions_Lookup[_CHAIN_ORIGIN]))
                {
                    if (typedSymbolPositions_Lookup[_CHAIN_ORIGIN].reel == 0
                        && typedSymbolPositions_Lookup[_CHAIN_ORIGIN].row == 0
                        && typedSymbolPositions_Lookup[_CHAIN_FIRST].reel == 1
                        && typedSymbolPositions_Lookup[_CHAIN_FIRST].row == 0
                        && typedSymbolPositions_Lookup[_CHAIN_SECOND].reel == 0
                        && typedSymbolPositions_Lookup[_CHAIN_SECOND].row == 1)
                    {
                        isChainedPattern = false;
                    }
                    else if (typedSymbolPositions_Lookup[_CHAIN_ORIGIN].reel == 0
                        && typedSymbolPositions_Lookup[_CHAIN_ORIGIN].row == 2
                        && typedSymbolPositions_Lookup[_CHAIN_FIRST].reel == 0
                        && typedSymbolPositions_Lookup[_CHAIN_FIRST].row == 1
                        && typedSymbolPositions_Lookup[_CHAIN_SECOND].reel == 1
                        && typedSymbolPositions_Lookup[_CHAIN_SECOND].row == 2)
                    {
                        isChainedPattern = false;
                    }
                    else
                    {
                        isChainedPattern = true;
                    }
                }
            }

            return isChainedPattern;
        }
    }
}
