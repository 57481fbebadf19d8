/*
 * Places layout-model widgets into per-side UI containers and animates those containers when the
 * paytable view toggles or the device orientation changes. Start subscribes to the paytable and
 * orientation events and caches each side's layout group, and OnDestroy removes both
 * subscriptions. Setup reparents each widget under its side's container in list order.
 * OnPaychartShowToggle slides and fades the containers away or back, and HandleOrientationChange
 * adjusts spacing and padding on the left and right groups.
 */
namespace RENNOTIA.Client.F88
{
    using DG.Tweening;
    using System;
    using System.Collections.Generic;
	
    // Unity
    using UnityEngine;
    using UnityEngine.UI;

    //Crittercism
    using RENNOTIA;
    using System.Linq;
    

    public class F88LayoutView : F88MonoBehaviour, IF88LayoutView
    {
        //Private: Constants
        const float DURATION_VISIBILITY_FADE = 0.4f;
        const float VALUE_ALPHA_VISIBLE = 1f;
        const float VALUE_ALPHA_INVISIBLE = 0f;

        const int SPACING_LANDSCAPE = 15;
        const int SPACING_PORTRAIT  = 15;

        const int RIGHT_PADDING_LANDSCAPE = 0;
        const int RIGHT_PADDING_PORTRAIT = 20;

        /// <summary>
        /// These are the offsets, in local units, that containers slide by when the paytable
        /// toggles. The X pair applies to left and right containers and the Y pair to top and
        /// bottom, chosen by orientation.
        /// </summary>
        const float LANDSCAPE_DOTWEEN_FACTOR_X = 350f;
        const float PORTRAIT_DOTWEEN_FACTOR_X = 200f;

        const float LANDSCAPE_DOTWEEN_FACTOR_Y = 450f;
        const float PORTRAIT_DOTWEEN_FACTOR_Y = 300f;

        const string CRITTERCISM_NULL_ERROR_FORMAT = "[LayoutView] {0} field is null";

        /// <summary>
        /// Inspector-assigned binding of a side to its container transform and an optional
        /// CanvasGroup; a null CanvasGroup means that container is moved but not faded.
        /// </summary>
        [Serializable]
        public class F88LayoutContainer
        {
            [SerializeField] public eLayoutSide Side;
            [SerializeField] public Transform Container;
            [SerializeField] public CanvasGroup CanvasGroup;
        }

        //Properties: Serialized
        [SerializeField]
        private F88LayoutContainer[] _layoutContainers;

        //Properties: Private
        private Dictionary<eLayoutSide, HorizontalOrVerticalLayoutGroup> _layoutGroups;

        private void Awake()
        {
            // Created in Awake so the dictionary exists before Start fills it and before any
            // orientation event reads it.
            _layoutGroups = new Dictionary<eLayoutSide, HorizontalOrVerticalLayoutGroup>();
        }

        // Use this for initialization
        void Start()
        {
            //shiny paytable show command
            Client.Slots.Interface.OnIsViewingPaychartsUpdated.AddListener(OnPaychartShowToggle);
            Client.Add<Device.OrientationChangeFinishedEvent>(HandleOrientationChange);

            // Only the first container for each side is cached, so a later duplicate is still
            // animated but never re-spaced. GetComponent can yield null when the container has no
            // layout group, which HandleOrientationChange checks for.
            for (int i = 0; i < _layoutContainers.Length; i++)
            {
                F88LayoutContainer container = _layoutContainers[i];
                if (_layoutGroups.ContainsKey(container.Side))
                {
                    continue;
                }

                _layoutGroups.Add(container.Side, container.Container.GetComponent<HorizontalOrVerticalLayoutGroup>());
            }
        }

        void OnDestroy()
        {
            Client.Slots.Interface.OnIsViewingPaychartsUpdated.RemoveListener(OnPaychartShowToggle);
            Client.Remove<Device.OrientationChangeFinishedEvent>(HandleOrientationChange);
        }

        private void OnPaychartShowToggle(bool shouldShow)
        {
            for (int i = 0; i < _layoutContainers.Length; i++)
            {
                F88LayoutContainer container = _layoutContainers[i];
                // Only LandscapeLeft counts as landscape here, so every other orientation uses the
                // portrait offsets.
                bool isLandscape = Device.GetCurrentOrientation() == ScreenOrientation.LandscapeLeft;
                Vector3 endPosition = CalculatePosition(container, shouldShow, isLandscape);

                // A blendable relative move over one second, adding the offset to the container's
                // current local position rather than targeting a fixed point.
                container.Container.DOBlendableLocalMoveBy(endPosition, 1f);

                if (container.CanvasGroup == null)
                {
                    continue;
                }

                // Showing the paytable fades the container to alpha 0 and stops it taking input;
                // hiding the paytable restores alpha 1 and input.
                float alpha = !shouldShow ? VALUE_ALPHA_VISIBLE : VALUE_ALPHA_INVISIBLE;
                container.CanvasGroup.interactable = !shouldShow;
                container.CanvasGroup.blocksRaycasts = !shouldShow;
                container.CanvasGroup.DOFade(alpha, DURATION_VISIBILITY_FADE);
            }
        }

