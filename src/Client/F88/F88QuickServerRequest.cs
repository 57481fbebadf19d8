/*
 * Ad-hoc request whose endpoint is given by the caller; the two-argument form first substitutes
 * rootEndPoint for the inherited root placeholder.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using F88;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88
{
    public class F88QuickServerRequest : F88ServerRequest
    {
        string _rootEndPoint;

        public F88QuickServerRequest(string endPoint)
        {	
			EndPoint = endPoint;
		}

		public F88QuickServerRequest(string rootEndPoint, string endPoint)
		{
			_rootEndPoint = rootEndPoint;
			// Every occurrence of ROOT_END_POINT_PLACEHOLDER in endPoint is replaced with
			// rootEndPoint.
			EndPoint = endPoint.Replace(ROOT_END_POINT_PLACEHOLDER, rootEndPoint);
        }
    }
}
