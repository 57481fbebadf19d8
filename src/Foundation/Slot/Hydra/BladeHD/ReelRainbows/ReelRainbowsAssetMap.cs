//-----------------------------------
// This file is machine generated.
// DO NOT EDIT!!!
//-----------------------------------

using UnityEngine;
using System;
using P31RestKit;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRainbows
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class ReelRainbowsAssetMap : AssetMap, IWinstackAssets
	{
		private const float _ANIM_FPS = 16f;

		public PhantomTexture texture_GameLogo;
		public PhantomTexture texture_WS_24Tiles;
		public PhantomTexture texture_WS_PaysText;
		public PhantomTexture texture_WS_WhiteBox;
		public PhantomTexture texture_WS_Pays;
		public PhantomTexture texture_Shadow;
		public PhantomTexture texture_WS_Line;
		public PhantomTexture texture_WS_ScatterPay;
		public PhantomTexture texture_WS_Bonus;
		public PhantomTexture texture_WS_FSAwarded;
		public PhantomTexture texture_WS_PressStart;
		public PhantomTexture texture_WS_BonusTrigger;
		public PhantomTexture texture_WS_WinningPays;
		public PhantomTexture texture_WS_Combination;
		public PhantomTexture texture_WS_LetterS;
		public PhantomTexture texture_8FS;
		public PhantomTexture texture_20FS;
		public PhantomTexture texture_BonusShadow;

		public AnimatingTileMap[] animTileMaps_SharedStaticSymbols;

		public AnimatingAEComposition aeComp_Bkg_BG_AECompData;
		public AnimatingAEComposition aeComp_Bkg_FG_AECompData;
		public AnimatingAEComposition aeComp_Reel_Frame_AECompData;
		public AnimatingAEComposition aeComp_Retrigger_FreeSpinsAwarded_AECompData;
		public AnimatingAEComposition aeComp_Sym_Bonus_AECompData;
		public AnimatingAEComposition aeComp_Sym_BonusHit_AECompData;

		public PhantomParticleSystem particleSystem_Sym_Bonus_Smoke;

		public PhantomFont font_LineFont;
		public PhantomFont font_FreeSpinsFont;
		public PhantomFont font_PaysFont;
		public PhantomFont font_WinningPayFont;

		public PhantomSample sample_CymbalSwellFast;
		public PhantomSample sample_RainbowReelsBonusMusicLoop;
		public PhantomSample sample_RainbowReelsIntroOutro;
		public PhantomSample sample_RainbowReelsShortOutro;
		public PhantomSample sample_SynthFlourish;
		public PhantomSample sample_SynthFlourish2;
		public PhantomSample sample_BoxingBell;

		public CoordLoader coordLoader_ReelRainbows;
		public MathLoader mathLoader_ReelRainbows;

		public PhantomSprite sprite_BG_Bkg;
		public PhantomSprite sprite_FG_Bkg;
		public PhantomSprite sprite_Reel_Frame;
		public PhantomSprite sprite_GameLogo;
		public PhantomSprite sprite_FSAwarded;
		public PhantomSprite sprite_PressStart;
		public PhantomSprite sprite_FSCountUp;
		public PhantomSprite sprite_BonusTriggered;
		public PhantomSprite sprite_Retrigger;
		public PhantomSprite sprite_8FS;
		public PhantomSprite sprite_20FS;
		public PhantomSprite sprite_WS_WinningPay;
		public PhantomSprite sprite_WS_Combination;
		public PhantomSprite sprite_WS_LetterSWinningPays;
		public PhantomSprite sprite_WS_LetterSCombo;
		public PhantomSprite sprite_WS_FontCombo;
		public PhantomSprite sprite_WS_FontWinningPays;
		public PhantomSprite sprite_FSTrigger_Font;
		public PhantomSprite sprite_FSTrigger_WinningPays;

		private PhantomPoint _point_Center = new PhantomPoint(0.5f, 0.5f);

		public PhantomSprite[] sprites_BonusLanding = new PhantomSprite[6];

		public ReelRainbowsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			this.coordLoader_ReelRainbows = this.GetCoordLoader("ReelRainbowsScreenCoords");
	 this.mathLoader_ReelRainbows = this.GetMathLoader();

InitSymbols();
	 this.texture_GameLogo = this.GetPhantomTextureFromJSON("WinStack_Logo");

	 this.texture_WS_24Tiles = this.GetPhantomTextureFromJSON("WinStack_MiniReel");

	 this.texture_WS_PaysText = this.GetPhantomTextureFromJSON("WinStack_Pays");

	 this.texture_WS_WhiteBox = this.GetPhantomTextureFromJSON("WinStack_MiniSymPaysWhite");

	 this.texture_WS_PaysText = this.GetPhantomTextureFromJSON("WinStack_Pays");

	 this.texture_Shadow = this.GetPhantomTextureFromJSON("SYM_XX_Shadow");

	 this.texture_WS_Bonus = this.GetPhantomTextureFromJSON("WinStack_Bonus_InfoText");

	 this.texture_WS_Line = this.GetPhantomTextureFromJSON("WinStack_Line");

	 this.texture_WS_ScatterPay = this.GetPhantomTextureFromJSON("WinStack_ScatterPay");

	 this.texture_WS_FSAwarded = this.GetPhantomTextureFromJSON("WinStack_FSAwarded");

	 this.texture_WS_PressStart = this.GetPhantomTextureFromJSON("WinStack_PressStart");

	 this.texture_WS_BonusTrigger = this.GetPhantomTextureFromJSON("WinStack_BonusTrigger");

	 this.texture_8FS = this.GetPhantomTextureFromJSON("Number8");

	 this.texture_20FS = this.GetPhantomTextureFromJSON("Number20");

	 this.texture_BonusShadow = this.GetPhantomTextureFromJSON("SYM_Bonus_Shadow");

	 this.texture_WS_Combination = this.GetPhantomTextureFromJSON("WinStack_Combination");

	 this.texture_WS_LetterS = this.GetPhantomTextureFromJSON("WinStack_S");

	 this.texture_WS_WinningPays = this.GetPhantomTextureFromJSON("WinStack_WinningPay");

	 this.aeComp_Bkg_BG_AECompData = this.GetAeComposition("Bkg_BG_AECompData");

	 this.aeComp_Bkg_FG_AECompData = this.GetAeComposition("Bkg_FG_AECompData");

	 this.aeComp_Reel_Frame_AECompData = this.GetAeComposition("Reel_Frame_AECompData");

	 this.aeComp_Retrigger_FreeSpinsAwarded_AECompData = this.GetAeComposition("Retrigger_FreeSpinsAwarded_AECompData");

	 this.aeComp_Sym_Bonus_AECompData = this.GetAeComposition("Sym_Bonus_AECompData");

	 this.aeComp_Sym_BonusHit_AECompData = this.GetAeComposition("Sym_BonusHit_AECompData");

	 this.particleSystem_Sym_Bonus_Smoke = this.GetParticleSystem("Sym_Bonus_Smoke");

	 this.font_FreeSpinsFont = this.GetPhantomFont("Font1", "FreeSpinsFont_");

	 this.font_PaysFont = this.GetPhantomFont("Font1", "PaysFont_");

	 this.font_WinningPayFont = this.GetPhantomFont("Font1", "WinningPayFont_");

	 this.font_LineFont = this.GetPhantomFont("Font1", "LineFont_");

	 this.sample_CymbalSwellFast = this.GetPhantomSample("CymbalSwellFast", true);

	 this.sample_RainbowReelsBonusMusicLoop = this.GetPhantomSample("RainbowReelsBonusMusicLoop", true);

	 this.sample_RainbowReelsIntroOutro = this.GetPhantomSample("RainbowReelsIntroOutro", true);

	 this.sample_RainbowReelsShortOutro = this.GetPhantomSample("RainbowReelsShortOutro", true);

	 this.sample_SynthFlourish = this.GetPhantomSample("SynthFlourish", true);

	 this.sample_SynthFlourish2 = this.GetPhantomSample("SynthFlourish2", true);

	 this.sample_BoxingBell = this.GetPhantomSample("BoxingBell", true);


			// Initialize all sprites
			this.InitSprites();

		}

		#region Sprite Initializer

		private void InitSprites() 
		{
			this.sprite_BG_Bkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.aeComp_Bkg_BG_AECompData,this._point_Center,1f); 

			this.sprite_FG_Bkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.aeComp_Bkg_FG_AECompData,this._point_Center,1f); 

			this.sprite_Reel_Frame = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.aeComp_Reel_Frame_AECompData,this._point_Center,1f); 

			this.sprite_GameLogo = PhantomSpriteFactory.CreateTextureSprite(this.texture_GameLogo, this.coordLoader_ReelRainbows.GetRect(13).Center(), 1f); 

			this.sprite_FSAwarded = PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_FSAwarded, this.coordLoader_ReelRainbows.GetRect(12).Center(), 0.0f); 

			this.sprite_PressStart = PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_PressStart, this.coordLoader_ReelRainbows.GetRect(11).Center(), 0.0f); 
			this.sprite_FSCountUp = PhantomSpriteFactory.CreateFontSprite(this.font_FreeSpinsFont, this.coordLoader_ReelRainbows.GetRect(10).Center(), 0.0f, "1", this.coordLoader_ReelRainbows.GetRect(10).w); 

			this.sprite_BonusTriggered = PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_BonusTrigger, this.coordLoader_ReelRainbows.GetRect(57).Center(), 0.0f); 

			this.sprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.aeComp_Retrigger_FreeSpinsAwarded_AECompData,this._point_Center,0f); 

			this.sprite_8FS = PhantomSpriteFactory.CreateTextureSprite(this.texture_8FS, default(PhantomPoint), 1f); 

			this.sprite_20FS = PhantomSpriteFactory.CreateTextureSprite(this.texture_20FS, default(PhantomPoint), 1f); 

			this.sprite_WS_LetterSCombo = PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_LetterS, this.coordLoader_ReelRainbows.GetRect(55).Center(), 0.0f); 

			this.sprite_WS_LetterSWinningPays = PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_LetterS, this.coordLoader_ReelRainbows.GetRect(56).Center(), 0.0f); 

			this.sprite_WS_Combination = PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_Combination, this.coordLoader_ReelRainbows.GetRect(16).Center(), 0.0f); 

			this.sprite_WS_WinningPay = PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_WinningPays, this.coordLoader_ReelRainbows.GetRect(14).Center(), 0.0f); 
			this.sprite_WS_FontCombo = PhantomSpriteFactory.CreateFontSprite(this.font_WinningPayFont, this.coordLoader_ReelRainbows.GetRect(18).Center(), 0.0f, string.Empty, this.coordLoader_ReelRainbows.GetRect(18).w); 
			this.sprite_WS_FontWinningPays = PhantomSpriteFactory.CreateFontSprite(this.font_WinningPayFont, this.coordLoader_ReelRainbows.GetRect(15).Center(), 0.0f, string.Empty, this.coordLoader_ReelRainbows.GetRect(15).w); 

			this.sprite_FSTrigger_WinningPays = PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_WinningPays, this.coordLoader_ReelRainbows.GetRect(14).Center(), 0.0f); 
			this.sprite_FSTrigger_Font = PhantomSpriteFactory.CreateFontSprite(this.font_WinningPayFont, this.coordLoader_ReelRainbows.GetRect(15).Center(), 0.0f, "1", this.coordLoader_ReelRainbows.GetRect(15).w); 



			for(int i = 0; i < 6; i++) {
				this.sprites_BonusLanding[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.aeComp_Sym_BonusHit_AECompData.Clone(),this._point_Center,0f); 
			}


		}

		#endregion

		#region SymbolInitializer

		private void InitSymbols()
		{
			this.animTileMaps_SharedStaticSymbols = new AnimatingTileMap[38];

			String[] Sym_Wildarr = new String[] {"Sym_Wild"};

			String[] Sym_Aarr = new String[] {"Sym_A"};

			String[] Sym_Barr = new String[] {"Sym_B"};

			String[] Sym_Carr = new String[] {"Sym_C"};

			String[] Sym_Darr = new String[] {"Sym_D"};

			String[] Sym_Earr = new String[] {"Sym_E"};

			String[] Sym_Farr = new String[] {"Sym_F"};

			String[] Sym_Garr = new String[] {"Sym_G"};

			String[] Sym_Harr = new String[] {"Sym_H"};

			String[] Sym_Iarr = new String[] {"Sym_I"};

			String[] Sym_Jarr = new String[] {"Sym_J"};

			String[] Sym_Bonusarr = new String[] {"Sym_Bonus"};

			String[] BG_Sym_Wildarr = new String[] {"BG_Sym_Wild"};

			String[] BG_Sym_Aarr = new String[] {"BG_Sym_A"};

			String[] BG_Sym_Barr = new String[] {"BG_Sym_B"};

			String[] BG_Sym_Carr = new String[] {"BG_Sym_C"};

			String[] BG_Sym_Darr = new String[] {"BG_Sym_D"};

			String[] FG_Sym_Wild_ULarr = new String[] {"FG_Sym_Wild_UL"};

			String[] FG_Sym_Wild_LLarr = new String[] {"FG_Sym_Wild_LL"};

			String[] FG_Sym_Wild_URarr = new String[] {"FG_Sym_Wild_UR"};

			String[] FG_Sym_Wild_LRarr = new String[] {"FG_Sym_Wild_LR"};

			String[] FG_Sym_A_ULarr = new String[] {"FG_Sym_A_UL"};

			String[] FG_Sym_A_LLarr = new String[] {"FG_Sym_A_LL"};

			String[] FG_Sym_A_URarr = new String[] {"FG_Sym_A_UR"};

			String[] FG_Sym_A_LRarr = new String[] {"FG_Sym_A_LR"};

			String[] FG_Sym_B_ULarr = new String[] {"FG_Sym_B_UL"};

			String[] FG_Sym_B_LLarr = new String[] {"FG_Sym_B_LL"};

			String[] FG_Sym_B_URarr = new String[] {"FG_Sym_B_UR"};

			String[] FG_Sym_B_LRarr = new String[] {"FG_Sym_B_LR"};

			String[] FG_Sym_C_ULarr = new String[] {"FG_Sym_C_UL"};

			String[] FG_Sym_C_LLarr = new String[] {"FG_Sym_C_LL"};

			String[] FG_Sym_C_URarr = new String[] {"FG_Sym_C_UR"};

			String[] FG_Sym_C_LRarr = new String[] {"FG_Sym_C_LR"};

			String[] FG_Sym_D_ULarr = new String[] {"FG_Sym_D_UL"};

			String[] FG_Sym_D_LLarr = new String[] {"FG_Sym_D_LL"};

			String[] FG_Sym_D_URarr = new String[] {"FG_Sym_D_UR"};

			String[] FG_Sym_D_LRarr = new String[] {"FG_Sym_D_LR"};

			String[] Sym_Bonus2arr = new String[] {"Sym_Bonus"};

			this.animTileMaps_SharedStaticSymbols[0] = new AnimatingTileMap(this.GetPhantomTileMap(Sym_Wildarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[1] = new AnimatingTileMap(this.GetPhantomTileMap(Sym_Aarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[2] = new AnimatingTileMap(this.GetPhantomTileMap(Sym_Barr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[3] = new AnimatingTileMap(this.GetPhantomTileMap(Sym_Carr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[4] = new AnimatingTileMap(this.GetPhantomTileMap(Sym_Darr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[5] = new AnimatingTileMap(this.GetPhantomTileMap(Sym_Earr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[6] = new AnimatingTileMap(this.GetPhantomTileMap(Sym_Farr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[7] = new AnimatingTileMap(this.GetPhantomTileMap(Sym_Garr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[8] = new AnimatingTileMap(this.GetPhantomTileMap(Sym_Harr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[9] = new AnimatingTileMap(this.GetPhantomTileMap(Sym_Iarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[10] = new AnimatingTileMap(this.GetPhantomTileMap(Sym_Jarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[11] = new AnimatingTileMap(this.GetPhantomTileMap(Sym_Bonusarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[12] = new AnimatingTileMap(this.GetPhantomTileMap(BG_Sym_Wildarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[13] = new AnimatingTileMap(this.GetPhantomTileMap(BG_Sym_Aarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[14] = new AnimatingTileMap(this.GetPhantomTileMap(BG_Sym_Barr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[15] = new AnimatingTileMap(this.GetPhantomTileMap(BG_Sym_Carr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[16] = new AnimatingTileMap(this.GetPhantomTileMap(BG_Sym_Darr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[17] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_Wild_ULarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[18] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_Wild_LLarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[19] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_Wild_URarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[20] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_Wild_LRarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[21] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_A_ULarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[22] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_A_LLarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[23] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_A_URarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[24] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_A_LRarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[25] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_B_ULarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[26] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_B_LLarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[27] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_B_URarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[28] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_B_LRarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[29] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_C_ULarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[30] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_C_LLarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[31] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_C_URarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[32] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_C_LRarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[33] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_D_ULarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[34] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_D_LLarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[35] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_D_URarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[36] = new AnimatingTileMap(this.GetPhantomTileMap(FG_Sym_D_LRarr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);

			this.animTileMaps_SharedStaticSymbols[37] = new AnimatingTileMap(this.GetPhantomTileMap(Sym_Bonus2arr),null,0,0,0,ReelRainbowsAssetMap._ANIM_FPS);


		}

		#endregion SymbolInitializer

	    #region Winstack

	    public PhantomSprite GetWinstackLogo()
	    {
	        return this.sprite_GameLogo;
	    }

	    public PhantomSprite GetWinstackPanel()
	    {
	        return new PhantomSprite();
	    }

	    public PhantomSprite GetWinstackCellBackground() {
	        return PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_24Tiles, this.coordLoader_ReelRainbows.GetRect(9).Center(), 0.0f);
        }
	 
	    public PhantomSprite GetWinstackPaysGraphic() {
            return PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_PaysText, this.coordLoader_ReelRainbows.GetRect(20).Center(), 0.0f);
        }

	    public PhantomSprite GetWinstackPaysFont() {
	        return PhantomSpriteFactory.CreateFontSprite(this.font_PaysFont, this.coordLoader_ReelRainbows.GetMidPoint(19), 0.0f, string.Empty, this.coordLoader_ReelRainbows.GetRect(19).w);
	    }

	    public PhantomSprite GetWinstackLineIndexFont()
	    {
	        return PhantomSpriteFactory.CreateFontSprite(this.font_LineFont, this.coordLoader_ReelRainbows.GetMidPoint(52), 0, "Line", 1);
	    }

	    public PhantomSprite[] GetWinstackLineType()
	    {
	        var lineTypeSprites = new PhantomSprite[3];

		    lineTypeSprites[0] = PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_Line, this.coordLoader_ReelRainbows.GetMidPoint(54), 0.0f);

		    lineTypeSprites[2] = PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_Bonus, this.coordLoader_ReelRainbows.GetMidPoint(51), 0.0f);

		    lineTypeSprites[1] = PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_ScatterPay, this.coordLoader_ReelRainbows.GetMidPoint(53), 0.0f);


            return lineTypeSprites;
	    }

	    public PhantomSprite[] GetWinstackMiniSymbols()
	    {
	        var miniSymbols = new PhantomSprite[6];

	        for (var i = 0; i < miniSymbols.Length; i ++)
                miniSymbols[i] = new PhantomSprite();

            miniSymbols[0].SetMidPosition(this.coordLoader_ReelRainbows.GetMidPoint(26));

	        return miniSymbols;
	    }

	    public WinstackGridCell[][] GetWinstackCells()
	    {
	        var cells = new WinstackGridCell[6][];

	        var index = 50;
	        for (var col = 0; col < cells.Length; col++)
	        {
	            cells[col] = new WinstackGridCell[4];

	            int row;
	            for (row = 0; row < cells[col].Length; row++)
	            {
                    var pays = PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_WhiteBox, this.coordLoader_ReelRainbows.GetMidPoint(index-row), 1);

                    var symbol = PhantomSpriteFactory.CreateTextureSprite(this.texture_WS_WhiteBox, this.coordLoader_ReelRainbows.GetMidPoint(index - row), 1);

                    cells[col][row] = new WinstackGridCell(pays, symbol);
                }

                index -= row;
	        }

            return cells;
	    }

	    public PhantomRect GetWinstackMiniSymbolOriginRect()
	    {
	        return this.coordLoader_ReelRainbows.GetRect(26);
	    }
	    #endregion
	}
}
