using System.Text.RegularExpressions;

namespace RENNOTIA.Client.F88 {
    /// <summary>
    /// Model for the email collection feature.
    /// Keeps track of states and decides when to show popup for email input.
    /// </summary>
    public class F88EmailCollectionModel {

        private const string EMAIL_REGEX = @".+@.+\.[^\.]+";

        // this feature data is deserialized under F88LobbyFeatureRequest as part of the lobby feature request.
        public F88EmailCollectionData CurrentData;

        // states
        private bool _haveRequestedEmail;   // flag for whether user has already submitted email, don't need to show popup again if true.
        private int _sessionSpinCount;      // keeps track of number of slot spins during the session.

        /// <summary>
        /// Replaces the data reference but keeps the spin count and requested flag, so a new lobby
        /// payload does not restart the spin threshold.
        /// </summary>
        public void SetupFeatureData(F88EmailCollectionData newData) {
            CurrentData = newData;
        }

        /// <summary>
        /// All four conditions must hold. With no data set this always returns false, so the popup
        /// never shows before SetupFeatureData.
        /// </summary>
        public bool ShouldRequestEmail(IF88SpinInfo spinInfo) {
            if (CurrentData == null) {
                return false;
            }
            return
                !_haveRequestedEmail &&                             // haven't requested email on the device?
                CurrentData.ShowPopup &&                            // is lobby email collection popup enabled?
                spinInfo.SpinWin > spinInfo.SpinBet &&              // is last slot spin result a win? If win > 0 && win == bet, it is not considered a win.
                _sessionSpinCount >= CurrentData.NumberOfSpins;     // has the player spun enough times?

        }

        /// <summary>
        /// Compared with CurrentData.NumberOfSpins using &gt;=. With NumberOfSpins set to 3, the
        /// popup can first show once the count reaches 3.
        /// </summary>
        public void IncreaseSpinCounter() {
            _sessionSpinCount++;
        }

        /// <summary>
        /// Once set, ShouldRequestEmail returns false until ResetData clears the flag.
        /// </summary>
        public void OnEmailRequested() {
            _haveRequestedEmail = true;
        }

        /// <summary>
        /// Clears the session state and the data, so the popup stays off until SetupFeatureData is
        /// called again.
        /// </summary>
        public void ResetData() {
            _sessionSpinCount = 0;
            _haveRequestedEmail = false;
            CurrentData = null;
        }

        public static bool IsEmailAddressValid(string email) {
            return Regex.IsMatch(email, EMAIL_REGEX);
        }
    }

}
