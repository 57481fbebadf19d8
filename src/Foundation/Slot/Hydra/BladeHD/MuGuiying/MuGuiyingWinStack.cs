/*
 * Drives this game's extra winstack graphics on top of the NewWinstack base: per-symbol mini
 * backgrounds for standard lines, one static background for combination pays, a count-and-symbol
 * readout for scatter pays, and a bonus guarantee banner. Each shown winning line arrives as a
 * SlotEvent in HandleShowWinningLine. That method hides the custom sprites, lets the base class
 * handle the line, then shows only the sprites that fit the line type. CurrentReelSet (0 or 1)
 * selects one of two static background textures. AddScatterPayCombinationSprites must supply the
 * scatter sprites and positions before a scatter line is shown. Update and Draw step every custom
 * sprite around the base calls.
 */
#region Using Statements


#endregion

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MuGuiying
{
    /// <summary>
    /// Hydra Blade HD specific implementation of the NewWinstack class
    /// </summary>
    public class MuGuiyingWinStack : NewWinstack
    {
        #region Private Members

        /// <summary>
        /// Two static backgrounds indexed by reel set: entry 0 holds texture_BaseGameReelBkg and
        /// entry 1 holds texture_FreeGameReelBkg, so a reel set value other than 0 or 1 would index
        /// out of range.
        /// </summary>
        private PhantomTexture[] _textures_StaticSymbolBkg;
        private PhantomSprite _sprite_ScatterPayCombinationText;
        private PhantomSprite _sprite_ScatterPayCombinationLetter_X;
        private PhantomSprite _sprite_ScatterPayCombinationFont;
        private PhantomSprite _sprite_ScatterPayCombinationMiniSymbol;
        /// <summary>
        /// Hidden at the start of every shown line, and faded to full only when a BONUS line is
        /// shown while the guarantee flag is set.
        /// </summary>
        private PhantomSprite _sprite_BonusGuarantee_WinStackBanner;
        /// <summary>
        /// Five backgrounds, one per winning symbol slot of a standard line; slot 0 keeps its
        /// constructor position and the others are laid out relative to it.
        /// </summary>
        private PhantomSprite[] _sprites_MiniSymbolsBackground;
        /// <summary>
        /// One combination-pay background per reel set, both placed at coordinate 40;
        /// HandleShowWinningLine shows only the one at CurrentReelSet.
        /// </summary>
        private PhantomSprite[] _sprites_MiniSymbolsBackgroundForCombinationPays;
        private PhantomRect _rect_MiniSymbolOrigin;
        private PhantomRect _rect_SingleDigitFreeGameCombinationNumber;
        private PhantomRect _rect_DoubleDigitFreeGameCombinationNumber;
        /// <summary>
        /// Set by AddScatterPayCombinationSprites from coordinate 3; the scatter mini symbol is
        /// centred here.
        /// </summary>
        private PhantomPoint _point_FreeGameMiniSymbol;
        private PhantomPoint _point_SingleDigitFreeGameCombinationNumber;
        private PhantomPoint _point_DoubleDigitFreeGameCombinationNumber;
        private PhantomPoint _point_SingleDigitCombinationText;
        private PhantomPoint _point_DoubleDigitCombinationText;
        private int _iCurrentReelSet;
        private bool _bIsBonusGuaranteeTriggered;
        /// <summary>
        /// Scale applied to every mini symbol and mini background sprite.
        /// </summary>
        private float _fMiniSymbolScale = 0.28f;
        /// <summary>
        /// Horizontal spacing multiplier: neighbouring backgrounds are placed 1.1 times the origin
        /// rect width apart.
        /// </summary>
        private float _fMiniSymbolSpacingFactor = 1.1f;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor which creates the speciifc winstack type
        /// 
        /// </summary>
        public MuGuiyingWinStack(MuGuiyingAssetMap assetMap, HydraBladeAssetMapHD pAssetMap_Blade,
            IWinstackAssets winAssets, bool bShowAsCash = true)
            : base(winAssets, bShowAsCash)
        {
            // Coordinate indices for the five mini background slots; entry i gives the initial
            // centre of background i, so this array must be at least as long as the background
            // array.
            int[] iAssetIndices = {3, 4, 5, 6, 7};

            // Set the static symbol background asset pointers
            _textures_StaticSymbolBkg = new PhantomTexture[]
            {
                assetMap.texture_BaseGameReelBkg,
                assetMap.texture_FreeGameReelBkg
            };

            // Init winstack specific mini symbol variables
            _sprites_MiniSymbolsBackground = new PhantomSprite[5];
            for( int i = 0; i < _sprites_MiniSymbolsBackground.Length; i++ )
            {
                _sprites_MiniSymbolsBackground[i] = new PhantomSprite();
                _sprites_MiniSymbolsBackground[i].SetMidPosition( assetMap.Coords.GetMidPoint( iAssetIndices[i] ) );
                _sprites_MiniSymbolsBackground[i].SetScale( _fMiniSymbolScale );
            }

            // Its width is the step PopulateMiniSymbolBackground uses to place the backgrounds
            // side by side.
            _rect_MiniSymbolOrigin = winAssets.GetWinstackMiniSymbolOriginRect();

            // Placeholder sprites, so Update, Draw and the fade helpers can run before
            // AddScatterPayCombinationSprites replaces them with textured and font sprites.
            _sprite_ScatterPayCombinationText = new PhantomSprite();
            _sprite_ScatterPayCombinationLetter_X = new PhantomSprite();
            _sprite_ScatterPayCombinationFont = new PhantomSprite();
            _sprite_ScatterPayCombinationMiniSymbol = new PhantomSprite();

            _sprites_MiniSymbolsBackgroundForCombinationPays = new PhantomSprite[2];
            for (int i = 0; i < 2; i++ )
            {
                // Index i pairs each sprite with texture i, so entry 0 uses the base-game texture
                // and entry 1 the free-game texture; both start at fade level 0.
                _sprites_MiniSymbolsBackgroundForCombinationPays[i] = PhantomSpriteFactory.CreateTextureSprite(_textures_StaticSymbolBkg[i], assetMap.Coords.GetMidPoint(40), 0.0f);
            }          

            // Starts at fade level 0, so the banner stays hidden until a bonus line needs it.
            _sprite_BonusGuarantee_WinStackBanner = PhantomSpriteFactory.CreateTextureSprite(assetMap.texture_BonusGuaranteeWinStackBanner, assetMap.Coords.GetMidPoint(60), 0.0f);

            _bIsBonusGuaranteeTriggered = false;
        }

        #endregion

        #region Public Methods

        #region Get and Set Properties

        /// <summary>
        /// Used as an index into the two-entry background arrays, so callers must keep it at 0 or
        /// 1.
        /// </summary>
        public int CurrentReelSet
        {
            get { return _iCurrentReelSet; }
            set { _iCurrentReelSet = value; }
        }

        /// <summary>
        /// Write-only; HandleShowWinningLine reads the flag, and ResetBonusGuaranteeWinStackBanner
        /// clears it again.
        /// </summary>
        public bool IsBonusGuaranteeTriggered
        {
            set { _bIsBonusGuaranteeTriggered = value; }
        }

        #endregion

        /// <summary>
        /// Shows the Hydra Blade specific winstack information for the current winning line
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            // The event is treated as a SlotEventShowWinningLine; the line shown is the one at
            // currentShowingIndex in its list of winning lines.
            SlotEventShowWinningLine showWinningLineEvent = e as SlotEventShowWinningLine;
            WinningLineInfo pWinningLine = showWinningLineEvent.winningLines.At(showWinningLineEvent.currentShowingIndex);
                   
            // Check for a valid winning line window
            if( pWinningLine.paylineIndex != -2 )
            {
                // Reached only for lines whose paylineIndex is not -2; for -2 the method returns
                // without touching any sprite or calling the base class.
                PhantomArrayList<HydraSymbol> pWinningSymbols = pWinningLine.GetSymbolsInPayline();

                // The banner is cleared first for every line, so it stays visible only while a
                // qualifying bonus line is on show.
                _sprite_BonusGuarantee_WinStackBanner.SetFadeLevel(0.0f);

                // If necessary, fade out mini symbol backgrounds
                if( ShouldFadeInPaysAndFadeOutLogo )
                {
                    // Fades all five mini backgrounds to full level with no duration;
                    // ResetMiniSymbolsBackground then runs on them whether or not this branch was
                    // taken.
                    FadeMiniSymbolsBackgroundArea(true);
                }

                // Ensure that all mini symbol backgrounds are alpha level 0
                ResetMiniSymbolsBackground();

                /////////////////////////////////////////
                // STANDARD PAYLINES
                /////////////////////////////////////////
                if (pWinningLine.winningLineType == WinningLineTypes.STANDARD)
                {
                    // Only standard lines get per-symbol backgrounds, one for each of the first
                    // winningSymbolCount symbols in payline order.
                    PopulateMiniSymbolBackground(pWinningSymbols, pWinningLine.winningSymbolCount);
                }

                // The banner shows only when both conditions hold; a BONUS line without the flag
                // leaves it hidden from the earlier reset.
                if (pWinningLine.winningLineType == WinningLineTypes.BONUS && _bIsBonusGuaranteeTriggered)
                {
                    _sprite_BonusGuarantee_WinStackBanner.SetFadeLevel(1.0f);
                }

                // The combination backgrounds and scatter sprites are hidden before the base call,
                // so a previous combination or scatter line does not stay on screen; the switch
                // below turns on only what the current line needs.
                FadeCombinationMiniSymbolsBackground(false, 0.0f);

                FadeScatterPayCombinationSprites(false, 0.0f);

                // The base winstack handles the line first; the line-type specific sprites are set
                // after it returns.
                base.HandleShowWinningLine(e);

                switch (pWinningLine.winningLineType)
                {
                    case WinningLineTypes.COMBINATION:
                        // Only winning symbols with index 8 through 14 get the combination
                        // background; any other index leaves it hidden.
                        switch( pWinningLine.GetWinningHydraSymbol().GetIndex() )
                        {
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                            case 14:
                                // The background for the current reel set is shown at full level
                                // and mini symbol scale; the other one stays hidden from the
                                // earlier fade.
                                _sprites_MiniSymbolsBackgroundForCombinationPays[CurrentReelSet].SetFadeLevel(1.0f);
                                _sprites_MiniSymbolsBackgroundForCombinationPays[CurrentReelSet].SetScale(_fMiniSymbolScale);
                                
                                break;
                        }
                        break;
                    case WinningLineTypes.SCATTER:
                        // The winning symbol's animating composition is cloned and used for the
                        // scatter mini symbol, which is centred at the point set by
                        // AddScatterPayCombinationSprites.
                        _sprite_ScatterPayCombinationMiniSymbol.CreateFromAnimatingComposition( pWinningLine.GetWinningHydraSymbol().GetAnimatingComposition().Clone() );
                        _sprite_ScatterPayCombinationMiniSymbol.SetFadeLevel(1.0f);
                        _sprite_ScatterPayCombinationMiniSymbol.SetMidPosition( _point_FreeGameMiniSymbol );
                        _sprite_ScatterPayCombinationMiniSymbol.SetScale( _fMiniSymbolScale );

                        // The base class mini symbol area is faded out with no duration, and the
                        // scatter readout takes its place.
                        FadeMiniSymbolsArea(false, 0.0f);
                            
                        // Display the Scatter Pay stack line information
                        DisplayScatterPayCombinationLineText(pWinningLine);
                    
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Updates the Hydra Blade specific winstack sprites
        /// </summary>
        public override void Update()
        {
            // Custom sprites are updated before base.Update, while the banner is updated after it.
            for (int i = 0; i < _sprites_MiniSymbolsBackground.Length; i++)
            {
                _sprites_MiniSymbolsBackground[i].Update();
            }

            for (int i = 0; i < _sprites_MiniSymbolsBackgroundForCombinationPays.Length; i++)
            {
                _sprites_MiniSymbolsBackgroundForCombinationPays[i].Update();
            }

            _sprite_ScatterPayCombinationText.Update();
            _sprite_ScatterPayCombinationLetter_X.Update();
            _sprite_ScatterPayCombinationFont.Update();
            _sprite_ScatterPayCombinationMiniSymbol.Update();
            
            base.Update();

            _sprite_BonusGuarantee_WinStackBanner.Update();
        }

        /// <summary>
        /// Draws the Hydra Blade specific winstack sprites
        /// </summary>
        public override void Draw()
        {
            // Draw order sets the layering: mini backgrounds and scatter sprites are drawn first,
            // the base winstack over them, and the bonus banner last, above everything else.
            for (int i = 0; i < _sprites_MiniSymbolsBackground.Length; i++)
            {
                _sprites_MiniSymbolsBackground[i].Draw();
            }

            for (int i = 0; i < _sprites_MiniSymbolsBackgroundForCombinationPays.Length; i++)
            {
                _sprites_MiniSymbolsBackgroundForCombinationPays[i].Draw();
            }

            _sprite_ScatterPayCombinationText.Draw();
            _sprite_ScatterPayCombinationLetter_X.Draw();
            _sprite_ScatterPayCombinationFont.Draw();
            _sprite_ScatterPayCombinationMiniSymbol.Draw();

            base.Draw();
            _sprite_BonusGuarantee_WinStackBanner.Draw();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Both SPECIFIC_SYMBOLS and SCATTER lines count as scatter paylines here; the winning
        /// symbol argument is not consulted.
        /// </summary>
        protected override bool IsScatterPayline(WinningLineTypes lineType, HydraSymbol pWinningSymbol)
        {
            return lineType == WinningLineTypes.SPECIFIC_SYMBOLS || lineType == WinningLineTypes.SCATTER;            
        }

        /// <summary>
        /// Populates the Winstack MiniSymbolBackground Area with the correct MiniSymbolBackground Textures
        ///  And adjusts the positions of the backgrounds for multi-symbol winning lines
        /// </summary>
        /// <param name="pSymbols">A list of the symbols in the winning line</param>
        /// <param name="symbolCount">The number of winning symbols in the winning line</param>
        private void PopulateMiniSymbolBackground(PhantomArrayList<HydraSymbol> pSymbols, int symbolCount)
        {
            // Determine if any background adjustments need to be made
            for (int i = 0; i < symbolCount - 1; i++)
            {
                // Inside this loop i + 1 is always less than symbolCount, so the offset is always
                // 1 and background i + 1 goes one step right of background i. symbolCount must not
                // exceed five. Example: origin width 100 gives a step of 110, so with three
                // symbols backgrounds 1 and 2 sit 110 and 220 right of background 0. Background 0
                // never moves, so repeated calls give the same layout.
                int iAdjustedIndex = i + 1 < symbolCount ? 1 : 0;

                // Move the center of the background image over for each remaining winning symbol
                _sprites_MiniSymbolsBackground[i + iAdjustedIndex].SetMidPosition(_sprites_MiniSymbolsBackground[i].GetMidPosition().x + _rect_MiniSymbolOrigin.w * _fMiniSymbolSpacingFactor, _sprites_MiniSymbolsBackground[i].GetMidPosition().y);
            }

            // Update all of the background images
            for (int i = 0; i < symbolCount; i++)
            {
                // Each of the first symbolCount backgrounds gets a fade queued at the current
                // time. Only symbols with index 8 through 14 also get the static background
                // texture for the current reel set.
                int iIndex = pSymbols.At(i).GetIndex();
                _sprites_MiniSymbolsBackground[i].QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1.0f, 0.0f);
                
                switch (iIndex)
                {
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                        // _iCurrentReelSet picks the base-game or free-game texture, and the scale
                        // is applied after the texture is set.
                        _sprites_MiniSymbolsBackground[i].CreateFromPhantomTexture(_textures_StaticSymbolBkg[_iCurrentReelSet]);
                        _sprites_MiniSymbolsBackground[i].SetScale(_fMiniSymbolScale);
                        break;
                    
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Clears all the Winstack MiniSymbolBackgrounds
        /// </summary>
        private void ResetMiniSymbolsBackground()
        {
            // Calls nullPointers on all five backgrounds, not only those used by the previous
            // line.
            for( int i = 0; i < _sprites_MiniSymbolsBackground.Length; i++ )
                _sprites_MiniSymbolsBackground[i].nullPointers();
        }

        private void DisplayScatterPayCombinationLineText(WinningLineInfo winningLine)
        {
            // Set up information that needs to be rendered in the Winstack Regarding Free Game Symbols
            string strFSWinstackStartingLine = null;
            // The number displayed is the line's paylineCombinations count.
            int iTotalCombinations = winningLine.paylineCombinations;

            // Queued actions on the four scatter sprites are cleared before their fade levels and
            // positions are set directly below.
            _sprite_ScatterPayCombinationText.ClearActionsQueue();
            _sprite_ScatterPayCombinationLetter_X.ClearActionsQueue();
            _sprite_ScatterPayCombinationFont.ClearActionsQueue();
            _sprite_ScatterPayCombinationMiniSymbol.ClearActionsQueue();

            _sprite_ScatterPayCombinationLetter_X.SetFadeLevel(1.0f);
            _sprite_ScatterPayCombinationText.SetFadeLevel(1.0f);


            strFSWinstackStartingLine = iTotalCombinations.ToString();
            _sprite_ScatterPayCombinationFont.SetText(strFSWinstackStartingLine);

			// Layout follows the length of the count's text. A count of 7 becomes "7" and uses the
			// single-digit rect width and positions. A count of 12 becomes "12" and uses the
			// double-digit ones, as does any text of two or more characters.
			if( strFSWinstackStartingLine.Length >= 2 )
            {
				// The number is limited to the width of the chosen rect, and the label text sprite
				// is moved to sit with that number.
				_sprite_ScatterPayCombinationFont.SetDrawWithinWidth(_rect_DoubleDigitFreeGameCombinationNumber.w);
                _sprite_ScatterPayCombinationFont.SetMidPosition(_point_DoubleDigitFreeGameCombinationNumber);
                _sprite_ScatterPayCombinationText.SetMidPosition(_point_DoubleDigitCombinationText);
			}
			else
            {
				_sprite_ScatterPayCombinationFont.SetDrawWithinWidth(_rect_SingleDigitFreeGameCombinationNumber.w);
                _sprite_ScatterPayCombinationFont.SetMidPosition(_point_SingleDigitFreeGameCombinationNumber);
                _sprite_ScatterPayCombinationText.SetMidPosition(_point_SingleDigitCombinationText);
            }

            _sprite_ScatterPayCombinationFont.SetFadeLevel(1.0f);
            _sprite_ScatterPayCombinationMiniSymbol.SetFadeLevel(1.0f);
            _sprite_ScatterPayCombinationMiniSymbol.SetMidPosition(_point_FreeGameMiniSymbol);
        }
        #endregion

        /// <summary>
        /// Applies one target level to all five mini backgrounds through the base FadeSprite
        /// helper: true gives 1, false gives 0, over fFadeDuration.
        /// </summary>
        public void FadeMiniSymbolsBackgroundArea( bool bFadeIn, float fFadeDuration = 0.0f )
        {
            float fFadeLevel = bFadeIn ? 1f : 0f;
            for( int i = 0; i < _sprites_MiniSymbolsBackground.Length; i++ )
            {
                FadeSprite( _sprites_MiniSymbolsBackground[i], fFadeLevel, fFadeDuration );
            }
        }

        /// <summary>
        /// Resets the base winstack, then hides the mini backgrounds, the combination backgrounds
        /// and the scatter sprites at once; the bonus banner is not touched.
        /// </summary>
        public void ResetWinStack(bool bFadeInLogo = true)
        {
            Reset(bFadeInLogo);
            FadeMiniSymbolsBackgroundArea(false, 0.0f);
            FadeCombinationMiniSymbolsBackground( false, 0.0f );

            FadeScatterPayCombinationSprites(false, 0f);
        }

        /// <summary>
        /// Fades the base winstack and every custom sprite group in the same direction over the
        /// same duration, so they move together; the banner is again left out.
        /// </summary>
        public void FadeWinStack(bool bFadeIn, float fFadeDuration = 0f)
        {
            Fade(bFadeIn, fFadeDuration);
            FadeMiniSymbolsBackgroundArea(bFadeIn, fFadeDuration);
            FadeCombinationMiniSymbolsBackground( bFadeIn, fFadeDuration );
            FadeScatterPayCombinationSprites(bFadeIn, fFadeDuration);
        }

        /// <summary>
        /// Replaces the placeholder scatter sprites from the constructor and fills in the points
        /// and rects read by the scatter case and DisplayScatterPayCombinationLineText, so it has
        /// to run before a scatter line is shown.
        /// </summary>
        public void AddScatterPayCombinationSprites( MuGuiyingAssetMap assetMap_DH)
        {
            // Rect 45 gives the size of the label text sprite, whose double-digit position also
            // comes from coordinate 45.
            PhantomRect pRectTemp = assetMap_DH.Coords.GetRect(45);

            _point_SingleDigitFreeGameCombinationNumber = assetMap_DH.Coords.GetMidPoint(56);
            _point_DoubleDigitFreeGameCombinationNumber = assetMap_DH.Coords.GetMidPoint(55);

            _point_SingleDigitCombinationText = assetMap_DH.Coords.GetMidPoint(57);
            _point_DoubleDigitCombinationText = assetMap_DH.Coords.GetMidPoint(45);

            _rect_SingleDigitFreeGameCombinationNumber = assetMap_DH.Coords.GetRect(56);
            _rect_DoubleDigitFreeGameCombinationNumber = assetMap_DH.Coords.GetRect(55);

            _sprite_ScatterPayCombinationText = PhantomSpriteFactory.CreateTextureSprite(assetMap_DH.texture_ScatterPayCombinationText, _point_DoubleDigitCombinationText, 0.0f);
            _sprite_ScatterPayCombinationText.SetDesiredDimensions(pRectTemp.w, pRectTemp.h);

            _sprite_ScatterPayCombinationLetter_X = PhantomSpriteFactory.CreateTextureSprite(assetMap_DH.texture_ScatterPayLetter_X, assetMap_DH.Coords.GetMidPoint(54), 0.0f);
            // The font sprite starts with empty text; DisplayScatterPayCombinationLineText sets
            // the count.
            _sprite_ScatterPayCombinationFont = PhantomSpriteFactory.CreateFontSprite(assetMap_DH.font_ScatterPayCombinationFont, _point_DoubleDigitFreeGameCombinationNumber, 0.0f, string.Empty, 1f);

            _point_FreeGameMiniSymbol = assetMap_DH.Coords.GetMidPoint(3);

            // The three replaced sprites start hidden; the mini symbol sprite stays the
            // constructor placeholder until a scatter line builds it.
            _sprite_ScatterPayCombinationText.SetFadeLevel(0.0f);
            _sprite_ScatterPayCombinationLetter_X.SetFadeLevel(0.0f);
            _sprite_ScatterPayCombinationFont.SetFadeLevel(0.0f);
        }

        /// <summary>
        /// All four scatter sprites, the mini symbol included, go to the same level over the same
        /// duration.
        /// </summary>
        public void FadeScatterPayCombinationSprites(bool bFadeIn, float fFadeDuration = 0.0f)
        {
            float fFadeLevel = bFadeIn ? 1f : 0f;
            FadeSprite( _sprite_ScatterPayCombinationText, fFadeLevel, fFadeDuration );
            FadeSprite( _sprite_ScatterPayCombinationLetter_X, fFadeLevel, fFadeDuration );
            FadeSprite( _sprite_ScatterPayCombinationFont, fFadeLevel,  fFadeDuration ); 
            FadeSprite( _sprite_ScatterPayCombinationMiniSymbol, fFadeLevel,  fFadeDuration );
        }

        public void FadeCombinationMiniSymbolsBackground( bool bFadeIn, float fFadeDuration = 0f )
        {
            float fFadeLevel = bFadeIn ? 1f : 0f;
            for( int i = 0; i < _sprites_MiniSymbolsBackgroundForCombinationPays.Length; i++ )
            {
                FadeSprite( _sprites_MiniSymbolsBackgroundForCombinationPays[i], fFadeLevel, fFadeDuration );
            }
        }

        /// <summary>
        /// Hides the banner at once and clears the flag, so later bonus lines do not show it until
        /// IsBonusGuaranteeTriggered is set again.
        /// </summary>
        public void ResetBonusGuaranteeWinStackBanner()
        {
            _sprite_BonusGuarantee_WinStackBanner.SetFadeLevel( 0.0f );
            _bIsBonusGuaranteeTriggered = false;
        }
    }
}
