/*
 * Plays the free-spin award sequence over the reels. Up to five rectangular boxes of symbol cells
 * get edges that grow out from a corner and crackling edge particles. Each box then gets a tinted
 * fill, and each of its cells pops a number while a shared counter tallies the spins won. The
 * constructor builds every sprite once, and InitBonus schedules all of their timed actions from
 * the current time. UpdateGameObjects ticks the sprites each frame, and the two Render methods
 * draw them. UpdateBonusAndCheckIfBonusIsDone polls an undrawn timer sprite whose dummy action
 * spans the whole sequence, and ResetBonusVariables hides everything again.
 */
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class KronosUnleashedBoxingBonus
    {
        private HydraReelSet _reelSet;
        private HydraBaseAssetMap _assetMap_HydraBase;
        private KronosUnleashedAssetMap _assetMap_Game;
        private PhantomPoint _point_WorldMid;

        /// <summary>
        /// Set by InitBonus. Entries are read in order until one has a TopLeft.reel of -1, and
        /// entry i also selects slot i of the per-box sprite arrays.
        /// </summary>
        private KronosUnleashedBonusBox[] _bonusBoxes;
        /// <summary>
        /// Spins added per cell of a box, indexed by the bonus-symbol count minus 3. So 3, 4 or 5
        /// symbols give 1, 2 or 5 spins per cell.
        /// </summary>
        private int[] _iEachSymbolFreeSpinCount = {1, 2, 5};

        private PhantomColor _color_White;
        private PhantomColor _color_Yellow;
        private PhantomColor _color_Red;

        /// <summary>
        /// Never drawn. It carries one dummy action whose completion marks the end of the whole
        /// sequence.
        /// </summary>
        private PhantomSprite _sprite_BonusTimer;
        private PhantomSprite _sprite_AwardIdleParticle;
        private PhantomSprite _sprite_PopUp;
        private PhantomSprite _sprite_FGSpinCount;
        private PhantomSprite _sprite_FGSpinCountParticle;

        /// <summary>
        /// Never drawn. Used only to queue and fade sounds on the same timeline as the visuals.
        /// </summary>
        private PhantomSprite _sprite_Sounds;

        /// <summary>
        /// One slot per bonus box, indexed the same as _bonusBoxes. The four border arrays start
        /// collapsed to zero length along their edge.
        /// </summary>
        private PhantomSprite[] _sprites_WhiteBox;
        private PhantomSprite[] _sprites_LeftBorder;
        private PhantomSprite[] _sprites_RightBorder;
        private PhantomSprite[] _sprites_TopBorder;
        private PhantomSprite[] _sprites_BottomBorder;
        /// <summary>
        /// Three number textures chosen by the bonus-symbol count minus 3. The same sprite is
        /// attached into the pop-up composition of every covered cell.
        /// </summary>
        private PhantomSprite[] _sprites_NumberAttach;
        /// <summary>
        /// Indexed [reel][row] for rows 0 to 8. Row 0 is filled because PlayBorderParticles reads
        /// TopLeft.row - 1, which is 0 for a box starting at row 1.
        /// </summary>
        private PhantomSprite[][] _sprites_HorizontalBorderParticles;
        /// <summary>
        /// Indexed [column][row] with six columns, so column BottomRight.reel + 1 exists for a box
        /// ending on reel 4. Only rows 1 to 8 are filled.
        /// </summary>
        private PhantomSprite[][] _sprites_VerticalBorderParticles;
        /// <summary>
        /// Indexed [reel][row]. Entry 0 of each row array stays null, so every loop over it runs
        /// from 1 to 8.
        /// </summary>
        private PhantomSprite[][] _sprites_NumberPopUp;

        /// <summary>
        /// Final edge scales, indexed by box width in reels (1 to 5) and by box height in rows (1
        /// to 8). Entry 0 of each table is zero.
        /// </summary>
        private float[] _fXScales = {0f, 0.205f, 0.4027f, 0.6003f, 0.8024f, 1f};
        private float[] _fYScales = {0f, 0.1375f, 0.2593f, 0.3825f, 0.5072f, 0.6304f, 0.755f, 0.8797f, 1f};

        /// <summary>
        /// Total spins awarded. InitBonus zeroes it and adds to it cell by cell while queuing the
        /// pop-ups, so it holds the final total as soon as InitBonus returns, before any animation
        /// plays.
        /// </summary>
        public int iNumberOfSpinsCount;
        /// <summary>
        /// Picks the tally voice sample. It starts at 1 and alternates 1, 0, 1, … for each cell.
        /// </summary>
        private int _iFSTallyVOTracker;

        /// <summary>
        /// Half the size of coordinate rect 11. Used to push symbol mid positions out to the outer
        /// edges of cells.
        /// </summary>
        private float _fHalfSymbolWidth;
        private float _fHalfSymbolHeight;
        /// <summary>
        /// Size of the white-box texture, used to scale the fill to a box's exact extent.
        /// </summary>
        private float _fWhiteBoxWidth;
        private float _fWhiteBoxHeight;

        public KronosUnleashedBoxingBonus(HydraBaseAssetMap assetMap_HydraBase, KronosUnleashedAssetMap assetMap, HydraReelSet reelSet)
        {
            _assetMap_HydraBase = assetMap_HydraBase;
            _assetMap_Game = assetMap;
            InitPhantomSprites(reelSet);
        }

        private void InitPhantomSprites(HydraReelSet reelSet)
        {
            _fHalfSymbolWidth = _assetMap_Game.Coords.GetRect(11).w * 0.5f;
            _fHalfSymbolHeight = _assetMap_Game.Coords.GetRect(11).h * 0.5f;
            _fWhiteBoxWidth = (float)_assetMap_HydraBase.pTexture_whiteBox.GetWidth();
            _fWhiteBoxHeight = (float)_assetMap_HydraBase.pTexture_whiteBox.GetHeight();

            _point_WorldMid = _assetMap_Game.Coords.GetMidPoint(0);

            _color_White = new PhantomColor(1f, 1f, 1f);
            _color_Yellow = new PhantomColor(1f, 0.870588243f, 0f);
            _color_Red = new PhantomColor(0.666666687f, 0f, 0.0196078438f);

            //==================================================== Phantom Sprites Creation  ==================================
            // Shared Sprites
            _sprite_Sounds = new PhantomSprite();
            _sprite_BonusTimer = new PhantomSprite();

            // The idle particle replaces layer 5 of the pop-up composition held by the asset map,
            // so it plays inside that animation. That composition is used directly, unlike the
            // per-cell number compositions, which are cloned.
            _sprite_AwardIdleParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Award_Idle, new PhantomPoint(), 1f, true, true);
            AnimatingAEComposition popUp = _assetMap_Game._aeComp_FG_PopUp_AECompData;
            popUp.ReplaceLayerWithPhantomSprite(5, _sprite_AwardIdleParticle);
            popUp.SetAttachedLayersToAnimateSimultaneously(true);
            _sprite_PopUp = PhantomSpriteFactory.CreateAnimatingAECompSprite(popUp, _point_WorldMid, 0f);

            // The counter text starts empty, with its particle burst at the same midpoint 12.
            // InitBonus later writes the number and fades the text in.
            _sprite_FGSpinCount = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_PopUpFont, _assetMap_Game.Coords.GetMidPoint(12), 0f, String.Empty, 1f);
            _sprite_FGSpinCountParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Award_Pop, _assetMap_Game.Coords.GetMidPoint(12));

            // Sprites depending on # of reels (5)
            _sprites_WhiteBox = new PhantomSprite[5];
            _sprites_LeftBorder = new PhantomSprite[5];
            _sprites_RightBorder = new PhantomSprite[5];
            _sprites_TopBorder = new PhantomSprite[5];
            _sprites_BottomBorder = new PhantomSprite[5];
            _sprites_NumberAttach = new PhantomSprite[3];
            _sprites_HorizontalBorderParticles = new PhantomSprite[5][];
            _sprites_VerticalBorderParticles = new PhantomSprite[6][];
            _sprites_NumberPopUp = new PhantomSprite[5][];

            PhantomPoint midSymbolPhantomPoint;
            for (int r = 0; r < 5; r++)
            {
                // Sprites Depending on rows per reel (9)
                _sprites_WhiteBox[r] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_HydraBase.pTexture_whiteBox, new PhantomPoint(), 0f);
                _sprites_LeftBorder[r] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_VerticalEdge, new PhantomPoint(), 0f);
                // Zero length along the edge. InitBonus grows it to the box size, and
                // ResetBonusVariables collapses it again.
                _sprites_LeftBorder[r].SetYScale(0.0f);
                _sprites_RightBorder[r] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_VerticalEdge, new PhantomPoint(), 0f);
                _sprites_RightBorder[r].SetYScale(0.0f);
                _sprites_TopBorder[r] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_HorizontalEdge, new PhantomPoint(), 0f);
                _sprites_TopBorder[r].SetXScale(0.0f);
                _sprites_BottomBorder[r] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_HorizontalEdge, new PhantomPoint(), 0f);
                _sprites_BottomBorder[r].SetXScale(0.0f);
                _sprites_NumberPopUp[r] = new PhantomSprite[9];
                for (int p = 1; p <= 8; p++)
                {
                    // Each cell gets its own clone, so replacing layers in one cell or starting
                    // its animation leaves the other cells alone.
                    popUp = _assetMap_Game._aeComp_FG_Number_AECompData.Clone();

                    popUp.SetAttachedLayersToAnimateSimultaneously(true);
                    midSymbolPhantomPoint = reelSet.GetSymbolMidPosition(r, p);
                    _sprites_NumberPopUp[r][p] = PhantomSpriteFactory.CreateAnimatingAECompSprite(popUp, midSymbolPhantomPoint, 0f);
                }
            }

            for (int i = 0; i < 3; i++)
            {
                _sprites_NumberAttach[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._textures_PopUpNumbers[i], new PhantomPoint(), 1f);
            }


            // Sprites depending on # of reels (5) for Horizontal Border particles
            for (int r = 0; r < 5; r++)
            {
                _sprites_HorizontalBorderParticles[r] = new PhantomSprite[9];
                // Sprites Depending on rows per reel (9)
                for (int p = 0; p < 9; p++)
                {
                    midSymbolPhantomPoint = reelSet.GetSymbolMidPosition(r, p);
                    // The particle asset is cloned per slot so each emitter can be started and
                    // killed on its own.
                    _sprites_HorizontalBorderParticles[r][p] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Award_Edge_Horizontal.Clone(), midSymbolPhantomPoint);
                }
            }

            // Sprites depending on # of reels (5+1) for Vertical Border particles
            for (int r = 0; r < 6; r++)
            {
                _sprites_VerticalBorderParticles[r] = new PhantomSprite[9];
                // Sprites Depending on rows per reel (9)
                for (int p = 1; p <= 8; p++)
                {
                    // Column 5 has no reel of its own. It sits on reel 4's cells and is mirrored
                    // by an x scale of -1 to act as the far edge of the last reel.
                    if (r == 5)
                    {
                        midSymbolPhantomPoint = reelSet.GetSymbolMidPosition(r - 1, p);
                        _sprites_VerticalBorderParticles[r][p] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Award_Edge_Vertical.Clone(), midSymbolPhantomPoint);
                        _sprites_VerticalBorderParticles[r][p].SetXScale(-1f);
                    }
                    else
                    {
                        midSymbolPhantomPoint = reelSet.GetSymbolMidPosition(r, p);
                        _sprites_VerticalBorderParticles[r][p] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Award_Edge_Vertical.Clone(), midSymbolPhantomPoint);
                    }
                }
            }
        }
        /// <summary>
        /// Queues the whole award timeline from the current time. For each box, left and bottom
        /// edges grow over 0–1250 ms, right and top over 1250–2500 ms, the fill flashes white to
        /// yellow by 2600 ms and shifts to red by 3600 ms. fAccumulatedTimer restarts at 0 per box,
        /// so all boxes animate together. fAccumulatedTimerForFreeSpinCounter keeps growing across
        /// boxes, so cell pop-ups follow one another 650 ms apart. bonusBoxes must either hold an
        /// unset box or have five entries, and iNumberOfBonusSymbols must be 3 to 5 when any box is
        /// set.
        /// </summary>
        public void InitBonus(KronosUnleashedBonusBox[] bonusBoxes, int iNumberOfBonusSymbols, HydraReelSet reelSet)
        {
            iNumberOfSpinsCount = 0;
            _iFSTallyVOTracker = 1;
            float fCurrTime = (float)PhantomUtil.PhantomGetTimeMS();
            float fAccumulatedTimer = 0.0f;
            float fAccumulatedTimerForFreeSpinCounter = 0.0f;

            _bonusBoxes = bonusBoxes;
            _reelSet = reelSet;

            // Stops at the first unset box, so set boxes must come first. If box 0 is unset, no
            // box or pop-up is shown and the timer lasts 0 ms.
            for(int box = 0; box < 5; box++)
            {
                if(_bonusBoxes[box].symbolPosition_TopLeft.reel > -1)
                {
                    fAccumulatedTimer = 0.0f;
                    // Spans are inclusive. TopLeft (reel 1, row 2) with BottomRight (reel 3, row
                    // 4) gives width 3 and height 3, which pick _fXScales[3] and _fYScales[3].
                    int iWidth = (_bonusBoxes[box].symbolPosition_BottomRight.reel - _bonusBoxes[box].symbolPosition_TopLeft.reel) + 1;
                    int iHeight = (_bonusBoxes[box].symbolPosition_BottomRight.row - _bonusBoxes[box].symbolPosition_TopLeft.row) + 1;

                    // ulBorder and urBorder both lie on the left edge, half a symbol left of
                    // TopLeft.reel. ulBorder takes the outer y of the BottomRight row, and
                    // urBorder the outer y of the TopLeft row.
                    PhantomPoint ulBorder = _reelSet.GetSymbolMidPosition(_bonusBoxes[box].symbolPosition_TopLeft.reel, _bonusBoxes[box].symbolPosition_BottomRight.row);
                    ulBorder.x -= _fHalfSymbolWidth;
                    ulBorder.y += _fHalfSymbolHeight;

                    PhantomPoint urBorder = _reelSet.GetSymbolMidPosition(_bonusBoxes[box].symbolPosition_TopLeft.reel, _bonusBoxes[box].symbolPosition_TopLeft.row);
                    urBorder.x -= _fHalfSymbolWidth;
                    urBorder.y -= _fHalfSymbolHeight;

                    // blBorder and brBorder are the matching two corners on the right edge of
                    // BottomRight.reel.
                    PhantomPoint blBorder = _reelSet.GetSymbolMidPosition(_bonusBoxes[box].symbolPosition_BottomRight.reel, _bonusBoxes[box].symbolPosition_BottomRight.row);
                    blBorder.x += _fHalfSymbolWidth;
                    blBorder.y += _fHalfSymbolHeight;

                    PhantomPoint brBorder = _reelSet.GetSymbolMidPosition(_bonusBoxes[box].symbolPosition_BottomRight.reel, _bonusBoxes[box].symbolPosition_TopLeft.row);
                    brBorder.x += _fHalfSymbolWidth;
                    brBorder.y -= _fHalfSymbolHeight;

                    // The centres of the four edges, with boundary at the centre of the whole box.
                    PhantomPoint bExpandedBorder = new PhantomPoint((ulBorder.x + blBorder.x) * 0.5f, ulBorder.y);
                    PhantomPoint tExpandedBorder = new PhantomPoint((urBorder.x + brBorder.x) * 0.5f, urBorder.y);
                    PhantomPoint lExpandedBorder = new PhantomPoint(ulBorder.x, (urBorder.y + ulBorder.y) * 0.5f);
                    PhantomPoint rExpandedBorder = new PhantomPoint(blBorder.x, (brBorder.y + blBorder.y) * 0.5f);

                    PhantomPoint boundary = new PhantomPoint(tExpandedBorder.x, lExpandedBorder.y);

                    // The particles use the same two 1250 ms windows as the edge growth queued
                    // below.
                    PlayBorderParticles(fCurrTime, _bonusBoxes[box], iWidth, iHeight);

                    //-------- Border start positions
                    _sprites_LeftBorder[box].SetMidPosition(ulBorder);
                    _sprites_RightBorder[box].SetMidPosition(blBorder);
                    _sprites_TopBorder[box].SetMidPosition(urBorder);
                    _sprites_BottomBorder[box].SetMidPosition(ulBorder);

                    //-------- Fade in and scale up Left Border
                    _sprites_LeftBorder[box].QueueFade(fCurrTime, 0f, 1f, 0f);
                    // The sprite's midpoint moves from a corner to its edge's centre while its
                    // length grows from zero, so the edge appears to extend out from that corner.
                    // The zero-length fade makes it visible at once.
                    _sprites_LeftBorder[box].QueueYScale(fCurrTime, 0.0f, _fYScales[iHeight], 1250f);
                    _sprites_LeftBorder[box].QueueMove(fCurrTime, ulBorder, lExpandedBorder, 1250f);
                    _sprites_BottomBorder[box].QueueFade(fCurrTime, 0f, 1f, 0f);
                    _sprites_BottomBorder[box].QueueXScale(fCurrTime, 0.0f, _fXScales[iWidth], 1250f);
                    _sprites_BottomBorder[box].QueueMove(fCurrTime, ulBorder, bExpandedBorder, 1250f);
                    fAccumulatedTimer += 1250f;


                    //-------- Fade in and scale up Right Border
                    _sprites_RightBorder[box].QueueFade(fCurrTime + fAccumulatedTimer, 0f, 1f, 0f);
                    _sprites_RightBorder[box].QueueYScale(fCurrTime + fAccumulatedTimer, 0.0f, _fYScales[iHeight], 1250f);
                    _sprites_RightBorder[box].QueueMove(fCurrTime + fAccumulatedTimer, blBorder, rExpandedBorder, 1250f);
                    _sprites_TopBorder[box].QueueFade(fCurrTime + fAccumulatedTimer, 0f, 1f, 0f);
                    _sprites_TopBorder[box].QueueXScale(fCurrTime + fAccumulatedTimer, 0.0f, _fXScales[iWidth], 1250f);
                    _sprites_TopBorder[box].QueueMove(fCurrTime + fAccumulatedTimer, urBorder, tExpandedBorder, 1250f);
                    fAccumulatedTimer += 1250f;


                    //-------- Fade in and scale up White Boxes
                    _sprites_WhiteBox[box].SetXScale((rExpandedBorder.x - lExpandedBorder.x) / _fWhiteBoxWidth);
                    _sprites_WhiteBox[box].SetYScale((bExpandedBorder.y - tExpandedBorder.y) / _fWhiteBoxHeight);
                    _sprites_WhiteBox[box].SetMidPosition(boundary);
                    _sprites_WhiteBox[box].QueueColorShift(fCurrTime + fAccumulatedTimer, _color_White, _color_Yellow, 100f);
                    _sprites_WhiteBox[box].QueueFade(fCurrTime + fAccumulatedTimer, 1f, 0.7f, 100f);
                    fAccumulatedTimer += 100f;

                    //-------- Shift White Boxes to red and fade down
                    _sprites_WhiteBox[box].QueueColorShift(fCurrTime + fAccumulatedTimer, _color_Yellow, _color_Red, 1000f);
                    _sprites_WhiteBox[box].QueueFade(fCurrTime + fAccumulatedTimer, 0.7f, 0.4f, 1000f);
                    fAccumulatedTimer += 1000f;

                    // Cells are visited reel by reel, then row by row within each reel, and each
                    // cell adds one 650 ms pop-up step.
                    for (int r = _bonusBoxes[box].symbolPosition_TopLeft.reel; r <= _bonusBoxes[box].symbolPosition_BottomRight.reel; r++)
                    {
                        for (int c = _bonusBoxes[box].symbolPosition_TopLeft.row; c <= _bonusBoxes[box].symbolPosition_BottomRight.row; c++)
                        {
                            //-------- Fade in and animate Number Pop Ups
                            _sprites_NumberPopUp[r][c].GetAEComp().ReplaceLayerWithPhantomSprite(3, _sprites_NumberAttach[iNumberOfBonusSymbols - 3]);
                            _sprites_NumberPopUp[r][c].GetAEComp().ReplaceLayerWithPhantomSprite(4, _sprites_NumberAttach[iNumberOfBonusSymbols - 3]);
                            _sprites_NumberPopUp[r][c].QueueFade(fCurrTime + fAccumulatedTimer + fAccumulatedTimerForFreeSpinCounter, 0f, 1f, 0f);
                            _sprites_NumberPopUp[r][c].QueueStartAnimation(fCurrTime + fAccumulatedTimer + fAccumulatedTimerForFreeSpinCounter);

                            // Example: with 4 bonus symbols and a box two reels by three rows, six
                            // cells add 2 each for 12 spins. The last pop-up starts at 3600 + 5 ×
                            // 650 = 6850 ms, and the counter timer ends at 3900.
                            iNumberOfSpinsCount += _iEachSymbolFreeSpinCount[iNumberOfBonusSymbols - 3];

                            _sprite_FGSpinCountParticle.QueueStartAnimation(fCurrTime + fAccumulatedTimer + fAccumulatedTimerForFreeSpinCounter);
                            _sprite_FGSpinCount.QueueChangeText(fCurrTime + fAccumulatedTimer + fAccumulatedTimerForFreeSpinCounter, iNumberOfSpinsCount.ToString());
                            // Pulses the counter from 0.75 up to 1 and back down over 500 ms for
                            // each cell.
                            _sprite_FGSpinCount.QueueScale(fCurrTime + fAccumulatedTimer + fAccumulatedTimerForFreeSpinCounter, 0.75f, 1f, 250f);
                            _sprite_FGSpinCount.QueueScale(fCurrTime + fAccumulatedTimer + fAccumulatedTimerForFreeSpinCounter + 250f, 1f, 0.75f, 250f);

                            _sprite_Sounds.QueuePlaySound(fCurrTime + fAccumulatedTimer + fAccumulatedTimerForFreeSpinCounter, _assetMap_Game.samples_FS_SPIN_TALLY_VO[_iFSTallyVOTracker]);
                            // Alternates the voice index between 1 and 0.
                            _iFSTallyVOTracker = (_iFSTallyVOTracker + 1) % 2;
                            fAccumulatedTimerForFreeSpinCounter += 650f;
                        }
                    }
                }
                else
                {
                    break;
                }
            }

            _sprite_Sounds.QueuePlaySound(fCurrTime, _assetMap_Game.sample_FIREBALL_SHORTER);
            _sprite_Sounds.QueuePlaySound(fCurrTime, _assetMap_Game.sample_FREESPIN_INTRO_TALLY_BED);
            _sprite_Sounds.QueuePlaySound(fCurrTime, _assetMap_Game.sample_FREESPIN_FIREBOX_OUTLINE);
            _sprite_Sounds.QueuePlaySound(fCurrTime, _assetMap_Game.sample_FREESPIN_FIREBOX_FLASH);
            //--------- Set Free Spin Counter
            _sprite_FGSpinCount.QueueFade(fCurrTime + 1250f + 1250f + 100f + 1000f, 0f, 1f, 0f);


            //Fade in FG Pop Up Message
            _sprite_PopUp.GetAEComp().SetLayerDisabled(3, _reelSet.GetReelSetID() == 0);
            // The pop-up starts at 2500 ms, once all edges have grown.
            _sprite_PopUp.QueueFade(fCurrTime + 1250f + 1250f, 0f, 1f, 0f);
            _sprite_PopUp.QueueStartAnimation(fCurrTime + 1250f + 1250f);

            // Fades the outline sound over 250 ms once the pop-up animation has run its full
            // length after starting at 2500 ms.
            _sprite_Sounds.QueueFadeOutSound(fCurrTime + 1250f + 1250f + _assetMap_Game._aeComp_FG_PopUp_AECompData.GetAnimationDuration(-1, -1, -1f),
                250f, _assetMap_Game.sample_FREESPIN_FIREBOX_OUTLINE, false);

            // The tally bed fades when the last pop-up's 650 ms step ends. Here fAccumulatedTimer
            // holds the last set box's 3600, or 0 when no box was set.
            _sprite_Sounds.QueueFadeOutSound(fCurrTime + fAccumulatedTimer + fAccumulatedTimerForFreeSpinCounter, 250f,
                _assetMap_Game.sample_FREESPIN_INTRO_TALLY_BED, false);


            // The dummy action spans the same total length, e.g. 3600 + 3900 = 7500 ms for one
            // six-cell box. UpdateBonusAndCheckIfBonusIsDone waits for it to complete.
            _sprite_BonusTimer.QueueDummyAction(fCurrTime, fAccumulatedTimer + fAccumulatedTimerForFreeSpinCounter);
        }
        /// <summary>
        /// Spreads one particle start per cell along each edge across 1250 ms, in steps of 1250 /
        /// width and 1250 / height; the first fires one step in and the last at exactly 1250 ms.
        /// The row BottomRight.row and column TopLeft.reel edges run first, matching the bottom and
        /// left borders. The row TopLeft.row - 1 and column BottomRight.reel + 1 edges start 1250
        /// ms later. With width 3, the horizontal starts fall near 417, 833 and 1250 ms, then 1667,
        /// 2083 and 2500 ms.
        /// </summary>
        private void PlayBorderParticles(float fTime, KronosUnleashedBonusBox box, int iReelCount, int iRowCount)
        {
            int iCracklingCount = 1;
            float fHorizontalStep = 1250f / iReelCount;
            float fVerticalStep = 1250f / iRowCount;

            //--------- Play Horizontal Border Particles
            for (int r = box.symbolPosition_TopLeft.reel; r <= box.symbolPosition_BottomRight.reel; r++)
            {
                _sprites_HorizontalBorderParticles[r][box.symbolPosition_BottomRight.row].QueueStartAnimation(fTime + fHorizontalStep * iCracklingCount);
                _sprites_HorizontalBorderParticles[r][box.symbolPosition_TopLeft.row - 1].QueueStartAnimation(fTime + 1250f + fHorizontalStep * iCracklingCount);
                iCracklingCount++;
            }

            //--------- Play Vertical Border Particles
            iCracklingCount = 1;
            // Walks rows from BottomRight.row up to TopLeft.row, so both particle runs spread out
            // from the same corner as ulBorder.
            for (int p = box.symbolPosition_BottomRight.row; p >= box.symbolPosition_TopLeft.row; p--)
            {
                _sprites_VerticalBorderParticles[box.symbolPosition_TopLeft.reel][p].QueueStartAnimation(fTime + fVerticalStep * iCracklingCount);
                _sprites_VerticalBorderParticles[box.symbolPosition_BottomRight.reel + 1][p].QueueStartAnimation(fTime + 1250f + fVerticalStep * iCracklingCount);
                iCracklingCount++;
            }
        }

        /// <summary>
        /// Returns true once the timer's dummy action has completed. Only for reel set ID 1 does it
        /// also hide every sprite; for other IDs the sprites keep their end state.
        /// </summary>
        public bool UpdateBonusAndCheckIfBonusIsDone()
        {
            if(_sprite_BonusTimer.ActionsComplete())
            {
                if (_reelSet.GetReelSetID() == 1)
                {
                    ResetBonusVariables();
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns every sprite to the hidden, collapsed state the constructor left it in, with the
        /// fill back to white at scale 1. The spin total, the voice tracker and any queued sounds
        /// are left unchanged.
        /// </summary>
        public void ResetBonusVariables()
        {
            _sprite_PopUp.SetFadeLevel(0f);
            _sprite_PopUp.StopAnimation();

            _sprite_FGSpinCount.SetFadeLevel(0f);
            _sprite_FGSpinCount.SetText(String.Empty);
            _sprite_FGSpinCountParticle.KillParticles();

            for (int r = 0; r < 5; r++)
            {
                _sprites_WhiteBox[r].SetColor(_color_White);
                _sprites_WhiteBox[r].SetFadeLevel(0f);
                _sprites_WhiteBox[r].SetXScale(1f);
                _sprites_WhiteBox[r].SetYScale(1f);
                _sprites_LeftBorder[r].SetFadeLevel(0f);
                _sprites_LeftBorder[r].SetYScale(0.0f);
                _sprites_RightBorder[r].SetFadeLevel(0f);
                _sprites_RightBorder[r].SetYScale(0.0f);
                _sprites_TopBorder[r].SetFadeLevel(0f);
                _sprites_TopBorder[r].SetXScale(0.0f);
                _sprites_BottomBorder[r].SetFadeLevel(0f);
                _sprites_BottomBorder[r].SetXScale(0.0f);
                // Starts at 1 because entry 0 of each row array is null.
                for (int p = 1; p <= 8; p++)
                {
                    _sprites_NumberPopUp[r][p].SetFadeLevel(0f);
                    _sprites_NumberPopUp[r][p].StopAnimation();
                }
            }

            //-------- Shut down Horizontal Particles
            for (int r = 0; r < 5; r++)
            {
                for (int p = 0; p < 9; p++)
                {
                    _sprites_HorizontalBorderParticles[r][p].KillParticles();
                }
            }

            //-------- Shut Down Vertical Particles
            for (int r = 0; r < 6; r++)
            {
                for (int p = 1; p <= 8; p++)
                {
                    _sprites_VerticalBorderParticles[r][p].KillParticles();
                }
            }
        }

        /// <summary>
        /// Ticks every sprite each frame, including the timer and sound sprites, which are never
        /// drawn.
        /// </summary>
        public void UpdateGameObjects()
        {
            _sprite_BonusTimer.Update();
            _sprite_PopUp.Update();
            _sprite_FGSpinCount.Update();
            _sprite_FGSpinCountParticle.Update();

            _sprite_Sounds.Update();
            for (int r = 0; r < 5; r++)
            {
                _sprites_WhiteBox[r].Update();
                _sprites_LeftBorder[r].Update();
                _sprites_RightBorder[r].Update();
                _sprites_TopBorder[r].Update();
                _sprites_BottomBorder[r].Update();

                for (int p = 1; p <= 8; p++)
                {
                    _sprites_NumberPopUp[r][p].Update();
                }
            }


            //-------- Update Horizontal Particles
            for (int r = 0; r < 5; r++)
            {
                for (int p = 0; p < 9; p++)
                {
                    _sprites_HorizontalBorderParticles[r][p].Update();
                }
            }

            //-------- Update Vertical Particles
            for (int r = 0; r < 6; r++)
            {
                for (int p = 1; p <= 8; p++)
                {
                    _sprites_VerticalBorderParticles[r][p].Update();
                }
            }
        }

        /// <summary>
        /// Only the award pop-up is drawn beneath the reel frame.
        /// </summary>
        public void RenderBelowReelFrame()
        {
            _sprite_PopUp.Draw();
        }

        /// <summary>
        /// Draws the counter first, then for each box its fill, edges and cell pop-ups, and all
        /// edge particles after them.
        /// </summary>
        public void RenderOverReelFrame()
        {
            _sprite_FGSpinCountParticle.Draw();
            _sprite_FGSpinCount.Draw();
            for (int r = 0; r < 5; r++)
            {
                _sprites_WhiteBox[r].Draw();
                _sprites_LeftBorder[r].Draw();
                _sprites_RightBorder[r].Draw();
                _sprites_TopBorder[r].Draw();
                _sprites_BottomBorder[r].Draw();

                for (int p = 1; p <= 8; p++)
                {
                    _sprites_NumberPopUp[r][p].Draw();
                }
            }

            //-------- Draw Horizontal Particles
            for (int r = 0; r < 5; r++)
            {
                for (int p = 0; p < 9; p++)
                {
                    _sprites_HorizontalBorderParticles[r][p].Draw();
                }
            }

            //-------- Draw Vertical Particles
            for (int r = 0; r < 6; r++)
            {
                for (int p = 1; p <= 8; p++)
                {
                    _sprites_VerticalBorderParticles[r][p].Draw();
                }
            }
        }

        public delegate void CheckPayOutStatusDelegate();
    }
}
