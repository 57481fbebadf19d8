using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Renderer for paylines on the Hydra Engine.
	/// </summary>
	public partial class HydraPaylineRenderer : PaylineRenderer
	{
		private StringBuilder _stringBuilder;
		// Defined Variables
		private const float DEFAULT_SCREEN_WIDTH = 1280.0f;
		private const float DEFAULT_SCREEN_HEIGHT = 720.0f;

		protected virtual float SCREEN_WIDTH { get { return DEFAULT_SCREEN_WIDTH; } }
		protected virtual float SCREEN_HEIGHT { get { return DEFAULT_SCREEN_HEIGHT; } }

		// External Textures
		protected PhantomTexture pTexture_Payline = null;
		protected PhantomTexture pTexture_Paybox = null;
		protected PhantomTexture pTexture_HighlighterLine = null;
		protected PhantomTexture pTexture_HighlighterCorner = null;
		protected PhantomSprite pControlSprite_ReelScaling = null;

		// Custom Highlighter Mode: Used by Missions
		protected bool bUseCustomHighlighter = false;
		protected WinningLineInfo pSavedWinningLine = null;
		protected PhantomArrayList<HydraSymbol> pList_SavedSymbols = null;
		protected float[][] pSavedScales = null;
		protected const int SCALE_X = 0;
		protected const int SCALE_Y = 1;
		protected const int SCALE_GLOBAL = 2;
		protected const int SCALE_COUNT = 3;

		// Created Lists
		protected PhantomArrayList<PhantomSprite> pSpriteList_Paylines = new PhantomArrayList<PhantomSprite>();
		protected PhantomArrayList<PhantomRect> pRectList_Paylines_A = new PhantomArrayList<PhantomRect>();
		protected PhantomArrayList<PhantomRect> pRectList_Paylines_B = new PhantomArrayList<PhantomRect>();
		protected PhantomArrayList<PhantomSprite> pSpriteList_PayboxesUnder = new PhantomArrayList<PhantomSprite>();
		protected PhantomArrayList<PhantomSprite> pSpriteList_Payboxes = new PhantomArrayList<PhantomSprite>();
		protected PhantomArrayList<PhantomSprite> pSpriteList_HighlighterLines = new PhantomArrayList<PhantomSprite>();
		protected PhantomArrayList<PhantomSprite> pSpriteList_HighlighterCorners = new PhantomArrayList<PhantomSprite>();

		/// <summary>
		/// Example: If payboxes aren't needed, set to false.
		/// </summary>
		protected bool bDisplayPayboxes = true;
		protected bool bDisplayPaylines = true;

		protected float paylineWingLength = 0.0625f;

		protected float fPaylineThicknessPixels = 4.0f;
		protected float fPaylineGraphicHeightPixels = 32.0f;

		protected float fPayboxGraphicWidthPixels = 122.0f;
		protected float fPayboxGraphicHeightPixels = 112.0f;

		protected float fHighlighterThicknessPixels = 32.0f;
		protected float fHighlightLineGraphicWidthPixels = 64.0f;
		protected float fHighlightLineGraphicHeightPixels = 12.0f;
		protected float fHighlightCornerGraphicWidthPixels = 64.0f;
		protected float fHighlightCornerGraphicHeightPixels = 64.0f;

		protected PhantomArrayList<PhantomQuadArrayMeshRenderable> pListQuads =
			new PhantomArrayList<PhantomQuadArrayMeshRenderable>();

		/// <summary>
		/// Constructor for Quad Array Mesh.
		/// </summary>
		/// <param name="paylineDrawable"></param>
		/// <param name="payboxDrawable"></param>
		public HydraPaylineRenderer(PhantomTexture paylineDrawable = null, PhantomTexture payboxDrawable = null)
		{
			pTexture_Payline = paylineDrawable;
			pTexture_Paybox = payboxDrawable;
			pControlSprite_ReelScaling = null;
			_stringBuilder = new StringBuilder();
		}

		/// <summary>
		/// Constructor for Quad Array Mesh.
		/// </summary>
		/// <param name="paylineDrawable"></param>
		/// <param name="payboxDrawable"></param>
		/// <param name="controlSprite_ReelScaling"></param>
		public HydraPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable, PhantomSprite controlSprite_ReelScaling)
		{
			pTexture_Payline = paylineDrawable;
			pTexture_Paybox = payboxDrawable;
			pControlSprite_ReelScaling = controlSprite_ReelScaling;
			_stringBuilder = new StringBuilder();
		}

		public void ActivateHighlighter(PhantomTexture highlighterCornerDrawable, PhantomTexture highlighterLineDrawable)
		{
			pTexture_HighlighterCorner = highlighterCornerDrawable;
			pTexture_HighlighterLine = highlighterLineDrawable;
		}
		public void SetPaylineThickness(float fThicknessInPixels)
		{
			fPaylineThicknessPixels = fThicknessInPixels;
		}

		public void SetHighlighterThickness(float fThicknessInPixels)
		{
			fHighlighterThicknessPixels = fThicknessInPixels;
		}

		/// <summary>
		/// Set the dimensions for the sprites used for the Payboxes.
		/// </summary>
		public void SetPayboxGraphicDimensions(float widthPixels, float heightPixels)
		{
			fPayboxGraphicWidthPixels = widthPixels;
			fPayboxGraphicHeightPixels = heightPixels;
		}

		/// <summary>
		/// Set the height in pixels of the Payline graphic.
		/// Note that the graphic must have a width represented by the x-axis of the image, and a height represented by the y-axis,
		/// regardless of the x & y dimmensions of the image. The image is resized to the images dimensions to match the winnning line's width,
		/// and the height is resized to the value you pass in.
		/// </summary>
		/// <param name="heightPixels"></param>
		public void SetPaylineGraphicHeight(float heightPixels)
		{
			fPaylineGraphicHeightPixels = heightPixels;
		}

		public void SetDisplayPayboxes(bool bDisplayPayboxesInput)
		{
			bDisplayPayboxes = bDisplayPayboxesInput;
		}

		public void SetDisplayPaylines(bool bDisplayPaylinesInput)
		{
			bDisplayPaylines = bDisplayPaylinesInput;
		}

		public PhantomSprite pSprite_Controller = new PhantomSprite();

		private HydraActionQueue pHAQ = new HydraActionQueue();

		/// <summary>
		/// Add a Hydra Action to the Hydra Action Queue for animating, etc.
		/// </summary>
		/// <param name="pAction"></param>
		public void AddHydraActionToQueue(HydraAction pAction)
		{
			pHAQ.AddAction(pAction);
		}

		/// <summary>
		/// End all Hydra Actions.
		/// </summary>
		public void EndAllActions()
		{
			pHAQ.EndAllActions(this);
		}

		/// <summary>
		/// Update Hydra Actions each frame.
		/// </summary>
		public void UpdateHydraActionsQueue()
		{
			pHAQ.Update(this);
		}

		public void UpdatePaylines()
		{
			int i;
			float fFadeLevel = pSprite_Controller.GetFadeLevel();

			// Set fading for quad arrays.
			for (i = 0; i < pListQuads.Size(); i++)
			{
				PhantomQuadArrayMeshRenderable pQuadArray = pListQuads.At(i);
				Color32 pColor = pQuadArray.Color;
				// The controller fade level in 0..1 maps to alpha 0..255; values outside that
				// range wrap in the byte cast.
				pColor.a = (byte)(fFadeLevel * 255.0f);
				pQuadArray.Color = pColor;
			}

			for (i = 0; i < pSpriteList_PayboxesUnder.Size(); i++)
			{
				PhantomSprite pSprite = pSpriteList_PayboxesUnder.At(i);
				pSprite.SetFadeLevel(fFadeLevel);
				pSprite.Update();
			}

			for (i = 0; i < pSpriteList_Payboxes.Size(); i++)
			{
				PhantomSprite pSprite = pSpriteList_Payboxes.At(i);
				pSprite.SetFadeLevel(fFadeLevel);
				pSprite.Update();
			}

			for (i = 0; i < pSpriteList_HighlighterLines.Size(); i++)
			{
				PhantomSprite pSprite = pSpriteList_HighlighterLines.At(i);
				pSprite.SetFadeLevel(fFadeLevel);
				pSprite.Update();
			}

			for (i = 0; i < pSpriteList_HighlighterCorners.Size(); i++)
			{
				PhantomSprite pSprite = pSpriteList_HighlighterCorners.At(i);
				pSprite.SetFadeLevel(fFadeLevel);
				pSprite.Update();
			}
		}

		public override void Draw()
		{
			// Rebuilding, if symbol scales changed, comes before the fade and draw so this frame
			// never shows stale geometry.
			CheckPaylineForChanges();
			UpdateHydraActionsQueue();
			pSprite_Controller.Update();

			int i;

			// Setup default scale and offset.
			Vector2 pOffset = Vector2.zero;
			Vector2 pScale = Vector2.one;

			// Only draw as many payline quads as are in the list, starting at the beginning.
			for (i = 0; i < pListQuads.Size(); i++)
			{
				// Setup default scale and offset.
				pOffset = Vector2.zero;
				// Offset and scale are reset for each quad, so without a control sprite each quad
				// draws at identity.
				pScale = Vector2.one;

				// REEL SCALING for paylines.
				if (pControlSprite_ReelScaling != null)
				{
					// Reel Scaling stuff for Paylines
					// Get the scale for the control sprite who's scaling determines how the quad needs to scale.
					pScale.x = pControlSprite_ReelScaling.GetXScale() * pControlSprite_ReelScaling.GetScale();
					pScale.y = pControlSprite_ReelScaling.GetYScale() * pControlSprite_ReelScaling.GetScale();

					// Calculate the position of the mid position of the ControlSprite.
					// NOTE: Mid position of quad ranges from (-1.0f, -1.0f) to (1.0f, 1.0f), so we must convert it.
					Vector2 pQuadPosition = new Vector2(pControlSprite_ReelScaling.GetMidPosition().x,
						-pControlSprite_ReelScaling.GetMidPosition().y);
					// The control sprite midpoint with y flipped, scaled by the quad's screen
					// size, gives quad space. Offset times (1 - scale) keeps the control sprite's
					// centre fixed while the quads scale about it.
					pQuadPosition.Scale(pListQuads[i].ScreenSize);

					// Calculate the Offset that modifies the vertices of the quad.
					pOffset = pQuadPosition - pListQuads[i].Center;
					pOffset.Scale(Vector2.one - pScale);
				}

				// Now that we've calculated the Scale & Offset, let's set them.
				pListQuads[i].Offset = pOffset;
				pListQuads[i].Scale = pScale;

				// Now draw the quad.
				pListQuads[i].Draw();
			}

			for (i = 0; i < pSpriteList_PayboxesUnder.Size(); i++)
			{
				pSpriteList_PayboxesUnder[i].Update();
				pSpriteList_PayboxesUnder[i].Draw();
			}

			for (i = 0; i < pSpriteList_Payboxes.Size(); i++)
			{
				pSpriteList_Payboxes[i].Update();
				pSpriteList_Payboxes[i].Draw();
			}

			for (i = 0; i < pSpriteList_HighlighterLines.Size(); i++)
			{
				pSpriteList_HighlighterLines[i].Update();
				pSpriteList_HighlighterLines[i].Draw();
			}

			for (i = 0; i < pSpriteList_HighlighterCorners.Size(); i++)
			{
				pSpriteList_HighlighterCorners[i].Update();
				pSpriteList_HighlighterCorners[i].Draw();
			}
		}


		/// <summary>
		/// A function that saves off the Payline and the Symbols Screen Widths and Heights.
		/// This is useful since the graphics for Paylines and Win Highlighting are created with their scales in the widths and heights,
		/// and this object cannot detect the changes in widths of the symbol because the payline does not reference HydraReelStrips.
		/// </summary>
		/// <param name="payline"></param>
		public void UpdateHack(WinningLineInfo payline)
		{
			// A payline with no symbol list leaves the previously saved line and scales in place,
			// so change checks keep watching the earlier line.
			if (payline.GetSymbolsInPayline() == null)
			{
				return;
			}
			pSavedWinningLine = payline;
			pList_SavedSymbols = payline.GetSymbolsInPayline();
			// The arrays are indexed in step with pList_SavedSymbols, so CheckPaylineForChanges
			// assumes that list keeps the size it had when the scales were saved.
			pSavedScales = new float[pList_SavedSymbols.Size()][];
			for (int i = 0; i < pList_SavedSymbols.Size(); i++)
			{
				pSavedScales[i] = new float[SCALE_COUNT];
				pSavedScales[i][SCALE_X] = pList_SavedSymbols.At(i).GetRenderTransform().xScale;
				pSavedScales[i][SCALE_Y] = pList_SavedSymbols.At(i).GetRenderTransform().yScale;
				pSavedScales[i][SCALE_GLOBAL] = pList_SavedSymbols.At(i).GetRenderTransform().globalScale;
			}
		}

		/// <summary>
		/// A routine that checks to see if there were any changes to the symbols since the last Win Line they were apart of.
		/// If there exist changes like new symbol heights or scales, then the graphics will recreate based on the difference.
		/// </summary>
		public void CheckPaylineForChanges()
		{
			// In case pList_SavedSymbols has not been created.
			if (pList_SavedSymbols == null)
			{
				return;
			}
			int i;
			bool bNeedResetGraphics = false;
			for (i = 0; i < pList_SavedSymbols.Size(); i++)
			{
				// Exact float comparison is intended: any change at all in a saved symbol's scale,
				// however small, triggers a rebuild.
				if (pSavedScales[i][SCALE_X] != pList_SavedSymbols.At(i).GetRenderTransform().xScale ||
					pSavedScales[i][SCALE_Y] != pList_SavedSymbols.At(i).GetRenderTransform().yScale ||
					pSavedScales[i][SCALE_GLOBAL] != pList_SavedSymbols.At(i).GetRenderTransform().globalScale)
				{
					bNeedResetGraphics = true;
					break;
				}
			}
			if (bNeedResetGraphics)
			{
				// Reset must run before CreatePayline, because CreatePayline only appends to the
				// sprite and quad lists, so skipping it would draw the old graphics alongside the
				// new ones.
				Reset();
				CreatePayline(pSavedWinningLine);
			}
		}

		public virtual void CreateBoxes(WinningLineInfo payline)
		{
			PhantomArrayList<HydraSymbol> pSymbols = payline.GetSymbolsInPayline();
			PhantomColor pColor = payline.payboxColor;

			if (pTexture_Paybox != null && bDisplayPayboxes)
			{
				for (int i = 0; i < payline.winningSymbolCount; i++)
				{
					CreateBox(pSymbols.At(i), pColor);
				}
			}
		}

		public virtual void CreatePayline(WinningLineInfo payline)
		{
			// The scales are saved before the early return below, so a line skipped while scaled
			// out gets rebuilt once its first symbol scales back up.
			UpdateHack(payline);

			if (payline.GetSymbolsInPayline() != null &&payline.GetSymbolsInPayline().Size() > 0)
			{
				// when the reel is scaled out, don't create the payline at all.
				HydraSymbol hs = payline.GetSymbolsInPayline().At(0);
				// Only the first symbol is tested; any of its three scales at or below 0.05 clears
				// all graphics instead of drawing a near-invisible win.
				if (hs.GetRenderTransform().xScale <= 0.05f ||
					hs.GetRenderTransform().yScale <= 0.05f ||
					hs.GetRenderTransform().globalScale <= 0.05f)
				{
					Reset();
					return;
				}
			}

			CreateBoxes(payline);

			// If there are more Payboxes than paylines, Reel Expansion likely occurred, which won't work with the new Payline Mechanism.
			// However it works very well if we designate this scenario for Payboxes Only, making our new payline mechanism very customizable.
			if (bDisplayPaylines)
			{
				if (payline.winningLineType == WinningLineInfo.WinningLineType.Standard && pTexture_Payline != null)
				{
					// Use QuadArray for Standard wins/paylines!
					PhantomQuadArrayMeshRenderable pQuadArrayMesh =
						DrawUtils.GetGameRenderer().GetOrCreateQuadArray(payline, CreatePaylineID(payline),
							CreatePaylineQuadArray);
					if (pQuadArrayMesh != null)
					{
						pListQuads.Add(pQuadArrayMesh);
					}
				}

				// && binds tighter than ||, so bUseCustomHighlighter alone is enough to build the
				// highlight even without textures or payboxes; either way it still requires
				// bDisplayPaylines.
				if (pTexture_HighlighterLine != null && pTexture_HighlighterCorner != null && bDisplayPayboxes || bUseCustomHighlighter)
				{
					// Highlighter
					CreateHighlight(payline);
				}
			}
		}

		protected virtual string CreatePaylineID(WinningLineInfo payline)
		{
			// The shared builder is cleared and reused, so this method is not reentrant; the
			// returned string is a fresh copy.
			_stringBuilder.Length = 0;

			_stringBuilder.Append((m_freeSpinMode) ? "freespin_payline" : "payline_")
				.Append((payline.isBackwardPayline) ? "rev_" : string.Empty)
				.Append(payline.iReelSet)
				.Append("-")
				.Append(payline.paylineIndex)
				.Append("-")
				.Append(payline.winningSymbolCount)
				.Append(" ")
				.Append(bDisplayPayboxes.ToString())
				.Append(" R:")
				.Append(payline.payboxColor.r.ToString())
				.Append(" G:")
				.Append(payline.payboxColor.g.ToString())
				.Append(" B:")
				.Append(payline.payboxColor.b.ToString())
				.Append(" ");

			// Now to add HydraSymbol Width & Height.
			for (int i = 0; i < payline.GetSymbolsInPayline().Size(); i++)
			{
				_stringBuilder.Append("Sym").Append((i + 1).ToString())
					.Append("_w:").Append(payline.GetSymbolsInPayline().At(i).GetSymbolWidth())
					.Append("-")
					.Append("Sym").Append((i + 1).ToString())
					.Append("_h:").Append(payline.GetSymbolsInPayline().At(i).GetSymbolHeight());
				if (i != payline.GetSymbolsInPayline().Size() - 1)
				{
					_stringBuilder.Append("-");
				}
			}

			return _stringBuilder.ToString();
		}

		protected virtual void CreateBox(HydraSymbol pSymbol, PhantomColor color)
		{
			//Bloody hell. Math is Complex based on Aspect Ratio, positioning and scaling of the symbols.
			//Scale X for Graphic
			float fScaleX =
				((pSymbol.GetSymbolWidth() * SCREEN_WIDTH) / fPayboxGraphicWidthPixels) *
					 (pSymbol.GetRenderTransform().xScale * pSymbol.GetRenderTransform().globalScale);

			float fScaleY =
				 (pSymbol.GetSymbolHeight() * SCREEN_HEIGHT / fPayboxGraphicHeightPixels) *
					(pSymbol.GetRenderTransform().yScale * pSymbol.GetRenderTransform().globalScale);


			// Two sprites share one geometry: the untinted under-box is drawn first, and the
			// tinted box over it.
			PhantomSprite pPaybox_Under = new PhantomSprite(pTexture_Paybox);
			pPaybox_Under.SetMidPosition(pSymbol.GetMidPosition());
			pPaybox_Under.SetXScale(fScaleX);
			pPaybox_Under.SetYScale(fScaleY);

			pSpriteList_PayboxesUnder.Add(pPaybox_Under);

			PhantomSprite pPaybox = new PhantomSprite(pTexture_Paybox);
			pPaybox.SetColor(color);
			pPaybox.SetMidPosition(pSymbol.GetMidPosition());
			pPaybox.SetXScale(fScaleX);
			pPaybox.SetYScale(fScaleY);

			pSpriteList_Payboxes.Add(pPaybox);
		}

		protected virtual void CreateHighlight(WinningLineInfo payline)
		{
			int j, w, z;
			bool bCanPlace;

			PhantomArrayList<HydraSymbol> pListSymbols = payline.GetSymbolsInPayline();
			PhantomColor color = payline.payboxColor;

			for (j = 0; j < pListSymbols.Size(); j++)
			{
				if (payline.winningLineType == WinningLineInfo.WinningLineType.Standard)
				{
					// Standard wins only outline the leading winningSymbolCount symbols; other
					// line types outline every symbol in the list.
					if (j >= payline.winningSymbolCount)
					{
						break;
					}
				}
				for (w = 0; w < HydraPaylineRendererEnums.HL_SEGMENT_COUNT; w++)
				{
					bCanPlace = true;
					for (z = 0; z < pListSymbols.Size() && bCanPlace; z++)
					{
						if (j == z)
						{
							continue;
						}
						if (payline.winningLineType == WinningLineInfo.WinningLineType.Standard)
						{
							// The last winning symbol never gets its east-side segments from this
							// check, so the outline stays open where the line leaves the win;
							// breaking here keeps bCanPlace true.
							if (j == payline.winningSymbolCount - 1)
							{
								if (w == HydraPaylineRendererEnums.HL_LINE_E ||
									w == HydraPaylineRendererEnums.HL_CORNER_NE ||
									w == HydraPaylineRendererEnums.HL_CORNER_SE)
								{
									break;
								}
							}
						}
						if (SymbolIsTouchingSymbol(pListSymbols[j], pListSymbols[z], w))
						{
							bCanPlace = false;
							break;
						}
						else
						{
							// A corner is also dropped when a symbol sits beside either of its two
							// adjacent edges, so the border does not cut between neighbouring
							// winning symbols. The literal numbers are the HL_ constants: 0 NW
							// uses N and W, 1 NE uses N and E, 2 SE uses S and E, 3 SW uses S and
							// W.
							switch (w)
							{
							case 0:
								if (SymbolIsTouchingSymbol(pListSymbols[j], pListSymbols[z], 4) ||
									 SymbolIsTouchingSymbol(pListSymbols[j], pListSymbols[z], 7))
								{
									bCanPlace = false;
								}
								break;
							case 1:
								if (SymbolIsTouchingSymbol(pListSymbols[j], pListSymbols[z], 4) ||
									 SymbolIsTouchingSymbol(pListSymbols[j], pListSymbols[z], 5))
								{
									bCanPlace = false;
								}
								break;
							case 2:
								if (SymbolIsTouchingSymbol(pListSymbols[j], pListSymbols[z], 6) ||
									 SymbolIsTouchingSymbol(pListSymbols[j], pListSymbols[z], 5))
								{
									bCanPlace = false;
								}
								break;
							case 3:
								if (SymbolIsTouchingSymbol(pListSymbols[j], pListSymbols[z], 6) ||
									 SymbolIsTouchingSymbol(pListSymbols[j], pListSymbols[z], 7))
								{
									bCanPlace = false;
								}
								break;
							default:
								break;
							}
						}
					}
					if (bCanPlace)
					{
						// Each segment gets its own colour copy so later changes to one sprite's
						// colour are not shared.
						PhantomColor thecolor = new PhantomColor(color.r, color.g, color.b, color.a);
						if (w >= HydraPaylineRendererEnums.HL_LINE_N && w <= HydraPaylineRendererEnums.HL_LINE_W)
						{
							CreateHighlighterLineSegment(pListSymbols[j], w, thecolor);
						}
						else
						{
							CreateHighlighterCornerSegment(pListSymbols[j], w, thecolor);
						}
					}
				}
			}
		}

		protected bool SymbolIsTouchingSymbol(HydraSymbol currentSymbol, HydraSymbol symbolInQuestion, int direction)
		{
			PhantomPoint pMidPosCurrentSymbol = currentSymbol.GetMidPosition();
			PhantomPoint pMidPosSymbol2 = symbolInQuestion.GetMidPosition();

			float fWidth = currentSymbol.GetSymbolWidth();
			float fHeight = currentSymbol.GetSymbolHeight();

			//the reason for the non equal rects is that we do not want to cross over other symbols.

			PhantomRect pRectSym1 = new PhantomRect();
			// Each rect is one symbol-sized cell next to the current symbol in the given
			// direction, with y growing downward (N subtracts). Only the neighbour's midpoint is
			// tested, so a neighbour of a different size is judged by its centre alone.
			switch (direction)
			{
			case HydraPaylineRendererEnums.HL_CORNER_NW:
				pRectSym1 = new PhantomRect(pMidPosCurrentSymbol.x - (fWidth + fWidth / 2f), pMidPosCurrentSymbol.y - (fHeight + fHeight / 2f), fWidth, fHeight);
				break;
			case HydraPaylineRendererEnums.HL_CORNER_NE:
				pRectSym1 = new PhantomRect(pMidPosCurrentSymbol.x + fWidth / 2f, pMidPosCurrentSymbol.y - (fHeight + fHeight / 2f), fWidth, fHeight);
				break;
			case HydraPaylineRendererEnums.HL_CORNER_SE:
				pRectSym1 = new PhantomRect(pMidPosCurrentSymbol.x + fWidth / 2f, pMidPosCurrentSymbol.y + fHeight / 2f, fWidth, fHeight);
				break;
			case HydraPaylineRendererEnums.HL_CORNER_SW:
				pRectSym1 = new PhantomRect(pMidPosCurrentSymbol.x - (fWidth + fWidth / 2f), pMidPosCurrentSymbol.y + fHeight / 2f, fWidth, fHeight);
				break;
			case HydraPaylineRendererEnums.HL_LINE_N:
				pRectSym1 = new PhantomRect(pMidPosCurrentSymbol.x - fWidth / 2f, pMidPosCurrentSymbol.y - (fHeight + fHeight / 2f), fWidth, fHeight);
				break;
			case HydraPaylineRendererEnums.HL_LINE_E:
				pRectSym1 = new PhantomRect(pMidPosCurrentSymbol.x + fWidth / 2f, pMidPosCurrentSymbol.y - fHeight / 2f, fWidth, fHeight);
				break;
			case HydraPaylineRendererEnums.HL_LINE_S:
				pRectSym1 = new PhantomRect(pMidPosCurrentSymbol.x - fWidth / 2f, pMidPosCurrentSymbol.y + fHeight / 2f, fWidth, fHeight);
				break;
			case HydraPaylineRendererEnums.HL_LINE_W:
				pRectSym1 = new PhantomRect(pMidPosCurrentSymbol.x - (fWidth + fWidth / 2f), pMidPosCurrentSymbol.y - fHeight / 2f, fWidth, fHeight);
				break;
			default:
				break;
			}

			// An unknown direction leaves the default rect, so the result then depends only on
			// what an empty PhantomRect contains.
			return pRectSym1.Contains(pMidPosSymbol2);
		}

		/// <summary>
		/// Creates a highlighter and adds it to the list of lines.
		/// </summary>
		/// <param name="symbol"></param>
		/// <param name="direction"></param>
		/// <param name="color"></param>
		protected virtual void CreateHighlighterLineSegment(HydraSymbol symbol, int direction, PhantomColor color)
		{
			PhantomSprite pHighlighterLine = new PhantomSprite(pTexture_HighlighterLine);
			pHighlighterLine.SetColor(color);

			// Thickness is the line graphic's height scaled to the requested pixels. Example: 32 /
			// 12 ≈ 2.67.
			pHighlighterLine.SetYScale(fHighlighterThicknessPixels / fHighlightLineGraphicHeightPixels);

			float fOffset = 0.0f;

			float fSymbolWidthOrHeightPixels = 0.0f;
			float fOffsetAdjustment = 0.0f;

			if (direction == HydraPaylineRendererEnums.HL_LINE_N || direction == HydraPaylineRendererEnums.HL_LINE_S)
			{
				// North and south lines span the symbol's width; east and west lines are rotated,
				// so their length comes from the height.
				pHighlighterLine.SetXScale(symbol.GetSymbolWidth() * SCREEN_WIDTH / fHighlightLineGraphicWidthPixels);

				fSymbolWidthOrHeightPixels = symbol.GetSymbolHeight() * SCREEN_HEIGHT;
				// The line sits half a symbol out from the centre plus a few pixels scaled by
				// symbol-to-paybox size, so it clears the paybox edge. Example: 0.2 * 720 = 144
				// px, and 3 / 720 * (144 / 112) ≈ 0.0054.
				fOffsetAdjustment = (3.0f / SCREEN_HEIGHT) * (fSymbolWidthOrHeightPixels / fPayboxGraphicHeightPixels);
				fOffset = fSymbolWidthOrHeightPixels / 2.0f + fOffsetAdjustment;
			}
			else
			{
				pHighlighterLine.SetXScale(symbol.GetSymbolHeight() * SCREEN_HEIGHT / fHighlightLineGraphicWidthPixels);

				fSymbolWidthOrHeightPixels = symbol.GetSymbolWidth() * SCREEN_WIDTH;
				fOffsetAdjustment = (3.0f / SCREEN_WIDTH) * (fSymbolWidthOrHeightPixels / fPayboxGraphicWidthPixels);
				fOffset = fSymbolWidthOrHeightPixels / 2.0f + fOffsetAdjustment;
			}

			PhantomPoint newMidPos = symbol.GetMidPosition();

			if (direction == HydraPaylineRendererEnums.HL_LINE_N)
			{
				newMidPos.y -= fOffset / SCREEN_HEIGHT;
			}
			else if (direction == HydraPaylineRendererEnums.HL_LINE_E)
			{
				newMidPos.x += fOffset / SCREEN_WIDTH;
				pHighlighterLine.SetRotation(90);
			}
			else if (direction == HydraPaylineRendererEnums.HL_LINE_S)
			{
				newMidPos.y += fOffset / SCREEN_HEIGHT;
				pHighlighterLine.SetRotation(180);
			}
			else if (direction == HydraPaylineRendererEnums.HL_LINE_W)
			{
				newMidPos.x -= fOffset / SCREEN_WIDTH;
				pHighlighterLine.SetRotation(270);
			}

			pHighlighterLine.SetMidPosition(newMidPos);

			pSpriteList_HighlighterLines.Add(pHighlighterLine);
		}

		/// <summary>
		/// Creates a highlighter and adds it to the list of corners.
		/// </summary>
		/// <param name="symbol"></param>
		/// <param name="direction"></param>
		/// <param name="color"></param>
		protected virtual void CreateHighlighterCornerSegment(HydraSymbol symbol, int direction, PhantomColor color)
		{
			PhantomSprite pHighlighterCorner = new PhantomSprite(pTexture_HighlighterCorner);
			pHighlighterCorner.SetColor(color);
			pHighlighterCorner.SetMidPosition(symbol.GetMidPosition());
			// Corners are scaled by the line graphic height, not the corner graphic size, so their
			// thickness matches the line segments.
			pHighlighterCorner.SetScale(fHighlighterThicknessPixels / fHighlightLineGraphicHeightPixels);

			float fOffsetX = 0.0f;
			float fOffsetY = 0.0f;

			float fSymbolWidthOrHeightPixels = 0.0f;
			float fOffsetAdjustment = 0.0f;

			fSymbolWidthOrHeightPixels = symbol.GetSymbolWidth() * SCREEN_WIDTH;
			fOffsetAdjustment = (3.0f / SCREEN_WIDTH) * (fSymbolWidthOrHeightPixels / fPayboxGraphicWidthPixels);
			fOffsetX = fSymbolWidthOrHeightPixels / 2.0f + fOffsetAdjustment;

			fSymbolWidthOrHeightPixels = symbol.GetSymbolHeight() * SCREEN_HEIGHT;
			fOffsetAdjustment = (3.0f / SCREEN_HEIGHT) * (fSymbolWidthOrHeightPixels / fPayboxGraphicHeightPixels);
			fOffsetY = fSymbolWidthOrHeightPixels / 2.0f + fOffsetAdjustment;

			PhantomPoint newMidPos = symbol.GetMidPosition();

			if (direction == HydraPaylineRendererEnums.HL_CORNER_NW)
			{
				newMidPos.x -= fOffsetX / SCREEN_WIDTH;
				newMidPos.y -= fOffsetY / SCREEN_HEIGHT;
			}
			else if (direction == HydraPaylineRendererEnums.HL_CORNER_NE)
			{
				newMidPos.x += fOffsetX / SCREEN_WIDTH;
				newMidPos.y -= fOffsetY / SCREEN_HEIGHT;
				pHighlighterCorner.SetRotation(90);
			}
			else if (direction == HydraPaylineRendererEnums.HL_CORNER_SE)
			{
				newMidPos.x += fOffsetX / SCREEN_WIDTH;
				newMidPos.y += fOffsetY / SCREEN_HEIGHT;
				pHighlighterCorner.SetRotation(180);
			}
			else if (direction == HydraPaylineRendererEnums.HL_CORNER_SW)
			{
				newMidPos.x -= fOffsetX / SCREEN_WIDTH;
				newMidPos.y += fOffsetY / SCREEN_HEIGHT;
				pHighlighterCorner.SetRotation(270);
			}

			pHighlighterCorner.SetMidPosition(newMidPos);

			pSpriteList_HighlighterCorners.Add(pHighlighterCorner);
		}

		public virtual void Reset()
		{
			pSpriteList_Paylines.Clear();
			pRectList_Paylines_A.Clear();
			pRectList_Paylines_B.Clear();
			pSpriteList_PayboxesUnder.Clear();
			pSpriteList_Payboxes.Clear();
			pSpriteList_HighlighterCorners.Clear();
			pSpriteList_HighlighterLines.Clear();

			pListQuads.Clear();
		}

		public virtual void ClearHackVariables()
		{
			pSavedWinningLine = null;
			pList_SavedSymbols = null;
			// After this the saved symbol list is null, so CheckPaylineForChanges returns early
			// until UpdateHack runs again.
			pSavedScales = new float[0][];
		}

		protected float GetLengthOfLineSprite()
		{
			return 20.0f;
		}

		protected PhantomPoint GetMidPosOfLineSprite(PhantomPoint origin, PhantomPoint destination)
		{
			float midPointAlongX = 0.0f;
			float midPointAlongY = 0.0f;

			// This is the plain midpoint, (origin + destination) / 2, on both axes; the y branches
			// only order the subtraction.
			midPointAlongX = destination.x - (destination.x - origin.x) / 2.0f;

			if (origin.y == destination.y)
			{
				midPointAlongY = destination.y;
			}
			else if (origin.y < destination.y) //going up
			{
				midPointAlongY = destination.y - (destination.y - origin.y) / 2.0f;
			}
			else if (origin.y > destination.y) //going down
			{
				midPointAlongY = origin.y - (origin.y - destination.y) / 2.0f;
			}

			return new PhantomPoint(midPointAlongX, midPointAlongY);
		}

		/// <summary>
		/// Used to get the rotation for the two symbols of a payline.
		/// The third point will give you the ratio between the opposite and the base.
		/// </summary>
		/// <param name="origin"></param>
		/// <param name="destination"></param>
		/// <param name="point3"></param>
		/// <returns></returns>
		protected virtual float GetRotationOfLineSprite(PhantomPoint origin, PhantomPoint destination, PhantomPoint point3)
		{
			float fXDifference = 0.0f;
			float fYDifference = 0.0f;
			float fRatioFromYToX = 0.0f;

			float fRotationDegrees = 0.0f;

			// Calculate the distance between origin and point3 in the x-axis.
			fXDifference = (point3.x - origin.x) * SCREEN_WIDTH;

			// A level line returns 0 before any division, so fXDifference may be zero there; for
			// sloped lines, point3 at the same x as origin divides by zero.
			if (origin.y == destination.y)
			{
				return 0.0f;
			}
			if (origin.y < destination.y) //going up
			{
				fYDifference = (destination.y - point3.y) * SCREEN_HEIGHT;
				fRatioFromYToX = fYDifference / fXDifference;
				fRotationDegrees = Mathf.Atan(fRatioFromYToX) * 180.0f / Mathf.PI;
			}
			else if (origin.y > destination.y) //going down
			{
				fYDifference = (point3.y - destination.y) * SCREEN_HEIGHT;
				fRatioFromYToX = fYDifference / fXDifference;
				fRotationDegrees = Mathf.Atan(fRatioFromYToX) * 180.0f / Mathf.PI * -1.0f;
			}
			return fRotationDegrees;
		}

		/// <summary>
		/// Get the Paylines clipping Rectangles.
		/// </summary>
		/// <param name="origin"></param>
		/// <param name="destination"></param>
		/// <param name="currentSegment"></param>
		/// <param name="symbolList"></param>
		/// <param name="winningSymbolCount"></param>
		/// <param name="toggle"></param>
		/// <returns></returns>
		protected virtual PhantomRect GetClippingRects(PhantomPoint origin, PhantomPoint destination, int currentSegment,
			 PhantomArrayList<HydraSymbol> symbolList, int winningSymbolCount, bool toggle)
		{
			PhantomRect pRect;
			float fA_X = 0.0f, fA_Y = 0.0f, fA_Width = 0.0f, fA_Height = 0.0f;
			float fB_X = 0.0f, fB_Y = 0.0f, fB_Width = 0.0f, fB_Height = 0.0f;
			bool bPaylineIsNotTouchingEdgeOfBox = false;

			float symbolWidth = GetSymbolWidth(symbolList, currentSegment);
			float symbolHeight = GetSymbolHeight(symbolList, currentSegment);

			float nextSymbolWidth = GetSymbolWidth(symbolList, currentSegment + 1);
			float nextSymbolHeight = GetSymbolHeight(symbolList, currentSegment + 1);

			//if it is the last winning symbol, switch to toggle B and give it a full clipping rect.
			if (currentSegment >= winningSymbolCount || pTexture_Paybox == null || !bDisplayPayboxes)
			{
				// make sure to clip the payline for the last box (mini-mode problem)
				pRect = new PhantomRect(origin.x, 0, destination.x - origin.x, 1.0f);
				pRectList_Paylines_A.Add(pRect);

				return pRect;
			}

			// Only segments that lead into another winning box are trimmed by the next box's
			// half-size; the last winning segment runs up to destination.
			if (currentSegment < winningSymbolCount - 1)
			{
				bPaylineIsNotTouchingEdgeOfBox = true;
			}

			//check for values that are approximately equal
			if (Mathf.Approximately(origin.y, destination.y))
			{
				fA_X = origin.x + symbolWidth / 2f;
				fB_X = origin.x + symbolWidth / 2f;
				fA_Y = 0;
				fB_Y = 0;

				// make sure the payline doesnt overlap the box.
				if (bPaylineIsNotTouchingEdgeOfBox)
				{
					fA_Width = destination.x - nextSymbolWidth / 2f - fA_X;
					fB_Width = destination.x - nextSymbolWidth / 2f - fB_X;
				}
				else
				{
					fA_Width = destination.x - fA_X;
					fB_Width = destination.x - fB_X;
				}
				fA_Height = 1.0f;
				fB_Height = 1.0f;
			}
			//going up
			else if (origin.y < destination.y)
			{
				fA_X = 0;
				fA_Y = origin.y + symbolHeight / 2f;
				fA_Width = destination.x - nextSymbolWidth / 2f;
				fA_Height = 1.0f;
				if (bPaylineIsNotTouchingEdgeOfBox)
				{
					fB_X = origin.x + symbolWidth / 2f;
					fB_Y = 0;
					fB_Height = destination.y - nextSymbolHeight / 2f;
					fB_Width = 1.0f;
				}
				else
				{
					fB_X = origin.x + symbolWidth / 2f;
					fB_Y = 0;
					fB_Width = destination.x - fB_X;
					fB_Height = 1.0f;
				}
			}
			//going down
			else if (origin.y > destination.y)
			{
				fA_X = 0;
				fA_Y = 0;
				fA_Width = destination.x - nextSymbolWidth / 2f;
				fA_Height = origin.y - symbolHeight / 2f;
				if (bPaylineIsNotTouchingEdgeOfBox)
				{
					fB_X = origin.x + symbolWidth / 2f;
					fB_Y = destination.y + nextSymbolHeight / 2f;
					fB_Width = 1.0f;
					fB_Height = 1.0f;
				}
				else
				{
					fB_X = origin.x + symbolWidth / 2f;
					fB_Y = 0;
					fB_Width = destination.x - fB_X;
					fB_Height = 1.0f;
				}
			}

			// toggle picks rect A; otherwise rect B is returned. Both are computed on each call.
			if (toggle)
			{
				return new PhantomRect(fA_X, fA_Y, fA_Width, fA_Height);
			}
			else
			{
				return new PhantomRect(fB_X, fB_Y, fB_Width, fB_Height);
			}
		}

		/// <summary>
		/// Returns the symbol width while also calculating the scale.
		/// </summary>
		/// <param name="symbolList"></param>
		/// <param name="iSymbolIndex"></param>
		/// <returns></returns>
		protected virtual float GetSymbolWidth(PhantomArrayList<HydraSymbol> symbolList, int iSymbolIndex)
		{
			return (symbolList[iSymbolIndex].GetSymbolWidth() *
					  symbolList[iSymbolIndex].GetRenderTransform().xScale * symbolList[iSymbolIndex].GetRenderTransform().globalScale);
		}

		/// <summary>
		/// Returns the symbol height while also calculating the scale.
		/// </summary>
		/// <param name="symbolList"></param>
		/// <param name="iSymbolIndex"></param>
		/// <returns></returns>
		protected virtual float GetSymbolHeight(PhantomArrayList<HydraSymbol> symbolList, int iSymbolIndex)
		{
			return (symbolList[iSymbolIndex].GetSymbolHeight() *
					  symbolList[iSymbolIndex].GetRenderTransform().yScale * symbolList[iSymbolIndex].GetRenderTransform().globalScale);
		}

		protected void AddSegment(PhantomArrayList<PhantomArrayList<PhantomPoint>> ppPositions, PhantomArrayList<PhantomArrayList<PhantomPoint>> ppExtracts,
			 PhantomTexture pTexture, PhantomPoint midPoint,
			 PhantomRect clipRect, float rotate, float xScale, float yScale)
		{
			PhantomRect pSpriteRect = PhantomUtil.CreateRectFromCenterCoord(midPoint, pTexture.GetWidth(), pTexture.GetHeight());
			// The rect is grown about its centre. Example: w = 20 with xScale 3 gives width 60 and
			// x moved 20 to the left.
			PhantomRect pScaledRect = new PhantomRect(pSpriteRect.x - (pSpriteRect.w * xScale - pSpriteRect.w) / 2, pSpriteRect.y - (pSpriteRect.h * yScale - pSpriteRect.h) / 2,
				 pSpriteRect.w * xScale, pSpriteRect.h * yScale);

			PhantomPoint tl = new PhantomPoint(pScaledRect.x, pScaledRect.y);
			PhantomPoint tr = new PhantomPoint(pScaledRect.x + pScaledRect.w, pScaledRect.y);
			PhantomPoint br = new PhantomPoint(pScaledRect.x + pScaledRect.w, pScaledRect.y + pScaledRect.h); ;
			PhantomPoint bl = new PhantomPoint(pScaledRect.x, pScaledRect.y + pScaledRect.h); ;

			PhantomRect pUVRect = pTexture.uvRect;

			// UVs are flipped vertically (1 - y), and the pairs passed to ClipQuad are ordered to
			// match the vertex order given there.
			PhantomPoint uv_tl = new PhantomPoint(pUVRect.x, 1f - pUVRect.y - pUVRect.h);
			PhantomPoint uv_tr = new PhantomPoint(pUVRect.x, 1f - pUVRect.y);
			PhantomPoint uv_br = new PhantomPoint(pUVRect.x + pUVRect.w, 1f - pUVRect.y);
			PhantomPoint uv_bl = new PhantomPoint(pUVRect.x + pUVRect.w, 1f - pUVRect.y - pUVRect.h);

			if (rotate != 0)
			{
				//Rotate them in Screen Space.
				tl = tl.RotateAroundPointWithAspectRatio(midPoint, rotate * Mathf.PI / 180f, DrawUtils.GetAspectRatio());
				tr = tr.RotateAroundPointWithAspectRatio(midPoint, rotate * Mathf.PI / 180f, DrawUtils.GetAspectRatio());
				br = br.RotateAroundPointWithAspectRatio(midPoint, rotate * Mathf.PI / 180f, DrawUtils.GetAspectRatio());
				bl = bl.RotateAroundPointWithAspectRatio(midPoint, rotate * Mathf.PI / 180f, DrawUtils.GetAspectRatio());
			}

			#region Calculate Clipping
			PhantomArrayList<PhantomPoint> ppNewPosition = new PhantomArrayList<PhantomPoint>();
			PhantomArrayList<PhantomPoint> ppNewExtract = new PhantomArrayList<PhantomPoint>();

			// Clip the Top Left and Bottom Right
			GameRenderer.ClipQuad(tl, tr, br, bl, uv_tr, uv_br, uv_bl, uv_tl, clipRect, ref ppNewPosition, ref ppNewExtract);
			#endregion

			//Add Data if Set.
			if (ppNewPosition.Size() == 4)
			{
				ppPositions.Add(ppNewPosition);
				ppExtracts.Add(ppNewExtract);
			}
		}
	}
}
