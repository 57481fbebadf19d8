/*
 * Builds a one-event analytics payload for the Upsight batch endpoint and starts posting it as
 * JSON. The constructor reads the key from the resource config once and fixes the URL from it.
 * Each ReportEventRestAPI call increments an instance-wide sequence counter and fills exactly one
 * session holding exactly one event. It then serializes the payload with Json.NET and returns the
 * UnityWebRequest that is already in flight. UpsightEventRestAPI and its nested classes define the
 * JSON key names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

public class SGUpsightRestAPIService
{
    public class SGUpsightRestAPIRequest
    {
        public string PlayerID;
        public int SessionID;
        public string EventName;
        public Dictionary<string, object> PubData;
        public Dictionary<string, object> UserAttributes;

        public SGUpsightRestAPIRequest(string playerId, int sessionId, string eventName, 
            Dictionary<string, object> pubData, Dictionary<string, object> userAttributes)
        {
            PlayerID = playerId;
            SessionID = sessionId;
            EventName = eventName;
            PubData = pubData;
            UserAttributes = userAttributes;
        }
    }

    private const string UPSIGHT_ENDPOINT_PREFIX = "https://batch.upsight-api.com/batch/v1/";
    private const string DATE_TIME_FORMAT = "yyyy-MM-ddTHH:mm:ssK"; //2015-07-22T00:38:35-07:00

    /// <summary>
    /// Fixed in the constructor; if the config asset is not found the key stays null, and the URL
    /// becomes the prefix followed by a bare slash.
    /// </summary>
    private string URL;
    private string _upsightKey;
    private string _clientVersion;
    private string _eventNamePrefix;
    private DateTime _appStartTime;
    /// <summary>
    /// Starts at 0 and is incremented before use, so the first event from an instance carries
    /// seq_id 1.
    /// </summary>
    private int _sequenceID;
    private int _requestTimeoutSeconds;

    public SGUpsightRestAPIService(string clientVersion, DateTime appStartTime, string eventNamePrefix = "pub.", int requestTimeoutSeconds = 60)
    {
        _clientVersion = clientVersion;
        _appStartTime = appStartTime;
        _eventNamePrefix = eventNamePrefix;
        _requestTimeoutSeconds = requestTimeoutSeconds;

        var config = SGUpsightRestAPIConfig.LoadConfig();
        if (config != null)
            _upsightKey = config.UpsightKey;

        URL = UPSIGHT_ENDPOINT_PREFIX + _upsightKey + "/";
    }

    public UnityWebRequest ReportEventRestAPI(SGUpsightRestAPIRequest eventRequest)
    {
        // Increment first, so seq_id values from one instance run 1, 2, 3 with no repeats.
        _sequenceID++;
        UpsightEventRestAPI upsightEvent = new UpsightEventRestAPI();
        // request_ts and the event ts each read DateTime.Now separately, so they can differ
        // slightly.
        upsightEvent.RequestTimeStamp = GetTimeFormatted(DateTime.Now);
        upsightEvent.AppVersion = _clientVersion;
        upsightEvent.AppToken = _upsightKey;
        upsightEvent.SID = eventRequest.PlayerID;
        upsightEvent.UserAttributes = eventRequest.UserAttributes;

        // The field initializer sizes the array to one but leaves the slot null; it must be
        // created before its fields are set.
        upsightEvent.SessionData[0] = new UpsightEventRestAPI.UpsightSessionData();
        upsightEvent.SessionData[0].SessionStart = GetTimeFormatted(_appStartTime);
        upsightEvent.SessionData[0].SessionNumber = eventRequest.SessionID;

        upsightEvent.SessionData[0].EventData[0] = new UpsightEventRestAPI.UpsightEventData();
        upsightEvent.SessionData[0].EventData[0].TimeStamp = GetTimeFormatted(DateTime.Now);
        // With the default prefix, an event name of "level_up" is sent as "pub.level_up".
        upsightEvent.SessionData[0].EventData[0].Type = _eventNamePrefix + eventRequest.EventName;
        upsightEvent.SessionData[0].EventData[0].SequenceID = _sequenceID;
        upsightEvent.SessionData[0].EventData[0].PubData = eventRequest.PubData;

        // Locale and msg_id are never assigned here, so they are written as null under Json.NET's
        // default null handling.
        string json = JsonConvert.SerializeObject(upsightEvent);

        byte[] bodyRaw = Encoding.UTF8.GetBytes(json);
        UnityWebRequest request = new UnityWebRequest(URL, "POST");
        request.uploadHandler = new UploadHandlerRaw(bodyRaw);
        request.SetRequestHeader("Content-Type", "application/json");
        request.timeout = _requestTimeoutSeconds;  // setting a timeout helps in cases we don't get a response back
        // Send only starts the request; the caller must check the returned request for completion
        // and errors.
        request.Send();

        return request;
    }

    private string GetTimeFormatted(DateTime time)
    {
        // The K specifier writes an offset such as -07:00 for a local time, "Z" for a UTC time,
        // and nothing for an unspecified kind, so _appStartTime's kind changes the session_start
        // text.
        return time.ToString(DATE_TIME_FORMAT);
    }
}

/// <summary>
/// The dotted names such as app.token are literal JSON keys, not nested objects.
/// </summary>
[Serializable]
public class UpsightEventRestAPI
{
    [JsonProperty("request_ts")]
    public string RequestTimeStamp;
    [JsonProperty("app.token")]
    public string AppToken;
    [JsonProperty("app.version")]
    public string AppVersion;
    [JsonProperty("sid")]
    public string SID;
    [JsonProperty("locale")]
    public string Locale;
    [JsonProperty("user_attributes")]
    public Dictionary<string, object> UserAttributes = new Dictionary<string, object>();
    [JsonProperty("sessions")]
    public UpsightSessionData[] SessionData = new UpsightSessionData[1];

    /// <summary>
    /// OptIn serializes only members marked JsonProperty, which here is every field.
    /// </summary>
    [JsonObject("sessions", MemberSerialization = MemberSerialization.OptIn)]
    public class UpsightSessionData
    {
        [JsonProperty("session_start")]
        public string SessionStart;
        [JsonProperty("msg_id")]
        public string MessageID;
        [JsonProperty("session_num")]
        public int SessionNumber;
        [JsonProperty("events")]
        public UpsightEventData[] EventData = new UpsightEventData[1];
    }

    [JsonObject("events", MemberSerialization = MemberSerialization.OptIn)]
    public class UpsightEventData
    {
        [JsonProperty("ts")]
        public string TimeStamp;
        [JsonProperty("type")]
        public string Type;
        [JsonProperty("seq_id")]
        public int SequenceID;
        [JsonProperty("pub_data")]
        public Dictionary<string, object> PubData = new Dictionary<string, object>();
    }
}
