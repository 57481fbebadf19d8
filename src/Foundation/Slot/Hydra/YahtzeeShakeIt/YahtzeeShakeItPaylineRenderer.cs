/*
 * Draws the win presentation for one payline on a reel grid of eleven indices. Each paying symbol
 * is hidden and replaced by a cloned animation at its grid index, and a paybox composition is
 * drawn at its mid position. CreatePayline fills the per-index symbol lists and the paybox mid
 * positions. Update advances those animations and steps a shared red-to-yellow color pulse across
 * the paybox layers, and Draw renders them. Reset stops the animations, makes the symbols visible
 * again and empties the lists. Paybox compositions are indexed by a symbol's order in the payline,
 * and Update and Reset touch indices 0 to 4.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.YahtzeeShakeIt
{
	public class YahtzeeShakeItPaylineRenderer : HydraPaylineRendererHD
	{
		/// <summary>
		/// One paybox per paying-symbol slot in payline order; Update and Reset index entries 0 to
		/// 4 with no null check, so this needs at least five entries.
		/// </summary>
		private AnimatingAEComposition[] _aeComps_PayBox;
		/// <summary>
		/// Step of the 20-step color pulse, 0 to 19; it advances once per new paybox frame, not
		/// once per Update call.
		/// </summary>
		private int _iCurrentFrame;
		/// <summary>
		/// Green channel of the pulse, 0 to 234 in steps of 26; red is fixed at 1, so the color
		/// runs from red toward yellow and back.
		/// </summary>
		private int _iGreenColorValue;
		private int _iColorIncrementer;
		/// <summary>
		/// Last paybox frame seen; -1 makes the first Update after a reset take a pulse step.
		/// </summary>
		private int _iPreviousPayboxFrameId;
		/// <summary>
		/// Grid index to five clones of that index's symbol animation; the Nth symbol stored at an
		/// index draws with the Nth clone. Indices with no source animation have no entry here, and
		/// their symbols stay visible.
		/// </summary>
		private Dictionary<int, List<AnimatingAEComposition>> _aeComps_PaylineAnimations;
		/// <summary>
		/// Grid index 0 to 10 to the current payline's paying symbols at that index; every key
		/// exists from construction, so lookups by GetIndex need no ContainsKey.
		/// </summary>
		private Dictionary<int, List<HydraSymbol>> _symbolList_SymbolPositions;
		/// <summary>
		/// Symbol mid positions in payline order, consumed by Draw with one paybox per entry.
		/// </summary>
		private List<PhantomPoint> _midPositions_PayboxMidPositions;
		private float fPayBoxDuration = 0f;
		/// <summary>
		/// The longest of the paybox and symbol animation durations, plus 500; e.g. a paybox of
		/// 1000 and a symbol of 1200 give 1700.
		/// </summary>
		private float fCycleDuration = 0f;
		private const int MAX_PAYLINE_SIZE = 5;
		private const int PAYBOX_NUMBER_TOTAL_FRAMES = 20;
		private const int PAYBOX_MIN_COLOR_VALUE = 0;
		private const int PAYBOX_MAX_COLOR_VALUE = 234;
		private const int PAYBOX_NUMBER_FRAMES_FOR_COLOR_CHANGE = 9;
		private const int PAYBOX_FRAME_FOR_INCREMENT = 0;
		private const int PAYBOX_FRAME_FOR_DECREMENT = 10;
		private const int PAYBOX_LAYER_COLOR_CHANGE_VALUE_PER_FRAME = 26;
		private int iWinningSymbolCount = 0;
		private bool bIsBonusLine = false;
		private const int NUM_PAYLINE_CYCLES = 1;
		private PhantomRect _rect_ReelClipRect;
		private PhantomRect _rect_SymbolRect;
		private PhantomColor _color_Payline;
		private RenderTransform _renderTransform_TransformForDrawSymbolsUpdate = new RenderTransform();
		
		/// <summary>
		/// Set when CreatePayline starts the payboxes; while it is true, Reset leaves the paybox
		/// animation and color pulse running between paylines.
		/// </summary>
		public bool IsPayboxVisible { get; set; }
		
		/// <summary>
		/// When aeComp_Animations is given, it is read at indices 0 to 10, so it needs eleven
		/// entries; a null entry leaves that index without animations. Each source is cloned five
		/// times at 30 frames per second so up to five symbols on one index animate independently.
		/// </summary>
		public YahtzeeShakeItPaylineRenderer(AnimatingAEComposition[] aeComp_Animations, PhantomParticleSystem[] particleSystem_Particles, AnimatingAEComposition[] aeComp_PayBox, PhantomTexture texture_Payline = null, PhantomTexture texture_Paybox = null)
			: base(texture_Payline, texture_Paybox)
		{
			this._symbolList_SymbolPositions = new Dictionary<int, List<HydraSymbol>>();
			this._aeComps_PaylineAnimations = new Dictionary<int, List<AnimatingAEComposition>>();
			this._midPositions_PayboxMidPositions = new List<PhantomPoint>();
			for (int i = 0; i < 11; i++)
			{
				this._symbolList_SymbolPositions[i] = new List<HydraSymbol>();
				if (aeComp_Animations != null && aeComp_Animations[i] != null)
				{
					this._aeComps_PaylineAnimations[i] = new List<AnimatingAEComposition>();
					for (int j = 0; j < 5; j++)
					{
						this._aeComps_PaylineAnimations[i].Add(aeComp_Animations[i].Clone());
						this._aeComps_PaylineAnimations[i][j].SetFrameRate(30f);
					}
				}
			}
			if (aeComp_PayBox != null)
			{
				this._aeComps_PayBox = aeComp_PayBox;
				// Only the first paybox's duration is read for the cycle length.
				this.fPayBoxDuration = (float)this._aeComps_PayBox[0].GetAnimationDuration(-1, -1, -1f) * 1f;
				foreach (AnimatingAEComposition payBox in this._aeComps_PayBox)
				{
					// Layers 24 to 27 are started once here, apart from the whole-composition
					// start in CreatePayline.
					payBox.GetLayer(24).StartAnimating();
					payBox.GetLayer(25).StartAnimating();
					payBox.GetLayer(26).StartAnimating();
					payBox.GetLayer(27).StartAnimating();
				}
			}
			this._iPreviousPayboxFrameId = -1;
			this._iCurrentFrame = 0;
			this._iGreenColorValue = 0;
			this._iColorIncrementer = 1;
			// The pulse starts as pure red, with green at 0.
			this._color_Payline = new PhantomColor(1f, (float)this._iGreenColorValue / 255f, 0f, 1f);
			this.bIsBonusLine = false;
		}

		public PhantomRect ClipRect
		{
			get { return this._rect_ReelClipRect; }
			set { this._rect_ReelClipRect = value; }
		}
		
		public PhantomRect SymbolRect
		{
			get { return this._rect_SymbolRect; }
			set { this._rect_SymbolRect = value; }
		}

        public float GetPaylineCycleInterval()
        {
            return this.fCycleDuration;
        }

		/// <summary>
		/// Undoes CreatePayline: it stops the clones that were started, shows the hidden symbols
		/// again and empties the lists. Paybox animation and color state are reset only when
		/// IsPayboxVisible is false.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			foreach (int index in this._symbolList_SymbolPositions.Keys)
			{
				List<HydraSymbol> symbolPositions = this._symbolList_SymbolPositions[index];
				if (this._aeComps_PaylineAnimations.ContainsKey(index))
				{
					List<AnimatingAEComposition> animComps = this._aeComps_PaylineAnimations[index];
					// Only as many clones as there are stored symbols are touched, matching how
					// CreatePayline assigned them.
					for (int i = 0; i < symbolPositions.Count; i++)
					{
						if (animComps[i].IsAnimating())
						{
							animComps[i].StopAnimating();
						}
						symbolPositions[i].SetVisibility(true);
					}
				}
				this._symbolList_SymbolPositions[index].Clear();
				this._midPositions_PayboxMidPositions.Clear();
			}
			if (!IsPayboxVisible)
			{
				for (int i = 0; i < 5; i++)
				{
					this._aeComps_PayBox[i].StopAnimating();
				}
				this._iCurrentFrame = 0;
				this._iColorIncrementer = 1;
				this._iGreenColorValue = 0;
				this._iPreviousPayboxFrameId = -1;
			}
			this.bIsBonusLine = false;
		}

		/// <summary>
		/// For each paying symbol in payline order, this files it under its grid index and swaps it
		/// for its clone when the index has animations. It then sets layers of paybox i and paybox
		/// i-1 from how this symbol's Y compares with the previous one. Finally it starts the
		/// payboxes once and sets the cycle interval.
		/// </summary>
		public override void CreatePayline(WinningLineInfo payline)
		{
			base.CreatePayline(payline);
			PhantomArrayList<HydraSymbol> payingSymbolsInPayline = payline.GetPayingSymbolsInPayline();
			// The cycle starts at the paybox length, so an empty payline still yields the paybox
			// duration plus 500.
			this.fCycleDuration = this.fPayBoxDuration;
			if (payingSymbolsInPayline.Count != 0)
			{
				int gridPositionWithReelMask = -1;
				this.iWinningSymbolCount = payingSymbolsInPayline.Count;
				this.bIsBonusLine = (payline.winningLineType == WinningLineTypes.BONUS || payline.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS);
				if (payingSymbolsInPayline != null)
				{
					for (int i = 0; i < this.iWinningSymbolCount; i++)
					{
						// GetIndex must return 0 to 10, the keys created in the constructor.
						gridPositionWithReelMask = payingSymbolsInPayline[i].GetIndex();
						this._symbolList_SymbolPositions[gridPositionWithReelMask].Add(payingSymbolsInPayline[i]);
						if (this._aeComps_PaylineAnimations.ContainsKey(gridPositionWithReelMask))
						{
							// Hidden so only the clone shows; Reset makes it visible again.
							payingSymbolsInPayline[i].SetVisibility(false);
							this.fCycleDuration = Math.Max(this.fCycleDuration, payingSymbolsInPayline[i].GetAnimationDuration());
							// Count - 1 after the Add picks this symbol's own clone: the first
							// symbol on an index takes clone 0, a second takes clone 1, and so on
							// up to 4.
							this._aeComps_PaylineAnimations[gridPositionWithReelMask][this._symbolList_SymbolPositions[gridPositionWithReelMask].Count - 1].StartAnimating();
						}
						float paylineMidSYforReelPos = payingSymbolsInPayline[i].GetMidPosition().y;
						// These are bands one symbol height wide around the current Y. E.g. with h
						// 100 and y 300: bottom 150, middle 250, top 350, next top 450.
						float bottomPaylineMidSY = paylineMidSYforReelPos - this.SymbolRect.h * 1.5f;
						float middlePaylineMidSY = paylineMidSYforReelPos - this.SymbolRect.h * 0.5f;
						float topPaylineMidSY = paylineMidSYforReelPos + this.SymbolRect.h * 0.5f;
						float nextTopPaylineMidSY = paylineMidSYforReelPos + this.SymbolRect.h * 1.5f;
						// Bonus and specific-symbol lines skip this, so every paybox keeps all
						// seven layers enabled.
						if (!this.bIsBonusLine && i > 0)
						{
							if (payingSymbolsInPayline[i - 1].GetMidPosition().y != payingSymbolsInPayline[i].GetMidPosition().y)
							{
								float fPreviousPaylineMidSY = payingSymbolsInPayline[i - 1].GetMidPosition().y;
								this._aeComps_PayBox[i - 1].SetLayerDisabled(13, false);
								this._aeComps_PayBox[i - 1].SetLayerDisabled(12, false);
								this._aeComps_PayBox[i - 1].SetLayerDisabled(14, false);
								this._aeComps_PayBox[i - 1].SetLayerDisabled(15, false);
								this._aeComps_PayBox[i - 1].SetLayerDisabled(16, false);
								// In the example, a previous Y strictly between 150 and 250
								// disables layer 25, and one strictly between 350 and 450 disables
								// layer 26; any other difference keeps both enabled.
								bool bPreviousIsTop = fPreviousPaylineMidSY > bottomPaylineMidSY && fPreviousPaylineMidSY < middlePaylineMidSY;
								this._aeComps_PayBox[i - 1].SetLayerDisabled(25, bPreviousIsTop);
								bool bPreviousIsBottom = fPreviousPaylineMidSY > topPaylineMidSY && fPreviousPaylineMidSY < nextTopPaylineMidSY;
								this._aeComps_PayBox[i - 1].SetLayerDisabled(26, bPreviousIsBottom);
							}
							else
							{
								// Same Y as the previous symbol: all seven layers of the previous
								// paybox are disabled.
								this._aeComps_PayBox[i - 1].SetLayerDisabled(13, true);
								this._aeComps_PayBox[i - 1].SetLayerDisabled(12, true);
								this._aeComps_PayBox[i - 1].SetLayerDisabled(14, true);
								this._aeComps_PayBox[i - 1].SetLayerDisabled(15, true);
								this._aeComps_PayBox[i - 1].SetLayerDisabled(16, true);
								this._aeComps_PayBox[i - 1].SetLayerDisabled(25, true);
								this._aeComps_PayBox[i - 1].SetLayerDisabled(26, true);
							}
						}
						// Paybox i starts with all seven layers enabled; the next symbol's
						// iteration may change them, so the last paybox keeps all of them.
						this._aeComps_PayBox[i].SetLayerDisabled(13, false);
						this._aeComps_PayBox[i].SetLayerDisabled(12, false);
						this._aeComps_PayBox[i].SetLayerDisabled(14, false);
						this._aeComps_PayBox[i].SetLayerDisabled(15, false);
						this._aeComps_PayBox[i].SetLayerDisabled(16, false);
						this._aeComps_PayBox[i].SetLayerDisabled(25, false);
						this._aeComps_PayBox[i].SetLayerDisabled(26, false);
						this._midPositions_PayboxMidPositions.Add(payingSymbolsInPayline[i].GetMidPosition());
					}
					// Payboxes start only once; later paylines shown while they are visible keep
					// the running animation and pulse.
					if (!IsPayboxVisible)
					{
						IsPayboxVisible = true;
						for (int i = 0; i < 5; i++)
						{
							this._aeComps_PayBox[i].StartAnimating();
						}
					}
				}
			}
			this.fCycleDuration += 500f;
		}
		
		/// <summary>
		/// Advances the stored symbol clones. While payboxes are visible, it takes one pulse step
		/// whenever paybox 0 shows a new frame. Trace: step 0 sets green to 0; steps 1 to 9 add 26
		/// up to 234; step 10 sets 234 and flips the sign; steps 11 to 19 subtract back to 0; then
		/// the step wraps to 0.
		/// </summary>
		public override void Update()
		{
			base.Update();
			foreach (int index in this._symbolList_SymbolPositions.Keys)
			{
				List<HydraSymbol> symbolPositions = this._symbolList_SymbolPositions[index];
				if (this._aeComps_PaylineAnimations.ContainsKey(index))
				{
					List<AnimatingAEComposition> animComps = this._aeComps_PaylineAnimations[index];
					for (int i = 0; i < symbolPositions.Count; i++)
					{
						animComps[i].Update();
					}
				}
			}
			if (IsPayboxVisible)
			{
				int iCurrentPayboxFrameId = this._aeComps_PayBox[0].GetCurrentFrame();
				if (iCurrentPayboxFrameId != this._iPreviousPayboxFrameId)
				{
					this._iPreviousPayboxFrameId = iCurrentPayboxFrameId;
					if (this._iCurrentFrame == 0)
					{
						this._iColorIncrementer = 1;
						this._iGreenColorValue = 0;
					}
					else if (this._iCurrentFrame == 10)
					{
						this._iColorIncrementer = -1;
						this._iGreenColorValue = 234;
					}
					else
					{
						this._iGreenColorValue += 26 * this._iColorIncrementer;
					}
					this._color_Payline.g = (float)this._iGreenColorValue / 255f;
					foreach (AnimatingAEComposition payBox in this._aeComps_PayBox)
					{
						// Only layers 0 to 23 are tinted, and disabled layers are skipped.
						for (int j = 23; j >= 0; j--)
						{
							if (!payBox.GetLayer(j).IsDisabled())
							{
								payBox.SetColorForLayer(j, this._color_Payline);
							}
						}
					}
					if (this._iCurrentFrame + 1 == 20)
					{
						this._iCurrentFrame = 0;
					}
					else
					{
						this._iCurrentFrame++;
					}
				}
			}
			// All five payboxes update every frame, visible or not.
			for (int i = 0; i < 5; i++)
			{
				this._aeComps_PayBox[i].Update();
			}
		}
		
		public override void Draw()
		{
			DrawWinningSymbols();
		}
		
		/// <summary>
		/// pos counts every stored symbol across all keys and selects both the paybox and its mid
		/// position. C# evaluates arguments left to right, so x and y are read at the same pos
		/// before it increments.
		/// </summary>
		private void DrawWinningSymbols()
		{
			int pos = 0;
			int k;
			List<AnimatingAEComposition> animComps = null;
			bool foundAnimation = false;
			foreach (int index in this._symbolList_SymbolPositions.Keys)
			{
				List<HydraSymbol> symbolPositions = this._symbolList_SymbolPositions[index];
				if (this._aeComps_PaylineAnimations.ContainsKey(index))
				{
					foundAnimation = true;				
					animComps = this._aeComps_PaylineAnimations[index];
				}
				else
				{
					foundAnimation = false;
				}
				for (k = 0; k < symbolPositions.Count; k++)
				{	
					if (this._aeComps_PayBox != null)
					{
						this._aeComps_PayBox[pos].Draw(this._midPositions_PayboxMidPositions[pos].x, this._midPositions_PayboxMidPositions[pos++].y, this._renderTransform_TransformForDrawSymbolsUpdate);
					}
					// Indices without animations draw only a paybox.
					if (foundAnimation)
					{
						animComps[k].Draw(symbolPositions[k].GetMidPosition().x, symbolPositions[k].GetMidPosition().y, this._renderTransform_TransformForDrawSymbolsUpdate);
					}
				}
			}
		}
	}
}
