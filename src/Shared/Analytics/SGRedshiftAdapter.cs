/*
 * Turns analytics events into one-line JSON records and sends them to a Kinesis Firehose delivery
 * stream. Init loads the configuration assets and builds a client with Cognito credentials; it
 * must run before ReportEvent, which reads the event configuration. ReportEvent looks up the
 * event's configured field lists and fills values from the event data, then from the data
 * providers. It converts the values to typed StatsFields and writes the JSON by hand. Records
 * whose send fails go into a pending list, and while that list is non-empty each new record is
 * sent together with the queued ones in a batch.
 */
using AmazonUnity.CognitoIdentity;
using AmazonUnity.KinesisFirehose;
using AmazonUnity.KinesisFirehose.Model;
using AmazonUnity.Runtime;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SyneMex.ServerTimeUtils;
using UnityEngine;

namespace RENNOTIA.Shared.Analytics
{
    /// <summary>
    /// Helper class for constructing the JSON sent to Game Analytics
    /// </summary>
    public class SGRedshiftAdapter : ISGAnalyticsAdapter
    {
        private const string LOG_TAG = "SGRedshiftAdapter";

        /// <summary>
        /// Holds a value already converted to text; type decides in FormatValue whether it is
        /// quoted.
        /// </summary>
        [Serializable]
        public struct StatsField
        {
            public string value;
            public FieldType type;

            public StatsField(string value, FieldType type)
            {
                this.value = value;
                this.type = type;
            }
        }

        /// <summary>
        /// Int, Long, Float, Double and Bool values are written unquoted, String and Enum quoted,
        /// and Null as a bare literal.
        /// </summary>
        public enum FieldType
        {
            Int,
            Long,
            Float,
            Double,
            Bool,
            String,
            Null,
            Enum
        }

        /// <summary>
        /// Produces keys string1, string2 and so on for renamed string-key fields.
        /// </summary>
        private const string FORMAT_STRING_KEY = "string{0}";

        // The most records one PutRecordBatch call takes.
        private const int MAX_BATCH_RECORDS = 500;

        /// <summary>
        /// Consulted in list order; for each key, the first provider that returns a non-null value
        /// wins.
        /// </summary>
        private List<ISGDataProvider> _dataProviders;

        private RedshiftConfiguration _redshiftConfiguration;
        private SGRedshiftEventConfiguration _eventConfiguration;
        private AmazonKinesisFirehoseClient _amazonClient;
        private string _deliveryStreamName;

        /// <summary>
        /// Records whose send raised an exception, oldest first, waiting to be resent in batches.
        /// </summary>
        private List<Record> _pendingRecords = new List<Record>();

        public SGRedshiftAdapter() { }

        ~SGRedshiftAdapter() { }

        /// <summary>
        /// Both Resources.Load calls must find their assets, because the configuration object is
        /// dereferenced directly.
        /// </summary>
        public void Init(List<ISGDataProvider> dataProviders)
        {
            _dataProviders = dataProviders;
            GameObject redshiftService = new GameObject("RedshiftService");
            UnityInitializer.AttachToGameObject(redshiftService);

            _redshiftConfiguration = Resources.Load<RedshiftConfigurationSO>(SGRedshiftUtil.ConfigurationResourcesAssetName).RedshiftConfiguration;
            _eventConfiguration = Resources.Load<SGRedshiftEventConfiguration>(SGRedshiftUtil.EventConfiguration);

            // Set from the negated server time offset so request signing follows server time; it
            // is set again before every send to pick up later offset changes.
            AWSConfigs.ManualClockCorrection =
                TimeSpan.FromSeconds(-ServerTimeUtil.ServerTimeOffset);

            string identityPoolID = _redshiftConfiguration.RedshiftIdentityPoolId;
            string cognitoRegion = _redshiftConfiguration.RedshiftCognitoRegion;
            string kinesisRegion = _redshiftConfiguration.RedshiftKinesisRegion;
            _deliveryStreamName = _redshiftConfiguration.RedshiftDeliveryStreamName;

            // Must use ios.httpClient for byteData and encoding to be read in properly on their backend
            AWSConfigs.HttpClient = AWSConfigs.HttpClientOption.CrossPlatform;

            // Region names are AWS system names such as us-east-1.
            RegionEndpoint cpRegion = RegionEndpoint.GetBySystemName(cognitoRegion);
            RegionEndpoint kinRegion = RegionEndpoint.GetBySystemName(kinesisRegion);
            CognitoAWSCredentials credentials =
                new CognitoAWSCredentials(identityPoolID, cpRegion);

            _amazonClient = new AmazonKinesisFirehoseClient(credentials, kinRegion);
        }

