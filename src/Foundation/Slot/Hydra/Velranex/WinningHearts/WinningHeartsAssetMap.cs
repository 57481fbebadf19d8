/*
 * Loads and wires up the art, particle, font, sound and coordinate assets for one slot game, then
 * hands out sprites built from them. InitializeAssets runs the base setup first and then fills the
 * fields; every getter below reads those fields, so it must have run before them. Payline
 * animations and particle sprites are built once, five per symbol (one per reel index 0–4), and
 * looked up by symbol ID. Most other getters fetch a composition on each call, replace numbered
 * layers with particle, number or font sprites, and wrap it in an animating sprite.
 */
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WinningHearts
{
	public class WinningHeartsAssetMap : AssetMap
	{
		/// <summary>
		/// The constructor body is empty; all loading happens in InitializeAssets.
		/// </summary>
		public WinningHeartsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Order matters here: particle systems are fetched before the compositions that clone
		/// them, and the coord loader comes before rect 8 is used to size the tally font sprite.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			// One counter reused by several loops below, each of which resets it.
			int i = 1;
			string[] frameNames = new string[]
			{
				"Symbol_2x"
			};
			string[] frameNames2 = new string[]
			{
				"Symbol_5x"
			};
			string[] frameNames3 = new string[]
			{
				"Symbol_Bonus"
			};
			string[] frameNames4 = new string[]
			{
				"Symbol_A"
			};
			// Both tables have 13 slots, indexes 0–12; the free table is allocated here but none
			// of its slots is filled.
			this.pAnimTileMap_MainStaticSymbols = new AnimatingTileMap[13];
			this.pAnimTileMap_FreeStaticSymbols = new AnimatingTileMap[13];
			this.pAnimTileMap_MainStaticSymbols[1] = new AnimatingTileMap(base.GetPhantomTileMap(frameNames), null, 0, 0, -1, 16f);
			this.pAnimTileMap_MainStaticSymbols[2] = new AnimatingTileMap(base.GetPhantomTileMap(frameNames2), null, 0, 0, -1, 16f);
			// The bonus tile map is kept in pATM_Bonus and also placed in slot 12, so both names
			// refer to the same object.
			this.pATM_Bonus = new AnimatingTileMap(base.GetPhantomTileMap(frameNames3), null, 0, 0, 0, 16f);
			// Slots 3–11 are set null one by one; only 0, 1, 2 and 12 hold tile maps.
			this.pAnimTileMap_MainStaticSymbols[3] = null;
			this.pAnimTileMap_MainStaticSymbols[12] = this.pATM_Bonus;
			this.pAnimTileMap_MainStaticSymbols[4] = null;
			this.pAnimTileMap_MainStaticSymbols[5] = null;
			this.pAnimTileMap_MainStaticSymbols[6] = null;
			this.pAnimTileMap_MainStaticSymbols[7] = null;
			this.pAnimTileMap_MainStaticSymbols[8] = null;
			this.pAnimTileMap_MainStaticSymbols[9] = null;
			this.pAnimTileMap_MainStaticSymbols[10] = null;
			this.pAnimTileMap_MainStaticSymbols[11] = null;
			this.pAnimTileMap_MainStaticSymbols[0] = new AnimatingTileMap(base.GetPhantomTileMap(frameNames4), null, 0, 0, 0, 16f);
			this.pParticleSystem_BigEnding = base.GetParticleSystem("BigEnding");
			this.pParticleSystem_BigHeart = base.GetParticleSystem("BigHeart");
			this.pParticleSystem_BonusLanding = base.GetParticleSystem("BonusLanding");
			this.pParticleSystem_BonusTrigger = base.GetParticleSystem("BonusTrigger");
			this.pParticleSystem_FGShower = base.GetParticleSystem("FGShower");
			this.pParticleSystem_FGTransOut = base.GetParticleSystem("FGTransOut");
			this.pParticleSystem_FiveOfAKind = base.GetParticleSystem("FiveOfAKind");
			this.pParticleSystem_HugeWin = base.GetParticleSystem("HugeWin");
			this.pParticleSystem_LastFreeGame = base.GetParticleSystem("LastFreeGame");
			this.pParticleSystem_MultiplierSym = base.GetParticleSystem("MultiplierSym");
			this.pParticleSystem_Precog = base.GetParticleSystem("Precog");
			this.pParticleSystem_RoyalSparks = base.GetParticleSystem("RoyalSparks");
			this.pParticleSystem_SymAFlare = base.GetParticleSystem("SymAFlare");
			this.pFont_TallyFont = base.GetPhantomFont("Font1", "TallyFont_");
			this.pSample_Set3_AlarmBell = base.GetPhantomSample("Set3_AlarmBell", true);
			this.pSample_Set3_CoinsAndGems = base.GetPhantomSample("Set3_CoinsAndGems", true);
			this.pSample_ST_BG_ReelStop1_4 = base.GetPhantomSample("ST_BG_ReelStop1_4", true);
			this.pSample_WH_5aK = base.GetPhantomSample("WH_5aK", true);
			this.pSample_WH_BG_Ant1 = base.GetPhantomSample("WH_BG_Ant1", true);
			this.pSample_WH_BG_Ant2 = base.GetPhantomSample("WH_BG_Ant2", true);
			this.pSample_WH_BG_Ant3 = base.GetPhantomSample("WH_BG_Ant3", true);
			this.pSample_WH_BG_Ant4 = base.GetPhantomSample("WH_BG_Ant4", true);
			this.pSample_WH_BG_Ant5 = base.GetPhantomSample("WH_BG_Ant5", true);
			// Ant samples in order 1 to 5 at indexes 0 to 4, so index n gives sample n+1.
			this.pSample_Ants = new PhantomSample[]
			{
				this.pSample_WH_BG_Ant1,
				this.pSample_WH_BG_Ant2,
				this.pSample_WH_BG_Ant3,
				this.pSample_WH_BG_Ant4,
				this.pSample_WH_BG_Ant5
			};
			this.pSample_WH_BG_BigWin = base.GetPhantomSample("WH_BG_BigWin", true);
			this.pSample_WH_BG_HugeWin = base.GetPhantomSample("WH_BG_HugeWin", true);
			this.pSample_WH_FG_BigWin = base.GetPhantomSample("WH_FG_BigWin", true);
			this.pSample_WH_FG_CreditStop = base.GetPhantomSample("WH_FG_CreditStop", true);
			this.pSample_WH_FG_CreditSync = base.GetPhantomSample("WH_FG_CreditSync", true);
			this.pSample_WH_FG_HugeWin = base.GetPhantomSample("WH_FG_HugeWin", true);
			this.pSample_WH_FG_LastFG = base.GetPhantomSample("WH_FG_LastFG", true);
			this.pSample_WH_FG_Loop = base.GetPhantomSample("WH_FG_Loop", true);
			this.pSample_WH_FG_ReTrigger_Rack = base.GetPhantomSample("WH_FG_ReTrigger_Rack", true);
			this.pSample_WH_FG_Touch = base.GetPhantomSample("WH_FG_Touch", true);
			this.pSample_WH_FG_TransIn = base.GetPhantomSample("WH_FG_TransIn", true);
			this.pSample_WH_FG_TransOut = base.GetPhantomSample("WH_FG_TransOut", true);
			this.pSample_WH_FG_Wait = base.GetPhantomSample("WH_FG_Wait", true);
			this.pSample_WH_PreCog = base.GetPhantomSample("WH_PreCog", true);
			this.pSample_WH_Shake = base.GetPhantomSample("WH_Shake", true);
			this.pSample_Set3_Coins = base.GetPhantomSample("Set3_Coins", true);
			// These three fields load samples whose names differ from the field names.
			this.pSample_WH_2X = base.GetPhantomSample("ImpT_MultiplierHit_02", true);
			this.pSample_WH_5X = base.GetPhantomSample("ImpT_5X_MultiplierHit_01", true);
			this.pSample_WH_Retrigger = base.GetPhantomSample("ImpT_10FreeGames_01", true);
			// Nine slots: i runs 1 to 9 and writes index i-1, so "ST1_BG_CR1" lands at 0 and
			// "ST1_BG_CR9" at 8.
			this.pSample_CreditRollups = new PhantomSample[9];
			for (i = 1; i < 10; i++)
			{
				this.pSample_CreditRollups[i - 1] = base.GetPhantomSample("ST1_BG_CR" + i.ToString(), true);
			}
			this.pCoordLoader_WinningHearts = base.GetCoordLoader("WinningHeartsCoords");
			this.pMathLoader_WinningHearts = base.GetMathLoader();
			// Five bonus-landing compositions, indexes 0–4, each with layer 1 replaced by a
			// particle sprite made from its own Clone() of the BonusLanding system.
			this.pAEComp_SYM_BonusLanding_AECompData = new AnimatingAEComposition[5];
			for (i = 0; i < 5; i++)
			{
				this.pAEComp_SYM_BonusLanding_AECompData[i] = base.GetAeComposition("SYM_BonusLanding_AECompData");
				this.pAEComp_SYM_BonusLanding_AECompData[i].ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_BonusLanding.Clone(), default(PhantomPoint), 1f, true, true), false);
			}
			this.pAEComp_SYM_BonusTrigger_AECompData = base.GetAeComposition("SYM_BonusTrigger_AECompData");
			this.pAEComp_SYM_B_AECompData = base.GetAeComposition("SYM_B_AECompData");
			this.pAEComp_SYM_C_AECompData = base.GetAeComposition("SYM_C_AECompData");
			this.pAEComp_SYM_D_AECompData = base.GetAeComposition("SYM_D_AECompData");
			this.pAEComp_SYM_E_AECompData = base.GetAeComposition("SYM_E_AECompData");
			this.pAEComp_SYM_F_AECompData = base.GetAeComposition("SYM_F_AECompData");
			this.pAEComp_SYM_G_AECompData = base.GetAeComposition("SYM_G_AECompData");
			this.pAEComp_SYM_H_AECompData = base.GetAeComposition("SYM_H_AECompData");
			this.pAEComp_SYM_I_AECompData = base.GetAeComposition("SYM_I_AECompData");
			this.pAEComp_SYM_J_AECompData = base.GetAeComposition("SYM_J_AECompData");
			// One font sprite, started with empty text; it is inserted into both tally
			// compositions and also returned by pSprite_TallyFont.
			this.pSpriteTallyFont = PhantomSpriteFactory.CreateFontSprite(this.pFont_TallyFont, default(PhantomPoint), 1f, string.Empty, 1f);
			// Text is limited to the width of rect 8 from the WinningHeartsCoords loader.
			this.pSpriteTallyFont.SetDrawWithinWidth(this.pCoordLoader_WinningHearts.GetRect(8).w);
			// Intro number sprites exist only at indexes 5, 8, 10 and 15 of the 16-slot array;
			// every other index stays null.
			this.pSprite_Numbers[5] = PhantomSpriteFactory.CreateTextureSprite(base.GetPhantomTextureFromJSON("FG_5FG"), default(PhantomPoint), 1f);
			this.pSprite_Numbers[8] = PhantomSpriteFactory.CreateTextureSprite(base.GetPhantomTextureFromJSON("FG_8FG"), default(PhantomPoint), 1f);
			this.pSprite_Numbers[10] = PhantomSpriteFactory.CreateTextureSprite(base.GetPhantomTextureFromJSON("FG_10FG"), default(PhantomPoint), 1f);
			this.pSprite_Numbers[15] = PhantomSpriteFactory.CreateTextureSprite(base.GetPhantomTextureFromJSON("FG_15FG"), default(PhantomPoint), 1f);
			// The same four counts, loaded from the "FG_n" textures instead of "FG_nFG", for the
			// retrigger display.
			this.pSrites_NumberForRetrigger[5] = PhantomSpriteFactory.CreateTextureSprite(base.GetPhantomTextureFromJSON("FG_5"), default(PhantomPoint), 1f);
			this.pSrites_NumberForRetrigger[8] = PhantomSpriteFactory.CreateTextureSprite(base.GetPhantomTextureFromJSON("FG_8"), default(PhantomPoint), 1f);
			this.pSrites_NumberForRetrigger[10] = PhantomSpriteFactory.CreateTextureSprite(base.GetPhantomTextureFromJSON("FG_10"), default(PhantomPoint), 1f);
			this.pSrites_NumberForRetrigger[15] = PhantomSpriteFactory.CreateTextureSprite(base.GetPhantomTextureFromJSON("FG_15"), default(PhantomPoint), 1f);
			// The four arrays below are parallel: entry i of each gives a symbol ID, the layer to
			// replace, the particle system for that layer (or null), and the composition name
			// suffix. For example, i = 1 pairs ID 12 with layer 8, the BonusTrigger system and
			// "SYM_BonusTrigger_AECompData".
			int[] symbolIDs = new int[]
			{
				0,
				12,
				1,
				2,
				7,
				8,
				9,
				10,
				11
			};
			int[] particleLayers = new int[]
			{
				1,
				8,
				3,
				3,
				2,
				2,
				2,
				2,
				2
			};
			PhantomParticleSystem[] particleSystems = new PhantomParticleSystem[]
			{
				this.pParticleSystem_SymAFlare,
				this.pParticleSystem_BonusTrigger,
				this.pParticleSystem_MultiplierSym,
				this.pParticleSystem_MultiplierSym,
				null,
				null,
				null,
				null,
				null
			};
			string[] compNameSuffixes = new string[]
			{
				"A",
				"BonusTrigger",
				"FG2x",
				"FG5x",
				"F",
				"G",
				"H",
				"I",
				"J"
			};
			// The outer arrays have 13 slots indexed by symbol ID; only the nine IDs in symbolIDs
			// get inner arrays, so IDs 3–6 stay null.
			this.pAEComp_PaylineSymbols = new AnimatingAEComposition[13][];
			this.pSprite_SymbolParticles = new PhantomSprite[13][];
			for (i = 0; i < symbolIDs.Length; i++)
			{
				this.pSprite_SymbolParticles[symbolIDs[i]] = new PhantomSprite[5];
				this.pAEComp_PaylineSymbols[symbolIDs[i]] = new AnimatingAEComposition[5];
				for (int j = 0; j < 5; j++)
				{
					// For ID 12, the shared BonusTrigger field gets ActivateFullOffset(true)
					// before it is cloned for each reel.
					if (symbolIDs[i] == 12)
					{
						particleSystems[i].ActivateFullOffset(true);
					}
					// Each of the five reel entries gets its own Clone() result of "SYM_" + suffix
					// + "_AECompData".
					AnimatingAEComposition animatingAEComposition = base.GetAeComposition("SYM_" + compNameSuffixes[i] + "_AECompData").Clone();
					animatingAEComposition.SetAttachedLayersToAnimateSimultaneously(true);
					PhantomParticleSystem phantomParticleSystem = particleSystems[i];
					PhantomSprite phantomSprite = null;
					// Entries i = 4 to 8 (IDs 7–11) have no particle system, so their compositions
					// keep all layers and phantomSprite stays null.
					if (phantomParticleSystem != null)
					{
						phantomSprite = PhantomSpriteFactory.CreateParticleSprite(phantomParticleSystem.Clone(), default(PhantomPoint), 1f, false, true);
						animatingAEComposition.ReplaceLayerWithPhantomSprite(particleLayers[i], phantomSprite, false);
					}
					// Every entry first gets a RoyalSparks sprite. For IDs below 7 (here 0, 1 and
					// 2) it is replaced by the layer sprite just made, so the particle returned
					// for those symbols is the one animating inside the composition. ID 12 is not
					// below 7 and keeps RoyalSparks.
					this.pSprite_SymbolParticles[symbolIDs[i]][j] = PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_RoyalSparks.Clone(), default(PhantomPoint), 1f, false, true);
					if (symbolIDs[i] < 7)
					{
						this.pSprite_SymbolParticles[symbolIDs[i]][j] = phantomSprite;
					}
					this.pAEComp_PaylineSymbols[symbolIDs[i]][j] = animatingAEComposition;
				}
				this.pAEComp_FG_Bonus = new AnimatingAEComposition[5];
			}
			// Five FG bonus compositions at indexes 0–4.
			for (i = 0; i < 5; i++)
			{
				this.pAEComp_FG_Bonus[i] = base.GetAeComposition("SYM_FGBonus_AECompData");
			}
			base.GetAeComposition("FG_PlusAdditional_AECompData");
			base.GetAeComposition("FG_TransIn_AECompData");
		}

		/// <summary>
		/// Index 0 is left null so that page n sits at index n; with iNumHelpPages at 7 this loads
		/// "Help_Page01" to "Help_Page07". The "0" prefix is literal text, so a tenth page would be
		/// requested as "Help_Page010".
		/// </summary>
		public PhantomSprite[] pSprites_HelpPages()
		{
			PhantomSprite[] helpPages = new PhantomSprite[this.iNumHelpPages + 1];
			for (int i = 1; i <= this.iNumHelpPages; i++)
			{
				helpPages[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(base.GetAeComposition("Help_Page0" + i.ToString() + "_AECompData"), default(PhantomPoint), 1f);
			}
			return helpPages;
		}

		public PhantomSprite pSprite_FG_LastFreeGame()
		{
			// Uses the LastFreeGame field itself rather than a Clone(); the sprite replaces layer
			// 3.
			PhantomSprite sprite = PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_LastFreeGame, default(PhantomPoint), 1f, false, true);
			AnimatingAEComposition animatingAEComposition = base.GetAeComposition("FG_LastFreeGame_AECompData");
			animatingAEComposition.ReplaceLayerWithPhantomSprite(3, sprite, false);
			animatingAEComposition.SetAttachedLayersToAnimateSimultaneously(true);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, new PhantomPoint(0.5f, 0.5f), 1f);
		}

		/// <summary>
		/// iNumberOfGamesWon indexes the 16-slot retrigger array directly: 5, 8, 10 and 15 give a
		/// number sprite, and any other value from 0 to 15 gives null. The same sprite object goes
		/// into both layers 4 and 5.
		/// </summary>
		public PhantomSprite pSprite_FG_PlusAdditional(int iNumberOfGamesWon)
		{
			PhantomSprite sprite = this.pSrites_NumberForRetrigger[iNumberOfGamesWon];
			AnimatingAEComposition animatingAEComposition = base.GetAeComposition("FG_PlusAdditional_AECompData");
			animatingAEComposition.ReplaceLayerWithPhantomSprite(4, sprite, false);
			animatingAEComposition.ReplaceLayerWithPhantomSprite(5, sprite, false);
			animatingAEComposition.SetAttachedLayersToAnimateSimultaneously(true);
			// Anchored at the centre (0.5, 0.5), with 0 as the last argument where the non-centred
			// getters pass 1.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, new PhantomPoint(0.5f, 0.5f), 0f);
		}

		/// <summary>
		/// TallyIn (layer 3) and TallyOut (layer 2) both receive the one pSpriteTallyFont object,
		/// so a change to that sprite affects both.
		/// </summary>
		public PhantomSprite pSprite_FG_TallyIn()
		{
			AnimatingAEComposition animatingAEComposition = base.GetAeComposition("FG_TallyIn_AECompData");
			animatingAEComposition.ReplaceLayerWithPhantomSprite(3, this.pSpriteTallyFont, false);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, default(PhantomPoint), 1f);
		}

		public PhantomSprite pSprite_FG_TallyOut()
		{
			AnimatingAEComposition animatingAEComposition = base.GetAeComposition("FG_TallyOut_AECompData");
			animatingAEComposition.ReplaceLayerWithPhantomSprite(2, this.pSpriteTallyFont, false);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, default(PhantomPoint), 1f);
		}

		public PhantomSprite pSprite_TallyFont()
		{
			return this.pSpriteTallyFont;
		}

		/// <summary>
		/// iNumberOfFreeGames picks from pSprite_Numbers, where only 5, 8, 10 and 15 hold sprites.
		/// Layer 17 gets the number and layer 18 gets a shower sprite built on the FGShower field
		/// without Clone().
		/// </summary>
		public PhantomSprite pSprite_FG_TransIn(int iNumberOfFreeGames)
		{
			PhantomSprite numberSprite = this.pSprite_Numbers[iNumberOfFreeGames];
			PhantomSprite showerSprite = PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_FGShower, default(PhantomPoint), 1f, true, true);
			AnimatingAEComposition animatingAEComposition = base.GetAeComposition("FG_TransIn_AECompData");
			animatingAEComposition.ReplaceLayerWithPhantomSprite(17, numberSprite, false);
			animatingAEComposition.ReplaceLayerWithPhantomSprite(18, showerSprite, false);
			animatingAEComposition.SetAttachedLayersToAnimateSimultaneously(true);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, new PhantomPoint(0.5f, 0.5f), 0f);
		}

		public PhantomSprite pSprite_FG_TransLoop()
		{
			AnimatingAEComposition animatingAEComposition = base.GetAeComposition("FG_TransLoop_AECompData");
			// Looping is switched on, with -1 as the second argument, before the composition is
			// wrapped.
			animatingAEComposition.SetLoopFlag(true, -1f);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, new PhantomPoint(0.5f, 0.5f), 0f);
		}

		public PhantomSprite pSprite_FG_TransOut()
		{
			// FGShower and FGTransOut are passed directly without Clone(), as in
			// pSprite_FG_TransIn and pSprite_Win_HugeWin.
			PhantomSprite showerSprite = PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_FGShower, default(PhantomPoint), 1f, true, true);
			PhantomSprite transOutSprite = PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_FGTransOut, default(PhantomPoint), 1f, true, true);
			AnimatingAEComposition animatingAEComposition = base.GetAeComposition("FG_TransOut_AECompData");
			animatingAEComposition.ReplaceLayerWithPhantomSprite(6, showerSprite, false);
			animatingAEComposition.ReplaceLayerWithPhantomSprite(7, transOutSprite, false);
			animatingAEComposition.SetAttachedLayersToAnimateSimultaneously(true);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, new PhantomPoint(0.5f, 0.5f), 0f);
		}

		public PhantomSprite pSprite_Reel_Background()
		{
			AnimatingAEComposition aeComposition = base.GetAeComposition("Reel_Background_AECompData");
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComposition, default(PhantomPoint), 1f);
		}

		public PhantomSprite pSprite_FGReelOrnates()
		{
			return PhantomSpriteFactory.CreateTextureSprite(base.GetPhantomTextureFromJSON("FGReelOrnates"), default(PhantomPoint), 1f);
		}

		public PhantomSprite pSprite_Reel_BaseFrame()
		{
			AnimatingAEComposition aeComposition = base.GetAeComposition("Reel_BaseFrame_AECompData");
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComposition, default(PhantomPoint), 1f);
		}

		public PhantomSprite pSprite_Reel_FGFrame()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(base.GetAeComposition("Reel_FGFrame_AECompData"), new PhantomPoint(0.5f, 0.5f), 0f);
		}

		public PhantomSprite pSprite_Win_BigWin()
		{
			// Each particle sprite here gets its own Clone(): one ending sprite, two heart sprites
			// anchored at the centre, and two five-of-a-kind sprites, placed in layers 11, 2, 3, 8
			// and 9.
			PhantomSprite endingSprite = PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_BigEnding.Clone(), default(PhantomPoint), 1f, true, true);
			PhantomSprite heartSprite = PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_BigHeart.Clone(), new PhantomPoint(0.5f, 0.5f), 1f, false, false);
			PhantomSprite heartSprite2 = PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_BigHeart.Clone(), new PhantomPoint(0.5f, 0.5f), 1f, false, false);
			PhantomSprite fiveOfAKindSprite = PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_FiveOfAKind.Clone(), default(PhantomPoint), 1f, false, true);
			PhantomSprite fiveOfAKindSprite2 = PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_FiveOfAKind.Clone(), default(PhantomPoint), 1f, false, true);
			AnimatingAEComposition animatingAEComposition = base.GetAeComposition("Win_BigWin_AECompData");
			animatingAEComposition.ReplaceLayerWithPhantomSprite(11, endingSprite, false);
			animatingAEComposition.ReplaceLayerWithPhantomSprite(2, heartSprite, false);
			animatingAEComposition.ReplaceLayerWithPhantomSprite(3, heartSprite2, false);
			animatingAEComposition.ReplaceLayerWithPhantomSprite(8, fiveOfAKindSprite, false);
			animatingAEComposition.ReplaceLayerWithPhantomSprite(9, fiveOfAKindSprite2, false);
			animatingAEComposition.SetAttachedLayersToAnimateSimultaneously(true);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, default(PhantomPoint), 1f);
		}

		public PhantomSprite pSprite_Win_FiveOfAKind()
		{
			PhantomSprite fiveOfAKindSprite = PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_FiveOfAKind.Clone(), default(PhantomPoint), 1f, false, true);
			PhantomSprite fiveOfAKindSprite2 = PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_FiveOfAKind.Clone(), default(PhantomPoint), 1f, false, true);
			AnimatingAEComposition animatingAEComposition = base.GetAeComposition("Win_FiveOfAKind_AECompData");
			// Here the simultaneous-animation flag is set before layers 15 and 16 are replaced,
			// the reverse of the order in the other getters.
			animatingAEComposition.SetAttachedLayersToAnimateSimultaneously(true);
			animatingAEComposition.ReplaceLayerWithPhantomSprite(15, fiveOfAKindSprite, false);
			animatingAEComposition.ReplaceLayerWithPhantomSprite(16, fiveOfAKindSprite2, false);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, default(PhantomPoint), 1f);
		}

		public PhantomSprite pSprite_Win_HugeWin()
		{
			PhantomSprite transOutSprite = PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_FGTransOut, default(PhantomPoint), 1f, true, true);
			PhantomSprite hugeWinSprite = PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_HugeWin, default(PhantomPoint), 1f, true, true);
			AnimatingAEComposition animatingAEComposition = base.GetAeComposition("Win_HugeWin_AECompData");
			animatingAEComposition.ReplaceLayerWithPhantomSprite(3, transOutSprite, false);
			animatingAEComposition.ReplaceLayerWithPhantomSprite(10, hugeWinSprite, false);
			animatingAEComposition.SetAttachedLayersToAnimateSimultaneously(true);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, default(PhantomPoint), 1f);
		}

		/// <summary>
		/// Returns the composition built in InitializeAssets for symbol iSymbol on reel iReelID
		/// (0–4); only the nine IDs set up there have inner arrays.
		/// </summary>
		public AnimatingAEComposition GetAECompForPayline(int iSymbol, int iReelID)
		{
			return this.pAEComp_PaylineSymbols[iSymbol][iReelID];
		}

		/// <summary>
		/// Returns the same stored sprite on every call. For IDs 0, 1 and 2 it is the sprite inside
		/// the payline composition; for IDs 7–12 it is a RoyalSparks sprite.
		/// </summary>
		public PhantomSprite GetParticleForPayline(int iSymbol, int iReelID)
		{
			return this.pSprite_SymbolParticles[iSymbol][iReelID];
		}

		/// <summary>
		/// Goes over the same nine IDs as InitializeAssets and, for each of the five reels, clears
		/// queued actions before queueing a particle kill at HydraTime.Time. Every entry reached is
		/// non-null, because IDs 0, 1 and 2 had a particle system.
		/// </summary>
		public void ResetParticles()
		{
			int[] symbolIDs = new int[]
			{
				0,
				12,
				1,
				2,
				7,
				8,
				9,
				10,
				11
			};
			for (int i = 0; i < symbolIDs.Length; i++)
			{
				for (int j = 0; j < 5; j++)
				{
					this.pSprite_SymbolParticles[symbolIDs[i]][j].ClearActionsQueue();
					this.pSprite_SymbolParticles[symbolIDs[i]][j].QueueKillParticles(HydraTime.Time);
				}
			}
		}

		/// <summary>
		/// Builds five new sprites on each call. Each one takes a Clone() of the stored trigger
		/// composition and replaces its layer 8 with a particle sprite from a Clone() of
		/// BonusTrigger.
		/// </summary>
		public PhantomSprite[] GetBonusTriggerSprites()
		{
			PhantomSprite[] triggerSprites = new PhantomSprite[5];
			for (int i = 0; i < triggerSprites.Length; i++)
			{
				AnimatingAEComposition animatingAEComposition = this.pAEComp_SYM_BonusTrigger_AECompData.Clone();
				animatingAEComposition.ReplaceLayerWithPhantomSprite(8, PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_BonusTrigger.Clone(), default(PhantomPoint), 1f, true, true), false);
				animatingAEComposition.SetAttachedLayersToAnimateSimultaneously(true);
				triggerSprites[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, default(PhantomPoint), 1f);
			}
			return triggerSprites;
		}

		public PhantomSprite GetPreCogSprite()
		{
			// Uses the Precog field directly, anchored at the centre (0.5, 0.5).
			return PhantomSpriteFactory.CreateParticleSprite(this.pParticleSystem_Precog, new PhantomPoint(0.5f, 0.5f), 1f, true, true);
		}

		public PhantomSample GetGameIntro()
		{
			// Fetched from the bundle on each call rather than kept in a field.
			return base.GetPhantomSample("WHGameIntro", true);
		}

		/// <summary>
		/// Count of help pages read by pSprites_HelpPages; the array it returns is one slot longer.
		/// </summary>
		private int iNumHelpPages = 7;

		private PhantomSprite pSpriteTallyFont;

		/// <summary>
		/// Indexed by free-game count; only 5, 8, 10 and 15 are filled.
		/// </summary>
		private PhantomSprite[] pSprite_Numbers = new PhantomSprite[16];

		private PhantomSprite[] pSrites_NumberForRetrigger = new PhantomSprite[16];

		/// <summary>
		/// Indexed [symbol ID][reel 0–4]; filled in InitializeAssets and read by
		/// GetParticleForPayline and ResetParticles.
		/// </summary>
		private PhantomSprite[][] pSprite_SymbolParticles;

		public AnimatingTileMap[] pAnimTileMap_MainStaticSymbols;

		public AnimatingTileMap[] pAnimTileMap_FreeStaticSymbols;

		public AnimatingAEComposition[] pAEComp_SYM_BonusLanding_AECompData;

		public AnimatingAEComposition pAEComp_SYM_BonusTrigger_AECompData;

		public AnimatingAEComposition pAEComp_SYM_B_AECompData;

		public AnimatingAEComposition pAEComp_SYM_C_AECompData;

		public AnimatingAEComposition pAEComp_SYM_D_AECompData;

		public AnimatingAEComposition pAEComp_SYM_E_AECompData;

		public AnimatingAEComposition pAEComp_SYM_F_AECompData;

		public AnimatingAEComposition pAEComp_SYM_G_AECompData;

		public AnimatingAEComposition pAEComp_SYM_H_AECompData;

		public AnimatingAEComposition pAEComp_SYM_I_AECompData;

		public AnimatingAEComposition pAEComp_SYM_J_AECompData;

		/// <summary>
		/// Indexed [symbol ID][reel 0–4]; holds the per-reel payline compositions returned by
		/// GetAECompForPayline.
		/// </summary>
		private AnimatingAEComposition[][] pAEComp_PaylineSymbols;

		public AnimatingAEComposition[] pAEComp_FG_Bonus;

		private PhantomParticleSystem pParticleSystem_BigEnding;

		private PhantomParticleSystem pParticleSystem_BigHeart;

		private PhantomParticleSystem pParticleSystem_BonusLanding;

		private PhantomParticleSystem pParticleSystem_BonusTrigger;

		private PhantomParticleSystem pParticleSystem_FGShower;

		private PhantomParticleSystem pParticleSystem_FGTransOut;

		private PhantomParticleSystem pParticleSystem_FiveOfAKind;

		private PhantomParticleSystem pParticleSystem_HugeWin;

		private PhantomParticleSystem pParticleSystem_LastFreeGame;

		private PhantomParticleSystem pParticleSystem_MultiplierSym;

		private PhantomParticleSystem pParticleSystem_Precog;

		private PhantomParticleSystem pParticleSystem_RoyalSparks;

		private PhantomParticleSystem pParticleSystem_SymAFlare;

		private PhantomFont pFont_TallyFont;

		public PhantomSample pSample_Set3_AlarmBell;

		public PhantomSample pSample_Set3_CoinsAndGems;

		public PhantomSample pSample_Set3_Coins;

		public PhantomSample pSample_ST_BG_ReelStop1_4;

		public PhantomSample pSample_WH_5aK;

		public PhantomSample pSample_WH_BG_Ant1;

		public PhantomSample pSample_WH_BG_Ant2;

		public PhantomSample pSample_WH_BG_Ant3;

		public PhantomSample pSample_WH_BG_Ant4;

		public PhantomSample pSample_WH_BG_Ant5;

		public PhantomSample[] pSample_Ants;

		public PhantomSample pSample_WH_BG_BigWin;

		public PhantomSample pSample_WH_BG_HugeWin;

		public PhantomSample pSample_WH_FG_BigWin;

		public PhantomSample pSample_WH_FG_CreditStop;

		public PhantomSample pSample_WH_FG_CreditSync;

		public PhantomSample pSample_WH_FG_HugeWin;

		public PhantomSample pSample_WH_FG_LastFG;

		public PhantomSample pSample_WH_FG_Loop;

		public PhantomSample pSample_WH_FG_ReTrigger_Rack;

		public PhantomSample pSample_WH_FG_Touch;

		public PhantomSample pSample_WH_FG_TransIn;

		public PhantomSample pSample_WH_FG_TransOut;

		public PhantomSample pSample_WH_FG_Wait;

		public PhantomSample pSample_WH_PreCog;

		public PhantomSample pSample_WH_Shake;

		public PhantomSample pSample_WH_2X;

		public PhantomSample pSample_WH_5X;

		public PhantomSample pSample_WH_Retrigger;

		public PhantomSample[] pSample_CreditRollups;

		/// <summary>
		/// Same object as pAnimTileMap_MainStaticSymbols[12].
		/// </summary>
		public AnimatingTileMap pATM_Bonus;

		public CoordLoader pCoordLoader_WinningHearts;

		public MathLoader pMathLoader_WinningHearts;
	}
}
