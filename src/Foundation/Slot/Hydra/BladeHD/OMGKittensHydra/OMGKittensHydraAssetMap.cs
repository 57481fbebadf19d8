/*
 * Loads and holds the assets of one slot game: textures, tile maps, fonts, audio samples, After
 * Effects compositions, particle systems and the pages of the help paychart, each looked up from
 * the bundle by a name string in the InitializeAssets override. Assets go into public fields and
 * fixed-size arrays whose index positions carry meaning, such as reel number, popup kind or tile
 * index, so code reading these fields must use the same order. The coordinate loader is fetched
 * before the compositions and paychart pages because their clip and layout rectangles come from it
 * by index.
 */
using UnityEngine;
using Sg.Slot.V3.Unity;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGKittensHydra
{	
/// <summary>
/// Fields stay null, and arrays hold nulls, until InitializeAssets runs; each array length set here
/// must cover the highest index written there.
/// </summary>
public class OMGKittensHydraAssetMap : AssetMap 
{
	public 	PhantomTexture 		pTexture_ReelFrame;
	public 	PhantomTexture 		pTexture_FreeSpinReelPlateDrawable;
	public	PhantomTexture 		pTexture_ReelPlateDrawable;
	public 	PhantomTexture 		pTexture_WinstackPanel;
	public 	PhantomTexture 		pTexture_WinstackMiniReelBG;
	public	PhantomTexture 		pTexture_LeftLinePanel;
	public	PhantomTexture 		pTexture_RightLinePanel;
	public	PhantomTexture 		pTexutre_WinstackLogo;
	public	PhantomTexture 		pTexture_TouchToStart;
	public	PhantomTexture 		pTexture_WinStackPopupFlash;
	public 	PhantomTexture 		pTexture_Shadow;
	public 	PhantomTexture 		pTexture_ShadowOutline;
	public	PhantomTexture		pTexture_BasePaw;
	public	PhantomTexture		pTexture_BubblesPlaceholder;
	public	PhantomTexture		pTexture_TigerPlaceholder;
	public	PhantomTexture		pTexture_WhiskersPlaceholder;
	/// <summary>
	/// Five symbol images, stored in index order D, A1, B1, C1, Scatter.
	/// </summary>
	public 	PhantomTexture[] 	pTextures_CheatButtonGraphics 			= new PhantomTexture[5];
	/// <summary>
	/// Index 0 is the OMG popup, 1 multiplier, 2 scatter, 3 spins.
	/// </summary>
	public 	PhantomTexture[] 	pTextures_WinStackPopups 			= new PhantomTexture[4];
	/// <summary>
	/// Index 0 is multiplier, 1 spins, 2 scatter, the same order as the second index of
	/// pParticles_Fireballs.
	/// </summary>
	public	PhantomTexture[]	pTextures_ReelPopups 				= new PhantomTexture[3];
	public	PhantomTileMap 		pTileMap_PPBorders;
	public	PhantomTileMap		pTileMap_Logo;
	public	PhantomTileMap		pTileMap_FeatureOverlays;
	public	PhantomTileMap		pTileMap_MiniCats;
	public	PhantomTileMap		pTileMapStaticSymbols;
	public 	PhantomTileMap 		pTileMap_PPMultiplier;
	/// <summary>
	/// One entry per tile of pTileMapStaticSymbols; the length 24 matches the 24 symbol names and
	/// the loop bound in InitializeAssets.
	/// </summary>
	public 	AnimatingTileMap[] 	animatingSymbols 							= new AnimatingTileMap[24];
	public 	PhantomFont 		pFont_LargeWinstackFont;
	public 	PhantomFont 		pFont_SmallWinstackFont;
	public 	PhantomFont 		pFont_SymbolFont;
	public 	PhantomSample 		pSample_Anticipation;
	public 	PhantomSample 		pSample_AnticipationStop;
	public 	PhantomSample 		pSample_TigerRoar;
	public 	PhantomSample 		pSample_Reel4KittenHit;
	public 	PhantomSample 		pSample_Reel5KittenHit;
	public 	PhantomSample 		pSample_FreeSpinIntro;
	public 	PhantomSample		pSample_FreeSpinMusic;
	public 	PhantomSample 		pSample_FreeSpinOutro;
	public 	PhantomSample 		pSample_FreeSpinBangup;
	public 	PhantomSample 		pSample_FreeSpinStinger;
	public 	PhantomSample 		pSample_SlotIntro;
	public	PhantomSample[]		pSample_WhiskersMeow 						= new PhantomSample[8];
	/// <summary>
	/// Indexed 0 to 3 for award numbers 1 to 4; pSample_FireballHit uses the same indexing.
	/// </summary>
	public	PhantomSample[]		pSample_FireballFire						= new PhantomSample[4];
	public	PhantomSample[]		pSample_FireballHit							= new PhantomSample[4];
	public 	AnimatingAEComposition pAEComp_2x;
	public 	AnimatingAEComposition pAEComp_3x;
	public 	AnimatingAEComposition pAEComp_5x;
	public 	AnimatingAEComposition pAEComp_10x;
	public  AnimatingAEComposition pAEComp_100x;
	public	AnimatingAEComposition pAEComp_BonusSymbol;
	/// <summary>
	/// The first index is reels 0 to 3 (asset names Reel1 to Reel4); the second is the target: 0
	/// multiplier, 1 spins, 2 scatter.
	/// </summary>
	public	PhantomParticleSystem[,] pParticles_Fireballs				= new PhantomParticleSystem[4, 3];
	/// <summary>
	/// Indices 0 to 2 hold the Frame3Pay, Frame4Pay and Frame5Pay systems, and index 3 holds
	/// FramePicturePay.
	/// </summary>
	public	PhantomParticleSystem[]	 pParticles_FramePays				= new PhantomParticleSystem[4];
	public	PhantomParticleSystem pParticle_FramePicturePay;
	public 	PhantomParticleSystem pParticle_AnticipationFrame;
	/// <summary>
	/// Parallel to pList_PayChart_Rects: entry n is page n+1, and its texture array has the same
	/// length as the rect array at that position, so texture k is drawn in rect k.
	/// </summary>
	public	PhantomArrayList<PhantomTexture[]> pList_PayChartTextures	= new PhantomArrayList<PhantomTexture[]>();
	public	PhantomArrayList<PhantomRect[]> pList_PayChart_Rects		= new PhantomArrayList<PhantomRect[]>();
	public	MathLoader mathLoader_OMGK;
	public	CoordLoader coordLoader_OMGK;

	/// <summary>
	/// The body is empty; asset lookups happen in InitializeAssets.
	/// </summary>
	public OMGKittensHydraAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
	{
	}

	//============================================================================================

	protected override void InitializeAssets()
	{
		base.InitializeAssets();

		//======================================
		// Textures
		//======================================

		pTexture_FreeSpinReelPlateDrawable			= GetPhantomTextureFromJSON("ReelplateFS");
		pTexture_ReelFrame							= GetPhantomTextureFromJSON("ReelFrame");
		pTexture_ReelPlateDrawable					= GetPhantomTextureFromJSON("Reelplate");
		pTexture_WinstackPanel						= GetPhantomTextureFromJSON("WinstackPanel");
		pTexture_WinstackMiniReelBG					= GetPhantomTextureFromJSON("WinstackMiniReelBG");
		pTexture_LeftLinePanel						= GetPhantomTextureFromJSON("LinePanelLeft");
		pTexture_RightLinePanel						= GetPhantomTextureFromJSON("LinePanelRight");
		pTexutre_WinstackLogo						= GetPhantomTextureFromJSON("WinstackLogo");
		pTexture_TouchToStart						= GetPhantomTextureFromJSON("StartButton");
		pTexture_WinStackPopupFlash					= GetPhantomTextureFromJSON("WinstackPopupFlash");
		pTexture_Shadow								= GetPhantomTextureFromJSON("SymbolShadow");
		pTexture_ShadowOutline						= GetPhantomTextureFromJSON("SymbolOutline");
		// These field names differ from their asset names: the base paw loads PPMultiplierBG, and
		// the three placeholders load PPBubbles, PPTiger and PPWhiskers.
		pTexture_BasePaw							= GetPhantomTextureFromJSON("PPMultiplierBG");
		pTexture_BubblesPlaceholder					= GetPhantomTextureFromJSON("PPBubbles");
		pTexture_TigerPlaceholder					= GetPhantomTextureFromJSON("PPTiger");
		pTexture_WhiskersPlaceholder				= GetPhantomTextureFromJSON("PPWhiskers");

		pTextures_CheatButtonGraphics[0]			= GetPhantomTextureFromJSON("SymbolD");
		pTextures_CheatButtonGraphics[1]			= GetPhantomTextureFromJSON("SymbolA1");
		pTextures_CheatButtonGraphics[2]			= GetPhantomTextureFromJSON("SymbolB1");
		pTextures_CheatButtonGraphics[3]			= GetPhantomTextureFromJSON("SymbolC1");
		pTextures_CheatButtonGraphics[4]			= GetPhantomTextureFromJSON("SymbolScatter");

		pTextures_WinStackPopups[0]					= GetPhantomTextureFromJSON("WinstackOMGPopup");
		pTextures_WinStackPopups[1]					= GetPhantomTextureFromJSON("WinstackMultiplierPopup");
		pTextures_WinStackPopups[2]					= GetPhantomTextureFromJSON("WinstackScatterPopup");
		pTextures_WinStackPopups[3]					= GetPhantomTextureFromJSON("WinstackSpinsPopup");

		// In this array spins comes before scatter, while in pTextures_WinStackPopups scatter is
		// index 2 and spins is index 3.
		pTextures_ReelPopups[0]						= GetPhantomTextureFromJSON("ReelMultiplierPopup");
		pTextures_ReelPopups[1]						= GetPhantomTextureFromJSON("ReelSpinsPopup");
		pTextures_ReelPopups[2]						= GetPhantomTextureFromJSON("ReelScatterPopup");
		
		//======================================
		// SymbolFonts
		//======================================

		string[] symbolNames = new string[]
		{
			#region SymbolNames
			"SymbolA1", "SymbolA2", "SymbolA3", "SymbolA4",
			"SymbolB1", "SymbolB2", "SymbolB3", "SymbolB4",
			"SymbolC1", "SymbolC2", "SymbolC3", "SymbolC4",
			"SymbolD",
			"SymbolE",
			"SymbolF",
			"SymbolScatter", "SymbolScatter", "SymbolScatter", "SymbolScatter", "SymbolScatter", "SymbolScatter",
			"SymbolA4","SymbolB4","SymbolC4",
			
			#endregion
		};

		// Each name's array position becomes its tile index: 0 to 11 are A1 to C4, 12 to 14 are D,
		// E and F, 15 to 20 are six repeats of SymbolScatter, and 21 to 23 repeat A4, B4 and C4,
		// for 24 tiles in all.
		pTileMapStaticSymbols				= GetPhantomTileMap(symbolNames);
		// This tile map is fetched by a name prefix, not by a list of names.
		pTileMap_PPMultiplier				= GetPhantomTileMap("PPMultiplier_");

		// The bound 24 must match both the animatingSymbols length and the symbol name count; a
		// larger bound would throw IndexOutOfRangeException.
		for (int i = 0; i < 24; i++)
		{
			animatingSymbols[i] 			= new AnimatingTileMap(pTileMapStaticSymbols, null, i, 0, 0, 16.0f);
		}
		// Entries 17 to 20, four of the six SymbolScatter tile positions, are then overwritten
		// with parameterless instances, so this code does not link them to pTileMapStaticSymbols;
		// entries 15 and 16 keep the tile-backed version.
		animatingSymbols[17]				= new AnimatingTileMap();
		animatingSymbols[18]				= new AnimatingTileMap();
		animatingSymbols[19]				= new AnimatingTileMap();
		animatingSymbols[20]				= new AnimatingTileMap();

		// Each font comes from the Fonts group by a name prefix.
		pFont_LargeWinstackFont				= GetPhantomFont("Fonts", "LargeWinstackFont_");
		pFont_SmallWinstackFont				= GetPhantomFont("Fonts", "SmallWinstackFont_");
		pFont_SymbolFont					= GetPhantomFont("Fonts", "SymbolFont_");

		//======================================
		// Samples
		//======================================

		for (int i = 0; i < 8; i++)
		{
			// Indices 0 to 3 load MEOW_21 to MEOW_24 (i + 21), and indices 4 to 7 load MEOW_26 to
			// MEOW_29 (i + 22); for example, i = 4 gives MEOW_26. No name MEOW_25 is requested,
			// but the array stays filled with no gaps.
			if (i < 4)
			{
				pSample_WhiskersMeow[i]			= GetPhantomSample("MEOW_" + (i + 21), true);
			}
			else
			{
				pSample_WhiskersMeow[i]			= GetPhantomSample("MEOW_" + (i + 22), true);
			}
		}

		// The loop runs i = 1 to 4, so the number in the name is 1-based and the array index is i
		// - 1; for example, i = 2 fills index 1 with KITTEN_AWARD_2A (fire) and KITTEN_AWARD_2B
		// (hit).
		for (int i = 1; i < 5; i++)
		{
			pSample_FireballFire[i - 1]		= GetPhantomSample("KITTEN_AWARD_" + i + "A", true);
			pSample_FireballHit[i - 1]		= GetPhantomSample("KITTEN_AWARD_" + i + "B", true);
		}

		pSample_Anticipation				= GetPhantomSample("ANTICIPATION_HI", true);
		pSample_AnticipationStop			= GetPhantomSample("ANTICIPATION_STOP", true);
		pSample_TigerRoar					= GetPhantomSample("TIGER_ROAR_1", true);
		pSample_Reel4KittenHit				= GetPhantomSample("FOURTH_KITTEN_HIT", true);
		pSample_Reel5KittenHit				= GetPhantomSample("REEL_5_HIT", true);
		pSample_FreeSpinIntro				= GetPhantomSample("OMG_KITTENS_FS_INTRO_LOOP", true);
		pSample_FreeSpinMusic				= GetPhantomSample("BonusMusicLoop", true);
		pSample_FreeSpinOutro				= GetPhantomSample("OMG_KITTENS_FS_OUTRO", true);
		pSample_FreeSpinBangup				= GetPhantomSample("BonusBangupLoop", true);
		pSample_FreeSpinStinger				= GetPhantomSample("BANGUP_END_OVERLAY", true);
		pSample_SlotIntro					= GetPhantomSample("OMG_KITTENS_SLOT_INTRO", true);

		//=========================================
		// Slugs
		//=========================================

		coordLoader_OMGK 						= GetCoordLoader("OMGKittensCoords");

		// This block must stay after coordLoader_OMGK is fetched, because every composition's clip
		// rect comes from its rectangle 53; all six compositions share that rect.
		pAEComp_2x								= GetAeComposition("OMGKittensTwoXMultiplier");
		pAEComp_2x.CreateRelativeClipRect(coordLoader_OMGK.GetNewRect(53));
		// Playback starts at frame 0 and runs through the composition's own end frame, at its own
		// frame rate.
		pAEComp_2x.SetPlaybackInfo(0, pAEComp_2x.GetEndFrame(), pAEComp_2x.GetFrameRate());

		pAEComp_3x								= GetAeComposition("OMGKittensThreeXMultiplier");
		pAEComp_3x.CreateRelativeClipRect(coordLoader_OMGK.GetNewRect(53));
		pAEComp_3x.SetPlaybackInfo(0, pAEComp_3x.GetEndFrame(), pAEComp_3x.GetFrameRate());

		pAEComp_5x								= GetAeComposition("OMGKittensFiveXMultiplier");
		pAEComp_5x.CreateRelativeClipRect(coordLoader_OMGK.GetNewRect(53));
		pAEComp_5x.SetPlaybackInfo(0, pAEComp_5x.GetEndFrame(), pAEComp_5x.GetFrameRate());

		pAEComp_10x								= GetAeComposition("OMGKittensTenXMultiplier");
		pAEComp_10x.CreateRelativeClipRect(coordLoader_OMGK.GetNewRect(53));
		pAEComp_10x.SetPlaybackInfo(0, pAEComp_10x.GetEndFrame(), pAEComp_10x.GetFrameRate());

		pAEComp_100x							= GetAeComposition("OMGKittensHundredXMultiplier");
		pAEComp_100x.CreateRelativeClipRect(coordLoader_OMGK.GetNewRect(53));
		pAEComp_100x.SetPlaybackInfo(0, pAEComp_100x.GetEndFrame(), pAEComp_100x.GetFrameRate());

		pAEComp_BonusSymbol						= GetAeComposition("OMGKittensBonusSymbol");
		pAEComp_BonusSymbol.CreateRelativeClipRect(coordLoader_OMGK.GetNewRect(53));
		// The bonus symbol stops 9 frames before its end frame, unlike the multiplier
		// compositions; an end frame of 60 would give playback from 0 to 51.
		pAEComp_BonusSymbol.SetPlaybackInfo(0, pAEComp_BonusSymbol.GetEndFrame()-9, pAEComp_BonusSymbol.GetFrameRate());

		//=========================================
		// Particle Systems
		//=========================================
		
		for (int i = 0; i < 3; ++i)
		{
			// The name number is i + 3, so i = 0, 1, 2 load Frame3Pay, Frame4Pay and Frame5Pay;
			// each one gets ActivateFullOffset(true).
			pParticles_FramePays[i] = GetParticleSystem("Frame" + (i + 3) + "Pay");
			pParticles_FramePays[i].ActivateFullOffset(true);
		}
		// The fourth slot is filled outside the loop because its name does not follow the
		// Frame{n}Pay pattern.
		pParticles_FramePays[3] = GetParticleSystem("FramePicturePay");
		pParticles_FramePays[3].ActivateFullOffset(true);

		
		for(int i = 0; i < 4; i++)
		{
			// Columns are assigned out of line order: 0 is Multiplier, 1 is Spins, 2 is Scatter;
			// for example, pParticles_Fireballs[2,1] is Reel3toSpins.
			pParticles_Fireballs[i,0] = GetParticleSystem("Reel" + (i + 1) + "toMultiplier");
			pParticles_Fireballs[i,2] = GetParticleSystem("Reel" + (i + 1) + "toScatter");
			pParticles_Fireballs[i,1] = GetParticleSystem("Reel" + (i + 1) + "toSpins");
		}
		// This is fetched under the same name as pParticles_FramePays[3], but this field does not
		// get the ActivateFullOffset(true) call.
		pParticle_FramePicturePay = GetParticleSystem("FramePicturePay");
		pParticle_AnticipationFrame = GetParticleSystem("OMG_Kittens_AnticipationFrame");

		//========================================================================================
		//======================================
		//
		// 						PAYCHARTS
		//
		//======================================
		//========================================================================================

		// PAGE ONE OF PAYCHART
		PhantomTexture[] FirstPayChartTextures		= new PhantomTexture[5];
		// Each page pairs a texture array with a rect array of equal length. Every page begins
		// with the background at rect 59 and the logo at rect 60.
		PhantomRect[] FirstPayChart_Rects			= new PhantomRect[5];
		FirstPayChartTextures[0]					= GetPhantomTextureFromJSON("HelpScreenBG");
		FirstPayChart_Rects[0]						= coordLoader_OMGK.GetRect(59);
		FirstPayChartTextures[1]					= GetPhantomTextureFromJSON("HelpScreenLogo");
		FirstPayChart_Rects[1]						= coordLoader_OMGK.GetRect(60);	
		FirstPayChartTextures[2]					= GetPhantomTextureFromJSON("HelpPaytableTitle");
		FirstPayChart_Rects[2]						= coordLoader_OMGK.GetRect(61);
		FirstPayChartTextures[3]					= GetPhantomTextureFromJSON("HelpScatterTitle");
		FirstPayChart_Rects[3]						= coordLoader_OMGK.GetRect(62);
		FirstPayChartTextures[4]					= GetPhantomTextureFromJSON("HelpPageOne");
		FirstPayChart_Rects[4]						= coordLoader_OMGK.GetRect(63);	

		// Textures and rects are added together so both lists keep the same count and page order;
		// adding to only one list would misalign every later page.
		pList_PayChartTextures.Add(FirstPayChartTextures);
		pList_PayChart_Rects.Add(FirstPayChart_Rects);

		// PAGE TWO OF PAYCHART
		PhantomTexture[] SecondPayChartTextures		= new PhantomTexture[5];
		// Page two repeats page one's first four items and rects 59 to 62, and changes only the
		// last item, to HelpPageTwo at rect 64.
		PhantomRect[] SecondPayChart_Rects			= new PhantomRect[5];
		SecondPayChartTextures[0]					= GetPhantomTextureFromJSON("HelpScreenBG");
		SecondPayChart_Rects[0]						= coordLoader_OMGK.GetRect(59);
		SecondPayChartTextures[1]					= GetPhantomTextureFromJSON("HelpScreenLogo");
		SecondPayChart_Rects[1]						= coordLoader_OMGK.GetRect(60);	
		SecondPayChartTextures[2]					= GetPhantomTextureFromJSON("HelpPaytableTitle");
		SecondPayChart_Rects[2]						= coordLoader_OMGK.GetRect(61);
		SecondPayChartTextures[3]					= GetPhantomTextureFromJSON("HelpScatterTitle");
		SecondPayChart_Rects[3]						= coordLoader_OMGK.GetRect(62);
		SecondPayChartTextures[4]					= GetPhantomTextureFromJSON("HelpPageTwo");
		SecondPayChart_Rects[4]						= coordLoader_OMGK.GetRect(64);	
		pList_PayChartTextures.Add(SecondPayChartTextures);
		pList_PayChart_Rects.Add(SecondPayChart_Rects);

		// PAGE THREE OF PAYCHART
		PhantomTexture[] ThirdPayChartTextures		= new PhantomTexture[7];
		// Page three has seven items: the four shared headers, then HelpContdTitle and two body
		// images at rects 65 to 67.
		PhantomRect[] ThirdPayChart_Rects			= new PhantomRect[7];
		ThirdPayChartTextures[0]					= GetPhantomTextureFromJSON("HelpScreenBG");
		ThirdPayChart_Rects[0]						= coordLoader_OMGK.GetRect(59);
		ThirdPayChartTextures[1]					= GetPhantomTextureFromJSON("HelpScreenLogo");
		ThirdPayChart_Rects[1]						= coordLoader_OMGK.GetRect(60);	
		ThirdPayChartTextures[2]					= GetPhantomTextureFromJSON("HelpPaytableTitle");
		ThirdPayChart_Rects[2]						= coordLoader_OMGK.GetRect(61);
		ThirdPayChartTextures[3]					= GetPhantomTextureFromJSON("HelpScatterTitle");
		ThirdPayChart_Rects[3]						= coordLoader_OMGK.GetRect(62);
		ThirdPayChartTextures[4]					= GetPhantomTextureFromJSON("HelpContdTitle");
		ThirdPayChart_Rects[4]						= coordLoader_OMGK.GetRect(65);
		ThirdPayChartTextures[5]					= GetPhantomTextureFromJSON("HelpPageThreeA");
		ThirdPayChart_Rects[5]						= coordLoader_OMGK.GetRect(66);	
		ThirdPayChartTextures[6]					= GetPhantomTextureFromJSON("HelpPageThreeB");
		ThirdPayChart_Rects[6]						= coordLoader_OMGK.GetRect(67);	
		pList_PayChartTextures.Add(ThirdPayChartTextures);
		pList_PayChart_Rects.Add(ThirdPayChart_Rects);

		//PAGE FOUR OF PAYCHART
		PhantomTexture[] FourthPayChartTextures		= new PhantomTexture[6];
		// Page four has six items; it drops the scatter title and puts three body images at rects
		// 68 to 70.
		PhantomRect[] FourthPayChart_Rects			= new PhantomRect[6];
		FourthPayChartTextures[0]					= GetPhantomTextureFromJSON("HelpScreenBG");
		FourthPayChart_Rects[0]						= coordLoader_OMGK.GetRect(59);
		FourthPayChartTextures[1]					= GetPhantomTextureFromJSON("HelpScreenLogo");
		FourthPayChart_Rects[1]						= coordLoader_OMGK.GetRect(60);	
		FourthPayChartTextures[2]					= GetPhantomTextureFromJSON("HelpPaytableTitle");
		FourthPayChart_Rects[2]						= coordLoader_OMGK.GetRect(61);
		FourthPayChartTextures[3]					= GetPhantomTextureFromJSON("HelpPageFourA");
		FourthPayChart_Rects[3]						= coordLoader_OMGK.GetRect(68);
		FourthPayChartTextures[4]					= GetPhantomTextureFromJSON("HelpPageFourB");
		FourthPayChart_Rects[4]						= coordLoader_OMGK.GetRect(69);	
		FourthPayChartTextures[5]					= GetPhantomTextureFromJSON("HelpPageFourC");
		FourthPayChart_Rects[5]						= coordLoader_OMGK.GetRect(70);
		pList_PayChartTextures.Add(FourthPayChartTextures);
		pList_PayChart_Rects.Add(FourthPayChart_Rects);

		//PAGE FIVE OF PAYCHART
		PhantomTexture[] FifthPayChartTextures		= new PhantomTexture[5];
		// Page five switches to the free spins title at rect 71, with body images at rects 72 and
		// 73.
		PhantomRect[] FifthPayChart_Rects			= new PhantomRect[5];
		FifthPayChartTextures[0]					= GetPhantomTextureFromJSON("HelpScreenBG");
		FifthPayChart_Rects[0]						= coordLoader_OMGK.GetRect(59);
		FifthPayChartTextures[1]					= GetPhantomTextureFromJSON("HelpScreenLogo");
		FifthPayChart_Rects[1]						= coordLoader_OMGK.GetRect(60);	
		FifthPayChartTextures[2]					= GetPhantomTextureFromJSON("HelpFreeSpinsTitle");
		FifthPayChart_Rects[2]						= coordLoader_OMGK.GetRect(71);
		FifthPayChartTextures[3]					= GetPhantomTextureFromJSON("HelpPageFiveA");
		FifthPayChart_Rects[3]						= coordLoader_OMGK.GetRect(72);	
		FifthPayChartTextures[4]					= GetPhantomTextureFromJSON("HelpPageFiveB");
		FifthPayChart_Rects[4]						= coordLoader_OMGK.GetRect(73);	
		pList_PayChartTextures.Add(FifthPayChartTextures);
		pList_PayChart_Rects.Add(FifthPayChart_Rects);


		//PAGE SIX OF PAYCHART
		PhantomTexture[] SixthPayChartTextures		= new PhantomTexture[7];
		// Page six reuses the free spins title at rect 71 but places HelpContdTitle at rect 74,
		// not at rect 65 as on page three.
		PhantomRect[] SixthPayChart_Rects			= new PhantomRect[7];
		SixthPayChartTextures[0]					= GetPhantomTextureFromJSON("HelpScreenBG");
		SixthPayChart_Rects[0]						= coordLoader_OMGK.GetRect(59);
		SixthPayChartTextures[1]					= GetPhantomTextureFromJSON("HelpScreenLogo");
		SixthPayChart_Rects[1]						= coordLoader_OMGK.GetRect(60);	
		SixthPayChartTextures[2]					= GetPhantomTextureFromJSON("HelpFreeSpinsTitle");
		SixthPayChart_Rects[2]						= coordLoader_OMGK.GetRect(71);
		SixthPayChartTextures[3]					= GetPhantomTextureFromJSON("HelpContdTitle");
		SixthPayChart_Rects[3]						= coordLoader_OMGK.GetRect(74);
		SixthPayChartTextures[4]					= GetPhantomTextureFromJSON("HelpPageSixA");
		SixthPayChart_Rects[4]						= coordLoader_OMGK.GetRect(75);
		SixthPayChartTextures[5]					= GetPhantomTextureFromJSON("HelpPageSixB");
		SixthPayChart_Rects[5]						= coordLoader_OMGK.GetRect(76);	
		SixthPayChartTextures[6]					= GetPhantomTextureFromJSON("HelpPageSixC");
		SixthPayChart_Rects[6]						= coordLoader_OMGK.GetRect(77);	
		pList_PayChartTextures.Add(SixthPayChartTextures);
		pList_PayChart_Rects.Add(SixthPayChart_Rects);


		//PAGE SEVEN OF PAYCHART
		PhantomTexture[] SeventhPayChartTextures	= new PhantomTexture[5];
		// Page seven has no title image, only the background, the logo and three body images at
		// rects 78 to 80; after it, both lists hold seven pages.
		PhantomRect[] SeventhPayChart_Rects			= new PhantomRect[5];
		SeventhPayChartTextures[0]					= GetPhantomTextureFromJSON("HelpScreenBG");
		SeventhPayChart_Rects[0]					= coordLoader_OMGK.GetRect(59);
		SeventhPayChartTextures[1]					= GetPhantomTextureFromJSON("HelpScreenLogo");
		SeventhPayChart_Rects[1]					= coordLoader_OMGK.GetRect(60);	
		SeventhPayChartTextures[2]					= GetPhantomTextureFromJSON("HelpPageSevenA");
		SeventhPayChart_Rects[2]					= coordLoader_OMGK.GetRect(78);
		SeventhPayChartTextures[3]					= GetPhantomTextureFromJSON("HelpPageSevenB");
		SeventhPayChart_Rects[3]					= coordLoader_OMGK.GetRect(79);	
		SeventhPayChartTextures[4]					= GetPhantomTextureFromJSON("HelpPageSevenC");
		SeventhPayChart_Rects[4]					= coordLoader_OMGK.GetRect(80);	
		pList_PayChartTextures.Add(SeventhPayChartTextures);
		pList_PayChart_Rects.Add(SeventhPayChart_Rects);

	
		//=========================================
		// Misc
		//=========================================

		mathLoader_OMGK							= GetMathLoader();
	}
}
}
