/*
 * Builds, caches and draws highlight meshes for winning paylines and scatter wins on a 5-reel
 * grid. Subclasses supply the symbol geometry, row count, payline shapes and color.
 * CreateHighlight and CreateScatterHighlight work out an open or closed side type for each symbol
 * and pass it to CreateQuadsForSymbol, which collects quads and UVs; these are then wrapped in one
 * mesh that becomes Current. Meshes are cached separately for base and free-spin modes, keyed by
 * payline and count or by the scatter grid, so repeat wins reuse them. Draw renders only Current
 * and steps a pulse factor over time.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot {
	public abstract class PhantomPaylineHighlighter
	{
		// symbol payline closed types
		protected const int LEFT_SIDE_CLOSED = 0;
		protected const int LEFT_TOP_OPEN = 1;
		protected const int LEFT_MIDDLE_OPEN = 2;
		protected const int LEFT_BOTTOM_OPEN = 4;
		protected const int RIGHT_SIDE_CLOSED = 0;
		protected const int RIGHT_TOP_OPEN = 1;
		protected const int RIGHT_MIDDLE_OPEN = 2;
		protected const int RIGHT_BOTTOM_OPEN = 4;

		/// <summary>
		/// Maps a payline number to a map from cache key (built in CreateHighlight) to mesh.
		/// </summary>
		private Dictionary<int, Dictionary<int, PhantomQuadArrayMeshRenderable>> m_paylines;
		protected Dictionary<int, Dictionary<int, PhantomQuadArrayMeshRenderable>> Paylines {
			get { return this.m_paylines; }
			private set { this.m_paylines = value; }
		}

		/// <summary>
		/// Keyed by the GetScatterKey string of the reel grid.
		/// </summary>
		private Dictionary<string, PhantomQuadArrayMeshRenderable> m_scatters;
		protected Dictionary<string, PhantomQuadArrayMeshRenderable> Scatters {
			get { return this.m_scatters; }
			private set { this.m_scatters = value; }
		}

		/// <summary>
		/// Same layouts as Paylines and Scatters, used instead of them while FreeSpinsMode is true.
		/// </summary>
		private Dictionary<int, Dictionary<int, PhantomQuadArrayMeshRenderable>> m_freeSpinPaylines;
		protected Dictionary<int, Dictionary<int, PhantomQuadArrayMeshRenderable>> FreeSpinPaylines {
			get { return this.m_freeSpinPaylines; }
			private set { this.m_freeSpinPaylines = value; }
		}

		private Dictionary<string, PhantomQuadArrayMeshRenderable> m_freeSpinScatters;
		protected Dictionary<string, PhantomQuadArrayMeshRenderable> FreeSpinScatters {
			get { return this.m_freeSpinScatters; }
			private set { this.m_freeSpinScatters = value; }
		}

		public bool m_bForceSymbolClosed;
        /// <summary>
        /// Changing the value clears all four caches, since the cached meshes were built with the
        /// other side types; setting the same value again does nothing.
        /// </summary>
        public bool bForceSymbolClosed {
			get { return this.m_bForceSymbolClosed; }
			set {
				if (value != this.bForceSymbolClosed) {
					this.m_bForceSymbolClosed = value;
					this.Paylines.Clear();
					this.FreeSpinPaylines.Clear();
					this.Scatters.Clear();
					this.FreeSpinScatters.Clear();
				}
			}
		}
		
		private PhantomTexture m_paylineHighlighterDrawable;
		protected PhantomTexture PaylineHighlighterDrawable {
			get { return this.m_paylineHighlighterDrawable; }
			private set { this.m_paylineHighlighterDrawable = value; }
		}

		private Vector2 m_screenSize;
		protected Vector2 ScreenSize {
			get { return this.m_screenSize; }
			private set { this.m_screenSize = value; }
		}

		/// <summary>
		/// Set to -1 while a scatter is shown or after ResetCurrentPayline.
		/// </summary>
		private int m_currentPayline;
		protected int CurrentPayline {
			get { return this.m_currentPayline; }
			private set { this.m_currentPayline = value; }
		}

		private int m_winningSymbolCount;
		protected int WinningSymbolCount {
			get { return this.m_winningSymbolCount; }
			private set { this.m_winningSymbolCount = value; }
		}

		/// <summary>
		/// Reset to 1 whenever a different highlight is selected, then lowered step by step in
		/// Draw.
		/// </summary>
		private float m_colorPulseFactor;
		protected float ColorPulseFactor {
			get { return this.m_colorPulseFactor; }
			private set { this.m_colorPulseFactor = value; }
		}

		private float m_lastColorPulseUpdateTime;
		protected float LastColorPulseUpdateTime {
			get { return this.m_lastColorPulseUpdateTime; }
			private set { this.m_lastColorPulseUpdateTime = value; }
		}

		/// <summary>
		/// The one mesh Draw renders, where null draws nothing; it is also compared with cache hits
		/// to tell whether the requested highlight is already shown.
		/// </summary>
		private PhantomQuadArrayMeshRenderable m_current;
		protected PhantomQuadArrayMeshRenderable Current {
			get { return this.m_current; }
			private set { this.m_current = value; }
		}

		private int[,] m_currentScatterSymbols;	// 1 means triggered, 0 means didn't trigger (blank)
		protected int[,] CurrentScatterSymbols {
			get { return this.m_currentScatterSymbols; }
			private set { this.m_currentScatterSymbols = value; }
		}

		private bool m_freeSpinsMode;
		/// <summary>
		/// Selects which cache pair the Create calls read and fill; switching it does not change
		/// Current.
		/// </summary>
		public bool FreeSpinsMode {
			get { return this.m_freeSpinsMode; }
			set { this.m_freeSpinsMode = value; }
		}

		// allowing subclass to declare a row count much later
		protected abstract int RowCount {
			get;
		}
		/// <summary>
		/// Returns the row for each reel of a payline, indexed by reel; CreateHighlight reads
		/// entries 0 to symbolCount - 1 and, for the right side, one past each.
		/// </summary>
		protected abstract int[] GetShape(int payline);
        /// <summary>
        /// Appends quads and matching UV rects for one symbol; all appended pairs later become one
        /// mesh.
        /// </summary>
        protected abstract void CreateQuadsForSymbol(int reel, int row, int leftType, int rightType, bool bHasScatterSymbolAbove, bool bHasScatterSymbolBelow, List<Vector2[]> quads, List<Rect> uvs);
        /// <summary>
        /// Called when a mesh is created and again on every Draw.
        /// </summary>
        protected abstract Color32 GetColor();

		protected PhantomPaylineHighlighter(PhantomTexture highlighterDrawable, int[,] currentScatterSymbols = null, Vector2? screenSize = null)
		{
			this.PaylineHighlighterDrawable = highlighterDrawable;
			// {-1, -1} means no scatters
			// payline highlighters can just use -1 
			// high hit rate scatter mechanics can use blank and set at 0
			this.CurrentScatterSymbols = currentScatterSymbols == null ? new int[5,4] { {-1, -1, -1, -1}, {-1, -1, -1, -1}, {-1, -1, -1, -1}, {-1, -1, -1, -1}, {-1, -1, -1, -1}} : currentScatterSymbols;
			// The backing field already starts false, so this assignment never reaches the Clear
			// calls, which would fail here because the dictionaries are only created on the next
			// lines.
			this.bForceSymbolClosed = false;
			this.Paylines = new Dictionary<int, Dictionary<int, PhantomQuadArrayMeshRenderable>>();
			this.Scatters = new Dictionary<string, PhantomQuadArrayMeshRenderable>();
			this.FreeSpinPaylines = new Dictionary<int, Dictionary<int, PhantomQuadArrayMeshRenderable>>();
			this.FreeSpinScatters = new Dictionary<string, PhantomQuadArrayMeshRenderable>();
			this.Current = null;
			// Defaults to 1280 by 720; the value is handed to every mesh created.
			this.ScreenSize = screenSize.HasValue ? screenSize.Value : new Vector2(1280f, 720f);
			this.FreeSpinsMode = false;
		}

        /// <summary>
        /// Destroys every cached mesh in both modes; Current is not cleared here.
        /// </summary>
        public void ResetCache() {
            this.ResetBaseCache();
            this.ResetFreeSpinCache();
        }

        /// <summary>
        /// Each mesh is destroyed before its cache is cleared, so none is dropped while still
        /// alive.
        /// </summary>
        public void ResetBaseCache() {
            foreach (Dictionary<int, PhantomQuadArrayMeshRenderable> paylineEntry in this.Paylines.Values) {
                foreach (PhantomQuadArrayMeshRenderable paylineHighlight in paylineEntry.Values) {
                    paylineHighlight.Destroy();
                }
            }
            foreach (PhantomQuadArrayMeshRenderable scatterHighlight in this.Scatters.Values) {
                scatterHighlight.Destroy();
            }
            this.Paylines.Clear();
            this.Scatters.Clear();
        }

        public void ResetFreeSpinCache() {
            foreach (Dictionary<int, PhantomQuadArrayMeshRenderable> paylineEntry in this.FreeSpinPaylines.Values) {
                foreach (PhantomQuadArrayMeshRenderable paylineHighlight in paylineEntry.Values) {
                    paylineHighlight.Destroy();
                }
            }
            foreach (PhantomQuadArrayMeshRenderable scatterHighlight in this.FreeSpinScatters.Values) {
                scatterHighlight.Destroy();
            }
            this.FreeSpinPaylines.Clear();
            this.FreeSpinScatters.Clear();
        }

		/// <summary>
		/// Highlights the leftmost symbolCount reels with none skipped; symbolCount must not exceed
		/// 5, the skip array's length.
		/// </summary>
		public virtual void CreateHighlight(int payline, int symbolCount) {
			bool[] bSkipSymbol = new bool[5];
			this.CreateHighlight(payline, symbolCount, bSkipSymbol);
		}

		/// <summary>
		/// Highlights the rightmost symbolCount reels. For example, symbolCount 3 skips reels 0 and
		/// 1 but still walks all 5 positions, so the count passed on is always 5.
		/// </summary>
		public virtual void CreateReverseHighlight(int payline, int symbolCount) {
			bool[] bSkipSymbol = new bool[5];
			// A symbolCount of 5 or more marks nothing skipped.
			for (int i = 0; i < 5 - symbolCount; i++) {
				bSkipSymbol[i] = true;
			}
			this.CreateHighlight(payline, 5, bSkipSymbol);
		}

		/// <summary>
		/// bSkipSymbol needs at least symbolCount entries. Meshes are cached under (payline,
		/// symbolCount and the skipped reels), so different skip arrays get their own mesh.
		/// </summary>
		public virtual void CreateHighlight(int payline, int symbolCount, bool[] bSkipSymbol) {
			// Both are set before the cache check, so they describe the request even on a cache
			// hit.
			this.CurrentPayline = payline;
			this.WinningSymbolCount = symbolCount;
			// The low bits hold symbolCount and bit k + 8 marks reel k as skipped. Example: count
			// 5 with reels 0 and 1 skipped gives 5 + 256 + 512 = 773; with none skipped the key is
			// just 5.
			int cacheKey = symbolCount;
			for (int k = 0; k < symbolCount; k++) {
				if (bSkipSymbol[k]) {
					cacheKey += 1 << (k + 8);
				}
			}
			Dictionary<int, Dictionary<int, PhantomQuadArrayMeshRenderable>> dict = this.FreeSpinsMode ? this.FreeSpinPaylines : this.Paylines;

			PhantomQuadArrayMeshRenderable cachedHighlight = null;
			Dictionary<int, PhantomQuadArrayMeshRenderable> paylineEntry = null;
			// Returns early only when the cached mesh is already Current, so the pulse keeps
			// running; a cache hit on a different mesh falls through to reset the pulse and switch
			// to it.
			if (dict.TryGetValue(payline, out paylineEntry) && paylineEntry.TryGetValue(cacheKey, out cachedHighlight) && cachedHighlight == this.Current) {
				return;
			}

			// Reset the Color Pulse only when we create a new highlight
			this.ColorPulseFactor = 1.0f;
			this.LastColorPulseUpdateTime = PhantomUtil.PhantomGetTimeMS();

			if (cachedHighlight != null) {
				this.Current = cachedHighlight;
				return;
			}

			int iLeftType = 0;
			int iRightType = 0;
			int iRowDifference = 0;
			List<Vector2[]> quads = new List<Vector2[]>();
			List<Rect> uvs = new List<Rect>();

			int[] iPaylineToUse = this.GetShape(payline);
			// Skipped reels add no quads, and reels at or past symbolCount are not visited at all.
			for (int i = 0; i < symbolCount; i++) {
				if (bSkipSymbol[i]) {
					continue;
				}

				// determin left curve type for drawing the line
				if (i == 0) {
					iLeftType = LEFT_SIDE_CLOSED;
				}
				else {
					// The difference is this row minus the previous row. Example: rows 1 then 2
					// give 1, so LEFT_TOP_OPEN; rows 2 then 2 give LEFT_MIDDLE_OPEN; rows 0 then 2
					// give 2, which closes the side.
					iRowDifference = iPaylineToUse[i] - iPaylineToUse[i - 1];

					// A skipped neighbour has no quad to join, so the side stays closed.
					if (bSkipSymbol[i - 1]) {
						iLeftType = LEFT_SIDE_CLOSED;
					}
					else if (iRowDifference <= -2 || iRowDifference >= 2) {
						iLeftType = LEFT_SIDE_CLOSED;
					}
					else if (iRowDifference == 1) {
						iLeftType = LEFT_TOP_OPEN;
					}
					else if (iRowDifference == -1) {
						iLeftType = LEFT_BOTTOM_OPEN;
					}
					else if (iRowDifference == 0) {
						iLeftType = LEFT_MIDDLE_OPEN;
					}
				}

				// determine right curve type for drawing the line
				if (i == symbolCount-1) {
					iRightType = RIGHT_SIDE_CLOSED;
				}
				else {
					// Here the difference is this row minus the next, so a next row one lower in
					// number gives 1 and RIGHT_TOP_OPEN. Skipped neighbours aren't checked on this
					// side; CreateReverseHighlight only skips leading reels, so its next reel is
					// never skipped.
					iRowDifference = iPaylineToUse[i] - iPaylineToUse[i + 1];

					if (iRowDifference <= -2 || iRowDifference >= 2) {
						iRightType = RIGHT_SIDE_CLOSED;
					}
					else if (iRowDifference == 1) {
						iRightType = RIGHT_TOP_OPEN;
					}
					else if (iRowDifference == -1) {
						iRightType = RIGHT_BOTTOM_OPEN;
					}
					else if (iRowDifference == 0) {
						iRightType = RIGHT_MIDDLE_OPEN;
					}
				}

				// Force symbols closed if the bool is set
				if (this.bForceSymbolClosed) {
					iLeftType = LEFT_SIDE_CLOSED;
					iRightType = RIGHT_SIDE_CLOSED;
				}

				// The row comes straight from the shape, whereas scatter highlights pass j + 1.
				this.CreateQuadsForSymbol(i, iPaylineToUse[i], iLeftType, iRightType, false, false, quads, uvs);
			}

			// Every collected quad goes into one mesh named after the payline and count; this runs
			// even when every reel was skipped and the lists are empty.
			this.Current = PhantomQuadArrayMeshRenderable.CreateQuadArrayMeshRenderable("Payline Highlighter [" + this.CurrentPayline + ", " + this.WinningSymbolCount + "]", this.PaylineHighlighterDrawable.texture, quads.ToArray(), uvs.ToArray(), this.GetColor(), this.ScreenSize);
			Dictionary<int, PhantomQuadArrayMeshRenderable> paylineDict = null;
			// This point is reached only after a failed lookup, so the Add below cannot meet an
			// existing key.
			if (!dict.TryGetValue(this.CurrentPayline, out paylineDict)) {
				paylineDict = new Dictionary<int, PhantomQuadArrayMeshRenderable>();
				dict.Add(this.CurrentPayline, paylineDict);
			}
			paylineDict.Add(cacheKey, this.Current);
		}

		public virtual void CreateScatterHighlight(int[,] reelPositions) {
			this.CreateScatterHighlight(reelPositions, false);
		}

		public virtual void CreateScatterHighlight(int[,] reelPositions, bool bLockClosedSides) {
			// The key covers every cell, so any change in the grid builds a new mesh.
			string key = this.GetScatterKey(reelPositions);
			this.CurrentPayline = -1;
			this.WinningSymbolCount = -1;
			Dictionary<string, PhantomQuadArrayMeshRenderable> dict = this.FreeSpinsMode ? this.FreeSpinScatters : this.Scatters;

			PhantomQuadArrayMeshRenderable cachedHighlight = null;
			if (dict.TryGetValue(key, out cachedHighlight) && cachedHighlight == this.Current) {
				return;
			}
			
			// Reset the Color Pulse only when we create a new highlight
			this.ColorPulseFactor = 1.0f;
			this.LastColorPulseUpdateTime = PhantomUtil.PhantomGetTimeMS();

			if (cachedHighlight != null) {
                this.Current = cachedHighlight;
				return;
			}

			int i,j;
			List<Vector2[]> quads = new List<Vector2[]>();
			List<Rect> uvs = new List<Rect>();
			int iLeftType = 0;
			int iRightType = 0;
			bool bAboveScatter = false;
			bool bBelowScatter = false;

			// Walks 5 reels by RowCount rows and copies each cell into CurrentScatterSymbols, so
			// both arrays need at least that many entries.
			for (i = 0; i < 5; i++) {
				for (j = 0; j < this.RowCount; j++) {
					this.CurrentScatterSymbols[i, j] = reelPositions[i, j];
					if (reelPositions[i, j] == -1) {
						// there's nothing here
						continue;
					}

					// Above and below count any cell that is not -1, blanks of 0 included, while
					// the sides open only toward neighbour cells equal to 0.
					iLeftType = 0;
					iRightType = 0;
					bAboveScatter = false;
					bBelowScatter = false;

					// check below and above first
					if (j > 0) { bAboveScatter = reelPositions[i, j - 1] != -1; }
					// The bottom row has no symbol below it.
					if (j < this.RowCount - 1) { bBelowScatter = reelPositions[i, j + 1] != -1; }

					// Both sides stay closed, but the above and below flags are still passed.
					if (bLockClosedSides) {
						this.CreateQuadsForSymbol(i, j + 1, iLeftType, iRightType, bAboveScatter, bBelowScatter, quads, uvs);
						continue;
					}

					// check the left
					if (i != 0) {
						// ORs in a bit for each neighbour on the previous reel (same row, row
						// above, row below) that is 0. Example: cells at j - 1 and j both 0 give 1
						// | 2 = 3.
						if (reelPositions[i - 1, j] == 0) {
							iLeftType |= LEFT_MIDDLE_OPEN;
						}
						if (j != 0 && reelPositions[i - 1, j - 1] == 0) {
							iLeftType |= LEFT_TOP_OPEN;
						}
						if (j != this.RowCount-1 && reelPositions[i - 1, j + 1] == 0) {
							iLeftType |= LEFT_BOTTOM_OPEN;
						}
					}
					// check the right
					if (i != 4) {
						// Same test against the next reel, giving the right side's bits.
						if (reelPositions[i + 1, j] == 0) {
							iRightType |= RIGHT_MIDDLE_OPEN;
						}
						if (j != 0 && reelPositions[i + 1, j - 1] == 0) {
							iRightType |= RIGHT_TOP_OPEN;
						}
						if (j != this.RowCount-1 && reelPositions[i + 1, j + 1] == 0) {
							iRightType |= RIGHT_BOTTOM_OPEN;
						}
					}

					if (this.bForceSymbolClosed) {
						iLeftType = LEFT_SIDE_CLOSED;
						iRightType = RIGHT_SIDE_CLOSED;
					}

					// Rows are passed as j + 1 here.
					this.CreateQuadsForSymbol(i, j+1, iLeftType, iRightType, bAboveScatter, bBelowScatter, quads, uvs);
				}
			}

			// A grid with nothing but -1 yields no quads, so Current becomes null and nothing is
			// cached; the same grid is rebuilt on a later call.
			if (quads.Count > 0) {
				this.Current = PhantomQuadArrayMeshRenderable.CreateQuadArrayMeshRenderable("Scatter Highlighter " + key, this.PaylineHighlighterDrawable.texture, quads.ToArray(), uvs.ToArray(), this.GetColor(), this.ScreenSize);
				dict.Add(key, this.Current);
			}
			else {
				this.Current = null;
			}
		}

		public virtual void Update() {	}

		public virtual void Draw() {
			if (this.Current == null) {
				return;
			}

			// Add a visual Color Pulse to the Payline Highlights every 50 ms
			if (PhantomUtil.PhantomGetTimeMS() - this.LastColorPulseUpdateTime > 50f) {
				this.ColorPulseFactor -= 0.15f;
				if (this.ColorPulseFactor < 0f) {
					this.ColorPulseFactor = 1f;
				}
				this.LastColorPulseUpdateTime = PhantomUtil.PhantomGetTimeMS();
			}

			// The color is reassigned from GetColor on every draw, not only at creation.
			this.Current.Color = this.GetColor();
			this.Current.Draw();
		}

		/// <summary>
		/// Destroys and clears the base caches only; the free-spin caches and Current are not
		/// changed here.
		/// </summary>
		public virtual void Dispose() {
			foreach (Dictionary<int, PhantomQuadArrayMeshRenderable> paylineEntry in this.Paylines.Values) {
				foreach (PhantomQuadArrayMeshRenderable paylineHighlight in paylineEntry.Values) {
					paylineHighlight.Destroy();
				}
			}
			this.Paylines.Clear();
			foreach (PhantomQuadArrayMeshRenderable scatterHighlight in this.Scatters.Values) {
				scatterHighlight.Destroy();
			}
			this.Scatters.Clear();
		}

		public virtual void OnApplicationFocus() {
			// With Current cleared, the next Create call for the same key passes the early return,
			// reselects the cached mesh and restarts the pulse.
			this.Current = null;
		}

		public virtual void ResetCurrentPayline() {
			this.CurrentPayline = -1;
			this.Current = null;
		}

		/// <summary>
		/// Four corners around p in the order right-bottom, right-top, left-top, left-bottom by y.
		/// Example: p (10, 10), width 4, height 2 gives (12, 9), (12, 11), (8, 11), (8, 9).
		/// </summary>
		protected virtual Vector2[] CreateCornerQuad(PhantomPoint p, float width, float height) {
			return new Vector2[] {
				new Vector2(p.x + width / 2f, p.y - height / 2f),
				new Vector2(p.x + width / 2f, p.y + height / 2f),
				new Vector2(p.x - width / 2f, p.y + height / 2f),
				new Vector2(p.x - width / 2f, p.y - height / 2f)
			};
		}

		/// <summary>
		/// Joins each reel's cells with ", " inside brackets. Example: {{1, 0}, {-1, -1}} gives
		/// "[[1, 0], [-1, -1]".
		/// </summary>
		protected virtual string GetScatterKey(int[,] reelPositions) {
			string key = "[";
			for (int i = 0; i < reelPositions.GetLength(0); i++) {
				key += "[";
				for (int j = 0; j < reelPositions.GetLength(1); j++) {
					key += reelPositions[i, j] + ", ";
				}
				key = key.Substring(0, key.Length - 2);
				key += "], ";
			}

			key = key.Substring(0, key.Length - 2);
			return key;
		}
		
		protected enum CornerTypes {
			TOP_LEFT,
			TOP_RIGHT,
			BOTTOM_RIGHT,
			BOTTOM_LEFT,
			COUNT
		}
	}
}
