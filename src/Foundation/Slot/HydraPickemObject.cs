/*
 * Holds one pick'em choice from creation to reveal. The constructor builds a button whose clicks,
 * like automated clicks, all go to Pick. Pick refuses to run until the caller enables the object,
 * and it runs at most once. A successful pick latches the picked state, disables the button, plays
 * the click sound and the reveal, and then reports the result through the callback. Objects never
 * picked can later be switched to their greyed art by ShowUnpicked. Update and Draw choose which
 * lists of art to advance and draw from the picked and unpicked flags.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// One pickable object of a pick'em: a button over a rectangle that, once picked by the player
    /// (or by an automated click), reveals its prize and reports it (index, prize value, how long
    /// the reveal plays in ms). Objects not picked can show their prizes greyed afterwards.
    /// </summary>
    public class HydraPickemObject
    {
        /// <summary>
        /// Receives a pick: the object's index, its prize value and the reveal's duration (ms).
        /// </summary>
        public delegate void TransferPrizeInfo(int iID, int iValue, float fRevealDuration);

        /// <summary>
        /// A custom reveal: plays on the reveal sprite from the start time (ms), returns its duration.
        /// </summary>
        public delegate float FadeInAndAnimateReveal(float fStartTime, PhantomSprite pSprite);

        /// <summary>
        /// Reported as the reveal length when no custom reveal is set and insta-spins are off;
        /// ShowUnpicked never uses it.
        /// </summary>
        private const float DEFAULT_REVEAL_DURATION = 1000f;

        private readonly PhantomRect pRect;
        /// <summary>
        /// Called once per successful pick, as Pick's last step, so the receiver always sees this
        /// object already picked and disabled.
        /// </summary>
        private readonly TransferPrizeInfo transferPrizeInfo;
        private readonly int iIndex;
        /// <summary>
        /// Reported as it stands at the moment of the pick; SetPrizeValue can still change it up to
        /// then.
        /// </summary>
        private int iPrize;
        private HydraPhantomButton pButton;
        /// <summary>
        /// The caller's enable request. A pick is allowed only while this is set and bPicked is
        /// clear.
        /// </summary>
        private bool bButtonEnabled;
        /// <summary>
        /// Latches on the first successful pick and is cleared only by InitializePickemObject; it
        /// selects the revealed art in Update and Draw.
        /// </summary>
        private bool bPicked;
        /// <summary>
        /// Set by ShowUnpicked. Update and Draw reach the greyed-art branch only while bPicked is
        /// clear.
        /// </summary>
        private bool bUnpickedShown;
        /// <summary>
        /// While set, a pick plays no click sound, runs no reveal and reports a reveal duration of
        /// 0.
        /// </summary>
        private bool bInstaSpinsEnabled;
        private bool bRevealSpriteFadesAfterReveal;
        private bool bShowUnpickedPlaysRevealSprite;
        /// <summary>
        /// Draw only compares this with zero: any positive value draws the prize textures fully.
        /// </summary>
        private float fPrizeVisibility = 1f;
        private float fOverlayScale = 1f;
        private PhantomSample pSample_Click;
        private FadeInAndAnimateReveal fadeInAndAnimateReveal;

        /// <summary>
        /// Handed to the custom reveal to animate, and drawn only once the object is picked.
        /// </summary>
        private readonly PhantomSprite pSprite_Reveal = new PhantomSprite();
        private readonly List<PhantomSprite> pList_OverlaySprites = new List<PhantomSprite>();
        private readonly List<AnimatingAEComposition> pList_OverlayAEComps = new List<AnimatingAEComposition>();
        private readonly List<AnimatingAEComposition> pList_RevealAEComps = new List<AnimatingAEComposition>();
        private readonly List<AnimatingAEComposition> pList_IntroAnimations = new List<AnimatingAEComposition>();
        private readonly List<AnimatingAEComposition> pList_PrizeAnimations = new List<AnimatingAEComposition>();
        private readonly List<AnimatingAEComposition> pList_UnpickedAnimations = new List<AnimatingAEComposition>();
        private readonly List<PhantomTexture> pList_OverlayTextures = new List<PhantomTexture>();
        private readonly List<PhantomTexture> pList_PrizeTextures = new List<PhantomTexture>();
        private readonly List<PhantomTexture> pList_UnpickedTextures = new List<PhantomTexture>();
        private readonly List<PhantomTexture> pList_UnpickedPrizeTextures = new List<PhantomTexture>();
        private string sPrizeText;
        private string sUnpickedPrizeText;

        public HydraPickemObject(PhantomRect rect, TransferPrizeInfo transferPrizeInfo, int iPrize, int iIndex)
        {
            pRect = rect;
            this.transferPrizeInfo = transferPrizeInfo;
            this.iPrize = iPrize;
            this.iIndex = iIndex;
            DrawCenter = rect.Center();
            // bButtonEnabled starts false, so the button built here cannot pick until
            // SetButtonEnabled(true) is called.
            InitializePickemObject();
        }

        /// <summary>
        /// Where the object's art is centred (the rectangle's centre unless set).
        /// </summary>
        public PhantomPoint DrawCenter { get; set; }

        /// <summary>
        /// Makes the object's button afresh, not picked (the constructor makes the first one).
        /// </summary>
        public void InitializePickemObject()
        {
            // Replaces any earlier button. The handler ignores the event and routes every click to
            // Pick, which rejects it unless the object is enabled and not yet picked.
            pButton = new HydraPhantomButton(pRect, pRect.Center(), null, null, null, null);
            pButton.buttonEventHandler = e => Pick();
            // Clearing both flags returns Update and Draw to the overlay-only art; the prize value
            // and every art list are kept.
            bPicked = false;
            bUnpickedShown = false;
        }

        #region Art

        public void AddOverlayTexture(PhantomTexture texture)
        {
            pList_OverlayTextures.Add(texture);
        }

        public void AddOverlaySprite(PhantomSprite sprite)
        {
            pList_OverlaySprites.Add(sprite);
        }

        public void AddOverlayAEComp(AnimatingAEComposition aeComp)
        {
            pList_OverlayAEComps.Add(aeComp);
        }

        public void AddRevealAEComp(AnimatingAEComposition aeComp)
        {
            pList_RevealAEComps.Add(aeComp);
        }

        public void AddIntroAnimation(AnimatingAEComposition aeComp)
        {
            pList_IntroAnimations.Add(aeComp);
        }

        public void AddPrizeAnimation(AnimatingAEComposition aeComp)
        {
            pList_PrizeAnimations.Add(aeComp);
        }

        public void AddUnpickedAnimation(AnimatingAEComposition aeComp)
        {
            pList_UnpickedAnimations.Add(aeComp);
        }

        public void AddPrizeTexture(PhantomTexture texture)
        {
            pList_PrizeTextures.Add(texture);
        }

        public void AddUnpickedTexture(PhantomTexture texture)
        {
            pList_UnpickedTextures.Add(texture);
        }

        public void AddUnpickedPrizeTexture(PhantomTexture texture)
        {
            pList_UnpickedPrizeTextures.Add(texture);
        }

        public void AddPrizeSpriteText(string sText, PhantomFont font, float fScale)
        {
            sPrizeText = sText;
        }

        public void AddUnpickedPrizeSpriteText(string sText, PhantomFont font, float fScale)
        {
            sUnpickedPrizeText = sText;
        }

        public void SetOverlayScale(float fScale)
        {
            fOverlayScale = fScale;
        }

        public void SetPickemClickSound(PhantomSample sample)
        {
            pSample_Click = sample;
        }

        public void SetFadeInAndAnimateReveal(FadeInAndAnimateReveal reveal)
        {
            fadeInAndAnimateReveal = reveal;
        }

        public void SetRevealSpriteToFadeAfterReveal(bool bFade)
        {
            bRevealSpriteFadesAfterReveal = bFade;
        }

        public void SetShowUnpickedToPlayRevealSprite(bool bPlay)
        {
            bShowUnpickedPlaysRevealSprite = bPlay;
        }

        #endregion

        #region State

        public void SetPrizeValue(int iValue)
        {
            iPrize = iValue;
        }

        public void SetInstaSpinsEnabled(bool bEnabled)
        {
            bInstaSpinsEnabled = bEnabled;
        }

        public void SetButtonEnabled(bool bEnabled)
        {
            bButtonEnabled = bEnabled;
            // The flag is stored even without a button, so GetButtonEnabled still reports the
            // request.
            if (pButton != null)
            {
                pButton.SetEnabled(bEnabled);
            }
        }

        public bool GetButtonEnabled()
        {
            // An object that is already picked reports disabled whatever the stored flag says, and
            // this is what blocks a second pick.
            return bButtonEnabled && !bPicked;
        }

        public bool IsBeingMousedOver()
        {
            return pButton != null && pButton.IsBeingMousedOver();
        }

        /// <summary>
        /// Lets the object be picked.
        /// </summary>
        public void ActivateButton()
        {
            SetButtonEnabled(true);
        }

        /// <summary>
        /// Lets the object be picked and plays its intro from the given time (ms).
        /// </summary>
        public void ActivateButtonVisually(float fTime)
        {
            // Enables the object first, then gives each intro composition one update.
            ActivateButton();
            foreach (AnimatingAEComposition aeComp in pList_IntroAnimations)
            {
                aeComp.Update();
            }
        }

        /// <summary>
        /// Picks the object as a click would (insta-spins and automated play).
        /// </summary>
        public void Handle_AutomatedClick()
        {
            // Goes through the same enable check as a real click, so an automated click on a
            // disabled or already picked object does nothing.
            Pick();
        }

        /// <summary>
        /// Shows the prize of an object not picked, greyed, from the given time (ms); returns how
        /// long its reveal plays (0 when no reveal plays, or when the object was picked).
        /// </summary>
        public float ShowUnpicked(float fTime)
        {
            // A picked object keeps its revealed art and adds no time to the caller's sequence.
            if (bPicked)
            {
                return 0f;
            }
            // bPicked stays false, so this branch decides the art. Disabling afterwards makes any
            // later click or automated click a no-op.
            bUnpickedShown = true;
            SetButtonEnabled(false);
            // A reveal plays only when the option is on and a custom reveal is set; otherwise the
            // result is 0, not the default duration.
            if (bShowUnpickedPlaysRevealSprite && fadeInAndAnimateReveal != null)
            {
                return fadeInAndAnimateReveal(fTime, pSprite_Reveal);
            }
            return 0f;
        }

        /// <summary>
        /// How visible the prize art is, and how opaque.
        /// </summary>
        public void SetPrizeVisibility(float fVisibility, float fOpacity)
        {
            // Example: visibility 0.5 and opacity 0.8 give 0.4, which is still above zero, so the
            // prize textures are still drawn.
            fPrizeVisibility = fVisibility * fOpacity;
        }

        /// <summary>
        /// Fades every piece of art to the given level from the given time (ms).
        /// </summary>
        public void FadeOutAssets(float fTime, float fFadeLevel)
        {
            // Overwrites any earlier visibility × opacity product; a level of 0 hides the prize
            // textures in Draw.
            fPrizeVisibility = fFadeLevel;
            pSprite_Reveal.SetFadeLevel(fFadeLevel);
            foreach (PhantomSprite sprite in pList_OverlaySprites)
            {
                sprite.SetFadeLevel(fFadeLevel);
            }
        }

        private void Pick()
        {
            // Rejects clicks while disabled and every click after the first pick.
            if (!GetButtonEnabled())
            {
                return;
            }
            // Latched before the sound, reveal and callback run, so a click arriving during them
            // is rejected.
            bPicked = true;
            SetButtonEnabled(false);
            if (pSample_Click != null && !bInstaSpinsEnabled)
            {
                pSample_Click.Play();
            }
            float fRevealDuration = 0f;
            // With insta-spins fRevealDuration stays 0, so the callback is told there is nothing
            // to wait for.
            if (!bInstaSpinsEnabled)
            {
                fRevealDuration = fadeInAndAnimateReveal != null
                    ? fadeInAndAnimateReveal(PhantomUtil.PhantomGetTimeMS(), pSprite_Reveal)
                    : DEFAULT_REVEAL_DURATION;
            }
            if (bRevealSpriteFadesAfterReveal)
            {
                // Example: a 1000 ms reveal starting at time T fades the reveal sprite from 1 to 0
                // between T+1000 and T+1250. With insta-spins the fade starts at T.
                pSprite_Reveal.QueueFade(PhantomUtil.PhantomGetTimeMS() + fRevealDuration, 1f, 0f, 250f);
            }
            if (transferPrizeInfo != null)
            {
                transferPrizeInfo(iIndex, iPrize, fRevealDuration);
            }
        }

        #endregion

        public void Update()
        {
            // The button gets updates only while the object can still be picked.
            if (pButton != null && GetButtonEnabled())
            {
                pButton.Update();
            }
            pSprite_Reveal.Update();
            foreach (PhantomSprite sprite in pList_OverlaySprites)
            {
                sprite.Update();
            }
            UpdateAll(pList_OverlayAEComps);
            // The picked and unpicked branches are exclusive, and picked wins; the overlay art
            // above is always updated.
            if (bPicked)
            {
                UpdateAll(pList_RevealAEComps);
                UpdateAll(pList_PrizeAnimations);
            }
            else if (bUnpickedShown)
            {
                UpdateAll(pList_UnpickedAnimations);
            }
        }

        public void Draw()
        {
            foreach (PhantomTexture texture in pList_OverlayTextures)
            {
                texture.DrawMidXY(DrawCenter.x, DrawCenter.y);
            }
            foreach (PhantomSprite sprite in pList_OverlaySprites)
            {
                sprite.Draw();
            }
            DrawAll(pList_OverlayAEComps);
            if (bPicked)
            {
                DrawAll(pList_RevealAEComps);
                DrawAll(pList_PrizeAnimations);
                // A visibility of 0 or less hides only the prize textures; the reveal and prize
                // compositions are still drawn.
                if (fPrizeVisibility > 0f)
                {
                    foreach (PhantomTexture texture in pList_PrizeTextures)
                    {
                        texture.DrawMidXY(DrawCenter.x, DrawCenter.y);
                    }
                }
                // Drawn after the prize textures, so the reveal appears on top of them.
                pSprite_Reveal.Draw();
            }
            else if (bUnpickedShown)
            {
                DrawAll(pList_UnpickedAnimations);
                // Greyed art: the unpicked animations first, then the unpicked textures, then the
                // unpicked prize textures on top, all centred on DrawCenter.
                foreach (PhantomTexture texture in pList_UnpickedTextures)
                {
                    texture.DrawMidXY(DrawCenter.x, DrawCenter.y);
                }
                foreach (PhantomTexture texture in pList_UnpickedPrizeTextures)
                {
                    texture.DrawMidXY(DrawCenter.x, DrawCenter.y);
                }
            }
        }

        private static void UpdateAll(List<AnimatingAEComposition> aeComps)
        {
            foreach (AnimatingAEComposition aeComp in aeComps)
            {
                aeComp.Update();
            }
        }

        private static void DrawAll(List<AnimatingAEComposition> aeComps)
        {
            foreach (AnimatingAEComposition aeComp in aeComps)
            {
                aeComp.Draw();
            }
        }
    }
}
