/*
 * Runs a thirty-line slot game with two reel sets on top of HydraReelSlotGame: reel set 0 for base
 * spins and reel set 1 for free spins, plus a random wild coin drop, a two-stage pick bonus and a
 * ten-spin free-spin feature. As each reel lands, HandleReelLandedEvent counts symbol 12 (scatter)
 * and symbol 11 (pick), drives the anticipation effect and stops the next reel.
 * AddPrePayBonusRoundsToQueue turns those counts into numbered bonus entries, which the overridden
 * InitBonus and UpdateBonus dispatch by bonus ID. Each bonus queues timed fades, animations and
 * sounds on sprites, and its update step polls a timer (pSprite_Timer, the info-bubble timer or a
 * pick timer) before calling CheckPayoutStatus to advance the queue. Pick state, symbol counts and
 * dropped-wild symbols live in shared fields, so ResetPickemData and ResetSpinBasedVariables must
 * run between bonuses and between spins.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LuckyTreeHD
{
    /// <summary>
    /// IL2CPP is told to leave out null, array-bounds and divide-by-zero checks for this class, so
    /// indexes into the pick arrays, the symbol arrays and the sample arrays must stay in range
    /// without a runtime check to catch them.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class LuckyTreeHDSlotGame : HydraReelSlotGame
	{
		#region LuckyT Class Variables
		/// <summary>
		/// Fade levels used throughout: 0 is hidden and 1 is fully shown; the half value is the
		/// shared centre point for sprites positioned by their middle.
		/// </summary>
		private const float _FLOAT0 = 0.0f;
		private const float _FLOAT1 = 1.0f;
		private const float _FLOAT_HALF = 0.5f;
		/// <summary>
		/// Milliseconds a dropped coin takes to travel from above its reel down to the symbol it
		/// turns wild.
		/// </summary>
		private const float _RANDOM_WILD_DROP = 800.0f;
		/// <summary>
		/// Milliseconds from the start of a wild drop to the symbol swap; also the delay before
		/// unpicked pick prizes are revealed and the default trigger and transition-out time for
		/// some bonuses.
		/// </summary>
		private const float _TRANS_TIME = 2000.0f;
		/// <summary>
		/// Standard fade length in milliseconds, also used as padding between steps when building
		/// timelines.
		/// </summary>
		private const float _FADE_INOUT = 1000;
		/// <summary>
		/// Milliseconds the congratulations bubble stays up; also the info timer length for the
		/// pick-match bubble and part of the pick trans-out timer.
		/// </summary>
		private const float _CONGRATS_BUBBLE_DISPLAYED = 5000;
		/// <summary>
		/// Default milliseconds an info bubble stays fully shown before it fades out.
		/// </summary>
		private const float _INFO_BUBBLE_DISPLAYED = 3000;
		/// <summary>
		/// Spins awarded by a fresh free-spin trigger; the next constant is the number added by
		/// each retrigger.
		/// </summary>
		private const int _FREESPIN_DEFAULT = 10;
		private const int _FREESPIN_RETRIGGER = 10;
		/// <summary>
		/// Holds every composition, texture, font, sample and coordinate used below; it is built in
		/// InitAssetBundles, so anything that reads it has to run after that.
		/// </summary>
		private LuckyTreeHDAssetMap assetMap_LuckyTree;
		/// <summary>
		/// Never drawn: dummy actions queued on it act as a timer, and UpdateBonusCheck and the
		/// free-spin update steps wait for ActionsComplete before moving the bonus queue on.
		/// </summary>
		private PhantomSprite pSprite_Timer = new PhantomSprite();
		/// <summary>
		/// Length in milliseconds of the transition last set up by QueueTransition; it keeps its
		/// previous value when the current bonus has no transition of its own.
		/// </summary>
		private float PlayingTransitionDuration = 0;
		/// <summary>
		/// Reel and row positions picked for the current wild drop; kept after the drop so
		/// ResetCoinDroppedSymbolAEComp can restore those symbols on the next spin.
		/// </summary>
		private PhantomArrayList<SlotSymbolPosition> pList_RandomWildPositions = new PhantomArrayList<SlotSymbolPosition>();
		/// <summary>
		/// Only filled when a drop is animated, so a non-empty list is the signal
		/// ResetCoinDroppedSymbolAEComp uses to restore symbols.
		/// </summary>
		private PhantomArrayList<PhantomSprite> pList_RandomWildsDropped = new PhantomArrayList<PhantomSprite>(); //List of Random Wilds created
		
		//Transition Sprites/Variables
		private PhantomSprite pSprite_Flowers_Transition;
		/// <summary>
		/// Points at whichever transition QueueTransition chose for the current bonus, or null;
		/// UpdateGame and RenderGameOverlay skip it when null.
		/// </summary>
		private PhantomSprite pSprite_TransitonPlaying;
		private PhantomSprite pSprite_Trans_DoorClose;
		private PhantomSprite pSprite_Trans_DoorOpen;
		private PhantomSprite pSprite_Trans_DoorClose_Open;
		
		//Background Sprites
		private PhantomSprite pSprite_BG_Back;
		/// <summary>
		/// Free-spin background, created hidden; CalibrateFreeSpinsInternal and
		/// CalibrateNormalSpinsInternal swap it with the base background using zero-length fades.
		/// </summary>
		private PhantomSprite pSprite_FS_Back;
		private PhantomSprite pSprite_BO_Back;
		private PhantomSprite pSprite_Tree;
		/// <summary>
		/// Effect shown over the reel that is about to land; StartAnticipation moves it to a
		/// coordinate point and shows it, StopAnticipation hides it.
		/// </summary>
		private PhantomSprite pSprite_Anticipation;

		/// Anticipation to those bonus symbols
		private bool bIsAnticipating;
		
		//Info Bubbles Created
		private PhantomSprite pSprite_Info_Bubble;
		private PhantomSprite pSprite_Info_Congrats; //Info Bubble for Bonus Totals
		private PhantomSprite pSprite_Info_Pickone; //Info Bubble for First Cat Found
		private PhantomSprite pSprite_Info_Match; //Info Bubble for 2+ Cats Found
		private PhantomSprite pSprite_Info_Retrigger; //Info Bubble for Free Spins Retrigger
		/// <summary>
		/// Started by QueueInfoBubble; the pick update steps enable their buttons only after it is
		/// done while bInfoBubblePlaying is still set.
		/// </summary>
		private PhantomSimpleTimer infoBubble_Timer = new PhantomSimpleTimer();
		/// <summary>
		/// Cleared right after the buttons are enabled, so that enabling runs once per bubble.
		/// </summary>
		private bool bInfoBubblePlaying;
		
		/// <summary>
		/// Indexed by symbol ID 0 to 12; the base set is built from the main array and the
		/// free-spin set from the free array, with the same ranks and pays but different
		/// animations.
		/// </summary>
		private HydraSymbol[] pSymbols_MainSymbols;
		private HydraSymbol[] pSymbols_FreeSymbols;

		/// <summary>
		/// These sprites are never drawn; they carry queued sound actions, and UpdateGame ticks
		/// each of them every frame so the sounds fire on time.
		/// </summary>
		private PhantomSprite pSprite_TransSoundController = new PhantomSprite();
		private PhantomSprite pSprite_PickemSoundController = new PhantomSprite();
		private PhantomSprite pSprite_FSSoundController = new PhantomSprite();
		private PhantomSprite pSprite_CymbalSound = new PhantomSprite();
		private PhantomSprite pSprite_CongratsSound = new PhantomSprite();
		
		//** MAIN FREE SPIN TRANSITION VARIABLE
		private bool bCompletedFreeSpins;
		/// <summary>
		/// Counts of symbol 12 on base spins, symbol 11 on base spins and symbol 12 during free
		/// spins, summed reel by reel in CheckForPickemBonusSymbolLanding; three or more queue the
		/// matching bonus, and ResetSpinBasedVariables zeroes all three.
		/// </summary>
		private int bonus_FreeSpinSymbolCount = 0;
		private int bonus_PickemCatSymbolCount = 0;
		private int bonus_FreeSpinReTriggerCount = 0;

        /// <summary>
        /// Picks left in the symbol pick round: set to the sphere prize, decremented on each pick;
        /// the round ends when it reaches zero.
        /// </summary>
        private long _iNumberOfPickemsWon;

		#region Pickem Catnip Animal Specific Variables
		/// <summary>
		/// Picks already made in the current round, shown by pSprite_FontPickemPlayed.
		/// </summary>
		private int _iNumberOfPickemsPlayed = 0;
		/// <summary>
		/// Hit count per pick symbol type, five types indexed by prize value; it selects the pay
		/// step each pick awards and which pay font gets highlighted.
		/// </summary>
		private int[] _iNumOfPickemSymbolsHit;
		
		//Pickem Catnip Animal Screen
		private PhantomSprite pSprite_PickemDoorClosedBG;
		
		//Pickem Catnip Animal Background
		private PhantomSprite pSprite_PickemSphereBG;
		private PhantomSprite[] pSprites_PickemSpheresOpen;

		//Catnip Animal Count Pay Amounts
		private PhantomSprite[][] pSprites_PickemPayAmountFonts;
		/// <summary>
		/// One highlight box per symbol type, moved over the pay step that was matched most
		/// recently.
		/// </summary>
		private PhantomSprite[] pSprites_PickemPayHighlightBoxes;
		/// <summary>
		/// Five payout tables, one per symbol type, computed from the total bet when the pick
		/// objects are built.
		/// </summary>
		private PhantomArrayList<LuckyTreeHDPickemPayObject> PickemPayoutCalculated;
		/// <summary>
		/// Width the pay-table fonts are fitted within: 90% of the width of rect 66.
		/// </summary>
		private float pickemPayWidth;
		/// <summary>
		/// Index in pList_PickemSymbols of the last object picked; PickemSymbolsDraw draws it a
		/// second time so it sits on top.
		/// </summary>
		private int _iPickemSymbolPicked = 0;
		#endregion
		
		//Pickem Catnip Animal Spheres and Cat Objects
		private PhantomArrayList<HydraPickemObject> pList_PickemSpheres = new PhantomArrayList<HydraPickemObject>();
		private PhantomPickemPrizeList ListPrizesSpheres;//saves the prize list to be used later
		private PhantomArrayList<HydraPickemObject> pList_PickemSymbols = new PhantomArrayList<HydraPickemObject>();
		private PhantomSimpleTimer pickemSpheres_TimerTransOut = new PhantomSimpleTimer(); //Timer count for Trans Out for Pickem Spheres
		private PhantomSimpleTimer pickemSymbols_TimerTransOut = new PhantomSimpleTimer(); //Timer count for Trans Out for Pickem Symbols
		
		private PhantomSprite pSprite_FontNumber;
		private PhantomSprite pSprite_FontPickemCount;
		private PhantomSprite pSprite_FontPickemPlayed;
		private PhantomSprite pSprite_FontPickemWinTotal;
		private PhantomSprite pSprite_FontFSWinTotal;

		//Phantom Middle Default Needed
		private PhantomPoint mPhantomMidPoint = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF);
		#endregion
		public LuckyTreeHDSlotGame()
		{
		}

        public override void Awake()
        {
            base.Awake();
            UsePhantomSpriteMeshRenderablePixelHack = true;
        }

        #region PreInitialization
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			
			// Registers collectables settings for reel set 0 and reel set 1; the two calls differ
			// only in their third argument.
			collectableInfo.SetReelSetInfo(0, 15, -1);
			collectableInfo.SetReelSetInfo(1, 15, 6);
		}

        public override bool CollectablesEnabled()
        {
            return true;
        }
        #endregion
		
		#region Initialization
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{		
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			// The dictionary indexer throws KeyNotFoundException if this bundle was not loaded
			// under that exact key.
			this.assetMap_LuckyTree = new LuckyTreeHDAssetMap(pLoadedBundles["LuckyTreeHD.unity3d"],stageWidth,stageHeight);
		}
		
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			// All thirty lines are bet: the bet line count copies the line count, so changing the
			// line count carries through to both.
			this.m_iNumberOfPaylines = 30;
			this.m_iFeatureBet = 20;
			this.m_iPaylinesBetCount = m_iNumberOfPaylines;
			this.m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			
			// One counter per pick symbol type; ResetPickemData replaces it with a fresh array
			// after each pick round.
			this._iNumOfPickemSymbolsHit = new int[5];

			// Must not exceed the number of aeComp_PayCharts entries, since InitPaycharts builds
			// one page per index up to this count.
			this.m_iNumberOfPaycharts = 8;
		}
		
		public override void InitPhantomTextures()
		{
			// The reel plate itself is transparent; the visible backgrounds are drawn separately
			// in RenderReelPlateLayer.
			this.reelPlateDrawable = this.assetMap_LuckyTree.pTexture_Transparent;
		}

        public override void InitPaycharts()
        {
            this.m_pPaychartObject = new LuckyTreeHDHydraPaychart();
            // The off-screen rect is the on-screen rect raised by its own height, so the pay glass
            // slides in over 750 ms; for example y 0.1 and h 0.8 give an off-screen y of -0.7.
            PhantomRect rect = this.assetMap_LuckyTree.coordLoader.GetRect(0);
            PhantomRect offScreenDrawRect = new PhantomRect(
                rect.x, 
                (rect.y - rect.h), 
                rect.w, 
                rect.h);
            this.m_pPaychartObject.SetPayglassDrawRect(rect);
            this.m_pPaychartObject.SetOffScreenDrawRectAndMoveDuration(offScreenDrawRect, 750);
            
            // One page per paychart composition, each created fully visible.
            for (int i = 0; i < this.m_iNumberOfPaycharts; i++)
            {
                this.m_pPaychartObject.AddPaychartPageSprite(CreateAnimatingAECompSprite(assetMap_LuckyTree.aeComp_PayCharts[i], _FLOAT1));
            }
            this.m_pPaychartObject.SetPaychartOpenSound(this.assetMap_HydraBase.pSample_ButtonClick);
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);

            // Each paychart navigation handler lets the base class change the page first, then
            // plays the button click.
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);

            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);

            assetMap_HydraBase.pSample_ButtonClick.Play();
        }
		
		public override void InitCelebrations()
		{
            this.pSlotCelebrationManager = new LuckyTreeHDCelebrations(this.ShowAsCash);
			this.pSlotCelebrationManager.InitBaseSamples(this.assetMap_LuckyTree.pSample_rollup_long_loop, this.assetMap_LuckyTree.pSample_rollupSnap);

            // Win thresholds scaled by the line count; with 30 lines they are 0, 60, 150, 240,
            // 360, 750, 1500, 3000 and 7500.
            int[] amounts = new int[] { 0 * m_iNumberOfPaylines,
                                        2 * m_iNumberOfPaylines,
                                        5 * m_iNumberOfPaylines,
                                        8 * m_iNumberOfPaylines,
                                        12 * m_iNumberOfPaylines,
                                        25 * m_iNumberOfPaylines,
                                        50 * m_iNumberOfPaylines,
                                        100 * m_iNumberOfPaylines,
                                        250 * m_iNumberOfPaylines };

            // Countup durations in milliseconds, paired by index with the amounts above, so both
            // arrays must keep the same length.
            float[] durations = new float[] { 669,
                                            2611,
                                            3215,
                                            5090,
                                            10178,
                                            63035,
                                            33742,
                                            76606,
                                            181604 };

            this.pSlotCelebrationManager.SetWinAmountsAndCountupDurations(amounts, durations);

			//Setup for Free Spins
			this.pSlotCelebrationManager.InitFreeSpinSamples(this.assetMap_LuckyTree.pSample_freespin_music, this.assetMap_LuckyTree.pSample_fsrollup, this.assetMap_LuckyTree.pSample_fs_rollup_snap);
            this.pSlotCelebrationManager.AddMainTexture(this.assetMap_LuckyTree.pTexture_Transparent, 1, new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f));
            // The countup number is drawn with the tally font at rect 73.
            this.pSlotCelebrationManager.InitCelebrationCountupFont(this.assetMap_LuckyTree.pFont_Tally, this.assetMap_LuckyTree.coordLoader.GetRect(73));

            this.pSlotCelebrationManager.SetThreshold(1, 20.0f);
            this.pSlotCelebrationManager.AddMainParticleSystem(this.assetMap_LuckyTree.pParticle_BigWin, 1);
            this.pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, _TRANS_TIME, this.assetMap_LuckyTree.pSample_big_winner_rollup);
            ((LuckyTreeHDCelebrations)(this.pSlotCelebrationManager)).SetBigWinSamples(this.assetMap_LuckyTree.pSample_big_winner, this.assetMap_LuckyTree.pSample_congrats);
            ((LuckyTreeHDCelebrations)(this.pSlotCelebrationManager)).AddMainAreaAnimatingAEComp(this.assetMap_LuckyTree.aeCompAnimations[14], 1, new PhantomRect(0f, 0f, 1f, 1f));
		}
        #endregion

        #region Object and Sprite Initialization
        public override void InitMathModel()
        {
            // InitSymbolLists and InitReelSets read pays and reel probabilities from this model,
            // so it has to exist before they run.
            this.mathModel = new LuckyTreeHDMathModel();
            this.mathModel.SetMathLoader(this.assetMap_LuckyTree.mathLoader);
			this.mathModel.InitMathVars();
        }
		
        public override void InitPaylineRenderer()
        {   
			base.InitPaylineRenderer();
			
            //Paylines
            this.pPaylineConfiguration = new PaylineConfiguration_30_Lines_LuckyTreeHD();
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            
//****//Init Animation Sprites
			this.pSprite_BG_Back = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[0], _FLOAT1);
			this.pSprite_FS_Back = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[2]);
			this.pSprite_BO_Back = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[1], _FLOAT1);
			this.pSprite_PickemDoorClosedBG = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[12]);
			this.pSprite_PickemSphereBG = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[21]);
			this.pSprite_Trans_DoorClose = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[4]);
			this.pSprite_Trans_DoorOpen = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[5]);
			this.pSprite_Trans_DoorClose_Open = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[6]);
			this.pSprite_Flowers_Transition = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[18]);
			
