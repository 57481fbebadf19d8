using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels.TigersRealm2
{
	/**
	 * Tigers Realm 2 slot game.
	 */
	public class TigersRealm2SlotGame : HydraAwesomeReelsSlotGame
	{
		#region Variables
		private const float _FLOAT0 = 0.0f;					//* bogus float, to be used as alpha chart test number
		private const float _FLOAT1 = 1.0f;					//* bogus float, to be used as alpha chart test number
		private const float _FLOAT_HALF = 0.5f;
		private const float _ANIM_DURATION = 4000;          //* this sets the symbol animation duration

		private float fTigerAnimDuration;                    //* this stores the tigers symbol animation duration
		private float fTempleAnimDuration;                   //* this stores the bonus temple symbol animation duration
		private float fWildCoinAnimDuration;                 //* this stores the wild coin symbol animation duration
		
		protected TigersRealm2AssetMap pAssetMap_TR2;
		//* Symbol Information in a array
		public HydraSymbol[] pSymbols_Main = new HydraSymbol[19];
		public HydraSymbol[] pSymbols_Free = new HydraSymbol[19];													

		protected PhantomSprite[] pSprite_Multipliers = new PhantomSprite[4];
	
		//* Overlay Sprites for symbol overlay layer
		private PhantomArrayList<PhantomSprite> pList_OverlySprites = new PhantomArrayList<PhantomSprite>();
		#endregion
		
		#region Init
		/**
		 * Class constructor.
		 */

		public TigersRealm2SlotGame() : base()
		{
		}
		
		/**
		 * Subclasses should add any additional slot event listeners they may need.
		 */
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, new SlotEventDispatcher.EventHandler(HandleClearWinningLine));
		}
		
		/**
		 * Subclasses should remove any slot event listeners that they added.
		 */
		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			// A new delegate with the same target and method compares equal, so this removes the
			// listener added above.
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, new SlotEventDispatcher.EventHandler(HandleClearWinningLine));
		}
		
		/**
		 * This gets called during startup stage.
		 */
		public override void Awake()
		{
			base.Awake();
			// The base Awake must run before this flag is set.
			UsePhantomSpriteMeshRenderablePixelHack = true;
		}
		
		/**
		 * This gets called when asset bundles are loaded.
		 */
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			pAssetMap_TR2 = new TigersRealm2AssetMap(pLoadedBundles["TigersRealm2HD.unity3d"], stageWidth, stageHeight);
		}


		
		/**
		 * This get's called to initialize the math model.
		 */
		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new TigersRealm2MathModel();
			mathModel.SetMathLoader(pAssetMap_TR2.mathLoader);
			mathModel.InitMathVars();
		}
		
		/**
		 * Initialize the base game coordinates.
		 */
		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			
			// this overrides the back screen size
			pList_HydraBaseCoords.ReplaceAt(0, pAssetMap_TR2.coordLoader.GetNewRect(0));			
		}
		
		/**
		 * This is where you initialize the PhantomTexture objects.
		 */
		public override void InitPhantomTextures()
		{
			// ADD YOUR PHANTOM TEXTURES HERE...
			base.InitPhantomTextures();

            this.reelPlateDrawable = pAssetMap_TR2.pTexture_BSReelPlate;
            this.freeSpinReelPlateDrawable = pAssetMap_TR2.pTexture_BSReelPlate;
		}
		/**
		 * Initialize the paycharts.
		 */
		public override void InitPaycharts()
		{
			m_pPaychartObject = new HydraPaychart();

			for (int i = 0; i < 6; i++)
			{
				// The paychart has six pages, and pAEComp_PayCharts must hold at least six
				// entries.
				m_pPaychartObject.AddPaychartPageSprite(CreateAnimatingAECompSprite(pAssetMap_TR2.pAEComp_PayCharts[i], _FLOAT1));
			}
		}
		/**
		 * This is where you initialize the PhantomSprite objects.
		 */
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			// ADD YOUR PHANTOM SPRITES HERE...
			for (int i = 0; i < 4; i++)
			{
				pSprite_Multipliers[i] = CreateAnimatingAECompSprite(pAssetMap_TR2.pAEComp_Multipliers[i], _FLOAT0);
			}

			// The enter sprite uses a clone, so its playback state stays apart from
			// pSprite_FreeSpinsAwarded. That sprite is then fixed to a single frame-9 playback.
			pSprite_FreeSpinsAwardedEnter = CreateAnimatingAECompSprite(pAssetMap_TR2.pAEComp_FreeSpinsAwarded.Clone(), _FLOAT0);
			pSprite_FreeSpinsAwarded = CreateAnimatingAECompSprite(pAssetMap_TR2.pAEComp_FreeSpinsAwarded, _FLOAT0);
			pSprite_FreeSpinsAwarded.GetAnimatingAEComp().SetPlaybackInfo(9, 9, 16.0f, false, 0, 0, 0);
			pSprite_FreeSpinsAwardedFont.SetMidPosition(pAssetMap_TR2.coordLoader.GetNewMidPoint(2));
		}


		/**
		 * This is where all the symbols get initialized.
		 */
		protected override void InitSymbolLists()
		{
			int i = 0;
			PhantomRect symboloffset = pAssetMap_AwesomeReels.coordLoader.GetRect(1);

			// store base animation duration
			fTigerAnimDuration = pAssetMap_TR2.pAEComp_SYM_Tiger.GetAnimationDuration(-1, -1, -1f);
			fTempleAnimDuration = pAssetMap_TR2.pAEComp_SYM_Temple_L0.GetAnimationDuration(-1, -1, -1f);
			fWildCoinAnimDuration = pAssetMap_TR2.pAEComp_SYM_Wild_Coin.GetAnimationDuration(-1, -1, -1f);

			// Both reel sets get their own HydraSymbol instances built from separate main and free
			// animations. They share the same pays and ranks, so dark and normal swaps can target
			// one set alone. iSymbolRank must hold at least 19 entries.
			for (i = 0; i < 19; i++)
			{
				HydraSymbol newSymbol = new HydraSymbolUnclipped(i, pAssetMap_TR2.pAnims_Main[i], symboloffset.w, symboloffset.h);
				
				newSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				newSymbol.SetSymbolRank(iSymbolRank[i]);
				pSymbols_Main[i] = newSymbol;
				// Every symbol starts with the fixed 4000 duration.
				// SetupAdditionalSymbolAttributes then overrides symbols 0, 1 and 12 with the
				// durations measured from their compositions above.
				pSymbols_Main[i].SetAnimationDuration(_ANIM_DURATION);

				newSymbol = new HydraSymbolUnclipped(i, pAssetMap_TR2.pAnims_Free[i], symboloffset.w, symboloffset.h);
				newSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				newSymbol.SetSymbolRank(iSymbolRank[i]);
				pSymbols_Free[i] = newSymbol;
				pSymbols_Free[i].SetAnimationDuration(_ANIM_DURATION);
			}

			//* This sets unique draw information for some symbols
			SetupAdditionalSymbolAttributes(pSymbols_Main);
			SetupAdditionalSymbolAttributes(pSymbols_Free);
		}
		
		/**
		 * This sets up unique draw information for some symbols.
		 * @param pSymbols The HydraSymbol array that this function will set additional attributes on
		 */
		private void SetupAdditionalSymbolAttributes(HydraSymbol[] pSymbols)
		{
			PhantomRect symboloffset = pAssetMap_TR2.coordLoader.GetRect(1);

			pSymbols[0].SetWildBehavior(true, true);
			pSymbols[0].SetRenderBehavior(true, true);
			pSymbols[0].SetAECompAsSymbolAnimation(pAssetMap_TR2.pAEComp_SYM_Wild_Coin);

			pSymbols[12].SetRenderBehavior(true, true);
			pSymbols[12].SetIsBonusSymbol(true);

			#region Bonus symbols mask rect
			// The temple composition gets a clip rect sized to one symbol cell, so its animation
			// stays inside the cell. Both temple layers are then attached to symbol 12.
			pAssetMap_TR2.pAEComp_SYM_Temple_L0.CreateRelativeClipRect(symboloffset);
           
			pSymbols[12].SetAECompAsSymbolAnimation(pAssetMap_TR2.pAEComp_SYM_Temple_L0);
			pSymbols[12].SetAECompAsSymbolAnimation(pAssetMap_TR2.pAEComp_SYM_Temple_L1);
			#endregion

			pSymbols[0].SetAnimationDuration(fWildCoinAnimDuration);
			pSymbols[12].SetAnimationDuration(fTempleAnimDuration);
			pSymbols[1].SetAnimationDuration(fTigerAnimDuration);
			

			// Symbols 0, 13 and 14..17 all get wild behaviour on the reels. GetSymbolIndexIsWild,
			// however, reports only 0 as wild.
			pSymbols[13].SetWildBehavior(true, true);
			pSymbols[13].SetRenderBehavior(true, true);
			pSymbols[18].SetRenderBehavior(true, true);
			pSymbols[1].SetRenderBehavior(true, true);

			pSymbols[14].SetRenderBehavior(true, true);
			pSymbols[15].SetRenderBehavior(true, true);
			pSymbols[16].SetRenderBehavior(true, true);
			pSymbols[17].SetRenderBehavior(true, true);

			pSymbols[14].SetWildBehavior(true, true);
			pSymbols[15].SetWildBehavior(true, true);
			pSymbols[16].SetWildBehavior(true, true);
			pSymbols[17].SetWildBehavior(true, true);

			// Each multiplier symbol gets the shared frame composition first, then its own
			// multiplier composition, pMultipliers[0..3] for 14..17.
			pSymbols[14].SetAECompAsSymbolAnimation(pAssetMap_TR2.pAEComp_SYM_Multiplier_Frame);
			pSymbols[15].SetAECompAsSymbolAnimation(pAssetMap_TR2.pAEComp_SYM_Multiplier_Frame);
			pSymbols[16].SetAECompAsSymbolAnimation(pAssetMap_TR2.pAEComp_SYM_Multiplier_Frame);
			pSymbols[17].SetAECompAsSymbolAnimation(pAssetMap_TR2.pAEComp_SYM_Multiplier_Frame);
			
			pSymbols[14].SetAECompAsSymbolAnimation(pAssetMap_TR2.pAEComp_Multipliers[0]);
			pSymbols[15].SetAECompAsSymbolAnimation(pAssetMap_TR2.pAEComp_Multipliers[1]);
			pSymbols[16].SetAECompAsSymbolAnimation(pAssetMap_TR2.pAEComp_Multipliers[2]);
			pSymbols[17].SetAECompAsSymbolAnimation(pAssetMap_TR2.pAEComp_Multipliers[3]);

		}
		
		/**
		 * This is where the reel sets and reels are initialized.
		 */
		protected override void InitReelSets()
		{
			InitReelSet(0, m_iBetPerLine, pSymbols_Main, null, null, ((TigersRealm2MathModel)mathModel).GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, pSymbols_Free, null, null, ((TigersRealm2MathModel)mathModel).GetReelProbsForSet(1));
		}
		
		/**
		 * This initializes a reel set and all of its reels.
		 * @param iSetID The set ID that we will initialize.
		 * @param betPerLine How much is each payline worth.
		 * @param symbols The symbols that will be used for the base game reels.
		 * @param paylines The paylines to attach to this reel set.
		 * @param paylineColors The payline colors to use for the paylines.
		 * @param reelProbs The reel probs to use for the reels.
		 */
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			int i;
			HydraAwesomeReelsPaylineRenderer paylineRenderer = new TigersRealm2HydraAwesomePaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable, pAssetMap_AwesomeReels.pAEComp_GoldFrame);
			paylineRenderer.SetPaylineThickness(12);
			HydraReelSet set = new HydraReelSet(true);
			set.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
			set.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			set.SetReelSetID(iSetID);
			set.AttachPaylineShapes(paylines);
			set.AttachPaylineColors(paylineColors);
			set.SetBetPerLine(betPerLine);
			set.SetPaylinesBetCount(m_iPaylinesBetCount);
			set.SetUseConstantPaylineCycleRate(true);
			set.AttachPaylineRenderer(paylineRenderer);
			
			// Set 1 is the free-spin set. It starts hidden and inactive and does not broadcast
			// line info until free spins switch to it.
			if (iSetID == 1)
			{
				set.SetIsActive(false);
				set.SetIsVisible(false);
				set.SetDoBroadcastLineInfo(false);
			}
			else
			{
				set.SetIsActive(true);
				set.SetIsVisible(true);
				set.SetDoBroadcastLineInfo(true);
			}
			
			for (i = 0; i < iNumberOfReels; i++)
			{
				PhantomRect reelRect = GetRectForReel(iSetID, i);
				// reelProbs needs one entry per reel. iNumberOfReels entries are read, so a
				// shorter array from the math model throws.
				HydraSlotReel reel = new TigersRealm2HydraSlotReel(i, symbols, reelProbs[i], iNumberOfRows, reelRect);
				reel.SetReelStopSound(pAssetMap_AwesomeReels.pSample_Reelstop);
				reel.SetMinimumScalePosition(pAssetMap_AwesomeReels.coordLoader.GetRect(0).Center());
				set.Add(reel);
			}
			
			set.SetRenderTransformForSymbols(rt_ControlSprite);
			// The game pays any-way rather than by fixed lines. This is why both sets pass null
			// payline shapes and colors.
			set.SetIsAnywayPayGame(true, true, false);
			set.Init();
			pListReelSets.Add(set);
		}
		/**
		 * Creates a looping sprite out of an AECompAsset with a desired fade and a positioned in the center.
		 * @param anim The AECompAsset that we will turn into a sprite.
		 * @param fade The fade we want on the sprite, this is an optional parameter and defaults to 0.
		 * @return The sprite that we created.
		 */
		private PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition anim, float fade = 0.0f)
		{
			PhantomSprite sprite = new PhantomSprite();
			sprite.CreateFromAnimatingAEComposition(anim);
			sprite.SetMidPositionXY(_FLOAT_HALF, _FLOAT_HALF);
			sprite.SetScale(_FLOAT1);
			sprite.SetFadeLevel(fade);
			return sprite;
		}
		#endregion
		
		#region AwesomeReelsSlotGame Hooks
		/**
		 * This allows the base class to build a reel that starts at the blank space on reel 5 and goes up through the rest of the symbols. Without this the blank space would
		 * incorrectly show up in the middle of the reel.
		 * @return A list of symbol IDs that go from low to high rank.
		 */
		protected override List<int> GetSymbolRankListLowToHigh()
		{
			List<int> retList = new List<int>();

			for(int i = 11; i >= 0; i-- )
			{
				retList.Add(i);
			}
			
			return retList;
		}
		
		/**
		 * Gets the symbol index of awesome burst symbols.
		 * @return The symbol index of awesome burst symbols.
		 */
		protected override int GetAwesomeBurstSymbolIndex()
		{
			return 13;
		}
		
		/**
		 * This returns a list of locations for the awesome burst symbols to go. You can choose to alter this
		 * and not use the math model if you wish.
		 * @param validLocaitons A list of locations on the currently spinning reelset that are valid for place awesome burst symbols.
		 * @return A list of SlotSymbolLocations that represent where to put the awesome burst symbols.
		 */
		protected override List<SlotSymbolPosition> GetAwesomeBurstPlacement(List<SlotSymbolPosition> validLocaitons)
		{
			return ((TigersRealm2MathModel)mathModel).GetWildPlacement(GetAppropriateReelSet(), validLocaitons);
		}
		
		/**
		 * Gets the symbol index of awesome respin symbols.
		 * @return The symbol index of awesome respin symbols.
		 */
		protected override int GetAwesomeRespinSymbolIndex()
		{
			return 18;
		}
		
		/**
		 * Can other classes against this class for a symbols wild nature, without having to expose the mathmodel to the whole package?
		 * @param iSymbolID The symbol index that we want to check for wild natures.
		 * @return true if symbol iSymbolID is wild, false otherwise.
		 */
		protected override bool GetSymbolIndexIsWild(int iSymbolID)
		{
			return iSymbolID == 0;
		}
		#endregion
		
		#region AwesomeReelsSlotGame
		/**
		 * Sets all non awesome burst symbols to use their dark version.
		 */
		protected override void SetNonAwesomeSymbolsToBeGray()
		{
			int i;
			if (!IsDoingFreeSpins)
			{
				// Only ids 1..12 have dark versions swapped in. The wild (0) and the special
				// symbols 13..18 keep their normal look.
				for (i = 1; i < 13; i++)
				{
					pSymbols_Main[i].SetAnimatingComposition(pAssetMap_TR2.pAnims_DarkMain[i]);
				}
			}
			else
			{
				for (i = 1; i < 13; i++)
				{
					pSymbols_Free[i].SetAnimatingComposition(pAssetMap_TR2.pAnims_DarkFree[i]);
				}
			}
		}
		
		/**
		 * Sets a looping animating animation on a symbol, so that it can be turned back to its normal animation from its "dark" grey animation.
		 * @param iSymbolID The symbol ID to set back to its normal symbol animation. Probably better to pass the symbol instead.
		 */
		protected override void SetSymbolToBeFadedIn(int iSymbolID)
		{
			if(!IsDoingFreeSpins)
			{
				pSymbols_Main[iSymbolID].SetAnimatingComposition(pAssetMap_TR2.pAnims_Main[iSymbolID]);
			}
			else
			{
				pSymbols_Free[iSymbolID].SetAnimatingComposition(pAssetMap_TR2.pAnims_Free[iSymbolID]);
			}
		}
		
		/**
		 * Add one symbol, at a given set/reel/row id, to the queue of respin overlays.  The overlay is a copy
		 * of the symbol with specific highlights around the border.
		 * @param iReelID The reel id to add the overlay to.
		 * @param iRowID The row id of the symbol to place the overlay on.
		 * @param iSymbolID The symbol index to place the overlay on.
		 */
		protected override void AddRespinOverlay(int iReelID, int iRowID, int iSymbolID)
		{
			// Overlays and frames start 400ms after this call, so they appear after the landing.
			float time = PhantomUtil.PhantomGetTimeMS();
			time += 400;
			
			//* Create symbol for overlay layer
			PhantomSprite sprite = new PhantomSprite();
			// No overlay sprite is made during insta-spins.
			if (!bInstaSpinsEnabled)
			{
				// The wild uses the main or free tile map. The tiger uses its own respin
				// composition, which also drops the red frame below. Every other symbol copies the
				// composition currently on that reel's symbol.
				if (iSymbolID == 0)
				{
					if (!IsDoingFreeSpins)
					{
						sprite.CreateFromAnimatingTileMap(pAssetMap_TR2.pAnims_WildMain);
					}
					else
					{
						sprite.CreateFromAnimatingTileMap(pAssetMap_TR2.pAnims_WildFree);
					}
				}
				else if (iSymbolID == 1)
				{
					sprite.CreateFromAnimatingAEComposition(pAssetMap_TR2.pAEComp_SYM_Tiger_Respin);
					sprite.QueueStartAnimation(time);
				}
				else
				{
					sprite.CreateFromAnimatingComposition(pListReelSets.At(GetAppropriateReelSet()).GetReel(iReelID).pListSymbols[iSymbolID].GetAnimatingComposition());
				}
				sprite.SetFadeLevel(_FLOAT0);
				sprite.SetMidPosition(pListReelSets.At(GetAppropriateReelSet()).GetSymbolMidPosition(iReelID, iRowID));
				sprite.QueueFade(time, _FLOAT0, _FLOAT1, _FLOAT1);
				
				// The overlay goes in at the front of the list, while border frames are appended.
				list_RespinOverlaySprites.Insert(0, sprite);
			}

			//* Create frame around symbol
			PhantomSprite frame = new PhantomSprite();
			
			if (!bInstaSpinsEnabled && !(iSymbolID == 1))
			{
				frame.CreateFromAnimatingAEComposition(pAssetMap_AwesomeReels.pAEComp_RedFrame);
				frame.SetFadeLevel(_FLOAT0);
				frame.SetMidPosition(pListReelSets.At(GetAppropriateReelSet()).GetSymbolMidPosition(iReelID, iRowID));
				frame.QueueStartAnimation(time);
				frame.QueueFade(time, _FLOAT0, _FLOAT1, _FLOAT1);
				
				list_RespinBorderSprites.Add(frame);
			}
		}
		
		/**
		 * Makes all symbols normal HydraSymbol animations.
		 */
		protected override void SetAllSymbolsToBeFadedIn()
		{
			// All symbols are reset to 4000 first, then 0, 1 and 12 are given back their measured
			// durations. Keep this order or those three would be left at 4000.
			for (int i = 1; i < 13; i++)
			{
				pSymbols_Main[i].SetAnimatingComposition(pAssetMap_TR2.pAnims_Main[i]);
				pSymbols_Free[i].SetAnimatingComposition(pAssetMap_TR2.pAnims_Free[i]);
				pSymbols_Main[i].SetAnimationDuration(_ANIM_DURATION);
				pSymbols_Free[i].SetAnimationDuration(_ANIM_DURATION);
			}

			pSymbols_Main[1].SetAnimationDuration(fTigerAnimDuration);
			pSymbols_Free[1].SetAnimationDuration(fTigerAnimDuration);
			pSymbols_Main[0].SetAnimationDuration(fWildCoinAnimDuration);
			pSymbols_Free[0].SetAnimationDuration(fWildCoinAnimDuration);
			pSymbols_Main[12].SetAnimationDuration(fTempleAnimDuration);
			pSymbols_Free[12].SetAnimationDuration(fTempleAnimDuration);
		}
		
		/**
		 * Adds the wild symbol index to the awesome respin locking list.
		 */
		protected override void AddWildToRespinLockingList()
		{
			list_RespinLockingSymbols.Add(0);
		}
		
		/**
		 * Returns the symbol index for a multiplier symbol, if there is one on the reel that stopped late in the reel set.
		 * @return returns the symbol index if a multiplier symbol exists on the reel that stopped late, -1 otherwise.
		 */
		protected override int GetMultiplierSymbolIndexOnReel()
		{
			// Only the last reel is scanned, from 14 up. If several multiplier symbols are shown,
			// the lowest index wins.
			for (int i = 14; i <= 17; i++)
			{
				if (GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), iNumberOfReels - 1, i) > 0)
				{
					return i;
				}
			}
			return -1;
		}
		
		/**
		 * Return the multiplier of the payout.
		 * @return The multiplier of the payout. This number should be directly multiplied to the payout number.
		 */
		public override int GetMultiplierForPayout()
		{
			int ret = 1;

			switch (GetMultiplierSymbolIndexOnReel())
			{
				case 14:
					ret = 2;
					break;
				case 15:
					ret = 3;
					break;
				case 16:
					ret = 5;
					break;
				case 17:
					ret = 10;
					break;
			}

			if (IsDoingFreeSpins)
			{
				ret *= 2;
			}
			
			return ret;
		}
		
		/**
		 * Sets up the scale effect for the multiplier symbol.
		 * @param fTime The absolute timestamp that the scale effect should start relative to PhantomUtil.PhantomGetTimeMS().
		 * @param iMultiplierSymbol The symbol index for the multiplier that will be used for playing the sound.
		 * @param pPoint_SymbolMid The mid position of the symbol the current scale effect is happening on.
		 * @returns The sound number that should be played back at fTime.
		 */
		protected override int SetupMultiplierScaleEffect(float fTime, int iMultiplierSymbol, PhantomPoint pPoint_SymbolMid)
		{
			int iRet = 0;
			int iSoundIndex = 2;
			
			switch (iMultiplierSymbol)
			{
				case 14:
					iRet = 0;
					iSoundIndex = 0;
					break;
				case 15:
					iRet = 1;
					iSoundIndex = 0;
					break;
				case 16:
					iRet = 2;
					iSoundIndex = 1;
					break;
				case 17:
					iRet = 3;
					iSoundIndex = 2;
					break;
			}

			// The same sprite object for a multiplier is reused on every call. It is re-faded and
			// repositioned here, not cloned, so two triggers of one multiplier share one sprite.
			pSprite_Multipliers[iRet].SetFadeLevel(_FLOAT1);
			pSprite_Multipliers[iRet].SetMidPosition(pPoint_SymbolMid);
			pSprite_Multipliers[iRet].QueueStartAnimation(fTime);
			
			list_MultiplierSprites.Add(pSprite_Multipliers[iRet]);			
			return iSoundIndex;
		}
		
		/**
		 * This returns whether or not a symbol at a certain index is one of the bonus symbols.
		 * @param iSymbolID The symbol index that we want to check for bonus natures.
		 * @return true if a symbol with index iSymbolID is a bonus symbol, false otherwise.
		 */
		protected override bool GetSymbolIndexIsBonus(int iSymbolID)
		{
			return iSymbolID == 12;
		}
		
		/**
		 * This returns whether we have meet the required conditions for free spins. It will be called so that it
		 * can be aware of the correct number of free spins to award. This does not do anything about the actual
		 * awarding of free spins, the only thing it does is inform the base class if its conditions are met.
		 * @returns true if the conditions are met to award free spins, false otherwise.
		 */
		protected override bool FreeSpinsConditionsMet()
		{
			// At least three consecutive bonus reels are needed, because the count must exceed 2.
			// A count of exactly 2 awards nothing.
			return GetNumberOfValidBonusSymbols() > 2;
		}
		
		/**
		 * This returns the amount of bonus symbols missing a payline from left to right from the left edge of the visible portion of the reelset.
		 * @returns The number of bonus symbols missing a payline from left to right from the left edge of the visible portion of the reelset.
		 */
		protected override int GetNumberOfValidBonusSymbols()
		{
			int i = 0;
			int bonusCount = 0;
			
			while (i < iNumberOfReels)
			{
				if (GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), i, 12) > 0)
				{
					bonusCount++;
					i++;
				}
				else
				{
					return bonusCount;
				}
			}
			
			return bonusCount;
		}
		#endregion
		
		#region Cheats
		/**
		 * Goes through the base game's cheat window initialization and adds some application specific ones.
		 */
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			// Free-spin cheat stops are for 2 reel sets by 6 reels. Only set 0 is filled in.
			int[][][] newStops = HydraUtil.CreateActiveReelStops(2, 6);
			newStops[0][0][0] = 10;
			newStops[0][1][0] = 2;
			newStops[0][2][0] = 8;
			newStops[0][3][0] = 0;
			newStops[0][4][0] = 0;
			newStops[0][5][0] = 2;

			pCheatWindow.ActivateFreeSpinCheat(newStops);
			pCheatWindow.AddCustomCheat("Awesome Burst", Cheat_TriggerBurst);
			pCheatWindow.AddCustomCheat("Awesome Multiplier", Cheat_TriggerMultiplier);
			pCheatWindow.AddCustomCheat("Awesome Respin", Cheat_TriggerRespin);
			pCheatWindow.AddCustomCheat("FS Retrigger", Cheat_ReTriggerFreeSpins);
			pCheatWindow.AddCustomCheat("Kill Free Spins", Cheat_KillFreeSpins);
			pCheatWindow.AddCustomCheat("Winning", Cheat_Winning);
			pCheatWindow.AddCustomCheat("Big Win", Cheat_BigWin);
		}
		
		/**
		 * This cheat will cheat the game to trigger an awesome burst.
		 * @param e The button event that came from the cheat window.
		 */
		private void Cheat_TriggerBurst(ButtonEvent e)
		{
			// We want to cheat to stop on the Awesome Burst symbol.
			pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels - 1).SetReelPosition(0);
			pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels - 1).SetReelToCheat(0);
		}
		
		/**
		 * This cheat will cheat the game to trigger an awesome multiplier.
		 * @param e The button event that came from the cheat window.
		 */
		private void Cheat_TriggerMultiplier(ButtonEvent e)
		{
			// We want to cheat to stop on the Awesome Multiplier symbol.
			pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels - 1).SetReelPosition(90);
			pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels - 1).SetReelToCheat(90);
		}
		
		/**
		 * This cheat will cheat the game to trigger an awesome respin.
		 * @param e The button event that came from the cheat window.
		 */
		private void Cheat_TriggerRespin(ButtonEvent e)
		{
			// We want to cheat to stop on the Awesome Respin symbol.
			pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels - 1).SetReelPosition(11);
			pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels - 1).SetReelToCheat(11);
		}
		
		private void Cheat_ReTriggerFreeSpins(ButtonEvent e)
		{
			// We want to cheat to stop on three bonus symbols.
			pListReelSets.At(GetAppropriateReelSet()).GetReel(0).SetReelPosition(9);
			pListReelSets.At(GetAppropriateReelSet()).GetReel(0).SetReelToCheat(9);
			pListReelSets.At(GetAppropriateReelSet()).GetReel(1).SetReelPosition(5);
			pListReelSets.At(GetAppropriateReelSet()).GetReel(1).SetReelToCheat(5);
			pListReelSets.At(GetAppropriateReelSet()).GetReel(2).SetReelPosition(7);
			pListReelSets.At(GetAppropriateReelSet()).GetReel(2).SetReelToCheat(7);
		}
		
		private void Cheat_KillFreeSpins(ButtonEvent e)
		{
			// Zero spins are set while reels are spinning and one while idle. The idle case leaves
			// the free-spin round to finish on the next spin.
			if(AreAnyReelsSpinning())
			{
				SetNumberOfFreeSpins(0);
			}
			else
			{
				SetNumberOfFreeSpins(1);
			}
		}
		
		/**
		 * This cheat will cheat the game to a new winning state.
		 * @param e The button event that came from the cheat window.
		 */
		private void Cheat_Winning(ButtonEvent e)
		{
			// Both win cheats do nothing during free spins. They expect six reels, since index 5
			// is written.
			if(!IsDoingFreeSpins)
			{
				int[][] newStops = HydraUtil.CreateReelStops(iNumberOfReels);
				newStops[0][0] = 17;
				newStops[1][0] = 39;
				newStops[2][0] = 38;
				newStops[3][0] = 37;
				newStops[4][0] = 49;
				newStops[5][0] = 46;
				
				Cheat_Reels(newStops);
			}
		}
		
		/**
		 * This cheat will cheat the game to a new winning state that is also a big win.
		 * @param e The button event that came from the cheat window.
		 */
		private void Cheat_BigWin(ButtonEvent e)
		{
			if(!IsDoingFreeSpins)
			{
				int[][] newStops = HydraUtil.CreateReelStops(iNumberOfReels);
				newStops[0][0] = 17;
				newStops[1][0] = 39;
				newStops[2][0] = 38;
				newStops[3][0] = 37;
				newStops[4][0] = 49;
				newStops[5][0] = 45;
				
				Cheat_Reels(newStops);
			}
		}
		
		/**
		 * This cheat will cheat the base game reelset reels to the new cheat stops and then have them cascade to a stop.
		 * @param reelStops The reel stops to cheat to.
		 */
		private void Cheat_Reels(int[][] reelStops)
		{
			// Each reel is first positioned at its cheat stop, then the whole set is told to cheat
			// and cascade to those stops.
			for (int i = 0; i < reelStops.Length; i++)
			{
				pListReelSets.At(GetAppropriateReelSet()).GetReel(i).SetReelPosition(reelStops[i][0]);
			}

			pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(reelStops);
			pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
		}
		
		#endregion

		#region Music
		/**
		 * Returns the music sample for the intro.  This will only loop on entrance into a slot, not on anything
		 * like free spins, bonus rounds, etc.
		 * @returns The music sample for the intro.
		 */
		public override PhantomSample GetIntroMusic()
		{
			return pAssetMap_TR2.pSample_TigerRealm2SlotIntro;
		}
		
		/**
		 * Returns the free spin music loop.
		 * @return The music sample for the free spin loop music
		 */
		protected override PhantomSample GetFreeSpinMusicSample()
		{
			return pAssetMap_TR2.pSample_TigerRealm2FreeSpinLoop;
		}
		
		/**
		 * Returns the free spin music intro.
		 * @return The music sample for the free spin intro music.
		 */
		protected override PhantomSample GetFreeSpinIntroSample()
		{
			return pAssetMap_TR2.pSample_TigerRealm2FreeSpinIntro;
		}
		
		/**
		 * Returns the free spin music outro.
		 * @return The music sample for the free spin outro music.
		 */
		protected override PhantomSample GetFreeSpinOutroSample()
		{
			return pAssetMap_TR2.pSample_TigerRealm2FreeSpinOutro;
		}
		#endregion
		
		#region HandleShowWinningLines
		private void HandleClearWinningLine(SlotEvent e)
		{
			pList_OverlySprites.Clear();
		}

		/**
		 * Handles showing a single winning line.
		 * @param e The SlotEventShowWinningLine that contains information about what winning chuncks to show.
		 */
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			SlotEventShowWinningLine sewsl = e as SlotEventShowWinningLine;
			WinningLineInfo newLine = sewsl.winningLines.At(sewsl.currentShowingIndex);

			//* Handle symbol overlay layer
			pList_OverlySprites.Clear();
			if(newLine.GetWinningSymbol() == 1)
			{
				int index = 0;
				float start = PhantomUtil.PhantomGetTimeMS();
				PhantomArrayList<HydraSymbol> list = new PhantomArrayList<HydraSymbol>(newLine.winningSymbolCount);
				// The preallocated list is replaced at once by the payline's own list.
				list = newLine.GetSymbolsInPayline();
				for (index = 0; index < list.Count; index++)
				{
					if (list.At(index).GetIndex() == 1)
					{
						PhantomSprite sprite = CreateAnimatingAECompSprite(pAssetMap_TR2.pAEComp_SYM_Tiger, _FLOAT1);
						sprite.SetMidPosition(list.At(index).GetMidPosition());	
						sprite.QueueStartAnimation(start);
						pList_OverlySprites.Insert(0, sprite);
					}
				}
			}	
		}
		
		/**
		 * Draws the symbol overlay layer symbols.
		 */
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();

			// Overlay sprites are updated while being drawn, so they only advance while this layer
			// renders.
			foreach (PhantomSprite overlySprite in pList_OverlySprites)
			{
				overlySprite.Update();
				overlySprite.Draw();
			}
		}
		#endregion
		
		#region Spinning Reels
		/**
		 * This gets called when it time to spin and new symbols need to be set onto the reel.
		 */
		public override void SpinActiveReels()
		{
			// stop all symbol animations on the active set
			int iReel;
			int iRow;

			HydraReelSet set = GetReelSet(GetAppropriateReelSet());

			for (iReel = 0; iReel < iNumberOfReels; iReel++)
			{
				HydraSlotReel reel = set.GetReel(iReel);

				// Visible rows are indexed from 1 through iVisibleRowCount, so row 0 is not
				// stopped here.
				for (iRow = 1; iRow <= reel.iVisibleRowCount; iRow++)
				{
					reel.GetReelSymbol(iRow).StopAnimation();
				}
			}

			base.SpinActiveReels();
    	}
		#endregion

		#region Reel Landing
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			// Reel 5 is the last reel here (six reels, ids 0 to 5), so every other landed reel
			// chains a stop of the next reel 150ms later. This gives the staggered left-to-right
			// stop, and reel 5 has no successor to stop.
			if (iReelID < 5)
			{
				// 150ms delay to stop next reel
				pListReelSets.At(iSetID).StopReel(iReelID + 1, 150);
			}

			// Respin landing handling runs only while bonus id 3 is current. Anticipation and
			// bonus tease run on every landed reel, after the next reel has been queued to stop.
			if (GetCurrentBonusID() == 3)
			{
				HandleRespinReelLandedEvent(iSetID, iReelID);
			}

			// show reel anticipation or bonus tease
			HandleAnticipationAndBonusLanding(iSetID, iReelID);
		}
		#endregion




		#region clumps and bonus tease
		protected override void AddClumpAnimationBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			//* Nothing special to do for Tigers Realm 2
		}
		#endregion
		



		public override int GetBonusIDForCollectibles(int iSetID)
		{
			// Set 1 (free spins) uses collectible bonus id 4. Other sets defer to the base.
			if(iSetID == 1)
			{
				return 4;
			}

			return base.GetBonusIDForCollectibles(iSetID);
		}
	}
}
