/*
 * Wraps the Crittercism crash-reporting base service with formatted breadcrumbs and transactions
 * driven by client events. The constructor subscribes to player ID changes, transaction events,
 * asset load requests and purchase events, and the finalizer removes the last three. Each Call*
 * method puts the action source type in front of its text through one format string before handing
 * it to the base class, so event handlers and outside callers produce labels of the same shape.
 * Player changes refresh the reported username and metadata.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace RENNOTIA.Client.F88
{
    public class F88CrittercismService : SGCrittercismService, ISGCrittercismService
    {
        public const string TransactionPopupsPostfix = " Popups";
        public const string TransactionPopupPrefix = "Popup - ";
        public const string TransactionPopupSuffix = "Popup";
        public const string TransactionSlotLoad = "Slot Load";
        public const string TransactionLobbyLoad = "Lobby Load";
        public const string TransactionSpin = "Spin";

        /// <summary>
        /// Puts the source first and the text second, so a Spin transaction started by the user
        /// becomes "[User]\t: Spin", with a literal tab.
        /// </summary>
        private const string CRITTERCISM_MESSAGE_FORMAT = "[{0}]\t: {1}";

        // Purchase Constants
        protected const string PURCHASE_KEY = "Purchase";
        protected const string PURCHASE_SERVICE_KEY = "PurchaseService";
        protected const string PURCHASE_VERIFICATION_KEY = "PurchaseVerification";
        protected const string PURCHASE_PENDING_KEY = "PurchasePending";
        protected const string PURCHASE_RESTORE_KEY = "PurchaseRestore";

        #region Constructor/Destructor

        public F88CrittercismService( IF88Client client )
            : base( client )
        {
            // Client is assigned before subscribing because the handlers and the finalizer reach
            // the client through this property.
            Client = client;
            Client.F88Player.OnIDChanged.AddListener( HandleUserChanged );

            Client.Add<F88CrittercismTransactionEvent>( OnTranscationEvent, uint.MaxValue );
            Client.Add<SGAssetServiceLoadRequest>( OnAssetLoadRequest, uint.MaxValue );
            Client.Add<SGPurchaseEvent>( HandlePurchaseEvent, uint.MaxValue );
        }

        protected IF88Client Client { get; set; }

        protected override string AppId
        {
            get
            {
                // Kindle devices report under their own application ID, and all other devices use
                // the default one.
                if( Device.IsKindle() )
                {
                    return "YOUR_KINDLE_CRITTERCISM_APP_ID";
                }
                return "YOUR_CRITTERCISM_APP_ID";
            }
        }

        //remove event handlers
        ~F88CrittercismService()
        {
            Client.Remove<F88CrittercismTransactionEvent>( OnTranscationEvent );
            Client.Remove<SGAssetServiceLoadRequest>( OnAssetLoadRequest );
            Client.Remove<SGPurchaseEvent>( HandlePurchaseEvent );
        }

        private void OnTranscationEvent( F88CrittercismTransactionEvent args )
        {
            
            // Begin can also attach a value, but only when the event asks for it and only after
            // the transaction has begun. A state other than Begin, End or Fail leaves no record.
            switch( args.State )
            {
                case TransactionStates.Begin:
                    CallBeginTransaction( args.TransactionName, args.ActionSourceType );
                    if( args.SetTransactionValue )
                        CallSetTransactionValue( args.TransactionName, args.Value, args.ActionSourceType );
                    break;
                case TransactionStates.End:
                    CallEndTransaction( args.TransactionName, args.ActionSourceType );
                    break;
                case TransactionStates.Fail:
                    CallFailTransaction( args.TransactionName, args.ActionSourceType );
                    break;
            }
        }

        private void OnAssetLoadRequest( SGAssetServiceLoadRequest req )
        {
            // Builds one breadcrumb that lists each item's asset name. For example, request
            // 'lobby' with items A and B gives "...containing items: \n A,B" once the trailing
            // comma is trimmed. With no items, only the header remains.
            var logEvents = new StringBuilder( "Dispatched asset load request '" + req.name + "' containing items: \n " );

            foreach( ISGAssetServiceLoadRequestItem loadedItem in req.Items )
            {
                logEvents.Append( loadedItem.AssetName + "," );
            }

            string str = logEvents.ToString().TrimEnd( ',' );

            CallLeaveBreadcrumb( str );
        }

        private void HandleUserChanged( int playerID )
        {
            IF88Player player = Client.F88Player;
            // The playerID argument is not used. The ID, name, level and new-player flag are read
            // from Client.F88Player, and Registration Date falls back to an empty string when
            // UserAttributes is null.
            Username = player.ID.ToString();
            MetaData = new Dictionary<string, string> { { "Name", player.FirstName }, { "Level", player.Level.ToString() }, { "IsNew", player.IsNew.ToString() }, { "Registration Date", player.UserAttributes == null ? string.Empty : player.UserAttributes.InstallDate } };
        }

        #endregion

        #region IEnumerator Methods

        private IEnumerator DoThrowException( Exception ex )
        {
            yield return null;
            throw ex;
        }

        #endregion


        #region Event Handler Methods

        protected void HandlePurchaseEvent( ISGPurchaseEvent e )
        {
            // Only the five listed purchase outcomes leave a breadcrumb, each tagged as a Service
            // action, and any other event type is passed over.
            switch( e.Type )
            {
                case SGPurchaseEventType.PurchaseSuccess:
                    CallLeaveBreadcrumb( "Purchase Success", eActionSourceType.Service );
                    break;
                case SGPurchaseEventType.BillingFailed:
                    CallLeaveBreadcrumb( "Billing Failed", eActionSourceType.Service );
                    break;
                case SGPurchaseEventType.BillingCancelled:
                    CallLeaveBreadcrumb( "Billing Cancelled", eActionSourceType.Service );
                    break;
                case SGPurchaseEventType.BillingSuccess:
                    CallLeaveBreadcrumb( "Billing Success", eActionSourceType.Service );
                    break;
                case SGPurchaseEventType.VerificationFailed:
                    CallLeaveBreadcrumb( "Verification Failed", eActionSourceType.Service );
                    break;
            }
        }

        #endregion

        #region Public Methods

        public bool CheckIfNetworkConnectionError( Exception ex )
        {
            // Classifies the exception by substring matches on its message. The first three
            // phrases are case-sensitive, while the last two are checked against a lowercased
            // copy, so "No Response" matches but "Timed Out" does not.
            if( ex.Message.Contains( "Unable to resolve host" ) ||
                ex.Message.Contains( "failed to connec" ) ||
                ex.Message.Contains( "timed out" ) ||
                ex.Message.ToLower().Contains( "no reason" ) ||
                ex.Message.ToLower().Contains( "no response" ) )
            {

                return true;
            }

            return false;
        }

        public void CallLeaveBreadcrumb( string breadcrumb, eActionSourceType actionSourceType = eActionSourceType.Service )
        {
            var msg = string.Format( CRITTERCISM_MESSAGE_FORMAT, actionSourceType, breadcrumb );
            LeaveBreadcrumb( msg );
        }
        /// <summary>
        /// Begin, End, Fail and SetTransactionValue all build the name with the same format. A
        /// transaction therefore only gets the same label if every call passes the same source type
        /// that Begin did.
        /// </summary>
        public void CallBeginTransaction( string transactionName, eActionSourceType actionSourceType = eActionSourceType.Service )
        {
            var msg = string.Format( CRITTERCISM_MESSAGE_FORMAT, actionSourceType, transactionName );
            BeginTransaction( msg );
        }

        public void CallEndTransaction( string transactionName, eActionSourceType actionSourceType = eActionSourceType.Service )
        {
            var msg = string.Format( CRITTERCISM_MESSAGE_FORMAT, actionSourceType, transactionName );
            EndTransaction( msg );
        }

        public void CallFailTransaction( string transactionName, eActionSourceType actionSourceType = eActionSourceType.Service )
        {
            var msg = string.Format( CRITTERCISM_MESSAGE_FORMAT, actionSourceType, transactionName );
            FailTransaction( msg );
        }

        public void CallSetTransactionValue( string transactionName, int value, eActionSourceType actionSourceType = eActionSourceType.Service )
        {
            var msg = string.Format( CRITTERCISM_MESSAGE_FORMAT, actionSourceType, transactionName );
            SetTransactionValue( msg, value );
        }

        public void CallLogHandledException( Exception e )
        {
            LogHandledException( e );
        }

        #endregion
    }
}
