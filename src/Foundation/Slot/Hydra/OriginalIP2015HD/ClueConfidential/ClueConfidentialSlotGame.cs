using UnityEngine;
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.ClueConfidential
{
    /// <summary>
    /// Asks IL2CPP to drop its runtime null, array-bounds and divide-by-zero checks for this class,
    /// so every index used below (reel, row, wheel stop, free-spin type) must already be in range
    /// when it is used.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class ClueConfidentialSlotGame : OriginalIPSlotGame2015HD
	{
		// Variable Collections
		#region Phantom Asset Map Variables
	ClueConfidentialAssetMap				assetMap_ClueConfidential						= null;
		#endregion

		#region Phantom Sprite Objects

		/// <summary>
		/// Intro composition; UpdateGameIntro releases it and sets it to null once the intro ends
		/// or is clicked through, which is why UpdateGameObjects and RenderGameOverlay test it for
		/// null before use.
		/// </summary>
		PhantomSprite							pSprite_Intro									= null;
		/// <summary>
		/// One particle instance spliced into the intro and into every transition composition at
		/// layer GENERAL_INTRO_OVER_ID; UpdateGameObjects updates it once per frame on its own so
		/// all those compositions share the same particle state.
		/// </summary>
		PhantomSprite							pSprite_IntroParticle							= null;

		/// <summary>
		/// Reel frame for the base game; during free spins the per-type frame in
		/// pSprites_FGReelFrames is updated and drawn instead.
		/// </summary>
		PhantomSprite							pSprite_ReelFrame								= null;
		/// <summary>
		/// Backdrop drawn in RenderReelPlateLayer, beneath the reels.
		/// </summary>
		PhantomSprite							pSprite_BGBackground							= null;
		/// <summary>
		/// Ambient composition with the ambient particle spliced into its layer 0; started at
		/// creation and drawn in the pre-symbol layer.
		/// </summary>
		PhantomSprite							pSprite_AmbientAnimation 						= null;
		/// <summary>
		/// Anticipation particle; DoReelAnticipation moves it to the centre of the anticipated
		/// reel, and it is parked off-screen when the last reel lands.
		/// </summary>
		PhantomSprite							pSprite_Anticipation							= null;
		/// <summary>
		/// Anticipation particle for the room wheel; InitWheelSpinBonus starts it halfway through a
		/// long spin and FinishWheelBonus stops it.
		/// </summary>
		PhantomSprite							pSprite_Anticipation_Wheel						= null;
		/// <summary>
		/// Magnifier lens that travels over the base reels in the magnifying glass bonus; its mid
		/// position also drives the clip rect and pRectMagnifyIntersect in
		/// RenderSymbolOverlayLayer.
		/// </summary>
		PhantomSprite							pSprite_MagnifyingGlass							= null;
		/// <summary>
		/// Overlay that fades in after the lens has grown and fades out near the end of the lens
		/// path.
		/// </summary>
		PhantomSprite							pSprite_MagnifyObscure							= null;
		/// <summary>
		/// Particle played where a magnifying glass symbol lands on MAGNIFYING_GLASS_FLASH_REEL.
		/// </summary>
		PhantomSprite							pSprite_MagnifyLand								= null;
		/// <summary>
		/// Font sprite spliced into every transition-out composition at layer 21;
		/// InitTransOutABonus sets its text to the free-spin win.
		/// </summary>
		PhantomSprite							pSprite_TallyFont								= null;
		/// <summary>
		/// Font sprite spliced into every transition-in composition at layer 16; InitTransInABonus
		/// sets its text to the number of free spins won.
		/// </summary>
		PhantomSprite							pSprite_SpinsFont								= null;

		/// <summary>
		/// Room wheel composition; drawn behind the symbols in wheel free spins, rotated by
		/// InitWheelSpinBonus and re-skinned with multiplier textures by
		/// SetAttachesToTheWheelAndDisableLayers.
		/// </summary>
		PhantomSprite							pSprite_Wheel									= null;
		/// <summary>
		/// Base-game wild texture; InitTransOutBBonus puts it back into layers 0 and 1 of the
		/// wild-appear compositions after weapon free spins.
		/// </summary>
		PhantomSprite							pSprite_BGWild									= null;
		/// <summary>
		/// Weapon wild texture swapped into layers 0 and 1 of the wild-appear compositions for
		/// weapon free spins.
		/// </summary>
		PhantomSprite							pSprite_WeaponsWild								= null;

		/// <summary>
		/// Particle spliced into each transition-out composition at GENERAL_OUTRO_SPINS_ID.
		/// </summary>
		PhantomSprite							pSprite_TransOutParticle						= null;
		/// <summary>
		/// Particle spliced into the ambient composition; updated separately in UpdateGameObjects.
		/// </summary>
		PhantomSprite							pSprite_AmbientParticle							= null;
		#endregion
		#region Phantom Rect Objects
		/// <summary>
		/// Holds whichever rect the final pass of the InitSymbolLists loop picked; the people
		/// symbols and the magnifier hit box built later reuse that size.
		/// </summary>
		PhantomRect	symbolRect;
		/// <summary>
		/// Small box around the lens centre, recomputed every overlay render while the magnifying
		/// glass bonus runs; UpdateMagnifyingGlassBonus tests it against pRects_Symbols to time the
		/// fingerprint sounds.
		/// </summary>
		PhantomRect								pRectMagnifyIntersect							= default(PhantomRect);
		#endregion
		#region Boolean Trackers
		/// <summary>
		/// Gates StartAmbientAndStoryboardMusic; cleared by the intro ending on its own or by
		/// ResetSpinBasedVariables on the first spin.
		/// </summary>
		bool									bPlayingIntro									= true;
		/// <summary>
		/// Cleared once the intro has finished so UpdateGameIntro stops running.
		/// </summary>
		bool									bShouldUpdateIntro								= true;
		/// <summary>
		/// Set while the magnifying glass bonus runs so HandleBonusInput can skip its timer on a
		/// click.
		/// </summary>
		bool									bDoingMagnifyingGlassBonus						= false;
		/// <summary>
		/// Set while the weapon wilds bonus runs so HandleBonusInput can skip its timer on a click.
		/// </summary>
		bool									bDoingWeaponWildsBonus							= false;
		/// <summary>
		/// Set while the wheel spin bonus runs so HandleBonusInput can skip its timer on a click.
		/// </summary>
		bool									bDoingWheelBonus								= false;
		/// <summary>
		/// True when the wheel is to spin the long way with anticipation; picked in
		/// InitWheelSpinBonus from the target stop.
		/// </summary>
		bool									bAnticipateLonger								= false;
		/// <summary>
		/// Set for the one frame in which a click ends the intro, so the music gate lets
		/// StartAmbientAndStoryboardMusic through while bPlayingIntro is still true.
		/// </summary>
		bool									bIntroClickedThrough							= false;
		/// <summary>
		/// Indexed [reel][row]; rows 1 to 4 are used and row 0 is left unfilled. Marks which
		/// fingerprint sounds have played during one pass of the magnifying glass.
		/// </summary>
		bool[][]								bHasPlayedSound									= new bool[5][];
		/// <summary>
		/// Keeps the big reel-stop sound of the weapon reel set to one play per spin; reset in
		/// ResetSpinBasedVariables.
		/// </summary>
		bool									bPlayedWeaponReelStop							= false;
		/// <summary>
		/// True from InitPickemBonus until the pickem finishes; RenderPaylineLayer skips the
		/// paylines while it is set.
		/// </summary>
		bool									bDoingPickEmBonus								= false;
		#endregion
		#region Integer Trackers
		/// <summary>
		/// Prize type of the pickem prize that ended the free-spin count; later read as a person,
		/// weapon or room symbol value to choose the suspect symbol, weapon bounds or wheel layout.
		/// </summary>
		int										iWhichPersonWeaponOrRoom						= 7;
		/// <summary>
		/// Cheat window button indices, captured with GetLastCustomButtonIndex right after each
		/// label button is added, so the cycle handlers can rewrite that label.
		/// </summary>
		int										iCheatPickem									= -1;
		int										iCheatNumberOfFreeSpins							= -1;
		int										iCheatWilds										= -1;
		int										iCheatWheel										= -1;
		/// <summary>
		/// Wheel stop index chosen by GetWheelStop for the current wheel spin; -1 when no spin has
		/// been chosen.
		/// </summary>
		int										iWheelWillStopAt								= -1;
		/// <summary>
		/// Wheel stop the wheel rests at, used as the index into the multiplier particle arrays; -1
		/// until SetAttachesToTheWheelAndDisableLayers or a wheel spin sets it.
		/// </summary>
		int										iLastWheelStop									= -1;
		/// <summary>
		/// Bonus symbols counted on the checked reels this spin; also picks which
		/// pSamples_CLBonusTrigs sample plays, so that array needs one entry per possible count.
		/// </summary>
		int										iBonusCount										= 0;
		/// <summary>
		/// Wheel multiplier for this spin, or -1 for none; GetMultiplierForPayout returns it, and
		/// ResetSpinBasedVariables clears it each spin.
		/// </summary>
		int										iMultiplier										= -1;
		/// <summary>
		/// Row on reel 2 of the base set where the magnifying glass symbol was found; the lens path
		/// starts there.
		/// </summary>
		int										iMagnifyingGlassRow								= -1;
		/// <summary>
		/// Person index picked for the A symbol this spin; iLastPersonForASymbol keeps the previous
		/// pick so two spins in a row differ.
		/// </summary>
		int										iRandPersonForASymbol							= -1;
		int										iLastPersonForASymbol							= -1;
		/// <summary>
		/// iCheatMagnifyingGlassPattern is the cheat button index; CHEAT_iMaginifyingGlassPattern
		/// is the forced lens pattern, -1 meaning random, cycled from 0 to 6 by
		/// CheatMagnifyingGlassPattern.
		/// </summary>
		int										iCheatMagnifyingGlassPattern					= -1;
		int										CHEAT_iMaginifyingGlassPattern					= -1;
		/// <summary>
		/// Free spins won in the pickem, summed in InitPickemBonus and handed to
		/// SetNumberOfFreeSpins in InitTransInBBonus.
		/// </summary>
		int										iNumberOfFreeSpinsRounds						= 0;
		/// <summary>
		/// Free-spin type: 0 people, 1 weapons, 2 rooms wheel. It indexes the free-spin frames and
		/// transition sprites and maps to reel sets 1, 2 and 3.
		/// </summary>
		int										iTypeOfFreeSpins								= 0;
		/// <summary>
		/// Inclusive [lower, upper] range of weapon reel symbol indices that match the chosen
		/// weapon; set in SetLowerAndUpperBoundsForChosenWeaponAndWildAttaches.
		/// </summary>
		int[]									iChosenWeaponEnumBounds							= { -1, -1 };
		#endregion
		#region Float Trackers
		/// <summary>
		/// Wheel angles and timings for the current and previous spin; ResetWheelValues puts them
		/// back to their GameConstants start values at the end of free spins.
		/// </summary>
		float									fLastWheelAngle									= 0.0f;
		float									fWheelWillStopAtAngle							= 0.0f;
		float 									fSymbolWidth									= 0.0f;
		float									fSymbolHeight									= 0.0f;
		float									fWheelSpinAngle									= 0.0f;
		float									fWheelSpinDuration								= 0.0f;
		float 									fWheelAnimDuration								= 0.0f;
		#endregion
		#region PhantomPickemPrize Object
		/// <summary>
		/// Walks the pickem prize list in InitPickemBonus; when the loop ends it holds the prize
		/// that sets the free-spin type.
		/// </summary>
		PhantomPickemPrize ppp_CurrentWinningPrize = null;
		#endregion
		#region PhantomPoint Objects
		/// <summary>
		/// pPoint_WorldMid centres full-screen compositions; pPoint_OffScreen parks sprites out of
		/// view until they are positioned.
		/// </summary>
		PhantomPoint							pPoint_WorldMid									= new PhantomPoint(0.5f,0.5f);
		PhantomPoint							pPoint_OffScreen								= new PhantomPoint(2.0f, 2.0f);
		/// <summary>
		/// Only the length of this array is read, as the loop bound in UpdateMagnifyingGlassBonus.
		/// </summary>
		PhantomPoint[]							pPoints_MagnifyRectCorners						= { new PhantomPoint(0.5f,0.5f), new PhantomPoint(0.5f,0.5f), new PhantomPoint(0.5f,0.5f), new PhantomPoint(0.5f,0.5f) };
		#endregion
		#region HydraSymbol Arrays
		/// <summary>
		/// Symbols per reel set, indexed [reelSetID][symbol index]; slot 1 of the active set is
		/// swapped to a different person each spin, and slot SUSPECT of set 1 is swapped when
		/// people free spins start.
		/// </summary>
		HydraSymbol[][]							pSymbols										= new HydraSymbol[5][];
		/// <summary>
		/// Person symbols that take the SUSPECT slot of reel set 1 for people free spins.
		/// </summary>
		HydraSymbol[]							pSymbols_People									= new HydraSymbol[6];
		/// <summary>
		/// Person symbols that take slot 1 (the A symbol) each spin; they pay as GENERIC_A.
		/// </summary>
		HydraSymbol[]							pSymbols_ASymbolPeople							= new HydraSymbol[6];
		#endregion
		#region PhantomSprite Common Media Array Timers
		/// <summary>
		/// Timer sprites carry no media: a QueueDummyAction of a given length makes
		/// ActionsComplete() turn true once it runs out, and ClearActionsQueue ends the wait early,
		/// which is how clicks skip bonuses.
		/// </summary>
		PhantomSprite							pSprite_IntroTimer								= new PhantomSprite();

		PhantomSprite							pSprite_MagnifyingGlassTimer					= new PhantomSprite();

		PhantomSprite							pSprite_TransInABonusTimer						= new PhantomSprite();
		PhantomSprite							pSprite_TransInBBonusTimer						= new PhantomSprite();
		PhantomSprite							pSprite_TransOutABonusTimer						= new PhantomSprite();
		PhantomSprite							pSprite_TransOutBBonusTimer						= new PhantomSprite();

		PhantomSprite							pSprite_WeaponWildsBonusTimer					= new PhantomSprite();

		PhantomSprite							pSprite_BlurTimer								= new PhantomSprite();
		PhantomSprite							pSprite_WheelBonusTimer							= new PhantomSprite();
		PhantomSprite							pSprite_WheelShowBonusTimer						= new PhantomSprite();

		/// <summary>
		/// Every sound cue is queued on this one sprite, so a ClearActionsQueue here cancels all
		/// pending sounds, not just the caller's.
		/// </summary>
		PhantomSprite							pSprite_Sounds									= new PhantomSprite();
		#endregion
		#region PhantomSprite Arrays of Timers
		/// <summary>
		/// Nine-entry arrays per wheel multiplier; pSprites_MultiplierPay holds one particle per
		/// reel for each multiplier.
		/// </summary>
		PhantomSprite[]							pSprites_MultiplierParticles					= new PhantomSprite[9];
		
		/// <summary>
		/// One free-spin reel frame per free-spin type, indexed by iTypeOfFreeSpins.
		/// </summary>
		PhantomSprite[]							pSprites_FGReelFrames							= new PhantomSprite[3];
		
		/// <summary>
		/// One particle per reel; a pay effect is moved to the winning symbol of that reel before
		/// it plays.
		/// </summary>
		PhantomSprite[]							pSprites_APay									= new PhantomSprite[5];
		PhantomSprite[]							pSprites_WildPay								= new PhantomSprite[5];
		PhantomSprite[]							pSprites_BonusLand								= new PhantomSprite[5];
		PhantomSprite[]							pSprites_BonusPay								= new PhantomSprite[5];
		PhantomSprite[]							pSprites_Multipliers							= new PhantomSprite[9];

		/// <summary>
		/// Indexed [reel][row] with rows 1 to 4 filled; index 0 stays null, so updates and draws
		/// over these arrays start the row loop at 1.
		/// </summary>
		PhantomSprite[][]						pSprites_Fingerprints							= new PhantomSprite[5][];
		PhantomSprite[][]						pSprites_WildAppear								= new PhantomSprite[5][];
		/// <summary>
		/// Indexed [free-spin type][part]; part 0 covers the reels and part 1 opens them again,
		/// cross-faded by the TransIn and TransOut bonuses.
		/// </summary>
		PhantomSprite[][]						pSprites_TransIn								= new PhantomSprite[3][];
		PhantomSprite[][]						pSprites_TransOut								= new PhantomSprite[3][];
		PhantomSprite[][]						pSprites_MultiplierPay							= new PhantomSprite[9][];
		#endregion
		#region SlotSymbolPosition Lists
		/// <summary>
		/// Cells the math model turned into wilds for the magnifying glass bonus; entries from
		/// index 1 get the early fingerprint fade and the pass-over sounds, and all entries become
		/// wilds.
		/// </summary>
		List<SlotSymbolPosition>				list_WildPositions								= new List<SlotSymbolPosition>();
		#endregion
		#region PhantomRects Arrays
		/// <summary>
		/// Hit rects per [reel][row], rows 1 to 4, sized from coordinate rect 8; tested against the
		/// lens box.
		/// </summary>
		PhantomRect[][]							pRects_Symbols									= new PhantomRect[5][];
		#endregion
		#region Pickem Objects Creation
		/// <summary>
		/// Tap targets for the pickem, one per base reel cell, built by SetupSymbolPickemRects.
		/// </summary>
		protected List<PhantomRect>				pListRects_SymbolPickem							= new List<PhantomRect>();
		/// <summary>
		/// Prize list from the math model; InitPickemBonus reads it in order to count free spins
		/// and find the free-spin type.
		/// </summary>
		PhantomPickemPrizeList					ppp_PickemPrizes 								= new PhantomPickemPrizeList();
		/// <summary>
		/// Pickem round; non-null once the first pickem starts, after which UpdateGameObjects and
		/// RenderGameOverlay update and draw it every frame.
		/// </summary>
		HydraPickemBonus						pb_Pickem										= null;
		IPickemBonusMediaController				mc_Pickem										= null;
		#endregion

		// Custom Methods
		#region "Game Systems-Level Method Overrides"

		// Collectables
		public override bool CollectablesEnabled()
		{
			return true;
		}

		/// <summary>
		/// Reports that post-spin data is supported for this game.
		/// </summary>
		public override bool HasPostSpinDataSupport
		{
			get{ return true;}
		}


		/// <summary>
		/// Registers reel sets 0 to 3 with the collectables info (set 0 with -1 as the last value,
		/// the free-spin sets with 4), then adds one reel filter per reel index.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);

			collectableInfo.SetReelSetInfo(0, 20, -1);
			collectableInfo.SetReelSetInfo(1, 20, 4);
			collectableInfo.SetReelSetInfo(3, 20, 4);
			collectableInfo.SetReelSetInfo(2, 20, 4);

			// Adds the same filter value for each reel index, from 0 up to the reel count.
			for(int i = 0; i < GameConstants.NUMBER_OF_HYDRA_SLOT_REELS; i++)
			{
				pSlotCollectablesManager.filterTableController.ReelFilterAdd(4, i, 63);
			}
		}


		/// <summary>
		/// Throws if the "ClueConfidential.unity3d" bundle is missing from the dictionary, since
		/// the indexer is used; every later init reads assetMap_ClueConfidential, so this must run
		/// first.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
		base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

		assetMap_ClueConfidential			= new ClueConfidentialAssetMap(pLoadedBundles["ClueConfidential.unity3d"], stageWidth, stageHeight);
		}

		public override void InitMathModel()
		{
		base.InitMathModel();

		// Replaces the model made by the base call with this game's model and loads its math from
		// the asset map's loader before InitMathVars.
		mathModel								= new ClueConfidentialMathModel();
		mathModel.SetMathLoader(assetMap_ClueConfidential.pMathLoader);
		mathModel.InitMathVars();
		}

		/// <summary>
		/// In insta-spin mode during free spins, each payout broadcasts a bonus-ended event whose
		/// ID is CLUE_CONFIDENTIAL_FREE_GAME plus the free-spin type, for example type 2 gives that
		/// base ID plus 2.
		/// </summary>
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
		base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
		
			if(IsDoingFreeSpins && bInstaSpinsEnabled)
		    {
                SlotEventBonusEnded pSlotEvent							= new SlotEventBonusEnded(GetTotalWinAmount(), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, (int)OriginalIPBonusActivationID.CLUE_CONFIDENTIAL_FREE_GAME + iTypeOfFreeSpins);

		    	SlotEventDispatcher.Broadcast(pSlotEvent);
		    }
		}

		/// <summary>
		/// Builds one symbol array per reel set (the loop bound is the reel-count constant, which
		/// here also counts the sets), then the person symbol pools. It reads the asset map and
		/// math model, so InitMathModel must run first.
		/// </summary>
		protected override void InitSymbolLists()
		{
		base.InitSymbolLists();

			// HydraSymbol Index into tiles 
		int iSymTileIndex												= 0;
		int iSymType													= 0;

		for(iSymType = GameConstants.BASE_REELSET_ID; iSymType < GameConstants.NUMBER_OF_HYDRA_SLOT_REELS; iSymType++)
		{
			// Reel set 3 uses the rooms symbol rect; the other sets use the normal symbol rect.
			if(iSymType == 3)
			{
				symbolRect												= assetMap_ClueConfidential.pCoordLoader.GetRect(GameConstants.ROOMS_RECT_ID);
			}
			else
			{
				symbolRect												= assetMap_ClueConfidential.pCoordLoader.GetRect(GameConstants.SYM_RECT_ID);
			}

			AnimatingTileMap animatingTileMap							= null;

			HydraSymbol s1												= null;
			
			// The weapon wilds set gets its own symbol array from pAnims_Weapons; every other set
			// uses NUM_NORMAL_SYMBOLS symbols with tile maps chosen per set.
			if(iSymType != GameConstants.FREESPINS_WEAPON_WILDS_SET_ID)
			{
				pSymbols[iSymType]										= new HydraSymbol[GameConstants.NUM_NORMAL_SYMBOLS];
	
				for(iSymTileIndex = 0; iSymTileIndex < pSymbols[iSymType].Length; iSymTileIndex++)
				{
					animatingTileMap									= GetAppropriateTileMapForSymbol(iSymType, iSymTileIndex);
					s1													= new HydraSymbol(iSymTileIndex, animatingTileMap, symbolRect.w, symbolRect.h);		
					// Pays come from the math model by symbol index, so symbol index and math
					// index must agree.
					s1.SetSymbolPay(mathModel.GetHydraSymbolPays(iSymTileIndex));			
	
					if(IsASymbol(iSymTileIndex))
					{
						s1.SetWinningSound(assetMap_ClueConfidential.pSample_CLASymbol);
					}					
	
					// Wilds get wild behaviour (both flags set) and their own win sound.
					if(IsWildSymbol(iSymTileIndex))
					{
						s1.SetWildBehavior(true, true);
						s1.SetWinningSound(assetMap_ClueConfidential.pSample_CLWild);
					}					
	
					// Both bonus halves become the same tall symbol, covering every index from
					// BONUS_TOP_SYMBOL_ID to BONUS_BOTTOM_SYMBOL_ID, and are not adjustable.
					if(IsBonusSymbol(iSymTileIndex))
					{
						SetTallSymbol(s1, GameConstants.BONUS_TOP_SYMBOL_ID, GameConstants.BONUS_BOTTOM_SYMBOL_ID);
						s1.SetIsAdjustable(false);
						s1.SetIsBonusSymbol(true);
					}					
	
					pSymbols[iSymType][iSymTileIndex]					= s1;
				}
			}
			else
			{
				pSymbols[iSymType]										= new HydraSymbol[GameConstants.NUM_WEAPON_AND_WILD_SYMBOLS];
	
				for(iSymTileIndex = 0; iSymTileIndex < pSymbols[iSymType].Length; iSymTileIndex++)
				{
					animatingTileMap									= assetMap_ClueConfidential.pAnims_Weapons[iSymTileIndex];
					s1													= new HydraSymbol(iSymTileIndex, animatingTileMap, symbolRect.w, symbolRect.h);				

					// Weapon set symbols outside the listed indices are made not adjustable; the
					// listed ones keep the default.
					if(IsNotSpecialSymbol(iSymTileIndex))
					{
						s1.SetIsAdjustable(false);
					}				
					pSymbols[iSymType][iSymTileIndex]					= s1;
				}
			}
		}
		#region People Symbol Creation
		// Runs once after the outer loop, so these symbols use the symbolRect size from its last
		// pass.
		for(iSymTileIndex = 0; iSymTileIndex < pSymbols_People.Length; iSymTileIndex++)
		{
			// People for the suspect slot keep the SUSPECT index and suspect pays, so paylines
			// treat any chosen person as the suspect symbol.
			pSymbols_People[iSymTileIndex]								= new HydraSymbol((int)ClueConfidentialSlotSymbol.SUSPECT, assetMap_ClueConfidential.pAnims_People[iSymTileIndex], symbolRect.w, symbolRect.h);
			pSymbols_People[iSymTileIndex].SetSymbolPay(mathModel.GetHydraSymbolPays(GameConstants.SUSPECT_SYM_ID));

			// Index 1 is the slot ResetSpinBasedVariables writes into pSymbols each spin; these
			// symbols pay as GENERIC_A and play the A win sound.
			pSymbols_ASymbolPeople[iSymTileIndex]						= new HydraSymbol(1, assetMap_ClueConfidential.pAnims_People[iSymTileIndex], symbolRect.w, symbolRect.h);
			pSymbols_ASymbolPeople[iSymTileIndex].SetSymbolPay(mathModel.GetHydraSymbolPays((int)ClueConfidentialSlotSymbol.GENERIC_A));
			pSymbols_ASymbolPeople[iSymTileIndex].SetWinningSound(assetMap_ClueConfidential.pSample_CLASymbol);
		}	
		#endregion
		}

		/// <summary>
		/// True for any symbol index not in this fixed list; used only for the weapon wilds set.
		/// </summary>
		private bool									IsNotSpecialSymbol						(int iSymbolType)							{ return (iSymbolType != 43 && 
																																	  iSymbolType != 44 &&
																																	  iSymbolType != 45 && 
																																      iSymbolType != 33 && 
																																	  iSymbolType != 86 &&
																																	  iSymbolType != 54 && 
																																	  iSymbolType != 67 &&
																																	  iSymbolType != 68 && 
																																	  iSymbolType != 69 && 
																																	  iSymbolType != 18 &&
																																	  iSymbolType != 88);}

		/// <summary>
		/// Picks the tile map for a symbol by reel set: 0 main, 1 people, 2 weapons, 3 rooms; any
		/// other set ID returns the freshly created empty map.
		/// </summary>
		private AnimatingTileMap						GetAppropriateTileMapForSymbol			(int iSetID, int iSymbolType)				{
			AnimatingTileMap animatingTileMap							= new AnimatingTileMap();

			switch(iSetID)
			{
				default:
					break;
				case GameConstants.BASE_REELSET_ID:
						animatingTileMap								= assetMap_ClueConfidential.pAnims_Main[iSymbolType];
					break;
				case 1:
						animatingTileMap								= assetMap_ClueConfidential.pAnims_Free_People[iSymbolType];
					break;
				case 2:
						animatingTileMap								= assetMap_ClueConfidential.pAnims_Free_Weapons[iSymbolType];
					break;
				case 3:
						animatingTileMap								= assetMap_ClueConfidential.pAnims_Free_Rooms[iSymbolType];
					break;
			}
			return animatingTileMap;
		}

		/// <summary>
		/// Adds every piece index from start to end inclusive to the symbol, so the pieces must be
		/// consecutive indices.
		/// </summary>
		private void									SetTallSymbol							(HydraSymbol pSymbol, int iStartSymbolType, int iEndSymbolType)
		{
			int iCurrentSymbolPiece										= 0;

			for(iCurrentSymbolPiece = iStartSymbolType; iCurrentSymbolPiece <= iEndSymbolType; iCurrentSymbolPiece++)
			{
				pSymbol.AddTallSymbolPiece								(iCurrentSymbolPiece);
			}
		}

		private bool									IsASymbol								(int iSymbolType)							{ return iSymbolType == GameConstants.A_SYM_ID; }

		private bool									IsWildSymbol							(int iSymbolType)							{ return iSymbolType == GameConstants.WILD_SYM_ID; }

		private bool									IsMagnifyingGlassSymbol					(int iSymbolType)							{ return iSymbolType == GameConstants.MAGNIFYING_GLASS_SYM_ID; }

		private bool									IsBonusSymbol							(int iSymbolType)							{ return (iSymbolType == GameConstants.BONUS_TOP_SYMBOL_ID || 
																																	  iSymbolType == GameConstants.BONUS_BOTTOM_SYMBOL_ID); }

		private bool									IsBonusTopSymbol						(int iSymbolType)							{ return iSymbolType == GameConstants.BONUS_TOP_SYMBOL_ID; }

		private bool									IsBonusBottomSymbol						(int iSymbolType)							{ return iSymbolType == GameConstants.BONUS_BOTTOM_SYMBOL_ID; }

		/// <summary>
		/// True for every symbol index except 87 and 88, so on the weapon reels any other symbol
		/// counts as a weapon.
		/// </summary>
		private bool									IsWeaponSymbol							(int iSymbolType)							{ return iSymbolType != 87 && iSymbolType != 88; }

		private bool									IsSuspectSymbol							(int iSymbolType)							{ return iSymbolType == GameConstants.SUSPECT_SYM_ID; }


		public override void							InitPaylineRenderer						()
		{
		base.InitPaylineRenderer();

		pPaylineConfigData												= new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_50_Lines_5x4"));
		m_iNumberOfPaylines												= pPaylineConfigData.GetPaylineShapes().Length;
		m_iPaylinesBetCount												= m_iNumberOfPaylines;
		m_iBetPerLine													= SlotGame.CONFIG_defaultBetPerLine;
		}

		/// <summary>
		/// Creates reel sets 0 through 4 in ID order, each with its own symbol array and reel
		/// probabilities from the math model; InitSymbolLists must have filled pSymbols first.
		/// </summary>
		protected override void											InitReelSets							()
		{
		base.InitReelSets();

			// clue reel layout is inverted from regular layout
		int reelSetID													= 0;
		
		for(reelSetID = 0; reelSetID < GameConstants.NUMBER_OF_HYDRA_SLOT_REELS; reelSetID++)
		{
			InitReelSet(reelSetID, m_iBetPerLine, pSymbols[reelSetID], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((ClueConfidentialMathModel)mathModel).GetReelProbsForSet(reelSetID));
		}
		}

		/// <summary>
		/// Returns the screen rect for one reel. Sets other than 3 use REEL0 to REEL4 in order; set
		/// 3 maps reel 0 to rect 13 down to reel 4 at rect 9, so its reels are laid out in reverse.
		/// </summary>
		private PhantomRect									GetRectForReel							(int iSetID, int iReelID)
		{
			int[] reelRectIDs											= new int[GameConstants.NUMBER_OF_HYDRA_SLOT_REELS];
			if(iSetID != 3)
			{
				reelRectIDs[0] 											= GameConstants.REEL0_RECT_ID;
				reelRectIDs[1] 											= GameConstants.REEL1_RECT_ID;
				reelRectIDs[2] 											= GameConstants.REEL2_RECT_ID;
				reelRectIDs[3] 											= GameConstants.REEL3_RECT_ID;
				reelRectIDs[4] 											= GameConstants.REEL4_RECT_ID;
			}
			else
			{
				reelRectIDs[0] 											= 13;
				reelRectIDs[1] 											= 12;
				reelRectIDs[2] 											= 11;
				reelRectIDs[3] 											= 10;
				reelRectIDs[4] 											= 9;
			}
			
			return assetMap_ClueConfidential.pCoordLoader.GetRect(reelRectIDs[iReelID]);
		}
		
		/// <summary>
		/// Builds one reel set and appends it to pListReelSets; DoSkillStop assumes list position
		/// equals reel set ID, so sets must be created in order 0, 1, 2, ...
		/// </summary>
		protected override void										InitReelSet								(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
		base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
		
			HydraReelSet 												pReelSet								= null;
			HydraSlotReel 												pReel									= null;
			RenderTransform 											pReelSetRenderTransform					= new RenderTransform();

			int															iReel									= 0;
			// Only reel set 0 starts active, visible and broadcasting line info;
			// CalibrateFreeSpins and CalibrateNormalSpins switch sets later.
			bool 														bStartSet								= reelSetID == 0;
 
			// spin config
			#region init reel sets
				if(reelSetID != GameConstants.FREESPINS_WEAPON_WILDS_SET_ID)
				{
					pReelSet											= new HydraReelSet(ShowAsCash);
				}
				else
				{
					// The weapon wilds set is a linked reel set; the others are plain reel sets.
					pReelSet											= new HydraLinkedReelSet(ShowAsCash);
				}
					// Routes reel landings and payout multipliers back to this class, which is how
					// wheel multipliers reach the payout.
					pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
					pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

					pReelSet.SetReelSetID(reelSetID);
					pReelSet.AttachPaylineShapes(paylines);
					pReelSet.AttachPaylineColors(paylineColors);
					pReelSet.SetBetPerLine(betPerLine);
					pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
					// Reel count is the length of the first payline shape, one entry per reel.
					pReelSet.SetNumberOfReels(paylines[0].Length);

					pReelSet.SetUseConstantPaylineCycleRate(false);
			#endregion

				// init reels in reel set
			for(iReel = 0; iReel < GameConstants.NUMBER_OF_HYDRA_SLOT_REELS; iReel++) 
			{
					// Each reel gets the set's symbols, its strip probabilities and its rect from
					// GetRectForReel.
					pReel												= new HydraSlotReel(iReel, symbols, reelProbs[iReel], GameConstants.HYDRA_SLOT_REEL_PADDING_SPACES, GetRectForReel(reelSetID, iReel), true);
					
				if(reelSetID == GameConstants.FREESPINS_WEAPON_WILDS_SET_ID)
				{
						// Weapon reels spin at a modified speed and get no per-reel stop sound;
						// HandleReelLandedEvent plays one big stop sound for them instead.
						pReel.fStandardReelSpinSpeed						*= GameConstants.WEAPON_REEL_SPEED_MOD;
				}
				else
				{
						pReel.SetReelStopSound(								assetMap_ClueConfidential.pSample_CLReelStop);
				}
				pReelSet.Add(pReel);
			}
			// Reel set 3 draws its symbols through a render transform scaled by BONUS_REEL_SCALE,
			// with every reel's minimum scale position at the set's clip rect centre.
			if(reelSetID == 3)
			{
				// setup reel set render transform
				pReelSet.SetRenderTransformForSymbols(						pReelSetRenderTransform);
				pReelSet.SetMinimumScalePositionForAllReels(				pReelSet.GetClipRect().Center());
				pReelSetRenderTransform.globalScale							= GameConstants.BONUS_REEL_SCALE;
			}

			// Each reel set gets its own new payline renderer.
			pReelSet.AttachPaylineRenderer(									GetPaylineRenderer());

			pReelSet.SetIsActive(											bStartSet);
			pReelSet.SetIsVisible(											bStartSet);
			pReelSet.SetDoBroadcastLineInfo(								bStartSet);

			pReelSet.Init();
			// The weapon wilds set starts on random positions after Init.
			if(reelSetID == GameConstants.FREESPINS_WEAPON_WILDS_SET_ID)
			{
				pReelSet.RandomizeReels();
			}
			pListReelSets.Add(												pReelSet);
		}

		/// <summary>
		/// Builds an HD payline renderer from the base asset map's payline and paybox drawables
		/// with 8-unit line thickness.
		/// </summary>
		private HydraPaylineRenderer								GetPaylineRenderer						()
		{
			HydraPaylineRendererHD 										pPLR									= new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);

			pPLR.SetPaylineThickness(									8.0f);
			return pPLR;
		}

		/// <summary>
		/// Sets up win celebration sounds per bucket and the custom count-up amounts; the manager
		/// must be an OriginalIPSlotCelebrations2015HD, or the cast yields null and the next call
		/// fails.
		/// </summary>
		public override void											InitCelebrations						()
		{
		base.InitCelebrations();
			// ClueConfidental hit frequencies are screwy, so in celebrations
			// you will see some custom win amount and sound playing
		float[] winAmounts												= { 500.0f, 
																			500.0f, 
																			3000.0f, 
																			3000.0f, 
																			3428.5f,  
																			3428.5f, 
																			6857.0f, 
																			13714.0f, 
																			13714.0f, 
																			27428.0f, 
																			27428.0f, 
																			14769.0f, 
																			29538.0f, 
																			59076.5f, 
																			59076.0f, 
																			41142.0f, 
																			82284.0f,
																			82284.0f };
		// Each sample bucket takes loop samples, optional stinger samples and a flag; the micro
		// and small buckets have no stinger and pass false.
		OriginalIPSlotCelebrationsSample pCustomBucketForOneXWin		= new OriginalIPSlotCelebrationsSample(new[] {assetMap_ClueConfidential.pSample_CLMicroPay}, null, false);
		OriginalIPSlotCelebrationsSample pCustomBucketForSmallWins		= new OriginalIPSlotCelebrationsSample(assetMap_ClueConfidential.pSamples_CLSmallPays, null, false);
		OriginalIPSlotCelebrationsSample pCustomBucketForMediumWins		= new OriginalIPSlotCelebrationsSample(assetMap_ClueConfidential.pSamples_CLCounterLoops, new[] { assetMap_ClueConfidential.pSample_CLStinger }, true);
		OriginalIPSlotCelebrationsSample pCustomBucketForLargeWins		= new OriginalIPSlotCelebrationsSample(new[] { assetMap_ClueConfidential.pSample_CLSmallJackLoop }, new[] { assetMap_ClueConfidential.pSample_CLSmallJackStinger }, true);
		OriginalIPSlotCelebrationsSample pCustomBucketForJumboWins		= new OriginalIPSlotCelebrationsSample(new[] { assetMap_ClueConfidential.pSample_CLLargeJackLoop }, new[] { assetMap_ClueConfidential.pSample_CLLargeJackStinger }, true);
		OriginalIPSlotCelebrations2015HD pSlotCelebrationManager2		= pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;

		pSlotCelebrationManager2.InitFreeSpinSamples(							assetMap_ClueConfidential.pSample_CLFreeSpinsMusicLoop, 
																				assetMap_ClueConfidential.pSample_CLFreeSpinsCounterLoop, 
																				assetMap_ClueConfidential.pSample_CLFreeSpinsCounterStinger);
		pSlotCelebrationManager2.AddCelebrationSample(					(int)OriginalIPBuckets2015HD.MICRO_WIN_ONLY, pCustomBucketForOneXWin);
		pSlotCelebrationManager2.AddCelebrationSample(					(int)OriginalIPBuckets2015HD.SMALL_WIN, pCustomBucketForSmallWins);
		pSlotCelebrationManager2.AddCelebrationSample(					(int)OriginalIPBuckets2015HD.MEDIUM_WIN, pCustomBucketForMediumWins);
		// Medium, big and large wins share one bucket; small and medium jackpots share the
		// small-jack bucket; large and jumbo jackpots share the large-jack bucket.
		pSlotCelebrationManager2.AddCelebrationSample(					(int)OriginalIPBuckets2015HD.BIG_WIN, pCustomBucketForMediumWins);
		pSlotCelebrationManager2.AddCelebrationSample(					(int)OriginalIPBuckets2015HD.LARGE_WIN, pCustomBucketForMediumWins);
		pSlotCelebrationManager2.AddCelebrationSample(					(int)OriginalIPBuckets2015HD.SMALL_JACKPOT_WIN, pCustomBucketForLargeWins);
		pSlotCelebrationManager2.AddCelebrationSample(					(int)OriginalIPBuckets2015HD.MEDIUM_JACKPOT_WIN, pCustomBucketForLargeWins);
		pSlotCelebrationManager2.AddCelebrationSample(					(int)OriginalIPBuckets2015HD.LARGE_JACKPOT_WIN, pCustomBucketForJumboWins);
		pSlotCelebrationManager2.AddCelebrationSample(					(int)OriginalIPBuckets2015HD.JUMBO_JACKPOT_WIN, pCustomBucketForJumboWins);
		pSlotCelebrationManager2.AddCelebrationVoiceSamples(			assetMap_OIPBase.pSample_CelebrationVoice[3]);
			
		// Passes the 18 win amounts above with null for the first argument, and the win meter
		// celebrations are turned off.
		pSlotCelebrationManager2.SetWinAmountsAndCountupDurations(	null, winAmounts);
		pSlotCelebrationManager2.SetWinMeterCelebrationsActive(			false);
		}

		/// <summary>
		/// Adds one paychart page sprite per help page composition and clears the paychart open
		/// sound.
		/// </summary>
		public override void											InitPaycharts							()
		{
		base.InitPaycharts();

		PhantomSprite pnkComps = null;
		
		int iPageNum = 0;
		
		for(iPageNum = 0; iPageNum < assetMap_ClueConfidential.pAEComps_HelpPages.Length; iPageNum++)
		{
			pnkComps = new PhantomSprite();
			pnkComps.CreateFromAnimatingAEComposition(assetMap_ClueConfidential.pAEComps_HelpPages[iPageNum]);
			
			m_pPaychartObject.AddPaychartPageSprite(pnkComps);
		}
		m_pPaychartObject.SetPaychartOpenSound(null);
		}
		#endregion

		#region "Phantom Assets Level Overrides"
		/// <summary>
		/// Creates every sprite from the asset map; reel set 0 must exist, since reel positions
		/// place the anticipation, fingerprint and wild-appear sprites.
		/// </summary>
		public override void											InitPhantomSprites							()
		{
		base.InitPhantomSprites();

		int i																= 0;
		int j																= 0;
		// Tally Dynamic Text Indecies
		int iSpinsTallyIndex												= 16;
		int iMoneyTallyIndex												= 21;

		// Layer widths from the first intro and outro compositions size the two font sprites, so
		// all transition variants are assumed to have the same tally layer width.
		float fSpinsTallyWidth												= assetMap_ClueConfidential.pAEComps_Trans_Intros[0][0].GetLayer(iSpinsTallyIndex).GetDrawWidth(); 
		float fMoneyTallyWidth												= assetMap_ClueConfidential.pAEComps_Trans_Outros[0][0].GetLayer(iMoneyTallyIndex).GetDrawWidth();

		HydraReelSet pReelSet												= GetReelSet(0);

		#region PhantomSprite Objects Instantiation

		pSprite_Intro														= PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ClueConfidential.pAEComp_Clue_IM_AECompData, pPoint_WorldMid, 1.0f);
		pSprite_IntroParticle												= PhantomSpriteFactory.CreateParticleSprite(assetMap_ClueConfidential.pParticle_IntroMovie, new PhantomPoint(), 1.0f, true); 
		// Puts the intro particle into the intro's GENERAL_INTRO_OVER_ID layer and lets attached
		// layers animate with the composition.
		pSprite_Intro.GetAEComp().ReplaceLayerWithPhantomSprite(			GameConstants.GENERAL_INTRO_OVER_ID, pSprite_IntroParticle, false);
		pSprite_Intro.GetAEComp().SetAttachedLayersToAnimateSimultaneously(	true);

		pSprite_ReelFrame 													= PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ClueConfidential.pAEComp_Clue_BGReels_AECompData, pPoint_WorldMid, 1.0f);
		pSprite_BGBackground												= PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ClueConfidential.pAEComp_BGBkg_AECompData, pPoint_WorldMid, 1.0f);
		pSprite_AmbientAnimation											= PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ClueConfidential.pAEComp_BG_Ambient_AECompData, pPoint_WorldMid, 1.0f);
		pSprite_AmbientParticle 											= PhantomSpriteFactory.CreateParticleSprite(assetMap_ClueConfidential.pParticle_BGAmbient, new PhantomPoint(), 1.0f, true);
		pSprite_AmbientAnimation.GetAEComp().ReplaceLayerWithPhantomSprite(	0, pSprite_AmbientParticle, false);
		pSprite_AmbientAnimation.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
		// The ambient animation starts at once and is never stopped here.
		pSprite_AmbientAnimation.StartAnimation();

		// Anticipation starts at the centre of the last reel of set 0; DoReelAnticipation moves it
		// to the anticipated reel.
		pSprite_Anticipation												= PhantomSpriteFactory.CreateParticleSprite(assetMap_ClueConfidential.pParticle_Anticipation, GetReelSet(0).GetClipRectForReel(GameConstants.NUMBER_OF_HYDRA_SLOT_REELS - 1).Center(), 1.0f, true);
		pSprite_Anticipation_Wheel											= PhantomSpriteFactory.CreateParticleSprite(assetMap_ClueConfidential.pParticle_Anticipation_Wheel, pPoint_WorldMid, 1.0f, true);
		pSprite_MagnifyingGlass												= PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ClueConfidential.pAEComp_Magnifier_Grow_AECompData, pPoint_OffScreen, 0.0f);
		pSprite_MagnifyObscure												= PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ClueConfidential.pAEComp_Magnifier_Obscure_AECompData, pPoint_WorldMid, 0.0f);
		pSprite_MagnifyLand													= PhantomSpriteFactory.CreateParticleSprite(assetMap_ClueConfidential.pParticle_Magnifier_Land, new PhantomPoint(), 1.0f, true);
		pSprite_SpinsFont													= PhantomSpriteFactory.CreateFontSprite(assetMap_ClueConfidential.pFont_SpinsFont, new PhantomPoint(), 1.0f, string.Empty, fSpinsTallyWidth);
		pSprite_TallyFont													= PhantomSpriteFactory.CreateFontSprite(assetMap_ClueConfidential.pFont_GameFont, new PhantomPoint(), 1.0f, string.Empty, fMoneyTallyWidth);

		pSprite_Wheel														= PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ClueConfidential.pAEComp_RoomWheel_AECompData, assetMap_ClueConfidential.pCoordLoader.GetMidPoint(GameConstants.WHEEL_CENTER_RECT_ID), 1.0f);
		// The wheel begins on its normal tile; UpdateWheelSpinBonus swaps in the blur tile while
		// spinning.
		pSprite_Wheel.SetCurrentTile(GameConstants.WHEEL_NORMAL_SYMBOL_ID);

		pSprite_BGWild														= PhantomSpriteFactory.CreateTextureSprite(assetMap_ClueConfidential.pTexture_BGWild, pPoint_OffScreen, 1.0f);
		pSprite_WeaponsWild													= PhantomSpriteFactory.CreateTextureSprite(assetMap_ClueConfidential.pTexture_WeaponsWild, pPoint_OffScreen, 1.0f);

		pSprite_TransOutParticle											= PhantomSpriteFactory.CreateParticleSprite(assetMap_ClueConfidential.pParticle_TransOut, new PhantomPoint(), 1.0f, true);

		#endregion


		#region PhantomSprite Arrays Instantiation

			#region Three Reel Free Spins Frames
		// One free-spin reel frame per free-spin type.
		for(i = 0; i < pSprites_FGReelFrames.Length; i++)
		{
			pSprites_FGReelFrames[i]										= PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ClueConfidential.pAEComps_Clue_FGReels[i], pPoint_WorldMid, 1.0f);
		}
			#endregion


			#region Transitions
		// For each free-spin type, builds the transition-in and transition-out parts; the shared
		// intro particle, spins font, outro particle and tally font are spliced into the same
		// layers of every part, so one SetText reaches them all.
		for(i = 0; i < pSprites_TransIn.Length; i++)
		{
			pSprites_TransIn[i]												= new PhantomSprite[GameConstants.NUMBER_OF_TRANS_SPRITES];
			pSprites_TransOut[i]											= new PhantomSprite[GameConstants.NUMBER_OF_TRANS_SPRITES];

			for (j = 0; j < GameConstants.NUMBER_OF_TRANS_SPRITES; j++) {
				pSprites_TransIn[i][j]									= PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ClueConfidential.pAEComps_Trans_Intros[i][j], pPoint_WorldMid, 0.0f);
				pSprites_TransIn[i][j].GetAEComp().ReplaceLayerWithPhantomSprite(GameConstants.GENERAL_INTRO_OVER_ID, pSprite_IntroParticle, false);
				pSprites_TransIn[i][j].GetAEComp().ReplaceLayerWithPhantomSprite(iSpinsTallyIndex, pSprite_SpinsFont, false);
				pSprites_TransIn[i][j].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

				pSprites_TransOut[i][j]									= PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ClueConfidential.pAEComps_Trans_Outros[i][j], pPoint_WorldMid, 0.0f);
				pSprites_TransOut[i][j].GetAEComp().ReplaceLayerWithPhantomSprite(GameConstants.GENERAL_INTRO_OVER_ID, pSprite_IntroParticle, false);
				pSprites_TransOut[i][j].GetAEComp().ReplaceLayerWithPhantomSprite(GameConstants.GENERAL_OUTRO_SPINS_ID, pSprite_TransOutParticle, false);
				pSprites_TransOut[i][j].GetAEComp().ReplaceLayerWithPhantomSprite(iMoneyTallyIndex, pSprite_TallyFont, false);
				pSprites_TransOut[i][j].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			}
		}
			#endregion


			#region Wheel Multipliers
		// Per multiplier: a texture for the wheel, a particle for the landed stop, and five pay
		// particles, one per reel.
		for(i = 0; i < pSprites_Multipliers.Length; i++)
		{
			pSprites_Multipliers[i]											= PhantomSpriteFactory.CreateTextureSprite(assetMap_ClueConfidential.pTextures_Multipliers[i], new PhantomPoint(), 1.0f);
			pSprites_MultiplierParticles[i]									= PhantomSpriteFactory.CreateParticleSprite(assetMap_ClueConfidential.pParticles_Multipliers[i], pPoint_WorldMid, 1.0f, true);
			pSprites_MultiplierPay[i]										= new PhantomSprite[5];
			
			for(j = 0; j < 5; j++)
			{
				// Each reel's pay particle gets its own clone, so effects on different reels run
				// independently.
				pSprites_MultiplierPay[i][j]								= PhantomSpriteFactory.CreateParticleSprite(assetMap_ClueConfidential.pParticles_MultiplierPay[i].Clone(), new PhantomPoint(), 1.0f, true);
			}
		}
			#endregion


			#region Paylines
		// Four effect types, one particle per reel, each a clone parked off-screen until moved to
		// a symbol.
		for(i = 0; i < 5; i++)
		{
			pSprites_APay[i]												= PhantomSpriteFactory.CreateParticleSprite(assetMap_ClueConfidential.pParticle_BGSymA_Pay.Clone(), pPoint_OffScreen, 1.0f, true);
			pSprites_WildPay[i]												= PhantomSpriteFactory.CreateParticleSprite(assetMap_ClueConfidential.pParticle_BGSymWILD_Pay.Clone(), pPoint_OffScreen, 1.0f, true);
			pSprites_BonusLand[i]											= PhantomSpriteFactory.CreateParticleSprite(assetMap_ClueConfidential.pParticle_BGSymBONUS_Land.Clone(), pPoint_OffScreen, 1.0f, true);
			pSprites_BonusPay[i]											= PhantomSpriteFactory.CreateParticleSprite(assetMap_ClueConfidential.pParticle_BGSymBONUS_Pay.Clone(), pPoint_OffScreen, 1.0f, true);
		}
			#endregion


			#region Fingerprint and Wild Appears
		// Fingerprint and wild-appear sprites sit at every base cell for rows 1 to 4; row 0 stays
		// null.
		for(i = 0; i < pSprites_Fingerprints.Length; i++)
		{
			pSprites_Fingerprints[i]										= new PhantomSprite[5];
			pSprites_WildAppear[i]											= new PhantomSprite[5];

			for(j = 1; j <= 4; j++)
			{
				pSprites_Fingerprints[i][j]									= PhantomSpriteFactory.CreateTextureSprite(assetMap_ClueConfidential.pTexture_Fingerprint, pReelSet.GetSymbolMidPosition(i, j), 0.0f);
				pSprites_WildAppear[i][j]									= PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ClueConfidential.pAEComp_Sym_WILDAppear_AECompData.Clone(), pReelSet.GetSymbolMidPosition(i, j), 0.0f);
			}
		}
			#endregion


		#endregion
        }

		/// <summary>
		/// Sets up state that needs the sprites and reel set 0, starts the intro, and builds the
		/// per-cell hit rects and sound flags.
		/// </summary>
		public override void InitPostAssetVariables															()
		{
			base.InitPostAssetVariables();
			int i															= 0;
			int j															= 0;
			HydraReelSet pReelSet												= GetReelSet(0);

			bPlayingIntro													= true;

			// Size of coordinate rect 6 becomes the unit for the tall bonus hit symbols in
			// SetWinningLinesForBonus.
			fSymbolWidth													= assetMap_ClueConfidential.pCoordLoader.GetRect(6).w;
			fSymbolHeight													= assetMap_ClueConfidential.pCoordLoader.GetRect(6).h;
			

			// Needs pSprite_Intro, so InitPhantomSprites must have run.
			InitGameIntro();
		
			for(i = 0; i < pRects_Symbols.Length; i++)
			{
				pRects_Symbols[i]											= new PhantomRect[5];
				bHasPlayedSound[i]											= new bool[5];

				for(j = 1; j <= 4; j++)
				{
					// Each hit rect is centred on the cell's mid position with the size of
					// coordinate rect 8; row 0 is left unset.
					pRects_Symbols[i][j]									= new PhantomRect().CreateRectFromCenterCoord(pReelSet.GetSymbolMidPosition(i, j).x, pReelSet.GetSymbolMidPosition(i, j).y, assetMap_ClueConfidential.pCoordLoader.GetRect(8).w, assetMap_ClueConfidential.pCoordLoader.GetRect(8).h);
					bHasPlayedSound[i][j]									= false;
				}
			}
		}

		#region Update Methods
		/// <summary>
		/// Advances every timer and sprite once per frame, including those not on screen, so queued
		/// fades and sounds keep time.
		/// </summary>
		public override void											UpdateGameObjects						()
		{
		base.UpdateGameObjects();

			
			// Timers
		pSprite_IntroTimer.Update();

		pSprite_MagnifyingGlassTimer.Update();

		pSprite_TransInABonusTimer.Update();
		pSprite_TransInBBonusTimer.Update();
		pSprite_TransOutABonusTimer.Update();
		pSprite_TransOutBBonusTimer.Update();

		pSprite_WeaponWildsBonusTimer.Update();

		pSprite_WheelBonusTimer.Update();
		pSprite_WheelShowBonusTimer.Update();
		pSprite_BlurTimer.Update();

		pSprite_SpinsFont.Update();
		pSprite_TallyFont.Update();

		pSprite_BGWild.Update();
		pSprite_WeaponsWild.Update();

		pSprite_IntroParticle.Update();
		pSprite_TransOutParticle.Update();
		
		// Runs only until the intro has been released.
		if(bShouldUpdateIntro)
		{
			UpdateGameIntro();
		}

		if(pSprite_Intro !=	null)
		{
			pSprite_Intro.Update();
		}

			// pickem update
		if(pb_Pickem != null)
		{
			pb_Pickem.Update();
		}

		pSprite_Sounds.Update();

		pSprite_Anticipation.Update();
		pSprite_Anticipation_Wheel.Update();
		pSprite_MagnifyObscure.Update();
		pSprite_MagnifyLand.Update();
		pSprite_MagnifyingGlass.Update();
		pSprite_Wheel.Update();


		pSprite_BGBackground.Update();
		pSprite_AmbientAnimation.Update();
		pSprite_AmbientParticle.Update();
		// Only the reel frame currently in use is updated.
		if(!IsDoingFreeSpins)
		{
			pSprite_ReelFrame.Update();
		}
		else
		{
			pSprites_FGReelFrames[iTypeOfFreeSpins].Update();
		}

		Update1DSpriteArray(pSprites_APay, 			0);
		Update1DSpriteArray(pSprites_WildPay,		0);
		Update1DSpriteArray(pSprites_BonusLand,		0);
		Update1DSpriteArray(pSprites_BonusPay,		0);

		// Row loop starts at 1 because index 0 of these arrays is null; the transition and
		// multiplier arrays are fully filled and start at 0.
		Update2DSpriteArray(pSprites_Fingerprints, 	0, 1);
		Update2DSpriteArray(pSprites_WildAppear, 	0, 1);
		Update2DSpriteArray(pSprites_TransIn, 		0, 0);
		Update2DSpriteArray(pSprites_TransOut, 		0, 0);

		Update1DSpriteArray(pSprites_Multipliers,	0);
		Update1DSpriteArray(pSprites_MultiplierParticles,	0);
		Update2DSpriteArray(pSprites_MultiplierPay,	0, 0);
		}
		#endregion

		#region Update and Draw Sprite Route Method
		/// <summary>
		/// Calls Update on each sprite from iIStart to the end; every entry in that range must be
		/// non-null.
		/// </summary>
		private void Update1DSpriteArray(PhantomSprite[] pSprite, int iIStart)
		{
			int i = 0;

			for(i = iIStart; i < pSprite.Length; i++)
			{
				pSprite[i].Update();
			}
		}

		/// <summary>
		/// Calls Update on each inner entry from iJStart, for each outer entry from iIStart.
		/// </summary>
		private void Update2DSpriteArray(PhantomSprite[][] pSprite, int iIStart, int iJStart)
		{
			int i = 0;
			int j = 0;

			for(i = iIStart; i < pSprite.Length; i++)
			{
				for(j = iJStart; j < pSprite[i].Length; j++)
				{
					pSprite[i][j].Update();
				}
			}
		}

		/// <summary>
		/// Draws each sprite from iIStart to the end, in array order.
		/// </summary>
		private void Draw1DSpriteArray(PhantomSprite[] pSprite, int iIStart)
		{
			int i = 0;

			for(i = iIStart; i < pSprite.Length; i++)
			{
				pSprite[i].Draw();
			}
		}

		/// <summary>
		/// Draws each inner entry from iJStart, for each outer entry from iIStart.
		/// </summary>
		private void Draw2DSpriteArray(PhantomSprite[][]pSprite, int iIStart, int iJStart)
		{
			int i = 0;
			int j = 0;
			
			for(i = iIStart; i < pSprite.Length; i++)
			{
				for(j = iJStart; j < pSprite[i].Length; j++)
				{
					pSprite[i][j].Draw();
				}
			}
		}

		/// <summary>
		/// Clears each sprite's queued actions before queueing the particle kill, so a start still
		/// waiting in the queue cannot fire after the kill.
		/// </summary>
		private void Kill1DSpriteArrayParticles(PhantomSprite[] pSprite, int iIStart, float fTime)
		{
			int i = 0;

			for(i = iIStart; i < pSprite.Length; i++)
			{
				pSprite[i].ClearActionsQueue();
				pSprite[i].QueueKillParticles(fTime);
			}
		}

		/// <summary>
		/// Same as the 1D version over every inner entry from iJStart.
		/// </summary>
		private void Kill2DSpriteArrayParticles(PhantomSprite[][]pSprite, int iIStart, int iJStart, float fTime)
		{
			int i = 0;
			int j = 0;
			
			for(i = iIStart; i < pSprite.Length; i++)
			{
				for(j = iJStart; j < pSprite[i].Length; j++)
				{
					pSprite[i][j].ClearActionsQueue();
					pSprite[i][j].QueueKillParticles(fTime);
				}
			}
		}
		#endregion

		#region Rendering Components
		public override void											RenderReelPlateLayer					()
		{
		base.RenderReelPlateLayer();

		pSprite_BGBackground.Draw();
		}

		/// <summary>
		/// In wheel free spins the wheel and the multiplier particles are drawn here, beneath the
		/// reel symbols.
		/// </summary>
		public override void											RenderPreSymbolLayer					()
		{
		base.RenderPreSymbolLayer();

		pSprite_AmbientAnimation.Draw();
		
		if(IsDoingFreeSpins && iTypeOfFreeSpins == 2)
		{
			pSprite_Wheel.Draw();
			Draw1DSpriteArray(pSprites_MultiplierParticles, 0);
		}
		}

		/// <summary>
		/// Replaces the base symbol pass with this loop; in weapon free spins the wild-appear
		/// sprites and frame 1 are drawn before each reel set renders, so they end up beneath the
		/// weapon symbols.
		/// </summary>
		public override void											RenderSymbolsLayer						()
		{
			for(int i = 0; i < pListReelSets.Size(); i++)
			{
				if (iTypeOfFreeSpins == 1 && IsDoingFreeSpins)
				{
					Draw2DSpriteArray(pSprites_WildAppear, 0, 1);
					pSprites_FGReelFrames[1].Draw();
				}

				pListReelSets[i].Render();
			}
		}

		/// <summary>
		/// Draws the reel frame (except in weapon free spins, whose frame is drawn in the symbol
		/// layer), the magnifier effects, the lens view and the wild-appear sprites.
		/// </summary>
		public override void											RenderSymbolOverlayLayer				()
		{
		base.RenderSymbolOverlayLayer();
		int i = 0;
		int j = 0;

		if(!IsDoingFreeSpins)
		{
			pSprite_ReelFrame.Draw();
		}
		else if(iTypeOfFreeSpins != 1)
		{
			pSprites_FGReelFrames[iTypeOfFreeSpins].Draw();
		}

		pSprite_MagnifyObscure.Draw();
		pSprite_MagnifyLand.Draw();

		// Inside the lens rect only, redraws the base symbols, the reel frame and the
		// fingerprints, so fingerprints show only under the lens.
		if(bDoingMagnifyingGlassBonus)
		{
			PhantomRect pRectMagnify									= new PhantomRect().CreateRectFromCenterCoord(pSprite_MagnifyingGlass.GetMidPosition().x, pSprite_MagnifyingGlass.GetMidPosition().y, assetMap_ClueConfidential.pCoordLoader.GetRect(GameConstants.MAGNIFY_GLASS_RECT_ID).w, assetMap_ClueConfidential.pCoordLoader.GetRect(GameConstants.MAGNIFY_GLASS_RECT_ID).h);

			DrawUtils.SetClipRect(pRectMagnify);

			#region Draw Symbols Behind Fingerprints
			for(i = 0; i < GameConstants.NUMBER_OF_HYDRA_SLOT_REELS; i++)
			{
				for(j = 1; j <= GameConstants.NUMBER_OF_FINGERPRINT_SLOTS; j++)
				{
					GetReelSet(0).GetHydraSymbolImage(i, j).Draw(null);
				}
			}

			pSprite_ReelFrame.Draw();
			
			Draw2DSpriteArray(pSprites_Fingerprints, 0, 1);
			#endregion

			DrawUtils.UnSetClipRect();

			// Hit box of 15 percent of the symbol size around the lens centre; for a 200 by 160
			// symbol it is 30 by 24. UpdateMagnifyingGlassBonus reads it.
			pRectMagnifyIntersect										= new PhantomRect().CreateRectFromCenterCoord(pSprite_MagnifyingGlass.GetMidPosition().x, pSprite_MagnifyingGlass.GetMidPosition().y, symbolRect.w * 0.15f, symbolRect.h * 0.15f);
		}

		// In the base game the wild-appear sprites sit above the symbols; in weapon free spins
		// RenderSymbolsLayer draws them underneath.
		if(!IsDoingFreeSpins)
		{
			Draw2DSpriteArray(pSprites_WildAppear, 0, 1);
		}

		pSprite_Anticipation.Draw();
		pSprite_Anticipation_Wheel.Draw();
		}

		public override void											RenderPaylineLayer						()
		{
			// Paylines are hidden while the pickem is shown.
			if (!bDoingPickEmBonus)
			{
				base.RenderPaylineLayer();
			}
        }

		public override void											RenderPaylineOverlayLayer				()
		{
		base.RenderPaylineOverlayLayer();

		Draw1DSpriteArray(pSprites_APay, 0);
		
		// Bonus land and pay particles are clipped to reel set 0's clip rect; A and wild pay
		// particles are drawn unclipped.
		DrawUtils.SetClipRect(GetReelSet(0).GetClipRect());

		Draw1DSpriteArray(pSprites_BonusLand, 0);
		Draw1DSpriteArray(pSprites_BonusPay, 0);

		DrawUtils.UnSetClipRect();
		
		Draw1DSpriteArray(pSprites_WildPay, 0);
		Draw2DSpriteArray(pSprites_MultiplierPay, 0, 0);
		}

		/// <summary>
		/// Intro and pickem are drawn only while they exist; the lens and transitions draw above
		/// everything else here.
		/// </summary>
		public override void											RenderGameOverlay						()
		{
		base.RenderGameOverlay();

		if (pSprite_Intro != null)
		{
			pSprite_Intro.Draw();
		}

			// pickem rendering
		if(pb_Pickem != null)
		{
			pb_Pickem.Draw();
		}

		pSprite_MagnifyingGlass.Draw();

		Draw2DSpriteArray(pSprites_TransIn, 0, 0);
		Draw2DSpriteArray(pSprites_TransOut, 0, 0);
		}
		#endregion
		#endregion

		#region Spin and Bonus Based Method Overrides

		/// <summary>
		/// Kills landing effects as each spin is cleaned up.
		/// </summary>
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			KillLandingParticlesAndAEComps(PhantomUtil.PhantomGetTimeMS());
		}

		/// <summary>
		/// Clears per-spin state before each spin: bonus count, multiplier, weapon stop sound,
		/// anticipation, the A-symbol person, wheel layers and leftover particles.
		/// </summary>
		protected override void ResetSpinBasedVariables										()
		{
		base.ResetSpinBasedVariables();
		

		int i																= 0;
		int j																= 0;
		
		float fTime															= PhantomUtil.PhantomGetTimeMS();

		m_bDoingAnticipation												= false;
		// The first spin also ends any intro gating of the music.
		bPlayingIntro														= false;
				
					// reset landing tally
		iBonusCount = 0;
					// reset multiplier
		iMultiplier															= -1;
					// reset reel stop sound
		bPlayedWeaponReelStop												= false;


		// Except during people free spins (reel set 1), slot 1 of the active set's symbol array
		// gets a new person.
		if(GetAppropriateReelSetID() != 1)
		{
					// randomize person
			iRandPersonForASymbol											= SDRandomSingleton.Instance.IntRange(0, GameConstants.NUMBER_OF_PERSON_SYMBOLS);
			// A repeat of the last person is bumped to the next index, wrapping to 0, so two spins
			// in a row never show the same person.
			if(iLastPersonForASymbol		== iRandPersonForASymbol) { iRandPersonForASymbol = (iRandPersonForASymbol + 1) % GameConstants.NUMBER_OF_PERSON_SYMBOLS; } // double secure randomness so consequtive persons aren't the same
			iLastPersonForASymbol											= iRandPersonForASymbol;

			pSymbols[GetAppropriateReelSetID()][1]							= pSymbols_ASymbolPeople[iLastPersonForASymbol];
		}

		// In wheel free spins each spin shows the wheel's central piece and hides the frame halves
		// again; InitWheelBonus flips them when the wheel lands.
		if(IsDoingFreeSpins && iTypeOfFreeSpins == 2)
		{
			pSprite_Wheel.GetAEComp().SetLayerDisabled(						GameConstants.WHEEL_CENTRAL_PIECE_ID, false);
			pSprites_FGReelFrames[2].GetAEComp().SetLayerDisabled(GameConstants.TOP_HALF_ID, true);
			pSprites_FGReelFrames[2].GetAEComp().SetLayerDisabled(GameConstants.BOTTOM_HALF_ID, true);
		}
					// kill particles
		KillPayParticlesAndAEComps(fTime);
		KillLandingParticlesAndAEComps(fTime);

		// In weapon free spins reel set 4 is made visible again (InitWeaponWildsBonus hid it) and
		// the previous spin's wild-appear sprites are faded out.
		if (IsDoingFreeSpins && iTypeOfFreeSpins == 1)
		{
				GetReelSet(4).SetIsVisible(true);
				for (i = 0; i < GameConstants.NUMBER_OF_HYDRA_SLOT_REELS; i++) {
					for (j = 1; j <= 4; j++) {
						pSprites_WildAppear[i][j].SetFadeLevel(0.0f);
					}
				}
		}
		}

		/// <summary>
		/// Stops pay effects; in wheel free spins it also kills the particle for iLastWheelStop,
		/// which must be a valid multiplier index by then.
		/// </summary>
		private void KillPayParticlesAndAEComps(float fTime)
		{
			Kill1DSpriteArrayParticles(pSprites_APay, 0, fTime);
			Kill1DSpriteArrayParticles(pSprites_WildPay, 0, fTime);
			Kill1DSpriteArrayParticles(pSprites_BonusPay, 0, fTime);

			if(iTypeOfFreeSpins == 2 && IsDoingFreeSpins)
			{
				pSprites_MultiplierParticles[iLastWheelStop].QueueKillParticles(fTime);
				Kill2DSpriteArrayParticles(pSprites_MultiplierPay, 0, 0, fTime);
			}
		}

		/// <summary>
		/// Stops bonus landing and magnifier landing particles at the given time.
		/// </summary>
		private void KillLandingParticlesAndAEComps(float fTime)
		{
			Kill1DSpriteArrayParticles(pSprites_BonusLand, 0, fTime);

			pSprite_MagnifyLand.ClearActionsQueue();
			pSprite_MagnifyLand.QueueKillParticles(fTime);
		}
		#endregion

		#region Reel Spin Route Methods
		/// <summary>
		/// Runs as each reel lands. It plays bonus and magnifier landing effects, the weapon stop
		/// sound and anticipation, then stops the next reel, so reels land one after another.
		/// </summary>
		public override void							HandleReelLandedEvent					(int reelSetID, int reelID)
		{
			base.HandleReelLandedEvent(reelSetID, reelID);
			int i															= 0;

			float fTime														= PhantomUtil.PhantomGetTimeMS();
			HydraReelSet pReelSet											= GetReelSet(reelSetID);

			bool bIsLastReel												= reelID + 1 >= pReelSet.GetNumberOfReels();

			// Bonus landings are shown only on reels that divide evenly by ODD_REEL_MOD, and on
			// the later of those reels only if enough bonuses landed earlier, so a landing is
			// shown only while the trigger is still possible.
			if(reelID % GameConstants.ODD_REEL_MOD == 0)
			{
				if(reelID != GameConstants.FIRST_ODD_REEL || iBonusCount != 0)
				{
					if(reelID != GameConstants.SECOND_ODD_REEL || iBonusCount >= GameConstants.FIRST_ODD_REEL)
					{
						// Counts both halves of the tall bonus symbol; a reel showing either half
						// counts once, since the row loop breaks after the first.
						if ((pReelSet.GetNumberOfSymbolsOnReel(reelID, GameConstants.BONUS_TOP_SYMBOL_ID) + pReelSet.GetNumberOfSymbolsOnReel(reelID, GameConstants.BONUS_BOTTOM_SYMBOL_ID)) > 0)
						{
							#region bonus symbol keyframe	
							for (i = 1; i <= pReelSet.GetNumberOfVisibleRowsForReel(reelID); i++)
							{
								if (IsBonusSymbol(pReelSet.GetSymbolImageIndex(reelID, i)))
								{
									// The effect is centred on the lower half: a top piece at row
									// i puts it at row i+1, a bottom piece at row i.
									if(IsBonusTopSymbol(pReelSet.GetSymbolImageIndex(reelID, i)))
									{
										pSprites_BonusLand[reelID].SetMidPosition(	pReelSet.GetSymbolMidPosition(reelID, i+1));
										pSprites_BonusPay[reelID].SetMidPosition(	pReelSet.GetSymbolMidPosition(reelID, i+1));
									}
									else if(IsBonusBottomSymbol(pReelSet.GetSymbolImageIndex(reelID, i)))
									{
										pSprites_BonusLand[reelID].SetMidPosition(	pReelSet.GetSymbolMidPosition(reelID, i));
										pSprites_BonusPay[reelID].SetMidPosition(	pReelSet.GetSymbolMidPosition(reelID, i));								
									}

									pSprites_BonusLand[reelID].QueueStartAnimation(	fTime + GameConstants.LAND_ANIM_START_DELAY);
									// The landing sound is picked by the running count, so the
									// second bonus plays the second sample.
									pSprite_Sounds.QueuePlaySound(					fTime + GameConstants.LAND_SOUND_START_DELAY, assetMap_ClueConfidential.pSamples_CLBonusTrigs[iBonusCount]);
									iBonusCount++;

									break;
								}
							}
							#endregion
						}
					}
				}
			}

			#region magnifying glass keyframe
			// The magnifier landing effect plays only for a magnifying glass symbol on
			// MAGNIFYING_GLASS_FLASH_REEL, at the first such row.
			if (reelID == GameConstants.MAGNIFYING_GLASS_FLASH_REEL && pReelSet.GetNumberOfSymbolsOnReel(reelID, GameConstants.MAGNIFYING_GLASS_SYM_ID) > 0)
			{
				for (i = 1; i <= pReelSet.GetNumberOfVisibleRowsForReel(reelID); i++)
				{
					if (IsMagnifyingGlassSymbol(pReelSet.GetSymbolImageIndex(reelID, i)))
					{
						pSprite_MagnifyLand.SetMidPosition(						pReelSet.GetSymbolMidPosition(reelID, i));									
						
						pSprite_MagnifyLand.QueueStartAnimation(				fTime + GameConstants.LAND_ANIM_START_DELAY);
						pSprite_Sounds.QueuePlaySound(							fTime + GameConstants.LAND_SOUND_START_DELAY, assetMap_ClueConfidential.pSample_CLMagnifyingGlassTrig);

						break;
					}
				}
			}
			#endregion
			#region reel stop sound
			// On the weapon set, the first weapon symbol that lands on any reel plays the big stop
			// sound once per spin.
			if(reelSetID == GameConstants.FREESPINS_WEAPON_WILDS_SET_ID)
			{
				for(i = 1; i <= pReelSet.GetNumberOfVisibleRowsForReel(reelID); i++)
				{
					if(IsWeaponSymbol(pReelSet.GetSymbolImageIndex(reelID, i)) && !bPlayedWeaponReelStop)
					{
						pSprite_Sounds.QueuePlaySound(						fTime + GameConstants.LAND_SOUND_START_DELAY, assetMap_ClueConfidential.pSample_CLBigReelStop);
						bPlayedWeaponReelStop								= true;
					}
				}

			}
			#endregion

			// When the bonus count equals FIRST_ODD_REEL after reel 3 lands, reel 4 gets the
			// anticipation spin.
			if(iBonusCount == GameConstants.FIRST_ODD_REEL && reelID == 3)
			{
				DoReelAnticipation(reelID + 1);
			}

			// Stops the next reel at once unless anticipation is running or this is the weapon
			// set; during anticipation DoReelAnticipation has already asked that reel to stop
			// after REEL_ANTICIPATION_LENGTH.
			if(!bIsLastReel && !m_bDoingAnticipation && reelSetID != GameConstants.FREESPINS_WEAPON_WILDS_SET_ID)
			{
				pReelSet.StopReel(										reelID + 1, 0.0f);
			}

			if (bIsLastReel)
			{
				// In weapon free spins, when the main set's last reel lands, reel set 4 starts
				// stopping from reel 0 with a 500 delay.
				if(pListReelSets.At(4).GetIsActive() && IsDoingFreeSpins && iTypeOfFreeSpins == 1)
				{
					pListReelSets.At(4).StopReel(0, 500.0f);
				}

				// remove anticipation icon
				pSprite_Anticipation.SetMidPosition(							pPoint_OffScreen);
				pSprite_Sounds.QueueStopSound(									fTime, assetMap_ClueConfidential.pSample_CLAnticipation);
			}
		}

		/// <summary>
		/// Stops every active reel set that allows it; the weapon wilds set (matched by list
		/// position) stops with no delay, the others with m_fSkillStopDelay.
		/// </summary>
		public override void										DoSkillStop								()
		{
		HydraReelSet pReelSet											= null;
			if (!OkayToDoSkillStop())
			{
				return;
			}
			// stop (skill-stopped) reel set
			for(int i = 0; i < pListReelSets.Size(); i++)
			{
				pReelSet												= pListReelSets.At(i);

				if (pReelSet != null)
				{
					if (pReelSet.GetIsActive() && pReelSet.OkayToDoSkillStop())
					{
						m_bDoingSkillStop								= true;

						if(i != GameConstants.FREESPINS_WEAPON_WILDS_SET_ID)
						{
							pReelSet.DoSkillStop(m_fSkillStopDelay);	
						}
						else
						{
							pReelSet.DoSkillStop(0.0f);
						}
					}
				}
			}
		}

		/// <summary>
		/// Shows the anticipation effect on iReel of the active set and delays that reel's stop by
		/// REEL_ANTICIPATION_LENGTH; m_bDoingAnticipation then keeps HandleReelLandedEvent from
		/// stopping reels early.
		/// </summary>
		private void											DoReelAnticipation						(int iReel)
		{
			// if skill stop is occurring, do not trigger anticipation
            if (m_bDoingSkillStop)
            {
                return;
            }

            float fTime													        = PhantomUtil.PhantomGetTimeMS();


            m_bDoingAnticipation										        = true;

            // display anticipation on correct reel
            pSprite_Anticipation.SetMidPosition(GetReelSet(GetAppropriateReelSetID()).GetClipRectForReel(iReel).Center());
            pSprite_Anticipation.QueueStartAnimation(									fTime);

            // start the anticipation spin immediately
			GetReelSet(GetAppropriateReelSetID()).StopReel(iReel, GameConstants.REEL_ANTICIPATION_LENGTH);

			// Slam the anticipation sound
			pSprite_Sounds.QueuePlaySound(fTime, assetMap_ClueConfidential.pSample_CLAnticipation);
		}
		#endregion

		#region Showing Winning Line Methods

		/// <summary>
		/// Plays effects for the winning line being shown: the wheel multiplier particle in wheel
		/// free spins, symbol pay particles for payline wins, and bonus pay particles for
		/// specific-symbol wins.
		/// </summary>
		protected override void												HandleShowWinningLine					(SlotEvent e)
		{
		base.HandleShowWinningLine(e);
		
		int i															= 0;
		int reelSetID													= GetAppropriateReelSetID();
		int[] shape														= null;

		float time														= PhantomUtil.PhantomGetTimeMS();

		SlotEventShowWinningLine pShowWinningLineEvent					= e as SlotEventShowWinningLine;
		SlotSymbolPosition slotSymPos									= null;

		HydraReelSet setToShow											= GetReelSet(reelSetID);

		WinningLineInfo lineInfo										= pShowWinningLineEvent.winningLines.At(pShowWinningLineEvent.currentShowingIndex);

		#region multiplier payline particle
		// Restarts the landed multiplier's particle for each shown line, lasting
		// MULTIPLIER_PERSIST_LENGTH.
		if(iTypeOfFreeSpins == 2 && IsDoingFreeSpins)
		{
			pSprites_MultiplierParticles[iLastWheelStop].QueueStartAnimation(time);
			pSprites_MultiplierParticles[iLastWheelStop].QueueStopAnimation(time + GameConstants.MULTIPLIER_PERSIST_LENGTH);
		}
		#endregion

		if (lineInfo.winningLineType == WinningLineTypes.ON_PAYLINE)
		{
			#region regular and/or multiplier particles
			// The payline shape gives the row for each reel, so the winning symbols are at (i,
			// shape[i]) for the first winningSymbolCount reels.
			shape													= setToShow.GetPaylineShape(lineInfo.paylineIndex);

			for (i = 0; i < lineInfo.winningSymbolCount; i++)
			{
				slotSymPos											= new SlotSymbolPosition(i, shape[i]);
				if(iTypeOfFreeSpins == 2 && IsDoingFreeSpins)
				{
					Play1DPayParticles(time, pSprites_MultiplierPay[iLastWheelStop], slotSymPos, setToShow);
				}

				// A symbols and suspect symbols share the A pay particle; wilds get their own;
				// other symbols get no particle.
				if (IsASymbol(setToShow.GetHydraSymbolImage(slotSymPos.reel,slotSymPos.row).GetIndex()))
				{
					Play1DPayParticles(							time, pSprites_APay, slotSymPos, setToShow);
				}
				else if(IsWildSymbol(setToShow.GetHydraSymbolImage(slotSymPos.reel,slotSymPos.row).GetIndex()))
				{
					Play1DPayParticles(							time, pSprites_WildPay, slotSymPos, setToShow);
				}
				else if(IsSuspectSymbol(setToShow.GetHydraSymbolImage(slotSymPos.reel,slotSymPos.row).GetIndex()))
				{
					Play1DPayParticles(							time, pSprites_APay, slotSymPos, setToShow);
				}
			}
			#endregion
		}

		// For bonus wins, each symbol of interest lights the bonus pay particle on its reel,
		// already placed there by HandleReelLandedEvent.
		if (lineInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
		{
			#region fingerprint payline particle
			for (i = 0; i < lineInfo.winningSymbolCount; i++)
			{
				slotSymPos											= lineInfo.symbolsOfInterest[i];

				pSprites_BonusPay[slotSymPos.reel].QueueStartAnimation(						time);
				pSprites_BonusPay[slotSymPos.reel].QueueStopAnimation(						time + GameConstants.LAND_ANIM_PLAY_LENGTH);
			}
			#endregion			
		}		
		}

		/// <summary>
		/// Reel set 0 outside free spins, otherwise the set for the current free-spin type.
		/// </summary>
		protected int									GetAppropriateReelSetID							()
		{
			int iReelSetID												= 0;
			if(IsDoingFreeSpins)
			{
				iReelSetID												= GetReelSetIDBasedOnTypeOfFreeSpins();

			}
			return iReelSetID;
		}

		/// <summary>
		/// Maps free-spin type 0, 1, 2 to reel sets 1, 2, 3; any other type gives -1.
		/// </summary>
		private int										GetReelSetIDBasedOnTypeOfFreeSpins						()
		{
			int iReelSetID												= -1;

			switch(iTypeOfFreeSpins)
			{
				case 0:
					iReelSetID											= 1;
					break;
				case 1:
					iReelSetID											= 2;
					break;
				case 2:
					iReelSetID											= 3;
					break;
			}
			return iReelSetID;
		}

		/// <summary>
		/// Moves the reel's particle to the winning symbol and plays it for SYM_PLAY_LENGTH; one
		/// particle per reel, so a second call on the same reel moves it.
		/// </summary>
		private void Play1DPayParticles(float fTime, PhantomSprite[] pSprites, SlotSymbolPosition ssp, HydraReelSet pSet)
		{
			pSprites[ssp.reel].SetMidPosition(	pSet.GetHydraSymbolImage(ssp.reel, ssp.row).GetMidPosition());
			pSprites[ssp.reel].QueueStartAnimation(	fTime);
			pSprites[ssp.reel].QueueStopAnimation(	fTime + GameConstants.SYM_PLAY_LENGTH);
		}

		public override void										ClearWinningLines						()
		{
		base.ClearWinningLines();

		// Clearing winning lines also kills their pay particles.
		KillPayParticlesAndAEComps(PhantomUtil.PhantomGetTimeMS());
		}
		#endregion

		#region Developer Cheat Window Methods
			
			#region All Reel Based Media Cheat Window Creation

		/// <summary>
		/// Adds this game's cheat buttons; each label button is followed by a
		/// GetLastCustomButtonIndex call so its handler can rewrite that label, and the FakeCheat
		/// buttons have no effect.
		/// </summary>
		protected override void InitCheatWindow												()
		{
		base.InitCheatWindow();

		GenerateFreeSpinsCheat();
		pCheatWindow.AddCustomCheat("A Symbols", 			CheatASymbol, 			true);
		pCheatWindow.AddCustomCheat("Suspect Symbols", 		CheatSuspectSymbol, 	true);
		pCheatWindow.AddCustomCheat("Cheat Pickem", 		CheatPickem, 			true);
		// Label shows the current forced pickem prize, or "Random" for -1.
		pCheatWindow.AddCustomCheat(GetPickemPrize(		 	((ClueConfidentialMathModel)mathModel).CHEAT_iPrizeToWin), CheatShowWhichPickem, true);
		iCheatPickem										= pCheatWindow.GetLastCustomButtonIndex();
		pCheatWindow.AddCustomCheat("Set Pickem to Random",	CheatSetPickemToRandom, true);
		pCheatWindow.AddCustomCheat("Wild Symbols", 		CheatWildSymbol, 		true);
		pCheatWindow.AddCustomCheat("Fake Cheat 1", 		FakeCheat, 				true);
		pCheatWindow.AddCustomCheat("Fake Cheat 2", 		FakeCheat, 				true);
		pCheatWindow.AddCustomCheat("Cheat Free Spins", 	CheatFreeSpins, 		true);
		pCheatWindow.AddCustomCheat(((ClueConfidentialMathModel)mathModel).CHEAT_numFreeSpins == -1 ? "Random" : ((ClueConfidentialMathModel)mathModel).CHEAT_numFreeSpins.ToString(), CheatShowNumberOfFreeSpins, true);
		iCheatNumberOfFreeSpins								= pCheatWindow.GetLastCustomButtonIndex();
		pCheatWindow.AddCustomCheat("Set Free Spins to Random", CheatFreeSpinsToRandom, true);
		pCheatWindow.AddCustomCheat("Magnifying Glass", 	CheatMagnifyinGlassSymbol, 	true);
		pCheatWindow.AddCustomCheat("Cheat Wilds", 			CheatWilds, 			true);
		pCheatWindow.AddCustomCheat(((ClueConfidentialMathModel)mathModel).CHEAT_numRandomWilds == -1 ? "Random" : ((ClueConfidentialMathModel)mathModel).CHEAT_numRandomWilds.ToString(), CheatShowNumberOfWilds, true);
		iCheatWilds											= pCheatWindow.GetLastCustomButtonIndex();
		pCheatWindow.AddCustomCheat("Set Wilds to Random", 	CheatWildsToRandom, 	true);
		pCheatWindow.AddCustomCheat("Set Free Spins to 1", 	CheatKillFreeSpins, 	true);
		pCheatWindow.AddCustomCheat("Cheat Wheel", 			CheatWheel, 			true);
		pCheatWindow.AddCustomCheat(((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier == -1 ? "Random" : ((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier.ToString(), CheatShowWheelMultiplier, true);
		iCheatWheel											= pCheatWindow.GetLastCustomButtonIndex();
		pCheatWindow.AddCustomCheat("Set Multiplier to Random", CheatMultiplierToRandom, true);
		pCheatWindow.AddCustomCheat("Fake Cheat 3", 		FakeCheat, 				true);
		pCheatWindow.AddCustomCheat("Cheat Magnifying Glass Pattern", CheatMagnifyingGlassPattern, true);
		pCheatWindow.AddCustomCheat(CHEAT_iMaginifyingGlassPattern == -1 ? "Random" : CHEAT_iMaginifyingGlassPattern.ToString(), CheatShowMagnifyingGlassPattern, true);
		iCheatMagnifyingGlassPattern						= pCheatWindow.GetLastCustomButtonIndex();

		}

		/// <summary>
		/// For each reel set, builds one reel stop per reel that lands BONUS_TOP_SYMBOL_ID and
		/// hands the table to the free spins cheat.
		/// </summary>
		private void GenerateFreeSpinsCheat()
		{
			int i														= 0;

			int[][][] freeSpinCheat										= new int[GameConstants.NUMBER_OF_HYDRA_SLOT_REELSETS][][];

			for (int k = 0; k < GameConstants.NUMBER_OF_HYDRA_SLOT_REELSETS; k++)
			{
				freeSpinCheat[k]										= new int[GameConstants.NUMBER_OF_HYDRA_SLOT_REELS][];

				for(i = 0; i < GameConstants.NUMBER_OF_HYDRA_SLOT_REELS; i++)
				{
					freeSpinCheat[k][i]									= new int[1];
					freeSpinCheat[k][i][0]								= GetReelSet(k).GetReel(i).GetRandomReelStopForDesiredLandingSymbol(GameConstants.BONUS_TOP_SYMBOL_ID);
				}
			}

			pCheatWindow.ActivateFreeSpinCheat(								freeSpinCheat);
		}

		/// <summary>
		/// Sets each reel of the active set to a random stop that lands the A symbol and marks the
		/// reels as cheated; the three methods below do the same for suspect, wild and magnifying
		/// glass symbols.
		/// </summary>
		private void CheatASymbol																(ButtonEvent e)
		{
			int i;
			int[][] reelStops											= new int[GameConstants.NUMBER_OF_HYDRA_SLOT_REELS][];
			HydraReelSet pReelSet										= GetReelSet(GetAppropriateReelSetID());

			// get reel stops
			for (i = 0; i < pReelSet.GetNumberOfReels(); i++)
			{
				reelStops[i]											= new int[GameConstants.ARRAY_LENGTH_OF_ONE];
				reelStops[i][GameConstants.FIRST_ARRAY_INDEX]			= pReelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol((int)ClueConfidentialSlotSymbol.GENERIC_A);
				pReelSet.GetReel(i).SetReelPosition(					reelStops[i][GameConstants.FIRST_ARRAY_INDEX]);
			}

			pReelSet.CheatAllReels(reelStops);
			pReelSet.SetReelsToCheat();
		}

		private void CheatSuspectSymbol															(ButtonEvent e)
		{
			int i;
			int[][] reelStops											= new int[GameConstants.NUMBER_OF_HYDRA_SLOT_REELS][];
			HydraReelSet pReelSet										= GetReelSet(GetAppropriateReelSetID());

			// get reel stops
			for (i = 0; i < pReelSet.GetNumberOfReels(); i++)
			{
				reelStops[i]											= new int[GameConstants.ARRAY_LENGTH_OF_ONE];
				reelStops[i][GameConstants.FIRST_ARRAY_INDEX]			= pReelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(GameConstants.SUSPECT_SYM_ID);
				pReelSet.GetReel(i).SetReelPosition(					reelStops[i][GameConstants.FIRST_ARRAY_INDEX]);
			}

			pReelSet.CheatAllReels(reelStops);
			pReelSet.SetReelsToCheat();
		}

		private void CheatWildSymbol																(ButtonEvent e)
		{
			int i;
			int[][] reelStops											= new int[GameConstants.NUMBER_OF_HYDRA_SLOT_REELS][];
			HydraReelSet pReelSet										= GetReelSet(GetAppropriateReelSetID());

			// get reel stops
			for (i = 0; i < pReelSet.GetNumberOfReels(); i++)
			{
				reelStops[i]											= new int[GameConstants.ARRAY_LENGTH_OF_ONE];
				reelStops[i][GameConstants.FIRST_ARRAY_INDEX]			= pReelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(GameConstants.WILD_SYM_ID);
				pReelSet.GetReel(i).SetReelPosition(					reelStops[i][GameConstants.FIRST_ARRAY_INDEX]);
			}

			pReelSet.CheatAllReels(reelStops);
			pReelSet.SetReelsToCheat();
			}

		private void CheatMagnifyinGlassSymbol																(ButtonEvent e)
		{
			int i;
			int[][] reelStops											= new int[GameConstants.NUMBER_OF_HYDRA_SLOT_REELS][];
			HydraReelSet pReelSet										= GetReelSet(GetAppropriateReelSetID());

			// get reel stops
			for (i = 0; i < pReelSet.GetNumberOfReels(); i++)
			{
				reelStops[i]											= new int[GameConstants.ARRAY_LENGTH_OF_ONE];
				reelStops[i][GameConstants.FIRST_ARRAY_INDEX]			= pReelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(GameConstants.MAGNIFYING_GLASS_SYM_ID);
				pReelSet.GetReel(i).SetReelPosition(					reelStops[i][GameConstants.FIRST_ARRAY_INDEX]);
			}

			pReelSet.CheatAllReels(reelStops);
			pReelSet.SetReelsToCheat();
			}

			#endregion
			#region Custom Cheat Windows For This Game

		/// <summary>
		/// Steps the forced prize: from -1 it jumps to the first pickem state, then counts up, and
		/// reaching PICKEM_NOTHING wraps back to -1 (Random).
		/// </summary>
		private void CheatPickem																(ButtonEvent e)
		{
			((ClueConfidentialMathModel)mathModel).CHEAT_iPrizeToWin++;
				if (((ClueConfidentialMathModel)mathModel).CHEAT_iPrizeToWin == 0) 
				{ 
					((ClueConfidentialMathModel)mathModel).CHEAT_iPrizeToWin = (int)PickemStates.PICKEM_0_Green;                
				}
				else if (((ClueConfidentialMathModel)mathModel).CHEAT_iPrizeToWin == (int)PickemStates.PICKEM_NOTHING)
				{
					((ClueConfidentialMathModel)mathModel).CHEAT_iPrizeToWin = -1;
				}	
			pCheatWindow.SetCheatText(iCheatPickem, GetPickemPrize(((ClueConfidentialMathModel)mathModel).CHEAT_iPrizeToWin));
		}

		private void CheatShowWhichPickem(ButtonEvent e)
		{
			// do nothing
		}

		/// <summary>
		/// Label text for a pickem state; -1 and any unlisted value read "Random".
		/// </summary>
		private string GetPickemPrize(int iChoice) 
		{
			switch(iChoice)
			{
				default:                                          return "Random";
				case -1:										  return "Random";
				case (int)PickemStates.PICKEM_0_Green:            return "Green";
				case (int)PickemStates.PICKEM_1_Mustard:          return "Mustard";
				case (int)PickemStates.PICKEM_2_Peacock:          return "Peacock";
				case (int)PickemStates.PICKEM_3_Plum:             return "Plum";
				case (int)PickemStates.PICKEM_4_Scarlet:          return "Scarlet";
				case (int)PickemStates.PICKEM_5_White:            return "White";
				case (int)PickemStates.PICKEM_6_Wrench:           return "Wrench";
				case (int)PickemStates.PICKEM_7_Gun:              return "Gun";
				case (int)PickemStates.PICKEM_8_Candlestick:      return "Candlestick";
				case (int)PickemStates.PICKEM_9_Pipe:             return "Pipe";
				case (int)PickemStates.PICKEM_10_Rope:            return "Rope";
				case (int)PickemStates.PICKEM_11_Knife:           return "Knife";
				case (int)PickemStates.PICKEM_15_Dining:          return "Dining";
				case (int)PickemStates.PICKEM_17_Kitchen:         return "Kitchen";
				case (int)PickemStates.PICKEM_16_Hall:            return "Hall";
				case (int)PickemStates.PICKEM_12_Ballroom:        return "Ballroom";
				case (int)PickemStates.PICKEM_18_Library:         return "Library";
				case (int)PickemStates.PICKEM_13_Billiard:        return "Billiard";
				case (int)PickemStates.PICKEM_19_Lounge:          return "Lounge";
				case (int)PickemStates.PICKEM_20_Study:           return "Study";
				case (int)PickemStates.PICKEM_14_Conservatory:    return "Conservatory";
			}
		}

		private void CheatSetPickemToRandom(ButtonEvent e)
		{
			((ClueConfidentialMathModel)mathModel).CHEAT_iPrizeToWin = -1; 
			pCheatWindow.SetCheatText(iCheatPickem, GetPickemPrize(((ClueConfidentialMathModel)mathModel).CHEAT_iPrizeToWin));
		}

		/// <summary>
		/// Cycles the forced free spin count: Random, then 5 up to 20, then Random again when it
		/// reaches 21.
		/// </summary>
		private void CheatFreeSpins																(ButtonEvent e)
		{
			((ClueConfidentialMathModel)mathModel).CHEAT_numFreeSpins++;
				if (((ClueConfidentialMathModel)mathModel).CHEAT_numFreeSpins == 0) 
				{ 
					((ClueConfidentialMathModel)mathModel).CHEAT_numFreeSpins = 5; 
				}
				else if(((ClueConfidentialMathModel)mathModel).CHEAT_numFreeSpins == 21)
				{
					((ClueConfidentialMathModel)mathModel).CHEAT_numFreeSpins = -1;				
				}
			pCheatWindow.SetCheatText(iCheatNumberOfFreeSpins, ((ClueConfidentialMathModel)mathModel).CHEAT_numFreeSpins == -1 ? "Random" : ((ClueConfidentialMathModel)mathModel).CHEAT_numFreeSpins.ToString());
		}

		private void CheatShowNumberOfFreeSpins									(ButtonEvent e)
		{
			// do nothing
		}

		private void CheatFreeSpinsToRandom(ButtonEvent e)
		{
			((ClueConfidentialMathModel)mathModel).CHEAT_numFreeSpins = -1;
			pCheatWindow.SetCheatText(iCheatNumberOfFreeSpins, ((ClueConfidentialMathModel)mathModel).CHEAT_numFreeSpins == -1 ? "Random" : ((ClueConfidentialMathModel)mathModel).CHEAT_numFreeSpins.ToString());
		}

		/// <summary>
		/// Cycles the forced wild count the same way: Random, 5 to 20, then Random.
		/// </summary>
		private void CheatWilds																(ButtonEvent e)
		{
		 ((ClueConfidentialMathModel)mathModel).CHEAT_numRandomWilds++;
				if (((ClueConfidentialMathModel)mathModel).CHEAT_numRandomWilds == 0) 
				{ 
					((ClueConfidentialMathModel)mathModel).CHEAT_numRandomWilds = 5; 
				}
				else if(((ClueConfidentialMathModel)mathModel).CHEAT_numRandomWilds == 21)
				{
					((ClueConfidentialMathModel)mathModel).CHEAT_numRandomWilds = -1;				
				}
			pCheatWindow.SetCheatText(iCheatWilds, ((ClueConfidentialMathModel)mathModel).CHEAT_numRandomWilds == -1 ? "Random" : ((ClueConfidentialMathModel)mathModel).CHEAT_numRandomWilds.ToString());
		}

		private void CheatShowNumberOfWilds										(ButtonEvent e)
		{
			// do nothing
		}

		private void CheatWildsToRandom(ButtonEvent e)
		{
		((ClueConfidentialMathModel)mathModel).CHEAT_numRandomWilds = -1;
			pCheatWindow.SetCheatText(iCheatWilds, ((ClueConfidentialMathModel)mathModel).CHEAT_numRandomWilds == -1 ? "Random" : ((ClueConfidentialMathModel)mathModel).CHEAT_numRandomWilds.ToString());
		}

		/// <summary>
		/// Cycles the forced wheel multiplier through Random, 2, 3, 4, 5, 8, 10, 15, 25, 50, then
		/// Random; for example 5 steps to 6, which becomes 8. These are the values GetWheelStop
		/// handles.
		/// </summary>
		private void CheatWheel																(ButtonEvent e)
		{
		((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier++;
					if (((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier == 0) 
					{ 
					((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier = 2; 
				}
				else if(((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier == 6)
				{
					((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier = 8;
				}
				else if(((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier == 9)
				{
					((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier = 10;
				}
				else if(((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier == 11)
				{
					((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier = 15;
				}
				else if(((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier == 16)
				{
					((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier = 25;
				}
				else if(((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier == 26)
				{
					((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier = 50;
				}
				else if(((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier == 51)
				{
					((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier = -1;				
				}

			pCheatWindow.SetCheatText(iCheatWheel, ((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier == -1 ? "Random" : ((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier.ToString());
		}

		private void CheatShowWheelMultiplier												(ButtonEvent e)
		{
			// do nothing
		}

		private void CheatMultiplierToRandom												(ButtonEvent e)
		{
			((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier = -1;
			pCheatWindow.SetCheatText(iCheatWheel, ((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier == -1 ? "Random" : ((ClueConfidentialMathModel)mathModel).CHEAT_iWheelMultiplier.ToString());
		}

		/// <summary>
		/// Cuts the free spins left to 1 while free spins are running and some remain.
		/// </summary>
		private void CheatKillFreeSpins														(ButtonEvent e)
		{
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins > 0) 
			{
				SetNumberOfFreeSpins(1);
			}
		}

		private void FakeCheat (ButtonEvent e){}

		/// <summary>
		/// Cycles the forced lens pattern -1 (Random), 0 to 6, then back to -1 when it reaches 7.
		/// </summary>
		private void CheatMagnifyingGlassPattern(ButtonEvent e)
		{
		CHEAT_iMaginifyingGlassPattern++;
			if(CHEAT_iMaginifyingGlassPattern == 7)
			{
				CHEAT_iMaginifyingGlassPattern							= -1;
			}

        pCheatWindow.SetCheatText(iCheatMagnifyingGlassPattern, CHEAT_iMaginifyingGlassPattern == -1 ? "Random" : CHEAT_iMaginifyingGlassPattern.ToString());
		}

		private void CheatShowMagnifyingGlassPattern(ButtonEvent e)
		{
		// do nothing
		}

		/// <summary>
		/// When reels are dragged by the cheat in weapon free spins, reel set 4 is shown again and
		/// the wild-appear sprites hidden, as ResetSpinBasedVariables does at a spin start.
		/// </summary>
		protected override void												HandleDraggingReels						(PhantomPoint mousePos)
		{
		base.HandleDraggingReels(mousePos);

			if(bIsCheatingReels && IsDoingFreeSpins)
			{
				if(iTypeOfFreeSpins == 1)
				{
					if(!GetReelSet(4).GetIsVisible())
					{
								GetReelSet(4).SetIsVisible(true);
							for (int i = 0; i < GameConstants.NUMBER_OF_HYDRA_SLOT_REELS; i++)
							{
								for (int j = 1; j <= 4; j++)
								{
									pSprites_WildAppear[i][j].SetFadeLevel(0.0f);
								}
							}
					}
				}
			}
		}
			#endregion
		#endregion

		#region Sample Methods Overrides

		/// <summary>
		/// Each paychart action plays the button press sound after the base handling.
		/// </summary>
		public override void																HandleOpenPaycharts				()
		{
			base.HandleOpenPaycharts();

			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}

		public override void																HandleClosePaycharts			(SlotEvent e)
		{
			base.HandleClosePaycharts(e);

			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}

		public override void																HandleNextPaychart				(SlotEvent e)
		{
			base.HandleNextPaychart(e);

			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}

		public override void																HandlePreviousPaychart			(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);

			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}

		/// <summary>
		/// InitGameIntro times the intro by this sample's length.
		/// </summary>
		public override PhantomSample														GetIntroMusic					()
		{
			return assetMap_ClueConfidential.pSample_CLIntro;
		}

		public override PhantomSample														GetStoryboardMusicSample		()
		{
			return assetMap_ClueConfidential.pSample_CLStoryboard;
		}

        public override PhantomSample GetAmbientStoryboardMusicSample()
        {
			return assetMap_ClueConfidential.pSample_CLStoryboardAmb;

        }
		#endregion

		#region Transition Overrides

		/// <summary>
		/// The built-in free-spin fades last zero time; the TransIn and TransOut bonuses handle the
		/// transitions instead.
		/// </summary>
		public override float												GetTransitionIntoFreeSpinsFadeDuration	()
		{
			return 0.0f; // No Transition
		}

		protected override float											GetTransitionOutOfBonusRoundDuration	()
		{
			return 0.0f; // No Transition
		}

		protected override float											GetTransitionOutOfFreeSpinModeDuration	()
		{
			return 0.0f; // No Transition
		}

		protected override float											GetTransitionOutOfFreeSpinsFadeDuration	()
		{
			return 0.0f; // No Transition
		}
		#endregion

		#region Intro Video Methods
		/// <summary>
		/// Blocks input and starts the intro after GENERAL_INTRO_START_DELAY; its particle stops
		/// when the composition ends, and the timer runs for the intro music's length.
		/// </summary>
		private void InitGameIntro																()
		{
			float fTime													= PhantomUtil.PhantomGetTimeMS();

			// Disable input until intro ends
			SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
			pSprite_Intro.QueueStartAnimation(							fTime + GameConstants.GENERAL_INTRO_START_DELAY);
			pSprite_IntroParticle.QueueStopAnimation(					fTime + pSprite_Intro.GetAEComp().GetAnimationDuration());

			pSprite_IntroTimer.QueueDummyAction(						fTime, assetMap_ClueConfidential.pSample_CLIntro.GetSampleLength());
		}

		/// <summary>
		/// Each frame, a click or the end of the timer ends the intro: music starts, input returns,
		/// and the intro sprite and its composition data are released.
		/// </summary>
		private void UpdateGameIntro															()
		{
			bIntroClickedThrough										= PhantomUtil.IsMouseButtonUp();
			if (pSprite_IntroTimer.ActionsComplete() || bIntroClickedThrough)
			{
				// A click-through leaves bPlayingIntro true, so bIntroClickedThrough stays set
				// during StartAmbientAndStoryboardMusic to pass its gate, with a 150 fade, then is
				// cleared.
				if (bIntroClickedThrough)
				{
					StartAmbientAndStoryboardMusic(150.0f);
					bIntroClickedThrough = false;
				}
				else
				{
					bPlayingIntro = false;
					StartAmbientAndStoryboardMusic(fInitialAmbientFadeInTime);
				}
				SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
				GetIntroMusic().SetFadeOut(250.0f);
				pSprite_Intro.SetFadeLevel(0.0f);
				pSprite_Intro.nullPointers();
				pSprite_Intro = null;
				assetMap_ClueConfidential.pAEComp_Clue_IM_AECompData.ResetData();
				bShouldUpdateIntro = false;
			}
		}

		/// <summary>
		/// Music starts only after the intro or during a click-through.
		/// </summary>
		protected override void StartAmbientAndStoryboardMusic(float fFadeInTime)
		{
			if (!bPlayingIntro || bIntroClickedThrough)
			{
				base.StartAmbientAndStoryboardMusic(fFadeInTime);
			}
		}
		#endregion

		#region Y Coordinate For The Top Of The Dashboard
		/// <summary>
		/// Top of the dashboard is the height of coordinate rect 0.
		/// </summary>
		public override float							GetYCoordForTheTopOfDashboard						()
		{
			PhantomRect pSecurityFillRect				= assetMap_ClueConfidential.pCoordLoader.GetRect(0); return pSecurityFillRect.h;
		}
		#endregion

		#region Pre-Pay and Post-Pay Route Method Overrides
		/// <summary>
		/// Queues bonuses for the landed spin in this order: magnifying glass and pickem in the
		/// base game; weapon wilds in weapon free spins; the wheel spin then the wheel landing in
		/// wheel free spins when reel set 3 has dummy paylines.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);

				if(ShouldMagnifyingGlassBonusTrigger() && !IsDoingFreeSpins)
				{
					AddMagnifyingGlassBonusToQueue(theQueue);
				}

				if(ShouldPickemBonusTrigger() && !IsDoingFreeSpins)
				{
					// A pickem trigger queues the whole chain: pickem, transition in part A, free
					// spins (holding transition in part B), then transition out part B.
					AddPickemBonusToQueue(theQueue);
					AddTransInABonusToQueue(theQueue);
					AddFreeSpinsBonusToQueue(theQueue);
					AddTransOutBBonusToQueue(theQueue);
				}

				if(ShouldWeaponsWildTrigger() && IsDoingFreeSpins && iTypeOfFreeSpins == 1) {	AddWeaponWildsBonusToQueue(theQueue);	}

				if(!GetReelSet(3).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins).IsEmpty()
					&& iTypeOfFreeSpins == GameConstants.FREESPINS_WHEEL_SET_INDEX && IsDoingFreeSpins){	
					AddWheelSpinBonusToQueue(theQueue);
					AddWheelBonusToQueue(theQueue);
				}
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);

			// Once free spins run out, transition out part A is queued after the payout.
			if(IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
			{
				AddTransOutABonusToQueue(theQueue);
			}
		}

			#region Magnifying Glass Bonus
		/// <summary>
		/// Looks only at reel 2 of the base set and records the first visible row holding a
		/// magnifying glass in iMagnifyingGlassRow, which the lens path starts from.
		/// </summary>
		private bool ShouldMagnifyingGlassBonusTrigger			()
		{
			int iReel											= 2;

			int i												= 0;

			HydraReelSet pReelSet								= GetReelSet(0);

			bool bShouldHAppen									= false;

			for (i = 1; i <= pReelSet.GetNumberOfVisibleRowsForReel(iReel); i++)
			{
				if (IsMagnifyingGlassSymbol(pReelSet.GetSymbolImageIndex(iReel, i)))
				{
					iMagnifyingGlassRow							= i;
					bShouldHAppen								= true;
					break;
				}
			}
			return bShouldHAppen;
		}

		private void AddMagnifyingGlassBonusToQueue       (PhantomArrayList<BonusInformation> theQueue)
		{
				BonusInformation magnifyingGlassBonus			= new BonusInformation();
				magnifyingGlassBonus.eTaskType					= BonusRoundTasks.BONUS;
				magnifyingGlassBonus.iUniqueID					= GameConstants.MAGNIFYING_GLASS_BONUS_ID;
				magnifyingGlassBonus.fTimeToShowTriggered		= GameConstants.ZERO_TIME;
				magnifyingGlassBonus.fTimeToTransitionOutOf		= GameConstants.ZERO_TIME;
				magnifyingGlassBonus.bNeedsToShowPaylineInfo	= false;
				magnifyingGlassBonus.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;
				AddBonusToQueue(                                magnifyingGlassBonus, theQueue);
		}
		#endregion

			#region Pickem Bonus
		/// <summary>
		/// Counts reels 0, ODD_REEL_MOD, 2×ODD_REEL_MOD and so on that show at least one bonus
		/// piece; the pickem triggers only when that count equals PICKEM_HANDDRUM_THRESHOLD
		/// exactly.
		/// </summary>
		private bool ShouldPickemBonusTrigger					()
		{
			int iReel											= 0;

			int i												= 0;
			int iNumHandDrumsOnReel								= 0;

			HydraReelSet pReelSet								= GetReelSet(0);

			bool bShouldHAppen									= false;

			for (iReel = 0; iReel < GameConstants.NUMBER_OF_HYDRA_SLOT_REELS; iReel += GameConstants.ODD_REEL_MOD)
			{
				for (i = 1; i <= pReelSet.GetNumberOfVisibleRowsForReel(iReel); i++)
				{
					if (IsBonusSymbol(pReelSet.GetSymbolImageIndex(iReel, i)))
					{
						iNumHandDrumsOnReel++;
						break;
					}
				}
			}

			if (iNumHandDrumsOnReel == GameConstants.PICKEM_HANDDRUM_THRESHOLD) { bShouldHAppen = true; }

			return bShouldHAppen;

		}

		private void AddPickemBonusToQueue						(PhantomArrayList<BonusInformation> theQueue)
		{
				BonusInformation pickemBonus					= new BonusInformation();
				pickemBonus.eTaskType							= BonusRoundTasks.BONUS;
				pickemBonus.iUniqueID							= GameConstants.PICK_EM_BONUS_ID;
				// With insta spins the triggered display gets zero time.
				pickemBonus.fTimeToShowTriggered				= bInstaSpinsEnabled ? GameConstants.ZERO_TIME : GameConstants.FEATURE_TRIGGERED_FOR_DURATION;
				pickemBonus.fTimeToTransitionOutOf				= GameConstants.ZERO_TIME;
				pickemBonus.bNeedsToShowPaylineInfo				= false;
				pickemBonus.line.winningLineType				= WinningLineTypes.SPECIFIC_SYMBOLS;
				// Adds the bonus symbols of the active reel set as this entry's symbols of
				// interest.
				SetWinningLinesForBonus(                        pickemBonus, GetReelSet(GetAppropriateReelSetID()));
				AddBonusToQueue(                                pickemBonus, theQueue);
		}
		#endregion
		#region Trans In A Bonus
		private void AddTransInABonusToQueue                    (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transInA							= new BonusInformation();
			transInA.bNeedsToShowPaylineInfo					= false;
			transInA.eTaskType									= BonusRoundTasks.BONUS;
			transInA.iUniqueID									= GameConstants.TRANS_IN_A_BONUS_ID;
			transInA.fTimeToShowTriggered						= GameConstants.ZERO_TIME;
			transInA.fTimeToTransitionOutOf						= GameConstants.ZERO_TIME;
			transInA.line.winningLineType						= WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(                                    transInA, theQueue);
		}
		#endregion
		#region Trans In B Bonus
		private void AddTransInBBonusToQueue                    (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transInB							= new BonusInformation();
			transInB.eTaskType									= BonusRoundTasks.BONUS;
			transInB.iUniqueID									= GameConstants.TRANS_IN_B_BONUS_ID;
			transInB.fTimeToShowTriggered						= GameConstants.ZERO_TIME;
			transInB.fTimeToTransitionOutOf						= GameConstants.ZERO_TIME;
			transInB.bNeedsToShowPaylineInfo					= false;
			transInB.line.winningLineType						= WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(                                    transInB, theQueue);
		}
		#endregion
		#region Free Spins Overall Bonus
		/// <summary>
		/// The free spins entry runs transition in part B from its own payout task queue; the spin
		/// count set here is only the minimum, and InitTransInBBonus sets the real count.
		/// </summary>
		private void AddFreeSpinsBonusToQueue					(PhantomArrayList<BonusInformation> theQueue)
		{
				BonusInformation calibrateFreeSpinsBonus		= new BonusInformation();
				calibrateFreeSpinsBonus.bNeedsToShowPaylineInfo = true;
				calibrateFreeSpinsBonus.bNeedToShowTriggeredText= true;
				calibrateFreeSpinsBonus.eTaskType				= BonusRoundTasks.FREE_SPINS;
				calibrateFreeSpinsBonus.iUniqueID				= GameConstants.FEATURE_OVERALL_ID;
				calibrateFreeSpinsBonus.fTimeToShowTriggered	= GameConstants.ZERO_TIME;
				calibrateFreeSpinsBonus.fTimeToTransitionOutOf	= GameConstants.ZERO_TIME;
				calibrateFreeSpinsBonus.m_bUsePayoutTaskQueue	= true;
				calibrateFreeSpinsBonus.iFreeSpinCount			= GameConstants.FREESPINS_MINIMUM;
				calibrateFreeSpinsBonus.line.winningLineType	= WinningLineTypes.SPECIFIC_SYMBOLS;
				AddTransInBBonusToQueue(                        calibrateFreeSpinsBonus.m_TaskQueue);
				SetWinningLinesForBonus(                        calibrateFreeSpinsBonus, GetReelSet(GetAppropriateReelSetID()));
				AddBonusToQueue(                                calibrateFreeSpinsBonus, theQueue);
		}
		#endregion
		#region Trans Out A Bonus
		private void AddTransOutABonusToQueue                   (PhantomArrayList<BonusInformation> theQueue)
		{
				BonusInformation transOutA						= new BonusInformation();
				transOutA.eTaskType								= BonusRoundTasks.BONUS;
				transOutA.iUniqueID								= GameConstants.TRANS_OUT_A_BONUS_ID;
				transOutA.fTimeToShowTriggered					= GameConstants.ZERO_TIME;
				transOutA.fTimeToTransitionOutOf				= GameConstants.ZERO_TIME;
				transOutA.bNeedsToShowPaylineInfo				= false;
				AddBonusToQueue(                                transOutA, theQueue);
		}
		#endregion
		#region Trans Out B Bonus
		private void AddTransOutBBonusToQueue                   (PhantomArrayList<BonusInformation> theQueue)
		{
				BonusInformation transOutB						= new BonusInformation();
				transOutB.eTaskType								= BonusRoundTasks.BONUS;
				transOutB.iUniqueID								= GameConstants.TRANS_OUT_B_BONUS_ID;
				transOutB.fTimeToShowTriggered					= GameConstants.ZERO_TIME;
				transOutB.fTimeToTransitionOutOf				= GameConstants.ZERO_TIME;
				transOutB.bNeedsToShowPaylineInfo				= false;
				AddBonusToQueue(                                transOutB, theQueue);
		}
		#endregion
		#region Weapon Wilds Bonus
		/// <summary>
		/// True when any visible cell of reel set 4 holds a weapon symbol; stops at the first one.
		/// </summary>
		private bool ShouldWeaponsWildTrigger()
		{
			int iReel											= 0;

			int i												= 0;

			HydraReelSet pReelSet								= GetReelSet(4);

			bool bShouldHAppen									= false;

			for (iReel = 0; iReel < GameConstants.NUMBER_OF_HYDRA_SLOT_REELS; iReel++)
			{
				for (i = 1; i <= pReelSet.GetNumberOfVisibleRowsForReel(iReel); i++)
				{
					if (IsWeaponSymbol(pReelSet.GetSymbolImageIndex(iReel, i)))
					{
						bShouldHAppen								= true;
						break;
					}
				}

				if(bShouldHAppen)
				{
					break;
				}
			}
			return bShouldHAppen;
		}

		private void AddWeaponWildsBonusToQueue                 (PhantomArrayList<BonusInformation> theQueue)
		{
				BonusInformation pChibiTanksWildsBonus			= new BonusInformation();
				pChibiTanksWildsBonus.eTaskType					= BonusRoundTasks.BONUS;
				pChibiTanksWildsBonus.iUniqueID					= GameConstants.WEAPON_WILDS_BONUS_ID;
				pChibiTanksWildsBonus.fTimeToShowTriggered		= GameConstants.ZERO_TIME;
				pChibiTanksWildsBonus.fTimeToTransitionOutOf	= GameConstants.ZERO_TIME;
				pChibiTanksWildsBonus.bNeedsToShowPaylineInfo	= false;
				pChibiTanksWildsBonus.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;
				AddBonusToQueue(                                pChibiTanksWildsBonus, theQueue);
		}
		#endregion
		#region Wheel Bonus Round And Wheel Spin Round
		private void                                            AddWheelSpinBonusToQueue				(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation wheelSpinBonus							= new BonusInformation();
			wheelSpinBonus.eTaskType								= BonusRoundTasks.BONUS;
			wheelSpinBonus.iUniqueID								= GameConstants.SPIN_ROOM_BONUS_ID;
			wheelSpinBonus.fTimeToShowTriggered						= GameConstants.ZERO_TIME;
			wheelSpinBonus.fTimeToTransitionOutOf					= GameConstants.ZERO_TIME;
			wheelSpinBonus.bNeedsToShowPaylineInfo					= false;
			wheelSpinBonus.line.winningLineType						= WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(                                        wheelSpinBonus, theQueue);
		}

		private void AddWheelBonusToQueue							(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation wheelBonus								= new BonusInformation();
			wheelBonus.eTaskType									= BonusRoundTasks.BONUS;
			wheelBonus.iUniqueID									= GameConstants.ROOM_WHEEL_BONUS_ID;
			wheelBonus.fTimeToShowTriggered							= GameConstants.ZERO_TIME;
			wheelBonus.fTimeToTransitionOutOf						= GameConstants.ZERO_TIME;
			wheelBonus.bNeedsToShowPaylineInfo						= false;
			wheelBonus.line.winningLineType							= WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(                                        wheelBonus, theQueue);
            }
			#endregion
			#region Win Showing On Reel Set Methods
		
		/// <summary>
		/// Builds the bonus line: one symbol of interest per reel with a bonus piece, using a
		/// double-height hit symbol unless the piece sits cut at the reel edge, and adds it as a
		/// winning line when payline info is to be shown.
		/// </summary>
		private void									SetWinningLinesForBonus								(BonusInformation pBonusInfo, HydraReelSet pSet)
		{
			int iReel													= 0;
			int iRow													= 0;
								
			var list													= new PhantomArrayList<HydraSymbol>();

			for(iReel = 0; iReel < pSet.GetNumberOfReels(); iReel++)
			{
				if((pSet.GetNumberOfSymbolsOnReel(iReel, GameConstants.BONUS_TOP_SYMBOL_ID) + pSet.GetNumberOfSymbolsOnReel(iReel, GameConstants.BONUS_BOTTOM_SYMBOL_ID)) > 0)
				{
					HydraSymbol symbolToAdd								= GetBonusSymbolOnReel(pSet, iReel);
					iRow												= symbolToAdd.SymbolPosition.row; 

					// With insta spins every bonus symbol is recorded at row 1.
					if (bInstaSpinsEnabled){ iRow = 1;}

					// A bottom piece in row SYM_ROW or a top piece in row SYMS_PER_REEL uses the
					// piece itself; other pieces get a tall hit symbol of twice the symbol height.
					if(!(iRow == GameConstants.SYM_ROW && symbolToAdd.GetIndex() == GameConstants.BONUS_BOTTOM_SYMBOL_ID) &&
					   !(iRow == GameConstants.SYMS_PER_REEL && symbolToAdd.GetIndex() == GameConstants.BONUS_TOP_SYMBOL_ID))
					{
						HydraSymbol tallHydraSym						= new HydraSymbol(GameConstants.BONUS_TOP_SYMBOL_ID, null, fSymbolWidth, fSymbolHeight * 2);
						// The tall symbol is shifted half a symbol toward the other half: up for a
						// top piece, down for a bottom one; with a height of 200 it is 400 tall,
						// moved 100.
						tallHydraSym.SetMidPosition(symbolToAdd.GetMidPosition().Add(new PhantomPoint(0.0f, symbolToAdd.GetIndex() == GameConstants.BONUS_TOP_SYMBOL_ID ? fSymbolHeight / 2.0f : -fSymbolHeight / 2.0f)));
						list.Add(tallHydraSym);
					}
					else
					{
						list.Add(symbolToAdd);
					}

					pBonusInfo.line.AddSymbolOfInterest(iReel, iRow);
				}
			}
            // Symbol count is the number of reels with a bonus, and the paybox colour is (253,
            // 140, 0) over 255 with full alpha.
            pBonusInfo.line.winningSymbolCount					= list.Size(); 
			pBonusInfo.line.SetSymbolsInPayline(					list);         
			pBonusInfo.line.payboxColor							= new PhantomColor(0xfd / 255.0f, 0x8c / 255.0f, 0x00 / 255.0f, 1); 
            pBonusInfo.line.iReelSet							= pSet.GetReelSetID();

            if(pBonusInfo.bNeedsToShowPaylineInfo)
            {
			    pSet.AddWinningLine(pBonusInfo.line);
            }
		}

		// gets first bonus symbol on reel
		private HydraSymbol								GetBonusSymbolOnReel			(HydraReelSet pSet, int iReelID)
		{
			int iRow										= 0;

			for (iRow = 1; iRow <= pSet.GetNumberOfVisibleRowsForReel(iReelID); iRow++)
			{
				HydraSymbol pSymbol							= pSet.GetHydraSymbolImage(iReelID, iRow);

				if (IsBonusSymbol(pSymbol.GetIndex()))
				{
					return pSymbol;
				}
			}
			return null;
		}
		#endregion
		#region Reel Set Calibrations and Bonuses
		/// <summary>
		/// Hides and stops reel set 0 and switches on the free-spin set for the current type on
		/// random positions; weapon free spins (set 2) also show reel set 4, without broadcasting
		/// its lines.
		/// </summary>
		public override void CalibrateFreeSpins																	()
		{
			base.                                                               CalibrateFreeSpins();

			HydraReelSet pBaseReelSet											= GetReelSet(0);
			HydraReelSet pFreeSpinsReelSet										= GetReelSet(GetReelSetIDBasedOnTypeOfFreeSpins());
			HydraReelSet pBonusSevensReelSet									= GetReelSet(4);

            pBaseReelSet.SetIsActive(											false);
            pBaseReelSet.SetIsVisible(											false);
            pBaseReelSet.SetDoBroadcastLineInfo(								false);
            pBaseReelSet.EndPaylineCycle(										false);


            pFreeSpinsReelSet.RandomizeReels();
			pFreeSpinsReelSet.SetIsActive(										true);
            pFreeSpinsReelSet.SetIsVisible(										true);
            pFreeSpinsReelSet.SetDoBroadcastLineInfo(							true);

			if (GetReelSetIDBasedOnTypeOfFreeSpins() == 2) 
			{
				pBonusSevensReelSet.RandomizeReels();
                pBonusSevensReelSet.SetIsActive(								true);
                pBonusSevensReelSet.SetIsVisible(								true);
                pBonusSevensReelSet.SetDoBroadcastLineInfo(						false);
            }
		}

		/// <summary>
		/// Switches back to reel set 0 and ends the free-spin set's payline cycle; it reads
		/// iTypeOfFreeSpins, so that must still hold the type of the free spins that just ended.
		/// </summary>
		public override void CalibrateNormalSpins																()
		{
			base.CalibrateNormalSpins();

			HydraReelSet pBaseReelSet									= GetReelSet(0);
			HydraReelSet pFreeSpinsReelSet								= GetReelSet(GetReelSetIDBasedOnTypeOfFreeSpins());
			HydraReelSet pBonusSevensReelSet							= GetReelSet(4);

            pBaseReelSet.SetIsActive(									true);
            pBaseReelSet.SetIsVisible(									true);
			pBaseReelSet.SetDoBroadcastLineInfo(						true);

            pFreeSpinsReelSet.SetIsActive(								false);
            pFreeSpinsReelSet.SetIsVisible(								false);
            pFreeSpinsReelSet.SetDoBroadcastLineInfo(					false);
            pFreeSpinsReelSet.EndPaylineCycle(							true);


			if (GetReelSetIDBasedOnTypeOfFreeSpins() == 2) 
			{
				pBonusSevensReelSet.RandomizeReels();
                pBonusSevensReelSet.SetIsActive(						false);
                pBonusSevensReelSet.SetIsVisible(						false);
                pBonusSevensReelSet.SetDoBroadcastLineInfo(				false);
            }
		}

		/// <summary>
		/// Starts the queued bonus by its ID; other IDs go to the base class.
		/// </summary>
		public override void InitBonus																			()
		{
			switch(GetCurrentBonusID())
			{
				default: base.InitBonus(); break;
				case GameConstants.MAGNIFYING_GLASS_BONUS_ID:			InitMagnifyingGlassBonus();	break;
				case GameConstants.PICK_EM_BONUS_ID:					InitPickemBonus();			break;
				case GameConstants.TRANS_IN_A_BONUS_ID:					InitTransInABonus();		break;
				case GameConstants.TRANS_IN_B_BONUS_ID:					InitTransInBBonus();		break;
				case GameConstants.TRANS_OUT_A_BONUS_ID:				InitTransOutABonus();		break;
				case GameConstants.TRANS_OUT_B_BONUS_ID:				InitTransOutBBonus();		break;
				case GameConstants.WEAPON_WILDS_BONUS_ID:				InitWeaponWildsBonus();		break;
				case GameConstants.SPIN_ROOM_BONUS_ID:					InitWheelSpinBonus();		break;
				case GameConstants.ROOM_WHEEL_BONUS_ID:					InitWheelBonus();			break;
			}
		}

		#region Bonus Triggered
		// play bonus triggered sound
		public override void InitBonusTriggered																	()
		{
			float fTime													= PhantomUtil.PhantomGetTimeMS();

			int    iCurrentBonus										= GetCurrentBonusID();

			switch(iCurrentBonus)
			{
				default:
				    base.InitBonusTriggered();
				    break;
				// pickem
				case GameConstants.PICK_EM_BONUS_ID:

					if (!bInstaSpinsEnabled) 
					{
						StopAmbientAndStoryboardMusic(150);
						pSprite_Sounds.QueuePlaySound(fTime, assetMap_ClueConfidential.pSample_CLBonus);
					
						PlayBonusTriggeredParticle();
					}
					break;
			}
		}
		#endregion

		/// <summary>
		/// Advances the current bonus each frame; each game bonus calls CheckPayoutStatus itself
		/// when done.
		/// </summary>
		public override void UpdateBonus																			()
		{
			switch(GetCurrentBonusID())
			{
				default : base.UpdateBonus();					break;
				case GameConstants.MAGNIFYING_GLASS_BONUS_ID:	UpdateMagnifyingGlassBonus();	break;
				case GameConstants.PICK_EM_BONUS_ID:			UpdatePickemBonus();			break;
				case GameConstants.TRANS_IN_A_BONUS_ID:			UpdateTransInABonus();			break;
				case GameConstants.TRANS_IN_B_BONUS_ID:			UpdateTransInBBonus();			break;
				case GameConstants.TRANS_OUT_A_BONUS_ID:		UpdateTransOutABonus();			break;
				case GameConstants.TRANS_OUT_B_BONUS_ID:		UpdateTransOutBBonus();			break;
				case GameConstants.WEAPON_WILDS_BONUS_ID:		UpdateWeaponWildsBonus();		break;
				case GameConstants.SPIN_ROOM_BONUS_ID:			UpdateWheelSpinBonus();			break;
				case GameConstants.ROOM_WHEEL_BONUS_ID:			UpdateWheelBonus();				break;
			}
		}

		/// <summary>
		/// Plays the bonus pay particle on each reel of the active set that shows a bonus piece,
		/// once per reel.
		/// </summary>
		private void PlayBonusTriggeredParticle()
		{
			int   iReel													= 0;
			int   iRow													= 0;
   
			float fTime													= PhantomUtil.PhantomGetTimeMS();

			HydraReelSet pReelSet										= GetReelSet(GetAppropriateReelSetID());

			for(iReel = 0; iReel < pReelSet.GetNumberOfReels(); iReel++)
			{
				for(iRow = 1; iRow <= pReelSet.GetNumberOfVisibleRowsForReel(iReel); iRow++)
				{
					if (IsBonusSymbol(pReelSet.GetHydraSymbolImage(iReel,iRow).GetIndex()))
					{
						pSprites_BonusPay[iReel].QueueStartAnimation(				fTime);
						pSprites_BonusPay[iReel].QueueStopAnimation(				fTime + GameConstants.LAND_ANIM_PLAY_LENGTH);	       
						break;
					}
				}
			}
		}
		#endregion

		#region Update and Initialization Methods for Bonus Rounds
		/// <summary>
		/// Gets the wild cells from the math model for a lens starting at reel 2, row
		/// iMagnifyingGlassRow, then (outside insta spins) grows the lens, shows the obscure layer,
		/// moves the lens and times the bonus; with insta spins nothing is queued.
		/// </summary>
		private void InitMagnifyingGlassBonus								()
		{
			int i															= 0;
			int j															= 0;
			int k															= 0;

			float fTime														= PhantomUtil.PhantomGetTimeMS();
			float fMagnifyLength											= assetMap_ClueConfidential.pAEComp_Magnifier_Grow_AECompData.GetAnimationDuration();
			float fMagnifyMovingStart										= 0.0f;
			float fMagnifyMovingEnd											= 0.0f;
			HydraReelSet pReelSet											= GetReelSet(0);

			bDoingMagnifyingGlassBonus										= true;
			list_WildPositions												= ((ClueConfidentialMathModel)mathModel).GetListOfRandomWilds(new SlotSymbolPosition(2, iMagnifyingGlassRow));

			if(!bInstaSpinsEnabled)
			{
				for (k = 1; k < list_WildPositions.Count; k++)
				{
					i																					= list_WildPositions[k].reel;
					j																					= list_WildPositions[k].row;

					// Fingerprints at the wild cells from index 1 fade in after
					// FINGERPRINT_INIT_FADE_START_DELAY, before the lens moves.
					pSprites_Fingerprints[i][j].QueueFade(			fTime + GameConstants.FINGERPRINT_INIT_FADE_START_DELAY, GameConstants.FINGERPRINT_INIT_MIN_ALPHA, GameConstants.FINGERPRINT_INIT_MAX_ALPHA, GameConstants.FINGERPRINT_INIT_FADE_DURATION);
				}
				
				pSprite_MagnifyingGlass.SetMidPosition(							pReelSet.GetSymbolMidPosition(2, iMagnifyingGlassRow));
				pSprite_MagnifyingGlass.QueueFade(								fTime, GameConstants.MAGNIFY_INIT_MIN_ALPHA, GameConstants.MAGNIFY_INIT_MAX_ALPHA, GameConstants.MAGNIFY_INIT_FADE_IN_DURATION);
				pSprite_MagnifyingGlass.QueueStartAnimation(					fTime);
				pSprite_Sounds.QueuePlaySound(									fTime, assetMap_ClueConfidential.pSample_CLMagnifyingGlassExpand);
				
				pSprite_MagnifyObscure.QueueFade(								fTime + assetMap_ClueConfidential.pAEComp_Magnifier_Grow_AECompData.GetAnimationDuration(), GameConstants.OBSCURER_INIT_MIN_ALPHA, GameConstants.OBSCURER_INIT_MAX_ALPHA, GameConstants.OBSCURER_INIT_FADE_DURATION);						
				pSprite_MagnifyObscure.QueueStartAnimation(						fTime);
				
				// Movement starts once the grow animation ends, with the expand sound switched to
				// the move sound.
				fMagnifyMovingStart												= fTime + fMagnifyLength;
				
				pSprite_Sounds.QueueStopSound(									fMagnifyMovingStart, assetMap_ClueConfidential.pSample_CLMagnifyingGlassExpand);
				pSprite_Sounds.QueuePlaySound(									fMagnifyMovingStart, assetMap_ClueConfidential.pSample_CLMagnifyingGlassMove);

				// The end time adds the movement length and the wild-appear length; for a 1000
				// grow and a 3000 return value, the end is 4000 after fTime, and the timer spans
				// that.
				fMagnifyMovingEnd												= fMagnifyMovingStart + MoveMagnifyingGlassAndFinishAnimations(fMagnifyMovingStart);
				
				pSprite_MagnifyingGlassTimer.QueueDummyAction(					fTime, fMagnifyMovingEnd - fTime);
			}
		}

		/// <summary>
		/// Queues the lens path for one of seven patterns, fades the lens and the obscure layer
		/// near the end, reveals the wilds, and returns the path length plus the wild-appear
		/// length.
		/// </summary>
		private float MoveMagnifyingGlassAndFinishAnimations					(float fTime)
		{
			float fMagnifyingAStepDuration										= 0.0f;
			float fMagnifyingBStepDuration										= 0.0f;
			float fMagnifyingCStepDuration										= 0.0f;
			float fMagnifyingDStepDuration										= 0.0f;
			float fMagnifyingEStepDuration										= 0.0f;
			float fMagnifyingFStepDuration										= 0.0f;

			// Patterns with four steps leave E and F at zero, so the total is the sum of the steps
			// used; with no matching pattern it stays MAGNIFY_ZERO_LENGTH and no path is queued.
			float fTotalMagnifyAnimationLength									= GameConstants.MAGNIFY_ZERO_LENGTH;
			

			// UnityEngine.Random.Range with ints excludes the upper bound, so the pattern is 0 to
			// NUMBER_OF_PATTERNS - 1 unless the cheat forces one.
			int iPatternNum														= (CHEAT_iMaginifyingGlassPattern == -1) ? UnityEngine.Random.Range(0, GameConstants.NUMBER_OF_PATTERNS) : CHEAT_iMaginifyingGlassPattern;

			int i																= 0;
			int j																= 0;
			int k																= 0;

			HydraReelSet pReelSet												= GetReelSet(0);

				#region Magnifying Glass Pattern
			switch(iPatternNum)
				{
					// Jumps to reel 0 row 4, then steps down reel 0 through rows 3, 2 and 1; each
					// step starts when the previous one ends.
					case (int)MagnifyingGlassPattern.W_NW_S_N:
							fMagnifyingAStepDuration							= GameConstants.MAGNIFY_W_NW_S_N_PATTERN_A_LENGTH;
							fMagnifyingBStepDuration							= GameConstants.MAGNIFY_W_NW_S_N_PATTERN_B_LENGTH;
							fMagnifyingCStepDuration							= GameConstants.MAGNIFY_W_NW_S_N_PATTERN_C_LENGTH;
							fMagnifyingDStepDuration							= GameConstants.MAGNIFY_W_NW_S_N_PATTERN_D_LENGTH;
							fTotalMagnifyAnimationLength						= fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration + fMagnifyingEStepDuration + fMagnifyingFStepDuration;

						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime, pReelSet.GetSymbolMidPosition(2, iMagnifyingGlassRow), pReelSet.GetSymbolMidPosition(0, 4), GameConstants.MAGNIFY_W_NW_S_N_HALF_HIGHT_B, fMagnifyingAStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime + fMagnifyingAStepDuration, pReelSet.GetSymbolMidPosition(0, 4), pReelSet.GetSymbolMidPosition(0, 3), GameConstants.MAGNIFY_W_NW_S_N_HALF_HIGHT_F, fMagnifyingBStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration, pReelSet.GetSymbolMidPosition(0, 3), pReelSet.GetSymbolMidPosition(0, 2), GameConstants.MAGNIFY_W_NW_S_N_HALF_HIGHT_N, fMagnifyingCStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration, pReelSet.GetSymbolMidPosition(0, 2), pReelSet.GetSymbolMidPosition(0, 1), GameConstants.MAGNIFY_W_NW_S_N_HALF_HIGHT_F, fMagnifyingDStepDuration);																  
						pSprite_MagnifyingGlass.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.MAGNIFY_FINISHED_MAX_ALPHA, GameConstants.MAGNIFY_FINISHED_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);

						pSprite_MagnifyObscure.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.OBSCURER_INIT_MAX_ALPHA, GameConstants.OBSCURER_INIT_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);																				
						pSprite_MagnifyObscure.QueueStopAnimation(				fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_START_ANIM_OFFSET);
						break;
					// Jumps to reel 4 row 4, then steps through rows 3, 2 and 1.
					case (int)MagnifyingGlassPattern.W_NE_N_S:
							fMagnifyingAStepDuration							= GameConstants.MAGNIFY_W_NE_N_S_PATTERN_A_LENGTH;
							fMagnifyingBStepDuration							= GameConstants.MAGNIFY_W_NE_N_S_PATTERN_B_LENGTH;
							fMagnifyingCStepDuration							= GameConstants.MAGNIFY_W_NE_N_S_PATTERN_C_LENGTH;
							fMagnifyingDStepDuration							= GameConstants.MAGNIFY_W_NE_N_S_PATTERN_D_LENGTH;
							fTotalMagnifyAnimationLength						= fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration + fMagnifyingEStepDuration + fMagnifyingFStepDuration;

						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime, pReelSet.GetSymbolMidPosition(2, iMagnifyingGlassRow), pReelSet.GetSymbolMidPosition(4, 4), GameConstants.MAGNIFY_W_NE_N_S_HALF_HIGHT_A, fMagnifyingAStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime + fMagnifyingAStepDuration, pReelSet.GetSymbolMidPosition(4, 4), pReelSet.GetSymbolMidPosition(4, 3), GameConstants.MAGNIFY_W_NE_N_S_HALF_HIGHT_E, fMagnifyingBStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration, pReelSet.GetSymbolMidPosition(4, 3), pReelSet.GetSymbolMidPosition(4, 2), GameConstants.MAGNIFY_W_NE_N_S_HALF_HIGHT_N, fMagnifyingCStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration, pReelSet.GetSymbolMidPosition(4, 2), pReelSet.GetSymbolMidPosition(4, 1), GameConstants.MAGNIFY_W_NE_N_S_HALF_HIGHT_E, fMagnifyingDStepDuration);
						pSprite_MagnifyingGlass.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.MAGNIFY_FINISHED_MAX_ALPHA, GameConstants.MAGNIFY_FINISHED_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);						

						pSprite_MagnifyObscure.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.OBSCURER_INIT_MAX_ALPHA, GameConstants.OBSCURER_INIT_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);																				
						pSprite_MagnifyObscure.QueueStopAnimation(				fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_START_ANIM_OFFSET);
						break;
					// Jumps to reel 0 row 1, then steps through rows 2, 3 and 4.
					case (int)MagnifyingGlassPattern.W_SW_N_S:
							fMagnifyingAStepDuration							= GameConstants.MAGNIFY_W_SW_N_S_PATTERN_A_LENGTH;
							fMagnifyingBStepDuration							= GameConstants.MAGNIFY_W_SW_N_S_PATTERN_B_LENGTH;
							fMagnifyingCStepDuration							= GameConstants.MAGNIFY_W_SW_N_S_PATTERN_C_LENGTH;
							fMagnifyingDStepDuration							= GameConstants.MAGNIFY_W_SW_N_S_PATTERN_D_LENGTH;
							fTotalMagnifyAnimationLength						= fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration + fMagnifyingEStepDuration + fMagnifyingFStepDuration;

						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime, pReelSet.GetSymbolMidPosition(2, iMagnifyingGlassRow), pReelSet.GetSymbolMidPosition(0, 1), GameConstants.MAGNIFY_W_SW_N_S_HALF_HIGHT_B, fMagnifyingAStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime + fMagnifyingAStepDuration, pReelSet.GetSymbolMidPosition(0, 1), pReelSet.GetSymbolMidPosition(0, 2), GameConstants.MAGNIFY_W_SW_N_S_HALF_HIGHT_F, fMagnifyingBStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration, pReelSet.GetSymbolMidPosition(0, 2), pReelSet.GetSymbolMidPosition(0, 3), GameConstants.MAGNIFY_W_SW_N_S_HALF_HIGHT_N, fMagnifyingCStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration, pReelSet.GetSymbolMidPosition(0, 3), pReelSet.GetSymbolMidPosition(0, 4), GameConstants.MAGNIFY_W_SW_N_S_HALF_HIGHT_F, fMagnifyingDStepDuration);																  
						pSprite_MagnifyingGlass.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.MAGNIFY_FINISHED_MAX_ALPHA, GameConstants.MAGNIFY_FINISHED_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);

						pSprite_MagnifyObscure.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.OBSCURER_INIT_MAX_ALPHA, GameConstants.OBSCURER_INIT_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);																				
						pSprite_MagnifyObscure.QueueStopAnimation(				fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_START_ANIM_OFFSET);
						break;
					// Jumps to reel 4 row 1, then steps through rows 2, 3 and 4.
					case (int)MagnifyingGlassPattern.W_SE_S_N:
							fMagnifyingAStepDuration							= GameConstants.MAGNIFY_W_SE_S_N_PATTERN_A_LENGTH;
							fMagnifyingBStepDuration							= GameConstants.MAGNIFY_W_SE_S_N_PATTERN_B_LENGTH;
							fMagnifyingCStepDuration							= GameConstants.MAGNIFY_W_SE_S_N_PATTERN_C_LENGTH;
							fMagnifyingDStepDuration							= GameConstants.MAGNIFY_W_SE_S_N_PATTERN_D_LENGTH;
							fTotalMagnifyAnimationLength						= fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration + fMagnifyingEStepDuration + fMagnifyingFStepDuration;

						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime, pReelSet.GetSymbolMidPosition(2, iMagnifyingGlassRow), pReelSet.GetSymbolMidPosition(4, 1), GameConstants.MAGNIFY_W_SE_S_N_HALF_HIGHT_A, fMagnifyingAStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime + fMagnifyingAStepDuration, pReelSet.GetSymbolMidPosition(4, 1), pReelSet.GetSymbolMidPosition(4, 2), GameConstants.MAGNIFY_W_SE_S_N_HALF_HIGHT_E, fMagnifyingBStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration, pReelSet.GetSymbolMidPosition(4, 2), pReelSet.GetSymbolMidPosition(4, 3), GameConstants.MAGNIFY_W_SE_S_N_HALF_HIGHT_N, fMagnifyingCStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(		fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration, pReelSet.GetSymbolMidPosition(4, 3), pReelSet.GetSymbolMidPosition(4, 4), GameConstants.MAGNIFY_W_SE_S_N_HALF_HIGHT_E, fMagnifyingDStepDuration);																  
						pSprite_MagnifyingGlass.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.MAGNIFY_FINISHED_MAX_ALPHA, GameConstants.MAGNIFY_FINISHED_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);

						pSprite_MagnifyObscure.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.OBSCURER_INIT_MAX_ALPHA, GameConstants.OBSCURER_INIT_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);																				
						pSprite_MagnifyObscure.QueueStopAnimation(				fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_START_ANIM_OFFSET);
						break;
					// Jumps to reel 0 row 4, hops along row 4 to reel 4, then moves along reel 4
					// to row 1 on a flat 0.02 arc.
					case (int)MagnifyingGlassPattern.WE_E_N_S:
							fMagnifyingAStepDuration							= GameConstants.MAGNIFY_WE_E_N_S_PATTERN_A_LENGTH;
							fMagnifyingBStepDuration							= GameConstants.MAGNIFY_WE_E_N_S_PATTERN_B_LENGTH;
							fMagnifyingCStepDuration							= GameConstants.MAGNIFY_WE_E_N_S_PATTERN_C_LENGTH;
							fMagnifyingDStepDuration							= GameConstants.MAGNIFY_WE_E_N_S_PATTERN_D_LENGTH;
							fMagnifyingEStepDuration							= GameConstants.MAGNIFY_WE_E_N_S_PATTERN_E_LENGTH;
							fMagnifyingFStepDuration							= GameConstants.MAGNIFY_WE_E_N_S_PATTERN_F_LENGTH;
							fTotalMagnifyAnimationLength						= fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration + fMagnifyingEStepDuration + fMagnifyingFStepDuration;

						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime, pReelSet.GetSymbolMidPosition(2, iMagnifyingGlassRow), pReelSet.GetSymbolMidPosition(0, 4), GameConstants.MAGNIFY_WE_E_N_S_HALF_HIGHT_B, fMagnifyingAStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration, pReelSet.GetSymbolMidPosition(0, 4), pReelSet.GetSymbolMidPosition(1, 4), GameConstants.MAGNIFY_WE_E_N_S_HALF_HIGHT_H, fMagnifyingBStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration, pReelSet.GetSymbolMidPosition(1, 4), pReelSet.GetSymbolMidPosition(2, 4), GameConstants.MAGNIFY_WE_E_N_S_HALF_HIGHT_K, fMagnifyingCStepDuration);																  
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration, pReelSet.GetSymbolMidPosition(2, 4), pReelSet.GetSymbolMidPosition(3, 4), GameConstants.MAGNIFY_WE_E_N_S_HALF_HIGHT_H, fMagnifyingDStepDuration);																  
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration, pReelSet.GetSymbolMidPosition(3, 4), pReelSet.GetSymbolMidPosition(4, 4), GameConstants.MAGNIFY_WE_E_N_S_HALF_HIGHT_K, fMagnifyingEStepDuration);																  
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(	fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration +fMagnifyingEStepDuration, pReelSet.GetSymbolMidPosition(4, 4), pReelSet.GetSymbolMidPosition(4, 1), 0.02f, fMagnifyingFStepDuration);																  
						pSprite_MagnifyingGlass.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.MAGNIFY_FINISHED_MAX_ALPHA, GameConstants.MAGNIFY_FINISHED_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);

						pSprite_MagnifyObscure.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.OBSCURER_INIT_MAX_ALPHA, GameConstants.OBSCURER_INIT_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);																				
						pSprite_MagnifyObscure.QueueStopAnimation(				fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_START_ANIM_OFFSET);
						break;
					// Jumps to reel 0 row 1, hops along row 1 to reel 4, then moves along reel 4
					// to row 4.
					case (int)MagnifyingGlassPattern.WE_W_N_S:
							fMagnifyingAStepDuration							= GameConstants.MAGNIFY_WE_W_N_S_PATTERN_A_LENGTH;
							fMagnifyingBStepDuration							= GameConstants.MAGNIFY_WE_W_N_S_PATTERN_B_LENGTH;
							fMagnifyingCStepDuration							= GameConstants.MAGNIFY_WE_W_N_S_PATTERN_C_LENGTH;
							fMagnifyingDStepDuration							= GameConstants.MAGNIFY_WE_W_N_S_PATTERN_D_LENGTH;
							fMagnifyingEStepDuration							= GameConstants.MAGNIFY_WE_W_N_S_PATTERN_E_LENGTH;
							fMagnifyingFStepDuration							= GameConstants.MAGNIFY_WE_W_N_S_PATTERN_F_LENGTH;
							fTotalMagnifyAnimationLength						= fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration + fMagnifyingEStepDuration + fMagnifyingFStepDuration;

						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime, pReelSet.GetSymbolMidPosition(2, iMagnifyingGlassRow), pReelSet.GetSymbolMidPosition(0, 1), GameConstants.MAGNIFY_WE_W_N_S_HALF_HIGHT_B, fMagnifyingAStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration, pReelSet.GetSymbolMidPosition(0, 1), pReelSet.GetSymbolMidPosition(1, 1), GameConstants.MAGNIFY_WE_W_N_S_HALF_HIGHT_G, fMagnifyingBStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration, pReelSet.GetSymbolMidPosition(1, 1), pReelSet.GetSymbolMidPosition(2, 1), GameConstants.MAGNIFY_WE_W_N_S_HALF_HIGHT_L, fMagnifyingCStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration, pReelSet.GetSymbolMidPosition(2, 1), pReelSet.GetSymbolMidPosition(3, 1), GameConstants.MAGNIFY_WE_W_N_S_HALF_HIGHT_G, fMagnifyingDStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration, pReelSet.GetSymbolMidPosition(3, 1), pReelSet.GetSymbolMidPosition(4, 1), GameConstants.MAGNIFY_WE_W_N_S_HALF_HIGHT_L, fMagnifyingEStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(	fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration +fMagnifyingEStepDuration, pReelSet.GetSymbolMidPosition(4, 1), pReelSet.GetSymbolMidPosition(4, 4), GameConstants.MAGNIFY_WE_W_N_S_HALF_HIGHT_F, fMagnifyingFStepDuration);																  
						pSprite_MagnifyingGlass.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.MAGNIFY_FINISHED_MAX_ALPHA, GameConstants.MAGNIFY_FINISHED_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);

						pSprite_MagnifyObscure.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.OBSCURER_INIT_MAX_ALPHA, GameConstants.OBSCURER_INIT_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);																				
						pSprite_MagnifyObscure.QueueStopAnimation(				fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_START_ANIM_OFFSET);
						break;
					// Jumps to reel 4 row 4, hops along row 4 back to reel 0, then moves along
					// reel 0 to row 1.
					case (int)MagnifyingGlassPattern.WE_W_S_N:
							fMagnifyingAStepDuration							= GameConstants.MAGNIFY_WE_W_S_N_PATTERN_A_LENGTH;
							fMagnifyingBStepDuration							= GameConstants.MAGNIFY_WE_W_S_N_PATTERN_B_LENGTH;
							fMagnifyingCStepDuration							= GameConstants.MAGNIFY_WE_W_S_N_PATTERN_C_LENGTH;
							fMagnifyingDStepDuration							= GameConstants.MAGNIFY_WE_W_S_N_PATTERN_D_LENGTH;
							fMagnifyingEStepDuration							= GameConstants.MAGNIFY_WE_W_S_N_PATTERN_E_LENGTH;
							fMagnifyingFStepDuration							= GameConstants.MAGNIFY_WE_W_S_N_PATTERN_F_LENGTH;
							fTotalMagnifyAnimationLength						= fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration + fMagnifyingEStepDuration + fMagnifyingFStepDuration;

						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime, pReelSet.GetSymbolMidPosition(2, iMagnifyingGlassRow), pReelSet.GetSymbolMidPosition(4, 4), GameConstants.MAGNIFY_WE_W_S_N_HALF_HIGHT_B, fMagnifyingAStepDuration);																			
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration, pReelSet.GetSymbolMidPosition(4, 4), pReelSet.GetSymbolMidPosition(3, 4), GameConstants.MAGNIFY_WE_W_S_N_HALF_HIGHT_I, fMagnifyingBStepDuration);																			
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration, pReelSet.GetSymbolMidPosition(3, 4), pReelSet.GetSymbolMidPosition(2, 4), GameConstants.MAGNIFY_WE_W_S_N_HALF_HIGHT_L, fMagnifyingCStepDuration);																			
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration, pReelSet.GetSymbolMidPosition(2, 4), pReelSet.GetSymbolMidPosition(1, 4), GameConstants.MAGNIFY_WE_W_S_N_HALF_HIGHT_I, fMagnifyingDStepDuration);																			
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration, pReelSet.GetSymbolMidPosition(1, 4), pReelSet.GetSymbolMidPosition(0, 4), GameConstants.MAGNIFY_WE_W_S_N_HALF_HIGHT_L, fMagnifyingEStepDuration);																			
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(	fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration +fMagnifyingEStepDuration, pReelSet.GetSymbolMidPosition(0, 4), pReelSet.GetSymbolMidPosition(0, 1), GameConstants.MAGNIFY_WE_W_S_N_HALF_HIGHT_F, fMagnifyingFStepDuration);																			
						pSprite_MagnifyingGlass.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.MAGNIFY_FINISHED_MAX_ALPHA, GameConstants.MAGNIFY_FINISHED_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);

						pSprite_MagnifyObscure.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.OBSCURER_INIT_MAX_ALPHA, GameConstants.OBSCURER_INIT_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);																				
						pSprite_MagnifyObscure.QueueStopAnimation(				fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_START_ANIM_OFFSET);
						break;
					// Jumps to reel 4 row 1, hops along row 1 to reel 0, then moves along reel 0
					// to row 4; it uses the WE_W_N_S step lengths and heights.
					case (int)MagnifyingGlassPattern.WE_E_S_N:
							fMagnifyingAStepDuration							= GameConstants.MAGNIFY_WE_W_N_S_PATTERN_A_LENGTH;
							fMagnifyingBStepDuration							= GameConstants.MAGNIFY_WE_W_N_S_PATTERN_B_LENGTH;
							fMagnifyingCStepDuration							= GameConstants.MAGNIFY_WE_W_N_S_PATTERN_C_LENGTH;
							fMagnifyingDStepDuration							= GameConstants.MAGNIFY_WE_W_N_S_PATTERN_D_LENGTH;
							fMagnifyingEStepDuration							= GameConstants.MAGNIFY_WE_W_N_S_PATTERN_E_LENGTH;
							fMagnifyingFStepDuration							= GameConstants.MAGNIFY_WE_W_N_S_PATTERN_F_LENGTH;
							fTotalMagnifyAnimationLength						= fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration + fMagnifyingEStepDuration + fMagnifyingFStepDuration;

						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime, pReelSet.GetSymbolMidPosition(2, iMagnifyingGlassRow), pReelSet.GetSymbolMidPosition(4, 1), GameConstants.MAGNIFY_WE_W_N_S_HALF_HIGHT_B, fMagnifyingAStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration, pReelSet.GetSymbolMidPosition(4, 1), pReelSet.GetSymbolMidPosition(3, 1), GameConstants.MAGNIFY_WE_W_N_S_HALF_HIGHT_G, fMagnifyingBStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration, pReelSet.GetSymbolMidPosition(3, 1), pReelSet.GetSymbolMidPosition(2, 1), GameConstants.MAGNIFY_WE_W_N_S_HALF_HIGHT_L, fMagnifyingCStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration, pReelSet.GetSymbolMidPosition(2, 1), pReelSet.GetSymbolMidPosition(1, 1), GameConstants.MAGNIFY_WE_W_N_S_HALF_HIGHT_G, fMagnifyingDStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabola(				fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration, pReelSet.GetSymbolMidPosition(1, 1), pReelSet.GetSymbolMidPosition(0, 1), GameConstants.MAGNIFY_WE_W_N_S_HALF_HIGHT_L, fMagnifyingEStepDuration);
						pSprite_MagnifyingGlass.QueueSkewedParabolaHorizontal(	fTime + fMagnifyingAStepDuration + fMagnifyingBStepDuration + fMagnifyingCStepDuration + fMagnifyingDStepDuration +fMagnifyingEStepDuration, pReelSet.GetSymbolMidPosition(0, 1), pReelSet.GetSymbolMidPosition(0, 4), GameConstants.MAGNIFY_WE_W_N_S_HALF_HIGHT_F, fMagnifyingFStepDuration);
						pSprite_MagnifyingGlass.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.MAGNIFY_FINISHED_MAX_ALPHA, GameConstants.MAGNIFY_FINISHED_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);

						pSprite_MagnifyObscure.QueueFade(						fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_END_ANIM_FADE_OUT_OFFSET, GameConstants.OBSCURER_INIT_MAX_ALPHA, GameConstants.OBSCURER_INIT_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);
						pSprite_MagnifyObscure.QueueStopAnimation(				fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_START_ANIM_OFFSET);
						break;
				}
				#endregion

			// When the path ends, the move sound stops and the wild-appear sound starts.
			pSprite_Sounds.QueueStopSound(										fTime + fTotalMagnifyAnimationLength, assetMap_ClueConfidential.pSample_CLMagnifyingGlassMove);
			pSprite_Sounds.QueuePlaySound(										fTime + fTotalMagnifyAnimationLength, assetMap_ClueConfidential.pSample_CLWildAppear);

			// At the end of the path every wild cell's fingerprint fades out and its wild-appear
			// animation fades in and plays.
			for(k = 0; k < list_WildPositions.Count; k++)
			{
				i																= list_WildPositions[k].reel;
				j																= list_WildPositions[k].row;

					
				pSprites_Fingerprints[i][j].QueueFade(							fTime + fTotalMagnifyAnimationLength - GameConstants.OBSCURER_START_ANIM_OFFSET, GameConstants.RECT_ALPHA, GameConstants.OBSCURER_INIT_MIN_ALPHA, GameConstants.MAGNIFY_FINISHED_FADE_OUT_DURATION);

				pSprites_WildAppear[i][j].QueueFade(							fTime + fTotalMagnifyAnimationLength, GameConstants.RECT_INVISABLE_ALPHA, GameConstants.RECT_END_ANIM_OPACITY, GameConstants.WILD_APPEAR_FADE_DURATION);
				pSprites_WildAppear[i][j].QueueStartAnimation(					fTime + fTotalMagnifyAnimationLength);
			}

			return fTotalMagnifyAnimationLength + assetMap_ClueConfidential.pAEComp_Sym_WILDAppear_AECompData.GetAnimationDuration();
		}

		/// <summary>
		/// Ends the lens bonus whether its timer ran out or was clicked: clears the lens, obscure
		/// and sound queues, fades the fingerprints and wild-appear sprites, and turns each listed
		/// cell of reel set 0 into a wild.
		/// </summary>
		private void FinishMagnifyingGlassFeature							()
		{
			int i														= 0;
			int j														= 0;
			int k														= 0;

			float fTime													= PhantomUtil.PhantomGetTimeMS();

			HydraReelSet pReelSet										= GetReelSet(0);

			pSprite_MagnifyingGlass.ClearActionsQueue();
			pSprite_MagnifyingGlass.QueueFadeFromCurrent(					fTime, 0.0f);
			pSprite_MagnifyingGlass.QueueStopAnimation(						fTime);

			pSprite_MagnifyObscure.ClearActionsQueue();
			pSprite_MagnifyObscure.QueueFadeFromCurrent(					fTime, 0.0f);
			pSprite_MagnifyObscure.QueueStopAnimation(						fTime);

			pSprite_Sounds.ClearActionsQueue();
			pSprite_Sounds.QueueStopSound(									fTime, assetMap_ClueConfidential.pSample_CLMagnifyingGlassExpand);
			pSprite_Sounds.QueueStopSound(									fTime, assetMap_ClueConfidential.pSample_CLMagnifyingGlassMove);
			pSprite_Sounds.QueueStopSound(									fTime, assetMap_ClueConfidential.pSample_CLWildAppear);


			for(k = 0; k < list_WildPositions.Count; k++)
			{
				i														= list_WildPositions[k].reel;
				j														= list_WildPositions[k].row;

				pSprites_Fingerprints[i][j].ClearActionsQueue();
				pSprites_Fingerprints[i][j].QueueFadeFromCurrent(				fTime, GameConstants.RECT_FADE_OUT_ANIM_ALPHA);

				ChangeSymbolToWild(												pReelSet, i, j);

					pSprites_WildAppear[i][j].ClearActionsQueue();
						pSprites_WildAppear[i][j].QueueFadeFromCurrent(			fTime, GameConstants.RECT_FADE_OUT_ANIM_ALPHA);
			}
		}

		/// <summary>
		/// Changes the symbol at that cell to the wild symbol index.
		/// </summary>
		private void										ChangeSymbolToWild				(HydraReelSet pSet, int iReel, int iRow)
		{
			pSet.SetSymbolType(													iReel, iRow, GameConstants.WILD_SYM_ID);
		}
											

		/// <summary>
		/// A click during the lens, weapon wilds or wheel spin bonus clears that bonus's timer, so
		/// its update finishes on the next frame.
		/// </summary>
		public override void																HandleBonusInput				()
		{
		base.HandleBonusInput();

		if(bDoingMagnifyingGlassBonus && PhantomUtil.IsMouseButtonUp())
		{
			pSprite_MagnifyingGlassTimer.ClearActionsQueue();
		}

		if(bDoingWeaponWildsBonus && PhantomUtil.IsMouseButtonUp())
		{
			pSprite_WeaponWildsBonusTimer.ClearActionsQueue();
		}

		if(bDoingWheelBonus && PhantomUtil.IsMouseButtonUp())
		{
			pSprite_WheelBonusTimer.ClearActionsQueue();
		}			
		}

		/// <summary>
		/// Plays each wild cell's fingerprint sound once, when the lens box first overlaps the
		/// cell's hit rect; the inner loop repeats the same test and stops at the first hit.
		/// </summary>
		private void														UpdateMagnifyingGlassBonus				()
		{
			int i															= 0;
			int j															= 0;
			
			for (i = 1; i < list_WildPositions.Count; i++)
			{
				if (!bHasPlayedSound[list_WildPositions[i].reel][list_WildPositions[i].row])
				{
					for (j = 0; j < pPoints_MagnifyRectCorners.Length; j++)
					{
						if (pRects_Symbols[list_WildPositions[i].reel][list_WildPositions[i].row].IntersectsWithRect(pRectMagnifyIntersect))
						{
							pSprite_Sounds.QueuePlaySound(						PhantomUtil.PhantomGetTimeMS(), assetMap_ClueConfidential.pSamples_CLFingerprints[list_WildPositions[i].reel][list_WildPositions[i].row]);

							bHasPlayedSound[								list_WildPositions[i].reel][list_WildPositions[i].row] = true;

							break;
						}
					}
				}
			}

			// Once the timer is done, finishes the feature and resets the sound flags for the next
			// lens pass.
			if (pSprite_MagnifyingGlassTimer.ActionsComplete()) 
			{
				FinishMagnifyingGlassFeature();
				
				bDoingMagnifyingGlassBonus									= false;

				for(i = 0; i < GameConstants.NUMBER_OF_HYDRA_SLOT_REELS; i++)
				{
					for(j = 1; j <= 4; j++)
					{
						bHasPlayedSound[i][j]								= false;
					}
				}
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Builds the pickem from reel set 0: one button per cell rect, the prize list from the
		/// math model and a media controller on a clone of it, then counts the free spins and picks
		/// the free-spin type.
		/// </summary>
		private void															InitPickemBonus									()
		{
			int i															= 0;
			HydraPhantomButton pButton										= null;
			HydraPhantomButtonPalette pPalette								= new HydraPhantomButtonPalette();
			HydraReelSet pReelSet											= GetReelSet(0);
			// The free-spin count and type start over for each pickem.
			this.iNumberOfFreeSpinsRounds									= 0;
			iTypeOfFreeSpins												= 0;
			bDoingPickEmBonus												= true;

			SetupSymbolPickemRects(pReelSet);

			for(i =0; i < pListRects_SymbolPickem.Count; i++)
			{
				pButton														= new HydraPhantomButton(pListRects_SymbolPickem[i], pListRects_SymbolPickem[i].Center(), null, null);
				pButton.SetEventID(											i);
				pPalette.AddButton(pButton);
			}

			ppp_PickemPrizes.Clear();
				ppp_PickemPrizes											= ((ClueConfidentialMathModel)mathModel).GetBonusPickemPrizeList();

			// The media controller gets a clone, so its GetNext calls do not move the list read
			// below.
			PhantomPickemPrizeList pppClone									= ppp_PickemPrizes.Clone();
			PhantomPickemPrize current										= pppClone.GetNext();

			mc_Pickem														= new ClueConfidentialPickemMediaController(assetMap_ClueConfidential, pppClone, pListRects_SymbolPickem, m_iBetPerLine, current, IsDoingFreeSpins, pReelSet);
			pb_Pickem														= new HydraPickemBonus(mc_Pickem, pPalette, false);

			ppp_CurrentWinningPrize											= ppp_PickemPrizes.GetNext();

			// Adds iPrizeType + 1 spins per prize until a prize with type above 2 appears; the
			// first prize is added before the test. For types 0 then 2 then 8 the count is 1 + 3 =
			// 4, and type 8 sets the free-spin type.
			do
			{
				iNumberOfFreeSpinsRounds								+= (ppp_CurrentWinningPrize.iPrizeType + 1);
				ppp_CurrentWinningPrize									= ppp_PickemPrizes.GetNext();
			}while (ppp_CurrentWinningPrize.iPrizeType <= 2);

			SetTypeOfFreeSpins(												ppp_CurrentWinningPrize.iPrizeType);
			iWhichPersonWeaponOrRoom										= ppp_CurrentWinningPrize.iPrizeType;
			// Broadcasts the chosen free-spin type.
			SlotEventDispatcher.Broadcast(									new SlotEventSlotSpecialEvent(iTypeOfFreeSpins, 0));

		}

		private void UpdatePickemBonus()
		{			
			pb_Pickem.UpdateBonus();

			// With insta spins the pickem state is reset and the bonus ends on its first update.
			if(bInstaSpinsEnabled) { pb_Pickem.ResetState(); }

			if(pb_Pickem.IsFinished() || bInstaSpinsEnabled)
			{
				bDoingPickEmBonus											= false;

				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Collects one rect per cell, rows 1 to 4, in reel-major order, so button i is reel i/4,
		/// row i%4 + 1; for example button 10 is reel 2, row 3.
		/// </summary>
		private void SetupSymbolPickemRects														(HydraReelSet pSet)
		{
			int i														= 0;
			int j														= 0;

			pListRects_SymbolPickem.Clear();
			for (i = 0; i < GameConstants.NUMBER_OF_HYDRA_SLOT_REELSETS; i++)
			{
				for (j = 1; j <= 4; j++)
				{
					pListRects_SymbolPickem.Add(GetSymbolRectFromMidPosition(pSet, i, j));
				}
			}			
		}

		/// <summary>
		/// Returns the on-screen rect of the symbol currently at that reel and row.
		/// </summary>
		private PhantomRect																GetSymbolRectFromMidPosition	(HydraReelSet pSet, int iReel, int iRow)
		{
            PhantomRect pRect											= new PhantomRect();
            HydraSymbol hydraSymbol										= pSet.GetHydraSlotReel(iReel).GetReelSymbol(iRow);

            pRect														= hydraSymbol.GetRectAtCurrentPosition();
            return pRect;
		}

		/// <summary>
		/// Person prizes set type 0, weapon prizes type 1, room prizes type 2; any other value
		/// leaves the type unchanged.
		/// </summary>
		private void																		SetTypeOfFreeSpins				(int iFreeSpinsActivator)
		{
			switch(iFreeSpinsActivator)
			{
				default:																												break;
				case (int)PickemStates.PICKEM_0_Green:		case (int)PickemStates.PICKEM_1_Mustard:	case (int)PickemStates.PICKEM_2_Peacock:	
				case (int)PickemStates.PICKEM_3_Plum:		case (int)PickemStates.PICKEM_4_Scarlet:	case (int)PickemStates.PICKEM_5_White:			iTypeOfFreeSpins = 0;		break;
				case (int)PickemStates.PICKEM_6_Wrench:		case (int)PickemStates.PICKEM_7_Gun:		case (int)PickemStates.PICKEM_8_Candlestick:
				case (int)PickemStates.PICKEM_9_Pipe:		case (int)PickemStates.PICKEM_10_Rope:		case (int)PickemStates.PICKEM_11_Knife:			iTypeOfFreeSpins	= 1;		break;
				case (int)PickemStates.PICKEM_12_Ballroom:	case (int)PickemStates.PICKEM_13_Billiard:	case (int)PickemStates.PICKEM_14_Conservatory:
				case (int)PickemStates.PICKEM_15_Dining:	case (int)PickemStates.PICKEM_16_Hall:		case (int)PickemStates.PICKEM_17_Kitchen:
				case (int)PickemStates.PICKEM_18_Library:	case (int)PickemStates.PICKEM_19_Lounge:	case (int)PickemStates.PICKEM_20_Study:			iTypeOfFreeSpins		= 2;	break;
			}
		}

		/// <summary>
		/// Starts transition in part A: applies the chosen person, weapon or room to the free-spin
		/// setup, then (outside insta spins) shows the spin count and covers the reels; mc_Pickem
		/// must be a ClueConfidentialPickemMediaController.
		/// </summary>
		private void                                            InitTransInABonus						()
		{
		float fTime													= PhantomUtil.PhantomGetTimeMS();

		((ClueConfidentialPickemMediaController) mc_Pickem).StopSounds(fTime);
		if(iTypeOfFreeSpins == 0)
		{
			// The chosen person goes into the SUSPECT slot of reel set 1, indexed by its offset
			// from MISS_SCARLET, so person prize types must be consecutive from that value.
			pSymbols[1][(int)ClueConfidentialSlotSymbol.SUSPECT]		= pSymbols_People[iWhichPersonWeaponOrRoom - (int)ClueConfidentialSlotSymbol.MISS_SCARLET];
		}
		else if(iTypeOfFreeSpins == 1)
		{
			SetLowerAndUpperBoundsForChosenWeaponAndWildAttaches();
		}
		else if(iTypeOfFreeSpins == 2)
		{
			SetAttachesToTheWheelAndDisableLayers();
		}

		if(!bInstaSpinsEnabled)
		{
			pSprite_SpinsFont.SetText(									iNumberOfFreeSpinsRounds.ToString());
			// Part 0 is shown at full alpha and part 1 hidden, both instantly, before part 0
			// plays.
			pSprites_TransIn[iTypeOfFreeSpins][0].QueueFade(			fTime, GameConstants.MIN_TRANS_ALPHA, GameConstants.MAX_TRANS_ALPHA, GameConstants.ZERO_TIME);
			pSprites_TransIn[iTypeOfFreeSpins][1].QueueFade(			fTime, GameConstants.MAX_TRANS_ALPHA, GameConstants.MIN_TRANS_ALPHA, GameConstants.ZERO_TIME);
			pSprites_TransIn[iTypeOfFreeSpins][0].QueueStartAnimation(	fTime);
			pSprite_Sounds.QueuePlaySound(								fTime, assetMap_ClueConfidential.pSample_CLFreeSpinsMusicIntro, true);
			pSprite_Sounds.QueuePlaySound(								fTime, assetMap_ClueConfidential.pSample_CLTransitionDoorsClose);

			KillPayParticlesAndAEComps(fTime);
			KillLandingParticlesAndAEComps(fTime);

			pSprite_TransInABonusTimer.QueueDummyAction(				fTime, GameConstants.TRANS_IN_DURATION);
		}
		}

		/// <summary>
		/// Waits for the transition timer, then for a click (or insta spins) before moving on.
		/// </summary>
		private void UpdateTransInABonus()
		{
		float time														= PhantomUtil.PhantomGetTimeMS();

		if (pSprite_TransInABonusTimer.ActionsComplete())
		{
			if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled) 
			{
				pSprite_Sounds.QueueStopSound(							time, assetMap_ClueConfidential.pSample_CLFreeSpinsMusicIntro);
				pSprite_Sounds.QueueStopSound(							time, assetMap_ClueConfidential.pSample_CLTransitionDoorsClose);
				pSprite_Sounds.QueuePlaySound(							time, assetMap_OIPBase.pSample_ClickToStart);

				CheckPayoutStatus();
			}
		}
		}

		/// <summary>
		/// Sets the inclusive symbol range on the weapon reels that matches the chosen weapon (an
		/// unmatched value keeps the old range), and puts the weapon wild texture into layers 0 and
		/// 1 of every wild-appear composition.
		/// </summary>
		private void SetLowerAndUpperBoundsForChosenWeaponAndWildAttaches	()
		{
			int i														= 0;
			int j														= 0;

			switch(iWhichPersonWeaponOrRoom)
			{
				
				case (int)ClueConfidentialSlotSymbol.WEPON_KNIFE:		iChosenWeaponEnumBounds[GameConstants.LOWER_BOUNDS_ID]	= (int)ClueConfidentialWeaponSlotSymbol.WEPON_KNIFE_LOWER;
																		iChosenWeaponEnumBounds[GameConstants.UPPER_BOUNDS_ID]	= (int)ClueConfidentialWeaponSlotSymbol.WEPON_KNIFE_UPPER;                                            													break;
				case (int)ClueConfidentialSlotSymbol.WEPON_ROPE:		iChosenWeaponEnumBounds[GameConstants.LOWER_BOUNDS_ID]	= (int)ClueConfidentialWeaponSlotSymbol.WEPON_ROPE_LOWER;
																		iChosenWeaponEnumBounds[GameConstants.UPPER_BOUNDS_ID]	= (int)ClueConfidentialWeaponSlotSymbol.WEPON_ROPE_UPPER;																																break;
				case (int)ClueConfidentialSlotSymbol.WEPON_PIPE:		iChosenWeaponEnumBounds[GameConstants.LOWER_BOUNDS_ID]	= (int)ClueConfidentialWeaponSlotSymbol.WEPON_PIPE_LOWER;
																		iChosenWeaponEnumBounds[GameConstants.UPPER_BOUNDS_ID]	= (int)ClueConfidentialWeaponSlotSymbol.WEPON_PIPE_UPPER;																																break;
				case (int)ClueConfidentialSlotSymbol.WEPON_WRENCH:		iChosenWeaponEnumBounds[GameConstants.LOWER_BOUNDS_ID]	= (int)ClueConfidentialWeaponSlotSymbol.WEPON_WRENCH_LOWER;
																		iChosenWeaponEnumBounds[GameConstants.UPPER_BOUNDS_ID]	= (int)ClueConfidentialWeaponSlotSymbol.WEPON_WRENCH_UPPER;																																break;
				case (int)ClueConfidentialSlotSymbol.WEPON_REVOLVER:	iChosenWeaponEnumBounds[GameConstants.LOWER_BOUNDS_ID]	= (int)ClueConfidentialWeaponSlotSymbol.WEPON_REVOLVER_LOWER;
																		iChosenWeaponEnumBounds[GameConstants.UPPER_BOUNDS_ID]	= (int)ClueConfidentialWeaponSlotSymbol.WEPON_REVOLVER_UPPER;																															break;
				case (int)ClueConfidentialSlotSymbol.WEPON_CANDLESTICK:	iChosenWeaponEnumBounds[GameConstants.LOWER_BOUNDS_ID]	= (int)ClueConfidentialWeaponSlotSymbol.WEPON_CANDLESTICK_LOWER;
																		iChosenWeaponEnumBounds[GameConstants.UPPER_BOUNDS_ID]	= (int)ClueConfidentialWeaponSlotSymbol.WEPON_CANDLESTICK_UPPER;																														break;
			}
			
			for (i = 0; i < GameConstants.NUMBER_OF_HYDRA_SLOT_REELS; i++)
			{
				for (j = 1; j <= 4; j++)
				{
					pSprites_WildAppear[i][j].GetAEComp().ReplaceLayerWithPhantomSprite(0, pSprite_WeaponsWild, false);
					pSprites_WildAppear[i][j].GetAEComp().ReplaceLayerWithPhantomSprite(1, pSprite_WeaponsWild, false);
				}
			}
		}

		/// <summary>
		/// Shows the wheel's central piece, hides the frame halves, and lays the multiplier
		/// textures on the wheel's room layers, starting at the chosen room's layer and stepping
		/// one layer per multiplier.
		/// </summary>
		private void SetAttachesToTheWheelAndDisableLayers					()
		{
			int iCurrentRoomSymbol											= 0;
			int iOppositeRoomSymbol											= 0;

			int i															= 0;
			
			pSprite_Wheel.GetAEComp().SetLayerDisabled(						GameConstants.WHEEL_CENTRAL_PIECE_ID, false);
			pSprites_FGReelFrames[2].GetAEComp().SetLayerDisabled(			GameConstants.TOP_HALF_ID, true);
			pSprites_FGReelFrames[2].GetAEComp().SetLayerDisabled(			GameConstants.BOTTOM_HALF_ID, true);

			switch(																iWhichPersonWeaponOrRoom)
			{
				case (int)ClueConfidentialSlotSymbol.ROOM_DINING:				iCurrentRoomSymbol  = (int)ClueConfidentialRoomSlotSymbol.ROOM_DINING;		iOppositeRoomSymbol = (int)ClueConfidentialSlotSymbol.ROOM_DINING;		break;
				case (int)ClueConfidentialSlotSymbol.ROOM_HALL:					iCurrentRoomSymbol  = (int)ClueConfidentialRoomSlotSymbol.ROOM_HALL;		iOppositeRoomSymbol = (int)ClueConfidentialSlotSymbol.ROOM_HALL;		break;
				case (int)ClueConfidentialSlotSymbol.ROOM_KITCHEN:				iCurrentRoomSymbol  = (int)ClueConfidentialRoomSlotSymbol.ROOM_KITCHEN;		iOppositeRoomSymbol = (int)ClueConfidentialSlotSymbol.ROOM_KITCHEN;		break;
				case (int)ClueConfidentialSlotSymbol.ROOM_BALLROOM:				iCurrentRoomSymbol  = (int)ClueConfidentialRoomSlotSymbol.ROOM_BALLROOM;	iOppositeRoomSymbol = (int)ClueConfidentialSlotSymbol.ROOM_BALLROOM;	break;
				case (int)ClueConfidentialSlotSymbol.ROOM_LIBRARY:				iCurrentRoomSymbol  = (int)ClueConfidentialRoomSlotSymbol.ROOM_LIBRARY;		iOppositeRoomSymbol = (int)ClueConfidentialSlotSymbol.ROOM_LIBRARY;		break;
				case (int)ClueConfidentialSlotSymbol.ROOM_BILLIARD:				iCurrentRoomSymbol  = (int)ClueConfidentialRoomSlotSymbol.ROOM_BILLIARD;	iOppositeRoomSymbol = (int)ClueConfidentialSlotSymbol.ROOM_BILLIARD;	break;
				case (int)ClueConfidentialSlotSymbol.ROOM_LOUNGE:				iCurrentRoomSymbol  = (int)ClueConfidentialRoomSlotSymbol.ROOM_LOUNGE;		iOppositeRoomSymbol = (int)ClueConfidentialSlotSymbol.ROOM_LOUNGE;		break;
				// When the chosen room is the study, the resting stop becomes FIRST_MULTIPLIER_ID,
				// if not already set.
				case (int)ClueConfidentialSlotSymbol.ROOM_STUDY:				iCurrentRoomSymbol  = (int)ClueConfidentialRoomSlotSymbol.ROOM_STUDY;		iOppositeRoomSymbol = (int)ClueConfidentialSlotSymbol.ROOM_STUDY;		if(iLastWheelStop == -1) { iLastWheelStop = GameConstants.FIRST_MULTIPLIER_ID;}			break;
				case (int)ClueConfidentialSlotSymbol.ROOM_CONSERVATORY:			iCurrentRoomSymbol  = (int)ClueConfidentialRoomSlotSymbol.ROOM_CONSERVATORY;iOppositeRoomSymbol = (int)ClueConfidentialSlotSymbol.ROOM_CONSERVATORY;	break;
				default:														iCurrentRoomSymbol  = (int)ClueConfidentialRoomSlotSymbol.ROOM_CONSERVATORY;iOppositeRoomSymbol = (int)ClueConfidentialSlotSymbol.ROOM_CONSERVATORY;	break;
			}

			pSprite_Wheel.GetAEComp().ReplaceLayerWithPhantomSprite(iCurrentRoomSymbol, pSprites_Multipliers[GameConstants.FIRST_MULTIPLIER_ID], false);
			// Layer numbers are offset down before stepping and added back after, so multiplier i
			// lands on layer ROOM_WHEEL_INDEX_MOD + ((start + i) mod ROOM_MULTIPLIER_MOD).
			iCurrentRoomSymbol													-= GameConstants.ROOM_WHEEL_INDEX_MOD;
			iOppositeRoomSymbol													-= GameConstants.OPP_ROOM_WHEEL_INDEX_MOD;

			for(i = 1; i < GameConstants.NUM_WHEEL_MULTIPLIERS; i++)
			{
				iCurrentRoomSymbol												= (iCurrentRoomSymbol + 1) % GameConstants.ROOM_MULTIPLIER_MOD;
				iOppositeRoomSymbol												= (iOppositeRoomSymbol + 1) % GameConstants.ROOM_MULTIPLIER_MOD;
				pSprite_Wheel.GetAEComp().ReplaceLayerWithPhantomSprite(		iCurrentRoomSymbol + GameConstants.ROOM_WHEEL_INDEX_MOD, pSprites_Multipliers[i], false);

				// iOppositeRoomSymbol steps the same way; the first i at which it returns to
				// ROOM_STUDY becomes iLastWheelStop, the stop GetEndAngleOfWheel counts from.
				if(iOppositeRoomSymbol + GameConstants.OPP_ROOM_WHEEL_INDEX_MOD == (int)ClueConfidentialSlotSymbol.ROOM_STUDY && iLastWheelStop == -1)
				{
					iLastWheelStop												= i;
				}
			}
		}

		/// <summary>
		/// Starts transition in part B: resets the pickem sprites, starts free-spin music and sets
		/// the free spin count even with insta spins; outside insta spins part 1 replaces part 0
		/// and plays the doors-open sound.
		/// </summary>
		private void                                            InitTransInBBonus						()
		{
			float fTime														= PhantomUtil.PhantomGetTimeMS();
			((ClueConfidentialPickemMediaController) mc_Pickem).ResetSprites(fTime);

			// start the Free Spins music
			pSlotCelebrationManager.StartFreeSpinMusic();
			
			SetNumberOfFreeSpins(											iNumberOfFreeSpinsRounds);

			if(!bInstaSpinsEnabled)
			{
				pSprites_TransIn[iTypeOfFreeSpins][0].QueueFade(				fTime, GameConstants.MAX_TRANS_ALPHA, GameConstants.MIN_TRANS_ALPHA, GameConstants.ZERO_TIME);
				pSprites_TransIn[iTypeOfFreeSpins][1].QueueFade(				fTime, GameConstants.MIN_TRANS_ALPHA, GameConstants.MAX_TRANS_ALPHA, GameConstants.ZERO_TIME);
				pSprites_TransIn[iTypeOfFreeSpins][1].QueueStartAnimation(		fTime);
				pSprite_Sounds.QueuePlaySound(									fTime, assetMap_ClueConfidential.pSample_CLTransitionDoorsOpen);

				pSprite_TransInBBonusTimer.QueueDummyAction(					fTime, assetMap_ClueConfidential.pAEComps_Trans_Intros[iTypeOfFreeSpins][1].GetAnimationDuration());
			}
		}

		/// <summary>
		/// Moves on as soon as part 1's animation time has passed, with no click needed.
		/// </summary>
		private void                                            UpdateTransInBBonus						()
		{
		float time														= PhantomUtil.PhantomGetTimeMS();

		if(pSprite_TransInBBonusTimer.ActionsComplete())
		{
			pSprites_TransIn[iTypeOfFreeSpins][1].SetFadeLevel(							GameConstants.MIN_TRANS_ALPHA);
			pSprite_Sounds.QueueStopSound(												time, assetMap_ClueConfidential.pSample_CLTransitionDoorsOpen);

			CheckPayoutStatus();
		}
		}

		/// <summary>
		/// Starts transition out part A: ends the payline cycle, stops free-spin music and shows
		/// the free-spin win in the tally font; the door and outro sounds are queued even with
		/// insta spins.
		/// </summary>
		private void InitTransOutABonus()
		{
		float fTime																	= PhantomUtil.PhantomGetTimeMS();
		HydraReelSet pReelSet														= GetReelSet(GetAppropriateReelSetID());
		pReelSet.EndPaylineCycle(													true);           // end the paylines cycle

		if(!bInstaSpinsEnabled)
		{
			pSprites_TransOut[iTypeOfFreeSpins][0].QueueFade(						fTime, GameConstants.MIN_TRANS_ALPHA, GameConstants.MAX_TRANS_ALPHA, GameConstants.ZERO_TIME);
			pSprites_TransOut[iTypeOfFreeSpins][1].QueueFade(						fTime, GameConstants.MAX_TRANS_ALPHA, GameConstants.MIN_TRANS_ALPHA, GameConstants.ZERO_TIME);
			pSprites_TransOut[iTypeOfFreeSpins][0].QueueStartAnimation(				fTime);

			KillPayParticlesAndAEComps(												fTime);
			KillLandingParticlesAndAEComps(											fTime);
		}

		pSlotCelebrationManager.StopFreeSpinMusic(									GameConstants.OUTRO_AMBIENT_FADE_IN_LENGTH);
		pSprite_Sounds.QueuePlaySound(												fTime, assetMap_ClueConfidential.pSample_CLTransitionDoorsClose);
		pSprite_Sounds.QueuePlaySound(												fTime, assetMap_ClueConfidential.pSample_CLFreeSpinsMusicOutro);

		// Formats the free-spin win from pennies; the third flag is true when the bet per line is
		// at least ONE_DOLLAR.
		pSprite_TallyFont.SetText(													HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, (m_iBetPerLine >= GameConstants.ONE_DOLLAR), false, 1, ShowAsCash));

		if(!bInstaSpinsEnabled)
		{
			pSprite_TransOutABonusTimer.QueueDummyAction(							fTime, GameConstants.TRANS_IN_DURATION);
		}
	}

		/// <summary>
		/// Waits for the timer, then a click (or insta spins), before moving on.
		/// </summary>
		private void UpdateTransOutABonus()
		{
		float fTime														= PhantomUtil.PhantomGetTimeMS();

		if (pSprite_TransOutABonusTimer.ActionsComplete())
		{
			if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled) 
			{
				pSprite_Sounds.QueuePlaySound(							fTime, assetMap_OIPBase.pSample_ClickToStart);
				pSprite_Sounds.QueueStopSound(							fTime, assetMap_ClueConfidential.pSample_CLFreeSpinsMusicOutro);
				pSprite_Sounds.QueueStopSound(							fTime, assetMap_ClueConfidential.pSample_CLTransitionDoorsClose);
				
				CheckPayoutStatus();
			}
		}
		}

		/// <summary>
		/// Starts transition out part B: hides the wild-appear sprites, restores the base wild skin
		/// after weapon free spins, resets the wheel state and, outside insta spins, plays part 1.
		/// </summary>
		private void InitTransOutBBonus()
		{
		int i															= 0;
		int j															= 0;
			
		float fTime														= PhantomUtil.PhantomGetTimeMS();

		if(!bInstaSpinsEnabled)
		{
			// hide the wild appear sprites
			for (i = 0; i < GameConstants.NUMBER_OF_HYDRA_SLOT_REELSETS; i++)
			{
				for (j = 1; j <= 4; j++)
				{
					pSprites_WildAppear[i][j].SetFadeLevel(							GameConstants.RECT_INVISABLE_ALPHA);
					if(iTypeOfFreeSpins == 1)
					{
						pSprites_WildAppear[i][j].GetAEComp().ReplaceLayerWithPhantomSprite(			0, pSprite_BGWild, false);
						pSprites_WildAppear[i][j].GetAEComp().ReplaceLayerWithPhantomSprite(			1, pSprite_BGWild, false);
						pSprites_WildAppear[i][j].GetAEComp().SetLayerDisabled(							GameConstants.WILD_LAYER_ID, false);
						pSprites_WildAppear[i][j].GetAEComp().SetLayerDisabled(							GameConstants.WEAPON_LAYER_ID, false);
						pSprites_WildAppear[i][j].GetAEComp().SetLayerDisabled(							GameConstants.ROOMS_LAYER_ID, true);
					}
				}
			}
		}
		ResetWheelValues();

		if(!bInstaSpinsEnabled)
		{
			pSprites_TransOut[iTypeOfFreeSpins][0].QueueFade(				fTime, GameConstants.MAX_TRANS_ALPHA, GameConstants.MIN_TRANS_ALPHA, GameConstants.ZERO_TIME);
			pSprites_TransOut[iTypeOfFreeSpins][1].QueueFade(				fTime, GameConstants.MIN_TRANS_ALPHA, GameConstants.MAX_TRANS_ALPHA, GameConstants.ZERO_TIME);
			pSprites_TransOut[iTypeOfFreeSpins][1].QueueStartAnimation(		fTime);
			pSprite_Sounds.QueuePlaySound(									fTime, assetMap_ClueConfidential.pSample_CLTransitionDoorsOpen);

			pSprite_TransOutBBonusTimer.QueueDummyAction(					fTime, assetMap_ClueConfidential.pAEComps_Trans_Outros[iTypeOfFreeSpins][1].GetAnimationDuration());
		}
		}

		/// <summary>
		/// Puts the wheel's stop, multiplier, angles, timings and anticipation flag back to their
		/// start values, and resets the wheel rotation.
		/// </summary>
		private void ResetWheelValues()
		{
			iWheelWillStopAt												= -1;
			iLastWheelStop													= -1;
			iMultiplier														= -1;
			fLastWheelAngle													= GameConstants.WHEEL_INIT_LAST_ANGLE;
			fWheelWillStopAtAngle											= GameConstants.WHEEL_INIT_STOP_ANGLE;
			pSprite_Wheel.SetRotation(										GameConstants.WHEEL_INIT_ANGLE);
			fWheelSpinAngle													= GameConstants.WHEEL_INIT_SPIN_DEGREES;
			fWheelSpinDuration												= GameConstants.WHEEL_INIT_SPIN;
			fWheelAnimDuration												= GameConstants.WHEEL_INIT_ANIM;
			bAnticipateLonger												= GameConstants.WHEEL_INIT_ANTICIPATE;
		}

		/// <summary>
		/// After part 1 has played, fades it out and restarts the ambient and storyboard music.
		/// </summary>
		private void UpdateTransOutBBonus()
		{
		float time														= PhantomUtil.PhantomGetTimeMS();

		if (pSprite_TransOutBBonusTimer.ActionsComplete())
		{
			pSprites_TransOut[iTypeOfFreeSpins][1].SetFadeLevel(						GameConstants.MIN_TRANS_ALPHA);
			pSprite_Sounds.QueueStopSound(												time, assetMap_ClueConfidential.pSample_CLTransitionDoorsOpen);
			StartAmbientAndStoryboardMusic(												fInitialAmbientFadeInTime);
			
			CheckPayoutStatus();
		}
		}

		/// <summary>
		/// Hides reel set FREESPINS_WEAPON_WILDS_SET_ID and plays a wild-appear on each cell that
		/// holds a weapon; cells within the chosen weapon range also get the rooms layer enabled.
		/// No insta-spin check here.
		/// </summary>
		private void                                            InitWeaponWildsBonus					()
		{
		int i															= 0;
		int j															= 0;
		
		float fTime														= PhantomUtil.PhantomGetTimeMS();
		HydraReelSet pReelSet											= GetReelSet(GameConstants.FREESPINS_WEAPON_WILDS_SET_ID);

		bDoingWeaponWildsBonus											= true;

		// hide the weapon reel set
		pReelSet.SetIsVisible(											false);

		// set rects to be shown grows
		for (i = 0; i < GameConstants.NUMBER_OF_HYDRA_SLOT_REELS; i++)
		{
			for (j = 1; j <= 4; j++)
			{
				if (IsWeaponSymbol(pReelSet.GetSymbolImageIndex(i, j)))
				{
					if( pReelSet.GetSymbolImageIndex(i, j) >= iChosenWeaponEnumBounds[GameConstants.LOWER_BOUNDS_ID] &&
						pReelSet.GetSymbolImageIndex(i, j) <= iChosenWeaponEnumBounds[GameConstants.UPPER_BOUNDS_ID])
					{
						pSprites_WildAppear[i][j].GetAEComp().SetLayerDisabled(	GameConstants.ROOMS_LAYER_ID, false);
					}
					else
					{
						pSprites_WildAppear[i][j].GetAEComp().SetLayerDisabled(	GameConstants.ROOMS_LAYER_ID, true);
					}
					pSprites_WildAppear[i][j].GetAEComp().SetLayerDisabled(		GameConstants.WILD_LAYER_ID, false);
					pSprites_WildAppear[i][j].GetAEComp().SetLayerDisabled(		GameConstants.WEAPON_LAYER_ID, false);
					pSprites_WildAppear[i][j].QueueFade(						fTime, GameConstants.RECT_INVISABLE_ALPHA, GameConstants.RECT_ALPHA, GameConstants.RECT_FADE_DURATION);
					pSprites_WildAppear[i][j].QueueStartAnimation(				fTime);
				}
			}
		}

		pSprite_Sounds.QueuePlaySound(										fTime, assetMap_ClueConfidential.pSample_CLBonusWildReveal);
		// The bonus lasts the wild-appear animation plus WILD_SILENCE_DURATION, unless a click
		// clears the timer.
		pSprite_WeaponWildsBonusTimer.QueueDummyAction(						fTime, assetMap_ClueConfidential.pAEComp_Sym_WILDAppear_AECompData.GetAnimationDuration() + GameConstants.WILD_SILENCE_DURATION);
		}

		private void																UpdateWeaponWildsBonus					()
		{
		if(pSprite_WeaponWildsBonusTimer.ActionsComplete())
		{
			FinishWeaponWildsBonus();
			
			bDoingWeaponWildsBonus										= false;

			CheckPayoutStatus();
		}
		}

		/// <summary>
		/// For each weapon cell on the weapon wilds set, the matching cell of reel set 2 becomes a
		/// wild; cells within the chosen weapon range also get an additive payline and wild-only
		/// multiplier of MULTIPLIER_AMOUNT.
		/// </summary>
		private void FinishWeaponWildsBonus																()
		{
			int i														= 0;
			int j														= 0;

			float fTime													= PhantomUtil.PhantomGetTimeMS();

			HydraReelSet pSet											= GetReelSet(2);
			HydraReelSet pWildSet										= GetReelSet(GameConstants.FREESPINS_WEAPON_WILDS_SET_ID);

			pSprite_Sounds.ClearActionsQueue();
			pSprite_Sounds.QueueStopSound(										fTime, assetMap_ClueConfidential.pSample_CLBonusWildReveal);

			for (i = 0; i < GameConstants.NUMBER_OF_HYDRA_SLOT_REELS; i++)
			{
				for (j = 1; j <= 4; j++)
				{
					if (IsWeaponSymbol(pWildSet.GetSymbolImageIndex(i, j)))
					{
						ChangeSymbolToWild(													pSet, i, j);

						if( pWildSet.GetSymbolImageIndex(i, j) >= iChosenWeaponEnumBounds[GameConstants.LOWER_BOUNDS_ID] && 
							pWildSet.GetSymbolImageIndex(i, j) <= iChosenWeaponEnumBounds[GameConstants.UPPER_BOUNDS_ID])
						{
							HydraSymbol pWildSym								= pSet.GetReel(i).GetReelSymbol( j);
							pWildSym.SetPaylineMultiplierBehavior(				GameConstants.MULTIPLIER_AMOUNT, true);
							pWildSym.SetWildOnlyMultiplierBehavior(				GameConstants.MULTIPLIER_AMOUNT, true);
							pWildSym.SetMultiplierBehaviorAdditive();
						}
	
						// The wild-appear sprite is left on its wild tile with the wild and weapon
						// layers disabled.
						pSprites_WildAppear[i][j].ClearActionsQueue();
						pSprites_WildAppear[i][j].SetCurrentTile(					GameConstants.WILD_TILE_ID);
						pSprites_WildAppear[i][j].GetAEComp().SetLayerDisabled(		GameConstants.WILD_LAYER_ID,	true);
						pSprites_WildAppear[i][j].GetAEComp().SetLayerDisabled(		GameConstants.WEAPON_LAYER_ID,	true);
					}
				}
			}
		}

		/// <summary>
		/// Picks the wheel stop from the math model's multiplier and the angle to reach it; outside
		/// insta spins it spins the wheel, shows the blur, plays the spin sound and records the new
		/// resting stop and angle.
		/// </summary>
		private void                                            InitWheelSpinBonus						()
		{
		float fTime														= PhantomUtil.PhantomGetTimeMS();

		bDoingWheelBonus												= true;

		iWheelWillStopAt												= GetWheelStop();
		pSprite_BlurTimer.SetVisible(									false);
		fWheelWillStopAtAngle											= GetEndAngleOfWheel();
		// A stop of 0 or at least LONG_SPIN_THRESHOLD spins the long way, with anticipation
		// starting halfway through the spin.
		bAnticipateLonger												= iWheelWillStopAt == 0 || (iWheelWillStopAt >= GameConstants.LONG_SPIN_THRESHOLD);
		fWheelSpinAngle													= bAnticipateLonger ? GameConstants.WHEEL_LONG_SPIN_DEGREES : GameConstants.WHEEL_SPIN_DEGREES;
		fWheelSpinDuration												= bAnticipateLonger ? GameConstants.WHEEL_LONG_SPIN : GameConstants.WHEEL_SPIN;
		fWheelAnimDuration												= bAnticipateLonger ? GameConstants.WHEEL_LONG_ANIM : GameConstants.WHEEL_ANIM;

		if(!bInstaSpinsEnabled)
		{

				// Rotates from the last resting angle to the target angle plus the extra spin.
				pSprite_Wheel.QueueRotation(									fTime, fWheelSpinDuration, fLastWheelAngle, fWheelWillStopAtAngle + fWheelSpinAngle);
			if(bAnticipateLonger)
			{
				pSprite_Anticipation_Wheel.QueueStartAnimation(					fTime + (fWheelSpinDuration / 2));
			}
			pSprite_Sounds.QueuePlaySound(									fTime, assetMap_ClueConfidential.pSample_CLWheelSpinLoop);
			pSprite_Sounds.QueueStopSound(									fTime + fWheelSpinDuration, assetMap_ClueConfidential.pSample_CLWheelSpinLoop);

				pSprite_BlurTimer.QueueVisible(									fTime, true);
				pSprite_BlurTimer.QueueVisible(									fTime + fWheelAnimDuration, false);
				pSprite_Wheel.QueueStartAnimation(								fTime + fWheelAnimDuration);
			
			// The resting angle stored here leaves out fWheelSpinAngle; FinishWheelBonus adds it
			// back when it snaps the wheel to its end rotation.
			iLastWheelStop													= iWheelWillStopAt;
			fLastWheelAngle													= fWheelWillStopAtAngle;

				pSprite_WheelBonusTimer.QueueDummyAction(						fTime, fWheelSpinDuration);
			}
		}

		/// <summary>
		/// Reads the wheel multiplier from the math model into iMultiplier, which
		/// GetMultiplierForPayout then returns, and maps it to a wheel stop; a multiplier not
		/// listed gives stop 0.
		/// </summary>
		private int GetWheelStop()
		{
			int iWheelStopLocation											= 0;

			iMultiplier														= ((ClueConfidentialMathModel) mathModel).GetRoomWheelBonusMultiplier();

			switch(iMultiplier)
			{
				case 50:	iWheelStopLocation								= GameConstants.WHEEL_50;				break;
				case 2:		iWheelStopLocation								= GameConstants.WHEEL_2;				break;
				case 3:		iWheelStopLocation								= GameConstants.WHEEL_3;				break;
				case 4:		iWheelStopLocation								= GameConstants.WHEEL_4;				break;
				case 5:		iWheelStopLocation								= GameConstants.WHEEL_5;				break;
				case 8:		iWheelStopLocation								= GameConstants.WHEEL_8;				break;
				case 10:	iWheelStopLocation								= GameConstants.WHEEL_10;				break;
				case 15:	iWheelStopLocation								= GameConstants.WHEEL_15;				break;
				case 25:	iWheelStopLocation								= GameConstants.WHEEL_25;				break;
			}
			return iWheelStopLocation;
		}

		/// <summary>
		/// Starts one WHEEL_DEGREES turn past the last angle and takes off one WHEEL_ADVANCE for
		/// each stop stepped back from iLastWheelStop until reaching the target, at most
		/// NUM_WHEEL_MULTIPLIERS steps; for last stop 2 and target 0, two steps are taken.
		/// </summary>
		private float GetEndAngleOfWheel()
		{
			float fEndAngle													= fLastWheelAngle + GameConstants.WHEEL_DEGREES;
			int d															= iLastWheelStop;
			int i															= 0;

			for(i = 0; i < GameConstants.NUM_WHEEL_MULTIPLIERS; i++)
			{
				if (iWheelWillStopAt == d) { break; }
				d															= (d + GameConstants.NUM_WHEEL_MULTIPLIERS - 1) % GameConstants.NUM_WHEEL_MULTIPLIERS;
				fEndAngle													-= GameConstants.WHEEL_ADVANCE;
			}
			return fEndAngle;
		}

		/// <summary>
		/// A multiplier from the wheel applies to this spin's payout; ResetSpinBasedVariables sets
		/// it back to -1 for the next spin.
		/// </summary>
		public override int																	GetMultiplierForPayout			()
		{
			// now we check the wheel results for multipliers
			if (iMultiplier != -1)
			{
                return iMultiplier;
			}
            return base.GetMultiplierForPayout();
        }

		/// <summary>
		/// Clears the wheel's queue, snaps it to its final rotation on the normal tile, and stops
		/// the anticipation and spin sound; clearing pSprite_Sounds also drops any other pending
		/// sounds.
		/// </summary>
		private void																FinishWheelBonus				()
		{
			float fTime														= PhantomUtil.PhantomGetTimeMS();

				pSprite_Wheel.ClearActionsQueue();
					pSprite_Wheel.SetRotation(								fLastWheelAngle + fWheelSpinAngle);
			pSprite_Wheel.SetCurrentTile(										GameConstants.WHEEL_NORMAL_SYMBOL_ID);
			pSprite_Anticipation_Wheel.ClearActionsQueue();
			pSprite_Anticipation_Wheel.QueueStopAnimation(						fTime);
			pSprite_Sounds.ClearActionsQueue();
			pSprite_Sounds.QueueStopSound(										fTime, assetMap_ClueConfidential.pSample_CLWheelSpinLoop);
		}

		/// <summary>
		/// Shows the blur tile while the blur timer is visible; the timer's end, or a click,
		/// finishes the spin.
		/// </summary>
		private void																UpdateWheelSpinBonus			()
		{
		if(pSprite_BlurTimer.GetVisible())
		{
			pSprite_Wheel.SetCurrentTile(										GameConstants.WHEEL_BLUR_SYMBOL_ID);
		}

		if(pSprite_WheelBonusTimer.ActionsComplete())
		{
			FinishWheelBonus();
			
			bDoingWheelBonus												= false;
			CheckPayoutStatus();
		}
		}

		/// <summary>
		/// Outside insta spins, hides the wheel's central piece, shows the frame halves, plays the
		/// landed multiplier's particle and land sound, and holds for WHEEL_LANDED_FOR_DURATION.
		/// </summary>
		private void															InitWheelBonus					()
		{
		float fTime														= PhantomUtil.PhantomGetTimeMS();
		if(!bInstaSpinsEnabled)
		{
			pSprite_Wheel.GetAEComp().SetLayerDisabled(							GameConstants.WHEEL_CENTRAL_PIECE_ID, true);
			pSprites_FGReelFrames[2].GetAEComp().SetLayerDisabled(GameConstants.TOP_HALF_ID, false);
			pSprites_FGReelFrames[2].GetAEComp().SetLayerDisabled(GameConstants.BOTTOM_HALF_ID, false);
			pSprites_MultiplierParticles[iLastWheelStop].QueueStartAnimation(	fTime);
			pSprite_Sounds.QueuePlaySound(										fTime, assetMap_ClueConfidential.pSample_CLWheelLand);
			pSprite_WheelShowBonusTimer.QueueDummyAction(						fTime, GameConstants.WHEEL_LANDED_FOR_DURATION);
		}
		}

		/// <summary>
		/// After the hold, stops the land sound and the multiplier particle, then moves on.
		/// </summary>
		private void															UpdateWheelBonus				()
		{
		if(pSprite_WheelShowBonusTimer.ActionsComplete())
		{
			pSprite_Sounds.ClearActionsQueue();
			pSprite_Sounds.QueueStopSound(									PhantomUtil.PhantomGetTimeMS(), assetMap_ClueConfidential.pSample_CLWheelLand);
			pSprites_MultiplierParticles[iLastWheelStop].ClearActionsQueue();
			pSprites_MultiplierParticles[iLastWheelStop].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
			CheckPayoutStatus();
		}
		}
		#endregion
		#endregion
	}
}