//****//Init Pickem Spheres
			this.InitPickemSphereObjects();

//****//Init Pickem Symbols
			this.pSprite_FontPickemCount = CreateFontSprite(assetMap_LuckyTree.pFont_PickemRemaining, 68, 1f);
			this.pSprite_FontPickemPlayed = CreateFontSprite(assetMap_LuckyTree.pFont_PickemRemaining, 67, 1f);
			this.pSprite_FontPickemWinTotal = CreateFontSprite(assetMap_LuckyTree.pFont_Tally, 74);
			
			this.pSprite_FontFSWinTotal = CreateFontSprite(assetMap_LuckyTree.pFont_Tally, 74);
			
			this.InitPickemPayAmountFonts();
			// Five highlight boxes, one per symbol type, created hidden at coord 66 and moved
			// later by UpdatePickemAnimalMatch.
			this.pSprites_PickemPayHighlightBoxes = new PhantomSprite[5];
			for (int i = 0; i < this.pSprites_PickemPayHighlightBoxes.Length; i++)
			{
				this.pSprites_PickemPayHighlightBoxes[i] = CreateTextureSprite(assetMap_LuckyTree.pTexture_PickemMatchBox, 66);
			}
            this.pickemPayWidth = assetMap_LuckyTree.coordLoader.GetNewRect(66).w * 0.9f;

