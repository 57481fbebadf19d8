using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel {
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MonopolySuperGrandHotelTycoonProperty {
        /// <summary>
        /// Indexes into the base credit array passed to the constructor. That array must hold at
        /// least four entries, in this order.
        /// </summary>
        public const int BASE_CREDITS = 0;
        public const int BASE_CREDITS_HOTEL = 1;
        public const int BASE_CREDITS_MONOPOLY_1 = 2;
        public const int BASE_CREDITS_MONOPOLY_2 = 3;
        
        private int _iPropertyID;
        private PhantomPoint _point_Centre;

        private int[] _iBaseCredits;
        private long _lBetPerLine;
        private long _lCurrentCredit;
        private bool _bHasHotel;
        private bool _bDrawOnSecondLayer;
        private bool _bShowWinAsCash;

        private PhantomTexture[] _textures_Hotel;
        private PhantomPoint _point_Hotel;

        private PhantomSprite _sprite_Hotel;
        private PhantomSprite _sprite_HotelSparkle;
        private PhantomSprite _sprite_CreditFont;
        private PhantomSprite _sprite_SelectionAnimation;
        private PhantomSprite _sprite_CirclingParticle;

        /// <summary>
        /// -1 means no timer yet. The timer ID is passed back to StartTimer on each queue, so the
        /// value is kept between calls.
        /// </summary>
        private int _iDrawOnFirstLayerTimerID = -1;
        private int _iDrawOnSecondLayerTimerID = -1;

        private MonopolySuperGrandHotelTycoonBoard.DelgatePLayPropertySound delegatePlayProperySound;



        /// <summary>
        /// Particle sprites are created only when their particle system is not null. The credit
        /// font sprite is always created, so ResetGraphics and QueuePlaySelectionAnimation can use
        /// it without a null check.
        /// </summary>
        public MonopolySuperGrandHotelTycoonProperty(int iPropertyID, int[] iBaseCredits, PhantomTexture[] textures_Hotel, PhantomParticleSystem part_HotelSparkle, PhantomPoint point_Hotel, PhantomFont font_Credit, PhantomRect rect_Font, PhantomParticleSystem part_Selection, PhantomPoint point_SelectionAnim, PhantomParticleSystem part_Circling, PhantomPoint point_Circling, MonopolySuperGrandHotelTycoonBoard.DelgatePLayPropertySound soundDelegate, bool bShowAsCash) {
            this._iPropertyID = iPropertyID;
            this._iBaseCredits = iBaseCredits;
            this._point_Centre = rect_Font.Center();
            this._textures_Hotel = textures_Hotel;
            this._point_Hotel = point_Hotel;
            this._bShowWinAsCash = bShowAsCash;

            if (part_HotelSparkle != null) {
                this._sprite_HotelSparkle = PhantomSpriteFactory.CreateParticleSprite(part_HotelSparkle, point_Hotel, 1, true, true);
            }

            this._sprite_CreditFont = PhantomSpriteFactory.CreateFontSprite(font_Credit, rect_Font.Center(), 0, string.Empty, rect_Font.w); //No orientation change on font sprite.

            if (part_Selection != null) {
                this._sprite_SelectionAnimation = PhantomSpriteFactory.CreateParticleSprite(part_Selection, point_SelectionAnim, 1, true, true);
            }

            if (part_Circling != null) {
                this._sprite_CirclingParticle = PhantomSpriteFactory.CreateParticleSprite(part_Circling, point_Circling, 1, true, true);
            }

            this.delegatePlayProperySound = soundDelegate;
        }

        //Accessors -----------------------------------------------


        //# PropertyID: Accessor for read-only member var
        public int PropertyID {
            get { return _iPropertyID; }
        }

        //# Point_Centre: Accessor for read-only member var
        public PhantomPoint Point_Centre {
            get { return _point_Centre; }
        }

        //# BaseCredits: Accessor for read-only member var
        public int[] BaseCredits {
            get { return _iBaseCredits; }
        }

        //# BetPerLine: Accessor for read-write member var
        public long BetPerLine {
            get { return _lBetPerLine; }
            set { _lBetPerLine = value; }
        }

        //# CurrentCredit: Accessor for read-only member var
        public long CurrentCredit {
            get { return _lCurrentCredit; }
        }

        //# HasHotel: Accessor for read-write member var
        public bool HasHotel {
            get { return _bHasHotel; }
            set { _bHasHotel = value; }
        }

        //# DrawOnSecondLayer: Accesor for read-only member var
        public bool DrawOnSecondLayer {
            get { return _bDrawOnSecondLayer; }
        }

        //Modifiers -----------------------------------------------

        //# SetUpCreditAndHotel: Called when monopolies are awarded. Sets hotel and base credit.
        public void SetUpCreditAndHotel(int iNumberOfMonopolies) {

            if (_bHasHotel && _textures_Hotel != null) {
                //Set the Hotel
                PhantomTexture texture_Hotel;
                // Hotel texture 0 is for no monopolies, and texture 1 is shared by one and two
                // monopolies, so at least two hotel textures are needed. With more than two, the
                // hotel sprite is left as it was and so is the current credit.
                switch (iNumberOfMonopolies) {
                    case 0:
                        //Showing a hotel, but no monopolies.
                        texture_Hotel = _textures_Hotel[0];
                        _lCurrentCredit = _iBaseCredits[BASE_CREDITS_HOTEL] * _lBetPerLine;
                        break;
                    case 1:
                        //Have a monomoly!
                        texture_Hotel = _textures_Hotel[1];
                        _lCurrentCredit = _iBaseCredits[BASE_CREDITS_MONOPOLY_1] * _lBetPerLine;
                        break;
                    case 2:
                        //Have two monomolies!
                        texture_Hotel = _textures_Hotel[1];
                        _lCurrentCredit = _iBaseCredits[BASE_CREDITS_MONOPOLY_2] * _lBetPerLine;
                        break;
                    default:
                        texture_Hotel = null; //More than two monopolies should never happen.
                        break;
                }

                if (texture_Hotel != null) {
                    _sprite_Hotel = PhantomSpriteFactory.CreateTextureSprite(texture_Hotel, _point_Hotel, 1);
                }

            } else {
                //No hotel was added: either earn one from the DBVBG or hit a monopoly
                _sprite_Hotel = null;
                _lCurrentCredit = _iBaseCredits[BASE_CREDITS] * _lBetPerLine;
            }
            //Set the credit
            if (_sprite_CreditFont != null) {
                // Large-unit formatting is chosen only when the bet per line is at least 100.
                _sprite_CreditFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_lCurrentCredit, true, _lBetPerLine >= 100, false, 1, _bShowWinAsCash));
                _sprite_CreditFont.SetFadeLevel(1);
            }

            //Monopolies must always be shown. Sparkle the hotel
            if (_bHasHotel && iNumberOfMonopolies >= 1 && _sprite_HotelSparkle != null) {
                _sprite_HotelSparkle.StartAnimation();
            }
        }

        //# ResetGraphics: Sets a new "game" state
        public void ResetGraphics() {
            // This assumes the credit font sprite exists. The constructor always creates it.
            _sprite_CreditFont.SetFadeLevel(0);
            _sprite_CreditFont.SetText(string.Empty);
            if (_sprite_HotelSparkle != null) {
                _sprite_HotelSparkle.StopAnimation();
            }
            this._bHasHotel = false;
            this._sprite_Hotel = null;
            this._lCurrentCredit = 0;
        }

        //# QueuePlaySelectionAnimation: Called from Board, queues the property animation, and callsback at the correct wv value.
        public float QueuePlaySelectionAnimation(float fTime, int guestMultiplier, bool bPlayPropertyAnnouncementSound = true, bool bPlayGuestJumpingSound = true, int chanceMultiplier = 1) {
            float fInitialTimeMs = fTime; //Used later to calc how long this full method took.
            float fMaxSoundTime = fTime;
            float fFlashTime = 200; //How long the font flash animation will take


            // StartTimer takes a delay relative to now, so the absolute fTime is turned into a
            // delay. From this point the property draws on the second layer until the animation
            // ends.
            _iDrawOnSecondLayerTimerID = HydraTime.StartTimer(fTime - PhantomUtil.PhantomGetTimeMS(), false, _iDrawOnSecondLayerTimerID, this.SetDrawOnSecondLayer);


            if (_sprite_SelectionAnimation != null) {
                _sprite_SelectionAnimation.QueueStartAnimation(fTime);
            }

            //Plays the guest jumping sound and the property joins
            fMaxSoundTime += delegatePlayProperySound(_iPropertyID, fTime, guestMultiplier, bPlayPropertyAnnouncementSound, bPlayGuestJumpingSound);


            //Enlarge font
            _sprite_CreditFont.QueueScale(fTime, 1, 1.5f, fFlashTime);
            fTime += fFlashTime;

            // Font timeline: scale up for 200, then the chance value for 700 (only when the
            // multiplier is above 1), then the guest value for 1100, then scale down for 200. For
            // example, with a chance multiplier of 2 it lasts 2200 ms, and with 1 it lasts 1500
            // ms.
            if (chanceMultiplier > 1) {
                //Show the credit with the chance multiplier applied
                _sprite_CreditFont.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(_lCurrentCredit * chanceMultiplier, true, (_lBetPerLine >= 100), false, 1, _bShowWinAsCash));
                fTime += 700;
            }

            //Apply the guest jumping multiplier
            _sprite_CreditFont.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(_lCurrentCredit * chanceMultiplier * guestMultiplier, true, (_lBetPerLine >= 100), false, 1, _bShowWinAsCash));

            //Pause for a second on the updated count for a moment.
            fTime += 1100;

            //Return to normal size, and set to base credit
            _sprite_CreditFont.QueueScale(fTime, 1.5f, 1, fFlashTime);
            // The text returns to the base credit, so the multiplied value is shown only during
            // the animation.
            _sprite_CreditFont.QueueChangeText(fTime += fFlashTime, HydraUtil.GetFormattedNumberStringFromPennies(_lCurrentCredit, true, _lBetPerLine >= 100, false, 1, _bShowWinAsCash));

            // This timer is queued at the end of the font timeline, which moves the property back
            // to the first layer.
            _iDrawOnFirstLayerTimerID = HydraTime.StartTimer(fTime - PhantomUtil.PhantomGetTimeMS(), false, _iDrawOnFirstLayerTimerID, this.SetDrawOnFirstLayer);


            //Return how long this operation has taken to the board class, so it can callback on waitvector corrently.
            return Mathf.Max(fTime, fMaxSoundTime) - fInitialTimeMs;
        }

        //# SetDrawOnFirstLayer: set member var to false
        private void SetDrawOnFirstLayer() {
            _bDrawOnSecondLayer = false;
        }

        //# SetDrawOnSecondLayer: set member var to true
        private void SetDrawOnSecondLayer() {
            _bDrawOnSecondLayer = true;
        }

        //# QueueStartCirclingParticle: Start the circling particle at the desired time.
        public void QueueStartCirclingParticle(float fTime) {

            if (_sprite_CirclingParticle != null) {
                _sprite_CirclingParticle.QueueStartAnimation(fTime);
            }
        }

        //# QueueKillCirclingParticle: Stop the circling particle at the desired time. This happen on a line award.
        public void QueueKillCirclingParticle(float fTime) {
            if (_sprite_CirclingParticle != null) {
                _sprite_CirclingParticle.QueueKillParticles(fTime); //Plays the rest of the circle (not delayed) removes from the list once complete.
            }
        }

        //Update Draw ---------------------------------------------

        //# Update
        public void Update() {
            if (_sprite_Hotel != null) {
                _sprite_Hotel.Update();
            }

            if (_sprite_HotelSparkle != null) {
                _sprite_HotelSparkle.Update();
            }

            if (_sprite_CirclingParticle != null) {
                _sprite_CirclingParticle.Update();

            }
            if (_sprite_SelectionAnimation != null)
            {
                _sprite_SelectionAnimation.Update();

            }

            if (_sprite_CreditFont != null) {
                _sprite_CreditFont.Update();
            }
        }

        //# Draw
        public void Draw() {
            // Draw order sets layering. The credit text is drawn last, so it sits above the hotel
            // and the particles.
            if (_sprite_Hotel != null) {
                _sprite_Hotel.Draw();
            }

            if (_sprite_HotelSparkle != null) {
                _sprite_HotelSparkle.Draw();
            }

            if (_sprite_CirclingParticle != null) {
                _sprite_CirclingParticle.Draw();
                
            }

            if (_sprite_SelectionAnimation != null) {
                _sprite_SelectionAnimation.Draw();
                
            }

            if (_sprite_CreditFont != null) {
                _sprite_CreditFont.Draw();
            }

        }
    }
}
