/*
 * Loads the slot game's compositions, textures, symbol tilemaps, sounds, fonts and particle
 * systems from a PhantomAssetBundle and exposes them as public fields for other code to read.
 * InitializeAssets is the entry point. After the base setup it fetches the math and coordinate
 * loaders, then runs six private loaders in a fixed order. Each loader turns a private name table
 * into asset objects, mostly by picking names at hard-coded positions, so reordering a table
 * changes which asset a field receives. The class attributes remove IL2CPP null, array-bounds and
 * divide-by-zero checks, so a bad index or a null field is not reported as a managed exception in
 * IL2CPP builds.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.TreeOfWealthJadeEternity
{
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
public partial class TreeOfWealthJadeEternityAssetMap : AssetMap
{
		/// <summary>
		/// Passes the bundle and stage size to AssetMap along with a fixed true flag. The body is
		/// empty, so none of the fields below hold an asset until InitializeAssets runs.
		/// </summary>
		public TreeOfWealthJadeEternityAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
	{
	}

	/// <summary>
	/// Resolves each composition field by its position in sAECompFilenames, then sets looping and
	/// layer-timing flags. Positions are not read in order: 17 to 20 map to Mini, Minor, Major and
	/// Grand, 23 to 27 feed pJackpotAEComps, and 28 to 34 fill the remaining fields. LoadParticles
	/// expects the fields set here.
	/// </summary>
	private void LoadAEComps()
	{
		this.aeComp_GameBkg = this.GetAeComposition(this.sAECompFilenames[0]);
		this.aeComp_TopScreenBkg = this.GetAeComposition(this.sAECompFilenames[1]);
		this.aeComp_AnimBkg = this.GetAeComposition(this.sAECompFilenames[2]);
		this.aeComp_Sym_Scatter = this.GetAeComposition(this.sAECompFilenames[3]);
		this.aeComp_Sym_WildLanding = this.GetAeComposition(this.sAECompFilenames[4]);
		this.aeComp_PickCardBkG = this.GetAeComposition(this.sAECompFilenames[5]);
		this.aeComp_PickCardFrG = this.GetAeComposition(this.sAECompFilenames[6]);
		this.aeComp_PickCardGlow = this.GetAeComposition(this.sAECompFilenames[7]);
		this.aeComp_Sym_WildCoinsTravel = this.GetAeComposition(this.sAECompFilenames[8]);
		this.aeComp_SymWildGoldLanding = this.GetAeComposition(this.sAECompFilenames[9]);
		this.aeComp_SymWildGoldSparkle = this.GetAeComposition(this.sAECompFilenames[10]);
		this.aeComp_TreeCharging = this.GetAeComposition(this.sAECompFilenames[11]);
		this.aeComp_SymWildRedSparkle = this.GetAeComposition(this.sAECompFilenames[12]);
		this.aeComp_PickemScrollIdle = this.GetAeComposition(this.sAECompFilenames[13]);
		this.aeComp_TreeCharged = this.GetAeComposition(this.sAECompFilenames[14]);
		this.aeComp_JackpotAward_Bkg = this.GetAeComposition(this.sAECompFilenames[15]);
		this.aeComp_JackpotAward_DoubleLuck = this.GetAeComposition(this.sAECompFilenames[16]);
		// Grand, Major, Mini and Minor are read from positions 20, 19, 17 and 18. This follows the
		// table's order (Mini, Minor, Major, Grand), not the order of these assignments.
		this.aeComp_JackpotAward_Grand = this.GetAeComposition(this.sAECompFilenames[20]);
		this.aeComp_JackpotAward_Major = this.GetAeComposition(this.sAECompFilenames[19]);
		this.aeComp_JackpotAward_Mini = this.GetAeComposition(this.sAECompFilenames[17]);
		this.aeComp_JackpotAward_Minor = this.GetAeComposition(this.sAECompFilenames[18]);
		this.aeComp_PickEm_Glow_2 = this.GetAeComposition(this.sAECompFilenames[21]);
		this.aeComp_PickEm_Glow_3 = this.GetAeComposition(this.sAECompFilenames[22]);
		this.aeComp_Extended_Sym = this.GetAeComposition(this.sAECompFilenames[28]);
		this.aeComp_Infotext_Infotext = this.GetAeComposition(this.sAECompFilenames[29]);
		this.aeComp_PickEm_Transition_Bkg = this.GetAeComposition(this.sAECompFilenames[30]);
		this.aeComp_PickEm_TransitionAnim = this.GetAeComposition(this.sAECompFilenames[31]);
		this.aeComp_SymGold_x3 = this.GetAeComposition(this.sAECompFilenames[32]);
		this.aeComp_BGFS_TreeIdeal = this.GetAeComposition(this.sAECompFilenames[33]);
		this.aeComp_PickEm_CoinFlip_2 = this.GetAeComposition(this.sAECompFilenames[34]);
		// The five reveal compositions come from the block at positions 23 to 27. For example, i =
		// 0 reads "PickEm_MiniFuBaby_Reveal_AECompData" at position 23, and i = 4 reads
		// "PickEm_CoinFlip_AECompData" at position 27.
		this.pJackpotAEComps = new AnimatingAEComposition[5];
		for (int i = 0; i < 5; i++)
		{
			this.pJackpotAEComps[i] = this.GetAeComposition(this.sAECompFilenames[i + 23]);
			this.pJackpotAEComps[i].SetAttachedLayersToAnimateSimultaneously(true);
		}
		// Each jackpot composition plays from frame 0 to its own end frame with the same 30f,
		// true, 30f arguments. Only the last two integers differ per slot: 40, 26, 36, 26 and 25.
		// These calls need the loop above to have filled all five slots.
		this.pJackpotAEComps[0].SetPlaybackInfo(0, this.pJackpotAEComps[0].GetEndFrame(), 30f, true, 30f, 40, 40);
		this.pJackpotAEComps[1].SetPlaybackInfo(0, this.pJackpotAEComps[1].GetEndFrame(), 30f, true, 30f, 26, 26);
		this.pJackpotAEComps[2].SetPlaybackInfo(0, this.pJackpotAEComps[2].GetEndFrame(), 30f, true, 30f, 36, 36);
		this.pJackpotAEComps[3].SetPlaybackInfo(0, this.pJackpotAEComps[3].GetEndFrame(), 30f, true, 30f, 26, 26);
		this.pJackpotAEComps[4].SetPlaybackInfo(0, this.pJackpotAEComps[4].GetEndFrame(), 30f, true, 30f, 25, 25);
		// Looping is switched on here only for the compositions listed. Every other composition
		// keeps the loop setting it had when GetAeComposition returned it.
		this.aeComp_BGFS_TreeIdeal.SetLoops(true);
		this.aeComp_PickemScrollIdle.SetLoops(true);
		this.aeComp_JackpotAward_Grand.SetLoops(true);
		this.aeComp_JackpotAward_Major.SetLoops(true);
		this.aeComp_JackpotAward_Mini.SetLoops(true);
		this.aeComp_JackpotAward_Minor.SetLoops(true);
		this.aeComp_PickCardFrG.SetLoops(true);
		this.aeComp_AnimBkg.SetLoops(true);
		this.aeComp_PickEm_CoinFlip_2.SetLoops(true);
		this.aeComp_PickEm_Glow_3.SetLoops(true);
		this.aeComp_Infotext_Infotext.SetLoops(true);
		this.aeComp_JackpotAward_DoubleLuck.SetLoops(true);
		// Sets the layer-timing flag for compositions outside the jackpot array.
		// aeComp_TreeCharged gets it again in LoadParticles after one of its layers is replaced.
		this.aeComp_PickEm_Glow_3.SetAttachedLayersToAnimateSimultaneously(true);
		this.aeComp_TreeCharged.SetAttachedLayersToAnimateSimultaneously(true);
		this.aeComp_PickEm_Transition_Bkg.SetAttachedLayersToAnimateSimultaneously(true);
		this.aeComp_PickEm_TransitionAnim.SetAttachedLayersToAnimateSimultaneously(true);
	}

	
	/// <summary>
	/// Looks up two textures by name through the bundle's JSON texture lookup.
	/// </summary>
	private void LoadTextures()
	{
		this.pTextureReelDivider = base.GetPhantomTextureFromJSON("BGFS_ReelDivider5x3");
		this.pTexturePickCardBlackBox = base.GetPhantomTextureFromJSON("PC_Shadow");
	}

	
	/// <summary>
	/// Builds one static tilemap per baseSymbolNames entry and wraps each in an AnimatingTileMap.
	/// Position n in the name table maps to position n in both arrays. Both arrays are sized 28
	/// while the loop runs to baseSymbolNames.Length, which is also 28; with bounds checks removed,
	/// adding a name without enlarging the arrays writes past their end.
	/// </summary>
	private void LoadSymbols()
	{
		int i = 0;
		this.pAnimTilemaps_Main = new AnimatingTileMap[28];
		this.pTilemaps_MainStaticSymbols = new PhantomTileMap[28];
		i = 0;
		while (i < this.baseSymbolNames.Length)
		{
			// Each static tilemap is built from a one-element name array, so it holds a single
			// symbol.
			this.pTilemaps_MainStaticSymbols[i] = base.GetPhantomTileMap(new string[]
			{
				this.baseSymbolNames[i]
			});
			// Positions 0, 11 and 12 ("BG_SYM_Scatter", "BG_SYM_WildA", "BG_SYM_WildB") get 30f as
			// the last constructor argument, and the other 25 symbols get 16f. For example, i = 5
			// ("BG_Sym_E") takes the 16f branch.
			if (i == 0 || i == 11 || i == 12)
			{
				this.pAnimTilemaps_Main[i] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[i], null, 0, 0, 0, 30f);
			}
			else
			{
				this.pAnimTilemaps_Main[i] = new AnimatingTileMap(this.pTilemaps_MainStaticSymbols[i], null, 0, 0, 0, 16f);
			}
			i++;
		}
		// Unlike the per-symbol maps, this tilemap is built from all 28 names of
		// stringArray_EmptyPayingSymbols in a single call.
		this.pTileMap_EmptyPayingSymbols = this.GetPhantomTileMap(this.stringArray_EmptyPayingSymbols);
	}

	
	/// <summary>
	/// Fetches each sound by name, passing true on every call, then fills fixed-size arrays from
	/// the name tables. Array sizes and loop bounds are literals, so they must stay within the
	/// lengths of the tables they read.
	/// </summary>
	private void LoadSamples()
	{
		int i = 0;
		this.sample_feature_tree_of_wealth_intro = this.GetPhantomSample("feature_tree_of_wealth_intro", true);
		this.sample_feature_tree_of_wealth_loop = this.GetPhantomSample("feature_tree_of_wealth_loop", true);
		this.sample_fx_baby = this.GetPhantomSample("fx_baby", true);
		this.sample_fx_baby_win = this.GetPhantomSample("fx_baby_win", true);
		this.sample_fx_coin_to_tree = this.GetPhantomSample("fx_coin_to_tree", true);
		this.sample_fx_selection = this.GetPhantomSample("fx_selection", true);
		this.sample_fx_transformation = this.GetPhantomSample("fx_transformation", true);
		this.sample_fx_tree_glow = this.GetPhantomSample("fx_tree_glow", true);
		this.sample_music_feature_jade_eternity = this.GetPhantomSample("music_feature_jade_eternity", true);
		this.sample_reel_stop = this.GetPhantomSample("reel_stop", true);
		this.sample_TOWJE_GameIntro = this.GetPhantomSample("TOWJE_GameIntro", true);
		this.sample_FeaturTrigger = this.GetPhantomSample("feature_trigger", true);
		// The seven names in sSamples_Coin are used in three ways. Positions 0 to 2 go to
		// pSamples_fx_coin, position 3 goes to every slot of pSamples_fx_coin_tree, and positions
		// 4 to 6 go to pSamples_fx_coin_Scatter.
		this.pSamples_fx_coin = new PhantomSample[3];
		for (i = 0; i < 3; i++)
		{
			this.pSamples_fx_coin[i] = this.GetPhantomSample(this.sSamples_Coin[i], true);
		}
		this.pSamples_fx_coin_Scatter = new PhantomSample[3];
		for (i = 0; i < 3; i++)
		{
			// The offset of 4 skips the three plain coin names and "fx_coin_to_tree". For example,
			// i = 2 reads position 6, "fx_coin_to_tree_scatter_4".
			this.pSamples_fx_coin_Scatter[i] = this.GetPhantomSample(this.sSamples_Coin[i + 4], true);
		}
		this.pSamples_fx_coin_tree = new PhantomSample[3];
		for (i = 0; i < 3; i++)
		{
			// All three slots request the same name, the one at position 3.
			this.pSamples_fx_coin_tree[i] = this.GetPhantomSample(this.sSamples_Coin[3], true);
		}
		this.pSamples_Gong = new PhantomSample[5];
		for (i = 0; i < 5; i++)
		{
			this.pSamples_Gong[i] = this.GetPhantomSample(this.sSamples_Gong[i], true);
		}
		// The loop bound comes from the array's own length. Each of the three slots gets its own
		// GetPhantomSample call for the same name.
		this.sample_fx_transformations = new PhantomSample[3];
		for (i = 0; i < this.sample_fx_transformations.Length; i++)
		{
			this.sample_fx_transformations[i] = this.GetPhantomSample("fx_transformation", true);
		}
		// Eighteen slots, matching the eighteen names in sSamples_Bangup.
		this.pSamples_Bangups = new PhantomSample[18];
		for (i = 0; i < 18; i++)
		{
			this.pSamples_Bangups[i] = this.GetPhantomSample(this.sSamples_Bangup[i], true);
		}
		this.pSamples_fx_win_increment = new PhantomSample[4];
		this.pSamples_fx_win_increment_Snap = new PhantomSample[4];
		// One loop fills the plain and _Snap increment arrays together, so index n of both uses
		// the name with the same number. For example, index 0 holds "fx_win_increment_1" and
		// "fx_win_increment_1_Snap".
		for (i = 0; i < 4; i++)
		{
			this.pSamples_fx_win_increment[i] = this.GetPhantomSample(this.sSamples_WIncrement[i], true);
			this.pSamples_fx_win_increment_Snap[i] = this.GetPhantomSample(this.sSamples_WIncrement_Snap[i], true);
		}
		this.pSamples_jackpot = new PhantomSample[4];
		this.pSamples_jackpot_bonus = new PhantomSample[4];
		// Both jackpot arrays follow the table order mini, minor, major, grand, so index 3 is
		// grand in each.
		for (i = 0; i < 4; i++)
		{
			this.pSamples_jackpot[i] = this.GetPhantomSample(this.sSamples_Jackpot[i], true);
			this.pSamples_jackpot_bonus[i] = this.GetPhantomSample(this.sSamples_Jackpot_bonus[i], true);
		}
	}

	
	/// <summary>
	/// All three fonts come from the same "Fonts-1" source and differ only in the name prefix
	/// passed as the second argument.
	/// </summary>
	private void LoadFonts()
	{
		this.pFont_Grand_MajorMeter = base.GetPhantomFont("Fonts-1", "Grand_MajorMeterTallyFont_");
		this.pFont_Minor_MiniMeter = base.GetPhantomFont("Fonts-1", "Minor_MiniMeterTallyFont_");
		this.pFont_MajorMeter = base.GetPhantomFont("Fonts-1", "MajorMeterTallyFont_");
	}

	
	/// <summary>
	/// Loads particle systems by position in sParticleFilenames and inserts two of them into
	/// compositions as sprite layers. It must run after LoadAEComps, because otherwise
	/// aeComp_TreeCharged and aeComp_PickEm_TransitionAnim are still null when used here.
	/// </summary>
	private void LoadParticles()
	{
		// Fields are filled by position, not by matching names: position 0 ("TreeSparkle") feeds
		// pParticle_TreeCharging, and position 1 ("TreeCharging") feeds pParticle_TreeCharged.
		this.pParticle_TreeCharging = base.GetParticleSystem(this.sParticleFilenames[0]);
		this.pParticle_TreeCharged = base.GetParticleSystem(this.sParticleFilenames[1]);
		// Layer 13 of the tree-charged composition is replaced by a sprite wrapping this particle
		// system. The layer-timing flag is then set again.
		this.aeComp_TreeCharged.ReplaceLayerWithPhantomSprite(13, new PhantomSprite(this.pParticle_TreeCharged), false);
		this.aeComp_TreeCharged.SetAttachedLayersToAnimateSimultaneously(true);
		// The four fireworks are read from positions 10, 9, 7 and 8. In the table they appear in
		// the order Green, Blue, Pink, Golden.
		this.pParticle_GoldenFirework = base.GetParticleSystem(this.sParticleFilenames[10]);
		this.pParticle_PinkFirework = base.GetParticleSystem(this.sParticleFilenames[9]);
		this.pParticle_GreenFirework = base.GetParticleSystem(this.sParticleFilenames[7]);
		this.pParticle_BlueFirework = base.GetParticleSystem(this.sParticleFilenames[8]);
		this.pParticle_PickEmTransIn = base.GetParticleSystem(this.sParticleFilenames[11]);
		// Layer 26 of the transition composition is replaced by a sprite of the "TransitionStar"
		// particle system.
		this.aeComp_PickEm_TransitionAnim.ReplaceLayerWithPhantomSprite(26, new PhantomSprite(this.pParticle_PickEmTransIn), false);
		this.pParticle_ExpandinfgSymbol = base.GetParticleSystem(this.sParticleFilenames[12]);
		this.pParticle_Match3 = base.GetParticleSystem(this.sParticleFilenames[13]);
		this.pParticle_Match3.SetLoops(true);
		this.aeComp_Extended_Sym.SetAttachedLayersToAnimateSimultaneously(true);
		this.pParticle_GoldenFirework.SetLoops(true);
		this.pParticle_PinkFirework.SetLoops(true);
		this.pParticle_GreenFirework.SetLoops(true);
		this.pParticle_BlueFirework.SetLoops(true);
		// The jackpot particles take positions 2 to 6: the four FUBaby reveal names, then
		// "DL_Coin" at i = 4.
		this.pJackpotParticles = new PhantomParticleSystem[5];
		for (int i = 0; i < 5; i++)
		{
			this.pJackpotParticles[i] = base.GetParticleSystem(this.sParticleFilenames[i + 2]);
		}
	}

	
	/// <summary>
	/// Runs the loading in order: the base call first, then the math and coordinate loaders, then
	/// the six private loaders. LoadParticles stays last because it edits compositions that
	/// LoadAEComps creates.
	/// </summary>
	protected override void InitializeAssets()
	{
		base.InitializeAssets();
		this.pMath_Loader = base.GetMathLoader();
		// The coordinate loader name is passed as a literal with the same text as COORDS_FILENAME.
		this.pCoords_Loader = base.GetCoordLoader("TreeOfWealthJadeEternityHD_Coords");
		this.LoadAEComps();
		this.LoadTextures();
		this.LoadSymbols();
		this.LoadSamples();
		this.LoadFonts();
		this.LoadParticles();
	}

	private const string COORDS_FILENAME = "TreeOfWealthJadeEternityHD_Coords";

		public PhantomRect pRectSymbol;

	public CoordLoader pCoords_Loader;

	public MathLoader pMath_Loader;

	public PhantomTexture pTextureReelDivider;

	public PhantomTexture pTexturePickCardBlackBox;

	public PhantomTexture[] pJackpotTextures;

	public PhantomTexture pJackpotInfotextTexture;

	public PhantomTexture pFuBaby_Mini_Texture;

	public PhantomTexture pFuBaby_Minor_Texture;

	public PhantomTexture pFuBaby_Major_Texture;

	public PhantomTexture pFuBaby_Grand_Texture;

	public PhantomFont pFont_Grand_MajorMeter;

	public PhantomFont pFont_Minor_MiniMeter;

	public PhantomFont pFont_MajorMeter;

	public AnimatingAEComposition aeComp_GameBkg;

	public AnimatingAEComposition aeComp_TopScreenBkg;

	public AnimatingAEComposition aeComp_AnimBkg;

	public AnimatingAEComposition aeComp_Sym_Scatter;

	public AnimatingAEComposition aeComp_Sym_WildLanding;

	public AnimatingAEComposition aeComp_PickCardBkG;

	public AnimatingAEComposition aeComp_PickCardFrG;

	public AnimatingAEComposition aeComp_PickCardGlow;

	public AnimatingAEComposition aeComp_Sym_WildCoinsTravel;

	public AnimatingAEComposition aeComp_SymWildGoldLanding;

	public AnimatingAEComposition aeComp_SymWildGoldSparkle;

	public AnimatingAEComposition aeComp_TreeCharging;

	public AnimatingAEComposition aeComp_SymWildRedSparkle;

	public AnimatingAEComposition aeComp_PickemScrollIdle;

	public AnimatingAEComposition aeComp_TreeCharged;

	public AnimatingAEComposition aeComp_JackpotAward_Bkg;

	public AnimatingAEComposition aeComp_JackpotAward_DoubleLuck;

	public AnimatingAEComposition aeComp_JackpotAward_Grand;

	public AnimatingAEComposition aeComp_JackpotAward_Major;

	public AnimatingAEComposition aeComp_JackpotAward_Mini;

	public AnimatingAEComposition aeComp_JackpotAward_Minor;

	public AnimatingAEComposition aeComp_PickEm_Glow_2;

	public AnimatingAEComposition aeComp_PickEm_Glow_3;

	public AnimatingAEComposition aeComp_Extended_Sym;

	public AnimatingAEComposition aeComp_Infotext_Infotext;

	public AnimatingAEComposition aeComp_PickEm_Transition_Bkg;

	public AnimatingAEComposition aeComp_PickEm_TransitionAnim;

	public AnimatingAEComposition aeComp_SymGold_x3;

	public AnimatingAEComposition aeComp_BGFS_TreeIdeal;

	public AnimatingAEComposition aeComp_PickEm_CoinFlip_2;

	/// <summary>
	/// Index-aligned with the five reveal compositions at table positions 23 to 27. LoadAEComps
	/// sets their playback for each slot.
	/// </summary>
	public AnimatingAEComposition[] pJackpotAEComps;

	/// <summary>
	/// Both symbol arrays have 28 slots, one per baseSymbolNames entry, at matching indices.
	/// </summary>
	public AnimatingTileMap[] pAnimTilemaps_Main;

	public PhantomTileMap[] pTilemaps_MainStaticSymbols;

	public PhantomTileMap pTileMap_EmptyPayingSymbols;

	public PhantomSample sample_feature_tree_of_wealth_intro;

	public PhantomSample sample_feature_tree_of_wealth_loop;

	public PhantomSample sample_fx_baby;

	public PhantomSample sample_fx_baby_win;

	public PhantomSample sample_fx_selection;

	public PhantomSample sample_fx_transformation;

	public PhantomSample sample_fx_tree_glow;

	public PhantomSample sample_music_feature_jade_eternity;

	public PhantomSample sample_reel_stop;

	public PhantomSample sample_FeaturTrigger;

	public PhantomSample sample_TOWJE_GameIntro;

	public PhantomSample[] pSamples_fx_coin;

	public PhantomSample[] pSamples_fx_coin_Scatter;

	public PhantomSample[] pSamples_fx_coin_tree;

	public PhantomSample sample_fx_coin_to_tree;

	public PhantomSample sample_fx_coin_to_tree_scatter_2;

	public PhantomSample sample_fx_coin_to_tree_scatter_3;

	public PhantomSample sample_fx_coin_to_tree_scatter_4;

	public PhantomSample[] pSamples_fx_win_increment;

	public PhantomSample[] pSamples_fx_win_increment_Snap;

	public PhantomSample[] sample_fx_transformations;

	public PhantomSample[] pSamples_Gong;

	public PhantomSample[] pSamples_jackpot;

	public PhantomSample[] pSamples_jackpot_bonus;

	public PhantomSample[] pSamples_Bangups;

	public PhantomParticleSystem pParticle_TreeCharging;

	public PhantomParticleSystem pParticle_TreeCharged;

	public PhantomParticleSystem pParticle_GoldenFirework;

	public PhantomParticleSystem pParticle_PinkFirework;

	public PhantomParticleSystem pParticle_GreenFirework;

	public PhantomParticleSystem pParticle_BlueFirework;

	public PhantomParticleSystem pParticle_PickEmTransIn;

	public PhantomParticleSystem pParticle_ExpandinfgSymbol;

	public PhantomParticleSystem pParticle_Match3;

	/// <summary>
	/// Five entries, loaded from particle table positions 2 to 6.
	/// </summary>
	public PhantomParticleSystem[] pJackpotParticles;

	/// <summary>
	/// Order matters: LoadAEComps reads entries by position, so inserting or moving a name changes
	/// which field receives which composition. All 35 positions, 0 to 34, are read.
	/// </summary>
	private string[] sAECompFilenames = new string[]
	{
		"BGFS_Bkg_AECompData",
		"BGFS_Top_Screen_AECompData",
		"BGFS_Anim_AECompData",
		"Sym_Scatter_AECompData",
		"Sym_WildLanding_AECompData",
		"PickCard_Selection_AECompData",
		"PickCard_Sym_Select_AECompData",
		"PickCard_SelectGlow_AECompData",
		"Sym_CoinTraveling_AECompData",
		"SymGold_Wild_Landing_AECompData",
		"SymGold_Sparkle_AECompData",
		"BGFS_Tree_AECompData",
		"Sym_RedSparkle_AECompData",
		"PickEm_ScrollIdeal_AECompData",
		"BGFS_TreeCharging_AECompData",
		"JackpotAward_Bkg_AECompData",
		"JackpotAward_DoubleLuck_AECompData",
		"JackpotAward_Mini_AECompData",
		"JackpotAward_Minor_AECompData",
		"JackpotAward_Major_AECompData",
		"JackpotAward_Grand_AECompData",
		"PickEm_Glow_2_AECompData",
		"PickEm_Glow_3_AECompData",
		"PickEm_MiniFuBaby_Reveal_AECompData",
		"PickEm_MinorFuBaby_Reveal_AECompData",
		"PickEm_MajorFuBaby_Reveal_AECompData",
		"PickEm_GrandFuBaby_Reveal_AECompData",
		"PickEm_CoinFlip_AECompData",
		"Extended_Sym_AECompData",
		"PickEm_Infotext_AECompData",
		"PickEm_Transition_Bkg_AECompData",
		"PickEm_TransitionAnim_AECompData",
		"SymGold_x3_AECompData",
		"BGFS_TreeIdeal_AECompData",
		"PickEm_CoinFlip_2_AECompData"
	};

	/// <summary>
	/// Positions 0 to 2, position 3 and positions 4 to 6 feed three different sample arrays in
	/// LoadSamples.
	/// </summary>
	private string[] sSamples_Coin = new string[]
	{
		"fx_coin_1",
		"fx_coin_2",
		"fx_coin_3",
		"fx_coin_to_tree",
		"fx_coin_to_tree_scatter_2",
		"fx_coin_to_tree_scatter_3",
		"fx_coin_to_tree_scatter_4"
	};

	private string[] sSamples_WIncrement = new string[]
	{
		"fx_win_increment_1",
		"fx_win_increment_2",
		"fx_win_increment_3",
		"fx_win_increment_4"
	};

	private string[] sSamples_WIncrement_Snap = new string[]
	{
		"fx_win_increment_1_Snap",
		"fx_win_increment_2_Snap",
		"fx_win_increment_3_Snap",
		"fx_win_increment_4_Snap"
	};

	/// <summary>
	/// Five names, one for each of the five pSamples_Gong slots.
	/// </summary>
	private string[] sSamples_Gong = new string[]
	{
		"gong_reel_1",
		"gong_reel_2",
		"gong_reel_3",
		"gong_reel_4",
		"gong_reel_5"
	};

	private string[] sSamples_Jackpot = new string[]
	{
		"jackpot_mini",
		"jackpot_minor",
		"jackpot_major",
		"jackpot_grand"
	};

	private string[] sSamples_Jackpot_bonus = new string[]
	{
		"jackpot_mini_bonus",
		"jackpot_minor_bonus",
		"jackpot_major_bonus",
		"jackpot_grand_bonus"
	};

	/// <summary>
	/// Exactly 18 names, the count LoadSamples loops over when filling pSamples_Bangups.
	/// </summary>
	private string[] sSamples_Bangup = new string[]
	{
		"wina",
		"winb",
		"win1",
		"win2",
		"win3",
		"win4",
		"win5",
		"win6",
		"win7",
		"win8",
		"win9",
		"win10",
		"win11",
		"win12",
		"win13",
		"win14",
		"win15",
		"win16"
	};

	/// <summary>
	/// LoadParticles uses every position: 0 and 1 for the tree effects, 2 to 6 for
	/// pJackpotParticles, 7 to 10 for the fireworks, and 11 to 13 for the transition,
	/// expanding-symbol and match effects.
	/// </summary>
	private string[] sParticleFilenames = new string[]
	{
		"TreeSparkle",
		"TreeCharging",
		"MiniFUBaby_Reveal",
		"MinorFUBaby_Reveal",
		"MajorFUBaby_Reveal",
		"GrandFUBaby_Reveal",
		"DL_Coin",
		"GreenFirework",
		"BlueFirework",
		"PinkFirework",
		"GoldenFirework",
		"TransitionStar",
		"ExpandingSymParticle",
		"Match_3"
	};

	/// <summary>
	/// The order of these names sets the indexing of both symbol arrays, including the 30f cases at
	/// positions 0, 11 and 12. The count of 28 must match the array sizes in LoadSymbols.
	/// </summary>
	private string[] baseSymbolNames = new string[]
	{
		"BG_SYM_Scatter",
		"BG_Sym_A",
		"BG_Sym_B",
		"BG_Sym_C",
		"BG_Sym_D",
		"BG_Sym_E",
		"BG_Sym_F",
		"BG_Sym_G",
		"BG_Sym_H",
		"BG_Sym_I",
		"BG_Sym_J",
		"BG_SYM_WildA",
		"BG_SYM_WildB",
		"EX_Sym_A1",
		"EX_Sym_A2",
		"EX_Sym_A3",
		"EX_Sym_B1",
		"EX_Sym_B2",
		"EX_Sym_B3",
		"EX_Sym_C1",
		"EX_Sym_C2",
		"EX_Sym_C3",
		"EX_Sym_D1",
		"EX_Sym_D2",
		"EX_Sym_D3",
		"EX_Sym_E1",
		"EX_Sym_E2",
		"EX_Sym_E3"
	};

	/// <summary>
	/// Holds 28 names, the same count as baseSymbolNames. Repeated entries such as "BGBkg_Sym_E"
	/// are passed to GetPhantomTileMap exactly as listed.
	/// </summary>
	private string[] stringArray_EmptyPayingSymbols = new string[]
	{
		"BGBkg_Sym_E",
		"BGBkg_Sym_A",
		"BGBkg_Sym_B",
		"BGBkg_Sym_C",
		"BGBkg_Sym_D",
		"BGBkg_Sym_E",
		"BGBkg_Sym_E",
		"BGBkg_Sym_E",
		"BGBkg_Sym_E",
		"BGBkg_Sym_E",
		"BGBkg_Sym_E",
		"BGBkg_Sym_E",
		"BGBkg_Sym_E",
		"BGBkg_Sym_A1",
		"BGBkg_Sym_A2",
		"BGBkg_Sym_A3",
		"BGBkg_Sym_B1",
		"BGBkg_Sym_B2",
		"BGBkg_Sym_B3",
		"BGBkg_Sym_C1",
		"BGBkg_Sym_C2",
		"BGBkg_Sym_C3",
		"BGBkg_Sym_D1",
		"BGBkg_Sym_D2",
		"BGBkg_Sym_D3",
		"BGBkg_Sym_E1",
		"BGBkg_Sym_E2",
		"BGBkg_Sym_E3"
	};
}
}
