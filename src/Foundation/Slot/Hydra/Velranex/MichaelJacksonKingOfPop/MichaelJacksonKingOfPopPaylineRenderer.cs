/*
 * Draws a winning payline by hiding each animated paying symbol and playing a cloned animation
 * over it, with one paybox animation per paying symbol. Paying symbols are grouped by symbol
 * index, and the nth copy of an index on a line plays the nth of five clones made for that index
 * at construction. Reset must run between paylines: it stops the animations, makes hidden symbols
 * visible again and empties the groups. CreatePayline fills those groups, and Update and Draw walk
 * them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonKingOfPop {

    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    class MichaelJacksonKingOfPopPaylineRenderer : HydraPaylineRendererHD {
	
		/// <summary>
		/// Five paybox clones, one per payline position. The array stays null when no paybox
		/// composition is given.
		/// </summary>
		private AnimatingAEComposition[] _aeComp_PayBox;
		private Dictionary<int, List<AnimatingAEComposition>> _aeComps_PaylineAnimations;
		private Dictionary<int, List<HydraSymbol>> _symbolList_SymbolPositions;
		/// <summary>
		/// The paybox length times NUM_PAYLINE_CYCLES, which is the lower bound for fCycleDuration.
		/// </summary>
		private float fPayBoxDuration;
		private float fCycleDuration;
		private int iWinningSymbolCount;
		private bool bIsBonusLine;
		
		private const int NUM_PAYLINE_CYCLES = 1;
		private const int MAX_PAYLINE_SIZE = 5;
		
		private PhantomRect _rect_ReelClipRect;
		public PhantomRect ClipRect {
			get { return _rect_ReelClipRect; }
			set { _rect_ReelClipRect = value; }
		}
		
        public MichaelJacksonKingOfPopPaylineRenderer(AnimatingAEComposition[] aeComp_Animations, PhantomParticleSystem[] particleSystem_Particles, AnimatingAEComposition aeComp_PayBox, PhantomTexture texture_Payline = null, PhantomTexture texture_Paybox = null)
			: base(texture_Payline, texture_Paybox) {
			
			_symbolList_SymbolPositions = new Dictionary<int, List<HydraSymbol>>();
			_aeComps_PaylineAnimations = new Dictionary<int, List<AnimatingAEComposition>>();
			
			AnimatingAEComposition aeComp_Current = null;
			int i = 0, j = 0;
			
			// Symbol indices 0 to 18 each get a group. A non-null aeComp_Animations must have at
			// least 19 entries, and paying symbols must have indices in this range.
			for (i = 0; i < 19; i++)
			{
				_symbolList_SymbolPositions[i] = new List<HydraSymbol>();
				aeComp_Current = (aeComp_Animations == null) ? null : aeComp_Animations[i];
				if (aeComp_Current != null)
				{
					_aeComps_PaylineAnimations[i] = new List<AnimatingAEComposition>();
					// Five clones per index let the same symbol animate on its own at every
					// position of a five-symbol line.
					for (j = 0; j < MAX_PAYLINE_SIZE; j++)
					{
						_aeComps_PaylineAnimations[i].Add(aeComp_Current.Clone());
						_aeComps_PaylineAnimations[i][j].SetFrameRate(30.0f);
					}
				}
			}
			
			if (aeComp_PayBox != null)
			{
				_aeComp_PayBox = new AnimatingAEComposition[MAX_PAYLINE_SIZE];
				for (i = 0; i < MAX_PAYLINE_SIZE; i++)
				{
					_aeComp_PayBox[i] = aeComp_PayBox.Clone();
				}
				
				fPayBoxDuration = aeComp_PayBox.GetAnimationDuration(-1, -1, -1.0f) * NUM_PAYLINE_CYCLES;
			}
			
			bIsBonusLine = false;
        }
		
		public float GetPaylineCycleInterval() {
			return fCycleDuration;
		}

        public override void Reset() {
            base.Reset();
			
			foreach (KeyValuePair<int, List<HydraSymbol>> dictEntry in _symbolList_SymbolPositions)
			{
				List<AnimatingAEComposition> compList = null;
				if (_aeComps_PaylineAnimations.TryGetValue(dictEntry.Key, out compList))
				{
					// Walks the symbols actually added, stops their clones and makes visible again
					// the symbols CreatePayline hid.
					for (int i = 0; i < dictEntry.Value.Count; i++)
					{
						if (compList[i].IsAnimating())
							compList[i].StopAnimating();
						
						dictEntry.Value[i].SetVisibility(true);
					}
				}
				dictEntry.Value.Clear();
			}
			
			if (_aeComp_PayBox != null)
				for (int i = 0; i < 5; i++)
					_aeComp_PayBox[i].StopAnimating();
			bIsBonusLine = false;
        }

		/// <summary>
		/// Entries are appended to the groups and each group's count picks the clone, so Reset must
		/// have emptied the groups first.
		/// </summary>
		public override void CreatePayline(WinningLineInfo payline) {
			base.CreatePayline(payline);
			
			PhantomArrayList<HydraSymbol> paylineSymbols = payline.GetPayingSymbolsInPayline();
			fCycleDuration = fPayBoxDuration;
			
			if (paylineSymbols.Count != 0)
			{
				int iWinningSymbolIndex = -1;
				iWinningSymbolCount = paylineSymbols.Count;
				bIsBonusLine = payline.winningLineType == WinningLineTypes.BONUS;
				
				if (paylineSymbols != null)
				{
					for (int i = 0; i < iWinningSymbolCount; i++)
					{
						iWinningSymbolIndex = paylineSymbols[i].GetIndex();
						_symbolList_SymbolPositions[iWinningSymbolIndex].Add(paylineSymbols[i]);
						if (_aeComps_PaylineAnimations.ContainsKey(iWinningSymbolIndex))
						{
							paylineSymbols[i].SetVisibility(false);
							// The cycle lasts as long as the longest animated symbol. With a
							// paybox of 1000 and symbols of 1200 and 800 it becomes 1200, then
							// 1700 after the 500 added below.
							fCycleDuration = Math.Max(fCycleDuration, paylineSymbols[i].GetAnimationDuration());
							// The symbol just added is occurrence Count - 1 of its index, so it
							// starts the matching clone.
							_aeComps_PaylineAnimations[iWinningSymbolIndex][_symbolList_SymbolPositions[iWinningSymbolIndex].Count - 1].StartAnimating();
						}
						if (_aeComp_PayBox != null)
							_aeComp_PayBox[i].StartAnimating();
					}
				}
			}
			// The 500 is added even when the payline has no paying symbols.
			fCycleDuration += 500.0f;
		}

        public override void Update() {
            base.Update();
			
			foreach (KeyValuePair<int, List<HydraSymbol>> dictEntry in _symbolList_SymbolPositions)
			{
				List<AnimatingAEComposition> compList = null;
				if (_aeComps_PaylineAnimations.TryGetValue(dictEntry.Key, out compList))
				{
					for (int i = 0; i < dictEntry.Value.Count; i++)
						compList[i].Update();
				}
			}
			
			// Updates only the paybox clones that CreatePayline started.
			if (_aeComp_PayBox != null)
				for (int i = 0; i < iWinningSymbolCount; i++)
					_aeComp_PayBox[i].Update();
        }
		
		private RenderTransform _renderTransform_TransformForWinningSymbolsUpdate = new RenderTransform();
		
		public override void Draw() {
			// Bonus lines are drawn inside ClipRect, and the clip is added and removed around the
			// draw.
			if (bIsBonusLine)
			{
				DrawUtils.AddClipRect(ClipRect);
				DrawWinningSymbols();
				DrawUtils.RemoveLastClipRectAdded();
			}
			else
			{
				DrawWinningSymbols();
			}
		}
		
		/// <summary>
		/// Draws at each symbol's mid-position. iPayboxIndex counts across all groups, so each
		/// drawn symbol takes the next paybox clone; payboxes are skipped on bonus lines.
		/// </summary>
		private void DrawWinningSymbols() {
			int iPayboxIndex = 0, j = 0;
			bool bFoundInCompList = false;
			foreach (KeyValuePair<int, List<HydraSymbol>> dictEntry in _symbolList_SymbolPositions)
			{
				List<AnimatingAEComposition> compList = null;
				bFoundInCompList = _aeComps_PaylineAnimations.TryGetValue(dictEntry.Key, out compList);
				for (j = 0; j < dictEntry.Value.Count; j++)
				{
					//Draw paybox & symbols separately.
					if ((_aeComp_PayBox != null) && !bIsBonusLine)
						_aeComp_PayBox[iPayboxIndex++].Draw(dictEntry.Value[j].GetMidPosition().x, dictEntry.Value[j].GetMidPosition().y, _renderTransform_TransformForWinningSymbolsUpdate);
					if (bFoundInCompList)
						compList[j].Draw(dictEntry.Value[j].GetMidPosition().x, dictEntry.Value[j].GetMidPosition().y, _renderTransform_TransformForWinningSymbolsUpdate);
				}
			}
        }
    }
}
