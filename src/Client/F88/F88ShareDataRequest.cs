/*
 * Fetches share data for a social post by ID.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88
{
    public class F88ShareDataRequest : F88ServerRequest<F88ServerResponse>
    {
        const string END_POINT = "/facebook_post/info/{0}{1}";

        public F88ShareDataRequest(string type, string id)
        {
			// id fills {0}, and {1} gets "/" plus the lowercased type, or nothing when type is
			// null or empty.
			EndPoint = END_POINT.Formato(id, string.IsNullOrEmpty(type) ? string.Empty : "/" + type.ToLower());
        }
    }
}