        public void ReportEvent(ISGAnalyticsEvent analyticEvent)
        {

            SpecificEventFieldsDataModel eventFields;

            // Events without a specific entry in the configuration are dropped without sending
            // anything.
            if (!_eventConfiguration.specificEventFields.TryGetValue(analyticEvent.EventId, out eventFields))
            {
                return;
            }

            //Add In common Fields to event fields
            List<StringEventField> eventFieldList = StringEventField.GetCopyOfList(eventFields.eventFields);
            // Common fields are appended after the specific ones, so when both name the same key
            // the specific entry is kept, since PopulateFieldsWithData keeps the first occurrence.
            eventFieldList.AddRange(_eventConfiguration.commonEventFields);
            List<StringEventField> featureFieldList = StringEventField.GetCopyOfList(eventFields.featureFields);
            featureFieldList.AddRange(_eventConfiguration.commonFeatureFields);

            string eventName = analyticEvent.EventId.ToString();

            //Get Data Dictionaries
            Dictionary<string, object> directFieldDict = PopulateFieldsWithData(analyticEvent, _eventConfiguration.commonFields);
            Dictionary<string, object> eventFieldDict = PopulateFieldsWithData(analyticEvent, eventFieldList);
            Dictionary<string, object> featureFieldDict = PopulateFieldsWithData(analyticEvent, featureFieldList);
            Dictionary<string, object> stringKeyFieldDict = PopulateFieldsWithData(analyticEvent, eventFields.stringKeyFields);

            //Replace all string event and feature fields
            stringKeyFieldDict = ReplaceKeysWithDefaultFormat(stringKeyFieldDict);
            foreach (KeyValuePair<string, object> kvp in stringKeyFieldDict)
            {
                if (eventFieldDict.ContainsKey(kvp.Key))
                    continue;

                eventFieldDict.Add(kvp.Key, kvp.Value);
            }

            //Convert types to stats fields
            Dictionary<string, StatsField> directFieldStatsDict = ConvertEventData(directFieldDict);
            Dictionary<string, StatsField> eventFieldStatsDict = ConvertEventData(eventFieldDict);
            Dictionary<string, StatsField> featureFieldStatsDict = ConvertEventData(featureFieldDict);

            // The sequence ID comes from the event itself, not from a counter in this class.
            ReportRedshiftEvent(eventFields.callType, eventName, analyticEvent.sequenceID, directFieldStatsDict, eventFieldStatsDict,
                featureFieldStatsDict);

        }

        /// <summary>
        /// Each field's Value is used as the key. A static field stores its own text as the value,
        /// so a static field "v1" gives {"v1":"v1"}. Other fields take the event data value or null
        /// when it is absent. Repeated keys keep the first entry, and remaining nulls are then
        /// filled from the data providers.
        /// </summary>
        private Dictionary<string, object> PopulateFieldsWithData(ISGAnalyticsEvent analyticEvent,
            List<StringEventField> fields)
        {
            Dictionary<string, object> dataFieldDict = new Dictionary<string, object>();
            for (int i = 0; i < fields.Count; i++)
            {
                if (!dataFieldDict.ContainsKey(fields[i].Value))
                {
                    if (fields[i].Static)
                    {
                        dataFieldDict.Add(fields[i].Value, fields[i].Value);
                    }
                    else
                    {
                        object outValue;
                        // When the key is missing, TryGetValue leaves outValue null, which marks
                        // the key for the providers.
                        analyticEvent.EventData.TryGetValue(fields[i].Value, out outValue);
                        dataFieldDict.Add(fields[i].Value, outValue);
                    }
                }
            }

            PopulateDataInDict(dataFieldDict);

            return dataFieldDict;
        }

