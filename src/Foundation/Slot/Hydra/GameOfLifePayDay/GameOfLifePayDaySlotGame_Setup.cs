/*
 * Builds the sprites, hit buttons, animation compositions and lookup tables that the game's base
 * screen, break-time career selection, pay-day awards and bonus features later show, hide and
 * animate. InitPhantomSprites runs the base setup first, then works through the features in a
 * fixed order: reel plates and frames, per-career break-time arrays filled in one loop indexed by
 * career, the career meter and career-button layer sets, Peggini, big win, first-class symbol
 * grids keyed by reel, free-throw sprites per reel, career day, free games, bunnies multiplier,
 * wheel, board and billboards. Assets come from pAssetMap_GOL, and positions and sizes come from
 * numbered coordinate ids in its coordLoader_Game. Many feature sprites are created with a fade of
 * 0, so they stay hidden until later code raises them. Some steps read values set earlier in the
 * method, such as the meter colours reused by the spin counter, so the order of sections matters.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
	public partial class GameOfLifePayDaySlotGame
	{
		public override void InitPhantomSprites()
		{
			// The base class's setup runs before any of the game-specific sprites are created.
			base.InitPhantomSprites();
			
			// These three are made with the parameterless constructor; none of them gets a
			// texture, composition or position here.
			pSprite_BonusTimer = new PhantomSprite();
			pSprite_FirstClassTimer = new PhantomSprite();
			pSprite_Sounds = new PhantomSprite();

			// The base reel plate starts fully visible at fade 1.0, while the free-games plate is
			// built beside it and hidden just below.
			spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_Bkg_Bkg_Base_AECompData, GetScreenCenter(), 1.0f);
			pSprite_FGReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_Bkg_Bkg_FS_AECompData, GetScreenCenter(), 1.0f);
			// Set Free games plate to be a little darker.
			PhantomColor darkeningColor = new PhantomColor(39 / 255.0f, 0 / 255.0f, 108 / 255.0f, 1.0f);
			
			// Layer 16 of the free-games plate composition is tinted with the colour above, whose
			// channels are 39, 0 and 108 out of 255 at full alpha.
			pSprite_FGReelPlate.GetAEComp().GetLayer(16).SetColorForLayer(darkeningColor);
			
			// The free-games plate is created at fade 1.0 and then set to 0, so it exists but
			// stays invisible until later code raises its fade.
			pSprite_FGReelPlate.SetFadeLevel(0.0f);
			pSprite_BaseReelFrameShadow = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_ReelLayout_BaseReels_Shadow_AECompData, GetScreenCenter(), 1.0f);
			// Unlike the base shadow, the free-games frame shadow is created hidden, with a fade
			// of 0.
			pSprite_FGFrameShadow = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_ReelLayout_FGReels_Shadow_AECompData, GetScreenCenter(), 0.0f);

			// Nudge the alignment of the base reel frame up just a little, but only for display.
			// There is a server adjustment which makes this look ackward on monitor.
			PhantomPoint tempBaseFrameOffsetPoint = GetScreenCenter();
			// The offset is 1/720, about 0.0014, added to the y of the screen centre; only the
			// base reel frame is built on this shifted point.
			tempBaseFrameOffsetPoint.y += (1.0f/720.0f);
			
			pSprite_BaseReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_ReelLayout_BaseReels_AECompData,tempBaseFrameOffsetPoint, 1.0f);
			pSprite_PaydaySymbolLand = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_SymbolAnimations_ArrowSymbol_AECompData, GetScreenCenter(), 1.0f);

			// -1 lies outside the 0 to numBreakTimeCareers - 1 range that indexes the per-career
			// arrays below, so no career type is marked active yet.
			iCurrentActiveCareerType = -1;
			nCurrentActiveCareerLevel = 0; // The active career's level to be displayed or chosen.

			// Each of these arrays has one slot per break-time career, and slot i of each is
			// filled in the same pass of the loop below.
			pSprites_BreakTimeSmTextures = new PhantomSprite[numBreakTimeCareers];
			pSprites_BreakTimeLgTextures = new PhantomSprite[numBreakTimeCareers];
			pSprites_BreakTimeCharStands = new PhantomSprite[numBreakTimeCareers];
			pSprites_BTChangeButtonTextures = new PhantomSprite[numBreakTimeCareers];
			pSprite_CareerButtons_Anims = new PhantomSprite[numBreakTimeCareers];
			pButtons_SelectCharacterButtons = new HydraPhantomButton[numBreakTimeCareers];
			payDayFonts = new PhantomSprite[numBreakTimeCareers];
			pSprite_BreakTimecovers = new PhantomSprite[numBreakTimeCareers];
			// The wobble dictionary holds two per-career arrays, with key 0 for the left spin and
			// key 1 for the right spin; both are filled per career in the loop.
			pDict_BreakTimeWobbleAnimations = new Dictionary<int, PhantomSprite[]>();
			pDict_BreakTimeWobbleAnimations.Add(0, new PhantomSprite[numBreakTimeCareers]); // Left wobble
			pDict_BreakTimeWobbleAnimations.Add(1, new PhantomSprite[numBreakTimeCareers]); // Right wobble
			pSprite_MovingLetters = new PhantomSprite[numBreakTimeCareers];
			pSprite_SymbolParticles = new PhantomSprite[numBreakTimeCareers];
			pSprite_ReelParticles = new PhantomSprite[numBreakTimeCareers];
			pSprite_PayDayColors = new PhantomSprite[numBreakTimeCareers];
			pSprite_PayBoxParticles = new PhantomSprite[numBreakTimeCareers];
			// These two arrays have five slots instead of one per career and are filled after the
			// per-career loop.
			pSprite_LetterPayBoxes = new PhantomSprite[5];
			pSprite_PayDayLetterOverlay = new PhantomSprite[5];
			// Each career's pay-day win amount is set to 0 inside the loop.
			lPaydayWinAmounts = new long[numBreakTimeCareers];

			// Set up things for each of the character types.
			for (int i = 0; i < numBreakTimeCareers; ++i)
			{
				// The small textures, like the large textures below, use index i.
				// The coord ids step with i: 25+i for small, 13+i for large, 21+i for the font and
				// sign, 29+i for the hit rect.
				pSprites_BreakTimeSmTextures[i] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTextures_BreakTime_SmallTexture[i], pAssetMap_GOL.coordLoader_Game.GetMidPoint(25 + i), 1.0f);
				
				// The large texture is shown at half the scale it was created with.
				pSprites_BreakTimeLgTextures[i] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTextures_BreakTime_LargeTexture[i], pAssetMap_GOL.coordLoader_Game.GetMidPoint(13 + i), 1.0f);
				pSprites_BreakTimeLgTextures[i].SetScale(0.5f);
				
				// Each career gets its own clone of its character-stand composition, placed at
				// coordinate id 4 and created hidden; layers 3, 4 and 5 are switched off on that
				// clone.
				pSprites_BreakTimeCharStands[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_BreakTime_CharacterStands[i].Clone(), pAssetMap_GOL.coordLoader_Game.GetMidPoint(4), 0.0f);
				pSprites_BreakTimeCharStands[i].GetAEComp().SetLayerDisabled(3, true);
				pSprites_BreakTimeCharStands[i].GetAEComp().SetLayerDisabled(4, true);
				pSprites_BreakTimeCharStands[i].GetAEComp().SetLayerDisabled(5, true);
				
				// The hit composition is cloned per career, and its layer 0 is replaced with a
				// sprite of that career's large texture, so each moving-letter animation carries
				// its own career's art.
				AnimatingAEComposition tempLifeAnim = pAssetMap_GOL.pAEComp_BreakTime_LifeTexturesHit_AECompData.Clone();
				PhantomSprite tempLetterSprite = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTextures_BreakTime_LargeTexture[i], new PhantomPoint(), 1.0f);
				tempLifeAnim.ReplaceLayerWithPhantomSprite(0, tempLetterSprite, false);

				pSprite_MovingLetters[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(tempLifeAnim, new PhantomPoint(), 0.0f);
				
				// Every career's button animation sits at coordinate id 34; which career's art
				// shows is decided by the layer blocks enabled further down, not by position.
				pSprite_CareerButtons_Anims[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_BreakTime_CareerButtons_AECompData.Clone(), pAssetMap_GOL.coordLoader_Game.GetMidPoint(34), 0.0f);
				// The change-button composition is taken per index from
				// pAEComp_BreakTime_ChangeButtons without a Clone, unlike its neighbours, and is
				// placed at coordinate id 39.
				pSprites_BTChangeButtonTextures[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_BreakTime_ChangeButtons[i],  pAssetMap_GOL.coordLoader_Game.GetMidPoint(39), 0.0f);

				// Set up the hittest for each character.
				PhantomPoint bounds_buttonCenter = pAssetMap_GOL.coordLoader_Game.GetNewMidPoint(29 + i);
				// The hit rectangle takes only its width and height from coordinate rect 29 + i.
				// It is then centred on GetNewMidPoint of the same id, so its position comes from
				// that call and not from the rect's own x and y.
				PhantomRect bounds_buttonRect = new PhantomRect();
				bounds_buttonRect.w = pAssetMap_GOL.coordLoader_Game.GetRect(29 + i).w;
				bounds_buttonRect.h = pAssetMap_GOL.coordLoader_Game.GetRect(29 + i).h;
				
				bounds_buttonRect.SetCenter(bounds_buttonCenter);
				
				// The button has no sprites, so it is only a clickable area; SetEventID(i) tags it
				// with the career index, which lets the one shared CharacterClicked handler tell
				// the buttons apart.
				pButtons_SelectCharacterButtons[i] = new HydraPhantomButton(bounds_buttonRect, bounds_buttonRect.Center(), null, null, null, null);
				pButtons_SelectCharacterButtons[i].onClickEventHandler = CharacterClicked;
				pButtons_SelectCharacterButtons[i].SetEventID(i);
				
				// The selection buttons start disabled and invisible, so no career can be picked
				// until later code enables them.
				pButtons_SelectCharacterButtons[i].SetEnabled(false);
				pButtons_SelectCharacterButtons[i].SetVisible(false);
				
				// The pay-day font starts with empty text and takes its width from coordinate rect
				// 21 + i; the break-time sign, its two wobble spins and the banner particles share
				// the same midpoint, 21 + i.
				payDayFonts[i] = PhantomSpriteFactory.CreateFontSprite(pAssetMap_GOL.font_BreakTime, pAssetMap_GOL.coordLoader_Game.GetMidPoint(21 + i), 1.0f, string.Empty, pAssetMap_GOL.coordLoader_Game.GetRect(21 + i).w);
				
				pSprite_BreakTimecovers[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_BreakTime_BreakTimeSign_AECompData.Clone(), pAssetMap_GOL.coordLoader_Game.GetMidPoint(21 + i), 1.0f);
				// The sign is set to frame iBreakTimeSignLastFrame, so it first appears in its end
				// pose instead of starting at frame 0.
				pSprite_BreakTimecovers[i].GetAEComp().SetCurrentFrame(iBreakTimeSignLastFrame);
				
				// Both wobble spins are cloned per career and created hidden at the sign's
				// position.
				pDict_BreakTimeWobbleAnimations[0][i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_BreakTime_BreakTimeSign_SpinLeft_AECompData.Clone(),  pAssetMap_GOL.coordLoader_Game.GetMidPoint(21 + i), 0.0f);
				pDict_BreakTimeWobbleAnimations[1][i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_BreakTime_BreakTimeSign_SpinRight_AECompData.Clone(), pAssetMap_GOL.coordLoader_Game.GetMidPoint(21 + i), 0.0f);

				lPaydayWinAmounts[i] = 0;

				// Four particle sprites are made per career, each from a clone of its asset. The
				// left and right ones go into the pay-box composition, and the bottom and top ones
				// go into the symbol-particle composition.
				PhantomSprite tempLeftPaybox = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_PayDayAwardsReelParticles_Left.Clone(),new PhantomPoint(), 1.0f,false, true);
				PhantomSprite tempRightPaybox = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_PayDayAwardsReelParticles_Right.Clone(),new PhantomPoint(), 1.0f,false, true);
				PhantomSprite tempBottomPaybox = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_PayDayAwardsReelParticles_Bottom.Clone(),new PhantomPoint(), 1.0f,false, true);
				PhantomSprite tempTopPaybox = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_PayDayAwardsReelParticles_Top.Clone(),new PhantomPoint(), 1.0f,false, true);
				
				// If you add a particle back, fix the layer indices below.
				AnimatingAEComposition compForPayboxes = pAssetMap_GOL.pAEComp_PayDayAwardsReelParticles_AECompData.Clone();
				AnimatingAEComposition compForSymbolParticles = pAssetMap_GOL.pAEComp_PayDayAwardsSymbolParticle_AECompData.Clone();
				
				// The layer indices follow the compositions' current layout: right at 0 and left
				// at 1 in the pay-box clone, bottom at 0 and top at 1 in the symbol clone.
				compForPayboxes.ReplaceLayerWithPhantomSprite(0, tempRightPaybox, false);
				compForPayboxes.ReplaceLayerWithPhantomSprite(1, tempLeftPaybox, false);
				compForPayboxes.SetAttachedLayersToAnimateSimultaneously(true);
				
				compForSymbolParticles.ReplaceLayerWithPhantomSprite(0, tempBottomPaybox, false);
				compForSymbolParticles.ReplaceLayerWithPhantomSprite(1, tempTopPaybox, false);
				compForSymbolParticles.SetAttachedLayersToAnimateSimultaneously(true);
				
				// Both particle compositions are created hidden at an empty point; they get no
				// position here.
				pSprite_SymbolParticles[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(compForSymbolParticles, new PhantomPoint(), 0.0f);
				
				pSprite_ReelParticles[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(compForPayboxes, new PhantomPoint(), 0.0f);
				
				// The banner particles sit at the career's sign point, 21 + i, and start hidden.
				pSprite_PayBoxParticles[i] = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_PayDayAwardsReelParticles_Banner.Clone(), pAssetMap_GOL.coordLoader_Game.GetMidPoint(
					21 + i), 0.0f, false, true);

				// Each career's reel colour composition is used directly from
				// pAEComps_ReelLayout_Colors[i] and centred on the screen.
				pSprite_PayDayColors[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComps_ReelLayout_Colors[i], GetScreenCenter(), 0.0f);

				// n runs from 0 to 51 inclusive, turning off 52 layers, so the colour composition
				// starts with none of them shown.
				for (int n = 0; n <= 51; n++)
				{
					pSprite_PayDayColors[i].GetAEComp().SetLayerDisabled(n, true);
				}
			}
			
			// The selected-character stand is a clone of career 0's stand composition and is
			// visible at fade 1 from the start; unlike the per-career stands, its layers 3 to 5
			// are left on.
			pSprites_BreakTimeSelectedCharStands = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_BreakTime_CharacterStands[0].Clone(), pAssetMap_GOL.coordLoader_Game.GetMidPoint(4), 1.0f);
			
			// -----------------------------------------------------------------------------

			for (int i = 0; i < 5; ++i)
			{
				// Five pay-box animations are made, each on its own clone, created hidden at an
				// empty point.
				pSprite_LetterPayBoxes[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_SymbolAnimations_Paybox_AECompData.Clone(), new PhantomPoint(), 0.0f);
			}

			// The letter overlays reuse the break-time large textures and start hidden at an empty
			// point.
			pSprite_PayDayLetterOverlay[0] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTextures_BreakTime_LargeTexture[0], new PhantomPoint(), 0.0f);
			pSprite_PayDayLetterOverlay[1] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTextures_BreakTime_LargeTexture[1], new PhantomPoint(), 0.0f);
			pSprite_PayDayLetterOverlay[2] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTextures_BreakTime_LargeTexture[2], new PhantomPoint(), 0.0f);
			pSprite_PayDayLetterOverlay[3] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTextures_BreakTime_LargeTexture[3], new PhantomPoint(), 0.0f);
			pSprite_PayDayLetterOverlay[4] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTextures_BreakTime_LargeTexture[3], new PhantomPoint(), 0.0f);
			
			// Payday Win AEComp.
			// ---------------------------------
			pSprite_PayDayFont = PhantomSpriteFactory.CreateFontSprite(pAssetMap_GOL.font_BreakTime, new PhantomPoint(), 0.0f, string.Empty, pAssetMap_GOL.coordLoader_Game.GetRect(11).w);

			// The backdrop's maximum alpha is stored as 0.75, while the backdrop itself is created
			// below at fade 0.
			fBackDropMaxAlpha = 0.75f;
			
			pSprite_BlackBackdrop = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, GetScreenCenter(), 0.0f);
			// The coloured-box texture is centred on the screen and enlarged 100 times; the reel
			// cover further down is built the same way.
			pSprite_BlackBackdrop.SetScale(100.0f);
			
			// Payday Peg Stand Life Texture
			pSprites_PegStandLifeTexture = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_PegStandLife, pAssetMap_GOL.coordLoader_Game.GetMidPoint(5), 1.0f);
			
			// Setup Career Meter
			pColors_CareerMeterColors = new PhantomColor[4];
			// The meter colors from left to right: Pink, Blue, Green, Orange.
			pColors_CareerMeterColors[0] = new PhantomColor(242 / 255.0f, 6 / 255.0f, 249 / 255.0f, 1.0f);
			// Each channel is divided by 255.0f, so 174 becomes about 0.68; the four colours keep
			// the left-to-right order given above.
			pColors_CareerMeterColors[1] = new PhantomColor(0 / 255.0f, 174 / 255.0f, 239 / 255.0f, 1.0f);
			pColors_CareerMeterColors[2] = new PhantomColor(5 / 255.0f, 255 / 255.0f, 0 / 255.0f, 1.0f);
			pColors_CareerMeterColors[3] = new PhantomColor(255 / 255.0f, 189 / 255.0f, 10 / 255.0f, 1.0f);
			AnimatingAEComposition meterComp = pAssetMap_GOL.pAEComp_BreakTime_CareerMeter_AECompData;
			// The meter composition is edited without a Clone. Layer 1 takes the first meter
			// colour, and layer 0 takes a grey of 69/255, about 0.27, in every channel.
			meterComp.SetColorForLayer(1, pColors_CareerMeterColors[0]);
			meterComp.SetColorForLayer(0, new PhantomColor(69 / 255.0f, 69 / 255.0f, 69 / 255.0f, 1.0f));
			
			// The meter sprite is centred on coordinate id 33 and shown at full fade.
			pSprite_CareerMeterAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(meterComp, pAssetMap_GOL.coordLoader_Game.GetMidPoint(33), 1.0f);

			// Career Up Overlay:
			PhantomSprite tempUpgradeOverlayParticle = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_CareerLevelUp, new PhantomPoint(), 1.0f,false, true);
			
			AnimatingAEComposition tempUpgradeComp = pAssetMap_GOL.pAEComp_CareerLevelUp_AECompData;
			// The clip rect comes from coordinate rect 121, and the sprite below is centred on the
			// midpoint of that same id.
			tempUpgradeComp.CreateRelativeClipRect(pAssetMap_GOL.coordLoader_Game.GetRect(121));
			// Layer 0 of the level-up composition becomes the particle sprite built just above,
			// and the overlay sprite is created hidden.
			tempUpgradeComp.ReplaceLayerWithPhantomSprite(0, tempUpgradeOverlayParticle, false);
			
			pSprite_CareerUpgradeOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(tempUpgradeComp, 
				pAssetMap_GOL.coordLoader_Game.GetMidPoint(121), 0.0f);
			
			// Career Selected Button Overlay:
			pSprite_CareerUpgradeButtonOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_BreakTime_ButtonHighlight_AECompData, pAssetMap_GOL.coordLoader_Game.GetMidPoint(34), 0.0f);
			
			// Setup CareerID : LayerIndex Dictionary
			pDict_CareerIdToCareerTitleLayerId = new Dictionary<int, List<int>>();
			
			// Each career id maps to four consecutive layer ids. Each list starts three above the
			// first layer that the same career's button animation enables further down: career 0
			// lists 17 to 20, while its button uses 14 to 17.
			List<int> tempIndices = new List<int>();
			tempIndices.Add(17);
			tempIndices.Add(18);
			tempIndices.Add(19);
			tempIndices.Add(20);
			
			pDict_CareerIdToCareerTitleLayerId.Add(0, tempIndices); //"Average", Blue

			tempIndices = new List<int>();
			tempIndices.Add(3);
			tempIndices.Add(4);
			tempIndices.Add(5);
			tempIndices.Add(6);
			
			pDict_CareerIdToCareerTitleLayerId.Add(1, tempIndices); //"Conflict", 0pink
			
			tempIndices = new List<int>();
			tempIndices.Add(10);
			tempIndices.Add(11);
			tempIndices.Add(12);
			tempIndices.Add(13);
			
			pDict_CareerIdToCareerTitleLayerId.Add(2, tempIndices); //"Hero", Orange
			
			tempIndices = new List<int>();
			
			tempIndices.Add(24);
			tempIndices.Add(25);
			tempIndices.Add(26);
			tempIndices.Add(27);
			
			pDict_CareerIdToCareerTitleLayerId.Add(3, tempIndices); //Club", Green
			
			
			// The selected-career button animation is a separate clone of the career-button
			// composition at coordinate id 34, and it is visible from the start.
			pSprite_SelectedCareerButtons_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_BreakTime_CareerButtons_AECompData.Clone(), 
				pAssetMap_GOL.coordLoader_Game.GetMidPoint(34), 1.0f);

			// Add a dummy sound to stop a footer warning that spawns in the upper right of the screen when no sprites have attached sounds.
			pSprite_DummySound = new PhantomSprite();
			// Layers 0 to 27 are switched off on every career's button animation and on the
			// selected animation; the selected one is switched off again on each pass of j, which
			// leaves it in the same state.
			for (int j = 0; j < numBreakTimeCareers; ++j)
			{
				for(int i = 0; i < 28; i++)
				{
					pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(i, true);
					pSprite_CareerButtons_Anims[j].GetAEComp().SetLayerDisabled(i, true);
				}
			}
			
			// Enable the appropriate layers for each career type.
			pSprite_CareerButtons_Anims[0].GetAEComp().SetLayerDisabled(14, false);
			// Each career then gets one block of four layers back on: career 0 uses 14 to 17,
			// career 2 uses 7 to 10, career 1 uses 0 to 3, and career 3 uses 21 to 24.
			pSprite_CareerButtons_Anims[0].GetAEComp().SetLayerDisabled(15, false);
			pSprite_CareerButtons_Anims[0].GetAEComp().SetLayerDisabled(16, false);
			pSprite_CareerButtons_Anims[0].GetAEComp().SetLayerDisabled(17, false);
			
			pSprite_CareerButtons_Anims[2].GetAEComp().SetLayerDisabled(7, false);
			pSprite_CareerButtons_Anims[2].GetAEComp().SetLayerDisabled(8, false);
			pSprite_CareerButtons_Anims[2].GetAEComp().SetLayerDisabled(9, false);
			pSprite_CareerButtons_Anims[2].GetAEComp().SetLayerDisabled(10, false);

			pSprite_CareerButtons_Anims[1].GetAEComp().SetLayerDisabled(0, false);
			pSprite_CareerButtons_Anims[1].GetAEComp().SetLayerDisabled(1, false);
			pSprite_CareerButtons_Anims[1].GetAEComp().SetLayerDisabled(2, false);
			pSprite_CareerButtons_Anims[1].GetAEComp().SetLayerDisabled(3, false);
						
			pSprite_CareerButtons_Anims[3].GetAEComp().SetLayerDisabled(21, false);
			pSprite_CareerButtons_Anims[3].GetAEComp().SetLayerDisabled(22, false);
			pSprite_CareerButtons_Anims[3].GetAEComp().SetLayerDisabled(23, false);
			pSprite_CareerButtons_Anims[3].GetAEComp().SetLayerDisabled(24, false);
			
			// These two calls come after every career sprite, button and layer set above has been
			// built, so anything they touch among those is already in place.
			SetCareerSelected(0);
			SetBreakTimeSelectedToLowestCareer();
						
			{
			// The change-character button is built like the selection buttons, from coordinate id
			// 40, but it starts enabled while still invisible, with event id 0, and calls
			// CharacterChangeClicked.
			PhantomPoint bounds_buttonCenter = pAssetMap_GOL.coordLoader_Game.GetNewMidPoint(40);
			PhantomRect bounds_buttonRect = new PhantomRect();
			bounds_buttonRect.w = pAssetMap_GOL.coordLoader_Game.GetRect(40).w;
			bounds_buttonRect.h = pAssetMap_GOL.coordLoader_Game.GetRect(40).h;
			
			bounds_buttonRect.SetCenter(bounds_buttonCenter);
			
			pButton_ChangeCharacterButton = new HydraPhantomButton(bounds_buttonRect, bounds_buttonRect.Center(), null, null, null, null);
			pButton_ChangeCharacterButton.onClickEventHandler = CharacterChangeClicked;
			pButton_ChangeCharacterButton.SetEventID(0);
			
			pButton_ChangeCharacterButton.SetEnabled(true);
			pButton_ChangeCharacterButton.SetVisible(false);
			}

			// Change Character Textures.
			pSprite_PayDayInfoText = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_infoTextPayday, pAssetMap_GOL.coordLoader_Game.GetMidPoint(
				3), 0.0f);
			// The base and free-games info texts share coordinate id 3, and both start hidden.
			pSprite_PayDayInfoText_FG = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_infoTextPayday_FG, pAssetMap_GOL.coordLoader_Game.GetMidPoint(
				3), 0.0f);

			// --------------------------------------------
			// THE GREAT PEGGINI:
			
			// Intro
			PhantomSprite tempEnterSpark = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_TheGreatPeggini_Enter, new PhantomPoint(), 1.0f,true, true);
			// Intro, loop and exit each pair a spark particle with a wand-spark particle, placed
			// into layers 21 and 20 of that stage's composition.
			PhantomSprite tempEnterWandSpark = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_TheGreatPeggini_WandEnter, new PhantomPoint(), 1.0f,true, true);
			
			// The three Peggini compositions are edited without a Clone being taken, unlike the
			// per-index compositions above, and each sprite is created hidden at the screen
			// centre.
			AnimatingAEComposition tempEnterPegginiComp = pAssetMap_GOL.pAEComp_TheGreatPeggini_Enter_AECompData;
			tempEnterPegginiComp.ReplaceLayerWithPhantomSprite(21, tempEnterSpark, false); // spark layer index
			tempEnterPegginiComp.ReplaceLayerWithPhantomSprite(20, tempEnterWandSpark, false); // wand spark layer index
			tempEnterPegginiComp.SetAttachedLayersToAnimateSimultaneously(true);
			
			pSprite_PegginiIntro_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(tempEnterPegginiComp, 
				GetScreenCenter(), 0.0f);
			
			// Loop
			PhantomSprite tempLoopSpark = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_TheGreatPeggini_Loop, new PhantomPoint(), 1.0f,true, true);
			PhantomSprite tempLoopWandSpark = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_TheGreatPeggini_WandLoop, new PhantomPoint(), 1.0f,true, true);
			
			AnimatingAEComposition tempLoopPegginiComp = pAssetMap_GOL.pAEComp_TheGreatPeggini_Loop_AECompData;
			tempLoopPegginiComp.ReplaceLayerWithPhantomSprite(21, tempLoopSpark, false); // spark layer index
			tempLoopPegginiComp.ReplaceLayerWithPhantomSprite(20, tempLoopWandSpark, false); // wand spark layer index
			tempLoopPegginiComp.SetAttachedLayersToAnimateSimultaneously(true);
			
			pSprite_PegginiLoop_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(tempLoopPegginiComp, 
				GetScreenCenter(), 0.0f);
			
			// Exit
			PhantomSprite tempExitSpark = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_TheGreatPeggini_Exit, new PhantomPoint(), 1.0f,true, true);
			PhantomSprite tempExitWandSpark = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_TheGreatPeggini_WandExit, new PhantomPoint(), 1.0f,true, true);
			
			AnimatingAEComposition tempExitPegginiComp = pAssetMap_GOL.pAEComp_TheGreatPeggini_Exit_AECompData;
			tempExitPegginiComp.ReplaceLayerWithPhantomSprite(21, tempExitSpark, false); // spark layer index
			tempExitPegginiComp.ReplaceLayerWithPhantomSprite(20, tempExitWandSpark, false); // wand spark layer index
			tempExitPegginiComp.SetAttachedLayersToAnimateSimultaneously(true);
			
			// The outro sprite is read from the same asset map field as tempExitPegginiComp.
			pSprite_PegginiOutro_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_TheGreatPeggini_Exit_AECompData, 
				GetScreenCenter(), 0.0f);			
			
			// --------------------------------------------
			
			// Reel Cover for reel transitions:
			pSprite_ReelCover = new PhantomSprite(assetMap_HydraBase.pTexture_coloredBox);
			// The reel cover uses the same coloured-box texture as the backdrop; it is centred,
			// hidden and enlarged 100 times.
			pSprite_ReelCover.SetMidPosition(GetScreenCenter());
			pSprite_ReelCover.SetFadeLevel(0.0f);
			pSprite_ReelCover.SetScale(100.0f);

			// The Peggini tally font sits at coordinate id 58, takes that rect's width and starts
			// hidden.
			pPsrite_PegginiWinFont = PhantomSpriteFactory.CreateFontSprite(pAssetMap_GOL.font_BonusePeginniTallyFont, pAssetMap_GOL.coordLoader_Game.GetMidPoint(58), 0.0f, string.Empty, pAssetMap_GOL.coordLoader_Game.GetRect(58).w);
			// The accumulator is bound to the tally font and set to abbreviated money strings, so
			// the tally text is written through it.
			pAccum_PegginiTally = new CreditAccumulator(pPsrite_PegginiWinFont);
			pAccum_PegginiTally.SetUsesAbbreviatedMoneyString(true);

			// Create a dummy sound to stop a death spiral, just like in other free games.
			pSprite_Peggini_Sounds = new PhantomSprite();

			// Big Win AEComp.
			// ---------------------------------
			AnimatingAEComposition tempBigWinAEComp = pAssetMap_GOL.pAEComp_BigWin_AECompData;
			
			// Both big-win particle sprites start at the screen centre and go into layers 1 and 26
			// of the big-win composition.
			PhantomSprite tempLaserLights = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_BigWin_LaserLights, GetScreenCenter(),
				1.0f, true, true);
			
			PhantomSprite tempVibrations = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_BigWin_Vibrations, GetScreenCenter(),
				1.0f, true, true);
			
			tempBigWinAEComp.ReplaceLayerWithPhantomSprite(1, tempLaserLights, false);
			tempBigWinAEComp.ReplaceLayerWithPhantomSprite(26, tempVibrations, false);
			
			// The font's width is read from layer 13 before that layer is replaced with the font
			// itself, so the width comes from the composition's own layer.
			pSprite_BigWinFont = PhantomSpriteFactory.CreateFontSprite(pAssetMap_GOL.font_PickCreditsWonTallyFont, GetScreenCenter(), 1.0f, string.Empty, tempBigWinAEComp.GetLayer(13).GetWidth());
			
			tempBigWinAEComp.ReplaceLayerWithPhantomSprite(13, pSprite_BigWinFont, false);
			tempBigWinAEComp.SetAttachedLayersToAnimateSimultaneously(true);
			
			pSprite_BigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(tempBigWinAEComp, GetScreenCenter(), 1.0f);
			
			// The big-win tally runs through an accumulator bound to the same font that now sits
			// in layer 13.
			pAccum_BigWinTally = new CreditAccumulator(pSprite_BigWinFont);
			pAccum_BigWinTally.SetUsesAbbreviatedMoneyString(true);
			// ------------------------------------
			
			// Career Match Cards.
			
			pDict_CardFlipAnimations = new Dictionary<int, List<PhantomSprite>>();
			// These three dictionaries are keyed by reel index 0 to 4, each holding three sprites,
			// one per row; they are filled in the loop further down.
			pDict_SymbolUpgradeTextures = new Dictionary<int, List<PhantomSprite>>();
			pDict_SymbolChangeFlashAnimations = new Dictionary<int, List<PhantomSprite>>();
			

			// Store all symbol textures.
			pList_SymbolTextures = new List<PhantomSprite>();
			
			// Please leave in, compensates for having to access the pre allocated list directly.
			// There are two spin symbols to skip at the beginning.
			pList_SymbolTextures.Add(null);
			// With two nulls first, a symbol's list index matches its symbol index, so symbol 2's
			// texture sits at index 2.
			pList_SymbolTextures.Add(null);
			
			// Actually start reading in valid symbol textures.
			for (nSymbolIndex = 2; nSymbolIndex < 9; ++nSymbolIndex)
			{
				// nSymbolIndex is not declared here, so the loop writes to it from outside. It
				// runs from 2 to 8, adds seven textures, and leaves the list with nine entries and
				// nSymbolIndex at 9.
				pList_SymbolTextures.Add(PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTextures_SymbolTextures[nSymbolIndex], new PhantomPoint(), 1.0f));
			}
			
			// Positions for all the per-reel first-class sprites below come from the first reel
			// set.
			HydraReelSet reels = pListReelSets.At(0);
			
			// Populate the dictionaries above.
			for (int i = 0; i < 5; ++i)
			{
				// Prep array for this reel.
				List<PhantomSprite> tempCardFlipAnimations = new List<PhantomSprite>();
				List<PhantomSprite> tempSymbolUpgradeTextures = new List<PhantomSprite>();
				List<PhantomSprite> tempSymbolChangeFlashAnimations = new List<PhantomSprite>();
				// Each reel gets three rows; GetSymbolMidPosition receives j + 1, so rows 1, 2 and
				// 3 are used.
				for (int j = 0; j < 3; ++j)
				{
					AnimatingAEComposition ecompTemp = pAssetMap_GOL.pAEComp_PayDay_FirstClass_SymbolFlicker_AECompData.Clone();
					
					// k runs over Count - 2 entries, skipping the two nulls, and puts symbol k + 2
					// on the even layer k * 2. With nine entries k goes from 0 to 6, so k = 3 puts
					// symbol 5 on layer 6.
					for (int k = 0; k < pList_SymbolTextures.Count - 2; ++k)
					{
						ecompTemp.ReplaceLayerWithPhantomSprite(k * 2, pList_SymbolTextures[k + 2], false);
					}
					
					// Flicker, banner and flash each get a fresh clone per cell and are created
					// hidden at that cell's midpoint.
					tempCardFlipAnimations.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(ecompTemp, reels.GetSymbolMidPosition(i, j + 1), 0.0f));
					
					ecompTemp = pAssetMap_GOL.pAEComp_PayDay_FirstClass_Banner_AECompData.Clone();
					
					tempSymbolUpgradeTextures.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(ecompTemp, reels.GetSymbolMidPosition(i, j + 1), 0.0f));

					ecompTemp = pAssetMap_GOL.pAEComp_PayDay_FirstClass_SymbolFlash_AECompData.Clone();
					tempSymbolChangeFlashAnimations.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(ecompTemp, reels.GetSymbolMidPosition(i, j + 1), 0.0f));
				}
				
				// Populate our array of elements with our created anims into the main dict for this reel.
				pDict_CardFlipAnimations.Add(i, tempCardFlipAnimations);
				pDict_SymbolUpgradeTextures.Add(i, tempSymbolUpgradeTextures);
				pDict_SymbolChangeFlashAnimations.Add(i, tempSymbolChangeFlashAnimations);
			}
			
			// The first-class enter, loop and exit animations share coordinate id 69 and start
			// hidden.
			pSprite_FirstClassEnter = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_FirstClass_Enter_AECompData, pAssetMap_GOL.coordLoader_Game.GetMidPoint(69), 0.0f);
			pSprite_FirstClassLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_FirstClass_Loop_AECompData, pAssetMap_GOL.coordLoader_Game.GetMidPoint(69), 0.0f);
			pSprite_FirstClassExit = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_FirstClass_Exit_AECompData, pAssetMap_GOL.coordLoader_Game.GetMidPoint(69), 0.0f);

			// The ticket-in, ticket-pop and spotlight animations are centred on the screen and
			// start hidden.
			pSprite_FirstClassTicketIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_PayDay_FirstClass_TicketIn_AECompData, GetScreenCenter(), 0.0f);
			pSprite_FirstClassTicketPop = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_PayDay_FirstClass_TicketPop_AECompData, GetScreenCenter(), 0.0f);
			pSprite_FirstClassSpotlight = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_PayDay_FirstClass_SpotLight_AECompData, GetScreenCenter(), 0.0f);

			pList_HoopEnter = new List<PhantomSprite>();
			pList_HoopExit = new List<PhantomSprite>();
			pList_FreeThrowMiss = new List<PhantomSprite>();
			pList_FreeThrowBarelyMake = new List<PhantomSprite>();
			pList_FreeThrowMake = new List<PhantomSprite>();
			pList_FreeThrowWildOverlays = new List<PhantomSprite>();
			pList_FreeThrowWildOverlayParticles = new List<PhantomSprite>();
			
			pList_FreeThrowReelRects = new List<int>();
			// Coordinate ids 73 to 77 give one position per index f. The hoop and shot animations
			// use them, while the reel-in overlays and their particles use _iReelRectCoordIDs
			// instead.
			pList_FreeThrowReelRects.Add(73);
			pList_FreeThrowReelRects.Add(74);
			pList_FreeThrowReelRects.Add(75);
			pList_FreeThrowReelRects.Add(76);
			pList_FreeThrowReelRects.Add(77);
			
			for (int f = 0; f < 5; f++)
			{
				// For each of the five indices f, the hoop and shot compositions are cloned, so
				// each position gets its own copy, created hidden.
				pList_HoopEnter.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_FreeThrowContest_Hoop_Enter_AECompData.Clone(), pAssetMap_GOL.coordLoader_Game.GetMidPoint(pList_FreeThrowReelRects[f]), 0.0f));
				pList_HoopExit.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_FreeThrowContest_Hoop_Exit_AECompData.Clone(), pAssetMap_GOL.coordLoader_Game.GetMidPoint(pList_FreeThrowReelRects[f]), 0.0f));

				// Basket3 is stored as the miss, Basket2 as the barely-make and Basket1 as the
				// make.
				pList_FreeThrowMiss.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_FreeThrowContest_Basket3_AECompData.Clone(), pAssetMap_GOL.coordLoader_Game.GetMidPoint(pList_FreeThrowReelRects[f]), 0.0f));
				pList_FreeThrowBarelyMake.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_FreeThrowContest_Basket2_AECompData.Clone(), pAssetMap_GOL.coordLoader_Game.GetMidPoint(pList_FreeThrowReelRects[f]), 0.0f));
				pList_FreeThrowMake.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_FreeThrowContest_Basket1_AECompData.Clone(), pAssetMap_GOL.coordLoader_Game.GetMidPoint(pList_FreeThrowReelRects[f]), 0.0f));

				pList_FreeThrowWildOverlayParticles.Add(PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_FreeThrow_ReelParticle.Clone(), pAssetMap_GOL.coordLoader_Game.GetMidPoint(_iReelRectCoordIDs[f]), 1.0f,false, true));

				// Each reel-in overlay clone is clipped to the same reel rect it is centred on.
				AnimatingAEComposition tempAnim = pAssetMap_GOL.pAEComp_FreeThrowContest_ReelIn_AECompData.Clone();
				
				tempAnim.CreateRelativeClipRect(pAssetMap_GOL.coordLoader_Game.GetRect(_iReelRectCoordIDs[f]));
				pList_FreeThrowWildOverlays.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(tempAnim, pAssetMap_GOL.coordLoader_Game.GetMidPoint(_iReelRectCoordIDs[f]), 0.0f));
			}
			
			// Dribble, enter, move and shoot are placed at free-throw position index 4, while exit
			// sits at index 0.
			pSprite_FreeThrowPlayerDribble = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_FreeThrowContest_Pegg_Idle_AECompData,  pAssetMap_GOL.coordLoader_Game.GetMidPoint(pList_FreeThrowReelRects[4]), 0.0f);
			pSprite_FreeThrowPlayerEnter = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_FreeThrowContest_Pegg_Enter_AECompData,  pAssetMap_GOL.coordLoader_Game.GetMidPoint(pList_FreeThrowReelRects[4]), 0.0f);
			pSprite_FreeThrowPlayerExit = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_FreeThrowContest_Pegg_Exit_AECompData, pAssetMap_GOL.coordLoader_Game.GetMidPoint(pList_FreeThrowReelRects[0]), 0.0f);			
			pSprite_FreeThrowPlayerMove = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_FreeThrowContest_Pegg_Translate_AECompData, pAssetMap_GOL.coordLoader_Game.GetMidPoint(pList_FreeThrowReelRects[4]), 0.0f);			
			pSprite_FreeThrowPlayerShoot = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_FreeThrowContest_Pegg_Shooting_AECompData, pAssetMap_GOL.coordLoader_Game.GetMidPoint(pList_FreeThrowReelRects[4]), 0.0f);

			// Career Day Game.
			pList_CareerDayButtons = new List<HydraPhantomButton>();
			// The career-day button list and the picked and not-picked animation lists start empty
			// here.
			pList_CareerDayCardPickedAnimation = new List<PhantomSprite>();
			pList_CareerDayCardNotPickedAnimation = new List<PhantomSprite>();
			
			pSprite_CardLayout = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_CareerDay_PickLayout_AECompData, GetScreenCenter(), 0.0f);

			// Put additional fonts into this array for each of the price tags.
			pInts_CareerDayFontCoords = new int[4];
			
			// The price-tag font ids step by two: 44, 46, 48 and 50.
			for (int f = 0; f < 4; f++)
				pInts_CareerDayFontCoords[f] = 44 + (f * 2);

			// The career-day font takes its width from the first price-tag rect, id 44.
			pSprite_CareerDayFont = PhantomSpriteFactory.CreateFontSprite(pAssetMap_GOL.font_PickCreditsWon, new PhantomPoint(), 1.0f, string.Empty, 
			        pAssetMap_GOL.coordLoader_Game.GetRect(pInts_CareerDayFontCoords[0]).w);
			
			pSprite_CareerDayCharacter1 = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_CareerDay_Character_01_AECompData, GetScreenCenter(), 0.0f);
			pSprite_CareerDayCharacter2 = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_CareerDay_Character_02_AECompData, GetScreenCenter(), 0.0f);
			pSprite_CareerDayTextBubble = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_CareerDay_Bubble_03_AECompData, GetScreenCenter(), 0.0f);
			
			// Create the Bonus Symbols.
			PhantomRect symbolRect = pAssetMap_GOL.coordLoader_Game.GetRect(12);
			// Both bonus-symbol compositions on the asset map get a clip rect from coordinate rect
			// 12 before the loop below clones them.
			pAssetMap_GOL.pAEComp_SymbolAnimations_BonusSymbol_Trigger_AECompData.CreateRelativeClipRect(symbolRect);
			pAssetMap_GOL.pAEComp_SymbolAnimations_BonusSymbol_Land_AECompData.CreateRelativeClipRect(symbolRect);
			
			// Each bonus symbol needed for a trigger gets one trigger animation and one land
			// animation, each its own clone at the screen centre, created hidden.
			pSprites_BonusSymTrigger = new PhantomSprite[iNumFGSymsToTrigger];
			pSprites_BonusSymLand = new PhantomSprite[iNumFGSymsToTrigger];
			
			for (int i = 0; i < iNumFGSymsToTrigger; ++i)
			{
				pSprites_BonusSymTrigger[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_SymbolAnimations_BonusSymbol_Trigger_AECompData.Clone(), GetScreenCenter(), 0.0f);
				pSprites_BonusSymLand[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_SymbolAnimations_BonusSymbol_Land_AECompData.Clone(), GetScreenCenter(), 0.0f);
			}
			
			// The count of landed free-games symbols starts at zero.
			iNumFGSymbolsLanded = 0;
			
			// -----------------------------------------------
			
			// Immediately set the first sprites Fade to 0 so they don't appear to glitch in as they fade out.
			pSprite_FGIntroPlaque = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_FreeGames_Tally_Intro_AECompData, GetScreenCenter(), 0.0f);
			pSprite_FGSpinCounter = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_FreeSpinCounter, pAssetMap_GOL.coordLoader_Game.GetMidPoint(41), 0.0f);
			// The spin counter is tinted with the first meter colour, so the meter colours have to
			// be built before this point.
			pSprite_FGSpinCounter.SetColor(pColors_CareerMeterColors[0]);
			pSprite_FGSpinCounter.SetFadeLevel(0.0f);
			
			// The spin-count font sits at coordinate id 42, takes that rect's width and starts
			// hidden.
			pSprite_FGSpinFont = PhantomSpriteFactory.CreateFontSprite(pAssetMap_GOL.font_FreeSpinCounterFont, pAssetMap_GOL.coordLoader_Game.GetMidPoint(42), 0.0f, string.Empty, pAssetMap_GOL.coordLoader_Game.GetRect(42).w);
			
			// The transfer screen is built before the timing fields because its duration feeds the
			// second-half value.
			pSprite_TransferScreen = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_TransferScreen_AECompData, GetScreenCenter(), 0.0f);
			
			fLifeTransitionHideTime = 800.0f; // This is how long the game calls ChangeLife -> this is the midpoint for the PlaneTransition.
			// The remainder of the transfer animation after the hide time becomes the second half;
			// a duration of 2000 would give 2000 - 800 = 1200.
			fLifeTransitionSecondHalfDuration = pSprite_TransferScreen.GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1.0f) - fLifeTransitionHideTime;

			AnimatingAEComposition tempFGTallyAEComp = pAssetMap_GOL.pAEComp_FreeGames_Tally_Pay_AECompData;
			// The free-games tally font follows the big-win pattern: the width is read from layer
			// 13, and then layer 13 is replaced by the font.
			pSprite_FGTallyFont = PhantomSpriteFactory.CreateFontSprite(pAssetMap_GOL.font_BonusePeginniTallyFont, new PhantomPoint(), 1.0f, string.Empty, tempFGTallyAEComp.GetLayer(13).GetWidth());
			tempFGTallyAEComp.ReplaceLayerWithPhantomSprite(13, pSprite_FGTallyFont, false);
			tempFGTallyAEComp.SetAttachedLayersToAnimateSimultaneously(true);
			
			// The free-games tally sprite is centred on the screen and starts hidden.
			pSprite_FGTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(tempFGTallyAEComp, GetScreenCenter(), 0.0f);

			// The list of break-time symbols on the reels starts empty.
			pList_BreakTimeSymbolsOnReels = new PhantomArrayList<HydraSymbol>();
			
			AnimatingAEComposition tempBunniesComp = pAssetMap_GOL.pAEComp_AllBunniesMustGo_Bunnies_AECompData;
			
			PhantomSprite tempHeartParticles = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_AllBunniesMustGo_Hearts, new PhantomPoint(),
				1.0f, true, true);
			// The heart particles replace layer 51 of the bunnies composition, which is edited
			// without a Clone.
			tempBunniesComp.ReplaceLayerWithPhantomSprite(51, tempHeartParticles, false);
			tempBunniesComp.SetAttachedLayersToAnimateSimultaneously(true);
			
			// The bunnies and their parents, and below them the clerk and the clerk walk, are all
			// centred on the screen and start hidden.
			pSprite_Bunnies = PhantomSpriteFactory.CreateAnimatingAECompSprite(tempBunniesComp, GetScreenCenter(), 0.0f);
			pSprite_BunniesParents = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_AllBunniesMustGo_BunniesParents_AECompData, GetScreenCenter(), 0.0f);
			// ------------
			pSprite_Clerk = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_AllBunniesMustGo_Clerk_AECompData, GetScreenCenter(), 0.0f);
			pSprite_ClerkWalk = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_AllBunniesMustGo_ClerkWalk_AECompData, GetScreenCenter(), 0.0f);
			// ------------
			
			pSprite_HeartMultiplier = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_AllBunniesMustGo_HeartMultiplier_AECompData,
				pAssetMap_GOL.coordLoader_Game.GetMidPoint(72), 0.0f);
			// fScaleHeart records the heart multiplier's scale as it was created, at coordinate id
			// 72.
			fScaleHeart = pSprite_HeartMultiplier.GetScale();

			// iAllBunniesMaxMultiplier sizes both the layer-range array and the multiplier number
			// sprites; the ten entries written below fill the array exactly, and an eleventh write
			// would run past its end.
			iAllBunniesMaxMultiplier = 10;

			AllBunniesStartEndLayers = new StartEndLayer[iAllBunniesMaxMultiplier];

			int index_ArrayAllBunnies = 0;
			// Each entry is an inclusive four-layer range. index_ArrayAllBunnies is
			// post-incremented, so this first pair (30, 33) lands at index 0 and the last pair,
			// (2, 5), at index 9.
			AllBunniesStartEndLayers[index_ArrayAllBunnies++] = new StartEndLayer(30, 33);

			AllBunniesStartEndLayers[index_ArrayAllBunnies++] = new StartEndLayer(10, 13); 
			AllBunniesStartEndLayers[index_ArrayAllBunnies++] = new StartEndLayer(22, 25); 
			AllBunniesStartEndLayers[index_ArrayAllBunnies++] = new StartEndLayer(42, 45);
			AllBunniesStartEndLayers[index_ArrayAllBunnies++] = new StartEndLayer(18, 21);
			AllBunniesStartEndLayers[index_ArrayAllBunnies++] = new StartEndLayer(38, 41);

			AllBunniesStartEndLayers[index_ArrayAllBunnies++] = new StartEndLayer(26, 29);
			AllBunniesStartEndLayers[index_ArrayAllBunnies++] = new StartEndLayer(34, 37);
			AllBunniesStartEndLayers[index_ArrayAllBunnies++] = new StartEndLayer(14, 17);
			AllBunniesStartEndLayers[index_ArrayAllBunnies++] = new StartEndLayer(2, 5);

			pSprite_MainScreenMultiplierNums = new PhantomSprite[iAllBunniesMaxMultiplier];

			for (int i = 0; i < iAllBunniesMaxMultiplier; i++)
			{
				// Each range is walked inclusively, so (30, 33) disables layers 30, 31, 32 and 33
				// of the bunnies composition; all ten ranges start switched off.
				for (int j = AllBunniesStartEndLayers[i].iStartLayer; j <= AllBunniesStartEndLayers[i].iEndlayer; j++)
				{
					pSprite_Bunnies.GetAEComp().SetLayerDisabled(j, true);
				}

				// ------------------------------------
				// Main screen multiplier
				
				pSprite_MainScreenMultiplierNums[i] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_Multiplier[i], 
						pAssetMap_GOL.coordLoader_Game.GetMidPoint(57), 0.0f);
				
				// Each multiplier number texture, placed at coordinate id 57, is shrunk to 0.7 of
				// its created scale, so a scale of 1.0 becomes 0.7.
				float tempRemSpriteScale = pSprite_MainScreenMultiplierNums[i].GetScale();
				tempRemSpriteScale *= 0.7f;
				
				pSprite_MainScreenMultiplierNums[i].SetScale(tempRemSpriteScale);
				// ----------

			}

			// ------------------------------------
			// Main screen multiplier
			
			for (int i = 10; i > 0; i--)
			{
				// The loop counts down from 10 to 1, so layers 1 to 10 of the heart multiplier are
				// disabled and layer 0 is left on.
				pSprite_HeartMultiplier.GetAEComp().SetLayerDisabled(i, true);
			}
			
			// The multiplier backing at coordinate id 56 starts hidden.
			pSprite_MainScreenMultiplierBack = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_PayDay_AllBunnies_Multiplier_AECompData, pAssetMap_GOL.coordLoader_Game.GetMidPoint(56), 0.0f);
			// ----------
			
			// ------------------------------------
			// Free Throw Wild Spin Textures
			pSprite_WheelFont = PhantomSpriteFactory.CreateFontSprite(pAssetMap_GOL.font_PickCreditsWon, new PhantomPoint(), 1.0f, string.Empty, 1.0f);
			// ------------------------------------
			
			AnimatingAEComposition tempWheelAEComp = pAssetMap_GOL.pAEComp_SymbolAnimations_WildWheel_AECompData;
			// The same pSprite_WheelFont is placed into layer 28 of the one-space wheel and layer
			// 30 of the multiple-spaces wheel, so both wheels carry this one font sprite.
			tempWheelAEComp.ReplaceLayerWithPhantomSprite(28, pSprite_WheelFont, false);
			pSprite_WheelAnimation_OneSpace = PhantomSpriteFactory.CreateAnimatingAECompSprite(tempWheelAEComp, new PhantomPoint(), 0.0f);
			
			tempWheelAEComp = pAssetMap_GOL.pAEComp_SymbolAnimations_WildWheels_AECompData;
			tempWheelAEComp.ReplaceLayerWithPhantomSprite(30, pSprite_WheelFont, false);
			pSprite_WheelAnimation_MultipleSpaces = PhantomSpriteFactory.CreateAnimatingAECompSprite(tempWheelAEComp, new PhantomPoint(), 0.0f);
			
			// The game board and the car are centred on the screen and start hidden, and the car's
			// highlight particle starts hidden at an empty point.
			pSprite_GameBoard = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_Board_Board_Bkg_AECompData, GetScreenCenter(), 0.0f);

			pSprite_BoardCar = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_Board_Car_AECompData, GetScreenCenter(), 0.0f);
			pSprite_BoardCarHighlight = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_GOL.pParticle_CarBoardAnimation, new PhantomPoint(), 0.0f, true, true);
			
			// pSprite_CardFlip uses the asset's card-flip composition directly, while the
			// career-match card flip below works on a clone that carries its own font.
			pSprite_CardFlip = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_EnhancementCardFlip_AECompData, GetScreenCenter(), 0.0f);
			
			AnimatingAEComposition tempCareerCardAEComp = pAssetMap_GOL.pAEComp_EnhancementCardFlip_AECompData.Clone();
			
			// The width is read from layer 8 of the clone before that layer is replaced by the
			// career-match font.
			pSprite_CareerMatchFont = PhantomSpriteFactory.CreateFontSprite(pAssetMap_GOL.font_Career_CreditsFont, new PhantomPoint(), 1.0f, string.Empty, tempCareerCardAEComp.GetLayer(8).GetWidth());
			tempCareerCardAEComp.ReplaceLayerWithPhantomSprite(8, pSprite_CareerMatchFont, false);
			
			pSprite_CareerMatchCardFlip = PhantomSpriteFactory.CreateAnimatingAECompSprite(tempCareerCardAEComp, GetScreenCenter(), 0.0f);
			
			// Four career-match card textures and six feature card textures are made, each at full
			// fade at an empty point.
			pSprite_CareerMatchCards = new PhantomSprite[4];
			pSprite_FeatureMatchCards = new PhantomSprite[6];
			
			for (int i = 0; i < 4; ++i)
			{
				pSprite_CareerMatchCards[i] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_CareerMatchCards[i], new PhantomPoint(), 1.0f);
			}
			
			for (int i = 0; i < 6; ++i)
			{
				pSprite_FeatureMatchCards[i] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_FeatureCards[i], new PhantomPoint(), 1.0f);
			}
			
			// Eight billboard sprites are built one by one, with index_Billboard advancing after
			// each. Their textures cycle 1, 3, 2, 0 twice, and each sits at its own coordinate id.
			iNumBillboards = 8;
			pSprite_Billboard = new PhantomSprite[iNumBillboards];

			int index_Billboard = 0;
			// Each billboard is set to half the scale it was created with.
			pSprite_Billboard[index_Billboard] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_Billboard[1], 
				pAssetMap_GOL.coordLoader_Game.GetMidPoint(61),  0.0f);
			pSprite_Billboard[index_Billboard].SetScale(pSprite_Billboard[index_Billboard].GetScale() * 0.5f);

			index_Billboard++;
			pSprite_Billboard[index_Billboard] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_Billboard[3],
				pAssetMap_GOL.coordLoader_Game.GetMidPoint(62), 0.0f);
			pSprite_Billboard[index_Billboard].SetScale(pSprite_Billboard[index_Billboard].GetScale() * 0.5f);

			index_Billboard++;
			pSprite_Billboard[index_Billboard] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_Billboard[2],
				pAssetMap_GOL.coordLoader_Game.GetMidPoint(60), 0.0f);
			pSprite_Billboard[index_Billboard].SetScale(pSprite_Billboard[index_Billboard].GetScale() * 0.5f);

			index_Billboard++;
			pSprite_Billboard[index_Billboard] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_Billboard[0],
				pAssetMap_GOL.coordLoader_Game.GetMidPoint(63), 0.0f);
			// fBillboardDefaultScale is taken from this billboard before it is halved, so it holds
			// the full created scale.
			fBillboardDefaultScale = pSprite_Billboard[index_Billboard].GetScale();
			pSprite_Billboard[index_Billboard].SetScale(pSprite_Billboard[index_Billboard].GetScale() * 0.5f);

			index_Billboard++;
			pSprite_Billboard[index_Billboard] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_Billboard[1], 
				pAssetMap_GOL.coordLoader_Game.GetMidPoint(66), 0.0f);
			pSprite_Billboard[index_Billboard].SetScale(pSprite_Billboard[index_Billboard].GetScale() * 0.5f);

			index_Billboard++;
			pSprite_Billboard[index_Billboard] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_Billboard[3],
				pAssetMap_GOL.coordLoader_Game.GetMidPoint(67), 0.0f);
			pSprite_Billboard[index_Billboard].SetScale(pSprite_Billboard[index_Billboard].GetScale() * 0.5f);

			index_Billboard++;
			pSprite_Billboard[index_Billboard] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_Billboard[2],
				pAssetMap_GOL.coordLoader_Game.GetMidPoint(65), 0.0f);
			pSprite_Billboard[index_Billboard].SetScale(pSprite_Billboard[index_Billboard].GetScale() * 0.5f);

			index_Billboard++;
			pSprite_Billboard[index_Billboard] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_GOL.pTexture_Billboard[0],
				pAssetMap_GOL.coordLoader_Game.GetMidPoint(68), 0.0f);
			pSprite_Billboard[index_Billboard].SetScale(pSprite_Billboard[index_Billboard].GetScale() * 0.5f);

			// ------------------------------------
			iBoardSpaces = 40;
			
			// The car starts on space 0 of 40, with iSpacesToMove at -1 and bCarPassedLastSpace
			// false.
			iCurrentSpace = 0;
			iSpacesToMove = -1;

			bCarPassedLastSpace = false;
			
			// SetupCarFrames runs after the board size and car position fields are set.
			SetupCarFrames();
			
			//Setup BoardSpace Dictionary
			iBoardSpaceBonuses = new int[iBoardSpaces];
			
			// The bonus table repeats the five ids 101, 102, 104, 103 and 105 in blocks of five.
			// Because 40 is a multiple of 5, i + 4 stays inside the array; space 7, for example,
			// falls in the block starting at 5 as i + 2 and gets 104.
			for(int i = 0; i < iBoardSpaces; i+=5)
			{
				iBoardSpaceBonuses[i  ] = 101;
				iBoardSpaceBonuses[i+1] = 102;
				iBoardSpaceBonuses[i+2] = 104;
				iBoardSpaceBonuses[i+3] = 103;
				iBoardSpaceBonuses[i+4] = 105;
			}
			
			// Career ids map to the same bonus ids as the first four spaces of each block, so
			// career c's bonus id equals iBoardSpaceBonuses[c]; 105 has no career.
			pDict_CareerIdToCareerMatchBonusId = new Dictionary<int, int>();
			pDict_CareerIdToCareerMatchBonusId.Add(0, 101);
			pDict_CareerIdToCareerMatchBonusId.Add(1, 102);
			pDict_CareerIdToCareerMatchBonusId.Add(2, 104);
			pDict_CareerIdToCareerMatchBonusId.Add(3, 103);
		}
	}
}
