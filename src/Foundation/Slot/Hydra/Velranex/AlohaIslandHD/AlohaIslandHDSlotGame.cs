/*
 * Sets up and runs a five-reel, 50-payline slot game: it loads two asset bundles, builds a math
 * model, twelve symbols, sprites and a single reel set, and then drives spinning, reel stopping,
 * landing sounds and decorative drawing. The base class calls the Init overrides in its own order,
 * and they depend on each other: the asset maps come first, then the math model, and the paylines
 * must exist before the reel set is built. When a spin starts, a reel-spin sound begins and a
 * highlight is queued for the first reel. From then on, each landing reel stops the next one,
 * plays a landing sound chosen by how many wilds it shows, and checks whether that reel is all
 * wild. A looping wild-reel animation is restarted from UpdateGame whenever its timer sprite has
 * no pending actions and the paychart is closed. Cheat buttons force reel stops, a forced wild
 * reel or a forced celebration level.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIslandHD
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class AlohaIslandHDSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Lowest value of the forced wild reel cycle; the cheat button shows "Off" when the math
		/// model reports this value.
		/// </summary>
		private const int iDebug_ForceWildReelMin = -1;

		/// <summary>
		/// Highest forced wild reel value before the cycle wraps back to iDebug_ForceWildReelMin,
		/// so the cycle runs -1, 0, 1, 2, 3, 4, -1.
		/// </summary>
		private const int iDebug_ForceWildReelMax = 4;

		protected HydraVelranexAssetMap assetMap_VelranexBase;
		protected AlohaIslandHDAssetMap assetMap_AlohaIsland;

		/// <summary>
		/// Twelve symbols indexed by symbol ID; InitSymbolLists makes ID 0 the wild and ID 11 the
		/// scatter.
		/// </summary>
		protected HydraSymbol[] pSymbols_Main = new HydraSymbol[12];

		/// <summary>
		/// One highlight per reel, indexed by reel ID, shown when every visible row on that reel is
		/// wild and hidden again when spin state is reset.
		/// </summary>
		protected PhantomSprite[] pSpriteList_ReelHighlights = new PhantomSprite[5];
		protected PhantomSprite pSprite_WildReelEverySpin = new PhantomSprite();
		/// <summary>
		/// Never drawn, only updated in RenderGameOverlay; its queued dummy action acts as a timer,
		/// and UpdateGame restarts the wild reel animation once that action has completed.
		/// </summary>
		protected PhantomSprite pSprite_WildReelEverySpinTimer = new PhantomSprite();
		protected PhantomSprite pSprite_BaseReelFrame = new PhantomSprite();
		protected PhantomSprite pSprite_BigWin_Payout_In_Anim = new PhantomSprite();
		protected PhantomSprite pSprite_BigWin_Payout_Out_Anim = new PhantomSprite();
		protected PhantomSprite pSprite_CornerFern_01_TL = new PhantomSprite();
		protected PhantomSprite pSprite_CornerFern_02_TR = new PhantomSprite();
		protected PhantomSprite pSprite_CornerFern_03_TL = new PhantomSprite();
		protected PhantomSprite pSprite_CornerFern_04_TR = new PhantomSprite();
		protected PhantomSprite pSprite_CornerFlower_01_BL = new PhantomSprite();
		protected PhantomSprite pSprite_CornerFlower_02_BR = new PhantomSprite();
		protected PhantomSprite pSprite_CornerFlower_03_BL = new PhantomSprite();
		protected PhantomSprite pSprite_CornerFlower_04_BR = new PhantomSprite();
		protected PhantomSprite pTexture_FRM_BG_Back_Bottom_L3 = new PhantomSprite();
		protected PhantomSprite pTexture_FRM_BG_Back_Left_L3 = new PhantomSprite();
		protected PhantomSprite pTexture_FRM_BG_Back_Right_L3 = new PhantomSprite();
		protected PhantomSprite pTexture_FRM_BG_Back_Top_L3 = new PhantomSprite();
		protected PhantomSprite pTexture_PAY_P1_00 = new PhantomSprite();
		protected PhantomSprite pTexture_PAY_P1_01 = new PhantomSprite();
		protected PhantomSprite pTexture_PAY_P1_02 = new PhantomSprite();
		protected PhantomSprite pTexture_PAY_P1_03 = new PhantomSprite();
		protected PhantomSprite pTexture_PAY_P2_00 = new PhantomSprite();
		protected PhantomSprite pTexture_PAY_P2_01 = new PhantomSprite();
		protected PhantomSprite pTexture_PAY_P2_02 = new PhantomSprite();
		protected PhantomSprite pTexture_PAY_P2_03 = new PhantomSprite();
		protected PhantomSprite pTexture_PAY_P3_00 = new PhantomSprite();
		protected PhantomSprite pTexture_PAY_P3_01 = new PhantomSprite();
		protected PhantomSprite pTexture_PAY_P3_02 = new PhantomSprite();
		protected PhantomSprite pTexture_PAY_P3_03 = new PhantomSprite();

		/// <summary>
		/// Per-payline row numbers, one per reel in reel order; built in InitPaylineRenderer and
		/// handed to the reel set in InitReelSets, so it must be filled first.
		/// </summary>
		protected int[][] paylines;
		protected PhantomColor[] paylineColors;

		protected AlohaIslandHDMathModel mathClass_AlohaIsland;
		/// <summary>
		/// Set while the paychart is open; UpdateGame checks it so the wild reel animation does not
		/// restart over the paychart.
		/// </summary>
		protected bool isPayChartOpen;

		protected bool bHasRetriggered;
		/// <summary>
		/// Index of the next entry in pSamples_ReelsSpin; it wraps after 13 entries.
		/// </summary>
		protected int iReelsSpinIndex;
		/// <summary>
		/// The reel-spin sound that is playing, or null; StopReelSpinSample fades it and clears it.
		/// </summary>
		protected PhantomSample pReelSpinSample;

		/// <summary>
		/// Cheat window button indices, captured right after each button is added so the labels can
		/// be rewritten later.
		/// </summary>
		protected int iDebug_ForceWildReelIndex;
		protected int iDebug_ForceCelebrationIndex;

		/// <summary>
		/// Passed to SetFirstReelSpinDuration, so it sets how long the first reel spins.
		/// </summary>
		private const float fStopFirstReelDelay = 900f; //ms
		/// <summary>
		/// Gap between one reel landing and the next reel being told to stop. It is also subtracted
		/// from reel 0's end time when its highlight is queued.
		/// </summary>
		private const float fStopNextReelDelay = 100f; //ms
		private const float fReelSpinFadeDuration = 500f; //ms

		public AlohaIslandHDSlotGame()
			: base()
		{

		}

		public override void Awake()
		{
			// The base Awake runs before the flag is set, so the flag only takes effect for work
			// done after this call.
			base.Awake();

			UsePhantomSpriteMeshRenderablePixelHack = true;
		}

		public override PhantomSample GetIntroMusic()
		{
			// Needs InitAssetBundles to have run, because assetMap_AlohaIsland is null until then.
			return this.assetMap_AlohaIsland.pSample_IntroMusic;
		}

		/// <summary>
		/// Maps a bonus ID to its stats label. Only ID 0 has a name; every other ID returns an
		/// empty string.
		/// </summary>
		public static string GetBonusStatsName(int iUniqueID)
		{
			switch (iUniqueID)
			{
				case 0:
					return "Free Spins";
			}

			return string.Empty;
		}

		public PhantomRect GetPayglassDrawRect()
		{
			// The same rect is used for the first base game coord in InitBaseGameCoords, so the
			// paychart glass and the base area share one placement.
			return this.assetMap_AlohaIsland.pCoords.GetRect(5);
		}

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			this.pCheatWindow.AddCustomCheat("TriggerWildSymbols", new HydraPhantomButton.HandleButtonEvent(this.TriggerWildSymbols), false);
			this.pCheatWindow.AddCustomCheat("TriggerScatterSymbols", new HydraPhantomButton.HandleButtonEvent(this.TriggerScatterSymbols), false);
			this.pCheatWindow.AddCustomCheat("TriggerPayline", new HydraPhantomButton.HandleButtonEvent(this.TriggerPayline), false);
			this.pCheatWindow.AddCustomCheat("Force Wild Reel: Off", new HydraPhantomButton.HandleButtonEvent(this.TriggerForceWildReel), true);
			// GetLastCustomButtonIndex must be read straight after AddCustomCheat, or the stored
			// index would point to a different button.
			this.iDebug_ForceWildReelIndex = this.pCheatWindow.GetLastCustomButtonIndex();
			// Writes the first label from the math model's current forced reel, so the button is
			// correct even if that value was already set.
			this.RefreshForceWildReelButton();

			this.pCheatWindow.AddCustomCheat("Force Celeb: Off", new HydraPhantomButton.HandleButtonEvent(this.TriggerForceCelebration), true);
			this.iDebug_ForceCelebrationIndex = this.pCheatWindow.GetLastCustomButtonIndex();
			this.RefreshForceCelebrationButton();
		}

		private void TriggerWildSymbols(ButtonEvent e)
		{
			int i;
			// One stop per reel, each array holding a single entry, for the five reels of reel set
			// 0.
			int[][] stopsList = new int[5][];
			stopsList[0] = new int[1];
			stopsList[1] = new int[1];
			stopsList[2] = new int[1];
			stopsList[3] = new int[1];
			stopsList[4] = new int[1];

			HydraReelSet reelSet = this.pListReelSets.At(0);
			// Symbol 0 is the wild set up in InitSymbolLists, so every reel is given a random stop
			// that lands a wild.
			stopsList[0][0] = reelSet.GetReel(0).GetRandomReelStopForDesiredLandingSymbol(0);
			stopsList[1][0] = reelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(0);
			stopsList[2][0] = reelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(0);
			stopsList[3][0] = reelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(0);
			stopsList[4][0] = reelSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol(0);

			// Moves each reel to its chosen stop at once, while CheatAllReels and SetReelsToCheat
			// queue the same stops for the next spin.
			for (i = 0; i < reelSet.GetNumberOfReels(); i++)
			{
				reelSet.GetReel(i).SetReelPosition(stopsList[i][0]);
			}

			this.pListReelSets.At(0).CheatAllReels(stopsList);
			this.pListReelSets.At(0).SetReelsToCheat();
		}

		private void TriggerScatterSymbols(ButtonEvent e)
		{
			int i;
			int[][] stopsList = new int[5][];
			stopsList[0] = new int[1];
			stopsList[1] = new int[1];
			stopsList[2] = new int[1];
			stopsList[3] = new int[1];
			stopsList[4] = new int[1];

			HydraReelSet reelSet = this.pListReelSets.At(0);
			// Reels 0, 2 and 4 are made to land the scatter, symbol 11; reels 1 and 3 get plain
			// random stops.
			stopsList[0][0] = reelSet.GetReel(0).GetRandomReelStopForDesiredLandingSymbol(11);
			stopsList[1][0] = reelSet.GetReel(1).GetRandomReelStop();
			stopsList[2][0] = reelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(11);
			stopsList[3][0] = reelSet.GetReel(3).GetRandomReelStop();
			stopsList[4][0] = reelSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol(11);

			for (i = 0; i < reelSet.GetNumberOfReels(); i++)
			{
				reelSet.GetReel(i).SetReelPosition(stopsList[i][0]);
			}

			this.pListReelSets.At(0).CheatAllReels(stopsList);
			this.pListReelSets.At(0).SetReelsToCheat();
		}

		private void TriggerPayline(ButtonEvent e)
		{
			int i;
			int[][] stopsList = new int[5][];
			stopsList[0] = new int[1];
			stopsList[1] = new int[1];
			stopsList[2] = new int[1];
			stopsList[3] = new int[1];
			stopsList[4] = new int[1];

			HydraReelSet reelSet = this.pListReelSets.At(0);
			// Every reel is made to land symbol 7, so the same symbol can line up across all five
			// reels.
			stopsList[0][0] = reelSet.GetReel(0).GetRandomReelStopForDesiredLandingSymbol(7);
			stopsList[1][0] = reelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(7);
			stopsList[2][0] = reelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(7);
			stopsList[3][0] = reelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(7);
			stopsList[4][0] = reelSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol(7);

			for (i = 0; i < reelSet.GetNumberOfReels(); i++)
			{
				reelSet.GetReel(i).SetReelPosition(stopsList[i][0]);
			}

			this.pListReelSets.At(0).CheatAllReels(stopsList);
			this.pListReelSets.At(0).SetReelsToCheat();
		}

		private void TriggerForceWildReel(ButtonEvent e)
		{
			// Moves the forced wild reel one step along the cycle. For example, a current value of
			// 4 gives 5, which is above the maximum and wraps to -1, shown as "Off".
			int iNext = this.mathClass_AlohaIsland.GetForceWildReelID() + 1;

			if (iNext > AlohaIslandHDSlotGame.iDebug_ForceWildReelMax)
			{
				iNext = AlohaIslandHDSlotGame.iDebug_ForceWildReelMin;
			}

			this.mathClass_AlohaIsland.SetForceWildReelID(iNext);
			this.RefreshForceWildReelButton();
		}

		private void RefreshForceWildReelButton()
		{
			// Shows "Off" for -1, otherwise the forced reel number; for example, a value of 2
			// reads "Force Wild Reel: 2".
			this.pCheatWindow.SetCheatText(this.iDebug_ForceWildReelIndex, "Force Wild Reel: " + (this.mathClass_AlohaIsland.GetForceWildReelID() == AlohaIslandHDSlotGame.iDebug_ForceWildReelMin ? "Off" : "" + this.mathClass_AlohaIsland.GetForceWildReelID()));
		}

		private void TriggerForceCelebration(ButtonEvent e)
		{
			(this.pSlotCelebrationManager as AlohaIslandHDCelebrations).Debug_NextForceCelebrationLevel();
			this.RefreshForceCelebrationButton();
		}

		private void RefreshForceCelebrationButton()
		{
			int celebLevel = (this.pSlotCelebrationManager as AlohaIslandHDCelebrations).Debug_GetForceCelebrationLevel();
			// Any level of 0 or below is shown as "Off"; a positive level is shown as its number.
			this.pCheatWindow.SetCheatText(this.iDebug_ForceCelebrationIndex, "Force Celeb: " + (celebLevel <= 0 ? "Off" : "" + celebLevel));
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			//HydraSlotGame game settings
			this.m_iNumberOfPaylines = 50;
			// Every payline is always bet, so the payline bet count matches the number of
			// paylines.
			this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
			this.m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			// Both bundles are looked up by key, so a missing bundle throws here, before any
			// sprite or sound setup can run.
			this.assetMap_VelranexBase = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
			this.assetMap_AlohaIsland = new AlohaIslandHDAssetMap(pLoadedBundles["AlohaIslandHD.unity3d"], stageWidth, stageHeight);
		}

		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			// Replaces only the first base game coord with this game's rect and leaves the rest
			// from the base setup.
			this.pList_HydraBaseCoords.ReplaceAt(0, this.assetMap_AlohaIsland.pCoords.GetRect(5));
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			// The model is given its math loader and initialised before InitSymbolLists reads
			// symbol pays and InitReelSets reads reel probabilities from it.
			this.mathModel = new AlohaIslandHDMathModel();
			this.mathModel.SetMathLoader(this.assetMap_AlohaIsland.pMaths);
			this.mathModel.InitMathVars();
			// Keeps a typed reference so the cheat handlers can reach the forced wild reel
			// accessors without casting each time.
			this.mathClass_AlohaIsland = this.mathModel as AlohaIslandHDMathModel;
		}

		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();

			this.reelPlateDrawable = this.assetMap_AlohaIsland.pTexture_ReelPlateDrawable;
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			int i;
			// Builds one hidden highlight per reel. Reel i sits at coord midpoint 19 - i, so reel
			// 0 uses 19 and reel 4 uses 15.
			for (i = 0; i < 5; i++)
			{
				PhantomSprite pReelHighlight = new PhantomSprite();

				pReelHighlight.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_ReelHighlight);
				pReelHighlight.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(19 - i));
				pReelHighlight.SetVisible(false);

				this.pSpriteList_ReelHighlights[i] = pReelHighlight;
			}

			// The animated sprites start hidden and centred; StartWildReelEverySpinGraphic and the
			// celebrations show them through queued actions.
			this.pSprite_WildReelEverySpin.CreateFromAnimatingAEComposition(this.assetMap_AlohaIsland.aeComp_WildReelEverySpin);
			this.pSprite_WildReelEverySpin.SetMidPositionXY(0.5f, 0.5f);
			this.pSprite_WildReelEverySpin.SetVisible(false);

			this.pSprite_BigWin_Payout_In_Anim.CreateFromAnimatingAEComposition(this.assetMap_AlohaIsland.aeComp_BigWin_Payout_In);
			this.pSprite_BigWin_Payout_In_Anim.SetMidPositionXY(0.5f, 0.5f);
			this.pSprite_BigWin_Payout_In_Anim.SetVisible(false);

			this.pSprite_BigWin_Payout_Out_Anim.CreateFromAnimatingAEComposition(this.assetMap_AlohaIsland.aeComp_BigWin_Payout_Out);
			this.pSprite_BigWin_Payout_Out_Anim.SetMidPositionXY(0.5f, 0.5f);
			this.pSprite_BigWin_Payout_Out_Anim.SetVisible(false);

			//Static Effects
			this.pSprite_BaseReelFrame.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_BaseReelFrame);
			// Static frame, corner and pay-table sprites are created once here;
			// RenderReelPlateLayer updates and draws them every frame.
			this.pSprite_BaseReelFrame.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(5));

			this.pSprite_CornerFern_01_TL.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_CornerFern_01_TL);
			this.pSprite_CornerFern_01_TL.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(4));

			this.pSprite_CornerFern_02_TR.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_CornerFern_02_TR);
			this.pSprite_CornerFern_02_TR.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(3));

			this.pSprite_CornerFern_03_TL.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_CornerFern_03_TL);
			this.pSprite_CornerFern_03_TL.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(26));

			this.pSprite_CornerFern_04_TR.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_CornerFern_04_TR);
			this.pSprite_CornerFern_04_TR.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(25));

			this.pSprite_CornerFlower_01_BL.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_CornerFlower_01_BL);
			this.pSprite_CornerFlower_01_BL.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(2));

			this.pSprite_CornerFlower_02_BR.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_CornerFlower_02_BR);
			this.pSprite_CornerFlower_02_BR.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(1));

			this.pSprite_CornerFlower_03_BL.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_CornerFlower_03_BL);
			this.pSprite_CornerFlower_03_BL.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(24));

			this.pSprite_CornerFlower_04_BR.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_CornerFlower_04_BR);
			this.pSprite_CornerFlower_04_BR.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(23));

			this.pTexture_FRM_BG_Back_Bottom_L3.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_FRM_BG_Back_Bottom_L3);
			this.pTexture_FRM_BG_Back_Bottom_L3.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(6));

			this.pTexture_FRM_BG_Back_Left_L3.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_FRM_BG_Back_Left_L3);
			this.pTexture_FRM_BG_Back_Left_L3.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(9));

			this.pTexture_FRM_BG_Back_Right_L3.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_FRM_BG_Back_Right_L3);
			this.pTexture_FRM_BG_Back_Right_L3.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(8));

			this.pTexture_FRM_BG_Back_Top_L3.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_FRM_BG_Back_Top_L3);
			this.pTexture_FRM_BG_Back_Top_L3.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(7));

			this.pTexture_PAY_P1_00.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_PAY_P1_00);
			this.pTexture_PAY_P1_00.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(41));

			this.pTexture_PAY_P1_01.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_PAY_P1_01);
			this.pTexture_PAY_P1_01.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(40));

			this.pTexture_PAY_P1_02.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_PAY_P1_02);
			this.pTexture_PAY_P1_02.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(39));

			this.pTexture_PAY_P1_03.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_PAY_P1_03);
			this.pTexture_PAY_P1_03.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(38));

			this.pTexture_PAY_P2_00.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_PAY_P2_00);
			this.pTexture_PAY_P2_00.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(36));

			this.pTexture_PAY_P2_01.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_PAY_P2_01);
			this.pTexture_PAY_P2_01.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(35));

			this.pTexture_PAY_P2_02.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_PAY_P2_02);
			this.pTexture_PAY_P2_02.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(34));

			this.pTexture_PAY_P2_03.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_PAY_P2_03);
			this.pTexture_PAY_P2_03.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(33));

			this.pTexture_PAY_P3_00.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_PAY_P3_00);
			this.pTexture_PAY_P3_00.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(31));

			this.pTexture_PAY_P3_01.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_PAY_P3_01);
			this.pTexture_PAY_P3_01.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(30));

			this.pTexture_PAY_P3_02.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_PAY_P3_02);
			this.pTexture_PAY_P3_02.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(29));

			this.pTexture_PAY_P3_03.CreateFromPhantomTexture(this.assetMap_AlohaIsland.pTexture_PAY_P3_03);
			this.pTexture_PAY_P3_03.SetMidPosition(this.assetMap_AlohaIsland.pCoords.GetMidPoint(28));
		}

		public override void InitPaylineRenderer()
		{
			// Each row lists the row number hit on reels 0 to 4, with values from 1 to 3; for
			// example, { 1, 2, 3, 2, 1 } drops from row 1 to row 3 and back.
			paylines = new int[m_iNumberOfPaylines][];
			paylines[0] = new int[] { 2, 2, 2, 2, 2 }; //Payline 1
			paylines[1] = new int[] { 1, 1, 1, 1, 1 }; //Payline 2
			paylines[2] = new int[] { 3, 3, 3, 3, 3 }; //Payline 3
			paylines[3] = new int[] { 1, 2, 3, 2, 1 }; //Payline 4
			paylines[4] = new int[] { 3, 2, 1, 2, 3 }; //Payline 5
			paylines[5] = new int[] { 2, 1, 1, 1, 2 }; //Payline 6
			paylines[6] = new int[] { 2, 3, 3, 3, 2 }; //Payline 7
			paylines[7] = new int[] { 1, 1, 2, 3, 3 }; //Payline 8
			paylines[8] = new int[] { 3, 3, 2, 1, 1 }; //Payline 9
			paylines[9] = new int[] { 2, 1, 2, 1, 2 }; //Payline 10
			paylines[10] = new int[] { 2, 3, 2, 3, 2 }; //Payline 11
			paylines[11] = new int[] { 1, 2, 2, 2, 3 }; //Payline 12
			paylines[12] = new int[] { 3, 2, 2, 2, 1 }; //Payline 13
			paylines[13] = new int[] { 2, 2, 1, 2, 3 }; //Payline 14
			paylines[14] = new int[] { 2, 2, 3, 2, 1 }; //Payline 15
			paylines[15] = new int[] { 1, 2, 1, 2, 1 }; //Payline 16
			paylines[16] = new int[] { 3, 2, 3, 2, 3 }; //Payline 17
			paylines[17] = new int[] { 1, 1, 3, 1, 1 }; //Payline 18
			paylines[18] = new int[] { 3, 3, 1, 3, 3 }; //Payline 19
			paylines[19] = new int[] { 2, 1, 3, 1, 2 }; //Payline 20
			paylines[20] = new int[] { 2, 3, 1, 3, 2 }; //Payline 21
			paylines[21] = new int[] { 1, 3, 1, 3, 1 }; //Payline 22
			paylines[22] = new int[] { 3, 1, 3, 1, 3 }; //Payline 23
			paylines[23] = new int[] { 1, 3, 3, 3, 1 }; //Payline 24
			paylines[24] = new int[] { 3, 1, 1, 1, 3 }; //Payline 25
			paylines[25] = new int[] { 1, 3, 2, 3, 1 }; //Payline 26
			paylines[26] = new int[] { 3, 1, 2, 1, 3 }; //Payline 27
			paylines[27] = new int[] { 2, 2, 3, 2, 2 }; //Payline 28
			paylines[28] = new int[] { 2, 2, 1, 2, 2 }; //Payline 29
			paylines[29] = new int[] { 1, 3, 1, 2, 2 }; //Payline 30
			paylines[30] = new int[] { 3, 1, 3, 2, 2 }; //Payline 31
			paylines[31] = new int[] { 1, 1, 1, 2, 3 }; //Payline 32
			paylines[32] = new int[] { 3, 3, 3, 2, 1 }; //Payline 33
			paylines[33] = new int[] { 1, 2, 3, 3, 3 }; //Payline 34
			paylines[34] = new int[] { 3, 2, 1, 1, 1 }; //Payline 35
			paylines[35] = new int[] { 2, 1, 1, 2, 3 }; //Payline 36
			paylines[36] = new int[] { 2, 3, 3, 2, 1 }; //Payline 37
			paylines[37] = new int[] { 1, 1, 2, 1, 1 }; //Payline 38
			paylines[38] = new int[] { 3, 3, 2, 3, 3 }; //Payline 39
			paylines[39] = new int[] { 2, 1, 2, 3, 2 }; //Payline 40
			paylines[40] = new int[] { 2, 3, 2, 1, 2 }; //Payline 41
			paylines[41] = new int[] { 1, 2, 2, 2, 1 }; //Payline 42
			paylines[42] = new int[] { 3, 2, 2, 2, 3 }; //Payline 43
			paylines[43] = new int[] { 1, 2, 1, 2, 3 }; //Payline 44
			paylines[44] = new int[] { 3, 2, 3, 2, 1 }; //Payline 45
			paylines[45] = new int[] { 1, 1, 3, 2, 1 }; //Payline 46
			paylines[46] = new int[] { 3, 3, 1, 2, 3 }; //Payline 47
			paylines[47] = new int[] { 2, 1, 3, 2, 1 }; //Payline 48
			paylines[48] = new int[] { 2, 3, 1, 2, 3 }; //Payline 49
			paylines[49] = new int[] { 1, 3, 3, 2, 1 }; //Payline 50

			// Each payline gets the same opaque color, one entry per payline, so the colors array
			// stays as long as paylines.
			paylineColors = new PhantomColor[paylines.Length];
			for (int i = 0; i < paylineColors.Length; i++)
			{
				paylineColors[i] = new PhantomColor(202f/255f, 38f/255f, 52f/255f, 1f);
			}
		}

		protected override void InitSymbolRanks()
		{
			base.InitSymbolRanks();
			// Symbols 0 to 7 get ranks equal to their IDs; the remaining symbols keep whatever
			// ranks the base method gave them.
			this.iSymbolRank[0] = 0;  //symbol 1
			this.iSymbolRank[1] = 1;  //symbol 2
			this.iSymbolRank[2] = 2;  //symbol 3
			this.iSymbolRank[3] = 3;  //symbol 4
			this.iSymbolRank[4] = 4;  //symbol 5
			this.iSymbolRank[5] = 5;  //symbol 6
			this.iSymbolRank[6] = 6;  //symbol 7
			this.iSymbolRank[7] = 7;  //symbol 8
		}

		protected override void InitSymbolLists()
		{
			int i;

			// Every symbol is sized from the same symbol rect, and InitReelSet reads that rect too
			// for the reel set's symbol width.
			PhantomRect reelSymbolRect = this.assetMap_AlohaIsland.pCoords.GetRect(42);

			for (i = 0; i < 12; i++)
			{
				AnimatingTileMap pTileMap = this.assetMap_AlohaIsland.pAnimTilemap_Main[i];

				HydraSymbol pSymbol = new HydraSymbol(i, pTileMap, reelSymbolRect.w, reelSymbolRect.h);
				// Pays come from the math model, so InitMathModel must have run first.
				pSymbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(i));

				this.pSymbols_Main[i] = pSymbol;
			}

			// Symbol 0 becomes the wild and is marked as not a bonus symbol. That matches the
			// cheat that lands symbol 0 and the landing sound that counts symbol 0.
			this.pSymbols_Main[0].SetWildBehavior(true, false);
			this.pSymbols_Main[0].SetIsBonusSymbol(false);

			// Symbol 11 becomes the scatter, the symbol TriggerScatterSymbols lands on three
			// reels.
			this.pSymbols_Main[11].SetIsScatterSymbol(true);
		}

		public override void InitPaycharts()
		{
			this.m_pPaychartObject = new HydraPaychart();
			this.m_pPaychartObject.SetPayglassDrawRect(GetPayglassDrawRect());
			this.m_pPaychartObject.SetPaychartOpenSound(this.assetMap_AlohaIsland.pSample_Paychart);

			// Pages are added in the order the asset map lists its paychart textures, so that
			// order decides the page order.
			foreach (PhantomTexture pTexture in this.assetMap_AlohaIsland.pTextures_PayCharts)
			{
				this.m_pPaychartObject.AddPaychartPage(pTexture);
			}
		}

		public override void HandleOpenPaycharts()
		{
			base.HandleOpenPaycharts();

			float fCurTime = PhantomUtil.PhantomGetTimeMS();

			// Hides the wild reel animation at once. It also queues a dummy action on the timer,
			// and UpdateGame will not restart the animation while isPayChartOpen is true.
			this.pSprite_WildReelEverySpin.QueueVisible(fCurTime, false);
			this.pSprite_WildReelEverySpinTimer.QueueDummyAction(fCurTime, 0f);

			this.isPayChartOpen = true;
		}

		public override void HandleClosePaycharts(SlotEvent e)
		{
			base.HandleClosePaycharts(e);
			// Clearing the flag lets UpdateGame restart the wild reel animation once the timer
			// sprite has no pending actions.
			this.isPayChartOpen = false;
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			// Plays only the sound at index 1 of the shared help samples, without calling the base
			// handler.
			this.assetMap_HydraBase.pSample_helpNext[1].Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations();
			// The celebration manager gets GetPayoutDisplayString as a delegate, so it formats
			// cash or credits the same way as the reel set's winning-line payouts.
			this.pSlotCelebrationManager = new AlohaIslandHDCelebrations(this.ShowAsCash, this.assetMap_AlohaIsland, new AlohaIslandHDSlotEnums.PayoutDisplayStringDelegate(this.GetPayoutDisplayString));
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			// Sets how long the first reel spins. HandleReelLandedEvent then stops each later reel
			// in turn.
			this.SetFirstReelSpinDuration(AlohaIslandHDSlotGame.fStopFirstReelDelay);

			int i;
			HydraReelSet reelSet = this.pListReelSets.At(this.GetAppropriateReelSet());

			// Checks all five reels once at startup, with display time 0, so reels that start
			// fully wild are highlighted.
			for (i = 0; i < 5; i++)
			{
				this.CheckForReelHighlight(reelSet, i, 0f);
			}
		}

		protected override bool IsCountupAndSpinCompleted()
		{
			// A spin only counts as complete once the custom celebration has also finished, on top
			// of the base checks.
			return (base.IsCountupAndSpinCompleted() && (this.pSlotCelebrationManager as AlohaIslandHDCelebrations).IsCelebrationComplete() == true);
		}

		protected override void InitReelSets()
		{
			base.InitReelSets();

			// Builds reel set 0 with the 50 payline shapes and colors and the math model's reel
			// probabilities for set 0.
			this.InitReelSet(0, this.m_iBetPerLine, this.pSymbols_Main, this.paylines, this.paylineColors, (this.mathModel as AlohaIslandHDMathModel).GetReelProbsForSet(0));
		}

		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			PhantomRect symbolRect = this.assetMap_AlohaIsland.pCoords.GetRect(42);

			// The reel set uses the symbol rect's width, the same rect used to size each symbol.
			AlohaIslandHDReelSet reelSet = new AlohaIslandHDReelSet(this.assetMap_AlohaIsland, symbolRect.w);
			AlohaIslandHDPaylineRenderer paylineRenderer = new AlohaIslandHDPaylineRenderer(this.assetMap_HydraBase, this.assetMap_AlohaIsland);

			// Reel landings come back to HandleReelLandedEvent on this game, which starts the next
			// reel's stop.
			reelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(this.HandleReelLandedEvent));
			reelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(this.GetMultiplierForPayout));
			reelSet.AttachWinningLinePayoutHandler(new AlohaIslandHDSlotEnums.PayoutDisplayStringDelegate(this.GetPayoutDisplayString));
			reelSet.AttachPaylineRenderer(paylineRenderer);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			// The set ID stored here is what the reel set reports back as iSetID when a reel
			// lands.
			reelSet.SetReelSetID(reelSetID);
			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
			reelSet.SetUseConstantPaylineCycleRate(false);

			// Adds five reels, each given its own probability row, the argument 3 and the rect
			// from GetRectForReel; bounce is turned off for each reel.
			for (int i = 0; i < 5; i++)
			{
				HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetRectForReel(reelSetID, i), true);
				reel.SetBounceEnabled(false);
				reelSet.Add(reel);
			}

			reelSet.Init();

			// Only set 0 is set spinning, and it is the only set this game builds.
			reelSet.SetSpinning(reelSetID == 0);

			this.pListReelSets.Add(reelSet);
		}

		protected override void RenderGameLayers()
		{
			// Layers are drawn in this order, so each call draws over the ones before it, and
			// moving a call changes what covers what.
			this.RenderReelPlateLayer();
			this.RenderCelebrationWinMeters();
			this.RenderGameLogoAndInfoBanners();
			this.RenderPreSymbolLayer();
			this.RenderSymbolsLayer();
			this.RenderPaylineLayer();
			this.RenderSymbolOverlayLayer();
			this.RenderPaylineOverlayLayer();
			this.RenderCreditAndBetInformation();
			this.RenderDashboardInformationText();
			this.RenderGameOverlay();
			this.RenderCelebrations();
			this.RenderChangeBetWarningInterface();
			this.RenderBorderLayer();
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();

			// The base reel frame is drawn before the corner decorations, so the corners sit on
			// top of it.
			this.pSprite_BaseReelFrame.Update();
			this.pSprite_BaseReelFrame.Draw();

			// In each group every sprite is updated before any is drawn, so all of them reflect
			// the same frame's state.
			this.pSprite_CornerFern_01_TL.Update();
			this.pSprite_CornerFern_02_TR.Update();
			this.pSprite_CornerFern_03_TL.Update();
			this.pSprite_CornerFern_04_TR.Update();
			this.pSprite_CornerFlower_01_BL.Update();
			this.pSprite_CornerFlower_02_BR.Update();
			this.pSprite_CornerFlower_03_BL.Update();
			this.pSprite_CornerFlower_04_BR.Update();

			this.pSprite_CornerFern_01_TL.Draw();
			this.pSprite_CornerFern_02_TR.Draw();
			this.pSprite_CornerFern_03_TL.Draw();
			this.pSprite_CornerFern_04_TR.Draw();
			this.pSprite_CornerFlower_01_BL.Draw();
			this.pSprite_CornerFlower_02_BR.Draw();
			this.pSprite_CornerFlower_03_BL.Draw();
			this.pSprite_CornerFlower_04_BR.Draw();

			this.pTexture_FRM_BG_Back_Bottom_L3.Update();
			this.pTexture_FRM_BG_Back_Left_L3.Update();
			this.pTexture_FRM_BG_Back_Right_L3.Update();
			this.pTexture_FRM_BG_Back_Top_L3.Update();

			this.pTexture_FRM_BG_Back_Bottom_L3.Draw();
			this.pTexture_FRM_BG_Back_Left_L3.Draw();
			this.pTexture_FRM_BG_Back_Right_L3.Draw();
			this.pTexture_FRM_BG_Back_Top_L3.Draw();

			this.pTexture_PAY_P1_00.Update();
			this.pTexture_PAY_P1_01.Update();
			this.pTexture_PAY_P1_02.Update();
			this.pTexture_PAY_P1_03.Update();

			this.pTexture_PAY_P2_00.Update();
			this.pTexture_PAY_P2_01.Update();
			this.pTexture_PAY_P2_02.Update();
			this.pTexture_PAY_P2_03.Update();

			this.pTexture_PAY_P3_00.Update();
			this.pTexture_PAY_P3_01.Update();
			this.pTexture_PAY_P3_02.Update();
			this.pTexture_PAY_P3_03.Update();

			this.pTexture_PAY_P1_00.Draw();
			this.pTexture_PAY_P1_01.Draw();
			this.pTexture_PAY_P1_02.Draw();
			this.pTexture_PAY_P1_03.Draw();

			this.pTexture_PAY_P2_00.Draw();
			this.pTexture_PAY_P2_01.Draw();
			this.pTexture_PAY_P2_02.Draw();
			this.pTexture_PAY_P2_03.Draw();

			this.pTexture_PAY_P3_00.Draw();
			this.pTexture_PAY_P3_01.Draw();
			this.pTexture_PAY_P3_02.Draw();
			this.pTexture_PAY_P3_03.Draw();
		}

		public override void RenderPaylineOverlayLayer()
		{
			int i;
			AlohaIslandHDReelSet reelSet;

			// Draws the payline overlay only for active sets, cast to the game's own reel set type
			// that has RenderPaylineOverlayLayer.
			for (i = 0; i < this.pListReelSets.Size(); i++)
			{
				if (this.pListReelSets[i].GetIsActive())
				{
					reelSet = this.pListReelSets[i] as AlohaIslandHDReelSet;
					reelSet.RenderPaylineOverlayLayer();
				}
			}
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			// Clears the retrigger flag and hides every reel highlight before the next spin. This
			// also drops any highlight still queued from the last spin.
			this.bHasRetriggered = false;
			this.DeactivateReelHighlights();
		}

		public override void SetAllReelsToSpin()
		{
			base.SetAllReelsToSpin();

			int iReelID = 0;
			HydraReelSet reelSet = this.pListReelSets.At(this.GetAppropriateReelSet());
			HydraSlotReel reel = reelSet.GetReel(iReelID);
			// Queues reel 0's highlight for 100 ms before the reel's spin end time, so it appears
			// just before that reel lands.
			float fDelay = reel.fReelSpinEndTime - AlohaIslandHDSlotGame.fStopNextReelDelay;
			this.CheckForReelHighlight(reelSet, iReelID, fDelay);

			// The spin sound is only started for normal spins without insta-spin.
			if (!this.IsDoingFreeSpins && !this.bInstaSpinsEnabled) 
			{
				this.PlayReelSpinSample();
			}
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();

			// Normal spins need set 0 active, visible and broadcasting line info, since it is the
			// only set built.
			this.pListReelSets.At(0).SetIsActive(true);
			this.pListReelSets.At(0).SetIsVisible(true);
			this.pListReelSets.At(0).SetDoBroadcastLineInfo(true);
		}

		protected PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			// Reel 0 uses coord rect 14 and each later reel uses the next lower index, down to 10
			// for reel 4. Any other reel ID falls back to a unit rect at the origin.
			switch(iReelID)
			{
				case 0:
					return this.assetMap_AlohaIsland.pCoords.GetNewRect(14);
				case 1:
					return this.assetMap_AlohaIsland.pCoords.GetNewRect(13);
				case 2:
					return this.assetMap_AlohaIsland.pCoords.GetNewRect(12);
				case 3:
					return this.assetMap_AlohaIsland.pCoords.GetNewRect(11);
				case 4:
					return this.assetMap_AlohaIsland.pCoords.GetNewRect(10);
			}

			return new PhantomRect(0f, 0f, 1f, 1f);
		}

		protected PhantomSample GetSampleForReelLanded(HydraReelSet pSet, int iReelID)
		{
			PhantomSample pSample = null;
			// Counts symbol 0, the wild, on the landed reel.
			int iNumberOfWilds = pSet.GetNumberOfSymbolsOnReel(iReelID, 0);
			
			// A reel with at least as many wilds as visible rows plays the all-wild sound. For
			// example, 3 wilds on 3 rows plays that sound, while 1 wild on reel 2 plays
			// pSample_ReelStop_SingleWild[2].
			if (iNumberOfWilds >= pSet.GetNumberOfVisibleRowsForReel(iReelID))
			{
				pSample = this.assetMap_AlohaIsland.pSample_ReelStop_AllWild;
			}
			else if (iNumberOfWilds > 0)
			{
				pSample = this.assetMap_AlohaIsland.pSample_ReelStop_SingleWild[iReelID];
			}
			else
			{
				pSample = this.assetMap_AlohaIsland.pSample_ReelStop_Normal;
			}
			
			return pSample;
		}

		public void PlayReelSpinSample()
		{
			// Fades any sound still playing first, so two spin sounds never overlap from this
			// method.
			this.StopReelSpinSample();

			this.pReelSpinSample = this.assetMap_AlohaIsland.pSamples_ReelsSpin[this.iReelsSpinIndex];

			// Null entries in the sound list are skipped, but the index still moves on.
			if (this.pReelSpinSample != null)
			{
				this.pReelSpinSample.Play();
			}

			// Steps through 13 entries in turn; after index 12 the next spin uses index 0.
			this.iReelsSpinIndex = (this.iReelsSpinIndex + 1) % 13;
		}

		public void StopReelSpinSample()
		{
			if (this.pReelSpinSample != null)
			{
				// Fades over 500 ms and clears the reference, so a second call does nothing until
				// a new sound is started.
				this.pReelSpinSample.SetFadeOut(AlohaIslandHDSlotGame.fReelSpinFadeDuration);
				this.pReelSpinSample = null;
			}
		}

		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			HydraReelSet reelSet = this.pListReelSets.At(iSetID);

			int iNextReelID = iReelID + 1;
			// Landing chains the stops: reel n landing stops reel n + 1 after 100 ms and checks
			// its highlight. Reel 4 has no next reel, so the chain ends there.
			if (iNextReelID < 5)
			{
				reelSet.StopReel(iNextReelID, AlohaIslandHDSlotGame.fStopNextReelDelay);
				this.CheckForReelHighlight(reelSet, iNextReelID, 0f);
			}

			// The landing sound depends on the wilds just shown on this reel; see
			// GetSampleForReelLanded.
			PhantomSample pReelStopSample = this.GetSampleForReelLanded(reelSet, iReelID);

			if (pReelStopSample != null)
			{
				pReelStopSample.Play();
			}

			// Once the last reel lands, the spin sound is faded out.
			if (iReelID >= reelSet.GetNumberOfReels() - 1)
			{
				this.StopReelSpinSample();
			}
		}

		protected virtual string GetPayoutDisplayString(long lCredits, int ePayoutDisplay)
		{
			switch (ePayoutDisplay)
			{
				case (int)AlohaIslandHDSlotEnums.PayoutDisplay.eCash:
					// Cash is formatted from pennies, with the third argument true only when the
					// bet per line is 100 or more.
					return HydraUtil.GetFormattedNumberStringFromPennies(lCredits, true, this.m_iBetPerLine >= 100L, true);

				case (int)AlohaIslandHDSlotEnums.PayoutDisplay.eCredits:
					return PhantomSlotUtil.GetCreditsString(lCredits, (SlotMachineDenominations)this.m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, false, this.m_iBetPerLine);
			}

			// Any display mode other than cash or credits gives an empty string.
			return string.Empty;
		}

		public override void RenderBonusRound()
		{

			// Draws the full base game first, so the bonus round is drawn over it.
			this.RenderGameLayers();
			base.RenderBonusRound();

		}
		
		public override void UpdateGame()
		{
			base.UpdateGame();

			// The timer sprite has no pending actions only after the last animation has finished,
			// so the animation loops back to back. It does not restart while the paychart is open.
			if (this.pSprite_WildReelEverySpinTimer.ActionsComplete() && !this.isPayChartOpen)
			{
				this.StartWildReelEverySpinGraphic();
			}
		}

		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();

			int i;

			// Highlights are drawn before the symbol layer, so they appear behind the symbols.
			for (i = 0; i < 5; i++)
			{
				this.pSpriteList_ReelHighlights[i].Update();
				this.pSpriteList_ReelHighlights[i].Draw();
			}
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			this.pSprite_WildReelEverySpin.Update();
			this.pSprite_WildReelEverySpin.Draw();

			// The timer is updated here and never drawn; without this update its queued action
			// would not advance and UpdateGame would not restart the animation.
			this.pSprite_WildReelEverySpinTimer.Update();
		}

		protected virtual void StartWildReelEverySpinGraphic()
		{
			float fCurTime = PhantomUtil.PhantomGetTimeMS();

			// Shows and starts the animation now, hides it when its duration has passed, and
			// busies the timer until that same moment.
			this.pSprite_WildReelEverySpin.QueueVisible(fCurTime, true);
			this.pSprite_WildReelEverySpin.QueueStartAnimation(fCurTime);

			fCurTime += this.pSprite_WildReelEverySpin.GetAnimatingAEComp().GetAnimationDuration();
			this.pSprite_WildReelEverySpin.QueueVisible(fCurTime, false);
			
			this.pSprite_WildReelEverySpinTimer.QueueDummyAction(fCurTime, 0f);
		}

		protected int GetAppropriateReelSet()
		{
			// There is only one reel set, so every caller uses set 0.
			return 0;
		}

		protected virtual void CheckForReelHighlight(HydraReelSet pReelSet, int iReelID, float fDisplayTime)
		{
			int i;
			bool bReelAllWild = true;

			// Rows are read from 1 up to the visible row count. A single non-wild symbol stops the
			// check and leaves the highlight untouched.
			for (i = 1; i <= pReelSet.GetNumberOfVisibleRowsForReel(iReelID); i++)
			{
				if (!pReelSet.GetHydraSymbolImage(iReelID, i).SymbolIsWild())
				{
					bReelAllWild = false;
					break;
				}
			}

			if (bReelAllWild)
			{
				this.ActivateReelHighlight(iReelID, fDisplayTime);
			}
		}

		protected virtual void ActivateReelHighlight(int iReelID, float fDisplayTime)
		{
			// Queued instead of shown at once, so the highlight can wait for a future time such as
			// reel 0's landing.
			this.pSpriteList_ReelHighlights[iReelID].QueueVisible(fDisplayTime, true);
		}

		protected virtual void DeactivateReelHighlights()
		{
			int i;

			for (i = 0; i < 5; i++)
			{
				// Clearing the queue first stops any pending show action from making a highlight
				// visible again after it has been hidden.
				this.pSpriteList_ReelHighlights[i].ClearActionsQueue();
				this.pSpriteList_ReelHighlights[i].SetVisible(false);
			}
		}

		protected override void StopAllAmbientSounds()
		{
			// Stops only the intro music; the base method is not called.
			this.assetMap_AlohaIsland.pSample_IntroMusic.Stop();
		}
	}
}
