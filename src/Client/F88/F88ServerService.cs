/*
 * Sends server requests from a coroutine and reports HTTP errors to analytics. Send starts DoSend
 * on the client's coroutine runner. DoSend attaches temporary listeners to the request's events,
 * hands the request to HandleServerRequest, waits frame by frame until completion or an exception,
 * and then detaches every listener it added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using F88;
using RENNOTIA.Client.Server;
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88
{
    public class F88ServerService : SGServerService
    {
        public F88ServerService(IF88Client client) : base(client)
        {
            Client = client;
        }

        protected IF88Client Client { get; set; }

        public void Send<U>(ISGServerRequest request, UnityAction<U> onSuccess, UnityAction<Exception> onError, UnityAction<float> onProgress) where U : class, ISGServerResponse
        {
            Client.StartCoroutine(DoSend<U>(request, onSuccess, onError, onProgress));
        }

        public IEnumerator DoSend<T>(ISGServerRequest request, UnityAction<T> onSuccess, UnityAction<Exception> onError, UnityAction<float> onProgress) where T : class, ISGServerResponse
        {
            bool complete = false;
            // The response type is filled in only when the request has none, so a type the request
            // sets itself wins over T.
            if (request.ResponseType == null)
            {
                request.ResponseType = typeof(T);
            }

            UnityAction success = () =>
                                  {
                                      if (onSuccess != null)
                                      {
                                          // If the response is not a T, the callback receives
                                          // null.
                                          onSuccess(request.Response as T);
                                      }

                                      complete = true;
                                  };

            // The internal error handler only ends the wait; the caller's onError is attached
            // separately, so it still receives the exception.
            UnityAction<Exception> error = (Exception e) =>
                                           {
                                               complete = true;
                                           };

            request.OnComplete.AddListener(success);
            request.OnException.AddListener(error);

            if (onProgress != null)
            {
                request.OnProgress.AddListener(onProgress);
            }

            if (onError != null)
            {
                request.OnException.AddListener(onError);
            }

            HandleServerRequest(request);

            // The loop ends only after one of the two listeners above fires; meanwhile the
            // coroutine yields once per frame.
            while (!complete)
            {
                yield return null;
            }

            // Removing exactly the delegates added above means a request that is used again later
            // does not fire these callbacks again.
            request.OnComplete.RemoveListener(success);
            request.OnException.RemoveListener(error);

            if (onProgress != null)
            {
                request.OnProgress.RemoveListener(onProgress);
            }

            if (onError != null)
            {
                request.OnException.RemoveListener(onError);
            }
        }

        protected override void FireAnalyticsExceptionEvent(string endPointType, string url, string title, string message)
        {
            var analyticsEvent = new F88AnalyticsEvent("HttpErrorTechnicalEvent");
            analyticsEvent.EventData.Add("category", endPointType);
            analyticsEvent.EventData.Add("reason", title);
            analyticsEvent.EventData.Add("reason_data", message);
            analyticsEvent.EventData.Add("url", url);
            Client.Broadcast(analyticsEvent);

            // When Redshift is enabled, the same error also goes to the analytics service, with
            // the category and message passed through StandardizeText first.
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                var redshiftData = new Dictionary<string, object>();
                redshiftData.Add("error_category", endPointType.StandardizeText());
                redshiftData.Add("error_reason", title);
                redshiftData.Add("reason_data", message.StandardizeText());
                redshiftData.Add("url", url);
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.HTTPError, redshiftData);
            }
        }
    }
}
