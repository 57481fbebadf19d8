/*
 * Loads the art, sound and math resources for the AztecDawn game, and builds sprites and reel
 * symbols from them. InitializeAssets does the loading in this order: sprite tracking, loaders,
 * math model, symbol compositions, named samples, then the tile maps. CreateSprite files each
 * sprite it makes under its asset name, so it needs InitializeAssets to have created that
 * dictionary first. CreateSymbolList later combines tile maps, Coords rectangles and symbol
 * compositions into HydraSymbols.
 */
using UnityEngine;
using RENNOTIA.Phantom;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AztecDawn
{
public class AztecDawnAssetMap : AssetMap
{
	/// <summary>
	/// Type codes for CreateSprite; ASSET_NONE, like any value outside 0 to 3, makes it return
	/// null.
	/// </summary>
	public const int ASSET_AECOMP = 0;
	public const int ASSET_PARTICLE = 1;
	public const int ASSET_TEXTURE = 2;
	public const int ASSET_MOVIE = 3;
	public const int ASSET_NONE = -1;

    // These maps are used to track what sprites are using a given
    // baked resource.
    private Dictionary<string, List<PhantomSprite>> _sprites_TrackedSprites;
    private List<PhantomSprite> _sprites_TrackedFonts;
    private int[] _iReelFrameLayers = null;
 	public string string_ReelFrame_BG = "ReelFrame_BG";

	public string string_ReelPlate = "ReelFrame_ReelBkg";

	public string string_ReelFrame_FG = "ReelFrame_FG_ThreeTall";

	public string string_ReelFrame_FG_Big_Dividers = "ReelFrame_ReelDividers";

	public string string_ReelFrame_Grow = "ReelFrame_Grow";
	
	public string string_BKG_BG = "Bkg_BG";
	
	public string string_BKG_FG = "Bkg_FG";

	public string string_BG_InnerRing = "BG_Bkg_InnerRing";
	
	public string string_BG_OuterRing = "Bkg_BG_OuterRing_ROTATE";
	
    public PhantomSprite spriteMovie_PreCog;

    /// <summary>
    /// Indexed by symbol id; an entry is null where InitializeAssets' symbolAssets name is empty,
    /// and CreateSymbolList skips those.
    /// </summary>
    public AnimatingAEComposition[] aeComps_Symbols;
	/// <summary>
	/// First index is the symbol set (0 base game, 1 free game), second the symbol id.
	/// </summary>
	private AnimatingTileMap[][] _animTileMaps_Symbols;

	/// <summary>
	/// Suffix added by GetAeComposition, e.g. "Sym_WILD" is looked up as "Sym_WILD_AECompData".
	/// </summary>
	private const string _string_AEComp = "_AECompData";
	public PhantomSample sample_Intro;
	public PhantomSample sample_BG_ReelStops;
	public PhantomSample sample_BG_ReelStop5;
	public PhantomSample[] samples_BG_CR;
	public PhantomSample sample_BG_PreCog;
	public PhantomSample[] samples_Anticipation;
	public PhantomSample sample_TriggerAlarm;
	public PhantomSample sample_TransitionToWait;
	public PhantomSample sample_WaitLoop;
	
	public PhantomSample sample_TouchStart;
	public PhantomSample sample_FG_Loop;
	public PhantomSample sample_FG_Bangup;
	public PhantomSample sample_FG_ReelStopOdd;
	public PhantomSample sample_FG_ReelStopEven;
	public PhantomSample sample_FG_BigReelStop;
	public PhantomSample sample_FG_BigReelSpin;
    public PhantomSample[] sample_FG_TransOut;
    public MathLoader mathLoader_Game = null;
	public PaylineConfigData paylineConfigData_Game = null;
    public AztecDawnMathModel mathModel;


    public AztecDawnAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight,true)
	{

	}

	/// <summary>
	/// Builds a sprite of the given type, then records it under assetName so all sprites made from
	/// one asset can be found by name.
	/// </summary>
	public PhantomSprite CreateSprite(string assetName, int iAssetType, PhantomPoint point_Center = default(PhantomPoint), float fFadeLevel = 1.0F)
	{
		PhantomSprite sprite = null;
		switch(iAssetType)
		{
		case ASSET_AECOMP:
			// Goes through this class's GetAeComposition, so the suffix is added; a Clone() is
			// handed to the factory, as with particle systems.
			sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition(assetName).Clone(), point_Center, fFadeLevel);
                break;
		case ASSET_PARTICLE:
			sprite = PhantomSpriteFactory.CreateParticleSprite(GetParticleSystem(assetName).Clone(), point_Center, fFadeLevel, true, true);
			break;
		case ASSET_TEXTURE:
			sprite = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON(assetName), point_Center, fFadeLevel);
			break;
		case ASSET_MOVIE:
		    sprite = PhantomSpriteFactory.CreateMovieSprite(assetName, point_Center, fFadeLevel, -1, -1, 16.0f, 1);
                sprite.SetScale(2.0f);
                break;
		default:
			// Unknown type codes leave here, before tracking, so nothing is recorded for them.
			return null;
		}
	    // The first sprite for a name creates its list; later ones, even for the same asset, are
	    // appended, so two calls with one name give a two-entry list.
	    if (!_sprites_TrackedSprites.ContainsKey(assetName))
	    {
	        _sprites_TrackedSprites.Add(assetName, new List<PhantomSprite>());
	    }
	    _sprites_TrackedSprites[assetName].Add(sprite);
		return sprite;
	}
	
	/// <summary>
	/// The tracking structures must exist before the CreateSprite calls below, and the math model
	/// needs SetMathLoader before InitMathVars.
	/// </summary>
	protected override void InitializeAssets()
	{
        _sprites_TrackedSprites = new Dictionary<string, List<PhantomSprite>>();
        _sprites_TrackedFonts = new List<PhantomSprite>();
        _sprites_TrackedSprites.Add("FONTS",_sprites_TrackedFonts);

        // 17 slots, matching symbolAssets and both symbol-name tables below.
        aeComps_Symbols = new AnimatingAEComposition[17];
		_animTileMaps_Symbols = new AnimatingTileMap[2][];

		// loads the coordinate data, related to art scaling.
		assetMapCoordLoader = GetCoordLoader("AztecDawnCoords");

		// loads the configuration data, which is the pre-generated data from the script. 
		mathLoader_Game = GetMathLoader();
		paylineConfigData_Game = new PaylineConfigData(GetTextAssetData("AztecDawn_Paylines"));
		mathModel = new AztecDawnMathModel();
		mathModel.SetMathLoader(mathLoader_Game);
		mathModel.InitMathVars();

	    int i;

		PhantomParticleSystem fxIntroAV = GetParticleSystem("PressToStart_Intro");
		fxIntroAV.SetLoopFlag(true);

        string[] symbolAssets = new string[] {
            "Sym_WILD",
            "", "", "",
            "", "", "",
            "", "", "",
            "", "", "", "", "", "", 
            "Sym_Bns"
        };
		
		if(symbolAssets.Length > 0)
		{
            // The bound is SymbolConfig.NUM_SYMBOL, so it must not exceed the 17 entries here.
            // Only entries 0 and 16 hold names, so only "Sym_WILD" and "Sym_Bns" compositions
            // load.
            for (i = 0; i < SymbolConfig.NUM_SYMBOL; i ++)
			{
				if(symbolAssets[i].Length > 0)
				{
					// Each loaded composition is cloned, clipped to SYMBOL_REVEAL and set not to
					// loop.
					aeComps_Symbols[i] = GetAeComposition(symbolAssets[i]).Clone();
					aeComps_Symbols[i].CreateRelativeClipRect(Coords.GetRect(Coords.SYMBOL_REVEAL));
					aeComps_Symbols[i].SetLoopFlag(false);
				}
				else
				{
					aeComps_Symbols[i] = null;
				}
			}
		}


		// Relies on slot 0 being filled above; its layers 2 and 3 are replaced with tracked
		// sprites.
		AnimatingAEComposition symWild = aeComps_Symbols[0];
		symWild.ReplaceLayerWithPhantomSprite(2, CreateSprite("Attach_Sym_WILD", ASSET_PARTICLE), true);
		symWild.ReplaceLayerWithPhantomSprite(3, CreateSprite("Payline_Payline", ASSET_AECOMP), false);
		
		symWild.SetAttachedLayersToAnimateSimultaneously(true);

        // Relies on slot 16; layer 3 gets a particle sprite built from the same "Sym_Bns" name.
        AnimatingAEComposition symBonus = aeComps_Symbols[16];
        symBonus.ReplaceLayerWithPhantomSprite(3, CreateSprite("Sym_Bns", ASSET_PARTICLE), true);
		
		symBonus.SetAttachedLayersToAnimateSimultaneously(true);

		AnimatingAEComposition aeInteractiveIntro = GetAeComposition("PressToStart_Doors");
		// Anchors every layer to the STAGE rectangle; the transition-out composition below gets
		// the same treatment.
		for(i = 0; i < aeInteractiveIntro.GetLayers().Length; i ++)
		{
			aeInteractiveIntro.GetLayers()[i].SetAnchorClipRect(Coords.GetRect(Coords.STAGE));
		}
		AnimatingAEComposition aeTransitionIn = GetAeComposition("Transition_Intro");
		aeTransitionIn.ReplaceLayerWithPhantomSprite(14, CreateSprite("Transition", ASSET_PARTICLE), false);

		aeTransitionIn.SetAttachedLayersToAnimateSimultaneously(true);
		AnimatingAEComposition aeTransitionOut = GetAeComposition("Transition_Doors");
		for(i = 0; i < aeTransitionOut.GetLayers().Length; i ++)
		{
			aeTransitionOut.GetLayers()[i].SetAnchorClipRect(Coords.GetRect(Coords.STAGE));
		}

		AnimatingAEComposition aeReelFrameGrow = GetAeComposition(string_ReelFrame_Grow);
		aeReelFrameGrow.ReplaceLayerWithPhantomSprite(0, CreateSprite(string_ReelFrame_FG, ASSET_AECOMP), false);

		aeReelFrameGrow.SetAttachedLayersToAnimateSimultaneously(true);

		// "AD_Ant" with 3 loads AD_Ant1 to AD_Ant3; "Set3_BG_CR" with 9 loads Set3_BG_CR1 to
		// Set3_BG_CR9.
		samples_Anticipation = CreatePhantomSamples("AD_Ant", 3); 
		samples_BG_CR = CreatePhantomSamples("Set3_BG_CR", 9);
		
		sample_BG_PreCog = GetPhantomSample("AD_BG_PreCog");
		sample_FG_BigReelSpin = GetPhantomSample("AD_BigReelSpin");
		sample_FG_BigReelStop = GetPhantomSample("AD_BigReelStop");
		sample_FG_Bangup = GetPhantomSample("AD_CreditRackSync");
		sample_FG_ReelStopOdd = GetPhantomSample("AD_FG_SmallReelStop_1_3_5");
		sample_FG_ReelStopEven = GetPhantomSample("AD_FG_SmallReelStop_2_4_6");
		sample_FG_TransOut = new PhantomSample[3];
		
		sample_FG_TransOut[0] = GetPhantomSample("AD_FG_TransOut_Small");
		sample_FG_TransOut[1] = GetPhantomSample("AD_FG_TransOut_Med");
		sample_FG_TransOut[2] = GetPhantomSample("AD_FG_TransOut_Large");
		sample_FG_Loop = GetPhantomSample("AD_FGLoop");
		sample_Intro = GetPhantomSample("AD_GameIntro");
		sample_TouchStart = GetPhantomSample("AD_TouchStart");
		sample_TransitionToWait = GetPhantomSample("AD_TransitionToWait");
		sample_WaitLoop = GetPhantomSample("AD_WaitLoop");
		sample_TriggerAlarm = GetPhantomSample("ProgressiveAlarm_5Sec");
		sample_BG_ReelStops = GetPhantomSample("Set3_BG_ReelStop1_4");
		sample_BG_ReelStop5 = GetPhantomSample("Set3_BG_ReelStop5");

		
		string[] symbols = new string[] {
			"Sym_Wild", 
			"Sym_A_01", "Sym_A_02", "Sym_A_03", 
			"Sym_B_01", "Sym_B_02", "Sym_B_03",
			"Sym_C_01", "Sym_C_02", "Sym_C_03", 
			"Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", 
			"Sym_Bns",
        };
		
		// Base game symbol animations
		_animTileMaps_Symbols[0] = new AnimatingTileMap[ SymbolConfig.NUM_SYMBOL];
		// Empty names leave a slot null; the base table fills every name, while the free game
		// table leaves index 16 empty, so _animTileMaps_Symbols[1][16] stays null.
		for(i = 0; i <  SymbolConfig.NUM_SYMBOL; i++)
		{
			if(symbols[i].Length > 0)
			{
				_animTileMaps_Symbols[0][i] = CreateAnimatingTileMap(symbols[i]);
			}
		}

        // Free game symbol animations
        symbols = new string[] {
			"FG_Sym_Wild", 
			"FG_Sym_A_01", "FG_Sym_A_02", "FG_Sym_A_03", 
			"FG_Sym_B_01", "FG_Sym_B_02", "FG_Sym_B_03",
			"FG_Sym_C_01", "FG_Sym_C_02", "FG_Sym_C_03", 
			"FG_Sym_D", "FG_Sym_E", "FG_Sym_F", "FG_Sym_G", "FG_Sym_H", "FG_Sym_I", "",
        };
		
		// Free Game symbol animations
		_animTileMaps_Symbols[1] = new AnimatingTileMap[ SymbolConfig.NUM_SYMBOL];
		for(i = 0; i <  SymbolConfig.NUM_SYMBOL; i++)
		{
			if(symbols[i].Length > 0)
			{
				_animTileMaps_Symbols[1][i] = CreateAnimatingTileMap(symbols[i]);
			}
		}

        spriteMovie_PreCog = CreateSprite("AD-PreCog", AztecDawnAssetMap.ASSET_MOVIE, Coords.GetMidPoint(25));
    }
	
	/// <summary>
	/// Declared without override, so only calls through an AztecDawnAssetMap reference add the
	/// suffix.
	/// </summary>
	public AnimatingAEComposition GetAeComposition(string uniqueIdentifier)
	{
        return base.GetAeComposition(uniqueIdentifier + _string_AEComp);
	}

	public override PhantomSample GetPhantomSample(string string_SoundName,bool bUseNewSoundFunctionality = true)
	{
        PhantomSample returnSample = base.GetPhantomSample(string_SoundName, bUseNewSoundFunctionality);
		return returnSample;
	}
	
	/// <summary>
	/// Names run from tag+1 to tag+count; a count of 0 gives an empty array, a negative one throws
	/// on array creation.
	/// </summary>
	private PhantomSample[] CreatePhantomSamples(string tag, int count)
	{
		PhantomSample[] samples = new PhantomSample[count];
		
		for(int i = 0; i < count; i ++)
		{
			samples[i] = GetPhantomSample(tag + (i + 1));
		}
		
		return samples;
	}
	
	private AnimatingTileMap CreateAnimatingTileMap(string baseAssetName)
	{
		return new AnimatingTileMap(
			GetPhantomTileMap(new string[] {
				baseAssetName
			}), 
			null, 
			0
			);
	}
	
	/// <summary>
	/// Builds a tracked particle sprite, puts it in place of layer iLayer and returns it to the
	/// caller.
	/// </summary>
	private PhantomSprite AttachEFX(AnimatingAEComposition aeComp_AttachTo, int iLayer, string sAttachLayer, bool bLayersAnimateSimultaneously = true)
	{
		PhantomSprite sprite = CreateSprite(sAttachLayer, ASSET_PARTICLE);
		aeComp_AttachTo.ReplaceLayerWithPhantomSprite(iLayer, sprite, false);
		aeComp_AttachTo.SetAttachedLayersToAnimateSimultaneously(bLayersAnimateSimultaneously);
		return sprite;
	}
	
	/// <summary>
	/// A null tile map slot is passed on to HydraSymbol as it is.
	/// </summary>
	private HydraSymbol CreateSymbol(int iSymbolSet, int iSymbolIndex, float fWidth, float fHeight)
	{
		return new HydraSymbol(iSymbolIndex, _animTileMaps_Symbols[iSymbolSet][iSymbolIndex], fWidth, fHeight);
	}

	/// <summary>
	/// Needs the tile maps built by InitializeAssets; returns one HydraSymbol per symbol id.
	/// </summary>
	public HydraSymbol[] CreateSymbolList(int iSymbolSet)
	{
		int i = 0;
		HydraSymbol thisSymbol;
		HydraSymbol[] symbols;
		symbols = new HydraSymbol[SymbolConfig.NUM_SYMBOL];
		// Set 0 sizes symbols by SYMBOL_REVEAL; any other value uses SYMBOL_REEL_2.
		PhantomRect thisRect = Coords.GetRect(iSymbolSet == 0 ? Coords.SYMBOL_REVEAL : Coords.SYMBOL_REEL_2);

		for(; i <  SymbolConfig.NUM_SYMBOL; i ++)
		{
			thisSymbol = CreateSymbol(iSymbolSet, i, thisRect.w, thisRect.h);
			thisSymbol.SetRenderBehavior(true,false);
			thisSymbol.SetReelSetAlsoControlsFadeLevel(true);
			// Only symbols with a loaded composition get an animation duration, read from it with
			// -1 for all three arguments.
			if(aeComps_Symbols[i]!= null)
				thisSymbol.SetAnimationDuration(aeComps_Symbols[i].GetAnimationDuration(-1,-1,-1));

			
			symbols[i] = thisSymbol;
		}

		return symbols;
	}
}
}
