/*
 * Fills public fields with the slot's shared assets from an asset bundle. InitializeAssets loads a
 * dashboard font, four celebration label animations, main-area and win-meter particle systems,
 * sound effects, and a 7 by 4 grid of voiced celebration clips. Celebration arrays hold ten
 * entries indexed by celebration level, and only the upper levels are filled, so the lower entries
 * stay null. The celebration manager reads the voice and win clips through the two getters.
 */
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015 {
/// <summary>
/// An Asset map for the main assets of OIP2015
/// </summary>
public class OriginalIP2015AssetMap : AssetMap, ICelebrationsManagerAssetMap {
	/// <summary>
	/// Indexed by celebration level; only levels 6 to 9 get a tilemap and an animating wrapper, and
	/// the other entries stay null.
	/// </summary>
	public PhantomTileMap[]		pTilemap_CelebrationAnims;
	public AnimatingTileMap[]	pAnimTilemap_CelebrationAnims;
	
	/// <summary>
	/// Main-area systems exist only for levels 6 to 9, win-meter systems for levels 4 to 9.
	/// </summary>
	public PhantomParticleSystem[]	pParticle_MainAreaCelebrations;
	public PhantomParticleSystem[]	pParticle_WinMeterCelebrations;
	
	public PhantomSample			pSample_ButtonPressed;
	public PhantomSample			pSample_ButtonReleased;
	public PhantomSample			pSample_ButtonMouseOver;
	public PhantomSample			pSample_ClickToStart;
	public PhantomSample			pSample_ReelStop;
	public PhantomSample			pSample_LeverPull;
	public PhantomSample			pSample_InsertBill;
	public PhantomSample			pSample_CreditCounter;
	
	public PhantomSample			pSample_CelebrationFireworks;
	public PhantomSample			pSample_CelebrationConfettiSmall;
	public PhantomSample			pSample_CelebrationConfettiMed;
	public PhantomSample			pSample_CelebrationConfettiLarge;
	public PhantomSample			pSample_CelebrationCoins;
	public PhantomSample			pSample_CelebrationBoom;
	
	public PhantomSample			pSample_AchievementPopUp;
	
	/// <summary>
	/// Entries 0, 1 and 2 hold the pressed, released and mouse-over sounds; entry 3 is never filled
	/// here.
	/// </summary>
	public PhantomSample[]			pSample_ButtonSounds		= new PhantomSample[4];
	/// <summary>
	/// The outer index is the voice character (7 of them) and the inner index is the win tier (4),
	/// matching string_VoiceTypeCelebrations entry for entry.
	/// </summary>
	public PhantomSample[][]		pSample_CelebrationVoice	= new PhantomSample[7][];
	/// <summary>
	/// Holds Win1 to Win4, one clip per win tier, shared by every voice character.
	/// </summary>
	public PhantomSample[]			pSample_CelebrationWins		= new PhantomSample[4];
	
	public PhantomFont				pFont_DashInfo;
	
	/// <summary>
	/// Each name is a character name joined to a tier name, so entry [2][1] is
	/// "BritishFemale1ExcellentWin".
	/// </summary>
	public string[][]				string_VoiceTypeCelebrations		= new string[7][];
	
	public OriginalIP2015AssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle,stageWidth,stageHeight,true) {
	}
	
	/// <summary>
	/// The arrays themselves are returned, so a caller that changes an entry changes this map's
	/// samples.
	/// </summary>
	public virtual PhantomSample[][] GetCelebrationVoiceSamples() { return this.pSample_CelebrationVoice; }
	public virtual PhantomSample[] GetCelebrationWinSamples() { return this.pSample_CelebrationWins; }
	
	/// <summary>
	/// Initialize this asset map.
	/// </summary>
	override protected void InitializeAssets() {
		//------------------------//
		//  Fonts
		//------------------------//
		
		//these are small numbers used on dashboard labels
		pFont_DashInfo = GetPhantomFont("InfoMeterFont","InfoMeterFont_");
		
		//------------------------//
		//  Tilemaps
		//------------------------//		
		//Continue Anims
		int idx, jdx;
		
		// Each of the four label animations has 16 frame names, numbered 0 to 15.
		string[] array_anim0 = new string[16];
		string[] array_anim1 = new string[16];
		string[] array_anim2 = new string[16];
		string[] array_anim3 = new string[16];
		
		for(idx = 0; idx < array_anim0.Length; ++idx) {
			// Pads single digits with a zero: index 7 gives "Label1Anim_07", while index 12 gives
			// "Label1Anim_12".
			if(idx < 10) {
				array_anim0[idx] = "Label1Anim_0" + idx.ToString();
				array_anim1[idx] = "Label2Anim_0" + idx.ToString();
				array_anim2[idx] = "Label3Anim_0" + idx.ToString();
				array_anim3[idx] = "Label4Anim_0" + idx.ToString();
			}
			else {
				array_anim0[idx] = "Label1Anim_" + idx.ToString();
				array_anim1[idx] = "Label2Anim_" + idx.ToString();
				array_anim2[idx] = "Label3Anim_" + idx.ToString();
				array_anim3[idx] = "Label4Anim_" + idx.ToString();
			}
		}
		
		// Ten entries so the array can be indexed directly by celebration level.
		pTilemap_CelebrationAnims = new PhantomTileMap[10];
		pTilemap_CelebrationAnims[6] = GetPhantomTileMap(array_anim0);
		pTilemap_CelebrationAnims[7] = GetPhantomTileMap(array_anim1);
		pTilemap_CelebrationAnims[8] = GetPhantomTileMap(array_anim2);
		pTilemap_CelebrationAnims[9] = GetPhantomTileMap(array_anim3);
		
		pAnimTilemap_CelebrationAnims = new AnimatingTileMap[10];
		for(idx = 6; idx <= 9; ++idx) {
			// These playback values (frames 0 to 15, 16 ms delay, 1000 ms stop delay) are the same
			// ones the celebration manager sets again before each play.
			pAnimTilemap_CelebrationAnims[idx] = new AnimatingTileMap(pTilemap_CelebrationAnims[idx],0,15,16f,true,1000f,15,5);
		}
		
		//------------------------//
		//  Particle Systems
		//------------------------//
		pParticle_MainAreaCelebrations = new PhantomParticleSystem[10];
		
		pParticle_MainAreaCelebrations[ 6] = GetParticleSystem("CelebrationLevel3");
		pParticle_MainAreaCelebrations[ 7] = GetParticleSystem("CelebrationLevel4");
		pParticle_MainAreaCelebrations[ 8] = GetParticleSystem("CelebrationLevel5");
		pParticle_MainAreaCelebrations[ 9] = GetParticleSystem("CelebrationLevel6");
		
		pParticle_WinMeterCelebrations = new PhantomParticleSystem[10];
		
		pParticle_WinMeterCelebrations[ 4] = GetParticleSystem("CelebrationWinMeter1");
		// Level 5 gets a clone of the asset that level 6 uses directly; levels 8 and 9 likewise
		// get clones of the asset used at level 7.
		pParticle_WinMeterCelebrations[ 5] = GetParticleSystem("CelebrationWinMeter2").Clone();
		pParticle_WinMeterCelebrations[ 6] = GetParticleSystem("CelebrationWinMeter2");
		pParticle_WinMeterCelebrations[ 7] = GetParticleSystem("CelebrationWinMeter3");
		pParticle_WinMeterCelebrations[ 8] = GetParticleSystem("CelebrationWinMeter3").Clone();
		pParticle_WinMeterCelebrations[ 9] = GetParticleSystem("CelebrationWinMeter3").Clone();
		
		//------------------------//
		//  Sounds - SFX
		//------------------------//
		this.pSample_ButtonPressed = GetPhantomSample("ButtonPress",true);
		this.pSample_ButtonReleased = GetPhantomSample("ButtonRelease",true);
		this.pSample_ButtonMouseOver = GetPhantomSample("MouseOver",true);
		// The order here sets the index meaning: 0 pressed, 1 released, 2 mouse-over.
		this.pSample_ButtonSounds[1] = this.pSample_ButtonReleased;
		this.pSample_ButtonSounds[0] = this.pSample_ButtonPressed;
		this.pSample_ButtonSounds[2] = this.pSample_ButtonMouseOver;
		this.pSample_ClickToStart = GetPhantomSample("StartButton",true);
		
		this.pSample_ReelStop = GetPhantomSample("ReelStop",true);
		this.pSample_LeverPull = GetPhantomSample("LeverPull",true);
		
		this.pSample_InsertBill = GetPhantomSample("InsertBill",true);
		this.pSample_CreditCounter = GetPhantomSample("CreditCounter",true);
		
		this.pSample_CelebrationFireworks = GetPhantomSample("CelebrationFireworks",true);
		this.pSample_CelebrationConfettiSmall = GetPhantomSample("CelebrationConfettiSmall",true);
		this.pSample_CelebrationConfettiMed = GetPhantomSample("CelebrationConfettiMed",true);
		this.pSample_CelebrationConfettiLarge = GetPhantomSample("CelebrationConfettiLarge",true);
		this.pSample_CelebrationCoins = GetPhantomSample("CelebrationCoins",true);
		this.pSample_CelebrationBoom = GetPhantomSample("CelebrationBoom",true);
		
		// Unlike every other sample in this method, this one is loaded without the true flag.
		this.pSample_AchievementPopUp = GetPhantomSample("AchievementPopUp");
		
		//------------------------//
		//  Sounds - VOX
		//------------------------//
		
		string[] characterTypes = new string[]{
			"AmFemale1","AmMale1","BritishFemale1","BritishMale1","EpicMale","GameShow","YoungMale",
		};
		// The four tiers, in the same order as the inner dimension of the voice arrays.
		string[] celebrationTypes = new string[]{
			"GoodWin","ExcellentWin","AmazingWin","IncredibleWin"
		};
		
		for(idx = 0; idx < 7; ++idx) {
			this.string_VoiceTypeCelebrations[idx] = new string[4];
			for(jdx = 0; jdx < 4; ++jdx) {
				this.string_VoiceTypeCelebrations[idx][jdx] = characterTypes[idx] + celebrationTypes[jdx];
			}
		}
		
		// Loads each voice clip by the name built in the previous loop.
		for(idx = 0; idx < 7; ++idx) {
			this.pSample_CelebrationVoice[idx] = new PhantomSample[4];
			for(jdx = 0; jdx < 4; ++jdx) {
				this.pSample_CelebrationVoice[idx][jdx] = GetPhantomSample(this.string_VoiceTypeCelebrations[idx][jdx],true);
				
				// Runs only on the first character's pass, so Win1 to Win4 are loaded once each:
				// jdx 0 loads "Win1" and jdx 3 loads "Win4".
				if(idx == 0) {
					pSample_CelebrationWins[jdx] = GetPhantomSample("Win" + (jdx+1).ToString(),true);
				}
			}
		}
	}
}
}
