/*
 * Runs the sounds and visuals of a five-button pick bonus. A gate animation plays, then the five
 * buttons and their back panel slide from start points to end points, and a prompt invites a pick.
 * The picked button then reveals a free-spin count from 6 to 10, and the other buttons get greyed
 * counts. SetupMath must supply the prize list before PlayShowPicked runs. Each Play method takes
 * a start time, plays sounds or queues timed fades and moves on the sprites, and returns a
 * duration. Queued actions only advance through Update and Draw.
 */
using System;
using UnityEngine;
using Phantom;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class MonopolySuperGrandHotelMCElevatorButtons : IPickemBonusMediaController{

        MonopolySuperGrandHotelAssetMap _assetMap_MSGH;

        private const float _FLOAT0 = 0f;
        private const float _FLOAT1 = 1f;
        /// <summary>
        /// Shared length for every button and panel slide. It is also the offset after which the
        /// greyed numbers start their queued fade.
        /// </summary>
        private const float _BUTTON_MOVE_DURATION = 1000f;
        /// <summary>
        /// Read once from the gate comp in the constructor. PlayIntro and PlayOutro both advance
        /// their timelines by it.
        /// </summary>
        private float _GATE_DURATION;

        /// <summary>
        /// Initial position given to sprites that are full-scene or that are later attached as
        /// layers or moved into place.
        /// </summary>
        private PhantomPoint _CENTER = new PhantomPoint(0.5f,0.5f);

        private PhantomSprite _sprite_Gate;
        private PhantomSprite _sprite_PLT_Buttons;
        private PhantomSprite _sprite_ButtonSelect;
        /// <summary>
        /// Indexed by button position 0 to 4. The grey and awarded number arrays are instead
        /// indexed by the GetEnumFromNumber result.
        /// </summary>
        private PhantomSprite[] _sprites_Buttons;
        private PhantomSprite[] _sprites_NumbersGrey;
        private PhantomSprite _sprite_PickAButton;
        private PhantomSprite _sprite_SpinsAwarded;
        private PhantomSprite[] _sprites_SpinsAwardedNumbers;

        private PhantomPoint[] _points_ButtonsStart;
        private PhantomPoint[] _points_ButtonsEnd;
        private PhantomPoint _point_ButtonPLTStart;
        private PhantomPoint _point_ButtonPLTEnd;
        /// <summary>
        /// Set in PlayShowPicked. On the way down, MoveButtons uses it to send the select highlight
        /// back to the picked button's start point.
        /// </summary>
        private int _iWinningID;

        private const int LAYERS_Pick_FS_ButtonSelect_Pick_FS_ElevTally10C = 2;
        private const int LAYERS_Pick_FS_ButtonSelect_Pick_FS_ElevTally9C = 3;
        private const int LAYERS_Pick_FS_ButtonSelect_Pick_FS_ElevTally8C = 4;
        private const int LAYERS_Pick_FS_ButtonSelect_Pick_FS_ElevTally7C = 5;
        private const int LAYERS_Pick_FS_ButtonSelect_Pick_FS_ElevTally6C = 6;

        private int[] _iButtonNumberLayers;
        private PhantomPickemPrizeList _pickemPrizeList_FS;
        private int _iNumFreeSpinsAwarded;
        /// <summary>
        /// Layer of each button's glow comp that is swapped for a greyed number on unpicked
        /// buttons.
        /// </summary>
        private const int LAYERS_Pick_FS_ButtonGlow_ATTACH_Texture = 4;

        private PhantomSample _sample_PickAButton;
        ///////////////////////////////////////////////////////// Constructor

        public MonopolySuperGrandHotelMCElevatorButtons(MonopolySuperGrandHotelAssetMap assetMap, int[] buttonCoordsStart, int[] buttonsCoordsEnd){
            _assetMap_MSGH = assetMap;

            // Both coordinate arrays must hold at least five entries, one per button.
            _points_ButtonsStart = new PhantomPoint[5];
            _points_ButtonsEnd = new PhantomPoint[5];
            _sprites_Buttons = new PhantomSprite[5];
            _sprites_NumbersGrey = new PhantomSprite[5];
            _sprites_SpinsAwardedNumbers = new PhantomSprite[5];
            for(int i = 0; i < 5; i++){
                _points_ButtonsStart[i] = assetMap.Coords.GetMidPoint(buttonCoordsStart[i]);
                _points_ButtonsEnd[i] = assetMap.Coords.GetMidPoint(buttonsCoordsEnd[i]);
                _sprites_Buttons[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap.aeComp_Pick_FS_ButtonGlow.Clone(), _points_ButtonsStart[i], _FLOAT0);
                // Greyed numbers start at fade 0 and are faded in later. The awarded-number
                // textures start at 1 because they only appear as a layer inside the spins-awarded
                // comp.
                _sprites_NumbersGrey[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap.textures_FSNumbersGreyed[i], _CENTER, _FLOAT0);
                _sprites_SpinsAwardedNumbers[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap.texture_Pick_FS_ElevPanelTallyNum[i], _CENTER, _FLOAT1);
            }

            _sprite_ButtonSelect = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_Pick_FS_ButtonSelect, _CENTER);
            _sprite_Gate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_Pick_FS_Gate.Clone(), _CENTER);
            _GATE_DURATION = _sprite_Gate.GetAEComp().GetAnimationDuration(-1,-1,-1f);

            // The back panel slides between these two coordinate midpoints. The end point also
            // anchors the pick prompt and the spins-awarded banner.
            _point_ButtonPLTStart = assetMap.Coords.GetMidPoint(224);
            _point_ButtonPLTEnd = assetMap.Coords.GetMidPoint(218);
            _sprite_PLT_Buttons = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_ButtonElevatorBack, _point_ButtonPLTStart);

            // Example: an award of 8 spins maps to index 2, which selects layer 4, the ElevTally8C
            // layer.
            _iButtonNumberLayers = new int[]{
                LAYERS_Pick_FS_ButtonSelect_Pick_FS_ElevTally6C,
                LAYERS_Pick_FS_ButtonSelect_Pick_FS_ElevTally7C,
                LAYERS_Pick_FS_ButtonSelect_Pick_FS_ElevTally8C,
                LAYERS_Pick_FS_ButtonSelect_Pick_FS_ElevTally9C,
                LAYERS_Pick_FS_ButtonSelect_Pick_FS_ElevTally10C
            };

            _sprite_PickAButton = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_Pick_FS_PickAButton, _point_ButtonPLTEnd);
            _sprite_SpinsAwarded = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_Pick_FS_SpinsAwarded, _point_ButtonPLTEnd);

        }

        public int iNumFreeSpinsAwarded{
            get{ return _iNumFreeSpinsAwarded; }
        }

        /// <summary>
        /// Must run before PlayShowPicked, which reads the next prize values from this list.
        /// </summary>
        public void SetupMath(PhantomPickemPrizeList prizeList){
            _pickemPrizeList_FS = prizeList;
        }


        /// <summary>
        /// Rewinds every button glow to frame 1 and hides the greyed numbers, so the bonus can be
        /// replayed with the same sprites.
        /// </summary>
        public void ResetGFX(){
            for(int i = 0; i < 5; i++){
                _sprites_Buttons[i].GetAEComp().SetPlaybackInfo(1, 26, 30f, true, 0f, 1, 1);
                _sprites_Buttons[i].GetAEComp().SetCurrentFrame(1);
                _sprites_NumbersGrey[i].SetFadeLevel(_FLOAT0);
            }
            // All five number layers are disabled so that PlayShowPicked can enable only the
            // awarded one.
            for(int i = 0; i < _iButtonNumberLayers.Length; i++){
                _sprite_ButtonSelect.GetAEComp().SetLayerDisabled(_iButtonNumberLayers[i], true);
            }

        }


        /// <summary>
        /// Returns gate duration + 2000 + 1000. Example: a 1500 gate returns 4500, and the buttons
        /// begin sliding 2000 after the gate finishes.
        /// </summary>
        public float PlayIntro(float fTime){
            float fReturnTime = fTime;

            //Sounds/Transitions
            _assetMap_MSGH.sample_FSPIN_TRANS_DOOROPEN.Play();
            // Keeps looping until PlayShowPicked stops it.
            _assetMap_MSGH.sample_FREESPIN_TRANS.Loop();

            //Gate
            _sprite_Gate.SetFadeLevel(_FLOAT1);
            _sprite_Gate.StartAnimation();
            fTime += _GATE_DURATION;

            fTime += 2000f;

            //Buttons
            MoveButtons(true, fTime);
            fTime += _BUTTON_MOVE_DURATION;

            return fTime - fReturnTime;
        }

        /// <summary>
        /// Range with int bounds excludes the upper bound, so any entry of the array can be chosen.
        /// The sample is kept so PlayShowPicked can stop it.
        /// </summary>
        public float PlayActivateButtons(float fTime){
            //Sounds
            _sample_PickAButton = _assetMap_MSGH.samples_EB_PICKABUTTON[UnityEngine.Random.Range(0, _assetMap_MSGH.samples_EB_PICKABUTTON.Length)];
            _sample_PickAButton.Play();

            //Buttons
            for(int i = 0; i < _sprites_Buttons.Length; i++){
                _sprites_Buttons[i].StartAnimation();
            }
            _sprite_PickAButton.SetFadeLevel(_FLOAT1);
            _sprite_PickAButton.StartAnimation();

            // Returns 0, so the caller adds no wait for this phase.
            return _FLOAT0;
        }


        public float PlayShowPicked(float fTime, int iWinningID){
            _iWinningID = iWinningID;
            // The first GetNext gives the awarded count. The loop below draws one more value for
            // each of the four unpicked buttons, so one pick uses five list entries in all.
            _iNumFreeSpinsAwarded = (int)_pickemPrizeList_FS.GetNext().iPrizeValue;
            // Any value outside 6 to 10 maps to index 0.
            int iAwardedEnum = GetEnumFromNumber(_iNumFreeSpinsAwarded);

            //Sprites
            _sprite_PickAButton.StopAnimation();
            _sprite_PickAButton.SetFadeLevel(_FLOAT0);
            // Layer 0 of the banner comp shows the texture for the awarded count.
            _sprite_SpinsAwarded.GetAEComp().ReplaceLayerWithPhantomSprite(0, _sprites_SpinsAwardedNumbers[iAwardedEnum]);
            _sprite_SpinsAwarded.SetFadeLevel(_FLOAT1);
            _sprite_SpinsAwarded.StartAnimation();

            //Sounds
            _assetMap_MSGH.sample_FREESPIN_TRANS.Stop();
            _sample_PickAButton.Stop();
            _assetMap_MSGH.sample_FSPIN_TRANS_PICK.Play();
            _assetMap_MSGH.samples_EB_NUM_FREE_SPINS[iAwardedEnum].Play();
            _assetMap_MSGH.sample_FREESPIN_BONUS_TRANSIN.Play();

            // Enables only the number layer that matches the award, since ResetGFX disabled all
            // five.
            _sprite_ButtonSelect.GetAEComp().SetLayerDisabled(_iButtonNumberLayers[iAwardedEnum], false);
            // The highlight takes the picked button's current position, which is its end point
            // after the intro slide.
            _sprite_ButtonSelect.SetMidPosition(_sprites_Buttons[_iWinningID].GetMidPosition());
            _sprite_ButtonSelect.SetFadeLevel(_FLOAT1);
            _sprite_ButtonSelect.StartAnimation();
            for(int i = 0; i < 5; i++){
                _sprites_Buttons[i].StopAnimation();
                // Stops on frame 0, whereas ResetGFX rewinds to frame 1.
                _sprites_Buttons[i].GetAEComp().SetCurrentFrame(0);  
                if(i != _iWinningID){
                    int iButtonEnum = GetEnumFromNumber((int)_pickemPrizeList_FS.GetNext().iPrizeValue);
                    // The fade is queued one slide duration after fTime, and the greyed number is
                    // attached to the unpicked button.
                    _sprites_NumbersGrey[iButtonEnum].QueueFadeFromCurrent(fTime + _BUTTON_MOVE_DURATION, _FLOAT1, _FLOAT0);
                    _sprites_Buttons[i].GetAEComp().ReplaceLayerWithPhantomSprite(LAYERS_Pick_FS_ButtonGlow_ATTACH_Texture, _sprites_NumbersGrey[iButtonEnum]);    
                }
            }

            // The duration is the length of the transition sound, not the length of any queued
            // animation.
            return _assetMap_MSGH.sample_FREESPIN_BONUS_TRANSIN.GetSampleLength();
        }

        /// <summary>
        /// Unpicked buttons get their values in PlayShowPicked, so this phase does nothing and
        /// takes no time.
        /// </summary>
        public float PlayShowUnpicked(float fTime){
            return _FLOAT0;
        }

        /// <summary>
        /// Timeline example with gate duration G: the slides start at fTime, the reversed gate
        /// starts at fTime + 1000, and its fade is queued at fTime + 1000 + G. The return value is
        /// only the end sound's length.
        /// </summary>
        public float PlayOutro(float fTime){
            //Sprites
            _sprite_SpinsAwarded.SetFadeLevel(_FLOAT0);

            MoveButtons(false, fTime);
            fTime += _BUTTON_MOVE_DURATION;

            _sprite_Gate.QueuePlaySound(fTime, _assetMap_MSGH.sample_FSPIN_TRANS_DOOROPEN);
            // Playback is flipped here and flipped again in DeInit, so the gate comp ends in the
            // direction it had before the outro.
            _sprite_Gate.GetAEComp().FlipPlayback();
            _sprite_Gate.QueueStartAnimation(fTime);
            fTime += _GATE_DURATION;
            _sprite_Gate.QueueFade(fTime, _FLOAT1, _FLOAT0, _FLOAT0);

            //Sounds
            _assetMap_MSGH.sample_FSPIN_TRANS_END.Play();

            return _assetMap_MSGH.sample_FSPIN_TRANS_END.GetSampleLength();
        }

        /// <summary>
        /// Hides the buttons and panel at once, taking no time.
        /// </summary>
        public float PlayPayAndLeave(float fTime){
            for(int i = 0; i < _sprites_Buttons.Length; i++){
                _sprites_Buttons[i].SetFadeLevel(_FLOAT0);
            }
            _sprite_PLT_Buttons.SetFadeLevel(_FLOAT0);

            return _FLOAT0;
        }

        /// <summary>
        /// Maps 6, 7, 8, 9 and 10 to indices 0 to 4. Example: 9 gives 3. Any other value keeps the
        /// default of 0.
        /// </summary>
        private int GetEnumFromNumber(int numFreeSpins){
            int returnID = 0;
            switch(numFreeSpins){
                case 6:
                    returnID = 0;
                    break;
                case 7:
                    returnID = 1;
                    break;
                case 8:
                    returnID = 2;
                    break;
                case 9:
                    returnID = 3;
                    break;
                case 10:
                    returnID = 4;
                    break;
            }
            return returnID;
        }

        /// <summary>
        /// moveUp sends the buttons and panel to their end points, and false sends them back to the
        /// start points. The select highlight only travels on the way down, because it is not shown
        /// before a pick.
        /// </summary>
        private void MoveButtons(bool moveUp, float fTime){
            for(int i = 0; i < _sprites_Buttons.Length; i++){
                _sprites_Buttons[i].QueueFade(fTime, _FLOAT1, _FLOAT0);
                _sprites_Buttons[i].QueueMoveFromCurrentPosition(fTime, ((moveUp) ? _points_ButtonsEnd[i] : _points_ButtonsStart[i]), _BUTTON_MOVE_DURATION);
            }
            if(!moveUp){
                _sprite_ButtonSelect.QueueMoveFromCurrentPosition(fTime, _points_ButtonsStart[_iWinningID], _BUTTON_MOVE_DURATION);
            }

            _sprite_PLT_Buttons.QueueFade(fTime, _FLOAT1, _FLOAT0);
            _sprite_PLT_Buttons.QueueMoveFromCurrentPosition(fTime, ((moveUp) ? _point_ButtonPLTEnd : _point_ButtonPLTStart), _BUTTON_MOVE_DURATION);
        }

        public void DeInit(){
            _sprite_Gate.GetAEComp().FlipPlayback();
            _sprite_ButtonSelect.SetFadeLevel(_FLOAT0);
        }

        /// <summary>
        /// Always returns false, so each bonus allows a single pick.
        /// </summary>
        public bool ShouldPickAgain(int iWinningID){
            return false;
        }


        /// <summary>
        /// Queued fades, moves, sounds and animations only progress when this runs each frame.
        /// </summary>
        public void Update(){
            _sprite_Gate.Update();
            _sprite_PLT_Buttons.Update();
            for(int i = 0; i < _sprites_Buttons.Length; i++){
                _sprites_Buttons[i].Update();
            }
            _sprite_ButtonSelect.Update();
            _sprite_PickAButton.Update();
            _sprite_SpinsAwarded.Update();
        }

        /// <summary>
        /// Draws in the same order as Update, with the prompt and spins-awarded banner last.
        /// </summary>
        public void Draw(){
            _sprite_Gate.Draw();
            _sprite_PLT_Buttons.Draw();
            for(int i = 0; i < _sprites_Buttons.Length; i++){
                _sprites_Buttons[i].Draw();
            }
            _sprite_ButtonSelect.Draw();
            _sprite_PickAButton.Draw();
            _sprite_SpinsAwarded.Draw();
        }
    }
}
