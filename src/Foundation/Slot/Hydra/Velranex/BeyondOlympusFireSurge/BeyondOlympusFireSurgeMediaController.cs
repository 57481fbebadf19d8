/*
 * Runs the screen side of a twelve-pick bonus. It builds the sprites, places prizes on the picks,
 * reveals picks and steps a frame-by-frame state machine in Update through intro, wait, reveal,
 * banner and pay stages. SetPickemBonus must run before a round: it loads the prize lists and
 * queues the intro. ShouldPickAgain reveals a user pick and moves the machine to the reveal stage;
 * a fire surge reveal also queues two automatic reveals, which the wait stage uses up. One
 * invisible timer sprite gates every transition: each stage queues a dummy action, and the next
 * stage waits for it to finish or, in the pay stages, for a mouse release.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SkyWest;
using UnityEngine;
using res;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BeyondOlympusFireSurge
{
    /// <summary>
    /// All pick-em state lives in fields that Update, ShouldPickAgain and the Play methods share.
    /// The attributes ask IL2CPP to leave out its generated null, array-bounds and divide-by-zero
    /// checks for this class.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class BeyondOlympusFireSurgeMediaController : IPickemBonusMediaController
    {
        /// <summary>
        /// Has no body, so nothing is released or reset here; ResetPickemBonusOnComplete does the
        /// per-round reset.
        /// </summary>
        public void DeInit()
        {
        }

        #region Constants
        /// <summary>
        /// Draw, Update, the reset and the reveal loops iterate this many picks, while the
        /// constructor and the chain table hard-code the same twelve.
        /// </summary>
        private const int NUMBER_OF_PICKS = 12;

        /// <summary>
        /// Indexes into the asset map's Coords; the rectangle at coord 0 sizes both the intro flash
        /// and the jackpot banner backdrop.
        /// </summary>
        private const int INTROANIM_SPRITE_COORD_ID = 0;
        /// <summary>
        /// First of twelve consecutive pick coords: pick i sits at the midpoint of coord i + 12, so
        /// the picks use coords 12 through 23.
        /// </summary>
        private const int PICKEM_ELEM_12_COORD_ID = 12;
        /// <summary>
        /// All three remaining-pick count images share coord 24, and only the active one is
        /// visible.
        /// </summary>
        private const int COUNT_ELEM_COORD_ID = 24;
        private const int SELECT_ELEM_COORD_ID = 25;
        private const int BALL_ELEM_COORD_ID = 26;
        private const int COUNT_S_COORD_ID = 34;

        /// <summary>
        /// These are passed as layer indexes to ReplaceLayerWithPhantomSprite. Layers 4 and 5
        /// receive the coloured and white banner textures at setup, while 3, 6 and 9 receive the
        /// shared particle and text sprites each time a banner plays.
        /// </summary>
        private const int JACKPOT_LOOP_PARTICLE_SPRITE_COORD_ID = 3;
        private const int JACKPOT_LOOP_COORD_ID = 4;
        private const int JACKPOT_INTRO_COORD_ID = 5;
        private const int JACKPOT_INTRO_PARTICLE_SPRITE_COORD_ID = 6;
        private const int BANNER_TEXT_SPRITE_COORD_ID = 9;

        /// <summary>
        /// Pick types as the pick objects and the banner switch see them; GetPickemType converts
        /// prize-list keys into these.
        /// </summary>
        private const int PICKEM_PICK_TYPE_CREDIT = 0;
        private const int PICKEM_PICK_TYPE_JACKPOT_GRAND = 1;
        private const int PICKEM_PICK_TYPE_JACKPOT_MAJOR = 2;
        private const int PICKEM_PICK_TYPE_JACKPOT_MINOR = 3;
        private const int PICKEM_PICK_TYPE_JACKPOT_MINI = 4;
        private const int PICKEM_PICK_TYPE_FIRESURGE = 5;

        /// <summary>
        /// Prize-type keys read from the prize lists. They match the pick types for 0 through 4,
        /// but the fire surge key is 10 while its pick type is 5.
        /// </summary>
        private const int KEY_PICKEM_CREDIT = 0;
        private const int KEY_PICKEM_JACKPOT_GRAND = 1;
        private const int KEY_PICKEM_JACKPOT_MAJOR = 2;
        private const int KEY_PICKEM_JACKPOT_MINOR = 3;
        private const int KEY_PICKEM_JACKPOT_MINI = 4;
        private const int KEY_PICKEM_FIRESURGE = 10;

        private const float PARTICLE_INTRO_OFP_RADIUS_SCALE = 1f;
        /// <summary>
        /// Times here are in milliseconds, matching PhantomGetTimeMS; BD_SCALE and BD_SCALE_INV are
        /// the fixed waits returned by the Play methods.
        /// </summary>
        private const float BD_SCALE = 500f;
        private const float BD_SCALE_INV = 2000f;
        private const float FADE_DUR_PICK_INTRO = 500f;
        private const float FADE_DUR_PICK_JACKPOT_BANNER = 500f;
        private const float FADE_DUR_PICK_FADE_REMAINING_PICKS = 500f;
        /// <summary>
        /// Extra hold queued on the timer right after a jackpot banner starts, before state 3
        /// queues the banner wait.
        /// </summary>
        private const float DUR_PLAY_PICK_INTRO_JACKPOT = 1000f;
        /// <summary>
        /// Wait queued in state 3 after any jackpot banner, whatever the tier.
        /// </summary>
        private const float PLAY_PICK_JACKPOT_BANNER_REQ_DUR = 3000f;
        /// <summary>
        /// Both intro flash fades last 500 ms; SetPickemBonus starts them 1500 ms and 2500 ms after
        /// the intro begins.
        /// </summary>
        private const float DUR_PLAY_PICKEM_INTRO_FLASH_BEGIN = 500f;
        private const float DUR_PLAY_PICKEM_INTRO_FLASH_END = 500f;
        #endregion

        #region GFX
        /// <summary>
        /// Created once in SetupGraphics. The four banner animations share one text sprite and two
        /// particle sprites, which are moved into whichever banner is active.
        /// </summary>
        private PhantomSprite _sprite_BG, _sprite_SelectImg, _sprite_BallImg, _sprite_SImg,
                              _sprite_ActiveBallCountImg,
                              _sprite_PickemIntroFlashTexture, _sprite_PickemIntroAnim, _sprite_DummyTimer,
                              _sprite_PickemPickRevealParticleSprite, _sprite_GrandJackpotBannerAnim,
                              _sprite_MajorJackpotBannerAnim, _sprite_MinorJackpotBannerAnim,
                              _sprite_MiniJackpotBannerAnim, _sprite_ActiveBannerAnim,
                              _sprite_BannerWinAmountText, _sprite_JackpotBannerBGSprite,
                              _sprite_PickemPickRevealFireParticleSprite,
                              _sprite_PickemJackpotTransinParticleSprite, _sprite_PickemJackpotLoopParticleSprite;

        /// <summary>
        /// Sprites ticked by Update, added through AddSpriteToUpdateList so none appears twice.
        /// Count images and banner animations are not in it; they are ticked through the
        /// active-sprite fields instead.
        /// </summary>
        private List<PhantomSprite> _sprites_CreatedSpriteList;
        /// <summary>
        /// Three count images: index n-1 is shown when n picks remain.
        /// </summary>
        private PhantomSprite[] _sprites_BallCountImg;

        /// <summary>
        /// Sound of the banner now showing, kept so StopPickemPickedBannerAnimation can fade it
        /// out; null after credit and fire surge reveals.
        /// </summary>
        private PhantomSample _sample_ActiveJackpotBannerSound;

        // GFX and SFX
        #endregion

        #region Common_Function
        public void Draw()
        {
            // Sprites are issued in call order, so the intro flash and intro animation are issued
            // last, after the picks, the reveal particles and any banner.
            _sprite_BG.Draw();
            _sprite_SelectImg.Draw();
            _sprite_BallImg.Draw();
            _sprite_SImg.Draw();
            for (int i = 0; i < NUMBER_OF_PICKS; ++i)
            {
                _pickem_Picks[i].Draw();
            }
            _sprite_PickemPickRevealFireParticleSprite.Draw();
            _sprite_PickemPickRevealParticleSprite.Draw();
            _sprite_ActiveBallCountImg.Draw();
            // The banner backdrop is drawn only while a banner is selected.
            // StopPickemPickedBannerAnimation fades the banner out but leaves the field set, so
            // drawing continues until another banner replaces it or the reset clears it.
            if (_sprite_ActiveBannerAnim != null)
            {
                _sprite_JackpotBannerBGSprite.Draw();
                _sprite_ActiveBannerAnim.Draw();
            }
            _sprite_PickemIntroFlashTexture.Draw();
            _sprite_PickemIntroAnim.Draw();
        }
        #endregion

        private BeyondOlympusFireSurgeAssetMap _assetMap_BOFS;

        /// <summary>
        /// Bonus object whose UpdateBonus runs each frame in the wait state while no chain reaction
        /// is pending; set by SetPickemBonus.
        /// </summary>
        private HydraPickemBonus _pickemBonus_Obj;

        /// <summary>
        /// The shuffled list supplies the first twelve entries laid onto the board at setup. The
        /// winning list supplies, in order, the prize for each reveal, whether the user or a chain
        /// reaction picked it.
        /// </summary>
        private PhantomPickemPrizeList _pickemPrizeList_ShuffledPrizes,
                                       _pickemPrizeList_WinningPrizes;

        /// <summary>
        /// Twelve picks whose ids equal their array indexes, so an id from the chain table can be
        /// used directly as an index.
        /// </summary>
        private BeyondOlympusFireSurgePickemPick[] _pickem_Picks;

        /// <summary>
        /// Pending automatic reveals from fire surge picks. Update takes entries from the front,
        /// and new ones are pushed to the front, so a chained fire surge is resolved before older
        /// entries.
        /// </summary>
        private PhantomArrayList<BeyondOlympusFireSurgeChainReaction> _chainReactionPickemPickList;

        // Cached predefined possible indexes for same pick trigger chain reaction
        private int[][] _iarriFireSurgeTriggerPossibleIndexes;

        /// <summary>
        /// _iUserPickemPicksCounter counts only user picks and ends the round at
        /// _iMaxNumberOfPickemPicks. _iPickemPickRevealCount counts every reveal, chained ones
        /// included, and indexes the winning list.
        /// </summary>
        private int _iMaxNumberOfPickemPicks, _iUserPickemPicksCounter, _iPickemPickRevealCount;
        /// <summary>
        /// _lFinalPickemPay sums every reveal's creditsWon for the round; _lPickemPickPay holds the
        /// latest reveal's pay until the pay state clears it.
        /// </summary>
        private long _lBetPerLine, _lFinalPickemPay, _lPickemPickPay;

        /// <summary>
        /// _fPickemJackpotBannerDur is 3000 after a jackpot banner starts and 0 otherwise, so state
        /// 3 waits only while a banner is up.
        /// </summary>
        private float _fPickemIntroDur, _fPickemJackpotBannerDur;

        // Multi screen flags
        private int _iPickemPickState; // 0 = normal, 1 = chain reaction
        private int _iPickemState; // 0 = intro, 1 = wait, 2 = display selection, 3 = jackpot, 4 = user clicked, 5 = pay user

        // Cheats for Math submission
        private bool _bCheat_PickemEnabled;
        /// <summary>
        /// When cheats are enabled, RevealPickedPickem uses the first flag that is set, in this
        /// order: math data, Grand, Major, Minor, Mini.
        /// </summary>
        private bool _bCheat_PickemPickDataFromMath;
        private bool _bCheat_PickemPickForceGrand, _bCheat_PickemPickForceMajor, _bCheat_PickemPickForceMinor, _bCheat_PickemPickForceMini;

        // Jackpot values used for Math submission
        private int[] _iArrJackpotWinValues;

        /// <summary>
        /// Type of the most recent reveal; it selects the banner and the line flag passed to the
        /// pay delegate.
        /// </summary>
        private int _iPickemPickType;
        /// <summary>
        /// Payline returned by the most recent reveal; while it is null, state 4 in Update does not
        /// advance.
        /// </summary>
        private WinningLineInfo _lineInfo_PickemPickPayline;

        /// <summary>
        /// Loaded fires when the intro wait ends, pay start returns how long its display needs, pay
        /// stop ends that display, and payout receives the round total.
        /// </summary>
        public delegate void DelegatePickemLoadedAction();
        public delegate float DelegatePickemPayStartAction(WinningLineInfo lineInfo, bool bNeedToShowLine, bool bNeedToShowCelebration);
        public delegate void DelegatePickemPayStopAction();
        public delegate void DelegatePickemPayoutAction(long lPickemPay);
        private DelegatePickemPayoutAction delegatePickemComplete;
        private DelegatePickemPayStartAction delegatePickemPay;
        private DelegatePickemLoadedAction delegatePickemLoaded;
        private DelegatePickemPayStopAction delegatePickemPayStop;

        /// <summary>
        /// Stores the callbacks, builds the graphics and the twelve picks, and starts in the wait
        /// state (1). The dummy timer sprite goes into the update list first, because every stage's
        /// wait depends on its queued actions advancing.
        /// </summary>
        public BeyondOlympusFireSurgeMediaController
        (
            BeyondOlympusFireSurgeAssetMap assetMap_BOFS,
            HydraBaseAssetMap assetMap_Base,
            DelegatePickemLoadedAction OnPickemLoaded,
            DelegatePickemPayStartAction OnPickemPay,
            DelegatePickemPayStopAction OnPickemPayStop,
            DelegatePickemPayoutAction OnPickemComplete
        )
        {
            _assetMap_BOFS = assetMap_BOFS;

            delegatePickemLoaded = OnPickemLoaded;
            delegatePickemPay = OnPickemPay;
            delegatePickemPayStop = OnPickemPayStop;
            delegatePickemComplete = OnPickemComplete;

            _sprites_CreatedSpriteList = new List<PhantomSprite>();
            _chainReactionPickemPickList = new PhantomArrayList<BeyondOlympusFireSurgeChainReaction>();
            _sprite_DummyTimer = new PhantomSprite();
            AddSpriteToUpdateList(_sprite_DummyTimer);

            _lineInfo_PickemPickPayline = new WinningLineInfo();
            // Four jackpot values, read by the force cheats in the order Grand, Major, Minor,
            // Mini; they stay zero until SetPickemJackpotValues replaces the array.
            _iArrJackpotWinValues = new int[4];

            _iPickemPickState = 0;
            _iPickemState = 1;

            // Must run before the picks are built, since each pick receives the two shared reveal
            // particle sprites that SetupGraphics creates.
            SetupGraphics(assetMap_BOFS, assetMap_Base);
            #region Init
            _pickem_Picks = new BeyondOlympusFireSurgePickemPick[12];
            for (int i = 0; i < 12; ++i)
            {
                // Each pick gets its index as its id and the midpoint of coord 12+i; for example,
                // pick 3 sits at coord 15.
                _pickem_Picks[i] = new BeyondOlympusFireSurgePickemPick(assetMap_BOFS, assetMap_Base, assetMap_BOFS.Coords.GetMidPoint(i + PICKEM_ELEM_12_COORD_ID), _sprite_PickemPickRevealParticleSprite, _sprite_PickemPickRevealFireParticleSprite, i);
            }

            // Length of the intro particle; SetPickemBonus waits 70% of it before the board fades
            // in.
            _fPickemIntroDur = assetMap_BOFS.particle_PickemIntroFireParticle.GetAssetDuration();
            #endregion Init

            // Row n lists the other eleven pick indexes, in the order a chain reaction started
            // from pick n tries them; Update takes the first one not yet revealed. For example,
            // from pick 0 with pick 1 already shown, pick 3 is chosen.
            _iarriFireSurgeTriggerPossibleIndexes = new[]{
                new[] { 1, 3, 4, 2, 5, 6, 7, 8, 9, 10, 11 },
                new[] { 0, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 },
                new[] { 1, 4, 5, 0, 3, 6, 7, 8, 9, 10, 11 },
                new[] { 0, 1, 4, 6, 7, 2, 5, 8, 9, 10, 11 },
                new[] { 0, 1, 2, 3, 5, 6, 7, 8, 9, 10, 11 },
                new[] { 1, 2, 4, 7, 8, 0, 3, 6, 9, 10, 11 },
                new[] { 3, 4, 7, 9, 10, 0, 1, 2, 5, 8, 11 },
                new[] { 3, 4, 5, 6, 8, 9, 10, 11, 0, 1, 2 },
                new[] { 4, 5, 7, 10, 11, 0, 1, 2, 3, 6, 9 },
                new[] { 6, 7, 10, 3, 4, 5, 8, 11, 0, 1, 2 },
                new[] { 6, 7, 9, 8, 11, 3, 4, 5, 0, 1, 2 },
                new[] { 7, 8, 10, 3, 4, 5, 6, 9, 0, 1, 2 }
            };

            _sample_ActiveJackpotBannerSound = null;
        }

        /// <summary>
        /// Each of the four banner animations clones the same composition, so layer replacements on
        /// one banner do not touch the others. The banner animations, count images, banner text and
        /// banner particles are left out of the update list.
        /// </summary>
        private void SetupGraphics(BeyondOlympusFireSurgeAssetMap assetMap_BOFS, HydraBaseAssetMap assetMap_Base)
        {
            // A white box stretched over the intro rectangle; the colour shifts queued in
            // SetPickemBonus fade it in and out.
            _sprite_PickemIntroFlashTexture = PhantomSpriteFactory.CreateTextureSprite(assetMap_Base.pTexture_whiteBox, BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 0f);
            PhantomRect rectIntroFlash = _assetMap_BOFS.Coords.GetRect(INTROANIM_SPRITE_COORD_ID);
            _sprite_PickemIntroFlashTexture.SetMidPosition(rectIntroFlash.Center());
            _sprite_PickemIntroFlashTexture.SetDesiredDimensions(rectIntroFlash.w, rectIntroFlash.h);
            AddSpriteToUpdateList(_sprite_PickemIntroFlashTexture);

            _sprite_PickemIntroAnim = PhantomSpriteFactory.CreateParticleSprite(
                assetMap_BOFS.particle_PickemIntroFireParticle,
                BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint,
                PARTICLE_INTRO_OFP_RADIUS_SCALE, true, true
                );
            AddSpriteToUpdateList(_sprite_PickemIntroAnim);

            // BG
            _sprite_BG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BOFS.aeComp_PickemBG, BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 0f);
            AddSpriteToUpdateList(_sprite_BG);
            // Selected Img
            _sprite_SelectImg = PhantomSpriteFactory.CreateTextureSprite(assetMap_BOFS.texture_PickemSelectImg, assetMap_BOFS.Coords.GetMidPoint(SELECT_ELEM_COORD_ID), 0f);
            AddSpriteToUpdateList(_sprite_SelectImg);
            // Ball Img
            _sprite_BallImg = PhantomSpriteFactory.CreateTextureSprite(assetMap_BOFS.texture_PickemBallImg, assetMap_BOFS.Coords.GetMidPoint(BALL_ELEM_COORD_ID), 0f);
            AddSpriteToUpdateList(_sprite_BallImg);
            // S Img
            _sprite_SImg = PhantomSpriteFactory.CreateTextureSprite(assetMap_BOFS.texture_PickemSImg, assetMap_BOFS.Coords.GetMidPoint(COUNT_S_COORD_ID), 0f);
            AddSpriteToUpdateList(_sprite_SImg);
            // Ball Count
            _sprites_BallCountImg = new PhantomSprite[3];
            for (int i = 0; i < _sprites_BallCountImg.Length; ++i)
            {
                _sprites_BallCountImg[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap_BOFS.textures_PickemCountImg[i], assetMap_BOFS.Coords.GetMidPoint(COUNT_ELEM_COORD_ID), 0f);
            }
            // Starts on the image for three remaining picks; SetGraphicsForRemainingPickCount
            // selects the real one when the board fades in.
            _sprite_ActiveBallCountImg = _sprites_BallCountImg[2];
            // Particle Ball
            _sprite_PickemPickRevealParticleSprite = PhantomSpriteFactory.CreateParticleSprite(assetMap_BOFS.particle_PickemPickRevealParticle, default(PhantomPoint), 1f, true, true);
            AddSpriteToUpdateList(_sprite_PickemPickRevealParticleSprite);
            // Jackpot Banner
            _sprite_GrandJackpotBannerAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BOFS.aeComp_PickemJackpotBannerAnim.Clone(), BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 0f);
            PhantomSprite spriteGrand_Loop = PhantomSpriteFactory.CreateTextureSprite(assetMap_BOFS.texture_JP_Grand_Banner, BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 1f);
            // Layer 4 takes the coloured banner texture and layer 5 the white one; Major, Minor
            // and Mini below are built the same way.
            _sprite_GrandJackpotBannerAnim.GetAEComp().ReplaceLayerWithPhantomSprite(JACKPOT_LOOP_COORD_ID, spriteGrand_Loop, false);
            PhantomSprite spriteGrand_Intro = PhantomSpriteFactory.CreateTextureSprite(assetMap_BOFS.texture_JP_Grand_Banner_White, BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 1f);
            _sprite_GrandJackpotBannerAnim.GetAEComp().ReplaceLayerWithPhantomSprite(JACKPOT_INTRO_COORD_ID, spriteGrand_Intro, false);

            _sprite_MajorJackpotBannerAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BOFS.aeComp_PickemJackpotBannerAnim.Clone(), BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 0f);
            PhantomSprite spriteMajor_Loop = PhantomSpriteFactory.CreateTextureSprite(assetMap_BOFS.texture_JP_Major_Banner, BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 1f);
            _sprite_MajorJackpotBannerAnim.GetAEComp().ReplaceLayerWithPhantomSprite(JACKPOT_LOOP_COORD_ID, spriteMajor_Loop, false);
            PhantomSprite spriteMajor_Intro = PhantomSpriteFactory.CreateTextureSprite(assetMap_BOFS.texture_JP_Major_Banner_White, BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 1f);
            _sprite_MajorJackpotBannerAnim.GetAEComp().ReplaceLayerWithPhantomSprite(JACKPOT_INTRO_COORD_ID, spriteMajor_Intro, false);

            _sprite_MinorJackpotBannerAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BOFS.aeComp_PickemJackpotBannerAnim.Clone(), BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 0f);
            PhantomSprite spriteMinor_Loop = PhantomSpriteFactory.CreateTextureSprite(assetMap_BOFS.texture_JP_Minor_Banner, BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 1f);
            _sprite_MinorJackpotBannerAnim.GetAEComp().ReplaceLayerWithPhantomSprite(JACKPOT_LOOP_COORD_ID, spriteMinor_Loop, false);
            PhantomSprite spriteMinor_Intro = PhantomSpriteFactory.CreateTextureSprite(assetMap_BOFS.texture_JP_Minor_Banner_White, BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 1f);
            _sprite_MinorJackpotBannerAnim.GetAEComp().ReplaceLayerWithPhantomSprite(JACKPOT_INTRO_COORD_ID, spriteMinor_Intro, false);

            _sprite_MiniJackpotBannerAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BOFS.aeComp_PickemJackpotBannerAnim.Clone(), BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 0f);
            PhantomSprite spriteMini_Loop = PhantomSpriteFactory.CreateTextureSprite(assetMap_BOFS.texture_JP_Mini_Banner, BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 1f);
            _sprite_MiniJackpotBannerAnim.GetAEComp().ReplaceLayerWithPhantomSprite(JACKPOT_LOOP_COORD_ID, spriteMini_Loop, false);
            PhantomSprite spriteMini_Intro = PhantomSpriteFactory.CreateTextureSprite(assetMap_BOFS.texture_JP_Mini_Banner_White, BeyondOlympusFireSurgeSlotGame.point_ScreenMidPoint, 1f);
            _sprite_MiniJackpotBannerAnim.GetAEComp().ReplaceLayerWithPhantomSprite(JACKPOT_INTRO_COORD_ID, spriteMini_Intro, false);

            // Backdrop behind a banner, sized to the same rectangle as the intro flash and faded
            // only to half opacity while a banner plays.
            _sprite_JackpotBannerBGSprite = PhantomSpriteFactory.CreateTextureSprite(assetMap_Base.pTexture_coloredBox, default(PhantomPoint), 1f);
            _sprite_JackpotBannerBGSprite.SetMidPosition(rectIntroFlash.Center());
            _sprite_JackpotBannerBGSprite.SetDesiredDimensions(rectIntroFlash.w, rectIntroFlash.h);
            AddSpriteToUpdateList(_sprite_JackpotBannerBGSprite);

            _sprite_PickemPickRevealFireParticleSprite = PhantomSpriteFactory.CreateParticleSprite(assetMap_BOFS.particle_PickemPickJackpotRevealParticle, default(PhantomPoint), 1f, true, true);
            AddSpriteToUpdateList(_sprite_PickemPickRevealFireParticleSprite);

            _sprite_ActiveBannerAnim = null;

            #region Generate banner winning amount text
            _sprite_BannerWinAmountText = PhantomSpriteFactory.CreateFontSprite(assetMap_BOFS.font_PickemJackpotBannerFont, default(PhantomPoint), 1f, string.Empty, 1f);
            // Banner text is limited to the width of coord rectangle 33.
            _sprite_BannerWinAmountText.SetDrawWithinWidth(_assetMap_BOFS.Coords.GetRect(33).w);
            #endregion
            #region Particle sprites for jackpot banner animation
            // These two particles and the text sprite are never ticked directly;
            // PlayPickemPickedBannerAnimation places them into the active banner's layers.
            _sprite_PickemJackpotTransinParticleSprite = PhantomSpriteFactory.CreateParticleSprite(assetMap_BOFS.particle_PickemPickJackpotBannerTransinParticle, default(PhantomPoint), 1f, true, true);
            _sprite_PickemJackpotLoopParticleSprite = PhantomSpriteFactory.CreateParticleSprite(assetMap_BOFS.particle_PickemPickJackpotBannerLoopParticle, default(PhantomPoint), 1f, true, true);
            #endregion
        }
        #region Pickem
        /// <summary>
        /// Reveals one pick, chosen either by the user or by a chain reaction, and returns at once
        /// if that pick is already shown. The prize is taken from the winning list at the reveal
        /// count minus one. A user's first pick uses entry 0; if it is a fire surge, the two
        /// chained reveals use entries 1 and 2, and the user's next pick uses entry 3.
        /// </summary>
        private void RevealPickedPickem(int iSelectedPickemPickId)
        {
            if (_pickem_Picks[iSelectedPickemPickId].IsPickemRevealed)
            {
                return;
            }

            float fTime = PhantomUtil.PhantomGetTimeMS();
            ++_iPickemPickRevealCount;

            // If cheats are on but no flag is set, no prize is assigned here and the pick keeps
            // the value laid down in SetPickemBonus.
            if (_bCheat_PickemEnabled)
            {
                if (_bCheat_PickemPickDataFromMath)
                {
                    _pickem_Picks[iSelectedPickemPickId].SetPickemPick(GetPickemType(_pickemPrizeList_WinningPrizes.prizes[_iPickemPickRevealCount - 1].iPrizeType), _pickemPrizeList_WinningPrizes.prizes[_iPickemPickRevealCount - 1].iPrizeValue, _lBetPerLine, _bCheat_PickemEnabled);
                }
                else if (_bCheat_PickemPickForceGrand)
                {
                    _pickem_Picks[iSelectedPickemPickId].SetPickemPick(PICKEM_PICK_TYPE_JACKPOT_GRAND, _iArrJackpotWinValues[0], _lBetPerLine, _bCheat_PickemEnabled);
                }
                else if (_bCheat_PickemPickForceMajor)
                {
                    _pickem_Picks[iSelectedPickemPickId].SetPickemPick(PICKEM_PICK_TYPE_JACKPOT_MAJOR, _iArrJackpotWinValues[1], _lBetPerLine, _bCheat_PickemEnabled);
                }
                else if (_bCheat_PickemPickForceMinor)
                {
                    _pickem_Picks[iSelectedPickemPickId].SetPickemPick(PICKEM_PICK_TYPE_JACKPOT_MINOR, _iArrJackpotWinValues[2], _lBetPerLine, _bCheat_PickemEnabled);
                }
                else if (_bCheat_PickemPickForceMini)
                {
                    _pickem_Picks[iSelectedPickemPickId].SetPickemPick(PICKEM_PICK_TYPE_JACKPOT_MINI, _iArrJackpotWinValues[3], _lBetPerLine, _bCheat_PickemEnabled);
                }
            }
            else
            {
                _pickem_Picks[iSelectedPickemPickId].SetPickemPick(GetPickemType(_pickemPrizeList_WinningPrizes.prizes[_iPickemPickRevealCount - 1].iPrizeType), _pickemPrizeList_WinningPrizes.prizes[_iPickemPickRevealCount - 1].iPrizeValue, _lBetPerLine, _bCheat_PickemEnabled);
            }

            // The type is read back from the pick, so a forced cheat type is what drives the
            // banner and chain logic.
            _iPickemPickType = _pickem_Picks[iSelectedPickemPickId].IPickemType;

            // If fire surge, set chain reaction actions
            if (_iPickemPickType == PICKEM_PICK_TYPE_FIRESURGE)
            {
                // Hide the remaining pickem picks
                SetRemainingPickFadelevel(fTime, false);

                // Chain 2 more multipliers
                for (int i = 0; i < 2; ++i)
                {
                    // Both entries share the selected pick's row. Each chained reveal looks up the
                    // first unrevealed index only when it runs, so the two land on different
                    // picks.
                    BeyondOlympusFireSurgeChainReaction tempFireSurge = new BeyondOlympusFireSurgeChainReaction();
                    tempFireSurge.IarrPossiblePositionIds = _iarriFireSurgeTriggerPossibleIndexes[iSelectedPickemPickId];
                    _chainReactionPickemPickList.PushFront(tempFireSurge);
                }
                // Switches the wait state to chain processing, which drains the list before
                // handing control back to the bonus object.
                _iPickemPickState = 1;
            }
            // Get the base prize value
            _lineInfo_PickemPickPayline = _pickem_Picks[iSelectedPickemPickId].RevealPickemPicked(fTime);

            // Only a non-null payline adds to the round total and sets the pay shown on the
            // banner.
            if (_lineInfo_PickemPickPayline != null)
            {
                // Update the state of win
                _lPickemPickPay = _lineInfo_PickemPickPayline.creditsWon;

                // Update the final pickem pay
                _lFinalPickemPay += _lPickemPickPay;
            }

            // Offset the duration of particle sprites
            fTime += GetPickemPickRevealDuration(_iPickemPickType);
            
            // Add a mid-break in the queue to sync to next action
            _sprite_DummyTimer.QueueDummyAction(fTime, 0f);
            // The timer now holds a zero-length action at the current time plus the reveal sound's
            // length, so state 2 begins only after the reveal has played out.
            _iPickemState = 2;
        }

        /// <summary>
        /// Calls RevealPickemNotPicked on all twelve picks, whether already revealed or not.
        /// </summary>
        private void RevealRemainingRewards()
        {
            for (int i = 0; i < NUMBER_OF_PICKS; ++i)
            {
                _pickem_Picks[i].RevealPickemNotPicked();
            }
        }

        /// <summary>
        /// Shows only the count image at index remaining-1; with 2 left, index 1 is shown and 0 and
        /// 2 are hidden. With 0 left, or more than 3, no index matches, so all are hidden and the
        /// active field keeps its previous sprite.
        /// </summary>
        private void SetGraphicsForRemainingPickCount(int iRemainingPickCount)
        {
            for (int i = 0; i < _sprites_BallCountImg.Length; ++i)
            {
                if (i == iRemainingPickCount - 1)
                {
                    _sprite_ActiveBallCountImg = _sprites_BallCountImg[i];
                    _sprite_ActiveBallCountImg.SetFadeLevel(1f);
                }
                else
                {
                    _sprites_BallCountImg[i].SetFadeLevel(0f);
                }
            }

            // With one pick or none left, the S image loses its queued fades and is hidden.
            if (iRemainingPickCount <= 1)
            {
                _sprite_SImg.ClearActionsQueue();
                _sprite_SImg.SetFadeLevel(0f);
            }
        }

        /// <summary>
        /// Hides the board and clears the pays, both state flags and any pending chain entries,
        /// leaving _iPickemState at 0, the intro state. The pick counters and prize lists are not
        /// touched here; SetPickemBonus resets them for the next round.
        /// </summary>
        private void ResetPickemBonusOnComplete()
        {
            for (int i = 0; i < NUMBER_OF_PICKS; ++i)
            {
                _pickem_Picks[i].ResetPickemPickOnComplete();
            }
            _sprite_BG.SetFadeLevel(0f);
            _sprite_SelectImg.SetFadeLevel(0f);
            _sprite_BallImg.SetFadeLevel(0f);
            _sprite_SImg.SetFadeLevel(0f);
            _sprite_ActiveBallCountImg.SetFadeLevel(0f);
            _sprite_ActiveBannerAnim = null;

            _lFinalPickemPay = 0L;
            _lPickemPickPay = 0L;

            _iPickemPickState = 0;
            _iPickemState = 0;

            _chainReactionPickemPickList.Clear();

            _sample_ActiveJackpotBannerSound = null;
        }
        #endregion

        #region Bank_Func
        /// <summary>
        /// Skipping duplicates keeps Update from ticking one sprite twice in a frame.
        /// </summary>
        private void AddSpriteToUpdateList(PhantomSprite pSprite)
        {
            // Add in _sprites_CreatedSpriteList only if it's not in it
            if (!_sprites_CreatedSpriteList.Contains(pSprite))
            {
                _sprites_CreatedSpriteList.Add(pSprite);
            }
        }

        /// <summary>
        /// Queues a fade from the current level to full over fDur for the board images and all
        /// picks, and shows the count image for the picks still available.
        /// </summary>
        private void FadeInPickem(float fTime, float fDur)
        {
            _sprite_BG.QueueFadeFromCurrent(fTime, 1f, fDur);
            _sprite_SelectImg.QueueFadeFromCurrent(fTime, 1f, fDur);
            _sprite_BallImg.QueueFadeFromCurrent(fTime, 1f, fDur);
            _sprite_SImg.QueueFadeFromCurrent(fTime, 1f, fDur);
            SetGraphicsForRemainingPickCount(_iMaxNumberOfPickemPicks - _iUserPickemPicksCounter);

            // Fade in pickem pick
            for (int i = 0; i < NUMBER_OF_PICKS; ++i)
            {
                _pickem_Picks[i].FadeInPickemPick(fTime, fDur);
            }
        }

        /// <summary>
        /// Selects and starts the banner for a pick type, returning true only for the four jackpot
        /// types; credit and fire surge clear the banner and sound and return false. On true,
        /// _fPickemJackpotBannerDur is set to 3000, otherwise it stays 0.
        /// </summary>
        private bool PlayPickemPickedBannerAnimation(int iPickemPickId, float fTime, float fDur)
        {
            bool bReturnResult = false;
            AnimatingAEComposition aeComp_JackpotBanner = null;
            _fPickemJackpotBannerDur = 0f;

            // Transfer the displayed value
            _sprite_BannerWinAmountText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_lPickemPickPay, true, _lBetPerLine >= 100, false, 1, true));

            switch (iPickemPickId)
            {
                case PICKEM_PICK_TYPE_CREDIT:
                    _sprite_ActiveBannerAnim = null;
                    _sample_ActiveJackpotBannerSound = null;
                    break;
                case PICKEM_PICK_TYPE_JACKPOT_GRAND:
                    _sprite_ActiveBannerAnim = _sprite_GrandJackpotBannerAnim;
                    _sample_ActiveJackpotBannerSound = _assetMap_BOFS.sample_FireSurgeJackpotGrandBannerSound;
                    break;
                case PICKEM_PICK_TYPE_JACKPOT_MAJOR:
                    _sprite_ActiveBannerAnim = _sprite_MajorJackpotBannerAnim;
                    _sample_ActiveJackpotBannerSound = _assetMap_BOFS.sample_FireSurgeJackpotMajorBannerSound;
                    break;
                case PICKEM_PICK_TYPE_JACKPOT_MINOR:
                    _sprite_ActiveBannerAnim = _sprite_MinorJackpotBannerAnim;
                    _sample_ActiveJackpotBannerSound = _assetMap_BOFS.sample_FireSurgeJackpotMinorBannerSound;
                    break;
                case PICKEM_PICK_TYPE_JACKPOT_MINI:
                    _sprite_ActiveBannerAnim = _sprite_MiniJackpotBannerAnim;
                    _sample_ActiveJackpotBannerSound = _assetMap_BOFS.sample_FireSurgeJackpotMiniBannerSound;
                    break;
                case PICKEM_PICK_TYPE_FIRESURGE:
                    _sprite_ActiveBannerAnim = null;
                    _sample_ActiveJackpotBannerSound = null;
                    break;
                // Any other value leaves the previously selected banner and sound in place.
                default:
                    break;
            }

            if (_sprite_ActiveBannerAnim != null)
            {
                _sprite_ActiveBannerAnim.ClearActionsQueue();
                _sprite_JackpotBannerBGSprite.ClearActionsQueue();

                aeComp_JackpotBanner = _sprite_ActiveBannerAnim.GetAEComp();

                // The shared text and particle sprites are placed into this banner's layers every
                // time, because all four banners use the same three sprites.
                aeComp_JackpotBanner.ReplaceLayerWithPhantomSprite(BANNER_TEXT_SPRITE_COORD_ID, _sprite_BannerWinAmountText, false);
                aeComp_JackpotBanner.ReplaceLayerWithPhantomSprite(JACKPOT_LOOP_PARTICLE_SPRITE_COORD_ID, _sprite_PickemJackpotLoopParticleSprite, false);
                aeComp_JackpotBanner.ReplaceLayerWithPhantomSprite(JACKPOT_INTRO_PARTICLE_SPRITE_COORD_ID, _sprite_PickemJackpotTransinParticleSprite, false);

                // The banner fades from 0 to 1 over fDur starting at fTime and is set to 0 now, so
                // it does not show at a leftover level before the fade; the backdrop likewise
                // starts at 0 and fades to half opacity.
                _sprite_ActiveBannerAnim.QueueFade(fTime, 0f, 1f, fDur);
                _sprite_ActiveBannerAnim.SetFadeLevel(0f);
                _sprite_JackpotBannerBGSprite.SetFadeLevel(0f);
                _sprite_JackpotBannerBGSprite.QueueFade(fTime, 0f, 0.5f, fDur);
                _sprite_ActiveBannerAnim.QueueStartAnimation(fTime);

                // Pause feature sound
                _sprite_DummyTimer.QueueFadeOutSound(fTime, FADE_DUR_PICK_JACKPOT_BANNER, _assetMap_BOFS.sample_FireSurgeFeatureLoopingSound, true);
                // The feature loop is faded out first. When a banner sound exists, it plays, and a
                // dummy action lasting as long as the sound keeps the timer busy, so the following
                // states also wait for it.
                if (_sample_ActiveJackpotBannerSound != null)
                {
                    _sprite_DummyTimer.QueuePlaySound(fTime, _sample_ActiveJackpotBannerSound, false);
                    _sprite_DummyTimer.QueueDummyAction(fTime, _sample_ActiveJackpotBannerSound.GetAssetDuration());
                }

                // Required duration to wait on jackpot banner animation
                // A static 3s for any banner
                _fPickemJackpotBannerDur = PLAY_PICK_JACKPOT_BANNER_REQ_DUR;
                bReturnResult = true;
            }

            return bReturnResult;
        }

        /// <summary>
        /// Acts only when a banner is selected. With fDur 500, the banner holds until fTime+250 and
        /// has faded out by fTime+500, while the backdrop fades over the full 500. The animation
        /// jumps to its end frame, and the banner sound's fade-out is queued on the backdrop
        /// sprite.
        /// </summary>
        private void StopPickemPickedBannerAnimation(float fTime, float fDur)
        {
            if (_sprite_ActiveBannerAnim != null)
            {
                _sprite_ActiveBannerAnim.ClearActionsQueue();
                _sprite_JackpotBannerBGSprite.ClearActionsQueue();
                _sprite_ActiveBannerAnim.QueueFadeFromCurrent(fTime + 0.5f * fDur, 0f, 0.5f * fDur);
                _sprite_ActiveBannerAnim.StopAnimation();
                _sprite_ActiveBannerAnim.GetAEComp().SetCurrentFrame(_sprite_ActiveBannerAnim.GetAEComp().GetEndFrame());
                _sprite_JackpotBannerBGSprite.QueueFadeFromCurrent(fTime, 0f, fDur);
                _sprite_JackpotBannerBGSprite.QueueFadeOutSound(fTime, FADE_DUR_PICK_JACKPOT_BANNER, _sample_ActiveJackpotBannerSound, false);
            }
        }

        /// <summary>
        /// Maps a prize key to a pick type; for example, key 10 gives type 5, and any unknown key
        /// counts as credit.
        /// </summary>
        private int GetPickemType(int iPrizeType)
        {
            return iPrizeType switch
            {
                KEY_PICKEM_JACKPOT_GRAND => PICKEM_PICK_TYPE_JACKPOT_GRAND,
                KEY_PICKEM_JACKPOT_MAJOR => PICKEM_PICK_TYPE_JACKPOT_MAJOR,
                KEY_PICKEM_JACKPOT_MINOR => PICKEM_PICK_TYPE_JACKPOT_MINOR,
                KEY_PICKEM_JACKPOT_MINI => PICKEM_PICK_TYPE_JACKPOT_MINI,
                KEY_PICKEM_FIRESURGE => PICKEM_PICK_TYPE_FIRESURGE,
                KEY_PICKEM_CREDIT => PICKEM_PICK_TYPE_CREDIT,
                _ => PICKEM_PICK_TYPE_CREDIT
            };
        }

        /// <summary>
        /// Queues a 500 ms fade to 1 or 0 for the select, ball and count images, but only while
        /// user picks remain; the S image is included only when at least two picks remain.
        /// </summary>
        private void SetRemainingPickFadelevel(float fTime, bool bIsFadeIn)
        {
            if (_iUserPickemPicksCounter < _iMaxNumberOfPickemPicks)
            {
                float fFadeTarget = bIsFadeIn ? 1f : 0f;

                _sprite_SelectImg.QueueFadeFromCurrent(fTime, fFadeTarget, FADE_DUR_PICK_FADE_REMAINING_PICKS);
                _sprite_BallImg.QueueFadeFromCurrent(fTime, fFadeTarget, FADE_DUR_PICK_FADE_REMAINING_PICKS);
                if (_iUserPickemPicksCounter < _iMaxNumberOfPickemPicks - 1)
                {
                    _sprite_SImg.QueueFadeFromCurrent(fTime, fFadeTarget, FADE_DUR_PICK_FADE_REMAINING_PICKS);
                }
                _sprite_ActiveBallCountImg.QueueFadeFromCurrent(fTime, fFadeTarget, FADE_DUR_PICK_FADE_REMAINING_PICKS);
            }
        }

        /// <summary>
        /// Returns the length of the reveal sound for the type, which becomes the reveal wait;
        /// unknown types wait 0.
        /// </summary>
        private float GetPickemPickRevealDuration(int iPickemPickType)
        {
            return iPickemPickType switch
            {
                PICKEM_PICK_TYPE_CREDIT => _assetMap_BOFS.sample_FireSurgeRevealCreditSound.GetAssetDuration(),
                PICKEM_PICK_TYPE_JACKPOT_GRAND or PICKEM_PICK_TYPE_JACKPOT_MAJOR or PICKEM_PICK_TYPE_JACKPOT_MINOR or PICKEM_PICK_TYPE_JACKPOT_MINI => _assetMap_BOFS.sample_FireSurgeRevealJackpotSound.GetAssetDuration(),
                PICKEM_PICK_TYPE_FIRESURGE => _assetMap_BOFS.sample_FireSurgeRevealChainReactionSound.GetAssetDuration(),
                _ => 0f
            };
        }
        #endregion

        #region ANIMATION_CONTROLLER_FUNCS
        /// <summary>
        /// The Play methods return fixed waits in milliseconds: 500 for activate, intro, outro and
        /// pay-and-leave, 2000 for PlayShowUnpicked and 0 for PlayShowPicked.
        /// </summary>
        public float PlayActivateButtons(float fTime)
        {
            return BD_SCALE;
        }

        // Well, as with pickem, no intro in this UX game
        public float PlayIntro(float fTime)
        {
            return BD_SCALE;
        }

        public float PlayOutro(float fTime)
        {
            return BD_SCALE;
        }

        /// <summary>
        /// The total must go to the completion delegate before the reset, which sets
        /// _lFinalPickemPay to 0.
        /// </summary>
        public float PlayPayAndLeave(float fTime)
        {
            delegatePickemComplete(_lFinalPickemPay);
            ResetPickemBonusOnComplete();
            return BD_SCALE;
        }

        public float PlayShowPicked(float fTime, int iWinningID)
        {
            return 0f;
        }

        public float PlayShowUnpicked(float fTime)
        {
            // Reveal all the pickem items
            RevealRemainingRewards();
            return BD_SCALE_INV;
        }

        public void ResetGFX()
        {

        }

        // No branching in this bonus game
        public bool ShouldPickAgain(int iWinningID)
        {
            // Reveals the user's pick and reports whether more picks remain. It returns true after
            // a non-final pick, and also for a pick already shown, in which case nothing changes;
            // it returns false after the final pick or once the limit is reached. With three picks
            // allowed, the third new pick hides the select images and returns false.
            bool bReturnResult = true;

            if (_iUserPickemPicksCounter < _iMaxNumberOfPickemPicks)
            {
                bReturnResult = true;
                if (!_pickem_Picks[iWinningID].IsPickemRevealed)
                {
                    // Update counter and graphics
                    ++_iUserPickemPicksCounter;
                    // The count image is updated before the reveal, so a fire surge's fade of the
                    // remaining-pick images acts on the new count image.
                    SetGraphicsForRemainingPickCount((_iMaxNumberOfPickemPicks - _iUserPickemPicksCounter));

                    // Reveal pickem pick
                    RevealPickedPickem(iWinningID);

                    // Fade out the select and count images if it is last pick
                    if (_iUserPickemPicksCounter == _iMaxNumberOfPickemPicks)
                    {
                        _sprite_SelectImg.SetFadeLevel(0f);
                        _sprite_BallImg.SetFadeLevel(0f);
                        _sprite_SImg.SetFadeLevel(0f);
                        bReturnResult = false;
                    }
                }
            }
            else
            {
                bReturnResult = false;
            }

            return bReturnResult;
        }
        #endregion

        #region Visual_Update
        /// <summary>
        /// Runs one frame: advances the state machine by at most one state, then ticks sprites
        /// whose action queues are unfinished, all picks, the active banner and the active count
        /// image. Most states wait for the dummy timer's queue to empty; states 4 and 5 also
        /// advance on a mouse button release.
        /// </summary>
        public void Update()
        {
            // Update animation

            int i;
            float fTime = 0f, fEventTimer = 0f;
            switch (_iPickemState)
            {
                // Intro
                case 0:
                    // The intro ends once the 70% intro wait from SetPickemBonus has run out; the
                    // board then fades in over 500 ms and the loaded callback fires.
                    if (_sprite_DummyTimer.ActionsComplete())
                    {
                        FadeInPickem(PhantomUtil.PhantomGetTimeMS(), FADE_DUR_PICK_INTRO);
                        delegatePickemLoaded();
                        _iPickemState = 1;
                    }

                    break;
                // Wait
                case 1:
                    switch (_iPickemPickState)
                    {
                        // Normal state
                        case 0:
                            // In the normal state the bonus object runs; a reveal made through
                            // ShouldPickAgain sets the state to 2.
                            _pickemBonus_Obj.UpdateBonus();
                            break;
                        // Chain reaction state
                        case 1:
                            if (_chainReactionPickemPickList.Count > 0)
                            {
                                // Takes the front entry. If it was the last one, every pick's
                                // reveal animation is stopped and the remaining-pick images fade
                                // back in before this final chained reveal.
                                BeyondOlympusFireSurgeChainReaction fireSurgeMultiplier = _chainReactionPickemPickList.At(0);
                                _chainReactionPickemPickList.RemoveAt(0);

                                // If it is the last fire surge, restore graphics
                                if (_chainReactionPickemPickList.Count == 0)
                                {
                                    for (i = 0; i < NUMBER_OF_PICKS; ++i)
                                    {
                                        _pickem_Picks[i].StopRevealPickemPickAnimation();
                                    }
                                    SetRemainingPickFadelevel(PhantomUtil.PhantomGetTimeMS(), true);
                                }

                                // Get next available pickem id based on the supplied pickem id
                                for (i = 0; i < fireSurgeMultiplier.IarrPossiblePositionIds.Length; ++i)
                                {
                                    // Finds the first unrevealed index in the row. That pick is
                                    // revealed like a user pick but does not count against the
                                    // user's picks.
                                    if (!_pickem_Picks[fireSurgeMultiplier.IarrPossiblePositionIds[i]].IsPickemRevealed)
                                        break;
                                }
                                RevealPickedPickem(_pickem_Picks[fireSurgeMultiplier.IarrPossiblePositionIds[i]].IPickemPickId);
                            }
                            else
                            {
                                // With no entries left, control returns to the bonus object on the
                                // next frame.
                                _iPickemPickState = 0;
                            }
                            break;
                    }
                    break;
                // Display selection
                case 2:
                    if (_sprite_DummyTimer.ActionsComplete())
                    {
                        fTime = PhantomUtil.PhantomGetTimeMS();
                        // Jackpot banners add a 1000 ms hold; for other types the timer stays
                        // empty, so state 3 runs on the next frame.
                        if (PlayPickemPickedBannerAnimation(_iPickemPickType, fTime, 500f))
                        {
                            _sprite_DummyTimer.QueueDummyAction(fTime, DUR_PLAY_PICK_INTRO_JACKPOT);
                        }

                        // Move to next state
                        _iPickemState = 3;
                    }

                    break;
                // Display jackpot
                case 3:
                    if (_sprite_DummyTimer.ActionsComplete())
                    {
                        fTime = PhantomUtil.PhantomGetTimeMS();
                        // The feature loop is faded back in only after a banner; the wait queued
                        // is 3000 ms after a banner and 0 otherwise.
                        if (_fPickemJackpotBannerDur > 0f)
                        {
                            _sprite_DummyTimer.QueueFadeInSound(fTime, FADE_DUR_PICK_JACKPOT_BANNER, _assetMap_BOFS.sample_FireSurgeFeatureLoopingSound, true, 100);
                        }
                        _sprite_DummyTimer.QueueDummyAction(fTime, _fPickemJackpotBannerDur);

                        // Move to next state
                        _iPickemState = 4;
                    }

                    break;
                // User clicked state
                case 4:
                    // Wait until pickem jackpot is completed
                    if (_sprite_DummyTimer.ActionsComplete() || PhantomUtil.IsMouseButtonUp())
                    {
                        // A click clears whatever is still queued, which skips the rest of the
                        // banner wait. The state advances only when the last reveal returned a
                        // payline.
                        _sprite_DummyTimer.ClearActionsQueue();
                        // Show payline regardless
                        if (_lineInfo_PickemPickPayline != null)
                        {
                            fEventTimer = 0f;
                            fTime = PhantomUtil.PhantomGetTimeMS();
                            // check whether the value is higher than 0
                            if (_lineInfo_PickemPickPayline.creditsWon > 0)
                            {
                                _sprite_DummyTimer.QueueFadeOutSound(fTime, FADE_DUR_PICK_JACKPOT_BANNER, _assetMap_BOFS.sample_FireSurgeFeatureLoopingSound, true);
                                if (_iPickemPickType == PICKEM_PICK_TYPE_CREDIT)
                                {
                                    // Credit wins pass false for the line flag and other types
                                    // pass true; both pass false for the celebration flag. The
                                    // delegate's returned duration becomes the timer wait, and a
                                    // zero-credit line waits 0.
                                    fEventTimer = delegatePickemPay(_lineInfo_PickemPickPayline, false, false);
                                }
                                else
                                {
                                    fEventTimer = delegatePickemPay(_lineInfo_PickemPickPayline, true, false);
                                }
                            }

                            // Queue a dummy buffering action to determine when the payline sprites are completed
                            _sprite_DummyTimer.QueueDummyAction(fTime, fEventTimer);

                            // Move to next state
                            _iPickemState = 5;
                        }
                    }
                    break;
                // Pay user
                case 5:
                    // Wait until the pickem jackpot animation is complete
                    if (_sprite_DummyTimer.ActionsComplete() || PhantomUtil.IsMouseButtonUp())
                    {
                        // Clearing the timer lets a click skip the rest of the queued wait. The
                        // banner stop, pay stop and loop fade-in run only when the reveal paid
                        // more than 0.
                        _sprite_DummyTimer.ClearActionsQueue();
                        if (_lPickemPickPay > 0)
                        {
                            fTime = PhantomUtil.PhantomGetTimeMS();

                            // End of event, reset pick pay amount
                            _lPickemPickPay = 0L;

                            StopPickemPickedBannerAnimation(fTime, FADE_DUR_PICK_JACKPOT_BANNER);
                            delegatePickemPayStop();

                            // Resume ambient sound
                            _sprite_DummyTimer.QueueFadeInSound(fTime, FADE_DUR_PICK_JACKPOT_BANNER, _assetMap_BOFS.sample_FireSurgeFeatureLoopingSound, true, 100);
                        }

                        // Move back to wait state
                        _iPickemState = 1;
                    }

                    break;
            }

            // Update the sprites sequentially
            for (i = 0; i < _sprites_CreatedSpriteList.Count; i++)
            {
                // Sprites whose queues have finished are not updated this frame.
                if (_sprites_CreatedSpriteList[i] != null)
                {
                    if (!_sprites_CreatedSpriteList[i].ActionsComplete())
                    {
                        _sprites_CreatedSpriteList[i].Update();
                    }
                }
            }

            // Picks are updated every frame, whatever the state of their queues.
            for (i = 0; i < NUMBER_OF_PICKS; ++i)
            {
                _pickem_Picks[i].Update();
            }

            // The banner and the count image are not in the created list, so they are ticked here.
            if (_sprite_ActiveBannerAnim != null)
            {
                if (!_sprite_ActiveBannerAnim.ActionsComplete())
                {
                    _sprite_ActiveBannerAnim.Update();
                }
            }

            if (_sprite_ActiveBallCountImg != null)
            {
                if (!_sprite_ActiveBallCountImg.ActionsComplete())
                {
                    _sprite_ActiveBallCountImg.Update();
                }
            }
        }
        #endregion

        #region New_Sys_Pickem
        // Added to be able to load the proper prizes and cheats for Math submissions
        public void SetPickemBonus
        (
            HydraPickemBonus pickemBonus,
            PhantomPickemPrizeList mPickemPrizeFullList,
            PhantomPickemPrizeList mPickemPrizeWinningList,
            int iTotalPicks,
            long lBetPerLine
        )
        {
            // Starts a round. It stores the bonus object, both prize lists, the pick limit and the
            // bet, zeros both counters, lays the shuffled list's first twelve entries onto the
            // picks and queues the intro. It must run before any reveal, since reveals index the
            // winning list and use the bet stored here.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            _pickemBonus_Obj = pickemBonus;
            _pickemPrizeList_ShuffledPrizes = mPickemPrizeFullList;
            _pickemPrizeList_WinningPrizes = mPickemPrizeWinningList;
            _iMaxNumberOfPickemPicks = iTotalPicks;
            _iUserPickemPicksCounter = 0;
            _iPickemPickRevealCount = 0;
            _lBetPerLine = lBetPerLine;

            int i;
            #region SetupPickem
            for (i = 0; i < NUMBER_OF_PICKS; ++i)
            {
                // Each pick's initial prize comes from the shuffled list; a reveal without cheats
                // overwrites it with the next winning-list entry.
                long lFinalValue = _pickemPrizeList_ShuffledPrizes.prizes[i].iPrizeValue;
                _pickem_Picks[i].SetPickemPick(GetPickemType(_pickemPrizeList_ShuffledPrizes.prizes[i].iPrizeType), lFinalValue, _lBetPerLine, _bCheat_PickemEnabled);
            }
            #endregion
            // Play intro
            _sprite_PickemIntroFlashTexture.QueueColorShift(fTime + 1500f, new PhantomColor(0.9411765f, 0.5254902f, 0.101960786f, 0f), new PhantomColor(0.9411765f, 0.5254902f, 0.101960786f, 1f), DUR_PLAY_PICKEM_INTRO_FLASH_BEGIN);
            // The flash fades in from 1500 to 2000 ms after the start and back out from 2500 to
            // 3000 ms, changing only alpha while the colour stays the same.
            _sprite_PickemIntroFlashTexture.QueueColorShift(fTime + 2500f, new PhantomColor(0.9411765f, 0.5254902f, 0.101960786f, 1f), new PhantomColor(0.9411765f, 0.5254902f, 0.101960786f, 0f), DUR_PLAY_PICKEM_INTRO_FLASH_END);
            _sprite_PickemIntroAnim.StartAnimation();
            _sprite_PickemIntroAnim.QueuePlaySound(fTime, _assetMap_BOFS.sample_FireSurgeFeatureTriggerSound, false);
            // The intro state waits 70% of the intro particle's length; for example, a 4000 ms
            // particle fades the board in at 2800 ms.
            _sprite_DummyTimer.QueueDummyAction(fTime, _fPickemIntroDur * 0.7f);

            // Starts in the intro state with no chain pending.
            _iPickemState = 0;
            _iPickemPickState = 0;
        }

        /// <summary>
        /// Stores the cheat flags read by RevealPickedPickem; SetPickemBonus and each reveal also
        /// pass the enabled flag to the picks.
        /// </summary>
        public void SetPickemCheats
        (
            bool bCheat_PickemEnabled,
            bool bCheat_PickemPickFromMath,
            bool bCheat_PickemForceGrand,
            bool bCheat_PickemForceMajor,
            bool bCheat_PickemForceMinor,
            bool bCheat_PickemForceMini
        )
        {
            _bCheat_PickemEnabled = bCheat_PickemEnabled;
            _bCheat_PickemPickDataFromMath = bCheat_PickemPickFromMath;
            _bCheat_PickemPickForceGrand = bCheat_PickemForceGrand;
            _bCheat_PickemPickForceMajor = bCheat_PickemForceMajor;
            _bCheat_PickemPickForceMinor = bCheat_PickemForceMinor;
            _bCheat_PickemPickForceMini = bCheat_PickemForceMini;
        }

        // Added to be able to set these values from the mixer
        public void SetPickemJackpotValues(int[] iArrJackpotValues) {
            // Stores the caller's array reference rather than a copy; the force cheats read
            // indexes 0 to 3 as Grand, Major, Minor and Mini.
            _iArrJackpotWinValues = iArrJackpotValues;
        }

        #endregion
    }
}
