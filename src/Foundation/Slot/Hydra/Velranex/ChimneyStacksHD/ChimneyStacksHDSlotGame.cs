/*
 * Runs a five-reel, four-row, forty-line slot with two reel sets: set 0 for base play and set 1
 * for free spins, switched by CalibrateFreeSpins, CalibrateNormalSpins and CalibrateBaseSpin.
 * HandleReelLandedEvent drives each landing. It stops the following reels, counts bonus symbols on
 * reels 0, 2 and 4 to animate them and lengthen the last stop, and in free spins locks reels that
 * land symbol 0 on row 1 so they stay through later spins. Bonus steps are queued by numeric ID
 * (91, 93 with 92 nested, 96, 95, 97). Each InitBonus/UpdateBonus pair queues sprite actions at
 * absolute millisecond times and calls CheckPayoutStatus once the shared pSprite_DummyTimer
 * drains; bInstaSpinsEnabled skips almost all of these animations.
 */
using System.Collections.Generic;

using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ChimneyStacksHD
{
	/// <summary>
	/// Game class for the two reel sets; field state here is reset per spin in
	/// ResetSpinBasedVariables and per free-spin session in CalibrateFreeSpins.
	/// </summary>
	public class ChimneyStacksHDSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Fade levels used throughout: 0 hides a sprite and 1 shows it fully.
		/// </summary>
		private const float								_FLOAT0						= 0.0f;
		private const float								_FLOAT1						= 1.0f;
		/// <summary>
		/// Half level, used as the dim value for reel fades and the black box, and for both
		/// coordinates of the shared mid anchor point.
		/// </summary>
		private const float								_FLOAT_HALF					= 0.5f;
		/// <summary>
		/// 125 ms, used as the free-spin music fade-in, as the free-spin bonus transition-out time,
		/// and times 20 as the 2500 ms length of the exit transition in InitTransOut.
		/// </summary>
		private const float								_SHORT_DURATION				= 125.0f;
		/// <summary>
		/// Row count per reel; InitReelSet passes the literal 4 to each HydraSlotReel, so the two
		/// must agree.
		/// </summary>
		private const int								iNumberOfRows				= 4;

		// Symbol lists.
		private HydraSymbol[]							pSymbols_Main;
		/// <summary>
		/// Free-spin symbols; entry i reads its pays from math index i + 11, after the 11 base
		/// symbols.
		/// </summary>
		private HydraSymbol[]							pSymbols_Free;

		/// <summary>
		/// 750 ms fade length shared by the five-of-a-kind overlay, the stacked-wild landing
		/// sprite, the BonusTrigger delay, and (times 0.4, so 300 ms) the bonus landing delay.
		/// </summary>
		private const float								_PAYCHART_MOVE_DURATION		= 750.0f;

		// Main Sprites
		private PhantomSprite							sampleWild;
		/// <summary>
		/// Trigger animation that BonusTrigger fades in; InitFSTransIN fades it out 700 ms after
		/// the intro transition starts.
		/// </summary>
		private PhantomSprite							pSpriteFreeSpinWon;
		private PhantomSprite							pSpriteFreeSpin;
		private PhantomSprite							pSpriteFreeSpinTransIN;
		private PhantomSprite							pSpriteFreeSpinTransOUT;
		/// <summary>
		/// Font sprite that shows the free-spin total; pCreditAccumulator_Tally writes its counted
		/// value into this sprite.
		/// </summary>
		private PhantomSprite							pSpriteTallyFont;
		private PhantomSprite							pSpriteTallyScreen;
		private PhantomSprite							pSpriteTallyOut;
		/// <summary>
		/// Five smoke overlays, one per reel, positioned at reel midpoints and restarted while a
		/// free-spin reel spins with symbol 3 in position 0.
		/// </summary>
		private PhantomArrayList<PhantomSprite>			pSprite_OverlaySpinningStackedWildSmoke;		// Sprite List
		/// <summary>
		/// Five landing sprites, one per reel, shown over a stacked wild when it lands in free
		/// spins.
		/// </summary>
		private PhantomArrayList<PhantomSprite>			pList_WildStackLandingSprites;
		/// <summary>
		/// Five lock overlays, one per reel; clearLockedStackedWild hides only those of unlocked
		/// reels, so a locked reel keeps its overlay through the free spins.
		/// </summary>
		private PhantomArrayList<PhantomSprite>			pList_WildStackLockedAecomp;
		private PhantomSprite							pSprite_FiveOfKind			=	new	PhantomSprite();
		/// <summary>
		/// Never drawn: QueueDummyAction keeps its queue busy for a set span, and UpdateBonus polls
		/// ActionsComplete on it to decide when a bonus step may finish.
		/// </summary>
		private	PhantomSprite							pSprite_DummyTimer			=	new	PhantomSprite();
		/// <summary>
		/// The next four sprites are never drawn; they only carry queued sound plays and stops,
		/// which fire because RenderGameOverlay updates them each frame.
		/// </summary>
		private PhantomSprite							freeSpinClickToContinueLoop;
		private PhantomSprite							freeSpinTriggerSound;
		private PhantomSprite							freeSpinTally;
		private PhantomSprite							pSoundFiveOfKing;
		/// <summary>
		/// Full-stage box faded to half level behind the five-of-a-kind animation, because
		/// RenderGameOverlay draws it before that sprite.
		/// </summary>
		private PhantomSprite							pSpriteBlackBox;
		/// <summary>
		/// Wild-text animations, one per payline position, placed on wild symbols of a shown
		/// base-game winning line.
		/// </summary>
		private PhantomArrayList<PhantomSprite>			pSpriteList_WildTextCustom	=	new PhantomArrayList<PhantomSprite>();
		protected CreditAccumulator 					pCreditAccumulator_Tally;
		/// <summary>
		/// One woosh sample per reel, played from PositionStackedWildSmokelaySprites; muted when
		/// that reel locks and restored in InitTransOut.
		/// </summary>
		private PhantomArrayList<PhantomSample>			pSampleSoundsWildWoosh;

		/// <summary>
		/// Base reel plate is shown at start; the free-spin plate and brick overlay below start
		/// hidden, and the calibration methods swap which pair is visible.
		/// </summary>
		private PhantomSprite							pReelPlates;
		private PhantomSprite							pFSReelPlates;
		private PhantomSprite							pReelPlateBricksOverlay;
		private	PhantomSprite							pReelPlateFSBricksOverlay;
		/// <summary>
		/// Centre anchor (0.5, 0.5) passed to the sprite factory for most sprites.
		/// </summary>
		private PhantomPoint							mPhantomMidPoint			=	new PhantomPoint(_FLOAT_HALF,_FLOAT_HALF);

		/// <summary>
		/// Five dim boxes, one per reel; drawn only through RenderBetweenSymbolsLayer, which only
		/// set 1 has, so dimming shows only in free spins.
		/// </summary>
		private PhantomSprite[]							pSprites_ReelFade			=	new PhantomSprite[5];
		/// <summary>
		/// Three bonus-symbol overlays; PlayBonusLanding picks entry bonus_SymbolCount - 1, so the
		/// first, second and third landings use entries 0, 1 and 2.
		/// </summary>
		private PhantomSprite[]							pSprites_BonusSymbolOverlays=	new PhantomSprite[3];

		// Asset Map
		private ChimneyStacksHDAssetMap					assetMap_ChimneyStacksHD;

		// State Vars
		protected bool[]								bFullWildReels				=	new bool[5];	// WildText Lock

		// Cheat Vars
		private bool									freeSpins_IsRetriggred		=	false;

		// FS Var
		private int										bonus_SymbolCount			=	0;	
		/// <summary>
		/// Click-to-continue step: 0 while waiting for the click, 1 once the exit animation has
		/// been queued.
		/// </summary>
		private int										iSubState;

		// Reel Delay
		private bool									DoReelAnticipation			=	false;

		// Variable Control
		private float									fDefaultPaylineCycleRate	=	0;
		/// <summary>
		/// Length of one bonus overlay animation, read once from overlay 0 and reused for all
		/// three, since each is a clone of the same composition.
		/// </summary>
		private float									fBonusSymbolAnimationDuration;

		// Particle FX
		private PhantomSprite							pPartickeSmokeTransIn;

		// Reference
		public HydraVelranexAssetMap						assetMap_VelranexBase;




		// Pay Chart Start
		public override PhantomSample GetIntroMusic()															{	return assetMap_ChimneyStacksHD.ChimneyStackstSounds[3];	}
		/// <summary>
		/// Fixes 40 paylines, 40 lines bet and a feature bet of 10 before assets load;
		/// InitCelebrations scales its coin table by m_iNumberOfPaylines.
		/// </summary>
		public override void InitPreAssetVariables()															{
																					base.InitPreAssetVariables();
																					m_iNumberOfPaylines		=	40;
																					m_iPaylinesBetCount		=	40L;
																					m_iBetPerLine			=	SlotGame.CONFIG_defaultBetPerLine;
																					m_iFeatureBet			=	10L;
																				}

		/// <summary>
		/// Both bundle names must be keys of pLoadedBundles; the dictionary indexer throws
		/// KeyNotFoundException if either is missing.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string,PhantomAssetBundle> pLoadedBundles,int stageWidth,int stageHeight)
																				{
																					base.InitAssetBundles(pLoadedBundles,stageWidth,stageHeight);
																					assetMap_ChimneyStacksHD				=	new ChimneyStacksHDAssetMap(pLoadedBundles["ChimneyStacksHD.unity3d"],stageWidth,stageHeight);
																					// The shared asset map supplies the coin particle
																					// systems used in InitCelebrations.
																					assetMap_VelranexBase						=	new HydraVelranexAssetMap	(pLoadedBundles["VelranexProView.unity3d"],stageWidth,stageHeight);
																				}
		/// <summary>
		/// Depends on InitAssetBundles having run, since the math loader comes from the game's
		/// asset map.
		/// </summary>
		public override void InitMathModel()																	{
																					base.InitMathModel();
																					mathModel				=	new ChimneyStacksHDMathModel();
																					// The loader must be attached before InitMathVars,
																					// which builds the model's variables from it.
																					mathModel.SetMathLoader	(assetMap_ChimneyStacksHD.mathLoader);
																					mathModel.InitMathVars();
																				}


		public override void InitPostAssetVariables()															{
																					base.InitPostAssetVariables();
																					m_fPaylineCycleRate =	20000.0f;
																				}

		/// <summary>
		/// Replaces only the first base coordinate with this game's rect 0, keeping the rest from
		/// the base class.
		/// </summary>
		protected override void InitBaseGameCoords()															{
																					base.InitBaseGameCoords();
																					pList_HydraBaseCoords[0]	=	assetMap_ChimneyStacksHD.coordLoader.GetRect(0);
																				}

		/// <summary>
		/// Needs mathModel (for pays) and the asset map; every symbol in both lists takes its width
		/// and height from rect 13.
		/// </summary>
		protected override void InitSymbolLists()																{
																					PhantomRect pRect			=	assetMap_ChimneyStacksHD.coordLoader.GetRect(13);

																					// Main Symbols
																					pSymbols_Main				=	new HydraSymbol[11];
																					// 13 free symbols, against 11 in the base set.
																					pSymbols_Free				=	new HydraSymbol[13];

																					int i;
																					// Main
																					for (i=0;i<11;i++)
																					{
																						HydraSymbol pSymbol							=	new HydraSymbol(i,
																																								assetMap_ChimneyStacksHD.pAnims_MainSymbols[i],
																																								pRect.w,pRect.h);
																						// Base symbol i reads pay index i directly; the free
																						// loop below adds 11.
																						pSymbol.SetSymbolPay						(mathModel.GetHydraSymbolPays(i));
																						pSymbols_Main[i]							=	pSymbol;
																					}
																					// Base symbol 0 substitutes as wild; symbol 10 is
																					// made the bonus and scatter symbol and explicitly
																					// not wild.
																					pSymbols_Main[0].SetWildBehavior				(true,true);
																					pSymbols_Main[10].SetIsBonusSymbol				(true);
																					pSymbols_Main[10].SetWildBehavior				(false,false);
																					pSymbols_Main[10].SetIsScatterSymbol			(true);

																					// Composition 11 animates its layers one after
																					// another and is clipped to the symbol rect before
																					// symbol 0 uses it.
																					assetMap_ChimneyStacksHD.aeCompAnims[ 11].SetAttachedLayersToAnimateSimultaneously(false);
																					assetMap_ChimneyStacksHD.aeCompAnims[ 11].CreateRelativeClipRect(pRect);

																					// Each base special symbol gets two attached
																					// compositions; PlayBonusLanding later starts entry
																					// 1 of symbol 10's list, which is composition 18.
																					pSymbols_Main[10].SetAECompAsSymbolAnimation	(assetMap_ChimneyStacksHD.aeCompAnims[ 10]);
																					pSymbols_Main[10].SetAECompAsSymbolAnimation	(assetMap_ChimneyStacksHD.aeCompAnims[ 18]);
																					pSymbols_Main[0 ].SetAECompAsSymbolAnimation	(assetMap_ChimneyStacksHD.aeCompAnims[ 11]);
																					pSymbols_Main[0 ].SetAECompAsSymbolAnimation	(assetMap_ChimneyStacksHD.aeCompAnims[ 19]);

																					// Free
																					for (i=0;i<13;i++)
																					{
																						HydraSymbol pSymbol							=	new HydraSymbol(i,
																																								assetMap_ChimneyStacksHD.pAnims_FreeSymbols[i],
																																								pRect.w,pRect.h);
																						// Offsetting by 11 keeps free symbols from reusing
																						// base pays: free symbol 0 reads pay index 11, free
																						// symbol 12 reads 23.
																						pSymbol.SetSymbolPay						(mathModel.GetHydraSymbolPays(i+11));
																						pSymbols_Free[i]							=	pSymbol;
																					}
																					// Free symbols 0 to 3 all substitute as wild.
																					pSymbols_Free[0].SetWildBehavior				(true,true);
																					pSymbols_Free[1].SetWildBehavior				(true,true);
																					pSymbols_Free[2].SetWildBehavior				(true,true);
																					pSymbols_Free[3].SetWildBehavior				(true,true);
																					// The same four wild symbols get their render
																					// behaviour set here.
																					pSymbols_Free[0].SetRenderBehavior				(true,true);
																					pSymbols_Free[1].SetRenderBehavior				(true,true);
																					pSymbols_Free[2].SetRenderBehavior				(true,true);
																					pSymbols_Free[3].SetRenderBehavior				(true,true);
																					// The same four are marked not adjustable.
																					pSymbols_Free[0].SetIsAdjustable				(false);
																					pSymbols_Free[1].SetIsAdjustable				(false);
																					pSymbols_Free[2].SetIsAdjustable				(false);
																					pSymbols_Free[3].SetIsAdjustable				(false);

																					// One clone of composition 17 is shared by free
																					// symbols 3 and 0, offset 1.5 symbol heights up for
																					// symbol 3 and down for symbol 0. From a cell's
																					// centre, 1.5 heights reaches the centre of a
																					// four-cell block starting or ending at that cell;
																					// PlayStackedWildLanding uses the same offsets.
																					AnimatingAEComposition pComp = assetMap_ChimneyStacksHD.aeCompAnims[17].Clone();
																					pSymbols_Free[3].SetAECompAsSymbolAnimationWithOffset(pComp, new PhantomPoint(_FLOAT0,-(pRect.h*1.5f	)));
																					pSymbols_Free[0].SetAECompAsSymbolAnimationWithOffset(pComp, new PhantomPoint(_FLOAT0, (pRect.h*1.5f	)));
																				}
		/// <summary>
		/// The paychart loads on demand under this game's name.
		/// </summary>
		protected override HydraPaychart GetNewHydraPaychart()													{	return new HydraOnDemandPaychart("ChimneyStacksHD");	}
		
		/// <summary>
		/// Uses pReelPlateBricksOverlay, so InitPhantomSprites must already have created it or a
		/// null sprite is added.
		/// </summary>
		public override void InitPaycharts()																	{
																					base.InitPaycharts();
																					PhantomRect pPaychartRect				=	assetMap_ChimneyStacksHD.coordLoader.GetRect(15);
																					m_pPaychartObject.SetPayglassDrawRect	(pPaychartRect);
																					m_pPaychartObject.SetPaychartOpenSound	(assetMap_HydraBase.pSample_ButtonClick);

																					// Adds the brick overlay as a paychart element over
																					// rect 15.
																					m_pPaychartObject.AddElementSprite(pReelPlateBricksOverlay,pPaychartRect,0,true,2);
																				}
		/// <summary>
		/// These three paychart handlers only play the shared button click.
		/// </summary>
		public override void HandleReturnToGamePaychart(SlotEvent e)											{	assetMap_HydraBase.pSample_ButtonClick.Play();	}
		public override void HandleNextPaychart(SlotEvent e)													{	assetMap_HydraBase.pSample_ButtonClick.Play();	}
		public override void HandlePreviousPaychart(SlotEvent e)												{	assetMap_HydraBase.pSample_ButtonClick.Play();	}
		// Pay Chart End

		public override void InitPhantomSprites()
																				{
																					// Builds every sprite this game draws or times.
																					// Entries in per-reel lists match reel index, and
																					// each list holds exactly five entries because the
																					// loop runs five times.
																					base.InitPhantomSprites();

																					// Base Layer
																					spriteReelPlate						=	PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[ 2]				,mPhantomMidPoint,_FLOAT1);
																					// Second argument is the anchor, third the starting
																					// fade: the base plate and brick overlay start
																					// shown, while the free-spin plate and every bonus
																					// overlay start at 0.
																					spriteFreeSpinReelPlate				=	PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[20]				,mPhantomMidPoint,_FLOAT1);
																					pReelPlates							=	PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[1]				,mPhantomMidPoint,_FLOAT1);
																					pFSReelPlates						=	PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[4]				,mPhantomMidPoint,_FLOAT0);
																					pReelPlateBricksOverlay				=	PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[3]				,mPhantomMidPoint,_FLOAT1);
																					// Base and free-spin brick overlays are both built
																					// from composition 3; they differ only in which one
																					// the calibration methods fade in.
																					pReelPlateFSBricksOverlay			=	PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[3]				,mPhantomMidPoint,_FLOAT1);
																					sampleWild							=	PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[17]				,mPhantomMidPoint,_FLOAT1);
																					pSprite_FiveOfKind					=	PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[ 5]				,mPhantomMidPoint,_FLOAT0);
																					pSpriteFreeSpinWon					=	PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[14]				,mPhantomMidPoint,_FLOAT0);
																					pSpriteFreeSpin						=	PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[ 6]				,mPhantomMidPoint,_FLOAT0);

																					// One smoke particle sprite is placed into layers of
																					// three compositions (42, 36 and 38 of the
																					// free-spin, intro and exit animations), so starting
																					// or stopping it affects all three.
																					pPartickeSmokeTransIn				=	PhantomSpriteFactory.CreateParticleSprite(assetMap_ChimneyStacksHD.pParticle_Animations[10].Clone(),mPhantomMidPoint,_FLOAT1,true,true);
																					pSpriteFreeSpin.GetAEComp().ReplaceLayerWithPhantomSprite(42,pPartickeSmokeTransIn,false);
																					pSpriteFreeSpinTransIN				=	PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[ 7]				,mPhantomMidPoint,_FLOAT0);
																					pSpriteFreeSpinTransOUT				=	PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[ 8]				,mPhantomMidPoint,_FLOAT0);
																					pSpriteFreeSpinTransIN.GetAEComp().ReplaceLayerWithPhantomSprite(36,pPartickeSmokeTransIn,false);
																					pSpriteFreeSpinTransOUT.GetAEComp().ReplaceLayerWithPhantomSprite(38,pPartickeSmokeTransIn,false);

																					// The tally font starts hidden showing "0" at the
																					// midpoint of rect 14.
																					pSpriteTallyFont					=	PhantomSpriteFactory.CreateFontSprite(assetMap_ChimneyStacksHD.pFont_Tally,assetMap_ChimneyStacksHD.coordLoader.GetMidPoint(14),_FLOAT0,"0");
																					pSpriteTallyScreen					=	PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[13]				,mPhantomMidPoint	,_FLOAT0);

																					PhantomRect pRect					=	assetMap_ChimneyStacksHD.coordLoader.GetRect(7);
																					// A colored box centred on rect 7, sized to 2048 x
																					// 1152 and hidden until InitFiveOfKind fades it in.
																					pSpriteBlackBox						=	PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox,pRect.Center(),_FLOAT1);
																					pSpriteBlackBox.SetDesiredDimensions(2048.0f,1152.0f);
																					pSpriteBlackBox.SetFadeLevel(_FLOAT0);

																					// Reel fade i takes rect 5 - i, so reel 0 uses rect
																					// 5 and reel 4 uses rect 1; each starts hidden.
																					for (int i=0;i<5;i++)
																					{
																						PhantomRect pRectReel			=	assetMap_ChimneyStacksHD.coordLoader.GetRect(5-i);

																						PhantomSprite pSprite			=	PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox,pRectReel.Center(),_FLOAT1);

																						pSprite.SetFadeLevel(_FLOAT0);
																						pSprite.SetDesiredDimensions(pRectReel.w,pRectReel.h);
																						pSprites_ReelFade[i]			=	pSprite;
																					}

																					// Each of the three bonus overlays gets its own
																					// clone of composition 18, so their timelines run
																					// independently.
																					for (int i=0;i<3;i++)
																					{
																						PhantomSprite pSprite			=	PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ChimneyStacksHD.aeCompAnims[18].Clone(),
																																												new PhantomPoint(),
																																												_FLOAT0);
																						pSprites_BonusSymbolOverlays[i]	=	pSprite;
																					}
																					// Passing -1 for the range arguments reads the whole
																					// animation's length.
																					fBonusSymbolAnimationDuration		=	pSprites_BonusSymbolOverlays[0].GetAEComp().GetAnimationDuration(-1,-1,-1.0f);

																					// Plain sprites used only as sound timelines.
																					freeSpinClickToContinueLoop			=	new PhantomSprite();
																					freeSpinTriggerSound				=	new PhantomSprite();
																					freeSpinTally						=	new PhantomSprite();

																					pSprite_OverlaySpinningStackedWildSmoke=	new PhantomArrayList<PhantomSprite>();	// Multiple [STACKEDWILDSMOKE]
																					pList_WildStackLandingSprites		=	new PhantomArrayList<PhantomSprite>();
																					pList_WildStackLockedAecomp			=	new PhantomArrayList<PhantomSprite>();	// [STACKEDLOCK]
																					pSampleSoundsWildWoosh				=	new PhantomArrayList<PhantomSample>();				// Multiple [ WILDWOOSH ]

																					// Builds the five per-reel sprite sets; list entry i
																					// belongs to reel i.
																					for (int i=0;i<5;i++)
																					{
																						// Spinning Wilds Base Aecomp

																						PhantomSprite pSpinningWilds	=	PhantomSpriteFactory.CreateAnimatingAECompSprite(	assetMap_ChimneyStacksHD.aeCompAnims[21].Clone(),mPhantomMidPoint,_FLOAT1);
																						PhantomSprite pParticle			=	PhantomSpriteFactory.CreateParticleSprite(			assetMap_ChimneyStacksHD.pParticle_Animations[ 9].Clone(),mPhantomMidPoint,1.0f,false,true);
																						pSpinningWilds.GetAEComp().ReplaceLayerWithPhantomSprite(0,pParticle,false);
																						pSpinningWilds.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
																						pSprite_OverlaySpinningStackedWildSmoke.Add(pSpinningWilds);
																						// Position comes from GetReelMidPos, so smoke sits
																						// on the centre of reel i.
																						pSprite_OverlaySpinningStackedWildSmoke.At(i).SetMidPosition(GetReelMidPos(i));
																						// Playback covers frame 0 to the composition's end
																						// frame at 30 frames per second.
																						pSprite_OverlaySpinningStackedWildSmoke.At(i).GetAEComp().SetPlaybackInfo(0, pSprite_OverlaySpinningStackedWildSmoke.At(i).GetAEComp().GetEndFrame(), 30, false, 0.0f, 0, 0);

																						// Fake Wild Landing AECOMP
																						PhantomSprite pFakeWild			=	PhantomSpriteFactory.CreateAnimatingAECompSprite(	assetMap_ChimneyStacksHD.aeCompAnims[16].Clone(),mPhantomMidPoint,_FLOAT0);
																						pFakeWild.GetAEComp().SetLayerDisabled(0, true);
																						pFakeWild.GetAEComp().SetLayerDisabled(1, true);
																						pFakeWild.GetAEComp().SetLayerDisabled(2, true);
																						pFakeWild.GetAEComp().SetLayerDisabled(3, true);
																						PhantomSprite pParticle_StackWildInLanding	=	PhantomSpriteFactory.CreateParticleSprite(			assetMap_ChimneyStacksHD.pParticle_Animations[ 7].Clone(),mPhantomMidPoint,_FLOAT1,false,true);
																						pFakeWild.GetAEComp().ReplaceLayerWithPhantomSprite(4,pParticle_StackWildInLanding,false);
																						pFakeWild.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
																						pList_WildStackLandingSprites.Add(pFakeWild);

																						// Stacked Wild Lock
																						assetMap_ChimneyStacksHD.aeCompAnims[15].SetAttachedLayersToAnimateSimultaneously(false);
																						PhantomSprite wildLockAECOMP	=	PhantomSpriteFactory.CreateAnimatingAECompSprite(	assetMap_ChimneyStacksHD.aeCompAnims[15].Clone(),mPhantomMidPoint,_FLOAT0);
																						pList_WildStackLockedAecomp.Add(wildLockAECOMP);

																						// Individual Wild Woosh
																						PhantomSample wildWoosh			=	assetMap_ChimneyStacksHD.ChimneyStackstSounds[24];
																						pSampleSoundsWildWoosh			.Add(wildWoosh);

																						// WildText
																						PhantomSprite pWildText			=	PhantomSpriteFactory.CreateAnimatingAECompSprite(			assetMap_ChimneyStacksHD.aeCompAnims[19].Clone(),
																																																new PhantomPoint(-1,-1),_FLOAT1);

																						PhantomSprite pWildTextParticle	=	PhantomSpriteFactory.CreateParticleSprite(					assetMap_ChimneyStacksHD.pParticle_Animations[21].Clone(),
																																																mPhantomMidPoint,_FLOAT1,true,true);
																						PhantomSprite pWildTextParticle2	=	PhantomSpriteFactory.CreateParticleSprite(				assetMap_ChimneyStacksHD.pParticle_Animations[23].Clone(),
																																																mPhantomMidPoint,_FLOAT1,true,true);

																						// Layers 0 and 3 become particles; all layers then
																						// animate together.
																						pWildText.GetAEComp().ReplaceLayerWithPhantomSprite(0,pWildTextParticle,false);
																						pWildText.GetAEComp().ReplaceLayerWithPhantomSprite(3,pWildTextParticle2,false);
																						pWildText.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
																						pSpriteList_WildTextCustom.Add(pWildText);
																					}

																					// Initial State
																					sampleWild											.SetFadeLevel(_FLOAT1);
																					pReelPlates											.SetFadeLevel(_FLOAT1);
																					pReelPlateBricksOverlay								.SetFadeLevel(_FLOAT1);
																					pReelPlateFSBricksOverlay							.SetFadeLevel(_FLOAT0);
																					
																					// New Format
																					sampleWild											.SetFadeLevel(_FLOAT1);

																					// Sound-only sprite for the five-of-a-kind sample.
																					pSoundFiveOfKing		=	new PhantomSprite();

																					// Tally values are displayed in abbreviated money
																					// form.
																					pCreditAccumulator_Tally				=	new CreditAccumulator(pSpriteTallyFont);
																					pCreditAccumulator_Tally				.SetUsesAbbreviatedMoneyString(true);
																				}

		/// <summary>
		/// Maps reel 0 to 4 onto midpoints 12 down to 8, the same reversed order GetRectForReel
		/// uses; any other index yields a default point.
		/// </summary>
		private PhantomPoint														GetReelMidPos(int iReel)
																				{
																					switch (iReel)
																					{
																						case 0:		return assetMap_ChimneyStacksHD.coordLoader.GetMidPoint(12);
																						case 1:		return assetMap_ChimneyStacksHD.coordLoader.GetMidPoint(11);
																						case 2:		return assetMap_ChimneyStacksHD.coordLoader.GetMidPoint(10);
																						case 3:		return assetMap_ChimneyStacksHD.coordLoader.GetMidPoint( 9);
																						case 4:		return assetMap_ChimneyStacksHD.coordLoader.GetMidPoint( 8);
																					}
																					return new PhantomPoint();
																				}

		public override void InitPaylineRenderer()
																				{
																					// Change the Payline Config File.
																					base.InitPaylineRenderer();
																					// Loads the 40-line, 5 x 4 payline layout whose
																					// shapes and colors InitReelSets passes to both
																					// sets.
																					pPaylineConfigData					=	new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_5x4_Velranex"));
																				}
		/// <summary>
		/// The order of the two calls fixes the list indices, so set 0 is base and set 1 is free
		/// spins everywhere else. Both need the same payline data but their own symbols and reel
		/// probabilities.
		/// </summary>
		protected override void InitReelSets()
																				{
																					InitReelSet(0,m_iBetPerLine,pSymbols_Main	,pPaylineConfigData.GetPaylineShapes(),pPaylineConfigData.GetPaylineColors(),(mathModel as ChimneyStacksHDMathModel).GetReelProbsForSet(0));
																					InitReelSet(1,m_iBetPerLine,pSymbols_Free	,pPaylineConfigData.GetPaylineShapes(),pPaylineConfigData.GetPaylineColors()					,(mathModel as ChimneyStacksHDMathModel).GetReelProbsForSet(1));

																					// Only set 0 is switched on; set 1 stays inactive
																					// and hidden until CalibrateFreeSpins.
																					ToggleReelSet(0, true);
																				}

		// This function enables or disables the reel set that's passed in through iSetID
		private void ToggleReelSet(int iSetID, bool isEnabled)
																				{
																					// Activity and visibility are switched together;
																					// line broadcasting is then switched on for set 0.
																					pListReelSets.At(iSetID).SetIsActive ( isEnabled );
																					pListReelSets.At(iSetID).SetIsVisible( isEnabled );
																					GetReelSet(0).SetDoBroadcastLineInfo(true);
																				}

		protected override void InitReelSet(
																					int iSetID,
																					long betPerLine,
																					HydraSymbol[] symbols,
																					int[][] paylines,
																					PhantomColor[] paylineColors,
																					int[][] reelProbs)
																				{
																					int i;
																					// The reel count comes from the probability table,
																					// one row per reel.
																					int nReels									=	reelProbs.Length;
																					HydraReelSet pSet							=	new HydraReelSet(ShowAsCash);

																					// Both sets report landings to
																					// HandleReelLandedEvent, which reads reelSetID to
																					// find the right set.
																					pSet.AttachHandleReelLandedEventDelegate	(HandleReelLandedEvent);
																					pSet.AttachGetMultiplierForPayoutDelegate	(GetMultiplierForPayout);

																					pSet.SetReelSetID							(iSetID);
																					pSet.AttachPaylineShapes					(paylines);
																					pSet.AttachPaylineColors					(paylineColors);
																					pSet.SetBetPerLine							(betPerLine);
																					pSet.SetPaylinesBetCount					(m_iPaylinesBetCount);
																					pSet.SetDoBroadcastLineInfo					(true);

																					// Each set gets its own renderer with the same
																					// paybox composition and particle clones; IsBaseGame
																					// tells it which set it serves.
																					ChimneyStacksHDPaylineRenderer pRenderer	=	new ChimneyStacksHDPaylineRenderer(null, null);
																					pRenderer.AddPayboxAnimation				(assetMap_ChimneyStacksHD.aeCompAnims		[ 9],
																																 assetMap_ChimneyStacksHD.pParticle_Animations	[18].Clone(),
																																 assetMap_ChimneyStacksHD.pParticle_Animations	[22].Clone());

																					// Only the free set draws the reel fades, which go
																					// between symbol layers so dimmed reels sit under
																					// the symbols drawn later.
																					if (iSetID == 1)
																					{
																						pRenderer.IsBaseGame					=	false;
																						pSet.AttachRenderAfterFirstSymbolsLayerDelegate(RenderBetweenSymbolsLayer);
																					}
																					else
																					{
																						pRenderer.IsBaseGame					=	true;
																					}

																					pSet.AttachPaylineRenderer					(pRenderer);

																					// Every set is built inactive, hidden and silent;
																					// callers such as InitReelSets choose which one to
																					// enable.
																					pSet.SetIsActive							(false);
																					pSet.SetIsVisible							(false);
																					pSet.SetDoBroadcastLineInfo					(false);
	
																					for (i=0;i<nReels;i++)
																					{
																						// Each reel has 4 rows and uses coord rect 12 - i
																						// from GetRectForReel, so reel 0 uses rect 12 and
																						// reel 4 uses rect 8.
																						HydraSlotReel pReel						=	new HydraSlotReel(i,symbols,reelProbs[i],4,GetRectForReel(i),true);
																						pReel.SetStandardReelSpinSpeed			(0.002f);
																						pSet.Add								(pReel);
																					}

																					// Init runs after all reels are added, then the set
																					// is appended, so its index equals its order of
																					// creation.
																					pSet.Init									();
																					pListReelSets.Add							(pSet);
																				}

		private PhantomRect															GetRectForReelsForBonus(int iReelID)
																				{
																					PhantomRect pRect	=	new PhantomRect();
																					switch (iReelID)
																					{
																						case 0:
																							pRect		=	assetMap_ChimneyStacksHD.coordLoader.GetRect(12);
																							break;
																						case 1:
																							pRect		=	assetMap_ChimneyStacksHD.coordLoader.GetRect(10);
																							break;
																						case 2:
																							pRect		=	assetMap_ChimneyStacksHD.coordLoader.GetRect(8);
																							break;
																						default:break;
																					}
																					return pRect;
																				}
		/// <summary>
		/// Widens rect 12 so its width becomes the right-edge coordinate of rect 9 (x + w); used as
		/// the clip rect for smoke drawn across the reels.
		/// </summary>
		private PhantomRect															GetRectForReelSet()
																				{
																					// Rect for the enitre reelSet, Draws FX on it.
																					PhantomRect pRect1	=	assetMap_ChimneyStacksHD.coordLoader.GetRect(12);
																					PhantomRect pRect2	=	assetMap_ChimneyStacksHD.coordLoader.GetRect( 9);
																					pRect1.w			=	pRect2.x + pRect2.w;
																					return pRect1;
																				}
		/// <summary>
		/// Same reel-to-rect mapping as GetRectForReel: reel 0 takes rect 12 down to reel 4 at rect
		/// 8; other indices give an empty rect.
		/// </summary>
		private PhantomRect															GetRectForReels(int iReelID)
																				{
																					PhantomRect pRect = new PhantomRect();
																					switch (iReelID)
																					{
																						case 0:
																							pRect = assetMap_ChimneyStacksHD.coordLoader.GetRect(12);
																							break;
																						case 1:
																							pRect = assetMap_ChimneyStacksHD.coordLoader.GetRect(11);
																							break;
																						case 2:
																							pRect = assetMap_ChimneyStacksHD.coordLoader.GetRect(10);
																							break;
																						case 3:
																							pRect = assetMap_ChimneyStacksHD.coordLoader.GetRect(9);
																							break;
																						case 4:
																							pRect = assetMap_ChimneyStacksHD.coordLoader.GetRect(8);
																							break;
																						default: break;
																					}
																					return pRect;
																				}
		/// <summary>
		/// Builds the celebration manager and stores it in pSlotCelebrationManager; other methods
		/// cast it back to ChimneyStacksHDSlotCelebrations, so that type must stay.
		/// </summary>
		public override void InitCelebrations()																	{
																					// Get Win Animations
																					ChimneyStacksHDSlotCelebrations
																							pCelebrations					=	new ChimneyStacksHDSlotCelebrations(ShowAsCash);
																					pCelebrations			.SetBigWinAnimation(assetMap_ChimneyStacksHD.aeCompAnims[0]);

																					int i;
													
																					// Free Spin Sounds
																					pCelebrations			.InitFreeSpinSamples(	assetMap_ChimneyStacksHD.ChimneyStackstSounds[ 5],
																																	assetMap_ChimneyStacksHD.ChimneyStackstSounds[ 7],
																																	assetMap_ChimneyStacksHD.ChimneyStackstSounds[ 8]);
																					// Free-spin music fades in over 125 ms.
																					pCelebrations			.SetFreeSpinMusicFadeInDuration(_SHORT_DURATION);

																					// Numbers of Winning Credits
																					int[]			nCoins			=	{
																															 0*m_iNumberOfPaylines,
																															 2*m_iNumberOfPaylines,
																															 5*m_iNumberOfPaylines,
																															 8*m_iNumberOfPaylines,
																															12*m_iNumberOfPaylines,
																															25*m_iNumberOfPaylines,
																															50*m_iNumberOfPaylines,
																															100*m_iNumberOfPaylines,
																															250*m_iNumberOfPaylines
																														};
																					// Each coin amount pairs with the duration at the
																					// same index; with 40 paylines, 2 x 40 = 80 credits
																					// pairs with 2165 ms and 250 x 40 = 10000 credits
																					// with 160922 ms.
																					float[]			fDuration		=	{
																														   959.0f,
																														  2165.0f,
																														  2600.0f,
																														  4381.0f,
																														  9686.0f,
																														 26107.0f,
																														 35000.0f,
																														 80172.0f,
																														160922.0f
																														};
																					pCelebrations						.SetPlayTrailingAudioForBangups(true);
																					// The coin and duration arrays must be the same
																					// length, nine entries each.
																					pCelebrations						.SetWinAmountsAndCountupDurations(nCoins,fDuration);

																					// Win Threshoulds
																					pCelebrations						.SetThreshold(0,1e-20f			);
																					pCelebrations						.SetThreshold(1,10				);
																					pCelebrations						.SetThreshold(2,25				);
																					pCelebrations						.SetThreshold(3,75				);
																					pCelebrations						.SetThreshold(4,3.402823e+31f	);

																					// Add Particles
																					pCelebrations						.AddMainParticleSystem(assetMap_VelranexBase	.pParticle_Coins			.Clone(),1);		//PA_Velranex_Chimney_Stacks_S_Coins
																					pCelebrations						.AddMainParticleSystem(assetMap_VelranexBase	.pParticle_Coins			.Clone(),2);		//PA_Velranex_Chimney_Stacks_M_Coins
																					pCelebrations						.AddMainParticleSystem(assetMap_VelranexBase	.pParticle_CoinsAndBills	.Clone(),3);		//PA_Velranex_Chimney_Stacks_L_Coins&Bills

																					// Base game celebrations
																					PhantomSample[] pBaseGameCelebrationSamples = new PhantomSample[9];
																					// Fills slots 0 to 8 with sounds 14 to 22: i = 1
																					// gives slot 0 from sound 14, i = 9 gives slot 8
																					// from sound 22.
																					for (i = 1; i < 10; i++)
																					{
																						pBaseGameCelebrationSamples[i - 1] = assetMap_ChimneyStacksHD.ChimneyStackstSounds[13 + i];
																					}

                                                                                    // Each of the three particle levels loops with a
                                                                                    // 2500 ms delay.
                                                                                    pCelebrations.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2500, null);
                                                                                    pCelebrations.SetMainAreaParticleSystemToLoopWithDelay(2, true, 2500, null);
                                                                                    pCelebrations.SetMainAreaParticleSystemToLoopWithDelay(3, true, 2500, null);

                                                                                    pCelebrations                                 .InitBaseSamples(pBaseGameCelebrationSamples, null);
																					// The bangup sound fades out over 500 ms.
																					pCelebrations									.SetBangupFadeOutDuration		(500.0f);	// Time to fade out the bangup sound.
																					pSlotCelebrationManager							=	pCelebrations;
																				}
		/// <summary>
		/// Called by the reel set each time a reel lands. It stops the next reels, locks full
		/// stacked wilds in free spins, plays bonus or plain landing sounds, and starts the
		/// stacked-wild landing animation.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID,int reelID){
																					HydraReelSet pSet = GetReelSet(reelSetID);
																					float fTime = PhantomUtil.PhantomGetTimeMS();
																					// The last reel has nothing after it to stop.
																					if (reelID < pSet.GetNumberOfReels() - 1)
																					{
																						int count=0;
																						// Stops the next reel, then keeps stopping further
																						// reels while the one just stopped is locked.
																						// Example: reel 1 lands and reel 2 is locked; reel 2
																						// is stopped, it is locked, so reel 3 is stopped
																						// too, and the loop ends if reel 3 is unlocked.
																						do
																						{
																							count++;
																							if(reelID+count < pSet.GetNumberOfReels()){
																								float delay = 100.0f;
																								// With five reels only reel 3 can pass reelID > 2
																								// here, so anticipation delays just reel 4's stop to
																								// 1000 ms instead of 100 ms.
																								if( reelID > 2 && DoReelAnticipation == true)
																								{
																									delay=1000.0f;
																								}
																								pSet.StopReel(reelID+count,delay);
																							}
																							// Reel 4 is the last index, so the loop ends there
																							// and never reads a reel past the end.
																							if(reelID + count == 4){
																								break;
																							}
																						}while(pSet.GetReel(reelID+count).GetIsReelLocked());
																					}

																					bool bLockedTheReel=false;
																					if(IsDoingFreeSpins){
																						// A locked reel is kept out of dimming and has its
																						// fade cleared; bLockedTheReel also suppresses the
																						// bonus landing below.
																						bLockedTheReel=LockFullyLandedStackedWild(reelID);
																						if(bLockedTheReel){
																							bFullWildReels[reelID] = true;
																							pSprites_ReelFade[reelID].SetFadeLevel(_FLOAT0);
																						}
																					}

																					// Bonus landings count only on reels 0, 2 and 4, and
																					// only if CanPlayReelLanding agrees.
																					if((reelID == 0|| reelID == 2|| reelID == 4) && CanPlayReelLanding(reelID) && !bLockedTheReel)
																					{
																						// The count must build in order: reel 0 always
																						// counts, reel 2 needs at least one earlier landing
																						// and reel 4 needs two. Example: bonus on reels 0
																						// and 2 makes the count 2 and sets anticipation; a
																						// bonus on reel 4 then makes it 3.
																						if( (reelID == 0) ||
																							(bonus_SymbolCount > 0 && reelID < 3) ||
																							(bonus_SymbolCount > 1 && reelID == 4)){
																							bonus_SymbolCount++;
																							PlayBonusLanding(reelID, fTime);

																							// Sounds 0, 1 and 2 mark the first, second and third
																							// bonus landing; the second also turns on
																							// anticipation for the last reel.
																							if(bonus_SymbolCount==1){
																								assetMap_ChimneyStacksHD.ChimneyStackstSounds[0].Play();
																							}
																							else if(bonus_SymbolCount==2){
																								assetMap_ChimneyStacksHD.ChimneyStackstSounds[1].Play();
																								DoReelAnticipation=true;
																							}
																							else if(bonus_SymbolCount==3){
																								assetMap_ChimneyStacksHD.ChimneyStackstSounds[2].Play();
																							}
																						}else{
																							// Plain landings play sound 12 on reels 0 to 3 and
																							// sound 13 on reel 4.
																							if(reelID<4){
																								assetMap_ChimneyStacksHD.ChimneyStackstSounds[12].Play();
																							}else{
																								assetMap_ChimneyStacksHD.ChimneyStackstSounds[13].Play();
																							}
																						}
																					}else{
																						if(reelID<4){
																							assetMap_ChimneyStacksHD.ChimneyStackstSounds[12].Play();
																						}else{
																							assetMap_ChimneyStacksHD.ChimneyStackstSounds[13].Play();
																						}
																					}
																					
																					// Runs after locking, so a reel locked just above
																					// still gets its landing and lock animation here.
																					if(IsDoingFreeSpins){
																						if(CheckStackedWildLanding(reelID)){
																							PlayStackedWildLanding(reelID);
																						}
																					}
																				}


		//This will be Base, and Free..
		protected override void HandleShowWinningLine(SlotEvent e){
																					// Free spins lift the per-reel dimming while a
																					// winning line is shown; HandleSpinStarted puts it
																					// back.
																					if (IsDoingFreeSpins)
																					{
																						FullReelWildReelsDimmer(false);
																					}

																					base.HandleShowWinningLine(e);
																					SlotEventShowWinningLine pEvent	= e as SlotEventShowWinningLine;
																					// Reads the line at currentShowingIndex, the one
																					// being shown now.
																					WinningLineInfo pInfo			= pEvent.winningLines.At(pEvent.currentShowingIndex);
																					PhantomArrayList<HydraSymbol> pSymbols	= pInfo.GetSymbolsInPayline();

																					// Wild Celebrations
																					for (int i=0;i<5;i++)
																					{
																						float time=PhantomUtil.PhantomGetTimeMS();
																						if (i < pInfo.winningSymbolCount && pSymbols.Size() > 0 && i < pSymbols.Size() && pSymbols.At(i).SymbolIsWild() && !IsDoingFreeSpins)
																						{
																							pSpriteList_WildTextCustom.At(i).SetMidPosition(pSymbols.At(i).GetMidPosition());
																							// Fades in over 500 ms, starts the animation, and
																							// fades out once its full length has passed.
																							pSpriteList_WildTextCustom.At(i).QueueFadeFromCurrent(time, _FLOAT1, 500.0f);
																							pSpriteList_WildTextCustom.At(i).QueueStartAnimation(500.0f);
																							time += pSpriteList_WildTextCustom.At(i).GetAEComp().GetAnimationDuration(-1, -1, -1.0f);
																							pSpriteList_WildTextCustom.At(i).QueueFadeFromCurrent(time, _FLOAT0, 500.0f);
																						}
																					}

																					// Bonus Symbols
																					if ( pSymbols.Size() == 3 && pSymbols.At(0).IsBonusSymbol())
																					{
																						for (int i=0;i<3;i++)
																						{
																							float fTime				=	PhantomUtil.PhantomGetTimeMS();
																							HydraSymbol	pSymbol		=	pSymbols.At( i );
																							pSprites_BonusSymbolOverlays[i].SetMidPosition	(pSymbol.GetMidPosition());
																							pSprites_BonusSymbolOverlays[i].SetFadeLevel	(_FLOAT1);
																							pSprites_BonusSymbolOverlays[i].StartAnimation	();
																							// Each overlay stops and drops to 0 after one full
																							// overlay animation.
																							fTime														+=	fBonusSymbolAnimationDuration;
																							pSprites_BonusSymbolOverlays[i].QueueStopAnimation(fTime);
																							pSprites_BonusSymbolOverlays[i].QueueFade		(fTime,_FLOAT1,_FLOAT0,_FLOAT0);
																						}
																					}
																				}

		// For the Dimmer
		public void ResetFullReelWildList() {
																					// Clears every lock flag so all five reels are
																					// dimmed again; called when free spins begin.
																					for (int i = 0; i < 5; i++)
																					{
																						bFullWildReels[i] = false;
																					}
																				}
		
		
		/// <summary>
		/// True dims every reel not locked as a full wild to half; false clears all five fades.
		/// </summary>
		public void FullReelWildReelsDimmer(bool bShouldDim) {	
																					for (int i = 0; i < 5; i++)
																					{
																						if (bShouldDim){
																							if (bFullWildReels[i] != true)
																							{
																								pSprites_ReelFade[i].SetFadeLevel(_FLOAT_HALF);
																							}
																						}else{
																							pSprites_ReelFade[i].SetFadeLevel(_FLOAT0);
																						}
																					}
																				}
		
		
		/// <summary>
		/// Each spin dims the unlocked reels and clears the bonus overlays from the last spin.
		/// </summary>
		public override void HandleSpinStarted(SlotEvent e){
																					base.HandleSpinStarted(e);
																					FullReelWildReelsDimmer(true);
																					ClearBonusSymbols();
																				}

		
		/// <summary>
		/// The scatter pay includes the feature bet.
		/// </summary>
		public override bool DoesScatterIncludeFeatureBet()														{	return				true;		}

		/// <summary>
		/// In free spins a reel whose row 1 shows symbol 0 is locked, its woosh is muted and sound
		/// 23 plays; outside free spins it returns false.
		/// </summary>
		private bool LockFullyLandedStackedWild(int iReelID)													{	
																					if(IsDoingFreeSpins){
																						HydraSlotReel pReel		=	GetAppropriateReelSet().GetReel(iReelID);
																						if(pReel.GetReelSymbol(1).GetIndex()==0){
																							GetAppropriateReelSet().GetReel(iReelID).SetReelLocked(true);
																							pSampleSoundsWildWoosh.At(iReelID).SetVolume(0.0f);
																							assetMap_ChimneyStacksHD.ChimneyStackstSounds[23].Play();
																							return true;
																						}
																					}
																					return false;
																				}
		/// <summary>
		/// Unlocks every free-set reel and fades out its landing sprite.
		/// </summary>
		private void UnLockFreeSpinLockedReels()
																				{
																					for(int i=0;i<GetAppropriateReelSet().GetNumberOfReels();i++){
																						pListReelSets.At(1).GetReel(i).SetReelLocked(false);
																						pList_WildStackLandingSprites.At(i).QueueFadeFromCurrent(_FLOAT1,_FLOAT0,_FLOAT1);
																					}
																				}
		/// <summary>
		/// Asks the reel for rows 0 and 3 and treats a positive answer for either as a stacked-wild
		/// landing.
		/// </summary>
		private bool CheckStackedWildLanding(int iReelID)
																				{
																					int isWild_1			=	GetAppropriateReelSet().GetReel(iReelID).GetSymbolRowOnReel(0);
																					int isWild_4			=	GetAppropriateReelSet().GetReel(iReelID).GetSymbolRowOnReel(3);
																					if(isWild_1>0 || isWild_4 > 0){
																						return true;
																					}
																					return false;
																				}
		/// <summary>
		/// Places the landing and lock sprites on the stacked wild and queues their animations.
		/// </summary>
		private void PlayStackedWildLanding(int iReelID)
																				{
																					float fTime				=	PhantomUtil.PhantomGetTimeMS();
																					HydraSlotReel pReel		=	GetAppropriateReelSet().GetReel(iReelID);
																					PhantomPoint pPoint		=	new PhantomPoint();
																					bool pPointSet			=	false;
																					// Scans rows 1 to 4 with no early exit, so the last
																					// matching row sets the point. Symbol 0 moves it 1.5
																					// symbol heights down and symbol 3 moves it 1.5 up,
																					// reaching the centre of the four-cell block.
																					for(int i=1;i<5;i++){
																						if(pReel.GetReelSymbol(i).GetIndex()==0){
																							pPoint			=	pReel.GetSymbolMidPosition(i);
																							pPoint.y		+=	(_FLOAT1+_FLOAT_HALF) * pReel.fSlotSymbolHeight;
																							pPointSet		=	true;
																						}else{
																							if(pReel.GetReelSymbol(i).GetIndex()==3){
																								pPoint			=	pReel.GetSymbolMidPosition(i);
																								pPoint.y		-=	(_FLOAT1+_FLOAT_HALF) * pReel.fSlotSymbolHeight;
																								pPointSet		=	true;
																							}
																						}
																					}
																					if(pPointSet){
																						pList_WildStackLandingSprites.At(iReelID).SetMidPosition(pPoint);
																					}else{
																						// Without a match the landing sprite moves off the
																						// reels to (-1, -1).
																						pList_WildStackLandingSprites.At(iReelID).SetMidPositionXY(-1.0f,-1.0f);
																					}
																					if(!bInstaSpinsEnabled){
																						// The landing animation plays only when row 1 shows
																						// symbol 0, adding 350 ms before the lock overlay.
																						if(pReel.GetReelSymbol(1).GetIndex()==0){
																							pList_WildStackLandingSprites.At(iReelID).QueueFade(fTime,_FLOAT0,_FLOAT1,_PAYCHART_MOVE_DURATION);
																							pList_WildStackLandingSprites.At(iReelID).QueueStartAnimation(fTime);
																							fTime += 350.0f;
																						}
																						// The lock overlay fades in and starts 750 ms later
																						// (1100 ms if the landing animation ran).
																						fTime+=_PAYCHART_MOVE_DURATION;
																						pList_WildStackLockedAecomp.At(iReelID).SetMidPosition(pPoint);
																						pList_WildStackLockedAecomp.At(iReelID).QueueFadeFromCurrent(fTime,_FLOAT1,_FLOAT0);
																						pList_WildStackLockedAecomp.At(iReelID).QueueStartAnimation(fTime);
																					}
																				}
		/// <summary>
		/// Plays the landing for the bonus symbol on iReelID. bonus_SymbolCount must already be
		/// incremented so that count - 1 picks the next free overlay (0 to 2).
		/// </summary>
		protected virtual void PlayBonusLanding(int iReelID,float fTime)										{
																				if(!bInstaSpinsEnabled){
																					PhantomPoint pPoint			=	GetMidPositionForBonusSymbol(iReelID);
																					SlotSymbolPosition pSpot	=	GetSlotSymbolPositionForBonusSymbol(iReelID);
																					HydraSymbol pSymbol			=	GetAppropriateReelSet().GetHydraSymbolImage(pSpot.reel,pSpot.row);
																					PhantomArrayList<PhantomSprite> pSpriteParticles	=	pSymbol.GetAECompSymbolAnimations();
																					// Starts 300 ms (0.4 x 750) after the reel landed.
																					fTime += ( _PAYCHART_MOVE_DURATION * 0.4f );
																					// Entry 1 of the symbol's compositions is the second
																					// one attached in InitSymbolLists.
																					pSpriteParticles.At(1).QueueStartAnimation(fTime);
																					pSprites_BonusSymbolOverlays[bonus_SymbolCount-1].SetMidPosition(pPoint);
																					pSprites_BonusSymbolOverlays[bonus_SymbolCount-1].QueueFade(fTime,_FLOAT0,_FLOAT1,_FLOAT0);
																					pSprites_BonusSymbolOverlays[bonus_SymbolCount-1].QueueStartAnimation(fTime);
																					// After one overlay length the symbol's animation
																					// fades out and the overlay stops and hides.
																					fTime						+=	fBonusSymbolAnimationDuration;
																					pSpriteParticles.At(1)		.QueueFadeFromCurrent(fTime,_FLOAT1,_FLOAT0);
																					pSprites_BonusSymbolOverlays[bonus_SymbolCount-1].QueueStopAnimation(fTime);
																					pSprites_BonusSymbolOverlays[bonus_SymbolCount-1].QueueFade(fTime,_FLOAT1,_FLOAT0,_FLOAT0);
																				}
																			}
		/// <summary>
		/// Clears queued actions and hides all three bonus overlays.
		/// </summary>
		private void ClearBonusSymbols()
																				{
																					for (int i=0;i<3;i++)
																					{
																						pSprites_BonusSymbolOverlays[i].ClearActionsQueue();
																						pSprites_BonusSymbolOverlays[i].SetFadeLevel(_FLOAT0);
																					}
																				}

		/// <summary>
		/// False during a skill stop or when the reel has no bonus symbol. The count includes this
		/// reel, so reels 0 to 3 with a bonus always pass; reel 4 needs more than two bonus reels
		/// up to and including it.
		/// </summary>
		public bool CanPlayReelLanding ( int iReelID )															{
																					if ( ReelHasBonusSymbol ( iReelID ) && !m_bDoingSkillStop )	
																					{
																						if( iReelID == 0 ||
																							iReelID < 4 && GetNumberOfBonusSymbolsSoFar ( iReelID ) > 0 ||
																							GetNumberOfBonusSymbolsSoFar ( iReelID ) > 2)
																						{
																							return true;
																						}
																					}
																					return false;
																				}
		/// <summary>
		/// Counts reels 0 to iReelID that hold a bonus symbol, one per reel however many it shows.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsSoFar(int iReelID)											{
																					int		i				=	0;
																					int		iNumResult		=	0;
																					for(i=0;i<=iReelID;i++){
																						if(ReelHasBonusSymbol(i)){
																							iNumResult++;
																						}
																					}
																					return	iNumResult;
																				}
		/// <summary>
		/// Returns the mid position of the first bonus symbol found in rows 1 to 4 of the active
		/// set, or (0.5, 0.5) if none.
		/// </summary>
		protected virtual PhantomPoint GetMidPositionForBonusSymbol(int iReelID)								{
																					int			i				=	0;
																					bool		bFound			=	false;
																					PhantomPoint pResult		=	new PhantomPoint(_FLOAT_HALF,_FLOAT_HALF);
																					for (i=1;!bFound && i<=4;i++)
																					{
																						if (GetAppropriateReelSet().GetHydraSymbolImage(iReelID,i).IsBonusSymbol())
																						{
																							bFound				=	true;
																							pResult				=	GetSymbolMidPosition(GetAppropriateReelSetID(),iReelID,i);
																						}
																					}
																					return pResult;
																				}
		/// <summary>
		/// Same scan as the previous method, returning reel and row of the first bonus symbol; with
		/// none found it returns reel 0, row 0.
		/// </summary>
		protected virtual SlotSymbolPosition GetSlotSymbolPositionForBonusSymbol(int iReelID)					{
																					int			i				=	0;
																					bool		bFound			=	false;
																					SlotSymbolPosition pResult	=	new SlotSymbolPosition(0,0);
																					for (i=1;!bFound && i<=4;i++)
																					{
																						if (GetAppropriateReelSet().GetHydraSymbolImage(iReelID,i).IsBonusSymbol())
																						{
																							bFound				=	true;
																							pResult.reel		=	iReelID;
																							pResult.row			=	i;
																							return				pResult;
																						}
																					}
																					return pResult;
																				}
		/// <summary>
		/// True if any of rows 1 to 4 of the active set's reel shows a bonus symbol.
		/// </summary>
		protected virtual bool ReelHasBonusSymbol(int iReelID)													{
																					int			i				=	0;
																					bool		bFound			=	false;
																					for (i=1;!bFound && i<=4;i++)
																					{
																						if (GetAppropriateReelSet().GetHydraSymbolImage(iReelID,i).IsBonusSymbol())
																						{
																							bFound				=	true;
																						}
																					}
																					return bFound;
																				}
		/// <summary>
		/// Runs per spin: hides wild text, resets the bonus count, anticipation, hat flag and
		/// unlocked lock overlays, and fades out a fully shown five-of-a-kind.
		/// </summary>
		protected override void ResetSpinBasedVariables()
																				{
																					base.ResetSpinBasedVariables();

																					foreach (PhantomSprite pSprite in pSpriteList_WildTextCustom)
																					{
																						// Moved off the reels to (-1, -1) and faded to 0.
																						pSprite.SetMidPositionXY(-1, -1);
																						pSprite.QueueFadeFromCurrent(_FLOAT0, _FLOAT0, _FLOAT1);
																					}


																					// Dev Cheat Var Reset
																					freeSpins_IsRetriggred				=	false;
																					// Must be reset each spin, since
																					// HandleReelLandedEvent builds it up one bonus
																					// landing at a time.
																					bonus_SymbolCount					=	0;
																					clearLockedStackedWild();
																					DoReelAnticipation					=	false;

																					(pSlotCelebrationManager as ChimneyStacksHDSlotCelebrations).bIsHatPlayed		= false;

																					float fTime	= PhantomUtil.PhantomGetTimeMS();
																					// Only a fully shown five-of-a-kind is faded over
																					// 500 ms and its sound stopped.
																					if(pSprite_FiveOfKind.GetFadeLevel() == _FLOAT1)
																					{
																						pSprite_FiveOfKind.QueueFadeFromCurrent		(fTime,_FLOAT0,500.0f);
																						pSoundFiveOfKing.QueueStopSound				(fTime,assetMap_ChimneyStacksHD.ChimneyStackstSounds[11]);
																					}
																					(pSlotCelebrationManager as ChimneyStacksHDSlotCelebrations).FadeHat(100);
																				}
		/// <summary>
		/// Locked reels keep their lock overlay, so a stacked wild stays marked across free spins
		/// until clearLockedStackedWildTransOut or the tally.
		/// </summary>
		private void clearLockedStackedWild(){
																					if(IsDoingFreeSpins){
																						for(int i=0;i<5;i++){
																							if(!GetAppropriateReelSet().GetReel(i).GetIsReelLocked()){
																								pList_WildStackLockedAecomp.At(i).QueueFadeFromCurrent(_FLOAT1,_FLOAT0,_FLOAT1);
																								pList_WildStackLockedAecomp.At(i).SetMidPositionXY(-1,-1);
																							}
																						}
																					}
																				}
		private void resetStackedWildSpinning()
																				{
																					foreach ( PhantomSprite pSprite in pList_WildStackLandingSprites )
																					{
																						pSprite.QueueFadeFromCurrent(_FLOAT1,_FLOAT0,_FLOAT1);
																					}
																				}
		/// <summary>
		/// Set index 1 during free spins, else 0; every GetAppropriateReelSet call depends on this.
		/// </summary>
		protected virtual int GetAppropriateReelSetID()															{	return IsDoingFreeSpins?1:0;	}
		/// <summary>
		/// Fades out the hat, then shows the five-of-a-kind animation and half-dims the black box
		/// over 750 ms each. Both fade out 3400 ms later, and the dummy timer runs 750 ms past
		/// that, so UpdateBonus ends the step about 4150 ms in.
		/// </summary>
		private void InitFiveOfKind(float fTime)
																				{	
																					(pSlotCelebrationManager as ChimneyStacksHDSlotCelebrations).FadeHat(0); //Fade out the hat if is playing
																					if(!bInstaSpinsEnabled){
																						pSoundFiveOfKing											.QueuePlaySound(	fTime,
																																																assetMap_ChimneyStacksHD.ChimneyStackstSounds[11]);
																						pSprite_FiveOfKind											.QueueFade(			fTime,	_FLOAT0,	_FLOAT1,	_PAYCHART_MOVE_DURATION);
																						pSpriteBlackBox												.QueueFade(			fTime,	_FLOAT0,	_FLOAT_HALF,_PAYCHART_MOVE_DURATION);
																						pSprite_FiveOfKind											.QueueStartAnimation(fTime);

																						fTime														+=	3400.0f;
																						pSprite_FiveOfKind											.QueueFade(			fTime,	_FLOAT1,	_FLOAT0,	_PAYCHART_MOVE_DURATION);
																						pSpriteBlackBox												.QueueFade(			fTime,	_FLOAT_HALF,_FLOAT0,	_PAYCHART_MOVE_DURATION);
																						pSprite_DummyTimer.QueueDummyAction(fTime + _PAYCHART_MOVE_DURATION, _FLOAT1);
																					}
																				}
		/// <summary>
		/// Plays the free-spin trigger animation and sound, and returns the time at which the intro
		/// transition should start.
		/// </summary>
		private float BonusTrigger()
																				{
																					float fTime					=	PhantomUtil.PhantomGetTimeMS();
																					if(!bInstaSpinsEnabled){
																						pSpriteFreeSpinWon			.QueueFade(			fTime,	_FLOAT1,								500.0f);
																						pSpriteFreeSpinWon			.QueueStartAnimation(fTime);

																						freeSpinTriggerSound		.QueuePlaySound(fTime,	assetMap_ChimneyStacksHD.ChimneyStackstSounds[ 4]);
																						// Holds the bonus step for 95 percent of the trigger
																						// sound's length.
																						pSprite_DummyTimer			.QueueDummyAction(	fTime,	assetMap_ChimneyStacksHD.ChimneyStackstSounds[ 4].GetSampleLength()*0.95f);

																						// Start time = now + trigger animation length + 750
																						// + 500 ms; with instaspins it is just now.
																						fTime														+=	assetMap_ChimneyStacksHD.aeCompAnims[14].GetAnimationDuration(-1,-1,-1.0f);
																						fTime														+=	_PAYCHART_MOVE_DURATION;
																						fTime														+=	500.0f;
																					}
																					return fTime;
																				}
		/// <summary>
		/// Starts the bonus step matching the current ID; UpdateBonus polls the same ID until the
		/// step is done.
		/// </summary>
		public override void InitBonus()																		{
																					base.InitBonus();
																					int		bonusID				=	GetCurrentBonusID();
																					float	fTime					=	PhantomUtil.PhantomGetTimeMS();

																					switch (bonusID)
																					{
																						case 97:	InitFiveOfKind			(fTime);			break;
																						// Free-spin entry resets the lock flags, dims all
																						// reels, and starts the intro at the time
																						// BonusTrigger returns.
																						case 91:	ResetFullReelWildList	();
																									FullReelWildReelsDimmer	(true);
																									InitFSTransIN			(BonusTrigger());		break;
																						case 92:	InitFSClickToContinue	();				break;
																						case 95:	InitTally				 	();				break;
																						case 96:	InitTransOut		 	();				break;
																					}
																				}
		/// <summary>
		/// Each branch calls CheckPayoutStatus once its step may end.
		/// </summary>
		public override void UpdateBonus()																		{
																					base.UpdateBonus();
																					switch (GetCurrentBonusID())
																					{
																						case 91:
																						// Entry and five-of-a-kind both wait only on the
																						// dummy timer.
																						case 97:	UpdateFSTransIn				();				break;
																						case 92:	UpdateFSClickToContinue		();				break;
																						// Tally ends once the dummy timer drains; meanwhile
																						// each frame fades the hat and hides lock overlays.
																						case 95:	if (pSprite_DummyTimer.ActionsComplete()){CheckPayoutStatus();}
																									(pSlotCelebrationManager as ChimneyStacksHDSlotCelebrations).FadeHat(100);
																									clearLockedStackedWildTransOut();
																									break;
																						// Exit restores the base layout only after its 2500
																						// ms timer drains.
																						case 96:	if (pSprite_DummyTimer.ActionsComplete())
																									{	CalibrateBaseSpin	();
																										CheckPayoutStatus	();
																									}
																									break;
																					}

																				}
		/// <summary>
		/// Hides all five lock overlays at the end of free spins, locked reels included.
		/// </summary>
		private void clearLockedStackedWildTransOut(){
																					
																					if(IsDoingFreeSpins){
																						for(int i=0;i<5;i++){
																							pList_WildStackLockedAecomp.At(i).SetMidPositionXY(-1,-1);
																							pList_WildStackLockedAecomp.At(i).QueueFadeFromCurrent(_FLOAT1,_FLOAT0,_FLOAT1);
																						}
																					}
																				}
		/// <summary>
		/// Restarts both smoke sprites and holds the exit step for 125 x 20 = 2500 ms. The tally
		/// fades out at the end, the smoke stops 1000 ms earlier, and the wooshes regain volume.
		/// </summary>
		private void InitTransOut(){
																					float fTime					=	PhantomUtil.PhantomGetTimeMS();
																					assetMap_ChimneyStacksHD.pSprite_WildSmoke.ClearActionsQueue();
																					assetMap_ChimneyStacksHD.pSprite_WildSmoke.KillParticles();
																					assetMap_ChimneyStacksHD.pSprite_SideSmoke.ClearActionsQueue();
																					assetMap_ChimneyStacksHD.pSprite_SideSmoke.KillParticles();
																					// 2500 ms.
																					float fEndTime = _SHORT_DURATION * 20;
																					if(!bInstaSpinsEnabled){
																						assetMap_ChimneyStacksHD.pSprite_WildSmoke.QueueFade		(fTime,	_FLOAT0,_FLOAT1,_FLOAT0);
																						assetMap_ChimneyStacksHD.pSprite_WildSmoke.QueueStartAnimation(fTime);
																						assetMap_ChimneyStacksHD.pSprite_SideSmoke.QueueFade		(fTime,	_FLOAT0,_FLOAT1,_FLOAT0);
																						assetMap_ChimneyStacksHD.pSprite_SideSmoke.QueueStartAnimation(fTime);
																						pSpriteTallyFont			.QueueFade			(fTime+fEndTime,_FLOAT0,_FLOAT0);
																						pSpriteTallyScreen			.QueueFade			(fTime+fEndTime,_FLOAT0,_FLOAT0);
																						assetMap_ChimneyStacksHD.pSprite_WildSmoke.QueueStopAnimation(fTime+fEndTime-1000);
																						assetMap_ChimneyStacksHD.pSprite_SideSmoke.QueueStopAnimation(fTime+fEndTime-1000);
																						pSprite_DummyTimer			.QueueDummyAction	(fTime,fEndTime);
																						for (int i=0;i<5;i++){
																							pSampleSoundsWildWoosh.At(i).SetVolume();
																						}
																						(pSlotCelebrationManager as ChimneyStacksHDSlotCelebrations).bIsHatPlayed		= false;
																					}
																				}
		/// <summary>
		/// Counts up the free-spin total, stops the music after 500 ms and the tally sound after
		/// 5600 ms, then unlocks all reels even when instaspins are on.
		/// </summary>
		private void InitTally()																				{
																					pCreditAccumulator_Tally					.Reset();
																					// The displayed total is the free-spin win plus
																					// iFreeSpinWinOffset.
																					long lFreeSpinBonus							=	m_i64FreeSpinWinAmount + iFreeSpinWinOffset;

																					float fTime					=	PhantomUtil.PhantomGetTimeMS();
																					if(!bInstaSpinsEnabled){
																						pSpriteTallyScreen						.ClearActionsQueue();
																						assetMap_ChimneyStacksHD.pSprite_SideSmoke.KillParticles();
																						assetMap_ChimneyStacksHD.pSprite_SideSmoke.ClearActionsQueue();
																						HydraTime.StartTimer(500.0f,false,-1,StopFreeSpinMusic);
																						HydraTime.StartTimer(5600,false,-1,StopFreeTransOutSound);
																						pSpriteTallyScreen						.QueueFade			(	fTime,	_FLOAT1,_FLOAT0);
																						pSpriteTallyScreen						.QueueStartAnimation	(fTime);
																						
																						assetMap_ChimneyStacksHD.pSprite_SideSmoke.QueueStartAnimation	(fTime);
																						assetMap_ChimneyStacksHD.pSprite_SideSmoke.QueueFade			(	fTime,	_FLOAT0,_FLOAT1,_FLOAT0);
																						
																						// The tally font appears at 2250 ms and counting
																						// starts 250 ms later.
																						pSpriteTallyFont						.QueueFade			(fTime + 2250,_FLOAT1,_FLOAT0);
																						pCreditAccumulator_Tally				.Add				(lFreeSpinBonus,250,fTime+2500);
																						// Holds the tally step only 100 ms; UpdateBonus can
																						// then end it.
																						pSprite_DummyTimer						.QueueDummyAction	(fTime		   ,100);
																					}
																					UnLockFreeSpinLockedReels();
																				}

		/// <summary>
		/// Timer callback at 500 ms: stops free-spin music and queues tally sound 6.
		/// </summary>
		private void StopFreeSpinMusic()																		{	
																					pSlotCelebrationManager.StopFreeSpinMusic(_FLOAT1);
																					freeSpinTally.QueuePlaySound (_FLOAT1,assetMap_ChimneyStacksHD.ChimneyStackstSounds[6]);			}
		/// <summary>
		/// Timer callback at 5600 ms: stops tally sound 6.
		/// </summary>
		private void StopFreeTransOutSound()																	{	
																					freeSpinTally.QueueStopSound (_FLOAT0,assetMap_ChimneyStacksHD.ChimneyStackstSounds[6]);			}
		/// <summary>
		/// Resets iSubState to 0 and, when the dummy timer has drained and the mouse is not up,
		/// shows the free-spin screen and starts the looping sound 10.
		/// </summary>
		private void InitFSClickToContinue()																	{
																					iSubState					=	0;
																					float fTime					=	PhantomUtil.PhantomGetTimeMS();
																					if(!bInstaSpinsEnabled && (pSprite_DummyTimer.ActionsComplete())  && !PhantomUtil.IsMouseButtonUp()){
																						pSpriteFreeSpinTransIN	.QueueFade			(fTime,	_FLOAT0,30);
																						freeSpinClickToContinueLoop						
																								.QueuePlaySound		(_FLOAT1,
																													assetMap_ChimneyStacksHD.ChimneyStackstSounds[10],
																													true);
																						pSpriteFreeSpin			.QueueFade			(fTime,	_FLOAT1,_FLOAT1);
																						pSpriteFreeSpin			.QueueStartAnimation(fTime);
																					}
																				}
		/// <summary>
		/// Waits for the dummy timer, then for a mouse-up or instaspins. The first such frame moves
		/// iSubState from 0 to 1 and queues the exit animation; the step ends once that sprite's
		/// queue is empty.
		/// </summary>
		private void UpdateFSClickToContinue()																	{
																					float fTime				=	PhantomUtil.PhantomGetTimeMS();
																					if (pSprite_DummyTimer		.ActionsComplete ())
																					{
																						if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled )
																						{
																							// The iSubState guard keeps a later mouse-up from
																							// queuing the exit again.
																							if (iSubState == 0)
																							{
																								iSubState				=	1;
																								if(!bInstaSpinsEnabled){
																									// Re-enables input that AddBonus_TransIn disabled,
																									// then starts the free-spin music.
																									SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
																									pSpriteFreeSpinTransOUT.QueueFade			(fTime,	_FLOAT1,	1000				);
																									pSpriteFreeSpinTransOUT.QueueStartAnimation	(fTime											);
																									assetMap_ChimneyStacksHD.ChimneyStackstSounds[ 9].Play						(			);
																									freeSpinClickToContinueLoop.QueueStopSound	(_FLOAT1,	assetMap_ChimneyStacksHD.ChimneyStackstSounds[10]	);
																									pSlotCelebrationManager.StartFreeSpinMusic();
																									// The free-spin screen hides 200 ms after the click
																									// and the exit sprite fades out 1000 ms after that.
																									fTime					+=	200;
																									pSpriteFreeSpin			.QueueFade			(fTime,	_FLOAT0,	_FLOAT0				);
																									fTime					+=	1000;
																									pSpriteFreeSpinTransOUT	.QueueFade			(fTime,	_FLOAT0,	1000				);
																								}
																							}
																						}
																						// Stops the shared smoke before ending the step.
																						if (pSpriteFreeSpinTransOUT.ActionsComplete() && iSubState == 1	)
																						{
																							pPartickeSmokeTransIn.StopAnimation();
																							CheckPayoutStatus		(	);
																						}
																					}
																				}
		/// <summary>
		/// Fades the intro in over 300 ms from fTime, fades out the trigger animation 700 ms later,
		/// and starts the intro.
		/// </summary>
		private void InitFSTransIN(float fTime)																	{
																					if(!bInstaSpinsEnabled){
																						pSpriteFreeSpinTransIN			.QueueFade			(	fTime,	_FLOAT1,		300			);
																						float fDelayWon					=	fTime + 700;
																						pSpriteFreeSpinWon				.QueueFade			(	fDelayWon,_FLOAT0,_FLOAT1	);
																						pSpriteFreeSpinTransIN			.QueueStartAnimation(fTime										);
																						fTime							+=pSpriteFreeSpinTransIN.GetAEComp().GetAnimationDuration(-1,-1,-1.0f);
																					}
																				}
		/// <summary>
		/// Ends the step once the dummy timer has drained.
		/// </summary>
		private void UpdateFSTransIn()																			{	
																					if(pSprite_DummyTimer.ActionsComplete())
																					{
																						CheckPayoutStatus();
																					}
																				}
		public void SetFadeLevelFrame( PhantomSprite frame, float value){
																					frame.SetFadeLevel(value);
																				}

		/// <summary>
		/// Sets activity and visibility of set `set` together.
		/// </summary>
		public void modifyActiveStatusReelSet(int set,bool status){
																					GetReelSet(set).SetIsActive(status);
																					GetReelSet(set).SetIsVisible(status);
																				}

		// Free Spin Calibration
		public override void CalibrateFreeSpins()
																				{
																					// Moves to set 1: resets lock flags, sets the
																					// payline cycle rate to 100, randomizes the free
																					// reels, and swaps plates and overlays to the
																					// free-spin pair.
																					base.CalibrateFreeSpins();
																					SetBasePaylineCycleRate(	100);
																					ResetFullReelWildList();
																					modifyActiveStatusReelSet(	 0,false);
																					GetReelSet(1)				.RandomizeReels();
																					modifyActiveStatusReelSet(	 1,true);
																					GetReelSet(1)				.SetDoBroadcastLineInfo(true);
																					SetFadeLevelFrame(pReelPlateBricksOverlay		,_FLOAT0);
																					SetFadeLevelFrame(pReelPlateFSBricksOverlay		,_FLOAT1);
																					SetFadeLevelFrame(pReelPlates					,_FLOAT0);
																					SetFadeLevelFrame(pFSReelPlates					,_FLOAT1);
																					// Input comes back on once free spins are set up.
																					SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
																				}
		/// <summary>
		/// Swaps activity only; set 1 stays visible until CalibrateBaseSpin runs at the end of the
		/// exit step.
		/// </summary>
		public override void CalibrateNormalSpins()
																				{
																					base.CalibrateNormalSpins();
																					GetReelSet(0).SetIsActive(true);
																					GetReelSet(1).EndPaylineCycle(true);
																					GetReelSet(1).SetIsActive(false);
																				}
		/// <summary>
		/// Restores base visibility and swaps plates and overlays back; called from UpdateBonus
		/// once the exit step's timer drains.
		/// </summary>
		private void CalibrateBaseSpin()
																				{
																					GetReelSet(0).SetIsVisible(true);
																					GetReelSet(1).SetIsVisible(false);	//hide the 2nd reel set...
																					GetReelSet(0).SetDoBroadcastLineInfo(true);

																					SetFadeLevelFrame(pReelPlateBricksOverlay		,_FLOAT1);
																					SetFadeLevelFrame(pReelPlateFSBricksOverlay		,_FLOAT0);
																					SetFadeLevelFrame(pFSReelPlates					,_FLOAT0);
																					SetFadeLevelFrame(pReelPlates					,_FLOAT1);
																					SetFadeLevelFrame(pReelPlateFSBricksOverlay		,_FLOAT0);
																				}

		/// <summary>
		/// The free-spin trigger check runs only outside free spins; the five-of-a-kind check runs
		/// in both modes.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)		{
																					if (!IsDoingFreeSpins)
																					{
																						AddBonus_TransIn			(theQueue);
																					}
																					if ( HasFiveOfAKind())
																					{
																						AddBonus_FiveOfKind			(theQueue);
																					}
																				}
		/// <summary>
		/// Queues the tally only on the last free spin with no retrigger.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)		{
																					if (IsDoingFreeSpins && !FreeSpinsRemain() && !freeSpins_IsRetriggred )
																					{
																						AddBonus_TallyScreen		(theQueue);
																					}
																				}

		/// <summary>
		/// Counts reels with a bonus symbol, at most one per reel because of ShiftToNextReel. Three
		/// or more queue the intro (91), the free spins (93, with 92 inside) and the exit (96), in
		/// that order.
		/// </summary>
		private	void AddBonus_TransIn(PhantomArrayList<BonusInformation> theQueue)								{
																					int countRow				=	0;
																					HydraReelSetIterator iter	=	new HydraReelSetIterator(GetAppropriateReelSet());
																					while (iter.GetNext())
																					{
																						if (iter.pSymbol.IsBonusSymbol())
																						{
																							countRow++;
																							iter.ShiftToNextReel ();
																						}
																					}
																					if(countRow>2){
																						// Input stays off until UpdateFSClickToContinue
																						// broadcasts SlotEventEnableInput.
																						SlotEventDispatcher.Broadcast	(new SlotEventDisableInput());
																						BonusInformation	pBonus			=	SetupNewBonus(91);
																						pBonus							.fTimeToShowTriggered	=	GetTriggeredTime(91);
																						theQueue						.PushBack(pBonus);

																						AddBonus_FreeSpins				(theQueue);
																						AddBonus_TransOut				(theQueue);

																						// The shared smoke particle is restarted for the
																						// intro.
																						pPartickeSmokeTransIn.ClearActionsQueue();
																						pPartickeSmokeTransIn.StartAnimation();
																					}
																				}
		/// <summary>
		/// Builds the free-spin bonus (93) with 10 spins, which shows the bonus symbols as a line.
		/// The click-to-continue step (92) is nested in its task queue rather than in the main
		/// queue.
		/// </summary>
		private void AddBonus_FreeSpins			(PhantomArrayList<BonusInformation> theQueue)					{
																					BonusInformation	pBonus1			=	SetupNewBonus(93);
																					pBonus1							.bNeedsToShowPaylineInfo	=	true;
																					pBonus1							.bNeedToShowTriggeredText	=	true;
																					pBonus1							.eTaskType					=	BonusRoundTasks.FREE_SPINS;
																					pBonus1							.fTimeToShowTriggered		=	GetTriggeredTime(93);
																					pBonus1							.fTimeToTransitionOutOf		=	_SHORT_DURATION;
																					pBonus1							.m_bUsePayoutTaskQueue		=	true;
																					pBonus1.iFreeSpinCount										=	GetNumberOfFreeSpinsAwarded();
																					
																					BonusInformation	pBonus2			=	SetupNewBonus(92);
																					pBonus2							.fTimeToShowTriggered		=	_FLOAT0;
																					// Zero trigger and exit times leave this step to end
																					// only through UpdateFSClickToContinue.
																					pBonus2							.fTimeToTransitionOutOf		=	_FLOAT0;		//should not have a time out.
																					pBonus1							.m_TaskQueue				.PushBack(pBonus2);
																					SetWinningLinesForBonus			(pBonus1);
																					theQueue						.PushBack(pBonus1);
																				}

		
																// 2015.07.23 - Draw Function
		public override void	RenderReelPlateLayer() {
																					// Updates both brick overlays here, though
																					// RenderGameOverlay draws them; the base and free
																					// plates both draw, and their fades choose which is
																					// seen.
																					base.RenderReelPlateLayer();

																					pReelPlateFSBricksOverlay			.Update	();
																					pReelPlateBricksOverlay				.Update	();
																					pReelPlates							.Update	();
																					pReelPlates							.Draw	();
																					pFSReelPlates						.Update	();
																					pFSReelPlates						.Draw	();
																				}
		/// <summary>
		/// Updates and draws all five wild-text sprites.
		/// </summary>
		private void DrawWildText()																				{
																					foreach (PhantomSprite pSprite in pSpriteList_WildTextCustom)
																					{
																						pSprite								.Update	();
																						pSprite								.Draw	();
																					}
																				}

		// Game Overlay
		public override void UpdateGame()																		{
																					// Updates the full-screen bonus sprites and the
																					// dummy timer each frame, so queued timings advance
																					// even when they are not drawn.
																					base.UpdateGame();
																					pSprite_DummyTimer					.Update	();
																					pSpriteBlackBox						.Update	();
																					pSprite_FiveOfKind					.Update	();
																					pSpriteFreeSpin						.Update	();
																					pSpriteFreeSpinWon					.Update	();
																					pSpriteFreeSpinTransIN				.Update	();
																					pSpriteFreeSpinTransOUT				.Update	();
																					pSpriteTallyScreen					.Update	();
																					pSpriteTallyFont					.Update	();
																					assetMap_ChimneyStacksHD.pSprite_SideSmoke		.Update	();
																					assetMap_ChimneyStacksHD.pSprite_WildSmoke		.Update	();
																				}

		/// <summary>
		/// Bonus steps draw the normal game layers beneath their overlays.
		/// </summary>
		public override void RenderBonusRound()																	{	RenderGameLayers();						}

		/// <summary>
		/// Reel fades advance only in free spins; bonus overlays advance always.
		/// </summary>
		public override void UpdateGameOverlayLayer()															{
																					if (IsDoingFreeSpins)
																					{
																						for (int i = 0; i < 5; i++)
																						{
																							pSprites_ReelFade[i]		.Update	();
																						}
																					}

																					for (int i = 0; i < 3; i++)				//Bonus Symbol Fade Out..
																					{
																						pSprites_BonusSymbolOverlays[i]	.Update	();
																					}
																				}
		/// <summary>
		/// Draw order sets layering: later calls show on top, so the black box sits under the
		/// five-of-a-kind, and the tally font above the tally screen.
		/// </summary>
		public override void RenderGameOverlay()																{
																					base.RenderGameOverlay();

																					pReelPlateBricksOverlay				.Draw	();
																					DrawWildText						(		);
																					pReelPlateFSBricksOverlay			.Draw	();

																					// Win Meter
																					RenderSpinningOverlaySprites();
																					// Advances the tally count each frame in penny
																					// denomination.
																					pCreditAccumulator_Tally			.Update	(SlotMachineDenominations.PENNY,ShowAsCash,m_iBetPerLine);
																					pSpriteBlackBox						.Draw	();
																					pSprite_FiveOfKind					.Draw	();
																					pSpriteFreeSpin						.Draw	();
																					pSpriteFreeSpinWon					.Draw	();
																					pSpriteFreeSpinTransIN				.Draw	();
																					pSpriteFreeSpinTransOUT				.Draw	();
																					pSpriteTallyScreen					.Draw	();
																					pSpriteTallyFont					.Draw	();
																					// These sound-only sprites are updated here so their
																					// queued sounds fire.
																					freeSpinClickToContinueLoop			.Update	();
																					freeSpinTriggerSound				.Update	();
																					freeSpinTally						.Update	();
																					pSoundFiveOfKing					.Update	();

																					for (int i=0;i<3;i++)
																					{
																						pSprites_BonusSymbolOverlays[i]	.Draw	();
																					}
																					assetMap_ChimneyStacksHD.pSprite_SideSmoke.Draw	();
																					assetMap_ChimneyStacksHD.pSprite_WildSmoke.Draw	();
																				}
		/// <summary>
		/// Delegate of set 1 only, so reel fades draw only during free spins.
		/// </summary>
		private void RenderBetweenSymbolsLayer()																{
																					for (int i = 0; i < 5; i++)
																					{
																						pSprites_ReelFade				[i].Draw();
																					}
																				}
		/// <summary>
		/// Lock overlays are drawn only during free spins.
		/// </summary>
		public override void RenderSymbolOverlayLayer()															{
																					base.RenderSymbolOverlayLayer();
																					if (IsDoingFreeSpins)
																					{
																						RenderOverlaySprites();
																					}
																				}
		/// <summary>
		/// Each lock overlay is clipped to its own reel rect so it cannot spill onto neighbours.
		/// </summary>
		private void RenderOverlaySprites()																		{
																					for (int i = 0; i < pList_WildStackLandingSprites.Size(); i++)
																					{
																						if (IsDoingFreeSpins)
																						{
																							DrawUtils.SetClipRect				(GetRectForReels(i));
																							pList_WildStackLockedAecomp			.At(i).Update     ();
																							pList_WildStackLockedAecomp			.At(i).Draw       ();
																							DrawUtils.UnSetClipRect();
																						}
																					}
																				}
		/// <summary>
		/// Repositions smoke from set 1 every frame, then in free spins without instaspins draws
		/// smoke and landing sprites clipped to the whole reel area.
		/// </summary>
		private void RenderSpinningOverlaySprites()																{
																					PositionStackedWildSmokelaySprites(pListReelSets.At(1));
																					for(int i=0;i<pSprite_OverlaySpinningStackedWildSmoke.Size();i++){
																						if (IsDoingFreeSpins){
																							DrawUtils.SetClipRect				(GetRectForReelSet());
																							if(!bInstaSpinsEnabled){
																							// draw smoke for stacked wilds
																								pSprite_OverlaySpinningStackedWildSmoke	.At(i).Update	();
																								pSprite_OverlaySpinningStackedWildSmoke	.At(i).Draw	    ();
																							// draw one symbol for the fake wild
																								pList_WildStackLandingSprites			.At(i).Update	();
																								pList_WildStackLandingSprites			.At(i).Draw	    ();
																							}
																							DrawUtils.UnSetClipRect();
																						}
																					}
																				}
		/// <summary>
		/// Runs every frame. While a reel spins with symbol 3 in position 0, its smoke queue is
		/// rebuilt each frame, so the fade-out keeps moving forward and lands 2500 ms after the
		/// last such frame.
		/// </summary>
		private void PositionStackedWildSmokelaySprites(HydraReelSet pSet)										{
																					for (int i = 0; i < pSprite_OverlaySpinningStackedWildSmoke.Size(); i++)
																					{
																						HydraSlotReel				pReel			=	pSet.GetReel(i);
																						bool						IsPlay			=	false;
																						if(pReel.GetReelSymbol(0).GetIndex()==3 && !pReel.IsDoneSpinning()){
																							IsPlay						=	true;
																							float fTime					=	PhantomUtil.PhantomGetTimeMS();
																							pSprite_OverlaySpinningStackedWildSmoke.At(i).ClearActionsQueue		(										);
																							pSprite_OverlaySpinningStackedWildSmoke.At(i).QueueFadeFromCurrent	(fTime,	_FLOAT1,250		);
																							pSprite_OverlaySpinningStackedWildSmoke.At(i).QueueStartAnimation	(fTime									);
																							fTime					+=	2500.0f;
																							pSprite_OverlaySpinningStackedWildSmoke.At(i).QueueFadeFromCurrent	(fTime,	_FLOAT0,250		);
																						}

																						// The woosh starts only for an unlocked, still
																						// spinning reel, and only if it is not already
																						// playing.
																						if(IsPlay && !pReel.GetIsReelLocked() && !pReel.IsDoneSpinning() && !pSampleSoundsWildWoosh.At(i).IsPlaying())
																						{
																							pSampleSoundsWildWoosh	.At(i)		.Play();
																						}
																					}
																				}

		// Overlay, 2015.07.18 - Adding
		private PhantomRect															GetRectForReel(int reelId)
																				{	return	assetMap_ChimneyStacksHD.coordLoader.GetRect(12-reelId);	}

		/// <summary>
		/// Queues a bonus with the default settings from SetupNewBonus.
		/// </summary>
		private void	AddBonusHelper							(PhantomArrayList<BonusInformation> theQueue,int val)
																				{	BonusInformation pBonus	=	SetupNewBonus(val);		theQueue.PushBack(pBonus);	}
		/// <summary>
		/// Five of a kind (97), exit (96) and tally (95) need no extra settings.
		/// </summary>
		private void	AddBonus_FiveOfKind						(PhantomArrayList<BonusInformation> theQueue)	{	AddBonusHelper(theQueue,97			);	}
		private void	AddBonus_TransOut						(PhantomArrayList<BonusInformation> theQueue)	{	AddBonusHelper(theQueue,96			);	}
		private void	AddBonus_FSTranse						(PhantomArrayList<BonusInformation> theQueue)	{	AddBonusHelper(theQueue,98			);	}
		private void	AddBonus_TallyScreen					(PhantomArrayList<BonusInformation> theQueue)	{	AddBonusHelper(theQueue,95			);	}

		/// <summary>
		/// Default bonus: HUD kept, no line info or trigger text, trigger time from
		/// GetTriggeredTime, transition-out 5 ms, and a specific-symbols line type.
		/// </summary>
		private BonusInformation	SetupNewBonus				(int iUniqueID)						{	return new BonusInformation()
																{
																	bHideHUDItems							=	false,
																	bNeedsToShowPaylineInfo					=	false,
																	bNeedToShowTriggeredText				=	false,
																	fTimeToShowTriggered					=	GetTriggeredTime(iUniqueID),
																	fTimeToTransitionOutOf					=	_FLOAT0+5,
																	m_bUsePayoutTaskQueue					=	false,
																	iUniqueID								=	iUniqueID,
																	line                           = { winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS }
																};	}
		/// <summary>
		/// Intro and exit show for 1500 ms; the free-spin bonus and every other ID for 5 ms.
		/// </summary>
		private																float		GetTriggeredTime(int iUniqueID)										{	switch(iUniqueID){
																																									case 91:		return	1500.0f;				//FS_INTRO
																																									case 93:		return	5.0f;					//FS_MAIN
																																									case 96:		return	1500.0f;				//FS_END
																																									default :		return	5.0f;
																																								}																	}
		/// <summary>
		/// Scores the active set as a dummy payline check at the current total bet; any line with
		/// more than four winning symbols, so all five reels, counts.
		/// </summary>
		private bool HasFiveOfAKind()																			{
																					PhantomArrayList<WinningLineInfo>
																												pLines			=	GetAppropriateReelSet().GetDummyPaylines
																																								(	GetTotalBetAmount(false),
																																									m_iBetPerLine,
																																									IsDoingFreeSpins
																																								);
																					if (pLines.Size() > 0)
																					{
																						WinningLineInfo				pInfo;
																						for (int i=0;i<pLines.Size();i++)
																						{
																							pInfo					=	pLines.At(i);
																							if (pInfo.winningSymbolCount > 4)
																							{	return true;	}
																						}
																					}
																					return false;
																				}

		/// <summary>
		/// Builds a specific-symbols line from the bonus symbols in iteration order. It stops once
		/// the count reaches bonus_SymbolCount; when that is 0 the count never matches, so every
		/// bonus symbol is taken.
		/// </summary>
		private void SetWinningLinesForBonus(BonusInformation pBonusInfo)										{
																					PhantomArrayList<HydraSymbol>	pSymbols		=	new PhantomArrayList<HydraSymbol>();
																					int								count			=	0;
																					WinningLineInfo					pInfo			=	new WinningLineInfo();
																					HydraReelSetIterator			iter			=	new HydraReelSetIterator(GetAppropriateReelSet());
																					while (iter.GetNext())
																					{
																						if (iter.pSymbol.IsBonusSymbol())
																						{
																							count++;
																							pInfo.AddSymbolOfInterest		(iter.iReelID,iter.iRowID);
																							pInfo.SetWinningHydraSymbol		(iter.pSymbol );
																							pSymbols.Add					(iter.pSymbol );
																							if (count == bonus_SymbolCount) {	break;	}
																						}
																					}
																					pInfo							.winningLineType	=	WinningLineTypes.SPECIFIC_SYMBOLS;
																					pInfo							.winningSymbolCount =	pSymbols.Size();
																					pInfo							.SetSymbolsInPayline(pSymbols);

																					// Only bonuses that show line info add this line to
																					// the active set's winning lines.
																					if (pBonusInfo.bNeedsToShowPaylineInfo)
																					{
																						iter.pSet					.AddWinningLine(pInfo);
																					}
																					pBonusInfo						.line				=	pInfo;
																				}

		/// <summary>
		/// Each trigger awards 10 free spins.
		/// </summary>
		protected int GetNumberOfFreeSpinsAwarded()																{	return	10;																																					}
		public		 HydraReelSet GetAppropriateReelSet()														{   return pListReelSets.At( GetAppropriateReelSetID() );																													}
		
		#region Cheat
		protected override void InitCheatWindow()
																				{	
																					base.InitCheatWindow();

																					// Stops for two sets of five reels; only set 0's
																					// stops are filled here.
																					int[][][]		pReels		=	HydraUtil.CreateActiveReelStops(2,5);
																					pReels[0][0][0]=4;//stackWild
																					pReels[0][1][0]=45;
																					pReels[0][2][0]=42;
																					pReels[0][3][0]=40;
																					pReels[0][4][0]=47;
					
																					// Create Free Spin Cheat.
																					pCheatWindow.ActivateFreeSpinCheat(pReels);

																					// Test buttons shown in the cheat window.
																					pCheatWindow.AddCustomCheat		("Kill Free Spins"	,	Cheat_KillFreeSpins);
																					pCheatWindow.AddCustomCheat		("FiveOfKind"		,	Cheat_TriggerFiveOfKind);
																					pCheatWindow.AddCustomCheat		("JackPotOne"		,	Cheat_JackPotOne);
																					pCheatWindow.AddCustomCheat		("JackPotTwo"		,	Cheat_JackPotTwo);
																					pCheatWindow.AddCustomCheat		("JackPotThree"		,	Cheat_JackPotThree);
																				}

		/// <summary>
		/// Forces the active set to fixed stop positions, one per reel, then marks it to use them.
		/// </summary>
		private void Cheat_JackPotOne(ButtonEvent e)															{
																					int[][] pCheatNumbers				= new int[5][] { 
																																			new int[1],
																																			new int[1],
																																			new int[1],
																																			new int[1],
																																			new int[1],};
																					HydraReelSet	pSet				=   GetAppropriateReelSet();
																					pCheatNumbers[0][0]					=	38;
																					pCheatNumbers[1][0]					=	13;
																					pCheatNumbers[2][0]					=	21;
																					pCheatNumbers[3][0]					=	33;
																					pCheatNumbers[4][0]					=	38;

																					for (int i = 0; i < pSet.GetNumberOfReels(); i++)
																					{
																						// With five reels i never exceeds 4, so reel i takes
																						// pCheatNumbers[i][0].
																						pSet.GetReel(i).SetReelPosition(pCheatNumbers[
																																	(i > 5 ? (i - 5) : i)
																																									][0]);
																					}

																					// Positions are set both directly on the reels and
																					// through CheatAllReels before the set is flagged.
																					GetAppropriateReelSet().CheatAllReels		(pCheatNumbers);

																					GetAppropriateReelSet().SetReelsToCheat();
																				}
		private void Cheat_JackPotTwo(ButtonEvent e)															{
																					int[][] pCheatNumbers				= new int[5][] { 
																																			new int[1],
																																			new int[1],
																																			new int[1],
																																			new int[1],
																																			new int[1],};
																					HydraReelSet	pSet				=   GetAppropriateReelSet();

																					pCheatNumbers[0][0]					=	40;	//1
																					pCheatNumbers[1][0]					=	15;	//2
																					pCheatNumbers[2][0]					=	23;	//3
																					pCheatNumbers[3][0]					=	35;	//4
																					pCheatNumbers[4][0]					=	40;	//5

																					for (int i = 0; i < pSet.GetNumberOfReels(); i++)
																					{
																						pSet.GetReel(i).SetReelPosition(pCheatNumbers[
																																	(i > 5 ? (i - 5) : i)
																																									][0]);
																					}

																					GetAppropriateReelSet().CheatAllReels		(pCheatNumbers);

																					GetAppropriateReelSet().SetReelsToCheat();
																				}
		private void Cheat_JackPotThree(ButtonEvent e)															{
																					int[][] pCheatNumbers				= new int[5][] { 
																																			new int[1],
																																			new int[1],
																																			new int[1],
																																			new int[1],
																																			new int[1],};
																					HydraReelSet	pSet				=   GetAppropriateReelSet();

																					pCheatNumbers[0][0]					=	41;
																					pCheatNumbers[1][0]					=	16;
																					pCheatNumbers[2][0]					=	24;
																					pCheatNumbers[3][0]					=	19;
																					pCheatNumbers[4][0]					=	33;
		
																					for (int i = 0; i < pSet.GetNumberOfReels(); i++)
																					{
																						pSet.GetReel(i).SetReelPosition(pCheatNumbers[
																																	(i > 5 ? (i - 5) : i)
																																									][0]);
																					}

																					GetAppropriateReelSet().CheatAllReels		(pCheatNumbers);

																					GetAppropriateReelSet().SetReelsToCheat();
																				}
		/// <summary>
		/// Same pattern as the jackpot cheats with its own five stops.
		/// </summary>
		private void Cheat_TriggerFiveOfKind(ButtonEvent e)														{
																					int[][] pCheatNumbers				= new int[5][] { 
																																			new int[1],
																																			new int[1],
																																			new int[1],
																																			new int[1],
																																			new int[1],};
																					HydraReelSet	pSet				=   GetAppropriateReelSet();
																					pCheatNumbers[0][0]					=	33;
																					pCheatNumbers[1][0]					=	2;
																					pCheatNumbers[2][0]					=	32;
																					pCheatNumbers[3][0]					=	9;
																					pCheatNumbers[4][0]					=	8;

																					for (int i = 0; i < pSet.GetNumberOfReels(); i++)
																					{
																						pSet.GetReel(i).SetReelPosition(pCheatNumbers[
																																	(i > 5 ? (i - 5) : i)
																																									][0]);
																					}

																					GetAppropriateReelSet().CheatAllReels		(pCheatNumbers);

																					GetAppropriateReelSet().SetReelsToCheat();
																				}
		/// <summary>
		/// Mid-spin sets 0 remaining free spins, otherwise 1.
		/// </summary>
		private void Cheat_KillFreeSpins(ButtonEvent e)															{
																					if(AreAnyReelsSpinning()==  true)
																						SetNumberOfFreeSpins					(0);
																					else
																						SetNumberOfFreeSpins					(1);

																				}
		#endregion Cheat

		#region CollectablesRegion
		/// <summary>
		/// Turns on collectables for this game.
		/// </summary>
		public override bool CollectablesEnabled()
																				{
																					return true;
																				}
		/// <summary>
		/// Reports each set's symbol count as reels x visible rows of reel 0; 5 reels x 4 rows
		/// gives 20. Set 1 is tied to bonus ID 93 and set 0 to -1.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)						{
																					base.SetupCollectablesInfo(collectableInfo);

																					int numberOfSymbols;
																					for (int setIndex = 0; setIndex < pListReelSets.Size(); setIndex++)
																					{
																						numberOfSymbols =
																											pListReelSets[setIndex].GetNumberOfReels() *
																											pListReelSets[setIndex].GetNumberOfVisibleRowsForReel(0);

																						collectableInfo.SetReelSetInfo(setIndex, numberOfSymbols, setIndex == 1 ? 93 : -1);
																					}
																				}
		#endregion CollectablesRegion
	}
}
