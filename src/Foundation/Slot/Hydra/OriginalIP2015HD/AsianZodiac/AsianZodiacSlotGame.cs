/*
 * Runs a five-reel, four-row, fifty-line slot game with free-spin bonuses. It loads its own asset
 * bundle, builds the symbols, reel sets, sprites, sounds and cheat buttons, and then reacts to
 * reel landings, winning lines and bonus-queue events. Bonus symbols landing on the first, third
 * and fifth reels record the free-spin count, the multiplier and the free-spin type, and once
 * enough landings are counted the free-spins intro is queued. Each feature bonus (firecrackers,
 * rabbit, dragon, snake, transitions) is an init/update delegate pair keyed by bonus ID. Each init
 * queues timed sprite actions on the shared clock fTime and a wait on pSprite_Dummy, and the
 * matching update polls that sprite (or a click) before changing symbols and calling
 * CheckPayoutStatus.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.AsianZodiac
{
  /// <summary>
  /// These IL2CPP options turn off the runtime's null, array-bounds and divide-by-zero checks for
  /// this class, so the fixed array sizes and index arithmetic used below must stay in range on
  /// their own.
  /// </summary>
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class AsianZodiacSlotGame : OriginalIPSlotGame2015HD
  {
    //
    // Bonus Setting Functions
    //
    AsianZodiacAssetMap assetMap_AsianZodiac;
    /// <summary>
    /// Signature for the per-bonus init and update handlers stored in myBonusInitFunctions and
    /// myBonusUpdateFunctions.
    /// </summary>
    private delegate void BonusFunction();
    /// <summary>
    /// Ambient transition particle drawn under the reels; it is only updated and drawn while free
    /// spins are running.
    /// </summary>
    private PhantomSprite pSprite_FSAmbientUnder = new PhantomSprite();
    private PhantomSprite pSprite_FullReelAnticipation = new PhantomSprite();
    /// <summary>
    /// Never drawn. It only carries the queued dummy actions that the bonus update methods poll
    /// with ActionsComplete, so it serves as the shared timer for every bonus animation.
    /// UpdateBonus updates it each frame.
    /// </summary>
    private PhantomSprite pSprite_Dummy = new PhantomSprite();

    /// <summary>
    /// One HydraSymbol per symbol ID (27 of them), indexed by ID. The base reel set uses
    /// pSymbolsBase, and every free-spin reel set shares pSymbolsFree.
    /// </summary>
    private HydraSymbol[] pSymbolsBase = new HydraSymbol[27];
    private HydraSymbol[] pSymbolsFree = new HydraSymbol[27];

    /// <summary>
    /// Jewel particle sprite shared as a layer by every intro and outro transition composition, so
    /// starting or killing it affects all of them.
    /// </summary>
    private PhantomSprite pSprite_TransitionParticle;
    private PhantomSprite pSprite_BasePlate = new PhantomSprite();
    private PhantomSprite pSprite_FreePlate = new PhantomSprite();
    private PhantomSprite pSprite_ReelFrame_Base = new PhantomSprite();
    private PhantomSprite pSprite_ReelFrame_Free = new PhantomSprite();
    private PhantomSprite pSprite_ReelFrame_Snake = new PhantomSprite();
    private PhantomSprite pSprite_ReelFrame_Particles = new PhantomSprite();
    /// <summary>
    /// Free-spin intro sprites. InitFreeSpinsTransIn replaces them with sprites built on the
    /// composition for the current free-spin type, unless insta spins are on.
    /// </summary>
    private PhantomSprite pSprite_TransIn;
    private PhantomSprite pSprite_TransInEnd;
    private PhantomSprite pSprite_TransOut;
    /// <summary>
    /// Text sprites for the spin count and multiplier. They are attached to the same layers of all
    /// four intro enter and exit compositions.
    /// </summary>
    private PhantomSprite pSprite_TransInSpinsFont;
    private PhantomSprite pSprite_TransInMultiplierFont;
    private PhantomSprite pSprite_TransOutFont;
    private PhantomSprite pSprite_TransOutEnd;
    //Dragon
    private PhantomSprite[] pSprites_DragonAnticipation = new PhantomSprite[5];
    /// <summary>
    /// Indexed by AsianZodiacDragonPositions (horizontal or vertical), then by dragon number.
    /// </summary>
    private PhantomSprite[][] pSprites_DragonOverReels = new PhantomSprite[2][];
    /// <summary>
    /// Indexed [reel][row]. Each cell shows the wild-drop animation where a dragon turns a symbol
    /// wild.
    /// </summary>
    private PhantomSprite[][] pSprites_DragonDroppedWild = new PhantomSprite[5][];
    //Snake
    private PhantomSprite pSprite_VenomScreen;
    private PhantomSprite pSprite_SnakeSpit;
    /// <summary>
    /// Fake symbols the snake flashes over the reels, indexed [reel][row], plus the venom particle
    /// behind each one.
    /// </summary>
    private PhantomSprite[][] pSprites_SnakeFakeSyms = new PhantomSprite[5][];
    private PhantomSprite[][] pSprites_SnakeFakeSymsBurner = new PhantomSprite[5][];
    //Rabbit
    private PhantomSprite[][] pSprites_RabbitToWild = new PhantomSprite[5][];
    private PhantomSprite pSprite_RabbitHop;
    private PhantomSprite pSprite_RabbitHopLeft;
    private PhantomSprite[][] pSprites_RabbitToWildExplosion = new PhantomSprite[5][];
    //Firework
    private PhantomSprite[][] pSprites_FireworkExplosion = new PhantomSprite[5][];
    private PhantomSprite[][] pSprites_FireworkBurn = new PhantomSprite[5][];
    private PhantomSprite[] pSprites_BonusLand = new PhantomSprite[5];
    private PhantomSprite[] pSprites_WildPay = new PhantomSprite[5];
    private PhantomSprite[] pSprites_SymWildPay = new PhantomSprite[5];
    private PhantomSprite[] pSprites_WildPayParticle = new PhantomSprite[5];
    private PhantomSprite[] pSprites_APay = new PhantomSprite[5];
    private PhantomSprite[] pSprites_HorsePay = new PhantomSprite[5];
    private PhantomSprite[] pSprites_SymSpecialSymHorsePay = new PhantomSprite[5];
    /// <summary>
    /// Twelve rows, one per bonus symbol from goat to horse, indexed by symbol ID minus
    /// SYM_BONUS_GOAT, each holding one sprite per reel.
    /// </summary>
    private PhantomSprite[][] pSprites_BonusPays = new PhantomSprite[12][];
    private PhantomSprite[][] pSprites_BonusPaysParticles = new PhantomSprite[12][];
    private PhantomSprite[] pSprites_ReelsIgnite = new PhantomSprite[5];
    private PhantomSprite[][] pSprites_WildSpawn = new PhantomSprite[5][];
    //Fuse
    private PhantomSprite[] pSprites_ExplosionBurnRight = new PhantomSprite[5];
    private PhantomSprite[] pSprites_ExplosionBurnLeft = new PhantomSprite[5];
    private PhantomSprite[] pSprites_ExplosionBurnParticle = new PhantomSprite[5];
    private PhantomSprite[] pSprites_ExplosionBurnParticleRight = new PhantomSprite[5];

    private PhantomSprite pSprite_aeCompIntroMovie = new PhantomSprite();

    /// <summary>
    /// Cells the rabbit visits, in hop order, as fetched from the math model by InitRabbit.
    /// </summary>
    private SlotSymbolPosition[] sPos_Rabbit;
    /// <summary>
    /// One group of cells per dragon, as fetched from the math model by InitDragon.
    /// </summary>
    private SlotSymbolPosition[][] sPos_Dragon;

    /// <summary>
    /// Bonus-symbol line captured when the free-spin task is built. It is added back to the main
    /// set's winning lines when free spins end with a win.
    /// </summary>
    private WinningLineInfo bonusLineTracker;
    /// <summary>
    /// Cheat selections for the final, middle and first bonus symbol. Each cycles from -1 (no
    /// cheat) through 3, an index into a row of iBonusSyms.
    /// </summary>
    int iLastCheatBonusSym = -1;
    int iMidCheatBonusSym = -1;
    int iCheatBonusSym = -1;
    int iCheatDragonsToTrigger = 0;
    /// <summary>
    /// Cheat-window button indices, kept so each handler can relabel its own button.
    /// </summary>
    int iLastBonusCheatID;
    int iSecondBonusCheatID;
    int iBonusCheatID;
    int iDragonCheatID;
    /// <summary>
    /// Bonus symbol ID that chose the free-spin type, or -1 before any has landed. It also selects
    /// the free reel set and the transition art.
    /// </summary>
    private int iFreeSpinType = -1;
    private int iMultiplier = 2;
    private int iNumFreeSpins = 2;
    /// <summary>
    /// Bonus symbol IDs offered per cheat slot. The cheat index selects the row, so only the rows a
    /// cheat index names hold symbols.
    /// </summary>
    private int[][] iBonusSyms;
    /// <summary>
    /// Supplies the index into the firecracker explosion samples.
    /// </summary>
    private RandomWithoutRepeat rwor_Explosion;
    private PhantomPoint pPoint_WorldMid = new PhantomPoint(0.5f, 0.5f);
    private PhantomPoint pPoint_OffReels = new PhantomPoint(1.1f, 0.7f);
    /// <summary>
    /// Marker point whose x of -1 tells the SetupArray helpers to centre each sprite on its own
    /// reel instead of at a fixed point.
    /// </summary>
    private PhantomPoint pPoint_Invalid = new PhantomPoint(-1.0f,-1.0f);
    /// <summary>
    /// Marks the three reels whose bonus symbols triggered free spins.
    /// </summary>
    private bool[] bReelTriggeredBonus = new bool[5];
    /// <summary>
    /// Set once the intro starts, so DoSkillStop does not touch anticipation sprites before then.
    /// </summary>
    private bool bGameLoaded = false;
    private bool bDoingIntroMovie = false;
    private BonusFunction[] myBonusInitFunctions = new BonusFunction[8];
    private BonusFunction[] myBonusUpdateFunctions = new BonusFunction[8];
    /// <summary>
    /// Set when the free-spins outro finishes and cleared by ResetSpinBasedVariables.
    /// InitFreeSpinsDelay reads it to decide whether to restart ambient music.
    /// </summary>
    private bool bExitedFreeSpins = false;
    /// <summary>
    /// Frame clock in milliseconds, refreshed by UpdateGame. The bonus init methods add offsets to
    /// it while queuing actions, and some reset it afterwards.
    /// </summary>
    private float fTime;
    public AsianZodiacSlotGame() : base()
    {
    }
    //--------------
    // INITIALIZERS
    //--------------
    public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
    {
      // The dictionary indexer throws KeyNotFoundException if the bundle key is absent, so this
      // bundle must already be loaded.
      base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
      assetMap_AsianZodiac = new AsianZodiacAssetMap(pLoadedBundles["AsianZodiac.unity3d"], stageWidth, stageHeight);
    }
    public override void InitPreAssetVariables()
    {
      base.InitPreAssetVariables();
      rwor_Explosion = new RandomWithoutRepeat(0, 3);

      // Registers handlers by bonus ID. IDs without a handler stay null and are skipped by
      // InitBonus and UpdateBonus, and every ID must be below the array size of 8.
      myBonusInitFunctions[(int)AsianZodiacBonusID.BONUS_TYPE_FS_INTRO] = InitFreeSpinsTransIn;
      myBonusInitFunctions[(int)AsianZodiacBonusID.BONUS_TYPE_WAIT_SPARKLE_DURING_TRIGGER] = InitFreeSpinsDelay;
      myBonusInitFunctions[(int)AsianZodiacBonusID.BONUS_TYPE_FS_FINISHED] = InitFreeSpinsTransOut;
      myBonusInitFunctions[(int)AsianZodiacBonusID.BONUS_TYPE_WILD_SPLASH] = InitFireworks;

      myBonusInitFunctions[(int)AsianZodiacBonusID.BONUS_TYPE_RABBIT_BONUS] = InitRabbit;
      myBonusInitFunctions[(int)AsianZodiacBonusID.BONUS_TYPE_VENOMOUS_ATTACK_BONUS] = InitSnake;
      myBonusInitFunctions[(int)AsianZodiacBonusID.BONUS_TYPE_DRAGON_BONUS] = InitDragon;

      myBonusUpdateFunctions[(int)AsianZodiacBonusID.BONUS_TYPE_FS_INTRO] = UpdateFreeSpinsTransIn;
      myBonusUpdateFunctions[(int)AsianZodiacBonusID.BONUS_TYPE_FS_FINISHED] = UpdateFreeSpinsTransOut;
      myBonusUpdateFunctions[(int)AsianZodiacBonusID.BONUS_TYPE_WILD_SPLASH] = UpdateFireworks;

      myBonusUpdateFunctions[(int)AsianZodiacBonusID.BONUS_TYPE_RABBIT_BONUS] = UpdateRabbit;
      myBonusUpdateFunctions[(int)AsianZodiacBonusID.BONUS_TYPE_VENOMOUS_ATTACK_BONUS] = UpdateSnake;
      myBonusUpdateFunctions[(int)AsianZodiacBonusID.BONUS_TYPE_DRAGON_BONUS] = UpdateDragon;

      // Every one of the fifty lines is always bet, so the bet line count follows the payline
      // count.
      m_iNumberOfPaylines = 50;
      m_iPaylinesBetCount = m_iNumberOfPaylines;
      // Rows are cheat slots. The first row holds the symbols that set the spin count, the third
      // those that set the multiplier, and the fifth the four free-spin types. The other rows are
      // empty.
      iBonusSyms = new int[][]{   new int[]{(int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT, (int)AsianZodiacSymbolTypes.SYM_BONUS_MONKEY, (int)AsianZodiacSymbolTypes.SYM_BONUS_ROOSTER, (int)AsianZodiacSymbolTypes.SYM_BONUS_DOG},
                                  new int[0],
                                  new int[]{(int)AsianZodiacSymbolTypes.SYM_BONUS_PIG, (int)AsianZodiacSymbolTypes.SYM_BONUS_RAT, (int)AsianZodiacSymbolTypes.SYM_BONUS_OX, (int)AsianZodiacSymbolTypes.SYM_BONUS_TIGER},
                                  new int[0],
                                  new int[]{(int)AsianZodiacSymbolTypes.SYM_BONUS_RABBIT, (int)AsianZodiacSymbolTypes.SYM_BONUS_DRAGON, (int)AsianZodiacSymbolTypes.SYM_BONUS_SNAKE, (int)AsianZodiacSymbolTypes.SYM_BONUS_HORSE}};
    }

    protected override void InitPaylineConfigData()
    {
      base.InitPaylineConfigData();
      // Loads the 5x4 layout of fifty paylines from the base asset map, overwriting whatever the
      // base call set.
      pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_50_Lines_5x4"));
    }
    protected override void InitCheatWindow()
    {
      base.InitCheatWindow();
      // Seeds the free-spin cheat with stops built from the current cheat choices, which are all
      // unset at this point.
      pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());

      //Bonus Sym Cheats
      pCheatWindow.AddCustomCheat("Cheat Final Bonus Sym", HandleCheatBonusSym, true);
      // Each button index is read right after its button is added, because
      // GetLastCustomButtonIndex reports only the newest button.
      iLastBonusCheatID = pCheatWindow.GetLastCustomButtonIndex();
      pCheatWindow.AddCustomCheat("Cheat Middle Bonus Sym", HandleCheatMidReelBonusSym, true);
      iSecondBonusCheatID = pCheatWindow.GetLastCustomButtonIndex();
      pCheatWindow.AddCustomCheat("Cheat First Bonus Sym", HandleCheatFirstReelBonusSym, true);
      iBonusCheatID = pCheatWindow.GetLastCustomButtonIndex();
      pCheatWindow.AddCustomCheat("Cheat Dragon Trigger", HandleCheatDragonTrigger, true);
      iDragonCheatID = pCheatWindow.GetLastCustomButtonIndex();
    }
    /// <summary>
    /// Cycles the cheated dragon count 1, 2, ... 5 and then back to 0 on each press, passes it to
    /// the math model and relabels the button.
    /// </summary>
    private void HandleCheatDragonTrigger(ButtonEvent e)
    {
      iCheatDragonsToTrigger++;
      if (iCheatDragonsToTrigger > 5)
        iCheatDragonsToTrigger = 0;

      ((AsianZodiacMathModel)mathModel).SetCheatedDragonTrigger(iCheatDragonsToTrigger);
      pCheatWindow.SetCheatText(iDragonCheatID, "Cheating " + iCheatDragonsToTrigger.ToString() + " Dragons");
    }
    /// <summary>
    /// Cycles the final bonus symbol cheat through -1, 0, 1, 2, 3. Then it rebuilds the free-spin
    /// cheat stops so the reels aim for the new choice. For example, after three presses from -1
    /// the value is 2, the third symbol in that slot's row.
    /// </summary>
    private void HandleCheatBonusSym(ButtonEvent e)
    {
      iLastCheatBonusSym++;
      if (iLastCheatBonusSym > 3)
        iLastCheatBonusSym = -1;

      ((AsianZodiacMathModel)mathModel).CheatBonusSymbol((int)AsianZodiacSymbolCheatIndex.SYM_FS_LAUNCHER_1, iLastCheatBonusSym);
      pCheatWindow.SetCheatText(iLastBonusCheatID, GetCheatText((int)AsianZodiacSymbolCheatIndex.SYM_FS_LAUNCHER_1, iLastCheatBonusSym));
      pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());
    }
    /// <summary>
    /// Same cycle as the final-symbol cheat, applied to the multiplier slot.
    /// </summary>
    private void HandleCheatMidReelBonusSym(ButtonEvent e)
    {
      iMidCheatBonusSym++;
      if (iMidCheatBonusSym > 3)
        iMidCheatBonusSym = -1;

      ((AsianZodiacMathModel)mathModel).CheatBonusSymbol((int)AsianZodiacSymbolCheatIndex.SYM_FS_MULTIPLIER_3, iMidCheatBonusSym);
      pCheatWindow.SetCheatText(iSecondBonusCheatID, GetCheatText((int)AsianZodiacSymbolCheatIndex.SYM_FS_MULTIPLIER_3, iMidCheatBonusSym));
      pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());
    }
    /// <summary>
    /// Same cycle as the final-symbol cheat, applied to the spin-count slot.
    /// </summary>
    private void HandleCheatFirstReelBonusSym(ButtonEvent e)
    {
      iCheatBonusSym++;
      if (iCheatBonusSym > 3)
        iCheatBonusSym = -1;

      ((AsianZodiacMathModel)mathModel).CheatBonusSymbol((int)AsianZodiacSymbolCheatIndex.SYM_FS_COUNT_1, iCheatBonusSym);
      pCheatWindow.SetCheatText(iBonusCheatID, GetCheatText((int)AsianZodiacSymbolCheatIndex.SYM_FS_COUNT_1, iCheatBonusSym));
      pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());
    }
    /// <summary>
    /// With a selection it names the chosen symbol, for example "Bonus Sym Is Rooster" for slot row
    /// 0, ID 2. With -1 it restores the button's own default label, chosen by which slot is asked
    /// for.
    /// </summary>
    private string GetCheatText(int iReel, int ID)
    {
      return ID > -1 ? "Bonus Sym Is " + GetCheatSymNames(iBonusSyms[iReel][ID]) : iReel == (int)AsianZodiacSymbolCheatIndex.SYM_FS_COUNT_1 ? "Cheat First Bonus Sym" : iReel == (int)AsianZodiacSymbolCheatIndex.SYM_FS_MULTIPLIER_3 ? "Cheat Middle Bonus Sym" : "Cheat Final Bonus Sym";
    }
    /// <summary>
    /// Read by every reel set through the delegate attached in InitReelSet.
    /// PaylineUsesMultiplierForPayout decides which lines it applies to.
    /// </summary>
    public override int GetMultiplierForPayout()
    {
      return iMultiplier;
    }
    /// <summary>
    /// Display name for a bonus symbol ID, or an empty string for any other ID.
    /// </summary>
    private string GetCheatSymNames(int iSymID)
    {
      switch (iSymID)
      {
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT:
          return "Goat";
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_MONKEY:
          return "Monkey";
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_ROOSTER:
          return "Rooster";
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_DOG:
          return "Dog";
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_PIG:
          return "Pig";
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_RAT:
          return "Rat";
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_OX:
          return "Ox";
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_TIGER:
          return "Tiger";
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_RABBIT:
          return "Rabbit";
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_DRAGON:
          return "Dragon";
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_SNAKE:
          return "Snake";
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_HORSE:
          return "Horse";
      }
      return string.Empty;
    }
    /// <summary>
    /// Builds cheat stops indexed [reel set][reel][stop]. Only reel set 0 is aimed: its first,
    /// third and fifth reels land on the symbols the math model holds for the count, multiplier and
    /// type slots, and its second and fourth reels on the goat bonus symbol. The other four sets
    /// get random stops. The loops assume five reel sets of five reels.
    /// </summary>
    protected int[][][] GenerateRandomFreeSpinStops()
    {
      int[][] desiredSyms = new int[][] { new int[]{((AsianZodiacMathModel)mathModel).GetSymTypeForReel((int)AsianZodiacSymbolCheatIndex.SYM_FS_COUNT_1)}, 
                                           new int[]{(int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT}, 
                                           new int[]{((AsianZodiacMathModel)mathModel).GetSymTypeForReel((int)AsianZodiacSymbolCheatIndex.SYM_FS_MULTIPLIER_3)}, 
                                           new int[]{(int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT}, 
                                           new int[]{((AsianZodiacMathModel)mathModel).GetSymTypeForReel((int)AsianZodiacSymbolCheatIndex.SYM_FS_LAUNCHER_1)}};
      int[][][] retStops = new int[5][][];

      for (int z = 0; z < 5; z++)
      {
        retStops[z] = new int[5][];
      }

      for (int y = 0; y < 5; y++)
      {
        for (int x = 0; x < 5; x++)
        {
          retStops[y][x] = new int[1];
          if (y == 0)
            retStops[y][x][0] = GetReelSet(y).GetReel(x).GetRandomReelStopForDesiredLandingSymbol(desiredSyms[x][0]);
          else
            retStops[y][x][0] = GetReelSet(y).GetReel(x).GetRandomReelStop();
        }
      }

      return retStops;
    }
    /// <summary>
    /// Sets up the celebration manager: thresholds, effects, free-spin music and the sound sample
    /// for each win tier.
    /// </summary>
    public override void InitCelebrations()
    {
      // Passed below as the second argument of SetWinAmountsAndCountupDurations.
      float[] iThresholds = new float[]{0f, 450f, 1500f, 1500f, 2000f, 2000f, 4000f, 8000f, 16000f, 16000f, 16000f, 13714f, 27428f, 54856.5f, 54856f, 48000f, 96000f, 96000f};
      pSlotCelebrationManager = new OriginalIPSlotCelebrations2015HD(ShowAsCash, CONFIG_GraphicsMode);

      ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).SetThresholds(GetCelebrationThresholds());
      ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddAssetMap(assetMap_OIPBase);
      ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddEffects(CONFIG_GraphicsMode);
      ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddCelebrationWinSamples(assetMap_OIPBase.pSample_CelebrationWins);

      // The counter-loop and jacks samples carry a stinger sample and a true flag, while the
      // upgrade and bell samples carry neither.
      OriginalIPSlotCelebrationsSample sample_Upgrade = new OriginalIPSlotCelebrationsSample(new PhantomSample[]{assetMap_AsianZodiac.pSample_AZPaysMicro},               null, false);
      OriginalIPSlotCelebrationsSample sample_Bell = new OriginalIPSlotCelebrationsSample(assetMap_AsianZodiac.pSamples_SmallPays,                                  null, false);
      OriginalIPSlotCelebrationsSample sample_CounterLoops = new OriginalIPSlotCelebrationsSample(assetMap_AsianZodiac.pSamples_CounterLoops,                       new PhantomSample[]{assetMap_AsianZodiac.pSample_AZPaysCounterloopStinger}, true);
      OriginalIPSlotCelebrationsSample sample_JacksSmall = new OriginalIPSlotCelebrationsSample(new PhantomSample[]{assetMap_AsianZodiac.pSample_AZPaysJacksSmallLoop},  new PhantomSample[]{assetMap_AsianZodiac.pSample_AZPaysJacksSmallStinger}, true);
      OriginalIPSlotCelebrationsSample sample_JacksLarge = new OriginalIPSlotCelebrationsSample(new PhantomSample[]{assetMap_AsianZodiac.pSample_AZPaysJacksLargeLoop},  new PhantomSample[]{assetMap_AsianZodiac.pSample_AZPaysJacksLargeStinger}, true);

      OriginalIPSlotCelebrations2015HD tempRef = (OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager;

      tempRef.InitFreeSpinSamples(assetMap_AsianZodiac.pSample_AZBonusLoop,  assetMap_AsianZodiac.pSample_AZBonusBangup, assetMap_AsianZodiac.pSample_AZBonusBangupStinger);

      // Maps win tiers 1 to 9 to samples. Tiers 3 to 5 share the counter loops, 6 and 7 the small
      // jacks and 8 and 9 the large jacks.
      tempRef.AddCelebrationSample(1, sample_Upgrade);
      tempRef.AddCelebrationSample(2, sample_Bell);
      tempRef.AddCelebrationSample(3, sample_CounterLoops);
      tempRef.AddCelebrationSample(4, sample_CounterLoops);
      tempRef.AddCelebrationSample(5, sample_CounterLoops);
      tempRef.AddCelebrationSample(6, sample_JacksSmall);
      tempRef.AddCelebrationSample(7, sample_JacksSmall);
      tempRef.AddCelebrationSample(8, sample_JacksLarge);
      tempRef.AddCelebrationSample(9, sample_JacksLarge);

      tempRef.AddCelebrationVoiceSamples(assetMap_OIPBase.pSample_CelebrationVoice[0]);

      tempRef.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
      tempRef.SetWinAmountsAndCountupDurations(null, iThresholds);
      tempRef.SetWinMeterCelebrationsActive(false);
    }
    protected override HydraPaychart GetNewHydraPaychart()
    {
      // Paycharts are built on demand for this game's name.
      return (HydraPaychart)new HydraOnDemandPaychart("AsianZodiac");
    }
    public override void InitPaycharts()
    {
      m_pPaychartObject = GetNewHydraPaychart();
      m_pPaychartObject.SetPayglassDrawRect(GetPaychartDrawRect());
      m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
    }
    public override PhantomRect GetPaychartDrawRect()
    {
      // The paychart is drawn over the main reel set's clip area.
      return this.GetMainReelSet().GetClipRect();
    }
    public override void InitMathModel()
    {
      base.InitMathModel();
      // Replaces the base math model. This must run before symbol and reel set setup, which cast
      // mathModel to AsianZodiacMathModel for pays and reel strips.
      mathModel = new AsianZodiacMathModel();
      mathModel.SetMathLoader(assetMap_AsianZodiac.mathLoader_AsianZodiac);
      mathModel.InitMathVars();
    }
    public override void InitPhantomSamples()
    {
      base.InitPhantomSamples();
      m_pSampleIntro = assetMap_AsianZodiac.pSample_AZStoryboardIntro;
    }
    public override PhantomSample GetStoryboardMusicSample()
    {
      return assetMap_AsianZodiac.pSample_AZStoryboardLoop;
    }
    public override PhantomSample GetAmbientStoryboardMusicSample()
    {
      return assetMap_AsianZodiac.pSample_AZStoryboardAmbient;
    }
    /// <summary>
    /// Creates every sprite the game draws. Font, particle and other sprite layers are placed into
    /// the transition compositions, so one text or particle sprite shows in all of them.
    /// </summary>
    public override void InitPhantomSprites()
    {
      base.InitPhantomSprites();

      int i = 0;
      pSprite_TransitionParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_AsianZodiac.pPart_Anim_Transition, pPoint_WorldMid, 1f);
      pSprite_TransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_AsianZodiac.ae_FG_TransIntroENTER1_AECompData, pPoint_WorldMid, 0f);
      pSprite_TransInEnd = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_AsianZodiac.ae_FG_TransIntroEXIT1_AECompData, pPoint_WorldMid, 0f);

      // The text widths come from the intro composition's layers 7 and 9, which these fonts are
      // drawn in place of.
      pSprite_TransInSpinsFont = PhantomSpriteFactory.CreateFontSprite(assetMap_AsianZodiac.pFont_FreeSpins, pPoint_WorldMid, 1f, string.Empty, assetMap_AsianZodiac.ae_FG_TransIntroENTER1_AECompData.GetLayer(7).GetDrawWidth());
      pSprite_TransInMultiplierFont = PhantomSpriteFactory.CreateFontSprite(assetMap_AsianZodiac.pFont_Multiplier, pPoint_WorldMid, 1f, string.Empty, assetMap_AsianZodiac.ae_FG_TransIntroENTER1_AECompData.GetLayer(9).GetDrawWidth());
      pSprite_TransOut = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_AsianZodiac.ae_FG_TransOutroENTER_AECompData, pPoint_WorldMid, 0f);
      pSprite_TransOutFont = PhantomSpriteFactory.CreateFontSprite(assetMap_AsianZodiac.pFont_Tally, pPoint_WorldMid, 1f, string.Empty, pSprite_TransOut.GetAEComp().GetLayer(5).GetDrawWidth());
      pSprite_TransOutEnd = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_AsianZodiac.ae_FG_TransOutroEXIT_AECompData, pPoint_WorldMid, 0f);
      // The tally font replaces layer 5 in both outro compositions, so setting its text once
      // updates both.
      pSprite_TransOut.GetAEComp().ReplaceLayerWithPhantomSprite(5, pSprite_TransOutFont);
      pSprite_TransOutEnd.GetAEComp().ReplaceLayerWithPhantomSprite(5, pSprite_TransOutFont);
      AnimatingAEComposition[] arrComps = new AnimatingAEComposition[]{assetMap_AsianZodiac.ae_FG_TransIntroENTER1_AECompData, 
                                                                       assetMap_AsianZodiac.ae_FG_TransIntroENTER2_AECompData, 
                                                                       assetMap_AsianZodiac.ae_FG_TransIntroENTER3_AECompData,
                                                                       assetMap_AsianZodiac.ae_FG_TransIntroENTER4_AECompData};
      AnimatingAEComposition[] arrExitComps = new AnimatingAEComposition[]{assetMap_AsianZodiac.ae_FG_TransIntroEXIT1_AECompData, 
                                                                           assetMap_AsianZodiac.ae_FG_TransIntroEXIT2_AECompData, 
                                                                           assetMap_AsianZodiac.ae_FG_TransIntroEXIT3_AECompData,
                                                                           assetMap_AsianZodiac.ae_FG_TransIntroEXIT4_AECompData};
      // All four intro enter and exit compositions share the same font and jewel sprites. Only the
      // composition on screen has those layers enabled, as set by the SetTrans...LayersDisable
      // helpers.
      for (i = 0; i < arrComps.Length; i++)
      {
        arrComps[i].ReplaceLayerWithPhantomSprite((int)AsianZodiacTransitionInIndex.AE_SPINS_FONT, pSprite_TransInSpinsFont);
        arrComps[i].ReplaceLayerWithPhantomSprite((int)AsianZodiacTransitionInIndex.AE_MULTIPLIER_FONT, pSprite_TransInMultiplierFont);
        arrComps[i].ReplaceLayerWithPhantomSprite((int)AsianZodiacTransitionInIndex.AE_JEWELS, pSprite_TransitionParticle);

        arrExitComps[i].ReplaceLayerWithPhantomSprite((int)AsianZodiacTransitionInIndex.AE_OTHER_SPINS_FONT, pSprite_TransInSpinsFont);
        arrExitComps[i].ReplaceLayerWithPhantomSprite((int)AsianZodiacTransitionInIndex.AE_MULTIPLIER_FONT, pSprite_TransInMultiplierFont);
        arrExitComps[i].ReplaceLayerWithPhantomSprite((int)AsianZodiacTransitionInIndex.AE_JEWELS, pSprite_TransitionParticle);
      }

      pSprite_TransOut.GetAEComp().ReplaceLayerWithPhantomSprite((int)AsianZodiacTransitionInIndex.AE_JEWELS, pSprite_TransitionParticle);
      pSprite_TransOutEnd.GetAEComp().ReplaceLayerWithPhantomSprite((int)AsianZodiacTransitionInIndex.AE_JEWELS, pSprite_TransitionParticle);

      // pPoint_Invalid centres each element on its own reel. pPoint_WorldMid puts every element at
      // screen centre.
      SetupArrayWithAEComp(pSprites_DragonAnticipation, assetMap_AsianZodiac.ae_Anim_DragonHorizontal_AECompData, pPoint_Invalid);
      pSprites_DragonOverReels[(int)AsianZodiacDragonPositions.DRAGON_HORIZONTAL] = new PhantomSprite[Constants.NUM_REELS];
      pSprites_DragonOverReels[(int)AsianZodiacDragonPositions.DRAGON_VERTICAL] = new PhantomSprite[Constants.NUM_REELS];
      SetupArrayWithAEComp(pSprites_DragonOverReels[(int)AsianZodiacDragonPositions.DRAGON_HORIZONTAL], assetMap_AsianZodiac.ae_Anim_DragonHorizontal_AECompData, pPoint_WorldMid);
      SetupArrayWithAEComp(pSprites_DragonOverReels[(int)AsianZodiacDragonPositions.DRAGON_VERTICAL], assetMap_AsianZodiac.ae_Anim_DragonVertical_AECompData, pPoint_WorldMid);
      Setup2DArrayWithAEComps(pSprites_DragonDroppedWild, assetMap_AsianZodiac.ae_Anim_WildDrop_AECompData);
      SetupArrayWithParticles(pSprites_BonusLand, assetMap_AsianZodiac.pPart_SymBonus_Land);
      SetupArrayWithAEComp(pSprites_WildPay, assetMap_AsianZodiac.ae_Anim_WildPay_AECompData, pPoint_Invalid);
      SetupArrayWithAEComp(pSprites_SymWildPay, assetMap_AsianZodiac.ae_Sym_WILDPay_AECompData, pPoint_Invalid);
      SetupArrayWithParticles(pSprites_WildPayParticle, assetMap_AsianZodiac.pPart_Anim_WildPay);
      SetupArrayWithAEComp(pSprites_SymSpecialSymHorsePay, assetMap_AsianZodiac.ae_Anim_SpecialSymHorsePay, pPoint_Invalid);
      SetupArrayWithAEComp(pSprites_APay, assetMap_AsianZodiac.ae_Anim_SymAPay_AECompData, pPoint_Invalid);
      SetupArrayWithAEComp(pSprites_HorsePay, assetMap_AsianZodiac.ae_Anim_SymHorsePay_AECompData, pPoint_Invalid);
      // Passing false for the last flag places each ignite and fuse particle at the centre of its
      // reel rather than at screen centre.
      SetupArrayWithParticles(pSprites_ReelsIgnite, assetMap_AsianZodiac.pPart_Anim_ReelsIgnite, true, true, false);
      AnimatingAEComposition[] aeComps_BonusPays = new AnimatingAEComposition[]{assetMap_AsianZodiac.ae_Trigger_SymBonusGoat_AECompData,   
                                                                                assetMap_AsianZodiac.ae_Trigger_SymBonusMonkey_AECompData,  
                                                                                assetMap_AsianZodiac.ae_Trigger_SymBonusRooster_AECompData, 
                                                                                assetMap_AsianZodiac.ae_Trigger_SymBonusDog_AECompData,     
                                                                                assetMap_AsianZodiac.ae_Trigger_SymBonusPig_AECompData,     
                                                                                assetMap_AsianZodiac.ae_Trigger_SymBonusRat_AECompData,     
                                                                                assetMap_AsianZodiac.ae_Trigger_SymBonusOx_AECompData,      
                                                                                assetMap_AsianZodiac.ae_Trigger_SymBonusTiger_AECompData,   
                                                                                assetMap_AsianZodiac.ae_Trigger_SymBonusRabbit_AECompData,  
                                                                                assetMap_AsianZodiac.ae_Trigger_SymBonusDragon_AECompData,  
                                                                                assetMap_AsianZodiac.ae_Trigger_SymBonusSnake_AECompData,   
                                                                                assetMap_AsianZodiac.ae_Trigger_SymBonusHorse_AECompData};
      // One particle system per bonus symbol, in the same order as the compositions above. Systems
      // used more than once are cloned here, because SetupArrayWithParticle puts the given object
      // itself on reel 0, and two rows sharing one object would share a reel-0 sprite.
      PhantomParticleSystem[] parts_BonusPays = new PhantomParticleSystem[]{assetMap_AsianZodiac.pPart_Trigger_SymBonus_Blue,  
                                                                          assetMap_AsianZodiac.pPart_Trigger_SymBonus_Purple,  
                                                                          assetMap_AsianZodiac.pPart_Trigger_SymBonus_Purple.Clone(),
                                                                          assetMap_AsianZodiac.pPart_Trigger_SymBonus_Blue.Clone(),    
                                                                          assetMap_AsianZodiac.pPart_Trigger_SymBonus_Red,   
                                                                          assetMap_AsianZodiac.pPart_Trigger_SymBonus_Green, 
                                                                          assetMap_AsianZodiac.pPart_Trigger_SymBonus_Red.Clone(),   
                                                                          assetMap_AsianZodiac.pPart_Trigger_SymBonus_Green.Clone(), 
                                                                          assetMap_AsianZodiac.pPart_Trigger_SymBonus_Purple.Clone() , 
                                                                          assetMap_AsianZodiac.pPart_Trigger_SymBonus_Red.Clone(),   
                                                                          assetMap_AsianZodiac.pPart_Trigger_SymBonus_Green.Clone(), 
                                                                          assetMap_AsianZodiac.pPart_Trigger_SymBonus_Blue.Clone()};
      // Fills every bonus-symbol row with one animation sprite and one particle sprite per reel.
      // All are centred on their reels and moved to the symbol when played.
      for (int iArraySize = 0; iArraySize < pSprites_BonusPays.Length; iArraySize++)
      {
        pSprites_BonusPays[iArraySize] = new PhantomSprite[Constants.NUM_REELS];
        SetupArrayWithAEComp(pSprites_BonusPays[iArraySize], aeComps_BonusPays[iArraySize], pPoint_Invalid);

        pSprites_BonusPaysParticles[iArraySize] = new PhantomSprite[Constants.NUM_REELS];
        SetupArrayWithParticle(pSprites_BonusPaysParticles[iArraySize], parts_BonusPays[iArraySize], pPoint_Invalid);
      }
      SetupArrayWithAEComp(pSprites_ExplosionBurnRight, assetMap_AsianZodiac.ae_Anim_FuseRight_AECompData, pPoint_Invalid);
      SetupArrayWithAEComp(pSprites_ExplosionBurnLeft, assetMap_AsianZodiac.ae_Anim_FuseLeft_AECompData, pPoint_Invalid);
      SetupArrayWithParticles(pSprites_ExplosionBurnParticle, assetMap_AsianZodiac.pPart_Anim_Fuse, true, true, false);
      // The right-hand fuse particles use a separate clone, so the left and right arrays never
      // share the reel-0 particle object.
      SetupArrayWithParticles(pSprites_ExplosionBurnParticleRight, assetMap_AsianZodiac.pPart_Anim_Fuse.Clone(), true, true, false);
      // Each fuse composition draws its own particle sprite on layer 0 and starts fully visible.
      for (int iExplosions = 0; iExplosions < pSprites_ExplosionBurnLeft.Length; iExplosions++)
      {
        pSprites_ExplosionBurnLeft[iExplosions].SetFadeLevel(1.0f);
        pSprites_ExplosionBurnLeft[iExplosions].GetAEComp().ReplaceLayerWithPhantomSprite(0, pSprites_ExplosionBurnParticle[iExplosions]);
        pSprites_ExplosionBurnRight[iExplosions].SetFadeLevel(1.0f);
        pSprites_ExplosionBurnRight[iExplosions].GetAEComp().ReplaceLayerWithPhantomSprite(0, pSprites_ExplosionBurnParticleRight[iExplosions]);
      }

      // The snake's fake symbols start with the SymJ texture. InitSnake swaps the texture before
      // showing each one.
      Setup2DArrayWithPhantomTexture(pSprites_SnakeFakeSyms, assetMap_AsianZodiac.GetPhantomTextureFromJSON("SymJ"), pPoint_Invalid);
      Setup2DArrayWithParticles(pSprites_SnakeFakeSymsBurner, assetMap_AsianZodiac.pPart_Anim_SymVenom);
      Setup2DArrayWithAEComps(pSprites_RabbitToWild, assetMap_AsianZodiac.ae_Anim_RabbitWild_Appear_AECompData);
      Setup2DArrayWithParticles(pSprites_RabbitToWildExplosion, assetMap_AsianZodiac.pPart_Anim_FlowersExplode);
      Setup2DArrayWithParticles(pSprites_FireworkExplosion, assetMap_AsianZodiac.pPart_Anim_FirecrackerExplode);
      Setup2DArrayWithAEComps(pSprites_FireworkBurn, assetMap_AsianZodiac.ae_Anim_WildExplodeTrigger_AECompData);
      Setup2DArrayWithParticles(pSprites_WildSpawn, assetMap_AsianZodiac.pPart_Anim_WildSpawn);

      // Background plates and reel frames for base and free play. Which ones draw is chosen per
      // frame from the mode and free-spin type.
      pSprite_BasePlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_AsianZodiac.ae_BG_BKG_AECompData, pPoint_WorldMid, 1.0f);
      pSprite_FreePlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_AsianZodiac.ae_FG_BKG_AECompData, pPoint_WorldMid, 1.0f);
      pSprite_ReelFrame_Base = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_AsianZodiac.ae_BG_Reels_AECompData, pPoint_WorldMid, 1.0f);
      pSprite_ReelFrame_Free = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_AsianZodiac.ae_FG_Reels_AECompData, pPoint_WorldMid, 1.0f);
      pSprite_ReelFrame_Snake = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_AsianZodiac.ae_FG_Reels_Snake_AECompData, pPoint_WorldMid, 1.0f);
      pSprite_FSAmbientUnder = PhantomSpriteFactory.CreateParticleSprite(assetMap_AsianZodiac.pPart_Anim_Transition.Clone(), pPoint_WorldMid, 1f);

      pSprite_FullReelAnticipation = PhantomSpriteFactory.CreateParticleSprite(assetMap_AsianZodiac.pPart_Anticipation, pPoint_WorldMid, 1f);
      pSprite_ReelFrame_Particles = PhantomSpriteFactory.CreateParticleSprite(assetMap_AsianZodiac.pPart_ReelFrame_Particles, pPoint_WorldMid, 1f);
      // The reel-frame particles run from load onward. They are updated every frame but drawn only
      // in non-snake free spins.
      pSprite_ReelFrame_Particles.StartAnimation();
      pSprite_SnakeSpit = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_AsianZodiac.ae_Anim_Snake_AECompData, pPoint_WorldMid, 0f);
      pSprite_VenomScreen = PhantomSpriteFactory.CreateParticleSprite(assetMap_AsianZodiac.pPart_Anim_ScreenVenom, pPoint_WorldMid, 1f);
      pSprite_RabbitHop  = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_AsianZodiac.ae_Anim_RabbitHopRight_AECompData, pPoint_WorldMid, 0f);
      pSprite_RabbitHopLeft  = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_AsianZodiac.ae_Anim_RabbitHopLeft_AECompData, pPoint_WorldMid, 0f);
      // Both hop compositions loop, so a hop keeps animating for as long as its move or parabola
      // lasts.
      assetMap_AsianZodiac.ae_Anim_RabbitHopLeft_AECompData.SetLoopFlag(true);
      assetMap_AsianZodiac.ae_Anim_RabbitHopRight_AECompData.SetLoopFlag(true);

      pSprite_aeCompIntroMovie = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_AsianZodiac.ae_GenericIntro_Animation_AECompData, pPoint_WorldMid, 1f);
      // The intro movie's jewel-effects layer is replaced by a particle sprite, and attached
      // layers are set to animate along with the composition.
      assetMap_AsianZodiac.ae_GenericIntro_Animation_AECompData.ReplaceLayerWithPhantomSprite((int)AsianZodiacIntroMovieLayers.AE_JEWEL_EFFECTS, PhantomSpriteFactory.CreateParticleSprite(assetMap_AsianZodiac.pPart_Anim_IntroMovie, default(PhantomPoint), 1f));
      assetMap_AsianZodiac.ae_GenericIntro_Animation_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
    }
    /// <summary>
    /// Fills a flat array with texture sprites, hidden at fade 0. An x of -1 in pPoint_Mid centres
    /// element i on reel i; any other point is used for every element.
    /// </summary>
    private void SetupArrayWithPhantomTexture(PhantomSprite[] pSprites, PhantomTexture pText_ToUse, PhantomPoint pPoint_Mid)
    {
      int i = 0;
      for (i = 0; i < pSprites.Length; i++)
      {
        pSprites[i] = PhantomSpriteFactory.CreateTextureSprite(pText_ToUse, (pPoint_Mid.x != -1f) ? pPoint_Mid : GetMainReelSet().GetClipRectForReel(i).Center(), 0f);
      }
    }
    /// <summary>
    /// Creates each row with NUM_REELS entries and fills it through SetupArrayWithPhantomTexture.
    /// </summary>
    private void Setup2DArrayWithPhantomTexture(PhantomSprite[][] pSprites, PhantomTexture pText_ToUse, PhantomPoint pPoint_Mid)
    {
      int i = 0;
      for (i = 0; i < pSprites.Length; i++)
      {
        pSprites[i] = new PhantomSprite[Constants.NUM_REELS];
        SetupArrayWithPhantomTexture(pSprites[i], pText_ToUse, pPoint_Mid);
      }
    }
    /// <summary>
    /// Like the texture version, but each element gets the composition itself at index 0 and a
    /// clone elsewhere, so the elements animate independently.
    /// </summary>
    private void SetupArrayWithAEComp(PhantomSprite[] pSprites, AnimatingAEComposition ae_ToUse, PhantomPoint pPoint_Mid)
    {
      int i = 0;
      for (i = 0; i < pSprites.Length; i++)
      {
        pSprites[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetClonedAECompFromAssetMap(i, ae_ToUse), (pPoint_Mid.x != -1f) ? pPoint_Mid : GetMainReelSet().GetClipRectForReel(i).Center(), 0f);
      }
    }
    /// <summary>
    /// Particle version of SetupArrayWithAEComp: index 0 keeps the given system, later elements get
    /// clones, and all start hidden.
    /// </summary>
    private void SetupArrayWithParticle(PhantomSprite[] pSprites, PhantomParticleSystem pPart_ToUse, PhantomPoint pPoint_Mid)
    {
      int i = 0;
      for (i = 0; i < pSprites.Length; i++)
      {
        pSprites[i] = PhantomSpriteFactory.CreateParticleSprite(GetClonedParticleFromAssetMap(i, pPart_ToUse), (pPoint_Mid.x != -1f) ? pPoint_Mid : GetMainReelSet().GetClipRectForReel(i).Center(), 0f);
      }
    }
    /// <summary>
    /// Fills a [reel][row] grid, placing each sprite at the mid position of that reel and row. Only
    /// [0][0] (i + j == 0) gets the asset-map composition itself; every other cell gets a clone.
    /// </summary>
    private void Setup2DArrayWithAEComps(PhantomSprite[][] pSprites, AnimatingAEComposition ae_ToUse)
    {
      int i = 0,j = 0;
      for (i = 0; i < pSprites.Length; i++)
      {
        pSprites[i] = new PhantomSprite[Constants.NUM_REELS];
        for (j = 0; j < Constants.NUM_REELS; j++)
        {
          pSprites[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetClonedAECompFromAssetMap(i + j, ae_ToUse), GetMainReelSet().GetSymbolMidPosition(i, j), 0f);
        }
      }
    }
    /// <summary>
    /// Grid version for particles with the same clone rule, but each sprite starts at fade 1.
    /// </summary>
    private void Setup2DArrayWithParticles(PhantomSprite[][] pSprites, PhantomParticleSystem pPart)
    {
      int i = 0,j = 0;
      for (i = 0; i < pSprites.Length; i++)
      {
        pSprites[i] = new PhantomSprite[Constants.NUM_REELS];
        for (j = 0; j < pSprites[i].Length; j++)
        {
          pSprites[i][j] = PhantomSpriteFactory.CreateParticleSprite(GetClonedParticleFromAssetMap(j + i, pPart), GetMainReelSet().GetSymbolMidPosition(i, j), 1f);
        }
      }
    }
    /// <summary>
    /// bWorldMid chooses screen centre or each reel's centre. The two flags are passed straight to
    /// the particle sprite factory.
    /// </summary>
    private void SetupArrayWithParticles(PhantomSprite[] pSprites, PhantomParticleSystem pPart_ToUse, bool bActivateFullOffset = true, bool bActivateNewClipping = true, bool bWorldMid = true)
    {
      int i = 0;
      for (i = 0; i < pSprites.Length; i++)
      {
        pSprites[i] = PhantomSpriteFactory.CreateParticleSprite(GetClonedParticleFromAssetMap(i, pPart_ToUse), (bWorldMid) ? pPoint_WorldMid : GetMainReelSet().GetClipRectForReel(i).Center(), 1f, bActivateFullOffset, bActivateNewClipping);
      }
    }
    /// <summary>
    /// Index 0 returns the shared asset itself. Any other index returns a clone, so only one sprite
    /// per array drives the asset map's object.
    /// </summary>
    private PhantomParticleSystem GetClonedParticleFromAssetMap(int iIndex, PhantomParticleSystem pPart)
    {
      if (iIndex == 0)
        return pPart;
      else
        return pPart.Clone();
    }
    private AnimatingAEComposition GetClonedAECompFromAssetMap(int iIndex, AnimatingAEComposition aeComp)
    {
      if (iIndex == 0)
        return aeComp;
      else
        return aeComp.Clone();
    }
    /// <summary>
    /// Scatter pays include the feature bet in this game.
    /// </summary>
    public override bool DoesScatterIncludeFeatureBet()
    {
      return true;
    }
    protected override void InitSymbolLists()
    {
      base.InitSymbolLists();

      // Base and free symbols are built from the same tilemaps but as separate objects, so
      // changing one group's symbols leaves the other alone.
      SetUpSymbols(pSymbolsBase, assetMap_AsianZodiac.pAnimTilemaps_Main);
      SetUpSymbols(pSymbolsFree, assetMap_AsianZodiac.pAnimTilemaps_Main);
    }

    /// <summary>
    /// Creates all 27 symbols with their math-model pays, in ID order.
    /// </summary>
    protected void SetUpSymbols(HydraSymbol[] pSymbols, AnimatingTileMap[] anims)
    {
      PhantomRect rectCoords = assetMap_AsianZodiac.coords_AsianZodiac.GetRect((int)AssetMap_AsianZodiac.TILEMAPCOORDS.TILE);

      for (int i = 0; i < 27; i++)
      {
        HydraSymbol sym = new HydraSymbol(i, anims[i], rectCoords.w, rectCoords.h);
        // IDs from SYM_WILD_SCATTER_FIRECRACKER upward, the symbols the features turn cells into,
        // pay as the wild and behave as wilds. Every symbol also gets the wild-only pay table.
        sym.SetSymbolPay(((AsianZodiacMathModel)mathModel).GetHydraSymbolPays((i >= (int)AsianZodiacSymbolTypes.SYM_WILD_SCATTER_FIRECRACKER) ? (int)AsianZodiacSymbolTypes.SYM_WILD : i));
        sym.SetWildOnlySymbolPay(((AsianZodiacMathModel)mathModel).GetHydraSymbolPays((int)AsianZodiacSymbolTypes.SYM_WILD));
        if (i >= (int)AsianZodiacSymbolTypes.SYM_WILD_SCATTER_FIRECRACKER)
          sym.SetWildBehavior(true, true);
        // The twelve bonus symbols, goat to horse, are marked as scatters.
        // PaylineUsesMultiplierForPayout depends on this flag.
        if (i >= (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT && i <= (int)AsianZodiacSymbolTypes.SYM_BONUS_HORSE)
          sym.SetIsScatterSymbol(true);
        pSymbols[i] = sym;
      }
      // The plain wild falls below the wild-range IDs, so it is flagged as wild separately after
      // the loop.
      pSymbols[(int)AsianZodiacSymbolTypes.SYM_WILD].SetWildBehavior(true, true);
    }
    /// <summary>
    /// Builds or replaces a single symbol with its own pays, using bWild for both wild flags.
    /// </summary>
    protected void SetUpSymbol(HydraSymbol[] pSymbols, AnimatingTileMap anim, bool bWild, int iSymID)
    {
      PhantomRect rectCoords = assetMap_AsianZodiac.coords_AsianZodiac.GetRect((int)AssetMap_AsianZodiac.TILEMAPCOORDS.TILE);

      HydraSymbol sym = new HydraSymbol(iSymID, anim, rectCoords.w, rectCoords.h);
      sym.SetSymbolPay(((AsianZodiacMathModel)mathModel).GetHydraSymbolPays(iSymID));
      sym.SetWildBehavior(bWild, bWild);
      pSymbols[iSymID] = sym;
    }
    /// <summary>
    /// Set 0 is the base game. Sets 1 up to NUM_REEL_SETS - 1 are the free-spin sets and share
    /// pSymbolsFree, each with the reel strips the math model holds for its own index.
    /// </summary>
    protected override void InitReelSets()
    {
      base.InitReelSets();

      InitReelSet(0, m_iBetPerLine, pSymbolsBase, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((AsianZodiacMathModel)mathModel).GetReelProbsForSet((int)AsianZodiacReelConstants.BASE_REEL_SET));
      for (int i = 1; i < Constants.NUM_REEL_SETS; i++)
        InitReelSet(i, m_iBetPerLine, pSymbolsFree, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((AsianZodiacMathModel)mathModel).GetReelProbsForSet(i));
    }
    /// <summary>
    /// Builds a 5-reel, 4-row set wired to this class's landing, multiplier and payline-multiplier
    /// delegates, then appends it to pListReelSets. GetReelSet lookups depend on the sets being
    /// added in ID order.
    /// </summary>
    protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
    {
      base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

      int i;
      int numReels = 5;
      int numRows = 4;

      HydraReelSet set = new HydraReelSet(true);
      set.SetNumberOfReels(numReels);
      set.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
      set.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
      set.AttachPaylineUsesMultiplierForPayoutDelegate(PaylineUsesMultiplierForPayout);
      set.SetReelSetID(reelSetID);
      set.AttachPaylineShapes(paylines);
      set.AttachPaylineColors(paylineColors);
      set.SetBetPerLine(betPerLine);
      set.SetPaylinesBetCount(m_iPaylinesBetCount);
      set.SetUseConstantPaylineCycleRate(false);
      set.SetMathModel(mathModel as HydraPhantomMathModel);

      for (i = 0; i < numReels; i++)
      {
        // All reels of every set use the same per-reel clip rectangles.
        HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], numRows, GetClipRectForReelOnSet(reelSetID, i), true);
        reel.SetReelStopSound(assetMap_OIPBase.pSample_ReelStop); //attach reel stop noise
        set.Add(reel);
      }
      //create paylinerenderer object and attach to reelset
      HydraPaylineRendererHD paylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
      paylineRenderer.SetPaylineThickness(8f);
      set.AttachPaylineRenderer(paylineRenderer);
      // Only the base set starts active and visible. Every set broadcasts line info, and
      // CalibrateFreeSpins and CalibrateNormalSpins switch visibility later.
      if (reelSetID == 0) //invisible and inactive slot reel sets 1 and above
      {
        set.SetIsActive(true);
        set.SetIsVisible(true);
        set.SetDoBroadcastLineInfo(true);
      }
      else
      {
        set.SetIsActive(false);
        set.SetIsVisible(false);
        set.SetDoBroadcastLineInfo(true);
      }
      set.Init();
      // Reel scaling is anchored on the centre of the set's clip area.
      set.SetMinimumScalePositionForAllReels(set.GetClipRect().Center());

      pListReelSets.Add(set);
    }
    /// <summary>
    /// The free-spin multiplier applies only to lines whose first symbol is a scatter, meaning a
    /// bonus symbol. An empty line gets no multiplier.
    /// </summary>
    private bool PaylineUsesMultiplierForPayout(PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex)
    {
      return pList_PaylineSymbols.Count > 0 ? pList_PaylineSymbols.First().IsScatterSymbol() : false;
    }
    /// <summary>
    /// The set argument is not read, so every set uses the same rectangles. A reel index outside
    /// the five cases gets the full unit rectangle (0, 0, 1, 1).
    /// </summary>
    private PhantomRect GetClipRectForReelOnSet(int iSet, int iReel)
    {
      PhantomRect lastPhantomRect = new PhantomRect(0f, 0f, 1f, 1f);
      switch (iReel)
      {
        case (int)AsianZodiacReelOrder.BASE_REEL_1:
          lastPhantomRect = assetMap_AsianZodiac.coords_AsianZodiac.GetRect((int)AssetMap_AsianZodiac.TILEMAPCOORDS.REEL_1_RECT);
          break;
        case (int)AsianZodiacReelOrder.BASE_REEL_2:
          lastPhantomRect = assetMap_AsianZodiac.coords_AsianZodiac.GetRect((int)AssetMap_AsianZodiac.TILEMAPCOORDS.REEL_2_RECT);
          break;
        case (int)AsianZodiacReelOrder.BASE_REEL_3:
          lastPhantomRect = assetMap_AsianZodiac.coords_AsianZodiac.GetRect((int)AssetMap_AsianZodiac.TILEMAPCOORDS.REEL_3_RECT);
          break;
        case (int)AsianZodiacReelOrder.BASE_REEL_4:
          lastPhantomRect = assetMap_AsianZodiac.coords_AsianZodiac.GetRect((int)AssetMap_AsianZodiac.TILEMAPCOORDS.REEL_4_RECT);
          break;
        case (int)AsianZodiacReelOrder.BASE_REEL_5:
          lastPhantomRect = assetMap_AsianZodiac.coords_AsianZodiac.GetRect((int)AssetMap_AsianZodiac.TILEMAPCOORDS.REEL_5_RECT);
          break;
      }
      return lastPhantomRect;
    }
    /// <summary>
    /// Applies the flags in order: active, visible and broadcast first, then an optional end of
    /// payline cycling, then optional reel randomizing.
    /// </summary>
    private void ConfigureReelSet(HydraReelSet pSet, bool bRandomize, bool bEndPaylineCycle, bool bBroadcast, bool bVisible, bool bActive)
    {
      pSet.SetIsActive(bActive);
      pSet.SetIsVisible(bVisible);
      pSet.SetDoBroadcastLineInfo(bBroadcast);
      if (bEndPaylineCycle)
        pSet.EndPaylineCycle();
      if (bRandomize)
        pSet.RandomizeReels();
    }
    /// <summary>
    /// On entry to free spins the main set is hidden and silenced. The free set for the current
    /// type is shown, activated and randomized.
    /// </summary>
    public override void CalibrateFreeSpins()
    {
      base.CalibrateFreeSpins();
      ConfigureReelSet(GetMainReelSet(), false, false, false, false, false);
      ConfigureReelSet(GetFreeReelSet(), true, false, true, true, true);
    }
    /// <summary>
    /// On return to base play the free set's payline cycle is ended before it is hidden, and the
    /// main set is made live again.
    /// </summary>
    public override void CalibrateNormalSpins()
    {
      base.CalibrateNormalSpins();
      ConfigureReelSet(GetFreeReelSet(), false, true, false, false, false);
      ConfigureReelSet(GetMainReelSet(), false, false, true, true, true);
    }
    //-----------------------------
    // END INITIALIZATION-RELATED
    //-----------------------------
    protected override float GetTransitionOutOfFreeSpinModeDuration()
    {
      // Both free-spin exit timings are zero. The outro bonus plays its own animation instead.
      return 0;
    }

    protected override float GetTransitionOutOfFreeSpinsFadeDuration()
    {
      return 0;
    }

    //----------------------
    // GAME STATE FUNCTIONS
    //----------------------
    protected override void StartGameIntro()
    {
      // Input stays blocked until KillGameIntro re-enables it.
      base.StartGameIntro();

      SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
      bDoingIntroMovie = true;
      bGameLoaded = true;
      pSprite_aeCompIntroMovie.QueueStartAnimation(fTime);
      pSprite_FSAmbientUnder.QueueStartAnimation(fTime);
    }

    /// <summary>
    /// Ends the intro movie, re-enables input and releases the movie sprite and composition. The
    /// sprite is null afterwards, so UpdateIntroAnimations and RenderGameOverlay null-check it.
    /// bDoingIntroMovie is cleared so this runs only once.
    /// </summary>
    protected void KillGameIntro()
    {
      bDoingIntroMovie = false;
      pSprite_aeCompIntroMovie.QueueStopAnimation(fTime);
      pSprite_aeCompIntroMovie.SetFadeLevel(0f);
      SlotEventDispatcher.Broadcast(new SlotEventEnableInput());

      pSprite_aeCompIntroMovie.nullPointers();
      pSprite_aeCompIntroMovie = null;
      assetMap_AsianZodiac.ae_GenericIntro_Animation_AECompData = null;
    }

    /// <summary>
    /// Runs before each spin. It clears the last spin's animations and rebuilds the free-spin cheat
    /// stops, so a cheat gets fresh random stops every spin. Then it tells the math model the stops
    /// for any reel set that is cheating. The loop checks sets 0 to NUM_REELS - 1.
    /// </summary>
    protected override void ResetSpinBasedVariables()
    {
      ResetAllPayAnimations();
      ResetAllLandingAnimations();
      pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());

      for (int i = 0; i < Constants.NUM_REELS; i++)
      {
        if (GetReelSet(i).GetIsCheating())
          GetReelSet(i).TellMathModelCheatStops();
      }

      // Cleared each spin, so only the spin right after the free-spins outro sees it set.
      bExitedFreeSpins = false;

      base.ResetSpinBasedVariables();
    }
    protected override void EndPaylineCycling()
    {
      base.EndPaylineCycling();
      ResetAllPayAnimations();
      ResetAllLandingAnimations();
    }
    /// <summary>
    /// For each visible row 1 to 4 it plays a landing effect 350 ms later.
    /// GetLandingSpritesForSymbol runs before GetLandingSoundForSymbol, because C# evaluates
    /// arguments left to right, so a counted bonus landing raises m_nBonusTriggerSoundsPlayed
    /// before its sound is chosen.
    /// </summary>
    public override void HandleReelLandedEvent(int reelSetID, int reelID)
    {
      base.HandleReelLandedEvent(reelSetID, reelID);
      HydraReelSet set = GetReelSet(reelSetID);
      for (int i = 1; i <= 4; i++)
      {
        PlayLandingAnimation(fTime + 350f, GetLandingSpritesForSymbol(set.GetSymbolImageIndex(reelID, i), reelID), reelID, i, set, GetLandingSoundForSymbol(set.GetSymbolImageIndex(reelID, i), reelID));
      }
      
      // Reels stop one after another: each landing stops the next reel at once. When two bonus
      // landings are counted and the fourth reel (index 3) lands, the last reel gets anticipation
      // and a 1500 ms delay. The last reel's landing fades the anticipation sound.
      StopAllAnticipations();
      if (reelID < Constants.NUM_REELS - 1)
      {
        if (m_nBonusTriggerSoundsPlayed == 2 && reelID == 3)
          DoReelAnticipation(reelID + 1);
        else
          set.StopReel(reelID + 1, 0);
      }
      else
        StopAllAnticipationSounds();
    }
    /// <summary>
    /// Picks the trigger sound by how many bonus landings are counted: the first landing gets
    /// sample 0, the second sample 1. It returns null before any landing. The reel argument is not
    /// read.
    /// </summary>
    private PhantomSample GetBonusTrigForReel(int iReel)
    {
      if (m_nBonusTriggerSoundsPlayed > 0)
        return assetMap_AsianZodiac.pSamples_BonusTrigs[m_nBonusTriggerSoundsPlayed - 1];
      return null;
    }
    private PhantomSample GetLandingSoundForSymbol(int iSym, int iReel)
    {
      // Every bonus-range symbol (goat to horse) is mapped onto the MONKEY case, so all bonus
      // symbols share one landing sound rule and every other symbol gets none.
      switch (iSym < (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT || iSym > (int)AsianZodiacSymbolTypes.SYM_BONUS_HORSE ? iSym : (int)AsianZodiacSymbolTypes.SYM_BONUS_MONKEY)
      {
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_MONKEY:
          return GetBonusTrigForReel(iReel);
      }
      return null;
    }
    private PhantomSprite[] GetLandingSpritesForSymbol(int iSym, int iReel)
    {
      // Same folding as the sound lookup. A bonus symbol on a reel also records the free-spin
      // setting for that reel before deciding whether the landing counts.
      switch (iSym < (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT || iSym > (int)AsianZodiacSymbolTypes.SYM_BONUS_HORSE ? iSym : (int)AsianZodiacSymbolTypes.SYM_BONUS_MONKEY)
      {
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_MONKEY:
          // The count-slot reel sets the spin count from the symbol's offset from goat. The
          // multiplier-slot reel sets the multiplier from its offset from pig. Any other reel sets
          // the free-spin type to the symbol itself.
          if (iReel == (int)AsianZodiacSymbolCheatIndex.SYM_FS_COUNT_1)
            iNumFreeSpins = ((AsianZodiacMathModel)mathModel).GetFSCount(iSym - (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT);
          else if (iReel == (int)AsianZodiacSymbolCheatIndex.SYM_FS_MULTIPLIER_3)
            iMultiplier = ((AsianZodiacMathModel)mathModel).GetFSMultiplier(iSym - (int)AsianZodiacSymbolTypes.SYM_BONUS_PIG);
          else
            iFreeSpinType = iSym;
          // A landing counts only if earlier reels already supplied enough landings. Reels 0 and 1
          // need 0, reels 2 and 3 need 1, and reel 4 needs 2. For example, bonuses on reels 0, 2
          // and 4 count 1, 2, 3, but a bonus on reel 2 with none on reel 0 is not counted and
          // plays no landing effect.
          if (m_nBonusTriggerSoundsPlayed >= Mathf.FloorToInt(iReel / 2))
          {
            m_nBonusTriggerSoundsPlayed++;
            return pSprites_BonusLand;
          }
          return null;
      }
      return null;
    }
    /// <summary>
    /// Pay animation set for a symbol on a winning line. The three wild-scatter feature symbols
    /// share one set, and symbols with no case get null, so PlayPayAnimation skips them.
    /// </summary>
    private PhantomSprite[] GetPayArrayForSymbol(int iSym)
    {
      switch (iSym)
      {
        case (int)AsianZodiacSymbolTypes.SYM_SPECIAL_HORSE:
          return pSprites_SymSpecialSymHorsePay;
        case (int)AsianZodiacSymbolTypes.SYM_WILD_SCATTER_FIRECRACKER:
        case (int)AsianZodiacSymbolTypes.SYM_WILD_SCATTER_RABBIT:
        case (int)AsianZodiacSymbolTypes.SYM_WILD_SCATTER_DRAGON:
          return pSprites_WildPay;
        case (int)AsianZodiacSymbolTypes.SYM_WILD:
          return pSprites_SymWildPay;
        case (int)AsianZodiacSymbolTypes.SYM_GENERIC_10:
          return pSprites_APay;
      }
      return null;
    }
    public override void DoSkillStop()
    {
      base.DoSkillStop();
      if (bGameLoaded)
        StopAllAnticipations();
    }
    /// <summary>
    /// Does nothing under insta spins, during a skill stop, or for a reel index past the last. The
    /// glow is placed using the main set's clip rects, which all sets share.
    /// </summary>
    private void DoReelAnticipation(int iReel)
    {
      if (bInstaSpinsEnabled || m_bDoingSkillStop || iReel > Constants.NUM_REELS - 1)
        return;
      HydraReelSet set = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
      m_bDoingAnticipation = true;
      pSprite_FullReelAnticipation.SetFadeLevel(1f);
      pSprite_FullReelAnticipation.SetMidPosition(GetMainReelSet().GetClipRectForReel(iReel).Center());
      pSprite_FullReelAnticipation.QueueStartAnimation(fTime);
      // Delays this reel's stop by 1500 ms so the anticipation effect can play.
      set.StopReel(iReel, 1500f);
      if (iReel == 4)
        PlayAnticipationSound();
    }
    /// <summary>
    /// Clears pending actions before stopping, so no queued start can restart the glow after it is
    /// hidden.
    /// </summary>
    protected void StopAllAnticipations()
    {
      pSprite_FullReelAnticipation.ClearActionsQueue();
      pSprite_FullReelAnticipation.QueueStopAnimation(fTime);
      pSprite_FullReelAnticipation.QueueKillParticles(fTime);
      pSprite_FullReelAnticipation.SetFadeLevel(0f);
    }

    protected void StopAllAnticipationSounds()
    {
      assetMap_AsianZodiac.pSample_AZBonusAnticipation.SetFadeOut(250);
    }

    protected void PlayAnticipationSound()
    {
      assetMap_AsianZodiac.pSample_AZBonusAnticipation.Play();
    }

    /// <summary>
    /// Clears anticipation only if it ran this spin, and resets the flag for the next spin.
    /// </summary>
    protected override void PostSpinCleanup()
    {
      base.PostSpinCleanup();

      if (m_bDoingAnticipation)
      {
        StopAllAnticipations();
        m_bDoingAnticipation = false;
      }
    }
    /// <summary>
    /// Starts the landing sprite for the given reel at the current frame time.
    /// </summary>
    private void HandleSymbolLanded(PhantomSprite[] pSprites_Landed, int iReelID)
    {
      pSprites_Landed[iReelID].QueueStartAnimation(fTime);
    }

    public override void HandleReturnToGamePaychart(SlotEvent e)
    {
      base.HandleReturnToGamePaychart(e);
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
    //
    // BONUS ANIMATION LOGIC
    //
    private void AnimateBonusSymbolPays()
    {
      int[] iLandedSyms = GetCurrentBonusSymbols();

      PlayPayAnimation(fTime, pSprites_BonusPays[iLandedSyms[0] - (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT], (int)AsianZodiacReelOrder.BASE_REEL_1, GetMainReelSet().GetSymbolRowOnReel((int)AsianZodiacReelOrder.BASE_REEL_1, iLandedSyms[0]), GetMainReelSet());
      PlayPayAnimation(fTime, pSprites_BonusPays[iLandedSyms[1] - (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT], (int)AsianZodiacReelOrder.BASE_REEL_3, GetMainReelSet().GetSymbolRowOnReel((int)AsianZodiacReelOrder.BASE_REEL_3, iLandedSyms[1]), GetMainReelSet());
      PlayPayAnimation(fTime, pSprites_BonusPays[iLandedSyms[2] - (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT], (int)AsianZodiacReelOrder.BASE_REEL_5, GetMainReelSet().GetSymbolRowOnReel((int)AsianZodiacReelOrder.BASE_REEL_5, iLandedSyms[2]), GetMainReelSet());
    }
    /// <summary>
    /// Returns the bonus symbol on the first, third and fifth reels of the main set, scanning rows
    /// up to NUM_ROWS. A later matching row overwrites an earlier one, and a reel with no bonus
    /// symbol leaves 0. Callers use these values as offsets from goat, so they expect a bonus
    /// symbol on each of the three reels.
    /// </summary>
    private int[] GetCurrentBonusSymbols()
    {
      int[] retVal = new int[3];
      for (int i = (int)AsianZodiacReelOrder.BASE_REEL_2; i < Constants.NUM_ROWS + 1; i++)
      {
        if (GetMainReelSet().GetSymbolImageIndex((int)AsianZodiacReelOrder.BASE_REEL_1, i) >= (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT && GetMainReelSet().GetSymbolImageIndex((int)AsianZodiacReelOrder.BASE_REEL_1, i) < (int)AsianZodiacSymbolTypes.SYM_WILD_SCATTER_FIRECRACKER)
          retVal[0] = GetMainReelSet().GetSymbolImageIndex((int)AsianZodiacReelOrder.BASE_REEL_1, i);
        if (GetMainReelSet().GetSymbolImageIndex((int)AsianZodiacReelOrder.BASE_REEL_3, i) >= (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT && GetMainReelSet().GetSymbolImageIndex((int)AsianZodiacReelOrder.BASE_REEL_3, i) < (int)AsianZodiacSymbolTypes.SYM_WILD_SCATTER_FIRECRACKER)
          retVal[1] = GetMainReelSet().GetSymbolImageIndex((int)AsianZodiacReelOrder.BASE_REEL_3, i);
        if (GetMainReelSet().GetSymbolImageIndex((int)AsianZodiacReelOrder.BASE_REEL_5, i) >= (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT && GetMainReelSet().GetSymbolImageIndex((int)AsianZodiacReelOrder.BASE_REEL_5, i) < (int)AsianZodiacSymbolTypes.SYM_WILD_SCATTER_FIRECRACKER)
          retVal[2] = GetMainReelSet().GetSymbolImageIndex((int)AsianZodiacReelOrder.BASE_REEL_5, i);
      }
      return retVal;
    }
    /// <summary>
    /// Plays the landing sprites and, only if they were started, queues the sound on element 0 of
    /// the array whatever reel landed.
    /// </summary>
    private void PlayLandingAnimation(float fTimePassed, PhantomSprite[] pSprites_ToPlay, int iReel, int iRow, HydraReelSet pSet, PhantomSample pSample)
    {
      if (PlayPayAnimation(fTimePassed, pSprites_ToPlay, iReel, iRow, pSet) && pSample != null)
        pSprites_ToPlay[0].QueuePlaySound(fTimePassed, pSample);
    }
    /// <summary>
    /// Moves the reel's sprite onto the symbol, rewinds it, starts it and snaps its fade to full at
    /// the given time. It returns false and does nothing for a null array or under insta spins.
    /// </summary>
    private bool PlayPayAnimation(float fTimePassed, PhantomSprite[] pSprites_ToPlay, int iReel, int iRow, HydraReelSet pSet)
    {
      if (pSprites_ToPlay != null && !bInstaSpinsEnabled)
      {
        pSprites_ToPlay[iReel].SetMidPosition(pSet.GetSymbolMidPosition(iReel, iRow));
        pSprites_ToPlay[iReel].SetCurrentTile(0);
        pSprites_ToPlay[iReel].QueueStartAnimation(fTimePassed);
        pSprites_ToPlay[iReel].QueueFade(fTimePassed, 0f, 1f, 0f);
        return true;
      }
      return false;
    }
    /// <summary>
    /// Hides every pay animation, including all twelve bonus-symbol rows and their particles.
    /// </summary>
    private void ResetAllPayAnimations()
    {
      ResetPayArray(pSprites_APay);
      ResetPayArray(pSprites_SymSpecialSymHorsePay);
      ResetPayArray(pSprites_WildPay);
      ResetPayArray(pSprites_SymWildPay);
      ResetPayArray(pSprites_WildPayParticle);
      Reset2DPayArray(pSprites_BonusPays);
      Reset2DPayArray(pSprites_BonusPaysParticles);
    }
    private void ResetAllLandingAnimations()
    {
      ResetPayArray(pSprites_BonusLand);
    }
    private void Reset2DPayArray(PhantomSprite[][] pSprites)
    {
      for (int i = 0; i < pSprites.Length; i++)
      {
        ResetPayArray(pSprites[i]);
      }
    }
    /// <summary>
    /// Clears pending actions first, so a queued start cannot bring the sprite back after it is
    /// hidden, then stops, kills particles and hides it.
    /// </summary>
    private void ResetPayArray(PhantomSprite[] pSprites)
    {
      for (int i = 0; i < pSprites.Length; i++)
      {
        pSprites[i].ClearActionsQueue();
        pSprites[i].QueueKillParticles(fTime);
        pSprites[i].QueueStopAnimation(fTime);
        pSprites[i].SetFadeLevel(0f);
      }
    }
    /// <summary>
    /// Only the free-spins intro gets trigger effects here: stops the ambient music, plays the
    /// trigger sample and bursts particles on the three bonus symbols.
    /// </summary>
    public override void InitBonusTriggered()
    {
      base.InitBonusTriggered();
      int iBonus = GetCurrentBonusID();
      int[] iLandedSyms = GetCurrentBonusSymbols();

      if (iBonus == (int)AsianZodiacBonusID.BONUS_TYPE_FS_INTRO)
      {
        StopAmbientAndStoryboardMusic(250f);
        assetMap_AsianZodiac.pSample_AZBonusTriggered.Play();
        PlayPayAnimation(fTime, pSprites_BonusPaysParticles[iLandedSyms[0] - (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT], (int)AsianZodiacReelOrder.BASE_REEL_1, GetMainReelSet().GetSymbolRowOnReel((int)AsianZodiacReelOrder.BASE_REEL_1, iLandedSyms[0]), GetMainReelSet());
        PlayPayAnimation(fTime, pSprites_BonusPaysParticles[iLandedSyms[1] - (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT], (int)AsianZodiacReelOrder.BASE_REEL_3, GetMainReelSet().GetSymbolRowOnReel((int)AsianZodiacReelOrder.BASE_REEL_3, iLandedSyms[1]), GetMainReelSet());
        PlayPayAnimation(fTime, pSprites_BonusPaysParticles[iLandedSyms[2] - (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT], (int)AsianZodiacReelOrder.BASE_REEL_5, GetMainReelSet().GetSymbolRowOnReel((int)AsianZodiacReelOrder.BASE_REEL_5, iLandedSyms[2]), GetMainReelSet());
      }
    }
    /// <summary>
    /// Dispatches to the init handler registered for the current bonus ID, if one is registered.
    /// </summary>
    public override void InitBonus()
    {
      base.InitBonus();
      if (myBonusInitFunctions[GetCurrentBonusID()] != null)
        myBonusInitFunctions[GetCurrentBonusID()]();
    }
    public override void UpdateGame()
    {
      base.UpdateGame();
      // Refreshes the shared clock each frame. The bonus init methods queue actions relative to
      // it.
      fTime = PhantomUtil.PhantomGetTimeMS();
    }
    /// <summary>
    /// Advancing pSprite_Dummy here is what lets the update handlers' ActionsComplete checks end
    /// their waits.
    /// </summary>
    public override void UpdateBonus()
    {
      base.UpdateBonus();
      pSprite_Dummy.Update();
      UpdateGameLayers();
      UpdateGameObjects();
      if (myBonusUpdateFunctions[GetCurrentBonusID()] != null)
        myBonusUpdateFunctions[GetCurrentBonusID()]();
    }
    /// <summary>
    /// Used by the sparkle-wait bonuses. If free spins were just exited with no free-spin win and
    /// the main set has no dummy paylines, ambient music restarts and leftover lines are cleared.
    /// </summary>
    private void InitFreeSpinsDelay()
    {
      CheckPayoutStatus();
      if (bExitedFreeSpins && m_i64FreeSpinWinAmount == 0 && GetMainReelSet().GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, false).Size() == 0)
      {
        StartAmbientAndStoryboardMusic(250f);
        EndPaylineCycling();
        ClearWinningLines();
      }
    }
    /// <summary>
    /// Plays the fuse and explosion sequence for every firecracker on the active set. It runs in
    /// two passes over reels and rows, each restarting the clock per reel, and then queues the
    /// sounds and the wait.
    /// </summary>
    private void InitFireworks()
    {
      HydraReelSet set = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
      PhantomSprite[][] burns = pSprites_FireworkBurn;
      bool isMatch = false;

      // Under insta spins no animation is queued. UpdateFireworks then converts the symbols once
      // the dummy sprite reports its actions complete.
      if (bInstaSpinsEnabled)
        return;
      assetMap_AsianZodiac.pSample_AZFeechMatchFuse.Play();
      for (int i = (int)AsianZodiacReelOrder.BASE_REEL_1; i < Constants.NUM_REELS; i++)
      {
        fTime = PhantomUtil.PhantomGetTimeMS();
        
        for (int j = (int)AsianZodiacReelOrder.BASE_REEL_2; j < Constants.NUM_ROWS + 1; j++)
        {
          // First pass: a firecracker beside an exploded firecracker in the same row burns from
          // that side. Left is used when the neighbour's reel is lower. Its explosion and burn
          // start 500 ms after the fuse.
          if (set.GetSymbolImageIndex(i, j) == (int)AsianZodiacSymbolTypes.SYM_SCATTER_FIRECRACKER && FireIsAdjacentToSpot(set, i, j))
          {
            PhantomSprite Left_Right = GetAdjacentFireReel(set, i, j) < i ? pSprites_ExplosionBurnLeft[i] : pSprites_ExplosionBurnRight[i];
            PhantomSprite Left_Right_Particles = GetAdjacentFireReel(set, i, j) < i ? pSprites_ExplosionBurnParticle[i] : pSprites_ExplosionBurnParticleRight[i];
            Left_Right.SetMidPosition(set.GetSymbolMidPosition(i, j));
            Left_Right.QueueStartAnimation(fTime);
            Left_Right_Particles.QueueStartAnimation(fTime);
            // Each match adds 500 ms, so several firecrackers on one reel explode in turn. For
            // example, two on reel 2 explode at +500 and +1000.
            fTime += 500f;

            pSprites_FireworkExplosion[i][j].QueueStartAnimation(fTime);
            burns[i][j].QueueStartAnimation(fTime);
            burns[i][j].QueueFade(fTime, 0.0f, 1f, 0f);
          }          
        }
      }
      for (int i = 0; i < Constants.NUM_REELS; i++)
      {
        fTime = PhantomUtil.PhantomGetTimeMS();
        
        for (int j = (int)AsianZodiacReelOrder.BASE_REEL_2; j < Constants.NUM_ROWS + 1; j++)
        {
          // Second pass: an isolated firecracker gets its fuse from a random firecracker elsewhere
          // that has an exploded neighbour. The fuse slides over 500 ms starting at +500, and the
          // explosion is at +1000.
          if (set.GetSymbolImageIndex(i, j) == (int)AsianZodiacSymbolTypes.SYM_SCATTER_FIRECRACKER && !FireIsAdjacentToSpot(set, i, j))
          {
            SlotSymbolPosition rFireLoc = GetRandomFirecrackerThatIsNotHere(i, j, set);
            PhantomSprite rleft_right = rFireLoc.reel < i ? pSprites_ExplosionBurnLeft[i] : pSprites_ExplosionBurnRight[i];
            PhantomSprite rleft_right_particles = rFireLoc.reel < i ? pSprites_ExplosionBurnParticle[i] : pSprites_ExplosionBurnParticleRight[i];
            rleft_right.QueueMove(fTime + 500f, set.GetSymbolMidPosition(rFireLoc.reel, rFireLoc.row), set.GetSymbolMidPosition(i, j), 500f);
            rleft_right.QueueStartAnimation(fTime + 500f);
            rleft_right_particles.QueueStartAnimation(fTime + 500f);
            isMatch = true;
            fTime += 1000f;

            pSprites_FireworkExplosion[i][j].QueueStartAnimation(fTime);
            burns[i][j].QueueStartAnimation(fTime);
            burns[i][j].QueueFade(fTime, 0.0f, 1f, 0f);
          }          
        }
      }
      // Sounds hang off burns[0][0], the grid cell holding the asset-map composition itself. The
      // fuse loop stops and the first explosion plays at +500. A second explosion plays at +1000
      // only if the second pass found an isolated firecracker.
      fTime = PhantomUtil.PhantomGetTimeMS();
      burns[0][0].QueueStopSound(fTime + 500f, assetMap_AsianZodiac.pSample_AZFeechMatchFuse);
      burns[0][0].QueuePlaySound(fTime + 500f, assetMap_AsianZodiac.pSample_AZFeechMatchExplosion[rwor_Explosion.GetNextIndex()]);
      if (isMatch)
      {
        burns[0][0].QueuePlaySound(fTime + 1000f, assetMap_AsianZodiac.pSample_AZFeechMatchExplosion[rwor_Explosion.GetNextIndex()]);
      }
      // The wait starts after one burn animation's length and lasts 1500 ms.
      pSprite_Dummy.QueueDummyAction(fTime + burns[0][0].GetAEComp().GetAnimationDuration(-1, -1, -1f), 1500f);
    }
    /// <summary>
    /// When the wait ends, every firecracker on the active set becomes the wild firecracker symbol,
    /// and its burn sprite is cleared and hidden before the payout is checked. Unlike the other
    /// features, a click does not cut this wait short.
    /// </summary>
    private void UpdateFireworks()
    {
      if (pSprite_Dummy.ActionsComplete())
      {
        PhantomSprite[][] burns = pSprites_FireworkBurn;
        HydraReelSet set = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();

        for (int i = (int)AsianZodiacReelOrder.BASE_REEL_1; i < Constants.NUM_REELS; i++)
        {          
          for (int j = (int)AsianZodiacReelOrder.BASE_REEL_2; j < Constants.NUM_ROWS + 1; j++)
          {
            if (set.GetSymbolImageIndex(i, j) == (int)AsianZodiacSymbolTypes.SYM_SCATTER_FIRECRACKER)
            {
              set.SetSymbolType(i, j, (int)AsianZodiacSymbolTypes.SYM_WILD_SCATTER_FIRECRACKER);
              burns[i][j].ClearActionsQueue();
              burns[i][j].SetFadeLevel(0f);
            }
          }
        }
        CheckPayoutStatus();
      }
    }
    /// <summary>
    /// Draws random cells until it finds a firecracker, other than the given cell, that has an
    /// exploded neighbour. InitFireworks only runs after FireworksAreAdjacentToFire found such a
    /// firecracker, and the isolated caller cannot be it, so a match exists. The null return after
    /// the loop is never reached.
    /// </summary>
    private SlotSymbolPosition GetRandomFirecrackerThatIsNotHere(int iReel, int iRow, HydraReelSet pSet)
    {
      bool bFoundIt = false;
      while (!bFoundIt)
      {
        int rReel = SDRandomSingleton.Instance.IntRange((int)AsianZodiacReelOrder.BASE_REEL_1, Constants.NUM_REELS);
        int rRow = SDRandomSingleton.Instance.IntRange((int)AsianZodiacReelOrder.BASE_REEL_2, Constants.NUM_ROWS + 1);
        if (rRow != iRow || rReel != iReel)
        {
          if (pSet.GetSymbolImageIndex(rReel, rRow) == (int)AsianZodiacSymbolTypes.SYM_SCATTER_FIRECRACKER && FireIsAdjacentToSpot(pSet, rReel, rRow))
          {
            bFoundIt = true;
            return new SlotSymbolPosition(rReel, rRow);
          }
        }
      }
      return null;
    }
    /// <summary>
    /// Animates each dragon the math model placed. A small dragon grows over the plate, then a
    /// large dragon crosses the reels, and wilds drop on the dragon's cells in sweep order. Later
    /// dragons start 500 to 1000 ms after earlier ones.
    /// </summary>
    private void InitDragon()
    {
      sPos_Dragon = ((AsianZodiacMathModel)mathModel).GetDragonShapes();
      // Both flags stay at these values here, so every dragon sweeps from the left and vertical
      // dragons are never flipped.
      bool bHorzLeft = true;
      bool bVertFlip = false;

      // Under insta spins nothing is queued, and UpdateDragon converts the cells as soon as the
      // dummy sprite reports its actions complete.
      if (bInstaSpinsEnabled)
        return;

      for (int i = 0; i < sPos_Dragon.Length; i++)
      {
        pSprites_DragonAnticipation[i].QueueStartAnimation(fTime);
        pSprites_DragonAnticipation[i].SetFadeLevel(1.0f);
        pSprites_DragonAnticipation[i].SetScale(0.1f);
        // The anticipation dragon starts at x 0.8, scales from 0.1 to 0.5 over 2000 ms and
        // disappears at +2000 when the crossing starts.
        pSprites_DragonAnticipation[i].SetMidPosition(new PhantomPoint(bHorzLeft ? 0.8f : 0.2f, 0.5f));

        pSprites_DragonAnticipation[i].QueueScale(fTime, 0.1f, 0.5f, 2000);
        pSprites_DragonAnticipation[i].QueuePlaySound(fTime, assetMap_AsianZodiac.pSample_AZFeechDragonWildDrops);
        pSprites_DragonAnticipation[i].SetHorizontalFlip(!bHorzLeft);
        pSprites_DragonAnticipation[i].QueueFade(fTime + 2000f, 1f, 0f, 0f);

        // A shape spread more across rows than across reels gets the vertical dragon. Its sprite
        // is centred over the shape's span by GetOptimalDragonPosition.
        bool bVerticalDrag = GetOptimalDragonDirection(sPos_Dragon[i]) == (int)AsianZodiacDragonDirection.VERTICAL_DRAGON;

        pSprites_DragonOverReels[bVerticalDrag ? (int)AsianZodiacDragonPositions.DRAGON_VERTICAL : (int)AsianZodiacDragonPositions.DRAGON_HORIZONTAL][i].SetMidPosition(
              GetOptimalDragonPosition(sPos_Dragon[i], bVerticalDrag));
        pSprites_DragonOverReels[bVerticalDrag ? (int)AsianZodiacDragonPositions.DRAGON_VERTICAL : (int)AsianZodiacDragonPositions.DRAGON_HORIZONTAL][i].QueueFade(fTime + 2000f, 0.0f, 1.0f, 0f);
        pSprites_DragonOverReels[bVerticalDrag ? (int)AsianZodiacDragonPositions.DRAGON_VERTICAL : (int)AsianZodiacDragonPositions.DRAGON_HORIZONTAL][i].QueueStartAnimation(fTime + 2000f);
        pSprites_DragonOverReels[bVerticalDrag ? (int)AsianZodiacDragonPositions.DRAGON_VERTICAL : (int)AsianZodiacDragonPositions.DRAGON_HORIZONTAL][i].QueuePlaySound(fTime + 2000f, assetMap_AsianZodiac.pSample_AZFeechDragonWildDrops);
        pSprites_DragonOverReels[bVerticalDrag ? (int)AsianZodiacDragonPositions.DRAGON_VERTICAL : (int)AsianZodiacDragonPositions.DRAGON_HORIZONTAL][i].SetVerticalFlip(bVerticalDrag ? bVertFlip : false);
        pSprites_DragonOverReels[bVerticalDrag ? (int)AsianZodiacDragonPositions.DRAGON_VERTICAL : (int)AsianZodiacDragonPositions.DRAGON_HORIZONTAL][i].SetHorizontalFlip(bVerticalDrag ? false : !bHorzLeft);
        // The crossing dragon fades out at +3500 when vertical and at +4000 when horizontal.
        pSprites_DragonOverReels[bVerticalDrag ? (int)AsianZodiacDragonPositions.DRAGON_VERTICAL : (int)AsianZodiacDragonPositions.DRAGON_HORIZONTAL][i].QueueFade(fTime + (bVerticalDrag ? 3500f : 4000f), 1.0f, 0.0f, 0f);
        for (int k = 0; k < sPos_Dragon[i].Length; k++)
        {
          // Drop delay: 2000 ms, plus 250 ms and 250 ms per reel for a horizontal sweep, or 200 ms
          // per row for a vertical one. For example, horizontal cells on reels 1, 2 and 3 drop at
          // 2500, 2750 and 3000 ms, and vertical cells on rows 1, 2 and 3 at 2200, 2400 and 2600
          // ms.
          float fTimeWait = 2000f + (bVerticalDrag ? 0f : 250f) + (bVerticalDrag ? (!bVertFlip ? sPos_Dragon[i][k].row * 200f : (4 - sPos_Dragon[i][k].row) * 200f) : (bHorzLeft ? sPos_Dragon[i][k].reel * 250f : (5 - sPos_Dragon[i][k].reel) * 250f));
          pSprites_DragonDroppedWild[sPos_Dragon[i][k].reel][sPos_Dragon[i][k].row].QueueFade(fTime + fTimeWait, 0.0f, 1.0f, 0f);
          pSprites_DragonDroppedWild[sPos_Dragon[i][k].reel][sPos_Dragon[i][k].row].QueueStartAnimation(fTime + fTimeWait);
          pSprites_DragonDroppedWild[sPos_Dragon[i][k].reel][sPos_Dragon[i][k].row].QueuePlaySound(fTime + fTimeWait, assetMap_AsianZodiac.pSample_AZFeechDragonWildLands);
        }
        // Staggers the next dragon. fTime keeps this advance until the next UpdateGame refreshes
        // it.
        fTime += (500f + UnityEngine.Random.Range(0f, 500f));
      }
      // The wait starts 1000 ms after the last dragon's start and lasts one anticipation
      // animation's length.
      pSprite_Dummy.QueueDummyAction(fTime + 1000f, pSprites_DragonAnticipation[0].GetAEComp().GetAnimationDuration(-1, -1, -1f));
    }
    /// <summary>
    /// When the wait ends or the player clicks, all dragon sprites are hidden and every dragon cell
    /// on the free set becomes the dragon wild symbol, so skipping gives the same result. Then the
    /// payout is checked.
    /// </summary>
    private void UpdateDragon()
    {
      if (pSprite_Dummy.ActionsComplete() || PhantomUtil.IsMouseButtonUp())
      {
        for (int i = 0; i < Constants.NUM_REELS; i++)
        {
          pSprites_DragonAnticipation[i].ClearActionsQueue();
          pSprites_DragonAnticipation[i].SetFadeLevel(0f);

          pSprites_DragonOverReels[(int)AsianZodiacDragonPositions.DRAGON_HORIZONTAL][i].ClearActionsQueue();
          pSprites_DragonOverReels[(int)AsianZodiacDragonPositions.DRAGON_HORIZONTAL][i].SetFadeLevel(0f);

          pSprites_DragonOverReels[(int)AsianZodiacDragonPositions.DRAGON_VERTICAL][i].ClearActionsQueue();
          pSprites_DragonOverReels[(int)AsianZodiacDragonPositions.DRAGON_VERTICAL][i].SetFadeLevel(0f);
        }
        for (int i = 0; i < sPos_Dragon.Length; i++)
        {
          for (int k = 0; k < sPos_Dragon[i].Length; k++)
          {
            GetFreeReelSet().SetSymbolType(sPos_Dragon[i][k].reel, sPos_Dragon[i][k].row, (int)AsianZodiacSymbolTypes.SYM_WILD_SCATTER_DRAGON);
            pSprites_DragonDroppedWild[sPos_Dragon[i][k].reel][sPos_Dragon[i][k].row].ClearActionsQueue();
            pSprites_DragonDroppedWild[sPos_Dragon[i][k].reel][sPos_Dragon[i][k].row].SetFadeLevel(0f);
          }

        }
        CheckPayoutStatus();
      }
    }
    /// <summary>
    /// Compares the largest pairwise row gap with the largest reel gap. It returns 1 (vertical)
    /// only when rows spread more, so a tie is horizontal. For example, cells (2,1), (2,2), (2,3)
    /// give a row gap of 2 against a reel gap of 0, so the result is vertical.
    /// </summary>
    private int GetOptimalDragonDirection(SlotSymbolPosition[] sPos_ForDrag)
    {
      int iRowDif = 0;
      int iReelDif = 0;
      for (int i = 0; i < sPos_ForDrag.Length; i++)
      {
        for (int k = 0; k < sPos_ForDrag.Length; k++)
        {
          iRowDif = Mathf.Abs(sPos_ForDrag[i].row - sPos_ForDrag[k].row) > iRowDif ? Mathf.Abs(sPos_ForDrag[i].row - sPos_ForDrag[k].row) : iRowDif;
          iReelDif = Mathf.Abs(sPos_ForDrag[i].reel - sPos_ForDrag[k].reel) > iReelDif ? Mathf.Abs(sPos_ForDrag[i].reel - sPos_ForDrag[k].reel) : iReelDif;
        }
      }
      return iRowDif > iReelDif ? 1 : 0;
    }
    /// <summary>
    /// A vertical dragon is centred at x midway between the shape's leftmost and rightmost reels,
    /// at y 0.5. A horizontal one is centred at y midway between its top and bottom rows, at x 0.5.
    /// </summary>
    private PhantomPoint GetOptimalDragonPosition(SlotSymbolPosition[] sPos_ForDrag, bool bVert)
    {
      int iMin, iMax;
      iMin = 4;
      // Starting the running maximum at 1 for rows means a horizontal shape lying entirely on row
      // 0 is centred between rows 0 and 1.
      iMax = bVert ? 0 : 1;
      HydraReelSet set = GetFreeReelSet();
      for (int i = 0; i < sPos_ForDrag.Length; i++)
      {

        if (bVert ? sPos_ForDrag[i].reel < iMin : sPos_ForDrag[i].row < iMin)
          iMin = bVert ? sPos_ForDrag[i].reel : sPos_ForDrag[i].row;
        if (bVert ? sPos_ForDrag[i].reel > iMax : sPos_ForDrag[i].row > iMax)
          iMax = bVert ? sPos_ForDrag[i].reel : sPos_ForDrag[i].row;
      }
      return new PhantomPoint(bVert ? (set.GetSymbolMidPosition(iMin, 0).x + set.GetSymbolMidPosition(iMax, 0).x) / 2f : 0.5f, bVert ? 0.5f : (set.GetSymbolMidPosition(0, iMin).y + set.GetSymbolMidPosition(0, iMax).y) / 2f);
    }
    /// <summary>
    /// Plays the venom attack: after 500 ms the snake spits and the screen fills with venom. 1000
    /// ms later, three to seven fake low symbols flash on random free-set cells and fade over 500
    /// ms. No reel symbols are changed.
    /// </summary>
    private void InitSnake()
    {
      string[] images = new string[]{"SymH", "SymI", "SymJ"};
      int i = 0;
      fTime += 500f;
      pSprite_SnakeSpit.SetCurrentTile(0);
      pSprite_SnakeSpit.SetFadeLevel(1f);
      pSprite_SnakeSpit.QueueStartAnimation(fTime);
      pSprite_SnakeSpit.QueueFade(fTime + pSprite_SnakeSpit.GetAEComp().GetAnimationDuration(-1, -1, -1f), 1.0f, 0.0f, 0f);
      pSprite_VenomScreen.SetFadeLevel(1f);
      pSprite_VenomScreen.QueueStartAnimation(fTime);
      pSprite_VenomScreen.QueuePlaySound(fTime, assetMap_AsianZodiac.pSample_AZFeechSnakePoison);
      assetMap_AsianZodiac.pSample_AZFeechSnakeSlither.Play();
      fTime += 1000f;
      // Random.Range with int bounds excludes the maximum, so 3 to 7 fake symbols are shown.
      for (int c = UnityEngine.Random.Range(3, 8); c > i; i++)
      {
        bool isPlaying = false;
        while (!isPlaying)
        {
          SlotSymbolPosition psPos = new SlotSymbolPosition(UnityEngine.Random.Range((int)AsianZodiacReelOrder.BASE_REEL_1, Constants.NUM_REELS),UnityEngine.Random.Range((int)AsianZodiacReelOrder.BASE_REEL_2, Constants.NUM_ROWS + 1));
          // A cell whose fake sprite still has queued actions was already used in this call, so
          // the draw is retried. This keeps every fake symbol on a distinct cell.
          if (pSprites_SnakeFakeSyms[psPos.reel][psPos.row].ActionsComplete())
          {           
            pSprites_SnakeFakeSymsBurner[psPos.reel][psPos.row].SetFadeLevel(1f);
            pSprites_SnakeFakeSymsBurner[psPos.reel][psPos.row].QueueStartAnimation(fTime);
            pSprites_SnakeFakeSymsBurner[psPos.reel][psPos.row].SetMidPosition(GetFreeReelSet().GetSymbolMidPosition(psPos.reel, psPos.row));
            // The first three fakes show SymH, SymI and SymJ in turn, so each appears at least
            // once. Any further fakes pick one of the three at random.
            if (i < 3)
              pSprites_SnakeFakeSyms[psPos.reel][psPos.row].CreateFromPhantomTexture(assetMap_AsianZodiac.GetPhantomTextureFromJSON(images[i]));
            else
              pSprites_SnakeFakeSyms[psPos.reel][psPos.row].CreateFromPhantomTexture(assetMap_AsianZodiac.GetPhantomTextureFromJSON(images[UnityEngine.Random.Range(0, images.Length)]));
            pSprites_SnakeFakeSyms[psPos.reel][psPos.row].SetFadeLevel(1f);
            pSprites_SnakeFakeSyms[psPos.reel][psPos.row].SetMidPosition(GetFreeReelSet().GetSymbolMidPosition(psPos.reel, psPos.row));
            pSprites_SnakeFakeSyms[psPos.reel][psPos.row].QueueFade(fTime, 1.0f, 0f, 500f);
            isPlaying = true;
          }
        }
      }
      // Leaves fTime 2000 ms ahead until the next UpdateGame. Under insta spins no wait is queued.
      fTime += 500f;
      if (!bInstaSpinsEnabled)
        pSprite_Dummy.QueueDummyAction(fTime, 1500f);
    }
    /// <summary>
    /// When the wait ends or the player clicks, hides the snake, the venom and every fake symbol,
    /// then checks the payout.
    /// </summary>
    private void UpdateSnake()
    {      
      if (pSprite_Dummy.ActionsComplete() || PhantomUtil.IsMouseButtonUp())
      {
        pSprite_SnakeSpit.SetFadeLevel(0f);
        pSprite_SnakeSpit.ClearActionsQueue();
        pSprite_VenomScreen.SetFadeLevel(0f);
        pSprite_VenomScreen.ClearActionsQueue();
        for (int i = (int)AsianZodiacReelOrder.BASE_REEL_1; i < Constants.NUM_REELS; i++)
        {          
          for (int j = 0; j < Constants.NUM_ROWS + 1; j++)
          {
            pSprites_SnakeFakeSymsBurner[i][j].SetFadeLevel(0f);
            pSprites_SnakeFakeSymsBurner[i][j].ClearActionsQueue();
            pSprites_SnakeFakeSyms[i][j].SetFadeLevel(0f);
            pSprites_SnakeFakeSyms[i][j].ClearActionsQueue();            
          }
        }
        CheckPayoutStatus();
      }
    }
    /// <summary>
    /// Hides the rabbit sprite at once, rewinds it and stops its animation at fTime.
    /// </summary>
    private void StopRabbit(PhantomSprite pSprite_CurRabbit)
    {
      pSprite_CurRabbit.QueueFade(fTime, 1.0f, 0.0f, 0f);
      pSprite_CurRabbit.SetCurrentTile(0);
      pSprite_CurRabbit.QueueStopAnimation(fTime);
    }
    /// <summary>
    /// Shows the rabbit sprite at once, rewinds it and starts its animation at fTime.
    /// </summary>
    private void StartRabbit(PhantomSprite pSprite_CurRabbit)
    {
      pSprite_CurRabbit.QueueFade(fTime, 0.0f, 1.0f, 0f);
      pSprite_CurRabbit.SetCurrentTile(0);
      pSprite_CurRabbit.QueueStartAnimation(fTime);
    }
    /// <summary>
    /// Hops the rabbit along the math model's path. It enters from off the right edge to the first
    /// cell, then jumps cell to cell with a wild appearing where it lands, and leaves off the left
    /// edge. fTime is reset at the end because the queuing advanced it.
    /// </summary>
    private void InitRabbit()
    {
      sPos_Rabbit = ((AsianZodiacMathModel)mathModel).GetRabbitShape();

      if (!bInstaSpinsEnabled)
      {
        PhantomSprite rabbit = pSprite_RabbitHopLeft;
        StartRabbit(rabbit);

        rabbit.SetMidPosition(pPoint_OffReels);
        // The entry move takes 1000 ms, and the first cell's wild and flower burst start when it
        // arrives.
        rabbit.QueueMove(fTime, pPoint_OffReels, GetFreeReelSet().GetSymbolMidPosition(sPos_Rabbit[0].reel, sPos_Rabbit[0].row), 1000);
        assetMap_AsianZodiac.pSample_AZFeechRabbitHops.Play();
        fTime += 1000;
        pSprites_RabbitToWild[sPos_Rabbit[0].reel][sPos_Rabbit[0].row].QueueStartAnimation(fTime);
        pSprites_RabbitToWildExplosion[sPos_Rabbit[0].reel][sPos_Rabbit[0].row].QueueStartAnimation(fTime);
        pSprites_RabbitToWild[sPos_Rabbit[0].reel][sPos_Rabbit[0].row].QueueFade(fTime,0f,1f,0f);
        pSprites_RabbitToWildExplosion[sPos_Rabbit[0].reel][sPos_Rabbit[0].row].QueueFade(fTime, 0f, 1f, 0f);
        for (int i = 0; i < sPos_Rabbit.Length -1; i++)
        {
          StopRabbit(rabbit);
          // For each hop the sprite is swapped to match its direction: left-hopping when the next
          // cell's x is smaller, right-hopping otherwise. The old sprite is hidden and the new one
          // shown at the same time.
          rabbit = GetFreeReelSet().GetSymbolMidPosition(sPos_Rabbit[i].reel, sPos_Rabbit[i].row).x - GetFreeReelSet().GetSymbolMidPosition(sPos_Rabbit[i + 1].reel, sPos_Rabbit[i + 1].row).x > 0.0f ? pSprite_RabbitHopLeft : pSprite_RabbitHop;
          StartRabbit(rabbit);
          // The parabola lasts one hop animation, so the next cell's wild and flowers start
          // exactly when the rabbit lands.
          rabbit.QueueSkewedParabola(fTime, GetFreeReelSet().GetSymbolMidPosition(sPos_Rabbit[i].reel, sPos_Rabbit[i].row), GetFreeReelSet().GetSymbolMidPosition(sPos_Rabbit[i + 1].reel, sPos_Rabbit[i + 1].row), -0.3f, rabbit.GetAEComp().GetAnimationDuration(-1, -1, -1f));
          pSprites_RabbitToWild[sPos_Rabbit[i + 1].reel][sPos_Rabbit[i + 1].row].SetCurrentTile(0);
          pSprites_RabbitToWild[sPos_Rabbit[i + 1].reel][sPos_Rabbit[i + 1].row].QueueStartAnimation(fTime + rabbit.GetAEComp().GetAnimationDuration(-1, -1, -1f));          
          pSprites_RabbitToWildExplosion[sPos_Rabbit[i + 1].reel][sPos_Rabbit[i + 1].row].QueueStartAnimation(fTime + rabbit.GetAEComp().GetAnimationDuration(-1, -1, -1f));
          pSprites_RabbitToWild[sPos_Rabbit[i + 1].reel][sPos_Rabbit[i + 1].row].QueueFade(fTime + rabbit.GetAEComp().GetAnimationDuration(-1, -1, -1f), 0f, 1f, 0f);
          pSprites_RabbitToWildExplosion[sPos_Rabbit[i + 1].reel][sPos_Rabbit[i + 1].row].QueueFade(fTime + rabbit.GetAEComp().GetAnimationDuration(-1, -1, -1f), 0f, 1f, 0f); 
          rabbit.QueuePlaySound(fTime, assetMap_AsianZodiac.pSample_AZFeechRabbitFlowers);
          fTime += rabbit.GetAEComp().GetAnimationDuration(-1, -1, -1f);
        }
        rabbit.QueuePlaySound(fTime, assetMap_AsianZodiac.pSample_AZFeechRabbitFlowers);
        StopRabbit(rabbit);
        rabbit = pSprite_RabbitHopLeft;
        StartRabbit(rabbit);
        // The exit point mirrors the entry point past the left edge: x = -(1.1 - 1) = -0.1 at the
        // same height, reached over 1000 ms.
        rabbit.QueueMove(fTime, GetFreeReelSet().GetSymbolMidPosition(sPos_Rabbit[sPos_Rabbit.Length - 1].reel, sPos_Rabbit[sPos_Rabbit.Length - 1].row), 
                            new PhantomPoint(-(pPoint_OffReels.x - 1f), pPoint_OffReels.y), 1000);
        fTime += 1000;
        rabbit.QueueFade(fTime, 1.0f, 0.0f, 0f);
        // A zero-length wait at the end of the exit lets UpdateRabbit proceed once the exit is
        // over. Under insta spins nothing is queued.
        pSprite_Dummy.QueueDummyAction(fTime, 0f);
      }
      fTime = PhantomUtil.PhantomGetTimeMS();
    }
    /// <summary>
    /// When the wait ends or the player clicks, hides both rabbits and every wild-appear sprite,
    /// sets each path cell on the free set to the rabbit wild symbol, then checks the payout.
    /// </summary>
    private void UpdateRabbit()
    {
      if (pSprite_Dummy.ActionsComplete() || PhantomUtil.IsMouseButtonUp())
      {
        pSprite_RabbitHopLeft.SetFadeLevel(0f);
        pSprite_RabbitHopLeft.ClearActionsQueue();
        pSprite_RabbitHop.SetFadeLevel(0f);
        pSprite_RabbitHop.ClearActionsQueue();
        for (int i = (int)AsianZodiacReelOrder.BASE_REEL_1; i < Constants.NUM_REELS; i++)
        {          
          for (int j = 0; j < Constants.NUM_ROWS + 1; j++)
          {
            pSprites_RabbitToWild[i][j].SetFadeLevel(0f);
            pSprites_RabbitToWild[i][j].ClearActionsQueue();
            pSprites_RabbitToWildExplosion[i][j].SetFadeLevel(0f);
            pSprites_RabbitToWildExplosion[i][j].ClearActionsQueue();            
          }
        }
        for (int i = 0; i < sPos_Rabbit.Length; i++)
        {
          pSprites_RabbitToWild[sPos_Rabbit[i].reel][sPos_Rabbit[i].row].SetFadeLevel(0f);
          GetFreeReelSet().SetSymbolType(sPos_Rabbit[i].reel, sPos_Rabbit[i].row, (int)AsianZodiacSymbolTypes.SYM_WILD_SCATTER_RABBIT);
        }
        CheckPayoutStatus();
      }
    }
    /// <summary>
    /// Enables or disables the layers holding the shared jewel and intro font sprites on one
    /// composition. Only the composition on screen gets them enabled.
    /// </summary>
    private void SetTransInSpriteLayersDisable(PhantomSprite pSprite, bool disable)
    {
      AnimatingAEComposition aeComp = pSprite.GetAEComp();
      aeComp.SetLayerDisabled((int)AsianZodiacTransitionInIndex.AE_JEWELS, disable);
      aeComp.SetLayerDisabled((int)AsianZodiacTransitionInIndex.AE_SPINS_FONT, disable);
      aeComp.SetLayerDisabled((int)AsianZodiacTransitionInIndex.AE_MULTIPLIER_FONT, disable);
    }
    /// <summary>
    /// Outro version of the layer toggle. It also covers the spin tally font layer.
    /// </summary>
    private void SetTransOutSpriteLayersDisable(PhantomSprite pSprite, bool disable)
    {
      AnimatingAEComposition aeComp = pSprite.GetAEComp();
      aeComp.SetLayerDisabled((int)AsianZodiacTransitionInIndex.AE_JEWELS, disable);
      aeComp.SetLayerDisabled((int)AsianZodiacTransitionInIndex.AE_SPINS_FONT, disable);
      aeComp.SetLayerDisabled((int)AsianZodiacTransitionInIndex.AE_MULTIPLIER_FONT, disable);
      aeComp.SetLayerDisabled((int)AsianZodiacTransitionInIndex.AE_SPIN_TALLY_FONT, disable);
    }
    /// <summary>
    /// Starts the free-spins intro: jewels, looping intro music, and the spin count and multiplier
    /// text. For example, 10 spins at a multiplier of 3 shows "10" and "3x".
    /// </summary>
    private void InitFreeSpinsTransIn()
    {
      pSprite_TransitionParticle.QueueStartAnimation(fTime);
      assetMap_AsianZodiac.pSample_AZBonusIntro.Loop();

      pSprite_TransInSpinsFont.SetText(iNumFreeSpins.ToString());
      pSprite_TransInMultiplierFont.SetText(iMultiplier.ToString() + "x");
      SetFreeSpinWinOffset();

      // Without insta spins, the intro sprites are rebuilt on the enter and exit compositions for
      // the current free-spin type, and the dummy wait covers the enter animation. With insta
      // spins the earlier sprites stay.
      if (!bInstaSpinsEnabled)
      {
        pSprite_TransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetTransInEnter(), pPoint_WorldMid, 1f);
        pSprite_TransInEnd = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetTransInExit(), pPoint_WorldMid, 0f);
        pSprite_TransInEnd.GetAEComp().SetLayerDisabled((int)AsianZodiacTransitionInIndex.AE_OTHER_SPINS_FONT, true);

        pSprite_TransIn.SetCurrentTile(0);
        pSprite_TransIn.QueueStartAnimation(fTime);
        pSprite_Dummy.QueueDummyAction(fTime, pSprite_TransIn.GetAEComp().GetAnimationDuration(-1, -1, -1f));
      }
      // Only the enter composition keeps the shared sprites at this point. The exit and both outro
      // compositions have them turned off.
      SetTransInSpriteLayersDisable(pSprite_TransIn, false);
      SetTransInSpriteLayersDisable(pSprite_TransInEnd, true);
      SetTransOutSpriteLayersDisable(pSprite_TransOut, true);
      SetTransOutSpriteLayersDisable(pSprite_TransOutEnd, true);
    }
    /// <summary>
    /// Needs a click (or insta spins) after the enter animation has finished. A click during the
    /// animation is ignored, and the check repeats on later frames.
    /// </summary>
    private void UpdateFreeSpinsTransIn()
    {
      if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
      {
        if (pSprite_Dummy.ActionsComplete())
        {
          pSprite_TransitionParticle.QueueKillParticles(fTime);
          SetTransInSpriteLayersDisable(pSprite_TransIn, true);
          // Moves the shared sprites onto the exit composition before it starts, and fades the
          // enter one out at once.
          SetTransInSpriteLayersDisable(pSprite_TransInEnd, false);
          pSprite_TransInEnd.SetCurrentTile(0);
          pSprite_TransInEnd.SetFadeLevel(1f);
          pSprite_TransInEnd.QueueStartAnimation(fTime);
          pSprite_TransIn.QueueFade(fTime, 1.0f, 0.0f, 0f);
          assetMap_OIPBase.pSample_ClickToStart.Play();
          ResetAllPayAnimations();
          pSlotCelebrationManager.StartFreeSpinMusic();
          assetMap_AsianZodiac.pSample_AZBonusIntro.Stop();
          CheckPayoutStatus();
        }
      }
    }
    /// <summary>
    /// Starts the outro: ends payline cycling, fades out the free-spin music, shows the outro with
    /// the total free-spin win including the offset, and waits out its length unless insta spins
    /// are on.
    /// </summary>
    private void InitFreeSpinsTransOut()
    {
      EndPaylineCycling();
      SetTransInSpriteLayersDisable(pSprite_TransInEnd, true);
      SetTransOutSpriteLayersDisable(pSprite_TransOut, false);
      pSprite_TransitionParticle.QueueStartAnimation(fTime);
      pSlotCelebrationManager.StopFreeSpinMusic(250f);
      assetMap_AsianZodiac.pSample_AZBonusOutro.Play();      
      pSprite_TransOut.SetCurrentTile(0);
      pSprite_TransOut.SetFadeLevel(1f);
      pSprite_TransOut.QueueStartAnimation(fTime);
      pSprite_TransOutFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100,false,1,true));
      if (!bInstaSpinsEnabled)
        pSprite_Dummy.QueueDummyAction(fTime, pSprite_TransOut.GetAEComp().GetAnimationDuration(-1, -1, -1f));
    }
    /// <summary>
    /// Same click-after-animation gate as the intro. It then plays the closing composition, fades
    /// it out after its length and checks the payout.
    /// </summary>
    private void UpdateFreeSpinsTransOut()
    {
      if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
      {
        if (pSprite_Dummy.ActionsComplete())
        {
          pSprite_TransitionParticle.QueueKillParticles(fTime);
          SetTransOutSpriteLayersDisable(pSprite_TransOut, true);
          SetTransOutSpriteLayersDisable(pSprite_TransOutEnd, false);
          pSprite_TransOutEnd.SetCurrentTile(0);
          pSprite_TransOutEnd.SetFadeLevel(1f);
          pSprite_TransOutEnd.QueueStartAnimation(fTime);
          pSprite_TransOut.QueueFade(fTime, 1.0f, 0.0f, 0f);
          pSprite_TransOutEnd.QueueFade(fTime + pSprite_TransOutEnd.GetAEComp().GetAnimationDuration(-1, -1, -1f), 1.0f, 0.0f, 0f);
          assetMap_AsianZodiac.pSample_AZBonusOutro.Stop();
          assetMap_OIPBase.pSample_ClickToStart.Play();
          ResetAllPayAnimations();
          CheckPayoutStatus();
          // A winning free-spin round puts the triggering bonus line back on the main set so it
          // shows again.
          if (m_i64FreeSpinWinAmount > 0)
            GetMainReelSet().AddWinningLine(bonusLineTracker);
          // Read by InitFreeSpinsDelay.
          bExitedFreeSpins = true;
        }
      }
    }
    /// <summary>
    /// Queues pre-pay bonuses in order: firecrackers, rabbit, dragon, then the free-spin trigger.
    /// Firecrackers can run in either mode. Rabbit and dragon need the matching free-spin type and
    /// the math model's approval. The trigger applies only in the base game.
    /// </summary>
    protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
      base.AddPrePayBonusRoundsToQueue(theQueue);

      if (FireworksAreAdjacentToFire())
        AddFireworkBonus(theQueue);
      if (IsDoingFreeSpins && iFreeSpinType == (int)AsianZodiacSymbolTypes.SYM_BONUS_RABBIT && ((AsianZodiacMathModel)mathModel).ShouldRabbitTrigger())
        AddRabbitBonus(theQueue);
      if (IsDoingFreeSpins && iFreeSpinType == (int)AsianZodiacSymbolTypes.SYM_BONUS_DRAGON && ((AsianZodiacMathModel)mathModel).ShouldDragonTrigger())
        AddDragonBonus(theQueue);

      if (FreeSpinsShouldBeStarted() && !bTestBaseGameOnly && !IsDoingFreeSpins)
      {
        bReelTriggeredBonus[(int)AsianZodiacReelOrder.BASE_REEL_1] = true;
        bReelTriggeredBonus[(int)AsianZodiacReelOrder.BASE_REEL_3] = true;
        bReelTriggeredBonus[(int)AsianZodiacReelOrder.BASE_REEL_5] = true;
        AddFreeSpinsBonus(theQueue, false);
      }
    }

    /// <summary>
    /// Queues the outro once free spins are running and none remain.
    /// </summary>
    protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
      base.AddPostPayBonusRoundsToQueue(theQueue);

      if (m_iNumberOfFreeSpins == 0 && IsDoingFreeSpins)
        AddFreeSpinsOutroBonus(theQueue);
    }
    /// <summary>
    /// True if any firecracker on the active set has an exploded firecracker directly left or right
    /// of it in the same row.
    /// </summary>
    private bool FireworksAreAdjacentToFire()
    {
      HydraReelSet set = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
      for (int i = (int)AsianZodiacReelOrder.BASE_REEL_1; i < Constants.NUM_REELS; i++)
      {        
        for (int j = (int)AsianZodiacReelOrder.BASE_REEL_2; j < Constants.NUM_ROWS + 1; j++)
        {
          if (set.GetSymbolImageIndex(i, j) == (int)AsianZodiacSymbolTypes.SYM_SCATTER_FIRECRACKER && FireIsAdjacentToSpot(set, i, j))
            return true;
        }
      }
      return false;
    }
    /// <summary>
    /// Intro enter composition for the current free-spin type. A type outside rabbit, dragon, snake
    /// and horse gets null.
    /// </summary>
    private AnimatingAEComposition GetTransInEnter()
    {
      switch (iFreeSpinType)
      {
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_RABBIT:
          return assetMap_AsianZodiac.ae_FG_TransIntroENTER1_AECompData;
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_DRAGON:
          return assetMap_AsianZodiac.ae_FG_TransIntroENTER2_AECompData;
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_SNAKE:
          return assetMap_AsianZodiac.ae_FG_TransIntroENTER3_AECompData;
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_HORSE:
          return assetMap_AsianZodiac.ae_FG_TransIntroENTER4_AECompData;
      }
      return null;
    }
    /// <summary>
    /// Intro exit composition, chosen the same way as the enter one.
    /// </summary>
    private AnimatingAEComposition GetTransInExit()
    {
      switch (iFreeSpinType)
      {
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_RABBIT:
          return assetMap_AsianZodiac.ae_FG_TransIntroEXIT1_AECompData;
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_DRAGON:
          return assetMap_AsianZodiac.ae_FG_TransIntroEXIT2_AECompData;
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_SNAKE:
          return assetMap_AsianZodiac.ae_FG_TransIntroEXIT3_AECompData;
        case (int)AsianZodiacSymbolTypes.SYM_BONUS_HORSE:
          return assetMap_AsianZodiac.ae_FG_TransIntroEXIT4_AECompData;
      }
      return null;
    }
    /// <summary>
    /// Checks the left neighbour, then the right, within the reels and rows 1 to NUM_ROWS. It
    /// returns the reel of the first exploded firecracker found, or -1 if there is none. So when
    /// both sides have exploded, the fuse comes from the left.
    /// </summary>
    private int GetAdjacentFireReel(HydraReelSet pSet, int iReel, int iRow)
    {
      SlotSymbolPosition[] checkVals = new SlotSymbolPosition[] { new SlotSymbolPosition(iReel - 1, iRow), new SlotSymbolPosition(iReel + 1, iRow) };
      for (int i = 0; i < checkVals.Length; i++)
      {
        if (checkVals[i].reel > -1 && checkVals[i].reel < Constants.NUM_REELS && checkVals[i].row > 0 && checkVals[i].row < Constants.NUM_ROWS + 1)
          if (pSet.GetSymbolImageIndex(checkVals[i].reel, checkVals[i].row) == (int)AsianZodiacSymbolTypes.SYM_SCATTER_FIRECRACKER_EXPLODED)
            return checkVals[i].reel;
      }
      return -1;
    }
    /// <summary>
    /// Same neighbour test as GetAdjacentFireReel, returning only whether a match exists.
    /// </summary>
    private bool FireIsAdjacentToSpot(HydraReelSet pSet, int iReel, int iRow)
    {
      SlotSymbolPosition[] checkVals = new SlotSymbolPosition[] { new SlotSymbolPosition(iReel - 1, iRow), new SlotSymbolPosition(iReel + 1, iRow) };
      for(int i = 0; i < checkVals.Length; i++)
      {
        if (checkVals[i].reel > -1 && checkVals[i].reel < Constants.NUM_REELS && checkVals[i].row > 0 && checkVals[i].row < Constants.NUM_ROWS + 1)
          if (pSet.GetSymbolImageIndex(checkVals[i].reel, checkVals[i].row) == (int)AsianZodiacSymbolTypes.SYM_SCATTER_FIRECRACKER_EXPLODED)
            return true;
      }
      return false;
    }
    /// <summary>
    /// True once three bonus landings have been counted in the spin.
    /// </summary>
    private bool FreeSpinsShouldBeStarted()
    {
      return m_nBonusTriggerSoundsPlayed > 2;
    }
    /// <summary>
    /// Queues the free-spin start in three entries: the intro (shown 3000 ms), the free-spin grant
    /// that carries iNumFreeSpins, and a final 1000 ms sparkle wait. The insta-spin timings are all
    /// zero. It reads iFreeSpinType, so the landings that set it must come first.
    /// </summary>
    protected void AddFreeSpinsBonus(PhantomArrayList<BonusInformation> theQueue, bool bPutOnTop)
    {
      BonusInformation pBonusInfo = new BonusInformation();
      pBonusInfo.bHideHUDItems = false;
      pBonusInfo.bNeedsToShowPaylineInfo = false;
      pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
      pBonusInfo.iUniqueID = (int)AsianZodiacBonusID.BONUS_TYPE_FS_INTRO;

      pBonusInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : 3000f;
      pBonusInfo.fTimeToTransitionOutOf = 0;
      pBonusInfo.m_bUsePayoutTaskQueue = false;

      pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
      // Attaches the bonus symbol line. bNeedsToShowPaylineInfo is false, so bonusLineTracker is
      // not updated here.
      SetWinningLinesForBonus(pBonusInfo, 0);

      AddBonusToQueue(pBonusInfo, theQueue);

      // A 500 ms sparkle wait that runs inside the grant's payout task queue for every type except
      // snake.
      BonusInformation bonusSparkleInfo = new BonusInformation();
      bonusSparkleInfo.bHideHUDItems = false;
      bonusSparkleInfo.eTaskType = BonusRoundTasks.BONUS;
      bonusSparkleInfo.iUniqueID = (int)AsianZodiacBonusID.BONUS_TYPE_WAIT_SPARKLE_DURING_TRIGGER;
      bonusSparkleInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : 500f;
      bonusSparkleInfo.fTimeToTransitionOutOf = 0;

      BonusInformation transInBonusInfo = new BonusInformation();
      transInBonusInfo.bHideHUDItems = false;
      // Showing payline info makes SetWinningLinesForBonus store this entry's line in
      // bonusLineTracker for the outro.
      transInBonusInfo.bNeedsToShowPaylineInfo = true;
      transInBonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
      transInBonusInfo.iUniqueID = (int)AsianZodiacBonusID.BONUS_TYPE_FS_ADD;
      transInBonusInfo.fTimeToShowTriggered = 0;
      transInBonusInfo.fTimeToTransitionOutOf = 0;
      transInBonusInfo.m_bUsePayoutTaskQueue = true;
      if (iFreeSpinType != (int)AsianZodiacSymbolTypes.SYM_BONUS_SNAKE)
        transInBonusInfo.m_TaskQueue.Add(bonusSparkleInfo);

      transInBonusInfo.iFreeSpinCount = iNumFreeSpins;
      transInBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
      SetWinningLinesForBonus(transInBonusInfo, 0);
      AddBonusToQueue(transInBonusInfo, theQueue);

      // For the snake type, the venom attack runs once from the grant's task queue at the start of
      // free spins, instead of the sparkle wait.
      if (iFreeSpinType == (int)AsianZodiacSymbolTypes.SYM_BONUS_SNAKE)
      {
        BonusInformation venomInBonusInfo = new BonusInformation();
        venomInBonusInfo.bHideHUDItems = false;
        venomInBonusInfo.eTaskType = BonusRoundTasks.BONUS;
        venomInBonusInfo.iUniqueID = (int)AsianZodiacBonusID.BONUS_TYPE_VENOMOUS_ATTACK_BONUS;
        venomInBonusInfo.fTimeToShowTriggered = 0;
        venomInBonusInfo.fTimeToTransitionOutOf = 0;
        transInBonusInfo.GetTaskQueue().Add(venomInBonusInfo);
      }

      BonusInformation pBonusInfo2 = new BonusInformation();
      pBonusInfo2.bHideHUDItems = false;
      pBonusInfo2.eTaskType = BonusRoundTasks.BONUS;
      pBonusInfo2.iUniqueID = (int)AsianZodiacBonusID.BONUS_TYPE_WAIT_SPARKLE_DURING_TRIGGER;

      pBonusInfo2.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : 1000f;
      pBonusInfo2.fTimeToTransitionOutOf = 0;

      AddBonusToQueue(pBonusInfo2, theQueue);
    }
    /// <summary>
    /// Queues the free-spins outro bonus with no extra delays.
    /// </summary>
    private void AddFreeSpinsOutroBonus(PhantomArrayList<BonusInformation> theQueue)
    {
      BonusInformation pBonusInfo = new BonusInformation();
      pBonusInfo.bHideHUDItems = false;
      pBonusInfo.bNeedsToShowPaylineInfo = false;
      pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
      pBonusInfo.iUniqueID = (int)AsianZodiacBonusID.BONUS_TYPE_FS_FINISHED;
      pBonusInfo.fTimeToShowTriggered = 0;
      pBonusInfo.fTimeToTransitionOutOf = 0;
      pBonusInfo.m_bUsePayoutTaskQueue = false;

      pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

      AddBonusToQueue(pBonusInfo, theQueue);
    }
    /// <summary>
    /// Queues the firecracker feature with no extra delays.
    /// </summary>
    private void AddFireworkBonus(PhantomArrayList<BonusInformation> theQueue)
    {
      BonusInformation pBonusInfo = new BonusInformation();
      pBonusInfo.bHideHUDItems = false;
      pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
      pBonusInfo.iUniqueID = (int)AsianZodiacBonusID.BONUS_TYPE_WILD_SPLASH;
      pBonusInfo.fTimeToShowTriggered = 0;
      pBonusInfo.fTimeToTransitionOutOf = 0;

      AddBonusToQueue(pBonusInfo, theQueue);
    }
    /// <summary>
    /// Rabbit and dragon entries add 1000 ms to their transition out.
    /// </summary>
    private void AddRabbitBonus(PhantomArrayList<BonusInformation> theQueue)
    {
      BonusInformation pBonusInfo = new BonusInformation();
      pBonusInfo.bHideHUDItems = false;
      pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
      pBonusInfo.iUniqueID = (int)AsianZodiacBonusID.BONUS_TYPE_RABBIT_BONUS;
      pBonusInfo.fTimeToShowTriggered = 0;
      pBonusInfo.fTimeToTransitionOutOf = 1000;

      AddBonusToQueue(pBonusInfo, theQueue);
    }
    private void AddDragonBonus(PhantomArrayList<BonusInformation> theQueue)
    {
      BonusInformation pBonusInfo = new BonusInformation();
      pBonusInfo.bHideHUDItems = false;
      pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
      pBonusInfo.iUniqueID = (int)AsianZodiacBonusID.BONUS_TYPE_DRAGON_BONUS;
      pBonusInfo.fTimeToShowTriggered = 0;
      pBonusInfo.fTimeToTransitionOutOf = 1000;

      AddBonusToQueue(pBonusInfo, theQueue);
    }
    /// <summary>
    /// Shows pay animations for the current winning line of the active set. The index check covers
    /// cycles where the index is -1 or past the end of the list.
    /// </summary>
    protected override void HandleShowWinningLine(SlotEvent e)
    {
      HydraReelSet set = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
      PhantomArrayList<WinningLineInfo> pWinningLines = set.GetCurrentWinningLines();
      if (set.GetCurrentWinningLines().Size() > set.GetCurrentWinningLineIndex() && set.GetCurrentWinningLineIndex() != -1)//for mystery onwards skill stops 
      {
        WinningLineInfo pLineInfo = pWinningLines.At(set.GetCurrentWinningLineIndex());
        ResetAllPayAnimations();
        // Payline wins animate the first winningSymbolCount reels along the line's shape, with an
        // extra particle on plain wilds. Bonus-symbol lines animate the three trigger symbols
        // instead.
        if (pLineInfo.winningLineType != WinningLineTypes.SPECIFIC_SYMBOLS)
        {
          int[] shape = set.GetPaylineShape(pLineInfo.paylineIndex);
          for(int i = 0; i < pLineInfo.winningSymbolCount; i++)
          {
            PlayPayAnimation(fTime, GetPayArrayForSymbol(set.GetSymbolImageIndex(i, shape[i])), i, shape[i], set);
            if (set.GetSymbolImageIndex(i, shape[i]) == (int)AsianZodiacSymbolTypes.SYM_WILD)
              PlayPayAnimation(fTime, pSprites_WildPayParticle, i, shape[i], set);
          }          
        }
        else
        {
          AnimateBonusSymbolPays();
        }
      }
    }
    /// <summary>
    /// Builds the bonus symbol line and attaches it to the entry, remembering it in
    /// bonusLineTracker only if the entry shows payline info.
    /// </summary>
    protected void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
    {
      WinningLineInfo pBonusLineInfo = GetBonusSymbolLine();

      if (pBonusInfo.bNeedsToShowPaylineInfo)
        bonusLineTracker = pBonusLineInfo;
      pBonusInfo.line = pBonusLineInfo;
    }
    /// <summary>
    /// Collects every bonus symbol on the visible rows of the main set into one SPECIFIC_SYMBOLS
    /// line. Its symbol count is the number found, and it uses a dark red paybox.
    /// </summary>
    private WinningLineInfo GetBonusSymbolLine()
    {
      WinningLineInfo pBonusLineInfo = new WinningLineInfo();
      PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();

      pBonusLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
      for (int i = (int)AsianZodiacReelOrder.BASE_REEL_1; i < Constants.NUM_REELS; i++)
      {
        for (int j = (int)AsianZodiacReelOrder.BASE_REEL_2; j < Constants.NUM_ROWS + 1; j++)
        {
          int iSym = GetMainReelSet().GetSymbolImageIndex(i, j);
          if (iSym == (int)AsianZodiacSymbolTypes.SYM_BONUS_GOAT || 
              iSym == (int)AsianZodiacSymbolTypes.SYM_BONUS_MONKEY || 
              iSym == (int)AsianZodiacSymbolTypes.SYM_BONUS_ROOSTER || 
              iSym == (int)AsianZodiacSymbolTypes.SYM_BONUS_DOG || 
              iSym == (int)AsianZodiacSymbolTypes.SYM_BONUS_PIG || 
              iSym == (int)AsianZodiacSymbolTypes.SYM_BONUS_RAT || 
              iSym == (int)AsianZodiacSymbolTypes.SYM_BONUS_OX || 
              iSym == (int)AsianZodiacSymbolTypes.SYM_BONUS_TIGER || 
              iSym == (int)AsianZodiacSymbolTypes.SYM_BONUS_RABBIT || 
              iSym == (int)AsianZodiacSymbolTypes.SYM_BONUS_DRAGON || 
              iSym == (int)AsianZodiacSymbolTypes.SYM_BONUS_SNAKE || 
              iSym == (int)AsianZodiacSymbolTypes.SYM_BONUS_HORSE)
          {
            HydraSymbol pSymbol = GetMainReelSet().GetHydraSymbolImage(i, j);
            symbolsInPayline.Add(pSymbol);
          }
        }
      }
      pBonusLineInfo.SetSymbolsInPayline(symbolsInPayline);
      pBonusLineInfo.winningSymbolCount = symbolsInPayline.Size();
      pBonusLineInfo.payboxColor = GetColorForBonusPaybox();
      return pBonusLineInfo;
    }
    protected PhantomColor GetColorForBonusPaybox()
    {
      return new PhantomColor(0.5f, 0f, 0f, 1f);
    }
    /// <summary>
    /// Fades from the current level to hidden over 250 ms.
    /// </summary>
    private void FadeOutSprite(float fTimePassed, PhantomSprite pSprite_ToFade)
    {
      pSprite_ToFade.QueueFadeFromCurrent(fTimePassed, 0f,250f); 
    }
    private HydraReelSet GetMainReelSet()
    {
      return GetReelSet(0);
    }
    /// <summary>
    /// Maps the free-spin type to its reel set: rabbit gives 1, and the following bonus IDs give 2,
    /// 3 and 4 in order. Before a type is set, iFreeSpinType is -1, which gives an index below 0.
    /// </summary>
    private HydraReelSet GetFreeReelSet()
    {
      return GetReelSet(iFreeSpinType - (int)AsianZodiacSymbolTypes.SYM_BONUS_RABBIT + 1);
    }
    /// <summary>
    /// Adds the reel's current scroll offset to the symbol's resting mid point, so the point
    /// follows the symbol while the reel moves.
    /// </summary>
    private PhantomPoint GetRealPositionForSymbolOnReel(int reel, int iSym, HydraReelSet pSet)
    {
      return pSet.GetSymbolMidPosition(reel, pSet.GetSymbolRowOnReel(reel, iSym)).Add(new PhantomPoint(0f, pSet.GetReel(reel).fCurrentYOffset));
    }
    private void RenderSpriteArray(PhantomSprite[] pSprites)
    {
      for (int i = 0; i < pSprites.Length; i++)
      {
        pSprites[i].Draw();
      }
    }
    private void UpdateSpriteArray(PhantomSprite[] pSprites)
    {
      for (int i = 0; i < pSprites.Length; i++)
      {
        pSprites[i].Update();
      }
    }
    private void Render2DSpriteArray(PhantomSprite[][] pSprites)
    {
      for (int i = 0; i < pSprites.Length; i++)
      {
        RenderSpriteArray(pSprites[i]);
      }
    }
    private void Update2DSpriteArray(PhantomSprite[][] pSprites)
    {
      for (int i = 0; i < pSprites.Length; i++)
      {
        UpdateSpriteArray(pSprites[i]);
      }
    }
    /// <summary>
    /// The plate-layer sprites are only advanced during free spins, matching when they are drawn.
    /// </summary>
    public override void UpdateReelPlateLayer()
    {
      if (IsDoingFreeSpins)
      {
        UpdateSpriteArray(pSprites_DragonAnticipation);
        pSprite_FSAmbientUnder.Update();
      }
    }
    /// <summary>
    /// The plate layer is drawn under the reels, so the dragon anticipation appears behind the
    /// symbols.
    /// </summary>
    public override void RenderReelPlateLayer()
    {
      base.RenderReelPlateLayer();
      if (!IsDoingFreeSpins)
      {
        pSprite_BasePlate.Draw();
      }
      else
      {
        pSprite_FreePlate.Draw();
        RenderSpriteArray(pSprites_DragonAnticipation);
        pSprite_FSAmbientUnder.Draw();
      }
    }
    /// <summary>
    /// Transitions are drawn above the celebrations. Hidden ones are still drawn at fade 0.
    /// </summary>
    public override void RenderCelebrationsOverlayLayer()
    {
      base.RenderCelebrationsOverlayLayer();
      pSprite_TransIn.Draw();
      pSprite_TransInEnd.Draw();
      pSprite_TransOut.Draw();
      pSprite_TransOutEnd.Draw();
    }
    public override void UpdateCelebrationsOverlayLayer()
    {
      base.UpdateCelebrationsOverlayLayer();
      pSprite_TransIn.Update();
      pSprite_TransInEnd.Update();
      pSprite_TransOut.Update();
      pSprite_TransOutEnd.Update();
      pSprite_TransitionParticle.Update();
    }
    /// <summary>
    /// Draws the reel frame for the mode and type: the snake type gets its own frame without frame
    /// particles. The effect sprites are skipped while paycharts are open. In the list below, later
    /// sprites draw on top, with the crossing dragons last.
    /// </summary>
    public override void RenderSymbolOverlayLayer()
    {
      base.RenderSymbolOverlayLayer();
      
      if (!IsDoingFreeSpins)
        pSprite_ReelFrame_Base.Draw();
      else if (iFreeSpinType == (int)AsianZodiacSymbolTypes.SYM_BONUS_SNAKE)
        pSprite_ReelFrame_Snake.Draw();
      else
      {
        pSprite_ReelFrame_Free.Draw();
        pSprite_ReelFrame_Particles.Draw();
      }

      pSprite_FullReelAnticipation.Draw();
      if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
      {
        //PLAY ANIMATIONS ARRAYS
        RenderSpriteArray(pSprites_APay);
        RenderSpriteArray(pSprites_SymSpecialSymHorsePay);
        RenderSpriteArray(pSprites_BonusLand);
        Render2DSpriteArray(pSprites_BonusPays);
        Render2DSpriteArray(pSprites_BonusPaysParticles);
        RenderSpriteArray(pSprites_WildPay);
        RenderSpriteArray(pSprites_SymWildPay);
        RenderSpriteArray(pSprites_WildPayParticle);
        Render2DSpriteArray(pSprites_DragonDroppedWild);
        Render2DSpriteArray(pSprites_FireworkBurn);
        Render2DSpriteArray(pSprites_WildSpawn);
        RenderSpriteArray(pSprites_ReelsIgnite);
        RenderSpriteArray(pSprites_ExplosionBurnLeft);
        RenderSpriteArray(pSprites_ExplosionBurnRight);
        Render2DSpriteArray(pSprites_SnakeFakeSyms);
        Render2DSpriteArray(pSprites_SnakeFakeSymsBurner);
        Render2DSpriteArray(pSprites_RabbitToWild);
        Render2DSpriteArray(pSprites_RabbitToWildExplosion);
        Render2DSpriteArray(pSprites_FireworkExplosion);
        Render2DSpriteArray(pSprites_DragonOverReels);
      }
    }
    /// <summary>
    /// Effects keep updating while paycharts are open, so their timing continues while hidden.
    /// </summary>
    public override void UpdateSymbolOverlayLayer()
    {
      base.UpdateSymbolOverlayLayer();

      if (!IsDoingFreeSpins)
        pSprite_ReelFrame_Base.Update();
      else
        pSprite_ReelFrame_Free.Update();

      pSprite_ReelFrame_Particles.Update();

      pSprite_FullReelAnticipation.Update();

      UpdateSpriteArray(pSprites_APay);
      UpdateSpriteArray(pSprites_SymSpecialSymHorsePay);
      UpdateSpriteArray(pSprites_BonusLand);
      Update2DSpriteArray(pSprites_BonusPays);
      Update2DSpriteArray(pSprites_BonusPaysParticles);
      UpdateSpriteArray(pSprites_WildPay);
      UpdateSpriteArray(pSprites_SymWildPay);
      UpdateSpriteArray(pSprites_WildPayParticle);
      Update2DSpriteArray(pSprites_DragonDroppedWild);
      Update2DSpriteArray(pSprites_FireworkBurn);
      Update2DSpriteArray(pSprites_WildSpawn);
      UpdateSpriteArray(pSprites_ReelsIgnite);
      UpdateSpriteArray(pSprites_ExplosionBurnLeft);
      UpdateSpriteArray(pSprites_ExplosionBurnRight);
      Update2DSpriteArray(pSprites_SnakeFakeSyms);
      Update2DSpriteArray(pSprites_SnakeFakeSymsBurner);
      Update2DSpriteArray(pSprites_RabbitToWild);
      Update2DSpriteArray(pSprites_RabbitToWildExplosion);
      Update2DSpriteArray(pSprites_FireworkExplosion);
      Update2DSpriteArray(pSprites_DragonOverReels);
    }
    /// <summary>
    /// Ends the intro when the movie's queued actions finish or the mouse is pressed. It keeps
    /// updating the movie only while the sprite still exists.
    /// </summary>
    private void UpdateIntroAnimations()
    {
      if (bDoingIntroMovie)
      {
        if (pSprite_aeCompIntroMovie.ActionsComplete() || PhantomUtil.IsMouseButtonDown())
          KillGameIntro();
      }

      if (pSprite_aeCompIntroMovie != null)
        pSprite_aeCompIntroMovie.Update();
    }
    /// <summary>
    /// Draws the intro movie while it exists. The snake and rabbit sprites draw above the reels and
    /// frame.
    /// </summary>
    public override void RenderGameOverlay()
    {
      base.RenderGameOverlay();

      if (pSprite_aeCompIntroMovie != null)
        pSprite_aeCompIntroMovie.Draw();
      pSprite_SnakeSpit.Draw();
      pSprite_VenomScreen.Draw();
      pSprite_RabbitHop.Draw();
      pSprite_RabbitHopLeft.Draw();
    }
    public override void UpdateGameOverlayLayer()
    {
      base.UpdateGameOverlayLayer();
      UpdateIntroAnimations();
      pSprite_SnakeSpit.Update();
      pSprite_VenomScreen.Update();
      pSprite_RabbitHop.Update();
      pSprite_RabbitHopLeft.Update();
    }
    /// <summary>
    /// Cheat input is ignored during the free-spins intro and outro.
    /// </summary>
    public override void HandleCheatInput()
    {
      if (GetCurrentBonusID() == (int)AsianZodiacBonusID.BONUS_TYPE_FS_INTRO || GetCurrentBonusID() == (int)AsianZodiacBonusID.BONUS_TYPE_FS_FINISHED)
        return;

      base.HandleCheatInput();
    }
    /// <summary>
    /// Starts the intro music if there is one and runs the game intro. Ambient and storyboard music
    /// is queued to start 3000 ms later.
    /// </summary>
    protected override void HandleFinishedLoading(SlotEvent e)
    {
      if (m_pSampleIntro != null)
      {
        pSprite_IntroMusicController.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), m_pSampleIntro);
        bSampleIntroPlaying = true;
      }
      StartGameIntro();
      float time = PhantomUtil.PhantomGetTimeMS();
      QueueAmbientAndStoryboardMusic(time + 3000f);
    }

    //--------------------------
    // INTERFACE IMPLEMENTATION
    //--------------------------
    public override bool CollectablesEnabled()
    {
      return true;
    }
    protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
    {
      base.SetupCollectablesInfo(collectableInfo);

      // Registers a symbol pair for each reel set ID. Set 0 gives -1 as its second value.
      collectableInfo.SetReelSetInfo(0, (int)AsianZodiacSymbolTypes.SYM_BONUS_DRAGON, -1);
      collectableInfo.SetReelSetInfo(2, (int)AsianZodiacSymbolTypes.SYM_BONUS_DRAGON, (int)AsianZodiacSymbolTypes.SYM_SCATTER_DRAGON);
      collectableInfo.SetReelSetInfo(4, (int)AsianZodiacSymbolTypes.SYM_BONUS_DRAGON, (int)AsianZodiacSymbolTypes.SYM_BONUS_HORSE);
      collectableInfo.SetReelSetInfo(1, (int)AsianZodiacSymbolTypes.SYM_BONUS_DRAGON, (int)AsianZodiacSymbolTypes.SYM_SCATTER_FIRECRACKER);
      collectableInfo.SetReelSetInfo(3, (int)AsianZodiacSymbolTypes.SYM_BONUS_DRAGON, (int)AsianZodiacSymbolTypes.SYM_SCATTER_FIRECRACKER_EXPLODED);
    }
  }
}
