/*
 * Builds an event-success object from a JSON string. The constructor reads adid, message,
 * timestamp and event token through AdjustUtils, then copies the nested JSON response object into
 * a dictionary; GetJsonResponse turns that dictionary back into compact text.
 */
using System.Collections.Generic;
using SimpleJSON;

namespace com.adjust.sdk
{
    public class AdjustEventSuccess {
        public AdjustEventSuccess() {}

        public AdjustEventSuccess(string jsonString) {
            var jsonNode = JSON.Parse(jsonString);
            // When parsing gives null, every property stays at its default, including a null
            // JsonResponse.
            if (jsonNode == null) {
                return;
            }

            this.Adid    = AdjustUtils.GetJsonString(jsonNode, AdjustUtils.KeyAdid);
            this.Message    = AdjustUtils.GetJsonString(jsonNode, AdjustUtils.KeyMessage);
            this.Timestamp  = AdjustUtils.GetJsonString(jsonNode, AdjustUtils.KeyTimestamp);
            this.EventToken = AdjustUtils.GetJsonString(jsonNode, AdjustUtils.KeyEventToken);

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
        public string EventToken { get; set; }

        public Dictionary<string, object> JsonResponse { get; set; }

        public void BuildJsonResponseFromString(string jsonResponseString) {
            var jsonNode = JSON.Parse(jsonResponseString);
            if (jsonNode == null) {
                return;
            }

            // Replaces any earlier JsonResponse with a fresh dictionary filled from the new
            // string.
            this.JsonResponse = new Dictionary<string, object>();
            AdjustUtils.WriteJsonResponseDictionary(jsonNode.AsObject, this.JsonResponse);
        }

        public string GetJsonResponse() {
            return AdjustUtils.GetJsonResponseCompact(this.JsonResponse);
        }
    }
}
