/*
 * Plays win animations over the paying symbols of a slot payline. For each symbol it uses a base
 * animation, an alternate animation when CurrentReelSet is 1, or, for symbol 0 in that reel set, a
 * particle effect. The constructor pre-clones a small pool per symbol. CreatePayline records each
 * paying symbol in a per-symbol position list, grows the pool to match, hides the static symbol,
 * starts the clone paired with that position and keeps the longest duration as the cycle interval.
 * Update and Draw walk the same lists; Reset stops the clones, shows the symbols and empties the
 * lists, and without it later paylines append to the same lists.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone {

	using System.Collections.Generic;
	using UnityEngine;

	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class MichaelJacksonIconLeaveMeAlonePaylineRenderer : HydraPaylineRendererHD {

		private RenderTransform 												_transform_Default;	
		/// <summary>
		/// Base clone pools keyed by symbol index; clone i belongs to the i-th entry of that
		/// symbol's list in _symbolList_SymbolPositions, so a pool must stay at least as long as
		/// that list.
		/// </summary>
		private Dictionary<int, List<AnimatingAEComposition>> 					_aeComps_BasePaylineAnimations;
		/// <summary>
		/// Alternate pools used when CurrentReelSet is 1, created only for symbols that also have
		/// an alternate template.
		/// </summary>
		private Dictionary<int, List<AnimatingAEComposition>> 					_aeComps_LeaveMeAlonePaylineAnimations;
		/// <summary>
		/// Particle sprites for symbol 0 in reel set 1, paired by position like the pools; added
		/// sprites clone the first sprite's particle system.
		/// </summary>
		private List<PhantomSprite>												_sprites_LeaveMeAloneWildReelPaylineParticle;
		/// <summary>
		/// Paying symbols recorded by CreatePayline; its keys are exactly the base template keys,
		/// fixed in the constructor.
		/// </summary>
		private Dictionary<int, List<HydraSymbol>> 								_symbolList_SymbolPositions;
		private List<PhantomPoint>												_midPositions_PayboxMidPositions;
		private const int 														MAX_PAYLINE_SIZE			= 5;
		private int 															iWinningSymbolCount;
		private const int														NUM_PAYLINE_CYCLES			= 1;

		private const int 														MIN_PAYLINE_SYMBOL_COUNT	= 3;
		
		/// <summary>
		/// Longest duration among started animations; Reset sets it to 0 so CreatePayline takes the
		/// maximum afresh, while the constructor's 2000 holds until the first Reset.
		/// </summary>
		private float 															_fCycleInterval;
		/// <summary>
		/// Value 1 selects alternate pools and symbol 0's particle sprites; any other value uses
		/// base pools only.
		/// </summary>
		private int																_iCurrentReelSet;
		private PhantomRect 													_baseClipRect;
		private bool[]															_bools_LeaveMeAloneFullReelWildReels;
		
		private Dictionary<int, AnimatingAEComposition> 						_animatingTileMaps_BaseSymbols;
		private Dictionary<int, AnimatingAEComposition> 						_animatingTileMaps_LeaveMeAloneSymbols;
		private Dictionary<int, PhantomParticleSystem> 							_particles_symbolAnimatingParticleOverlays;
		
		public MichaelJacksonIconLeaveMeAlonePaylineRenderer(Dictionary<int, AnimatingAEComposition> aeComps_BaseAnimations,
														   Dictionary<int, AnimatingAEComposition> aeComps_LeaveMeAloneAnimations,
														   PhantomParticleSystem _particle_LeaveMeAloneWildReelPayline) : base(null, null) {
		
			_transform_Default	 = new RenderTransform();
			_symbolList_SymbolPositions = new Dictionary<int, List<HydraSymbol>>();
			_aeComps_BasePaylineAnimations 	 = new Dictionary<int, List<AnimatingAEComposition>>();
			_aeComps_LeaveMeAlonePaylineAnimations 	 = new Dictionary<int, List<AnimatingAEComposition>>();
			_midPositions_PayboxMidPositions = new List<PhantomPoint>();
			
			_animatingTileMaps_BaseSymbols 	 = aeComps_BaseAnimations;
			_animatingTileMaps_LeaveMeAloneSymbols 	 = aeComps_LeaveMeAloneAnimations;
			
			_sprites_LeaveMeAloneWildReelPaylineParticle = new List<PhantomSprite>();
			// Pre-builds three clones per symbol: symbol 5, say, gets base clones in slots 0 to 2,
			// plus three alternates if it has an alternate template, and symbol 0 also gets three
			// particle sprites.
			foreach(int SymbolValue in _animatingTileMaps_BaseSymbols.Keys) {
				
				_aeComps_BasePaylineAnimations[SymbolValue] = new List<AnimatingAEComposition>();
                if (_animatingTileMaps_LeaveMeAloneSymbols.ContainsKey(SymbolValue))
                {
                    _aeComps_LeaveMeAlonePaylineAnimations[SymbolValue] = new List<AnimatingAEComposition>();
                }
				_symbolList_SymbolPositions[SymbolValue]				  = new List<HydraSymbol>();
				
				for(int iIndex = 0; iIndex < MIN_PAYLINE_SYMBOL_COUNT; iIndex++) {
					_aeComps_BasePaylineAnimations[SymbolValue].Add(_animatingTileMaps_BaseSymbols[SymbolValue].Clone());
					_aeComps_BasePaylineAnimations[SymbolValue][iIndex].SetFrameRate(30.0f);
					
                    if (_animatingTileMaps_LeaveMeAloneSymbols.ContainsKey(SymbolValue))
                    {
                        _aeComps_LeaveMeAlonePaylineAnimations[SymbolValue].Add(_animatingTileMaps_LeaveMeAloneSymbols[SymbolValue].Clone());
                        _aeComps_LeaveMeAlonePaylineAnimations[SymbolValue][iIndex].SetFrameRate(30.0f);
                    }

					if(SymbolValue == 0) {
						_sprites_LeaveMeAloneWildReelPaylineParticle.Add(PhantomSpriteFactory.CreateParticleSprite(_particle_LeaveMeAloneWildReelPayline.Clone(), new PhantomPoint(), 1.0f, true, true));
					}
					
					// Symbol 13 starts with a single clone; the loop stops after the first pass.
					if(SymbolValue == 13) {
						break;
					}
				}
			}

			_fCycleInterval = 2000.0f;
		}

		public int CurrentReelSet {
			get { return _iCurrentReelSet; }
			set { _iCurrentReelSet = value; }
		}
		
		public PhantomRect ClipRect {
			get { return _baseClipRect; }
			set { _baseClipRect 		= value; }
		}
		
		public float GetPaylineCycleInterval() {
			return _fCycleInterval;
		}

		//---Public Methods---------------------------------------------------
		public override void Reset() {
			
			base.Reset();
			
			// Reset and clear out all the stuff that has been loaded in
			List<AnimatingAEComposition> aeCompList = null;
			// Pools are chosen by CurrentReelSet, so it must hold the same value here as when
			// CreatePayline started the clones.
			foreach(int symbolValue in _symbolList_SymbolPositions.Keys) {
				
				List<HydraSymbol> posList = _symbolList_SymbolPositions[symbolValue];

				if(CurrentReelSet == 1 && _aeComps_LeaveMeAlonePaylineAnimations.ContainsKey(symbolValue)) {
					if(symbolValue != 0)
						aeCompList = _aeComps_LeaveMeAlonePaylineAnimations[symbolValue];
				} else {
					if(_aeComps_BasePaylineAnimations.ContainsKey(symbolValue))
						aeCompList = _aeComps_BasePaylineAnimations[symbolValue];
				}
				
				// Only as many pool entries as recorded positions were started, so only those are
				// stopped.
				for(int iIndex = 0; iIndex < posList.Count; iIndex++) {
					if(aeCompList != null && aeCompList[iIndex].IsAnimating()) {
						aeCompList[iIndex].StopAnimating();
					}
					
					if(CurrentReelSet == 1 && symbolValue == 0) {
						_sprites_LeaveMeAloneWildReelPaylineParticle[iIndex].StopAnimation();
					}
					
					// Undoes the hiding done in CreatePayline so the static symbol shows again.
					posList[iIndex].SetVisibility(true);
				}
				
				_symbolList_SymbolPositions[symbolValue].Clear();
				_midPositions_PayboxMidPositions.Clear();
				
			}
			
			// Zero lets the next CreatePayline compute the interval from its own animations alone.
			_fCycleInterval = 0.0f;
		}

		public override void CreatePayline(WinningLineInfo payline) {
			
			base.CreatePayline(payline);
			
			PhantomArrayList<HydraSymbol> posList = payline.GetPayingSymbolsInPayline();
			
			if(posList.Count != 0) {
				int index = -1;
				iWinningSymbolCount = posList.Count;
				
				if(posList != null) {
					for(int iIndex = 0; iIndex < iWinningSymbolCount; iIndex++) {
						index = posList[iIndex].GetIndex();
						// Throws if the symbol index is not a base template key, since this lookup
						// precedes any ContainsKey check. After the add, this position's pool slot
						// is Count - 1: the fourth symbol 7 seen gives Count 4 and slot 3.
						_symbolList_SymbolPositions[index].Add(posList[iIndex]);
						
						if(_aeComps_BasePaylineAnimations.ContainsKey(index)) {
							
							if(CurrentReelSet == 1 && _aeComps_LeaveMeAlonePaylineAnimations.ContainsKey(index)) {
								// The list grew by exactly one, so adding at most one clone keeps
								// the pool long enough; with three pre-built clones, growth starts
								// at the fourth position.
								if(_aeComps_LeaveMeAlonePaylineAnimations[index].Count < _symbolList_SymbolPositions[index].Count) {
									_aeComps_LeaveMeAlonePaylineAnimations[index].Add(_animatingTileMaps_LeaveMeAloneSymbols[index].Clone());
									_aeComps_LeaveMeAlonePaylineAnimations[index][_aeComps_LeaveMeAlonePaylineAnimations[index].Count - 1].SetFrameRate(30.0f);
								}
							} else {
								// Symbol 13 grows its pool below, where its clones are
								// started.
								if(index != 13) {
									if(_aeComps_BasePaylineAnimations[index].Count < _symbolList_SymbolPositions[index].Count) {
										_aeComps_BasePaylineAnimations[index].Add(_animatingTileMaps_BaseSymbols[index].Clone());
										_aeComps_BasePaylineAnimations[index][_aeComps_BasePaylineAnimations[index].Count - 1].SetFrameRate(30.0f);
									}
								}
							}
							
							// Hidden so the started animation takes the static symbol's place
							// until Reset.
							posList[iIndex].SetVisibility(false);
							
							float tmpAnimDuration;
							// Symbol 13 always uses its base pool, whatever the reel set; it
							// starts with one clone, so its second position adds a clone here.
							if(index == 13) {
								if(_aeComps_BasePaylineAnimations[index].Count < _symbolList_SymbolPositions[index].Count) {
									_aeComps_BasePaylineAnimations[index].Add(_animatingTileMaps_BaseSymbols[index].Clone());
									_aeComps_BasePaylineAnimations[index][_aeComps_BasePaylineAnimations[index].Count - 1].SetFrameRate(30.0f);
								}
								// Stopping first makes a clone that is still running restart from
								// its beginning.
								_aeComps_BasePaylineAnimations[index][_symbolList_SymbolPositions[index].Count - 1].StopAnimating();
								_aeComps_BasePaylineAnimations[index][_symbolList_SymbolPositions[index].Count - 1].StartAnimating();
								tmpAnimDuration = _aeComps_BasePaylineAnimations[index][_symbolList_SymbolPositions[index].Count - 1].GetAnimationDuration();
								
							} else if(CurrentReelSet == 1 && index == 0) {
								if(_sprites_LeaveMeAloneWildReelPaylineParticle.Count < _symbolList_SymbolPositions[index].Count) {
									// Sprite 0 exists because the constructor made three sprites
									// whenever symbol 0 is a base template key, which it must be
									// to reach this branch.
									_sprites_LeaveMeAloneWildReelPaylineParticle.Add(PhantomSpriteFactory.CreateParticleSprite(_sprites_LeaveMeAloneWildReelPaylineParticle[0].GetParticleSystem().Clone(), new PhantomPoint(), 1.0f, true, true));
								}
								// The sprite is placed here once; Draw renders it with no
								// coordinates.
								_sprites_LeaveMeAloneWildReelPaylineParticle[_symbolList_SymbolPositions[index].Count - 1].SetMidPosition( posList[iIndex].GetMidPosition() );
								_sprites_LeaveMeAloneWildReelPaylineParticle[_symbolList_SymbolPositions[index].Count - 1].StopAnimation();
								_sprites_LeaveMeAloneWildReelPaylineParticle[_symbolList_SymbolPositions[index].Count - 1].StartAnimation();
								tmpAnimDuration = _sprites_LeaveMeAloneWildReelPaylineParticle[_symbolList_SymbolPositions[index].Count - 1].GetParticleSystem().GetEstimatedDuration();
								
							} else if(CurrentReelSet == 1 && _aeComps_LeaveMeAlonePaylineAnimations.ContainsKey(index)) {
								_aeComps_LeaveMeAlonePaylineAnimations[index][_symbolList_SymbolPositions[index].Count - 1].StopAnimating();
								_aeComps_LeaveMeAlonePaylineAnimations[index][_symbolList_SymbolPositions[index].Count - 1].StartAnimating();
								tmpAnimDuration = _aeComps_LeaveMeAlonePaylineAnimations[index][_symbolList_SymbolPositions[index].Count - 1].GetAnimationDuration();
								
							} else {
								_aeComps_BasePaylineAnimations[index][_symbolList_SymbolPositions[index].Count - 1].StopAnimating();
								_aeComps_BasePaylineAnimations[index][_symbolList_SymbolPositions[index].Count - 1].StartAnimating();
								tmpAnimDuration = _aeComps_BasePaylineAnimations[index][_symbolList_SymbolPositions[index].Count - 1].GetAnimationDuration();
							}
							
							// Keeps the maximum: durations 1.5, 3 and 2 leave 3, unless a larger
							// value remains from before any Reset.
							if(tmpAnimDuration > _fCycleInterval) {
								_fCycleInterval = tmpAnimDuration;
							}
						}
						
					}
				}
			}
		}
		
		public override void Update() {
			
			base.Update();
			
			List<AnimatingAEComposition> aeCompList = null;
			// Advances exactly the clones and sprites that CreatePayline started, one per recorded
			// position.
			foreach(int index in _symbolList_SymbolPositions.Keys) {

				List<HydraSymbol> posList = _symbolList_SymbolPositions[index];

				if(_aeComps_BasePaylineAnimations.ContainsKey(index)) {

					if(CurrentReelSet == 1 && _aeComps_LeaveMeAlonePaylineAnimations.ContainsKey(index)) {
						if(index != 0) {
							aeCompList = _aeComps_LeaveMeAlonePaylineAnimations[index];
						}
					} else {
						if(_aeComps_BasePaylineAnimations.ContainsKey(index)) {
							aeCompList = _aeComps_BasePaylineAnimations[index];
						}
					}

					for(int iIndex = 0; iIndex < posList.Count; iIndex++) {
						if(aeCompList != null) {
							aeCompList[iIndex].Update();
						}

						if(CurrentReelSet == 1 && index == 0) {
							_sprites_LeaveMeAloneWildReelPaylineParticle[iIndex].Update();
						}
					}

				}
			}
		}
		
		public override void Draw() {
			
			// Symbol 13 is drawn before every other symbol, so the others are drawn after it.
			DrawWinningSymbols();
			
		}
		
		//---Helper Methods---------------------------------------------------
		public void DrawWinningSymbols() {
			DrawWinningSymbolWildAlt();
			DrawWinningAllOtherSymbols();
		}
		public void DrawWinningSymbolWildAlt()
		{
			List<AnimatingAEComposition> aeCompList = null;
			bool canAnimate = false;
			int index = 13;
            List<HydraSymbol> posList = _symbolList_SymbolPositions[index];

			if(_aeComps_BasePaylineAnimations.ContainsKey(index)) {

				aeCompList = _aeComps_BasePaylineAnimations[index];
				canAnimate = true;
			} 
			
			for(int iIndex = 0; iIndex < posList.Count; iIndex++) {
				if(canAnimate) {
					// The clip rect is set and cleared around each single draw, so nothing outside
					// ClipRect is drawn.
					DrawUtils.SetClipRect(ClipRect);
					aeCompList[iIndex].Draw(posList[iIndex].GetMidPosition().x, posList[iIndex].GetMidPosition().y, _transform_Default);
					DrawUtils.UnSetClipRect();
				}
			}
			
		}
		
		private void DrawWinningAllOtherSymbols() {

			List<AnimatingAEComposition> aeCompList = null;
			bool canAnimate 	= false;
			foreach(int index in _symbolList_SymbolPositions.Keys) {
	
				// Symbol 13 is skipped here because DrawWinningSymbolWildAlt already drew it.
				if(index != 13) {

					List<HydraSymbol> posList = _symbolList_SymbolPositions[index];

					if(_aeComps_BasePaylineAnimations.ContainsKey(index)) {

						if(CurrentReelSet == 1 && _aeComps_LeaveMeAlonePaylineAnimations.ContainsKey(index)) {
							if(index != 0) {
								aeCompList = _aeComps_LeaveMeAlonePaylineAnimations[index];
							}
							
						} else {
							aeCompList = _aeComps_BasePaylineAnimations[index];
						}

						canAnimate = true;
					} else {
						canAnimate = false;
					}

					for(int iIndex = 0; iIndex < posList.Count; iIndex++) {
						if(canAnimate) {
							DrawUtils.SetClipRect(ClipRect);

							// Symbol 0 in reel set 1 draws its particle sprite at the position
							// CreatePayline gave it, not an animation clone.
							if(CurrentReelSet == 1 && index == 0) {
								_sprites_LeaveMeAloneWildReelPaylineParticle[iIndex].Draw();
							} else if(aeCompList != null) {
								aeCompList[iIndex].Draw(posList[iIndex].GetMidPosition().x, posList[iIndex].GetMidPosition().y, _transform_Default);
							} 

							DrawUtils.UnSetClipRect();
						}
					}
				}
			}
		}

	}
}
