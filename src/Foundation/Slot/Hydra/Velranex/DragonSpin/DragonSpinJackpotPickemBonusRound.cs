/*
 * Runs a jackpot pick'em bonus round: fifteen pickable pearls each reveal the next prize from a
 * list supplied by the math model, and the round ends once one jackpot level has been revealed
 * three times. BeginBonus scans that list in advance to learn which level reaches three first. A
 * table of enter, update and exit delegates keyed by state then drives the round through intro,
 * stage appear, wait, reveal, end check, winnings, tally and outro. Each enter method queues timed
 * actions and parks a dummy action on _timerSprite at its end time, and the matching update method
 * advances the state once that sprite's actions complete. A separate jackpot meter display cycles
 * through pay pairs on a timer and is switched to the won level at the end.
 */
using System;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin {
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DragonSpinJackpotPickemBonusRound : IDragonSpinBonusRound {
        /// <summary>
        /// Current state constant. The constructor sets -1, and TransitionToState and IsFinished
        /// compare it with FEATURE_INACTIVE.
        /// </summary>
        private int _iCurrentState;

        /// <summary>
        /// Number of pickable pearls. Each per-pearl array and every loop over pick objects is
        /// sized by it.
        /// </summary>
        private const int PICKEM_COUNT = 15;
        /// <summary>
        /// Reveals of one level needed to win that level. It also splits the fifteen reveal sprites
        /// into five blocks of three, one block per level.
        /// </summary>
        private const int PICKS_PER_JACKPOT = 3;
        /// <summary>
        /// Number of grow-and-hold pulses SetupChosenAnimation builds for the winning pearl.
        /// </summary>
        private const int SHOW_WINNER_PULSES = 3;

        /// <summary>
        /// Enter and exit handlers receive the transition time and return how long their queued
        /// work adds. TransitionToState ignores the returned value.
        /// </summary>
        private delegate float SubstateFunction(float fStartTime);
        /// <summary>
        /// Update handlers receive _timerSprite's current time each frame.
        /// </summary>
        private delegate void SubstateUpdateFunction(float fTime);

        /// <summary>
        /// Resting point of the right-hand dragon. The intro moves the dragon away from here, and
        /// EnterIntroSubstate puts it back before each replay.
        /// </summary>
        private PhantomPoint _point_DragonStart;

        /// <summary>
        /// One pick object per pearl. The list index equals the prize ID that OnPickemPicked
        /// receives, because SetupPickemObjects passes i as the ID.
        /// </summary>
        private List<HydraPickemObject> _list_PickemObjects;
        /// <summary>
        /// Index of the pearl last picked, or -1 after a reset. PlayRevealAnim uses it to place the
        /// reveal sprites over that pearl.
        /// </summary>
        private int _iCurrentPickedObjectId;
        /// <summary>
        /// Level that reaches three reveals first in the prize list, found in BeginBonus. Reveals
        /// of this level get the chosen animation, and all others get the unchosen one.
        /// </summary>
        private int _iWinningJackpotLevel;
        /// <summary>
        /// Prize drawn for the current pick. The reveal and scoreboard code read its iPrizeValue as
        /// the jackpot level.
        /// </summary>
        private PhantomPrize _pickemPrize_Current;

        /// <summary>
        /// Copied from the shared flag once, at construction. When set, the wait-for-pick state
        /// skips straight to the win display.
        /// </summary>
        private bool _bInstaSpinsEnabled = PhantomUtil.bInstaSpinsEnabled;

        /// <summary>
        /// Ordered prize outcomes for this round. Picks consume them in order, regardless of which
        /// pearl is touched.
        /// </summary>
        private PhantomPrizeList<PhantomPrize> _list_JackpotPrizes;
        /// <summary>
        /// Base win for the winning level, taken from the math model. It is multiplied by bet per
        /// line for the tally text.
        /// </summary>
        private int _iCurrentJackpotWinBaseAmount;


        /// <summary>
        /// State-keyed handler tables filled in SetupSubstateMethodsDictionaries. TransitionToState
        /// and UpdateBonusLogic index them directly, so a state without an entry throws.
        /// </summary>
        private Dictionary<int, SubstateFunction> _funcsSubstateEnter;
        private Dictionary<int, SubstateUpdateFunction> _funcsSubstateUpdate;
        private Dictionary<int, SubstateFunction> _funcsSubstateExit;

        /// <summary>
        /// Reveal count per jackpot level, keys 0 to 4. BeginBonus uses it for its pre-scan, and
        /// the live reveals then reuse it after it is reset.
        /// </summary>
        private Dictionary<int, int> _jackpotPickLevelCounts;

        /// <summary>
        /// Reveal sprites indexed by level × 3 + (nth reveal of that level − 1). For example, the
        /// second reveal of level 2 uses slot 7.
        /// </summary>
        private PhantomSprite[] _sprite_PearlReveal;
        private PhantomSprite[] _sprite_PearlRevealTexts;
        private PhantomSprite[] _sprites_PearlRevealParticle;
        private PhantomSprite[] _sprites_PearlRevealIdle;
        private PhantomSprite[] _sprites_Cauldrons;
        private PhantomSprite[] _sprites_IdleCounters;
        private PhantomSprite[] _sprites_CounterChaser;

        private PhantomSprite _sprite_Tally;
        private PhantomSprite _sprite_TallyScreenWipe;
        private PhantomSprite _sprite_TallyFounation;
        private PhantomSprite _sprite_DragonRight;
        private PhantomSprite _timerSprite;

        /// <summary>
        /// Centres of the click rects for each pearl. Reveal, idle glow and overlay sprites are
        /// drawn here rather than on the sprite rects.
        /// </summary>
        private PhantomRect[] _pickemDrawCoords;

        /// <summary>
        /// Repeating callbacks. One pulses the idle glow on selectable pearls, and the other pulses
        /// the counters of levels with two reveals.
        /// </summary>
        private HydraTimer _timer_IdlePearls, _timer_IdleCounters;



        /** Action Resources **/
        private HydraRandomWithoutRepeat _rwor_PickSequence;

        /// <summary>
        /// Base scale for reveal pearls and particles. ResetRevealGraphics restores it because the
        /// chosen animation grows these sprites.
        /// </summary>
        private float _fPearlRevealScale = 0.5f;


        /// <summary>
        /// Reusable action trees built once in the constructor and requeued in each round.
        /// </summary>
        private IQueuedAction _action_IntroSequence;
        private IQueuedAction _action_OutroSequence;
        private IQueuedAction _action_StageEnter;
        private IQueuedAction _action_StageExit;
        private IQueuedAction _action_TallySequence;
        private IQueuedAction _action_WaitForPick;
        /// <summary>
        /// Rebuilt in every BeginBonus. Reveal steps add the chosen and unchosen animations to it,
        /// and EnterShowWinningsSubstate plays it all at once.
        /// </summary>
        private SimultaneousAction _action_ShowWinnerSequence;

        /// <summary>
        /// Holds the formatted win text. The tally's final SetTextQueuedAction was built with this
        /// setter.
        /// </summary>
        private TextStringSetter _textSetter_Tally;


        /// <summary>
        /// Per level, one scoreboard action for each of its three reveals. Entry [level][n − 1] is
        /// played on the nth reveal of that level.
        /// </summary>
        private Dictionary<int, List<IQueuedAction>> _actions_ScoreboardPearls;

        private DragonSpinMathModel _mathModel;
        private DragonSpinAssetMap _assetMap;

        /// Debug
        public bool bForceTrigger;

        /// <summary>
        /// Set when a level reaches its third reveal. The end check then moves to the win display
        /// instead of back to waiting.
        /// </summary>
        private bool bExitFeature;

        private PhantomSprite _sprite_Meters;
        private PhantomSprite[] _sprites_Meter_Fonts;
        private PhantomSprite[] _sprites_Meter_Logo;
        private PhantomSprite _sprite_WinnerText;
        /// <summary>
        /// Meter sets. Both this and _iJackpotPays are indexed [set][slot], with slot 0 on the left
        /// font and slot 1 on the right. They are only allocated in InitJackpotMetersSprites.
        /// </summary>
        private PhantomTexture[][] _textures_Meters;
        private int[][] _iJackpotPays;
        /// <summary>
        /// Meter set currently shown, 0 to 3. It is advanced by the switch timer and forced by
        /// SwitchToWinningInfoText.
        /// </summary>
        private int _iSetTracker;
        private int _iWinningFontIndex;
        private long _iTotalBet;
        private long _iBetPerLine;
        /// <summary>
        /// Rotates the meter sets every 15000 ms. It is stopped while the meters are faded out.
        /// </summary>
        public HydraTimer timer_SwitchJackpots;

        /// <summary>
        /// Builds every sprite and action tree up front. The setup calls must run in this order:
        /// pick objects create _pickemDrawCoords before the reveal setup reads it, the reveal setup
        /// creates _sprites_Cauldrons before the background setup reads it, and the transition
        /// setup builds _action_OutroSequence before the stage exit setup reads its duration.
        /// </summary>
        public DragonSpinJackpotPickemBonusRound(DragonSpinAssetMap assetMap, DragonSpinMathModel mathModel, bool bInstaSpinEnabled, PhantomTexture textureBlackBackdrop) {
            _iCurrentState = -1;
            _timerSprite = new PhantomSprite();
            // Covers every index of the pick sequence samples, so anticipation music draws from
            // all of them.
            _rwor_PickSequence = new HydraRandomWithoutRepeat(0, assetMap.samples_Pick_Sequence.Length);
            _mathModel = mathModel;
            _assetMap = assetMap;

            bForceTrigger = false;


            // Clip sprite whose y position YPositionOfClip reports. BeginBonus resets it to the
            // top centre, and the tally outro wipe moves it.
            _sprite_TallyScreenWipe = _assetMap.CreatePhantomSpriteFromAsset(string.Empty, 5, 4, 0.0f, new PhantomPoint(0.5f, 1.0f), "Font1");


            // Collects the fade-outs from several setup methods, so the whole stage can be cleared
            // by one action at exit.
            SimultaneousAction fadeOutStageAnim = new SimultaneousAction();

            // Setup the events that accompany each state of the Pickem feature
            SetupSubstateMethodsDictionaries();

            // Setup the dictionary that counts how many times each jackpot level has been found
            SetupJackpotPickLevelCountDictionary();

            // Create all needed objects
            SetupPickemObjects(fadeOutStageAnim);

            // Setup the pearl reveals
            SetupPearlRevealGraphicsAndEffects(fadeOutStageAnim);
            // Both textureBlackBackdrop setups create their own full-screen sprite, one for the
            // intro layer and one behind the board.
            SetupTransitionGraphicsAndEffects(textureBlackBackdrop);
            SetupBackgroundGraphicsAndEffects(textureBlackBackdrop, fadeOutStageAnim);
            SetupScoreboardGraphicsAndEffects(fadeOutStageAnim);
            SetupTallyGraphicsAndEffects();

            // Wraps the shared fade-out collected above into the stage exit sequence.
            SetupPickemStageExitAnimations(fadeOutStageAnim);

            // The timers are created here but only started later, in ExitStageAppearSubstate and
            // StartScoreboardGlowing.
            InitIdleTimers();
        }


        #region setup functions for constructor
        /// <summary>
        /// Maps each state key to its three handlers. TransitionToState and UpdateBonusLogic look
        /// handlers up by the state constants, so every constant other than FEATURE_INACTIVE must
        /// equal one of keys 800 to 807.
        /// </summary>
        private void SetupSubstateMethodsDictionaries() {

            _funcsSubstateEnter = new Dictionary<int, SubstateFunction>();
            _funcsSubstateUpdate = new Dictionary<int, SubstateUpdateFunction>();
            _funcsSubstateExit = new Dictionary<int, SubstateFunction>();

            _funcsSubstateEnter.Add(800, EnterIntroSubstate);
            _funcsSubstateUpdate.Add(800, UpdateIntroSubstate);
            _funcsSubstateExit.Add(800, ExitIntroSubstate);

            _funcsSubstateEnter.Add(801, EnterStageAppearSubstate);
            _funcsSubstateUpdate.Add(801, UpdateStageAppearSubstate);
            _funcsSubstateExit.Add(801, ExitStageAppearSubstate);

            _funcsSubstateEnter.Add(802, EnterWaitForPickSubstate);
            _funcsSubstateUpdate.Add(802, UpdateWaitForPickSubstate);
            _funcsSubstateExit.Add(802, ExitWaitForPickSubstate);

            _funcsSubstateEnter.Add(803, EnterRevealPickSubstate);
            _funcsSubstateUpdate.Add(803, UpdateRevealPickSubstate);
            _funcsSubstateExit.Add(803, ExitRevealPickSubstate);

            _funcsSubstateEnter.Add(804, EnterCheckForEndSubstate);
            _funcsSubstateUpdate.Add(804, UpdateCheckForEndSubstate);
            _funcsSubstateExit.Add(804, ExitCheckForEndSubstate);
            
            _funcsSubstateEnter.Add(805, EnterShowWinningsSubstate);
            _funcsSubstateUpdate.Add(805, UpdateShowWinningsSubstate);
            _funcsSubstateExit.Add(805, ExitShowWinningsSubstate);
            
            _funcsSubstateEnter.Add(806, EnterShowTallySubstate);
            _funcsSubstateUpdate.Add(806, UpdateShowTallySubstate);
            _funcsSubstateExit.Add(806, ExitShowTallySubstate);
            
            _funcsSubstateEnter.Add(807, EnterOutroSubstate);
            _funcsSubstateUpdate.Add(807, UpdateOutroSubstate);
            _funcsSubstateExit.Add(807, ExitOutroSubstate);
        }

        /// <summary>
        /// Creates a zero count for each level key 0 to 4. ResetJackpotPickLevelCountDictionary
        /// writes through eHydraPrizeType casts, so those enum values have to land on these same
        /// keys. Otherwise extra keys appear and IdleCounterAnimations, which loops by Count, would
        /// read keys that do not exist.
        /// </summary>
        private void SetupJackpotPickLevelCountDictionary() {
            _jackpotPickLevelCounts = new Dictionary<int, int>();

            // Note: We're skipping "INITIAL", since it's not used for this feature
            _jackpotPickLevelCounts.Add(4, 0);    // MEGA
            _jackpotPickLevelCounts.Add(3, 0);    // MAXI
            _jackpotPickLevelCounts.Add(2, 0);    // MAJOR
            _jackpotPickLevelCounts.Add(1, 0);    // MINOR
            _jackpotPickLevelCounts.Add(0, 0);    // MINI
        }

        /// <summary>
        /// Builds one button object per pearl. Each gets a hidden overlay pearl, and each overlay's
        /// fade-out is added to the shared stage fade.
        /// </summary>
        private void SetupPickemObjects(SimultaneousAction fadeOutStageAnim) {
            _list_PickemObjects = new List<HydraPickemObject>();

            // Coordinate IDs of the visible pearl rects, and below them the click rects. Entry i
            // of each belongs to pearl i.
            int[] aiPickemSpriteRectIDs = new int[15] {
                37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 50, 51
            };
            int[] aiPickemClickRectIDs = new int[15] {
                52, 53, 54, 55, 56, 57, 58, 59, 60, 61, 62, 63, 64, 65, 66
            };
            _pickemDrawCoords = new PhantomRect[aiPickemClickRectIDs.Length];
            PhantomRect[] apPickemRects = new PhantomRect[aiPickemSpriteRectIDs.Length];
            for (int i = 0; i < _pickemDrawCoords.Length; i++) {
                _pickemDrawCoords[i] = _assetMap.Coords.GetRect(aiPickemClickRectIDs[i]);
                apPickemRects[i] = _assetMap.Coords.GetRect(aiPickemSpriteRectIDs[i]);
            }

            HydraPickemObject pickemObject;
            PhantomRect pickRect;
            PhantomRect scrapeOffRect;
            PhantomSprite scratchSprite;
            IQueuedAction fadeOutPickAction;
            for (int i = 0; i < PICKEM_COUNT; i++) {
                pickRect = apPickemRects[i];
                scrapeOffRect = _pickemDrawCoords[i];

                // Passes i as the prize ID, which is what lets OnPickemPicked index
                // _list_PickemObjects directly.
                pickemObject = new HydraPickemObject(pickRect, this.OnPickemPicked, -1, i);
                scratchSprite = _assetMap.CreatePhantomSpriteFromAsset("BG_Pearl", 2, 9, 0.0f, new PhantomPoint(), "Font1");
                scratchSprite.SetFadeLevel(0.0f);
                pickemObject.AddOverlaySprite(scratchSprite);
                pickemObject.SetOverlayScale(0.5f);
                // Draws the object at the click rect's centre, the same point the reveal sprites
                // later use.
                pickemObject.DrawCenter = scrapeOffRect.Center();
                fadeOutPickAction = new FadeSpriteQueuedAction(scratchSprite, 1.0f, 0.0f);
                fadeOutStageAnim.AddAction(fadeOutPickAction, false);

                _list_PickemObjects.Add(pickemObject);
            }
        }

        /// <summary>
        /// Creates a reveal pearl, idle glow, label and particle sprite for each of the fifteen
        /// reveal slots, plus five cauldron glows.
        /// </summary>
        private void SetupPearlRevealGraphicsAndEffects(SimultaneousAction fadeOutStageAnim) {
            _sprite_PearlReveal = new PhantomSprite[PICKEM_COUNT];
            _sprites_PearlRevealIdle = new PhantomSprite[PICKEM_COUNT];
            _sprite_PearlRevealTexts = new PhantomSprite[PICKEM_COUNT];
            _sprites_PearlRevealParticle = new PhantomSprite[PICKEM_COUNT];
            _sprites_Cauldrons = new PhantomSprite[5];

            for (int i = 0; i < _sprites_Cauldrons.Length; i++) {
                // Cauldron i takes its position from coordinate ID 72 + i.
                _sprites_Cauldrons[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap.GetPhantomTextureFromJSON("PickEm_CauldronGlow"), _assetMap.Coords.GetMidPoint(11 + 61 + i), 0.0f);
                _sprites_Cauldrons[i].SetAdditive(true);
                _assetMap.sprites_Rendering[9].Add(_sprites_Cauldrons[i]);
            }

            for (int i = 0; i < PICKEM_COUNT; i++) {
                SimultaneousAction resetRevealAnims = new SimultaneousAction();
                IQueuedAction fadeOutReveal;

                // Slots 0–2 use level 0 art, 3–5 level 1, and so on up to 12–14 for level 4,
                // matching the index formula in EnterRevealPickSubstate.
                int iPatternType = i / PICKS_PER_JACKPOT;

                _sprite_PearlReveal[i] = CreateRevealAnim(iPatternType);
                _sprites_PearlRevealIdle[i] = CreateRevealAnim(iPatternType);
                // The idle glow starts at alpha 0. IdlePearlAnimations only fades it in briefly
                // while its pearl is selectable.
                _sprites_PearlRevealIdle[i].SetColor(new PhantomColor(1.0f, 1.0f, 1.0f, 0.0f));
                _sprites_PearlRevealIdle[i].SetAdditive(true);
                _sprites_PearlRevealIdle[i].SetMidPosition(_pickemDrawCoords[i].Center());
                _sprite_PearlRevealTexts[i] = CreateRevealText(iPatternType);
                _sprites_PearlRevealParticle[i] = CreateRevealParticle(iPatternType);

                fadeOutReveal = new FadeSpriteQueuedAction(_sprite_PearlReveal[i], 1.0f, 0.0f);
                resetRevealAnims.AddAction(fadeOutReveal, false);
                fadeOutReveal = new FadeSpriteQueuedAction(_sprite_PearlRevealTexts[i], 1.0f, 0.0f);
                resetRevealAnims.AddAction(fadeOutReveal, false);
                fadeOutReveal = new FadeSpriteQueuedAction(_sprites_PearlRevealParticle[i], 1.0f, 0.0f);
                resetRevealAnims.AddAction(fadeOutReveal, false);
                fadeOutStageAnim.AddAction(resetRevealAnims, false);
            }
        }

        /// <summary>
        /// Builds the intro sequence and the outro fade from one set of full-screen sprites, all on
        /// render layer 11.
        /// </summary>
        private void SetupTransitionGraphicsAndEffects(PhantomTexture textureBlackBackdrop) {
            // Setup Intro Sequence's Graphics and Effects
            PhantomSprite blackBox = PhantomSpriteFactory.CreateTextureSprite(textureBlackBackdrop, _assetMap.Coords.GetMidPoint(0), 0.0f);
            // Sizes the black box to the full 1 × 1 normalised screen.
            blackBox.SetDesiredDimensions(1.0f, 1.0f);
            _assetMap.sprites_Rendering[11].Add(blackBox);
            PhantomSprite spriteBigWinBackground = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_BigWin_Bkg_AECompData, 0, 11, 0.0f, _assetMap.Coords.GetMidPoint(0), "Font1");
            PhantomSprite spriteFeatureBackground = _assetMap.CreatePhantomSpriteFromAsset("BG_Bkg_AECompData", 0, 11, 0.0f, _assetMap.Coords.GetMidPoint(105), "Font1");
            PhantomPoint anchorDragonPoint = _assetMap.Coords.GetMidPoint(0);
            PhantomSprite dragonLeft = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_RB_Intro_AECompData, 0, 11, 0.0f, new PhantomPoint(anchorDragonPoint.x - 0.15f, anchorDragonPoint.y + 0.09f), "Font1");
            dragonLeft.SetScale(0.85f);
            dragonLeft.SetRotation(240);
            dragonLeft.SetHorizontalFlip(true);

            // The right dragon starts up and to the left of the screen centre. The intro later
            // moves it 0.45 to the right of here.
            _point_DragonStart = new PhantomPoint(anchorDragonPoint.x - 0.21f, anchorDragonPoint.y + 0.15f);
            _sprite_DragonRight = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_RB_Intro_AECompData, 0, 11, 0.0f, _point_DragonStart, "Font1");
            dragonLeft.SetHorizontalFlip(true);
            _sprite_DragonRight.SetScale(0.45f);
            _sprite_DragonRight.SetRotation(103);
            

            PhantomSprite spriteWipeInPearl = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_Wheel_Bkg_AECompData, 0, 11, 0.0f, _assetMap.Coords.GetRect(0).Center(), "Font1");
            PhantomSprite spriteWipeOutPearl = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_Wheel_Bkg_AECompData, 0, 11, 0.0f, _assetMap.Coords.GetRect(0).Center(), "Font1");
            // The closing wipe plays the same composition reversed from its last frame, so it
            // starts fully closed.
            spriteWipeOutPearl.GetAEComp().FlipPlayback();
            spriteWipeOutPearl.SetCurrentTileToFinalFrame();
            PhantomSprite spriteWipe = _assetMap.CreatePhantomSpriteFromAsset("Trans_Wipe", 2, 11, 0.0f, _assetMap.Coords.GetMidPoint(11), "Font1");
            PhantomSprite spriteWipeBlast = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_Pearl_Trans_Blast, 1, 11, 0.0f, _assetMap.Coords.GetMidPoint(11), "Font1");
            PhantomSprite spriteAmbient = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_PickEm_Ambient, 1, 11, 0.0f, _assetMap.Coords.GetMidPoint(0), "Font1");
            spriteAmbient.GetPhantomParticleSystem().SetLoops(true);

            // Each sprite is passed into the sequence positionally, so the parameter names in
            // SetupIntroSequence say how each one is used.
            _action_IntroSequence = SetupIntroSequence(blackBox, 
                                                       spriteBigWinBackground, 
                                                       spriteFeatureBackground, 
                                                       spriteWipeBlast, 
                                                       spriteWipeInPearl, 
                                                       spriteWipeOutPearl, 
                                                       spriteAmbient, 
                                                       dragonLeft,
                                                       _sprite_DragonRight,
                                                       spriteWipe);
            

            // Fades the looping ambient particles out. SetupPickemStageExitAnimations also bases
            // its delay on this action's duration.
            SimultaneousAction fadeOutAmbient = new SimultaneousAction();
            fadeOutAmbient.AddAction(new FadeSpriteQueuedAction(spriteAmbient, 1.0f, 0, 0), false);
            _action_OutroSequence = fadeOutAmbient;
        }

        private IQueuedAction SetupIntroSequence(PhantomSprite sprite_BlackBox, PhantomSprite sprite_Bkg, PhantomSprite sprite_sky, PhantomSprite sprite_Pearl, PhantomSprite sprite_DoorOpen,
                                                 PhantomSprite sprite_DoorsClose, PhantomSprite sprite_Ambient, PhantomSprite sprite_DragonLeft, PhantomSprite sprite_DragonRight, 
                                                  PhantomSprite sprite_TransWipe) {

            // Timing constants in milliseconds. The sky pan runs for the full 8000 ms target.
            const float TARGET_DURATION = 8000.0f;
            const float PEARL_SMASH_DURATION = 250.0f;
            const float DRAGON_SPIN_DURATION = 500.0f;

            float shiftSkyDuration = TARGET_DURATION;
            float sendDragonDelay = 3250.0f;

            PhantomPoint skyOrigStartPos = _assetMap.Coords.GetMidPoint(106);
            PhantomPoint skyOrigEndPos = _assetMap.Coords.GetMidPoint(105);
            PhantomPoint pikeStartPos = _assetMap.Coords.GetMidPoint(0);
            PhantomPoint pikeEndPos = _assetMap.Coords.GetMidPoint(10);

            IQueuedAction StageEnter;
            ConsecutiveAction introSequence = new ConsecutiveAction();
            SimultaneousAction fadeInBackgrounds = new SimultaneousAction();
            SimultaneousAction fadeOutPikingBkgs = new SimultaneousAction();

            // The first move has equal start and end points, so it only places the blast sprite at
            // coordinate 10 before it fades in.
            introSequence.Enqueue(new MoveSpriteAction(sprite_Pearl, pikeEndPos, pikeEndPos));
            introSequence.Enqueue(new FadeSpriteQueuedAction(sprite_Pearl, 0.0f, 1.0f));
            introSequence.Enqueue(new FadeSpriteQueuedAction(sprite_TransWipe, 0.0f, 1.0f));
            introSequence.Enqueue(new PlaySoundViaSpriteAction(sprite_TransWipe, _assetMap.sample_Prog_Trans_PT9));
            // Scales the wipe from 1 to 30 over the blast's estimated length minus 500 ms.
            introSequence.Enqueue(new SpriteScaleAction(sprite_TransWipe, 1.0f, 30.0f, sprite_Pearl.GetPhantomParticleSystem().GetEstimatedDuration() - DRAGON_SPIN_DURATION));
            introSequence.Enqueue(new StartAnimationAction(sprite_Pearl), PEARL_SMASH_DURATION);
            introSequence.Enqueue(new WaitAction(sprite_Pearl.GetPhantomParticleSystem().GetEstimatedDuration()), sprite_Pearl.GetPhantomParticleSystem().GetEstimatedDuration() - DRAGON_SPIN_DURATION);

            fadeInBackgrounds.AddAction(new FadeSpriteQueuedAction(sprite_TransWipe, 1.0f, 0.0f, 500.0f), false);
            fadeInBackgrounds.AddAction(new FadeSpriteQueuedAction(sprite_Bkg, 0, 1.0f, 500.0f), false);
            fadeInBackgrounds.AddAction(new FadeSpriteQueuedAction(sprite_BlackBox, 0.0f, 1.0f), false);
            fadeInBackgrounds.AddAction(new FadeSpriteQueuedAction(sprite_sky, 0.0f, 1.0f), false);
            fadeInBackgrounds.AddAction(new FadeSpriteQueuedAction(sprite_DoorsClose, 0.0f, 1.0f), false);
            fadeInBackgrounds.AddAction(new MoveSpriteAction(sprite_Pearl, pikeEndPos, pikeEndPos), false);
            fadeInBackgrounds.AddAction(new StopAnimationAction(sprite_DoorsClose), false);
            fadeInBackgrounds.AddAction(new MoveSpriteAction(sprite_Bkg, skyOrigStartPos, pikeStartPos, shiftSkyDuration), false);
            fadeInBackgrounds.AddAction(new MoveSpriteAction(sprite_sky, pikeStartPos, skyOrigEndPos, shiftSkyDuration), true);
            // The value passed with fadeInBackgrounds works out to 8000 × 0.3 − 1500 = 900 ms.
            introSequence.Enqueue(fadeInBackgrounds, shiftSkyDuration * 0.3f - 1500.0f);

            introSequence.Enqueue(new FadeSpriteQueuedAction(sprite_DragonLeft, 0.0f, 1.0f));
            introSequence.Enqueue(new FadeSpriteQueuedAction(sprite_DragonRight, 0.0f, 1.0f));
            introSequence.Enqueue(new StartAnimationAction(sprite_DragonLeft), sprite_DragonLeft.GetAEComp().GetAnimationDuration());
            // The left dragon plays its full animation, then fades over 250 ms, with the 3250 ms
            // send delay passed alongside.
            introSequence.Enqueue(new FadeSpriteQueuedAction(sprite_DragonLeft, 1.0f, 0.0f, 250.0f), sendDragonDelay);
            // The right dragon travels 0.45 screen widths to the right over 1250 ms.
            introSequence.Enqueue(new MoveSpriteAction(sprite_DragonRight, _point_DragonStart, new PhantomPoint(_point_DragonStart.x + 0.45f, _point_DragonStart.y), 1250.0f));
            introSequence.Enqueue(new StartAnimationAction(sprite_DragonRight), sprite_DragonLeft.GetAEComp().GetAnimationDuration());
            introSequence.Enqueue(new FadeSpriteQueuedAction(sprite_DragonRight, 1.0f, 0.0f, 250.0f));
            introSequence.Enqueue(new WaitAction(sendDragonDelay), sendDragonDelay);
            // Plays the closing doors backwards over their full animation length.
            introSequence.Enqueue(new StartBackwardsAnimationAction(sprite_DoorsClose, sprite_DoorsClose.GetAEComp().GetAnimationDuration()), sprite_DoorsClose.GetAEComp().GetAnimationDuration());
            introSequence.Enqueue(new MoveSpriteAction(sprite_Pearl, pikeEndPos, _assetMap.Coords.GetMidPoint(14)));
            // The blast moves to coordinate 14 and plays again, for its full estimated duration.
            introSequence.Enqueue(new StartAnimationAction(sprite_Pearl, sprite_Pearl.GetPhantomParticleSystem().GetEstimatedDuration()), sprite_Pearl.GetPhantomParticleSystem().GetEstimatedDuration());

            // Swaps the closed doors, sky background and black box for the opening doors in a
            // single step.
            fadeOutPikingBkgs.AddAction(new FadeSpriteQueuedAction(sprite_DoorOpen, 0.0f, 1.0f), false);
            fadeOutPikingBkgs.AddAction(new FadeSpriteQueuedAction(sprite_Bkg, 1.0f, 0f), false);
            fadeOutPikingBkgs.AddAction(new FadeSpriteQueuedAction(sprite_BlackBox, 1.0f, 0f), false);
            fadeOutPikingBkgs.AddAction(new FadeSpriteQueuedAction(sprite_DoorsClose, 1.0f, 0f), false);
            introSequence.Enqueue(fadeOutPikingBkgs);
            // The opening doors play for their full length, with 500 ms less passed alongside,
            // then fade. After that the looping ambient starts.
            introSequence.Enqueue(new StartAnimationAction(sprite_DoorOpen, sprite_DoorOpen.GetAEComp().GetAnimationDuration()), sprite_DoorOpen.GetAEComp().GetAnimationDuration() - 500.0f);
            introSequence.Enqueue(new FadeSpriteQueuedAction(sprite_DoorOpen, 1.0f, 0.0f));
            introSequence.Enqueue(new FadeSpriteQueuedAction(sprite_Ambient, 0.0f, 1.0f));
            introSequence.Enqueue(new StartAnimationAction(sprite_Ambient));

            StageEnter = introSequence;

            return StageEnter;
        }

        /// <summary>
        /// Builds the board's fade-in sequence and the pulse action used while waiting for picks.
        /// It also adds the board's own fade-outs to the shared stage fade.
        /// </summary>
        private void SetupBackgroundGraphicsAndEffects(PhantomTexture texture_BlackBackdrop, SimultaneousAction action_FadeOutStage) {
            int i;
            float fTotalWaitDuration = 0f;
            SimultaneousAction scoreboardIntroSequence = new SimultaneousAction();
            SimultaneousAction pulsingScoreboard = new SimultaneousAction();
            PhantomSprite background = PhantomSpriteFactory.CreateTextureSprite(texture_BlackBackdrop, _assetMap.Coords.GetMidPoint(0), 0.0f);
            background.SetDesiredDimensions(1.0f, 1.0f);
            _assetMap.sprites_Rendering[8].Add(background);


            PhantomSprite boardLayout = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_PickEm_Layout_AECompData, 0, 8, 0.0f, _assetMap.Coords.GetMidPoint(0), "Font1");

            scoreboardIntroSequence.AddAction(new FadeSpriteQueuedAction(background, 0, 1.0f), false);
            scoreboardIntroSequence.AddAction(new FadeSpriteQueuedAction(boardLayout, 0, 1.0f), false);
            // The board layout plays for its whole composition length as part of the enter
            // sequence.
            scoreboardIntroSequence.AddAction(new StartAnimationAction(boardLayout, boardLayout.GetAnimatingComposition().GetAnimationDuration()), true);
            scoreboardIntroSequence.AddAction(new PlaySoundViaSpriteAction(boardLayout, _assetMap.sample_BallsEnter), false);


            IQueuedAction waitForPickPulse;
            // Loops once per cauldron, so one pick number intro is built per jackpot level.
            for (i = 0; i < _sprites_Cauldrons.Length; i++) {
                PhantomSprite pickNumberIntro = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.strings_Pickem_Intro[i], 0, 10, 0.0f, _assetMap.Coords.GetMidPoint(0), "Font1");
                // Overwritten on each pass, so only the last pick number intro's length feeds the
                // final wait.
                fTotalWaitDuration = pickNumberIntro.GetAEComp().GetAnimationDuration();

                scoreboardIntroSequence.AddAction(new FadeSpriteQueuedAction(_sprites_Cauldrons[i], 0.0f, 1.0f), false);
                action_FadeOutStage.AddAction(new FadeSpriteQueuedAction(_sprites_Cauldrons[i], 1.0f, 0.0f), false);

                scoreboardIntroSequence.AddAction(new FadeSpriteQueuedAction(pickNumberIntro, 0.0f, 1.0f), false);
                scoreboardIntroSequence.AddAction(new StartAnimationAction(pickNumberIntro), false);

                waitForPickPulse = new FadeSpriteQueuedAction(pickNumberIntro, 1.0f, 0.0f);
                pulsingScoreboard.AddAction(waitForPickPulse, false);
                // Each pass stores the same growing action. After the loop it holds the fade-outs
                // of all five pick number intros.
                _action_WaitForPick = pulsingScoreboard;
            }

            // Holds the enter sequence open for the last intro's animation length.
            scoreboardIntroSequence.AddAction(new WaitAction(fTotalWaitDuration), true);

            _action_StageEnter = scoreboardIntroSequence;
            action_FadeOutStage.AddAction(new FadeSpriteQueuedAction(background, 1.0f, 0.0f), false);
            action_FadeOutStage.AddAction(new FadeSpriteQueuedAction(boardLayout, 1.0f, 0.0f), false);
        }

        /// <summary>
        /// Builds, for each level, the three scoreboard pearl and label animations, plus the idle
        /// counters and the looping counter chasers.
        /// </summary>
        private void SetupScoreboardGraphicsAndEffects(SimultaneousAction action_FadeOutStage) {
            _actions_ScoreboardPearls = new Dictionary<int, List<IQueuedAction>>();
            int i;
            // Scoreboard coordinate IDs in pick-slot order. Slots 0–2 (level 0) use 34, 35, 36;
            // slots 12–14 (level 4) use 22, 23, 24.
            int[] aiPickemIndices = new int[PICKEM_COUNT] {
                34, 35, 36, 31, 32, 33, 28, 29, 30, 25, 26, 27, 22, 23, 24
            };
            // Scoreboard pearl scale per level. Level 0 pearls are drawn largest, at 0.2.
            float[] afPearlScales = new float[5] { 0.2f, 0.16f, 0.16f, 0.14f, 0.14f };
            int iJackpotIndex;
            PhantomSprite pearlSprite;
            PhantomSprite winningJackpotSprite;
            SimultaneousAction updatePearlOnScoreboard;
            float fMaxPearlSpriteDuration = 0.0f;

            _sprites_CounterChaser = new PhantomSprite[5];
            _sprites_IdleCounters = new PhantomSprite[5];
            for (i = 0; i < _sprites_IdleCounters.Length; i++) {
                // Idle counter i sits at coordinate 17 + i, and its fade-out starts from its
                // current fade level.
                _sprites_IdleCounters[i] = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.strings_PickemJackpot_Coutners[i], 2, 9, 0.0f, _assetMap.Coords.GetMidPoint(17 + i), "Font1");
                _sprites_IdleCounters[i].SetAdditive(true);
                action_FadeOutStage.AddAction(new FadeSpriteQueuedAction(_sprites_IdleCounters[i], _sprites_IdleCounters[i].GetFadeLevel(), 0.0f), false);
            }

            for (i = 0; i < PICKEM_COUNT; i++) {
                // Same grouping as PICKS_PER_JACKPOT: pick slot i belongs to level i / 3.
                iJackpotIndex = i / 3;
                pearlSprite = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_BG_Pearl, 2, 9, 0.0f, _assetMap.Coords.GetMidPoint(aiPickemIndices[i]), "Font1");
                pearlSprite.SetColor(_assetMap.pearlRevealColors[iJackpotIndex].Clone());
                pearlSprite.SetScale(afPearlScales[iJackpotIndex]);
                pearlSprite.SetFadeLevel(0.0f);
                winningJackpotSprite = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.strings_Pick_JackpotLevel[iJackpotIndex], 1, 9, 0.0f, _assetMap.Coords.GetMidPoint(aiPickemIndices[i]), "Font1");
                winningJackpotSprite.SetScale(afPearlScales[iJackpotIndex]);

                // The first of each level's three slots creates that level's list, so entries are
                // added in order n = 0, 1, 2.
                if (!_actions_ScoreboardPearls.ContainsKey(iJackpotIndex)) {
                    _actions_ScoreboardPearls.Add(iJackpotIndex, new List<IQueuedAction>());
                }
                updatePearlOnScoreboard = new SimultaneousAction();
                updatePearlOnScoreboard.AddAction(new FadeSpriteQueuedAction(pearlSprite, 0.0f, 1.0f), false);
                updatePearlOnScoreboard.AddAction(new FadeSpriteQueuedAction(winningJackpotSprite, 0.0f, 1f), false);
                // Both animations get a duration of fMaxPearlSpriteDuration, which is 0 here.
                updatePearlOnScoreboard.AddAction(new StartAnimationAction(pearlSprite, fMaxPearlSpriteDuration), true);
                updatePearlOnScoreboard.AddAction(new StartAnimationAction(winningJackpotSprite, fMaxPearlSpriteDuration), true);
                _actions_ScoreboardPearls[iJackpotIndex].Add(updatePearlOnScoreboard);

                action_FadeOutStage.AddAction(new FadeSpriteQueuedAction(pearlSprite, 1.0f, 0.0f), false);
                action_FadeOutStage.AddAction(new FadeSpriteQueuedAction(winningJackpotSprite, 1.0f, 0.0f), false);
            }

            for (i = 0; i < _sprites_CounterChaser.Length; i++) {
                _sprites_CounterChaser[i] = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.strings_Counters[i], 1, 9, 0.0f, _assetMap.Coords.GetMidPoint(0), "Font1");
                _sprites_CounterChaser[i].GetPhantomParticleSystem().SetLoops(true);

                action_FadeOutStage.AddAction(new FadeSpriteQueuedAction(_sprites_CounterChaser[i], _sprites_CounterChaser[i].GetFadeLevel(), 0.0f), false);
            }
        }

        private void SetupTallyGraphicsAndEffects() {
            // The final text is written 3000 ms after the preceding step, once the tally has had
            // time to open.
            float fTargetDurationBeforeClipOpening = 3000.0f;

            _sprite_TallyFounation = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_Tally_FountainFirework, 1, 11, 1.0f, _assetMap.Coords.GetMidPoint(0), "Font1");

            _sprite_Tally = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_Tally_Layout_AECompData, 0, 11, 1.0f, _assetMap.Coords.GetMidPoint(104), "Font1");
            // Hides layers 2, 3 and 4 of the tally composition and puts a font sprite in layer 8
            // to show the win amount.
            _sprite_Tally.GetAEComp().SetLayerDisabled(2, true);
            _sprite_Tally.GetAEComp().SetLayerDisabled(3, true);
            _sprite_Tally.GetAEComp().SetLayerDisabled(4, true);
            _sprite_Tally.GetAEComp().ReplaceLayerWithPhantomSprite(8, PhantomSpriteFactory.CreateFontSprite(_assetMap.GetPhantomFont("Font1", _assetMap.string_ProgressiveFont), new PhantomPoint(), 1.0f, string.Empty, _assetMap.Coords.GetRect(99).w), false);
            _textSetter_Tally = new TextStringSetter();
            TextStringSetter textSetter_Reseter = new TextStringSetter();

            ConsecutiveAction showTotalWinnings = new ConsecutiveAction();
            // First clears the amount with an empty setter, then after a 1000 ms wait writes
            // whatever _textSetter_Tally holds.
            showTotalWinnings.Enqueue(new SetTextQueuedAction(_sprite_Tally.GetAEComp().GetLayer(8).GetReplacementSprite(), textSetter_Reseter));
            showTotalWinnings.Enqueue(new WaitAction(1000), 1000);
            showTotalWinnings.Enqueue(new SetTextQueuedAction(_sprite_Tally.GetAEComp().GetLayer(8).GetReplacementSprite(), _textSetter_Tally), fTargetDurationBeforeClipOpening);
            _action_TallySequence = showTotalWinnings;
        }

        private void SetupPickemStageExitAnimations(IQueuedAction action_FadeOutStage) {
            // Stage Exit        
            ConsecutiveAction exitAnimation = new ConsecutiveAction();
            // Waits half the outro's duration before fading the stage, so the stage fade overlaps
            // the ambient fade-out.
            float delay = _action_OutroSequence.TimeInfo.Duration * 0.5f;
            exitAnimation.Enqueue(new WaitAction(delay), delay);
            exitAnimation.Enqueue(action_FadeOutStage);
            _action_StageExit = exitAnimation;
        }
        #endregion

        #region PickemObject creation functions
        /// <summary>
        /// Creates a hidden, tinted pearl at the reveal scale. Its position is set when a pick is
        /// revealed.
        /// </summary>
        private PhantomSprite CreateRevealAnim(int iJackpotLevel) {
            PhantomSprite sprite = _assetMap.CreatePhantomSpriteFromAsset("BG_Pearl", 2, 9, 0.0f, new PhantomPoint(), "Font1");
            sprite.SetColor(_assetMap.pearlRevealColors[iJackpotLevel].Clone());
            sprite.SetScale(_fPearlRevealScale);
            sprite.SetFadeLevel(0.0f);

            return sprite;
        }

        private PhantomSprite CreateRevealText(int iJackpotLevel) {
            PhantomSprite sprite = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.strings_Pickem_Jackpot_Texts[iJackpotLevel], 2, 9, 0.0f, new PhantomPoint(), "Font1");
            return sprite;
        }

        private PhantomSprite CreateRevealParticle(int iJackpotLevel) {
            PhantomSprite sprite = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.strings_Pick_JackpotLevel[iJackpotLevel], 1, 9, 0.0f, new PhantomPoint(), "Font1");
            sprite.SetScale(_fPearlRevealScale);
            return sprite;
        }
        #endregion


        #region Reset Functions
        /// <summary>
        /// Restores colour, alpha and scale on every reveal slot, because the chosen and unchosen
        /// animations change them during a round.
        /// </summary>
        private void ResetRevealGraphics() {
            int iJackpotLevel;
            for (int i = 0; i < _sprite_PearlReveal.Length; i++) {
                iJackpotLevel = i / PICKS_PER_JACKPOT;
                _sprite_PearlReveal[i].SetColor(_assetMap.pearlRevealColors[iJackpotLevel].Clone());
                _sprite_PearlReveal[i].SetFadeLevel(0.0f);
                _sprite_PearlReveal[i].SetScale(_fPearlRevealScale);
                _sprite_PearlRevealTexts[i].SetScale(1.0f);
                _sprites_PearlRevealParticle[i].SetScale(_fPearlRevealScale);
            }
        }

        private void ResetJackpotPickLevelCountDictionary() {
            // Writes by enum cast. The dictionary indexer adds a key if it is missing, so these
            // must match keys 0 to 4.
            _jackpotPickLevelCounts[(int)eHydraPrizeType.MEGA] = 0;
            _jackpotPickLevelCounts[(int)eHydraPrizeType.MAXI] = 0;
            _jackpotPickLevelCounts[(int)eHydraPrizeType.MAJOR] = 0;
            _jackpotPickLevelCounts[(int)eHydraPrizeType.MINOR] = 0;
            _jackpotPickLevelCounts[(int)eHydraPrizeType.MINI] = 0;
        }

        private void ResetPickemObjects() {
            // No pearl is selected after a reset. Buttons stay disabled until
            // ExitStageAppearSubstate activates them.
            _iCurrentPickedObjectId = -1;
            for (int i = 0; i < _list_PickemObjects.Count; ++i) {
                _list_PickemObjects[i].SetButtonEnabled(false);
                _list_PickemObjects[i].InitializePickemObject();
            }
        }
        #endregion

        /// <summary>
        /// Runs the old state's exit handler, then the new state's enter handler, both with the
        /// same timestamp. Leaving or entering FEATURE_INACTIVE skips the missing handler.
        /// </summary>
        private void TransitionToState(int iNewState) {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            if (_iCurrentState != DragonSpinJackpotPickemBonusRoundStates.FEATURE_INACTIVE) {
                _funcsSubstateExit[_iCurrentState].Invoke(fCurrentTime);
            }
            _iCurrentState = iNewState;
            if (_iCurrentState != DragonSpinJackpotPickemBonusRoundStates.FEATURE_INACTIVE) {
                _funcsSubstateEnter[_iCurrentState].Invoke(fCurrentTime);
            }
        }

        /// <summary>
        /// The revealed prize comes from the next entry of the prize list, not from iPrizeValue.
        /// The pearl touched only decides where the reveal is drawn.
        /// </summary>
        private void OnPickemPicked(int iPrizeID, int iPrizeValue, float fRevealDuration) {
            HydraPickemObject pickemObject = _list_PickemObjects[iPrizeID];
            // Draws in list order. BeginBonus reset the list after its pre-scan, so the live
            // reveals follow the same sequence it counted.
            _pickemPrize_Current = _list_JackpotPrizes.GetNext();
            _iCurrentPickedObjectId = iPrizeID;
            // Disables only this pearl, so it cannot be picked twice.
            pickemObject.SetButtonEnabled(false);

            TransitionToState(DragonSpinJackpotPickemBonusRoundStates.REVEAL_PICK);
        }

        #region Bonus Logic interface
        public long TotalBetAmount {
            get { return _iTotalBet; }
            set {
                _iTotalBet = value;
            }
        }


        /// <summary>
        /// The setter rewrites both meter texts immediately, so InitJackpotMetersSprites must have
        /// run first. Example: with set 0 and BetPerLine 5, the left meter shows 40000 × 5 = 200000
        /// pennies.
        /// </summary>
        public long BetPerLine {
            get { return _iBetPerLine; }
            set {
                _iBetPerLine = value;
                _sprites_Meter_Fonts[0].SetText(HydraUtil.GetFormattedNumberStringFromPennies(_iJackpotPays[_iSetTracker][0] * BetPerLine, true, BetPerLine >= 100, false));
                _sprites_Meter_Fonts[1].SetText(HydraUtil.GetFormattedNumberStringFromPennies(_iJackpotPays[_iSetTracker][1] * BetPerLine, true, BetPerLine >= 100, false));
            }
        }

        public float YPositionOfClip {
            get {
                return _sprite_TallyScreenWipe.GetMidPosition().y;
            }
        }

        public int CurrentJackpotBaseWinAmount {
            get { return _iCurrentJackpotWinBaseAmount; }
        }

        /// <summary>
        /// Fills the tally text as base win × bet per line. Example: base 2000 and playerBetPerLine
        /// 5 give 10000 pennies. Call it before the tally sequence writes its final text.
        /// </summary>
        public void CalculateFinalJackpotValue(long playerTotalBet, long playerBetPerLine) {
            // playerTotalBet does not enter the amount.
            long calculatedWin = playerBetPerLine * _iCurrentJackpotWinBaseAmount;
            _textSetter_Tally.Text = HydraUtil.GetFormattedNumberStringFromPennies(calculatedWin, true, BetPerLine >= 100, false);
        }

        public bool HasStarted {
            get { return !IsFinished; }
        }

        public bool IsFinished {
            get { return _iCurrentState == DragonSpinJackpotPickemBonusRoundStates.FEATURE_INACTIVE; }
        }

        /// <summary>
        /// No jackpot symbol never triggers and two or more always do. Exactly one defers to the
        /// math model's roll.
        /// </summary>
        public bool DidTrigger(HydraReelSet pearlReelset) {
            int symbolCount = pearlReelset.GetTotalNumberOfSymbolsOnReels((int)DragonSpinMajorSymbols.JACKPOT, false);
            if (symbolCount < 1) {
                return false;
            } else if (symbolCount > 1) {
                return true;
            }

            return _mathModel.ShouldJackpotTrigger();
        }

        /// <summary>
        /// Resets the picks, fetches a new prize list, and pre-scans it for the winning level
        /// before starting the intro.
        /// </summary>
        public void BeginBonus(float fTime) {
            ResetBonusLogic();

            _list_JackpotPrizes = _mathModel.GetJackpotPrizeList();
            _sprite_TallyScreenWipe.SetMidPosition(new PhantomPoint(0.5f, 1.0f));


            _action_ShowWinnerSequence = new SimultaneousAction();

            bExitFeature = false;
            // Counts levels in list order until one reaches three. Example: prizes 1, 0, 1, 2, 1
            // stop at the fifth entry with level 1 as the winner. If no level reaches three,
            // _iWinningJackpotLevel keeps its earlier value.
            while (_list_JackpotPrizes.HasNext()) {
                int iPick = (int)_list_JackpotPrizes.GetNext().iPrizeValue;
                int numberOfPicksForJackpot = ++_jackpotPickLevelCounts[iPick];
                if (numberOfPicksForJackpot >= PICKS_PER_JACKPOT) {
                    _iWinningJackpotLevel = iPick;
                    break;
                }
            }
            // The scan used the live counters, so they are cleared again before the reveals count
            // for real.
            ResetJackpotPickLevelCountDictionary();

            // Rewinds the list so OnPickemPicked draws from the first entry.
            _list_JackpotPrizes.Reset();
            _iCurrentJackpotWinBaseAmount = _mathModel.GetJackpotWinAmount(_iWinningJackpotLevel);

            TransitionToState(DragonSpinJackpotPickemBonusRoundStates.PEARLS_INTRO);
        }

        public void Interrupt() {
        }

        /// <summary>
        /// Returns pick objects, level counts and reveal sprites to their start state, and clears
        /// the current prize.
        /// </summary>
        public void ResetBonusLogic() {
            ResetPickemObjects();
            ResetJackpotPickLevelCountDictionary();
            ResetRevealGraphics();
            _pickemPrize_Current = null;
        }

        /// <summary>
        /// Each frame this updates the timeline sprite and every pick object, then runs the current
        /// state's update handler with the timeline's time. The handler lookup needs _iCurrentState
        /// to be a key of the update table.
        /// </summary>
        public void UpdateBonusLogic() {
            // Enforce the Stage's Cut-Off
            _timerSprite.Update();
            for (int i = 0; i < _list_PickemObjects.Count; i++) {
                _list_PickemObjects[i].Update();
            }

            // Update the current substate's logic
            _funcsSubstateUpdate[_iCurrentState].Invoke(_timerSprite.GetTimeMS());
        }
        #endregion

        #region Bonus Information Functions
        /// <summary>
        /// Gathers the visible jackpot symbols on the pearl overlay reels into a bonus win line and
        /// adds that line to the base reel set.
        /// </summary>
        public BonusInformation CreateBonusInformation(HydraReelSet reelset_PearlOverlay, HydraReelSet reelset_Base) {
            BonusInformation bonusInformation = new BonusInformation();

            bonusInformation.bNeedsToShowPaylineInfo = true; // set this to false if you don't want wins shown to the player!
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 99;
            bonusInformation.fTimeToShowTriggered = 0.0f;
            bonusInformation.fTimeToTransitionOutOf = 0.0f;

            // Checks every position, but keeps only jackpot symbols whose row lies within the
            // reel's rendered rows.
            HydraReelSetIterator iter = new HydraReelSetIterator(reelset_PearlOverlay, false);
            PhantomArrayList<HydraSymbol> symbolList = new PhantomArrayList<HydraSymbol>();

            while (iter.GetNext()) {
                if (iter.pSymbol.GetIndex() == (int)DragonSpinMajorSymbols.JACKPOT
                    && iter.iRowID >= reelset_PearlOverlay.GetReel(iter.iReelID).FirstRenderedRow
                    && iter.iRowID <= reelset_PearlOverlay.GetReel(iter.iReelID).LastRenderedRow) {

                    // Stops the collected symbols from animating before they are handed over.
                    iter.pSymbol.SetAnimationEnabled(false);

                    symbolList.Add(iter.pSymbol);
                }
            }

            // Takes the first collected symbol as the winning symbol, so at least one visible
            // jackpot symbol must be present.
            bonusInformation.line.SetWinningHydraSymbol(symbolList.At(0));
            bonusInformation.line.winningLineType = WinningLineTypes.BONUS;
            bonusInformation.line.SetSymbolsInPayline(symbolList);
            bonusInformation.line.iReelSet = reelset_PearlOverlay.GetReelSetID();
            bonusInformation.line.winningSymbolCount = symbolList.Count;
            bonusInformation.line.AddWinningSymbol((int)DragonSpinMajorSymbols.JACKPOT);

            reelset_Base.AddWinningLine(bonusInformation.line);

            return bonusInformation;
        }

        #endregion

        /// <summary>
        /// Gives a readable name for a state constant, with "invalid" for any value not listed.
        /// </summary>
        private string StateString(int iState) {
            switch (iState) {
                case DragonSpinJackpotPickemBonusRoundStates.CHECK_FOR_END:
                    return "check for end";
                case DragonSpinJackpotPickemBonusRoundStates.PEARLS_INTRO:
                    return "intro";
                case DragonSpinJackpotPickemBonusRoundStates.FEATURE_DEMO_OUTRO:
                    return "outro";
                case DragonSpinJackpotPickemBonusRoundStates.PEARLS_APPEAR:
                    return "pearls appear";
                case DragonSpinJackpotPickemBonusRoundStates.REVEAL_PICK:
                    return "reveal pick";
                case DragonSpinJackpotPickemBonusRoundStates.SHOW_TALLY:
                    return "show tally";
                case DragonSpinJackpotPickemBonusRoundStates.SHOW_WIN:
                    return "show win";
                case DragonSpinJackpotPickemBonusRoundStates.WAIT_FOR_PICK:
                    return "wait for pick";
                default:
                    return "invalid";
            }
        }
        public void OnDispose() {

        }

        #region METER THINGS

        /// <summary>
        /// Creates the meter sprites and pay tables and starts a repeating 15000 ms timer that
        /// rotates the meter sets. BetPerLine, SwitchToWinningInfoText and QueueFadeOnMeters all
        /// need this to have run.
        /// </summary>
        public void InitJackpotMetersSprites()
        {
            // Four sets of two adjacent levels. Each set's right slot is the next set's left slot,
            // except for set 3.
            _iJackpotPays = new int[4][];
            _sprites_Meter_Fonts = new PhantomSprite[2];
            _sprites_Meter_Logo = new PhantomSprite[2];
            _textures_Meters = new PhantomTexture[4][];
            _iSetTracker = 0;
            for(int i = 0; i < _textures_Meters.Length; ++i)
            {
                _textures_Meters[i] = new PhantomTexture[2];
                _iJackpotPays[i] = new int[2];

                switch(i)
                {
                    case 0:
                        _textures_Meters[i][0] = _assetMap.GetPhantomTextureFromJSON("JackpotMeter_Mega");
                        _textures_Meters[i][1] = _assetMap.GetPhantomTextureFromJSON("JackpotMeter_Maxi");
                        _iJackpotPays[i][0] = 40000;
                        _iJackpotPays[i][1] = 10000;
                    break;

                    case 1:
                        _textures_Meters[i][0] = _assetMap.GetPhantomTextureFromJSON("JackpotMeter_Maxi");
                        _textures_Meters[i][1] = _assetMap.GetPhantomTextureFromJSON("JackpotMeter_Major");
                        _iJackpotPays[i][0] = 10000;
                        _iJackpotPays[i][1] = 2000;
                    break;

                    case 2:
                        _textures_Meters[i][0] = _assetMap.GetPhantomTextureFromJSON("JackpotMeter_Major");
                        _textures_Meters[i][1] = _assetMap.GetPhantomTextureFromJSON("JackpotMeter_Minor");
                        _iJackpotPays[i][0] = 2000;
                        _iJackpotPays[i][1] = 1500;
                    break;

                    case 3:
                        _textures_Meters[i][0] = _assetMap.GetPhantomTextureFromJSON("JackpotMeter_Minor");
                        _textures_Meters[i][1] = _assetMap.GetPhantomTextureFromJSON("JackpotMeter_Mini");
                        _iJackpotPays[i][0] = 1500;
                        _iJackpotPays[i][1] = 500;
                    break;
                }
            }

            // Font i is placed at coordinate 99 + i and wraps to that rect's width.
            for (int i = 0; i < _sprites_Meter_Fonts.Length; ++i)
            {
                _sprites_Meter_Fonts[i] = PhantomSpriteFactory.CreateFontSprite(_assetMap.GetPhantomFont("Font1", _assetMap.string_ProgressiveFont), _assetMap.Coords.GetMidPoint(99 + i), 1.0f, string.Empty, _assetMap.Coords.GetRect(99 + i).w);
            }

            // The right-hand font and logo are drawn at 0.8 scale.
            _sprites_Meter_Fonts[1].SetScale(0.8f);

            _sprite_Meters = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.GetAeComposition(_assetMap.string_JackpotMeters_Layout_AECompData), _assetMap.Coords.GetMidPoint(0), 1.0f);

            _sprites_Meter_Logo[0] = PhantomSpriteFactory.CreateTextureSprite(_textures_Meters[0][0], _assetMap.Coords.GetMidPoint(101), 1.0f);
            _sprites_Meter_Logo[1] = PhantomSpriteFactory.CreateTextureSprite(_textures_Meters[0][1], _assetMap.Coords.GetMidPoint(102), 1.0f);
            _sprites_Meter_Logo[1].SetScale(0.8f);

            _assetMap.sprites_Rendering[4].Add(_sprite_Meters);
            _assetMap.sprites_Rendering[4].Add(_sprites_Meter_Fonts[0]);
            _assetMap.sprites_Rendering[4].Add(_sprites_Meter_Fonts[1]);
            _assetMap.sprites_Rendering[4].Add(_sprites_Meter_Logo[0]);
            _assetMap.sprites_Rendering[4].Add(_sprites_Meter_Logo[1]);

            _sprite_WinnerText = _assetMap.CreatePhantomSpriteFromAsset("Tally_Winner", 2, 4, 0.0f, new PhantomPoint(), "Font1");

            // Registers UpdateMeterTracker as the timer callback, then looks up and starts the
            // timer by its returned ID.
            int timerId = HydraTime.InitializeTimer(-1, UpdateMeterTracker);

            timer_SwitchJackpots = HydraTime.GetHydraTimerByID(timerId);
            timer_SwitchJackpots.StartTimer(15000, true);

        }

        /// <summary>
        /// Timer callback that moves to the next set, wrapping 3 back to 0, and queues the new
        /// logos and texts.
        /// </summary>
        private void UpdateMeterTracker()
        {
            float fTime = HydraTime.Time;

            _iSetTracker++;

            if(_iSetTracker >= _iJackpotPays.Length)
            {
                _iSetTracker = 0;
            }

            QueueChangeMeterLogoAndFont(fTime);
        }

        /// <summary>
        /// Fades the meter frame, both logos and both fonts from their current levels. Fading to
        /// exactly 0 stops the rotation timer, and any other level restarts it at 15000 ms.
        /// </summary>
        public void QueueFadeOnMeters(float fTime, float fFadeLevel, float fDuration = 0.0f)
        {
            _sprite_Meters.QueueFade(fTime, _sprite_Meters.GetFadeLevel(), fFadeLevel, fDuration);

            for(int i = 0; i < _sprites_Meter_Fonts.Length; ++i)
            {
                _sprites_Meter_Logo[i].QueueFade(fTime, _sprites_Meter_Logo[i].GetFadeLevel(), fFadeLevel, fDuration);
                _sprites_Meter_Fonts[i].QueueFade(fTime, _sprites_Meter_Fonts[i].GetFadeLevel(), fFadeLevel, fDuration);
            }

            if(fFadeLevel == 0.0f)
            {
                timer_SwitchJackpots.StopTimer(false);
            }
            else
            {
                timer_SwitchJackpots.StartTimer(15000.0f, true);
            }
        }

        /// <summary>
        /// Hides the meters, jumps to the set that shows the won level, places the winner label
        /// over that level's font, and fades the meters back in.
        /// </summary>
        public void SwitchToWinningInfoText(int iJackpotWon)
        {
            PhantomPoint position;
            float fScale = 0.8f;

            QueueFadeOnMeters(HydraTime.Time, 0.0f, 0.0f);

            // Levels 0 to 3 select the set with the same index and use the left font at 0.8 scale.
            // Any other level uses set 3 and the right font at 0.5.
            switch(iJackpotWon)
            {
                case 0:
                    _iSetTracker = 0;
                    position = _sprites_Meter_Fonts[0].GetMidPosition();
                    _iWinningFontIndex = 0;
                break;

                case 1:
                    _iSetTracker = 1;
                    position = _sprites_Meter_Fonts[0].GetMidPosition();
                    _iWinningFontIndex = 0;
                break;

                case 2:
                    _iSetTracker = 2;
                    position = _sprites_Meter_Fonts[0].GetMidPosition();
                    _iWinningFontIndex = 0;
                break;

                case 3:
                    _iSetTracker = 3;
                    position = _sprites_Meter_Fonts[0].GetMidPosition();
                    _iWinningFontIndex = 0;
                break;

                default:
                    _iSetTracker = 3;
                    position = _sprites_Meter_Fonts[1].GetMidPosition();
                    fScale = 0.5f;
                    _iWinningFontIndex = 1;
                break;
            }

            // Queued at the same time as the fade-out before it, so the swap lands while the
            // meters are hidden.
            QueueChangeMeterLogoAndFont(HydraTime.Time);

            _sprite_WinnerText.SetMidPosition(position);
            _sprite_WinnerText.SetScale(fScale);

            QueueFadeOnMeters(HydraTime.Time, 1.0f, 0.0f);
        }

        /// <summary>
        /// Queues, for both slots, the current set's texture and its pay × BetPerLine text,
        /// formatted from pennies.
        /// </summary>
        private void QueueChangeMeterLogoAndFont(float fTime)
        {
            for(int i = 0; i < _sprites_Meter_Fonts.Length; ++i)
            {
                _sprites_Meter_Logo[i].QueueChangeTexture(fTime, _textures_Meters[_iSetTracker][i]);
                _sprites_Meter_Fonts[i].QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(_iJackpotPays[_iSetTracker][i] * BetPerLine, true, BetPerLine >= 100, false));
            }
        }

        #endregion

        #region Timers
        /// <summary>
        /// Creates the two idle timers with callbacks. StartTimer is called on them later.
        /// </summary>
        private void InitIdleTimers() {
            _timer_IdlePearls = HydraTime.GetHydraTimerByID(HydraTime.InitializeTimer(-1, IdlePearlAnimations));
            _timer_IdleCounters = HydraTime.GetHydraTimerByID(HydraTime.InitializeTimer(-1, IdleCounterAnimations));
        }

        /// <summary>
        /// Each tick, every still-selectable pearl gets a 500 ms fade up to 0.25 and a 500 ms fade
        /// back down, matching the 1000 ms period it is started with.
        /// </summary>
        private void IdlePearlAnimations() {
            for (int i = 0; i < _sprites_PearlRevealIdle.Length; i++) {
                
                if (_list_PickemObjects[i].GetButtonEnabled()) {                    
                    _sprites_PearlRevealIdle[i].QueueFade(HydraTime.Time, 0.0f, 0.25f, 500);
                    _sprites_PearlRevealIdle[i].QueueFade(HydraTime.Time + 500, 0.25f, 0.0f, 500);
                }
            }
        }

        /// <summary>
        /// Uses the loop index as the level key, pulsing the counter of any level with more than
        /// one reveal.
        /// </summary>
        private void IdleCounterAnimations() {
            for (int i = 0; i < _jackpotPickLevelCounts.Count; i++) {
                if (_jackpotPickLevelCounts[i] > 1) {                    
                    _sprites_IdleCounters[i].QueueFade(HydraTime.Time, 0.0f, 1.0f, 500.0f);
                    _sprites_IdleCounters[i].QueueFade(HydraTime.Time + 500, 1.0f, 0.0f, 500.0f);
                }
            }
        }
        #endregion

        #region Substate Functions
        // All the substate functions for state changes! //
        private float EnterIntroSubstate(float fStartTime) {
            // Resets the right dragon, queues the intro from the transition time, and schedules
            // its sounds at fixed offsets. The timeline marker goes at the intro's end, so the
            // update moves on when the intro finishes.
            float fCurrentTime = fStartTime;

            _sprite_DragonRight.SetMidPosition(_point_DragonStart);
            _sprite_DragonRight.StopAnimation();
            _action_IntroSequence.QueueAction(new QueuedActionTimeInfo(fCurrentTime));

            // At 12613 ms the transition sample fades out over 250 ms and the looping pick pad
            // fades in.
            _sprite_DragonRight.QueueFadeOutSound(fCurrentTime + 12613.0f, 250.0f, _assetMap.sample_Prog_Trans_PT9, false);
            _sprite_DragonRight.QueueFadeInSound(fCurrentTime + 12613.0f, 150.0f, _assetMap.sample_PickLoop_Pad, true, 100);

            _sprite_DragonRight.QueuePlaySound(fCurrentTime + 9250, _assetMap.sample_10_SCR1_DoorSlamToPickFG);

            fCurrentTime += _action_IntroSequence.TimeInfo.Duration;
            _timerSprite.QueueDummyAction(fCurrentTime, 0);
            return fCurrentTime - fStartTime;
        }

        /// <summary>
        /// Moves on to the pearls appearing once the intro's timeline marker is reached.
        /// </summary>
        private void UpdateIntroSubstate(float fCurrentTime) {
            if (_timerSprite.ActionsComplete()) {
                TransitionToState(DragonSpinJackpotPickemBonusRoundStates.PEARLS_APPEAR);
            }
        }

        private float ExitIntroSubstate(float fStartTime) {
            float fCurrentTime = fStartTime;

            return fCurrentTime - fStartTime;
        }

        /// <summary>
        /// Plays the board fade-in and pick number intros, then marks the timeline at its end.
        /// </summary>
        private float EnterStageAppearSubstate(float fStartTime) {
            float fCurrentTime = fStartTime;

            _action_StageEnter.QueueAction(new QueuedActionTimeInfo(fCurrentTime));

            fCurrentTime += _action_StageEnter.TimeInfo.Duration;
            _timerSprite.QueueDummyAction(fCurrentTime, 0);
            return fCurrentTime - fStartTime;
        }

        private void UpdateStageAppearSubstate(float fCurrentTime) {
            if (_timerSprite.ActionsComplete()) {
                TransitionToState(DragonSpinJackpotPickemBonusRoundStates.WAIT_FOR_PICK);
            }
        }

        /// <summary>
        /// Buttons become active only as this state exits, so no pick can land before the stage has
        /// fully appeared.
        /// </summary>
        private float ExitStageAppearSubstate(float fStartTime) {
            float fCurrentTime = fStartTime;

            for (int i = 0; i < _list_PickemObjects.Count; ++i) {
                _list_PickemObjects[i].ActivateButton();
            }

            // Starts the idle glow pulses on the selectable pearls.
            _timer_IdlePearls.StartTimer(1000.0f, true);

            return fCurrentTime - fStartTime;
        }

        /// <summary>
        /// Starts the pick number fade-out. No timeline marker is queued, because this state ends
        /// on a pick or instaspin, not on time.
        /// </summary>
        private float EnterWaitForPickSubstate(float fStartTime) {
            float fCurrentTime = fStartTime;

            _action_WaitForPick.QueueAction(new QueuedActionTimeInfo(fCurrentTime));

            return fCurrentTime - fStartTime;
        }

        /// <summary>
        /// With instaspins on, all buttons are disabled and the state jumps straight to the win
        /// display without any reveals. Otherwise only OnPickemPicked leaves this state.
        /// </summary>
        private void UpdateWaitForPickSubstate(float fCurrentTime) {
            if (_bInstaSpinsEnabled) {
                for (int i = 0; i < _list_PickemObjects.Count; ++i) {
                    _list_PickemObjects[i].SetButtonEnabled(false);
                }
                int iState = DragonSpinJackpotPickemBonusRoundStates.SHOW_WIN;
                TransitionToState(iState);
            }
        }

        private float ExitWaitForPickSubstate(float fStartTime) {
            float fCurrentTime = fStartTime;

            return fCurrentTime - fStartTime;
        }

        /// <summary>
        /// Counts the reveal for its level, shows it over the picked pearl, and queues its chosen
        /// or unchosen end animation and its scoreboard step. A third reveal of a level ends
        /// picking.
        /// </summary>
        private float EnterRevealPickSubstate(float fStartTime) {
            float fCurrentTime = fStartTime;

            int iPrizeValue = (int)_pickemPrize_Current.iPrizeValue;
            int iJackpotLevelCount;
            iJackpotLevelCount = ++_jackpotPickLevelCounts[iPrizeValue];

            // Example: the first reveal of level 3 uses slot 3 × 3 + 0 = 9.
            int nRevealSpriteArrayIndex = iPrizeValue * PICKS_PER_JACKPOT + (iJackpotLevelCount - 1);

            PlayRevealAnim(iPrizeValue, nRevealSpriteArrayIndex);

            // Non-winning reveals dim at the end and the winning level pulses. The animations are
            // only collected now and play together in EnterShowWinningsSubstate.
            if (iPrizeValue != _iWinningJackpotLevel) {
                SetupUnchosenAnimation(iPrizeValue, nRevealSpriteArrayIndex);
            } else {
                SetupChosenAnimation(iPrizeValue, nRevealSpriteArrayIndex);
            }

            UpdateScoreboard(iJackpotLevelCount, fCurrentTime);

            // The second reveal of any level starts the anticipation loop. The third sets the exit
            // flag and disables every button, leaving the remaining pearls unpicked.
            if (iJackpotLevelCount == 2) {
                UpdateJackpotAnticipationMusic();
            } else if (iJackpotLevelCount >= 3) {
                bExitFeature = true;
                for (int i = 0; i < _list_PickemObjects.Count; ++i) {
                    _list_PickemObjects[i].SetButtonEnabled(false);
                }
            }

            return fCurrentTime - fStartTime;
        }

        /// <summary>
        /// Tints the reveal pearl from its reveal colour to its unchosen colour and greys its label
        /// from white to 0.4.
        /// </summary>
        private void SetupUnchosenAnimation(int iJackpotIndex, int nRevealSpriteArrayIndex) {
            IQueuedAction shiftPearlColor = new ColorChangeAction(_sprite_PearlReveal[nRevealSpriteArrayIndex], _assetMap.pearlRevealColors[iJackpotIndex].Clone(), _assetMap.pearlUnchosenColors[iJackpotIndex].Clone());
            IQueuedAction fadeRevealText = new ColorChangeAction(_sprite_PearlRevealTexts[nRevealSpriteArrayIndex], new PhantomColor(1.0f, 1.0f, 1.0f), new PhantomColor(0.4f, 0.4f, 0.4f));
            _action_ShowWinnerSequence.AddAction(shiftPearlColor, true);
            _action_ShowWinnerSequence.AddAction(fadeRevealText, false);
        }

        /// <summary>
        /// Builds three pulses on the winning reveal. Each pulse grows the pearl and particle by
        /// 1.25 over 100 ms, bounces the label, settles to a larger size, then waits 1350 ms.
        /// </summary>
        private void SetupChosenAnimation(int iJackpotIndex, int nRevealSpriteArrayIndex) {
            PhantomSprite reveal = _sprite_PearlReveal[nRevealSpriteArrayIndex];
            PhantomSprite revealText = _sprite_PearlRevealTexts[nRevealSpriteArrayIndex];
            PhantomSprite revealParticle = _sprites_PearlRevealParticle[nRevealSpriteArrayIndex];

            // Reads the scales the sprites have now. With the pearl at 0.5, the first pulse goes
            // 0.5 → 0.625 then settles to 0.55, and the second goes 0.55 → 0.6875 then settles to
            // 0.605.
            float fStartScaleReveal = reveal.GetScale();
            float fEndScaleReveal = fStartScaleReveal * 1.25f;
            float fStartScaleReveaText = revealText.GetScale();
            float fEndScaleReveaText = fStartScaleReveaText * 1.25f;
            float fStartScaleParticle = revealParticle.GetScale();
            float fEndScaleParticle = fStartScaleParticle * 1.25f;
            float fDuration = 100.0f;
            float fDurationWait = 1350.0f;
            float fRevealScale = 1.1f;
            float fParticleScale = 1.25f;

            // The pulses run back to back inside this sequence. The whole sequence is then added
            // to the shared winner action.
            ConsecutiveAction consecutive = new ConsecutiveAction();
            ConsecutiveAction revealTextConsecutive;
            for (int i = 0; i < SHOW_WINNER_PULSES; ++i) {
                // INHALE //
                SimultaneousAction inhale = new SimultaneousAction();
                inhale.AddAction(new SpriteScaleAction(reveal, fStartScaleReveal, fEndScaleReveal, fDuration), true);
                inhale.AddAction(new SpriteScaleAction(revealParticle, fStartScaleParticle, fEndScaleParticle, fDuration), true);
                inhale.AddAction(new StartAnimationAction(revealParticle, revealParticle.GetPhantomParticleSystem().GetEstimatedDuration()), true);

                revealTextConsecutive = new ConsecutiveAction();
                revealTextConsecutive.Enqueue(new SpriteScaleAction(revealText, fStartScaleReveaText, fEndScaleReveaText * 1.25f, 150.0f), 150.0f);
                revealTextConsecutive.Enqueue(new SpriteScaleAction(revealText, fEndScaleReveaText * 1.25f, fStartScaleReveaText * 0.95f, 150.0f), 150.0f);
                revealTextConsecutive.Enqueue(new SpriteScaleAction(revealText, fStartScaleReveaText * 0.95f, fEndScaleReveaText, 150.0f), 150.0f);
                inhale.AddAction(revealTextConsecutive, true);
                consecutive.Enqueue(inhale, fDuration);

                // Hold //
                fStartScaleReveal *= fRevealScale;
                // After each pulse the pearl's resting scale grows by 1.1 and the particle's by
                // 1.25, so later pulses start larger.
                fStartScaleParticle *= fParticleScale;
                SimultaneousAction hold = new SimultaneousAction();
                hold.AddAction(new SpriteScaleAction(reveal, fEndScaleReveal, fStartScaleReveal, fDuration), true);
                hold.AddAction(new SpriteScaleAction(revealParticle, fEndScaleParticle, fStartScaleParticle, fDuration), true);
                consecutive.Enqueue(hold, fDuration);

                // Wait //
                consecutive.Enqueue(new WaitAction(fDurationWait), fDurationWait);

                // The peak scales grow by the same factors, keeping each inhale above the new
                // resting scale.
                fEndScaleReveal *= fRevealScale;
                fEndScaleParticle *= fParticleScale;
            }

            _action_ShowWinnerSequence.AddAction(consecutive, true);
        }

        /// <summary>
        /// Shows the reveal pearl, label and particle over the picked pearl's centre and plays the
        /// level's jackpot sample.
        /// </summary>
        private void PlayRevealAnim(int iJackpotValue, int nRevealSpriteArrayIndex) {
            PhantomSprite reveal = _sprite_PearlReveal[nRevealSpriteArrayIndex];
            reveal.SetFadeLevel(1.0f);
            reveal.SetMidPosition(_pickemDrawCoords[_iCurrentPickedObjectId].Center());

            PhantomSprite revealText = _sprite_PearlRevealTexts[nRevealSpriteArrayIndex];
            revealText.SetFadeLevel(1.0f);
            revealText.SetColor(new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
            revealText.SetMidPosition(_pickemDrawCoords[_iCurrentPickedObjectId].Center());
            // The label pops from 0 to 1.25, back to 0.95, then to 1.0, in three 150 ms steps.
            revealText.QueueScale(HydraTime.Time, 0, 1.25f, 150.0f);
            revealText.QueueScale(HydraTime.Time + 150.0f, 1.25f, 0.95f, 150.0f);
            revealText.QueueScale(HydraTime.Time + 300.0f, 0.95f, 1.0f, 150.0f);

            PhantomSprite revealParticle = _sprites_PearlRevealParticle[nRevealSpriteArrayIndex];
            revealParticle.SetFadeLevel(1.0f);
            revealParticle.StartAnimation();
            revealParticle.SetMidPosition(_pickemDrawCoords[_iCurrentPickedObjectId].Center());

            // Slot index / 3 gives the level, so each level has its own sample.
            _assetMap.samples_Pick_Jackpot[nRevealSpriteArrayIndex / 3].Play();
        }

        /// <summary>
        /// Plays the scoreboard animation for the nth reveal of the current level. A level's second
        /// reveal starts the counter glow.
        /// </summary>
        private void UpdateScoreboard(int iPicksMadeOfJackpot, float fTime) {
            int iCounterID = iPicksMadeOfJackpot - 1;
            int pickEmValue = (int)_pickemPrize_Current.iPrizeValue;
            // Example: the second reveal of level 2 plays entry [2][1]. There are only three
            // entries per level, which the third-reveal exit keeps within range.
            IQueuedAction updateArrow = _actions_ScoreboardPearls[pickEmValue][iCounterID];

            updateArrow.QueueAction(new QueuedActionTimeInfo(fTime));

            if (iPicksMadeOfJackpot == 2) {
                StartScoreboardGlowing(pickEmValue);
            } else if (iPicksMadeOfJackpot > 2) {
                StopScoreboardGlowing();
            }
        }

        /// <summary>
        /// Starts the counter pulse timer at 1250 ms. IdleCounterAnimations picks which levels
        /// pulse from the counts, so the ID is not needed here.
        /// </summary>
        private void StartScoreboardGlowing(int iJackpotId) {
            _timer_IdleCounters.StartTimer(1250.0f, true);
        }

        private void StopScoreboardGlowing() {
        }

        /// <summary>
        /// Picks a random pick sequence sample without repeats, rewinds any that are playing, and
        /// sets the chosen one to loop with a 250 ms fade-in.
        /// </summary>
        private void UpdateJackpotAnticipationMusic() {
            int iStepSoundId = _rwor_PickSequence.GetNextIndex();

            for (int i = 0; i < _assetMap.samples_Pick_Sequence.Length; i++) {
                if (_assetMap.samples_Pick_Sequence[i].IsPlaying()) {
                    _assetMap.samples_Pick_Sequence[i].SetCurrentPosMS(0);
                }
            }

            _assetMap.samples_Pick_Sequence[iStepSoundId].SetLoops(true);
            _assetMap.samples_Pick_Sequence[iStepSoundId].SetFadeIn(250);
        }

        /// <summary>
        /// Moves to the end check when the timeline is clear. Reveal entry queues no marker, so
        /// this normally follows on the next update.
        /// </summary>
        private void UpdateRevealPickSubstate(float fCurrentTime) {
            if (_timerSprite.ActionsComplete()) {
                TransitionToState(DragonSpinJackpotPickemBonusRoundStates.CHECK_FOR_END);
            }
        }

        private float ExitRevealPickSubstate(float fStartTime) {
            float fCurrentTime = fStartTime;

            return fCurrentTime - fStartTime;
        }

        /// <summary>
        /// When the exit flag is set, holds for 1000 ms before the win display. Otherwise it adds
        /// no delay.
        /// </summary>
        private float EnterCheckForEndSubstate(float fStartTime) {
            float fCurrentTime = fStartTime;
            if (HaveAllPicksBeenMade()) {
                fCurrentTime += 1000.0f;
                _timerSprite.QueueDummyAction(fCurrentTime, 0);
            }

            return fCurrentTime - fStartTime;
        }

        private bool HaveAllPicksBeenMade() {
            // Player has made 3 of the same pick type, now the player can move on (skipping all remaining picks)
            return bExitFeature;
        }

        private void UpdateCheckForEndSubstate(float fCurrentTime) {
            if (_timerSprite.ActionsComplete()) {
                // The exit flag decides whether to show the win or return to waiting for another
                // pick.
                int iState = HaveAllPicksBeenMade() ? DragonSpinJackpotPickemBonusRoundStates.SHOW_WIN : DragonSpinJackpotPickemBonusRoundStates.WAIT_FOR_PICK;
                TransitionToState(iState);
            }
        }

        private float ExitCheckForEndSubstate(float fStartTime) {
            float fCurrentTime = fStartTime;

            return fCurrentTime - fStartTime;
        }

        /// <summary>
        /// Switches the meters to the won level, stops the idle pulses and pick music, and pulses
        /// the winner label and meter twice. It then plays all the collected reveal animations plus
        /// the winning counter chaser, and marks the timeline 500 ms before that action's end.
        /// </summary>
        private float EnterShowWinningsSubstate(float fStartTime) {
            float fCurrentTime = fStartTime;
            float fDurationCounter = 0;

            SwitchToWinningInfoText(_iWinningJackpotLevel);
            _timer_IdlePearls.StopTimer(false);
            _timer_IdleCounters.StopTimer(false);

            for (int i = 0; i < _assetMap.samples_Pick_Sequence.Length; i++) {
                _assetMap.samples_Pick_Sequence[i].SetFadeOut(250);
            }

            _assetMap.sample_DS_Pickend_V2.Play();
            _assetMap.sample_PickLoop_Pad.SetFadeOut(4000);

            // Two rounds 3000 ms apart. In each, the winning meter font fades out over 500 ms and
            // back in at 2500 ms while the winner label pulses.
            for(int i = 0; i < 2; ++i)
            {
                QueueScaleForMeters(fCurrentTime + fDurationCounter, _sprite_WinnerText);
                _sprites_Meter_Fonts[_iWinningFontIndex].QueueFade(fCurrentTime + fDurationCounter, 1.0f, 0.0f, 500.0f);
                _sprites_Meter_Fonts[_iWinningFontIndex].QueueFade(fCurrentTime + fDurationCounter + 2500.0f, 0.0f, 1.0f, 150.0f);

                fDurationCounter += 3000.0f;
            }

            // The chaser for the winning level is added last, so it plays alongside the reveal
            // animations.
            _action_ShowWinnerSequence.AddAction(new FadeSpriteQueuedAction(_sprites_CounterChaser[_iWinningJackpotLevel], 0.0f, 1.0f), false);
            _action_ShowWinnerSequence.AddAction(new StartAnimationAction(_sprites_CounterChaser[_iWinningJackpotLevel]), false);
            _action_ShowWinnerSequence.QueueAction(new QueuedActionTimeInfo(fCurrentTime));

            fCurrentTime += _action_ShowWinnerSequence.TimeInfo.Duration - 500;
            _timerSprite.QueueDummyAction(fCurrentTime, 0);
            return fCurrentTime - fStartTime;
        }

        /// <summary>
        /// Pops the sprite in from 0 and fades it out at 2500 ms. With scale s = 0.8 it goes 0 →
        /// 0.96 → 0.76 → 0.84 → 0.8 over 500, 500, 1000 and 500 ms, then to 0 over 150 ms.
        /// </summary>
        private void QueueScaleForMeters(float fTime, PhantomSprite sprite) {
            float fDelta = sprite.GetScale();
            float fNextScale = fDelta;
            float oldScale = fNextScale;
            float fDuration = 2500.0f;

            sprite.QueueFade(fTime, 0.0f, 1, 0f);
            // Peak is 1.2 × s. The dip below it is 0.95 × s, and fNextScale is later reused for
            // 1.05 × s.
            fNextScale += fNextScale * 0.2f;
            oldScale -= fDelta * 0.05f;
            sprite.QueueScale(fTime, 0.0f, fNextScale, 500.0f);
            sprite.QueueScale(fTime + 500, fNextScale, oldScale, 500.0f);
            fNextScale = fDelta + fDelta * 0.05f;
            sprite.QueueScale(fTime + 1000f, oldScale, fNextScale, 1000.0f);
            sprite.QueueScale(fTime + 2000f, fNextScale, fDelta, 500.0f);
            sprite.QueueScale(fTime + fDuration, fDelta, 0f, 150f);
            sprite.QueueFade(fTime + fDuration, 1, 0f, 150f);

        }

        private void UpdateShowWinningsSubstate(float fCurrentTime) {
            if (_timerSprite.ActionsComplete()) {
                TransitionToState(DragonSpinJackpotPickemBonusRoundStates.SHOW_TALLY);
            }
        }

        private float ExitShowWinningsSubstate(float fStartTime) {
            float fCurrentTime = fStartTime;

            return fCurrentTime - fStartTime;
        }

        /// <summary>
        /// Fades in the fountain, plays the tally text sequence, then adds the tally intro
        /// animatic, a fixed 1850 ms and the outro animatic, queuing the clip wipe 50 ms after the
        /// outro starts.
        /// </summary>
        private float EnterShowTallySubstate(float fStartTime) {
            float fCurrentTime = fStartTime;
            float fCurOffset = 0.0f;

            _sprite_TallyFounation.QueueFade(fCurrentTime, 0.0f, 1.0f);

            QueuedActionTimeInfo tallyConsecutiveTimeInfo = new QueuedActionTimeInfo(fCurrentTime);
            _action_TallySequence.QueueAction(tallyConsecutiveTimeInfo);
            fCurOffset += _action_TallySequence.TimeInfo.Duration;

            // The three frame counts are converted to durations before being handed to the intro
            // animatic.
            fCurOffset += _assetMap.PlayTallyIntroAnimatic(_sprite_Tally, _sprite_TallyFounation, HydraTime.CalculateDurationOverFrames(8.0f),  HydraTime.CalculateDurationOverFrames(10.0f), HydraTime.CalculateDurationOverFrames(4.0f));
            fCurOffset += 1850f;

            _assetMap.PlayTallyOutroJackpotClipWipe(fCurOffset + 50f, _sprite_TallyScreenWipe);
            fCurOffset += _assetMap.PlayTallyOutroAnimatic(fCurOffset, _sprite_Tally);

            fCurrentTime += fCurOffset;
            // The marker sits at the end of the summed durations, with 1500 passed as its second
            // argument.
            _timerSprite.QueueDummyAction(fCurrentTime, 1500);
            return fCurrentTime - fStartTime;
        }

        private void UpdateShowTallySubstate(float fCurrentTime) {
            if (_timerSprite.ActionsComplete()) {
                TransitionToState(DragonSpinJackpotPickemBonusRoundStates.FEATURE_DEMO_OUTRO);
            }
        }

        private float ExitShowTallySubstate(float fStartTime) {
            float fCurrentTime = fStartTime;

            return fCurrentTime - fStartTime;
        }

        /// <summary>
        /// Starts the ambient fade-out and the delayed stage exit from the same time info. The
        /// timeline marker follows the ambient fade only, so the state can end while the stage exit
        /// is still running.
        /// </summary>
        private float EnterOutroSubstate(float fStartTime) {
            float fCurrentTime = fStartTime;

            QueuedActionTimeInfo timeInfo = new QueuedActionTimeInfo(fCurrentTime);
            _action_OutroSequence.QueueAction(timeInfo);
            _action_StageExit.QueueAction(timeInfo);

            fCurrentTime += _action_OutroSequence.TimeInfo.Duration;
            _timerSprite.QueueDummyAction(fCurrentTime, 0);
            return fCurrentTime - fStartTime;
        }

        /// <summary>
        /// Returns the round to FEATURE_INACTIVE. Once there, IsFinished is true and
        /// TransitionToState runs no enter handler.
        /// </summary>
        private void UpdateOutroSubstate(float fCurrentTime) {
            if (_timerSprite.ActionsComplete()) {
                TransitionToState(DragonSpinJackpotPickemBonusRoundStates.FEATURE_INACTIVE);
            }
        }

        /// <summary>
        /// Nothing to undo, so it reports zero extra duration.
        /// </summary>
        private float ExitOutroSubstate(float fStartTime) {
            return 0;
        }
        #endregion
    }
}
