/*
 * In-app messaging contract: an active flag and three analytics calls; only the impression call
 * lets both arguments default to null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.F88.IAM
{	
	public interface IInAppMessagingService
	{
		bool IAMActive { get; }
		
		void FireImpressionAnalyticsEvent(Message message = null, Dictionary<string, object> eventData = null);
		void FireClickAnalyticsEvent(Message message, Dictionary<string, object> eventData);
		void FireCoinSourceAnalyticsEvent(Message message, Dictionary<string, object> eventData);
	}
}
