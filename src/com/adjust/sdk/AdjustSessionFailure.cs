/*
 * Builds a session-failure object from a JSON string. The constructor reads adid, message,
 * timestamp and a retry flag through AdjustUtils, then copies the nested JSON response object into
 * a dictionary; GetJsonResponse turns that dictionary back into compact text.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;

namespace com.adjust.sdk
{
    public class AdjustSessionFailure {
        public AdjustSessionFailure() {}

        public AdjustSessionFailure(string jsonString) {
            var jsonNode = JSON.Parse(jsonString);
            // When parsing gives null, every property keeps its default: false for WillRetry and
            // null for the rest.
            if (jsonNode == null) {
                return;
            }

            this.Adid    = AdjustUtils.GetJsonString(jsonNode, AdjustUtils.KeyAdid);
            this.Message    = AdjustUtils.GetJsonString(jsonNode, AdjustUtils.KeyMessage);
            this.Timestamp  = AdjustUtils.GetJsonString(jsonNode, AdjustUtils.KeyTimestamp);
            // Convert.ToBoolean accepts "true" or "false" in any letter case and returns false for
            // a null string; any other text throws FormatException.
            this.WillRetry  = Convert.ToBoolean(AdjustUtils.GetJsonString(jsonNode, AdjustUtils.KeyWillRetry));

            JSONNode jsonResponseNode = jsonNode[AdjustUtils.KeyJsonResponse];
            // When the response node or its object form is null, the fields read above are kept
            // and JsonResponse stays null.
            if (jsonResponseNode == null) {
                return;
            }

            if (jsonResponseNode.AsObject == null) {
                return;
            }

            this.JsonResponse = new Dictionary<string, object>();
            AdjustUtils.WriteJsonResponseDictionary(jsonResponseNode.AsObject, this.JsonResponse);
        }

        public string Adid { get; set; }
        public string Message { get; set; }
        public string Timestamp { get; set; }
        public bool WillRetry { get; set; }

        public Dictionary<string, object> JsonResponse { get; set; }

        public void BuildJsonResponseFromString(string jsonResponseString) {
            var jsonNode = JSON.Parse(jsonResponseString);
            if (jsonNode == null) {
                return;
            }

            // Replaces any earlier JsonResponse with a new dictionary built from the given string.
            this.JsonResponse = new Dictionary<string, object>();
            AdjustUtils.WriteJsonResponseDictionary(jsonNode.AsObject, this.JsonResponse);
        }

        public string GetJsonResponse() {
            return AdjustUtils.GetJsonResponseCompact(this.JsonResponse);
        }
    }
}