        /// <summary>
        /// Returns the slide offset for one container. Showing pushes left and bottom containers
        /// negative and right and top containers positive, and hiding reverses the sign. For
        /// example, landscape Right with shouldShow true gives (350, 0, 0), and portrait Bottom
        /// while hiding gives (0, 300, 0). A side outside the four cases gets a zero offset.
        /// </summary>
        private Vector3 CalculatePosition(F88LayoutContainer container, bool shouldShow, bool isLandscape)
        {
            Vector3 finalEndPosition = Vector3.zero;

            float leftRightFactor = isLandscape ? LANDSCAPE_DOTWEEN_FACTOR_X : PORTRAIT_DOTWEEN_FACTOR_X;
            float topBottomFactor = isLandscape ? LANDSCAPE_DOTWEEN_FACTOR_Y : PORTRAIT_DOTWEEN_FACTOR_Y;

            switch (container.Side)
            {
                case eLayoutSide.Left:
                    int factorLeft = shouldShow ? -1 : 1;
                    finalEndPosition = new Vector3((leftRightFactor * factorLeft), 0, 0);
                    break;

                case eLayoutSide.Right:
                    int factorRight = shouldShow ? 1 : -1;
                    finalEndPosition = new Vector3((leftRightFactor * factorRight), 0, 0);
                    break;

                case eLayoutSide.Bottom:
                    int factorBottom = shouldShow ? -1 : 1;
                    finalEndPosition = new Vector3(0, (topBottomFactor * factorBottom), 0);
                    break;

                case eLayoutSide.Top:
                    int factorTop = shouldShow ? 1 : -1;
                    finalEndPosition = new Vector3(0, (topBottomFactor * factorTop), 0);
                    break;
            }

            return finalEndPosition;
        }

        public void Setup(Dictionary<eLayoutSide, List<F88PrioritizedWidget>> layoutObjects)
        {
            // Without containers nothing can be placed, so the null is reported to the client's
            // handled-exception logger and Setup stops.
            if (_layoutContainers == null)
            {
                Client.Crittercism.CallLogHandledException(new Exception(CRITTERCISM_NULL_ERROR_FORMAT.Formato("_layoutContainers")));
                return;
            }

            foreach (KeyValuePair<eLayoutSide, List<F88PrioritizedWidget>> keyValuePair in layoutObjects)
            {
                eLayoutSide side = keyValuePair.Key;
                List<F88PrioritizedWidget> widgets = keyValuePair.Value;

                // Every side present in layoutObjects must have a matching container, or First
                // throws.
                F88LayoutContainer layoutContainer = _layoutContainers.First((lc) => lc.Side == side);
                for (int i = 0; i < widgets.Count; i++)
                {
                    if (widgets[i] == null)
                    {
                        // A null slot is reported and skipped, but i still advances, so the later
                        // widgets keep their list positions as sibling indices.
                        Client.Crittercism.CallLogHandledException(new Exception(CRITTERCISM_NULL_ERROR_FORMAT.Formato("object at index " + i + " on side: " + side)));
                        continue;
                    }

                    //NOTE: new UI changes mean that the UI's should no longer be instantiated into canvas by default.
                    //These implementations must now set a prefab-specific parent
                    widgets[i].transform.SetParent(layoutContainer.Container, false);
                    // The sibling index mirrors the model's sorted order, so the container's
                    // layout group arranges widgets by Priority, then DateTimePriority. Passing
                    // false to SetParent keeps each widget's local layout values rather than its
                    // world position.
                    widgets[i].transform.SetSiblingIndex(i);
                }
            }
        }

        public void DestroySelf()
        {
            Destroy(gameObject);
        }

        private void HandleOrientationChange(Device.OrientationChangeFinishedEvent eventData)
        {
            // Only LandscapeLeft and Portrait change anything; other orientations return without
            // effect. Spacing is 15 in both cases, so the visible difference is the right group's
            // right padding: 0 in landscape versus 20 in portrait.
            switch (eventData.NewOrientation)
            {
                case ScreenOrientation.LandscapeLeft:
                    if (_layoutGroups.ContainsKey(eLayoutSide.Left) && _layoutGroups[eLayoutSide.Left] != null)
                    {
                        _layoutGroups[eLayoutSide.Left].spacing = SPACING_LANDSCAPE;
                    }
                    if (_layoutGroups.ContainsKey(eLayoutSide.Right) && _layoutGroups[eLayoutSide.Right] != null)
                    {
                        _layoutGroups[eLayoutSide.Right].padding.right = RIGHT_PADDING_LANDSCAPE;
                    }

                    break;

                case ScreenOrientation.Portrait:
                    if (_layoutGroups.ContainsKey(eLayoutSide.Left) && _layoutGroups[eLayoutSide.Left] != null)
                    {
                        _layoutGroups[eLayoutSide.Left].spacing = SPACING_PORTRAIT;
                    }
                    if (_layoutGroups.ContainsKey(eLayoutSide.Right) && _layoutGroups[eLayoutSide.Right] != null)
                    {
                        _layoutGroups[eLayoutSide.Right].padding.right = RIGHT_PADDING_PORTRAIT;
                    }
                    break;

                default:
                    return;
            }
        }
    }
}
