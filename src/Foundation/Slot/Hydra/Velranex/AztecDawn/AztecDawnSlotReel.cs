/*
 * Slot reel with a fade layer: a sprite animates a fade level, and each Update that level is
 * written into the symbols' shared render transform alpha and copied onto every rendered symbol.
 * The fade-in and fade-out calls queue the animations, and IsVisible reads the level. Symbols
 * cloned from the strip report spawn and despawn events to the collectables manager and record
 * which visible row they landed on. Spin speed can ease down over a slow-down window, and a few
 * helpers find adjustable symbols on the strip.
 */
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AztecDawn {
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	internal class AztecDawnSlotReel : HydraSlotReel {

		public AztecDawnSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn, bool bClipReel = true) : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, bClipReel) {
		}

		public override void Init(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn) {
			// A fresh sprite is made on every Init, so any fade still queued from before is
			// dropped.
			this._sprite_FadeLevel = new PhantomSprite();
			base.Init(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn);
		}

		/// <summary>
		/// The sprite advances first, so UpdateSymbols pushes this frame's fade level rather than
		/// last frame's.
		/// </summary>
		public override void Update() {
			base.Update();
			this._sprite_FadeLevel.Update();
			this.UpdateSymbols();
		}

		/// <summary>
		/// Before the slow-down starts, the clamp gives full standard speed. After the window ends,
		/// speed stays at standard minus all of fSlowDownAmount.
		/// </summary>
		public virtual void SetSpinSpeed(float fSpeed) {
			this.SetStandardReelSpinSpeed(fSpeed);
			float fTimeSinceSlowDown = PhantomUtil.PhantomGetTimeMS() - this.fReelSlowDownStartTime;
			// Fraction clamped to 0..1 of the slow-down window already passed; 500 ms into a
			// 1000 ms slow-down it is 0.5, giving standard speed minus half of fSlowDownAmount.
			float fTimeAlongCurve = Mathf.Min(Mathf.Max(0f, fTimeSinceSlowDown / this.fReelSlowDownDuration), 1f);
			this.fSpinPixelsPerSecond = this.fStandardReelSpinSpeed - this.fSlowDownAmount * fTimeAlongCurve;
		}

		public override void SetRenderTransformOnSymbols(RenderTransform trans) {
			base.SetRenderTransformOnSymbols(trans);
			// The sprite is synced to the incoming alpha; otherwise the next UpdateSymbols would
			// overwrite that alpha with the old sprite level.
			this._sprite_FadeLevel.SetFadeLevel(this.renderTrans_Symbols.color.a);
		}

		public virtual bool IsVisible() {
			return this.iFadeState == ReelFadeStates.VISIBLE && this._sprite_FadeLevel.GetFadeLevel() > 0f;
		}

		public override void SetInvisible() {
			base.SetInvisible();
			this._sprite_FadeLevel.SetFadeLevel(0f);
		}

		public override void SetVisible() {
			base.SetVisible();
			this._sprite_FadeLevel.SetFadeLevel(1f);
		}

		/// <summary>
		/// Jumps to fSetFadeLevel at once and clears queued fades, so an earlier fade-out cannot
		/// run after this fade to 1.
		/// </summary>
		public virtual void SetToFadeIn(float fTime, float fDuration, float fSetFadeLevel = 0f) {
			this._sprite_FadeLevel.SetFadeLevel(fSetFadeLevel);
			this._sprite_FadeLevel.ClearActionsQueue();
			this._sprite_FadeLevel.QueueFade(fTime, fSetFadeLevel, 1f, fDuration);
		}

		public virtual void SetToFadeOut(float fTime, float fDuration, float fSetFadeLevel = 1f) {
			this._sprite_FadeLevel.SetFadeLevel(fSetFadeLevel);
			this._sprite_FadeLevel.ClearActionsQueue();
			this._sprite_FadeLevel.QueueFade(fTime, fSetFadeLevel, 0f, fDuration);
		}

		protected virtual void UpdateSymbols() {
			// Rows 0 through LastRenderedRow inclusive get the transform.
			this.renderTrans_Symbols.color.a = this._sprite_FadeLevel.GetFadeLevel();
			for (int i = 0; i <= this.LastRenderedRow; i++) {
				this.renderTrans_Symbols.CopyTo(this.slotSymbols[i].GetRenderTransform());
			}
		}

		public override void SetSymbolType(int pos, int type) {
			base.SetSymbolType(pos, type);
			// A changed symbol takes the current transform at once instead of waiting for the next
			// Update.
			this.renderTrans_Symbols.CopyTo(this.slotSymbols[pos].GetRenderTransform());
		}

		protected override void RenderSymbol(bool bSecondLayer, int row) {
			float x = 0f;
			float y = 0f;
			PhantomPoint symbolMidPosition = this.GetSymbolMidPosition(row);
			x = symbolMidPosition.x;
			// The scroll offset is scaled like the symbols, e.g. offset 10 at globalScale 2 and
			// yScale 0.5 moves 10.
			y = symbolMidPosition.y + this.fCurrentYOffset * this.renderTrans_Symbols.globalScale * this.renderTrans_Symbols.yScale;
			this.slotSymbols[row].SetMidPosition(new PhantomPoint(x, y));
			// Position is set on either pass, but the symbol is drawn only in the pass matching
			// its layer.
			if (this.slotSymbols[row].DoesSymbolRenderOnSecondLayer() == bSecondLayer) {
				this.slotSymbols[row].Draw(this.renderTrans_Symbols);
			}
		}

		public override void CloneSymbolAtPoint(int row, int stripIndex) {
			// Queued temporary symbols are used first, oldest first, before the strip.
			if (this.list_TempSymbols.Count > 0) {
				this.slotSymbolTypes[row] = this.list_TempSymbols[0];
				this.list_TempSymbols.RemoveAt(0);
			} else {
				this.slotSymbolTypes[row] = this.GetSymbolIDAtReelStop(stripIndex);
			}
			if (this.slotSymbols[row] != null) {
				this.pCollectablesManager.OnSymbolDeSpawn(this.slotSymbols[row].pSymbolInfo);
				this.slotSymbols[row].ReleaseToPool();
			}
			this.slotSymbols[row] = this.pListSymbols[this.slotSymbolTypes[row]].Clone(false);
			this.slotSymbols[row].SetMidPosition(this.GetSymbolMidPosition(row));
			this.slotSymbols[row].SetVisibility(this.IsVisible());
			// 255 remains when none of the visible rows above stripIndex is the final stop. With 3
			// visible rows, stripIndex 1, max 20 and final stop 19: i=2 gives -1, wrapped to 19,
			// so the landed row is 2.
			int iLandedRow = 255;
			for (int i = this.iVisibleRowCount; i > 0; i--) {
				int iStop = stripIndex - i;
				if (iStop < 0) {
					iStop += this.iMaxReelStop;
				}
				if (iStop == this.iFinalReelStop) {
					iLandedRow = i;
				}
			}
			// Parentless reels pass their own ID in the parent position, with a fixed 63 after it.
			if (this.iParentReelID == REEL_ID_PARENTLESS) {
				this.slotSymbols[row].SetupSymbolInfo(stripIndex, this.iReelSetID, iLandedRow, this.iSlotReelID, 63);
			} else {
				this.slotSymbols[row].SetupSymbolInfo(stripIndex, this.iReelSetID, iLandedRow, this.iParentReelID, this.iSlotReelID);
			}
			// Spawn is reported only while symbols are not fully transparent.
			if (this.renderTrans_Symbols.color.a > 0f) {
				this.pCollectablesManager.OnSymbolSpawn(this.slotSymbols[row].pSymbolInfo);
			}
		}

		public bool IsSymbolAdjustable(int iReelStop) {
			return this.pListSymbols[this.iReelStrip[HydraUtil.Mod(iReelStop, this.iMaxReelStop)]].IsAdjustableSymbol();
		}

		public int GetAdjustmentOffset(int iReelStop) {
			int i = iReelStop;
			// Post-increment makes the result 1 when the start stop itself is adjustable, or 3
			// when the first adjustable one is two stops later.
			while (!this.pListSymbols[this.iReelStrip[HydraUtil.Mod(i++, this.iMaxReelStop)]].IsAdjustableSymbol()) { }
			return i - iReelStop;
		}

		public float GetTimeOffsetForAdjustment(int iOffset) {
			// Distance over speed: height 100 with offset 3 at speed 600 gives 0.5.
			return this.fSlotSymbolHeight * (float)iOffset / this.fStandardReelSpinSpeed;
		}

		/// <summary>
		/// Used here only to hold and animate a fade level; this class never draws it.
		/// </summary>
		private PhantomSprite _sprite_FadeLevel;
	}
}
