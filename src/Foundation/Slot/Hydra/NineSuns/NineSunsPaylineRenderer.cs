/*
 * Draws Nine Suns winning paylines, pay boxes and outline highlights on top of
 * HydraPaylineRenderer. For each winning symbol, CreateBox appends three sprites to three parallel
 * lists: an under box, a coloured box and a darker blinker box. Draw reads the coloured box and
 * blinker box at the same index as each line quad. So every quad index needs a matching entry in
 * both lists. A timer sprite with a dummy action flips the fade direction when its action ends and
 * refades every blinker box. The blinker fade level in turn dims the line quads. CreateHighlight
 * puts edge or corner segments on each open side of the symbols on a line. Reset empties all lists
 * and restores the blink state.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.NineSuns
{
	public class NineSunsPaylineRenderer : HydraPaylineRenderer
	{
		#region Members

		/// <summary>
		/// Used only in CreateBox to shrink pay boxes relative to the symbol's pixel size.
		/// </summary>
		protected float fScreenResolutionMultiplier = 0.625f;
		/// <summary>
		/// At 1.0, line clipping stops exactly at a symbol's left or right edge; larger values clip
		/// further out.
		/// </summary>
		protected float fSymbolLineClippingScale = 1.0f;

		/// <summary>
		/// Never drawn; only its action queue is used, as a repeating timer for the blink.
		/// </summary>
		protected PhantomSprite pSprite_BlinkTimer = new PhantomSprite();
		protected PhantomArrayList< PhantomSprite > pSpriteList_BlinkerBox = new PhantomArrayList< PhantomSprite >();

		/// <summary>
		/// Direction of the next blinker fade: true fades from 0 to 1, false from 1 to 0.
		/// </summary>
		protected bool bBlinkFade = true;

		#endregion

		#region Constructor

		public NineSunsPaylineRenderer( PhantomTexture paylineDrawable, PhantomTexture payboxDrawable ) : base( paylineDrawable, payboxDrawable )
		{
			SetPaylineThickness( 5.0f );
			SetDisplayPayboxes( true );
		}

		#endregion

		#region Accessors

		/// <summary>
		/// All normalized-to-pixel conversions in this class go through the renderer's default
		/// screen size, not the live screen.
		/// </summary>
		protected override float SCREEN_WIDTH { get { return DrawUtils.GetGameRenderer ().DefaultScreenSize.x; } }

		protected override float SCREEN_HEIGHT { get { return DrawUtils.GetGameRenderer ().DefaultScreenSize.y; } }

		#endregion

		#region Blinking

		/// <summary>
		/// Clears each box's queue first so fades don't stack, then starts the new fade at fTime on
		/// every blinker box.
		/// </summary>
		private void PaylineBlinking( float fTime )
		{
			for( int i = 0; i < pSpriteList_BlinkerBox.Size(); i++ )
			{
				pSpriteList_BlinkerBox[ i ].ClearActionsQueue();
				float fStartFade = bBlinkFade ? 0.0f : 1.0f;
				float fEndFade = bBlinkFade ? 1.0f : 0.0f;
				pSpriteList_BlinkerBox[ i ].QueueFade( fTime, fStartFade, fEndFade, 75.0f );
			}
		}

		private void UpdatePlaylineBlinkTimer()
		{
			pSprite_BlinkTimer.Update();

			// When the dummy action has finished, the direction flips before PaylineBlinking runs,
			// so each round reverses the previous fade; the timer is restarted from the current
			// time.
			if( pSprite_BlinkTimer.ActionsComplete() )
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();
				bBlinkFade = !bBlinkFade;
				pSprite_BlinkTimer.ClearActionsQueue();
				pSprite_BlinkTimer.QueueDummyAction( fTime, 250.0f );
				PaylineBlinking( fTime );
			}
		}

		#endregion

		public override void Reset()
		{
			pSpriteList_Paylines.Clear();
			pRectList_Paylines_A.Clear();
			pRectList_Paylines_B.Clear();

			pSpriteList_PayboxesUnder.Clear();
			pSpriteList_Payboxes.Clear();

			pSpriteList_HighlighterCorners.Clear();
			pSpriteList_HighlighterLines.Clear();

			pListQuads.Clear();

			// Next blink after a reset starts with a 0-to-1 fade again.
			bBlinkFade = true;
			pSprite_BlinkTimer.ClearActionsQueue();

			pSpriteList_BlinkerBox.Clear();

			for( int i = 0; i < pSpriteList_BlinkerBox.Size(); i++ )
			{
				pSpriteList_BlinkerBox[ i ].ClearActionsQueue();
			}
		}

		public override void Draw()
		{
			// State is updated first, then layers draw back to front: quads, under boxes, coloured
			// boxes, edge lines, corners and blinker boxes last on top.
			CheckPaylineForChanges();

			UpdateHydraActionsQueue();

			pSprite_Controller.Update();
			UpdatePlaylineBlinkTimer();

			for( int i = 0; i < pListQuads.Size(); i++ )
			{
				UnityEngine.Vector2 offset = UnityEngine.Vector2.zero;
				UnityEngine.Vector2 scale = UnityEngine.Vector2.one;
				// Scales each quad about the reel sprite's mid point rather than the quad's own
				// centre: offset = (origin - centre) * (1 - scale). For example, origin x 500,
				// centre x 400 and scale 0.8 give an offset of 20 toward the origin.
				if( pControlSprite_ReelScaling != null )
				{
					scale = new UnityEngine.Vector2( pControlSprite_ReelScaling.GetXScale() * pControlSprite_ReelScaling.GetScale(), pControlSprite_ReelScaling.GetYScale() * pControlSprite_ReelScaling.GetScale() );
					// The y of the mid position is negated before it is scaled into the quad's
					// screen size.
					UnityEngine.Vector2 modOrigin = new UnityEngine.Vector2( pControlSprite_ReelScaling.GetMidPosition().x, -pControlSprite_ReelScaling.GetMidPosition().y );
					modOrigin.Scale( pListQuads[ i ].ScreenSize );
					offset = modOrigin - pListQuads[ i ].Center;
					offset.Scale( UnityEngine.Vector2.one - scale);
				}
				PhantomColor paylineColor = pSpriteList_Payboxes[i].GetRenderTransform().color;
				// Fade level 0 leaves colour unchanged and level 1 multiplies RGB by 0.75. For
				// example, r 0.8 at full fade gives 0.8 * 255 * 0.75 = 153. Alpha is never dimmed.
				float multiplier = 1f - 0.25f * pSpriteList_BlinkerBox[i].GetFadeLevel();
				byte red = (byte)(paylineColor.r * 255 * multiplier);
				byte green = (byte)(paylineColor.g * 255 * multiplier);
				byte blue = (byte)(paylineColor.b * 255 * multiplier);
				byte alpha = (byte)(paylineColor.a * 255);
				pListQuads[i].Color = new UnityEngine.Color32(red, green, blue, alpha);
				
				pListQuads[ i ].Offset = offset;
				pListQuads[ i ].Scale = scale;
				pListQuads[ i ].Draw();
			}

			for( int i = 0; i < pSpriteList_PayboxesUnder.Size(); i++ )
			{
				pSpriteList_PayboxesUnder[ i ].Update();
				pSpriteList_PayboxesUnder[ i ].Draw();
			}

			for( int i = 0; i < pSpriteList_Payboxes.Size(); i++ )
			{
				pSpriteList_Payboxes[ i ].Update();
				pSpriteList_Payboxes[ i ].Draw();
			}

			for( int i = 0; i < pSpriteList_HighlighterLines.Size(); i++ )
			{
				pSpriteList_HighlighterLines[ i ].Update();
				pSpriteList_HighlighterLines[ i ].Draw();
			}

			for( int i = 0; i < pSpriteList_HighlighterCorners.Size(); i++ )
			{
				pSpriteList_HighlighterCorners[ i ].Update();
				pSpriteList_HighlighterCorners[ i ].Draw();
			}

			for( int i = 0; i < pSpriteList_BlinkerBox.Size(); i++ )
			{
				pSpriteList_BlinkerBox[ i ].Update();
				pSpriteList_BlinkerBox[ i ].Draw();
			}
		}

		/// <summary>
		/// Builds a horizontal segment between a symbol's middle and its outer edge. It uses the
		/// first symbol when rightSide is false and the last when it is true. The segment is
		/// clipped against that symbol through GetVertClippingRect. Start and end share the same y,
		/// so GetRotationOfLineSprite returns 0.
		/// </summary>
		private void AddPaylineSymbolWing( PhantomArrayList< PhantomArrayList< PhantomPoint > > ppPositions, PhantomArrayList< PhantomArrayList< PhantomPoint > > ppExtracts, float xScale, float yScale,
			PhantomArrayList< HydraSymbol > symbolList, int winningSymbolCount, bool rightSide )
		{
			int symbolIndex = ( rightSide ? symbolList.Size() - 1 : 0 );
			HydraSymbol symbol = symbolList.At( symbolIndex );
			PhantomPoint winningSymbolEnd = symbol.GetMidPosition();
			PhantomPoint winningSymbolStart = winningSymbolEnd;
			if( rightSide )
			{
				winningSymbolStart.x += symbol.GetSymbolWidth() * 0.5f;
			}
			else
			{
				winningSymbolEnd.x -= symbol.GetSymbolWidth() * 0.5f;
			}
			// Right-side clipping applies only when every symbol in the list is a winning one;
			// otherwise the start is left unclipped.
			HydraSymbol vertexCutoffStart = ( rightSide ? ( winningSymbolCount < symbolList.Size() ? null : symbol ) : null );
			HydraSymbol vertexCutoffEnd = ( !rightSide ? symbol : null );
			PhantomRect clippingRekt = GetVertClippingRect( winningSymbolEnd, winningSymbolStart, vertexCutoffStart, vertexCutoffEnd );

			AddSegment( ppPositions, ppExtracts, pTexture_Payline, GetMidPosOfLineSprite( winningSymbolEnd, winningSymbolStart ),
				clippingRekt, GetRotationOfLineSprite( winningSymbolEnd, winningSymbolStart, winningSymbolStart ), xScale, yScale );
		}

		/// <summary>
		/// Returns a rectangle that limits only x, with y 0 and height 1. The two x values are
		/// ordered ascending first, swapping the clip symbols with them. A start symbol clips to
		/// its right edge and an end symbol to its left edge. For example, a symbol at mid x 0.5
		/// with width 0.2 and scales 1 sets the start to 0.5 + 0.2 * 0.5 = 0.6.
		/// </summary>
		protected PhantomRect GetVertClippingRect( PhantomPoint start, PhantomPoint end, HydraSymbol clipStartToSymbol, HydraSymbol clipEndToSymbol )
		{
			float startXOut = start.x;
			float endXOut = end.x;
			HydraSymbol symbolStart = clipStartToSymbol;
			HydraSymbol symbolEnd = clipEndToSymbol;
			if( startXOut > endXOut )
			{
				startXOut = end.x;
				endXOut = start.x;
				symbolStart = clipEndToSymbol;
				symbolEnd = clipStartToSymbol;
			}
			if( symbolStart != null )
			{
				float symbolHalfWidth = symbolStart.GetSymbolWidth() * symbolStart.GetRenderTransform().xScale * symbolStart.GetRenderTransform().globalScale;
				startXOut = symbolStart.GetMidPosition().x + symbolHalfWidth * 0.5f * fSymbolLineClippingScale;
			}
			if( symbolEnd != null )
			{
				float symbolHalfWidth = symbolEnd.GetSymbolWidth() * symbolEnd.GetRenderTransform().xScale * symbolEnd.GetRenderTransform().globalScale;
				endXOut = symbolEnd.GetMidPosition().x - symbolHalfWidth * 0.5f * fSymbolLineClippingScale;
			}
			return new PhantomRect( startXOut, 0, endXOut - startXOut, 1 );
		}

		protected override void CreateBox( HydraSymbol pSymbol, PhantomColor color )
		{
			// Converts the symbol's normalized size to pixels and shrinks it by 0.625, then
			// divides by the paybox graphic's size. For example, width 0.2 on a 1280 screen gives
			// 160 pixels; over a 200-pixel graphic that is a scale of 0.8, then times the symbol's
			// x scale and global scale.
			float symWidthPixels = ( pSymbol.GetSymbolWidth() * SCREEN_WIDTH * fScreenResolutionMultiplier / fPayboxGraphicWidthPixels ) * pSymbol.GetRenderTransform().xScale * pSymbol.GetRenderTransform().globalScale;
			float symHeightPixels = ( pSymbol.GetSymbolHeight() * SCREEN_HEIGHT * fScreenResolutionMultiplier / fPayboxGraphicHeightPixels ) * pSymbol.GetRenderTransform().yScale * pSymbol.GetRenderTransform().globalScale;
       
			PhantomSprite sprBack = new PhantomSprite( pTexture_Paybox );
			sprBack.SetMidPosition( pSymbol.GetMidPosition() );
			sprBack.SetXScale( symWidthPixels );
			sprBack.SetYScale( symHeightPixels );

			// Under, coloured and blinker sprites are added in the same order for every symbol,
			// which keeps the three lists index-aligned for Draw.
			pSpriteList_PayboxesUnder.Add( sprBack );

			PhantomSprite sprMid = new PhantomSprite( pTexture_Paybox );
			sprMid.SetColor( color );
			sprMid.SetMidPosition( pSymbol.GetMidPosition() );
			sprMid.SetXScale( symWidthPixels );
			sprMid.SetYScale( symHeightPixels );

			pSpriteList_Payboxes.Add( sprMid );

			PhantomSprite sprTop = new PhantomSprite( pTexture_Paybox );
			// Blinker box uses 75% of the line colour's RGB with the same alpha, so it reads
			// darker when faded in.
			sprTop.SetColor( new PhantomColor( color.r * 0.75f,
				color.g * 0.75f,
				color.b * 0.75f,
				color.a ) );
			sprTop.SetMidPosition( pSymbol.GetMidPosition() );
			sprTop.SetXScale( symWidthPixels );
			sprTop.SetYScale( symHeightPixels );
			pSpriteList_BlinkerBox.Add( sprTop );
		}

		/// <summary>
		/// For each symbol on the line, each of the 8 directions is tested. A direction is open
		/// when no other symbol on the line touches it. Directions up to BOTTOM_LEFT are also
		/// closed when another symbol touches either side next to that corner. Open directions 4 to
		/// 7 get an edge line and the others get a corner piece.
		/// </summary>
		protected override void CreateHighlight( WinningLineInfo payline )
		{
			PhantomArrayList< HydraSymbol > lineSymbols = payline.GetSymbolsInPayline();
			PhantomColor color = payline.payboxColor;

			for(int i = 0; i < lineSymbols.Size(); i++)
			{
				// Left-to-right lines only outline the winning symbols, so the scan stops at
				// winningSymbolCount.
				if( payline.winningLineType == WinningLineTypes.LEFT_TO_RIGHT && i >= payline.winningSymbolCount )
				{
					break;
				}
				for( int iDir = 0; iDir < 8; iDir++ )
				{
					// Make sure there's nothing occupying that spot
					bool isOpen = true;
					for( int j = 0; j < lineSymbols.Size() && isOpen; j++ )
					{
						if( i == j )
						{
							continue;
						}
						// For the last winning symbol, right-facing directions end the neighbour
						// scan before any touch test, so those sides are always open. This closes
						// the outline after the win even when a non-winning symbol sits next to
						// it.
						if( payline.winningLineType == WinningLineTypes.LEFT_TO_RIGHT && 
							i == payline.winningSymbolCount - 1 &&
							( iDir == HydraSymbol.DIRECTION_RIGHT ||
							iDir == HydraSymbol.DIRECTION_TOP_RIGHT ||
							iDir == HydraSymbol.DIRECTION_BOTTOM_RIGHT ) )
						{
							break;
						}
						if( SymbolIsTouchingSymbol( lineSymbols[i], lineSymbols[j], iDir ) )
						{
							isOpen = false;
						}
						else if( iDir <= HydraSymbol.DIRECTION_BOTTOM_LEFT )
						{
							switch( iDir )
							{
							case HydraSymbol.DIRECTION_TOP_LEFT:
								if( SymbolIsTouchingSymbol( lineSymbols[i], lineSymbols[j], HydraSymbol.DIRECTION_TOP ) || 
									SymbolIsTouchingSymbol( lineSymbols[i], lineSymbols[j], HydraSymbol.DIRECTION_LEFT ) )
								{
									isOpen = false;
								}
								break;
							case HydraSymbol.DIRECTION_TOP_RIGHT:
								if( SymbolIsTouchingSymbol( lineSymbols[i], lineSymbols[j], HydraSymbol.DIRECTION_TOP ) || 
									SymbolIsTouchingSymbol( lineSymbols[i], lineSymbols[j], HydraSymbol.DIRECTION_RIGHT ) )
								{
									isOpen = false;
								}
								break;
							case HydraSymbol.DIRECTION_BOTTOM_RIGHT:
								if( SymbolIsTouchingSymbol( lineSymbols[i], lineSymbols[j], HydraSymbol.DIRECTION_BOTTOM ) || 
									SymbolIsTouchingSymbol( lineSymbols[i], lineSymbols[j], HydraSymbol.DIRECTION_RIGHT ) )
								{
									isOpen = false;
								}
								break;
							case HydraSymbol.DIRECTION_BOTTOM_LEFT:
								if( SymbolIsTouchingSymbol( lineSymbols[i], lineSymbols[j], HydraSymbol.DIRECTION_BOTTOM ) || 
									SymbolIsTouchingSymbol( lineSymbols[i], lineSymbols[j], HydraSymbol.DIRECTION_LEFT ) )
								{
									isOpen = false;
								}
								break;
							}
						}
					}

					if( isOpen )
					{
						PhantomColor symbolColor = new PhantomColor( color.r,
							color.g,
							color.b,
							color.a );
						if( iDir >= 4 && iDir <= 7 )
						{
							CreateHighlighterLineSegment( lineSymbols[i], iDir, symbolColor );
						}
						else
						{
							CreateHighlighterCornerSegment( lineSymbols[i], iDir, symbolColor );
						}
					}
				}
			}
		}

		/// <summary>
		/// The edge line's y scale sets its thickness. Its length follows the symbol width for top
		/// and bottom edges, or the symbol height for left and right edges. It sits half the symbol
		/// dimension plus a small gap from the symbol's middle. For example, height 0.25 on a
		/// 720-pixel screen is 180 pixels, so a top line sits about 90 pixels, or 0.125 normalized,
		/// above the middle.
		/// </summary>
		protected override void CreateHighlighterLineSegment( HydraSymbol symbol, int direction, PhantomColor color )
		{
			PhantomSprite sprite = new PhantomSprite( pTexture_HighlighterLine );
			sprite.SetColor( color );
			sprite.SetYScale( fHighlighterThicknessPixels / fHighlightLineGraphicHeightPixels );
			float teleportDist = 0.0f;
			float symbolDimension = 0.0f;
			float gapDist = 0.0f;
			if( direction == HydraSymbol.DIRECTION_TOP || direction == HydraSymbol.DIRECTION_BOTTOM )
			{
				sprite.SetXScale( symbol.GetSymbolWidth() * SCREEN_WIDTH / fHighlightLineGraphicWidthPixels );
				symbolDimension = symbol.GetSymbolHeight() * SCREEN_HEIGHT;
				gapDist = ( 3.0f / SCREEN_HEIGHT ) * ( symbolDimension / fPayboxGraphicHeightPixels );
				teleportDist = ( symbolDimension ) / 2.0f + gapDist;
			}
			else
			{
				sprite.SetXScale( symbol.GetSymbolHeight() * SCREEN_HEIGHT / fHighlightLineGraphicWidthPixels );
				symbolDimension = symbol.GetSymbolWidth() * SCREEN_WIDTH;
				gapDist = ( 3.0f / SCREEN_WIDTH ) * ( symbolDimension / fPayboxGraphicWidthPixels );
				teleportDist = ( symbolDimension ) / 2.0f + gapDist;
			}
			PhantomPoint lineMidPos = symbol.GetMidPosition();
			switch( direction )
			{
			case HydraSymbol.DIRECTION_TOP:
				// Top subtracts from y and bottom adds, so y grows downward in these normalized
				// coordinates.
				lineMidPos.y -= teleportDist / SCREEN_HEIGHT;
				break;
			case HydraSymbol.DIRECTION_RIGHT:
				lineMidPos.x += teleportDist / SCREEN_WIDTH;
				// One line graphic serves all four sides by rotating it 0, 90, 180 or 270 degrees.
				sprite.SetRotation( 90f );
				break;
			case HydraSymbol.DIRECTION_BOTTOM:
				lineMidPos.y += teleportDist / SCREEN_HEIGHT;
				sprite.SetRotation( 180f );
				break;
			case HydraSymbol.DIRECTION_LEFT:
				lineMidPos.x -= teleportDist / SCREEN_WIDTH;
				sprite.SetRotation( 270f );
				break;
			}
			sprite.SetMidPosition( lineMidPos );
			pSpriteList_HighlighterLines.Add( sprite );
		}

		/// <summary>
		/// Moves a corner piece diagonally by half the symbol width in x and half its height in y,
		/// each plus a gap. It is rotated 0, 90, 180 or 270 degrees so one graphic serves all four
		/// corners.
		/// </summary>
		protected override void CreateHighlighterCornerSegment( HydraSymbol symbol, int direction, PhantomColor color )
		{
			PhantomSprite sprite = new PhantomSprite( pTexture_HighlighterCorner );
			sprite.SetColor( color );
			sprite.SetMidPosition( symbol.GetMidPosition() );
			sprite.SetScale( fHighlighterThicknessPixels / fHighlightLineGraphicHeightPixels );
			float teleportDistX = 0.0f;
			float teleportDistY = 0.0f;
			float symbolDimension = 0.0f;
			float gapDist = 0.0f;

			symbolDimension = symbol.GetSymbolWidth() * SCREEN_WIDTH;
			gapDist = ( 3.0f / SCREEN_WIDTH ) * ( symbolDimension / fPayboxGraphicWidthPixels );
			teleportDistX = ( symbolDimension ) / 2.0f + gapDist;

			symbolDimension = symbol.GetSymbolHeight() * SCREEN_HEIGHT;
			gapDist = ( 3.0f / SCREEN_HEIGHT ) * ( symbolDimension / fPayboxGraphicHeightPixels );
			teleportDistY = ( symbolDimension ) / 2.0f + gapDist;
			
			PhantomPoint cornerMidPos = symbol.GetMidPosition();
			switch( direction )
			{
			case HydraSymbol.DIRECTION_TOP_LEFT:
				cornerMidPos.x -= teleportDistX / SCREEN_WIDTH;
				cornerMidPos.y -= teleportDistY / SCREEN_HEIGHT;
				break;
			case HydraSymbol.DIRECTION_TOP_RIGHT:
				cornerMidPos.x += teleportDistX / SCREEN_WIDTH;
				cornerMidPos.y -= teleportDistY / SCREEN_HEIGHT;
				sprite.SetRotation( 90f );
				break;
			case HydraSymbol.DIRECTION_BOTTOM_RIGHT:
				cornerMidPos.x += teleportDistX / SCREEN_WIDTH;
				cornerMidPos.y += teleportDistY / SCREEN_HEIGHT;
				sprite.SetRotation( 180f );
				break;
			case HydraSymbol.DIRECTION_BOTTOM_LEFT:
				cornerMidPos.x -= teleportDistX / SCREEN_WIDTH;
				cornerMidPos.y += teleportDistY / SCREEN_HEIGHT;
				sprite.SetRotation( 270f );
				break;
			}
			sprite.SetMidPosition( cornerMidPos );
			pSpriteList_HighlighterCorners.Add( sprite );
		}

		/// <summary>
		/// Returns degrees from the arctangent of vertical pixels over horizontal pixels, measured
		/// between origin, destination and point3. Level lines give 0. When origin.y is greater
		/// than destination.y, the angle is negated. For example, dx 0.1 on 1280 is 128 pixels and
		/// dy 0.1 on 720 is 72 pixels, so atan(0.5625) gives about 29.4 degrees.
		/// </summary>
		protected override float GetRotationOfLineSprite( PhantomPoint origin, PhantomPoint destination, PhantomPoint point3 )
		{
			float adjacentLength;
			float oppositeLength = 0.0f;
			float rawAngle = 0.0f;
			float angle = 0.0f;

			// hasn't been rotated, stop processing here
			adjacentLength = ( ( point3.x - origin.x ) * SCREEN_WIDTH );

			if( origin.y == destination.y )
			{
				return 0.0f;
			}

			if( origin.y < destination.y )
			{
				oppositeLength = ( ( destination.y - point3.y ) * SCREEN_HEIGHT );
				rawAngle = oppositeLength / adjacentLength;
				angle = UnityEngine.Mathf.Atan( rawAngle ) * 180.0f / UnityEngine.Mathf.PI;
			}
			else if( origin.y > destination.y )
			{
				oppositeLength = ( ( point3.y - destination.y ) * SCREEN_HEIGHT );
				rawAngle = oppositeLength / adjacentLength;
				angle = UnityEngine.Mathf.Atan( rawAngle ) * 180.0f / UnityEngine.Mathf.PI;
				angle *= -1.0f;
			}

			return angle;
		}
	}
}
