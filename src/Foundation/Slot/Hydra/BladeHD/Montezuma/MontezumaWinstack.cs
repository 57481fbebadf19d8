/*
 * Builds a slot win display's grid of cell sprites per reel, plus a list of mini reel text
 * sprites, one per supplied texture, each starting at zero fade.
 * InitGridWithMultipleMiniReelTextCoords must run before SetMiniReelText, which picks a sprite
 * from the list it fills by frame index. Paylines of the bonus type count as free spins payouts,
 * whatever their symbols.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.Montezuma
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class MontezumaWinstack : HydraWinstack
	{
		/// <summary>
		/// Filled in texture order by the init method, so a frame index passed to SetMiniReelText
		/// selects the sprite built from that texture.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pList_miniReelTextSprites = new PhantomArrayList<PhantomSprite>();

		public MontezumaWinstack(PhantomTexture backgroundTexture, PhantomRect backgroundCoord, float cellScaleFactor,
			bool bShowAsCash = true) : base(backgroundTexture, backgroundCoord, cellScaleFactor, bShowAsCash)
		{

		}

		public virtual void InitGridWithMultipleMiniReelTextCoords(PhantomTexture gridCellTexture, PhantomRect symbolDimensionsRect, 
			PhantomArrayList<PhantomRect> gridReelCoordRects, int iNumRows, PhantomTexture[] pTexture_miniReelTextTextures, float fMiniTextScale, 
			PhantomArrayList<PhantomPoint> pList_miniReelTextCoords, int bonusFrame, int lineFrame, int scatterFrame)
		{
			PhantomPoint gridCellScalar = GetScalarForGridCells(gridCellTexture, symbolDimensionsRect);

			iBonusMiniTextFrame = bonusFrame;
			iScatterPayMiniReelTextFrame = scatterFrame;
			iLineMiniTextFrame = lineFrame;

			pRects_GridReelCoords = gridReelCoordRects;
			// Gap between the first two reels, e.g. reel x values 100 and 260 with symbol width
			// 150 give 10; needs at least two reel rects.
			float minReelSpace = pRects_GridReelCoords[1].x - pRects_GridReelCoords[0].x - symbolDimensionsRect.w;

			gridCellScalar.x *= fGridCellGlobalScale;
			gridCellScalar.y *= fGridCellGlobalScale;
			PhantomSprite tmpSprite_GridCell;
			int i, n;

			for (i = 0; i < this.pRects_GridReelCoords.Size(); i++)
			{
				pSprites_GridCells.Add(new PhantomArrayList<PhantomSprite>());
				pSprites_GridCellsBG.Add(new PhantomArrayList<PhantomSprite>());

				// Each reel gets iNumRows + 1 cells, e.g. 3 rows give 4 foreground and 4
				// background cells.
				for (n = 0; n < iNumRows + 1; n++)
				{
					PhantomPoint pRect_GridMidPosition = GetGridCellMidPosition(this.pRects_GridReelCoords[i], symbolDimensionsRect, n, minReelSpace);
					tmpSprite_GridCell = new PhantomSprite(gridCellTexture);
					tmpSprite_GridCell.SetMidPosition(pRect_GridMidPosition);

					tmpSprite_GridCell.SetXScale(gridCellScalar.x);
					tmpSprite_GridCell.SetYScale(gridCellScalar.y);

					pSprites_GridCells[i].Add(tmpSprite_GridCell);

					// A second sprite with the same texture, position and scale fills the
					// background list, so the two lists never share a sprite object.
					tmpSprite_GridCell = new PhantomSprite(gridCellTexture);
					tmpSprite_GridCell.SetMidPosition(pRect_GridMidPosition);

					tmpSprite_GridCell.SetXScale(gridCellScalar.x);
					tmpSprite_GridCell.SetYScale(gridCellScalar.y);
					this.pSprites_GridCellsBG[i].Add(tmpSprite_GridCell);
				}
			}

			PhantomSprite pSprite_MiniReelTextTemp;
			// Sprite i is placed at coordinate i, so the coordinate list needs at least as many
			// points as there are textures.
			for(i = 0; i < pTexture_miniReelTextTextures.Length; ++i)
			{
				pSprite_MiniReelTextTemp = new PhantomSprite(pTexture_miniReelTextTextures[i]);
				pSprite_MiniReelTextTemp.SetMidPosition(pList_miniReelTextCoords.At(i));
				pSprite_MiniReelTextTemp.SetScale(fMiniTextScale);
				pSprite_MiniReelTextTemp.SetFadeLevel(0.0f);

				pList_miniReelTextSprites.Add(pSprite_MiniReelTextTemp);
			}

			// Defaults to the first sprite, which requires at least one texture.
			pSprite_MiniReelText = pList_miniReelTextSprites.At(0);
		}

		protected override void SetMiniReelText(int iMiniReelSpriteFrame)
		{
			pSprite_MiniReelText = pList_miniReelTextSprites.At(iMiniReelSpriteFrame);
			// Raises the chosen sprite from the zero fade it was given at init.
			pSprite_MiniReelText.SetFadeLevel(1.0f);
		}

		protected override bool IsPaylineFreeSpinsPayout(PhantomArrayList<int> symbolIndicesInPayline)
		{
			return (currentPayline.winningLineType == WinningLineTypes.BONUS);
		}
	}
}
