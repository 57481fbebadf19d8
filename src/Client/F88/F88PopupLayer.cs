/*
 * One popup display layer keeps a priority-ordered queue of requests and shows at most one popup
 * at a time. The manager calls AddRequest, then each frame calls ShowQueuedPopups or
 * ShowQueuedVip. Showing a popup reparents its controller under this layer, stretches it to fill
 * the layer, removes the request and fires the request's completion event. When the controller
 * reports dismissal, HandlePopupDismissed destroys the asset or hands it back, clears
 * IsShowingPopup and raises OnPopupDismissed so the manager can check whether all layers are idle.
 * Init must run first because it creates the queue.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public class F88PopupLayer : F88MonoBehaviour
    {
        public List<F88PopupRequest> RequestQueue { get; private set; }
        public bool AreRequestsWaiting               { get { return RequestQueue.Count > 0; } }
        public bool IsShowingPopup                   { get; private set; }

        /// <summary>
        /// Single callback assigned by the manager and raised after every dismissal, including
        /// discarded requests.
        /// </summary>
        public UnityAction OnPopupDismissed;

        /// <summary>
        /// Controller currently on screen; it is set to null whenever a dismissal is handled.
        /// </summary>
        private F88BasePopupController _currentlyShownPopup;

        public void Init()
        {
            RequestQueue = new List<F88PopupRequest>();
        }

        public void AddRequest(F88PopupRequest request)
        {
            // Requests for popup names the manager has no state for are dropped without notice.
            F88PopupState popupState = Client.PopupManager.GetPopupState( request.PopupName );
            if( popupState == null ) return; 

            RequestQueue.Add( request );
            // Rebuilds the list sorted highest priority first. OrderByDescending is stable, so
            // equal priorities keep their arrival order. Example: a queue with priorities [5,3]
            // becomes [5,4,3] after a request with priority 4 is added.
            RequestQueue = RequestQueue.OrderByDescending( req => req.Priority ).ToList();
        }

        public void ShowQueuedVip()
        {
            // The queue is sorted, so this returns the highest-priority VIP request; the manager
            // uses it while normal popups are disabled.
            F88PopupRequest vipRequest = RequestQueue.FirstOrDefault( request => request.IsVip );
            if( vipRequest == null ) return;
            
            ShowQueuedPopups( RequestQueue.IndexOf( vipRequest ) );
        }

        public void ShowQueuedPopups(int indexInQueue = 0)
        {
            // A layer shows only one popup at a time, so later requests wait until a dismissal
            // clears this flag.
            if( IsShowingPopup ) return;
            if( !AreRequestsWaiting ) return;

            // indexInQueue must be a valid index; callers pass 0 or an index they found in the
            // queue.
            var request = RequestQueue[indexInQueue];

            F88PopupState popupState = Client.PopupManager.GetPopupState( request.PopupName );
            // The state may have been removed after the request was queued. Discarding also runs
            // the dismissal path, so the manager re-checks whether everything is idle.
            if( popupState == null )
            {
                DiscardRequest( indexInQueue );
                return;
            }

            // Input is blocked as soon as a request is being served, even when its asset is still
            // loading.
            Client.PopupManager.ToggleInputBlock(true);
            if( !popupState.AssetExists )
            {
                // While the asset is still loading, the request keeps its place and is retried on
                // the next frame, with input still blocked.
                if( !popupState.AssetFailure ) return;

                DiscardRequest(indexInQueue);
                return;
            }

            // Only after a failed load is the request dropped; from here the asset is ready.
            _currentlyShownPopup    = popupState.PopupController;
            // SetParent with worldPositionStays may change localScale, so the scale is saved first
            // and restored afterwards.
            var currentLocalScale   = _currentlyShownPopup.transform.localScale;
            _currentlyShownPopup.transform.SetParent( transform, true );
            _currentlyShownPopup.transform.localScale = currentLocalScale;
            _currentlyShownPopup.Show( request.PopupExtraData );
            // Removes listeners left over from an earlier show of a reused controller, so
            // dismissal reports only this request.
            _currentlyShownPopup.OnPopupDismissed.RemoveAllListeners();
            _currentlyShownPopup.OnPopupDismissed.AddListener(( controller ) => HandlePopupDismissed( controller, request));

            // Stretches the popup over the whole layer, with zero offsets.
            var rt                      = _currentlyShownPopup.GetComponent<RectTransform>();
            rt.anchoredPosition3D       = Vector3.zero;
            rt.anchorMax                = Vector2.one;
            rt.anchorMin                = Vector2.zero;
            rt.offsetMax                = rt.offsetMin = Vector2.zero;

            // The request leaves the queue only once its popup is actually shown. Its completion
            // event fires now, not when the popup is dismissed.
            RequestQueue.RemoveAt( indexInQueue );
            request.InvokeCompleteEvent();
            IsShowingPopup = true;
        }

        public bool RequestExists( string popupName = null, string popupUniqueID = null )
        {
            // Without a unique ID the search matches by name; with one, the name is ignored.
            if( popupUniqueID == null )
            {
                return RequestQueue.Any( request => request.PopupName == popupName );
            }

            return RequestQueue.Any(request => request.PopupUniqueID == popupUniqueID);
        }

        public void CloseCurrentPopup()
        {
            if( !IsShowingPopup || _currentlyShownPopup == null ) return;
            _currentlyShownPopup.Close();
        }

        public void CancelAllPendingRequests( bool destroyAsset = true, bool destroyPooledAssets = false)
        {
            if( destroyAsset )
            {
                if (RequestQueue != null)
                    for (int i = 0; i < RequestQueue.Count; i++)
                    {
                        if( RequestQueue[i] == null ) continue;
                        var popupState = Client.PopupManager.GetPopupState(RequestQueue[i].PopupName);
                        // Leaves the state of the popup now on screen alone so it is not destroyed
                        // while visible. Pooled assets are kept unless destroyPooledAssets is
                        // true.
                        if( popupState != null && !( IsShowingPopup && popupState.PopupController == _currentlyShownPopup ) )
                            if (!popupState.Config.Pooled || destroyPooledAssets)
                                popupState.DestroyAsset();
                    }
            }

            // The queue is always emptied; a popup already on screen keeps showing.
            RequestQueue.Clear();
        }

        public void CancelRequestIfExist( string popupUniqueID )
        {
            // A null ID never matches, and only the first match is removed.
            var requestToRemove = RequestQueue.FirstOrDefault( p => p.PopupUniqueID != null && p.PopupUniqueID == popupUniqueID );
            if( requestToRemove == null ) return;

            RequestQueue.Remove( requestToRemove );
        }

        private void HandlePopupDismissed(F88BasePopupController controller, F88PopupRequest request)
        {
            F88PopupState pupState = Client.PopupManager.GetPopupState( request.PopupName );
            if( pupState != null )
            {
                // A non-pooled asset is destroyed unless another request for the same popup is
                // still queued. Otherwise the controller is moved to this layer's parent so it can
                // be shown again later.
                if( !pupState.Config.Pooled && !RequestExists( request.PopupName ) ) pupState.DestroyAsset();
                else if( controller != null ) controller.transform.SetParent( transform.parent, true );
            }
            else if( controller != null ) Destroy( controller.gameObject );

            _currentlyShownPopup    = null;
            IsShowingPopup          = false;

            // The manager's handler checks all layers and unblocks input only once none of them is
            // busy.
            if( OnPopupDismissed != null ) OnPopupDismissed();
        }

        /// <summary>
        /// Removes the request, fires its completion event, then runs the dismissal path with no
        /// controller, which clears IsShowingPopup and notifies the manager.
        /// </summary>
        private void DiscardRequest( int indexInQueue )
        {
            var request = RequestQueue[indexInQueue];
            RequestQueue.Remove( request );
            request.InvokeCompleteEvent();
            HandlePopupDismissed(null, request);
        }
    }
}
