namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DuanWu
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// This class manages the jackpot, spins, and animations for jackpot text.
    /// </summary>
    public class DuanWuInfoTextManager
    {
        #region Fields
        /// <summary>
        /// <c>_assetMap_DuanWu</c> contains the assets for infotexts, rocket animation and sounds.
        /// </summary>
        private DuanWuAssetMap _assetMap_DuanWu;
        /// <summary>
        /// <c>_sprites_Fonts</c> a 2D array holding the sprites of jackpot values for infotexts.
        /// </summary>
        private PhantomSprite[][] _sprites_Fonts;
        /// <summary>
        /// <c>_sprites_Jackpots</c> a 2D array holding the sprites of jackpot texts.
        /// </summary>
        private PhantomSprite[][] _sprites_Jackpots;
        /// <summary>
        /// <c>_sprite_JackpotParticle</c> an array holding the sprites of jackpot animations.
        /// </summary>
        private PhantomSprite[] _sprite_JackpotParticle;
        /// <summary>
        /// <c>_sprite_RocketCelebrations</c> the rocket animation for jackpot wins.
        /// </summary>
        private PhantomSprite _sprite_RocketCelebrations;
        /// <summary>
        /// <c>_sprite_Sound</c>refers to the PhantomSprite for jackpot win sounds to be attached to.
        /// </summary>
        private PhantomSprite _sprite_Sound;
        /// <summary>
        /// <c>iJackpotPays</c> is the jackpot pays for each jackpot element.
        /// </summary>
        private int[][] iJackpotPays;
        /// <summary>
        /// <c>_iCurrentIndex</c> refers to the current index for jackpot text.
        /// </summary>
        private int _iCurrentIndex;
        /// <summary>
        /// <c>_iCurrentInfoTexts</c> refers to the set of infotexts.
        /// </summary>
        private int _iCurrentInfoTexts;
        /// <summary>
        /// <c>_iSpinsTracker</c> refers to the number of spins.
        /// </summary>
        private int _iSpinsTracker;
        /// <summary>
        /// <c>_ShowAsCash</c> is a boolean to indicate whether to display the number as pennies or cash.
        /// </summary>
        private bool _ShowAsCash;
        /// <summary>
        /// <c>bInfoTextActive</c> is a boolean to indicate for when jackpot text is active in animation.
        /// </summary>
        private bool _bInfoTextActive;
        /// <summary>
        /// <c>_bDoingFreeSpins</c> is a boolean to indicate if free spins are in play.
        /// </summary>
        private bool _bDoingFreeSpins;
        /// <summary>
        /// <c>TotalBetAmount</c> is the bet amount for free spins.
        /// </summary>
        private long _TotalBetAmount;
        /// <summary>
        /// <c>BetPerLine</c> is the bet amount for regular spins and free spins.
        /// </summary>
        private long _lBetPerLine;
        #endregion

        /// <summary>
        /// Constructor for the class DuanWuInfoTextManager
        /// </summary>
        /// <param name="ShowAsCash">whether to display new info font</param>
        /// <param name="assetMap">assetmap containing assets for info text and animations</param>
        public DuanWuInfoTextManager(bool ShowAsCash, DuanWuAssetMap assetMap)
        {
            this._ShowAsCash = ShowAsCash;
            this._assetMap_DuanWu = assetMap;              
            this.InitDeclareVariable();
        }

        /// <summary>
        /// Gets and sets total bet amount used in free spins when free spins is active.
        /// </summary>
        public long TotalBetAmount
        {
            get
            {
                return this._TotalBetAmount;
            }

            set
            {                
                this._TotalBetAmount = value;
                for (int i = 0; i < this._sprites_Fonts.Length; i++)
                {
                    if (this._sprites_Fonts[i] != null)
                        for (int j = 0; j < this._sprites_Fonts[i].Length; j++)
                        {
                            if (this._sprites_Fonts[i][j] != null)
                            {
                                // Amounts are rebuilt from iJackpotPays times BetPerLine, not from
                                // the new total bet. For example, a pay of 50 with BetPerLine 20
                                // shows 1000 pennies. SetPaysForFonts and InitPhantomSprites must
                                // run before this setter, or the arrays are null or empty.
                                this._sprites_Fonts[i][j].SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.iJackpotPays[i][j] * this.BetPerLine, true, this.BetPerLine >= 100, false, 1, _ShowAsCash));
                            }
                        }	                    
                }

            }
        }

        /// <summary>
        /// Gets and sets bet amount used in regular spins.
        /// </summary>
        public long BetPerLine
        {
            get { return this._lBetPerLine; }
            set { this._lBetPerLine = value; }
        }

        /// <summary>
        /// Gets and sets whether free spins are in play.
        /// </summary>
        public bool DoingFreeSpins
        {
            get { return this._bDoingFreeSpins; }
            set { this._bDoingFreeSpins = value; }
        }

        #region Methods
        /// <summary>
        /// This method initializes all the variables in this class.
        /// </summary>
        private void InitDeclareVariable()
        {
            this._sprites_Fonts = new PhantomSprite[2][];
            this._sprites_Jackpots = new PhantomSprite[2][];
            this._sprite_JackpotParticle = new PhantomSprite[4];
            this._sprite_RocketCelebrations = new PhantomSprite();
            this._sprite_Sound = new PhantomSprite();
            this._iCurrentIndex = 0;
            this._iCurrentInfoTexts = 0;
            this._iSpinsTracker = 0;
            this._bInfoTextActive = false;
            this._bDoingFreeSpins = false;
            this._TotalBetAmount = 0;
            this._lBetPerLine = 0;
        }

        /// <summary>
        /// This method sets up the initial sprites for this class.
        /// </summary>
        public void InitPhantomSprites()
        {
            // The loop fills exactly four particles, one per jackpot id 20..23.
            for (int i = 0; i < 4; i++)
            {
                this._sprite_JackpotParticle[i] = _assetMap_DuanWu.GetJackpotWinnerAnimation(i);
            }

            this.SetupJackpotSprites(this._sprites_Jackpots, this._sprites_Fonts);

            // Shows the first set at full fade right away, with no fade duration.
            this.QueueFadeInfoText(HydraTime.Time, 1.0f, 0.0f);
            // These four lines must follow SetupJackpotSprites, because they clone the font
            // sprites it creates.
            this._sprite_JackpotParticle[0].GetAEComp().ReplaceLayerWithPhantomSprite(12, _sprites_Fonts[0][0].Clone(), false);
            this._sprite_JackpotParticle[1].GetAEComp().ReplaceLayerWithPhantomSprite(12, _sprites_Fonts[0][1].Clone(), false);
            this._sprite_JackpotParticle[2].GetAEComp().ReplaceLayerWithPhantomSprite(12, _sprites_Fonts[1][0].Clone(), false);
            this._sprite_JackpotParticle[3].GetAEComp().ReplaceLayerWithPhantomSprite(12, _sprites_Fonts[1][1].Clone(), false);
            this._sprite_RocketCelebrations = _assetMap_DuanWu.GetRocketCelebrations();
        }

        /// <summary>
        /// This method sets up the sprites for jackpot texts with the prefixes, jackpot values and jackpot animations.
        /// </summary>
        /// <param name="sprites"> 2D array holding the sprites of jackpot texts.</param>
        /// <param name="sprite_Fonts">2D array holding the sprites of jackpot values for infotexts.</param>
        public void SetupJackpotSprites(PhantomSprite[][] sprites, PhantomSprite[][] sprite_Fonts)
        {
            AnimatingAEComposition infoText;
            string tempString = string.Empty;

            for (int i = 0; i < this._sprites_Jackpots.Length; i++)
            {
                sprites[i] = new PhantomSprite[2];
                sprite_Fonts[i] = new PhantomSprite[2];
                // The inner loop is bounded by the number of sets, 2, which is also the number of
                // sprites per set, so both dimensions stay 2 by 2.
                for (int j = 0; j < this._sprites_Jackpots.Length; j++)
                {
                    var layerID = 0;
                    var layerFont = 0; 
                    if (j == 0)
                    {
                        // The first text of a set is placed at layer 12 and its amount at layer
                        // 14; the second text at layer 11 and its amount at 13.
                        layerID = 12;
                        layerFont = 14;
                    }
                    else
                    {
                        layerID = 11;
                        layerFont = 13;
                    }
                    // Like the TotalBetAmount setter, this multiplies by BetPerLine, as the jackpot
                    // payout does. SetPaysForFonts must be called before this, because
                    // iJackpotPays is never set anywhere else.
                    tempString = HydraUtil.GetFormattedNumberStringFromPennies(this.iJackpotPays[i][j] * this.BetPerLine, true, this.BetPerLine >= 100, false, 1, _ShowAsCash);
                    sprite_Fonts[i][j] = PhantomSpriteFactory.CreateFontSprite(this._assetMap_DuanWu.font_JackpotFont, this._assetMap_DuanWu.coordLoader_DuanWu.GetMidPoint(layerFont), 0f, tempString, this._assetMap_DuanWu.coordLoader_DuanWu.GetRect(11).w);
                    infoText = this._assetMap_DuanWu.aeComps_Progressive_ProgQH59[i][j];
                    sprites[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(infoText, _assetMap_DuanWu.coordLoader_DuanWu.GetMidPoint(layerID), 0f);
                }
            }
        }

        /// <summary>
        /// This method sets up the sprites for jackpot winning texts.
        /// </summary>
        /// <param name="sprites"> 2D array holding the sprites of jackpot </param>
        public void SetupJackpotWinningSprites(PhantomSprite[][] sprites)
        {
            AnimatingAEComposition infoText;
            for (var i = 0; i < this._sprites_Jackpots.Length; i++)
            {
                sprites[i] = new PhantomSprite[2];
                for (int j = 0; j < this._sprites_Jackpots.Length; j++)
                {
                    int layerID = 0;
                    if (j == 0)
                    {
                        layerID = 12;
                    }
                    else
                    {
                        layerID = 11;
                    }
                    infoText = this._assetMap_DuanWu.aeComps_JackpotWinning[i][j];
                    sprites[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(infoText, _assetMap_DuanWu.coordLoader_DuanWu.GetMidPoint(layerID), 0f);
                }
            }
        }

        /// <summary>
        /// This method updates the sequential sprite actions and keyframing.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < this._sprites_Jackpots.Length; i++)
            {
                this._assetMap_DuanWu.UpdatesArrayOfSprites(this._sprites_Jackpots[i]);
                this._assetMap_DuanWu.UpdatesArrayOfSprites(this._sprites_Fonts[i]);
            }
            for (int i = 0; i < this._sprite_JackpotParticle.Length; i++)
            {
                this._sprite_JackpotParticle[i].Update();
            }
            this._sprite_RocketCelebrations.Update();
            this._sprite_Sound.Update();
        }

        /// <summary>
        /// This method draws all the sprites for this class during animation.
        /// </summary>
        public void Draw()
        {
            for (int i = 0; i < this._sprites_Jackpots.Length; i++)
            {
                this._assetMap_DuanWu.DrawArraysOfSprites(this._sprites_Jackpots[i]);
            }
            for (int i = 0; i < this._sprites_Jackpots.Length; i++)
            {
                this._assetMap_DuanWu.DrawArraysOfSprites(this._sprites_Fonts[i]);
            }
            for (int i = 0; i < this._sprite_JackpotParticle.Length; i++)
            {
                this._sprite_JackpotParticle[i].Draw();
            }
            this._sprite_RocketCelebrations.Draw();
        }

        /// <summary>
        /// This method keeps track of the spins gone through each win. 
        /// When set number of spins are reached, the set gets reset.
        /// The next set gets started and faded in. 
        /// </summary>
        public void HandleSwitchInfotextSet()
        {
            // The set switches on every third call: the tracker counts 0, 1, 2 and then resets.
            // SetFadeInfoText acts on _iCurrentInfoTexts, so the old set is hidden before the
            // index moves and the new set is shown after.
            if (this._iSpinsTracker == 2)
            {
                this._iSpinsTracker = 0;
                this.SetFadeInfoText(0);
                this.UpdateCurrentInfoTextValues();
                this.SetFadeInfoText(1);
            }
            else
            {
                this._iSpinsTracker++;
            }
        }

        /// <summary>
        /// This method keeps track of the current set of jackpot texts.
        /// </summary>
        private void UpdateCurrentInfoTextValues()
        {
            this._iCurrentInfoTexts++;
            // Wraps around the number of sets, so with 2 sets the index goes 0, 1, 0, and so on.
            if (this._iCurrentInfoTexts == _sprites_Jackpots.Length)
            {
                this._iCurrentInfoTexts = 0;
            }
        }

        /// <summary>
        /// This method queues of sprite camera and sequence animations to make it appear/disappear. 
        /// It also queues the animations for the rocket and jackpot texts as well as jackpot win sounds
        /// for free spins if winning jackpots are triggered.
        /// </summary>
        /// <param name="fTime">start time point</param>
        /// <param name="iWinningJackpot">winning jackpot id</param>
        /// <param name="iWinningline">the winning line id</param>
        /// <param name="isFreeSpin">whether the game is in a free spin</param>
        /// <returns>float duration of the animations</returns>
        public float QueueWinningInfoTexts(float fTime, int iWinningJackpot, int iWinningline, bool isFreeSpin)
        {
            var infoTextIndex = 0;
            float tempfTime = fTime;

            this.QueueFadeInfoText(fTime, 0.0f, 0.0f);           

            // The winning set replaces the cycling set, so the fades on both sides of this line
            // act on different sets: the first hides the set on display, the second shows the set
            // that holds the win.
            this._iCurrentInfoTexts = this.UpdateTheWinningInfoText(iWinningJackpot);

            this.QueueFadeInfoText(fTime, 1f, 0.0f);

            // Jackpot ids run 20 to 23; 20 and 22 use the first sprite of a set and 21 and 23 the
            // second, matching the set mapping in UpdateTheWinningInfoText.
            if (iWinningJackpot == 20 || iWinningJackpot == 22)
            {
                infoTextIndex = 0;
            }
            else
            {
                infoTextIndex = 1;
            }

            this._sprites_Jackpots[this._iCurrentInfoTexts][infoTextIndex].QueueFadeFromCurrent(fTime, 0.0f, 0f);
            this._sprites_Jackpots[this._iCurrentInfoTexts][infoTextIndex].QueueStartAnimation(fTime);

            // Maps the jackpot id 20..23 to a 0..3 index into the particle and sound arrays, e.g.
            // 22 becomes 2. Any id outside 20..23 gives an index outside those arrays.
            var tempindex = iWinningJackpot - 20;
            this.QueueStartAnimationForNewInfoText(fTime, tempindex, this._iCurrentInfoTexts, iWinningline);
            
            if(isFreeSpin)
                this._sprite_Sound.QueuePlaySound(fTime, this._assetMap_DuanWu.samples_JackpotWinnerFreeSpin[tempindex]);
            else
                this._sprite_Sound.QueuePlaySound(fTime, this._assetMap_DuanWu.samples_JackpotWinner[tempindex]);


            // The text stays hidden for one winning animation plus 500 ms, the same span
            // QueueStartAnimationForNewInfoText keeps the particle visible, so the text returns
            // just as the particle fades out.
            fTime = fTime + this._assetMap_DuanWu.aeComps_JackpotWinning[0][0].GetAnimationDuration() + 500;

            this._sprites_Jackpots[this._iCurrentInfoTexts][infoTextIndex].QueueFadeFromCurrent(fTime, 1f, 0.0f);
            this._sprites_Jackpots[this._iCurrentInfoTexts][infoTextIndex].QueueStartAnimation(fTime);
            // Returns only the added span, the animation duration plus 500, not the absolute end
            // time, so callers can chain it after their own timeline.
            return fTime - tempfTime;
        }

        /// <summary>
        /// This method triggers the animation of the rocket gif.
        /// </summary>
        private void PlayRocketParticles()
        {
            if (!this._sprite_RocketCelebrations.GetAEComp().IsAnimating())
            {
                this._sprite_RocketCelebrations.SetFadeLevel(1);
                this._sprite_RocketCelebrations.StartAnimation();
            }
        }

        /// <summary>
        /// This method queues the animations when the winning jackpot is triggered.
        /// </summary>
        /// <param name="fTime">start time point</param>
        /// <param name="_iWinningJackpotID">winning jackpot id</param>
        /// <param name="_iCurrentInfoText">the current set of jackpot texts</param>
        /// <param name="_index">index of winning line</param>
        private void QueueStartAnimationForNewInfoText(float fTime, int _iWinningJackpotID, int _iCurrentInfoText, int _index)
        {
            float valueToAdd = this._assetMap_DuanWu.aeComps_JackpotWinning[0][0].GetAnimationDuration() + 500;
            this._bInfoTextActive = true;

            int textSpriteIndex = 0;

            // Indices 0 and 2 are first sprites of a set, so they fly to the midpoint of layer 12,
            // where the first jackpot text sits; 1 and 3 go to layer 11.
            if (_iWinningJackpotID == 0 || _iWinningJackpotID == 2)
            {
                textSpriteIndex = 12;
            }
            else
            {
                textSpriteIndex = 11;
            }
            
            this.PlayRocketParticles();
            // Hides the particle at once and stops any earlier run, so a repeat win restarts it
            // from its first frame.
            this._sprite_JackpotParticle[_iWinningJackpotID].QueueFade(fTime, this._sprite_JackpotParticle[_iWinningJackpotID].GetFadeLevel(), 0.0f, 0.0f);
            
            this._sprite_JackpotParticle[_iWinningJackpotID].StopAnimation();

            this._iCurrentIndex = _iWinningJackpotID;          
            _iWinningJackpotID = this._iCurrentIndex;

            // Each particle's layer 12 gets a fresh clone of its amount sprite, so the particles
            // show the current amounts, including those set through TotalBetAmount. The order of
            // these four lines matches GetIndexFromArray: particle 0 is [0][0], 1 is [0][1], 2 is
            // [1][0], 3 is [1][1].
            this._sprite_JackpotParticle[0].GetAEComp().ReplaceLayerWithPhantomSprite(12, _sprites_Fonts[0][0].Clone(), false);
            this._sprite_JackpotParticle[1].GetAEComp().ReplaceLayerWithPhantomSprite(12, _sprites_Fonts[0][1].Clone(), false);
            this._sprite_JackpotParticle[2].GetAEComp().ReplaceLayerWithPhantomSprite(12, _sprites_Fonts[1][0].Clone(), false);
            this._sprite_JackpotParticle[3].GetAEComp().ReplaceLayerWithPhantomSprite(12, _sprites_Fonts[1][1].Clone(), false);

            this._sprite_JackpotParticle[this._iCurrentIndex].QueueMove(fTime, this._sprite_JackpotParticle[this._iCurrentIndex].GetMidPosition(), _assetMap_DuanWu.coordLoader_DuanWu.GetMidPoint(textSpriteIndex), 0f);
            this._sprite_JackpotParticle[this._iCurrentIndex].QueueFade(fTime, 0.0f, 1f, 0.0f);
            this._sprite_JackpotParticle[this._iCurrentIndex].QueueStartAnimation(fTime);
            // The woosh plays 5700 ms after the start, a fixed offset that does not follow the
            // duration of the winning animation.
            this._sprite_Sound.QueuePlaySound(fTime + 5700, this._assetMap_DuanWu.sample_QSDW_QuickShot_MiniMinor_OutWoosh);

            fTime = fTime + valueToAdd;
            this._sprite_JackpotParticle[this._iCurrentIndex].QueueFade(fTime, 1f, 0.0f, 0.0f);
            this._sprite_JackpotParticle[this._iCurrentIndex].QueueStopAnimation(fTime);
        }

        /// <summary>
        /// This method queues the camera fading of the sprites for jackpot texts.
        /// </summary>
        /// <param name="fTime">start time point</param>
        /// <param name="fFadeLevel">current fade level</param>
        /// <param name="fFadeDuartion">the duration of fading</param>
        private void QueueFadeInfoText(float fTime, float fFadeLevel, float fFadeDuartion)
        {
            for (int i = 0; i < 2; i++)
            {
                this._sprites_Jackpots[this._iCurrentInfoTexts][i].QueueFadeFromCurrent(fTime, fFadeLevel, fFadeDuartion);
                this._sprites_Jackpots[this._iCurrentInfoTexts][i].QueueStartAnimation(fTime);
                this._sprites_Fonts[this._iCurrentInfoTexts][i].QueueFadeFromCurrent(fTime, fFadeLevel, fFadeDuartion); 
            }
        }

        /// <summary>
        /// This method changes the fading level of the sprites for jackpot texts. 
        /// </summary>
        /// <param name="fFadeLevel">current fade level</param>
        private void SetFadeInfoText(float fFadeLevel)
        {
            for (int i = 0; i < 2; i++)
            {
                this._sprites_Jackpots[this._iCurrentInfoTexts][i].SetFadeLevel(fFadeLevel);
                this._sprites_Jackpots[this._iCurrentInfoTexts][i].StartAnimation();
                this._sprites_Fonts[this._iCurrentInfoTexts][i].SetFadeLevel(fFadeLevel);
            }
        }

        /// <summary>
        /// This method returns the index for fetching assets from an single-dimensional array from 
        /// a 2D array symbol and info text index
        /// </summary>
        /// <param name="iSymbol">the jackpot text index</param>
        /// <param name="iCurrentText">the current set of jackpot texts</param>
        /// <returns>index</returns> 
        private int GetIndexFromArray(int iSymbol, int iCurrentText)
        {
            int index = 0;
            // Flattens the set and position into 0..3, e.g. symbol 1 in set 1 gives 3. Any other
            // input gives 0.
            if (iSymbol == 0 && iCurrentText == 0)
            {
                index = 0;
            }
            if (iSymbol == 1 && iCurrentText == 0)
            {
                index = 1;
            }
            if (iSymbol == 0 && iCurrentText == 1)
            {
                index = 2;
            }
            if (iSymbol == 1 && iCurrentText == 1)
            {
                index = 3;
            }

            return index;
        }

        /// <summary>
        /// This method returns the index for the set of sprites from scatter symbols win count. 
        /// </summary>
        /// <param name="iWinningInfoTextIndex">the winning jackpot index</param>
        /// <returns>index</returns>
        private int UpdateTheWinningInfoText(int iWinningInfoTextIndex)
        {
            int index = 0;

            // Ids 20 and 21 belong to set 0 and ids 22 and 23 to set 1. Any other id falls back to
            // set 0.
            switch (iWinningInfoTextIndex)
            {
                case 20:
                case 21:
                    index = 0;
                    break;
                case 22:
                case 23:
                    index = 1;
                    break;
            }
            return index;
        }

        /// <summary>
        /// This method returns the index for the sprites from number of scatter symbols win count. 
        /// </summary>
        /// <param name="iWinningSymbolCount">number of winning reels</param>
        /// <returns>index</returns>
        private int GetWinningInfoTextIndex(int iWinningSymbolCount)
        {
            switch (iWinningSymbolCount)
            {
                // Counts of 5 or 7 select index 0, and every other count selects index 1.
                case 7:
                case 5:
                    return 0;

                default:
                    return 1;
            }
        }

        /// <summary>
        /// This method sets the jackpot pays for the animations.
        /// </summary>
        /// <param name="iPays">the array of jackpot pays list</param>
        public void SetPaysForFonts(int[][] iPays)
        {
            this.iJackpotPays = iPays;
        }

        /// <summary>
        /// This method resets the current animations when a regular or free spin ends.
        /// </summary>
        public void ResetInfoText()
        {
            // Every set is cleared and hidden first, and then only the current set is shown again
            // at full fade.
            for (int i = 0; i < this._sprites_Jackpots.Length; i++)
            {
                for (int j = 0; j < this._sprites_Jackpots[i].Length; j++)
                {
                    this._sprites_Jackpots[i][j].ClearActionsQueue();
                    this._sprites_Jackpots[i][j].StopAnimation();
                    this._sprites_Jackpots[i][j].SetFadeLevel(0f);
                    
                    this._sprites_Fonts[i][j].ClearActionsQueue();
                    this._sprites_Fonts[i][j].SetFadeLevel(0f);
                }
            }
            this.SetFadeInfoText(1f);

            for (int i = 0; i < this._sprite_JackpotParticle.Length; i++)
            {
                this._sprite_JackpotParticle[i].ClearActionsQueue();
                this._sprite_JackpotParticle[i].StopAnimation();
                this._sprite_JackpotParticle[i].SetFadeLevel(0f);
            }
            // This destroys timers globally, not only those of this class.
            HydraTime.DestroyTimers();

            this._sprite_RocketCelebrations.KillParticles();
            this._sprite_RocketCelebrations.StopAnimation();
            this._sprite_RocketCelebrations.SetFadeLevel(0f);

            this._sprite_Sound.ClearActionsQueue();
            // Indexes both sample arrays by the length of the regular one, so the free-spin array
            // must be at least as long.
            for (int i = 0; i < this._assetMap_DuanWu.samples_JackpotWinner.Length; i++)
            {
                if (this._assetMap_DuanWu.samples_JackpotWinner[i].IsPlaying() || this._assetMap_DuanWu.samples_JackpotWinnerFreeSpin[i].IsPlaying())
                {
                    this._sprite_Sound.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), this._assetMap_DuanWu.samples_JackpotWinner[i]);
                    this._sprite_Sound.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), this._assetMap_DuanWu.samples_JackpotWinnerFreeSpin[i]);
                }
            }

            if (this._assetMap_DuanWu.sample_QSDW_QuickShot_MiniMinor_OutWoosh.IsPlaying())
            {
                this._sprite_Sound.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), this._assetMap_DuanWu.sample_QSDW_QuickShot_MiniMinor_OutWoosh);
            }
        }

        /// <summary>
        /// This method stops the winning jackpot text animation and resets the infotext animation.
        /// </summary>
        public void StopWinnerInfoTextAnimation()
        {
            // Resets only after a winning animation has been queued, so repeated calls do nothing.
            if (this._bInfoTextActive)
            {
                this.ResetInfoText();
                this._bInfoTextActive = false;
            }
        }

        #endregion
    }

    /// <summary>
    /// This class describes the math model for the slot depending on the outcome.
    /// </summary>
    public class DuanWuMathModel : HydraPhantomMathModel
    {
     
        #region Fields
        /// <summary>
        /// <c>_STR_REEL_MAIN</c> refers to the reelset id of the main reelset
        /// </summary>
        private const string _STR_REEL_MAIN = "Main";
        /// <summary>
        /// <c>_STR_REEL_FREE</c> refers to the reelset id of the free spins mode
        /// </summary>
        private const string _STR_REEL_FREE = "Free";
        /// <summary>
        /// <c>_STR_PICK_FEATURE_BINS</c> the pick feature bins specified from the wheel
        /// </summary>
        private const string _STR_PICK_FEATURE_BINS = "PickFeatureBins";
        /// <summary>
        /// <c>_STR_FG_WILD_SCENARIO</c> the wild symbol reelset id of the main reelset
        /// </summary>
        private const string _STR_FG_WILD_SCENARIO = "FGWildScenario";
        /// <summary>
        /// <c>_STR_PICK_SELECTION_A</c> the first reward for the pick feature
        /// </summary>
        private const string _STR_PICK_SELECTION_A = "PickSelectionA";
        /// <summary>
        /// <c>_STR_PICK_SELECTION_B</c> the second reward for the pick feature
        /// </summary>
        private const string _STR_PICK_SELECTION_B = "PickSelectionB";
        /// <summary>
        /// <c>_STR_PICK_SELECTION_C</c> the third reward for the pick feature
        /// </summary>
        private const string _STR_PICK_SELECTION_C = "PickSelectionC";
        /// <summary>
        /// <c>_STR_JACKPOTS</c> refers to the jackpot wins
        /// </summary>
        private const string _STR_JACKPOTS = "Jackpots";
        /// <summary>
        /// <c>_STR_SCATTER_PAY</c> refers to the scatter pays
        /// </summary>
        private const string _STR_SCATTER_PAY = "ScatterPay";
        /// <summary>
        /// <c>_STR_FS_COUNT</c> refers to the number of free spins awarded each trigger. This counter counts each free spins consumed
        /// </summary>
        private const string _STR_FS_COUNT = "FreeSpinCount";
        /// <summary>
        /// <c>_STR_RT_COUNT</c> refers to the number of free spins awarded each retrigger.
        /// </summary>
        private const string _STR_RT_COUNT = "RetriggerCount";
        /// <summary>
        /// <c>_iReplacedReel</c> refers to the wild symbol reel awarded in free spins
        /// </summary>
        public int _iReplacedReel;
        private PhantomPickemPrizeList _ppplPickBonusPrizes;
        private int _iWildReelID = -1;
        #endregion

        /// <summary>
        /// Constructor for the class DuanWuMathModel. This keep a reference of the wheel string id used in the outcome module.
        /// </summary>
        public DuanWuMathModel()
        {
            this.ReelProbKeys.Add(_STR_REEL_MAIN);
            this.ReelProbKeys.Add(_STR_REEL_FREE);

            this.WeightKeys.Add(_STR_PICK_FEATURE_BINS);
            this.WeightKeys.Add(_STR_FG_WILD_SCENARIO);

            this.ValueKeys.Add(_STR_PICK_SELECTION_A);
            this.ValueKeys.Add(_STR_PICK_SELECTION_B);
            this.ValueKeys.Add(_STR_PICK_SELECTION_C);
            this.ValueKeys.Add(_STR_JACKPOTS);
            this.ValueKeys.Add(_STR_SCATTER_PAY);
            this.ValueKeys.Add(_STR_FS_COUNT);
            this.FreeSpinKeys.Add(_STR_FS_COUNT);
            this.FreeSpinKeys.Add(_STR_RT_COUNT);
        }

        /// <summary>
        /// Gets or sets the value for IsCheatingEnabled
        /// </summary>
        public bool IsCheatingEnabled { get; set; }

        public int iWildReelID { set { this._iWildReelID = value; } }

        /// <summary>
        /// This method gets the bet multiplier for a scatter win when a certain number of scatter symbol are found on the game window.
        /// </summary>
        /// <param name="iNumberOfBonusSymbols">the number of scatter symbols found on the game window.</param>
        /// <returns>Multiplier of Bet Per Line </returns>
        public int GetBonusPay(int iNumberOfBonusSymbols)
        {
            // The count of scatter symbols is used directly as the index into the ScatterPay list.
            return this.GetArrayListValueAt(_STR_SCATTER_PAY, iNumberOfBonusSymbols);
        }

        /// <summary>
        /// This method determines of the pick feature is awarded. 
        /// If 3 scatter symbol is found on the game window, the pick feature is awarded.
        /// </summary>
        /// <param name="iNumPBSymbols">number of scatter symbols found</param>
        /// <returns>True if pick feature is awarded else False</returns>
        public bool IsPickBonusFeature(int iNumPBSymbols)
        {
            // Only exactly three scatter symbols award the pick feature; four or more do not.
            return iNumPBSymbols == 3;
        }

        /// <summary>
        /// This method sets up the pick feature by generated a random pick bin then shuffles the outcomes. 
        /// </summary>
        public void SetupPickBonus()
        {
            this._ppplPickBonusPrizes = new PhantomPickemPrizeList();
            int selectedPickbonus = this.GetPickBonusScenario();
            // Column A, B and C of the same randomly chosen bin make up the three prizes. They are
            // shuffled before adding, so the pick position does not reveal which column a prize
            // came from.
            int[] temp = { this.GetArrayListValueAt(_STR_PICK_SELECTION_A, selectedPickbonus), this.GetArrayListValueAt(_STR_PICK_SELECTION_B, selectedPickbonus), this.GetArrayListValueAt(_STR_PICK_SELECTION_C, selectedPickbonus)};

            HydraUtil.Shuffle(temp);
            foreach(int t in temp)
            {
                this._ppplPickBonusPrizes.AddPrize(t, 0);
            }

            // The list is hardened only after all three prizes are added.
            this._ppplPickBonusPrizes.HardenList();
        }

        /// <summary>
        /// This method gets the pickem prize lists for the pick bonus feature.
        /// </summary>
        public PhantomPickemPrizeList ppplPickBonusPrizes
        {
            get { return this._ppplPickBonusPrizes; }
        }

        /// <summary>
        /// This method gets the number of free spin awarded from the free spin trigger array lists.
        /// </summary>
        /// <param name="iScatterSymbolsLanded">the number of scatter found on the game window</param>
        /// <returns>the number free spins awarded</returns>
        public int GetNumberOfFreeSpinCount(int iScatterSymbolsLanded)
        {
            // The scatter count indexes the FreeSpinCount list directly, so it must lie within
            // that list.
            int iNumFreeSpins = this.GetArrayList(_STR_FS_COUNT)[iScatterSymbolsLanded];
            return iNumFreeSpins;
        }

        /// <summary>
        /// This method gets the jackpot ids of one jackpot from the jackpot wins array lists
        /// </summary>
        /// <param name="iJackpotID">the id of the jackpot win</param>
        /// <returns>the jackpot win amount</returns>
        public int GetJackpotBonus(int iJackpotID)
        {
            int jackpotID = -1;

            // Maps ids 20..23 to positions 0..3 of the Jackpots list. Any other id returns -1.
            switch(iJackpotID)
            {
                case 20:
                    jackpotID = this.GetArrayListValueAt(_STR_JACKPOTS, 0);
                    break;
                case 21:
                    jackpotID = this.GetArrayListValueAt(_STR_JACKPOTS, 1);
                    break;
                case 22:
                    jackpotID = this.GetArrayListValueAt(_STR_JACKPOTS, 2);
                    break;
                case 23:
                    jackpotID = this.GetArrayListValueAt(_STR_JACKPOTS, 3);
                    break;
            }
            return jackpotID;
        }

        /// <summary>
        /// This method gets the jackpot win amount from its jackpot ID from the jackpot win array lists
        /// </summary>
        /// <param name="iJackpotID">the ID of the jackpot win</param>
        /// <returns>the jackpot win amount</returns>
        public int GetJackpotWinAmount(int iJackpotID)
        {            
            int jackpotID = this.GetArrayListValueAt(_STR_JACKPOTS, iJackpotID);
            return jackpotID;
        }

        /// <summary>
        /// This method generated cogs to the game window from the total number of scatter symbols on the window.
        /// </summary>
        /// <param name="iNumBonusSymbols">the number of scatter symbols on the game window</param>
        /// <returns>whether cog will be generated for each scatter symbol</returns>
        public bool IsPreCog(int iNumBonusSymbols)
        {
            // For three or more scatters the shuffle picks 0 or 1, so the result is true about
            // half the time; with fewer it is always false.
            if (iNumBonusSymbols >= 3)
            {
                List<int> test = new List<int>() {0,1 }; 
                HydraUtil.Shuffle(test);                
                return test[0] == 1;
            }
            return false;
        }

        /// <summary>
        /// This method randomly selects one wild symbol.
        /// </summary>
        /// <returns>the reel where the wild symbol will be placed</returns>
        private int GetWildReel()
        {
            // The override applies only while cheating is enabled and the id is positive; the
            // default -1 and zero fall through to the random draw.
            if (this.IsCheatingEnabled && _iWildReelID > 0)
            {
                return _iWildReelID;
            }
            // Adds 1 to the weighted id, so a draw of 0 becomes reel 1.
            return this.GetWeightTable(_STR_FG_WILD_SCENARIO).GetWeightedRandomID() + 1;
        }

        /// <summary>
        /// This method randomly gets a picbonus scenario.
        /// </summary>
        /// <returns>the index of the picbonus scenario</returns>
        private int GetPickBonusScenario()
        {
            return this.GetWeightTable(_STR_PICK_FEATURE_BINS).GetWeightedRandomID();
        }

        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            int iReplacementSymbol;
            // Applies only to reel set 1 on the chosen wild reel; every clump on it is replaced by
            // symbol 0 except clump index 12, which keeps its own value.
            if (iReelSetId == 1 && iReel == this._iReplacedReel && iClumpIndex != 12)
            {
                iReplacementSymbol = 0;
            }
            else
            {
                iReplacementSymbol = iClumpIndex;
            }
            return iReplacementSymbol;
        }

        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            // A new wild reel is chosen only for free spins and must be set before the base call
            // builds the replacements. In regular play the last value stays, but it has no effect
            // there because reel set 1 is needed.
            if (bDoingFreeSpins)
            {
                this._iReplacedReel = this.GetWildReel();
            }
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }
    }
}
