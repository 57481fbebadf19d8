/*
 * Draws animated paybox sprites over the winning symbols of a payline, on top of what the base
 * payline renderer draws. Template sprites are registered for each line type through
 * AddPayboxSprite. CreatePayline stores the payline, and CreateBoxes then reads its line type, so
 * CreatePayline must run first. CreateBoxes reuses and moves cached paybox sets for that type
 * before it clones new ones, and it queues each set in a draw list that Update and Draw walk after
 * the base renderer. Reset empties only the draw list, while the START_PAYOUTS handler tears down
 * and discards every cached set.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot {
	public class AnimatingPaylineRenderer : HydraPaylineRendererHD {
		protected WinningLineInfo _winningLine_Stored;

		/// <summary>
		/// Paybox sets queued for drawing; each inner list holds one sprite per template layer for
		/// a single boxed symbol. CreateBoxes fills it, and Reset and HandleStartPayouts empty it.
		/// </summary>
		protected List<List<PhantomSprite>> _sprites_PayboxesToDraw = new List<List<PhantomSprite>> ();

		/// <summary>
		/// Template sprites for each line type. They are only cloned (in CreatePaybox), never
		/// queued for drawing by this class.
		/// </summary>
		protected Dictionary<WinningLineTypes, List<PhantomSprite>> _sprites_PayboxLayers = new Dictionary<WinningLineTypes, List<PhantomSprite>> ();

		/// <summary>
		/// Paybox sets built so far for each line type, in the order symbols were boxed. They
		/// persist across paylines so later lines of the same type reuse them instead of cloning
		/// again.
		/// </summary>
		protected Dictionary<WinningLineTypes, List<List<PhantomSprite>>> _sprites_StoredListOfAlreadyCreatedPayboxLayersForWinningLineType = new Dictionary<WinningLineTypes, List<List<PhantomSprite>>> ();

		/// <summary>
		/// Both base constructor arguments are null.
		/// </summary>
		public AnimatingPaylineRenderer() : base (null, null) {
			SymbolsToNotDrawPayboxesFor = new HashSet<int> ();
		}

		public HashSet<int> SymbolsToNotDrawPayboxesFor {
			get;
			set;
		}

		public void AddPayboxSprite(PhantomSprite sprite_Paybox, WinningLineTypes iLineType) {
			if (!_sprites_PayboxLayers.ContainsKey (iLineType)) {
				_sprites_PayboxLayers [iLineType] = new List<PhantomSprite> ();
			}

			_sprites_PayboxLayers [iLineType].Add (sprite_Paybox);
		}

		override public void CreatePayline(WinningLineInfo payline) {
			_winningLine_Stored = payline;
			base.CreatePayline (payline);
		}

		override public void CreateBoxes(WinningLineInfo payline) {
			// The key comes from the payline stored by CreatePayline, not from the argument.
			if (!_sprites_StoredListOfAlreadyCreatedPayboxLayersForWinningLineType.ContainsKey (_winningLine_Stored.winningLineType)) {
				_sprites_StoredListOfAlreadyCreatedPayboxLayersForWinningLineType [_winningLine_Stored.winningLineType] = new List<List<PhantomSprite>>();
			}

			PhantomArrayList<HydraSymbol> symbolsInPayline = payline.GetSymbolsInPayline ();

			List<List<PhantomSprite>> listOfAlreadyCreatedPayboxLayersForType = _sprites_StoredListOfAlreadyCreatedPayboxLayersForWinningLineType [_winningLine_Stored.winningLineType];
			int j;
			// Counts only symbols that receive boxes, so excluded symbols use up no cached set.
			// Example: with winningSymbolCount 3 and the middle symbol excluded, symbol 0 reuses
			// set 0 and symbol 2 reuses set 1. If only one set was cached, a new set is cloned and
			// appended as set 1.
			int storedPayboxLayerIndex = 0;
			if (bDisplayPayboxes && _sprites_PayboxLayers.ContainsKey (_winningLine_Stored.winningLineType)) {
				for (j = 0; j < payline.winningSymbolCount; j++) {
					if (ShouldDrawPayboxesForSymbol (symbolsInPayline.At (j).GetIndex ())) {
						if (storedPayboxLayerIndex < listOfAlreadyCreatedPayboxLayersForType.Count) {
							RepositionPaybox(symbolsInPayline.At (j), listOfAlreadyCreatedPayboxLayersForType[storedPayboxLayerIndex]);
						} else {
							listOfAlreadyCreatedPayboxLayersForType.Add (CreatePaybox (symbolsInPayline.At (j)));
						}

						// The index is valid on both branches, because the else branch appends
						// exactly at position Count, which equals storedPayboxLayerIndex.
						_sprites_PayboxesToDraw.Add (listOfAlreadyCreatedPayboxLayersForType[storedPayboxLayerIndex++]);
					}
				}
			}
		}

		private bool ShouldDrawPayboxesForSymbol(int iSymbolID) {
			return !SymbolsToNotDrawPayboxesFor.Contains (iSymbolID);
		}

		/// <summary>
		/// Kills particles on each layer replacement sprite of the sprite's composition, then on
		/// the sprite itself.
		/// </summary>
		protected void KillParticles(PhantomSprite sprite) {
			AnimatingAEComposition comp = sprite.GetAEComp ();
			if (comp != null) {
				foreach (PhantomAfterEffectsLayer layer in comp.GetLayers()) { 
					if (layer.GetReplacementSprite () != null) {
						layer.GetReplacementSprite ().KillParticles ();
					}
				}
			}

			sprite.KillParticles ();
		}

		protected void UnloadParticles(PhantomSprite sprite) {
			AnimatingAEComposition comp = sprite.GetAEComp ();
			if (comp != null) {
				foreach (PhantomAfterEffectsLayer layer in comp.GetLayers()) { 
					if (layer.GetReplacementSprite () != null) {
						layer.GetReplacementSprite ().UnloadParticles ();
					}
				}
			}

			sprite.UnloadParticles ();
		}

		/// <summary>
		/// Restarts every sprite in the set. Particles are killed and the sprite is moved only when
		/// its mid position differs from the symbol's, so a box already in place keeps its
		/// particles.
		/// </summary>
		protected void RepositionPaybox(HydraSymbol symbol, List<PhantomSprite> sprites_PayboxesToReAnimate) {
			int i = 0;
			for (i = 0; i < sprites_PayboxesToReAnimate.Count; i++) {
				PhantomPoint payboxPosition = sprites_PayboxesToReAnimate [i].GetMidPosition ();
				PhantomPoint positionOfSymbol = symbol.GetMidPosition ();
				sprites_PayboxesToReAnimate [i].StopAnimation ();
				if (payboxPosition.x != positionOfSymbol.x
					|| payboxPosition.y != positionOfSymbol.y) {
					
					KillParticles (sprites_PayboxesToReAnimate [i]);
					sprites_PayboxesToReAnimate [i].SetMidPosition (symbol.GetMidPosition());
				}

				sprites_PayboxesToReAnimate [i].StartAnimation ();
			}
		}

		/// <summary>
		/// Requires templates for the stored line type; CreateBoxes checks this before calling.
		/// Each layer replacement sprite is cloned separately and set on the clone's layer at the
		/// same index.
		/// </summary>
		protected List<PhantomSprite> CreatePaybox(HydraSymbol symbol) {
			int i = 0;
			int j = 0;
			List<PhantomSprite> sprites_DownSampledPayboxes = _sprites_PayboxLayers[_winningLine_Stored.winningLineType];

			List<PhantomSprite> listOfNewPayboxes = new List<PhantomSprite>();

			for (i = 0; i < sprites_DownSampledPayboxes.Count; i++) {
				PhantomSprite newPaybox = sprites_DownSampledPayboxes[i].Clone();
				AnimatingAEComposition comp = sprites_DownSampledPayboxes[i].GetAEComp();
				if (comp != null) {
					AnimatingAEComposition newComp = newPaybox.GetAEComp();
					PhantomAfterEffectsLayer[] layers = comp.GetLayers();
					for (j = 0; j < layers.Length; j++) {
						PhantomAfterEffectsLayer layer = layers[j];
						if (layer.GetReplacementSprite() != null) {
							newComp.GetLayer(j).SetReplacementSprite(layer.GetReplacementSprite().Clone());
						}
					}
				}

				newPaybox.SetMidPosition (symbol.GetMidPosition());
				newPaybox.StartAnimation ();
				listOfNewPayboxes.Add (newPaybox);
			}

			return listOfNewPayboxes;
		}

		/// <summary>
		/// Cached sets are kept for reuse; only the draw queue is emptied.
		/// </summary>
		override public void Reset() {
			base.Reset ();
			_sprites_PayboxesToDraw.Clear ();
		}

		override public void Update() {
			base.Update ();

			int i = 0;
			int j = 0;
			for (i = 0; i < _sprites_PayboxesToDraw.Count; i++) {
				for (j = 0; j < _sprites_PayboxesToDraw[i].Count; j++) {
					// The reel-scaling sprite's transform takes priority over the controller's.
					// The fade level still comes from the controller whenever it exists.
					if (pControlSprite_ReelScaling != null) {
						_sprites_PayboxesToDraw[i][j].SetModifierRenderTransform (pControlSprite_ReelScaling.GetRenderTransform ());
					} else if (pSprite_Controller != null) {
						_sprites_PayboxesToDraw[i][j].SetModifierRenderTransform (pSprite_Controller.GetRenderTransform ());
					}

					if (pSprite_Controller != null) {
						_sprites_PayboxesToDraw[i][j].SetFadeLevel (pSprite_Controller.GetFadeLevel ());
					}

					_sprites_PayboxesToDraw[i][j].Update ();
				}
			}
		}

		override public void Draw() {
			base.Draw ();

			int i = 0;
			int j = 0;
			for (i = 0; i < _sprites_PayboxesToDraw.Count; i++) {
				for (j = 0; j < _sprites_PayboxesToDraw[i].Count; j++) {
					_sprites_PayboxesToDraw[i][j].Draw ();
				}
			}
		}

		override public void AddSlotEventListeners() {
			base.AddSlotEventListeners ();

			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.START_PAYOUTS, HandleStartPayouts);
		}

		override public void RemoveSlotEventListeners() {
			base.RemoveSlotEventListeners ();

			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.START_PAYOUTS, HandleStartPayouts);
		}

		/// <summary>
		/// The draw list is cleared first so no torn-down sprite stays queued. Each cached sprite
		/// has its particles killed, then unloaded, then nullPointers called. Emptying the cache
		/// makes the next CreateBoxes clone fresh sets.
		/// </summary>
		protected void HandleStartPayouts(SlotEvent e) {
			int i = 0;
			int j = 0;

			_sprites_PayboxesToDraw.Clear ();

			foreach (List<List<PhantomSprite>> list_PayboxLayers in _sprites_StoredListOfAlreadyCreatedPayboxLayersForWinningLineType.Values) {
				for (i = 0; i < list_PayboxLayers.Count; i++) {
					List<PhantomSprite> sprite_Set = list_PayboxLayers [i];
					for (j = 0; j < sprite_Set.Count; j++) {
						PhantomSprite sprite = sprite_Set [j];
						KillParticles (sprite);
						UnloadParticles (sprite);
						sprite.nullPointers ();
					}
				}
			}

			_sprites_StoredListOfAlreadyCreatedPayboxLayersForWinningLineType.Clear ();
		}
	}
}
