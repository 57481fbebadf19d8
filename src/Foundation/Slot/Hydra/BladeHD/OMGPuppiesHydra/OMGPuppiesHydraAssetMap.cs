/*
  OMGPuppiesAssetMap.cs

  Contains all the asset containers for the OMG Puppies slot game
*/


namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGPuppiesHydra
{
  /// <summary>
  /// Holds this game's textures, tile maps, fonts, sounds, compositions, particle systems and
  /// loaders as public fields. The constructor passes everything to the base class, and
  /// InitializeAssets fills the fields by asset key.
  /// </summary>
  public class OMGPuppiesHydraAssetMap : AssetMap
  {
	/// <summary>
	/// Index 0 holds SymbolE, 1 to 3 the first frames of symbols A, B and C, 4 SymbolWild1 and 5
	/// SymbolF. The assignments below run out of index order, so the index, not the line order,
	/// decides the slot.
	/// </summary>
	public PhantomTexture[] pTextures_CheatButtonGraphics = new PhantomTexture[6];
	
	public PhantomTexture pTexture_ReelFrame;

	public PhantomTexture pTexture_FSReelFrame;

	public PhantomTexture pTexture_FreeSpinReelPlateDrawable;

	public PhantomTexture pTexture_ReelPlateDrawable;
 
  public PhantomTexture pTexture_WinstackPanel;
  public PhantomTexture pTexture_FSWinstackPanel;
  public PhantomTexture pTexture_WinstackMiniReelBG;

  public PhantomTexture pTexutre_WinstackLogo;

  /// <summary>
  /// Shares its index meaning with pTextures_ReelPopups and with the second index of
  /// pParticles_Fireballs: 1 is multiplier, 2 scatter and 3 spins, as the loaded asset keys show.
  /// Here index 0 is the OMG popup.
  /// </summary>
  public PhantomTexture[] pTextures_WinStackPopups = new PhantomTexture[4];
	
	public PhantomTexture[] pTextures_ReelPopups = new PhantomTexture[4];

  public PhantomTexture pTexture_WinStackPopupFlash = new PhantomTexture(null);
  public PhantomTexture pTexture_TouchToStart;

  public PhantomTexture pTexture_Shadow, pTexture_ShadowOutline;

  public PhantomTexture pTexture_BasePaw;

  public PhantomTileMap pTileMap_PPBorders;
  
  public PhantomTileMap pTileMap_Logo;

  public PhantomTileMap pTileMap_FeatureOverlays;

  public PhantomTileMap pTileMap_MiniCats;

  public PhantomTileMap pTileMapStaticSymbols;

  public PhantomTileMap pTileMap_PPMultiplier;

  /// <summary>
  /// One entry per name in the 29-name symbol list built in InitializeAssets. The array length, the
  /// list length and the loop bound must stay equal.
  /// </summary>
  public AnimatingTileMap[] animatingSymbols = new AnimatingTileMap[29];

 
  public PhantomFont pFont_LargeWinstackFont;

  public PhantomFont pFont_SmallWinstackFont;

  public PhantomFont pFont_SymbolFont;

  public PhantomSample pSample_100X_BIG_DOG_BARK;

  public PhantomSample pSample_10X_DOG_BARK;

  public PhantomSample pSample_ANTICIPATION_HI;

  public PhantomSample pSample_ANTICIPATION_LO;

  public PhantomSample pSample_ANTICIPATION_STOP;

  public PhantomSample pSample_BANGUP_END_OVERLAY;

  public PhantomSample pSample_DOG_BARK_1A;

  public PhantomSample pSample_DOG_BARK_1B;

  public PhantomSample pSample_DOG_BARK_1C;

  public PhantomSample pSample_DOG_BARK_1D;

  public PhantomSample pSample_DOG_BARK_2A;

  public PhantomSample pSample_DOG_BARK_2B;

  public PhantomSample pSample_DOG_BARK_2C;

  public PhantomSample pSample_DOG_BARK_3A;

  public PhantomSample pSample_DOG_BARK_3B;

  public PhantomSample pSample_DOG_BARK_3C;

  public PhantomSample pSample_DOG_BARK_4;

  public PhantomSample pSample_DOG_BARK_5;

  /// <summary>
  /// Assembled from the twelve bark fields after they load.
  /// </summary>
  public PhantomSample[] pSamples_DOG_BARKS;

  public PhantomSample pSample_DOG_PANTING;

  public PhantomSample pSample_DOG_QUESTION_1;

  public PhantomSample pSample_DOG_QUESTION_2;

  public PhantomSample pSample_DOG_WHIMPER_1A;

  public PhantomSample pSample_DOG_WHIMPER_1B;

  public PhantomSample pSample_FOURTH_KITTEN_HIT;

  public PhantomSample pSample_FREESPIN_MUSIC;

  public PhantomSample pSample_FREESPIN_MUSIC_NO_LOOP;

  public PhantomSample pSample_FREESPIN_MUSIC_OUTRO;

  public PhantomSample pSample_FS_BANGUP;

  public PhantomSample pSample_FS_BANGUP_PANTING;

  public PhantomSample pSample_FS_INTRO_LOOP;

  public PhantomSample pSample_FS_PUPPIES_BARK;

  public PhantomSample pSample_HB_CATUP;

  public PhantomSample pSample_HP_PANTING_1;

  public PhantomSample pSample_HP_PANTING_2;

  public PhantomSample pSample_HP_PANTING_3;

  public PhantomSample pSample_HP_PANTING_4;

  public PhantomSample pSample_HP_PANTING_4_FASTER;

  public PhantomSample pSample_KITTEN_AWARD_1A;

  public PhantomSample pSample_KITTEN_AWARD_1B;

  public PhantomSample pSample_KITTEN_AWARD_2A;

  public PhantomSample pSample_KITTEN_AWARD_2B;

  public PhantomSample pSample_KITTEN_AWARD_3A;

  public PhantomSample pSample_KITTEN_AWARD_3B;

  public PhantomSample pSample_KITTEN_AWARD_4A;

  public PhantomSample pSample_KITTEN_AWARD_4B;

  /// <summary>
  /// Four rows of two variants each: row n-1 holds KITTEN_AWARD_nA and KITTEN_AWARD_nB.
  /// </summary>
  public PhantomSample[][] pSamples_KITTEN_AWARD_ARRAY;

  public PhantomSample pSample_MAXX_HIT_1;

  public PhantomSample pSample_MAXX_HIT_2;

  public PhantomSample pSample_MAXX_HIT_3;

  public PhantomSample pSample_MAXX_HIT_4;

  public PhantomSample pSample_MR_WHISKERS_PRE_FS_BANGUP_FOR_4TH_MW;

  public PhantomSample pSample_MR_WHISKERS_XYLO_1;

  public PhantomSample pSample_MR_WHISKERS_XYLO_2;

  public PhantomSample pSample_MR_WHISKERS_XYLO_3;

  public PhantomSample pSample_MR_WHISKERS_XYLO_4;

  public PhantomSample pSample_OMGP_Intro;

  public PhantomSample pSample_QUICK_CYM_ROLL;

  public PhantomSample pSample_REEL_5_EXPANDED_PAY;

  public PhantomSample pSample_REEL_5_HIT;

  public PhantomSample pSample_REEL_5_MULT;

  public PhantomSample pSample_SPRING_1;

  public PhantomSample pSample_SPRING_1v2;

  public PhantomSample pSample_SPRING_2;

  public PhantomSample pSample_SPRING_2v2;

  public PhantomSample pSample_SPRING_3;

  public PhantomSample pSample_SPRING_3v2;

  public PhantomSample pSample_SPRING_4;

  public PhantomSample pSample_SPRING_4v2;

  public PhantomSample pSample_TYMP_BOING;

  public PhantomSample pSample_TYMP_OING;
    


  public AnimatingAEComposition pAEComp_2x;

  public AnimatingAEComposition pAEComp_3x;

  public AnimatingAEComposition pAEComp_5x;

  public AnimatingAEComposition pAEComp_10x;

  public AnimatingAEComposition pAEComp_100x;

  public AnimatingAEComposition pAEComp_BonusSymbol;


  /// <summary>
  /// The first index is the reel, 0 to 3 for Reel1 to Reel4. The second index is the target, and
  /// only columns 1 to 3 are filled.
  /// </summary>
  public PhantomParticleSystem[,] pParticles_Fireballs = new PhantomParticleSystem[4, 4];

  /// <summary>
  /// Indexes 0 to 2 hold Frame3Pay to Frame5Pay, and index 3 holds FramePicturePay.
  /// </summary>
  public PhantomParticleSystem[] pParticles_FramePays = new PhantomParticleSystem[4];

  public PhantomParticleSystem pParticle_FramePicturePay;

  public PhantomParticleSystem pParticle_AnticipationFrame;

  /// <summary>
  /// Loaded from the keys H1, H2 and H3 respectively.
  /// </summary>
  public PhantomParticleSystem pParticle_AllSpikePay;
  public PhantomParticleSystem pParticle_AllLadyPay;
  public PhantomParticleSystem pParticle_AllCocoPay;

  

  /// <summary>
  /// Six help pages. The key builder adds a fixed "0" before the page number, so a page number
  /// above 9 would produce a key such as Help010.
  /// </summary>
  public AnimatingAEComposition[] ae_PaychartPages = new AnimatingAEComposition[6];

  

  /// <summary>
  /// Filled by GetMathLoader as the last step of InitializeAssets.
  /// </summary>
  public MathLoader mathLoader_OMGP;

  /// <summary>
  /// Loaded from "OMGPuppiesCoords" and used for the clip rects of the AE compositions.
  /// </summary>
  public CoordLoader coordLoader_OMGK;


  /// <summary>
  /// Passes the bundle and stage size to AssetMap along with a fixed true flag.
  /// </summary>
  public OMGPuppiesHydraAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) :
    base(pBundle, stageWidth, stageHeight, true)
  {
  }

  /// <summary>
  /// Base assets load first. Within this method, the coordinate loader must be read before the AE
  /// compositions, because they take their clip rect from it. Each sample array is assembled only
  /// after its samples are loaded.
  /// </summary>
  protected override void InitializeAssets()
  {
    base.InitializeAssets();


	//Textures
	pTexture_FreeSpinReelPlateDrawable = GetPhantomTextureFromJSON("FSBackground");

	pTexture_ReelFrame = GetPhantomTextureFromJSON("ReelFrame");

	pTexture_FSReelFrame = GetPhantomTextureFromJSON("FSReelFrame");

	pTexture_ReelPlateDrawable = GetPhantomTextureFromJSON("Background");

	pTexture_WinstackPanel = GetPhantomTextureFromJSON("WinstackPanel");

	pTexture_FSWinstackPanel = GetPhantomTextureFromJSON("FSWinstackPanel");

	pTexture_WinstackMiniReelBG = GetPhantomTextureFromJSON("WinstackMiniReelBG");

	pTexutre_WinstackLogo = GetPhantomTextureFromJSON("WinstackLogo");

	pTexture_TouchToStart = GetPhantomTextureFromJSON("StartButton");

	pTexture_Shadow = GetPhantomTextureFromJSON("SymbolShadow");

	pTexture_ShadowOutline = GetPhantomTextureFromJSON("SymbolOutline");

	pTexture_BasePaw = GetPhantomTextureFromJSON("PPMultiplierBG");



	//Cheat Button Textures
    pTextures_CheatButtonGraphics[0] = GetPhantomTextureFromJSON("SymbolE");  // blank
    pTextures_CheatButtonGraphics[4] = GetPhantomTextureFromJSON("SymbolWild1"); // wild
    pTextures_CheatButtonGraphics[1] = GetPhantomTextureFromJSON("SymbolA1");  // kitten
    pTextures_CheatButtonGraphics[2] = GetPhantomTextureFromJSON("SymbolB1");  // collar
    pTextures_CheatButtonGraphics[3] = GetPhantomTextureFromJSON("SymbolC1");  // toy
    pTextures_CheatButtonGraphics[5] = GetPhantomTextureFromJSON("SymbolF");  // scatter



	//Winstack textures
  pTextures_WinStackPopups[0] = GetPhantomTextureFromJSON("WinstackOMGPopup");
  pTextures_WinStackPopups[1] = GetPhantomTextureFromJSON("WinStackPopupMultiplier");
  pTextures_WinStackPopups[2] = GetPhantomTextureFromJSON("WinStackPopupScatter");
  pTextures_WinStackPopups[3] = GetPhantomTextureFromJSON("WinStackPopupSpins");

  //ReelPlate Popup Textures
	pTextures_ReelPopups[1] = GetPhantomTextureFromJSON("ReelMultipierPopup");
	pTextures_ReelPopups[3] = GetPhantomTextureFromJSON("ReelSpinsPopup");
	pTextures_ReelPopups[2] = GetPhantomTextureFromJSON("ReelScatterPopup");



	//TileMaps
  string[] strArray = new string[]
  {
		"SymbolWild1", "SymbolWild2", "SymbolWild3", "SymbolWild4" ,//wild
		"SymbolA1", "SymbolA2", "SymbolA3", "SymbolA4", //kitten
		"SymbolB1", "SymbolB2", "SymbolB3", "SymbolB4",	//collar
		"SymbolC1", "SymbolC2", "SymbolC3", "SymbolC4",	//toy
		"SymbolD",
		"SymbolE",
        "SymbolF",
        "SymbolG" ,
		"SymbolE",
		"SymbolE",
		"SymbolE",
        "SymbolE" ,
		"SymbolE" ,
		"SymbolWild4",
		"SymbolA4",
		"SymbolB4",
		"SymbolC4" // 29 total symbols
  };
  
  // The tile index follows the array position: 0-3 wild, 4-7 A, 8-11 B, 12-15 C, 16 D, 17 E, 18 F
  // and 19 G. Positions 20-24 are SymbolE again, and 25-28 are the fourth frames of wild, A, B and
  // C.
  pTileMapStaticSymbols = GetPhantomTileMap(strArray);


  // Loads by name prefix instead of from an explicit list.
  pTileMap_PPMultiplier = GetPhantomTileMap("PPMultiplier_");


  // Each entry wraps the tile at its own index. For example, i = 5 wraps tile 5, SymbolA2, of the
  // static map.
  for (int i = 0; i < 29; i++)
  {
	  animatingSymbols[i] = new AnimatingTileMap(pTileMapStaticSymbols, null, i, 0, 0, 16.0f);
  }

  // Entries 21 to 24, all SymbolE in the list, are replaced by maps made with the parameterless
  // constructor instead of tiles 21 to 24. Entry 20, also SymbolE, keeps its tile.
  animatingSymbols[21] = new AnimatingTileMap();
  animatingSymbols[22] = new AnimatingTileMap();
  animatingSymbols[23] = new AnimatingTileMap();
  animatingSymbols[24] = new AnimatingTileMap();

   


  //Font Data



  pFont_LargeWinstackFont = GetPhantomFont("Fonts1", "LargeWinstackFont_");
  // All three fonts come from the same "Fonts1" source and are told apart by their prefix.
  pFont_SmallWinstackFont = GetPhantomFont("Fonts1", "SmallWinstackFont_");
  pFont_SymbolFont = GetPhantomFont("Fonts1", "SymbolFont_");
  

  #region Samples

  // Every sample in this region is requested with the same true flag.
  pSample_100X_BIG_DOG_BARK = GetPhantomSample("100X_BIG_DOG_BARK", true);
	pSample_10X_DOG_BARK = GetPhantomSample("10X_DOG_BARK", true);
	pSample_ANTICIPATION_HI = GetPhantomSample("ANTICIPATION_HI", true);
	pSample_ANTICIPATION_LO = GetPhantomSample("ANTICIPATION_LO", true);
	pSample_ANTICIPATION_STOP = GetPhantomSample("ANTICIPATION_STOP", true);
	pSample_BANGUP_END_OVERLAY = GetPhantomSample("BANGUP_END_OVERLAY", true);
	pSample_DOG_BARK_1A = GetPhantomSample("DOG_BARK_1A", true);
	pSample_DOG_BARK_1B = GetPhantomSample("DOG_BARK_1B", true);
	pSample_DOG_BARK_1C = GetPhantomSample("DOG_BARK_1C", true);
	pSample_DOG_BARK_1D = GetPhantomSample("DOG_BARK_1D", true);
	pSample_DOG_BARK_2A = GetPhantomSample("DOG_BARK_2A", true);
	pSample_DOG_BARK_2B = GetPhantomSample("DOG_BARK_2B", true);
	pSample_DOG_BARK_2C = GetPhantomSample("DOG_BARK_2C", true);
	pSample_DOG_BARK_3A = GetPhantomSample("DOG_BARK_3A", true);
	pSample_DOG_BARK_3B = GetPhantomSample("DOG_BARK_3B", true);
	pSample_DOG_BARK_3C = GetPhantomSample("DOG_BARK_3C", true);
	pSample_DOG_BARK_4 = GetPhantomSample("DOG_BARK_4", true);
	pSample_DOG_BARK_5 = GetPhantomSample("DOG_BARK_5", true);
 
	// Built after the twelve loads because the initializer takes the field values current at this
	// point. Moving it above them would fill the array with nulls.
	pSamples_DOG_BARKS = new PhantomSample[] { pSample_DOG_BARK_1A, 
		pSample_DOG_BARK_1B,
		pSample_DOG_BARK_1C,
		pSample_DOG_BARK_1D,
		pSample_DOG_BARK_2A,
		pSample_DOG_BARK_2B,
		pSample_DOG_BARK_2C,
		pSample_DOG_BARK_3A,
		pSample_DOG_BARK_3B,
		pSample_DOG_BARK_3C,
		pSample_DOG_BARK_4,
		pSample_DOG_BARK_5};
	
	pSample_DOG_PANTING = GetPhantomSample("DOG_PANTING", true);
	pSample_DOG_QUESTION_1 = GetPhantomSample("DOG_QUESTION_1", true);
	pSample_DOG_QUESTION_2 = GetPhantomSample("DOG_QUESTION_2", true);
	pSample_DOG_WHIMPER_1A = GetPhantomSample("DOG_WHIMPER_1A", true);
	pSample_DOG_WHIMPER_1B = GetPhantomSample("DOG_WHIMPER_1B", true);
	pSample_FOURTH_KITTEN_HIT = GetPhantomSample("FOURTH_KITTEN_HIT", true);
	pSample_FREESPIN_MUSIC = GetPhantomSample("FREESPIN_MUSIC", true);
	pSample_FREESPIN_MUSIC_NO_LOOP = GetPhantomSample("FREESPIN_MUSIC_NO_LOOP", true);
	pSample_FREESPIN_MUSIC_OUTRO = GetPhantomSample("FREESPIN_MUSIC_OUTRO", true);
	pSample_FS_BANGUP = GetPhantomSample("FS_BANGUP", true);
	pSample_FS_BANGUP_PANTING = GetPhantomSample("FS_BANGUP_PANTING", true);
	pSample_FS_INTRO_LOOP = GetPhantomSample("FS_INTRO_LOOP", true);
	pSample_FS_PUPPIES_BARK = GetPhantomSample("FS_PUPPIES_BARK", true);
	pSample_HB_CATUP = GetPhantomSample("HB_CATUP", true);
	pSample_HP_PANTING_1 = GetPhantomSample("HP_PANTING_1", true);
	pSample_HP_PANTING_2 = GetPhantomSample("HP_PANTING_2", true);
	pSample_HP_PANTING_3 = GetPhantomSample("HP_PANTING_3", true);
	pSample_HP_PANTING_4 = GetPhantomSample("HP_PANTING_4", true);
	pSample_HP_PANTING_4_FASTER = GetPhantomSample("HP_PANTING_4_FASTER", true);
	pSample_KITTEN_AWARD_1A = GetPhantomSample("KITTEN_AWARD_1A", true);
	pSample_KITTEN_AWARD_1B = GetPhantomSample("KITTEN_AWARD_1B", true);
	pSample_KITTEN_AWARD_2A = GetPhantomSample("KITTEN_AWARD_2A", true);
	pSample_KITTEN_AWARD_2B = GetPhantomSample("KITTEN_AWARD_2B", true);
	pSample_KITTEN_AWARD_3A = GetPhantomSample("KITTEN_AWARD_3A", true);
	pSample_KITTEN_AWARD_3B = GetPhantomSample("KITTEN_AWARD_3B", true);
	pSample_KITTEN_AWARD_4A = GetPhantomSample("KITTEN_AWARD_4A", true);
	pSample_KITTEN_AWARD_4B = GetPhantomSample("KITTEN_AWARD_4B", true);
	// Follows the same ordering rule as the bark array: it must come after the eight award samples
	// load.
	pSamples_KITTEN_AWARD_ARRAY = new PhantomSample[][] { 
		new PhantomSample[] { pSample_KITTEN_AWARD_1A, pSample_KITTEN_AWARD_1B },
		new PhantomSample[] { pSample_KITTEN_AWARD_2A, pSample_KITTEN_AWARD_2B },
		new PhantomSample[] { pSample_KITTEN_AWARD_3A, pSample_KITTEN_AWARD_3B },
		new PhantomSample[] { pSample_KITTEN_AWARD_4A, pSample_KITTEN_AWARD_4B }};

	pSample_MAXX_HIT_1 = GetPhantomSample("MAXX_HIT_1", true);
	pSample_MAXX_HIT_2 = GetPhantomSample("MAXX_HIT_2", true);
	pSample_MAXX_HIT_3 = GetPhantomSample("MAXX_HIT_3", true);
	pSample_MAXX_HIT_4 = GetPhantomSample("MAXX_HIT_4", true);
	pSample_MR_WHISKERS_PRE_FS_BANGUP_FOR_4TH_MW = GetPhantomSample("MR_WHISKERS_PRE_FS_BANGUP_FOR_4TH_MW", true);
	pSample_MR_WHISKERS_XYLO_1 = GetPhantomSample("MR_WHISKERS_XYLO_1", true);
	pSample_MR_WHISKERS_XYLO_2 = GetPhantomSample("MR_WHISKERS_XYLO_2", true);
	pSample_MR_WHISKERS_XYLO_3 = GetPhantomSample("MR_WHISKERS_XYLO_3", true);
	pSample_MR_WHISKERS_XYLO_4 = GetPhantomSample("MR_WHISKERS_XYLO_4", true);
	pSample_OMGP_Intro = GetPhantomSample("OMGP_Intro", true);
	pSample_QUICK_CYM_ROLL = GetPhantomSample("QUICK_CYM_ROLL", true);
	pSample_REEL_5_EXPANDED_PAY = GetPhantomSample("REEL_5_EXPANDED_PAY", true);
	pSample_REEL_5_HIT = GetPhantomSample("REEL_5_HIT", true);
	pSample_REEL_5_MULT = GetPhantomSample("REEL_5_MULT", true);
	pSample_SPRING_1 = GetPhantomSample("SPRING_1", true);
	pSample_SPRING_1v2 = GetPhantomSample("SPRING_1v2", true);
	pSample_SPRING_2 = GetPhantomSample("SPRING_2", true);
	pSample_SPRING_2v2 = GetPhantomSample("SPRING_2v2", true);
	pSample_SPRING_3 = GetPhantomSample("SPRING_3", true);
	pSample_SPRING_3v2 = GetPhantomSample("SPRING_3v2", true);
	pSample_SPRING_4 = GetPhantomSample("SPRING_4", true);
	pSample_SPRING_4v2 = GetPhantomSample("SPRING_4v2", true);
	pSample_TYMP_BOING = GetPhantomSample("TYMP_BOING", true);
	pSample_TYMP_OING = GetPhantomSample("TYMP_OING", true);
	  
	#endregion

	//AE Compositions

	coordLoader_OMGK = GetCoordLoader("OMGPuppiesCoords");


	// Each multiplier composition gets clip rect 6 from the coordinate loader. It plays from frame
	// 0 to its own end frame at its own frame rate.
	pAEComp_2x = GetAeComposition("OMGPuppiesMultipliers_OMGPuppyTwoXMultiplier_AECompData");
	pAEComp_2x.CreateRelativeClipRect(coordLoader_OMGK.GetNewRect(6));
	pAEComp_2x.SetPlaybackInfo(0, pAEComp_2x.GetEndFrame(), pAEComp_2x.GetFrameRate(), false, 0.0f, 0, 0);

	pAEComp_3x = GetAeComposition("OMGPuppiesMultipliers_OMGPuppyThreeXMultiplier_AECompData");
	pAEComp_3x.CreateRelativeClipRect(coordLoader_OMGK.GetNewRect(6));
	pAEComp_3x.SetPlaybackInfo(0, pAEComp_3x.GetEndFrame(), pAEComp_3x.GetFrameRate(), false, 0.0f, 0, 0);

	pAEComp_5x = GetAeComposition("OMGPuppiesMultipliers_OMGPuppyFiveXMultiplier_AECompData");
	pAEComp_5x.CreateRelativeClipRect(coordLoader_OMGK.GetNewRect(6));
	pAEComp_5x.SetPlaybackInfo(0, pAEComp_5x.GetEndFrame(), pAEComp_5x.GetFrameRate(), false, 0.0f, 0, 0);

	pAEComp_10x = GetAeComposition("OMGPuppiesMultipliers_OMGPuppyTenXMultiplier_AECompData");
	pAEComp_10x.CreateRelativeClipRect(coordLoader_OMGK.GetNewRect(6));
	pAEComp_10x.SetPlaybackInfo(0, pAEComp_10x.GetEndFrame(), pAEComp_10x.GetFrameRate(), false, 0.0f, 0, 0);

	pAEComp_100x = GetAeComposition("OMGPuppiesMultipliers_OMGPuppyHundredXMultiplier_AECompData");
	pAEComp_100x.CreateRelativeClipRect(coordLoader_OMGK.GetNewRect(6));
	pAEComp_100x.SetPlaybackInfo(0, pAEComp_100x.GetEndFrame(), pAEComp_100x.GetFrameRate(), false, 0.0f, 0, 0);

	pAEComp_BonusSymbol = GetAeComposition("BonusSymbol_BonusSymbolAnim_AECompData");
	pAEComp_BonusSymbol.CreateRelativeClipRect(coordLoader_OMGK.GetNewRect(6));
	// Stops 9 frames short of the composition's end frame. With an end frame of 60, it plays
	// frames 0 to 51.
	pAEComp_BonusSymbol.SetPlaybackInfo(0, pAEComp_BonusSymbol.GetEndFrame() - 9, pAEComp_BonusSymbol.GetFrameRate(), false, 0.0f, 0, 0);

	//Particle Systems

    for( int i = 0; i < 3; i++ )
    {
      // Index i loads "Frame" + (i + 3) + "Pay", so i = 0, 1, 2 give Frame3Pay, Frame4Pay and
      // Frame5Pay.
      pParticles_FramePays[i] = GetParticleSystem( "Frame" + ( i + 3 ).ToString() + "Pay" );
      pParticles_FramePays[i].ActivateFullOffset( true );
    }

    pParticles_FramePays[3] = GetParticleSystem( "FramePicturePay" );
    pParticles_FramePays[3].ActivateFullOffset( true );

	// Like the frame pays, these three call ActivateFullOffset(true). The fireball and
	// anticipation systems below skip that call.
	pParticle_AllSpikePay = GetParticleSystem("H1");
	pParticle_AllSpikePay.ActivateFullOffset(true);
	pParticle_AllLadyPay = GetParticleSystem("H2");
	pParticle_AllLadyPay.ActivateFullOffset(true);
	pParticle_AllCocoPay = GetParticleSystem("H3");
	pParticle_AllCocoPay.ActivateFullOffset(true);

	

    for( int i = 0; i < 4; i++ )
    {
      // For i = 0 the key is Reel1toMultiplier, stored at [0, 1]. The three loops fill columns 1,
      // 2 and 3 for every reel.
      pParticles_Fireballs[i, 1] = GetParticleSystem( "Reel" + ( i + 1 ).ToString() + "toMultiplier" );
    }

    for( int i = 0; i < 4; i++ )
    {
      pParticles_Fireballs[i, 2] = GetParticleSystem( "Reel" + ( i + 1 ).ToString() + "toScatter" );
    }

    for( int i = 0; i < 4; i++ )
    {
      pParticles_Fireballs[i, 3] = GetParticleSystem( "Reel" + ( i + 1 ).ToString() + "toSpins" );
    }

    
	
	for( int i = 0; i < ae_PaychartPages.Length; i++ )
	{
		// For i = 0 the key is HelpScreen_AE_Help01_AECompData. The loop bound comes from the
		// array length, which is 6.
		ae_PaychartPages[i] = GetAeComposition("HelpScreen_AE_Help0" + (i + 1).ToString() + "_AECompData");    
	}

    // Requested separately from pParticles_FramePays[3] under the same key, and set up the same
    // way.
    pParticle_FramePicturePay = GetParticleSystem( "FramePicturePay" );
    pParticle_FramePicturePay.ActivateFullOffset( true );
    

    pParticle_AnticipationFrame = GetParticleSystem("OMG_Puppies_AnticipationFrame");

    // Loaded last, after every other asset in this method.
    mathLoader_OMGP = GetMathLoader();
  }

	
}
}
