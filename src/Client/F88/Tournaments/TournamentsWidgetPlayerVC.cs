/*
 * Shows one tournament leaderboard row. Setup stores the rank, score, local-player flag and ID,
 * writes a rank label such as "#3" and the score, and fires animator triggers chosen from those
 * values. OnEnable fires the same triggers again from the stored fields, but only after Setup has
 * run once. Callers set the profile image and the row's visibility (through canvas alpha)
 * separately.
 */
using System;
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88.Tournaments
{
    public class TournamentsWidgetPlayerVC : F88MonoBehaviour
    {
        private const string ANIMATOR_TRIGGER_DEFAULT = "SetDefault";
        private const string ANIMATOR_TRIGGER_PLAYER = "SetPlayer";
        private const string ANIMATOR_TRIGGER_RANK_FORMAT = "SetRank{0}";
        private const string PREFIX_PLAYER_RANK = "#{0}";
        private const string PREFIX_ERROR_MESSAGE = "[Tournaments] {0}";
        private const string ERROR_ANIMATOR_NULL = "Error : Animator is not set.";

        [SerializeField] private Image _icon;
        [SerializeField] private Text _rank;
        [SerializeField] private Countable _score;
        [SerializeField] private Sprite _defaultPlayerIcon;

#pragma warning disable 649
        [SerializeField] private Animator _animator;
#pragma warning restore 649

        [SerializeField] private CanvasGroup _canvasGroup;

        private bool _assignedValues;
        private bool _isMe;
        private int _playerRank;
        private bool _leaderboardMember;
        private string _playerFacebookID;


        /// <summary>
        /// The hashes are computed once per instance and passed to SetTrigger.
        /// </summary>
        private readonly int ANIMATOR_TRIGGER_ME = Animator.StringToHash("Me");
        private readonly int ANIMATOR_TRIGGER_NOT_ME = Animator.StringToHash("NotMe");


        public string PlayerFacebookID
        {
            get { return _playerFacebookID; }
        }

        public void TogglePlayerActive(bool isActive)
        {
            // Only the alpha changes; the object stays active.
            _canvasGroup.alpha = isActive ? 1f : 0f;
        }

        private void OnEnable()
        {
            // Before the first Setup there are no stored values to apply.
            if (!_assignedValues)
            {
                return;
            }
            ApplyInitialState();
        }

        public void Setup(int rank, long score, bool isMe, string facebookID, bool leaderboardMember)
        {
            _isMe = isMe;
            _playerRank = rank;
            _leaderboardMember = leaderboardMember;
            _playerFacebookID = facebookID;
            SetAnimatorParams(isMe, leaderboardMember, rank);

            _rank.text = PREFIX_PLAYER_RANK.Formato(rank);
            _score.UpdateNumber(score);

            _assignedValues = true;

        }

        public void SetProfileImage(Sprite sprite)
        {
            // Does nothing if either reference is unassigned; a null sprite falls back to the
            // default icon.
            if (_icon == null || _defaultPlayerIcon == null)
            {
                return;
            }

            var spriteToUse = sprite != null ? sprite : _defaultPlayerIcon;
            _icon.sprite = spriteToUse;
        }

        /// <summary>
        /// Fires two triggers per call, Me or NotMe and then a colour trigger; a missing animator
        /// is logged and both are skipped.
        /// </summary>
        void SetAnimatorParams(bool isMe, bool leaderboardMember, int rank)
        {
            if (_animator == null)
            {
                F88LoggingUtil.DebugLog("TournamentsWidgetPlayerVC", "SetAnimatorParams", ERROR_ANIMATOR_NULL, new Exception(PREFIX_ERROR_MESSAGE.Formato(ERROR_ANIMATOR_NULL)), string.Empty);
                return;
            }

            // "Me" fires only when the row is the local player and also a leaderboard member; a
            // local player outside the leaderboard gets "NotMe".
            var meValue = isMe && leaderboardMember ? ANIMATOR_TRIGGER_ME : ANIMATOR_TRIGGER_NOT_ME;
            _animator.SetTrigger(meValue);

            var playerColor = GetPlayerColor(isMe, leaderboardMember, rank);
            _animator.SetTrigger(playerColor);
        }

        /// <summary>
        /// Examples: a member at rank 2 gives "SetRank2", a non-member local player gives
        /// "SetPlayer", and any other non-member gives "SetDefault". Rank is not range-checked.
        /// </summary>
        string GetPlayerColor(bool isMe, bool leaderboardMember, int rank)
        {
            string playerColorValue = string.Empty;

            if (!leaderboardMember)
            {
                playerColorValue = isMe ? ANIMATOR_TRIGGER_PLAYER : ANIMATOR_TRIGGER_DEFAULT;
            }
            else
            {
                playerColorValue = ANIMATOR_TRIGGER_RANK_FORMAT.Formato(rank);
            }

            return playerColorValue;
        }

        void ApplyInitialState()
        {
            SetAnimatorParams(_isMe, _leaderboardMember, _playerRank);
        }
    }
}
