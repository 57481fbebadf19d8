/*
 * Loads each art, particle, animation, font, math and sound asset that this slot game names, out
 * of the asset bundle, and keeps each one in a public field for other code to read. The loading
 * happens in the InitializeAssets override, which fetches items by name through AssetMap getters;
 * the constructor only forwards its arguments. Symbol art is built as three 19-entry sets of
 * static tilemaps, each wrapped in AnimatingTileMap, for the main, special and BigMichael layouts.
 * Entry i of every set comes from index i of its name list. The grouped sound arrays are built
 * from the individual sample fields once those samples have loaded.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BeatItMegaMoneyburst
{
	using Unity.IL2CPP.CompilerServices;
	/// <summary>
	/// These IL2CPP options turn off the generated null, array-bounds and divide-by-zero checks for
	/// this class, so each index written in InitializeAssets must stay inside the array sizes set
	/// below: 19 for the tilemap sets and 2 for the composition arrays.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class BeatItMegaMoneyburstAssetMap : AssetMap
	{
		/// <summary>
		/// These three arrays are created in InitializeAssets with 19 entries each, and entry i
		/// wraps the static tilemap loaded for index i of the matching name list.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemaps_Main;
		public AnimatingTileMap[] pAnimTilemaps_Special;
		public AnimatingTileMap[] pAnimTilemaps_BigMichael;
		public PhantomFont pFont_TallyFont;
		public PhantomParticleSystem pPart_2x2SymLanding;
		public PhantomParticleSystem pPart_BeatItMegaMoneyburstAnticipationEffect;
		public PhantomParticleSystem pPart_BGAmbientAnim;
		public PhantomParticleSystem pPart_FGAmbientAnim;
		public PhantomParticleSystem pPart_GangSymLanding;
		public PhantomParticleSystem pPart_GangTransferAnim;
		public PhantomParticleSystem pPart_MJSymLanding;
		public PhantomParticleSystem pPart_MJTransferAnim;
		public PhantomParticleSystem pPart_BonusPay;
		public PhantomParticleSystem pPart_TransIntro_FallingDirt;
		public PhantomParticleSystem pPart_TransIntro_FallingDirt_Exit;
		public PhantomParticleSystem pPart_TransIntro_Spray;
		public PhantomParticleSystem pPart_TransOutro_FallingDirt;
		public PhantomParticleSystem pPart_TransOutro_FallingDirt_Exit;
		public PhantomParticleSystem pPart_TransOutro_Spray;
		public PhantomParticleSystem pPart_IM_FallingDirt;
		public PhantomParticleSystem pPart_IM_Spray;
		public PhantomParticleSystem pPart_BG_SymBonus_Land;
		/// <summary>
		/// Sized 19 to match the main name list; the loop that fills it runs to that list's Length,
		/// so the list must not grow past this size.
		/// </summary>
		public PhantomTileMap[] pTilemaps_MainStaticSymbols = new PhantomTileMap[19];
		/// <summary>
		/// Filled by two loops in turn: first with the Lrg special names, then overwritten in place
		/// with the BigMichael names, so after InitializeAssets it holds the BigMichael tilemaps.
		/// </summary>
		public PhantomTileMap[] pTilemaps_SpecialStaticSymbols = new PhantomTileMap[19];
		public AnimatingAEComposition ae_2x2SymAnim;
		/// <summary>
		/// Index 0 holds the bottom bonus pay composition and index 1 the top one.
		/// </summary>
		public AnimatingAEComposition[] aes_BonusSymPayAnim = new AnimatingAEComposition[2];
		public AnimatingAEComposition ae_BeatItMegaMoneyburst_BGReelFrame_Data;
		public AnimatingAEComposition ae_BeatItMegaMoneyburst_BGReelFrame2_Data;
		public AnimatingAEComposition ae_BGBkgCuts_Data;
		public AnimatingAEComposition ae_BonusSymLandingAnim;
		public AnimatingAEComposition ae_FGBkgCuts_Data;
		public AnimatingAEComposition ae_TransistionsIntro;
		public AnimatingAEComposition ae_TransistionsIntroEnd;
		public AnimatingAEComposition ae_TransistionsOutro;
		public AnimatingAEComposition ae_TransistionsOutroEnd;
		/// <summary>
		/// Index 0 is the Gang wild animation and index 1 the MJ one; only the index matters, not
		/// the order of the calls that fill them.
		/// </summary>
		public AnimatingAEComposition[] aes_WildSymAnim = new AnimatingAEComposition[2];
        public AnimatingAEComposition ae_IntroMovie;
		public AnimatingAEComposition ae_GangLand;
		public AnimatingAEComposition ae_MJLand;
		/// <summary>
		/// Both are assigned first in InitializeAssets: the math loader from the base getter and
		/// the coordinates from the entry named BeatitCoords.
		/// </summary>
		public MathLoader mathLoader_BeatItMegaMoneyburst;
		public CoordLoader coords_BeatItMegaMoneyburst;
		public PhantomSample pSample_BIAnticipation;
		public PhantomSample pSample_BIBonus;
		public PhantomSample pSample_BIBonusMusicCounterLoop;
		public PhantomSample pSample_BIBonusMusicCounterStinger;
		public PhantomSample pSample_BIBonusMusicIntro;
		public PhantomSample pSample_BIBonusMusicLoop;
		public PhantomSample pSample_BIBonusMusicOutro;
		public PhantomSample pSample_BICounterLoop1;
		public PhantomSample pSample_BICounterLoop2;
		public PhantomSample pSample_BICounterLoop3;
		public PhantomSample pSample_BICounterLoop4;
		/// <summary>
		/// Holds pSample_BICounterLoop1 to 4 in that order, so index k is loop k+1; it is built
		/// from those fields right after they are assigned and must stay after those loads.
		/// </summary>
		public PhantomSample[] pSamples_CounterLoops;
		public PhantomSample pSample_BIGangLand;
		public PhantomSample pSample_BIGarageDoorToTransition;
		public PhantomSample pSample_BIIntro;
		public PhantomSample pSample_BILanding1;
		public PhantomSample pSample_BILanding2;
		public PhantomSample pSample_BILanding3;
		/// <summary>
		/// Index k holds pSample_BILanding(k+1); like the other grouped arrays it is built only
		/// after its three members load.
		/// </summary>
		public PhantomSample[] pSamples_LandingSounds;
		public PhantomSample pSample_BILargeJackLoop;
		public PhantomSample pSample_BILargeJackStinger;
		public PhantomSample pSample_BIMichaelLand;
		public PhantomSample pSample_BIMicroPay;
		public PhantomSample pSample_BIPressToContinue;
		public PhantomSample pSample_BIReelstop;
		public PhantomSample pSample_BISmallJackLoop;
		public PhantomSample pSample_BISmallJackStinger;
		public PhantomSample pSample_BISmallPay1;
		public PhantomSample pSample_BISmallPay2;
		public PhantomSample pSample_BISmallPay3;
		/// <summary>
		/// Index k holds pSample_BISmallPay(k+1), built after the three small pay samples load.
		/// </summary>
		public PhantomSample[] pSamples_SmallPays;
		public PhantomSample pSample_BIStinger;
		public PhantomSample pSample_BIStoryboard;
		public PhantomSample pSample_BIStoryboardAmb;
		public PhantomSample pSample_BISuperMichaelTrig;
		public PhantomSample pSample_BIWildTransfer;

		/// <summary>
		/// The body is empty: the bundle and stage size go straight to AssetMap along with a fixed
		/// true, and all lookups happen in InitializeAssets.
		/// </summary>
		public BeatItMegaMoneyburstAssetMap(	PhantomAssetBundle pBundle, int stageWidth, int stageHeight ) : base( pBundle, stageWidth, stageHeight, true )
		{}

		/// <summary>
		/// Order matters in two places: grouped arrays read individual fields, so they come after
		/// those loads, and the BigMichael block reuses pTilemaps_SpecialStaticSymbols, so it must
		/// run after pAnimTilemaps_Special has wrapped the special tilemaps.
		/// </summary>
		protected override void InitializeAssets()
		{
			mathLoader_BeatItMegaMoneyburst = GetMathLoader();
			coords_BeatItMegaMoneyburst = GetCoordLoader("BeatitCoords");

			// Main symbol names; indexes 0 and 1 both load BG_ASym, so two entries share one art
			// name, and the list must keep 19 names to line up with the 19-entry arrays.
			string[] sBGMainStaticSymbols = new string[]
			{
				"BG_ASym",
				"BG_ASym",
				"BG_BSym",
				"BG_CSym",
				"BG_DSym",
				"BG_ESym",
				"BG_FSym",
				"BG_GSym",
				"BG_HSym",
				"BG_ISym",
				"BG_JSym",
				"BG_KSym",
				"BG_LSym",
				"BG_LrgMJSym",
				"BG_LrgGangSym",
				"FG_2x2SymbolTOP",
				"FG_2x2SymbolBOT",
				"BG_LrgBlankSym",
				"BG_BonusSym"				
			};
			// Each call passes a one-element name array, so each tilemap is built from exactly one
			// named asset.
			for(int i=0; i < sBGMainStaticSymbols.Length; i++)
			{
				pTilemaps_MainStaticSymbols[ i ] = GetPhantomTileMap(new string[1]{sBGMainStaticSymbols[ i ]});
			}

			// Entry i wraps static tilemap i with the same other arguments (null, three zeros and
			// 16f), so every main symbol gets the same AnimatingTileMap setup and only the art
			// differs.
			pAnimTilemaps_Main = new AnimatingTileMap[19];
			pAnimTilemaps_Main[0] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[0], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[1] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[1], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[2] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[2], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[3] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[3], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[4] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[4], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[5] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[5], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[6] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[6], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[7] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[7], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[8] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[8], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[9] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[9], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[10] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[10], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[11] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[11], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[12] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[12], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[13] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[13], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[14] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[14], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[15] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[15], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[16] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[16], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[17] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[17], null, 0, 0, 0, 16f);
			pAnimTilemaps_Main[18] = new AnimatingTileMap( pTilemaps_MainStaticSymbols[18], null, 0, 0, 0, 16f);

			// Same layout as the main list except at indexes 1 to 12, which use the Lrg art for
			// the A to L symbols; index 0 stays BG_ASym.
			string[] sBGSpecialStaticSymbols = new string[]
			{
				"BG_ASym",
				"BG_LrgASym",
				"BG_LrgBSym",
				"BG_LrgCSym",
				"BG_LrgDSym",
				"BG_LrgESym",
				"BG_LrgFSym",
				"BG_LrgGSym",
				"BG_LrgHSym",
				"BG_LrgISym",
				"BG_LrgJSym",
				"BG_LrgKSym",
				"BG_LrgLSym",
				"BG_LrgMJSym",
				"BG_LrgGangSym",
				"FG_2x2SymbolTOP",
				"FG_2x2SymbolBOT",
				"BG_LrgBlankSym",
				"BG_BonusSym"
			};

			for(int i=0; i < sBGSpecialStaticSymbols.Length; i++)
			{
				pTilemaps_SpecialStaticSymbols[ i ] = GetPhantomTileMap(new string[1]{sBGSpecialStaticSymbols[ i ]});
			}

			// Built right after the special loop and before the BigMichael loop overwrites
			// pTilemaps_SpecialStaticSymbols, so it wraps the Lrg special tilemaps.
			pAnimTilemaps_Special = new AnimatingTileMap[19];
			pAnimTilemaps_Special[0] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[0], null, 0, 0, 0, 16f);
			pAnimTilemaps_Special[1] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[1], null, 0, 0, 0, 16f);
			pAnimTilemaps_Special[2] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[2], null, 0, 0, 0, 16f);
			pAnimTilemaps_Special[3] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[3], null, 0, 0, 0, 16f);
			pAnimTilemaps_Special[4] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[4], null, 0, 0, 0, 16f);
			pAnimTilemaps_Special[5] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[5], null, 0, 0, 0, 16f);
			pAnimTilemaps_Special[6] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[6], null, 0, 0, 0, 16f);
			pAnimTilemaps_Special[7] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[7], null, 0, 0, 0, 16f);
			pAnimTilemaps_Special[8] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[8], null, 0, 0, 0, 16f);
			pAnimTilemaps_Special[9] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[9], null, 0, 0, 0, 16f);
			pAnimTilemaps_Special[10] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[10], null, 0, 0, 0, 16f );
			pAnimTilemaps_Special[11] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[11], null, 0, 0, 0, 16f );
			pAnimTilemaps_Special[12] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[12], null, 0, 0, 0, 16f );
			pAnimTilemaps_Special[13] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[13], null, 0, 0, 0, 16f );
			pAnimTilemaps_Special[14] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[14], null, 0, 0, 0, 16f );
			pAnimTilemaps_Special[15] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[15], null, 0, 0, 0, 16f );
			pAnimTilemaps_Special[16] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[16], null, 0, 0, 0, 16f );
			pAnimTilemaps_Special[17] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[17], null, 0, 0, 0, 16f );
			pAnimTilemaps_Special[18] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[18], null, 0, 0, 0, 16f );

			// Matches the main list except at index 17, which loads FG_LrgBlankSym instead of
			// BG_LrgBlankSym.
			string[] sBGBigMichaelStaticSymbols = new string[]
			{
				"BG_ASym",
				"BG_ASym",
				"BG_BSym",
				"BG_CSym",
				"BG_DSym",
				"BG_ESym",
				"BG_FSym",
				"BG_GSym",
				"BG_HSym",
				"BG_ISym",
				"BG_JSym",
				"BG_KSym",
				"BG_LSym",
				"BG_LrgMJSym",
				"BG_LrgGangSym",
				"FG_2x2SymbolTOP",
				"FG_2x2SymbolBOT",
				"FG_LrgBlankSym",
				"BG_BonusSym"
			};

			// Writes into pTilemaps_SpecialStaticSymbols rather than a separate array, replacing
			// every entry that the special loop loaded.
			for(int i=0; i < sBGBigMichaelStaticSymbols.Length; i++)
			{
				pTilemaps_SpecialStaticSymbols[ i ] = GetPhantomTileMap(new string[1]{sBGBigMichaelStaticSymbols[ i ]});
			}

			// Wraps the tilemaps just written by the BigMichael loop, so its entry i matches
			// sBGBigMichaelStaticSymbols[i].
			pAnimTilemaps_BigMichael = new AnimatingTileMap[19];
			pAnimTilemaps_BigMichael[0] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[0], null, 0, 0, 0, 16f);
			pAnimTilemaps_BigMichael[1] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[1], null, 0, 0, 0, 16f);
			pAnimTilemaps_BigMichael[2] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[2], null, 0, 0, 0, 16f);
			pAnimTilemaps_BigMichael[3] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[3], null, 0, 0, 0, 16f);
			pAnimTilemaps_BigMichael[4] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[4], null, 0, 0, 0, 16f);
			pAnimTilemaps_BigMichael[5] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[5], null, 0, 0, 0, 16f);
			pAnimTilemaps_BigMichael[6] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[6], null, 0, 0, 0, 16f);
			pAnimTilemaps_BigMichael[7] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[7], null, 0, 0, 0, 16f);
			pAnimTilemaps_BigMichael[8] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[8], null, 0, 0, 0, 16f);
			pAnimTilemaps_BigMichael[9] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[9], null, 0, 0, 0, 16f);
			pAnimTilemaps_BigMichael[10] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[10], null, 0, 0, 0, 16f );
			pAnimTilemaps_BigMichael[11] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[11], null, 0, 0, 0, 16f );
			pAnimTilemaps_BigMichael[12] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[12], null, 0, 0, 0, 16f );
			pAnimTilemaps_BigMichael[13] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[13], null, 0, 0, 0, 16f );
			pAnimTilemaps_BigMichael[14] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[14], null, 0, 0, 0, 16f );
			pAnimTilemaps_BigMichael[15] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[15], null, 0, 0, 0, 16f );
			pAnimTilemaps_BigMichael[16] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[16], null, 0, 0, 0, 16f );
			pAnimTilemaps_BigMichael[17] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[17], null, 0, 0, 0, 16f );
			pAnimTilemaps_BigMichael[18] = new AnimatingTileMap( pTilemaps_SpecialStaticSymbols[18], null, 0, 0, 0, 16f );

			pPart_2x2SymLanding = GetParticleSystem("FG_2x2Symbol_Land");
			pPart_BeatItMegaMoneyburstAnticipationEffect = GetParticleSystem("BG_BonusSym_Antic");
			pPart_BGAmbientAnim = GetParticleSystem("BG_BKG");
			pPart_FGAmbientAnim = GetParticleSystem("FG_BKGAnim");
			pPart_GangSymLanding = GetParticleSystem("BG_Feature_Land_Gang");
			pPart_GangTransferAnim = GetParticleSystem("BG_Feature_ShootingPaint");
			// New-style clipping is switched on right after the lookup, and only for the two
			// transfer systems: this one and pPart_MJTransferAnim.
			pPart_GangTransferAnim.ActivateNewStyleClipping();
			pPart_MJSymLanding = GetParticleSystem("BG_Feature_Land_MJ");
			pPart_MJTransferAnim = GetParticleSystem("BG_Feature_ShootingNotes");
			pPart_MJTransferAnim.ActivateNewStyleClipping();
			pPart_BonusPay = GetParticleSystem("BG_Sym_Bonus_Pay");
			pPart_TransIntro_FallingDirt = GetParticleSystem("FG_TransIntro_FallingDirt");
			pPart_TransIntro_FallingDirt_Exit = GetParticleSystem("FG_TransIntro_FallingDirt_Exit");
			pPart_TransIntro_Spray = GetParticleSystem("FG_TransIntro_Spray");
			pPart_TransOutro_FallingDirt = GetParticleSystem("FG_TransOutro_FallingDirt");
			pPart_TransOutro_FallingDirt_Exit = GetParticleSystem("FG_TransOutro_FallingDirt_Exit");
			pPart_TransOutro_Spray = GetParticleSystem("FG_TransOutro_Spray");
			pPart_IM_FallingDirt = GetParticleSystem("IM_FallingDirt");
			pPart_IM_Spray = GetParticleSystem("IM_Spray");
			pPart_BG_SymBonus_Land = GetParticleSystem("BG_SymBonus_Land");

			// Compositions are fetched by name; the two BG reel frames and the Enter and Exit
			// halves of each transition are separate assets, each kept in its own field.
			ae_2x2SymAnim = GetAeComposition("FG_2x2Pay_AECompData");
			ae_BeatItMegaMoneyburst_BGReelFrame_Data = GetAeComposition("BeatIt_BGReelFrame_AECompData");
			ae_BeatItMegaMoneyburst_BGReelFrame2_Data = GetAeComposition("BeatIt_BGReelFrame2_AECompData");
			ae_BGBkgCuts_Data = GetAeComposition("BGBkgCuts_AECompData");
			ae_BonusSymLandingAnim = GetAeComposition("BG_SymBonus_Land_AECompData");
			aes_BonusSymPayAnim[0] = GetAeComposition("BG_SymBonus_Pay_BOTTOM_AECompData");
			aes_BonusSymPayAnim[1] = GetAeComposition("BG_SymBonus_Pay_TOP_AECompData");
			ae_FGBkgCuts_Data = GetAeComposition("FGBkgCuts_AECompData");
			ae_TransistionsIntro = GetAeComposition("FG_TransIntro_Enter_AECompData");
			ae_TransistionsIntroEnd = GetAeComposition("FG_TransIntro_Exit_AECompData");
			ae_TransistionsOutro = GetAeComposition("FG_TransOutro_Enter_AECompData");
			ae_TransistionsOutroEnd = GetAeComposition("FG_TransOutro_Exit_AECompData");
			// Filled 1 before 0; readers depend only on the index each composition lands at, Gang
			// at 0 and MJ at 1.
			aes_WildSymAnim[1] = GetAeComposition("BG_WildMJAnim_AECompData");
			aes_WildSymAnim[0] = GetAeComposition("BG_WildGangAnim_AECompData");

			ae_IntroMovie = GetAeComposition("IntroMovie_AECompData");
			ae_GangLand = GetAeComposition("BG_Feature_Land_Gang_AECompData");
			ae_MJLand = GetAeComposition("BG_Feature_Land_MJ_AECompData");

			pFont_TallyFont = GetPhantomFont("BeatItGameFontsFINAL1", "Gamefont_");
			
			// Samples are fetched one at a time by name with the same true flag; each grouped
			// array is assembled between loads as soon as all its members exist.
			pSample_BIAnticipation = GetPhantomSample("BIAnticipation", true);
			pSample_BIBonus = GetPhantomSample("BIBonus", true);
			pSample_BIBonusMusicCounterLoop = GetPhantomSample("BIBonusMusicCounterLoop", true);
			pSample_BIBonusMusicCounterStinger = GetPhantomSample("BIBonusMusicCounterStinger", true);
			pSample_BIBonusMusicIntro = GetPhantomSample("BIBonusMusicIntro", true);
			pSample_BIBonusMusicLoop = GetPhantomSample("BIBonusMusicLoop", true);
			pSample_BIBonusMusicOutro = GetPhantomSample("BIBonusMusicOutro", true);
			pSample_BICounterLoop1 = GetPhantomSample("BICounterLoop1", true);
			pSample_BICounterLoop2 = GetPhantomSample("BICounterLoop2", true);
			pSample_BICounterLoop3 = GetPhantomSample("BICounterLoop3", true);
			pSample_BICounterLoop4 = GetPhantomSample("BICounterLoop4", true);
			pSamples_CounterLoops = new PhantomSample[ ]{ pSample_BICounterLoop1, pSample_BICounterLoop2, pSample_BICounterLoop3, pSample_BICounterLoop4 };
			pSample_BIGangLand = GetPhantomSample("BIGangLand", true);
			pSample_BIGarageDoorToTransition = GetPhantomSample("BIGarageDoorToTransition", true);
			pSample_BIIntro = GetPhantomSample("BIIntro", true);
			pSample_BILanding1 = GetPhantomSample("BILanding1", true);
			pSample_BILanding2 = GetPhantomSample("BILanding2", true);
			pSample_BILanding3 = GetPhantomSample("BILanding3", true);
			pSamples_LandingSounds = new PhantomSample[]{ pSample_BILanding1, pSample_BILanding2, pSample_BILanding3 };
			pSample_BILargeJackLoop = GetPhantomSample("BILargeJackLoop", true);
			pSample_BILargeJackStinger = GetPhantomSample("BILargeJackStinger", true);
			pSample_BIMichaelLand = GetPhantomSample("BIMichaelLand", true);
			pSample_BIMicroPay = GetPhantomSample("BIMicroPay", true);
			pSample_BIPressToContinue = GetPhantomSample("BIPressToContinue", true);
			pSample_BIReelstop = GetPhantomSample("BIReelstop", true);
			pSample_BISmallJackLoop = GetPhantomSample("BISmallJackLoop", true);
			pSample_BISmallJackStinger = GetPhantomSample("BISmallJackStinger", true);
			pSample_BISmallPay1 = GetPhantomSample("BISmallPay1", true);
			pSample_BISmallPay2 = GetPhantomSample("BISmallPay2", true);
			pSample_BISmallPay3 = GetPhantomSample("BISmallPay3", true);
			pSamples_SmallPays = new PhantomSample[]{ pSample_BISmallPay1, pSample_BISmallPay2, pSample_BISmallPay3 };
			pSample_BIStinger = GetPhantomSample("BIStinger", true);
			pSample_BIStoryboard = GetPhantomSample("BIStoryboard", true);
			pSample_BIStoryboardAmb = GetPhantomSample("BIStoryboardAmb", true);
			pSample_BISuperMichaelTrig = GetPhantomSample("BISuperMichaelTrig", true);
			pSample_BIWildTransfer = GetPhantomSample("BIWildTransfer", true);
		}
	}
}
