/*
 * Drives one pooled lobby social card. UpdateVisuals binds a F88SocialCardData, points its
 * OnClaimAction at OnCardClaim, and switches on the frame, profile image, texts, icon and banner
 * for the card type. Reset switches those elements off and unbinds the data before reuse. Button
 * presses go to Client.SocialZone, and claims play effects and trigger a hide animation, after
 * which OnCardHideFinished returns the card to F88MasterPooler. Two broadcast events, subscribed
 * in Start, lock or unlock the action button in between.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// The class reacible for keeping a track of card type and all the elements inside of the card as well
    /// as providing reset and showing card functionality
    /// </summary>
    public class F88SocialCardViewController : F88MonoBehaviour, IPoolable
    {
        public const string TEXT_SENT_YOU_A_GIFT = "{0} sent you a gift!";
        /// <summary>
        /// {0:n0} formats with group separators and no decimals, so 5000 shows as "5,000".
        /// </summary>
        public const string TEXT_CONNECT_FB = "Connect with Facebook and get {0:n0} coins!";
        public const string TEXT_PLAY_WITH = "Play 88 Fortunes with {0}";
        public const string TEXT_INVITE_ACCEPTED = "Invitation accepted! get {0:n0} coins!";

        public const string BUTTON_TEXT_COLLECT_AND_SEND = "Collect & Send";
        public const string BUTTON_TEXT_INVITE = "Invite";
        public const string BUTTON_TEXT_CONNECT = "Connect";
        public const string BUTTON_TEXT_COLLECT = "Collect";

        public const string BUTTON_TEXT_EXPIRED = "Expired";

        public const string ANIMATOR_HIDE_TRIGGER = "Card_Hide";
        public const string ANIMATOR_HIDE_EFFECT_TRIGGER = "Card_Hide_Effect";

        /// <summary>
        /// Null between Reset and the next UpdateVisuals; OnCardClaim and HandleEligibleAmountEvent
        /// check for that.
        /// </summary>
        public F88SocialCardData CardData { get; private set; }


        [SerializeField]
        private GameObject m_GoldFrame;

        [SerializeField]
        private GameObject m_RedFrame;

        [SerializeField]
        private RawImage m_ProfileImage;

        [SerializeField]
        private GameObject m_PlayerImage;

        [SerializeField]
        private GameObject m_HermitImage;

        [SerializeField]
        private GameObject m_DragonImage;

        [SerializeField]
        private GameObject m_FacebookImage;

        [SerializeField]
        private Text m_CardText;

        [SerializeField]
        private Button m_ActionButton;

        /// <summary>
        /// Its active state doubles as the expired flag that HandleProcessingCardEvent reads.
        /// </summary>
        [SerializeField]
        private GameObject m_ExpiredButton;

        /// <summary>
        /// HandleProcessingCardEvent also reads this active state, to keep the button locked once
        /// the banner is shown.
        /// </summary>
        [SerializeField]
        private GameObject m_NextDayBanner;

        [SerializeField]
        private Text m_ButtonText;

        // Icons
        [SerializeField]
        private GameObject m_CoinImage;

        [SerializeField]
        private GameObject m_GiftImage;

        [SerializeField]
        private GameObject m_ExpiredImage;

        [SerializeField]
        private GameObject m_ScrollImage;

        [SerializeField]
        private GameObject m_SystemGiftImage;

        private Animator m_Animator;

        /// <summary>
        /// Set when a press claims the card outright and cleared by Reset; it keeps the button
        /// locked after processing ends.
        /// </summary>
        private bool m_Claimed;

        /// <summary>
        /// Created in Awake and passed to the profile image download; OnImageUpdate listens to it
        /// only until the first image arrives.
        /// </summary>
        private UnityEvent<Texture2D> OnPlayerImageUpdate;

        protected void Awake()
        {
            m_Animator = GetComponent<Animator>();
            OnPlayerImageUpdate = new TextureUpdateEvent();
        }

        protected void Start()
        {
            // Paired with the Remove calls in OnDestroy; Reset leaves these subscriptions in
            // place.
            Client.Add<F88SocialZoneManager.F88Event_EligibleGiftUpdate>(HandleEligibleAmountEvent);
            Client.Add<F88SocialZoneManager.F88Event_ProcessingCard>(HandleProcessingCardEvent);
        }

        protected void OnDestroy()
        {
            Client.Remove<F88SocialZoneManager.F88Event_EligibleGiftUpdate>(HandleEligibleAmountEvent);
            Client.Remove<F88SocialZoneManager.F88Event_ProcessingCard>(HandleProcessingCardEvent);
            OnPlayerImageUpdate.RemoveAllListeners();
            // Clears the claim hook so the data no longer calls into this destroyed card.
            if (CardData != null)
            {
                CardData.OnClaimAction = null;
            }
        }

        public void UpdateVisuals(F88SocialCardData cardData)
        {
            // Relies on an earlier Reset: the profile, icon, expired and banner steps below only
            // switch elements on, so anything left active from the previous card would stay
            // visible.
            CardData = cardData;
            // Binds the data's claim hook, so SafeInvokeClaim reaches this card.
            CardData.OnClaimAction = OnCardClaim;

            SetFrameType(cardData);
            SetProfileImage(cardData);
            SetCardText(cardData);
            SetButtonText(cardData);
            SetIconImage(cardData);
            // Can lock the action button of a FriendGift card when no eligible gifts remain.
            SetNextDayBanner(cardData);
        }

        /// <summary>
        /// Reset all the elements inside the card to its default state
        /// </summary>
        public void Reset()
        {
            // Switches off every element that the Set methods switch on; frames, texts and the
            // profile texture are not touched here.
            m_CoinImage.SetActive(false);
            m_GiftImage.SetActive(false);
            m_SystemGiftImage.SetActive(false);
            m_ExpiredImage.SetActive(false);
            m_ScrollImage.SetActive(false);

            m_PlayerImage.SetActive(false);
            m_HermitImage.SetActive(false);
            m_DragonImage.SetActive(false);
            m_FacebookImage.SetActive(false);
            m_ExpiredButton.SetActive(false);
            m_NextDayBanner.SetActive(false);

            // Unlocks the button and clears the claim state so the next card starts usable.
            m_ActionButton.interactable = true;
            m_Claimed = false;
            if (CardData != null)
            {
                // Unhooks the old data so a late claim for it no longer reaches this reused card.
                CardData.OnClaimAction = null;
            }
            CardData = null;
        }

        public void OnActionButtonPressed()
        {
            // this should always be processed anyway, sometimes we need to disable buttons
            // when claiming for example, so this will also allow claiming even if the button is
            // disabled
            Client.SocialZone.ProcessCardAction(CardData);

            // ConnectFB, Invite and FriendGift cards stay pressable after the call; any other type
            // locks its button and counts as claimed, and HandleProcessingCardEvent then keeps it
            // locked.
            if (CardData.Type != F88SocialCardType.ConnectFB
                && CardData.Type != F88SocialCardType.Invite
                && CardData.Type != F88SocialCardType.FriendGift)
            {
                m_ActionButton.interactable = false;
                m_Claimed = true;
            }
        }

        /// <summary>
        /// Plays the claim effects for the collected amount and hides the card.
        /// </summary>
        public void OnCardClaim(long collectedAmount)
        {
            if (CardData == null)
            {
                return;
            }

            // Leaves the hook pointing at this card, the same binding that UpdateVisuals made.
            CardData.OnClaimAction = OnCardClaim;

            // A zero or negative amount skips the effects and plays the plain hide animation.
            if (collectedAmount > 0)
            {
                // Long integer division by 100 drops the last two digits, so 12345 shows as 123.
                Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.TextFadeUp,
                                                default(Vector3), default(Quaternion), transform, amount: collectedAmount / 100);
                // The burst is placed at the action button's world position, with no parent
                // transform.
                Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Particle_Explosion,
                                                m_ActionButton.transform.position, default(Quaternion), null);

                m_Animator.SetTrigger(ANIMATOR_HIDE_EFFECT_TRIGGER);
            }
            else
            {
                m_Animator.SetTrigger(ANIMATOR_HIDE_TRIGGER);
            }
        }

        /// <summary>
        /// Returns the card to the pool at once, without the hide animation and without
        /// broadcasting CardHideFinished.
        /// </summary>
        public void CloseCard()
        {
            F88MasterPooler.Return(this);
        }

        /// <summary>
        /// Unlike CloseCard, this also announces the finished hide to F88Event_CardHideFinished
        /// listeners.
        /// </summary>
        public void OnCardHideFinished()
        {
            F88MasterPooler.Return(this);

            Client.Broadcast(new F88SocialZoneManager.F88Event_CardHideFinished());
        }

        private void HandleEligibleAmountEvent(F88SocialZoneManager.F88Event_EligibleGiftUpdate data)
        {
            // A non-positive amount locks only FriendGift cards and shows their next-day banner.
            // For example, Amount 0 locks a FriendGift card, while a positive amount leaves every
            // card as it is.
            if (data.Amount <= 0 && CardData != null)
            {
                switch (CardData.Type)
                {
                    case F88SocialCardType.FriendGift:
                        m_NextDayBanner.SetActive(true);
                        m_ActionButton.interactable = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Every card locks while any card is being processed and unlocks afterwards, unless it
        /// is claimed, expired or showing the next-day banner.
        /// </summary>
        private void HandleProcessingCardEvent(F88SocialZoneManager.F88Event_ProcessingCard data)
        {
            // Always disable cards when processing
            m_ActionButton.interactable = !data.IsProcessing && !m_Claimed
                                          && !m_ExpiredButton.activeSelf && !m_NextDayBanner.activeSelf;
        }

        /// <summary>
        /// Red frame for the Facebook, friend, expired and invite cards, gold for Hermit and System
        /// gifts; a type not listed here leaves both frames as they were.
        /// </summary>
        private void SetFrameType(F88SocialCardData cardData)
        {
            switch (cardData.Type)
            {
                case F88SocialCardType.ConnectFB:
                case F88SocialCardType.FriendGift:
                case F88SocialCardType.ExpiredGift:
                case F88SocialCardType.AcceptedInvite:
                case F88SocialCardType.Invite:

                    m_GoldFrame.SetActive(false);
                    m_RedFrame.SetActive(true);

                    break;

                case F88SocialCardType.HermitGift:
                case F88SocialCardType.SystemGift:

                    m_GoldFrame.SetActive(true);
                    m_RedFrame.SetActive(false);

                    break;
            }
        }

        /// <summary>
        /// Switches on one of the four image slots; for player-based cards the texture arrives
        /// later through OnPlayerImageUpdate.
        /// </summary>
        private void SetProfileImage(F88SocialCardData cardData)
        {
            switch (cardData.Type)
            {
                case F88SocialCardType.ConnectFB:
                    m_FacebookImage.SetActive(true);
                    break;

                case F88SocialCardType.HermitGift:
                    m_HermitImage.SetActive(true);
                    break;

                case F88SocialCardType.SystemGift:
                    m_DragonImage.SetActive(true);
                    break;

                case F88SocialCardType.FriendGift:
                case F88SocialCardType.ExpiredGift:
                case F88SocialCardType.AcceptedInvite:
                case F88SocialCardType.Invite:
                    m_PlayerImage.SetActive(true);
                    // The listener is added before the download starts, so an image delivered at
                    // once still reaches OnImageUpdate.
                    OnPlayerImageUpdate.AddListener(OnImageUpdate);
                    // CardData is the same object as cardData here, since UpdateVisuals assigned
                    // it first.
                    Client.Facebook.DownloadFacebookPlayerProfileImage(CardData.Player, OnPlayerImageUpdate);

                    break;
            }
        }

        private void OnImageUpdate(Texture2D image)
        {
            // Unsubscribes on the first image, so listeners do not pile up when SetProfileImage
            // adds one on each UpdateVisuals.
            OnPlayerImageUpdate.RemoveListener(OnImageUpdate);
            m_ProfileImage.texture = image;
        }

        private void SetCardText(F88SocialCardData cardData)
        {
            // Returns early, leaving the previous text in place, when the data or the social zone
            // is missing.
            if (cardData == null)
            {
                return;
            }

            if (Client.SocialZone == null)
            {
                return;
            }

            switch (cardData.Type)
            {
                case F88SocialCardType.ConnectFB:
                    // Without incentive data the ConnectFB text is left unchanged.
                    if (!Client.Facebook.HasIncentiveBonusData())
                    {
                        return;
                    }

                    m_CardText.text = string.Format(TEXT_CONNECT_FB, Client.Facebook.IncentiveData.FacebookIncentiveNoCents);
                    break;

                case F88SocialCardType.HermitGift:
                case F88SocialCardType.FriendGift:
                case F88SocialCardType.ExpiredGift:
                case F88SocialCardType.SystemGift:

                    // PlayerName is null when the card has no player; string.Format treats a null
                    // argument as empty, which gives " sent you a gift!".
                    m_CardText.text = string.Format(TEXT_SENT_YOU_A_GIFT, cardData.PlayerName);
                    break;

                case F88SocialCardType.Invite:
                    m_CardText.text = string.Format(TEXT_PLAY_WITH, cardData.PlayerName);
                    break;

                case F88SocialCardType.AcceptedInvite:
                    // The bonus uses the n0 format, so 2500 becomes "2,500".
                    m_CardText.text = string.Format(TEXT_INVITE_ACCEPTED, Client.SocialZone.BonusForAcceptedInvites);
                    break;
            }
        }

        private void SetButtonText(F88SocialCardData cardData)
        {
            // Sets the label for each type; ExpiredGift also shows the expired button and locks
            // the action.
            switch (cardData.Type)
            {
                case F88SocialCardType.ConnectFB:
                    m_ButtonText.text = BUTTON_TEXT_CONNECT;
                    break;

                case F88SocialCardType.Invite:
                    m_ButtonText.text = BUTTON_TEXT_INVITE;
                    break;

                case F88SocialCardType.ExpiredGift:
                    m_ButtonText.text = BUTTON_TEXT_EXPIRED;
                    m_ExpiredButton.SetActive(true);
                    // Locked here and kept locked by HandleProcessingCardEvent, which checks
                    // m_ExpiredButton.
                    m_ActionButton.interactable = false;
                    break;

                case F88SocialCardType.HermitGift:
                case F88SocialCardType.AcceptedInvite:
                case F88SocialCardType.SystemGift:
                    m_ButtonText.text = BUTTON_TEXT_COLLECT;
                    break;

                case F88SocialCardType.FriendGift:
                    m_ButtonText.text = BUTTON_TEXT_COLLECT_AND_SEND;
                    break;
            }
        }

        /// <summary>
        /// Turns on one icon for each listed type; Reset turns them all off again.
        /// </summary>
        private void SetIconImage(F88SocialCardData cardData)
        {
            switch (cardData.Type)
            {
                case F88SocialCardType.ConnectFB:
                case F88SocialCardType.AcceptedInvite:
                    m_CoinImage.SetActive(true);
                    break;
                case F88SocialCardType.ExpiredGift:
                    m_ExpiredImage.SetActive(true);
                    break;

                case F88SocialCardType.HermitGift:
                case F88SocialCardType.FriendGift:
                    m_GiftImage.SetActive(true);
                    break;

                case F88SocialCardType.SystemGift:
                    m_SystemGiftImage.SetActive(true);
                    break;
                case F88SocialCardType.Invite:
                    m_ScrollImage.SetActive(true);
                    break;
            }
        }

        private void SetNextDayBanner(F88SocialCardData cardData)
        {
            // Any remaining eligible gift skips the banner. At zero or below, FriendGift cards are
            // locked behind the next-day banner, which matches HandleEligibleAmountEvent for cards
            // built after the count ran out.
            if (Client.SocialZone.RemainingEligibleGifts > 0)
            {
                return;
            }

            switch (cardData.Type)
            {
                case F88SocialCardType.FriendGift:
                    m_ActionButton.interactable = false;
                    m_NextDayBanner.SetActive(true);
                    break;
            }
        }
    }
}
