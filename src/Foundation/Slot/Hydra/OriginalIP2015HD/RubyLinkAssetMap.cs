/*
 * Fetches the Ruby Link feature's assets in one InitializeAssets pass after the base setup. This
 * covers the coords document, six After Effects compositions, two tile map animations whose frame
 * ranges come from fixed counts in RubyLinkSlotEnums, six fonts, two particle systems, textures
 * and sounds. The two sound arrays are sized by RubyLinkSlotEnums counts and filled in loops whose
 * names are numbered from 1. Array length and bundle naming must therefore agree.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.RubyLink
{
	/// <summary>
	/// The Ruby Link feature's art and sounds ("RubyLink.unity3d"), shared by the Ruby Link games.
	/// Coords holds the rects indexed by the COORDS_ ids of RubyLinkSlotEnums.
	/// </summary>
	public class RubyLinkAssetMap : AssetMap
	{
		/// <summary>
		/// Only ReelFrame_AECompData lacks the RubyLink_ prefix; the others cover the feature
		/// frame, its intro and outro, and the jackpot tally intro and outro.
		/// </summary>
		public AnimatingAEComposition _aeComp_ReelFrame_AECompData;
		public AnimatingAEComposition _aeComp_RubyLink_FeatureFrame_AECompData;
		public AnimatingAEComposition _aeComp_RubyLink_Intro_AECompData;
		public AnimatingAEComposition _aeComp_RubyLink_Outro_AECompData;
		public AnimatingAEComposition _aeComp_RubyLink_JackpotTally_Intro_AECompData;
		public AnimatingAEComposition _aeComp_RubyLink_JackpotTally_Outro_AECompData;

		/// <summary>
		/// Both animations run at 16, but only the border loops.
		/// </summary>
		public AnimatingTileMap _animatingTileMap_RubyBorder;
		public AnimatingTileMap _animatingTileMap_RubyLinkIntro;

		public PhantomFont _font_FeatureTally;
		public PhantomFont _font_SymFeature;
		public PhantomFont _font_JackpotMini;
		public PhantomFont _font_JackpotMinor;
		public PhantomFont _font_JackpotMajor;
		public PhantomFont _font_JackpotGrand;

		public PhantomParticleSystem _particle_RubyLink_SymReveal;
		public PhantomParticleSystem _particle_RubyLink_Tally;

		public PhantomTexture _texture_FeatureTriggeredText;
		public PhantomTexture _texture_PressSpinToContinueText;
		public PhantomTexture _texture_SpinsMeter;
		public PhantomTexture _texture_SpinsMeter_FreeSpin;
		public PhantomTexture _texture_SpinsMeter_FreeSpins;
		public PhantomTexture _texture_JackpotMiniInfotextHeader;
		public PhantomTexture _texture_JackpotMinorInfotextHeader;
		public PhantomTexture _texture_JackpotMajorInfotextHeader;
		public PhantomTexture _texture_JackpotGrandInfotextHeader;

		public PhantomSample _sample_RLSpin;
		public PhantomSample _sample_RLFeatureActivated;
		public PhantomSample _sample_RLFeatureAnticipation;
		public PhantomSample _sample_RLRubyShatter;
		public PhantomSample _sample_RLMiniTrig;
		public PhantomSample _sample_RLMinorTrig;
		public PhantomSample _sample_RLMajorTrig;
		public PhantomSample _sample_RLGrandTrig;
		public PhantomSample _sample_RLMiniTally;
		public PhantomSample _sample_RLMinorTally;
		public PhantomSample _sample_RLMajorTally;
		public PhantomSample _sample_RLGrandTally;
		/// <summary>
		/// One tally sound per award given in a feature, in order.
		/// </summary>
		public PhantomSample[] _samples_RLFeatureTally = new PhantomSample[RubyLinkSlotEnums.NUM_TALLY_SOUNDS];
		/// <summary>
		/// Picked at random for each ruby launched.
		/// </summary>
		public PhantomSample[] _samples_RLRubyLaunch = new PhantomSample[RubyLinkSlotEnums.NUM_RUBY_LAUNCH_SOUNDS];

		/// <summary>
		/// The body is empty; InitializeAssets does all the loading.
		/// </summary>
		public RubyLinkAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			// No field of this class keeps the loader, so game code reaches the coords only
			// through the base field.
			assetMapCoordLoader = GetCoordLoader("RubyLinkCoords");

			_aeComp_ReelFrame_AECompData = GetAeComposition("ReelFrame_AECompData");
			_aeComp_RubyLink_FeatureFrame_AECompData = GetAeComposition("RubyLink_FeatureFrame_AECompData");
			_aeComp_RubyLink_Intro_AECompData = GetAeComposition("RubyLink_Intro_AECompData");
			_aeComp_RubyLink_Outro_AECompData = GetAeComposition("RubyLink_Outro_AECompData");
			_aeComp_RubyLink_JackpotTally_Intro_AECompData = GetAeComposition("RubyLink_JackpotTally_Intro_AECompData");
			_aeComp_RubyLink_JackpotTally_Outro_AECompData = GetAeComposition("RubyLink_JackpotTally_Outro_AECompData");

			// The last frame is the fixed count minus one, so a count of 20 gives frames 0 to 19.
			// The count is taken from RubyLinkSlotEnums, not read from the tile map as
			// CreateAnimation does in the Wrap Around map.
			_animatingTileMap_RubyBorder = new AnimatingTileMap(GetPhantomTileMap("RubyBorder_"), 0, RubyLinkSlotEnums.RUBY_BORDER_ANIMATION_FRAME_COUNT - 1, 16f, true);
			// The final argument is the loop flag, false here, so the intro does not repeat.
			_animatingTileMap_RubyLinkIntro = new AnimatingTileMap(GetPhantomTileMap("RubyLinkIntro_"), 0, RubyLinkSlotEnums.RUBY_LINK_INTRO_ANIMATION_FRAME_COUNT - 1, 16f, false);

			// All six fonts come from the "RubyLinkFonts" document: one for the tally, one for
			// symbols and one per jackpot tier from mini to grand.
			_font_FeatureTally = GetPhantomFont("RubyLinkFonts", "FeatureTallyFont_");
			_font_SymFeature = GetPhantomFont("RubyLinkFonts", "SymFeatureFont_");
			_font_JackpotMini = GetPhantomFont("RubyLinkFonts", "JackpotMiniFont_");
			_font_JackpotMinor = GetPhantomFont("RubyLinkFonts", "JackpotMinorFont_");
			_font_JackpotMajor = GetPhantomFont("RubyLinkFonts", "JackpotMajorFont_");
			_font_JackpotGrand = GetPhantomFont("RubyLinkFonts", "JackpotGrandFont_");

			_particle_RubyLink_SymReveal = GetParticleSystem("RubyLink_SymReveal");
			_particle_RubyLink_Tally = GetParticleSystem("RubyLink_Tally");

			_texture_FeatureTriggeredText = GetPhantomTextureFromJSON("FeatureTriggeredText");
			_texture_PressSpinToContinueText = GetPhantomTextureFromJSON("PressSpinToContinueText");
			// Three spins meter variants are loaded side by side: plain, FreeSpin and FreeSpins.
			_texture_SpinsMeter = GetPhantomTextureFromJSON("SpinsMeter");
			_texture_SpinsMeter_FreeSpin = GetPhantomTextureFromJSON("SpinsMeter_FreeSpin");
			_texture_SpinsMeter_FreeSpins = GetPhantomTextureFromJSON("SpinsMeter_FreeSpins");
			_texture_JackpotMiniInfotextHeader = GetPhantomTextureFromJSON("JackpotMiniInfotextHeader");
			_texture_JackpotMinorInfotextHeader = GetPhantomTextureFromJSON("JackpotMinorInfotextHeader");
			_texture_JackpotMajorInfotextHeader = GetPhantomTextureFromJSON("JackpotMajorInfotextHeader");
			_texture_JackpotGrandInfotextHeader = GetPhantomTextureFromJSON("JackpotGrandInfotextHeader");

			_sample_RLSpin = GetPhantomSample("RLSpin", true);
			_sample_RLFeatureActivated = GetPhantomSample("RLFeatureActivated", true);
			_sample_RLFeatureAnticipation = GetPhantomSample("RLFeatureAnticipation", true);
			_sample_RLRubyShatter = GetPhantomSample("RLRubyShatter", true);
			// Each of the four jackpot tiers has a trigger sound and a tally sound.
			_sample_RLMiniTrig = GetPhantomSample("RLMiniTrig", true);
			_sample_RLMinorTrig = GetPhantomSample("RLMinorTrig", true);
			_sample_RLMajorTrig = GetPhantomSample("RLMajorTrig", true);
			_sample_RLGrandTrig = GetPhantomSample("RLGrandTrig", true);
			_sample_RLMiniTally = GetPhantomSample("RLMiniTally", true);
			_sample_RLMinorTally = GetPhantomSample("RLMinorTally", true);
			_sample_RLMajorTally = GetPhantomSample("RLMajorTally", true);
			_sample_RLGrandTally = GetPhantomSample("RLGrandTally", true);
			// Index i loads "RLFeatureTally" followed by i + 1, so index 0 gets RLFeatureTally1
			// and the last index gets the name numbered with the array length.
			for (int i = 0; i < _samples_RLFeatureTally.Length; i++)
			{
				_samples_RLFeatureTally[i] = GetPhantomSample("RLFeatureTally" + (i + 1), true);
			}
			// Same numbering from 1: index 0 gets RLRubyLaunch1.
			for (int i = 0; i < _samples_RLRubyLaunch.Length; i++)
			{
				_samples_RLRubyLaunch[i] = GetPhantomSample("RLRubyLaunch" + (i + 1), true);
			}
		}
	}
}
