/*
 * Stages the drop-zone pick bonus on screen. It builds every sprite from the asset map once, then
 * each Play method queues timed fades, moves and animations from a given absolute time in
 * milliseconds, and most return how long the step takes. PassInShapesandDropZoneID must come first
 * with the winning positions and three drop-zone IDs. PlayShowPicked and then PlayShowUnpicked
 * append the picked and the two greyed patterns to _sprites_PatternsToDraw, and PlayOutro reuses
 * those three entries while the dropper drops in, shakes and places one brick per winning
 * position. PlayPayAndLeave hides everything and empties that list for the next bonus.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.JewelOfTheDragon
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    class JewelOfTheDragonPickemMediaController : IPickemBonusMediaController
    {
        private JewelOfTheDragonAssetMap _assetMap_Game;
        private PhantomSprite _sprite_Background;
        private PhantomSprite _sprite_IntroSpecks;
        private PhantomSprite _sprite_OutroSpecks;

        private PhantomSprite _sprite_DropperFirestack;
        private PhantomSprite _sprite_DropperBkg;
        private PhantomSprite _sprite_DropperCenter;
        private PhantomSprite _sprite_DropperFront;
        private PhantomSprite _sprite_DropperSpecks;

        private PhantomSprite[] _sprites_PickemReveal;

        private PhantomSprite[] _sprites_Patterns;
        private PhantomSprite[] _sprites_GreyPatterns;

        private PhantomSprite[] _sprites_PickemIn;
        private PhantomSprite[] _sprites_PickemLoop;

        private PhantomSprite[] _sprites_DropZoneBlocks;

        private List<PhantomSprite> _sprites_PatternsToDraw;

        private List<SlotSymbolPosition> _ssp_WinningPositions;

        /// <summary>
        /// Drop-zone list index for the picked pattern, converted to art through
        /// ConvertMathIndexToPatternID.
        /// </summary>
        private int _iDropZoneID;
        /// <summary>
        /// The two other drop-zone IDs, shown grey on the unpicked buttons.
        /// </summary>
        private int[] _iDropZoneUnpickedIDs;
        /// <summary>
        /// Button index 0–2 chosen by the player, which PlayShowUnpicked skips.
        /// </summary>
        private int _iWinningID;

        /// <summary>
        /// Fallback source of art indexes when the wanted unpicked sprite is still busy.
        /// </summary>
        private HydraRandomWithoutRepeat _rwor_UnpickedShapes;

        /// <summary>
        /// Must pass art assets to use
        /// </summary>
        /// <param name="assetMap_Game"></param>
        public JewelOfTheDragonPickemMediaController(JewelOfTheDragonAssetMap assetMap_Game)
        {
            _assetMap_Game = assetMap_Game;
            _rwor_UnpickedShapes = new HydraRandomWithoutRepeat(1, 24);
            InitPhantomSprites();
        }

        private void InitPhantomSprites()
        {
            int i = 0;

            _sprite_Background = _assetMap_Game.CreateDropZoneBackground();
            _sprite_IntroSpecks = _assetMap_Game.CreateDropZoneIntroSpecks();
            _sprite_OutroSpecks = _assetMap_Game.CreateDropZoneOutroSpecks();

            _sprite_DropperFirestack = _assetMap_Game.CreateDropZoneDropperFirestack();
            _sprite_DropperBkg = _assetMap_Game.CreateDropZoneDropperBkg();
            _sprite_DropperCenter = _assetMap_Game.CreateDropZoneDropperCenter();
            _sprite_DropperFront = _assetMap_Game.CreateDropZoneDropperFront();
            _sprite_DropperSpecks = _assetMap_Game.CreateDropZoneDropperSpecks();

            _sprites_Patterns = _assetMap_Game.CreateDropZonePatterns();
            _sprites_GreyPatterns = _assetMap_Game.CreateDropZoneGreyPatterns();

            _sprites_PickemIn = new PhantomSprite[3];
            _sprites_PickemLoop = new PhantomSprite[3];
            _sprites_PickemReveal = new PhantomSprite[3];
            // Buttons 0, 1 and 2 sit at coordinate rects 29, 30 and 31, and each button's in, loop
            // and reveal sprites share that midpoint.
            for (i = 0; i < 3; ++i)
            {
                PhantomPoint midPoint = _assetMap_Game.Coords.GetMidPoint(29 + i);

                _sprites_PickemIn[i] = _assetMap_Game.CreateDropZonePickemIn();
                _sprites_PickemIn[i].SetMidPosition(midPoint);

                _sprites_PickemLoop[i] = _assetMap_Game.CreateDropZonePickemLoop();
                _sprites_PickemLoop[i].SetMidPosition(midPoint);

                _sprites_PickemReveal[i] = _assetMap_Game.CreateDropZonePickemReveal();
                _sprites_PickemReveal[i].SetMidPosition(midPoint);
            }

            // Twelve bricks, and PlayOutro uses one per winning position, so a winning shape can
            // have at most 12 positions.
            _sprites_DropZoneBlocks = new PhantomSprite[12];
            for (i = 0; i < 12; ++i)
            {
                _sprites_DropZoneBlocks[i] = _assetMap_Game.CreateDropZoneBrick();
            }

            _sprites_PatternsToDraw = new List<PhantomSprite>();
        }

        /// <summary>
        /// iDropZoneIDs needs at least three entries. Element 0 is the picked pattern, and elements
        /// 1 and 2 become the unpicked ones in order.
        /// </summary>
        public void PassInShapesandDropZoneID(List<SlotSymbolPosition> ssp_WinningShape, int[] iDropZoneIDs)
        {
            _iDropZoneUnpickedIDs = new int[2];
            _ssp_WinningPositions = ssp_WinningShape;
            _iDropZoneID = iDropZoneIDs[0];
            _iDropZoneUnpickedIDs[0] = iDropZoneIDs[1];
            _iDropZoneUnpickedIDs[1] = iDropZoneIDs[2];
        }

        public void DeInit()
        {
        }

        public void Update()
        {
            int i = 0;

            _sprite_Background.Update();
            _sprite_IntroSpecks.Update();
            _sprite_OutroSpecks.Update();

            _sprite_DropperFirestack.Update();
            _sprite_DropperBkg.Update();
            _sprite_DropperCenter.Update();
            _sprite_DropperFront.Update();
            _sprite_DropperSpecks.Update();

            for (i = 0; i < 3; ++i)
            {
                _sprites_PickemIn[i].Update();
                _sprites_PickemLoop[i].Update();
                _sprites_PickemReveal[i].Update();
            }

            // Holds only the patterns revealed so far, so it is empty until PlayShowPicked runs.
            for (i = 0; i < _sprites_PatternsToDraw.Count; ++i)
            {
                _sprites_PatternsToDraw[i].Update();
            }

            for (i = 0; i < 12; ++i)
            {
                _sprites_DropZoneBlocks[i].Update();
            }
        }

        public void Draw()
        {
            int i = 0;

            _sprite_Background.Draw();
            _sprite_IntroSpecks.Draw();
            _sprite_OutroSpecks.Draw();


            _sprite_DropperFirestack.Draw();
            _sprite_DropperBkg.Draw();
            _sprite_DropperCenter.Draw();
            _sprite_DropperFront.Draw();
            _sprite_DropperSpecks.Draw();

            for (i = 0; i < 3; ++i)
            {
                _sprites_PickemIn[i].Draw();
                _sprites_PickemLoop[i].Draw();
            }

            // Other code calls dropzone blocks draw before this for layering

            for (i = 0; i < _sprites_PatternsToDraw.Count; ++i)
            {
                _sprites_PatternsToDraw[i].Draw();
            }

            // Reveal sprites draw last, on top of the pattern shapes they uncover.
            for (i = 0; i < 3; ++i)
            {
                _sprites_PickemReveal[i].Draw();
            }
        }

        public void DrawDropZoneBricks()
        {
            for (int i = 0; i < 12; ++i)
            {
                _sprites_DropZoneBlocks[i].Draw();
            }
        }

        /// <summary>
        /// Should take 3.5 seconds
        /// </summary>
        /// <returns></returns>
        public float PlayIntro(float fTime)
        {
            int i;

            // The background starts at rect 28 and goes to 26, 27, 26, 27 and ends at 26. The
            // frame-count names don't match these directions, so follow the positions.
            PhantomPoint backgroundPos_Left = _assetMap_Game.Coords.GetMidPoint(28);
            PhantomPoint backgroundPos_Middle = _assetMap_Game.Coords.GetMidPoint(26);
            PhantomPoint backgroundPos_Right = _assetMap_Game.Coords.GetMidPoint(27);

            float fFramesFromMiddToRight = 7;
            float fFramesFromRightToLeft = 3;
            float fFramesFromLeftToRight = 3;
            float fFramesFromRightToLeftAgain = 2;
            float fFramesFromLeftToMiddle = 2;

            _assetMap_Game.sample_DZPlackIn.Play();

            _sprite_Background.SetFadeLevel(1f);
            _sprite_IntroSpecks.SetFadeLevel(1f);
            _sprite_Background.SetMidPosition(backgroundPos_Left);
            _sprite_IntroSpecks.SetMidPosition(backgroundPos_Left);

            // The five moves take 7 + 3 + 2 + 2 + 3 = 17 frames, about 567 ms, each queued to
            // start where the previous one ends.
            _sprite_Background.QueueMove(fTime, backgroundPos_Left, backgroundPos_Middle, ConvertFramesToTime(fFramesFromMiddToRight));
            _sprite_IntroSpecks.QueueMove(fTime, backgroundPos_Left, backgroundPos_Middle, ConvertFramesToTime(fFramesFromMiddToRight));
            fTime += ConvertFramesToTime(fFramesFromMiddToRight);

            _sprite_Background.QueueMove(fTime, backgroundPos_Middle, backgroundPos_Right, ConvertFramesToTime(fFramesFromRightToLeft));
            _sprite_IntroSpecks.QueueMove(fTime, backgroundPos_Middle, backgroundPos_Right, ConvertFramesToTime(fFramesFromRightToLeft));
            fTime += ConvertFramesToTime(fFramesFromRightToLeft);

            _sprite_Background.QueueMove(fTime, backgroundPos_Right, backgroundPos_Middle, ConvertFramesToTime(fFramesFromLeftToRight));
            _sprite_IntroSpecks.QueueMove(fTime, backgroundPos_Right, backgroundPos_Middle, ConvertFramesToTime(fFramesFromLeftToRight));
            fTime += ConvertFramesToTime(fFramesFromLeftToRight);

            _sprite_Background.QueueMove(fTime, backgroundPos_Middle, backgroundPos_Right, ConvertFramesToTime(fFramesFromRightToLeftAgain));
            _sprite_IntroSpecks.QueueMove(fTime, backgroundPos_Middle, backgroundPos_Right, ConvertFramesToTime(fFramesFromRightToLeftAgain));
            fTime += ConvertFramesToTime(fFramesFromRightToLeftAgain);

            _sprite_Background.QueueMove(fTime, backgroundPos_Right, backgroundPos_Middle, ConvertFramesToTime(fFramesFromLeftToMiddle));
            _sprite_IntroSpecks.QueueMove(fTime, backgroundPos_Right, backgroundPos_Middle, ConvertFramesToTime(fFramesFromLeftToMiddle));
            fTime += ConvertFramesToTime(fFramesFromLeftToMiddle);

            for (i = 0; i < 3; ++i)
            {
                // Zero-length fade, so each button pops in at fTime and its in-animation starts
                // then too.
                _sprites_PickemIn[i].QueueFade(fTime, 0f, 1f, 0f);
                _sprites_PickemIn[i].QueueStartAnimation(fTime);
            }
            // The first button's animation length is used for all three.
            fTime += _sprites_PickemIn[0].GetAEComp().GetAnimationDuration(-1, -1, -1f);

            // fTime is absolute, so subtracting the current time gives the remaining duration
            // measured from now.
            return fTime - HydraTime.Time;
        }

        public float PlayActivateButtons(float fTime)
        {
            int i = 0;
            // This looping sample is stopped again in PlayShowPicked once a button is chosen.
            _assetMap_Game.sample_DZPickAGemLoop2.Loop(100f); // intentionally loop forever

            for (i = 0; i < 3; ++i)
            {
                // Hands each button over from its in-animation to its idle loop, starting at once
                // rather than at fTime.
                _sprites_PickemLoop[i].SetFadeLevel(1f);
                _sprites_PickemLoop[i].StartAnimation();
                _sprites_PickemIn[i].SetFadeLevel(0f);
            }

            return 0f;
        }

        /// <summary>
        /// - Change pattern sprite to the correct one
        /// - Set pattern sprite positition to correct dropzone position
        /// </summary>
        /// <param name="fTime"></param>
        /// <param name="iWinningID"></param>
        /// <returns>
        /// 1.5 seconds allocated
        /// </returns>
        public float PlayShowPicked(float fTime, int iWinningID)
        {
            // Uses the same rect 29 plus index as InitPhantomSprites, so the shape appears over
            // the chosen button.
            PhantomPoint position = _assetMap_Game.Coords.GetMidPoint(29 + iWinningID);

            // Two-step lookup. For example, drop-zone index 40 gives pattern 6 in
            // ConvertMathIndexToPatternID, then art index 23.
            int i = ConvertMathRandomPatternIDToArtIndex(ConvertMathIndexToPatternID(_iDropZoneID));
            _assetMap_Game.sample_DZPickAGemLoop2.Stop();
            _assetMap_Game.sample_DZPickReveal.Play();

            RevealButton(iWinningID, fTime);
            _iWinningID = iWinningID;

            // The picked shape appears 300 ms after fTime, once the button reveal has begun.
            _sprites_Patterns[i].QueueFade(fTime + 300f, 0f, 1f, 0f);
            _sprites_Patterns[i].SetMidPosition(position);
            // Added first, so it is entry 0 of the list, which PlayOutro later moves onto the
            // dropper.
            _sprites_PatternsToDraw.Add(_sprites_Patterns[i]);

            return 1500f;
        }

        /// <summary>
        /// Need to move between math and MC index conversion
        /// </summary>
        /// <param name="_iDropZoneID"></param>
        /// <returns></returns>
        private int ConvertMathIndexToPatternID(int _iDropZoneID)
        {
            // Row 20 is left as {0, 0}, so it adds no patterns.
            int[][] iRanges = new int[21][];
            for (int i = 0; i < iRanges.Count(); ++i)
            {
                iRanges[i] = new int[2];
            }
            int total = 0, pattern = 0;
            int inArray, count;

            // Each row is {step, repeat}. The running total grows by step, repeat times, and each
            // growth is one pattern number: 80 patterns, 0–79, covering IDs up to 448.
            iRanges[0][0] = 6; iRanges[0][1] = 5;
            iRanges[1][0] = 5; iRanges[1][1] = 5;
            iRanges[2][0] = 4; iRanges[2][1] = 2;
            iRanges[3][0] = 5; iRanges[3][1] = 4;
            iRanges[4][0] = 7; iRanges[4][1] = 5;
            iRanges[5][0] = 6; iRanges[5][1] = 7;
            iRanges[6][0] = 5; iRanges[6][1] = 3;
            iRanges[7][0] = 6; iRanges[7][1] = 4;
            iRanges[8][0] = 5; iRanges[8][1] = 3;
            iRanges[9][0] = 6; iRanges[9][1] = 4;
            iRanges[10][0] = 5; iRanges[10][1] = 3;
            iRanges[11][0] = 6; iRanges[11][1] = 4;
            iRanges[12][0] = 5; iRanges[12][1] = 6;
            iRanges[13][0] = 6; iRanges[13][1] = 4;
            iRanges[14][0] = 5; iRanges[14][1] = 3;
            iRanges[15][0] = 6; iRanges[15][1] = 4;
            iRanges[16][0] = 5; iRanges[16][1] = 3;
            iRanges[17][0] = 6; iRanges[17][1] = 4;
            iRanges[18][0] = 5; iRanges[18][1] = 3;
            iRanges[19][0] = 6; iRanges[19][1] = 4;

            for (inArray = 0; inArray < iRanges.Count(); ++inArray)
            {
                for (count = 0; count < iRanges[inArray][1]; ++count)
                {
                    total += iRanges[inArray][0];
                    // The first total reaching the ID decides the pattern. For example, IDs 0–6
                    // give 0 and 7–12 give 1, and ID 40 passes 30 after row 0's five steps, then
                    // 35 and 40 in row 1, giving 6. Negative IDs return 0.
                    if (_iDropZoneID <= total)
                    {
                        return pattern;
                    }
                    ++pattern;
                }
            }

            // Reached only by IDs above 448.
            throw new Exception("Math Index failed to convert to pattern ID");
        }

        public float PlayShowUnpicked(float fTime)
        {
            int index = 0;
            int j = 0;

            for (int i = 0; i < 3; ++i)
            {
                if (i != _iWinningID)
                {
                    PhantomPoint position = _assetMap_Game.Coords.GetMidPoint(29 + i);
                    // A different conversion from the picked one. For example, unpicked ID 40
                    // gives 40 / 6 = 6, plus 1 is 7, which maps to art index 22.
                    index = ConvertMathRandomPatternIDToArtIndex(_iDropZoneUnpickedIDs[j] / 6 + 1); // 6 bits per pattern picture

                    RevealButton(i, fTime);

                    // Safety check, just in case
                    while (_sprites_GreyPatterns[index].ActionsComplete() == false || _sprites_Patterns[index].ActionsComplete() == false)
                    {
                        // The loop ends only when both the grey and the colour sprite at the index
                        // report ActionsComplete, so a sprite still animating is not reused.
                        index = _rwor_UnpickedShapes.GetNextIndex();
                    }

                    _sprites_GreyPatterns[index].QueueFade(fTime + 300f, 0f, 1f, 0f);
                    _sprites_GreyPatterns[index].SetMidPosition(position);
                    _sprites_PatternsToDraw.Add(_sprites_GreyPatterns[index]);

                    // j advances only on non-winning buttons, so the two unpicked IDs go to the
                    // remaining buttons in button order.
                    j += 1;
                }
            }

            // Fixed 1.5 s budget, matching PlayShowPicked.
            return 1500f;
        }

        private void RevealButton(int iButtonIndex, float fTime)
        {
            // The idle loop fades out over 500 ms from fTime, but the reveal is shown and started
            // at once, not at fTime.
            _sprites_PickemLoop[iButtonIndex].QueueFade(fTime, 1f, 0f, 500f);
            _sprites_PickemReveal[iButtonIndex].SetFadeLevel(1f);
            _sprites_PickemReveal[iButtonIndex].StartAnimation();
        }

        /// <summary>
        /// Final expand outro + Drop zone blocks in appropriate pattern
        /// </summary>
        /// <param name="fTime"></param>
        public float PlayOutro(float fTime)
        {
            PhantomPoint dropZoneBasePosition = _assetMap_Game.Coords.GetMidPoint(3);
            PhantomPoint sfrontDropzoneBasePosition, midPosition;
            // Column spacing is the distance between the midpoints of rects 4 and 5, and row
            // spacing is rect 8's height.
            float fGridSpacingX = _assetMap_Game.Coords.GetMidPoint(5).x - _assetMap_Game.Coords.GetMidPoint(4).x;
            float fGridSpacingY = _assetMap_Game.Coords.GetRect(8).h;

            // The dropper path runs from rect 36 down to 34, settles at 35, shakes between 32 and
            // 33, and returns to 36 to leave.
            PhantomPoint dropperPos_Start = _assetMap_Game.Coords.GetMidPoint(36);
            PhantomPoint dropperPos_Stop = _assetMap_Game.Coords.GetMidPoint(34);
            PhantomPoint dropperPos_RollbackA = _assetMap_Game.Coords.GetMidPoint(33);
            PhantomPoint dropperPos_RollbackB = _assetMap_Game.Coords.GetMidPoint(32);
            PhantomPoint dropperPos_End = _assetMap_Game.Coords.GetMidPoint(35);

            _assetMap_Game.sample_DZ_DropIn.Play();
            int i;

            // Pass sprites to draw, set blocks to invisible
            for (i = 0; i < 3; ++i)
            {
                // Entries 0–2 must exist, so PlayShowPicked and PlayShowUnpicked both need to have
                // run.
                _sprites_PatternsToDraw[i].SetFadeLevel(0f);
            }

            // Queue up animations here
            _sprite_Background.QueueFade(fTime, 1f, 0f, 833f);

            // Outro specks and firestack start immediately, not at fTime.
            _sprite_OutroSpecks.SetFadeLevel(1f);
            _sprite_OutroSpecks.StartAnimation();

            _sprite_DropperFirestack.SetFadeLevel(1f);
            _sprite_DropperFirestack.StartAnimation();

            #region Dropper drop in + Shake out
            // The dropper layers appear 533 ms in, while the 833 ms background fade is still
            // running.
            fTime += 533f;
            _sprite_DropperBkg.QueueFade(fTime, 0f, 1f, 0f);
            _sprite_DropperCenter.QueueFade(fTime, 0f, 1f, 0f);
            _sprite_DropperFront.QueueFade(fTime, 0f, 1f, 0f);
            _sprite_DropperSpecks.QueueFade(fTime, 0f, 1f, 0f);
            _sprite_DropperSpecks.StartAnimation();

            _sprite_DropperBkg.QueueMotionBlurOn(fTime, 3, 4);
            _sprite_DropperCenter.QueueMotionBlurOn(fTime, 3, 4);
            _sprite_DropperFront.QueueMotionBlurOn(fTime, 3, 4);
            // 9 frames is 300 ms.
            MoveDropperSprites(fTime, dropperPos_Start, dropperPos_Stop, 9f);
            fTime += ConvertFramesToTime(9);

            _sprite_DropperBkg.QueueMotionBlurOff(fTime);
            _sprite_DropperCenter.QueueMotionBlurOff(fTime);
            _sprite_DropperFront.QueueMotionBlurOff(fTime);
            MoveDropperSprites(fTime, dropperPos_Stop, dropperPos_End, 1f);
            fTime -= 250; // Hide the roll forward of it
            // The picked shape jumps to rect 37 and reappears 583 ms after the fTime passed in
            // (533 + 300 − 250).
            _sprites_PatternsToDraw[0].SetMidPosition(_assetMap_Game.Coords.GetMidPoint(37));
            _sprites_PatternsToDraw[0].QueueFade(fTime, 0f, 1f, 0f);
            #endregion

            #region Shake in
            fTime += ConvertFramesToTime(13);
            // Only the back and front layers shake, and the centre and specks stay at the end
            // position.
            MoveBackAndFrontDropperSprites(fTime, dropperPos_End, dropperPos_RollbackB, 9f);
            fTime += ConvertFramesToTime(9);

            MoveBackAndFrontDropperSprites(fTime, dropperPos_RollbackB, dropperPos_RollbackA, 7f);
            fTime += ConvertFramesToTime(7);

            // Starts about 1550 ms in (583 + 433 + 300 + 233). fTime is not advanced after it, so
            // the bricks below start together with this move.
            MoveBackAndFrontDropperSprites(fTime, dropperPos_RollbackA, dropperPos_End, 7f);
            #endregion

            #region dropzone brick bit
            // The base point is raised nine rows, so every brick starts nine rows above its slot
            // and falls into place.
            dropZoneBasePosition.y -= fGridSpacingY * 9f;
            for (i = 0; i < _ssp_WinningPositions.Count; ++i)
            {
                sfrontDropzoneBasePosition = dropZoneBasePosition.Clone();
                sfrontDropzoneBasePosition.x += _ssp_WinningPositions[i].reel * fGridSpacingX;
                // Offsets are counted from rect 3's midpoint. For example, reel 2, row 3 ends two
                // column spacings along x and three row spacings along y from it.
                sfrontDropzoneBasePosition.y += _ssp_WinningPositions[i].row * fGridSpacingY;

                midPosition = sfrontDropzoneBasePosition.Clone();
                midPosition.y += fGridSpacingY * 9f;

                _sprites_DropZoneBlocks[i].SetMidPosition(sfrontDropzoneBasePosition);
                _sprites_DropZoneBlocks[i].QueueFade(fTime, 0f, 1f, 0f);
                // Each brick fades in at once and falls nine rows over 1132 ms.
                _sprites_DropZoneBlocks[i].QueueMove(fTime, sfrontDropzoneBasePosition, midPosition, 1132f);
            }
            #endregion

            // 1500 ms is longer than the 1132 ms fall, so the bricks have landed before the
            // dropper leaves.
            fTime += 1500f; // Dropzone bricks will be in correct spot
            #region Dropper flies away
            _sprite_DropperBkg.QueueMotionBlurOn(fTime, 6, 1);
            _sprite_DropperCenter.QueueMotionBlurOn(fTime, 6, 1);
            _sprite_DropperFront.QueueMotionBlurOn(fTime, 6, 1);
            // The picked shape disappears as the dropper starts back to rect 36 over 10 frames,
            // about 333 ms.
            _sprites_PatternsToDraw[0].QueueFade(fTime, 1f, 0f, 0f);
            MoveDropperSprites(fTime, dropperPos_End, dropperPos_Start, 10f);
            fTime += ConvertFramesToTime(10);

            _sprite_DropperBkg.QueueMotionBlurOff(fTime);
            _sprite_DropperCenter.QueueMotionBlurOff(fTime);
            _sprite_DropperFront.QueueMotionBlurOff(fTime);
            #endregion

            // For example, with fTime at T the last action ends near T + 3383 ms, so this returns
            // that minus now plus 250.
            return fTime - HydraTime.Time + 250; // This extra is to guarantee the reveal anim is over before drop in.
        }

        /// <summary>
        /// Moves all four dropper layers together, unlike MoveBackAndFrontDropperSprites.
        /// </summary>
        private void MoveDropperSprites(float fTime, PhantomPoint point_Start, PhantomPoint point_End, float frames)
        {
            _sprite_DropperBkg.QueueMove(fTime, point_Start, point_End, ConvertFramesToTime(frames));
            _sprite_DropperCenter.QueueMove(fTime, point_Start, point_End, ConvertFramesToTime(frames));
            _sprite_DropperFront.QueueMove(fTime, point_Start, point_End, ConvertFramesToTime(frames));
            _sprite_DropperSpecks.QueueMove(fTime, point_Start, point_End, ConvertFramesToTime(frames));
        }

        private void MoveBackAndFrontDropperSprites(float fTime, PhantomPoint point_Start, PhantomPoint point_End, float frames)
        {
            _sprite_DropperBkg.QueueMove(fTime, point_Start, point_End, ConvertFramesToTime(frames));
            _sprite_DropperFront.QueueMove(fTime, point_Start, point_End, ConvertFramesToTime(frames));
        }

        /// <summary>
        /// Since the outro clears the dropzone and reveals a wheel with bombs, we dont need much here
        /// </summary>
        /// <param name="fTime"></param>
        /// <returns></returns>
        public float PlayPayAndLeave(float fTime)
        {
            // Nothing is queued, so it returns no wait time.
            DeactivateAllGraphics();
            return 0f;
        }

        private void DeactivateAllGraphics()
        {
            int i = 0;
            // PlayShowPicked and PlayShowUnpicked append and PlayOutro reads entries 0–2, so
            // without clearing the next bonus would pick up these sprites first.
            _sprites_PatternsToDraw.Clear();
            _sprite_Background.SetFadeLevel(0f);
            _sprite_IntroSpecks.SetFadeLevel(0f);
            _sprite_OutroSpecks.SetFadeLevel(0f);

            _sprite_DropperFirestack.SetFadeLevel(0f);
            _sprite_DropperBkg.SetFadeLevel(0f);
            _sprite_DropperCenter.SetFadeLevel(0f);
            _sprite_DropperFront.SetFadeLevel(0f);
            _sprite_DropperSpecks.SetFadeLevel(0f);

            for (i = 0; i < 3; ++i)
            {
                _sprites_PickemIn[i].SetFadeLevel(0f);
                _sprites_PickemLoop[i].SetFadeLevel(0f);
                _sprites_PickemReveal[i].SetFadeLevel(0f);

            }

            for (i = 0; i < 12; ++i)
            {
                _sprites_DropZoneBlocks[i].SetFadeLevel(0f);
            }
        }

        /// <summary>
        /// Since this game has nothing to get cleaned up at the end for dropzone, so leave it empty
        /// </summary>
        public void ResetGFX()
        {
        }

        /// <summary>
        /// This method in general will never get called since the outro shows you what you "have", no need to repick
        /// </summary>
        /// <param name="iWinningID"></param>
        /// <returns></returns>
        public bool ShouldPickAgain(int iWinningID)
        {
            // Always false, so the pick phase never repeats.
            return false;
        }

        /// <summary>
        /// Given a matrix index from pick and match matrix of the shape, return the correct anim
        /// 
        /// Anim represents, which shape is reveal, or shows the shadow on winning choice
        /// </summary>
        /// <param name="iPatternID"></param>
        /// <returns></returns>
        private int ConvertMathRandomPatternIDToArtIndex(int iPatternID)
        {
            // Maps pattern IDs 0–79 to art indexes 24 down to 1 in runs of two to five IDs. Higher
            // IDs give lower indexes, so the art indexes returned run 1–24.
            switch (iPatternID)
            {
                case 0:
                case 1:
                    return 24;

                case 2:
                case 3:
                case 4:
                    return 21;

                case 5:
                case 6:
                    return 23;

                case 7:
                case 8:
                case 9:
                    return 22;

                case 10:
                case 11:
                    return 20;

                case 12:
                case 13:
                case 14:
                case 15:
                    return 19;

                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    return 18;

                case 21:
                case 22:
                case 23:
                    return 17;

                case 24:
                case 25:
                case 26:
                case 27:
                    return 16;

                case 28:
                case 29:
                case 30:
                    return 15;

                case 31:
                case 32:
                case 33:
                case 34:
                    return 14;

                case 35:
                case 36:
                case 37:
                    return 13;

                case 38:
                case 39:
                case 40:
                case 41:
                    return 12;

                case 42:
                case 43:
                case 44:
                    return 11;

                case 45:
                case 46:
                case 47:
                case 48:
                    return 10;

                case 49:
                case 50:
                case 51:
                    return 9;

                case 52:
                case 53:
                case 54:
                    return 8;

                case 55:
                case 56:
                case 57:
                case 58:
                    return 7;

                case 59:
                case 60:
                case 61:
                    return 6;

                case 62:
                case 63:
                case 64:
                case 65:
                    return 5;

                case 66:
                case 67:
                case 68:
                    return 4;

                case 69:
                case 70:
                case 71:
                case 72:
                    return 3;

                case 73:
                case 74:
                case 75:
                    return 2;

                case 76:
                case 77:
                case 78:
                case 79:
                    return 1;

                default:
                    // Any ID outside 0–79 ends up here.
                    throw new Exception("Pattern not recognized: " + iPatternID);
            }
        }

        private float ConvertFramesToTime(float frames)
        {
            // Milliseconds at 30 frames per second. For example, 9 frames gives 300 ms and 1 frame
            // about 33.3 ms.
            return (1000.0f / 30.0f) * frames;
        }
    }
}
