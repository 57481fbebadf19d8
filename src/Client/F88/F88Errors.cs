/*
 * Builds ready-made error popup descriptions around a table of integer error codes. Each factory
 * method creates a fresh F88ErrorPopup.ErrorData, fills in its title, message, error code and
 * flags, and attaches an array of buttons whose callbacks come from the caller. Nothing is shown
 * here and no state is kept between calls. The generic retry, restart and crash popups take their
 * code from the caller, while the other factories set a fixed code of their own.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// List of Predefined Errors that can be used on popups
///
///
/// IMPORTANT EDITING THIS LIST:
///
/// Don't change the error codes that were already in use,
/// if you need to change a error message / description for existing errors you can instead create a new error and reuse the code.
///
///
/// </summary>
namespace RENNOTIA.Client.F88
{
    public static class F88Errors
    {
        public const int DEFAULT_RETRY_MAX          = 3;

        /// <summary>
        /// Marks a popup that is not tied to any error, as LeaveAppMessage uses it; being negative,
        /// it cannot collide with the positive codes below.
        /// </summary>
        public const int CODE_NONE                  = -1;
        public const int CODE_GAME_SETTINGS         = 1;
        public const int CODE_MANIFEST_DOWNLOAD     = 2;
        public const int CODE_MANAGERS_ASSETS       = 3;
        public const int CODE_LOGIN_FAILED          = 4;
        /// <summary>
        /// Codes need only be distinct: 41 breaks the sequence, and no constant uses 21.
        /// </summary>
        public const int CODE_LOGIN_FAILED_WRONG_UUID = 41;
        public const int CODE_LOBBY_DATA            = 5;
        public const int CODE_LOBBY_ASSETS          = 6;
        public const int CODE_LOBBY_COMMON_ASSETS   = 7;
        public const int CODE_SLOT_LOADING_SCREEN   = 8;
        public const int CODE_SLOT_ASSET_DOWNLOAD   = 9;
        public const int CODE_SLOT_DATA             = 10;
        public const int CODE_SLOT_LOAD             = 11;
        public const int CODE_SLOT_UI               = 12;
        public const int CODE_DAILY_BONUS_COLLECT   = 13;
        public const int CODE_SPIN_FAILED           = 14;
        public const int CODE_SPIN_FAILED_BAD_SPIN  = 15;
        public const int CODE_ASSET_PURCHASE_FAILED = 16;
        public const int CODE_ASSET_MUST_UPDATE     = 17;
        public const int CODE_SERVER_ATTRIBUTE_FAILED = 18;
        public const int CODE_LOGIN_SAFE_MODE = 19;
        public const int CODE_FACEBOOK_MERGE_FAILED = 20;
        public const int CODE_ASSET_LOAD_FAILED     = 22;
        public const int CODE_SLOT_ASSETS = 23;

        /// <summary>
        /// The spin errors by name, for callers that cast them to their code.
        /// </summary>
        public enum Code
        {
            /// <summary>
            /// Members reuse the constants' values, so (int)Code.BAD_SPIN is 15, the same code that
            /// SpinFailedMessage sets.
            /// </summary>
            SUBMIT_SPIN = CODE_SPIN_FAILED,
            BAD_SPIN = CODE_SPIN_FAILED_BAD_SPIN,
        }

        /// <summary>
        /// Two-button popup, Retry then Cancel, that dismisses on either press and shows the player
        /// ID. exceptionMessage is stored as given, next to the fixed user-facing text.
        /// </summary>
        public static F88ErrorPopup.ErrorData RetryMessage(int errorCode, string exceptionMessage, UnityAction<int> retryCallback, UnityAction<int> cancelCallback)
        {
            F88ErrorPopup.ErrorData errorPopupData = new F88ErrorPopup.ErrorData();
            errorPopupData.Title = "Oh No!";
            errorPopupData.Message = "We're experiencing an issue in the game.\nPlease try again shortly.";
            errorPopupData.DismissOnAnyAction = true;
            // The caller chooses the code, so one layout serves many failures; for example
            // RetryMessage(F88Errors.CODE_LOBBY_DATA, ...) carries code 5.
            errorPopupData.ErrorCode = errorCode;
            errorPopupData.showPlayerID = true;
            errorPopupData.ExceptionMessage = exceptionMessage;

            F88ErrorPopup.ErrorData.ButtonData retryButton = new F88ErrorPopup.ErrorData.ButtonData() { ButtonText = "Retry", ButtonCallback = retryCallback };
            F88ErrorPopup.ErrorData.ButtonData cancelButton = new F88ErrorPopup.ErrorData.ButtonData() { ButtonText = "Cancel", ButtonCallback = cancelCallback };

            // Retry sits at index 0 and Cancel at index 1, and the popup receives them in that
            // order.
            errorPopupData.Buttons = new F88ErrorPopup.ErrorData.ButtonData[] { retryButton, cancelButton };

            return errorPopupData;
        }

        /// <summary>
        /// Same shape as RetryMessage but asks for a restart. cancelCallback defaults to null, so a
        /// caller can omit it and still get a Cancel button.
        /// </summary>
        public static F88ErrorPopup.ErrorData RestartMessage(int errorCode, string exceptionMessage, UnityAction<int> restartCallback, UnityAction<int> cancelCallback = null)
        {
            F88ErrorPopup.ErrorData errorPopupData = new F88ErrorPopup.ErrorData();
            errorPopupData.Title = "Oh No!";
            errorPopupData.Message = "We're experiencing an issue in the game.\nPlease restart and try again.";
            errorPopupData.ErrorCode = errorCode;
            errorPopupData.DismissOnAnyAction = true;
            errorPopupData.showPlayerID = true;
            errorPopupData.ExceptionMessage = exceptionMessage;

            F88ErrorPopup.ErrorData.ButtonData restartButton = new F88ErrorPopup.ErrorData.ButtonData() { ButtonText = "Restart", ButtonCallback = restartCallback };
            // Holds a null callback when the caller omitted cancelCallback; the button is added
            // either way.
            F88ErrorPopup.ErrorData.ButtonData cancelButton = new F88ErrorPopup.ErrorData.ButtonData() { ButtonText = "Cancel", ButtonCallback = cancelCallback };

            errorPopupData.Buttons = new F88ErrorPopup.ErrorData.ButtonData[] { restartButton, cancelButton };

            return errorPopupData;
        }

        /// <summary>
        /// One-button variant with the same title and message as RetryMessage, whose only choice is
        /// Exit, wired to exitCallback.
        /// </summary>
        public static F88ErrorPopup.ErrorData CrashMessage(int errorCode, string exceptionMessage, UnityAction<int> exitCallback)
        {
            F88ErrorPopup.ErrorData errorPopupData = new F88ErrorPopup.ErrorData();
            errorPopupData.Title = "Oh No!";
            errorPopupData.Message = "We're experiencing an issue in the game.\nPlease try again shortly.";
            errorPopupData.DismissOnAnyAction = true;
            errorPopupData.ErrorCode = errorCode;
            errorPopupData.showPlayerID = true;
            errorPopupData.ExceptionMessage = exceptionMessage;

            F88ErrorPopup.ErrorData.ButtonData backButton = new F88ErrorPopup.ErrorData.ButtonData() { ButtonText = "Exit", ButtonCallback = exitCallback };

            errorPopupData.Buttons = new F88ErrorPopup.ErrorData.ButtonData[] { backButton };

            return errorPopupData;
        }

        /// <summary>
        /// Version prompt with one Update button and a fixed code, 17, whatever the caller's
        /// situation.
        /// </summary>
        public static F88ErrorPopup.ErrorData MustUpdateMessage(UnityAction<int> callback)
        {
            F88ErrorPopup.ErrorData errorPopupData = new F88ErrorPopup.ErrorData();
            errorPopupData.Title = "NEW VERSION AVAILABLE";
            errorPopupData.Message = "Update to the latest version to enjoy new content and features";
            // This is the only factory here that sets DismissOnAnyAction to false.
            errorPopupData.DismissOnAnyAction = false;
            // Five factories set this flag to true; the retry, restart, crash and spin popups
            // leave it at its default.
            errorPopupData.DontABTest = true;
            // No exception text goes with this prompt, so the field gets an empty string, as in
            // the other factories that take no exceptionMessage.
            errorPopupData.ExceptionMessage = string.Empty;

            errorPopupData.ErrorCode = F88Errors.CODE_ASSET_MUST_UPDATE;

            F88ErrorPopup.ErrorData.ButtonData updateButton = new F88ErrorPopup.ErrorData.ButtonData() { ButtonText = "Update", ButtonCallback = callback };
            errorPopupData.Buttons = new F88ErrorPopup.ErrorData.ButtonData[] { updateButton };

            return errorPopupData;
        }

        /// <summary>
        /// Exit confirmation with Yes first and No second; both callbacks are optional and default
        /// to null. It uses CODE_NONE and sets HideTechData, because it reports no error.
        /// </summary>
        public static F88ErrorPopup.ErrorData LeaveAppMessage(UnityAction<int> yesCallback = null, UnityAction<int> noCallback = null)
        {
            F88ErrorPopup.ErrorData errorPopupData = new F88ErrorPopup.ErrorData();
            errorPopupData.Title = "Thanks for playing!";
            errorPopupData.Message = "Thank you for enjoying 88 Fortunes!\nWould you like to leave now?";
            errorPopupData.DismissOnAnyAction = true;
            errorPopupData.DontABTest = true;
            errorPopupData.ErrorCode = F88Errors.CODE_NONE;
            errorPopupData.HideTechData = true;
            errorPopupData.ExceptionMessage = string.Empty;

            F88ErrorPopup.ErrorData.ButtonData yesButton = new F88ErrorPopup.ErrorData.ButtonData() { ButtonText = "Yes", ButtonCallback = yesCallback };
            F88ErrorPopup.ErrorData.ButtonData noButton = new F88ErrorPopup.ErrorData.ButtonData() { ButtonText = "No", ButtonCallback = noCallback };

            errorPopupData.Buttons = new F88ErrorPopup.ErrorData.ButtonData[] { yesButton, noButton };

            return errorPopupData;
        }

        //  SpinCallbacks

        public static F88ErrorPopup.ErrorData SpinFailedMessage(string exceptionMessage, UnityAction<int> buttonCallback = null)
        {
            // Always tags the popup with CODE_SPIN_FAILED_BAD_SPIN (15), whatever went wrong, and
            // stores the caller's exceptionMessage.
            F88ErrorPopup.ErrorData errorPopupData = new F88ErrorPopup.ErrorData();
            errorPopupData.Title = "Spin Failed";
            errorPopupData.Message = "It seems something went wrong with your last spin,\nyour balance has been refunded.";
            errorPopupData.DismissOnAnyAction = true;
            errorPopupData.showPlayerID = true;
            errorPopupData.ErrorCode = F88Errors.CODE_SPIN_FAILED_BAD_SPIN;
            errorPopupData.ExceptionMessage = exceptionMessage;

            F88ErrorPopup.ErrorData.ButtonData MainButtonData = new F88ErrorPopup.ErrorData.ButtonData() { ButtonText = "Ok", ButtonCallback = buttonCallback };
            // Cancel gets the same buttonCallback as Ok, so either press runs the same action.
            F88ErrorPopup.ErrorData.ButtonData CancelButtonData = new F88ErrorPopup.ErrorData.ButtonData() { ButtonText = "Cancel", ButtonCallback = buttonCallback };

            errorPopupData.Buttons = new F88ErrorPopup.ErrorData.ButtonData[] { MainButtonData, CancelButtonData };

            return errorPopupData;
        }

        /// <summary>
        /// One Ok button with an optional callback; the code is fixed at 16 and ExceptionMessage is
        /// left empty.
        /// </summary>
        public static F88ErrorPopup.ErrorData PurchaseFailedMessage(UnityAction<int> buttonCallback = null)
        {
            F88ErrorPopup.ErrorData errorPopupData = new F88ErrorPopup.ErrorData();
            errorPopupData.Title = "Purchase Failed";
            errorPopupData.Message = "We are sorry, we were unable to complete the transaction.\nPlease try again later.";
            errorPopupData.DismissOnAnyAction = true;
            errorPopupData.showPlayerID = true;
            errorPopupData.DontABTest = true;
            errorPopupData.ExceptionMessage = string.Empty;

            errorPopupData.ErrorCode = F88Errors.CODE_ASSET_PURCHASE_FAILED;

            F88ErrorPopup.ErrorData.ButtonData backButton = new F88ErrorPopup.ErrorData.ButtonData() { ButtonText = "Ok", ButtonCallback = buttonCallback };

            errorPopupData.Buttons = new F88ErrorPopup.ErrorData.ButtonData[] { backButton };

            return errorPopupData;
        }

        /// <summary>
        /// Facebook merge failure notice with one OK button and a fixed code of 20.
        /// </summary>
        public static F88ErrorPopup.ErrorData MergeFailMessage(UnityAction<int> callback)
        {
            F88ErrorPopup.ErrorData errorPopupData = new F88ErrorPopup.ErrorData();
            errorPopupData.Title = "FACEBOOK CONNECT FAIL";
            errorPopupData.Message = "Facebook login was unsuccessful due to a technical issue. Your account is safe and you can keep playing. Please try again later.";
            errorPopupData.DismissOnAnyAction = true;
            errorPopupData.DontABTest = true;
            errorPopupData.showPlayerID = true;
            errorPopupData.ErrorCode = F88Errors.CODE_FACEBOOK_MERGE_FAILED;
            errorPopupData.ExceptionMessage = string.Empty;

            F88ErrorPopup.ErrorData.ButtonData okButton = new F88ErrorPopup.ErrorData.ButtonData() { ButtonText = "OK", ButtonCallback = callback };
            errorPopupData.Buttons = new F88ErrorPopup.ErrorData.ButtonData[] { okButton };

            return errorPopupData;
        }

        /// <summary>
        /// Shares its title with MergeFailMessage; the two differ in message and in code (19 here
        /// against 20), so the code is what tells them apart.
        /// </summary>
        public static F88ErrorPopup.ErrorData LoginSafeModeMessage(UnityAction<int> callback)
        {
            F88ErrorPopup.ErrorData errorPopupData = new F88ErrorPopup.ErrorData();
            errorPopupData.Title = "FACEBOOK CONNECT FAIL";
            errorPopupData.Message = "Facebook login was unsuccessful due to a technical issue. Friends bonuses are disabled until further notice. We are sorry for the inconvenience.";
            errorPopupData.DismissOnAnyAction = true;
            errorPopupData.DontABTest = true;
            errorPopupData.showPlayerID = true;
            errorPopupData.ErrorCode = F88Errors.CODE_LOGIN_SAFE_MODE;
            errorPopupData.ExceptionMessage = string.Empty;

            F88ErrorPopup.ErrorData.ButtonData okButton = new F88ErrorPopup.ErrorData.ButtonData() { ButtonText = "OK", ButtonCallback = callback };
            errorPopupData.Buttons = new F88ErrorPopup.ErrorData.ButtonData[] { okButton };

            return errorPopupData;
        }
    }
}
