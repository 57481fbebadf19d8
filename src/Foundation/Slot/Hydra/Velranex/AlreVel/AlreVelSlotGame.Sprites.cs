using RENNOTIA.Foundation.Slot.Hydra.Velranex.KoozaCyriMex;
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel
{
	public partial class AlreVelSlotGame : HydraReelSlotGame
	{

        /// <summary>
        /// Creates all AlreVel sprites and tables in a fixed order. Later sections depend on
        /// earlier ones: the stack rectangles need rect_Symbol and pRects_Reels, the wheel wedges
        /// need the control durations, and the jackpot accumulators need the tally fonts built just
        /// before them.
        /// </summary>
        public override void InitPhantomSprites()
        {
            // Runs the base setup first. spriteReelPlate, rect_Symbol, pRects_Reels and
            // assetMap_HydraBase are all used below but never assigned in this method.
            base.InitPhantomSprites();

            // The reel plate is rebuilt from the background composition and then recentred,
            // because building it from a composition gives no position of its own.
            spriteReelPlate.CreateFromAnimatingAEComposition(pAssetMap.pAEComp_Bkg_BG_AECompData);
            spriteReelPlate.SetMidPosition(GetScreenCenter());

			// create dummy buttons
			pSprite_BonusDummyAction = new PhantomSprite();
			// Both sprites are created empty, through the plain constructor instead of the
			// factory, so they have no texture or composition attached.
			pSprite_BonusDummySound = new PhantomSprite();

            #region Reel Frame
            // The reel frame sits at the screen centre. Like the reel underlay further down, it is
            // built from a composition used as it is, with no layer swaps.
            pReel_frame = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAEComp_ReelLayout_BG_AECompData, GetScreenCenter(), 1.0f);
            #endregion

            #region Payboxes
            // First, create the payboxes.
            pSprites_Payboxes = new PhantomSprite[5];
			// Builds one paybox per reel, five in all, matching the fixed five reel ids used
			// throughout this method. Each reel clones the base paybox composition so that its
			// four particle layers belong to that reel's copy alone.
			for(int iReelId = 0; iReelId < 5; iReelId++)
			{
				// For each paybox, clone the base paybox comp 
				AnimatingAEComposition compPaybox = pAssetMap.pAEComp_Paybox_AECompData.Clone();

				// Replace the mid point on layer 0 
				PhantomSprite psBottom = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_Paybox_PurpleBottom.Clone(),new PhantomPoint(),1.0f,false,true);
				// Layers 0 and 1 take the purple bottom and side particles. The particle assets
				// themselves are cloned too, so no two payboxes are given the same particle
				// object.
				compPaybox.ReplaceLayerWithPhantomSprite(0, psBottom, false);

				// Replace the mid point on layer 1
				PhantomSprite psSide = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_Paybox_PurpleSide.Clone(),new PhantomPoint(),1.0f,false,true);
				compPaybox.ReplaceLayerWithPhantomSprite(1, psSide, false);

				// psBottom is reused here for the blue top particle going into layer 2, so the
				// variable names no longer match the layer contents. Layer 3 then takes the blue
				// side particle.
				psBottom = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_Paybox_BlueTop.Clone(),new PhantomPoint(),1.0f,false,true);
				compPaybox.ReplaceLayerWithPhantomSprite(2, psBottom, false);

				// Replace the mid point on layer 3
				psSide = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_Paybox_BlueSide.Clone(),new PhantomPoint(),1.0f,false,true);
				compPaybox.ReplaceLayerWithPhantomSprite(3, psSide, false);

				// Create the sprite from the new data.
				pSprites_Payboxes[iReelId] = PhantomSpriteFactory.CreateAnimatingAECompSprite(compPaybox, new PhantomPoint(), 0.0f);
			}


			// Now, the below (mid) removed from main comp.
			pReel_Underlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAEComp_ReelBkg_BG_AECompData, GetScreenCenter(), 1.0f);
			#endregion

			#region Symbol Animation Data
			// Anim Stack Initialization
			pDict_ReelIdToListOfStacks = new Dictionary<int, List<AlreVelSymbolAnimationStack>>();
			// Keys 0 to 4 are added one by one, so a lookup for any reel id from 0 to 4 finds a
			// list, even an empty one, and a lookup outside that range throws.
			pDict_ReelIdToListOfStacks.Add(0, new List<AlreVelSymbolAnimationStack>());
			pDict_ReelIdToListOfStacks.Add(1, new List<AlreVelSymbolAnimationStack>());
			pDict_ReelIdToListOfStacks.Add(2, new List<AlreVelSymbolAnimationStack>());
			pDict_ReelIdToListOfStacks.Add(3, new List<AlreVelSymbolAnimationStack>());
			pDict_ReelIdToListOfStacks.Add(4, new List<AlreVelSymbolAnimationStack>());
			// The stack-animation symbol list starts empty and is then given the symbol ids 0 to
			// 4, the only ids marked here as needing stack animations. The intro stack list is
			// created empty.
			pList_SymbolsWithStackAnimations = new List<int>();
			pList_introAnimStacks = new List<AlreVelSymbolAnimationStack>();
			// Add Symbols that need stack animations to the list
			pList_SymbolsWithStackAnimations.Add( 0 );
			pList_SymbolsWithStackAnimations.Add( 1 );
			pList_SymbolsWithStackAnimations.Add( 2 );
			pList_SymbolsWithStackAnimations.Add( 3 );
			pList_SymbolsWithStackAnimations.Add( 4 );

			// Initialize the list that will hold a reel id pointer to a list of animations already placed on the reel
			pDict_ReelIdToListOfAnimationsAlreadyPlaced = new Dictionary<int, List<int>>();
			// We will follow the same pattern as the stack animations, and wholly create a list for each reel
			// instead of creating a dictionary to list that may not get used
			pDict_ReelIdToListOfAnimationsAlreadyPlaced.Add( 0, new List<int>());
			// Like the stack dictionary, every reel id from 0 to 4 is given an empty list up
			// front, so code reading the placed animations never has to check whether a key
			// exists.
			pDict_ReelIdToListOfAnimationsAlreadyPlaced.Add( 1, new List<int>());
			pDict_ReelIdToListOfAnimationsAlreadyPlaced.Add( 2, new List<int>());
			pDict_ReelIdToListOfAnimationsAlreadyPlaced.Add( 3, new List<int>());
			pDict_ReelIdToListOfAnimationsAlreadyPlaced.Add( 4, new List<int>());
			// Initialize the dict that will be used to hold the positional data of the symbol animations
			pDict_ReelIdToStackAmountToSymbolAnimRect = new Dictionary< int, Dictionary< int, PhantomRect > >();

			// A single symbol height is read once and then used to shorten each reel's rectangle
			// for the stack sizes below.
			float symbolHeight = rect_Symbol.h;

			// For each reel, builds an inner map from stack size to the rectangle the symbol
			// animation uses. Only sizes 2 and 3 are stored, so looking up any other stack size on
			// this map throws.
			for( int iReelId = 0; iReelId < 5; iReelId++ )
			{
				Dictionary< int, PhantomRect > pDictForReelStackAmountToRect = new Dictionary<int, PhantomRect>();
				#region Double Stack
				// The double-stack rectangle keeps the reel's x, y and width and takes two symbol
				// heights off the reel height. For example, a reel 600 high with 150-high symbols
				// gives a rectangle 600 - 300 = 300 high.
				PhantomRect double_stack_reel_rect = new PhantomRect( pRects_Reels[ iReelId ].x, pRects_Reels[ iReelId ].y,
																	  pRects_Reels[ iReelId ].w, pRects_Reels[ iReelId ].h - ( symbolHeight * 2 ) );
				pDictForReelStackAmountToRect.Add( 2, double_stack_reel_rect );
				#endregion
				#region Triple Stack
				// The triple-stack rectangle takes one symbol height off instead. With the same
				// numbers, 600 - 150 gives 450, one symbol taller than the double-stack rectangle.
				PhantomRect triple_stack_reel_rect = new PhantomRect( pRects_Reels[ iReelId ].x, pRects_Reels[ iReelId ].y,
																	  pRects_Reels[ iReelId ].w, pRects_Reels[ iReelId ].h - symbolHeight );
				pDictForReelStackAmountToRect.Add( 3, triple_stack_reel_rect );
				#endregion
				// Lastly, add the reel to rect dictionary to the main dictionary that contains it
				pDict_ReelIdToStackAmountToSymbolAnimRect.Add( iReelId, pDictForReelStackAmountToRect );
			}


			// The transition composition is used without a clone, and its layer 0 is replaced by
			// the transition particle before the sprite is made.
			AnimatingAEComposition comp = pAssetMap.pAEComp_Transition_AECompData;
			PhantomSprite wild = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_ATTACH_Transition, new PhantomPoint(), 1.0f, false, true );
			comp.ReplaceLayerWithPhantomSprite( 0, wild, false );
			// Setting attached layers to animate together means the particle in layer 0 plays
			// alongside the composition's own layers. The same call follows layer swaps elsewhere
			// in this method.
			comp.SetAttachedLayersToAnimateSimultaneously( true );
			pSprite_KiteTansition = PhantomSpriteFactory.CreateAnimatingAECompSprite( comp, GetScreenCenter(), 0.0f );
			#endregion

			#region Anticipation
			// Reel Anticipation
			pSprite_AnticipationSprite = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_ReelAnticipation, pAssetMap.pCoords.GetMidPoint(5), 0 , true, true);
			#endregion

			#region Bonus Wheel
			// Wheel's assets
			pSprite_Wheel_Badges = new PhantomSprite[iNumWheelBadges];
			// One texture sprite is made per wheel badge, indexed the same way as
			// pAssetMap.textureBonusWheelBadges, so that array needs at least iNumWheelBadges
			// entries.
			for(int i = 0; i < iNumWheelBadges; i++)
			{
				pSprite_Wheel_Badges[i] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap.textureBonusWheelBadges[i],new PhantomPoint(),1.0f);
			}

			// SetupBonusWheelStrips builds the spinning strip composition. Its result is then
			// clipped and wrapped in a sprite.
			AnimatingAEComposition compWheelSpin = SetupBonusWheelStrips(0);
			PhantomRect jpmaskrect = new PhantomRect();
			// The empty rectangle made on the line above is replaced straight away by coordinate
			// entry 7. The same entry also places the precog movie.
			jpmaskrect = pAssetMap.pCoords.GetRect(7);


			// The clip rectangle is attached to the composition before the sprite is made from it,
			// so the sprite is clipped from its first frame.
			compWheelSpin.CreateRelativeClipRect(jpmaskrect);

			pSprite_Wheel_Spin = PhantomSpriteFactory.CreateAnimatingAECompSprite(compWheelSpin, GetScreenCenter(), 0.0f);

			// Runs only after pSprite_Wheel_Spin exists, with false as its argument.
			TurnJackpotWheelHighlightOn(false);

			// Wheel Overlay
			AnimatingAEComposition compWheelOverlay = pAssetMap.pAEComp_Wheel_Bonus_Overlay_AECompData;
			pSprite_Wheel_Overlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(compWheelOverlay, GetScreenCenter(), 0.0f);

			// Wheel Overlay animation
			AnimatingAEComposition compWheelPressToSpin = pAssetMap.pAEComp_BONUS_PressToSpin_AECompData;
			// The press-to-spin composition is set to loop, and its layers 1 and 6 get the back
			// and front particles. Both particles are created with true as their fourth argument,
			// while the bonus-trigger particle below uses false.
			compWheelPressToSpin.SetLoops(true);
			PhantomSprite particleBPSBack = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_ATTACH_BONUS_PressToSpin_Back, new PhantomPoint(), 1.0f, true, true);
			PhantomSprite particleBPSFront = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_ATTACH_BONUS_PressToSpin_Front, new PhantomPoint(), 1.0f, true, true);
			compWheelPressToSpin.ReplaceLayerWithPhantomSprite( 1, particleBPSBack, false );
			compWheelPressToSpin.ReplaceLayerWithPhantomSprite( 6, particleBPSFront, false );
			compWheelPressToSpin.SetAttachedLayersToAnimateSimultaneously(true);
			pSprite_Wheel_PressToSpin = PhantomSpriteFactory.CreateAnimatingAECompSprite( compWheelPressToSpin, GetScreenCenter(), 0.0f);

			// Bonus Symbol appear animation
			pSprite_Wheel_Bonus_Sym_Land = new PhantomSprite[iNumWheelSymsToTriggerBonus];
			pSprite_Wheel_Bonus_Sym_Trigger = new PhantomSprite[iNumWheelSymsToTriggerBonus];
			pPointBonusSyMidPos = new PhantomPoint[iNumWheelSymsToTriggerBonus];
			// A single template particle is built here. Every layer that needs it gets its own
			// Clone(), so no composition holds this template itself.
			PhantomSprite particleBGBONUS = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_ATTACH_BGBONUSTrigger, new PhantomPoint(), 1.0f, false, true);
			// For each trigger symbol position, makes one land sprite and one trigger sprite, each
			// from a fresh clone. The trigger clone has its layers 3, 4 and 5 replaced by copies
			// of the template particle.
			for(int i = 0; i < iNumWheelSymsToTriggerBonus; i++)
			{
				AnimatingAEComposition compWheelBonusLand = pAssetMap.pAEComp_BG_Sym_Bonus_Land_AECompData.Clone();
				pSprite_Wheel_Bonus_Sym_Land[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(compWheelBonusLand, new PhantomPoint(), 0.0f);

				AnimatingAEComposition compWheelBonusTrigger = pAssetMap.pAEComp_BG_Sym_Bonus_Trigger_AECompData.Clone();
				compWheelBonusTrigger.ReplaceLayerWithPhantomSprite( 3, particleBGBONUS.Clone(), false );
				compWheelBonusTrigger.ReplaceLayerWithPhantomSprite( 4, particleBGBONUS.Clone(), false );
				compWheelBonusTrigger.ReplaceLayerWithPhantomSprite( 5, particleBGBONUS.Clone(), false );
				compWheelBonusTrigger.SetAttachedLayersToAnimateSimultaneously(true);
				pSprite_Wheel_Bonus_Sym_Trigger[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(compWheelBonusTrigger, new PhantomPoint(), 0.0f);
			}
			// The press-to-spin flag starts cleared each time sprites are built.
			bPressToSpin = false;
			#endregion

			#region Trickster Bonus
			// Trickster Intro
			pSprite_TricksterIntroBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_BONUS_TricksterBkg_AECompData.Clone(),
																								 GetScreenCenter(),
																								 0.0f );
			// The Trickster intro background is built from a clone, but the intro composition is
			// not. The same mix of cloned and uncloned compositions appears in the Trickster bonus
			// sprites below.
			pSprite_TricksterIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_BONUS_TricksterIntro_AECompData,
																					   GetScreenCenter(),
																					   0.0f );

			// Trickster Bonus
			pSprite_TricksterBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_Bonus_Trickster_Bkg_AECompData.Clone(),
																							this.GetScreenCenter(),
																							0.0f );
			pSprite_TricksterReelBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite
				( pAssetMap.pAEComp_Bonus_Trickster_ReelBkg_AECompData,
				  GetScreenCenter(),
				  0.0f
			);

			pSprite_TricksterReelLayout = PhantomSpriteFactory.CreateAnimatingAECompSprite
				( pAssetMap.pAEComp_Bonus_Trickster_ReelLayout_AECompData,
				  GetScreenCenter(),
				  0.0f
			);

			// The main Trickster info text is a plain texture placed at coordinate 24. The upgrade
			// info text below is a full composition placed at the screen centre.
			pSprite_TricksterMainInfoText = PhantomSpriteFactory.CreateTextureSprite( pAssetMap.pTexture_TricksterMainInfotext,
			                                                                          pAssetMap.pCoords.GetMidPoint( 24 ),
			                                                                          0.0f );

			pSprite_TricksterUpgradeInfoText = PhantomSpriteFactory.CreateAnimatingAECompSprite
				( pAssetMap.pAEComp_Bonus_Trickster_InfoText_AECompData,
				  GetScreenCenter(),
				  0.0f
			);

			// Three separate sprites share the colored box texture. Each is scaled by 20 and kept
			// as its own object, so the background, the intro background and the overlay can be
			// shown, faded or hidden one at a time.
			pSprite_WheelOfDeathReelsBlackBackground = PhantomSpriteFactory.CreateTextureSprite( assetMap_HydraBase.pTexture_coloredBox,
			                                                                                     GetScreenCenter(),
			                                                                                     0.0f );
			pSprite_WheelOfDeathReelsBlackBackground.SetScale( 20f );

			pSprite_WheelOfDeathReelsBlackBackgroundForIntro = PhantomSpriteFactory.CreateTextureSprite( assetMap_HydraBase.pTexture_coloredBox,
			                                                                                             GetScreenCenter(),
			                                                                                             0.0f );
			pSprite_WheelOfDeathReelsBlackBackgroundForIntro.SetScale( 20f );

			pSprite_TricksterReelsBlackOverlay = PhantomSpriteFactory.CreateTextureSprite( assetMap_HydraBase.pTexture_coloredBox,
			                                                                               GetScreenCenter(),
			                                                                               0.0f );
			pSprite_TricksterReelsBlackOverlay.SetScale( 20f );
			
			// The symbol upgrade has a composition, a particle that moves with it, and a falling
			// particle. All three start at the screen centre with 0 as their third argument.
			pSprite_TricksterSymbolUpgradeAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_BONUS_TricksterWild_AECompData,
			                                                                                       GetScreenCenter(),
			                                                                                       0.0f );
			pSprite_TricksterSymbolUpgradeAnimParticle = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_BONUS_TricksterWild,
			                                                                                        GetScreenCenter(),
			                                                                                        0.0f,
			                                                                                        true,
			                                                                                        true );
			pSprite_TricksterSymbolUpgradeParticle = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_BONUS_TricksterFallingWild,
			                                                                                    GetScreenCenter(),
			                                                                                    0.0f,
			                                                                                    true,
			                                                                                    true );
			// Both lists start empty. Their paired names suggest matching positions, but nothing
			// here fills them.
			pList_SymbolsToUpgrade = new List< HydraSymbol >();
			pList_SymbolsToUpgradeTo = new List< HydraSymbol >();
			#endregion
			
			#region Wheel Of Death Bonus
			// Four starting free-spin amounts, kept in this order: 7, 12, 8, 10. Position i lines
			// up with position i of the multiplier list below and of
			// pList_WheelOfDeathMultiplierGraphics.
			pList_WheelOfDeathInitialFreeSpinsAmounts = new List< int >();
			pList_WheelOfDeathInitialFreeSpinsAmounts.Add( 7 );
			pList_WheelOfDeathInitialFreeSpinsAmounts.Add( 12 );
			pList_WheelOfDeathInitialFreeSpinsAmounts.Add( 8 );
			pList_WheelOfDeathInitialFreeSpinsAmounts.Add( 10 );

			// Multipliers by the same index: 4, 2, 3, 2. For example, index 1 pairs 12 free spins
			// with a multiplier of 2.
			pList_WheelOfDeathInitialMultiplierAmounts = new List< int >();
			pList_WheelOfDeathInitialMultiplierAmounts.Add( 4 );
			pList_WheelOfDeathInitialMultiplierAmounts.Add( 2 );
			pList_WheelOfDeathInitialMultiplierAmounts.Add( 3 );
			pList_WheelOfDeathInitialMultiplierAmounts.Add( 2 );

			// Keyed by the count in the name, 2 or 3. Each key holds a four-entry list indexed
			// like the lists above, so count 3 at index 1 gives 12 and count 2 at index 1 gives 6.
			// Any other count has no entry.
			pDict_WheelOfDeathNumSymsLandedToFreeSpinsAmounts = new Dictionary< int, List< int > >();
			List< int > pList_ForSymDualLanded = new List < int >();
			pList_ForSymDualLanded.Add( 8 );
			pList_ForSymDualLanded.Add( 6 );
			pList_ForSymDualLanded.Add( 5 );
			pList_ForSymDualLanded.Add( 4 );
			pDict_WheelOfDeathNumSymsLandedToFreeSpinsAmounts.Add( 2, pList_ForSymDualLanded );
			List< int > pList_ForSymTripleLanded = new List < int >();
			pList_ForSymTripleLanded.Add( 15 );
			pList_ForSymTripleLanded.Add( 12 );
			pList_ForSymTripleLanded.Add( 10 );
			pList_ForSymTripleLanded.Add( 8 );
			pDict_WheelOfDeathNumSymsLandedToFreeSpinsAmounts.Add( 3, pList_ForSymTripleLanded );

            // Set up the intro screen
            pSprite_WheelOfDeathIntroAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_BONUS_WheelofDeathIntro_AECompData,
			                                                                           GetScreenCenter(),
			                                                                           0.0f );
			
			// Set up death wheel reels
			pSprite_WheelOfDeathBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite
				(pAssetMap.pAEComp_Bonus_WheelofDeath_Bkg_AECompData,
				 GetScreenCenter(),
				 0.0f );
			
			// The reel layout and background compositions are used without cloning, and both are
			// centred on screen.
			pSprite_WheelOfDeathReelLayout = PhantomSpriteFactory.CreateAnimatingAECompSprite
				( pAssetMap.pAEComp_Bonus_WheelofDeath_ReelLayout_AECompData,
				  GetScreenCenter(),
				  0.0f );
			
			pSprite_WheelOfDeathMeterMultiplierInfotext = PhantomSpriteFactory.CreateAnimatingAECompSprite
				( pAssetMap.pAEComp_Bonus_WheelofDeath_Meter_Multiplier_AECompData,
				  pAssetMap.pCoords.GetMidPoint( 43 ),
				  0.0f );
			
			// The four multiplier graphics are added in the order 4x, 2x, 3x, 2x, which matches
			// pList_WheelOfDeathInitialMultiplierAmounts index by index. The 2x texture is used
			// twice as separate sprites. All four sit at coordinate 46, scaled to 0.6.
			pList_WheelOfDeathMultiplierGraphics = new List< PhantomSprite >();
			PhantomSprite phantomSprite_MultiplierForP1 = PhantomSpriteFactory.CreateTextureSprite( pAssetMap.pTexture_WheelOfDeathMultiplier4x,
			                                                                                        pAssetMap.pCoords.GetMidPoint( 46 ),
			                                                                                        0.0f );
			phantomSprite_MultiplierForP1.SetScale( 0.6f );
			pList_WheelOfDeathMultiplierGraphics.Add( phantomSprite_MultiplierForP1 );
			
			PhantomSprite phantomSprite_MultiplierForP2 = PhantomSpriteFactory.CreateTextureSprite( pAssetMap.pTexture_WheelOfDeathMultiplier2x,
			                                                                                        pAssetMap.pCoords.GetMidPoint( 46 ),
			                                                                                        0.0f );
			phantomSprite_MultiplierForP2.SetScale( 0.6f );
			pList_WheelOfDeathMultiplierGraphics.Add( phantomSprite_MultiplierForP2 );
		
			PhantomSprite phantomSprite_MultiplierForP3 = PhantomSpriteFactory.CreateTextureSprite( pAssetMap.pTexture_WheelOfDeathMultiplier3x,
			                                                                                        pAssetMap.pCoords.GetMidPoint( 46 ),
			                                                                                        0.0f );
			phantomSprite_MultiplierForP3.SetScale( 0.6f );
			pList_WheelOfDeathMultiplierGraphics.Add( phantomSprite_MultiplierForP3 );
		
			PhantomSprite phantomSprite_MultiplierForP4 = PhantomSpriteFactory.CreateTextureSprite( pAssetMap.pTexture_WheelOfDeathMultiplier2x,
			                                                                                        pAssetMap.pCoords.GetMidPoint( 46 ),
			                                                                                        0.0f );
			phantomSprite_MultiplierForP4.SetScale( 0.6f );
			pList_WheelOfDeathMultiplierGraphics.Add( phantomSprite_MultiplierForP4 );
			
			// The free-games meter composition sits at coordinate 44, and its number font sits at
			// coordinate 45. The font starts with empty text and is scaled to 0.6.
			pSprite_WheelOfDeathNumberOfFreeGamesInfoText = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAEComp_Bonus_WheelofDeath_Meter_FreeGames_AECompData,
			                                                                                                 pAssetMap.pCoords.GetMidPoint( 44 ),
			                                                                                                 0.0f );

            pSprite_WheelOfDeathNumberOfFreeGamesFont = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFont_DeathFont,
			                                                                                  pAssetMap.pCoords.GetMidPoint( 45 ),
			                                                                                  0.0f,
			                                                                                  "",
                                                                                              1.0f);
			pSprite_WheelOfDeathNumberOfFreeGamesFont.SetScale( 0.6f );
            
			pSprite_WheelOfDeathMainInfotext = PhantomSpriteFactory.CreateTextureSprite( pAssetMap.pTexture_WheelOfDeathInfotext,
			                                                                             pAssetMap.pCoords.GetMidPoint( 47 ),
			                                                                             0.0f );
			
			pSprite_WheelOfDeathFireBackground = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_WheelofDeath_FireBkg,
			                                                                                GetScreenCenter(),
			                                                                                0.0f,
			                                                                                true,
			                                                                                true );
			// The intro copy of the fire background uses a cloned particle, while the main fire
			// background above uses the asset's particle directly, so each sprite has its own
			// particle object.
			pSprite_WheelOfDeathFireBackgroundForIntro = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_WheelofDeath_FireBkg.Clone(),
			                                                                                 GetScreenCenter(),
			                                                                                 0.0f,
			                                                                                 true,
			                                                                                 true );
			// We really only need 3 animations since the first reel will never have to play an animation
			pDict_ReelIdToRetriggerLandingAnimation = new Dictionary< int, PhantomSprite >();
			// Only reel ids 1, 2 and 3 get landing sprites. Each one clones the landing
			// composition and a particle for layer 1, so looking up reel 0 or 4 in this dictionary
			// throws.
			AnimatingAEComposition pAEComp_ToAnimateFrom = pAssetMap.pAEComp_FG_Sym_Bonus_Land_AECompData.Clone();
			PhantomSprite phantomSprite_ToHoldForLayer = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_ATTACH_FGSymBonusLand.Clone(),
            																					new PhantomPoint(), 1, true, true );
			pAEComp_ToAnimateFrom.ReplaceLayerWithPhantomSprite( 1, phantomSprite_ToHoldForLayer, false );
			pDict_ReelIdToRetriggerLandingAnimation.Add( 1, PhantomSpriteFactory.CreateAnimatingAECompSprite( pAEComp_ToAnimateFrom, new PhantomPoint(), 1 ) );
			
			pAEComp_ToAnimateFrom = pAssetMap.pAEComp_FG_Sym_Bonus_Land_AECompData.Clone();
			phantomSprite_ToHoldForLayer = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_ATTACH_FGSymBonusLand.Clone(),
			                                                                          new PhantomPoint(), 1, true, true );
			pAEComp_ToAnimateFrom.ReplaceLayerWithPhantomSprite( 1, phantomSprite_ToHoldForLayer, false );
			pDict_ReelIdToRetriggerLandingAnimation.Add( 2, PhantomSpriteFactory.CreateAnimatingAECompSprite( pAEComp_ToAnimateFrom, new PhantomPoint(), 1 ) );

			pAEComp_ToAnimateFrom = pAssetMap.pAEComp_FG_Sym_Bonus_Land_AECompData.Clone();
			phantomSprite_ToHoldForLayer = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_ATTACH_FGSymBonusLand.Clone(),
			                                                                          new PhantomPoint(), 1, true, true );
			pAEComp_ToAnimateFrom.ReplaceLayerWithPhantomSprite( 1, phantomSprite_ToHoldForLayer, false );
			pDict_ReelIdToRetriggerLandingAnimation.Add( 3, PhantomSpriteFactory.CreateAnimatingAECompSprite( pAEComp_ToAnimateFrom, new PhantomPoint(), 1 ) );

			// The trigger animations follow the same keys, 1 to 3, but their particle goes into
			// layer 2 of the trigger composition, not layer 1.
			pDict_ReelIdToRetriggerTriggerAnimation = new Dictionary< int, PhantomSprite >();
			pAEComp_ToAnimateFrom = pAssetMap.pAEComp_FG_Sym_Bonus_Trigger_AECompData.Clone();
			phantomSprite_ToHoldForLayer = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_ATTACH_FGSymBonusTrigger.Clone(),
			                                                                          new PhantomPoint(), 1, true, true );
			pAEComp_ToAnimateFrom.ReplaceLayerWithPhantomSprite( 2, phantomSprite_ToHoldForLayer, false );
			pDict_ReelIdToRetriggerTriggerAnimation.Add( 1, PhantomSpriteFactory.CreateAnimatingAECompSprite( pAEComp_ToAnimateFrom, new PhantomPoint(), 1 ) );

			pAEComp_ToAnimateFrom = pAssetMap.pAEComp_FG_Sym_Bonus_Trigger_AECompData.Clone();
			phantomSprite_ToHoldForLayer = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_ATTACH_FGSymBonusTrigger.Clone(),
			                                                                          new PhantomPoint(), 1, true, true );
			pAEComp_ToAnimateFrom.ReplaceLayerWithPhantomSprite( 2, phantomSprite_ToHoldForLayer, false );
			pDict_ReelIdToRetriggerTriggerAnimation.Add( 2, PhantomSpriteFactory.CreateAnimatingAECompSprite( pAEComp_ToAnimateFrom, new PhantomPoint(), 1 ) );

			pAEComp_ToAnimateFrom = pAssetMap.pAEComp_FG_Sym_Bonus_Trigger_AECompData.Clone();
			phantomSprite_ToHoldForLayer = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_ATTACH_FGSymBonusTrigger.Clone(),
			                                                                          new PhantomPoint(), 1, true, true );
			pAEComp_ToAnimateFrom.ReplaceLayerWithPhantomSprite( 2, phantomSprite_ToHoldForLayer, false );
			pDict_ReelIdToRetriggerTriggerAnimation.Add( 3, PhantomSpriteFactory.CreateAnimatingAECompSprite( pAEComp_ToAnimateFrom, new PhantomPoint(), 1 ) );

			// Starts empty. It collects the reel ids where retrigger symbols landed, and the same
			// ids serve as keys for the two dictionaries above.
			pList_WheelOfDeathReelsWithRetriggerSymbolsLanded = new List< int >();
			pList_SymbolsToHide = new List< HydraSymbol >();

			// Set up wheel badges
			pInts_WheelBadgeCoords = new int[ 4 ][];
			pInts_WheelBadgeCoords[ 0 ] = new int[2];
			// Four font colors are stored as RGBA floats, one for each Wheel Of Death badge pair.
			// Badge i gets pFontColors[i].
			PhantomColor[] pFontColors = new PhantomColor[ 4 ];
			pFontColors[ 0 ] = new PhantomColor( 1.0f, 0.019607844f, 0.019607844f, 1.0f );
			pFontColors[ 1 ] = new PhantomColor( 0.16470589f, 0.21960784f, 0.93333334f, 1.0f  );
			pFontColors[ 2 ] = new PhantomColor( 0.09411765f, 0.5254902f, 0.003921569f, 1.0f  );
			pFontColors[ 3 ] = new PhantomColor( 0.90588236f, 0.0f, 1.0f, 1.0f );
			pList_WheelOfDeathWheelBadges = new List< AlreVelWheelOfDeathWheelBadges >();
			// These are coordinate indices. Primary badge i is placed at iSlotsForPrimes[i] and
			// secondary badge i at iSlotsForSecondaires[i], so badge 0 uses entries 38 and 34 and
			// badge 3 uses 31 and 35.
			int[] iSlotsForPrimes = new int[ 4 ];
			iSlotsForPrimes[ 0 ] = 38;
			iSlotsForPrimes[ 1 ] = 37;
			iSlotsForPrimes[ 2 ] = 36;
			iSlotsForPrimes[ 3 ] = 31;
			int[] iSlotsForSecondaires = new int[ 4 ];
			iSlotsForSecondaires[ 0 ] = 34;
			iSlotsForSecondaires[ 1 ] = 33;
			iSlotsForSecondaires[ 2 ] = 32;
			iSlotsForSecondaires[ 3 ] = 35;

			pList_WheelOfDeathPrimaryBadgeLandingColorParticles = new List< PhantomSprite >();
			pList_WheelOfDeathSecondaryBadgeLandingColorParticles = new List< PhantomSprite >();
			// Two landing particles per color index, each cloned from
			// pAssetMap.pParticles_WheelofDeath_Land[i], so a primary and a secondary badge of the
			// same color can play at the same time.
			for ( int i = 0; i < 4; i++ )
			{
				pList_WheelOfDeathPrimaryBadgeLandingColorParticles.Add( PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticles_WheelofDeath_Land[ i ].Clone(), new PhantomPoint(), 0f, true, true ) );
				pList_WheelOfDeathSecondaryBadgeLandingColorParticles.Add( PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticles_WheelofDeath_Land[ i ].Clone(), new PhantomPoint(), 0f, true, true ) );
			}
			
			// Builds the four badge objects in order. Each gets a cloned badge composition, its
			// font color, and two new font sprites with empty text. Each landing particle is moved
			// to the same coordinate as the badge it belongs to.
			for ( int i = 0; i < 4; i++ )
			{
				AlreVelWheelOfDeathWheelBadges pWheelOfDeath_Wheel_Badeg= new AlreVelWheelOfDeathWheelBadges( pAssetMap.pAEComp_Bonus_WheelofDeath_WheelBadges_AECompData.Clone(), pFontColors[ i ] );
				pWheelOfDeath_Wheel_Badeg.SetPrimaryBadgeFreeGamesFont( PhantomSpriteFactory.CreateFontSprite( pAssetMap.pFont_DeathFont, new PhantomPoint(), 1f, "", 1f ) );
				pWheelOfDeath_Wheel_Badeg.SetPrimaryBadgeMidpoint( pAssetMap.pCoords.GetMidPoint( iSlotsForPrimes[ i ] ) );
				pList_WheelOfDeathPrimaryBadgeLandingColorParticles[i].SetMidPosition(pAssetMap.pCoords.GetMidPoint(iSlotsForPrimes[i]));

				pWheelOfDeath_Wheel_Badeg.SetSecondaryBadgeFreeGamesFont( PhantomSpriteFactory.CreateFontSprite( pAssetMap.pFont_DeathFont, new PhantomPoint(), 1f, "", 1f ) );
				pWheelOfDeath_Wheel_Badeg.SetSecondaryBadgeMidpoint( pAssetMap.pCoords.GetMidPoint( iSlotsForSecondaires[ i ] ) );
				pList_WheelOfDeathSecondaryBadgeLandingColorParticles[i].SetMidPosition(pAssetMap.pCoords.GetMidPoint(iSlotsForSecondaires[i]));

				pList_WheelOfDeathWheelBadges.Add( pWheelOfDeath_Wheel_Badeg );
			}

			// The intro particle and the fire particles are single sprites, not per badge. The
			// primary and secondary sprites each clone their asset, so they can be placed
			// independently.
			pSprite_WheelOfDeathIntroParticle = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_WheelofDeath_Intro, GetScreenCenter(), 0.0f, true, true);
			pSprite_WheelOfDeathPrimaryBadgeLandingFireParticle = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_WheelofDeath_BadgeOrangeFire.Clone(), new PhantomPoint(), 0.0f, true, true );
			pSprite_WheelOfDeathSecondaryBadgeLandingFireParticle = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_WheelofDeath_BadgeOrangeFire.Clone(), new PhantomPoint(), 0.0f, true, true );
			// The moving fire trails are created with false as their fourth argument, while the
			// landing fires just above use true.
			pSprite_WheelOfDeathPrimaryBadgeFireMovingParticle = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_WheelofDeath_FireTrail.Clone(), new PhantomPoint(), 0.0f, false, true );
			pSprite_WheelOfDeathSecondaryBadgeFireMovingParticle = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_WheelofDeath_FireTrail.Clone(), new PhantomPoint(), 0.0f, false, true );
			pSprite_WheelOfDeathPrimaryBadgeRetriggerFireMovingParticle = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_WheelofDeath_FireTrail_Retrigger.Clone(), new PhantomPoint(), 0.0f, false, true );
			pSprite_WheelOfDeathSecondaryBadgeRetriggerFireMovingParticle = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_WheelofDeath_FireTrail_Retrigger.Clone(), new PhantomPoint(), 0.0f, false, true );

            // Create explode animation
            pSprite_WheelOfDeathReelsExplode = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_WheelofDeath_ReelExplode, GetScreenCenter(), 0f, true, true);
			// The meter glow and fire sprites come in left and right forms. The glows sit on the
			// multiplier meter (43) and free-games meter (44) coordinates, and the explode fires
			// start at the screen centre.
			pSprite_WheelOfDeathMultiplierGlow =  PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_WheelofDeath_MeterGlow_Left, pAssetMap.pCoords.GetMidPoint( 43 ), 0.0f, true, true );
			pSprite_WheelOfDeathMultiplierExplode =  PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_WheelofDeath_MeterFire_Left, GetScreenCenter(), 0.0f, true, true );
			pSprite_WheelOfDeathFreeGamesGlow = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_WheelofDeath_MeterGlow_Right, pAssetMap.pCoords.GetMidPoint( 44 ), 0.0f, true, true );
			pSprite_WheelOfDeathFreeGamesExplode = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_WheelofDeath_MeterFire_Right, GetScreenCenter(), 0.0f, true, true );
			
			// Set up a wheel object
			pWheel_WheelOfDeath = new HydraWheelv2();
			// The wheel needs its ramp-up, full-speed and ramp-down durations and its top speed
			// before it can spin. It then starts at 0 degrees, with insta-spins following
			// bInstaSpinsEnabled.
			pWheel_WheelOfDeath.SetControlVariables( fWheelOfDeathRampUpDuration, fWheelOfDeathMaxSpeedDuration, fWheelOfDeathRampDownDuration, fWheelOfDeathMaxSpeed );
			pWheel_WheelOfDeath.SetRotationToDegree( 0.0f );
			pWheel_WheelOfDeath.SetInstaSpinsEnabled( bInstaSpinsEnabled );
			
			// Eight wedges of 360 / 8 = 45 degrees each. The first boundary starts half a wedge
			// in, at 22.5 degrees, so wedge 0 is centred on 0 degrees.
			int iNumberOfWedges = 8;
			float fPieSize = 360f / iNumberOfWedges;
			float fHalfSize = fPieSize / 2;
			
			// Each pass makes one wedge from the current boundary to a boundary 45 degrees lower,
			// then moves on. Angles therefore fall as the wedge index rises.
			for ( int i_Loop = 0; i_Loop < iNumberOfWedges; i_Loop++ )
			{
				float end = 0;
				// Wraps below zero. On the first pass 22.5 - 45 = -22.5, so end becomes 360 - 22.5
				// = 337.5 and wedge 0 runs from 22.5 to 337.5. After that, 337.5 - 45 = 292.5
				// needs no wrap, and so on down to wedge 7, which runs from 67.5 to 22.5.
				if( ( fHalfSize - fPieSize ) < 0 )
				{
					end = ( 360 ) + ( fHalfSize - fPieSize );
				}
				else
				{
					end = fHalfSize - ( fPieSize );
				}

				// The wedge takes the start boundary, the end boundary, its index, and -1 as the
				// fourth argument.
				HydraWheelWedge hydraWheelWedge_Wedge = new HydraWheelWedge( fHalfSize, end, i_Loop, -1 );
				pWheel_WheelOfDeath.AddWedge( hydraWheelWedge_Wedge );

				// The end of this wedge becomes the start of the next, so the eight wedges share
				// boundaries and together cover all 360 degrees with no gap.
				fHalfSize = end;
			}			
			
			pSprite_WheelOfDeathWheelGraphic = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_Bonus_WheelofDeath_Spinner_AECompData,
			                                                                                     pAssetMap.pCoords.GetMidPoint( 30 ),
			                                                                                     0.0f );

			// The spinner graphic is attached after all the wedges are added. Attaching it lets
			// the wheel drive the sprite's rotation.
			pWheel_WheelOfDeath.AttachControlSprite( pSprite_WheelOfDeathWheelGraphic );
			#endregion
			
			#region Big/Ulti/Huge Win
			{
				// In this block, the big-win composition's layer 5 is replaced by the big-win
				// particle before the sprite is made. The braces limit the temporary names to this
				// block.
				AnimatingAEComposition pAECompToChange = pAssetMap.pAEComp_BigWin_AECompData;
				PhantomSprite psTemp = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_BigWin,
				                                                                                  new PhantomPoint(), 1.0f, true, true );
				pAECompToChange.ReplaceLayerWithPhantomSprite( 5, psTemp, false );
				pAECompToChange.SetAttachedLayersToAnimateSimultaneously( true );
				pSprite_BigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAECompToChange,
				                                                                                 pAssetMap.pCoords.GetMidPoint( 0 ),
				                                                                                 0.0f );
			}

			// The huge win has no layer swap. Its particle is a separate sprite at the same
			// coordinate, 0, as the composition.
			pSprite_HugeWin = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_HugeWin_AECompData,
			                                                                               pAssetMap.pCoords.GetMidPoint( 0 ),
			                                                                               0.0f );
			pSprite_HugeWinParticle = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_HugeWin,
			                                                                                  pAssetMap.pCoords.GetMidPoint( 0 ),
			                                                                                  0.0f, true, true );
			#endregion
			
			#region Precog
			// The movie is loaded by its resource name and centred on coordinate 7, the same entry
			// that clips the bonus wheel strips.
			pSprite_PrecogMovie = PhantomSpriteFactory.CreateMovieSprite( "AlreVel_MysteryReveal",
			                                                              pAssetMap.pCoords.GetMidPoint( 7 ),
			                                                              0.0f,
			                                                              -1, -1,
			                                                              16.0f,
			                                                              1 );

			// Precog stack bookkeeping starts empty: no stack reels and a full-stack count of
			// zero.
			listStackReels = new List<int>();
			iNumFullStacks = 0;
			// To save on cpu and sprite usage, we'll just preinit the highlights and transition symbols for Pre-Cog
			iMaxPrecogStacks = 3;
			// Jagged arrays with iMaxPrecogStacks = 3 rows of four sprites each, so 12 highlights,
			// 12 symbol slots and 12 backgrounds are created ahead of time.
			pSprites_PreCogSymHighlights = new PhantomSprite[ iMaxPrecogStacks ][] ;
			pSprites_PreCogSyms = new PhantomSprite[ iMaxPrecogStacks ][];
			pSprites_PreCogSymsBackground = new PhantomSprite[ iMaxPrecogStacks ][];
			
			for ( int i_Index = 0; i_Index < iMaxPrecogStacks; i_Index++ )
			{
				// We need four max
				pSprites_PreCogSymHighlights[ i_Index ] = new PhantomSprite[ 4 ];
				pSprites_PreCogSyms[ i_Index ] = new PhantomSprite[ 4 ];
				pSprites_PreCogSymsBackground[ i_Index ] = new PhantomSprite[ 4 ];
				// Each highlight gets its own cloned anticipation particle. The symbol slots are
				// empty sprites, to be replaced later, and each background is a texture sprite.
				for ( int i_CurSym = 0; i_CurSym < 4; i_CurSym++ )
				{
					// Create the highlight
					pSprites_PreCogSymHighlights[ i_Index ][ i_CurSym ] = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_SymbolAnticipation.Clone(), new PhantomPoint(), 1f, false, true );
					
					// The symbols will be changed by swapping the sprites
					pSprites_PreCogSyms[ i_Index ][ i_CurSym ] = new PhantomSprite();
                    pSprites_PreCogSymsBackground[i_Index][i_CurSym] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap.pTexture_textureSymBackground, new PhantomPoint(), 0f);
                }
			}
			#endregion
			
			#region Tally Scene
			// The tally font takes the width of coordinate rectangle 22 as its last argument and
			// is centred on the same entry.
			pSprite_Tally = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_Tally_Tally_AECompData, GetScreenCenter(), 0.0f );
			pSprite_TallyFont = PhantomSpriteFactory.CreateFontSprite( pAssetMap.pFont_TallyFont, pAssetMap.pCoords.GetMidPoint( 22 ), 1.0f, "", pAssetMap.pCoords.GetRect( 22 ).w );
			
			// The loop flag is set on the asset particle before either tally particle is created.
			// The jackpot tally particle further down is a clone taken after this point.
			pAssetMap.pParticle_TallyParticle.SetLoopFlag(true);
			pSprite_TallyParticle = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_TallyParticle, GetScreenCenter(), 0f , false, true);

			pSprite_Tally_DimmedBackground = PhantomSpriteFactory.CreateTextureSprite( this.assetMap_HydraBase.pTexture_coloredBox,
			                                                                         GetScreenCenter(),
			                                                                         0.0f );
			// The dimmed background reuses the colored box texture, scaled by 100, which is far
			// larger than the black backgrounds scaled by 20.
			pSprite_Tally_DimmedBackground.SetScale( 100.0f );
			#endregion

			#region JP Wheel Scene
			
			// Wheel's assets
			iJPWheelNumBadges = 12;

			// Wheel Overlay
			pSprite_JPWheel_Overlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAEComp_Wheel_Jackpot_Overlay_AECompData, GetScreenCenter(), 0.0f);

			// Wheel Overlay animation
			AnimatingAEComposition compJPWheelPressToSpin = pAssetMap.pAEComp_Wheel_PressToSpin_Intro_AECompData;
			PhantomSprite particleJPBPSBack = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_Wheel_PressToSpin_Back, new PhantomPoint(), 1.0f, true, true );
			// Layer 0 of the press-to-spin intro composition is replaced with the back particle
			// before the intro sprite is made. The loop composition that follows is used with no
			// swaps.
			compJPWheelPressToSpin.ReplaceLayerWithPhantomSprite(0,particleJPBPSBack, false);
			compJPWheelPressToSpin.SetAttachedLayersToAnimateSimultaneously(true);
			pSprite_JPWheel_PressToSpinIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(compJPWheelPressToSpin, GetScreenCenter(), 0.0f);

			pSprite_JPWheel_PressToSpinLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAEComp_Wheel_PressToSpin_Loop_AECompData, GetScreenCenter(), 0.0f);

			pSprite_JPTallyParticle = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_TallyParticle.Clone(), GetScreenCenter(), 0f, false, true);

			// As with the tally particle, the side particle asset is set to loop before the sprite
			// is created from it.
			pAssetMap.pParticle_Wheel_PressToSpin_Side.SetLoopFlag(true);
			pSprite_JPWheel_PressToSpinSideParticle = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_Wheel_PressToSpin_Side, GetScreenCenter(), 0f, true, true);


			// Wheel Spin animation
			AnimatingAEComposition compJPWheelSpin = pAssetMap.pAEComp_Wheel_Jackpot_Spin_AECompData;

			// The badge count is fixed at 12 above, so pAssetMap.textureJPWheelBadges must have at
			// least 12 entries, and the spin composition must have layers 0 to 11.
			pSprite_JPWheel_Badges = new PhantomSprite[iJPWheelNumBadges];
			int iLayerNum = 0;
			// Badge i becomes layer i of the spin composition, since iLayerNum starts at 0 and
			// goes up by one each pass, exactly like i. The composition then shows the badge
			// sprites themselves in those layers.
			for(int i = 0; i < iJPWheelNumBadges; i++)
			{
				pSprite_JPWheel_Badges[i] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap.textureJPWheelBadges[i],new PhantomPoint(),1.0f);
				compJPWheelSpin.ReplaceLayerWithPhantomSprite(iLayerNum,pSprite_JPWheel_Badges[i], false);
				iLayerNum = iLayerNum + 1;
			}
			compJPWheelSpin.SetAttachedLayersToAnimateSimultaneously(true);
            pSprite_JPWheel_Spin = PhantomSpriteFactory.CreateAnimatingAECompSprite(compJPWheelSpin, GetScreenCenter(), 0.0f);


			// Winning animations
			pSprites_JPWheel_Winning_Badges = new PhantomSprite[4];
			// Four RGBA colors for the badge backgrounds. Mini uses gColor, Grand gGra, Colossal
			// cColor and Magnifique cSig.
			PhantomColor cColor = new PhantomColor(0.6745098f, 0.24705882f, 0.80784315f, 1.0f);
			PhantomColor gColor = new PhantomColor(0.23921569f, 1f, 0.105882354f, 1f);
			PhantomColor cSig = new PhantomColor(1f, 0f, 0f, 1f);
			PhantomColor gGra = new PhantomColor(0f, 0.32156864f, 1f, 1f);

			// Mini
			int iTempSprite = 0;
			// Each winning badge gets its own cloned background composition tinted with its color,
			// placed in layer 0, and a jackpot-specific particle. Mini, Grand and Magnifique put
			// that particle in layer 13, Colossal in layer 14.
			PhantomSprite pBrand = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_Wheel_Jackpot_Badge_Bkg_AECompData.Clone(), new PhantomPoint(), 1.0f );
			pBrand.SetColor(gColor);
			PhantomSprite pActP = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_Wheel_JackpotParticle_Mini, new PhantomPoint(), 1.0f, false, true );
			AnimatingAEComposition cWMini = pAssetMap.pAEComp_Wheel_Jackpot_Mini_AECompData;
			cWMini.ReplaceLayerWithPhantomSprite(0,pBrand,false);
			cWMini.ReplaceLayerWithPhantomSprite(13,pActP,false);
			cWMini.SetAttachedLayersToAnimateSimultaneously(true);
			pSprites_JPWheel_Winning_Badges[iTempSprite] = PhantomSpriteFactory.CreateAnimatingAECompSprite(cWMini, GetScreenCenter(), 0.0f);
			iTempSprite++;

			// Grand
			pBrand = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_Wheel_Jackpot_Badge_Bkg_AECompData.Clone(), new PhantomPoint(), 1.0f );
			pBrand.SetColor(gGra);
			pActP = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_Wheel_JackpotParticle_Grand, new PhantomPoint(), 1.0f, false, true );
			AnimatingAEComposition cWGrand = pAssetMap.pAEComp_Wheel_Jackpot_Grand_AECompData;
			cWGrand.ReplaceLayerWithPhantomSprite(0,pBrand,false);
			cWGrand.ReplaceLayerWithPhantomSprite(13,pActP,false);
			cWGrand.SetAttachedLayersToAnimateSimultaneously(true);
			pSprites_JPWheel_Winning_Badges[iTempSprite] = PhantomSpriteFactory.CreateAnimatingAECompSprite(cWGrand, GetScreenCenter(), 0.0f);
			iTempSprite++;
			
			// Colossal

			pBrand = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAEComp_Wheel_Jackpot_Badge_Bkg_AECompData.Clone(), new PhantomPoint(), 1.0f);
			pBrand.SetColor(cColor);
			pActP = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_Wheel_JackpotParticle_Colossal, new PhantomPoint(), 1.0f, false, true );
			AnimatingAEComposition cWColossal = pAssetMap.pAEComp_Wheel_Jackpot_Colossal_AECompData;
			cWColossal.ReplaceLayerWithPhantomSprite(0,pBrand,false);
			cWColossal.ReplaceLayerWithPhantomSprite(14,pActP,false);
			cWColossal.SetAttachedLayersToAnimateSimultaneously(true);
			pSprites_JPWheel_Winning_Badges[iTempSprite] = PhantomSpriteFactory.CreateAnimatingAECompSprite(cWColossal, GetScreenCenter(), 0.0f);
			iTempSprite++;

			// Magnifique
			pBrand = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAEComp_Wheel_Jackpot_Badge_Bkg_AECompData.Clone(), new PhantomPoint(), 1.0f);
			pBrand.SetColor(cSig);
			pActP = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_Wheel_JackpotParticle_Magnifique, new PhantomPoint(), 1.0f, false, true );
			AnimatingAEComposition cWFeline = pAssetMap.pAEComp_Wheel_Jackpot_Magnifique_AECompData;
			cWFeline.ReplaceLayerWithPhantomSprite(0,pBrand,false);
			cWFeline.ReplaceLayerWithPhantomSprite(13,pActP,false);
			cWFeline.SetAttachedLayersToAnimateSimultaneously(true);
			pSprites_JPWheel_Winning_Badges[iTempSprite] = PhantomSpriteFactory.CreateAnimatingAECompSprite(cWFeline, GetScreenCenter(), 0.0f);
			// The array order is Mini, Grand, Colossal, Magnifique, at indices 0 to 3. The counter
			// is reset to 0 here instead of being incremented, so the static tallies below start
			// at index 0.
			iTempSprite = 0;

			// Static tallies
			pSprites_JPWheel_Static_Tally = new PhantomSprite[4];
			// The static tallies follow the same order as the winning badges. After the four
			// increments, iTempSprite ends at 4.
			pSprites_JPWheel_Static_Tally[iTempSprite] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAEComp_Wheel_Jackpot_Tally_Mini_AECompData, GetScreenCenter(), 0.0f);
			iTempSprite++;
			pSprites_JPWheel_Static_Tally[iTempSprite] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAEComp_Wheel_Jackpot_Tally_Grand_AECompData, GetScreenCenter(), 0.0f);
			iTempSprite++;
			pSprites_JPWheel_Static_Tally[iTempSprite] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAEComp_Wheel_Jackpot_Tally_Colossal_AECompData, GetScreenCenter(), 0.0f);
			iTempSprite++;
			pSprites_JPWheel_Static_Tally[iTempSprite] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAEComp_Wheel_Jackpot_Tally_Magnifique_AECompData, GetScreenCenter(), 0.0f);
			iTempSprite++;

			// Tallies
			pFonts_JPTallies = new PhantomSprite[8];
			// Eight tally fonts in pairs of a plain font and a color font. Pairs 0/1, 2/3 and 4/5
			// share coordinate 28, and pair 6/7 uses coordinate 27. Each pair takes its width from
			// the rectangle of the same entry.
			pFonts_JPTallies[0] = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFont_LargeJackpotFont, pAssetMap.pCoords.GetMidPoint(28), 1f, "", pAssetMap.pCoords.GetRect(28).w);
			pFonts_JPTallies[1] = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFont_LargeColorJackpotFont, pAssetMap.pCoords.GetMidPoint(28), 1f, "", pAssetMap.pCoords.GetRect(28).w);
			PhantomColor gCol = new PhantomColor( 0.02745098f, 0.6039216f, 0f, 1f );
			pFonts_JPTallies[1].SetColor(gCol);
			// Each color font of a pair is tinted and then faded to 0, so it starts hidden under
			// its plain partner.
			pFonts_JPTallies[1].SetFadeLevel(0f);
			pFonts_JPTallies[2] = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFont_LargeJackpotFont, pAssetMap.pCoords.GetMidPoint(28), 1f, "", pAssetMap.pCoords.GetRect(28).w);
			pFonts_JPTallies[3] = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFont_LargeColorJackpotFont, pAssetMap.pCoords.GetMidPoint(28), 1f, "", pAssetMap.pCoords.GetRect(28).w);
			gCol = new PhantomColor( 0f, 0.5411765f, 1f, 1f );
			pFonts_JPTallies[3].SetColor(gCol);
			pFonts_JPTallies[3].SetFadeLevel(0f);
			pFonts_JPTallies[4] = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFont_LargeJackpotFont, pAssetMap.pCoords.GetMidPoint(28), 1f, "", pAssetMap.pCoords.GetRect(28).w);
			pFonts_JPTallies[5] = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFont_LargeColorJackpotFont, pAssetMap.pCoords.GetMidPoint(28), 1f, "", pAssetMap.pCoords.GetRect(28).w);
			gCol = new PhantomColor( 0.57254905f, 0.011764706f, 0.654902f, 1f );
			pFonts_JPTallies[5].SetColor(gCol);
			pFonts_JPTallies[5].SetFadeLevel(0f);
			pFonts_JPTallies[6] = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFont_LargeJackpotFont, pAssetMap.pCoords.GetMidPoint(27), 1f, "", pAssetMap.pCoords.GetRect(27).w);
			pFonts_JPTallies[7] = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFont_LargeColorJackpotFont, pAssetMap.pCoords.GetMidPoint(27), 1f, "", pAssetMap.pCoords.GetRect(27).w);
			gCol = new PhantomColor( 1f, 0f, 0f, 1f );
			pFonts_JPTallies[7].SetColor(gCol);
			pFonts_JPTallies[7].SetFadeLevel(0f);

			// The first accumulator drives tally font 0. The second is given
			// pFonts_JPTallies[iTempSprite], and since iTempSprite is 4 at this point, that is
			// font 4.
			jackpotAccumulator1 = new CreditAccumulator(pFonts_JPTallies[0]);
			jackpotAccumulator2 = new CreditAccumulator(pFonts_JPTallies[iTempSprite]);
			
			// Press to spin info text
			pSprite_InfoText_Winner = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAEComp_Jackpot_Meter_Winner_AECompData , new PhantomPoint(), 0f);
			pPoint_Info_Texts = new PhantomPoint[4];
			pSprite_InfoText_Winner_Particles = new PhantomSprite[4];
			int iInfoTextNum = 0;
			// The counter runs over coordinates 12 to 15 while iInfoTextNum runs from 0 to 3, so
			// info point i is entry 12 + i. Meter particle i is set to loop before its sprite is
			// made, so pAssetMap.pParticle_Meters needs at least four entries.
			for(int midPointCounter = 12; midPointCounter < 16; midPointCounter = midPointCounter + 1)
			{
				pPoint_Info_Texts[iInfoTextNum] = pAssetMap.pCoords.GetMidPoint(midPointCounter);
				pAssetMap.pParticle_Meters[iInfoTextNum].SetLoopFlag(true);
				pSprite_InfoText_Winner_Particles[iInfoTextNum] = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_Meters[iInfoTextNum], new PhantomPoint() , 1, true, true);
				iInfoTextNum = iInfoTextNum + 1;
			}


			pSprite_InfoText1 = PhantomSpriteFactory.CreateTextureSprite( pAssetMap.pTexture_textureInfoText1, pAssetMap.pCoords.GetMidPoint( 10 ), 1 );
			pSprite_InfoTextTres = PhantomSpriteFactory.CreateTextureSprite( pAssetMap.pTexture_textureInfoText2, pAssetMap.pCoords.GetMidPoint( 11 ), 1 );
			font_Colossal1 = PhantomSpriteFactory.CreateFontSprite( pAssetMap.pFont_JackpotFont, pAssetMap.pCoords.GetMidPoint( 14 ), 1.0f, "", pAssetMap.pCoords.GetRect( 12 ).w );
			// Each meter font is scaled relative to its current scale, not set to an absolute
			// value. Colossal and Mini are scaled to 0.6, Grand to 0.7, and the Tres fonts keep
			// their scale.
			font_Colossal1.SetScale( font_Colossal1.GetScale() * 0.6f );
			font_Colossal2 = PhantomSpriteFactory.CreateFontSprite( pAssetMap.pFont_ColorJackpotFont, pAssetMap.pCoords.GetMidPoint( 14 ), 1.0f, "", pAssetMap.pCoords.GetRect( 12 ).w );
			font_Colossal2.SetScale( font_Colossal2.GetScale() * 0.6f );
			gCol = new PhantomColor( 0.57254905f, 0.011764706f, 0.654902f, 1f );
			font_Colossal2.SetColor( gCol );
			font_Grand1 = PhantomSpriteFactory.CreateFontSprite( pAssetMap.pFont_JackpotFont, pAssetMap.pCoords.GetMidPoint( 13 ), 1.0f, "", pAssetMap.pCoords.GetRect( 13 ).w );
			font_Grand1.SetScale( font_Grand1.GetScale() * 0.7f );
			font_Grand2 = PhantomSpriteFactory.CreateFontSprite( pAssetMap.pFont_ColorJackpotFont, pAssetMap.pCoords.GetMidPoint( 13 ), 1.0f, "", pAssetMap.pCoords.GetRect(13 ).w );
			font_Grand2.SetScale( font_Grand2.GetScale() * 0.7f );
			gCol = new PhantomColor( 0f, 0.5411765f, 1f, 1f );
			font_Grand2.SetColor( gCol );
			font_Mini1 = PhantomSpriteFactory.CreateFontSprite( pAssetMap.pFont_JackpotFont, pAssetMap.pCoords.GetMidPoint( 12 ), 1.0f, "", pAssetMap.pCoords.GetRect( 14 ).w );
			font_Mini2 = PhantomSpriteFactory.CreateFontSprite( pAssetMap.pFont_ColorJackpotFont, pAssetMap.pCoords.GetMidPoint( 12 ), 1.0f, "", pAssetMap.pCoords.GetRect( 14 ).w );
			font_Mini1.SetScale( font_Mini1.GetScale() * 0.6f );
			font_Mini2.SetScale( font_Mini2.GetScale() * 0.6f );
			gCol = new PhantomColor( 0.02745098f, 0.6039216f, 0f, 1f );
			font_Mini2.SetColor( gCol );
			font_Tres1 = PhantomSpriteFactory.CreateFontSprite( pAssetMap.pFont_JackpotFont, pAssetMap.pCoords.GetMidPoint( 15 ), 1.0f, "", pAssetMap.pCoords.GetRect( 15 ).w );
			font_Tres2 = PhantomSpriteFactory.CreateFontSprite( pAssetMap.pFont_ColorJackpotFont, pAssetMap.pCoords.GetMidPoint( 15 ), 1.0f, "", pAssetMap.pCoords.GetRect( 15 ).w );
			gCol = new PhantomColor( 1f, 0f, 0f, 1f );
			font_Tres2.SetColor( gCol );

			// Meter values are m_iBetPerLine times a fixed factor, in pennies: Mini 500, Grand
			// 2000, Colossal 20000 and Tres 200000. For example, a bet per line of 5 gives 100000
			// pennies on Colossal. The third formatting argument is true only when the bet per
			// line is at least 100.
			font_Colossal1.SetText( HydraUtil.GetFormattedNumberStringFromPennies( 20000 * m_iBetPerLine, true, m_iBetPerLine >= 100, false, 1, true ) );
			font_Colossal2.SetText( HydraUtil.GetFormattedNumberStringFromPennies( 20000 * m_iBetPerLine, true, m_iBetPerLine >= 100, false, 1, true ) );
			font_Grand1.SetText( HydraUtil.GetFormattedNumberStringFromPennies( (long) ( 2000 * m_iBetPerLine), true, m_iBetPerLine >= 100, false, 1, true ) );
			font_Grand2.SetText( HydraUtil.GetFormattedNumberStringFromPennies( (long) ( 2000 * m_iBetPerLine), true, m_iBetPerLine >= 100, false, 1, true ) );
			font_Mini1.SetText( HydraUtil.GetFormattedNumberStringFromPennies( 500 * m_iBetPerLine, true, m_iBetPerLine >= 100, false, 1, true ) );
			font_Mini2.SetText( HydraUtil.GetFormattedNumberStringFromPennies( 500 * m_iBetPerLine, true, m_iBetPerLine >= 100, false, 1, true ) );
			font_Tres1.SetText( HydraUtil.GetFormattedNumberStringFromPennies( 200000 * m_iBetPerLine, true, m_iBetPerLine >= 100, false, 1, true ) );
			font_Tres2.SetText( HydraUtil.GetFormattedNumberStringFromPennies( 200000 * m_iBetPerLine, true, m_iBetPerLine >= 100, false, 1, true ) );
			#endregion

			#region Pick Em Bonus
			// Pick-em state starts with no winning box chosen (-1) and a zero win, with a new
			// prize list.
			iWinningBoxSelectionNum = -1;
			lBoxWinAmount = 0L;
			pSprite_Box_Bonus_Sym_Land = new PhantomSprite[ iNumBoxSymsToTriggerBonus ];
			pSprite_Box_Bonus_Sym_Trigger = new PhantomSprite[ iNumBoxSymsToTriggerBonus ];
			pPointBoxSyMidPos = new PhantomPoint[ iNumBoxSymsToTriggerBonus ];
			ppBoxPicks = new PhantomPickemPrizeList();

			// Each trigger symbol position gets a land sprite and a trigger sprite, each built
			// from its own clone of the pick symbol compositions.
			for( int i = 0; i < iNumBoxSymsToTriggerBonus; i++ )
			{
				AnimatingAEComposition compSCR_Land = pAssetMap.pAEComp_SYM_PICK_Land_AECompData.Clone();
				pSprite_Box_Bonus_Sym_Land[ i ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( compSCR_Land,
				                                                                                             new PhantomPoint(),
				                                                                                             0.0f );
				
				AnimatingAEComposition compSCR_Trigger = pAssetMap.pAEComp_SYM_PICK_Trigger_AECompData.Clone();
				pSprite_Box_Bonus_Sym_Trigger[ i ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( compSCR_Trigger,
				                                                                                               new PhantomPoint(),
				                                                                                               0.0f );
			}

			pSprite_Box_Table_In = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_PickEm_Box_Table_In_AECompData,
			                                                                                  GetScreenCenter(), 0.0f );
			pSprite_Box_Info_Text_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_PickEm_InfoText_Intro_AECompData, 
			                                                                                         GetScreenCenter(), 0.0f);
			pSprite_Box_Table = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_PickEm_Box_Table_AECompData, 
			                                                                               GetScreenCenter(), 0.0f);
			// Looping is switched on in the asset's box composition before the sprite is built
			// from it.
			pAssetMap.pAEComp_PickEm_Box_Anim_AECompData.SetLoops( true );
			pSprite_Box_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_PickEm_Box_Anim_AECompData,
			                                                                              GetScreenCenter(),
			                                                                              0.0f );
			pSprite_Box_Selected_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_PickEm_Box_Selected_Anim_AECompData,
			                                                                                       GetScreenCenter(),
			                                                                                       0.0f );
			hpButtons_BoxPick = new HydraPhantomButton[ iNumberBoxSymbols ];
			// The button coordinates start at entry 20 and drop by 2 for each box, so box 0 uses
			// 20, box 1 uses 18, box 2 uses 16, and so on.
			int iCoordIndex = 20;
			for( int i = 0; i < iNumberBoxSymbols; i++ )
			{
				hpButtons_BoxPick[ i ] = new HydraPhantomButton( pAssetMap.pCoords.GetRect( iCoordIndex ),
																 pAssetMap.pCoords.GetMidPoint( iCoordIndex ), null,
				                                                                  null, null, null );
				// Every box button shares the BoxPickClicked handler. Its event ID is set to its
				// array index, which is how a click can be traced back to its box.
				hpButtons_BoxPick[ i ].onClickEventHandler = new HydraPhantomButton.HandleOnClickEvent(BoxPickClicked);
				hpButtons_BoxPick[ i ].SetEventID( i );
				// The buttons start disabled and hidden, so none can be clicked until other code
				// turns them on.
				hpButtons_BoxPick[ i ].SetEnabled( false );
				hpButtons_BoxPick[ i ].SetVisible( false );
				iCoordIndex = iCoordIndex - 2;
			}
			pSprite_Box_Selected_Particle = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_PICK_SelectEffect,
			                                                                           GetScreenCenter(),
			                                                                           0.0f, true, true );
			pSprite_Pickem_Font = PhantomSpriteFactory.CreateFontSprite( pAssetMap.pFont_PickemFont,
			                                                             pAssetMap.pCoords.GetMidPoint( 21 ),
			                                                             0.0f,
			                                                              "",
			                                                              pAssetMap.pCoords.GetRect(21).w );

            pSprite_Pickem_LoserFont1 = PhantomSpriteFactory.CreateFontSprite( pAssetMap.pFont_PickemFont,
			                                                                   pAssetMap.pCoords.GetMidPoint( 21 ),
			                                                                   0.0f,
           			                                                            "",
			                                                                   pAssetMap.pCoords.GetRect(21).w );
			
			pSprite_Pickem_LoserFont2 = PhantomSpriteFactory.CreateFontSprite( pAssetMap.pFont_PickemFont,
			                                                                   pAssetMap.pCoords.GetMidPoint( 21 ),
			                                                                   0.0f,
			                                                                   "",
			                                                                   pAssetMap.pCoords.GetRect(21).w );

			pSprite_Pickem_LoserFont1.SetScale( pSprite_Pickem_LoserFont1.GetScale() * 0.6f );
			pSprite_Pickem_LoserFont2.SetScale( pSprite_Pickem_LoserFont2.GetScale() * 0.6f );
			
			// The accumulator writes to the pick-em font, which sits at coordinate 21, and uses
			// abbreviated money strings. The two loser fonts at the same spot are scaled to 0.6
			// and have no accumulator.
			Pickem_Accumulator = new CreditAccumulator( pSprite_Pickem_Font );
			Pickem_Accumulator.SetUsesAbbreviatedMoneyString( true );
			// The winner sprite clones the base-game bonus trigger composition used earlier, while
			// the loser is a plain unselected texture scaled to 0.8.
			pSprite_Box_BonusWheel_Winner = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_BG_Sym_Bonus_Trigger_AECompData.Clone(),
			                                                                                           new PhantomPoint(),
			                                                                                           0.0f);
			pSprite_Box_BonusWheel_Loser = PhantomSpriteFactory.CreateTextureSprite( pAssetMap.pTexture_BG_Sym_BONUS_Unselected,
			                                                                                   new PhantomPoint(),
			                                                                                   0.0f );
			pSprite_Box_BonusWheel_Loser.SetScale( 0.8f );
			// The pick shade is the last sprite made. It is a centred shadow composition, built
			// without a clone.
			pSprite_Box_Pick_Shade = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComp_PickEm_Shadow_AECompData, GetScreenCenter(), 0.0f );
			#endregion
		}

	}
}