//****//Init Info Bubbles
            this.pSprite_Info_Bubble = new PhantomSprite();
			this.pSprite_Info_Congrats = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[13]);
			this.pSprite_Info_Pickone = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[15]);
			this.pSprite_Info_Match = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[16]);
			this.pSprite_Info_Retrigger = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[20]);
			this.pSprite_Tree = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[17], _FLOAT1);
			this.pSprite_Anticipation = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[19]);
        }
		
		/// <summary>
		/// Creates a sprite that automatically handles the mid point and sceen for which you are utilizing for the resolution
		/// </summary>
		/// <returns>The animating A ee comp sprite.</returns>
		/// <param name="anim">Animating AE composition.</param>
		/// <param name="fade">Fade.</param>
		private PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition anim,float fade = 0)
		{
			// Centres the composition on the shared mid point at scale 1; the fade defaults to 0,
			// so the sprite starts hidden unless a fade is passed.
			PhantomSprite sprite = new PhantomSprite();
			sprite.CreateFromAnimatingAEComposition(anim);
			sprite.SetMidPosition(this.mPhantomMidPoint);
			sprite.SetScale(_FLOAT1);
			sprite.SetFadeLevel(fade);
			return sprite;
		}
		
		/// <summary>
		/// Creates a font sprite that automatically handles the mid point and sceen for which you are utilizing for the resolution
		/// </summary>
		/// <returns>The font sprite.</returns>
		/// <param name="font">Font.</param>
		/// <param name="coord">Coordinates.</param>
		/// <param name="fade">Fade.</param>
		private PhantomSprite CreateFontSprite(PhantomFont font, int coord, float fade = 0)
		{
			// The text starts as "0" and is replaced later with SetText; the coord index selects
			// the mid point from the coordinate loader.
			PhantomSprite sprite = new PhantomSprite();
			sprite.CreateFromText("0", font);
			sprite.SetMidPosition(this.assetMap_LuckyTree.coordLoader.GetNewMidPoint(coord));
			sprite.SetScale(_FLOAT1);
			sprite.SetFadeLevel(fade);
			return sprite;
		}

        private PhantomSprite CreateFontSpritePayTable(int coord)
        {
            // Same as CreateFontSprite, except it always uses the white payout font and is always
            // created fully visible.
            PhantomSprite sprite = new PhantomSprite();
            sprite.CreateFromText("0", assetMap_LuckyTree.pFont_PickemPayout);
            sprite.SetMidPosition(this.assetMap_LuckyTree.coordLoader.GetNewMidPoint(coord));
            sprite.SetScale(_FLOAT1);
            sprite.SetFadeLevel(_FLOAT1);
            return sprite;
        }
		
		/// <summary>
		/// Creates a texture sprite that automatically handles the mid point and sceen for which you are utilizing for the resolution
		/// </summary>
		/// <returns>The texture sprite.</returns>
		/// <param name="tex">Texture.</param>
		/// <param name="coord">Coordinates.</param>
		/// <param name="fade">Fade.</param>
		private PhantomSprite CreateTextureSprite(PhantomTexture tex, int coord, float fade = 0)
		{
			PhantomSprite sprite = new PhantomSprite();
			sprite.CreateFromPhantomTexture(tex);
			// Uses GetMidPoint, where the font helpers use GetNewMidPoint.
			sprite.SetMidPosition(this.assetMap_LuckyTree.coordLoader.GetMidPoint(coord));
			sprite.SetScale(_FLOAT1);
			sprite.SetFadeLevel(fade);
			return sprite;
		}
		
        protected override void InitSymbolLists()
        {
            // Rect 1 gives the width and height used for every symbol in both arrays.
            PhantomRect newActorRect = this.assetMap_LuckyTree.coordLoader.GetRect(1);

            this.pSymbols_MainSymbols = new HydraSymbol[13];
            this.pSymbols_FreeSymbols = new HydraSymbol[13];

			// Builds the base and free-spin versions of one symbol with the same ID, rank and
			// pays, differing only in animation composition, and stores each at its ID index.
			SetupSymbolDelegate SetupSymbol = (int symbolID, int symbolRank) =>
			{
				HydraSymbol newSymbol = new HydraSymbolUnclipped(symbolID, null, newActorRect.w, newActorRect.h);
                newSymbol.SetAECompAsSymbolAnimation(this.assetMap_LuckyTree.aeComp_MainSymbols[symbolID]);
                newSymbol.SetAnimationDuration(this.assetMap_LuckyTree.aeComp_MainSymbols[symbolID].GetAnimationDuration(-1,-1,-1));
                newSymbol.SetSymbolRank(symbolRank);
                newSymbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(symbolID));
                pSymbols_MainSymbols[symbolID] = newSymbol;
                    
                // clone
                newSymbol = new HydraSymbolUnclipped(symbolID, null, newActorRect.w, newActorRect.h);
                newSymbol.SetAECompAsSymbolAnimation(this.assetMap_LuckyTree.aeComp_FreeSymbols[symbolID]);
                newSymbol.SetAnimationDuration(this.assetMap_LuckyTree.aeComp_FreeSymbols[symbolID].GetAnimationDuration(-1,-1,-1));
                newSymbol.SetSymbolRank(symbolRank);
                newSymbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(symbolID));
                pSymbols_FreeSymbols[symbolID] = newSymbol;
			};
			
            // Symbols 0 to 2 share rank 0, symbols 3 to 9 get ranks 1 to 7, and symbols 10 to 12
            // get rank -1.
            SetupSymbol(0, 0);
            SetupSymbol(1, 0);
            SetupSymbol(2, 0);
            SetupSymbol(3, 1);
            SetupSymbol(4, 2);
            SetupSymbol(5, 3);
            SetupSymbol(6, 4);
            SetupSymbol(7, 5);
            SetupSymbol(8, 6);
            SetupSymbol(9, 7);
            SetupSymbol(10, -1);
            SetupSymbol(11, -1);
            SetupSymbol(12, -1);

            // Symbols 0 and 1 act as wilds, 11 is set as not wild, and 12 is set as a bonus
            // scatter that is not wild; the free set repeats the same settings.
            pSymbols_MainSymbols[0].SetWildBehavior(true, true);
            pSymbols_MainSymbols[1].SetWildBehavior(true, true);
            pSymbols_MainSymbols[11].SetWildBehavior(false, false);
            pSymbols_MainSymbols[12].SetIsBonusSymbol(true);
            pSymbols_MainSymbols[12].SetWildBehavior(false, false);
            pSymbols_MainSymbols[12].SetIsScatterSymbol(true);

            pSymbols_FreeSymbols[0].SetWildBehavior(true, true);
            pSymbols_FreeSymbols[1].SetWildBehavior(true, true);
            pSymbols_FreeSymbols[11].SetWildBehavior(false, false);
            pSymbols_FreeSymbols[12].SetIsBonusSymbol(true);
            pSymbols_FreeSymbols[12].SetWildBehavior(false, false);
            pSymbols_FreeSymbols[12].SetIsScatterSymbol(true);

            // In insta-spin mode no winning sounds are attached, so PlayWinningSymbolSound finds
            // none to play.
            if (!bInstaSpinsEnabled)
            {
                AddSymbolSounds();
            }
        }

        private void AddSymbolSounds()
        {
            this.pSymbols_MainSymbols[0].SetWinningSound(this.assetMap_LuckyTree.pSample_dragon);
            this.pSymbols_MainSymbols[5].SetWinningSound(this.assetMap_LuckyTree.pSample_bamboo);
            this.pSymbols_MainSymbols[3].SetWinningSound(this.assetMap_LuckyTree.pSample_tortoise);
            this.pSymbols_MainSymbols[6].SetWinningSound(this.assetMap_LuckyTree.pSample_flower);
            this.pSymbols_MainSymbols[2].SetWinningSound(this.assetMap_LuckyTree.pSample_frog);
            this.pSymbols_MainSymbols[4].SetWinningSound(this.assetMap_LuckyTree.pSample_fish);
            this.pSymbols_MainSymbols[2].SetWinningSound(this.assetMap_LuckyTree.pSample_frog);

            this.pSymbols_FreeSymbols[0].SetWinningSound(this.assetMap_LuckyTree.pSample_dragon);
            this.pSymbols_FreeSymbols[5].SetWinningSound(this.assetMap_LuckyTree.pSample_bamboo);
            this.pSymbols_FreeSymbols[3].SetWinningSound(this.assetMap_LuckyTree.pSample_tortoise);
            this.pSymbols_FreeSymbols[6].SetWinningSound(this.assetMap_LuckyTree.pSample_flower);
            this.pSymbols_FreeSymbols[2].SetWinningSound(this.assetMap_LuckyTree.pSample_frog);
            this.pSymbols_FreeSymbols[4].SetWinningSound(this.assetMap_LuckyTree.pSample_fish);
            this.pSymbols_FreeSymbols[2].SetWinningSound(this.assetMap_LuckyTree.pSample_frog);
        }

        protected override void InitReelSets()
        {   
        	// Set 0 uses the main symbols and set 0's reel strips, set 1 the free symbols and set
        	// 1's strips; both share the same payline shapes.
        	this.InitReelSet(0, m_iBetPerLine, pSymbols_MainSymbols, this.pPaylineConfiguration.GetPaylineShapes(), null, ((LuckyTreeHDMathModel)this.mathModel).GetReelProbsForSet(0));
            this.InitReelSet(1, m_iBetPerLine, pSymbols_FreeSymbols, this.pPaylineConfiguration.GetPaylineShapes(), null, ((LuckyTreeHDMathModel)this.mathModel).GetReelProbsForSet(1));
        }
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            LuckyTreeHDHydraReelSet newReelSet;
            
            int iReelID = 0;
            int iNumberOfReels = reelProbs.Length;
            // Only set 0 starts active, visible and broadcasting line info; set 1 is switched on
            // by CalibrateFreeSpinsInternal.
            bool bInitialActiveState = (iSetID == 0); // This is only for LuckyTree because it gets more complicated with extra sets and sets that turn on and off mid-spin
			
            newReelSet = new LuckyTreeHDHydraReelSet();
            // Each reel landing calls HandleReelLandedEvent, which counts bonus symbols and stops
            // the next reel.
            newReelSet.AttachHandleReelLandedEventDelegate(this.HandleReelLandedEvent);
            newReelSet.AttachGetMultiplierForPayoutDelegate(this.GetMultiplierForPayout);
            newReelSet.AttachPaylineShapes(paylines);
            
            newReelSet.SetUseConstantPaylineCycleRate(false);
            newReelSet.SetReelSetID(iSetID);
            newReelSet.SetBetPerLine(betPerLine);
            newReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);

            // One reel per probability strip, each with its own stop sample taken from
            // pSamples_rstop by reel index, and each shrinking toward the centre of the box around
            // all reels.
            for(iReelID = 0; iReelID < iNumberOfReels; iReelID++)
            {
                HydraSlotReel newReel = new HydraSlotReel(iReelID, symbols, reelProbs[iReelID], 3, GetRectForReel(iReelID), true);
                newReel.SetMinimumScalePosition(GetRectForAllReels(iNumberOfReels).Center());
                newReel.SetReelStopSound(assetMap_LuckyTree.pSamples_rstop[iReelID]);
                newReel.SetBounceEnabled(false);
                newReelSet.Add(newReel);
            }
            
			// The renderer draws per-symbol win amounts in the symbol pay font, sized to rect 1.
			LuckyTreeHDPaylineRenderer newPaylineRenderer = new LuckyTreeHDPaylineRenderer(null, null);
			newPaylineRenderer.AddOnReelWinAmountFont(assetMap_LuckyTree.pFont_SymbolPay, assetMap_LuckyTree.coordLoader.GetRect(1));
			newReelSet.AttachPaylineRenderer(newPaylineRenderer);
			
			newReelSet.SetIsActive(bInitialActiveState);
            newReelSet.SetIsVisible(bInitialActiveState);
            newReelSet.SetDoBroadcastLineInfo(bInitialActiveState);

            if (!bInitialActiveState)
            {
                // The encouragement message is set only on the set that starts inactive.
                newReelSet.SetEncouragementMessage("Bonus Reels in Play!");
            }

            // Init runs after all reels and the renderer are attached; sets are added in ID order,
            // so the list index equals iSetID.
            newReelSet.Init();
            this.pListReelSets.Add(newReelSet);
        }

        private void InitPickemSphereObjects()
        {
            // Three spheres at coords 72, 71 and 70; index i is also the prize ID
            // HandlePickemSpherePicked receives, and the prize stays -1 with blank text until
            // InitPickemSpheres fills it in.
            pSprites_PickemSpheresOpen = new PhantomSprite[3];
            for (int i = 0; i < 3; i++)
            {
                PhantomRect newActorRect = assetMap_LuckyTree.coordLoader.GetRect(72 - i);

                HydraPickemObject newPickemObject = new HydraPickemObject(newActorRect, HandlePickemSpherePicked, -1, i);
                newPickemObject.AddPrizeSpriteText(String.Empty, assetMap_LuckyTree.pFont_Tally,_FLOAT1);
                newPickemObject.AddUnpickedPrizeSpriteText(String.Empty, assetMap_LuckyTree.pFont_Tally,_FLOAT1);
                newPickemObject.SetInstaSpinsEnabled(this.bInstaSpinsEnabled);
                newPickemObject.InitializePickemObject();
				
				// Each open animation is cloned so every sphere can play and flip on its own; it
				// shares the sphere's coord and is drawn at scale 1.02.
				pSprites_PickemSpheresOpen[i] = CreateAnimatingAECompSprite(assetMap_LuckyTree.aeCompAnimations[7].Clone());
				pSprites_PickemSpheresOpen[i].SetMidPosition(this.assetMap_LuckyTree.coordLoader.GetNewMidPoint(72 - i));
				pSprites_PickemSpheresOpen[i].SetScale(1.02f);
				
                pList_PickemSpheres.Add(newPickemObject);
            }
        }

        private void InitPickemSymbolObjects()
        {
            // Builds one pick object per scripted prize in script order, at coords 12 + j; the
            // prize value chooses the reveal animation and unpicked texture and is the symbol type
            // HandlePickemSymbolPicked later receives.
            int j = 0;
            int prizeValue = 0;
            PhantomPickemPrizeList ListPrizesCats = ((LuckyTreeHDMathModel)mathModel).GetSymbolPickemScript();

            for (j = 0; j < ListPrizesCats.prizes.Count; j++)
            {
                // Cast to int because the value indexes the animation, texture and payout arrays.
                prizeValue = (int)ListPrizesCats.GetNext().iPrizeValue;
                PhantomRect newActorRect = assetMap_LuckyTree.coordLoader.GetRect(12 + j);

                HydraPickemObject newPickemObject = new HydraPickemObject(newActorRect, HandlePickemSymbolPicked, prizeValue, j);
                newPickemObject.AddOverlayTexture(assetMap_LuckyTree.pTexture_PickemBox);
                newPickemObject.AddRevealAEComp(assetMap_LuckyTree.aeCompPickemSymAnimation[prizeValue].Clone());
                newPickemObject.SetRevealSpriteToFadeAfterReveal(false);
                newPickemObject.AddUnpickedPrizeTexture(assetMap_LuckyTree.pTexutre_PickemSymbols[prizeValue]);
                newPickemObject.SetInstaSpinsEnabled(this.bInstaSpinsEnabled);
                newPickemObject.SetPrizeValue(prizeValue);
				newPickemObject.SetPickemClickSound(assetMap_LuckyTree.pSample_box_open);
                newPickemObject.InitializePickemObject();

                pList_PickemSymbols.Add(newPickemObject);                
            }

            // Payout tables come from the total bet at the moment the objects are built, then are
            // written into the pay fonts.
            PickemPayoutCalculated = ((LuckyTreeHDMathModel)mathModel).GetCalculatedPayoutAmounts(this.GetTotalBetAmount(true));
            this.SetPickemPayoutFonts();
        }
        #endregion
		
		void InitPickemPayAmountFonts()
        {
            // Five rows: row 0 holds 7 fonts walking forward from coord 42 (42 to 48); rows 1 to 4
            // walk backward, covering 54 to 49, 59 to 55, 63 to 60 and 66 to 64.
            pSprites_PickemPayAmountFonts = new PhantomSprite[5][];
            pSprites_PickemPayAmountFonts[0] = this.GetPickemPayAmountFontLocations(42, 7, true);
            pSprites_PickemPayAmountFonts[1] = this.GetPickemPayAmountFontLocations(54, 6, false);
            pSprites_PickemPayAmountFonts[2] = this.GetPickemPayAmountFontLocations(59, 5, false);
            pSprites_PickemPayAmountFonts[3] = this.GetPickemPayAmountFontLocations(63, 4, false);
            pSprites_PickemPayAmountFonts[4] = this.GetPickemPayAmountFontLocations(66, 3, false);
        }
        PhantomSprite[] GetPickemPayAmountFontLocations(int coord, int count, bool moveIndexForward)
        {
            // Each font takes the current coord, then coord moves one step; for example coord 59
            // with count 5 yields 59, 58, 57, 56 and 55.
            PhantomSprite[] fonts = new PhantomSprite[count];
            int k;
            for (k = 0; k < count; k++)
            {
                fonts[k] = this.CreateFontSpritePayTable(coord);
                
                if (moveIndexForward)
                {
                    coord++;
                }
                else
                {
                    coord--;
                }
            }
            return fonts;
        }
        void SetPickemPayoutFonts()
        {
            // Font j of row i shows table i's payout string for index j; setting the white payout
            // font again also clears any yellow highlight left from the previous round.
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < pSprites_PickemPayAmountFonts[i].Length; j++)
                {
                    pSprites_PickemPayAmountFonts[i][j].SetFont(assetMap_LuckyTree.pFont_PickemPayout);
                    pSprites_PickemPayAmountFonts[i][j].SetText(PickemPayoutCalculated[i].GetPayoutStringForIndex(j));
                    pSprites_PickemPayAmountFonts[i][j].SetDrawWithinWidth(pickemPayWidth);
                }
            }
        }
        #region Sound Initialization
        public override void InitPhantomSamples()
        {
            base.InitPhantomSamples();
            // The lever pull sound is replaced after the base samples are set up.
            this.m_pSampleLeverPull = this.assetMap_LuckyTree.pSample_reelstart;
        }

        public override PhantomSample GetIntroMusic()
        {
            return this.assetMap_LuckyTree.pSample_freespin_outro;
        }

        public override PhantomSample GetStoryboardMusicSample()
        {
            return this.assetMap_LuckyTree.pSample_base_game_music1;
        }

		public override void PlayWinningSymbolSound()
		{
			int i;
			WinningLineInfo winningLineToPlay = new WinningLineInfo();
			
			// Get the highest paying payline from all sets
			for(i = 0; i < this.pListReelSets.Size(); i++)
            {
            	WinningLineInfo nextPayline;
            	long bestPaylineValue = 0;
            	
                if (this.pListReelSets[i].GetIsActive())
                {
                    nextPayline = this.pListReelSets[i].GetHighestPayingPayline();
                    if(nextPayline.creditsWon > bestPaylineValue)
                    {
                    	bestPaylineValue = nextPayline.creditsWon;
                    	winningLineToPlay = nextPayline;
                    }
                }
            }

			// The paying symbol's own sound plays when the chosen line won credits and has a
			// symbol; the wild's sound plays only when no symbol sound was found.
			PhantomSample sound = null; 
            // Either get the symbol paying sound
			if(winningLineToPlay.creditsWon > 0 && winningLineToPlay.GetWinningHydraSymbol() != null)
			{
                sound = winningLineToPlay.GetWinningHydraSymbol().GetWinningSymbolSound();
				if(sound != null)
				{
					sound.Play();
				}
			}
			
			// OR the wild payout sound
			HydraSymbol wildThatPaid = winningLineToPlay.GetPayingWildSymbol();
			if(wildThatPaid != null)
			{
                PhantomSample nextSound = wildThatPaid.GetWinningSymbolSound();
				if(sound == null && nextSound != null)
				{
					nextSound.Play();
				}
			}
		}
        #endregion

        public override void InitBonus()
        {
            // Bonus IDs: 1 wild drop, 3 door transition into the spheres, 2 sphere pick, 4
            // transition out of the spheres, 5 symbol pick, 7 retrigger, 8 free-spin transition
            // in, 9 free-spin transition out; ID 6 has no case here.
            switch (GetCurrentBonusID())
            {
              case 1:
                this.InitRandomWildDrop();
                break;
              case 3:
                this.InitPickemSpheresTransIn();
                break;
              case 2:
                this.InitPickemSpheres();
                break;
              case 4:
                this.InitPickemSpheresTransOut();
                break;
              case 5:
                this.InitPickemSymbols();
                break;
              case 7:
                this.InitFreeSpinsRetrigger();
                break;
              case 8:
                this.InitFreeSpinsTransIn();
                break;
              case 9:
                this.InitFreeSpinsTransOut();
                break;
            }
        }

		public override void UpdateBonus()
        {
		    // Bonuses 1, 3 and 4 share UpdateBonusCheck, which waits on pSprite_Timer; ID 6 again
		    // has no case.
		    switch (GetCurrentBonusID())
            {
              case 1:
                this.UpdateBonusCheck();
                break;
              case 3:
                this.UpdateBonusCheck();
                break;
              case 2:
                this.UpdatePickemSpheres();
                break;
              case 4:
                this.UpdateBonusCheck();
                break;
              case 5:
                this.UpdatePickemSymbols();
                break;
              case 8:
                this.UpdateBonusFSTransIn();
                break;
              case 7:
                this.UpdateFreeSpinsRetrigger();
                break;
              case 9:
                this.UpdateBonusFSTransOut();
                break;
            }
        }

        #region Individual Bonus Round Initializations
        /**
        * Initalizes the FreeSpins Main Transition bonus round
        */
        protected void InitFreeSpinsTransIn()
        {
            // QueueTransition must run before the dummy action because it sets
            // PlayingTransitionDuration; the timer ends halfway through the transition plus one
            // fade, so a 3000 ms transition gives 2500 ms before UpdateBonusFSTransIn swaps the
            // reel sets.
            if (!bInstaSpinsEnabled)
            {
                this.StopStoryboardMusic(_FADE_INOUT);
                QueueTransition(PhantomUtil.PhantomGetTimeMS());
                this.pSprite_Timer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), (PlayingTransitionDuration / 2 + _FADE_INOUT));
            }
        }
        /**
        * Initalizes the FreeSpins Main Transition bonus round
        */
        protected void InitFreeSpinsTransOut()
        {
            if (!bInstaSpinsEnabled)
            {
                // Timeline from t: congrats bubble at t for 5000 ms, total fades in at t+1000,
                // fades out at t+4000, transition starts at t+5000, and the timer runs half the
                // transition plus 1000 ms after that.
                float transtime = PhantomUtil.PhantomGetTimeMS();
                // Show info bubble fading in messages
                QueueInfoBubble(transtime, 13, _CONGRATS_BUBBLE_DISPLAYED);
                //Show current win amounts
                string mfrmattedstring = HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100, m_iBetPerLine < 100);
                // The free-spin total is formatted from pennies, with two flags chosen by whether
                // the bet per line is at least 100.
                pSprite_FontFSWinTotal.SetText(mfrmattedstring);
                //Delay for a bit before showing total
                transtime += _FADE_INOUT;
                pSprite_FontFSWinTotal.QueueFade(transtime, _FLOAT1, _FADE_INOUT);
                //Move time up to the time of the info bubble transition duration
                transtime += (_INFO_BUBBLE_DISPLAYED);
                pSprite_FontFSWinTotal.QueueFade(transtime, _FLOAT1, _FLOAT0, _FADE_INOUT);
                //Move time to account for Transition out
                transtime += (_FADE_INOUT);
                QueueTransition(transtime);
                this.pSprite_Timer.QueueDummyAction(transtime, (PlayingTransitionDuration / 2 + _FADE_INOUT));
            }
        }
        /**
        * Initalizes the FreeSpins Main Transition bonus round
        */
        protected void InitFreeSpinsRetrigger()
        {
            // Ten spins are added at once; UpdateFreeSpinsRetrigger then waits for the retrigger
            // bubble's queued fades to finish.
            AdjustNumberOfFreeSpins(_FREESPIN_RETRIGGER, true);
            QueueInfoBubble(PhantomUtil.PhantomGetTimeMS(), 20, _INFO_BUBBLE_DISPLAYED);
        }
        /**
        * Initalizes the Pickem Spheres Intro
        */
        protected void InitPickemSpheresTransIn()
        {
            // The tree is hidden for the whole pick bonus; ResetPickemData shows it again.
            this.pSprite_Tree.SetFadeLevel(_FLOAT0);
            if (!bInstaSpinsEnabled)
            {
                this.StopStoryboardMusic(_FADE_INOUT);
                QueueTransition(PhantomUtil.PhantomGetTimeMS());
                this.pSprite_Timer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), (PlayingTransitionDuration / 2 + _FADE_INOUT));
            }
        }
        /**
        * Initalizes the Pickem Spheres Outro into Pickem Symbol
        */
        protected void InitPickemSpheresTransOut()
        {
            // Zero-length dummy action, so UpdateBonusCheck can advance almost at once while the
            // door-open transition keeps playing in the overlay.
            QueueTransition(PhantomUtil.PhantomGetTimeMS());
            this.pSprite_Timer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 0);
        }
        /**
        * Initalizes the Pickem Spheres bonus round
        */
        protected void InitPickemSpheres()
        {
            // Spheres and their background fade in and the pick-one bubble starts before the
            // prizes are assigned.
            this.FadeInPickemObjects();

            long iPrizeValue = 0;
            // Every sphere is given the last scripted prize, so whichever sphere is picked reveals
            // that value; HandlePickemSpherePicked hands the remaining prizes, drawn with GetNext,
            // to the spheres not picked.
            ListPrizesSpheres = ((LuckyTreeHDMathModel)mathModel).GetPickemSphereScript();
            iPrizeValue = ListPrizesSpheres.prizes[ListPrizesSpheres.prizes.Count - 1].iPrizeValue;

            foreach(HydraPickemObject obj in pList_PickemSpheres)
            {
                obj.SetPrizeValue((int)iPrizeValue);
                obj.AddPrizeSpriteText(iPrizeValue.ToString(), assetMap_LuckyTree.pFont_Tally,_FLOAT1);
                obj.AddUnpickedPrizeSpriteText(iPrizeValue.ToString(), assetMap_LuckyTree.pFont_Tally,_FLOAT1);
            }
			
			// The symbol pick objects are built now, before bonus 5 starts, using the current bet
			// and the symbol script.
			this.InitPickemSymbolObjects();
            if (bInstaSpinsEnabled)
            {
                // Insta spins skip the pick: the picks are set straight to the scripted prize, the
                // trans-out timer starts at 0 and the spheres stay disabled.
                this._iNumberOfPickemsWon = iPrizeValue;
                this.pickemSpheres_TimerTransOut.StartTimer(0);
                foreach (HydraPickemObject obj in pList_PickemSpheres)
                {
                    obj.SetButtonEnabled(false);
                }
            }
            else
            {
                // The pick loop music fades in 4000 ms from now over 1000 ms.
                this.pSprite_PickemSoundController.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS() + 4000, _FADE_INOUT, assetMap_LuckyTree.pSample_pickem_loop, true, 100);
            }
        }

        void FadeInPickemObjects()
        {
            float time = PhantomUtil.PhantomGetTimeMS();
            // In insta-spin mode the fade time is 0, so everything appears at once; the
            // door-closed background is always snapped to visible with no fade.
            float fadeTime = bInstaSpinsEnabled ? 0 : _FADE_INOUT;
			
            pSprite_PickemDoorClosedBG.SetFadeLevel(_FLOAT1);
            pSprite_PickemSphereBG.QueueFade(time, _FLOAT1, fadeTime);

            // Bubble 15 starts the info timer; UpdatePickemSpheres enables the spheres only after
            // it ends.
            this.QueueInfoBubble(time, 15, _INFO_BUBBLE_DISPLAYED);

            foreach (PhantomSprite sprite in pSprites_PickemSpheresOpen)
            {
                sprite.QueueFade(time, _FLOAT1, fadeTime);
            }
        }

        /**
         * Initalizes the Pickem Cats bonus round
         */
        protected void InitPickemSymbols()
        {
			float time = PhantomUtil.PhantomGetTimeMS();
            // The door-closed background is hidden because the symbol screen draws the bonus-board
            // background instead.
            pSprite_PickemDoorClosedBG.SetFadeLevel(_FLOAT0);
            
            pSprite_FontPickemCount.SetText(_iNumberOfPickemsWon.ToString());
            pSprite_FontPickemPlayed.SetText(_iNumberOfPickemsPlayed.ToString());
            foreach(HydraPickemObject pick in pList_PickemSymbols)
            {
                pick.SetPrizeVisibility(time,_FLOAT1);
            }
            // The match bubble is delayed by half the transition; type 16 runs the info timer for
            // 5000 ms although its fade-out is queued at 3000 ms, so buttons enable 2000 ms after
            // it fades.
            this.QueueInfoBubble(time + PlayingTransitionDuration / 2, 16, _INFO_BUBBLE_DISPLAYED);

            if (bInstaSpinsEnabled)
            {
                int i = 0;
                // In insta-spin mode the first N objects in the list are clicked, where N is the
                // picks won; each click decrements the count and the last one starts the
                // trans-out, so the list must hold at least N objects.
                int iPicksToMake = (int)this._iNumberOfPickemsWon;
                for (i = 0; i < iPicksToMake; i++)
                {
                    this.pList_PickemSymbols.At(i).Handle_AutomatedClick();
                }

                this.pickemSymbols_TimerTransOut.StartTimer(0f);
                // Clearing the flag keeps UpdatePickemSymbols from enabling buttons after the
                // automatic picks.
                this.bInfoBubblePlaying = false;
            }
        }
        
        /**
         * Initalizes the Random Wild Drop bonus round
         */
        protected void InitRandomWildDrop()
        {
            float startTime = PhantomUtil.PhantomGetTimeMS();
            // if insta spins enabled, then there will only be drops. no time between for transition out. 
            float endTime = startTime + (bInstaSpinsEnabled ? 0 : _TRANS_TIME);
            PhantomSprite coin;
            // The math model is told whether free spins are running when it draws the drop
            // positions.
            pList_RandomWildPositions = ((LuckyTreeHDMathModel)(mathModel)).GetListOfRandomWildDrops(IsDoingFreeSpins);

            // The cheat replaces the drawn positions with row 2 of each toggled reel.
            if (this.bCheat_AlwaysDropWild)
            {
                pList_RandomWildPositions = this.Cheat_GetCoinDrops();
            }

            int reelSetID = this.GetAppropriateReelSetID();
            // Symbols are changed on whichever reel set is currently active.
            HydraReelSet reelSet = this.pListReelSets.At(reelSetID);
            PhantomPoint startMidPosition, symbolMidPosition;

            PhantomRect reelSpawn = this.assetMap_LuckyTree.coordLoader.GetRect(7);
            foreach (SlotSymbolPosition pos in pList_RandomWildPositions)
            {
                // Each coin starts at its reel's mid point raised by one reel height; rect 7 is
                // also what GetRectForReel(0) returns.
                startMidPosition = assetMap_LuckyTree.coordLoader.GetMidPoint(7 + pos.reel);
                startMidPosition.y -= reelSpawn.h;
                HydraSymbol symbolToChange = reelSet.GetHydraSymbolImage(pos.reel, pos.row);
                AnimatingAEComposition useComp;
                // Replacement animation: symbol 11 gets free composition 11, symbol 12 gets a
                // dedicated animation that depends on free spins, and any other symbol gets symbol
                // 1's wild animation.
                if (symbolToChange.GetIndex() == 11)
                {
                    useComp = assetMap_LuckyTree.aeComp_FreeSymbols[11];
                }
                else if (symbolToChange.GetIndex() == 12)
                {
                    useComp = IsDoingFreeSpins ? assetMap_LuckyTree.aeCompAnimations[11] : assetMap_LuckyTree.aeCompAnimations[10];
                }
                else
                {
                    useComp = IsDoingFreeSpins ? assetMap_LuckyTree.aeComp_FreeSymbols[1] : assetMap_LuckyTree.aeComp_MainSymbols[1];
				}

                // Symbols already wild keep their animation and pays; others switch animation at
                // endTime but take symbol 1's pays right away, and every drop position is made
                // wild.
                if(!symbolToChange.SymbolIsWild())
				{
					symbolToChange.AddHydraActionToQueue(new LuckyTreeHDActionSetAEComp(endTime, useComp));
                    symbolToChange.SetSymbolPay(mathModel.GetHydraSymbolPays(1));
				}
                symbolToChange.SetWildBehavior(true, true);				

                if (!bInstaSpinsEnabled)
                {
                    // Each coin waits a random 0 to 500 ms; with 300 it moves from start+300 to
                    // start+1100, plays the drop sound on arrival and fades from start+2000 over
                    // 500 ms.
                    float randomStartTime = UnityEngine.Random.Range(_FLOAT0, 500f);
                    symbolMidPosition = this.GetSymbolMidPosition(reelSetID, pos.reel, pos.row);
                    coin = new PhantomSprite();
                    coin.CreateFromAnimatingAEComposition(assetMap_LuckyTree.aeCompAnimations[9]);
                    coin.SetMidPosition(startMidPosition);
                    coin.QueueStartAnimation(startTime);
                    coin.QueueMove(startTime + randomStartTime, symbolMidPosition, _RANDOM_WILD_DROP);
                    coin.QueuePlaySound(startTime + randomStartTime + _RANDOM_WILD_DROP, assetMap_LuckyTree.pSample_CoinDropSound);
                    coin.QueueFade(endTime, _FLOAT0, 500f);
                    pList_RandomWildsDropped.Add(coin);
                }
            }

            // The tree shake and cymbal play only when at least one coin was queued, which
            // insta-spin mode never does.
            if (pList_RandomWildsDropped.Count > 0)
            {
                this.pSprite_Tree.QueueStartAnimation(startTime);
                this.assetMap_LuckyTree.pSample_tree_move.Play();
                this.pSprite_CymbalSound.QueuePlaySound(startTime + _FADE_INOUT, this.assetMap_LuckyTree.pSample_Cymbal);
            }

            // A 1 ms dummy action starting at endTime, so UpdateBonusCheck advances only after the
            // symbol swap time.
            pSprite_Timer.QueueDummyAction(endTime, _FLOAT1);
        }
                
        #endregion

        #region Individual Bonus Round Update Functions
		/**
         * Generic function update loop for bonus rounds that just need to wait for a timer before advancing bonus information.  Placeholder
         */
        protected void UpdateBonusCheck()
        {
            // Shared by bonuses 1, 3 and 4; CheckPayoutStatus runs once the timer's queued actions
            // finish.
            if (pSprite_Timer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /**
         * FreeSpins FS_TRANSIN update loop
         */
        protected void UpdateBonusFSTransIn()
        {
            if (this.pSprite_Timer.ActionsComplete())
            {
                // The completion flag is cleared, the reel sets and backgrounds are swapped, and
                // only then does the queue move on.
                this.bCompletedFreeSpins = false;
                this.CalibrateFreeSpinsInternal();
                this.CheckPayoutStatus();
            }
        }
        /**
         * FreeSpins RETRIGGER update loop
         */
        protected void UpdateFreeSpinsRetrigger()
        {
            // Waits on the bubble sprite's own queued fades rather than on infoBubble_Timer.
            if (this.pSprite_Info_Bubble.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        /**
         * FreeSpins Trans out update loop
         */
        protected void UpdateBonusFSTransOut()
        {
            if (this.pSprite_Timer.ActionsComplete())
            {
                // The flag makes the next ResetCoinDroppedSymbolAEComp reset every symbol on the
                // then-active set and clear the flag again.
                this.bCompletedFreeSpins = true;
                //Resets all the symbol win amounts on the free spin set
                this.ResetAllSymbols(1);
                this.ClearWinningLinesOnActiveSets();
                this.CalibrateNormalSpinsInternal();
                this.CheckPayoutStatus();
            }
        }
       /**
         * Pickem Spheres update loop
         */
        protected void UpdatePickemSpheres()
        {
            // Spheres are enabled only outside insta-spin mode and only once the bubble timer
            // ends; clearing the flag keeps this to once.
            if (this.infoBubble_Timer.IsDone() && this.bInfoBubblePlaying)
            {
                foreach (HydraPickemObject obj in pList_PickemSpheres)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        obj.SetButtonEnabled(true);
                    }
                }
                this.bInfoBubblePlaying = false;
            }

            // The timer is started at 8000 ms by HandlePickemSpherePicked, or at 0 by
            // InitPickemSpheres in insta-spin mode.
            if (this.pickemSpheres_TimerTransOut.IsDone())
            {
                this.CheckPayoutStatus();
            }
        }

        /**
         * Pickem Symbol update loop
         */
        protected void UpdatePickemSymbols()
        {
            // Also requires picks left, so buttons are not turned back on after the last pick.
            if (this.infoBubble_Timer.IsDone() && this.bInfoBubblePlaying && this._iNumberOfPickemsWon > 0)
            {
                foreach (HydraPickemObject obj in pList_PickemSymbols)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        obj.SetButtonEnabled(true);
                    }
                }
                this.bInfoBubblePlaying = false;
            }

            // The pick-screen fonts and boxes are ticked here rather than in UpdateGame.
            this.pSprite_FontPickemCount.Update();
            this.pSprite_FontPickemPlayed.Update();
            this.SpritesUpdate(pSprites_PickemPayHighlightBoxes);
            for (int i = 0; i < 5; i++)
            {
                this.SpritesUpdate(pSprites_PickemPayAmountFonts[i]);
            }
            // Ends when the trans-out timer has completed and no picks are left; pick data is
            // reset before the queue advances so the next pick bonus starts clean.
            if (this.pickemSymbols_TimerTransOut.IsCompleted() && this._iNumberOfPickemsWon == 0)
            {
                this.ResetPickemData();
                this.CheckPayoutStatus();
            }
        }
        #endregion

        #region Static Bonus Round Functions
        private void CalibrateFreeSpinsInternal()
        {
            // Swaps which reel set is active, then snaps the backgrounds with zero-length fades.
            this.ModifyActiveStatusReelSet(0,false);
            this.ModifyActiveStatusReelSet(1,true);
			float time = PhantomUtil.PhantomGetTimeMS();
            pSprite_BG_Back.QueueFade(time,_FLOAT0,_FLOAT0);
			pSprite_FS_Back.QueueFade(time,_FLOAT1,_FLOAT0);
        }

        private void CalibrateNormalSpinsInternal()
        {
            this.ClearFreeSpinWinOffset();  //Have to reset once to make sure no more free spins
            this.ModifyActiveStatusReelSet(0,true);
            this.ModifyActiveStatusReelSet(1,false);
			float time = PhantomUtil.PhantomGetTimeMS();
            pSprite_BG_Back.QueueFade(time,_FLOAT1,_FLOAT0);
			pSprite_FS_Back.QueueFade(time,_FLOAT0,_FLOAT0);
        }

        public override void CalibrateFreeSpins()
        {
            // Only the music is handled here, and only outside insta-spin mode; the reel-set swap
            // happens in CalibrateFreeSpinsInternal from the bonus steps.
            if (!bInstaSpinsEnabled)
            {
                this.pSlotCelebrationManager.StartFreeSpinMusic();
            }
        }

        public override void CalibrateNormalSpins()
        {
            if (!bInstaSpinsEnabled)
            {
                this.pSlotCelebrationManager.StopFreeSpinMusic(_FLOAT0);
                this.assetMap_LuckyTree.pSample_freespin_outro.Play();
            }
        }

        private void ResetPickemData()
        {
            // Returns all pick state to its start: counts zeroed, symbol objects dropped for
            // rebuilding, hit counters replaced, boxes hidden, flipped sphere animations turned
            // back and the tree shown.
            this._iNumberOfPickemsWon = 0;
            this._iNumberOfPickemsPlayed = 0;
            this._iPickemSymbolPicked = 0;
            this.pList_PickemSymbols.Clear();
            this._iNumOfPickemSymbolsHit = new int[5];
            SpritesSetFade(pSprites_PickemPayHighlightBoxes, _FLOAT0);
            foreach (PhantomSprite sprite in pSprites_PickemSpheresOpen)
            {
                // HandlePickemSpherePicked flips the picked sphere's playback; flipping back only
                // the flipped ones leaves all three playing forward next time.
                if (sprite.GetAnimatingComposition().IsFlippedPlayback())
                    sprite.FlipAnimationPlayback();
            }
            this.pSprite_Tree.SetFadeLevel(_FLOAT1);
        }
        #endregion

        #region Set up bonus round information
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
			// During free spins every spin gets a wild drop; base spins ask the math model; the
			// cheat forces a drop either way.
			bool bShouldDoRandomNetDrop = IsDoingFreeSpins ? true : ((LuckyTreeHDMathModel)(mathModel)).ShouldDoRandomWildDrop();
            if(bCheat_AlwaysDropWild)
            {
                bShouldDoRandomNetDrop = true;
            }
            if(bShouldDoRandomNetDrop)
            {
                this.AddBonus_Random_WildDrop(theQueue);
            }
            // Queue order: the wild drop first, then the retrigger during free spins, or on base
            // spins the pick chain followed by the free-spin chain, each needing three or more
            // symbols.
            if(IsDoingFreeSpins)
            {
                this.AddBonus_Retrigger(theQueue);
            }
            else
            {
                this.AddBonus_Pickem_Sphere_TransIn(theQueue);
                this.AddBonus_FreeSpins_TransIn(theQueue);
            }
        }
        
        private BonusInformation SetupNewBonus(int iUniqueID)
		{
			// Shared settings for this game's own bonus steps: HUD kept, no payline info, no
			// triggered text and no payout task queue; timings come from the two switch methods at
			// the end.
			BonusInformation newBonus = new BonusInformation();
			newBonus.eTaskType = BonusRoundTasks.BONUS;
            newBonus.iUniqueID = iUniqueID;
            newBonus.bHideHUDItems = false;
            newBonus.bNeedsToShowPaylineInfo = false;
            newBonus.bNeedToShowTriggeredText = false;
            newBonus.fTimeToShowTriggered = this.GetTimeToShowTriggeredForBonus(newBonus.iUniqueID);
            newBonus.fTimeToTransitionOutOf = this.GetTimeToTransitionOutOfForBonus(newBonus.iUniqueID);
            newBonus.m_bUsePayoutTaskQueue = false;
            newBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            return newBonus;
        }

        protected virtual void AddBonus_FreeSpins(PhantomArrayList<BonusInformation> theQueue)
        {
            // The free-spin entry itself, ID 6, awards 10 spins, shows payline info and triggered
            // text, and marks the symbol 12 positions.
            BonusInformation newBonus = new BonusInformation();
            newBonus.iUniqueID = 6;
            newBonus.bNeedsToShowPaylineInfo = true;
            newBonus.bNeedToShowTriggeredText = true;
            newBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            newBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(newBonus.iUniqueID);
            newBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(newBonus.iUniqueID);            
            newBonus.m_bUsePayoutTaskQueue = true;
			newBonus.iFreeSpinCount = _FREESPIN_DEFAULT;
            SetWinningLinesForBonus(newBonus, GetAppropriateReelSetID(), 12);
            this.AddBonusToQueue(newBonus, theQueue);
        }

        protected virtual void AddBonus_FreeSpins_TransIn(PhantomArrayList<BonusInformation> theQueue)
        {
            // Three or more scatters queue bonuses 8, 6 and 9 in that order.
            if (bonus_FreeSpinSymbolCount > 2)
            {
                BonusInformation TransIn = SetupNewBonus(8);
                SetWinningLinesForBonus(TransIn, GetAppropriateReelSetID(), 12);
                AddBonusToQueue(TransIn, theQueue);
                this.AddBonus_FreeSpins(theQueue);
                this.AddBonus_FreeSpins_TransOut(theQueue);
            }
        }

        protected virtual void AddBonus_FreeSpins_TransOut(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation TransOut = SetupNewBonus(9);
            AddBonusToQueue(TransOut, theQueue);

        }
        protected virtual void AddBonus_Retrigger(PhantomArrayList<BonusInformation> theQueue)
        {
            // Three or more scatters landed during this free spin queue the retrigger.
            if(bonus_FreeSpinReTriggerCount > 2)
            {
                BonusInformation Retrigger = SetupNewBonus(7);
                SetWinningLinesForBonus(Retrigger, GetAppropriateReelSetID(), 12);
                AddBonusToQueue(Retrigger, theQueue);
            }        
        }

		protected virtual void AddBonus_Random_WildDrop(PhantomArrayList<BonusInformation> theQueue)
        {
            // Queued whenever AddPrePayBonusRoundsToQueue decides a drop happens; no symbol count
            // is needed.
            BonusInformation randomWildDrop = SetupNewBonus(1);
            AddBonusToQueue(randomWildDrop, theQueue);
        }

        protected virtual void AddBonus_Pickem_Sphere_TransIn(PhantomArrayList<BonusInformation> theQueue)
        {
            // Three or more pick symbols queue bonuses 3, 2, 4 and 5 in that order.
            if (bonus_PickemCatSymbolCount > 2)
            {
                BonusInformation TransIn = SetupNewBonus(3);
                SetWinningLinesForBonus(TransIn, GetAppropriateReelSetID(), 11);
                AddBonusToQueue(TransIn, theQueue);
                this.AddBonus_Pickem_Spheres(theQueue);
                this.AddBonus_Pickem_Spheres_TransOut(theQueue);
                this.AddBonus_Pickem_Symbols(theQueue);
            }
        }

        protected virtual void AddBonus_Pickem_Spheres(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation PickemSphere = SetupNewBonus(2);
            AddBonusToQueue(PickemSphere, theQueue);
        }

        protected virtual void AddBonus_Pickem_Spheres_TransOut(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation PickemSphereTransOut = SetupNewBonus(4);
            AddBonusToQueue(PickemSphereTransOut, theQueue);
        }
        protected virtual void AddBonus_Pickem_Symbols(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation PickemAnimal = SetupNewBonus(5);
            // Only the symbol pick step shows payline info, so its line is the one added to the
            // reel set.
            PickemAnimal.bNeedsToShowPaylineInfo = true;
            SetWinningLinesForBonus(PickemAnimal, GetAppropriateReelSetID(), 11);
            AddBonusToQueue(PickemAnimal, theQueue);
        }

        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery, int bonusSymbolID)
        {
            // Scans rows 1 to the visible count of every reel for the bonus symbol, marks each
            // match, counts them, and leaves the last match as the winning symbol.
            PhantomArrayList<HydraSymbol> pListSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pSymbol = null;
            int setID = iSetIDToQuery;
            int i = 0;
            int row = 0;
            WinningLineInfo freeSpinsLine = new WinningLineInfo();
            freeSpinsLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            // Rows are 1-based here, matching SpinActiveReels; with 3 visible rows the scan covers
            // rows 1, 2 and 3.
            for (i = 0; i < pListReelSets[setID].GetNumberOfReels(); i++)
            {
                for (row = 1; row < pListReelSets[setID].GetNumberOfVisibleRowsForReel(i) + 1; row++)
                {
                    pSymbol = pListReelSets[setID].GetHydraSymbolImage(i, row);
                    if(pSymbol.GetIndex() == bonusSymbolID)
                    {
                        freeSpinsLine.AddSymbolOfInterest(i, row);
                        freeSpinsLine.SetWinningHydraSymbol(pSymbol);
                        pListSymbols.Add(pSymbol);
                    }
                }
            }
            freeSpinsLine.winningSymbolCount = pListSymbols.Size();
            freeSpinsLine.SetSymbolsInPayline(pListSymbols);

            // The line is added to the reel set only when the bonus shows payline info, but it is
            // always stored on the bonus.
            if(pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pListReelSets[setID].AddWinningLine(freeSpinsLine);
            }
            pBonusInfo.line = freeSpinsLine;
        }
        #endregion

        #region General Bonus Round Object outside of Reel Functions ( AECOMP CLICK, SPRITE FADE, etc. )
        protected void HandlePickemSpherePicked(int iPrizeID, int iPrizeVal, float fRevealDuration)
        {
            // The open sound plays only outside insta-spin mode; the picks won are set to the
            // picked sphere's prize.
            if(!bInstaSpinsEnabled)
            {
                assetMap_LuckyTree.pSample_pickball_open.Play();
            }
            this._iNumberOfPickemsWon = iPrizeVal;
            float time = PhantomUtil.PhantomGetTimeMS();
            float delay = bInstaSpinsEnabled ? 0 : _FADE_INOUT;

            // All spheres are disabled at once so only one pick counts.
            foreach (HydraPickemObject obj in pList_PickemSpheres)
            {
                obj.SetButtonEnabled(false);
            }

            // Timeline from t: the picked sphere opens at t, flips and plays back at t+4000 with
            // the close sound at t+5000; the others reveal their prizes at t+2000, their open
            // sprites fade out then back in from t+4000; all fade at t+6500 and the timer runs
            // 8000 ms.
            for (int i = 0; i < pList_PickemSpheres.Size(); i++)
            {
                if (i != iPrizeID)
                {
                    // Unpicked spheres take the next scripted prizes in index order, skipping the
                    // picked index.
                    pList_PickemSpheres.At(i).AddUnpickedPrizeSpriteText(ListPrizesSpheres.GetNext().iPrizeValue.ToString(), assetMap_LuckyTree.pFont_Tally,_FLOAT1);
                    pList_PickemSpheres.At(i).ShowUnpicked(time + _TRANS_TIME);
                    pSprites_PickemSpheresOpen[i].QueueFade(time + _TRANS_TIME, _FLOAT0, _FADE_INOUT);
					pSprites_PickemSpheresOpen[i].QueueFade(time + 4000, _FLOAT0, _FLOAT1, _FADE_INOUT);
                }
                else
                {
                    pSprites_PickemSpheresOpen[i].QueueStartAnimation(time);
					pSprites_PickemSpheresOpen[i].QueueFlipAnimationPlayback(time +4000);
					pSprites_PickemSpheresOpen[i].QueueStartAnimation(time +4000);
                    pSprite_PickemSoundController.QueuePlaySound(time + _CONGRATS_BUBBLE_DISPLAYED, assetMap_LuckyTree.pSample_pickball_close);
                }
            }

            // The fade duration is 0 in insta-spin mode and 1000 ms otherwise.
            FadeOutPickemObjects(time + 6500, delay);
            pickemSpheres_TimerTransOut.StartTimer(8000);
        }
        void FadeOutPickemObjects(float fTime, float duration)
        {
            this.pSprite_PickemSphereBG.QueueFade(fTime, _FLOAT0, duration);
            foreach (PhantomSprite sprite in pSprites_PickemSpheresOpen)
            {
                sprite.QueueFade(fTime, _FLOAT0, duration);
            }
            foreach (HydraPickemObject pick in pList_PickemSpheres)
            {
                pick.FadeOutAssets(fTime, _FLOAT0);
            }
        }

        /**
         * Handles what happens when the user touches a picem cat symbol
         */
        protected void HandlePickemSymbolPicked(int iPrizeID, int iPrizeVal, float fRevealDuration)
        {
			//This handles the box for scale, etc.
            this._iPickemSymbolPicked = iPrizeID;

            // We set this number that we start with to see how many picks we get to make
            this._iNumberOfPickemsWon--;

            //Update Picks Remaining
            this._iNumberOfPickemsPlayed ++;
            // Both count fonts are refreshed; with 5 picks won, the first pick shows 4 left and 1
            // played.
            this.pSprite_FontPickemCount.SetText(this._iNumberOfPickemsWon.ToString());
            this.pSprite_FontPickemPlayed.SetText(this._iNumberOfPickemsPlayed.ToString());
            
            // Only the picked object is disabled, so the others stay pickable until the picks run
            // out.
            this.pList_PickemSymbols.At(iPrizeID).SetButtonEnabled(false);
            // iPrizeVal is the symbol type given to the object at build time, so it indexes the
            // payout tables and hit counters.
            this.AwardPickemSymbolPicked(iPrizeVal);

            // Handle what happens when our picks are done.  Kill the object and pay for bonus
            if (this._iNumberOfPickemsWon == 0)
            {
                // The last pick starts the trans-out; UpdatePickemSymbols finishes the bonus once
                // the trans-out timer completes.
                this.StartTransOutPickemSymbols();
            }
        }

        /**
         * Handles awarding the picked off amount to the winAmount and showing the counter in the top right hand corner of the bonus round
         */
        private void AwardPickemSymbolPicked(int iPickemSymType)
        {
            // Add the amount based on animal to the total
            long amount = PickemPayoutCalculated[iPickemSymType].GetPayoutForSymbolCount(_iNumOfPickemSymbolsHit[iPickemSymType]);
            // The pay step is the hit count before this pick, so three picks of type 2 pay steps
            // 0, 1 and 2 of table 2.
            this.m_i64BonusWinAmount += amount;

            // Always add one for how many times you hit
            _iNumOfPickemSymbolsHit[iPickemSymType]++;

            // Highlighting starts at the second hit of a type at index hits minus 2, so the second
            // hit lights font 0 and the third lights font 1.
            if (_iNumOfPickemSymbolsHit[iPickemSymType] > 1)
            {
                //Play Cat Match Sound
                if (!bInstaSpinsEnabled)
                {
                    assetMap_LuckyTree.pSample_catpick.Play();
                }

                // Set textures for sprites ( and sprite count font )
                this.UpdatePickemAnimalMatch(iPickemSymType, _iNumOfPickemSymbolsHit[iPickemSymType] - 2);
            }
        }
        private void UpdatePickemAnimalMatch(int iPickemSymType, int index)
        {
            // Indexes past the row's length are ignored: row 4 has 3 fonts, so from the fifth hit
            // nothing more is highlighted, though pay is still added.
            if (index < pSprites_PickemPayAmountFonts[iPickemSymType].Length)
            {
                // The previous step goes back to the white font, the new one turns yellow, and the
                // box moves over it.
                if (index > 0)
                {
                    pSprites_PickemPayAmountFonts[iPickemSymType][index - 1].SetFont(assetMap_LuckyTree.pFont_PickemPayout);
                }
                pSprites_PickemPayAmountFonts[iPickemSymType][index].SetFont(assetMap_LuckyTree.pFont_PickemPayoutYellow);
                PhantomPoint gp = pSprites_PickemPayAmountFonts[iPickemSymType][index].GetMidPosition();
                pSprites_PickemPayHighlightBoxes[iPickemSymType].SetMidPosition(gp);
                pSprites_PickemPayHighlightBoxes[iPickemSymType].SetFadeLevel(_FLOAT1);
            }
        }

        void StartTransOutPickemSymbols()
        {
            // Timeline from t: unpicked prizes revealed at t+4000, congrats bubble at t+6000 for
            // 5000 ms, total fades in at t+7000, music fades over 3000 ms and total fades at
            // t+10000, transition at t+11000; the timer is 13000 ms, or 0 in insta-spin mode.
            if (!this.bInstaSpinsEnabled)
            {
                float time = PhantomUtil.PhantomGetTimeMS();

                time += 4000;

                foreach (HydraPickemObject pick in pList_PickemSymbols)
                {
                    // Objects still enabled are the ones never picked; they are disabled and
                    // revealed.
                    if (pick.GetButtonEnabled())
                    {
                        pick.SetButtonEnabled(false);
                        pick.ShowUnpicked(time);
                    }
                }

                time += _TRANS_TIME;
                this.QueueInfoBubble(time, 13, _CONGRATS_BUBBLE_DISPLAYED);
                string mfrmattedstring = HydraUtil.GetFormattedNumberStringFromPennies(this.m_i64BonusWinAmount, true, m_iBetPerLine >= 100, m_iBetPerLine < 100);
                this.pSprite_FontPickemWinTotal.SetText(mfrmattedstring);
                time += _FADE_INOUT;
                this.pSprite_FontPickemWinTotal.QueueFade(time, _FLOAT0, _FLOAT1, _FADE_INOUT);
                time += _INFO_BUBBLE_DISPLAYED;
				this.pSprite_PickemSoundController.QueueFadeOutSound(time, _INFO_BUBBLE_DISPLAYED, assetMap_LuckyTree.pSample_pickem_loop, false);
                this.pSprite_FontPickemWinTotal.QueueFade(time, _FLOAT1, _FLOAT0, _FADE_INOUT);
                time += _FADE_INOUT;
                this.QueueTransition(time);
            }
            this.pickemSymbols_TimerTransOut.StartTimer(bInstaSpinsEnabled ? 0 : _CONGRATS_BUBBLE_DISPLAYED + 8000);
        }

        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            // The next reel stops at speed 150, or 1700 while anticipating; counting runs first,
            // so anticipation started by this reel applies to the next one.
            float reelSpeed = 150.0f;
            HydraReelSet activeReels;

            activeReels = this.GetReelSet(reelSetID);


            // Pickem bonus symbol has been detected on current reel
            CheckForPickemBonusSymbolLanding(reelSetID, reelID);


            // Each landing stops the following reel; the last reel stops nothing.
            if (reelID < activeReels.GetNumberOfReels() - 1)
            {
                if (this.bIsAnticipating)
                {
                    reelSpeed = 1700.0f;
                }
                activeReels.StopReel(reelID + 1, reelSpeed);
            }
        }

        public virtual void CheckForPickemBonusSymbolLanding(int reelSetID, int reelID)
        {

            // During free spins only symbol 12 is counted, for the retrigger, with no sounds or
            // anticipation.
            if (this.IsDoingFreeSpins)
            {
                // Free Retrigger bonus symbol has been detected, start counting it up.
                this.bonus_FreeSpinReTriggerCount += this.pListReelSets[reelSetID].GetNumberOfSymbolsOnReel(reelID, 12);
            }
            else // Is on a Normal Spin
            {
                // Free Spin bonus symbol has been detected, start counting it up.
                int bonus_FreeSpinSymbolCountOnReel = this.pListReelSets[reelSetID].GetNumberOfSymbolsOnReel(reelID, 12);
                // Pickem cat bonus symbol has been detected, start counting it up.
                int bonus_PickemCatSymbolCountOnReel = this.pListReelSets[reelSetID].GetNumberOfSymbolsOnReel(reelID, 11);

                this.bonus_FreeSpinSymbolCount += bonus_FreeSpinSymbolCountOnReel;
                this.bonus_PickemCatSymbolCount += bonus_PickemCatSymbolCountOnReel;
                if (!bInstaSpinsEnabled)
                {
                    if (bonus_FreeSpinSymbolCountOnReel > 0)
                    {
                        // The stop sound follows the running scatter count: the first scatter uses
                        // fg[0], the second fg[1]; reels without a scatter get their default
                        // sample back.
                        this.pListReelSets.At(reelSetID).GetReel(reelID).SetReelStopSound(this.assetMap_LuckyTree.pSample_fg[this.bonus_FreeSpinSymbolCount - 1]);
                        // Anticipation reacts when the running count equals the reel index: two
                        // scatters by reel 2 start it at coord 5, three by reel 3 stop it.
                        if (this.bonus_FreeSpinSymbolCount == reelID)
                        {
                            if (this.bonus_FreeSpinSymbolCount == 2)
                                StartAnticipation(5);
                            else if (this.bonus_FreeSpinSymbolCount == 3)
                                StopAnticipation();
                        }
                    }
                    else
                    {
                        this.pListReelSets.At(reelSetID).GetReel(reelID).SetReelStopSound(this.assetMap_LuckyTree.pSamples_rstop[reelID]);
                    }

                    PlayCatLandingSound(bonus_PickemCatSymbolCountOnReel, this.bonus_PickemCatSymbolCount, reelID);

                    // && binds tighter than ||, so this stops anticipation at reel 4 with two pick
                    // symbols or at reel 3 with two scatters, unless both counts are 2 at reel 3,
                    // which keeps the pick anticipation started for reel 4.
                    if (bonus_PickemCatSymbolCount == 2 && reelID == 4 || bonus_FreeSpinSymbolCount == 2 && reelID == 3)
                    {
                        if (reelID == 3 && bonus_PickemCatSymbolCount == 2 && bonus_FreeSpinSymbolCount == 2)
                            return;
                        StopAnticipation();
                    }
                }
            }
        }

        private void PlayCatLandingSound(int catFound, int catCount, int reelID)
        {
            // The thump is chosen by the running count, so a second pick symbol plays thump[1].
            if (catFound > 0)
            {
                this.assetMap_LuckyTree.pSample_thump[catCount - 1].Play();
            }

            // Two pick symbols after reel 3 start anticipation at coord 6 for the last reel; a
            // third on reel 4 stops it.
            if (catCount == 2 && reelID == 3)
            {
                StartAnticipation(6);
            }

            if (catCount == 3 && reelID == 4)
            {
                StopAnticipation();
            }
        }

        protected override void ResetSpinBasedVariables()
        {
            // Dropped-wild symbols are restored before pList_RandomWildsDropped is cleared,
            // because the restore checks that list first.
            base.ResetSpinBasedVariables();
            this.ResetCoinDroppedSymbolAEComp();
            this.bonus_FreeSpinSymbolCount = 0;
            this.bonus_PickemCatSymbolCount = 0;
            this.bonus_FreeSpinReTriggerCount = 0;
            this.m_i64BonusWinAmount = 0;
            this.pList_RandomWildsDropped.Clear();
        }

        void ResetCoinDroppedSymbolAEComp()
        {
            // Only the last drop's positions get their own animation and pay back, and each is
            // marked dirty.
            if(this.pList_RandomWildsDropped.Count > 0)
            {
                HydraSymbol symbolToChange;
                HydraReelSet reelSet = this.pListReelSets.At(this.GetAppropriateReelSetID());
                int dropCheck;
                AnimatingAEComposition theAERootComp;
                foreach (SlotSymbolPosition pos in pList_RandomWildPositions)
                {
                    symbolToChange = reelSet.GetHydraSymbolImage(pos.reel, pos.row);
                    dropCheck = symbolToChange.GetIndex();
                    theAERootComp = IsDoingFreeSpins ? assetMap_LuckyTree.aeComp_FreeSymbols[dropCheck] : assetMap_LuckyTree.aeComp_MainSymbols[dropCheck];
                    symbolToChange.SetSymbolPay(mathModel.GetHydraSymbolPays(dropCheck));
                    symbolToChange.ClearListOfAECompsAsSymbolsAnimations();
                    symbolToChange.SetAECompAsSymbolAnimation(theAERootComp);
                    symbolToChange.SetSymbolAsDirty();
                }
            }
            // Insta drops queue no coins, so the block above skips them; a full reset of the
            // active set covers those symbols, and the same reset runs once after free spins end.
            if (bInstaSpinsEnabled || this.bCompletedFreeSpins)
            {
                this.ResetAllSymbols(GetAppropriateReelSetID());
                this.bCompletedFreeSpins = false;
            }
        }

        private void ResetAllSymbols(int reelSetID)
        {
            int i, j;
            
            HydraSymbol symbolToChange;
            HydraReelSet reelSet = pListReelSets.At(reelSetID);
            // Resets rows 0 to 4 of reels 0 to 4, using free compositions for set 1 and main ones
            // otherwise, then resets the payline renderer.
            for(i = 0; i < 5; i ++)
            {
                for(j = 0; j < 5; j++)
                {
                    symbolToChange = reelSet.GetHydraSymbolImage(i, j);
                    
                    int theIndex = symbolToChange.GetIndex();
                    AnimatingAEComposition theAERootComp = reelSetID == 1 ? assetMap_LuckyTree.aeComp_FreeSymbols[theIndex] : assetMap_LuckyTree.aeComp_MainSymbols[theIndex];
                    symbolToChange.SetSymbolPay(mathModel.GetHydraSymbolPays(theIndex));
                    symbolToChange.ClearListOfAECompsAsSymbolsAnimations();
                    symbolToChange.SetAECompAsSymbolAnimation(theAERootComp);
                }
            }
            reelSet.GetPaylineRenderer().Reset();
        }

        public override void SpinActiveReels()
        {
            int i;
            HydraReelSet activeSet = this.GetAppropriateReelSet();
            // Animations on visible rows 1 to the visible count of all five reels are stopped
            // before the base class spins.
            for (i = 0; i < 5; i++)
            {
                HydraSlotReel reel = activeSet.GetReel(i);
                int j;
                for (j = 1; j <= reel.iVisibleRowCount; j++)
                {
                    reel.GetReelSymbol(j).StopAnimation();
                }
            }
            base.SpinActiveReels();
        }
        #endregion

        #region Main Update and Rendering Functions
        /**
         * Updates all game objects that must be consistent throughout all bonus states
         */
        public override void UpdateGameObjects()
        {
            // Backgrounds and pick objects are ticked here; timers, sound controllers and overlay
            // sprites are ticked in UpdateGame.
            base.UpdateGameObjects();
            this.pSprite_BG_Back.Update();
            this.pSprite_FS_Back.Update();
            UpdatePickemSprites();
        }

        /**
         * Updates each game themed item that's being handled from the HydraUpdateGame( SWAP ) function
         */
        public override void UpdateGame()
        {
            base.UpdateGame();
           
            // These sprites carry queued sounds and timers, so they must be ticked every frame for
            // those actions to fire.
            this.pSprite_TransSoundController.Update();
            this.pSprite_PickemSoundController.Update();
            this.pSprite_FSSoundController.Update();
            this.pSprite_CymbalSound.Update();
            this.pSprite_CongratsSound.Update();
            this.pSprite_Timer.Update();
            this.pSprite_FontPickemWinTotal.Update();
            this.pSprite_FontFSWinTotal.Update();
            this.pSprite_Info_Bubble.Update();
            this.pSprite_Tree.Update();
            this.pSprite_Anticipation.Update();

            if (this.pSprite_TransitonPlaying != null)
            {
                this.pSprite_TransitonPlaying.Update();
            }
        }

        /**
         * Updates the Pickem Sphere and Pickem Symbol Sprites
         */
        void UpdatePickemSprites()
        {
            this.pSprite_PickemDoorClosedBG.Update();
            this.pSprite_PickemSphereBG.Update();
            this.pSprite_BO_Back.Update();
            PickemObjUpdate(pList_PickemSpheres);
            PickemObjUpdate(pList_PickemSymbols);
			SpritesUpdate(pSprites_PickemSpheresOpen);
        }
        
        /* 
        * RENDERING FUNCTIONS BELOW THIS LINE!
        */

        /**
         * This function will determine the background for wich your wanting to display in the Bonus State when 
         * we are displaying individual bonus round screens and use RenderGameLayers() or call RenderGameLayers(); 
         */
        public override void RenderBonusRound()
        {
            // Bonus screens go through the normal game layers; the bonus-specific parts are drawn
            // by RenderSymbolOverlayLayer.
            RenderGameLayers();
        }

        /**
         * Renders the assets for the background to be used in the game, wether its bonus or main game
         */
		public override void RenderReelPlateLayer()
		{
			// Both backgrounds are always drawn; their fade levels decide which one shows.
			base.RenderReelPlateLayer();
			this.pSprite_BG_Back.Draw();
			this.pSprite_FS_Back.Draw();
		}
        
        /**
         * Renders all objects that are supposed to show on top of the reel set
         */
        public override void RenderSymbolOverlayLayer()
        {
            // The sphere screen is drawn for bonus 2 and during transition 4; the symbol screen is
            // drawn for bonus 5.
            switch (GetCurrentBonusID())
            {
                case 2:
                    RenderPickemSpheresScreen();
                    break;
                case 4:
                    RenderPickemSpheresScreen();
					break;
				case 5:
                    RenderPickemSymbolsScreen();
                    break;
            }
        }

		
        /**
         * Draws Assets that are individually to the PickemSphere Bonus Round
         */
		void RenderPickemSpheresScreen()
		{
			this.pSprite_PickemDoorClosedBG.Draw();
			this.pSprite_PickemSphereBG.Draw();
			PickemObjDraw(pList_PickemSpheres);
			SpritesDraw(pSprites_PickemSpheresOpen);			
		}
		
        /**
         * Draws Assets that are individually to the PickemSymbol Bonus Round
        */
		void RenderPickemSymbolsScreen()
		{
			this.pSprite_BO_Back.Draw();
            // Every pick object is drawn, then the last one picked is drawn again on top.
            PickemSymbolsDraw(pList_PickemSymbols);
			this.pSprite_FontPickemCount.Draw();
			this.pSprite_FontPickemPlayed.Draw();
			SpritesDraw(pSprites_PickemPayHighlightBoxes);
            for (int i = 0; i < 5; i++)
            {
                this.SpritesDraw(pSprites_PickemPayAmountFonts[i]);
            }
		}
		
        /**
         * Draws Assets needed to render Above everything in the game, always on the bottom
         */
        public override void RenderGameOverlay()
        {
			// Coins are ticked in the render path, since no update method in this class ticks
			// them.
			foreach (PhantomSprite sprite in pList_RandomWildsDropped)
			{
				sprite.Update();
				sprite.Draw();
			}
            // Draw order sets layering: coins, tree, anticipation, transition, bubble, then both
            // win totals on top.
            this.pSprite_Tree.Draw();
			this.pSprite_Anticipation.Draw();
			if(this.pSprite_TransitonPlaying != null)
			{
	            this.pSprite_TransitonPlaying.Draw();
			}
			this.pSprite_Info_Bubble.Draw();
            this.pSprite_FontPickemWinTotal.Draw();
            this.pSprite_FontFSWinTotal.Draw();
        }
        #endregion

        #region CHEAT CODE
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            // Set the FreeSpin Cheat Reel Stops
            Cheat_SetFreeSpinStops();

            // Custom test entries; the colour index 5 passed below follows the wild-drop toggle.
            this.pCheatWindow.AddCustomCheat("Activate Pickem Game", this.Cheat_PickemGame);
            this.pCheatWindow.AddCustomCheat("Kill Free Spins", this.Cheat_KillFreeSpins);
            this.pCheatWindow.AddCustomCheat("Show Symbol Prize", this.Cheat_ShowPickemSymbol);
            this.pCheatWindow.AddCustomCheat("Toggle Wild Drop", this.Cheat_ToggleRandomWild);
            this.pCheatWindow.SetCheatTextColor(5, bCheat_AlwaysDropWild);
            this.pCheatWindow.AddCustomCheat("Trigger Big Win", this.Cheat_BigWin);
            this.pCheatWindow.AddCustomCheat("Toggle Drop Reel 1", this.Cheat_ToggleDropReel0);
            this.pCheatWindow.AddCustomCheat("Toggle Drop Reel 2", this.Cheat_ToggleDropReel1);
            this.pCheatWindow.AddCustomCheat("Toggle Drop Reel 3", this.Cheat_ToggleDropReel2);
            this.pCheatWindow.AddCustomCheat("Toggle Drop Reel 4", this.Cheat_ToggleDropReel3);
        }

        void Cheat_SetFreeSpinStops()
        {
            // Only set 0's first stop entry per reel is filled; the result becomes the default
            // free-spin cheat.
            int[][][] pReelStops = HydraUtil.CreateActiveReelStops(2, 5);

            pReelStops[0][0][0] = 0;
            pReelStops[0][1][0] = 2;
            pReelStops[0][2][0] = 5;
            pReelStops[0][3][0] = 28;
            pReelStops[0][4][0] = 0;

            pCheatWindow.ActivateFreeSpinCheat(pReelStops);
        }
        
        private void Cheat_PickemGame(ButtonEvent e)
        {
            int[][][] pReelStops = HydraUtil.CreateActiveReelStops(2, 5);
            
            // Starts a cheat spin with these stops, then restores the default free-spin stops so
            // later cheat spins use those.
            pReelStops[0][0][0] = 24;
            pReelStops[0][1][0] = 0;
            pReelStops[0][2][0] = 8;
            pReelStops[0][3][0] = 0;
            pReelStops[0][4][0] = 13;
            
            this.pCheatWindow.ActivateFreeSpinCheat(pReelStops);
			this.pCheatWindow.HandleStartFreeSpins(e);
            this.Cheat_SetFreeSpinStops();
        }

        void Cheat_BigWin(ButtonEvent e)
        {
            int[][][] pReelStops = HydraUtil.CreateActiveReelStops(2, 5);

            pReelStops[0][0][0] = 29;
            pReelStops[0][1][0] = 56;
            pReelStops[0][2][0] = 25;
            pReelStops[0][3][0] = 63;
            pReelStops[0][4][0] = 43;

            this.pCheatWindow.ActivateFreeSpinCheat(pReelStops);
            this.pCheatWindow.HandleStartFreeSpins(e);
            this.Cheat_SetFreeSpinStops();
        }

        private void Cheat_KillFreeSpins(ButtonEvent e)
        {
			// Sets the free spins left to 0 while reels are spinning, otherwise to 1.
			if(AreAnyReelsSpinning())
			{
            	SetNumberOfFreeSpins(0);
			}
			else
			{
            	 SetNumberOfFreeSpins(1);
			}
        }

        void Cheat_ShowPickemSymbol(ButtonEvent e)
        {
            foreach (HydraPickemObject pick in pList_PickemSymbols)
            {
                // Reveals every pick object's prize at the current time.
                pick.ShowUnpicked(PhantomUtil.PhantomGetTimeMS());
            }
        }

        void Cheat_ToggleRandomWild(ButtonEvent e)
        {
            this.bCheat_AlwaysDropWild = !this.bCheat_AlwaysDropWild;
            this.pCheatWindow.SetCheatTextColor(5, this.bCheat_AlwaysDropWild);            
        }

        private bool bCheat_AlwaysDropWild;
        private bool[] bCheat_DropOnReels = new bool[4];
        /// <summary>
        /// Flips one reel's drop flag and its text colour; cheat IDs 7 to 10 map to reels 0 to 3.
        /// </summary>
        void Cheat_ToggleDropReel(int reelID, int cheatID)
        {
            this.bCheat_DropOnReels[reelID] = !this.bCheat_DropOnReels[reelID];
            this.pCheatWindow.SetCheatTextColor(cheatID, this.bCheat_DropOnReels[reelID]);
        }
        void Cheat_ToggleDropReel0(ButtonEvent e)
        {
            this.Cheat_ToggleDropReel(0, 7);
        }
        void Cheat_ToggleDropReel1(ButtonEvent e)
        {
            this.Cheat_ToggleDropReel(1, 8);
        }
        void Cheat_ToggleDropReel2(ButtonEvent e)
        {
            this.Cheat_ToggleDropReel(2, 9);
        }
        void Cheat_ToggleDropReel3(ButtonEvent e)
        {
            this.Cheat_ToggleDropReel(3, 10);
        }

        PhantomArrayList<SlotSymbolPosition> Cheat_GetCoinDrops()
        {
            int i;
            // Drops are placed on row 2 only, and only reels 0 to 3 can be toggled.
            int row = 2;
            PhantomArrayList<SlotSymbolPosition> mPositions = new PhantomArrayList<SlotSymbolPosition>();
            for (i = 0; i < this.bCheat_DropOnReels.Length; i++)
            {
                if (this.bCheat_DropOnReels[i])  
                {
                    mPositions.Add(new SlotSymbolPosition(i, row));
                }
            }
            return mPositions;
        }
        #endregion

        #region DummyFunctions
        /// <summary>
        /// Places the transition animations on the timeline to play at a specific moment
        /// </summary>
        /// <param name="fTime">Milliseconds at which the transition should occur</param>
        void QueueTransition(float fTime)
        {
            if (!bInstaSpinsEnabled)
            {
                // Reset to null so a bonus with no matching case shows no transition.
                pSprite_TransitonPlaying = null;
                switch(GetCurrentBonusID())
                {
                    case 8:
                        this.pSprite_TransitonPlaying = pSprite_Flowers_Transition;
                        // Bonuses 8 and 9 share the flowers transition, mirrored horizontally for
                        // the way out.
                        this.pSprite_TransitonPlaying.SetHorizontalFlip(false);
                        break;
                    case 9:
                        this.pSprite_TransitonPlaying = pSprite_Flowers_Transition;
                        this.pSprite_TransitonPlaying.SetHorizontalFlip(true);
                        break;
                    case 3:
                        this.pSprite_TransitonPlaying = pSprite_Trans_DoorClose;
                        break;
                    case 4:
                        this.pSprite_TransitonPlaying = pSprite_Trans_DoorOpen;
                        break;
                    case 5:
                        this.pSprite_TransitonPlaying = pSprite_Trans_DoorClose_Open;
                        break;
                }
                
                if(pSprite_TransitonPlaying != null)
                {
                    // Fades in instantly at fTime, plays, then snaps hidden once its duration has
                    // passed; a 3000 ms transition queued at t is hidden at t+3000.
                    this.PlayingTransitionDuration = this.pSprite_TransitonPlaying.GetAnimatingComposition().GetAnimationDuration(-1,-1,-1);
                    QueueSoundTransiton(fTime);
                    this.pSprite_TransitonPlaying.QueueFade(fTime, _FLOAT1, _FLOAT0);
                    this.pSprite_TransitonPlaying.QueueStartAnimation(fTime);
                    // Move up time stamp to slope of Anim duration
                    fTime += this.PlayingTransitionDuration;
                    this.pSprite_TransitonPlaying.QueueFadeFromCurrent(fTime, _FLOAT0, _FLOAT0);
                }
            }
        }

        /// <summary>
        /// Places the transition Sound on the timeline to play at a specific moment
        /// </summary>
        /// <param name="fTime">Milliseconds at which the transition sound should occur</param>
        void QueueSoundTransiton(float fTime)
        {
            if (!bInstaSpinsEnabled)
            {
                switch (GetCurrentBonusID())
                {
                    case 8:
                        this.pSprite_TransSoundController.QueuePlaySound(fTime, this.assetMap_LuckyTree.pSample_transition_freespin_in);
                        break;
                    case 9:
                        this.pSprite_TransSoundController.QueuePlaySound(fTime, this.assetMap_LuckyTree.pSample_transition_freespin_out);
                        break;
                    case 3:
                        this.pSprite_TransSoundController.QueuePlaySound(fTime, this.assetMap_LuckyTree.pSample_transition1);
                        break;
                    case 4:
                        // The door-open sound for bonus 4 is delayed by 2300 ms.
                        this.pSprite_TransSoundController.QueuePlaySound(fTime + 2300, this.assetMap_LuckyTree.pSample_door_open);
                        break;
                    case 5:
                        this.pSprite_TransSoundController.QueuePlaySound(fTime, this.assetMap_LuckyTree.pSample_door_open);
                        break;
                }
            }
        }
        
        /// <summary>
        /// Places an info bubble on the timeline to play at desired moments
        /// </summary>
        /// <param name="fTimeStart">Milliseconds at which the info bubble starts.</param>
        /// <param name="infoType">Which info to show: pick one, match, congratulations or free spins retrigger</param>
        void QueueInfoBubble(float fTimeStart, int infoType, float displayTime)
        {
			// In insta-spin mode no bubble is queued and the timer gets 0, but the flag is still
			// set, so the pick update steps run their enabling branch on the next update.
			float childTimer = 0;
	        if (!bInstaSpinsEnabled)
	        {
				childTimer = displayTime;
	            switch (infoType)
	            {
	                case 15:
	                    pSprite_Info_Bubble = pSprite_Info_Pickone;
	                    break;
	                case 16:
	                    pSprite_CongratsSound.QueuePlaySound(fTimeStart, this.assetMap_LuckyTree.pSample_congrats);
	                    pSprite_Info_Bubble = pSprite_Info_Match;
	                    // The match bubble's timer is always 5000 ms, whatever display time is
	                    // passed.
	                    childTimer = _CONGRATS_BUBBLE_DISPLAYED;
	                    break;
	                case 13:
	                    pSprite_CongratsSound.QueuePlaySound(fTimeStart, this.assetMap_LuckyTree.pSample_congrats);
	                    pSprite_Info_Bubble = pSprite_Info_Congrats;
	                    break;
					case 20:
	                    pSprite_CongratsSound.QueuePlaySound(fTimeStart, this.assetMap_LuckyTree.pSample_congrats);
	                    pSprite_Info_Bubble = pSprite_Info_Retrigger;
						break;
	            }
	            // Fades in over 1000 ms at the start, starts its animation, then fades out over
	            // 1000 ms once the display time has passed.
	            pSprite_Info_Bubble.QueueFade(fTimeStart, _FLOAT1, _FADE_INOUT);
	            pSprite_Info_Bubble.QueueStartAnimation(fTimeStart);
	            pSprite_Info_Bubble.QueueFade(fTimeStart + displayTime, _FLOAT1, _FLOAT0,  _FADE_INOUT);
	        }
            infoBubble_Timer.StartTimer(childTimer);
            bInfoBubblePlaying = true;
        }
		
		void StartAnticipation (int coord)
		{
			// The flag raises the next reel's stop speed in HandleReelLandedEvent.
			bIsAnticipating = true;
			float time = PhantomUtil.PhantomGetTimeMS();
			this.pSprite_Anticipation.SetMidPosition(this.assetMap_LuckyTree.coordLoader.GetNewMidPoint(coord));
			this.pSprite_Anticipation.SetFadeLevel(_FLOAT1);
			this.pSprite_Anticipation.QueueStartAnimation(time);
			this.pSprite_Anticipation.QueuePlaySound(time, this.assetMap_LuckyTree.pSample_windup);
		}
		
		void StopAnticipation ()
		{
			bIsAnticipating = false;
			float time = PhantomUtil.PhantomGetTimeMS();
			this.pSprite_Anticipation.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
			this.pSprite_Anticipation.QueueStopSound(time, this.assetMap_LuckyTree.pSample_windup);
			// Hidden at once, while the stop of the animation and windup sound is queued for the
			// current time.
			this.pSprite_Anticipation.SetFadeLevel(_FLOAT0);
		}
		
        public void ModifyActiveStatusReelSet(int set, bool status)
        {
            // Active, visible and line-info broadcasting are always switched together.
            GetReelSet(set).SetIsActive(status);
            GetReelSet(set).SetIsVisible(status);
            GetReelSet(set).SetDoBroadcastLineInfo(status);
        }
        
        void PickemObjUpdate(PhantomArrayList<HydraPickemObject> pickemObjects)
        {
            foreach(HydraPickemObject sphere in pickemObjects)
            {
                sphere.Update();
            }
        }

        void PickemSymbolsDraw(PhantomArrayList<HydraPickemObject> pickemObjects)
        {
			PickemObjDraw(pickemObjects);
            // _iPickemSymbolPicked must be a valid index into the list; it starts at 0 and is
            // reset to 0 after each round.
            pickemObjects.At(this._iPickemSymbolPicked).Draw();
        }

        void PickemObjDraw(PhantomArrayList<HydraPickemObject> pickemObjects)
        {
			foreach(HydraPickemObject sphere in pickemObjects)
			{
                sphere.Draw();
			}
        }

        void SpritesFade(PhantomSprite[] pSprites, float fTime, float endFade, float duration)
        {
            foreach (PhantomSprite sprite in pSprites)
            {
                // Queued actions are cleared first so the new fade does not wait behind older
                // ones.
                sprite.ClearActionsQueue();
                sprite.QueueFade(fTime, endFade, duration);
            }
        }

        void SpritesSetFade(PhantomSprite[] pSprites, float fade)
        {
            foreach (PhantomSprite sprite in pSprites)
            {
                sprite.SetFadeLevel(fade);
            }
        }

        void SpritesUpdate(PhantomSprite[] pSprites)
        {
            foreach (PhantomSprite sprite in pSprites)
            {
                sprite.Update();
            }
        }

        void SpritesDraw(PhantomSprite[] pSprites)
        {
            foreach (PhantomSprite sprite in pSprites)
            {
                sprite.Draw();
            }
        }


        #endregion
        /**
         * This function returns a bonusround time for how long the individual bonus trigger will show before being transitioned away
         * \brief We should override this if we want custom bonus round timings
         */
        protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
            // Milliseconds the trigger shows before the step moves on; 10 means almost at once,
            // and insta-spin mode uses 10 throughout.
            switch(iBonusID)
            {
                case 1:
                    return 10;
                case 3:
                    return bInstaSpinsEnabled ? 10 : _INFO_BUBBLE_DISPLAYED;
                case 2:
                    return 10;
                case 4:
                    return 10;
                case 5:
                    return 10;
                case 8:
                    return bInstaSpinsEnabled ? 10 : _INFO_BUBBLE_DISPLAYED;
                case 6:
                    return bInstaSpinsEnabled ? 10 : _TRANS_TIME;
                case 9:
                    return 10;
                default:
                    return bInstaSpinsEnabled ? 10 : _INFO_BUBBLE_DISPLAYED;
            }
        }

        /**
         * This function returns a bonusround time for how long the individual bonus trigger will show before being transitioned away
         * \brief We should override this if we want custom bonus round timings
         */
        protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
        {
            // Milliseconds to transition out: 2000 for the sphere pick and 6000 for the free-spin
            // trans-out outside insta-spin mode.
            switch(iBonusID)
            {
                case 1:
                    return 10;
                case 3:
                    return 10;
                case 2:
                    return bInstaSpinsEnabled ? 10 : _TRANS_TIME;
                case 4:
                    return 10;
                case 5:
                    return 10;
                case 8:
                    return 10;
                case 6:
                    return 10;
                case 9:
                    return bInstaSpinsEnabled ? 10 : 6000;
                default:
                    return bInstaSpinsEnabled ? 10 : _INFO_BUBBLE_DISPLAYED;
            }
        }

        HydraReelSet GetAppropriateReelSet()
        {
            return this.pListReelSets.At(GetAppropriateReelSetID());
        }        

        public int GetAppropriateReelSetID()
        {
            // Matches the order reel sets were added in InitReelSets: 1 during free spins, 0
            // otherwise.
            return this.IsDoingFreeSpins ? 1 : 0;
        }

        public PhantomRect GetRectForReel(int iReelID)
        {
            // Reel rects sit at coords 7 plus the reel ID, so reel 3 uses rect 10.
            return this.assetMap_LuckyTree.coordLoader.GetRect(7 + iReelID);
        }

        PhantomRect GetRectForAllReels(int iNumberOfReels)
        {
            // Box from the first reel's top-left to the last reel's bottom-right; first reel at x
            // 0.1, y 0.2 and last at x 0.7, w 0.15, h 0.6 give (0.1, 0.2, 0.75, 0.6).
            PhantomRect firstReel = GetRectForReel(0);
            PhantomRect lastReel = GetRectForReel(iNumberOfReels - 1);

            PhantomPoint startPoint = new PhantomPoint(firstReel.x, firstReel.y);
            PhantomPoint endPoint = new PhantomPoint(lastReel.x + lastReel.w, lastReel.y + lastReel.h);

            return new PhantomRect(startPoint.x, startPoint.y, endPoint.x - startPoint.x, endPoint.y - startPoint.y);
        }

        /// <summary>
        /// Signature of the SetupSymbol lambda in InitSymbolLists.
        /// </summary>
        private delegate void SetupSymbolDelegate(int symbolID, int symbolRank);
    }
}
