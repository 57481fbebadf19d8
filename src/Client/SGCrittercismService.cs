/*
 * Sets up Crittercism crash reporting for Android on construction and forwards the
 * ISGCrittercismService calls one to one to CrittercismAndroid. Subclasses supply AppId, which the
 * base constructor reads, so AppId must not depend on anything the subclass constructor body sets.
 */
namespace RENNOTIA.Client
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public abstract class SGCrittercismService : ISGCrittercismService
    {
        #region Public Properties

        protected abstract string AppId { get; }
		
		/// <summary>
		/// Config key names for per-platform app ids; this class does not read them.
		/// </summary>
		public const string CONFIG_KEY_APP_ID_ANDROID = "Android";
		public const string CONFIG_KEY_APP_ID_IOS = "iOS";
		public const string CONFIG_KEY_APP_ID_KINDLE = "Kindle";

        protected ISGClient Client { get; private set; }

        private static readonly string _LOG_TAG = "Crittercism - ";
        private static readonly string _LOG_END_TRANDACTION = "End Transaction - ";
        private static readonly string _LOG_START_TRANSACTION = "Start Transaction - ";
        private static readonly string _LOG_FAIL_TRANSACTION = "Fail Transaction - ";
        private static readonly string _LOG_VALUE_TRANSACTION = "Transaction Value - ";
        private static readonly string _LOG_BREADCRUMB = "Breadcrumb - ";

        #endregion

        #region Public Methods

		public SGCrittercismService(ISGClient client)
        {
            this.Client = client;

            // Client is assigned first because the custom version name is read from Client.Version
            // before Init.
            CrittercismConfig config = new CrittercismConfig ();
            config.SetLogcatReportingEnabled (true);
            config.SetCustomVersionName (this.Client.Version);
            CrittercismAndroid.Init (AppId, config);
        }

        ~SGCrittercismService()
        {
        }

        #endregion

        #region ISGCrittercismService

        /// <summary>
        /// Write-only; the name is passed straight to the plugin.
        /// </summary>
        public string Username
        {
            set { CrittercismAndroid.SetUsername(value); }
        }


        public bool OptOut
        {
            get { return CrittercismAndroid.GetOptOut(); }
            set { CrittercismAndroid.SetOptOut(value); }
        }


        public IDictionary<String, String> MetaData
        {
            set
            {
                // Keys and values are copied into parallel arrays of value.Count entries, so index
                // i of each array forms one pair. For example, {a:1, b:2} gives [a, b] and [1, 2].
                // A null dictionary throws here.
                string[] keys = new string[value.Count];
                string[] values = new string[value.Count];

                value.Keys.CopyTo(keys, 0);
                value.Values.CopyTo(values, 0);
                CrittercismAndroid.SetMetadata(keys, values);
            }
        }


        public void LogHandledException(Exception e)
        {
            CrittercismAndroid.LogHandledException(e);
        }

        public void LeaveBreadcrumb(string breadcrumb)
        {
            CrittercismAndroid.LeaveBreadcrumb(breadcrumb);
        }

        public void BeginTransaction(string transactionName)
        {
            // Transactions are identified by name alone, so Begin, End, Fail and the value calls
            // must use the same string.
            CrittercismAndroid.BeginTransaction(transactionName);
        }

        public void EndTransaction(string transactionName)
        {
            CrittercismAndroid.EndTransaction(transactionName);
        }

        public void FailTransaction(string transactionName)
        {
            CrittercismAndroid.FailTransaction(transactionName);
        }

        public void SetTransactionValue(string transactionName, int value)
        {
            CrittercismAndroid.SetTransactionValue(transactionName, value);
        }

        public int GetTransactionValue(string transactionName)
        {
            // Returns whatever value the plugin holds for the named transaction.
            return CrittercismAndroid.GetTransactionValue(transactionName);
        }
        #endregion
    }
}
