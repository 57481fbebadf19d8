/*
 * Runs one fireball in the pick-em bonus. At a fixed position it builds an idle fireball animation
 * and, for every pick type, a "picked" reveal sprite and a grey "not picked" sprite, then updates
 * and draws them all from one shared list. SetPickemPick must come before any reveal, because the
 * type it stores is used as the index into both sprite arrays and the win amount it stores feeds
 * the payout. RevealPickemPicked schedules sounds, a fade and particles as offsets from a start
 * time and returns the payout as a WinningLineInfo. RevealPickemNotPicked greys out any fireball
 * not revealed, and ResetPickemPickOnComplete hides everything so the same object can be used
 * again.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.BeyondOlympusFireSurge;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BeyondOlympusFireSurge
{
	/// <summary>
	/// IL2CPP null, array-bounds and divide-by-zero checks are off for this class, so callers must
	/// keep every pick type in the range 0 to PICKEM_TYPE_COUNT - 1 and call SetPickemPick before
	/// any method that indexes the sprite arrays.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class BeyondOlympusFireSurgePickemPick
	{

        /// <summary>
        /// Kept so RevealPickemPicked can reach the reveal sounds. The graphics are built from the
        /// constructor argument instead.
        /// </summary>
        private   BeyondOlympusFireSurgeAssetMap  _assetMapBOFS;
        /// <summary>
        /// Idle fireball. SetPickemPick, both reveal methods and the reset set its fade to 0, and
        /// only FadeInPickemPick brings it back to 1.
        /// </summary>
        private   PhantomSprite                   _sprite_PickemPickFireballAnimSprite;
        /// <summary>
        /// Supplied by the caller and never added to _sprites_CreatedSpriteList, so this class
        /// moves and starts it but never updates or draws it. Its particle duration sets the reveal
        /// timing.
        /// </summary>
        private   PhantomSprite                   _sprite_PickemPickFireballRevealParticleSprite;
        /// <summary>
        /// Also supplied by the caller and never updated or drawn here. It is placed and started
        /// only for the four jackpot types.
        /// </summary>
        private   PhantomSprite                   _sprite_PickemPickRevealParticleSprite;
        /// <summary>
        /// A sprite with no graphics, used only as a carrier for sounds queued at later times. It
        /// is the first entry in the update list, so its queued actions advance every frame.
        /// </summary>
        private   PhantomSprite _sprite_DummyTimer;

        /// <summary>
        /// Indexed by the PICKEM_TYPE_* constant, from 0 for NORMAL to 5 for CHAIN_REACTION. All
        /// six exist at once, but a reveal only shows the entry for _iPickemPickType.
        /// </summary>
        private   PhantomSprite[]                 _sprites_PickemPickRevealAnimSprites;
        /// <summary>
        /// Grey versions of the reveal sprites, indexed the same way. They become visible only
        /// through RevealPickemNotPicked.
        /// </summary>
        private   PhantomSprite[]                 _sprites_PickemPickUnPickRevealAnimSprites;
        
        /// <summary>
        /// Every sprite this pick updates and draws, kept in the order added: the dummy timer, the
        /// idle fireball, then the picked and unpicked sprite for each type in turn. Draw walks the
        /// list in that order.
        /// </summary>
        private   List<PhantomSprite>             _sprites_CreatedSpriteList;

        private   PhantomPoint                    _point_PickemPos;

        /// <summary>
        /// A PICKEM_TYPE_* value set by SetPickemPick and used directly as an array index.
        /// </summary>
        private   int                             _iPickemPickType;
        private   int                             _iPickemPickId;
        /// <summary>
        /// Multiplied by _lBetPerLine to give the payout. The reset clears this field but leaves
        /// the bet unchanged.
        /// </summary>
        private   long                            _lWinAmount;
        private   long                            _lBetPerLine;

        /// <summary>
        /// Set by RevealPickemPicked and cleared by the reset. While true, RevealPickemNotPicked
        /// leaves this fireball alone.
        /// </summary>
        private   bool                            _bIsPickemRevealed;

        public BeyondOlympusFireSurgePickemPick(BeyondOlympusFireSurgeAssetMap assetMap_BOFS, HydraBaseAssetMap assetMap_Base,
                                                PhantomPoint point_PickemPos, PhantomSprite sprite_PickemRevealFireBallParticleSprite,
                                                PhantomSprite sprite_PickemPickRevealParticleSprite,int iPickemPickId)
        {
            _assetMapBOFS = assetMap_BOFS;

            // The list has to exist before the first AddSpriteToUpdateList call just below it.
            _sprites_CreatedSpriteList = new List<PhantomSprite>();

            _sprite_DummyTimer = new PhantomSprite();
            AddSpriteToUpdateList(_sprite_DummyTimer);

            _point_PickemPos = point_PickemPos;

            // These shared particle sprites are stored but not added to the update list.
            _sprite_PickemPickFireballRevealParticleSprite = sprite_PickemRevealFireBallParticleSprite;
            _sprite_PickemPickRevealParticleSprite         = sprite_PickemPickRevealParticleSprite;

            _iPickemPickId = iPickemPickId;
            // Runs last because SetUpGraphics places every sprite at _point_PickemPos, which must
            // already be stored.
            SetUpGraphics(assetMap_BOFS, assetMap_Base);
        }

        public bool IsPickemRevealed { get { return _bIsPickemRevealed; } }

        public int IPickemType { get { return _iPickemPickType; } }

        public int IPickemPickId { get { return _iPickemPickId; } }

        private void SetUpGraphics(BeyondOlympusFireSurgeAssetMap assetMap_BOFS, HydraBaseAssetMap assetMap_Base)
        {
            
            _sprite_PickemPickFireballAnimSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite
                                                                        ( assetMap_BOFS.aeComp_FireballSymAnim
                                                                        , _point_PickemPos
                                                                        , 0f
                                                                        );

            //To play the idle anim upon intiation
            _sprite_PickemPickFireballAnimSprite.StartAnimation();
            // Added right after the dummy timer, so it is updated and drawn before any of the
            // reveal sprites.
            AddSpriteToUpdateList(_sprite_PickemPickFireballAnimSprite);

            // Both arrays hold PICKEM_TYPE_COUNT (6) entries, one per type constant.
            _sprites_PickemPickRevealAnimSprites           = new PhantomSprite[(int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_COUNT];
            _sprites_PickemPickUnPickRevealAnimSprites     = new PhantomSprite[(int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_COUNT];


            // Builds all six types up front, adding 12 sprites to the list, so that any type
            // SetPickemPick later assigns already has its sprites ready to reveal.
            for (int t_Index_PickType = 0; t_Index_PickType < (int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_COUNT; t_Index_PickType++)
            {
                _sprites_PickemPickRevealAnimSprites[t_Index_PickType] = PickemPickedGraphicsSprite   ( assetMap_BOFS
                                                                                                      , t_Index_PickType
                                                                                                      , _point_PickemPos
                                                                                                      );

                AddSpriteToUpdateList(_sprites_PickemPickRevealAnimSprites[t_Index_PickType]);

                _sprites_PickemPickUnPickRevealAnimSprites[t_Index_PickType] = PickemNotPickedGraphicsSprite ( assetMap_BOFS
                                                                                                             , t_Index_PickType
                                                                                                             , _point_PickemPos
                                                                                                             );

                AddSpriteToUpdateList(_sprites_PickemPickUnPickRevealAnimSprites[t_Index_PickType]);
            } 
        }

        /// <summary>
        /// Builds the picked sprite for one type. NORMAL becomes a font sprite whose text is filled
        /// in at reveal time. GRAND, MAJOR, MINOR and MINI share one jackpot animation with a
        /// type-specific banner texture and particle attached. CHAIN_REACTION gets its own
        /// animation with a fire surge particle attached.
        /// </summary>
        private PhantomSprite PickemPickedGraphicsSprite(BeyondOlympusFireSurgeAssetMap assetMap_BOFS, int iPickemType, PhantomPoint pPoint)
        {

            // Starts as a blank sprite, so a type that matches no case returns an empty sprite
            // rather than null.
            PhantomSprite t_Sprite_PickemType = new PhantomSprite();
            PhantomSprite t_Sprite_AttachText = null;
            PhantomSprite t_Sprite_ReplaceParticleText = null;

            PhantomTexture t_Texture_PickemRevealType = null;

            // The first switch picks the banner texture and particle for the jackpot types only.
            // The second switch uses them after the fall-through.
            switch (   iPickemType) 
            {
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_GRAND):
                    t_Texture_PickemRevealType   = assetMap_BOFS.texture_GrandRevealImg;
                    t_Sprite_ReplaceParticleText = PhantomSpriteFactory.CreateParticleSprite(assetMap_BOFS.particle_PickemPickGrandRevealParticle.Clone(), new PhantomPoint(), 1.0f);
                    break;

                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MAJOR):
                    t_Texture_PickemRevealType   = assetMap_BOFS.texture_MajorRevealImg;
                    t_Sprite_ReplaceParticleText = PhantomSpriteFactory.CreateParticleSprite(assetMap_BOFS.particle_PickemPickMajorRevealParticle.Clone(), new PhantomPoint(), 1.0f);
                    break;

                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINOR):
                    t_Texture_PickemRevealType   = assetMap_BOFS.texture_MinorRevealImg;
                    t_Sprite_ReplaceParticleText = PhantomSpriteFactory.CreateParticleSprite(assetMap_BOFS.particle_PickemPickMinorRevealParticle.Clone(), new PhantomPoint(), 1.0f);
                    break;

                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINI):
                    t_Texture_PickemRevealType   = assetMap_BOFS.texture_MiniRevealImg;
                    t_Sprite_ReplaceParticleText = PhantomSpriteFactory.CreateParticleSprite(assetMap_BOFS.particle_PickemPickMiniRevealParticle.Clone(), new PhantomPoint(), 1.0f);
                    break;

                default:
                    break; 
            }

            switch (   iPickemType) 
            {
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_NORMAL): //FontSprite Text
                    t_Sprite_PickemType = PhantomSpriteFactory.CreateFontSprite(assetMap_BOFS.font_PickemRevealFont, pPoint, 0);
                    // Text wider than the COORDS_PickMRevealTally1 rect is held within that width.
                    // The payout string is set later by RevealPickemPicked.
                    t_Sprite_PickemType.SetDrawWithinWidth(assetMap_BOFS.Coords.GetRect(BeyondOlympusFireSurgeSlotEnums.COORDS_PickMRevealTally1).w);
                    break;

                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_GRAND):  //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MAJOR):  //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINOR):  //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINI):   //No Break; 
                    t_Sprite_PickemType = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BOFS.aeComp_PickemJackpotRevealAnim.Clone(), pPoint, 0);

                    t_Sprite_AttachText = PhantomSpriteFactory.CreateTextureSprite(t_Texture_PickemRevealType, pPoint, 1.0f);

                    // Layer 1 gets the banner texture and layer 2 gets the particle, the same
                    // indices as LAYERS_PickM_Jackpot_Attach_JPBanner_1 and
                    // LAYERS_PickM_Jackpot_Attach_JPParticle_2.
                    t_Sprite_PickemType.GetAEComp().ReplaceLayerWithPhantomSprite(1, t_Sprite_AttachText, false);
                    t_Sprite_PickemType.GetAEComp().ReplaceLayerWithPhantomSprite(2, t_Sprite_ReplaceParticleText, false);
                    break;

                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_CHAIN_REACTION):
                    t_Sprite_PickemType    = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BOFS.aeComp_PickemChainReactionAnim.Clone(), pPoint, 0);
                    t_Sprite_ReplaceParticleText = PhantomSpriteFactory.CreateParticleSprite(assetMap_BOFS.particle_PickemPickFireSurgeRevealParticle.Clone(), new PhantomPoint(), 1.0f);

                    // Only layer 2 is replaced here, matching
                    // LAYERS_PickM_Firesurge_Attach_JPfiresurge_2. This animation has no banner
                    // texture layer.
                    t_Sprite_PickemType.GetAEComp().ReplaceLayerWithPhantomSprite(2, t_Sprite_ReplaceParticleText, false);
                    break;

                default: break;
            }


            return t_Sprite_PickemType;
        }

        /// <summary>
        /// Picks one grey texture per category: prize for NORMAL, one shared jackpot texture for
        /// all four jackpot types, and chain reaction. The sprite is created with a third argument
        /// of 0, and ResetPickemPickOnComplete also returns it to fade level 0.
        /// </summary>
        private PhantomSprite PickemNotPickedGraphicsSprite(BeyondOlympusFireSurgeAssetMap assetMap_BOFS, int iPickemType, PhantomPoint pPoint)
        {

            PhantomTexture t_Texture_PickemRevealType = null;

            switch (   iPickemType) 
            {
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_NORMAL): //FontSprite Text
                    t_Texture_PickemRevealType = assetMap_BOFS.texture_PrizeGreyRevealImg;
                    break;

                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_GRAND):  //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MAJOR):  //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINOR):  //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINI):   //No Break; 
                    t_Texture_PickemRevealType = assetMap_BOFS.texture_JackpotGreyRevealImg;
                    break;

                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_CHAIN_REACTION):
                    t_Texture_PickemRevealType = assetMap_BOFS.texture_ChainReactionGreyRevealImg;
                    break;

                default: break;
            }

            // A type matching no case reaches this call with a null texture.
            return PhantomSpriteFactory.CreateTextureSprite(t_Texture_PickemRevealType, pPoint, 0f);
        }

        /// <summary>
        /// The Contains check stops a sprite from being listed twice, which would otherwise get it
        /// updated and drawn twice per frame.
        /// </summary>
        private void AddSpriteToUpdateList(PhantomSprite pSprite)
        {
            if(!(  _sprites_CreatedSpriteList.Contains(pSprite)))
            {
                _sprites_CreatedSpriteList.Add(pSprite);
            }
        }

        /// <summary>
        /// Only the jackpot types use the shared reveal particle. It is moved to this fireball and
        /// queued at fTime, which RevealPickemPicked passes as the moment the fireball particle
        /// ends.
        /// </summary>
        private void PlayPickemPickRevealFireParticle(float fTime)
        {
            switch (   _iPickemPickType) 
            {
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_GRAND):  //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MAJOR):  //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINOR):  //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINI):   //No Break; 
                    _sprite_PickemPickRevealParticleSprite.SetMidPosition(_point_PickemPos);
                    _sprite_PickemPickRevealParticleSprite.QueueStartAnimation(fTime);
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Builds a text for a type and prize. NORMAL with a prize of 500 gives "500", and MAJOR
        /// gives "2", the type constant. CHAIN_REACTION gives the fixed "10", and any other type
        /// gives an empty string.
        /// </summary>
        private string GetCheatTextToDisplay(int iPickemType, long lPrizeValue)
        {
            string t_Text_Data = string.Empty;

            switch(   iPickemType) 
            {
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_NORMAL): //FontSprite Text
                    t_Text_Data = lPrizeValue.ToString();
                    break;

                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_GRAND):  //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MAJOR):  //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINOR):  //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINI):   //No Break; 
                    t_Text_Data = iPickemType.ToString();
                    break;
                    
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_CHAIN_REACTION):
                    t_Text_Data = "10"; //After chain reaction it will record 1/11/21(refer REQ SR2 ID 128)..Hence passing a const seed value
                    break;

                default: break;
            }

            return t_Text_Data;
        }

		//--------------------------------------------Called Every Frame-------------------------------------------
        public void Update()
        {
            // Skips null entries and sprites whose actions are complete, so finished animations
            // stop advancing.
            for (int t_Index_Sprite = 0; t_Index_Sprite < _sprites_CreatedSpriteList.Count; t_Index_Sprite++)
            {
                if(   _sprites_CreatedSpriteList[t_Index_Sprite] != null && !(  _sprites_CreatedSpriteList[t_Index_Sprite].ActionsComplete()))
                {
                    _sprites_CreatedSpriteList[t_Index_Sprite].Update();
                }
            }
        }

        public void Draw()
        {
            // Unlike Update, this draws sprites even after their actions complete, so a finished
            // reveal stays on screen.
            for (int t_Index_Sprite = 0; t_Index_Sprite < _sprites_CreatedSpriteList.Count; t_Index_Sprite++)
            {
                if(   _sprites_CreatedSpriteList[t_Index_Sprite] != null)
                {
                    _sprites_CreatedSpriteList[t_Index_Sprite].Draw();  
                }          
            }
        }
        
		//-----------------------------------------------Additional Functions---------------------------------------------
        public WinningLineInfo RevealPickemPicked(float fTime)
        {
            // Reveals this fireball as the chosen one. The fireball particle and select sound
            // start at once, and the outcome sound is queued at fTime. With fTime 0 and a 2.0
            // particle duration, the reveal sprite fades to 1 over 250 starting at 1.4, while its
            // animation, the jackpot particle and the jackpot sound all start at 2.0.
            long t_Int_PayoutValue = 0;

            WinningLineInfo t_WinLineInfo_PickemReveal = null;
            string t_String_WinningLineInfo = string.Empty;

            //Get Particle Sprite Duration
            float t_Float_RevealParticleDuration       = 0.0f;
           
            // Read first because both the fade start and the start of the reveal animation are
            // offsets from this duration.
            t_Float_RevealParticleDuration = _sprite_PickemPickFireballRevealParticleSprite.GetParticleSystem().GetAssetDuration();
            
            PhantomSample t_Sample_RevealOutcome       = null;
            PhantomSample t_Sample_Particle_RevealType = null;
            
            // Set before anything else so that a later RevealPickemNotPicked pass skips this
            // fireball.
            _bIsPickemRevealed = true;

            _sprite_PickemPickFireballRevealParticleSprite.SetMidPosition(_point_PickemPos);
            // Started at once rather than queued. fTime only delays the steps that follow.
            _sprite_PickemPickFireballRevealParticleSprite.StartAnimation(); //Stupid Forced Change

            _assetMapBOFS.sample_FireballSelectSound.Play();

            // For example, a win amount of 5 at a bet per line of 20 gives a payout of 100
            // pennies. That value is used for both the displayed text and creditsWon.
            t_Int_PayoutValue = (long)(_lWinAmount * _lBetPerLine);

            //Modify Idle Animation - Convert into FadeTween
            _sprite_PickemPickFireballAnimSprite.SetFadeLevel(0.0f);   //Stupid Forced Change
                    //**Modified Only For The PickEPick Bends ie Jackpot Reveals               

            //Modify PickemReveal Animation Text
            _sprites_PickemPickRevealAnimSprites[_iPickemPickType].SetText(HydraUtil.GetFormattedNumberStringFromPennies(t_Int_PayoutValue, true, _lBetPerLine >= 100,false, 1, true)); 
            _sprites_PickemPickRevealAnimSprites[_iPickemPickType].Update();
            // Held at 0 so the new payout text stays hidden until the queued fade below.
            _sprites_PickemPickRevealAnimSprites[_iPickemPickType].SetFadeLevel(0.0f);  //Stupid Forced Change


            // Every type gets an outcome sound. Jackpots also get a second sound, played when the
            // particle ends.
            switch (   _iPickemPickType) 
            {
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_NORMAL): //FontSprite Text
                    t_Sample_RevealOutcome = _assetMapBOFS.sample_FireSurgeRevealCreditSound;
                    break;

                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_GRAND):  //Fall through 
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MAJOR):  //Fall through 
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINOR):  //Fall through 
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINI):   //No Break;
                    t_Sample_RevealOutcome       = _assetMapBOFS.sample_FireSurgeJackpotTransformSound;
                    t_Sample_Particle_RevealType = _assetMapBOFS.sample_FireSurgeRevealJackpotSound;
                    break;

                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_CHAIN_REACTION):
                    t_Sample_RevealOutcome       = _assetMapBOFS.sample_FireSurgeRevealChainReactionSound;
                    break;
                    
            }
            
            _sprite_DummyTimer.QueuePlaySound(fTime, t_Sample_RevealOutcome, false);
            // The fade starts 70% of the way through the fireball particle, for example at 1.4
            // when fTime is 0 and the duration is 2.0.
            _sprites_PickemPickRevealAnimSprites[_iPickemPickType].QueueFadeFromCurrent((fTime + (t_Float_RevealParticleDuration * 0.7f)), 1.0f, 250);


            // From here on, fTime marks the end of the fireball particle.
            fTime                                      += t_Float_RevealParticleDuration; 

            _sprites_PickemPickRevealAnimSprites[_iPickemPickType].QueueStartAnimation(fTime);  

            // This has no effect unless the type is one of the four jackpot types.
            PlayPickemPickRevealFireParticle(fTime);

            if(   t_Sample_Particle_RevealType != null)
            {
                 _sprite_DummyTimer.QueuePlaySound (fTime, t_Sample_Particle_RevealType, false);
            }

            t_WinLineInfo_PickemReveal                    = new WinningLineInfo();
            // The payout is returned even for CHAIN_REACTION, whose text is left empty below.
            t_WinLineInfo_PickemReveal.creditsWon         = t_Int_PayoutValue;

            // The label names the prize tier and uses the same penny formatting as the on-screen
            // text, for example "Major Jackpot <amount> Won".
            switch(   _iPickemPickType) 
            {
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_NORMAL): //FontSprite Text
                    t_String_WinningLineInfo = "Pickem Pay " + HydraUtil.GetFormattedNumberStringFromPennies(t_Int_PayoutValue, true, _lBetPerLine >= 100, false, 1, true) + " Won" ;
                    break;

                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_GRAND): 
                    t_String_WinningLineInfo = "Grand Jackpot " + HydraUtil.GetFormattedNumberStringFromPennies(t_Int_PayoutValue, true, _lBetPerLine >= 100, false, 1, true) + " Won" ;
                    break;
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MAJOR): 
                    t_String_WinningLineInfo = "Major Jackpot " + HydraUtil.GetFormattedNumberStringFromPennies(t_Int_PayoutValue, true, _lBetPerLine >= 100, false, 1, true) + " Won" ;
                    break;
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINOR): 
                    t_String_WinningLineInfo = "Minor Jackpot " + HydraUtil.GetFormattedNumberStringFromPennies(t_Int_PayoutValue, true, _lBetPerLine >= 100, false, 1, true) + " Won" ;
                    break;
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINI): 
                    t_String_WinningLineInfo = "Mini Jackpot " + HydraUtil.GetFormattedNumberStringFromPennies(t_Int_PayoutValue, true, _lBetPerLine >= 100, false, 1, true) + " Won" ;
                    break;

                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_CHAIN_REACTION):
                    t_String_WinningLineInfo = string.Empty;
                    break;

                default: break;
            }

            t_WinLineInfo_PickemReveal.text = t_String_WinningLineInfo;

            t_WinLineInfo_PickemReveal.winningSymbolCount = 0;
            // Opaque black, with red, green and blue all 0 and alpha 1.
            t_WinLineInfo_PickemReveal.payboxColor        = new PhantomColor(0.0f, 0.0f, 0.0f,1.0f);

            
            return t_WinLineInfo_PickemReveal;
        }

        /// <summary>
        /// Greys out a fireball that was not chosen by hiding its idle animation and showing the
        /// grey sprite for its assigned type. A fireball already revealed is left as it is.
        /// </summary>
        public void RevealPickemNotPicked()
        {
            if(  !_bIsPickemRevealed)
            {

                //Modify Idle Animation - Convert into FadeTween
                _sprite_PickemPickFireballAnimSprite.SetFadeLevel(0.0f);   //Stupid Forced Change
                        //**Modified Only For The PickEPick Bends ie Jackpot Reveals               

                //Modify PickemReveal Animation Text
                _sprites_PickemPickUnPickRevealAnimSprites[_iPickemPickType].SetFadeLevel(1.0f);  //Stupid Forced Change
            }
        }
        
        /// <summary>
        /// Stores the outcome that later reveals will use and hides the idle fireball. Call this
        /// before FadeInPickemPick and before either reveal method.
        /// </summary>
        public void SetPickemPick(int iPickemType, long lWinAmount, long lBetPerLine, bool _bPickemCheatEnabled)
        {
            _iPickemPickType = iPickemType;
            _lWinAmount      = lWinAmount;
            _lBetPerLine     = lBetPerLine;

            _sprite_PickemPickFireballAnimSprite.SetFadeLevel(0.0f);   //Stupid Forced Change
        }
        
        /// <summary>
        /// Hides the fireball and hides and stops all 12 reveal sprites, then clears the reveal
        /// flag and win amount. The pick type and bet per line stay as they were until the next
        /// SetPickemPick.
        /// </summary>
        public void ResetPickemPickOnComplete()
        {
            //Make Sure The Idle AnimationReset To 0.0f 
            _sprite_PickemPickFireballAnimSprite.SetFadeLevel(0.0f);   //Stupid Forced Change

            for (int t_Index_PickType = 0; t_Index_PickType < (int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_COUNT; t_Index_PickType++)
            {
                _sprites_PickemPickRevealAnimSprites[t_Index_PickType].       SetFadeLevel(0.0f);
                _sprites_PickemPickRevealAnimSprites[t_Index_PickType].       StopAnimation();

                _sprites_PickemPickUnPickRevealAnimSprites[t_Index_PickType]. SetFadeLevel(0.0f);
                _sprites_PickemPickUnPickRevealAnimSprites[t_Index_PickType]. StopAnimation();
            }
            
            _bIsPickemRevealed = false;
            _lWinAmount        = 0;
        }

        public void FadeInPickemPick(float fTime, float fDur)
        {
            // Brings the idle fireball from its current fade level up to 1, starting at fTime and
            // lasting fDur. It is the only method that shows the fireball again after it has been
            // hidden.
            _sprite_PickemPickFireballAnimSprite.QueueFadeFromCurrent(fTime, 1f, fDur);
        }

        public void StopRevealPickemPickAnimation()
        {
            // Only CHAIN_REACTION is changed here: its animation stops and jumps to its end frame
            // so the last frame stays visible. Every other type is left running.
            switch (   _iPickemPickType) 
            {
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_NORMAL): //FontSprite Text
                    break;

                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_GRAND): //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MAJOR): //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINOR): //Fall through
                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_MINI): //No Break;
                    break;

                case   ((int)BeyondOlympusFireSurgeSlotEnums.PICKEM_TYPE_CHAIN_REACTION):
                    _sprites_PickemPickRevealAnimSprites[_iPickemPickType].StopAnimation();
                    _sprites_PickemPickRevealAnimSprites[_iPickemPickType].GetAEComp().SetCurrentFrame(_sprites_PickemPickRevealAnimSprites[_iPickemPickType].GetAEComp().GetEndFrame());
                    break;

                default: break;
            } 
        }
	}
}
