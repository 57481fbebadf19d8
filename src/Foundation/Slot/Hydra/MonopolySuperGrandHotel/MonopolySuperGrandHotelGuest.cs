/*
 * Wraps one hotel guest's on-screen sprite together with its guest type and destination property
 * number. The constructor chooses the sprite by type: a plain texture sprite for type 0, or a
 * clone of the matching AE composition with the guest texture swapped into its layers for types 1
 * and 2. Movement, fade, update and draw calls are passed on to that sprite, and the run methods
 * also turn the guest to face its target by flipping it horizontally. For any other type no sprite
 * is built, and the null-checked methods do nothing.
 */
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
    public class MonopolySuperGrandHotelGuest
    {
        /// <summary>
        /// Shared asset source from which each guest reads its textures and AE compositions.
        /// </summary>
        private MonopolySuperGrandHotelAssetMap _assetMap;

        private PhantomSprite _sprite_Guest;
        /// <summary>
        /// Decides both which sprite the constructor builds and which branch the flip logic takes;
        /// the pool manager also uses it as its stack index.
        /// </summary>
        private int _iGuestType;
        private int _iDestiantionProperty;
            
        public MonopolySuperGrandHotelGuest(int iGuestType, int iDestination, MonopolySuperGrandHotelAssetMap assetMap)
        {
            _iGuestType = iGuestType;
            _iDestiantionProperty = iDestination;
            _assetMap = assetMap;

            // Keep Track of the textures here since they will repeat
            PhantomTexture texture_Guest;
            AnimatingAEComposition aeComp_Guest;

            // Types 1 and 2 clone the AE composition so that each guest animates and flips its own
            // copy. Layer 0 gets the guest texture, and that is the layer later flipped to face
            // the direction of travel.
            switch (iGuestType)
            {
                case 0:
                    texture_Guest = _assetMap.texture_GuestRegular;
                    _sprite_Guest = PhantomSpriteFactory.CreateTextureSprite(texture_Guest, new PhantomPoint(0f, 0f), 0f);
                    
                    break;
                case 1:
                    texture_Guest = _assetMap.texture_GuestRichCouple;
                    aeComp_Guest = _assetMap.aeComp_Guest_RichCouple.Clone();
                    aeComp_Guest.ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(texture_Guest, new PhantomPoint(0f, 0f), 1f));
                    // Only type 1 fills layer 1, using the 3x texture; that layer is never
                    // flipped.
                    aeComp_Guest.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateTextureSprite(_assetMap.texture_GuestRichCouple_3x, new PhantomPoint(0f, 0f), 1f));
                    _sprite_Guest = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_Guest, new PhantomPoint(0f, 0f), 0f);

                    break;
                case 2:
                    texture_Guest = _assetMap.texture_GuestBillionaire;
                    aeComp_Guest = _assetMap.aeComp_Guest_Billionaire.Clone();
                    aeComp_Guest.ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(texture_Guest, new PhantomPoint(0f, 0f), 1f));
                    _sprite_Guest = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_Guest, new PhantomPoint(0f, 0f), 0f);

                    break;

                // Any other type leaves the sprite null, so the null-checked methods below skip
                // their calls.
                default:
                    break;
            }

        }

        public int GuestType
        {
            get { return _iGuestType; }
        }
        
        /// <summary>
        /// Type 0 gives 1 and type 1 gives 3. Every other value, including types outside 0–2, gives
        /// 5.
        /// </summary>
        public int GuestMultiplier
        {
            get
            {
                if ( _iGuestType == 0 )
                    return 1;
                else if ( _iGuestType == 1)
                    return 3;
                else
                    return 5;
            }
        }
        
        public int DestinationProperty
        {
            get { return _iDestiantionProperty; }
            set { _iDestiantionProperty = value; }
        }
    
        public void SetMidPosition(PhantomPoint point_Position)
        {
            if (_sprite_Guest != null) _sprite_Guest.SetMidPosition(point_Position);
        }
        
        public void QueueFade(float fTime, float fadeFrom, float fadeTo, float duration)
        {
            if (_sprite_Guest != null) _sprite_Guest.QueueFade(fTime, fadeFrom, fadeTo, duration);
        }
    
        /// <summary>
        /// Fade is set to 1 at once, ahead of anything queued, so the guest shows at full opacity
        /// whatever fade it had before. The flip is queued at fTime, together with the move.
        /// </summary>
        public void RunTo(float fTime, PhantomPoint startPoint, PhantomPoint targetPoint, float fDuration)
        {
            if (_sprite_Guest != null)
            {
                _sprite_Guest.SetFadeLevel(1f);
                
                HorizontallyFlipGuestDependingOnDirection(targetPoint, true, fTime);
                _sprite_Guest.QueueMove(fTime, startPoint, targetPoint, fDuration);
            }
        }
    
        /// <summary>
        /// Takes the same steps as RunTo, with the parameters in a different order and the flip
        /// queued after the move. In both methods the facing comes from GetMidPosition, not from
        /// startPoint.
        /// </summary>
        public void QueueRunTo(float fTime, float fDuration, PhantomPoint startPoint, PhantomPoint targetPoint)
        {
            if (_sprite_Guest != null)
            {
                _sprite_Guest.SetFadeLevel(1f);
                _sprite_Guest.QueueMove(fTime, startPoint, targetPoint, fDuration);
                HorizontallyFlipGuestDependingOnDirection(targetPoint, true, fTime);
            }
        }
    
        public void Update()
        {
            if (_sprite_Guest != null) _sprite_Guest.Update();
        }
    
        public void Draw()
        {
            if (_sprite_Guest != null) _sprite_Guest.Draw();
        }
        
        /// <summary>
        /// Picks the facing by comparing the sprite's current mid x with the target x. For example,
        /// with mid x 100, a target x of 250 gives flip true and a target x of 40 gives flip false;
        /// an equal x also gives true. The callers here always pass bShouldQueue true, so the flip
        /// is queued at fTimeToFlip.
        /// </summary>
        private void HorizontallyFlipGuestDependingOnDirection(PhantomPoint target, bool bShouldQueue=false, float fTimeToFlip=0f)
        {
            // Flip the Guest based on the target coordinate
            if (_sprite_Guest.GetMidPosition().x <= target.x)
            {
                // Type 0 flips the whole sprite, while types 1 and 2 flip only the replacement
                // sprite in layer 0 of the AE composition. Any other type matches no case, so
                // nothing is flipped.
                switch (_iGuestType)
                {
                    // Sprite
                    case 0:
                        if (bShouldQueue)
                            _sprite_Guest.QueueHorizontalFlip(fTimeToFlip, true);
                        else
                            _sprite_Guest.SetHorizontalFlip(true);
                        break;
    
                    // AnimatingAE - direct accessor to first Layer and it's Replacement, this really really shouldn't be spec'd in our executor.
                    case 1:
                    case 2:
                        if (bShouldQueue)
                            _sprite_Guest.GetAEComp().GetLayer(0).GetReplacementSprite().QueueHorizontalFlip(fTimeToFlip, true);
                        else
                            _sprite_Guest.GetAEComp().GetLayer(0).GetReplacementSprite().SetHorizontalFlip(true);
                        break;
                }
            }
            else
            {
                switch (_iGuestType)
                {
                    case 0: // Sprite
                        if (bShouldQueue)
                            _sprite_Guest.QueueHorizontalFlip(fTimeToFlip, false);
                        else
                            _sprite_Guest.SetHorizontalFlip(false);
                        break;
    
                    // AnimatingAE - direct accessor to first Layer and it's Replacement, this really really shouldn't be spec'd in our executor.
                    case 1:
                    case 2:
                        if (bShouldQueue)
                            _sprite_Guest.GetAEComp().GetLayer(0).GetReplacementSprite().QueueHorizontalFlip(fTimeToFlip, false);
                        else
                            _sprite_Guest.GetAEComp().GetLayer(0).GetReplacementSprite().SetHorizontalFlip(false);
                        break;
                }
            }
        }
        

        /// <summary>
        /// Reads the sprite's mid position directly, so it needs a guest of type 0, 1 or 2, since
        /// only those have a sprite.
        /// </summary>
        public PhantomPoint GetPosition()
        {
            return _sprite_Guest.GetMidPosition();
        }

    }

}
