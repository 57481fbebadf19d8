namespace RENNOTIA.Client.F88.Jackpots
{
	//--------------------------------------------------------------------------
	/// <summary>
	/// Defines the <see cref="JackpotWinnerMessageLayout" />.
	/// </summary>
	public class JackpotWinnerMessageLayout : IAM.MessageLayout
	{
		//======================================================================
		#region - Constants -

		/// <summary>
		/// The key used to get the set ID, that is not required.
		/// </summary>
		private const string PROPERTY_SET_ID = "set_id";
		/// <summary>
		/// The key used to get the pool ID.
		/// </summary>
		private const string KEY_POOL_ID = "pool_id";
		/// <summary>
		/// The key used to get the pool name.
		/// </summary>
		private const string KEY_POOL_NAME = "pool_name";
		/// <summary>
		/// The key used to get the pool duration.
		/// </summary>
		private const string KEY_POOL_DURATION = "pool_duration";
		/// <summary>
		/// The key used to get the jackpot type.
		/// </summary>
		private const string KEY_JACKPOT_TYPE = "jackpot_type";
		/// <summary>
		/// Payload data null error.
		/// </summary>
		private const string ERROR_PAYLOAD_DATA_NULL = "Jackpot Winner IAM popup's Payload data from server is null";

		#endregion - Constants -

		//======================================================================
		#region - Inspector -
		
		/// <summary>
		/// Text field where the prize value will be displayed.
		/// </summary>
		[UnityEngine.SerializeField]
		private Countable _prizeText;
		
		#endregion - Inspector -
		
		//======================================================================
		#region - Private -
		
		/// <summary>
		/// Custom data parser instance.
		/// </summary>
		private JackpotIAMWinnerMessage _messageData;

		#endregion - Private -
		
		//======================================================================
		#region - View Methods -

		/// <summary>
		/// Sets up the view.
		/// </summary>
		protected override void OnSetupView()
		{
			//------------------------------------------------------------------
			if (_message.Content.Payload == null)
			{
				//--------------------------------------------------------------
				System.Exception exception = new System.Exception(ERROR_PAYLOAD_DATA_NULL);
				//--------------------------------------------------------------
				Client.CrittercismService.LogHandledException(exception);
				//--------------------------------------------------------------
				return;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			JackpotIAMMessageParser messageParser = new JackpotIAMMessageParser();
			//------------------------------------------------------------------
			_messageData = messageParser.ParseWinnerMessage(_message.Content.Payload);
			//------------------------------------------------------------------
			_prizeText.UpdateNumber((decimal)_messageData.Prize.NoCents(), -1);
			//------------------------------------------------------------------
		}

		/// <summary>
		/// Gets the IAM-PopupClosed event additional data.
		/// </summary>
		/// <returns>A key-value collection with the additional data.</returns>
		protected override System.Collections.Generic.Dictionary<string, object> GetAdditionalData()
		{
			//---------------------------------------------------------------------
			System.Collections.Generic.Dictionary<string, object> additionalData = new System.Collections.Generic.Dictionary<string, object>();
			//------------------------------------------------------------------
			additionalData.Add("redshift_event_id", RENNOTIA.Shared.Analytics.SGAnalyticsEventIds.JackpotsPopupInteraction);
			// Both IDs are always sent, even when the payload failed to parse and _messageData is
			// null.
			additionalData.Add("redshift_coin_source_event_id", RENNOTIA.Shared.Analytics.SGAnalyticsEventIds.CoinSourceJackpots);
			//------------------------------------------------------------------
			if (_messageData != null)
			{
				//--------------------------------------------------------------
				additionalData.Add(KEY_JACKPOT_TYPE, _messageData.JackpotType);
				// The fields below are added only when the payload was parsed; a popup opened with
				// a null payload reports only the two event IDs.
				additionalData.Add(KEY_POOL_ID, _messageData.PoolID);
				//--------------------------------------------------------------
				if (_messageData.PoolDuration != 0)
				{
					//----------------------------------------------------------
					additionalData.Add(KEY_POOL_DURATION, _messageData.PoolDuration);
					//----------------------------------------------------------
				}
				//--------------------------------------------------------------
				additionalData.Add("feature_specific", _messageData.SetID);
				// The set ID goes out under three keys and the pool name under two, because
				// downstream analytics read the same value under different names; each key may be
				// added only once, since Dictionary.Add throws on a duplicate.
				additionalData.Add(PROPERTY_SET_ID, _messageData.SetID);
				additionalData.Add(KEY_POOL_NAME, _messageData.PoolName);
				additionalData.Add("parameter", _messageData.PoolName);
				additionalData.Add("parameter2", _messageData.SetID);
			}
			//------------------------------------------------------------------
			return additionalData;
			//------------------------------------------------------------------
		}

		#endregion - View Methods -
	}
}
