/*
 * Turns slot download and load requests broadcast on the client into coroutines that the client
 * runs, and reports back only through each request's own events. The constructor builds the
 * interface through the virtual SetInterface before it registers both handlers. A download
 * broadcasts each uncached bundle of the slot, then polls the bundles once per frame until all are
 * done, one fails or the request is cancelled. A load steps through the interface's DoLoad while
 * relaying its progress, then judges success from any reported exception and IsLoaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Client;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The client's slot service: it owns the slot game interface and answers the two slot
    /// requests broadcast on the client. A download request fetches the slot's asset bundles that
    /// are not cached yet (through the asset bundle service, by broadcasting them); a load request
    /// loads the slot through <see cref="SGSlotGameInterface.DoLoad"/>. Each request hears of its
    /// start, progress, completion or failure through its own events.
    /// </summary>
    public class SGSlotGameService : ISGSlotGameService
    {
        private readonly ISGClient pClient;

        public SGSlotGameService(ISGClient client)
        {
            pClient = client;
            // SetInterface is virtual and runs inside this base constructor, so an override
            // executes before any constructor body of a derived class and must not rely on fields
            // that body sets.
            SetInterface();
            client.Add<ISGSlotGameDownloadRequest>(HandleDownloadRequest, uint.MaxValue);
            client.Add<ISGSlotGameLoadRequest>(HandleLoadRequest, uint.MaxValue);
        }

        public SGSlotGameInterface Interface { get; protected set; }

        public bool IsPlayingSlot
        {
            get { return Interface != null && Interface.IsLoaded; }
        }

        /// <summary>
        /// Makes the interface; a client's own interface replaces the plain one here.
        /// </summary>
        protected virtual void SetInterface()
        {
            Interface = new SGSlotGameInterface();
        }

        #region Download

        private void HandleDownloadRequest(ISGSlotGameDownloadRequest request)
        {
            pClient.StartCoroutine(Download(request));
        }

        private IEnumerator Download(ISGSlotGameDownloadRequest request)
        {
            SlotGameInfo gameInfo = SlotGameInfoService.Instance.GetSlotData(request.ID);
            request.OnStarted.Invoke();
            if (gameInfo == null)
            {
                request.OnException.Invoke(new Exception("No slot with id " + request.ID));
                yield break;
            }
            sendOnDownloadStartedAnalyticsEvent(gameInfo);

            List<SGBaseAssetBundle> toDownload = new List<SGBaseAssetBundle>();
            Dictionary<string, SGSlotAssetBundle> slotBundles = pClient.Assets != null && pClient.Assets.Manifest != null ? pClient.Assets.Manifest.SlotBundles : null;
            foreach (string sName in gameInfo.AssetBundleNames)
            {
                SGSlotAssetBundle bundle;
                // The name is tried as written, then lowercased with every .unity3d removed, so
                // "Reels.Unity3D" falls back to the key "reels". Names found under neither key,
                // and bundles already cached, are skipped without error.
                if (slotBundles != null && (slotBundles.TryGetValue(sName, out bundle) || slotBundles.TryGetValue(sName.ToLowerInvariant().Replace(".unity3d", string.Empty), out bundle)) && !bundle.IsCached)
                {
                    toDownload.Add(bundle);
                }
            }

            if (toDownload.Count > 0)
            {
                sendOnDownloadActualStartedAnalyticsEvent(gameInfo);
                foreach (SGBaseAssetBundle bundle in toDownload)
                {
                    pClient.Broadcast(bundle);
                }
                while (true)
                {
                    // Checked once per frame, before the bundles. A cancelled request gets only
                    // the cancelled hook, with no OnException, OnProgress or OnComplete, and
                    // bundles already broadcast are not stopped here.
                    if (request.HasBeenCancelled)
                    {
                        sendOnDownloadCancelledAnalyticsEvent(gameInfo);
                        yield break;
                    }
                    int iDone = 0;
                    foreach (SGBaseAssetBundle bundle in toDownload)
                    {
                        if (bundle.Exception != null)
                        {
                            sendOnDownloadFailedAnalyticsEvent(gameInfo);
                            request.OnException.Invoke(bundle.Exception);
                            yield break;
                        }
                        if (bundle.IsDone || bundle.IsCached)
                        {
                            iDone++;
                        }
                    }
                    // The float cast avoids integer division: with three bundles and two finished,
                    // progress is 2f / 3, about 0.667, rather than 0.
                    request.OnProgress.Invoke((float)iDone / toDownload.Count);
                    if (iDone == toDownload.Count)
                    {
                        break;
                    }
                    yield return null;
                }
                sendOnDownloadActualCompletedAnalyticsEvent(gameInfo);
            }

            sendOnDownloadCompletedAnalyticsEvent(gameInfo);
            request.OnProgress.Invoke(1f);
            request.OnComplete.Invoke();
        }

        /// <summary>
        /// The analytics hooks are empty so that derived classes can override them. On success they
        /// run as started, then actual started and actual completed only when bundles had to be
        /// fetched, then completed. A cancel or a failure ends with the cancelled or failed hook
        /// instead.
        /// </summary>
        protected virtual void sendOnDownloadStartedAnalyticsEvent(SlotGameInfo gameInfo)
        {
        }

        /// <summary>
        /// Sent when bundles really have to be fetched (not all of them were cached).
        /// </summary>
        protected virtual void sendOnDownloadActualStartedAnalyticsEvent(SlotGameInfo gameInfo)
        {
        }

        protected virtual void sendOnDownloadCompletedAnalyticsEvent(SlotGameInfo gameInfo)
        {
        }

        protected virtual void sendOnDownloadActualCompletedAnalyticsEvent(SlotGameInfo gameInfo)
        {
        }

        protected virtual void sendOnDownloadCancelledAnalyticsEvent(SlotGameInfo gameInfo)
        {
        }

        protected virtual void sendOnDownloadFailedAnalyticsEvent(SlotGameInfo gameInfo)
        {
        }

        #endregion

        #region Load

        private void HandleLoadRequest(ISGSlotGameLoadRequest request)
        {
            pClient.StartCoroutine(Load(request));
        }

        private IEnumerator Load(ISGSlotGameLoadRequest request)
        {
            Exception loadException = null;
            // Both lambdas are kept in locals because RemoveListener needs the same delegate
            // instance that AddListener got; a fresh lambda in the finally block would remove
            // nothing.
            UnityEngine.Events.UnityAction<float> onProgress = p => request.OnProgress.Invoke(p);
            UnityEngine.Events.UnityAction<Exception> onException = e => loadException = e;
            Interface.OnLoadProgress.AddListener(onProgress);
            Interface.OnLoadException.AddListener(onException);
            request.OnStarted.Invoke();
            try
            {
                IEnumerator loading = Interface.DoLoad(request.ID, request.Credits, request.DefaultBet, request.BetAmounts, null, request.Simulation);
                // DoLoad is stepped by hand and each yielded value is passed up, so Unity acts on
                // it as if DoLoad ran directly. The finally block still wraps every step and
                // detaches the listeners even when a step throws.
                while (loading.MoveNext())
                {
                    yield return loading.Current;
                }
            }
            finally
            {
                Interface.OnLoadProgress.RemoveListener(onProgress);
                Interface.OnLoadException.RemoveListener(onException);
            }

            // Only the last exception reported during loading is kept. The load fails if one was
            // reported or if the interface still is not loaded; in the second case the request
            // gets a new exception naming the slot ID.
            if (loadException != null || !Interface.IsLoaded)
            {
                request.OnException.Invoke(loadException ?? new Exception("Slot " + request.ID + " did not load"));
            }
            else
            {
                request.OnComplete.Invoke();
            }
        }

        #endregion
    }
}
