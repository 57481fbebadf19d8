/*
 * Drives the planchette sprite around the board. It moves the sprite to symbol points, detours
 * through numbered points with anticipation effects and sounds, and rocks its angle within a band
 * around the starting angle. Every move is queued on the sprite against a millisecond time. At
 * queue time, _point_Destination, _iDestinationID and _fNewPlanchetteRotation are set to the state
 * the queue will end in. FinishMovement uses those fields to drop the queue and snap straight to
 * the end state. MoveToFreeSpinsPosition saves the base-game target and angle, and
 * MoveFromFreeSpinsPosition restores them.
 */
#region

using UnityEngine;
using System;
using Unity.IL2CPP.CompilerServices;

#endregion

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune
{
    #region Types and Interfaces

    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class OuijaBoardOfFortunePlanchette
    {
        #region Variables

        private OuijaBoardOfFortuneAssetMap _assetMap_Game;

        private PhantomSprite _sprite_Planchette;
        /// <summary>
        /// Indexed by the SYMBOL_* constants 0 to 9 and filled by SetupSymbolDestinationMidPoints.
        /// </summary>
        private PhantomPoint[] _points_SymbolDestinations;
        /// <summary>
        /// Nine number points. Index i comes from COORDS_Planchette_Number1 + i, so index 0 is
        /// number 1.
        /// </summary>
        private PhantomPoint[] _points_NumberDestinations;

        /// <summary>
        /// The point where the last queued move ends. FinishMovement places the sprite here.
        /// </summary>
        private PhantomPoint _point_Destination;
        private int _iDestinationID;
        /// <summary>
        /// Saved by MoveToFreeSpinsPosition and read back by MoveFromFreeSpinsPosition. It stays 0
        /// until the first save.
        /// </summary>
        private int _iBaseGameDestinationID;
        private float _fBaseGameRotation;
        /// <summary>
        /// Set to SYMBOL_A in InitVariables and assigned nowhere else in this class, so every
        /// free-spins move targets the A point.
        /// </summary>
        private int _iFreeSpinsDestinationID;

        /// <summary>
        /// _fSpinDuration times each move and tilt. _fWildFeatureDuration is how long the
        /// planchette holds on a number before its next leg.
        /// </summary>
        private float _fSpinDuration;
        private float _fWildFeatureDuration;

        /// <summary>
        /// The angle read from the sprite when it is created. QueueTilt keeps its random rocking
        /// within 20 of this angle.
        /// </summary>
        private float _fPlanchetteStartRotation;
        /// <summary>
        /// The angle the last queued rotation ends at. Each new tilt starts from here rather than
        /// from the sprite's live angle, so queued rotations chain without jumps.
        /// </summary>
        private float _fNewPlanchetteRotation;

        #endregion

        #region Constructors and Destructors

        public OuijaBoardOfFortunePlanchette(OuijaBoardOfFortuneAssetMap assetMap, float fSpinDuration, float fWildFeatureDuration)
        {
            _assetMap_Game = assetMap;
            _fSpinDuration = fSpinDuration;
            _fWildFeatureDuration = fWildFeatureDuration;

            // Both arrays must exist before InitVariables, which fills and reads them. Ten symbol
            // slots cover SYMBOL_WILD to SYMBOL_I, and nine slots hold the numbers.
            _points_SymbolDestinations = new PhantomPoint[10];
            _points_NumberDestinations = new PhantomPoint[9];
            InitVariables();
        }

        #endregion

        #region Methods

        private void InitVariables()
        {
            for (int i = 0; i < 9; ++i)
            {
                _points_NumberDestinations[i] = _assetMap_Game.Coords.GetMidPoint(
                    OuijaBoardOfFortuneSlotEnums.COORDS_Planchette_Number1 + i);
            }

            // The symbol points must be set before the sprite is created, because the sprite is
            // placed on the free-spins symbol point.
            SetupSymbolDestinationMidPoints();

            _iFreeSpinsDestinationID = OuijaBoardOfFortuneSlotEnums.SYMBOL_A;

            _sprite_Planchette = _assetMap_Game.CreateSpritePlanchettePrecogAnimation(
                    _points_SymbolDestinations[_iFreeSpinsDestinationID]);
            // The start angle is taken from the new sprite, and the running angle begins equal to
            // it.
            _fPlanchetteStartRotation = _sprite_Planchette.GetRotation();
            _fNewPlanchetteRotation = _fPlanchetteStartRotation;

            // The stored target also starts at SYMBOL_A, so the recorded end state matches where
            // the sprite stands.
            _iDestinationID = OuijaBoardOfFortuneSlotEnums.SYMBOL_A;
            _point_Destination = _points_SymbolDestinations[_iDestinationID];
        }

        private void SetupSymbolDestinationMidPoints()
        {
            // Setup symbol destination points.
            _points_SymbolDestinations[OuijaBoardOfFortuneSlotEnums.SYMBOL_WILD] = new PhantomPoint();
            // Symbols do not map to coordinates in order. Each symbol uses Symbol(n+1), where n is
            // its *_BOARD_POSITION constant. For example, SYMBOL_C (position 0) uses Symbol1, and
            // SYMBOL_F (position 8) uses Symbol9.
            _points_SymbolDestinations[OuijaBoardOfFortuneSlotEnums.SYMBOL_A] = _assetMap_Game.Coords.GetMidPoint(
                OuijaBoardOfFortuneSlotEnums.COORDS_Planchette_Symbol2);
             _points_SymbolDestinations[OuijaBoardOfFortuneSlotEnums.SYMBOL_B] = _assetMap_Game.Coords.GetMidPoint(
                OuijaBoardOfFortuneSlotEnums.COORDS_Planchette_Symbol3);
             _points_SymbolDestinations[OuijaBoardOfFortuneSlotEnums.SYMBOL_C] = _assetMap_Game.Coords.GetMidPoint(
                OuijaBoardOfFortuneSlotEnums.COORDS_Planchette_Symbol1);
             _points_SymbolDestinations[OuijaBoardOfFortuneSlotEnums.SYMBOL_D] = _assetMap_Game.Coords.GetMidPoint(
                OuijaBoardOfFortuneSlotEnums.COORDS_Planchette_Symbol4);
            _points_SymbolDestinations[OuijaBoardOfFortuneSlotEnums.SYMBOL_E] = _assetMap_Game.Coords.GetMidPoint(
                OuijaBoardOfFortuneSlotEnums.COORDS_Planchette_Symbol5);
            _points_SymbolDestinations[OuijaBoardOfFortuneSlotEnums.SYMBOL_F] = _assetMap_Game.Coords.GetMidPoint(
                OuijaBoardOfFortuneSlotEnums.COORDS_Planchette_Symbol9);
            _points_SymbolDestinations[OuijaBoardOfFortuneSlotEnums.SYMBOL_G] = _assetMap_Game.Coords.GetMidPoint(
                OuijaBoardOfFortuneSlotEnums.COORDS_Planchette_Symbol6);
            _points_SymbolDestinations[OuijaBoardOfFortuneSlotEnums.SYMBOL_H] = _assetMap_Game.Coords.GetMidPoint(
                OuijaBoardOfFortuneSlotEnums.COORDS_Planchette_Symbol7);
            _points_SymbolDestinations[OuijaBoardOfFortuneSlotEnums.SYMBOL_I] = _assetMap_Game.Coords.GetMidPoint(
                OuijaBoardOfFortuneSlotEnums.COORDS_Planchette_Symbol8);
        }

        /// <summary>
        /// A non-negative iSymbolDestinationID replaces the stored symbol target. A non-negative
        /// iPrecogDestinationID (0 to 8) first sends the planchette to that number. After the wild
        /// feature pause, it goes on to the symbol target, or to the free-spins point when
        /// bDoingFreeSpins is set.
        /// </summary>
        public void QueueMove(float fTime, bool bDoingFreeSpins,
                              int iSymbolDestinationID = -1,
                              int iPrecogDestinationID = -1)
        {
            // Update the new destination if a valid ID was sent.
            bool isUsingPrecog = iPrecogDestinationID >= 0;
            bool isUsingSymbolDestination = iSymbolDestinationID >= 0;

            if (isUsingSymbolDestination)
            {
                _iDestinationID = iSymbolDestinationID;
            }
            // With precog, the first leg targets the number. _point_Destination is overwritten
            // with the symbol point further down, so after queuing it holds the final stop.
            _point_Destination = isUsingPrecog ? _points_NumberDestinations[iPrecogDestinationID]
                                               : _points_SymbolDestinations[_iDestinationID];

            // Drawn once as 0 or 1, it fixes the bend for both legs. A value of 1 draws between
            // -0.02 and -0.04, and 0 draws between 0.02 and 0.04.
            int iSkew = UnityEngine.Random.Range(0, 2);
            float difference, skew;
            float moveDuration = _fSpinDuration;

            // The movement effect starts with every move and is stopped in FinishMovement.
            _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchettMovementEFX_1).GetReplacementSprite().
                                       QueueStartAnimation(fTime);

            // Numbers 0 to 2 use the EFX3_3 layer with Anticipation1, 3 to 5 use EFX2_4 with
            // Anticipation2, and 6 and up use EFX_5 with Anticipation3. Each effect is stopped
            // when the first leg ends.
            if (isUsingPrecog)
            {
                if (iPrecogDestinationID < 3)
                {
                    _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX3_3).
                                               GetReplacementSprite().QueueStartAnimation(fTime);
                    _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX3_3).
                                               GetReplacementSprite().QueueStopAnimation(fTime + moveDuration);
                    _sprite_Planchette.QueuePlaySound(fTime, _assetMap_Game.sample_OJ2Planchette_Anticipation1);
                }
                else if (iPrecogDestinationID < 6)
                {
                    _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX2_4).
                                               GetReplacementSprite().QueueStartAnimation(fTime);
                    _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX2_4).
                                               GetReplacementSprite().QueueStopAnimation(fTime + moveDuration);
                    _sprite_Planchette.QueuePlaySound(fTime, _assetMap_Game.sample_OJ2Planchette_Anticipation2);
                }
                else
                {
                    _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX_5).
                                               GetReplacementSprite().QueueStartAnimation(fTime);
                    _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX_5).
                                               GetReplacementSprite().QueueStopAnimation(fTime + moveDuration);
                    _sprite_Planchette.QueuePlaySound(fTime, _assetMap_Game.sample_OJ2Planchette_Anticipation3);
                }
            }
            else
            {
                // A direct symbol move still plays Anticipation1 when it starts.
                _sprite_Planchette.QueuePlaySound(fTime, _assetMap_Game.sample_OJ2Planchette_Anticipation1);
            }

            // When the sprite and target are within 0.03 horizontally, the horizontal parabola
            // call is used, given the current mid position explicitly. Otherwise the
            // from-current-position call is used.
            if (Mathf.Abs(_sprite_Planchette.GetMidPosition().x - _point_Destination.x) < 0.03)
            {
                skew = UnityEngine.Random.Range((iSkew == 1) ? -0.02f : 0.02f, (iSkew == 1) ? -0.04f : 0.04f);

                _sprite_Planchette.QueueSkewedParabolaHorizontal(fTime, _sprite_Planchette.GetMidPosition(),
                                                                 _point_Destination, skew, moveDuration);
            }
            else
            {
                difference = UnityEngine.Random.Range((iSkew == 1) ? -0.02f : 0.02f, (iSkew == 1) ? -0.04f : 0.04f);

                _sprite_Planchette.QueueSkewedParabolaFromCurrentPos(fTime, _point_Destination,
                                                                     difference, moveDuration);
            }

            // The SYMBOL_D tilt applies to the first leg only for a direct symbol move, because
            // with precog that leg ends on a number.
            QueueTilt(fTime, moveDuration, false, (_iDestinationID == OuijaBoardOfFortuneSlotEnums.SYMBOL_D) && !isUsingPrecog);

            if (isUsingPrecog)
            {
                // The return leg targets the free-spins point during free spins and the stored
                // symbol otherwise. This is also the point FinishMovement snaps to.
                _point_Destination = _points_SymbolDestinations[(bDoingFreeSpins) ? _iFreeSpinsDestinationID
                                                                                  : _iDestinationID];

                if (Mathf.Abs(_sprite_Planchette.GetMidPosition().x - _point_Destination.x) < 0.03)
                {
                    skew = UnityEngine.Random.Range((iSkew == 1) ? -0.02f : 0.02f, (iSkew == 1) ? -0.04f : 0.04f);

                    // The return leg starts from the number point, not the current position,
                    // because at queue time the sprite has not yet left. Example: fTime 1000, spin
                    // 800 and wild 1200 give a start of 3000.
                    _sprite_Planchette.QueueSkewedParabolaHorizontal(fTime + moveDuration + _fWildFeatureDuration,
                                                                     _points_NumberDestinations[iPrecogDestinationID],
                                                                     _point_Destination, skew, moveDuration);
                }
                else
                {
                    difference = UnityEngine.Random.Range((iSkew == 1) ? -0.02f : 0.02f, (iSkew == 1) ? -0.04f : 0.04f);

                    _sprite_Planchette.QueueSkewedParabola(fTime + moveDuration + _fWildFeatureDuration,
                                                           _points_NumberDestinations[iPrecogDestinationID],
                                                           _point_Destination, difference, moveDuration);
                }

                QueueTilt(fTime + moveDuration + _fWildFeatureDuration, moveDuration, false, _iDestinationID == OuijaBoardOfFortuneSlotEnums.SYMBOL_D);

                // The sound chosen for this number fades over 150 as the first leg ends.
                if (iPrecogDestinationID < 3)
                {
                    _sprite_Planchette.QueueFadeOutSound(fTime + moveDuration,
                        150.0f, _assetMap_Game.sample_OJ2Planchette_Anticipation1,false);
                }
                else if (iPrecogDestinationID < 6)
                {
                    _sprite_Planchette.QueueFadeOutSound(fTime + moveDuration,
                        150.0f, _assetMap_Game.sample_OJ2Planchette_Anticipation2, false);
                }
                else
                {
                    _sprite_Planchette.QueueFadeOutSound(fTime + moveDuration,
                        150.0f, _assetMap_Game.sample_OJ2Planchette_Anticipation3, false);
                }

                // Played 150 after the first leg ends, once the fade above has finished.
                _sprite_Planchette.QueuePlaySound(fTime + moveDuration + 150.0f,
                                                  _assetMap_Game.sample_OJ2Planchette_Anticipation1, false);
            }
        }

        /// <summary>
        /// Queues a run along the numbers that ends on the free-spins point. With 3 points it stops
        /// at number iPrecogDestinationID - 1, which needs an ID of at least 1. Otherwise it fills
        /// indexes 1 to 3 and stops at ID - 2 and then ID - 1, which needs at least 4 points and an
        /// ID of at least 2.
        /// </summary>
        public void QueueAnticipationMove(float fTime, int iPrecogDestinationID, int iNumOfPoints)
        {
            // Create the array of points that will trace the planchette's path.
            PhantomPoint[] arrTriggerPoints = new PhantomPoint[iNumOfPoints];
            // Every built point uses number 1's y, so the in-between point sits on the number row
            // at the x midpoint of its two neighbours.
            float fYValue = _points_NumberDestinations[0].y;
            arrTriggerPoints[0] = _points_NumberDestinations[0];

            // Set up the destinations.
            if (arrTriggerPoints.Length == 3)
            {
                // Example with 3 points and ID 5: the path is number point 0, the x midpoint of
                // points 4 and 5, then point 4.
                arrTriggerPoints[1] = new PhantomPoint(
                    (_points_NumberDestinations[iPrecogDestinationID - 1].x + _points_NumberDestinations[iPrecogDestinationID].x) / 2.0f,
                    fYValue);
                arrTriggerPoints[2] = _points_NumberDestinations[iPrecogDestinationID - 1];
            }
            else
            {
                // Example with 4 points and ID 5: the path is number point 0, the x midpoint of
                // points 3 and 4, point 3, then point 4.
                arrTriggerPoints[1] = new PhantomPoint(
                    (_points_NumberDestinations[iPrecogDestinationID - 2].x + _points_NumberDestinations[iPrecogDestinationID - 1].x) / 2.0f,
                    fYValue);
                arrTriggerPoints[2] = _points_NumberDestinations[iPrecogDestinationID - 2];
                arrTriggerPoints[3] = _points_NumberDestinations[iPrecogDestinationID - 1];
            }

            // Trigger the animation in the order the planchette will move in.
            _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX3_3).GetReplacementSprite().QueueStartAnimation(fTime + 1000.0f);
            // The effects hand over in 500 steps from fTime + 1000. EFX3_3 with Anticipation1 runs
            // to +1500, then EFX2_4 with Anticipation2 runs to +2000. EFX_5 with Anticipation3 is
            // stopped only when the last leg begins.
            _sprite_Planchette.QueueFadeInSound(fTime + 1000.0f,150.0f, _assetMap_Game.sample_OJ2Planchette_Anticipation1, true, 100);
            _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX3_3).GetReplacementSprite().QueueStopAnimation(fTime + 1500.0f);
            _sprite_Planchette.QueueFadeOutSound(fTime + 1500.0f, 150.0f, _assetMap_Game.sample_OJ2Planchette_Anticipation1, false);

            _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX2_4).GetReplacementSprite().QueueStartAnimation(fTime + 1500.0f);
            _sprite_Planchette.QueueFadeInSound(fTime + 1500.0f,150.0f, _assetMap_Game.sample_OJ2Planchette_Anticipation2,true, 100);
            _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX2_4).GetReplacementSprite().QueueStopAnimation(fTime + 2000.0f);
            _sprite_Planchette.QueueFadeOutSound(fTime + 2000.0f, 150.0f, _assetMap_Game.sample_OJ2Planchette_Anticipation2, false);

            _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX_5).GetReplacementSprite().QueueStartAnimation(fTime + 2000.0f);
            _sprite_Planchette.QueueFadeInSound(fTime + 2000.0f,150.0f, _assetMap_Game.sample_OJ2Planchette_Anticipation3, true, 100);

            _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchettMovementEFX_1).GetReplacementSprite().
                                       QueueStartAnimation(fTime);

            if (arrTriggerPoints.Length == 3)
            {
                // Three-point timeline from t: number 0 at t+1000, the midpoint at t+2500, the
                // stop at t+3000, a hold for the wild feature, then the move to the free-spins
                // point over the spin duration.
                _sprite_Planchette.QueueMoveFromCurrentPosition(fTime, arrTriggerPoints[0], 1000.0f);
                QueueTilt(fTime, 2500.0f, true);

                // fTime is advanced in place, so after the branch it holds the start of the final
                // leg. The stop calls below use that value.
                fTime += 1000.0f;
                _sprite_Planchette.QueueMove(fTime, arrTriggerPoints[0], arrTriggerPoints[1], 1500.0f);
                fTime += 1500.0f;
                _sprite_Planchette.QueueMove(fTime, arrTriggerPoints[1], arrTriggerPoints[2], 500.0f);
                QueueTilt(fTime, 500.0f, true);

                fTime += 500.0f + _fWildFeatureDuration;
                _sprite_Planchette.QueueMove(fTime, arrTriggerPoints[2],
                                             _points_SymbolDestinations[_iFreeSpinsDestinationID],
                                             _fSpinDuration);
                QueueTilt(fTime, _fSpinDuration);
            }
            else
            {
                // Four-point timeline from t: number 0 at t+1000, the midpoint at t+2500, the
                // first stop at t+3000, the second at t+3500, then the hold and the final leg.
                _sprite_Planchette.QueueMoveFromCurrentPosition(fTime, arrTriggerPoints[0], 1000.0f);
                QueueTilt(fTime, 2500.0f, true);

                fTime += 1000.0f;
                _sprite_Planchette.QueueMove(fTime, arrTriggerPoints[0], arrTriggerPoints[1], 1500.0f);
                fTime += 1500.0f;
                _sprite_Planchette.QueueMove(fTime, arrTriggerPoints[1], arrTriggerPoints[2], 500.0f);
                QueueTilt(fTime, 1000.0f, true);

                fTime += 500.0f;
                _sprite_Planchette.QueueMove(fTime, arrTriggerPoints[2], arrTriggerPoints[3], 500.0f);
                fTime += 500.0f + _fWildFeatureDuration;
                _sprite_Planchette.QueueMove(fTime, arrTriggerPoints[3],
                                             _points_SymbolDestinations[_iFreeSpinsDestinationID],
                                             _fSpinDuration);
                QueueTilt(fTime, _fSpinDuration);
            }

            // EFX_5 and its sound end as the final leg begins, and the movement effect ends when
            // that leg ends.
            _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX_5).GetReplacementSprite().QueueStopAnimation(fTime);
            _sprite_Planchette.QueueFadeOutSound(fTime, 150.0f, _assetMap_Game.sample_OJ2Planchette_Anticipation3, false);
            _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchettMovementEFX_1).GetReplacementSprite().
                                       QueueStopAnimation(fTime + _fSpinDuration);
        }

        /// <summary>
        /// Queues one or two random rocking rotations from fTime and records the final angle in
        /// _fNewPlanchetteRotation.
        /// </summary>
        private void QueueTilt(float fTime, float fDuration, bool bForceSingleRotation = false, bool bTargetSymbolIsD = false)
        {
            // The sign rules below keep each step inside this band whenever the current angle
            // starts inside it.
            float maxTilt = _fPlanchetteStartRotation + 20f;
            float minTilt = _fPlanchetteStartRotation - 20f;

            float fMaxRotation = 15.0f, fMinRotation = 7.0f;

            float fRotationDifference;
            int iRotationSign;

            // Calculate the first rotation.
            fRotationDifference = UnityEngine.Random.Range(fMinRotation, fMaxRotation);

            // Range(0, 3) gives 0, 1 or 2. Both 1 and 2 add a second rotation, so two rotations
            // happen two times in three.
            int iNumberOfRotations = 0;

            if (bTargetSymbolIsD)
            {
                iNumberOfRotations = 0;
            }
            else
            {
                iNumberOfRotations = UnityEngine.Random.Range(0, 3);
            }

            // A single rotation spans the whole spin duration, and two rotations split it into
            // halves. Example: a spin of 900 gives rotations of 450 at fTime and fTime + 450.
            float fRotationDuration = iNumberOfRotations >= 1 ? _fSpinDuration / 2f : _fSpinDuration;

            if (!bTargetSymbolIsD)
            {
                // If we go too far over the max, revert back.
                if ((_fNewPlanchetteRotation + fRotationDifference) > maxTilt)
                {
                    fRotationDifference *= -1.0f;
                } // Otherwise, if we go too far below the min, only go up.
                else if ((_fNewPlanchetteRotation - fRotationDifference) < minTilt)
                {
                    // Do nothing, because we're expecting to go up.
                }
                else
                {
                    iRotationSign = UnityEngine.Random.Range(0, 2);

                    // If 1, flip the sign.
                    if (iRotationSign == 1)
                    {
                        fRotationDifference *= -1.0f;
                    }
                }

                // The rotation runs from the recorded angle, and the field is updated at once so
                // the next queued tilt continues from here.
                _sprite_Planchette.QueueRotation(fTime, fRotationDuration, _fNewPlanchetteRotation, _fNewPlanchetteRotation + fRotationDifference);
                _fNewPlanchetteRotation += fRotationDifference;

                // The second step draws between 3.5 and 7.5, half the first range, and follows the
                // same band rules from the new angle.
                if (iNumberOfRotations >= 1)
                {
                    // Cut the next rotation angle down to half of what we previously had.
                    fRotationDifference = UnityEngine.Random.Range(fMinRotation / 2.0f, fMaxRotation / 2.0f);

                    // If we go too far over the max, revert back.
                    if ((_fNewPlanchetteRotation + fRotationDifference) > maxTilt)
                    {
                        fRotationDifference *= -1.0f;
                    } // Otherwise, if we go too far below the min, only go up.
                    else if ((_fNewPlanchetteRotation - fRotationDifference) < minTilt)
                    {
                    }
                    else
                    {
                        // Otherwise, go both ways.
                        iRotationSign = UnityEngine.Random.Range(0, 2);

                        // If 1, flip the sign.
                        if (iRotationSign == 1)
                        {
                            fRotationDifference *= -1.0f;
                        }
                    }

                    _sprite_Planchette.QueueRotation(fTime + fRotationDuration, fRotationDuration, _fNewPlanchetteRotation,
                                                     _fNewPlanchetteRotation + fRotationDifference);
                    _fNewPlanchetteRotation += fRotationDifference;
                }
            }
            else
            {
                 // For SYMBOL_D, the planchette turns to 30 below the start angle over the full
                 // spin with no random rocking. From there the next tilt can only turn upward.
                 // Example: from -30, a draw of 10 fails the low check and goes to -20.
                 _sprite_Planchette.QueueRotation(fTime, fRotationDuration, _fNewPlanchetteRotation, _fPlanchetteStartRotation - 30.0f);
                _fNewPlanchetteRotation = (_fPlanchetteStartRotation - 30.0f);                
            }
        }

        /// <summary>
        /// Cuts queued animation short. It stops the movement effect, drops every queued action,
        /// and places the sprite at the position and angle recorded when the moves were queued.
        /// </summary>
        public void FinishMovement()
        {
            _sprite_Planchette.GetAEComp().GetLayer(OuijaBoardOfFortuneSlotEnums.LAYERS_Planchette_Planchette_ATTACH_PlanchettMovementEFX_1).GetReplacementSprite().
                                       StopAnimation();
            _sprite_Planchette.ClearActionsQueue();

            _sprite_Planchette.SetMidPosition(_point_Destination);
            _sprite_Planchette.SetRotation(_fNewPlanchetteRotation);

            // After the clear above, this stop is the only queued action. It is queued for the
            // current time.
            if(_assetMap_Game.sample_OJ2Planchette_Anticipation1.IsPlaying())
            {
                _sprite_Planchette.QueueStopSound(PhantomUtil.PhantomGetTimeMS(),_assetMap_Game.sample_OJ2Planchette_Anticipation1);
            }
        }

        /// <summary>
        /// Puts the planchette on the A point at its start angle immediately rather than by
        /// queuing.
        /// </summary>
        public void ResetPosition()
        {
            _iDestinationID = OuijaBoardOfFortuneSlotEnums.SYMBOL_A;
            _point_Destination = _points_SymbolDestinations[OuijaBoardOfFortuneSlotEnums.SYMBOL_A];

            _sprite_Planchette.SetRotation(_fPlanchetteStartRotation);
            _fNewPlanchetteRotation = _fPlanchetteStartRotation;

            _sprite_Planchette.SetMidPosition(_point_Destination);
        }

        public void Update()
        {
            if (_sprite_Planchette != null)
            {
                _sprite_Planchette.Update();
            }
        }

        public void Draw()
        {
            if (_sprite_Planchette != null)
            {
                _sprite_Planchette.Draw();
            }
        }

        public int GetDestinationID()
        {
            return _iDestinationID;
        }

        /// <summary>
        /// Saves the base-game target and angle for MoveFromFreeSpinsPosition, then queues the move
        /// with no rotation. The A point set as the destination is the same point
        /// _iFreeSpinsDestinationID selects.
        /// </summary>
        public void MoveToFreeSpinsPosition(float fTime, float fDuration)
        {
            _iBaseGameDestinationID = _iDestinationID;
            _fBaseGameRotation = _fNewPlanchetteRotation;

            _point_Destination = _points_SymbolDestinations[OuijaBoardOfFortuneSlotEnums.SYMBOL_A];

            _sprite_Planchette.QueueMoveFromCurrentPosition(fTime, _points_SymbolDestinations[_iFreeSpinsDestinationID],
                                                            fDuration);
        }

        /// <summary>
        /// Reads the target and angle saved by MoveToFreeSpinsPosition and queues the return move
        /// and rotation together over fDuration.
        /// </summary>
        public void MoveFromFreeSpinsPosition(float fTime, float fDuration)
        {
            _point_Destination = _points_SymbolDestinations[_iBaseGameDestinationID];
            _sprite_Planchette.QueueMoveFromCurrentPosition(fTime, _points_SymbolDestinations[_iBaseGameDestinationID], fDuration);

            _sprite_Planchette.QueueRotation(fTime, fDuration, _fNewPlanchetteRotation, _fBaseGameRotation);
            _fNewPlanchetteRotation = _fBaseGameRotation;
        }

        public int GetFreeSpinsDestinationID()
        {
            return _iFreeSpinsDestinationID;
        }

        /// <summary>
        /// Holds the target saved by the last MoveToFreeSpinsPosition call.
        /// </summary>
        public int GetBaseGameDestinationID()
        {
            return _iBaseGameDestinationID;
        }

        private float GetSpinDurationWithAnticipation()
        {
            float fSpinDuration = _fSpinDuration / 5.0f;
            fSpinDuration *= 4.0f;
            fSpinDuration += 2150.0f;

            return fSpinDuration;
        }

        #endregion
    }

    #endregion
}