        /// <summary>
        /// Original keys are discarded and values are numbered in the dictionary's enumeration
        /// order, e.g. {"level":3,"zone":"a"} becomes {"string1":3,"string2":"a"}.
        /// </summary>
        private Dictionary<string, object> ReplaceKeysWithDefaultFormat(Dictionary<string, object> eventFields)
        {
            Dictionary<string, object> newDict = new Dictionary<string, object>();
            List<object> fieldValues = eventFields.Values.ToList();
            for (int i = 0; i < eventFields.Count; i++)
            {
                newDict.Add(String.Format(FORMAT_STRING_KEY, (i + 1)), fieldValues[i]);
            }

            return newDict;
        }

        private void PopulateDataInDict(Dictionary<string, object> dataDict)
        {
            // With no providers, null entries stay null and are later written as JSON null.
            if (_dataProviders == null)
                return;

            for (int dataProviderIndex = 0; dataProviderIndex < _dataProviders.Count; dataProviderIndex++)
            {
                // The keys are snapshotted with ToList because assigning through the indexer while
                // enumerating the live key collection would invalidate the enumerator.
                foreach (string key in dataDict.Keys.ToList())
                {
                    // Keys already filled by event data or an earlier provider are left alone.
                    if (dataDict[key] != null)
                        continue;

                    try
                    {
                        // If this throws, the failure is reported through FieldValueSetFailed when
                        // it has subscribers, the key stays null, and later providers may still
                        // fill it.
                        dataDict[key] = _dataProviders[dataProviderIndex].TryGetValue(key);
                    }
                    catch (Exception ex)
                    {
                        if (SGAnalyticsService.AdapterEvents.FieldValueSetFailed != null)
                            SGAnalyticsService.AdapterEvents.FieldValueSetFailed(ex,
                                _dataProviders[dataProviderIndex].ToString(), key);
                    }


                }
            }
        }

        /// <summary>
        /// int and short become Int, long becomes Long, and float and double become two-decimal
        /// text, e.g. 3.14159f gives "3.14". bool becomes "true" or "false", strings are
        /// lowercased, and enums keep their member name. Any other type is tagged String with empty
        /// text, which FormatValue writes as "null" in quotes.
        /// </summary>
        private Dictionary<string, StatsField> ConvertEventData(Dictionary<string, object> eventData)
        {
            Dictionary<string, StatsField> returnDict = new Dictionary<string, StatsField>();
            foreach (KeyValuePair<string, object> keyValuePair in eventData)
            {
                if (keyValuePair.Value == null)
                {
                    StatsField newStatsField = new StatsField(null, FieldType.Null);
                    returnDict.Add(keyValuePair.Key, newStatsField);
                    continue;
                }


                string value = string.Empty;
                Type dataType = keyValuePair.Value.GetType();
                FieldType fieldType = FieldType.String;
                if (dataType == typeof(int) || dataType == typeof(short))
                {
                    value = keyValuePair.Value.ToString();
                    fieldType = FieldType.Int;
                }
                else if (dataType == typeof(float))
                {
                    // "F2" uses the invariant culture, so the decimal separator is always a dot.
                    value = ((float) keyValuePair.Value).ToString("F2", CultureInfo.InvariantCulture);
                    fieldType = FieldType.Float;
                }
                else if (dataType == typeof(long))
                {
                    value = keyValuePair.Value.ToString();
                    fieldType = FieldType.Long;
                }
                else if (dataType == typeof(double))
                {
                    value = ((double) keyValuePair.Value).ToString("F2", CultureInfo.InvariantCulture);
                    fieldType = FieldType.Double;
                }
                else if (dataType == typeof(bool))
                {
                    // bool.ToString gives "True" or "False"; lowercasing turns them into JSON
                    // literals.
                    value = keyValuePair.Value.ToString().ToLower();
                    fieldType = FieldType.Bool;
                }
                else if (dataType == typeof(string))
                {
                    // String values are lowercased, so "Hello" is sent as "hello".
                    value = keyValuePair.Value.ToString().ToLower();
                    fieldType = FieldType.String;
                }
                else if (dataType.IsEnum)
                {
                    value = keyValuePair.Value.ToString();
                    fieldType = FieldType.Enum;
                }

                StatsField data = new StatsField(value, fieldType);
                returnDict.Add(keyValuePair.Key, data);
            }

            return returnDict;
        }

