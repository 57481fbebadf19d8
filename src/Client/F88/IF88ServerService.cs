/*
 * Server service contract adding typed sends. Send takes callbacks and DoSend returns an
 * IEnumerator to drive; both are generic over the response type, a class implementing
 * ISGServerResponse, with optional success, error and progress callbacks.
 */
using System.Collections;
using RENNOTIA.Platform.TeakServer;
using RENNOTIA.Services;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public interface IF88ServerService : ISGServerService
    {
        void Send<U> (ISGServerRequest request, UnityAction<U> onSuccess = null,
				UnityAction<System.Exception> onError = null, UnityAction<float> onProgress = null)
    		where U : class, ISGServerResponse;

        IEnumerator DoSend<T>(ISGServerRequest request, UnityAction<T> onSuccess = null, 
            UnityAction<System.Exception> onError = null, UnityAction<float> onProgress = null)
           where T : class, ISGServerResponse;
    }
}
