/*
 * Shows a title and an animated amount that rotate between the total pool and each rank's prize.
 * Slot 0 of _modes holds the pool, filled by UpdatePrizePool, and slots 1 onward hold per-rank
 * prizes, filled by UpdatePrizePoolDevision. Update advances _currentSwitchIndex on a timer, and
 * UpdateMode writes the selected slot to the labels.
 */
namespace RENNOTIA.Client.F88.Tournaments {
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class TournamentsPrizePoolVC : F88MonoBehaviour {
        private const float POOL_UPDATE_AMOUNT_LENGTH = 1f;
        private const long POOL_PRIZE_DEFAULT_VALUE = 0L;

        private const string PRIZE_POOL_MODE_TITLE = "COINS POOL";
        private const string RANK_MODE_TITLE_FORMAT = "#{0} PRIZE";

        [SerializeField]
        private Text _title;

        [SerializeField]
        private Countable _prizePool;

        private List<PrizePoolMode> _modes;
        private float _timeBetweenSwitch;
        private float _switchTimer;
        private int _currentSwitchIndex;
        private bool _loopDataSet;
        private bool _switchEnabled;
        /// <summary>
        /// Makes only the first accepted pool amount display at once; later amounts appear when the
        /// rotation returns to slot 0.
        /// </summary>
        private bool _onStart = true;

        private void Update() {
            if (!_loopDataSet || !_switchEnabled || _modes == null || _modes.Count == 0) {
                return;
            }

            _switchTimer += Time.deltaTime;

            // Example: with a 5 second delay and three modes, the index moves 0, 1, 2 and wraps to
            // 0, stepping about every 5 seconds.
            if (_switchTimer >= _timeBetweenSwitch) {
                _switchTimer = 0.0f;
                _currentSwitchIndex++;

                if (_currentSwitchIndex >= _modes.Count) {
                    _currentSwitchIndex = 0;
                }

                UpdateMode();
            }
        }

        private void OnDestroy() {
            _loopDataSet = false;
        }

        public void SetSwitchDelayTime(float seconds, bool enableSwitch) {
            _timeBetweenSwitch = seconds;
            _switchEnabled = enableSwitch;
        }

        public void UpdatePrizePool(long amount, string title = null) {
            // A title bypasses the modes and writes straight to the labels, leaving the rotation
            // data unchanged; if rotation is running, its next step overwrites this text.
            if (title != null) {
                _title.text = title;
                _prizePool.UpdateNumber(amount.NoCents(), -1f);
                return;
            }

            // A zero amount is ignored, keeping the previous pool value.
            if (amount == POOL_PRIZE_DEFAULT_VALUE) {
                return;
            }

            if (_modes == null) {
                _modes = new List<PrizePoolMode>();
            }

            if (_modes.Count == 0) {
                _modes.Add(new PrizePoolMode());
            }

            _modes[0].Title = PRIZE_POOL_MODE_TITLE;
            _modes[0].Amount = amount.NoCents();

            if (_onStart) {
                _onStart = false;
                _currentSwitchIndex = 0;
                UpdateMode();
            }
        }

        public void UpdatePrizePoolDevision(long[] prizepoolDestribution) {
            // Without per-rank prizes, rotation stops and slot 0 is shown if it exists.
            if (prizepoolDestribution == null || prizepoolDestribution.Length == 0) {
                _loopDataSet = false;
                _currentSwitchIndex = 0;
                UpdateMode();
                return;
            }

            if (_modes == null) {
                _modes = new List<PrizePoolMode>();
            }

            // When slot 0 does not exist yet, a zero placeholder is added and this distribution is
            // not stored, so rotation stays off until a later call.
            if(_modes.Count == 0) {
                _modes.Add(new PrizePoolMode {
                    Title = PRIZE_POOL_MODE_TITLE,
                    Amount = 0L
                });
                return;
            }

            for (var i = 0; i < prizepoolDestribution.Length; i++) {
                if (_modes.Count <= i + 1) {
                    _modes.Add(new PrizePoolMode() { });
                }

                _modes[i + 1].Title = F88Extensions.Formato(RANK_MODE_TITLE_FORMAT, i + 1);
                _modes[i + 1].Amount = prizepoolDestribution[i].NoCents();
            }

            // Example: five modes and two prizes leave 5 - 1 - 2 = 2 extra slots, so indices 3 and
            // 4 are removed.
            var itemsToRemove = _modes.Count - 1 - prizepoolDestribution.Length;

            if (itemsToRemove > 0) {
                _modes.RemoveRange(_modes.Count - itemsToRemove, itemsToRemove);
            }

            _loopDataSet = true;
        }

        private void UpdateMode() {
            // After a trim, _currentSwitchIndex can point past the end; this guard skips drawing,
            // and the next Update step wraps the index to 0.
            if (_modes == null || _modes.Count <= _currentSwitchIndex || _modes[_currentSwitchIndex] == null) {
                return;
            }

            _title.text = _modes[_currentSwitchIndex].Title;
            _prizePool.UpdateNumber(_modes[_currentSwitchIndex].Amount, -1f);
        }

        public class PrizePoolMode {
            public string Title;
            public long Amount;
        }
    }
}