        /// <summary>
        /// Writes one JSON object per record, e.g.
        /// {"call_type":"x","ts":"...","seq_id":7,"lvl":3,"event_data":{...},"feature_data":{...}}
        /// followed by a newline. The "Z" in the ts format is literal text, written whatever the
        /// DateTime's kind.
        /// </summary>
        private void ReportRedshiftEvent(string callType, string eventName, int sequenceID,
            Dictionary<string, StatsField> directFields, Dictionary<string, StatsField> eventFields,
            Dictionary<string, StatsField> featureFields = null)
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter streamWriter = new StreamWriter(stream);

            streamWriter.Write("{{\"call_type\":\"{0}\"", callType);
            streamWriter.Write(",\"ts\":\"{0:yyyy-MM-ddTHH:mm:ss.fffZ}\"", ServerTimeUtil.GetServerDateTime());
            streamWriter.Write(",\"seq_id\":{0}", sequenceID.ToString());
            AddDirectFields(ref streamWriter, directFields);

            AddEventFields(ref streamWriter, eventFields);
            AddFeatureFields(ref streamWriter, featureFields);

            // The trailing newline keeps consecutive records on separate lines once the delivery
            // stream concatenates them.
            streamWriter.Write("}\n");
            // Flush is needed before ToArray, or text still buffered in the writer would be
            // missing from the record.
            streamWriter.Flush();

            PutRecordRequest recordRequest = new PutRecordRequest()
            {
                DeliveryStreamName = _deliveryStreamName,
                Record = new Record()
                {
                    Data = new MemoryStream(stream.ToArray()),
                }
            };

            AWSConfigs.ManualClockCorrection =
                TimeSpan.FromSeconds(-ServerTimeUtil.ServerTimeOffset);

            // While earlier failures are queued, the new record joins the queue and the oldest
            // queued records are sent as one batch. This keeps new records from being sent ahead of
            // older ones.
            if (_pendingRecords.Count > 0)
            {
                // With 3 records queued, the new one becomes the fourth, and all 4 go out in one
                // batch.
                _pendingRecords.Add(recordRequest.Record);
                ReportPendingBatchEvents();
            }
            else
            {
                // On failure, OnCallback queues this record so the next report sends it in a
                // batch.
                _amazonClient.PutRecordAsync(recordRequest, OnCallback);
            }

            // The stream is disposed right after the async call is started; the request holds
            // its own copy of the record data.
            streamWriter.Close();
            streamWriter.Dispose();
            stream.Close();
            stream.Dispose();
        }

        /// <summary>
        /// The oldest pending records, at most MAX_BATCH_RECORDS, are handed to the request; the
        /// rest stay pending for the next report. Records that fail again are added back by
        /// OnBatchCallback.
        /// </summary>
        private void ReportPendingBatchEvents()
        {
            PutRecordBatchRequest recordRequest = new PutRecordBatchRequest()
            {
                DeliveryStreamName = _deliveryStreamName,
                Records = _pendingRecords.Take(MAX_BATCH_RECORDS).ToList()
            };
            // With 620 pending, the first 500 are sent and the remaining 120 wait for the next
            // report.
            _pendingRecords = _pendingRecords.Skip(MAX_BATCH_RECORDS).ToList();
            _amazonClient.PutRecordBatchAsync(recordRequest, OnBatchCallback);
        }

