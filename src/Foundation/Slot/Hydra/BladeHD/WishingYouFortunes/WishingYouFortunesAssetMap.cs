/*
 * Loads and holds the art, animation, font, sound and layout data that one slot game draws from an
 * asset bundle, and exposes it as public fields for other code to read. InitializeAssets fills the
 * fields in dependency order: the coordinate and math loaders first, then compositions, per-symbol
 * tile maps for the base and free-spin reels, help and landing sprites, the pick-screen cards,
 * fonts and samples. The coordinate loader is the shared state behind every layout lookup,
 * including the pick cards, the bonus titles and the clip rect of the scenario wild. Helper
 * methods build scenario-specific wild assets on demand.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.WishingYouFortunes
{
	public class WishingYouFortunesAssetMap : AssetMap
	{
		#region ANIMATING TILE MAPS

		/// <summary>
		/// Indexed by symbol id. InitializeAssets sizes the base-game array to 18 and the free-spin
		/// array to 16.
		/// </summary>
		public AnimatingTileMap[]		pAnimTileMap_MainStaticSymbols;
		public AnimatingTileMap[]		pAnimTileMap_FreeStaticSymbols;

		#endregion

		#region ANIMATING AE COMPOSITION

		/// <summary>
		/// Five free-spin wild compositions, one per scenario index 0–4, in the order yellow, blue,
		/// green, purple, red. The same lookups also fill the five single SymbolFSWild fields
		/// below.
		/// </summary>
		public AnimatingAEComposition[]	pAeComps_WildSymbolColors = new AnimatingAEComposition[5];
		
		public AnimatingAEComposition  pAeComp_SymbolBonusAECompData;
		public AnimatingAEComposition  pAeComp_SymbolBonusWildAECompData;
		public AnimatingAEComposition  pAeComp_SymbolFSBonusAECompData;
		public AnimatingAEComposition  pAeComp_SymbolBonusHitAECompData;
		public AnimatingAEComposition  pAeComp_SymbolFSBonusHitAECompData;
		public AnimatingAEComposition  pAeComp_SymbolWildAECompData;
		public AnimatingAEComposition  pAeComp_SymbolFSWildYellowAECompData;
		public AnimatingAEComposition  pAeComp_SymbolFSWildBlueAECompData;
		public AnimatingAEComposition  pAeComp_SymbolFSWildGreenAECompData;
		public AnimatingAEComposition  pAeComp_SymbolFSWildPurpleAECompData;
		public AnimatingAEComposition  pAeComp_SymbolFSWildRedAECompData;

		#endregion

		#region PHANTOM SPRITE

		/// <summary>
		/// Two rows of five landing sprites each. Row 1 is built from the base-game bonus hit
		/// composition and row 0 from the free-spin one.
		/// </summary>
		public PhantomSprite[][]		pSprites_BonusSymbolLanding				= new PhantomSprite[2][];
		/// <summary>
		/// Nine help-screen pages, filled by name from HelpScreen_Help1 through HelpScreen_Help9.
		/// </summary>
		public PhantomSprite[]			pSprites_HelpScreens					= new PhantomSprite[9];

		public PhantomSprite			pSprite_AllLinePayInfoText;
		public PhantomSprite			pSprite_FSReelFrame;
		public PhantomSprite			pSprite_FSReelPlate;
		public PhantomSprite			pSprite_PickBG;
		public PhantomSprite			pSprite_ReelFrame;
		public PhantomSprite			pSprite_ReelPlate;
		public PhantomSprite			pSprite_Retrigger;

		

		#endregion

		#region PHANTOM SPRITE

		/// <summary>
		/// The pick-screen arrays share indices 0–4 with pPickCardColors and GetButtonRect, so a
		/// card, its glow and its tint all sit at the same button rect.
		/// </summary>
		public PhantomSprite[]			pSprites_PickCards						= new PhantomSprite[5];
		public PhantomSprite[]			pSprites_PickCardGlow					= new PhantomSprite[5];
		public PhantomSprite[]			pSprites_BonusTitle						= new PhantomSprite[3];

		#endregion

		#region PHANTOM FONT

		public PhantomFont				pFont_AllLinePayMultiFont;
		public PhantomFont				pFont_RetriggerFont;

		#endregion

		#region PHANTOM SAMPLE

		public PhantomSample		    pSample_FortuneIntro;
		public PhantomSample 			pSample_FortuneIntroLoop;
		public PhantomSample			pSample_FortuneOutro;
		public PhantomSample			pSample_FreeSpinChoose;
		public PhantomSample			pSample_GThreeTone;
		public PhantomSample			pSample_CThreeTone;
		public PhantomSample			pSample_CFourTone;
		/// <summary>
		/// Holds the same three sample references as the C3, G3 and C4 fields, in that order, so a
		/// tone can be chosen by index.
		/// </summary>
		public PhantomSample[]			pSample_MultiplierSelectTones;
		public PhantomSample		    pSample_WishingYouIntro;
		#endregion

		#region OTHER

		public CoordLoader	pCoordLoader_WishingYouFortunes;
		public MathLoader	pMathLoader_WishingYouFortunes;

		/// <summary>
		/// Tint for each pick card, index-matched to pSprites_PickCards. Each channel is written as
		/// a 0–255 value divided by 255; for example, 135f / 255f ≈ 0.529.
		/// </summary>
		private PhantomColor[]			pPickCardColors				= new PhantomColor[5];

		#endregion

		/// <summary>
		/// Passes the bundle and stage size straight to the base map, together with a fixed true
		/// flag. All per-game loading is done in InitializeAssets.
		/// </summary>
		public WishingYouFortunesAssetMap (PhantomAssetBundle pBundle, int stageWidth, int stageHeight) 
		: base (pBundle, stageWidth, stageHeight, true) {}
		
		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			
			// Pairs the free-spin E symbol composition name with its attach-instruction definition
			// name. The same two names are fetched directly from the bundle at the end of this
			// method.
			aeCompSpecialInstructions.Add("SymbolFSEAECompData", "SymbolE_FS_AEAttachInstructions");

			// The coordinate loader must be assigned before InitPickemSprites runs. Card, glow and
			// title placement all read rects from it through GetButtonRect and GetRect.
			pCoordLoader_WishingYouFortunes = GetCoordLoader("WishingYouFortuneCoords");
			pMathLoader_WishingYouFortunes = GetMathLoader();

			// Each scenario composition is looked up twice: once into this array and again into
			// its named field further down.
			pAeComps_WildSymbolColors[0] = GetAeComposition("SymbolFSWildYellowAECompData");
			pAeComps_WildSymbolColors[1] = GetAeComposition("SymbolFSWildBlueAECompData");
			pAeComps_WildSymbolColors[2] = GetAeComposition("SymbolFSWildGreenAECompData");
			pAeComps_WildSymbolColors[3] = GetAeComposition("SymbolFSWildPurpleAECompData");
			pAeComps_WildSymbolColors[4] = GetAeComposition("SymbolFSWildRedAECompData");

			pAeComp_SymbolBonusAECompData = GetAeComposition("SymbolBonusAECompData");
			pAeComp_SymbolBonusWildAECompData = GetAeComposition("SymbolBonusWildAECompData");
			pAeComp_SymbolFSBonusAECompData = GetAeComposition("SymbolFSBonusAECompData");
			pAeComp_SymbolWildAECompData = GetAeComposition("SymbolWildAECompData");
			pAeComp_SymbolBonusHitAECompData = GetAeComposition("SymbolBonusHitAECompData");
			pAeComp_SymbolFSBonusHitAECompData = GetAeComposition("SymbolFSBonusHitAECompData");
			pAeComp_SymbolFSWildYellowAECompData = GetAeComposition("SymbolFSWildYellowAECompData");
			pAeComp_SymbolFSWildBlueAECompData = GetAeComposition("SymbolFSWildBlueAECompData");
			pAeComp_SymbolFSWildGreenAECompData = GetAeComposition("SymbolFSWildGreenAECompData");
			pAeComp_SymbolFSWildPurpleAECompData = GetAeComposition("SymbolFSWildPurpleAECompData");
			pAeComp_SymbolFSWildRedAECompData = GetAeComposition("SymbolFSWildRedAECompData");

			// On the main reels, ids 1–11 get the SymbolA–SymbolK tile maps, ids 0, 12, 13, 16 and
			// 17 get entries with no tile map, and 14 and 15 stay null. On the free reels, ids
			// 1–11 get SymbolFSA–SymbolFSK, ids 0 and 12 get entries with no tile map, and 13–15
			// stay null.
			pAnimTileMap_MainStaticSymbols = new AnimatingTileMap[18];
			pAnimTileMap_FreeStaticSymbols = new AnimatingTileMap[16];

			pAnimTileMap_MainStaticSymbols[ 12 ] = new AnimatingTileMap(null, null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 1 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolA" }), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 2 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolB" }), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 3 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolC" }), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 4 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolD" }), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 5 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolE" }), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 6 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolF" }), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 7 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolG" }), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 8 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolH" }), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 9 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolI" }), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 10 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolJ" }), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 11 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolK" }), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 0 ] = new AnimatingTileMap(null, null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 13 ] = new AnimatingTileMap(null, null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 16 ] = new AnimatingTileMap(null, null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[ 17 ] = new AnimatingTileMap(null, null, 0, 0, 0, 16);

			pAnimTileMap_FreeStaticSymbols[ 12 ] = new AnimatingTileMap(null, null, 0, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[ 1 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolFSA" }), null, 0, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[ 2 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolFSB" }), null, 0, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[ 3 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolFSC" }), null, 0, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[ 4 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolFSD" }), null, 0, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[ 5 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolFSE" }), null, 0, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[ 6 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolFSF" }), null, 0, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[ 7 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolFSG" }), null, 0, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[ 8 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolFSH" }), null, 0, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[ 9 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolFSI" }), null, 0, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[ 10 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolFSJ" }), null, 0, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[ 11 ] = new AnimatingTileMap(GetPhantomTileMap(new string[]{ "SymbolFSK" }), null, 0, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[ 0 ] = new AnimatingTileMap(null, null, 0, 0, 0, 16);

			// Page names are 1-based while the array is 0-based. So i = 0 loads
			// "HelpScreen_Help1_AECompData" and i = 8 loads "HelpScreen_Help9_AECompData".
			for (int i = 0; i < 9; ++i)
			{
				pSprites_HelpScreens[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("HelpScreen_Help" + (i + 1) + "_AECompData"), new PhantomPoint(), 1);
			}
			
			// Relies on the two bonus-hit composition fields assigned above. Each of the ten
			// landing sprites is built from its own Clone() result rather than from the field
			// itself.
			for (int i = 0; i < pSprites_BonusSymbolLanding.Length; ++i)
			{
				pSprites_BonusSymbolLanding[i] = new PhantomSprite[5];
				
				for (int j = 0; j < pSprites_BonusSymbolLanding[i].Length; ++j)
				{
					AnimatingAEComposition comp = null;

					// Row 1 takes the base-game hit animation; row 0 takes the free-spin one.
					if (i == 1)
					{
						comp = pAeComp_SymbolBonusHitAECompData.Clone();
					}
					else
					{
						comp = pAeComp_SymbolFSBonusHitAECompData.Clone();
					}
					
					pSprites_BonusSymbolLanding[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(comp, GetCenterScreen(), 0);
				}
			}

			// Needs pCoordLoader_WishingYouFortunes, which is set near the top of this method.
			InitPickemSprites();

			// These pieces are all anchored at GetCenterScreen(). The reel frame and plate pass 1
			// as the last argument, where the others pass 0.
			pSprite_AllLinePayInfoText = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("AllLinePayInfoTextAECompData"), GetCenterScreen(), 0);
			pSprite_FSReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("FSReelFrameAECompData"), GetCenterScreen(), 0);
			pSprite_FSReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("FSReelPlateAECompData"), GetCenterScreen(), 0);
			pSprite_PickBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("PickBGAECompData"), GetCenterScreen(), 0);
			pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("ReelFrameAECompData"), GetCenterScreen(), 1);
			pSprite_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("ReelPlateAECompData"), GetCenterScreen(), 1);
			pSprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("RetriggerAECompData"), GetCenterScreen(), 0);
			
			// Both fonts come from the same Font1 source and are told apart only by their name
			// prefix.
			pFont_AllLinePayMultiFont = GetPhantomFont("Font1", "AllLinePayMultiFont_");
			pFont_RetriggerFont = GetPhantomFont("Font1", "RetriggerFont_");


			pSample_FortuneIntro = GetPhantomSample("FortuneIntro", true);
			pSample_FortuneIntroLoop = GetPhantomSample("FortuneIntroLoop", true);
			pSample_FortuneOutro = GetPhantomSample("FortuneOutro", true);
			pSample_FreeSpinChoose = GetPhantomSample("FreeSpinChoose", true);
			pSample_GThreeTone = GetPhantomSample("G3Tone", true);
			pSample_CThreeTone = GetPhantomSample("C3Tone", true);
			pSample_CFourTone = GetPhantomSample("C4Tone", true);
			pSample_WishingYouIntro = GetPhantomSample("WYF_GameIntro", true);

			// This must come after the sample loads: the array takes the field values as they are
			// at this point, so building it earlier would store the fields' unassigned values.
			pSample_MultiplierSelectTones = new PhantomSample[]{ pSample_CThreeTone, pSample_GThreeTone, pSample_CFourTone };

			
			bundle.GetAnimatingAeCompositionInstructionDef("SymbolE_FS_AEAttachInstructions");
			bundle.GetAnimatingAeCompositionDef("SymbolFSEAECompData");
			bundle.GetParticleSystemDef("SymbolFSEParticle");
		}
		
		/// <summary>
		/// Builds the five pick cards, their tinted glows and the three-word bonus title, all
		/// placed through the coordinate loader. The card, glow and colour arrays share indices
		/// 0–4.
		/// </summary>
		private void InitPickemSprites()
		{
			string[] pickCardGlowPartNames = {
				"PickWindowGlowTopBlue",
				"PickWindowGlowTopBlue",
				"PickWindowGlowBottomBlue",
				"PickWindowGlowBottomBlue"
			};

			// The colour order matches the card textures below: index 0 pairs with
			// PickWindowYellow, and so on through index 4 with PickWindowRed.
			pPickCardColors[0] = new PhantomColor(135f / 255f, 69f / 255f, 0f, 1f);
			pPickCardColors[1] = new PhantomColor(6f / 255f, 37f / 255f, 109f / 255f, 1f);
			pPickCardColors[2] = new PhantomColor(56f / 255f, 104f / 255f, 5f / 255f, 1f);
			pPickCardColors[3] = new PhantomColor(57f / 255f, 3f / 255f, 121f / 255f, 1f);
			pPickCardColors[4] = new PhantomColor(116f / 255f, 7f / 255f, 7f / 255f, 1f);
			
			// GetButtonRect(i) maps card i to coordinate rect i + 3; for example, card 2 is
			// centred on rect 5.
			pSprites_PickCards[0] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("PickWindowYellow"), GetButtonRect(0).Center());
			pSprites_PickCards[1] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("PickWindowBlue"), GetButtonRect(1).Center());
			pSprites_PickCards[2] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("PickWindowGreen"), GetButtonRect(2).Center());
			pSprites_PickCards[3] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("PickWindowPurple"), GetButtonRect(3).Center());
			pSprites_PickCards[4] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("PickWindowRed"), GetButtonRect(4).Center());
			
			// Each card's glow starts from a fresh Clone() of the glow composition before its
			// layers are replaced and tinted.
			for (int i = 0; i < pSprites_PickCardGlow.Length; ++i)
			{
				AnimatingAEComposition comp = GetAeComposition("PickWindowGlowAECompData").Clone();
				
				// Layers 0–3 are replaced in order by the four named parts, each as a new texture
				// sprite. Every layer is tinted with this card's colour, so all four glow layers
				// of card 4 take pPickCardColors[4].
				for (int j = 0; j < pickCardGlowPartNames.Length; ++j)
				{
					PhantomSprite bottomGlow = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON(pickCardGlowPartNames[j]));
					comp.ReplaceLayerWithPhantomSprite(j, bottomGlow, false);
					comp.SetColorForLayer(j, pPickCardColors[i]);
				}
				
				pSprites_PickCardGlow[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(comp, GetButtonRect(i).Center());
			}

			// The title words use rects in reverse order: Choose at rect 2, Your at rect 1 and
			// Bonus at rect 0.
			pSprites_BonusTitle[0] = PhantomSpriteFactory.CreateTextureSprite(
				this.GetPhantomTextureFromJSON("Choose"), this.pCoordLoader_WishingYouFortunes.GetRect(2).Center());
			pSprites_BonusTitle[1] = PhantomSpriteFactory.CreateTextureSprite(
				this.GetPhantomTextureFromJSON("Your"), this.pCoordLoader_WishingYouFortunes.GetRect(1).Center());
			pSprites_BonusTitle[2] = PhantomSpriteFactory.CreateTextureSprite(
				this.GetPhantomTextureFromJSON("Bonus"), this.pCoordLoader_WishingYouFortunes.GetRect(0).Center());
		}

		/// <summary>
		/// Builds a new tile map for the scenario's wild on each call, using the same named tile
		/// for both tile-map arguments. Scenarios 1–4 pick blue, green, purple and red; 0 and any
		/// other value fall to yellow, so 7 gives SymbolFSWildYellow.
		/// </summary>
		public AnimatingTileMap GetTigerForFSScenario(int iFScenario)
		{
			string tile = null;
			switch (iFScenario)
			{
			default:
				tile = "SymbolFSWildYellow";
				break;
			case 1:
				tile = "SymbolFSWildBlue";
				break;
			case 2:
				tile = "SymbolFSWildGreen";
				break;
			case 3:
				tile = "SymbolFSWildPurple";
				break;
			case 4:
				tile = "SymbolFSWildRed";
				break;
			}
			return new AnimatingTileMap(GetPhantomTileMap(new string[]{ tile }), GetPhantomTileMap(new string[]{ tile }), 0, 0, 0, 16);
		}

		/// <summary>
		/// Returns the scenario's wild composition with layer 2 tinted and a relative clip rect
		/// taken from coordinate rect 14. Scenarios 0–3 pick yellow, blue, green and purple; 4 and
		/// any other value fall to red, so -1 gives SymbolFSWildRedAECompData.
		/// </summary>
		public AnimatingAEComposition GetTigerAEForFSScenario(int iFSScenario)
		{
			var comp = default(AnimatingAEComposition);
			switch (iFSScenario)
			{
				case 0:
					comp = GetAeComposition("SymbolFSWildYellowAECompData");
					comp.SetColorForLayer(2, new PhantomColor(1f, 1f, 0f));
					break;
				case 1:
					comp = GetAeComposition("SymbolFSWildBlueAECompData");
					comp.SetColorForLayer(2, new PhantomColor(0f, 182f / 255f, 1f));
					break;
				case 2:
					comp = GetAeComposition("SymbolFSWildGreenAECompData");
					comp.SetColorForLayer(2, new PhantomColor(0f, 1f, 0f));
					break;
				case 3:
					comp = GetAeComposition("SymbolFSWildPurpleAECompData");
					comp.SetColorForLayer(2, new PhantomColor(156f / 255f, 0f, 250f / 255f));
					break;
				default:
					comp = GetAeComposition("SymbolFSWildRedAECompData");
					comp.SetColorForLayer(2, new PhantomColor(1f, 0f, 0f));
					break;
			}

			// Clipping is set only when a composition came back. Relative clipping is switched on
			// before the rect is created from coordinate rect 14.
			if (comp != null)
			{
				comp.SetRelativeClipRect(true);
				PhantomRect rect = pCoordLoader_WishingYouFortunes.GetRect(14);
				comp.CreateRelativeClipRect(rect);
			}

			return comp;
		}
		
		/// <summary>
		/// Returns a new point on each call, so no two callers share an instance.
		/// </summary>
		public PhantomPoint GetCenterScreen()
		{
			return new PhantomPoint(0.5f, 0.5f);
		}

		/// <summary>
		/// True selects the base-game shadow texture; false selects the free-spin one.
		/// </summary>
		public PhantomTexture GetShadowTextureForPaylinerenderer(bool bIsBaseSet)
		{
			return bIsBaseSet ? GetPhantomTextureFromJSON("SymbolShadow") : GetPhantomTextureFromJSON("SymbolFSShadow");
		}

		/// <summary>
		/// Indices 0–4 map to coordinate rects 3–7. Index 5 maps to rect 3, the same as index 0,
		/// and any other index returns a default PhantomRect.
		/// </summary>
		public PhantomRect GetButtonRect(int index)
		{
			switch (index)
			{
			case 0:
				return pCoordLoader_WishingYouFortunes.GetRect(3);
			case 1:
				return pCoordLoader_WishingYouFortunes.GetRect(4);
			case 2:
				return pCoordLoader_WishingYouFortunes.GetRect(5);
			case 3:
				return pCoordLoader_WishingYouFortunes.GetRect(6);
			case 4:
				return pCoordLoader_WishingYouFortunes.GetRect(7);
			case 5:
				return pCoordLoader_WishingYouFortunes.GetRect(3);
			}
			return new PhantomRect();
		}
	}
}
