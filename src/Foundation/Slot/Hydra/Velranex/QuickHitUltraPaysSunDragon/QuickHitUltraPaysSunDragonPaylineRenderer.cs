using System;
using System.Collections.Generic;

using UnityEngine;

using RENNOTIA.Foundation.Slot.Hydra.Utility;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitUltraPaysSunDragon
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitUltraPaysSunDragonPaylineRenderer : HydraPaylineRendererHD
	{
		private RenderTransform									_transform_Default;	
		private Dictionary<int, List<AnimatingAEComposition>>	_aeComps_PaylineAnimations;
		private List<AnimatingAEComposition>					_aeComps_BonusTop;
		private Dictionary<int, List<HydraSymbol>>				_symbolList_SymbolPositions;
		private List<PhantomPoint>										_midPositions_PayboxMidPositions;
		private PhantomSprite											_sprite_SymbolScalingController;
		private bool  													bIsScaling;
		private float													fTotalScalingDuration;

		// Constants
		private const int MAX_PAYLINE_SIZE = 5; // How many reels?
		private const int PAYBOX_NUMBER_TOTAL_FRAMES = 20; // The number of frames to change color values
		private const int PAYBOX_MIN_COLOR_VALUE = 0; // Min color value to increment/decrement from
		private const int PAYBOX_MAX_COLOR_VALUE = 234; // Max color value
		private const int PAYBOX_NUMBER_FRAMES_FOR_COLOR_CHANGE = 9; // How many frames per color change
		private const int PAYBOX_FRAME_FOR_INCREMENT = 0; // The frame to start incrementing our color values. ***Must be Greater Than OR EQUAL to 0
		private const int PAYBOX_FRAME_FOR_DECREMENT = 10; // The frame to start decrementing our color values.
		private const int PAYBOX_LAYER_COLOR_CHANGE_VALUE_PER_FRAME = 26; // When incrementing or decrementing, this is how much we change per frame
		private int iWinningSymbolCount;
		private bool bIsBonusLine; // Different animations
		private const int NUM_PAYLINE_CYCLES = 1; // How many cycles?
		private const int MIN_PAYLINE_SYMBOL_COUNT = 3; // How many time we need to have the symbol to enact payline rendering
		private float _fCycleInterval;

		private AnimatingAEComposition[] _animatingTileMaps_symbolAnimatingTileMaps;

		public QuickHitUltraPaysSunDragonPaylineRenderer(AnimatingAEComposition[] aeComp_Animations, AnimatingAEComposition bonusTopAnimation) : base(null, null)
		{
			// We're going to just init most of this in the base class

			_transform_Default = new RenderTransform();

			_symbolList_SymbolPositions			= new Dictionary<int, List<HydraSymbol>>();
			_aeComps_PaylineAnimations 			= new Dictionary<int, List<AnimatingAEComposition>>();
			_midPositions_PayboxMidPositions	= new List<PhantomPoint>();

			_animatingTileMaps_symbolAnimatingTileMaps = aeComp_Animations;

			// We don't have to subclass anything if we keep this generic and just have averages.
			// If we make it concrete and we would need to implement checks for descritptors of each symbol in
			// the ini payline ID file
			// However if we know an array of our symbol constants it should be doable

			// Animation and static symbols may have different list mapping if we do things this way
			// ex. ID 1 could corellate to a static and an animated. If we make them both files and 
			// use indices from an array (for example) we could have them differ in address in the array
			// Needed only for payline animations
			_aeComps_BonusTop = new List<AnimatingAEComposition>();
			_sprite_SymbolScalingController = new PhantomSprite();
			bIsScaling = false;

			int iIter, iIterInner;
			for (iIter = 0; iIter < (int)qqQuickHitUltraPaysSunDragonGlobal.LineSymbol.SIZE; iIter++)
			{
				_symbolList_SymbolPositions[iIter] = new List<HydraSymbol>();

				if(_animatingTileMaps_symbolAnimatingTileMaps != null && _animatingTileMaps_symbolAnimatingTileMaps[iIter] != null) // Check to see if the tilemap has been set up
				{
					_aeComps_PaylineAnimations[iIter] = new List<AnimatingAEComposition>();
					for (iIterInner = 0; iIterInner < MIN_PAYLINE_SYMBOL_COUNT; iIterInner++)
					{
						// Three animation clones are made up front per symbol; CreatePayline adds
						// more when a symbol wins in more positions.
						_aeComps_PaylineAnimations[iIter].Add( _animatingTileMaps_symbolAnimatingTileMaps[iIter].Clone() );
						// Each clone gets its frame rate set here, on its pass of the loop.
						_aeComps_PaylineAnimations[iIter][iIterInner].SetFrameRate(30f);
					}
				}
			}

			for (iIter = 0; iIter < MIN_PAYLINE_SYMBOL_COUNT; iIter++)
			{
				_aeComps_BonusTop.Add(bonusTopAnimation.Clone());
			}

			// The scale-up pulse takes the length of the paybox animation, so it needs a paybox
			// tilemap to be set; otherwise the dictionary lookup throws.
			fTotalScalingDuration = _aeComps_PaylineAnimations[(int)qqQuickHitUltraPaysSunDragonGlobal.LineSymbol.PAY_BOX][0].GetAnimationDuration();

			bIsBonusLine = false;
			_fCycleInterval = 2000;
		}

	    // Animating in scale up on first loop only for this game
	    public bool IsFirstTimeShowingWinningSymbols{ get; set; }
	    
		public float GetPaylineCycleInterval()
		{
			return _fCycleInterval;
		}

		public override void Reset()
		{
			base.Reset();

			int iIter;
			List<AnimatingAEComposition> aeComps_AnimationList = null;
			// aeComps_AnimationList is not cleared between keys, so a symbol without animations
			// reuses the previous symbol's list.
			foreach(int iID in _symbolList_SymbolPositions.Keys)
			{
				List<HydraSymbol> list_symbolPos = _symbolList_SymbolPositions[iID];

				if(_aeComps_PaylineAnimations.ContainsKey(iID))
				{
					aeComps_AnimationList = _aeComps_PaylineAnimations[iID];
				}

				for(iIter = 0; iIter < list_symbolPos.Count; iIter++)
				{
					if (aeComps_AnimationList != null && aeComps_AnimationList[iIter].IsAnimating())
					{
						aeComps_AnimationList[iIter].StopAnimating();
					}

				    // Bonus-curtain symbols also own a bonus-top overlay per position, which has
				    // to be stopped with the main animation.
				    if(iID == (int)qqQuickHitUltraPaysSunDragonGlobal.LineSymbol.PAY_BON_CUR)
				    {
				        if(_aeComps_BonusTop[iIter].IsAnimating())
				        {
				            _aeComps_BonusTop[iIter].StopAnimating();
				        }
				    }
					// Symbols hidden while animating are made visible again before the position
					// lists are emptied.
					list_symbolPos[iIter].SetVisibility(true);
				}

				_symbolList_SymbolPositions[iID].Clear();
				_midPositions_PayboxMidPositions.Clear();
			}
			_fCycleInterval = 2000; // A default cycle interval. We'll be setting it by the animation for specific symbols though
			bIsBonusLine = false;
		}

		public override void CreatePayline(WinningLineInfo payline)
		{
			base.CreatePayline(payline);

			int iITer;
			
			PhantomArrayList<HydraSymbol> paylineSymbols = payline.GetPayingSymbolsInPayline();

			if(paylineSymbols.Count != 0) {

				int iSymbolIndex = -1;

				iWinningSymbolCount = paylineSymbols.Count; // Reset this for every new line
				bIsBonusLine = payline.winningLineType == WinningLineTypes.BONUS;
				if (paylineSymbols != null) {
					for(iITer = 0; iITer < iWinningSymbolCount; iITer++)
					{
						iSymbolIndex = paylineSymbols[iITer].GetIndex();
						// The same symbol ID across several lines stacks positions, and each
						// position uses the animation at the same index.
						_symbolList_SymbolPositions[iSymbolIndex].Add(paylineSymbols[iITer]);
						if (_aeComps_BonusTop.Count < _symbolList_SymbolPositions[iSymbolIndex].Count) {
							_aeComps_BonusTop.Add(_aeComps_BonusTop[0].Clone());
						}

						if(_aeComps_PaylineAnimations.ContainsKey(iSymbolIndex))
						{
							if (_aeComps_PaylineAnimations[iSymbolIndex].Count < _symbolList_SymbolPositions[iSymbolIndex].Count) {
								_aeComps_PaylineAnimations[iSymbolIndex].Add(_animatingTileMaps_symbolAnimatingTileMaps[iSymbolIndex].Clone());
								_aeComps_PaylineAnimations[iSymbolIndex][_aeComps_PaylineAnimations[iSymbolIndex].Count - 1].SetFrameRate(30f);
							} 

							// Bonus-curtain symbols stay visible under their animation; other
							// winning symbols are hidden and drawn by the animation instead.
							if(iSymbolIndex != (int)qqQuickHitUltraPaysSunDragonGlobal.LineSymbol.PAY_BON_CUR)
							{
								paylineSymbols[iITer].SetVisibility(false);
								_aeComps_PaylineAnimations[iSymbolIndex][_symbolList_SymbolPositions[iSymbolIndex].Count - 1].StopAnimating();
							}

							// If we've already seen it, we don't want to run the animation anymore unless it's a paybox or bonus symbol
						    if (!IsFirstTimeShowingWinningSymbols || iSymbolIndex == (int)qqQuickHitUltraPaysSunDragonGlobal.LineSymbol.PAY_BOX || iSymbolIndex == (int)qqQuickHitUltraPaysSunDragonGlobal.LineSymbol.PAY_BON_CUR)
						    {
				                if(bIsBonusLine)
				                {
				                    _aeComps_BonusTop[_symbolList_SymbolPositions[iSymbolIndex].Count - 1].StartAnimating();
				                }

						        if(iSymbolIndex == (int)qqQuickHitUltraPaysSunDragonGlobal.LineSymbol.PAY_BON_CUR)
						        {
						            // The cycle interval follows the bonus-curtain animation
						            // length so the line is shown for that whole animation.
						            _fCycleInterval = _aeComps_PaylineAnimations[iSymbolIndex][_symbolList_SymbolPositions[iSymbolIndex].Count - 1].GetAnimationDuration();
						        }
								_aeComps_PaylineAnimations[iSymbolIndex][_symbolList_SymbolPositions[iSymbolIndex].Count - 1].StartAnimating();
						    }
						}
					}
				}
			}

		    // Symbol Scaling System
		    // In addition to the above 'special' case for symbols that won't use this scaling system (payboxes, base bonus symbols)
		    if (IsFirstTimeShowingWinningSymbols)
		    {
		        float fCurrTime = PhantomUtil.PhantomGetTimeMS();
		        bIsScaling = true;
		        // Half the duration scales 1.0 to 1.1 and half scales back. For a 1000 ms paybox
		        // animation that is 500 ms up and 500 ms down.
		        float fOneWayDurationForScaling = fTotalScalingDuration / 2f;
		        _sprite_SymbolScalingController.ClearActionsQueue();
		        _sprite_SymbolScalingController.SetScale(1.0f);
		        _sprite_SymbolScalingController.QueueScale(fCurrTime, 1.0f, 1.1f, fOneWayDurationForScaling);
		        _sprite_SymbolScalingController.QueueScale(fCurrTime + fOneWayDurationForScaling, 1.1f, 1.0f, fOneWayDurationForScaling);
		        // The dummy action marks the end of the pulse, so ActionsComplete turns true only
		        // after both halves.
		        _sprite_SymbolScalingController.QueueDummyAction(fCurrTime + fTotalScalingDuration, 0f);

		        IsFirstTimeShowingWinningSymbols = false;
		    }
		}
		
		public override void Update()
		{
			base.Update();

			int iIter;
			List<AnimatingAEComposition> animatingTile_AnimationList = null;
			foreach(int iID in _symbolList_SymbolPositions.Keys)
			{
				List<HydraSymbol> list_symbolPos = _symbolList_SymbolPositions[iID];

				if(_aeComps_PaylineAnimations.ContainsKey (iID))
				{
					animatingTile_AnimationList = _aeComps_PaylineAnimations[iID];
				
					for(iIter = 0; iIter < list_symbolPos.Count; iIter++)
					{
						animatingTile_AnimationList[iIter].Update();
						if(iID == (int)qqQuickHitUltraPaysSunDragonGlobal.LineSymbol.PAY_BON_CUR)
						{
							_aeComps_BonusTop[iIter].Update ();
						}
					}
				}
				
			}

		    _sprite_SymbolScalingController.Update();
		}
		
		public override void Draw()
		{
			// Nothing to do here, to account for the ways we want to render our symbols we're going to implement
			// our own method that is done a little different.
		}


		/// <summary>
		/// Called once for each render layer. Only symbols whose second-layer flag matches the
		/// argument are drawn on a given pass.
		/// </summary>
		public void DrawWinningSymbols(bool bShouldRenderSecondLayerSymbols)
		{
			int iIter;
			List<AnimatingAEComposition> aeComp_animatingTile_AnimationList = null;
			bool bShouldDraw = false;

			foreach (int iID in _symbolList_SymbolPositions.Keys) {
				List<HydraSymbol> lstHydraSymbol_SymbolPos = _symbolList_SymbolPositions[iID];
				if (_aeComps_PaylineAnimations.ContainsKey(iID)) {
					bShouldDraw = true;
					aeComp_animatingTile_AnimationList = _aeComps_PaylineAnimations[iID];
				}
				else
				{
					bShouldDraw = false;
				}
			
				for (iIter = 0; iIter < lstHydraSymbol_SymbolPos.Count; iIter++) {
					if (bShouldDraw && lstHydraSymbol_SymbolPos [iIter].DoesSymbolRenderOnSecondLayer () == bShouldRenderSecondLayerSymbols) {

					    // Symbol Scaling System
					    if (bIsScaling) {
					        // Paybox and bonus-curtain symbols keep scale 1 while other winning
					        // symbols pulse.
					        if (iID != (int)qqQuickHitUltraPaysSunDragonGlobal.LineSymbol.PAY_BOX && iID != (int)qqQuickHitUltraPaysSunDragonGlobal.LineSymbol.PAY_BON_CUR) {
					            _transform_Default.globalScale = _sprite_SymbolScalingController.GetScale();
					        } else {
                                _transform_Default.globalScale = 1f;
					        }

					        if (_sprite_SymbolScalingController.ActionsComplete()) {
					            bIsScaling = false;
					        }
					    } else {
					        // Outside a pulse, the controller is pinned at 1 so a stale scale
					        // never carries over.
					        _sprite_SymbolScalingController.ClearActionsQueue();
					        _sprite_SymbolScalingController.SetScale(1.0f);
					        _transform_Default.globalScale = 1f;
					    }
						aeComp_animatingTile_AnimationList [iIter].Draw (lstHydraSymbol_SymbolPos [iIter].GetMidPosition().x, lstHydraSymbol_SymbolPos [iIter].GetMidPosition().y, _transform_Default);
						if (iID == (int)qqQuickHitUltraPaysSunDragonGlobal.LineSymbol.PAY_BON_CUR) {
							_aeComps_BonusTop [iIter].Draw (lstHydraSymbol_SymbolPos [iIter].GetMidPosition().x, lstHydraSymbol_SymbolPos [iIter].GetMidPosition().y, _transform_Default);
						}
					}
				}
			}
		}
	}
}
