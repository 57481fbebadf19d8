using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	/// <summary>
	/// Builds and plays an animated rope border around each locked cell clump, then a padlock
	/// animation. All times passed in and returned are in the same units as fStartTime, and a fixed
	/// span of 500 is used for laying out each rope.
	/// </summary>
	public class LockItLinkRopeAnimationHandler
	{
		private PhantomTexture pTexture_HorizontalPiece;			// The horizontal piece of the rope consisting long border.
		private PhantomTexture pTexture_VerticalPiece;				// The vertical piece of the rope consisting long border.
		private PhantomTexture pTexture_CornerPiece;				// The corner piece that connects a horizontal to a vertical long border.

		private AnimatingAEComposition ae_LockAnim;					// The padlock animation that plays once the rope has been laid out.

		private int iNumReels;										// The number of reels.
		private int iNumVisibleRows;								// The number of visible rows per reel.
		private PhantomRect[][] symbolRects;						// The symbol rects.

		public delegate PhantomSample DelegateGetSample();			// The delegate that acts as a callback when requesting for sound samples.

		private DelegateGetSample getBorderSample;					// The BORDER sample.
		private DelegateGetSample getLockSample;					// The LOCK sample.
		private DelegateGetSample getLockAllSample;					// The LOCK_ALL sample.

		// A 2D grid which represents all the cells currently lockit'ed.
		private LockItLinkRopeCell[][] cellGrid;

		// A 2D array of sprites. Each array contains all sprites for one cell clump
		private List<List<PhantomSprite>> list_RopeSprites;

		// List of padlock animation sprites for each cell clump
		private List<PhantomSprite> list_PadlockSprites;



		/// <summary>
		/// symbolRects is copied with one extra empty rect in front, so the visible rows run from
		/// index 1 to iNumVisibleRows. Cell grid columns get iNumVisibleRows + 2 slots so that
		/// lookups one row above or below a visible row stay in range.
		/// </summary>
		public LockItLinkRopeAnimationHandler(PhantomTexture pTexture_HorizontalPiece,
		                                      PhantomTexture pTexture_VerticalPiece,
		                                      PhantomTexture pTexture_CornerPiece,
		                                      AnimatingAEComposition ae_LockAnim,
		                                      int iNumReels,
		                                      int iNumVisibleRows,
		                                      PhantomRect[][] symbolRects)
		{
			this.pTexture_HorizontalPiece = pTexture_HorizontalPiece;
			this.pTexture_VerticalPiece = pTexture_VerticalPiece;
			this.pTexture_CornerPiece = pTexture_CornerPiece;

			this.ae_LockAnim = ae_LockAnim;

			this.iNumReels = iNumReels;
			this.iNumVisibleRows = iNumVisibleRows;

			// The default delegates return null, so sounds are skipped until real delegates are
			// attached.
			getBorderSample = new DelegateGetSample(NullSampleDelegate);
			getLockSample = new DelegateGetSample(NullSampleDelegate);
			getLockAllSample = new DelegateGetSample(NullSampleDelegate);

			list_RopeSprites = new List<List<PhantomSprite>>();
			list_PadlockSprites = new List<PhantomSprite>();

			cellGrid = new LockItLinkRopeCell[iNumReels][];
			for (int i = 0; i < iNumReels; i++) {
				// With 3 visible rows each column has 5 slots: index 0 and index 4 are padding,
				// and rows 1 to 3 hold cells.
				cellGrid[i] = new LockItLinkRopeCell[iNumVisibleRows + 2];
			}


			this.symbolRects = new PhantomRect[iNumReels][];
			for (int x = 0; x < iNumReels; x++) {
				// Index 0 is a placeholder. Row y here maps to symbolRects[x][y - 1] of the
				// caller's array.
				this.symbolRects[x] = new PhantomRect[iNumVisibleRows + 1];
				for (int y = 0; y < this.symbolRects[x].Length; y++) {
					if (y == 0) {
						this.symbolRects[x][y] = new PhantomRect();
					}
					else {
						this.symbolRects[x][y] = symbolRects[x][y - 1];
					}
				}
			}
		}

		/// <summary>
		/// Null arguments keep whatever delegate is already set, so one sound can be replaced
		/// without touching the others.
		/// </summary>
		public void AttachRopeSampleDelegates(DelegateGetSample borderDelegate, DelegateGetSample lockDelegate, DelegateGetSample lockAllDelegate)
		{
			if (borderDelegate != null) {
				getBorderSample = borderDelegate;
			}
			
			if (lockDelegate != null) {
				getLockSample = lockDelegate;
			}

			if (lockAllDelegate != null) {
				getLockAllSample = lockAllDelegate;
			}
		}

		// Will be called when the user didn't pass a valid sample retrieve method
		private PhantomSample NullSampleDelegate()
		{
			return null;
		}

		/// <summary>
		/// Builds sprites for every clump with at least 3 cells and queues their fades, sounds and
		/// padlocks. Returns the total duration, which is 500 plus the padlock animation length.
		/// Call ResetRopeSprites first, or sprites from an earlier call stay in the lists and get
		/// rescheduled.
		/// </summary>
		public float StartRopeAnimation(float fStartTime, List<CellContainer> allClumps)
		{
			bool bLockAll = false;

			foreach (CellContainer clump in allClumps) {
				// The grid holds only one clump at a time, and cells from the previous clump must
				// not reach the BFS or GetFirstCell.
				ResetCellGrid();

				if (clump.CellCount >= 3) {

					// A clump covering every visible cell, for example 5 reels times 3 rows making
					// 15, switches every clump's lock sound to the LOCK_ALL sample.
					if (clump.CellCount >= iNumReels * iNumVisibleRows) {
						bLockAll = true;
					}

					// Step 1: Populate grid based on lockit cells
					PopulateCellGrid(clump);

					// Step 2: Retrieve a starting cell from which to start finding rope pieces
					LockItLinkRopeCell firstCell = GetFirstCell();

					// Step 3: Add rope pieces
					List<PhantomSprite> list_ToBeAdd = new List<PhantomSprite>();
					AddRopePiecesUsingBFS(firstCell, cellGrid, list_ToBeAdd);

					// Step 4: Sort rope pieces in a clock wise fashion and populate 'list_RopeSprites'
					List<PhantomSprite> list_SortResult = SortRopePiecesClockWise(firstCell, list_ToBeAdd);
					list_RopeSprites.Add(list_SortResult);

					// Step 5: Create padlock animation and store it in 'list_PadlockSprites'
					PhantomPoint padlockPosition = new PhantomPoint(
						symbolRects[firstCell.XIndex][firstCell.YIndex].x,
						symbolRects[firstCell.XIndex][firstCell.YIndex].y);

					PhantomSprite sprite_Padlock = PhantomSpriteFactory.CreateAnimatingAECompSprite(
						ae_LockAnim.Clone(),
						padlockPosition,
						0f);
					
					list_PadlockSprites.Add(sprite_Padlock);
				}
			}

			// Step 6: Calculate the duration time for our rope+padlock animation

			float fCurrentStartTime;

			// Iterate thorugh all clumps to find individual duration values per clump.
			foreach (List<PhantomSprite> list_ClumpSprites in list_RopeSprites) {
				// Each clump starts at fStartTime, so all clumps draw their ropes at the same time
				// rather than one after another.
				fCurrentStartTime = fStartTime;

				// The rope pieces spawn in a clock wise fashion. So the duration needs to be equally distributed among all of them.
				foreach (PhantomSprite sprite in list_ClumpSprites) {
					sprite.QueueFadeFromCurrent(fCurrentStartTime, 1f, 0f);
					// The 500 span is shared evenly between pieces. With 20 pieces each one starts
					// 25 after the previous, and the last one starts at fStartTime + 475.
					fCurrentStartTime += 500f / list_ClumpSprites.Count; 
				}

				// The last rope piece's animation is triggered right after all rope pieces have been spawned.
				list_ClumpSprites[list_ClumpSprites.Count - 1].QueueStartAnimation(fCurrentStartTime);

				//Sound
				if (getBorderSample.Invoke() != null) {
					// The border sound starts with the first piece, while the lock sound below
					// starts once the last piece is placed.
					list_ClumpSprites[list_ClumpSprites.Count - 1].QueuePlaySound(fStartTime, getBorderSample.Invoke());
				}

				if (!bLockAll) {
					if (getLockSample.Invoke() != null) {
						list_ClumpSprites[list_ClumpSprites.Count - 1].QueuePlaySound(fCurrentStartTime, getLockSample.Invoke());
					}
				}

				if (bLockAll) {
					if (getLockAllSample.Invoke() != null) {
						list_ClumpSprites[list_ClumpSprites.Count - 1].QueuePlaySound(fCurrentStartTime, getLockAllSample.Invoke());
					}
				}
			}

			// We play all padlock animations at the same time regardless of the amount of clumps there are.

			foreach (PhantomSprite padlock in list_PadlockSprites) {
				// Padlocks fade in together with the first rope piece and start animating when the
				// 500 rope span ends.
				padlock.QueueFadeFromCurrent(fStartTime, 1f, 0f);
				padlock.QueueStartAnimation(fStartTime + 500f);
			}

			// The fStartTime terms cancel, so this is a duration, not an end time.
			return fStartTime + 500 + ae_LockAnim.GetAnimationDuration(-1, -1, -1f) - fStartTime;
		}

		// Resets all cells to null in the cell grid
		private void ResetCellGrid()
		{
			for (int x = 0; x < cellGrid.Length; x++) {
				for (int y = 0; y < cellGrid[x].Length; y++) {
					cellGrid[x][y] = null;
				}
			}
		}

		// Only allow ONE cell clump at any time
		private void PopulateCellGrid(CellContainer clump)
		{
			List<Cell> cells = clump.Cells;

			foreach (Cell cell in cells) {
				// Cell indices are stored directly, so YIndex must already be in the padded range
				// 1 to iNumVisibleRows.
				cellGrid[cell.XIndex][cell.YIndex] = new LockItLinkRopeCell(cell.XIndex, cell.YIndex);
			}
		}

		// Note: Make sure you don't keep a reference of the object you obtain here and therefore have to reset 'cellGrid' at each time before calculating for paths.
		// Function obtains the first available cell object that is not null, will find it by cycling all cells in 'cellGrid'
		private LockItLinkRopeCell GetFirstCell()
		{
			for (int x = 0; x < cellGrid.Length; x++) {
				for (int y = 0; y < cellGrid[x].Length; y++) {
					if (cellGrid[x][y] != null) {
						return cellGrid[x][y];
					}
				}
			}

			return null;
		}

		// Add rope pieces by utilizing the BFS path finding algorithm
		private void AddRopePiecesUsingBFS(LockItLinkRopeCell firstCell, LockItLinkRopeCell[][] grid, List<PhantomSprite> list_ToBeAdd)
		{
			PhantomArrayList<LockItLinkRopeCell> list_ToCheck = new PhantomArrayList<LockItLinkRopeCell>();
			list_ToCheck.Add(firstCell);

			while (list_ToCheck.Size() != 0) {
				LockItLinkRopeCell currentCell = list_ToCheck.PopFront();

				// A cell can be queued by several neighbours before it is processed, so duplicates
				// are skipped here.
				if (currentCell.AlreadyChecked) {
					continue;
				}

				LockItLinkRopeCell topSymbol = GetTopSymbol(currentCell, grid);
				LockItLinkRopeCell leftSymbol = GetLeftSymbol(currentCell, grid);
				LockItLinkRopeCell rightSymbol = GetRightSymbol(currentCell, grid);
				LockItLinkRopeCell bottomSymbol = GetBottomSymbol(currentCell, grid);

				int XIndex = currentCell.XIndex;
				int YIndex = currentCell.YIndex;

				currentCell.AlreadyChecked = true;

				// Set edge pieces

				if (topSymbol == null) {
					SetHorizontalPiece(XIndex, YIndex, list_ToBeAdd, true);
				}

				if (rightSymbol == null) {
					SetVerticalPiece(XIndex, YIndex, list_ToBeAdd, true);
				}

				if (bottomSymbol == null) {
					SetHorizontalPiece(XIndex, YIndex, list_ToBeAdd, false);
				}

				if (leftSymbol == null) {
					SetVerticalPiece(XIndex, YIndex, list_ToBeAdd, false);
				}

				// Set corner pieces
				// Check for line connection
				// Check for obtuse edge pieces

				if (topSymbol != null) {
					// A bridging piece spans this cell and its vertical neighbour. It is added
					// only if neither of them has a neighbour on that side.
					if (rightSymbol == null && !CheckIfRightSymbolExists(topSymbol, grid)) {
						SetConnectingVerticalPiece(XIndex, YIndex, XIndex, YIndex - 1, list_ToBeAdd, true);
					}

					if (leftSymbol == null && !CheckIfLeftSymbolExists(topSymbol, grid)) {
						SetConnectingVerticalPiece(XIndex, YIndex, XIndex, YIndex - 1, list_ToBeAdd, false);
					}
				}

				else if (bottomSymbol != null) {
					if (rightSymbol == null && !CheckIfRightSymbolExists(bottomSymbol, grid)) {
						SetConnectingVerticalPiece(XIndex, YIndex, XIndex, YIndex + 1, list_ToBeAdd, true);
					}
					
					if (leftSymbol == null && !CheckIfLeftSymbolExists(bottomSymbol, grid)) {
						SetConnectingVerticalPiece(XIndex, YIndex, XIndex, YIndex + 1, list_ToBeAdd, false);
					}
				}

				if (rightSymbol != null) {
					if (topSymbol == null && !CheckIfTopSymbolExists(rightSymbol, grid)) {
						SetConnectingHorizontalPiece(XIndex, YIndex, XIndex + 1, YIndex,  list_ToBeAdd, true);
					}

					if (bottomSymbol == null && !CheckIfBottomSymbolExists(rightSymbol, grid)) {
						SetConnectingHorizontalPiece(XIndex, YIndex, XIndex + 1, YIndex,  list_ToBeAdd, false);
					}
				}

				else if (leftSymbol != null) {
					if (topSymbol == null && !CheckIfTopSymbolExists(leftSymbol, grid)) {
						SetConnectingHorizontalPiece(XIndex, YIndex, XIndex - 1, YIndex, list_ToBeAdd, true);
					}

					if (bottomSymbol == null && !CheckIfBottomSymbolExists(leftSymbol, grid)) {
						SetConnectingHorizontalPiece(XIndex, YIndex, XIndex - 1, YIndex, list_ToBeAdd, false);
					}
				}

				if (topSymbol == null && rightSymbol == null) {
					SetCornerPiece(XIndex, YIndex, list_ToBeAdd, 1, true);
				}

				else if (topSymbol != null && rightSymbol != null && grid[XIndex + 1][YIndex - 1] == null) {
					// Both neighbours are present but the diagonal is empty, so this is a concave,
					// outer-flagged corner.
					SetCornerPiece(XIndex, YIndex, list_ToBeAdd, 1, false);
				}
					
				if (rightSymbol == null && bottomSymbol == null) {
					SetCornerPiece(XIndex, YIndex, list_ToBeAdd, 2, true);
				}

				else if (rightSymbol != null && bottomSymbol != null && grid[XIndex + 1][YIndex + 1] == null) {
					SetCornerPiece(XIndex, YIndex, list_ToBeAdd, 2, false);
				}
					
				if (bottomSymbol == null && leftSymbol == null) {
					SetCornerPiece(XIndex, YIndex, list_ToBeAdd, 3, true);
				}

				else if (bottomSymbol != null && leftSymbol != null && grid[XIndex - 1][YIndex + 1] == null) {
					SetCornerPiece(XIndex, YIndex, list_ToBeAdd, 3, false);
				}
					
				if (leftSymbol == null && topSymbol == null) {
					SetCornerPiece(XIndex, YIndex, list_ToBeAdd, 0, true);
				}

				else if (leftSymbol != null && topSymbol != null && grid[XIndex - 1][YIndex - 1] == null) {
					SetCornerPiece(XIndex, YIndex, list_ToBeAdd, 0, false);
				}

				// Set more cells that need to be checked

				if (topSymbol != null) {
					list_ToCheck.Add(topSymbol);
				}
				
				if (rightSymbol != null) {
					list_ToCheck.Add(rightSymbol);
				}
				
				if (bottomSymbol != null) {
					list_ToCheck.Add(bottomSymbol);
				}
				
				if (leftSymbol != null) {
					list_ToCheck.Add(leftSymbol);
				}
			}
		}

		// Checks if top symbol lockit cell exists so that we know whether or not to put down a top horizontal edge piece
		private bool CheckIfTopSymbolExists(LockItLinkRopeCell currentCell, LockItLinkRopeCell[][] grid)
		{
			// Row 1 is the top visible row, so nothing above it counts even though padding row 0
			// exists.
			if (currentCell.YIndex <= 1 || grid[currentCell.XIndex][currentCell.YIndex - 1] == null) {
				return false;
			}

			return true;
		}

		private LockItLinkRopeCell GetTopSymbol(LockItLinkRopeCell currentCell, LockItLinkRopeCell[][] grid)
		{
			if (CheckIfTopSymbolExists(currentCell, grid)) {
				return grid[currentCell.XIndex][currentCell.YIndex - 1];
			}

			return null;
		}

		// Checks if bottom symbol lockit cell exists so that we know whether or not to put down a bottom horizontal edge piece
		private bool CheckIfBottomSymbolExists(LockItLinkRopeCell currentCell, LockItLinkRopeCell[][] grid)
		{
			// iNumVisibleRows is the bottom visible row in this padded indexing.
			if (currentCell.YIndex >= iNumVisibleRows || grid[currentCell.XIndex][currentCell.YIndex + 1] == null) {
				return false;
			}
			
			return true;
		}
		
		private LockItLinkRopeCell GetBottomSymbol(LockItLinkRopeCell currentCell, LockItLinkRopeCell[][] grid)
		{
			if (CheckIfBottomSymbolExists(currentCell, grid)) {
				return grid[currentCell.XIndex][currentCell.YIndex + 1];
			}
			
			return null;
		}

		// Checks if right symbol lockit cell exists so that we know whether or not to put down a right vertical edge piece
		private bool CheckIfRightSymbolExists(LockItLinkRopeCell currentCell, LockItLinkRopeCell[][] grid)
		{
			if (currentCell.XIndex >= iNumReels - 1 || grid[currentCell.XIndex + 1][currentCell.YIndex] == null) {
				return false;
			}

			return true;
		}
		
		private LockItLinkRopeCell GetRightSymbol(LockItLinkRopeCell currentCell, LockItLinkRopeCell[][] grid)
		{
			if (CheckIfRightSymbolExists(currentCell, grid)) {
				return grid[currentCell.XIndex + 1][currentCell.YIndex];
			}
			
			return null;
		}

		// Checks if left symbol lockit cell exists so that we know whether or not to put down a left vertical edge piece
		private bool CheckIfLeftSymbolExists(LockItLinkRopeCell currentCell, LockItLinkRopeCell[][] grid)
		{
			if (currentCell.XIndex <= 0 || grid[currentCell.XIndex - 1][currentCell.YIndex] == null) {
				return false;
			}
			
			return true;
		}
		
		private LockItLinkRopeCell GetLeftSymbol(LockItLinkRopeCell currentCell, LockItLinkRopeCell[][] grid)
		{
			if (CheckIfLeftSymbolExists(currentCell, grid)) {
				return grid[currentCell.XIndex - 1][currentCell.YIndex];
			}
			
			return null;
		}

		// Set a horizontal long border
		// Whether or not the horizontal long border will be put down on the top or bottom is determined by 'bIsTop'
		private void SetHorizontalPiece(int xIndex, int yIndex, List<PhantomSprite> pList_Sprites, bool bIsTop)
		{
			LockItLinkRopeSprite sprite = new LockItLinkRopeSprite();
			sprite.CreateFromPhantomTexture(pTexture_HorizontalPiece);

			PhantomRect cellRect = symbolRects[xIndex][yIndex];
			PhantomPoint spritePosition;

			if (bIsTop) {
				spritePosition = new PhantomPoint(cellRect.x + cellRect.w / 2, cellRect.y);
			}

			else {
				spritePosition = new PhantomPoint(cellRect.x + cellRect.w / 2, cellRect.y + cellRect.h);
			}

			sprite.SetMidPosition(spritePosition);
			sprite.SetFadeLevel(0);

			pList_Sprites.Add(sprite);
		}

		// Set horizontal long border that connects two cells
		// Whether or not the horizontal long border will be put down on the top or bottom is determined by 'bIsTop'
		private void SetConnectingHorizontalPiece(int xFrom, int yFrom, int xTo, int yTo, List<PhantomSprite> pList_Sprites, bool bIsTop)
		{
			LockItLinkRopeSprite sprite = new LockItLinkRopeSprite();
			sprite.CreateFromPhantomTexture(pTexture_HorizontalPiece);
			
			PhantomRect rectFrom = symbolRects[xFrom][yFrom];
			PhantomRect rectTo = symbolRects[xTo][yTo];
			PhantomPoint spritePosition;
			
			if (bIsTop) {
				// This is the midpoint between the left edge of rectFrom and the right edge of
				// rectTo. It is correct when rectTo lies to the right. When rectTo is on the left
				// it is the span midpoint only if rects are equal width, in which case both edges
				// mirror.
				spritePosition = new PhantomPoint((rectFrom.x + rectTo.x + rectTo.w) / 2, rectFrom.y);
			}
			
			else {
				spritePosition = new PhantomPoint((rectFrom.x + rectTo.x + rectTo.w) / 2, rectFrom.y + rectFrom.h);
			}
			
			sprite.SetMidPosition(spritePosition);
			sprite.SetFadeLevel(0);
			
			pList_Sprites.Add(sprite);
		}

		// Set a vertical long border
		// Whether or not the vertical long border will be put down on the left or right is determined by 'bIsRight'
		private void SetVerticalPiece(int xIndex, int yIndex, List<PhantomSprite> pList_Sprites, bool bIsRight)
		{
			LockItLinkRopeSprite sprite = new LockItLinkRopeSprite();
			sprite.CreateFromPhantomTexture(pTexture_VerticalPiece);
			
			PhantomRect cellRect = symbolRects[xIndex][yIndex];
			PhantomPoint spritePosition;
			
			if (bIsRight) {
				spritePosition = new PhantomPoint(cellRect.x + cellRect.w, cellRect.y + cellRect.h / 2);
			}
			
			else {
				spritePosition = new PhantomPoint(cellRect.x, cellRect.y + cellRect.h / 2);
			}
			
			sprite.SetMidPosition(spritePosition);
			sprite.SetFadeLevel(0);
			
			pList_Sprites.Add(sprite);
		}

		// Set vertical long border that connects two cells
		// Whether or not the vertical long border will be put down on the left or right is determined by 'bIsRight'
		private void SetConnectingVerticalPiece(int xFrom, int yFrom, int xTo, int yTo, List<PhantomSprite> pList_Sprites, bool bIsRight)
		{
			LockItLinkRopeSprite sprite = new LockItLinkRopeSprite();
			sprite.CreateFromPhantomTexture(pTexture_VerticalPiece);
			
			PhantomRect rectFrom = symbolRects[xFrom][yFrom];
			PhantomRect rectTo = symbolRects[xTo][yTo];
			PhantomPoint spritePosition;
			
			if (bIsRight) {
				spritePosition = new PhantomPoint(rectFrom.x + rectFrom.w, (rectFrom.y + rectTo.y + rectTo.h) / 2);
			}
			
			else {
				spritePosition = new PhantomPoint(rectFrom.x, (rectFrom.y + rectTo.y + rectTo.h) / 2);
			}
			
			sprite.SetMidPosition(spritePosition);
			sprite.SetFadeLevel(0);
			
			pList_Sprites.Add(sprite);
		}

		// Set a corner piece that connects horizontal to vertical pieces
		// The corner pieces are refered to by an index:
		// 0 is the Top Left Corner
		// 1 is the Top Right Corner
		// 2 is the Bottom Right Corner
		// 3 is the Bottom Left Corner
		private void SetCornerPiece(int xIndex, int yIndex, List<PhantomSprite> pList_Sprites, int cornerIndex, bool bInner)
		{
			LockItLinkRopeSprite sprite = new LockItLinkRopeSprite();
			sprite.CreateFromPhantomTexture(pTexture_CornerPiece);

			sprite.IsCorner = true;
			sprite.IsInnerCorner = bInner;
			
			PhantomRect cellRect = symbolRects[xIndex][yIndex];
			PhantomPoint spritePosition;
			spritePosition = new PhantomPoint();

			switch (cornerIndex) {
			case 0:
				spritePosition = new PhantomPoint(cellRect.x, cellRect.y);
				if (!bInner) {
					sprite.SetVerticalFlip(true);
					sprite.SetHorizontalFlip(true);
					sprite.CornerLocation = LockItLinkRopeSprite.BOTTOM_RIGHT_CORNER;
				}

				else {
					sprite.CornerLocation = LockItLinkRopeSprite.TOP_LEFT_CORNER;
				}
				break;

			case 1:
				spritePosition = new PhantomPoint(cellRect.x + cellRect.w, cellRect.y);

				if (bInner) {
					sprite.SetHorizontalFlip(true);
					sprite.CornerLocation = LockItLinkRopeSprite.TOP_RIGHT_CORNER;
				}

				else {
					sprite.SetVerticalFlip(true);
					sprite.CornerLocation = LockItLinkRopeSprite.BOTTOM_LEFT_CORNER;
				}
				break;

			case 2:
				spritePosition = new PhantomPoint(cellRect.x + cellRect.w, cellRect.y + cellRect.h);

				if (bInner) {
					sprite.SetVerticalFlip(true);
					sprite.SetHorizontalFlip(true);
					sprite.CornerLocation = LockItLinkRopeSprite.BOTTOM_RIGHT_CORNER;
				}

				else {
					sprite.CornerLocation = LockItLinkRopeSprite.TOP_LEFT_CORNER;
				}
				break;

			case 3:
				spritePosition = new PhantomPoint(cellRect.x, cellRect.y + cellRect.h);

				if (bInner) {
					sprite.SetVerticalFlip(true);
					sprite.CornerLocation = LockItLinkRopeSprite.BOTTOM_LEFT_CORNER;
				}

				else {
					sprite.SetHorizontalFlip(true);
					sprite.CornerLocation = LockItLinkRopeSprite.TOP_RIGHT_CORNER;
				}
				break;
			}
			
			sprite.SetMidPosition(spritePosition);
			sprite.SetFadeLevel(0);
			
			pList_Sprites.Add(sprite);
		}

		// Sorts the rope pieces clockwise, starting at the top edge of the first cell.
		private List<PhantomSprite> SortRopePiecesClockWise(LockItLinkRopeCell firstCell, List<PhantomSprite> list_ToSort)
		{
			List<PhantomSprite> list_Return = new List<PhantomSprite>();

			LockItLinkRopeSprite foundSprite = null;

			int i;
			PhantomRect cellRect = symbolRects[firstCell.XIndex][firstCell.YIndex];
			// Despite its name, this point is the top-edge midpoint of the first cell, which is
			// where its top horizontal piece sits.
			PhantomPoint topLeftCorner = cellRect.Center();
			topLeftCorner.y -= cellRect.h / 2;
			
			for (i = 0; i < list_ToSort.Count; ++i) {
				foundSprite = list_ToSort[i] as LockItLinkRopeSprite;
				PhantomPoint spritePoint = foundSprite.GetMidPosition();

				if (AreTwoPointsEqual(topLeftCorner, spritePoint)) {
					list_Return.Add(foundSprite);
					list_ToSort.RemoveAt(i);
					foundSprite.Direction = LockItLinkRopeSprite.GOING_TO_RIGHT;
					break;
				}
			}

			PhantomPoint topRightCorner = topLeftCorner;
			topRightCorner.x += cellRect.w / 2;
			// The search radius is an absolute distance of 3 in rect coordinates, so it depends on
			// the piece spacing the symbol rects produce.
			float fDistanceResult = 3;

			int indexOfClosestSprite = 0;
			LockItLinkRopeSprite closestSprite = null;

			LockItLinkRopeSprite currentSprite = foundSprite;

			while (list_ToSort.Count != 0) {

				for (i = 0; i < list_ToSort.Count; ++i) {
					foundSprite = list_ToSort[i] as LockItLinkRopeSprite;
					PhantomPoint spritePoint = foundSprite.GetMidPosition();
					float fDistance = PhantomUtil.GetDistanceBetweenTwoPoints(topRightCorner, spritePoint);

					if (fDistance <= fDistanceResult
					    && CheckSpriteDirection(currentSprite, foundSprite)
					    // For the last rope sprite, we can't compare it to the very beginning point
					    || list_ToSort.Count == 1) {

						fDistanceResult = fDistance;
						closestSprite = foundSprite;
						indexOfClosestSprite = i;
					}
				}

				SetSpriteDirection(currentSprite, closestSprite);

				fDistanceResult = 3;
				currentSprite = closestSprite;
				topRightCorner = closestSprite.GetMidPosition();

				// If no candidate matched, the index from an earlier pass may be stale. Clamping
				// it keeps the removal in range.
				if (indexOfClosestSprite >= list_ToSort.Count) {
					indexOfClosestSprite = list_ToSort.Count - 1;
				}

				list_Return.Add(list_ToSort[indexOfClosestSprite]);
				list_ToSort.RemoveAt(indexOfClosestSprite);
			}

			return list_Return; 
		}

		// Checks if the sprite points in the correct direction. The direction is essentially where the next sprite will seek.
		private bool CheckSpriteDirection(LockItLinkRopeSprite currentSprite, LockItLinkRopeSprite spriteToCheck)
		{
			// Tolerances are 10% of a visible cell's size. They use index 1 because index 0 is the
			// empty placeholder rect.
			float xOffset = symbolRects[0][1].w * 0.1f;
			float yOffset = symbolRects[0][1].h * 0.1f;
			PhantomPoint currentSpriteMidPosition = currentSprite.GetMidPosition();
			PhantomPoint spriteToCheckMidPosition = spriteToCheck.GetMidPosition();

			if (currentSprite.IsCorner && spriteToCheck.IsCorner) {
				return false;
			}

			if (currentSprite.IsCorner) {
				if (currentSprite.CornerLocation == LockItLinkRopeSprite.TOP_LEFT_CORNER) {
					if (currentSprite.IsInnerCorner) {
						if (currentSpriteMidPosition.x + xOffset <= spriteToCheckMidPosition.x) {
							return true;
						}
					}

					else {
						if (currentSpriteMidPosition.y + yOffset <= spriteToCheckMidPosition.y) {
							return true;
						}
					}
				}

				else if (currentSprite.CornerLocation == LockItLinkRopeSprite.TOP_RIGHT_CORNER) {
					if (currentSprite.IsInnerCorner) {
						if (currentSpriteMidPosition.y + yOffset <= spriteToCheckMidPosition.y) {
							return true;
						}
					}
					
					else {
						if (currentSpriteMidPosition.x - xOffset >= spriteToCheckMidPosition.x) {
							return true;
						}
					}
				}

				else if (currentSprite.CornerLocation == LockItLinkRopeSprite.BOTTOM_RIGHT_CORNER) {
					if (currentSprite.IsInnerCorner) {
						if (currentSpriteMidPosition.x - xOffset >= spriteToCheckMidPosition.x) {
							return true;
						}
					}
					
					else {
						if (currentSpriteMidPosition.y - yOffset >= spriteToCheckMidPosition.y) {
							return true;
						}
					}
				}

				else if (currentSprite.CornerLocation == LockItLinkRopeSprite.BOTTOM_LEFT_CORNER) {
					if (currentSprite.IsInnerCorner) {
						if (currentSpriteMidPosition.y - yOffset >= spriteToCheckMidPosition.y) {
							return true;
						}
					}
					
					else {
						if (currentSpriteMidPosition.x + xOffset <= spriteToCheckMidPosition.x) {
							return true;
						}
					}
				}
			}

			else if (spriteToCheck.IsCorner) {
				if (currentSprite.Direction == LockItLinkRopeSprite.GOING_TO_RIGHT 
				    && currentSpriteMidPosition.x + xOffset <= spriteToCheckMidPosition.x
				    && (spriteToCheck.CornerLocation == LockItLinkRopeSprite.BOTTOM_RIGHT_CORNER || spriteToCheck.CornerLocation == LockItLinkRopeSprite.TOP_RIGHT_CORNER)
				    || currentSprite.Direction == LockItLinkRopeSprite.GOING_TO_BOTTOM 
				    && currentSpriteMidPosition.y + yOffset <= spriteToCheckMidPosition.y
				    && (spriteToCheck.CornerLocation == LockItLinkRopeSprite.BOTTOM_RIGHT_CORNER || spriteToCheck.CornerLocation == LockItLinkRopeSprite.BOTTOM_LEFT_CORNER)
				    || currentSprite.Direction == LockItLinkRopeSprite.GOING_TO_LEFT 
				    && currentSpriteMidPosition.x - xOffset >= spriteToCheckMidPosition.x
				    && (spriteToCheck.CornerLocation == LockItLinkRopeSprite.TOP_LEFT_CORNER || spriteToCheck.CornerLocation == LockItLinkRopeSprite.BOTTOM_LEFT_CORNER)
				    || currentSprite.Direction == LockItLinkRopeSprite.GOING_TO_TOP 
				    && currentSpriteMidPosition.y - yOffset >= spriteToCheckMidPosition.y
				    && (spriteToCheck.CornerLocation == LockItLinkRopeSprite.TOP_LEFT_CORNER || spriteToCheck.CornerLocation == LockItLinkRopeSprite.TOP_RIGHT_CORNER)){
					return true;
				}
			}

			else if (currentSprite.Direction == LockItLinkRopeSprite.GOING_TO_RIGHT && currentSpriteMidPosition.x + xOffset <= spriteToCheckMidPosition.x 
			         || currentSprite.Direction == LockItLinkRopeSprite.GOING_TO_BOTTOM && currentSpriteMidPosition.y + yOffset <= spriteToCheckMidPosition.y 
			         || currentSprite.Direction == LockItLinkRopeSprite.GOING_TO_LEFT && currentSpriteMidPosition.x - xOffset >= spriteToCheckMidPosition.x 
			         || currentSprite.Direction == LockItLinkRopeSprite.GOING_TO_TOP && currentSpriteMidPosition.y - yOffset >= spriteToCheckMidPosition.y
			         || AreTwoPointsEqual(currentSpriteMidPosition, spriteToCheckMidPosition)) {
				return true;
			}

			return false;
		}

		// Sets the direction for such a sprite we found that we will use to seek the rest of the ropes.
		private void SetSpriteDirection(LockItLinkRopeSprite currentSprite, LockItLinkRopeSprite foundSprite)
		{
			if (!foundSprite.IsCorner) {
				PhantomPoint currentSpritePosition = currentSprite.GetMidPosition();
				PhantomPoint foundSpritePosition = foundSprite.GetMidPosition();

				// The tolerance scales with x, so at x = 0 any difference counts as movement.
				float epsilon = currentSpritePosition.x * 0.0001f;

				// Determine new direction here
				if (Mathf.Abs(currentSpritePosition.x - foundSpritePosition.x) >= epsilon) {
					if (currentSpritePosition.x < foundSpritePosition.x) {
						foundSprite.Direction = LockItLinkRopeSprite.GOING_TO_RIGHT;
					}

					else {
						foundSprite.Direction = LockItLinkRopeSprite.GOING_TO_LEFT;
					}
				}
				
				else if (Mathf.Abs(currentSpritePosition.y - foundSpritePosition.y) >= epsilon) {
					if (currentSpritePosition.y < foundSpritePosition.y) {
						foundSprite.Direction = LockItLinkRopeSprite.GOING_TO_BOTTOM;
					}

					else {
						foundSprite.Direction = LockItLinkRopeSprite.GOING_TO_TOP;
					}
				}
				
				else {
					// Straight pieces at the same position keep the current heading.
					foundSprite.Direction = currentSprite.Direction;
				}
			}
		}

		// Resets the arrays of sprites so that it's ready for new sprites to be added when 'StartRopeAnimation()' is called.
		public void ResetRopeSprites()
		{
			foreach (List<PhantomSprite> list_SpriteClump in list_RopeSprites) {
				list_SpriteClump.Clear();
			}
			
			list_RopeSprites.Clear();

			list_PadlockSprites.Clear();
		}

		public void Draw()
		{
			foreach (List<PhantomSprite> list_SpritesClump in list_RopeSprites) {
				foreach (PhantomSprite sprite in list_SpritesClump) {
					sprite.Draw();
				}
			}

			foreach (PhantomSprite padlock in list_PadlockSprites) {
				padlock.Draw();
			}
		}

		public void Update()
		{
			foreach (List<PhantomSprite> list_SpritesClump in list_RopeSprites) {
				foreach (PhantomSprite sprite in list_SpritesClump) {
					sprite.Update();
				}
			}

			foreach (PhantomSprite padlock in list_PadlockSprites) {
				padlock.Update();
			}
		}
		
		private bool AreTwoPointsEqual(PhantomPoint point1, PhantomPoint point2)
		{
			float point1X = point1.x;
			float point1Y = point1.y;
			float point2X = point2.x;
			float point2Y = point2.y;
			
			return AreTwoFloatsEqual(point1X, point2X) && AreTwoFloatsEqual(point1Y, point2Y);
		}
		
		private bool AreTwoFloatsEqual(float one, float two)
		{
			// The tolerance is relative to the first value, so two points near coordinate 0 must
			// match almost exactly.
			float epsilon = one * 0.001f;
			
			if (Mathf.Abs(one - two) <= epsilon) {
				return true;
			}
			
			return false;
		}
	}
}
