/*
 * Builds the sprites, lookup tables and particle grids that this slot game uses for its reel
 * plate, its anticipation effects and its battle-board pick bonus, once the base class has built
 * its own sprites. Most sprites come from compositions or particle systems held in the asset map.
 * Some compositions get another sprite placed into one of their layers, so that inner sprite must
 * be created before the composite that holds it. Tables keyed by prize id, tile type or prize
 * count map to layer indices, end frames, sound groups and scale factors. The method ends by
 * calling the bonus and opponent-pick initialisers, after every field here is set.
 */
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
	public partial class BattleshipColossalReelsSlotGame : HydraColossalSlotGameHD
	{
		/// <summary>
		/// Calls the base method first, then fills this class's fields in a fixed order: any sprite
		/// that replaces a composition layer, or that a table refers to, is created before the
		/// thing that uses it.
		/// </summary>
		public override void InitPhantomSprites()
		{

			base.InitPhantomSprites();

			// These three sprites, and the two frame sprites below, are created empty with no
			// asset attached, so they are non-null for any later setup.
			pSprite_BonusTimer = new PhantomSprite();

			pSprite_BattleBoardTransTimer = new PhantomSprite();

			pSprite_Sounds = new PhantomSprite();

			// Normal Reel Frame Mask
			pSprite_NormalReelFrame = new PhantomSprite();

			// Colossal Reel Mask
			pSprite_ColossalReelFrame = new PhantomSprite();

			// iPoint is set once from midpoint 0 of the asset map's coords. It positions the reel
			// plate and all 48 landing sprites built near the end (6 items × 8 types).
			PhantomPoint iPoint;

			PhantomSprite sprite;

			// -------------------------- ANTICIPATIONS ----------------------------------

			// Background Reel Plate of the MAIN GAME

			iPoint = (pAssetMap_BCR.pCoords.GetMidPoint(0));

			// Unlike the bonus compositions below, this composition is used without Clone(), so
			// the layer replacement and colour changes below are made on the object returned by
			// the asset map property.
			AnimatingAEComposition aePlate = (pAssetMap_BCR.pAEComp_BG_Bkg_AECompData);

			// Get the game logo appear animation sequence.
			AnimatingAEComposition logoSequence = pAssetMap_BCR.pAEComp_BG_LogoFade_AECompData;
			// The end frame is set to 0 before the logo composition is wrapped in a sprite.
			logoSequence.SetEndFrame(0);
			// The logo sprite must exist before the plate sprite is built, because it replaces
			// layer 41 of the plate composition. It is created at a default PhantomPoint.
			pSprite_BattleshipLogo = PhantomSpriteFactory.CreateAnimatingAECompSprite(logoSequence, new PhantomPoint());

			// Replace the composition.
			aePlate.ReplaceLayerWithPhantomSprite(41, pSprite_BattleshipLogo);

			// Built only after the layer replacement, so the plate sprite's composition already
			// contains the logo sprite.
			spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(aePlate, iPoint);

			// Change alpha of the logo on the reel plates. Sorry there is not an easier way to reference which layers to change. 
			PhantomColor cColor = new PhantomColor(0.0f, 0.4862745f, 1.0f);

			// Eight layers, 21 through 28 inclusive, each get the same colour.
			for (int i = 21; i <= 28; i++)
			{
				spriteReelPlate.GetAEComp().GetLayer(i).SetColorForLayer(cColor);
			}

			// Normal Reel Anticipation element
			pSprite_NormalReel_Anticipation = new PhantomSprite();
			pSprite_NormalReel_Anticipation.CreateFromParticleSystem(pAssetMap_BCR.pParticle_AniticipationMain);
			// Hide Until Used
			pSprite_NormalReel_Anticipation.SetFadeLevel(0.0f);

			// Colossal Reel Anticipation Element
			pSprite_ColossalReel_Anticipation = new PhantomSprite();
			pSprite_ColossalReel_Anticipation.CreateFromParticleSystem(pAssetMap_BCR.pParticle_AniticipationCol);
			// Hide Until Used
			pSprite_ColossalReel_Anticipation.SetFadeLevel(0.0f);
			
			// ------------------- BONUS GAME ELEMENTS -------------------------



			// BONUS BOARD BATTLESHIP

			pSprite_BattleBoard_PickATile_Loop = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_PickATile_Idle_AECompData);

			// The background and idle-loop sprites must be created before cBoardIntro, because
			// they replace its layers 14 and 10.
			pSprite_BattleBoardBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_BoardBkg_AECompData);

			// Holds the twenty layer indices from 20 to 39 inclusive, in ascending order.
			pList_BattleBoardBackgroundAttachLayers = new List<int>();
			for (int i = 20; i <= 39; i++)
			{
				pList_BattleBoardBackgroundAttachLayers.Add(i);
			}

			// The two layer replacements are applied to the Clone() result rather than to the
			// asset map property itself.
			AnimatingAEComposition cBoardIntro = pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_PickIntro_AECompData.Clone();
			cBoardIntro.ReplaceLayerWithPhantomSprite(14, pSprite_BattleBoardBackground);
			cBoardIntro.ReplaceLayerWithPhantomSprite(10, pSprite_BattleBoard_PickATile_Loop);

			// Centred on screen and created with 0.0f as the last argument, the same value the +1
			// texture and landing sprites use.
			pSprite_BattleBoard_PickIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(cBoardIntro, GetCenterOfScreen(), 0.0f);

			// Six intro prize layers, listed from 7 down to 2.
			pList_BattleBoardIntroPrizeLayersInOrder = new List<int>();

			pList_BattleBoardIntroPrizeLayersInOrder.Add(7);
			pList_BattleBoardIntroPrizeLayersInOrder.Add(6);
			pList_BattleBoardIntroPrizeLayersInOrder.Add(5);
			pList_BattleBoardIntroPrizeLayersInOrder.Add(4);
			pList_BattleBoardIntroPrizeLayersInOrder.Add(3);
			pList_BattleBoardIntroPrizeLayersInOrder.Add(2);

			// Each enter list for N prizes holds N layers, counting down from N+1 to 2. For
			// example, 4 prizes gives 5, 4, 3, 2, and 6 prizes gives 7 down to 2.
			pList_BattleBoardSpinsEnter4PrizeLayersInOrder = new List<int>();

			pList_BattleBoardSpinsEnter4PrizeLayersInOrder.Add(5);
			pList_BattleBoardSpinsEnter4PrizeLayersInOrder.Add(4);
			pList_BattleBoardSpinsEnter4PrizeLayersInOrder.Add(3);
			pList_BattleBoardSpinsEnter4PrizeLayersInOrder.Add(2);

			pList_BattleBoardSpinsEnter5PrizeLayersInOrder = new List<int>();

			pList_BattleBoardSpinsEnter5PrizeLayersInOrder.Add(6);
			pList_BattleBoardSpinsEnter5PrizeLayersInOrder.Add(5);
			pList_BattleBoardSpinsEnter5PrizeLayersInOrder.Add(4);
			pList_BattleBoardSpinsEnter5PrizeLayersInOrder.Add(3);
			pList_BattleBoardSpinsEnter5PrizeLayersInOrder.Add(2);

			pList_BattleBoardSpinsEnter6PrizeLayersInOrder = new List<int>();

			pList_BattleBoardSpinsEnter6PrizeLayersInOrder.Add(7);
			pList_BattleBoardSpinsEnter6PrizeLayersInOrder.Add(6);
			pList_BattleBoardSpinsEnter6PrizeLayersInOrder.Add(5);
			pList_BattleBoardSpinsEnter6PrizeLayersInOrder.Add(4);
			pList_BattleBoardSpinsEnter6PrizeLayersInOrder.Add(3);

			pList_BattleBoardSpinsEnter6PrizeLayersInOrder.Add(2);

			// The exit lists follow the same rule as the enter lists, with the same contents for
			// each prize count.
			pList_BattleBoardSpinsExit4PrizeLayersInOrder = new List<int>();

			pList_BattleBoardSpinsExit4PrizeLayersInOrder.Add(5);
			pList_BattleBoardSpinsExit4PrizeLayersInOrder.Add(4);
			pList_BattleBoardSpinsExit4PrizeLayersInOrder.Add(3);
			pList_BattleBoardSpinsExit4PrizeLayersInOrder.Add(2);

			pList_BattleBoardSpinsExit5PrizeLayersInOrder = new List<int>();

			pList_BattleBoardSpinsExit5PrizeLayersInOrder.Add(6);
			pList_BattleBoardSpinsExit5PrizeLayersInOrder.Add(5);
			pList_BattleBoardSpinsExit5PrizeLayersInOrder.Add(4);
			pList_BattleBoardSpinsExit5PrizeLayersInOrder.Add(3);
			pList_BattleBoardSpinsExit5PrizeLayersInOrder.Add(2);

			pList_BattleBoardSpinsExit6PrizeLayersInOrder = new List<int>();

			pList_BattleBoardSpinsExit6PrizeLayersInOrder.Add(7);
			pList_BattleBoardSpinsExit6PrizeLayersInOrder.Add(6);
			pList_BattleBoardSpinsExit6PrizeLayersInOrder.Add(5);
			pList_BattleBoardSpinsExit6PrizeLayersInOrder.Add(4);
			pList_BattleBoardSpinsExit6PrizeLayersInOrder.Add(3);
			pList_BattleBoardSpinsExit6PrizeLayersInOrder.Add(2);

			// Prize ids are split between two grey-window layers: ids 0, 3, 4 and 7 map to layer
			// 9, and ids 1, 2, 5 and 6 map to layer 10. Dictionary.Add throws on a repeated key,
			// so each id can appear only once.
			pDict_BattleBoardPrizeIdToGreyWindowLayerId = new Dictionary<int, int>();

			pDict_BattleBoardPrizeIdToGreyWindowLayerId.Add(0, 9);
			pDict_BattleBoardPrizeIdToGreyWindowLayerId.Add(2, 10);

			pDict_BattleBoardPrizeIdToGreyWindowLayerId.Add(3, 9);
			pDict_BattleBoardPrizeIdToGreyWindowLayerId.Add(1, 10);

			pDict_BattleBoardPrizeIdToGreyWindowLayerId.Add(4, 9);
			pDict_BattleBoardPrizeIdToGreyWindowLayerId.Add(6, 10);

			pDict_BattleBoardPrizeIdToGreyWindowLayerId.Add(7, 9);
			pDict_BattleBoardPrizeIdToGreyWindowLayerId.Add(5, 10);

			// Only ids 4 to 7 are listed here; ids 0 to 3 are not.
			pList_BattleBoardPrizeIdsThatShowPlusOnePick = new List<int>();

			pList_BattleBoardPrizeIdsThatShowPlusOnePick.Add(4);
			pList_BattleBoardPrizeIdsThatShowPlusOnePick.Add(6);
			pList_BattleBoardPrizeIdsThatShowPlusOnePick.Add(7);
			pList_BattleBoardPrizeIdsThatShowPlusOnePick.Add(5);

			// Each of the ids 0 to 7 maps to end frame 43, and no other id has an entry.
			pDict_BattleBoardPrizeIdToAECompEndFrame = new Dictionary<int, int>();

			pDict_BattleBoardPrizeIdToAECompEndFrame.Add(2, 43);
			pDict_BattleBoardPrizeIdToAECompEndFrame.Add(1, 43);
			pDict_BattleBoardPrizeIdToAECompEndFrame.Add(0, 43);

			pDict_BattleBoardPrizeIdToAECompEndFrame.Add(3, 43);

			pDict_BattleBoardPrizeIdToAECompEndFrame.Add(6, 43);

			pDict_BattleBoardPrizeIdToAECompEndFrame.Add(5, 43);

			pDict_BattleBoardPrizeIdToAECompEndFrame.Add(4, 43);

			pDict_BattleBoardPrizeIdToAECompEndFrame.Add(7, 43);

			// Starts empty; nothing is added to it in this method.
			pList_BattleBoardOrderOfSelectedPrizes = new List<int>();

			// The six enter and exit sprites are created empty, with no composition attached here.
			pSprite_BattleBoard_SpinsEnter4 = new PhantomSprite();
			pSprite_BattleBoard_SpinsEnter5 = new PhantomSprite();
			pSprite_BattleBoard_SpinsEnter6 = new PhantomSprite();

			pSprite_BattleBoard_SpinsExit4 = new PhantomSprite();
			pSprite_BattleBoard_SpinsExit5 = new PhantomSprite();
			pSprite_BattleBoard_SpinsExit6 = new PhantomSprite();

			// The dictionary below stores these four list instances, not copies of them. Tile
			// types 2 and 6 share one list, as do 1 and 5, 0 and 4, and 3 and 7, so a sprite added
			// under one type is also seen under its partner.
			pList_BattleBoardFullReelWildButtonReveal = new List<PhantomSprite>();
			pList_BattleBoardWildButtonReveal = new List<PhantomSprite>();
			pList_BattleBoardMultiplierButtonReveal = new List<PhantomSprite>();
			pList_BattleBoardCreditsButtonReveal = new List<PhantomSprite>();

			pDict_BattleBoardTileTypeToRevealAnimations = new Dictionary<int, List<PhantomSprite>>();

			//full reel wild
			pDict_BattleBoardTileTypeToRevealAnimations.Add(2, pList_BattleBoardFullReelWildButtonReveal);
			//wild button
			pDict_BattleBoardTileTypeToRevealAnimations.Add(1, pList_BattleBoardWildButtonReveal);
			//multi button
			pDict_BattleBoardTileTypeToRevealAnimations.Add(0, pList_BattleBoardMultiplierButtonReveal);
			//credits button
			pDict_BattleBoardTileTypeToRevealAnimations.Add(3, pList_BattleBoardCreditsButtonReveal);
			//full reel wild
			pDict_BattleBoardTileTypeToRevealAnimations.Add(6, pList_BattleBoardFullReelWildButtonReveal);
			//wild button
			pDict_BattleBoardTileTypeToRevealAnimations.Add(5, pList_BattleBoardWildButtonReveal);
			//multi button
			pDict_BattleBoardTileTypeToRevealAnimations.Add(4, pList_BattleBoardMultiplierButtonReveal);
			//credits button
			pDict_BattleBoardTileTypeToRevealAnimations.Add(7, pList_BattleBoardCreditsButtonReveal);

			// Only tile types 2 and 6, the pair that shares the full-reel-wild reveal list, map to
			// sound id 1; the other six types map to 0.
			pDict_BattleBoardTileTypeToClickSoundId = new Dictionary<int, int>();
			pDict_BattleBoardTileTypeToClickSoundId.Add(0, 0);
			pDict_BattleBoardTileTypeToClickSoundId.Add(3, 0);
			pDict_BattleBoardTileTypeToClickSoundId.Add(1, 0);
			pDict_BattleBoardTileTypeToClickSoundId.Add(2, 1);
			pDict_BattleBoardTileTypeToClickSoundId.Add(4, 0);
			pDict_BattleBoardTileTypeToClickSoundId.Add(7, 0);
			pDict_BattleBoardTileTypeToClickSoundId.Add(5, 0);
			pDict_BattleBoardTileTypeToClickSoundId.Add(6, 1);

			// Sound id 1 selects the full-reel-wild pick sample set and sound id 0 the standard
			// set. For example, tile type 6 resolves to sound 1 and therefore to the
			// full-reel-wild samples.
			pDict_BattleBoardSoundIdToPhantomSamples = new Dictionary<int, PhantomSample[]>();
			pDict_BattleBoardSoundIdToPhantomSamples.Add(0, pAssetMap_BCR.GetBattleBoardStandardPickSounds());
			pDict_BattleBoardSoundIdToPhantomSamples.Add(1, pAssetMap_BCR.GetBattleBoardFullReelWildPickSounds());

			// The remaining pick font sprite.
			pSprite_BattleBoardPicksRemainingFont = PhantomSpriteFactory.CreateFontSprite(pAssetMap_BCR.pFont_MeterFont, new PhantomPoint(), 1.0f, string.Empty);

			// Three separate sprites are added. Each is built from its own Clone() of the same
			// explosion particle system.
			pList_BattleBoardPicksRemainExplosionParticle = new List<PhantomSprite>();

			sprite = new PhantomSprite();
			sprite.CreateFromParticleSystem(pAssetMap_BCR.pParticle_PicksRemainExplosion.Clone());

			pList_BattleBoardPicksRemainExplosionParticle.Add(sprite);

			sprite = new PhantomSprite();
			sprite.CreateFromParticleSystem(pAssetMap_BCR.pParticle_PicksRemainExplosion.Clone());

			pList_BattleBoardPicksRemainExplosionParticle.Add(sprite);

			sprite = new PhantomSprite();
			sprite.CreateFromParticleSystem(pAssetMap_BCR.pParticle_PicksRemainExplosion.Clone());

			pList_BattleBoardPicksRemainExplosionParticle.Add(sprite);

			// +1 Texture.
			pSprite_PickPlusOneTexture = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BCR.pTexture_PickPlusOneTexture, new PhantomPoint(), 0.0f);

			// Maps a prize count to coordinate ids, listed in descending order. Counts 3 and 4
			// share one four-entry list instance (56 to 53), count 5 gets 52 to 48, and count 6
			// gets 47 to 42.
			pDict_BattleBoardNumberOfPrizesToPrizeAwardCoords = new Dictionary<int, List<int>>();

			// Each count gets a new List, so only counts 3 and 4 share entries; the lists for
			// counts 5 and 6 are separate objects.
			List<int> iList;

			iList = new List<int>();

			iList.Add(56);
			iList.Add(55);
			iList.Add(54);
			iList.Add(53);

			pDict_BattleBoardNumberOfPrizesToPrizeAwardCoords.Add(3, iList);
			pDict_BattleBoardNumberOfPrizesToPrizeAwardCoords.Add(4, iList);


			iList = new List<int>();


			iList.Add(52);
			iList.Add(51);
			iList.Add(50);
			iList.Add(49);
			iList.Add(48);

			pDict_BattleBoardNumberOfPrizesToPrizeAwardCoords.Add(5, iList);

			iList = new List<int>();

			iList.Add(47);
			iList.Add(46);
			iList.Add(45);
			iList.Add(44);
			iList.Add(43);
			iList.Add(42);

			pDict_BattleBoardNumberOfPrizesToPrizeAwardCoords.Add(6, iList);

			// Scales for the main reels board.
			pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolXScale = new Dictionary<int, float>();

			// Counts 3 and 4 use the same values in every scale table below, and the scale shrinks
			// as the count grows. For example, the main-reel X scale goes 0.6, 0.52, 0.42.
			pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolXScale.Add(3, 0.6f);
			pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolXScale.Add(4, 0.6f);
			pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolXScale.Add(5, 0.52f);
			pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolXScale.Add(6, 0.42f);

			pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolYScale = new Dictionary<int, float>();

			pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolYScale.Add(3, 0.74f);
			pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolYScale.Add(4, 0.74f);
			pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolYScale.Add(5, 0.64f);
			pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolYScale.Add(6, 0.52f);

			// The colossal-reel scales are larger than the main-reel scales for the same count.
			// For example, with 6 prizes X is 0.7 here against 0.42 for the main reels.
			pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolXScale = new Dictionary<int, float>();

			pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolXScale.Add(3, 0.85f);
			pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolXScale.Add(4, 0.85f);
			pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolXScale.Add(5, 0.75f);
			pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolXScale.Add(6, 0.7f);

			pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolYScale = new Dictionary<int, float>();

			pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolYScale.Add(3, 1.04f);
			pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolYScale.Add(4, 1.04f);
			pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolYScale.Add(5, 0.93f);
			pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolYScale.Add(6, 0.76f);

			// Follows the same pattern: 0.68 for counts 3 and 4, then 0.58 for 5 and 0.48 for 6.
			pDict_BattleBoardNumberOfPrizesSelectedToEnhancementBoxScaleValues = new Dictionary<int, float>();

			pDict_BattleBoardNumberOfPrizesSelectedToEnhancementBoxScaleValues.Add(3, 0.68f);
			pDict_BattleBoardNumberOfPrizesSelectedToEnhancementBoxScaleValues.Add(4, 0.68f);
			pDict_BattleBoardNumberOfPrizesSelectedToEnhancementBoxScaleValues.Add(5, 0.58f);
			pDict_BattleBoardNumberOfPrizesSelectedToEnhancementBoxScaleValues.Add(6, 0.48f);

			// Particle Effect.
			pSprite_BattleBoardMultiplierAddedParticle = new PhantomSprite();
			pSprite_BattleBoardMultiplierAddedParticle.CreateFromParticleSystem(pAssetMap_BCR.pParticle_PickExplosion);

			// Glow animation when lowering the selected prizes.
			pSprite_BattleBoardMultiplierAddedGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_PickMultiGlow_AECompData);

			// Counts 3 and 4 map to layer 6, count 5 to layer 7 and count 6 to layer 8. Counts
			// outside 3 to 6 have no entry here or in the glow table below.
			pDict_BattleBoardNumberOfPicksToExitMultiLayer = new Dictionary<int, int>();

			pDict_BattleBoardNumberOfPicksToExitMultiLayer.Add(3, 6);

			pDict_BattleBoardNumberOfPicksToExitMultiLayer.Add(4, 6);

			pDict_BattleBoardNumberOfPicksToExitMultiLayer.Add(5, 7);

			pDict_BattleBoardNumberOfPicksToExitMultiLayer.Add(6, 8);

			// For each count, the glow layer is two above the exit multi layer in the table above.
			// For example, count 5 maps to layer 7 there and to layer 9 here.
			pDict_BattleBoardNumberOfPrizesToSpinsExitMultGlowLayer = new Dictionary<int, int>();

			pDict_BattleBoardNumberOfPrizesToSpinsExitMultGlowLayer.Add(3, 8);

			pDict_BattleBoardNumberOfPrizesToSpinsExitMultGlowLayer.Add(4, 8);

			pDict_BattleBoardNumberOfPrizesToSpinsExitMultGlowLayer.Add(5, 9);

			pDict_BattleBoardNumberOfPrizesToSpinsExitMultGlowLayer.Add(6, 10);

			// Intro Symbols masks here
			int iNumOfParticles = 12;
			// The particle grid below has 12 rows, and both the grid rows and the clip-rect array
			// have 10 entries per symbol.
			int iNumOfSymbols = 10;
			int iParticleCounter, iSymbolCounter;


			bonusSymbolsClipRects = new PhantomRect[iNumOfSymbols];
			// Reset to zero each time sprites are initialised.
			iNumOfFreeSpinSymbols = 0;

			// The rect index starts at 8, counts up to 12 and then wraps to 2. The ten clip rects
			// therefore come from coord rects 8, 9, 10, 11, 12, 2, 3, 4, 5 and 6, in that order.
			int iSymbolTemp = 8;

			for (iSymbolCounter = 0; iSymbolCounter < iNumOfSymbols; iSymbolCounter++)
			{
				// Get clipRect from assetMap
				bonusSymbolsClipRects[iSymbolCounter] = pAssetMap_BCR.pCoords.GetRect(iSymbolTemp);

				if (iSymbolTemp == 12)
				{
					iSymbolTemp = 2;
				}
				else
				{
					iSymbolTemp++;
				}
			}

			// Transfer Particles to main slot game symbols
			pSprite_ParticleTransfer = new PhantomSprite[iNumOfParticles][];

			PhantomSprite particleDest;

			iParticleCounter = 0;
			iSymbolCounter = 0;

			for (iParticleCounter = 0; iParticleCounter < iNumOfParticles; iParticleCounter++)
			{
				pSprite_ParticleTransfer[iParticleCounter] = new PhantomSprite[(iNumOfSymbols)];
				// The inner for-loop has an empty initialiser, so this reset is what restarts each
				// row at column 0. Without it, only the first row would be filled and the other
				// rows would stay null.
				iSymbolCounter = 0;
				for (; iSymbolCounter < iNumOfSymbols; iSymbolCounter++)
				{
					particleDest = new PhantomSprite();
					particleDest.CreateFromParticleSystem(pAssetMap_BCR.pParticles_WildBubbleTransfer[iParticleCounter][iSymbolCounter]);

					pSprite_ParticleTransfer[iParticleCounter][iSymbolCounter] = particleDest;
				}

			}

			// Make the object to hold the landing effects of the scatters for Bonus.
			pDict_BonusLandingAnimations = new Dictionary<int, PhantomSprite[]>();
			// Six landing items with eight animation types each. Indices 0 to 3 are Hit, Loop,
			// Trigger and TriggerLoop, and indices 4 to 7 are their "2" variants.
			int iNumOfBonusLandingItems = 6;
			int iNumOfLandingTypes = 8;
			PhantomSprite[][] scatterTypeArrays = new PhantomSprite[iNumOfBonusLandingItems][];

			// Create then add. The first half uses the main reel compositions, the second half the colossal reel compositions.
			for (iSymbolCounter = 0; iSymbolCounter < iNumOfBonusLandingItems; iSymbolCounter++)
			{
				scatterTypeArrays[iSymbolCounter] = new PhantomSprite[iNumOfLandingTypes];

				// With 6 / 2 = 3, items 0 to 2 take the main-reel compositions and items 3 to 5
				// take the colossal ones. Each slot gets its own Clone() call.
				if (iSymbolCounter < iNumOfBonusLandingItems / 2)
				{
					scatterTypeArrays[iSymbolCounter][0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Main_Hit_AECompData.Clone(), iPoint, 0.0f);
					scatterTypeArrays[iSymbolCounter][1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Main_Loop_AECompData.Clone(), iPoint, 0.0f);
					scatterTypeArrays[iSymbolCounter][2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Main_Trigger_AECompData.Clone(), iPoint, 0.0f);
					scatterTypeArrays[iSymbolCounter][3] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Main_TriggerLoop_AECompData.Clone(), iPoint, 0.0f);
					scatterTypeArrays[iSymbolCounter][4] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Main_Hit2_AECompData.Clone(), iPoint, 0.0f);
					scatterTypeArrays[iSymbolCounter][5] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Main_Loop2_AECompData.Clone(), iPoint, 0.0f);
					scatterTypeArrays[iSymbolCounter][6] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Main_Trigger2_AECompData.Clone(), iPoint, 0.0f);
					scatterTypeArrays[iSymbolCounter][7] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Main_TriggerLoop2_AECompData.Clone(), iPoint, 0.0f);
				}
				else
				{
					scatterTypeArrays[iSymbolCounter][0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Col_Hit_AECompData.Clone(), iPoint, 0.0f);
					scatterTypeArrays[iSymbolCounter][1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Col_Loop_AECompData.Clone(), iPoint, 0.0f);
					scatterTypeArrays[iSymbolCounter][2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Col_Trigger_AECompData.Clone(), iPoint, 0.0f);
					scatterTypeArrays[iSymbolCounter][3] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Col_TriggerLoop_AECompData.Clone(), iPoint, 0.0f);
					scatterTypeArrays[iSymbolCounter][4] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Col_Hit2_AECompData.Clone(), iPoint, 0.0f);
					scatterTypeArrays[iSymbolCounter][5] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Col_Loop2_AECompData.Clone(), iPoint, 0.0f);
					scatterTypeArrays[iSymbolCounter][6] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Col_Trigger2_AECompData.Clone(), iPoint, 0.0f);
					scatterTypeArrays[iSymbolCounter][7] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_SYM_BONUS_Col_TriggerLoop2_AECompData.Clone(), iPoint, 0.0f);
				}
			}

			// Key containing the match for each reel and column count.
			pDict_BonusLandingAnimations.Add(0, scatterTypeArrays[0]);
			// The keys are not contiguous. Keys 0, 2 and 4 get the three main-reel arrays, and
			// keys 5, 7 and 9 get the colossal arrays; for example, key 5 maps to
			// scatterTypeArrays[3].
			pDict_BonusLandingAnimations.Add(2, scatterTypeArrays[1]);
			pDict_BonusLandingAnimations.Add(4, scatterTypeArrays[2]);
			pDict_BonusLandingAnimations.Add(5, scatterTypeArrays[3]);
			pDict_BonusLandingAnimations.Add(7, scatterTypeArrays[4]);
			pDict_BonusLandingAnimations.Add(9, scatterTypeArrays[5]);

			// Called only after every field above has been assigned.
			InitBattleshipBonus();
			InitPickOpponent();
		}

	}
}
