using System;
using System.Collections.Generic;

namespace RENNOTIA.Shared.Analytics
{
	/// <summary>
	/// The Redshift field layout of each analytics event, by event id. Events with no entry are
	/// not sent to Redshift.
	/// </summary>
	[Serializable]
	public class StringRedshiftEventDictionary : Dictionary<SGAnalyticsEventIds, SpecificEventFieldsDataModel>
	{
	}
}
