/*
 * Loads, by name, the tilemaps, textures, particle systems, fonts and sound samples for one slot
 * game and keeps them in public fields for other code to read. InitializeAssets overrides a
 * base-class hook, and it does all the work. It first builds ordered lists of frame names, then
 * passes each list to GetPhantomTileMap. After that it loads the single textures, particle
 * systems, fonts and samples one by one. Until it runs, each field keeps its initial value: null,
 * or an array of nulls.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OBDERELReelBoost
{
		public class OBDERELReelBoostAssetMap : AssetMap
		{
				#region For Each Mutation
							
				//Texture
				public PhantomTexture pTexture_BigWinBackground = null;
				/// <summary>
				/// Loaded in InitializeAssets through GetPhantomTextureFromJSON, so they stay null
				/// until that method has run.
				/// </summary>
				public PhantomTexture pTexture_FSAwarded = null;
				public PhantomTexture pTexture_TallyFrame = null;
				public PhantomTexture pTexture_CreditsWonTally = null;
				public PhantomTexture pTexture_MoreSpinsAwarded = null;		
				
				// Paychart navigation button textures
				public PhantomTexture[] pTexture_PaychartNavigationButtons_Previous = new PhantomTexture[4];
				/// <summary>
				/// Each of the three navigation arrays is allocated with four slots, and
				/// InitializeAssets loads the matching named texture into slots 0 and 1.
				/// </summary>
				public PhantomTexture[] pTexture_PaychartNavigationButtons_ReturnToGame = new PhantomTexture[4];
				public PhantomTexture[] pTexture_PaychartNavigationButtons_Next = new PhantomTexture[4];
				#endregion
				
				
				#region Shared Reel Assets
				
				
				#region For Each Mutation
				
				
										
							
				//Tilemaps
				public PhantomTileMap pTilemap_PayDetailsGfx = null;
				/// <summary>
				/// Each tilemap is built from a list of frame names, and the order of that list is
				/// the frame order given to GetPhantomTileMap.
				/// </summary>
				public PhantomTileMap pTilemap_HeatMeter = null;
				public PhantomTileMap pTilemap_HeatMeterSparkle = null;
				public PhantomTileMap pTilemap_MainStaticSymbols = null;
				public PhantomTileMap pTilemap_FSButton = null;
				public PhantomTileMap pTilemap_BigWinMeter = null;
				public PhantomTileMap pTilemap_GlowFrames_01 = null;
				public PhantomTileMap pTilemap_GlowFrames_02 = null;
				public PhantomTileMap pTilemap_GlowFrames_03 = null;
				public PhantomTileMap pTilemap_GlowFrames_04 = null;
				public PhantomTileMap pTilemap_GlowFrames_05 = null;
				public PhantomTileMap pTilemap_GlowFrames_06 = null;
				
				// Animating Tilemap
				public AnimatingTileMap[] pAnimTilemap_Main = null;
				public AnimatingTileMap[] pAnimTilemap_Small = null;
				public AnimatingTileMap[] pAnimTilemap_Free = null;				
				#endregion
				
				
				//FX
				#region For Each Mutation
				public PhantomFont pFont_WhiteFontImpact22;
				/// <summary>
				/// These font and particle fields have no initializer, so as reference fields they
				/// default to null until InitializeAssets assigns them.
				/// </summary>
				public PhantomFont pFont_WhiteFontBlackStroke42;
				public PhantomFont pFont_BlueFontImpact20;
				public PhantomFont pFont_BlueFontImpact42;
				public PhantomFont pFont_BlueFontImpact42Scaled;
				public PhantomFont pFont_YellowFontBlackStroke14;
				public PhantomFont pFont_YellowFontImpact85;
				public PhantomFont pFont_YellowFontImpact90;
				public PhantomFont pFont_GoldFontImpact125;

				// Particles
				public PhantomParticleSystem pParticleCoins;
				public PhantomParticleSystem pParticleGems;
				public PhantomParticleSystem pParticleStars;
				
				//Sounds
				#region For Each Mutation
				public PhantomSample pSample_4_OF_6_OF_A_KIND = null;
				/// <summary>
				/// Each sample is loaded by a name equal to the part of its field name after
				/// "pSample_", with true passed as the second argument every time.
				/// </summary>
				public PhantomSample pSample_6_OF_A_KIND = null;
				public PhantomSample pSample_ANTICIPATION = null;
				public PhantomSample pSample_GPlus2Anticipation2 = null;
				public PhantomSample pSample_GPlus2Anticipation2SymbolLands = null;
				public PhantomSample pSample_GPlus2AnticStretched = null;
				public PhantomSample pSample_GPlus2ProgressiveHit = null;
				public PhantomSample pSample_HEATSHIELD_BLUE = null;
				public PhantomSample pSample_HEATSHIELD_END = null;
				public PhantomSample pSample_HEATSHIELD_GREEN = null;
				public PhantomSample pSample_HEATSHIELD_ORANGE = null;
				public PhantomSample pSample_HEATSHIELD_RED = null;
				public PhantomSample pSample_HEATSHIELD_YELLOW = null;
				public PhantomSample pSample_MegaWinStinger = null;
				public PhantomSample pSample_REVISEDBigWinwFX = null;
				public PhantomSample pSample_REVISEDMegaWinwFX = null;
				public PhantomSample pSample_REVISEDSuperWinwFX = null;
				public PhantomSample pSample_RocketLaunch1wWhistle = null;
				public PhantomSample pSample_RocketLaunch2 = null;
				public PhantomSample pSample_RocketLaunch2wWhistle = null;
				public PhantomSample pSample_RocketLaunch3wWhistle = null;
				public PhantomSample pSample_StartButton = null;
				public PhantomSample pSample_SuperWinStinger = null;
				public PhantomSample pSample_SymbolTransition = null;
				/// <summary>
				/// Both arrays have eight slots, and the loop at the end of InitializeAssets fills
				/// all of them, so its bound of 8 must match this length.
				/// </summary>
				public PhantomSample[] pSample_BangUps = new PhantomSample[8];
				public PhantomSample[] pSample_Stingers = new PhantomSample[8];
				#endregion
							
				#endregion
				#endregion
				
				
				#region Constructor / Destructor / Initializers
				/// <summary>
				/// Forwards the bundle and stage size to the base with a fixed true and does no
				/// work of its own; the asset fields are filled later by InitializeAssets, not
				/// here.
				/// </summary>
				public OBDERELReelBoostAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight):base(pBundle, stageWidth, stageHeight, true)
				{
						
				}
				
				/// <summary>
				/// Every call overwrites each field it assigns, and the name lists are locals that
				/// are rebuilt from scratch on each call.
				/// </summary>
				protected override void InitializeAssets()
				{
						// One counter serves every loop below, and each loop sets its own start
						// value, so the order of the loops does not matter for correctness.
						int iTempCount;
						
						//Tilemaps
						string[] pStringList_HeatMeter = 		{ "HeatMeter3Kind", "HeatMeter4Kind", "HeatMeter5Kind", "HeatMeter6Kind", "HeatMeterBonus", "HeatMeterRainbow"                                                                                                                                                                                                                                                                                                                                                                                    };
						// Sizes fix the frame counts: 41 sparkle frames, 21 frames in each of the
						// six glow lists, 3 big win meter frames and 4 button frames.
						string[] pStringList_HeatMeterSparkle = new string[41];
						string[] pStringList_PayDetailsGfx = 	{ "Lines", "3OfAKind", "4OfAKind", "5OfAKind", "6OfAKind", "FreeSpin", "FreeSpins"                                                                                                                                                                                                                                                                                                                                                                                       };
						string[] pStringList_BigWinMeter = new string[3];
						string[] pStringList_GlowFrames_01 = new string[21];
						string[] pStringList_GlowFrames_02 = new string[21];
						string[] pStringList_GlowFrames_03 = new string[21];
						string[] pStringList_GlowFrames_04 = new string[21];
						string[] pStringList_GlowFrames_05 = new string[21];
						string[] pStringList_GlowFrames_06 = new string[21];
						string[] pStringList_FSButton = new string[4];
						
						// BigWinMeter
						for(iTempCount = 0;iTempCount < 3;iTempCount++)
						{
								// The literal "0" in front of a number from 1 to 3 gives
								// BigWinMeter_01 to BigWinMeter_03; this padding is right only
								// while the count stays below 10.
								pStringList_BigWinMeter[iTempCount] = "BigWinMeter_0" + (iTempCount + 1).ToString();
						}
						
						// Covers the one-digit frame numbers, which get a leading "0": index 0
						// becomes "_01" and index 8 becomes "_09", for the sparkle list and all
						// six glow lists at once.
						for(iTempCount = 0;iTempCount < 9;iTempCount++)
						{
								pStringList_HeatMeterSparkle[iTempCount] 	= "HeatMeterSparkle_0" + (iTempCount + 1).ToString();
								pStringList_GlowFrames_01[iTempCount] 		= "ReelGlowFrame01_0" + (iTempCount + 1).ToString();
								pStringList_GlowFrames_02[iTempCount] 		= "ReelGlowFrame02_0" + (iTempCount + 1).ToString();
								pStringList_GlowFrames_03[iTempCount] 		= "ReelGlowFrame03_0" + (iTempCount + 1).ToString();
								pStringList_GlowFrames_04[iTempCount] 		= "ReelGlowFrame04_0" + (iTempCount + 1).ToString();
								pStringList_GlowFrames_05[iTempCount] 		= "ReelGlowFrame05_0" + (iTempCount + 1).ToString();
								pStringList_GlowFrames_06[iTempCount] 		= "ReelGlowFrame06_0" + (iTempCount + 1).ToString();
						}
						
						// Starts at index 9 with no padding, so index 9 becomes
						// "HeatMeterSparkle_10" and index 40 becomes "HeatMeterSparkle_41".
						// Together with the loop above, this fills every slot exactly once; any
						// gap would leave null names in the list given to GetPhantomTileMap.
						for(iTempCount = 9;iTempCount < 41;iTempCount++)
						{
								pStringList_HeatMeterSparkle[iTempCount] = "HeatMeterSparkle_" + (iTempCount + 1).ToString();
						}
						
						for(iTempCount = 0;iTempCount < 4;iTempCount++)
						{
								// Button frame names are not padded: TouchToStart_1 through
								// TouchToStart_4.
								pStringList_FSButton[iTempCount] = "TouchToStart_" + (iTempCount + 1).ToString();
						}
						
						// Uses the same split as the sparkle list: indices 9 to 20 become "_10" to
						// "_21" for each glow list, completing all 21 slots.
						for(iTempCount = 9;iTempCount < 21;iTempCount++)
						{
								pStringList_GlowFrames_01[iTempCount] = "ReelGlowFrame01_" + (iTempCount + 1).ToString();
								pStringList_GlowFrames_02[iTempCount] = "ReelGlowFrame02_" + (iTempCount + 1).ToString();
								pStringList_GlowFrames_03[iTempCount] = "ReelGlowFrame03_" + (iTempCount + 1).ToString();
								pStringList_GlowFrames_04[iTempCount] = "ReelGlowFrame04_" + (iTempCount + 1).ToString();
								pStringList_GlowFrames_05[iTempCount] = "ReelGlowFrame05_" + (iTempCount + 1).ToString();
								pStringList_GlowFrames_06[iTempCount] = "ReelGlowFrame06_" + (iTempCount + 1).ToString();
						}
						
						// Every name list is complete by this point, so each tilemap receives its
						// frames in ascending number order.
						pTilemap_PayDetailsGfx 			 = this.GetPhantomTileMap( pStringList_PayDetailsGfx );
						pTilemap_HeatMeter 				 = this.GetPhantomTileMap( pStringList_HeatMeter );
						pTilemap_BigWinMeter 			 = this.GetPhantomTileMap( pStringList_BigWinMeter );
						pTilemap_HeatMeterSparkle 		 = this.GetPhantomTileMap( pStringList_HeatMeterSparkle );
						pTilemap_FSButton 				 = this.GetPhantomTileMap( pStringList_FSButton );
						pTilemap_GlowFrames_01 			 = this.GetPhantomTileMap( pStringList_GlowFrames_01 );
						pTilemap_GlowFrames_02 			 = this.GetPhantomTileMap( pStringList_GlowFrames_02 );
						pTilemap_GlowFrames_03 			 = this.GetPhantomTileMap( pStringList_GlowFrames_03 );
						pTilemap_GlowFrames_04 			 = this.GetPhantomTileMap( pStringList_GlowFrames_04 );
						pTilemap_GlowFrames_05 			 = this.GetPhantomTileMap( pStringList_GlowFrames_05 );
						pTilemap_GlowFrames_06 			 = this.GetPhantomTileMap( pStringList_GlowFrames_06 );
						
						//Shared
						pTexture_BigWinBackground = this.GetPhantomTexture("BigWinReelPlate", 0.75f, 0.8333333f, new PhantomRect(0.0f, 0.0f, 0.9375f, 0.5859375f));
						
						//Paychart navigation
						pTexture_PaychartNavigationButtons_Previous[0] = this.GetPhantomTextureFromJSON("PreviousPage");
						// Slots 0 and 1 get the same name, so each pair comes from two separate
						// calls with identical arguments.
						pTexture_PaychartNavigationButtons_Previous[1] = this.GetPhantomTextureFromJSON("PreviousPage");
						pTexture_PaychartNavigationButtons_ReturnToGame[0] = this.GetPhantomTextureFromJSON("ReturnToGame");
						pTexture_PaychartNavigationButtons_ReturnToGame[1] = this.GetPhantomTextureFromJSON("ReturnToGame");
						pTexture_PaychartNavigationButtons_Next[0] = this.GetPhantomTextureFromJSON("NextPage");
						pTexture_PaychartNavigationButtons_Next[1] = this.GetPhantomTextureFromJSON("NextPage");

						//New
						pTexture_FSAwarded = this.GetPhantomTextureFromJSON("FSAwarded");
						pTexture_TallyFrame = this.GetPhantomTextureFromJSON("TallyFrame");
						pTexture_CreditsWonTally = this.GetPhantomTextureFromJSON("CreditsWonTally");
						pTexture_MoreSpinsAwarded = this.GetPhantomTextureFromJSON("MoreSpinsAwarded");

						//Particles
						pParticleCoins = this.GetParticleSystem("BigWinCoins");
						pParticleGems = this.GetParticleSystem("BigWinGems");
						pParticleStars = this.GetParticleSystem("BigWinStar");

						//Font
						pFont_WhiteFontImpact22 = GetPhantomFont("FontOne1", "IMPACT22pxWHITE_");
						// The field names do not always match the loaded entry. For example,
						// pFont_WhiteFontBlackStroke42 reads "IMPACT42pxWHITEWHITEOL_", and the
						// Yellow 85 and 90 fonts read "YELLOWREDOL_" entries, so go by the strings
						// when changing them. Every font but the last reads from "FontOne1";
						// pFont_GoldFontImpact125 reads from "FontTwo1".
						pFont_WhiteFontBlackStroke42 = GetPhantomFont("FontOne1", "IMPACT42pxWHITEWHITEOL_");
						pFont_BlueFontImpact20 = GetPhantomFont("FontOne1", "IMPACT20pxBLUE_");
						pFont_BlueFontImpact42 = GetPhantomFont("FontOne1", "IMPACT42pxBLUEBLUEOL_");
						pFont_BlueFontImpact42Scaled = GetPhantomFont("FontOne1", "IMPACT42pxBLUEBLUEOLSCL_");
						pFont_YellowFontBlackStroke14 = GetPhantomFont("FontOne1", "ARIALBLACK14pxYELLOWBLACKOL_");
						pFont_YellowFontImpact85 = GetPhantomFont("FontOne1", "IMPACT85pxYELLOWREDOL_");
						pFont_YellowFontImpact90 = GetPhantomFont("FontOne1", "IMPACT90pxYELLOWREDOL_");
						pFont_GoldFontImpact125 = GetPhantomFont("FontTwo1", "IMPACT125pxGOLD_"); 
						
						//Sample
						pSample_4_OF_6_OF_A_KIND = this.GetPhantomSample("4_OF_6_OF_A_KIND", true);
						pSample_6_OF_A_KIND = this.GetPhantomSample("6_OF_A_KIND", true);
						pSample_ANTICIPATION = this.GetPhantomSample("ANTICIPATION", true);
						pSample_GPlus2Anticipation2 = this.GetPhantomSample("GPlus2Anticipation2", true);
						pSample_GPlus2Anticipation2SymbolLands = this.GetPhantomSample("GPlus2Anticipation2SymbolLands", true);
						pSample_GPlus2AnticStretched = this.GetPhantomSample("GPlus2AnticStretched", true);
						pSample_GPlus2ProgressiveHit = this.GetPhantomSample("GPlus2ProgressiveHit", true);
						pSample_HEATSHIELD_BLUE = this.GetPhantomSample("HEATSHIELD_BLUE", true);
						pSample_HEATSHIELD_END = this.GetPhantomSample("HEATSHIELD_END", true);
						pSample_HEATSHIELD_GREEN = this.GetPhantomSample("HEATSHIELD_GREEN", true);
						pSample_HEATSHIELD_ORANGE = this.GetPhantomSample("HEATSHIELD_ORANGE", true);
						pSample_HEATSHIELD_RED = this.GetPhantomSample("HEATSHIELD_RED", true);
						pSample_HEATSHIELD_YELLOW = this.GetPhantomSample("HEATSHIELD_YELLOW", true);
						pSample_MegaWinStinger = this.GetPhantomSample("MegaWinStinger", true);
						pSample_REVISEDBigWinwFX = this.GetPhantomSample("REVISEDBigWinwFX", true);
						pSample_REVISEDMegaWinwFX = this.GetPhantomSample("REVISEDMegaWinwFX", true);
						pSample_REVISEDSuperWinwFX = this.GetPhantomSample("REVISEDSuperWinwFX", true);
						pSample_RocketLaunch1wWhistle = this.GetPhantomSample("RocketLaunch1wWhistle", true);
						pSample_RocketLaunch2 = this.GetPhantomSample("RocketLaunch2", true);
						pSample_RocketLaunch2wWhistle = this.GetPhantomSample("RocketLaunch2wWhistle", true);
						pSample_RocketLaunch3wWhistle = this.GetPhantomSample("RocketLaunch3wWhistle", true);
						pSample_StartButton = this.GetPhantomSample("StartButton", true);
						pSample_SuperWinStinger = this.GetPhantomSample("SuperWinStinger", true);
						pSample_SymbolTransition = this.GetPhantomSample("SymbolTransition", true);
						
						for(iTempCount = 0;iTempCount < 8;iTempCount++)
						{								
								// Builds unpadded names, Bangup1 to Bangup8 and Stinger1 to
								// Stinger8, so array index i holds the sample numbered i + 1.
								pSample_BangUps[iTempCount] = this.GetPhantomSample("Bangup" + (iTempCount + 1).ToString(), true);
								pSample_Stingers[iTempCount] = this.GetPhantomSample("Stinger" + (iTempCount + 1).ToString(), true);
						}
						
				}
				#endregion
		}
}