        /// <summary>
        /// A record that sends successfully is simply dropped; only an exception queues it.
        /// </summary>
        private void OnCallback(AmazonServiceResult<PutRecordRequest, PutRecordResponse> responseObject)
        {
            if (responseObject.Exception != null)
                _pendingRecords.Add(responseObject.Request.Record);
        }

        /// <summary>
        /// Only a request-level exception puts the whole batch back, appended after any records
        /// queued in the meantime.
        /// </summary>
        private void OnBatchCallback(AmazonServiceResult<PutRecordBatchRequest, PutRecordBatchResponse> responseObject)
        {
            if (responseObject.Exception == null)
                return;

            _pendingRecords.AddRange(responseObject.Request.Records);
        }

        /// <summary>
        /// Each pair starts with a comma because call_type, ts and seq_id are always written before
        /// these fields.
        /// </summary>
        private void AddDirectFields(ref StreamWriter streamWriter, Dictionary<string, StatsField> directFields)
        {
            if (directFields.Count > 0)
            {
                foreach (KeyValuePair<string, StatsField> keyValuePair in directFields)
                {
                    streamWriter.Write(",\"{0}\":{1}", keyValuePair.Key, FormatValue(keyValuePair.Value));
                }
            }
        }

        private void AddEventFields(ref StreamWriter streamWriter, Dictionary<string, StatsField> eventFields)
        {
            AddSubFields(ref streamWriter, "event_data", eventFields);
        }

        private void AddFeatureFields(ref StreamWriter streamWriter, Dictionary<string, StatsField> featureFields)
        {
            AddSubFields(ref streamWriter, "feature_data", featureFields);
        }

        /// <summary>
        /// String-tagged values are quoted and trailing spaces are trimmed. An empty or null string
        /// becomes the quoted text "null". Null-tagged values become the bare literal null.
        /// Numbers and bools are written unquoted; enum names are quoted.
        /// </summary>
        private string FormatValue(StatsField data)
        {
            string value;
            switch (data.type)
            {
                case FieldType.String:
                    value = String.Format("\"{0}\"", string.IsNullOrEmpty(data.value) ? "null" : data.value.TrimEnd(' '));
                    break;
                case FieldType.Null:
                    value = String.Format("{0}", string.IsNullOrEmpty(data.value) ? "null" : data.value.TrimEnd(' '));
                    break;
                case FieldType.Enum:
                    value = String.Format("\"{0}\"", data.value);
                    break;
                default:
                    // Numeric and bool text goes out as written, e.g. Int "42" becomes 42 and Bool
                    // "true" becomes true.
                    value = data.value;
                    break;
            }

            return value;
        }

        /// <summary>
        /// An empty dictionary omits the sub-object entirely; otherwise, e.g. {"string1": Int 3}
        /// becomes ,"event_data":{"string1":3}, with no comma before the first pair.
        /// </summary>
        private void AddSubFields(ref StreamWriter streamWriter, string subName, Dictionary<string, StatsField> fields)
        {
            if (fields.Count > 0)
            {
                streamWriter.Write(",\"{0}\":{{", subName);
                bool first = true;
                foreach (KeyValuePair<string, StatsField> keyValuePair in fields)
                {
                    if (first)
                    {
                        streamWriter.Write("\"{0}\":{1}", keyValuePair.Key, FormatValue(keyValuePair.Value));
                        first = false;
                    }
                    else
                    {
                        streamWriter.Write(",\"{0}\":{1}", keyValuePair.Key, FormatValue(keyValuePair.Value));
                    }
                }

                streamWriter.Write("}");
            }
        }
    }
}
