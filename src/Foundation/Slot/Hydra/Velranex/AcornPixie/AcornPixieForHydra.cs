/*
 * Draws the win animations for one payline in the AcornPixie slot, handles its celebration sounds,
 * and holds a table of the game's constants. The payline renderer keeps three reel-set groups.
 * Each group has three render layers of sprite arrays, with one cloned sprite per payline
 * position. Per-symbol animations are held either as cloned AE compositions or as cloned sprite
 * arrays. CreatePayline stores the paying symbols and starts their animations; Update advances
 * them, RenderSpriteLayer and Render draw them, and Reset stops them and restores symbol
 * visibility. Position i of each sprite array serves the i-th winning symbol, so sprites are added
 * after SetPaylineLength and a payline's paying symbols must not outnumber that length.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AcornPixie
{
	/// <summary>
	/// Renderer for one payline's win animations, with per-position sprite clones grouped by reel
	/// set and render layer.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	internal class AcornPixiePaylineRenderer : HydraPaylineRendererHD
	{
		/// <summary>
		/// Render layer indices, used by RenderSpriteLayer and as the second index of
		/// _sprites_Payline; RENDER_LAYERS is how many layers each reel set holds.
		/// </summary>
		public const int PRE_RENDER = 0;

		public const int RENDER = 1;

		public const int POST_RENDER = 2;

		public const int RENDER_LAYERS = 3;

		/// <summary>
		/// Reel set chosen by SetActiveReelSet; it is ignored while the current payline is a bonus
		/// line, as ActiveReelSet shows.
		/// </summary>
		private int _iActiveReelSet;

		/// <summary>
		/// Set by CreatePayline from the payline's type and left untouched by Reset, so
		/// ActiveReelSet keeps returning the bonus group until the next payline.
		/// </summary>
		private bool _bIsBonusLine;

		/// <summary>
		/// Transform passed to each AE composition draw in Render; Render replaces it with the
		/// symbol's own transform object before every draw.
		/// </summary>
		private RenderTransform _renderTransform_TransformForUpdate = new RenderTransform();

		/// <summary>
		/// Indexed as [reel set][render layer][sprite added][payline position]: three reel sets of
		/// three layers each, and each layer is a list of arrays holding one clone per payline
		/// position.
		/// </summary>
		private List<List<PhantomSprite[]>>[] _sprites_Payline;

		/// <summary>
		/// Paying symbols of the current payline, or null when no payline is shown; Update, Render
		/// and the layer methods skip their symbol work on null.
		/// </summary>
		private PhantomArrayList<HydraSymbol> _symbols_Winning;

		/// <summary>
		/// AE compositions keyed by their index in the constructor's array and matched against a
		/// winning symbol's GetIndex; a symbol with an entry here is never served from
		/// _sprites_Symbol_Payline.
		/// </summary>
		private Dictionary<int, AnimatingAEComposition> _aeComps_Payline;

		/// <summary>
		/// For each symbol type, one cloned sprite per payline position, filled by AddSymbolSprite.
		/// </summary>
		private Dictionary<int, PhantomSprite[]> _sprites_Symbol_Payline;

		/// <summary>
		/// Size of every sprite array created after it is set; arrays made earlier keep their old
		/// length.
		/// </summary>
		private int _iPaylineLength;

		/// <summary>
		/// Last transform given to SetRenderTransform, with its alpha forced to 1.
		/// </summary>
		private RenderTransform _renderTransform_Current;

		/// <summary>
		/// Passes nulls to the base, builds the empty 3x3 layer structure and clones each non-null
		/// composition; null entries leave gaps in the keys, so {c0, null, c2} gives keys 0 and 2.
		/// </summary>
		public AcornPixiePaylineRenderer(AnimatingAEComposition[] aeComp_Animations, int iPaylineLength)
			: base(null, null)
		{
			_iActiveReelSet = 0;
			_symbols_Winning = null;
			// Set before any sprite is added, since AddRenderLayerSprite and AddSymbolSprite size
			// their arrays from it.
			SetPaylineLength(iPaylineLength);
			_renderTransform_Current = new RenderTransform();
			_sprites_Payline = new List<List<PhantomSprite[]>>[3];
			int i = 0;
			for (; i < _sprites_Payline.Length; i++)
			{
				_sprites_Payline[i] = new List<List<PhantomSprite[]>>();
				for (int j = 0; j < 3; j++)
				{
					_sprites_Payline[i].Add(new List<PhantomSprite[]>());
				}
			}
			_aeComps_Payline = new Dictionary<int, AnimatingAEComposition>();
			_sprites_Symbol_Payline = new Dictionary<int, PhantomSprite[]>();
			if (aeComp_Animations != null)
			{
				i = 0;
				for (; i < aeComp_Animations.Length; i++)
				{
					if (aeComp_Animations[i] != null)
					{
						_aeComps_Payline.Add(i, aeComp_Animations[i].Clone());
					}
				}
			}
		}

		/// <summary>
		/// Releases every cloned sprite and empties the collections; the fields are left null, so
		/// no other method may be called afterwards.
		/// </summary>
		public void Dispose()
		{
			for (int i = 0; i < _sprites_Payline.Length; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					for (int k = 0; k < _sprites_Payline[i][j].Count; k++)
					{
						for (int l = 0; l < _sprites_Payline[i][j][k].Length; l++)
						{
							_sprites_Payline[i][j][k][l].nullPointers();
							_sprites_Payline[i][j][k][l] = null;
						}
					}
				}
				_sprites_Payline[i].Clear();
			}
			_sprites_Payline = null;
			_aeComps_Payline.Clear();
			_aeComps_Payline = null;
			PhantomSprite[] value = null;
			int iSymbol = 0;
			// Types 0 to 22 cover SYMBOL_WILD through SYMBOL_J_FREE (SYMBOL_COUNT is 23); arrays
			// stored under any other key are only dropped by Clear, not released one by one.
			for (; iSymbol < 23; iSymbol++)
			{
				if (_sprites_Symbol_Payline.TryGetValue(iSymbol, out value))
				{
					for (int m = 0; m < value.Length; m++)
					{
						value[m].nullPointers();
					}
					value = null;
				}
			}
			_sprites_Symbol_Payline.Clear();
			_sprites_Symbol_Payline = null;
		}

		public void SetRenderTransform(RenderTransform renderTransform)
		{
			renderTransform.CopyTo(_renderTransform_Current);
			// Alpha is forced to 1 on the stored transform, so payline sprites stay opaque
			// whatever alpha the caller's transform carries.
			_renderTransform_Current.color.a = 1f;
			// Only the active reel set's layer sprites receive it; the other reel sets keep what
			// they had.
			UpdateRenderTransform();
		}

		public void SetPaylineLength(int iLength)
		{
			_iPaylineLength = iLength;
		}

		public void SetActiveReelSet(int iReelSet)
		{
			_iActiveReelSet = iReelSet;
		}

		/// <summary>
		/// Bonus lines always use reel set 2 (REEL_SET_BONUS); otherwise it is the reel set given
		/// to SetActiveReelSet.
		/// </summary>
		private int ActiveReelSet()
		{
			return (!_bIsBonusLine) ? _iActiveReelSet : 2;
		}

		/// <summary>
		/// Clones the sprite once per payline position so each winning symbol gets its own instance
		/// to place and animate; iReelSet and iRenderLayer must each be 0 to 2.
		/// </summary>
		public void AddRenderLayerSprite(PhantomSprite sprite_ToAdd, int iReelSet, int iRenderLayer)
		{
			PhantomSprite[] array = new PhantomSprite[_iPaylineLength];
			for (int i = 0; i < _iPaylineLength; i++)
			{
				array[i] = sprite_ToAdd.Clone();
			}
			_sprites_Payline[iReelSet][iRenderLayer].Add(array);
		}

		public void AddSymbolSprite(PhantomSprite sprite_ToAdd, int iSymbolType)
		{
			// Only the first non-null sprite for a type is kept; later calls for the same type do
			// nothing.
			if (sprite_ToAdd != null && (!_sprites_Symbol_Payline.ContainsKey(iSymbolType) || _sprites_Symbol_Payline[iSymbolType] == null))
			{
				PhantomSprite[] array = new PhantomSprite[_iPaylineLength];
				int iCopy = 0;
				for (; iCopy < _iPaylineLength; iCopy++)
				{
					array[iCopy] = sprite_ToAdd.Clone();
					AnimatingAEComposition composition = array[iCopy].GetAEComp();
					if (composition != null)
					{
						for (int i = 0; i < composition.GetLayers().Length; i++)
						{
							// Each clone's particle systems take the bKillOnStop value of the same
							// layer index in the source sprite's composition.
							if (composition.GetLayer(i).GetReplacementSprite() != null && composition.GetLayer(i).GetReplacementSprite().GetParticleSystem() != null)
							{
								composition.GetLayer(i).GetReplacementSprite().GetParticleSystem()
									.bKillOnStop = sprite_ToAdd.GetAEComp().GetLayer(i)
									.GetReplacementSprite()
									.GetParticleSystem()
									.bKillOnStop;
							}
						}
					}
				}
				_sprites_Symbol_Payline.Add(iSymbolType, array);
			}
		}

		/// <summary>
		/// Stops what CreatePayline started, makes the winning symbols visible again and drops the
		/// winning list; with no payline shown it does only the base reset.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			if (_symbols_Winning == null)
			{
				return;
			}
			AnimatingAEComposition value = null;
			PhantomSprite[] value2 = null;
			for (int i = 0; i < _symbols_Winning.Count; i++)
			{
				// Symbols with animation disabled were never hidden by StartPaylineAnimations, so
				// they need no restoring.
				if (!_symbols_Winning[i].GetAnimationEnabled())
				{
					continue;
				}
				if (_aeComps_Payline.TryGetValue(_symbols_Winning[i].GetIndex(), out value))
				{
					if (value.IsAnimating())
					{
						value.StopAnimating();
					}
					_symbols_Winning[i].SetVisibility(true);
				}
				else if (_sprites_Symbol_Payline.TryGetValue(_symbols_Winning[i].GetIndex(), out value2))
				{
					// i is the symbol's position in the payline, and it picks that position's
					// clone.
					value2[i].ClearActionsQueue();
					value2[i].StopAnimation();
					_symbols_Winning[i].SetVisibility(true);
				}
			}
			for (int j = 0; j < 3; j++)
			{
				for (int k = 0; k < _sprites_Payline[ActiveReelSet()][j].Count; k++)
				{
					// Stops every payline position, not just those the winning symbols used.
					for (int l = 0; l < _iPaylineLength; l++)
					{
						_sprites_Payline[ActiveReelSet()][j][k][l].StopAnimation();
					}
				}
			}
			_symbols_Winning = null;
		}

		public override void CreatePayline(WinningLineInfo payline)
		{
			base.CreatePayline(payline);
			// Set before StartPaylineAnimations, because that method uses it to pick the bonus
			// reel set and to hold back symbol animations.
			_bIsBonusLine = payline.winningLineType == WinningLineTypes.BONUS;
			_symbols_Winning = payline.GetPayingSymbolsInPayline();
			StartPaylineAnimations();
		}

		/// <summary>
		/// Advances each winning symbol's composition or position sprite, then the layer sprites;
		/// unlike Render, it does not check GetAnimationEnabled.
		/// </summary>
		public override void Update()
		{
			base.Update();
			if (_symbols_Winning == null)
			{
				return;
			}
			AnimatingAEComposition value = null;
			PhantomSprite[] value2 = null;
			for (int i = 0; i < _symbols_Winning.Count; i++)
			{
				if (_aeComps_Payline.TryGetValue(_symbols_Winning[i].GetIndex(), out value))
				{
					value.Update();
				}
				else if (_sprites_Symbol_Payline.TryGetValue(_symbols_Winning[i].GetIndex(), out value2))
				{
					value2[i].Update();
				}
			}
			UpdatePaylineLayers();
		}

		/// <summary>
		/// For each winning position i, a symbol that is visible (alpha above 0) and
		/// animation-enabled gets its composition or sprite clone started, unless this is a bonus
		/// line or it is already running. The symbol itself is hidden so the animation shows in its
		/// place. Every layer sprite at position i is then moved to the symbol and restarted.
		/// </summary>
		private void StartPaylineAnimations()
		{
			PhantomSprite value = null;
			AnimatingAEComposition value2 = null;
			PhantomSprite[] value3 = null;
			for (int i = 0; i < _symbols_Winning.Count; i++)
			{
				if (_symbols_Winning[i].GetRenderTransform().color.a > 0f && _symbols_Winning[i].GetAnimationEnabled())
				{
					if (_aeComps_Payline.TryGetValue(_symbols_Winning[i].GetIndex(), out value2))
					{
						if (!value2.IsAnimating() && !_bIsBonusLine)
						{
							value2.StartAnimating();
						}
						_symbols_Winning[i].SetVisibility(false);
					}
					else if (_sprites_Symbol_Payline.TryGetValue(_symbols_Winning[i].GetIndex(), out value3))
					{
						// A sprite still running queued actions is left alone, so its color shifts
						// are not queued a second time.
						if (value3[i].ActionsComplete() && !_bIsBonusLine)
						{
							value3[i].SetMidPosition(_symbols_Winning[i].GetMidPosition());
							value3[i].StartAnimation();
							QueueActionsForSprite(_symbols_Winning[i].GetIndex(), value3[i]);
						}
						_symbols_Winning[i].SetVisibility(false);
					}
				}
				// Layer sprites are restarted for every position, even on bonus lines and for
				// symbols skipped above.
				for (int j = 0; j < 3; j++)
				{
					for (int k = 0; k < _sprites_Payline[ActiveReelSet()][j].Count; k++)
					{
						value = _sprites_Payline[ActiveReelSet()][j][k][i];
						value.SetMidPosition(_symbols_Winning[i].GetMidPosition());
						value.StopAnimation();
						value.StartAnimation();
					}
				}
			}
		}

		/// <summary>
		/// Only the two wild symbols get actions. Type 12 (SYMBOL_WILD_FREE) uses layers 0 to 15
		/// and type 0 (SYMBOL_WILD) uses layers 11 to 26, matching the LAYERS_FG and LAYERS_BG wild
		/// spark ranges; other types get nothing.
		/// </summary>
		private void QueueActionsForSprite(int iSymbolIndex, PhantomSprite sprite_Action)
		{
			float fTime = HydraTime.Time;
			switch (iSymbolIndex)
			{
			case 12:
			{
				// Each shift lasts a third of the composition's duration, so the three shifts
				// (pink to white, white to pink, pink to white) fill 0.99 of it; with a duration
				// of 3000, each shift is 990 and they start at t, t+990 and t+1980.
				float fShiftDuration = sprite_Action.GetAEComp().GetAnimationDuration(-1, -1, -1f) * 0.33f;
				for (int iLayer = 0; iLayer <= 15; iLayer++)
				{
					// The start time is reset for each layer so all spark layers run the same
					// sequence in step.
					fTime = HydraTime.Time;
					sprite_Action.QueueColorShiftOnAECompLayer(fTime, AcornPixieSlotEnums.COLOR_PINK, AcornPixieSlotEnums.COLOR_WHITE, fShiftDuration, iLayer);
					fTime += fShiftDuration;
					sprite_Action.QueueColorShiftOnAECompLayer(fTime, AcornPixieSlotEnums.COLOR_WHITE, AcornPixieSlotEnums.COLOR_PINK, fShiftDuration, iLayer);
					fTime += fShiftDuration;
					sprite_Action.QueueColorShiftOnAECompLayer(fTime, AcornPixieSlotEnums.COLOR_PINK, AcornPixieSlotEnums.COLOR_WHITE, fShiftDuration, iLayer);
				}
				break;
			}
			case 0:
			{
				float fShiftDuration = sprite_Action.GetAEComp().GetAnimationDuration(-1, -1, -1f) * 0.33f;
				for (int iLayer = 11; iLayer <= 26; iLayer++)
				{
					fTime = HydraTime.Time;
					sprite_Action.QueueColorShiftOnAECompLayer(fTime, AcornPixieSlotEnums.COLOR_PINK, AcornPixieSlotEnums.COLOR_WHITE, fShiftDuration, iLayer);
					fTime += fShiftDuration;
					sprite_Action.QueueColorShiftOnAECompLayer(fTime, AcornPixieSlotEnums.COLOR_WHITE, AcornPixieSlotEnums.COLOR_PINK, fShiftDuration, iLayer);
					fTime += fShiftDuration;
					sprite_Action.QueueColorShiftOnAECompLayer(fTime, AcornPixieSlotEnums.COLOR_PINK, AcornPixieSlotEnums.COLOR_WHITE, fShiftDuration, iLayer);
				}
				break;
			}
			}
		}

		/// <summary>
		/// Pushes the current transform to every layer sprite of the active reel set, across all
		/// payline positions.
		/// </summary>
		private void UpdateRenderTransform()
		{
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < _sprites_Payline[ActiveReelSet()][i].Count; j++)
				{
					for (int k = 0; k < _iPaylineLength; k++)
					{
						_sprites_Payline[ActiveReelSet()][i][j][k].SetRenderTransform(_renderTransform_Current);
					}
				}
			}
		}

		/// <summary>
		/// Only the first _symbols_Winning.Count positions are advanced, the ones
		/// StartPaylineAnimations placed.
		/// </summary>
		private void UpdatePaylineLayers()
		{
			if (_symbols_Winning == null)
			{
				return;
			}
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < _sprites_Payline[ActiveReelSet()][i].Count; j++)
				{
					for (int k = 0; k < _symbols_Winning.Count; k++)
					{
						_sprites_Payline[ActiveReelSet()][i][j][k].Update();
					}
				}
			}
		}

		/// <summary>
		/// Layer 1 (RENDER) also draws the base payline and the winning symbols' animations through
		/// Render before its own sprites; iRenderLayer must be 0 to 2.
		/// </summary>
		public void RenderSpriteLayer(int iRenderLayer)
		{
			if (iRenderLayer == 1)
			{
				Render();
			}
			// Nothing is drawn for a layer without sprites or when no payline is shown; only
			// positions used by winning symbols are drawn.
			if (_sprites_Payline[ActiveReelSet()][iRenderLayer].Count <= 0 || _symbols_Winning == null)
			{
				return;
			}
			for (int i = 0; i < _sprites_Payline[ActiveReelSet()][iRenderLayer].Count; i++)
			{
				for (int j = 0; j < _symbols_Winning.Count; j++)
				{
					_sprites_Payline[ActiveReelSet()][iRenderLayer][i][j].Draw();
				}
			}
		}

		/// <summary>
		/// Draws the base payline, then for each animation-enabled winning symbol either its
		/// composition at the symbol's mid position with the symbol's transform, or else its sprite
		/// clone at position i.
		/// </summary>
		public void Render()
		{
			base.Draw();
			if (_symbols_Winning == null)
			{
				return;
			}
			AnimatingAEComposition value = null;
			PhantomSprite[] value2 = null;
			for (int i = 0; i < _symbols_Winning.Count; i++)
			{
				if (_symbols_Winning[i].GetAnimationEnabled())
				{
					if (_aeComps_Payline.TryGetValue(_symbols_Winning[i].GetIndex(), out value))
					{
						_renderTransform_TransformForUpdate = _symbols_Winning[i].GetRenderTransform();
						value.Draw(_symbols_Winning[i].GetMidPosition().x, _symbols_Winning[i].GetMidPosition().y, _renderTransform_TransformForUpdate);
					}
					else if (_sprites_Symbol_Payline.TryGetValue(_symbols_Winning[i].GetIndex(), out value2))
					{
						value2[i].Draw();
					}
				}
			}
		}
	}
	/// <summary>
	/// Celebration handler that skips the base main-area celebration when there is no count-up and
	/// plays bangup samples at volumes set through SetCelebrationVolumes.
	/// </summary>
	internal class AcornPixieSlotCelebrations : HydraSlotCelebrations
	{
		/// <summary>
		/// Volume for each bangup sample index, read by PlayCelebrationSample; it must be set
		/// before a non-looping sample plays.
		/// </summary>
		private int[] _fCelebrationVolume;

		public AcornPixieSlotCelebrations(bool bShowingCash)
			: base(bShowingCash)
		{
		}

		protected override void HandleMainAreaCelebrations()
		{
			if (fCurrentCountUpDuration > 0f)
			{
				base.HandleMainAreaCelebrations();
			}
		}

		public void SetCelebrationVolumes(int[] fVolumes)
		{
			_fCelebrationVolume = fVolumes;
		}

		/// <summary>
		/// Payout threshold of the current value measured against the total bet.
		/// </summary>
		public virtual int GetCurrentThreshold()
		{
			return GetPayoutThreshold(GetTotalBetAmount(), GetCurrentValue());
		}

		protected override void PlayCelebrationSample()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// Scales the bangup index from the win-amount range to the sample range: with index 2,
			// 10 win amounts and 5 samples, 2 / 10 * 5 gives 1; the cast truncates, so index 3
			// gives 1.5 and then 1.
			int iSampleIndex = (int)((float)iBangupSampleIndex / ((float)iWinAmounts.Length * 1f) * (float)pSamples_BaseCounters.Length);
			PhantomSample celebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
			HasStingerPlayed = false;
			// During free spins the sample loops and the volume table is not read; otherwise it
			// plays once at the looked-up volume.
			SetDoesBangupLoop(m_bDoingFreeSpins);
			if (celebrationSample != null)
			{
				if (ShouldPlayCelebrationSample(celebrationSample))
				{
					if (!bDoesBangupLoop)
					{
						celebrationSample.Play((float)_fCelebrationVolume[iSampleIndex]);
					}
					else
					{
						celebrationSample.Loop();
					}
				}
				if (pSprite_BaseCountersController != null)
				{
					pSprite_BaseCountersController.ClearActionsQueue();
					if (pSprite_BaseStingersController != null)
					{
						pSprite_BaseStingersController.ClearActionsQueue();
					}
					// Pending counter and stinger actions are cleared first, then a dummy action
					// runs on the counters controller from now for the count-up duration.
					pSprite_BaseCountersController.QueueDummyAction(fTime, fCurrentCountUpDuration);
				}
			}
		}
	}
	/// <summary>
	/// Fixed ids and values shared by the AcornPixie slot: symbol types, coordinate rect indices,
	/// AE layer indices, reel sets, colors and timings.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class AcornPixieSlotEnums
	{
		public const int FEATURE_BET = 50;

		public const int PAYLINE_COUNT = 30;

		/// <summary>
		/// Rect indices of base-game reels A to E, 61 down to 57.
		/// </summary>
		public static readonly int[] COORDS_StandardReelRects = new int[5] { 61, 60, 59, 58, 57 };

		/// <summary>
		/// Rect indices of free-game reels A to E, 38 down to 34.
		/// </summary>
		public static readonly int[] COORDS_FreeGameReelRects = new int[5] { 38, 37, 36, 35, 34 };

		/// <summary>
		/// Free-game symbol rects from A1 (33) down to E6 (4), six per reel, one for each of the
		/// NUM_FG_SYM_RECTS.
		/// </summary>
		public static readonly int[] COORDS_FreeGameSymRects = new int[30]
		{
			33, 32, 31, 30, 29, 28, 27, 26, 25, 24,
			23, 22, 21, 20, 19, 18, 17, 16, 15, 14,
			13, 12, 11, 10, 9, 8, 7, 6, 5, 4
		};

		/// <summary>
		/// Reel set ids, used as the first index of the payline renderer's sprite groups;
		/// REEL_SET_BONUS is what ActiveReelSet returns for bonus lines.
		/// </summary>
		public const int REEL_SET_MAIN = 0;

		public const int REEL_SET_FREE = 1;

		public const int REEL_SET_BONUS = 2;

		public const int REEL_SET_COUNT = 2;

		/// <summary>
		/// End colors of the wild spark color shifts queued by the payline renderer.
		/// </summary>
		public static readonly PhantomColor COLOR_WHITE = new PhantomColor(1f, 1f, 1f, 1f);

		public static readonly PhantomColor COLOR_PINK = new PhantomColor(0.95686275f, 0.49803922f, 1f, 1f);

		public const int NUM_OF_BONUS_SOUND_HIT = 3;

		public const int NUM_OF_MAIN_VISIBLE_ROWS = 3;

		public const int NUM_OF_FREE_VISIBLE_ROWS = 6;

		public const int NUM_OF_REELS = 5;

		public const int NUM_BG_SYM_RECTS = 15;

		public const int NUM_FG_SYM_RECTS = 30;

		/// <summary>
		/// Symbol types; each free-game symbol is its base symbol plus 12, so SYMBOL_C is 3 and
		/// SYMBOL_C_FREE is 15, while SYMBOL_BONUS has no free counterpart.
		/// </summary>
		public const int SYMBOL_WILD = 0;

		public const int SYMBOL_A = 1;

		public const int SYMBOL_B = 2;

		public const int SYMBOL_C = 3;

		public const int SYMBOL_D = 4;

		public const int SYMBOL_E = 5;

		public const int SYMBOL_F = 6;

		public const int SYMBOL_G = 7;

		public const int SYMBOL_H = 8;

		public const int SYMBOL_I = 9;

		public const int SYMBOL_J = 10;

		public const int SYMBOL_BONUS = 11;

		public const int SYMBOL_WILD_FREE = 12;

		public const int SYMBOL_A_FREE = 13;

		public const int SYMBOL_B_FREE = 14;

		public const int SYMBOL_C_FREE = 15;

		public const int SYMBOL_D_FREE = 16;

		public const int SYMBOL_E_FREE = 17;

		public const int SYMBOL_F_FREE = 18;

		public const int SYMBOL_G_FREE = 19;

		public const int SYMBOL_H_FREE = 20;

		public const int SYMBOL_I_FREE = 21;

		public const int SYMBOL_J_FREE = 22;

		public const int SYMBOL_COUNT = 23;

		public const int NUM_RACK_SNDS = 3;

		public const int NUM_SPIN_SOUNDS = 3;

		public const int BONUS_FREE_SPINS = 0;

		public const int BONUS_INTRO = 1;

		public const int BONUS_OUTRO = 2;

		public const int BONUS_CLUSTER_WILD = 3;

		public const int NUM_FREE_SPINS = 7;

		public const float SAMPLE_BACKGROUND_FADE_DELAY = 4000f;

		public const float SAMPLE_BACKGROUND_FADE_DURATION = 2000f;

		public const float BONUS_ANTICIPATION = 2400f;

		public const float REEL_SPIN_SPEED = 0.00185f;

		public const int CHEAT_FREE_SPINS_WILDS_WINDOW = 0;

		public const int CHEAT_CLUSTER_WILDS_WINDOW = 1;

		public const int CLUSTER_WILD_CHANCE = 85;

		public const int CLUSTER_WILD_TOTAL = 100;

		/// <summary>
		/// Coordinate rect indices; reel and symbol rects run backward, E before A and row 6 before
		/// row 1, which is why the COORDS arrays above count down.
		/// </summary>
		public const int COORDS_Background = 0;

		public const int COORDS_CenterScreen = 1;

		public const int COORDS_GameScreen = 2;

		public const int COORDS_Help_Rect = 3;

		public const int COORDS_FG_Sym_E6_Rect = 4;

		public const int COORDS_FG_Sym_E5_Rect = 5;

		public const int COORDS_FG_Sym_E4_Rect = 6;

		public const int COORDS_FG_Sym_E3_Rect = 7;

		public const int COORDS_FG_Sym_E2_Rect = 8;

		public const int COORDS_FG_Sym_E1_Rect = 9;

		public const int COORDS_FG_Sym_D6_Rect = 10;

		public const int COORDS_FG_Sym_D5_Rect = 11;

		public const int COORDS_FG_Sym_D4_Rect = 12;

		public const int COORDS_FG_Sym_D3_Rect = 13;

		public const int COORDS_FG_Sym_D2_Rect = 14;

		public const int COORDS_FG_Sym_D1_Rect = 15;

		public const int COORDS_FG_Sym_C6_Rect = 16;

		public const int COORDS_FG_Sym_C5_Rect = 17;

		public const int COORDS_FG_Sym_C4_Rect = 18;

		public const int COORDS_FG_Sym_C3_Rect = 19;

		public const int COORDS_FG_Sym_C2_Rect = 20;

		public const int COORDS_FG_Sym_C1_Rect = 21;

		public const int COORDS_FG_Sym_B6_Rect = 22;

		public const int COORDS_FG_Sym_B5_Rect = 23;

		public const int COORDS_FG_Sym_B4_Rect = 24;

		public const int COORDS_FG_Sym_B3_Rect = 25;

		public const int COORDS_FG_Sym_B2_Rect = 26;

		public const int COORDS_FG_Sym_B1_Rect = 27;

		public const int COORDS_FG_Sym_A6_Rect = 28;

		public const int COORDS_FG_Sym_A5_Rect = 29;

		public const int COORDS_FG_Sym_A4_Rect = 30;

		public const int COORDS_FG_Sym_A3_Rect = 31;

		public const int COORDS_FG_Sym_A2_Rect = 32;

		public const int COORDS_FG_Sym_A1_Rect = 33;

		public const int COORDS_FG_Reel_E_Rect = 34;

		public const int COORDS_FG_Reel_D_Rect = 35;

		public const int COORDS_FG_Reel_C_Rect = 36;

		public const int COORDS_FG_Reel_B_Rect = 37;

		public const int COORDS_FG_Reel_A_Rect = 38;

		public const int COORDS_Celeb_Bonus_Font_Rect = 39;

		public const int COORDS_Celeb_Tally_Font_Rect = 40;

		public const int COORDS_FG_CountDown_Font_Rect = 41;

		public const int COORDS_BG_Sym_E3_Rect = 42;

		public const int COORDS_BG_Sym_E2_Rect = 43;

		public const int COORDS_BG_Sym_E1_Rect = 44;

		public const int COORDS_BG_Sym_D3_Rect = 45;

		public const int COORDS_BG_Sym_D2_Rect = 46;

		public const int COORDS_BG_Sym_D1_Rect = 47;

		public const int COORDS_BG_Sym_C3_Rect = 48;

		public const int COORDS_BG_Sym_C2_Rect = 49;

		public const int COORDS_BG_Sym_C1_Rect = 50;

		public const int COORDS_BG_Sym_B3_Rect = 51;

		public const int COORDS_BG_Sym_B2_Rect = 52;

		public const int COORDS_BG_Sym_B1_Rect = 53;

		public const int COORDS_BG_Sym_A3_Rect = 54;

		public const int COORDS_BG_Sym_A2_Rect = 55;

		public const int COORDS_BG_Sym_A1_Rect = 56;

		public const int COORDS_BG_Reel_E_Rect = 57;

		public const int COORDS_BG_Reel_D_Rect = 58;

		public const int COORDS_BG_Reel_C_Rect = 59;

		public const int COORDS_BG_Reel_B_Rect = 60;

		public const int COORDS_BG_Reel_A_Rect = 61;

		public const int COORDS_StartButton_Rect = 62;

		public const int COORDS_COUNT = 63;

		/// <summary>
		/// AE composition layer indices; several names share a value because each belongs to a
		/// different composition.
		/// </summary>
		public const int LAYERS_FG_Glow_Border_LEFT = 0;

		public const int LAYERS_FG_Glow_Border_BOTTOM = 1;

		public const int LAYERS_FG_Glow_Border_RIGHT = 2;

		public const int LAYERS_FG_Glow_Border_TOP = 3;

		public const int LAYERS_FG_Glow_Border_COUNT = 4;

		public const int LAYERS_ATTACH_EFX_Fairy = 1;

		public const int LAYERS_SYM_WILD_ATTACH_EFX_Pixies = 10;

		/// <summary>
		/// Inclusive layer ranges that get color shifts: 11 to 26 for the base wild and 0 to 15 for
		/// the free wild.
		/// </summary>
		public const int LAYERS_BG_Sym_Wild_Spark_START = 11;

		public const int LAYERS_BG_Sym_Wild_Spark_END = 26;

		public const int LAYERS_SYM_WILD_FREE_ATTACH_EFX_Pixie = 18;

		public const int LAYERS_SYM_WILD_FREE_ATTACH_EFX_Trail = 17;

		public const int LAYERS_FG_Sym_Wild_Spark_START = 0;

		public const int LAYERS_FG_Sym_Wild_Spark_END = 15;

		public const int LAYERS_SYM_BONUS_ATTACH_EFX_Mid = 2;

		public const int LAYERS_SYM_BONUS_ATTACH_EFX_Back = 0;

		public const int LAYERS_ACORN_REVEAL_ATTACH_Trail = 2;

		public const int LAYERS_ACORN_REVEAL_ATTACH_Front = 5;

		public const int LAYERS_ACORN_REVEAL_ATTACH_Back = 1;

		public const int LAYERS_ACORN_TRAVEL_ATTACH_Back = 0;

		public const int LAYERS_ACORN_TRAVEL_ATTACH_Front = 2;

		public const int LAYERS_ACORN_SLAM_ATTACH_Front = 2;

		public const int LAYERS_ACORN_SLAM_ATTACH_Back = 0;

		public const int LAYERS_CELEBRATION_ENTER_ATTACH_Back = 0;

		public const int LAYERS_CELEBRATION_ENTER_ATTACH_Mid = 12;

		public const int LAYERS_CELEBRATION_ENTER_ATTACH_Front = 21;

		public const int LAYERS_CELEBRATION_IDLE_ATTACH_Back = 0;

		public const int LAYERS_CELEBRATION_IDLE_ATTACH_Mid = 12;

		public const int LAYERS_CELEBRATION_EXIT_ATTACH_Front = 18;

		public const int LAYERS_CELEBRATION_BUTTON_ATTACH_EFX = 1;

		public const int LAYERS_TALLY_ENTER_ATTACH_Back = 0;

		public const int LAYERS_TALLY_ENTER_ATTACH_Mid = 12;

		public const int LAYERS_TALLY_ENTER_ATTACH_Front = 17;

		public const int LAYERS_TALLY_IDLE_ATTACH_Back = 0;

		public const int LAYERS_TALLY_IDLE_ATTACH_Mid = 12;

		public const int LAYERS_TALLY_EXIT_ATTACH_Front = 16;

		public const int LAYERS_BG_Anticpation_Flower_Placement_ATTACH_FLOWERS = 4;

		public const int LAYERS_FG_CountDown_FG_CountDown_Text_GamesRemain_2 = 2;

		public const int LAYERS_FG_CountDown_FG_CountDown_Text_GL_1 = 1;
	}
}
