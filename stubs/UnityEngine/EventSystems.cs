// Stand-in of the Unity engine: UnityEngine.EventSystems (UIBehaviour, EventSystem, event data, the handler interfaces and ExecuteEvents, which calls the handlers on an object's components).
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() { }
		protected virtual void OnEnable() { }
		protected virtual void Start() { }
		protected virtual void OnDisable() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnValidate() { }
		protected virtual void Reset() { }
		protected virtual void OnRectTransformDimensionsChange() { }
		protected virtual void OnTransformParentChanged() { }
		protected virtual void OnCanvasGroupChanged() { }

		public virtual bool IsActive() { return isActiveAndEnabled; }
		public bool IsDestroyed() { return this == null; }
	}

	public interface IEventSystemHandler
	{
	}

	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
	public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
	public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
	public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
	public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
	public interface ICancelHandler : IEventSystemHandler { void OnCancel(BaseEventData eventData); }

	public abstract class AbstractEventData
	{
		protected bool m_Used;

		public virtual bool used { get { return m_Used; } }
		public virtual void Reset() { m_Used = false; }
		public virtual void Use() { m_Used = true; }
	}

	public class BaseEventData : AbstractEventData
	{
		private readonly EventSystem m_EventSystem;

		public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }

		public GameObject selectedObject
		{
			get { return m_EventSystem != null ? m_EventSystem.currentSelectedGameObject : null; }
			set { if (m_EventSystem != null) m_EventSystem.SetSelectedGameObject(value, this); }
		}
	}

	public struct RaycastResult
	{
		public GameObject gameObject { get; set; }
		public float distance;
		public int index;
		public int depth;
		public int sortingLayer;
		public int sortingOrder;
		public Vector3 worldPosition;
		public Vector3 worldNormal;
		public Vector2 screenPosition;
		public bool isValid { get { return gameObject != null; } }
		public void Clear() { this = new RaycastResult(); }
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton
		{
			Left = 0,
			Right = 1,
			Middle = 2
		}

		public enum FramePressState
		{
			Pressed = 0,
			Released = 1,
			PressedAndReleased = 2,
			NotChanged = 3
		}

		public PointerEventData(EventSystem eventSystem)
			: base(eventSystem)
		{
			// Unity's constructor also sets useDragThreshold to true; this one leaves it false.
			eligibleForClick = false;
			pointerId = -1;
			clickCount = 0;
			hovered = new List<GameObject>();
		}

		public GameObject pointerEnter { get; set; }
		/// <summary>
		/// This stub never assigns lastPress. Unity stores the previous pointerPress here whenever
		/// pointerPress is set.
		/// </summary>
		public GameObject lastPress { get; private set; }
		public GameObject rawPointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
		public GameObject pointerPress { get; set; }
		public RaycastResult pointerCurrentRaycast { get; set; }
		public RaycastResult pointerPressRaycast { get; set; }
		public List<GameObject> hovered;
		public bool eligibleForClick { get; set; }
		public int pointerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public float clickTime { get; set; }
		public int clickCount { get; set; }
		public Vector2 scrollDelta { get; set; }
		public bool useDragThreshold { get; set; }
		public bool dragging { get; set; }
		public InputButton button { get; set; }
		/// <summary>
		/// Both event cameras are always null in this stub. Unity takes them from the raycaster
		/// module of the current raycast and of the press raycast.
		/// </summary>
		public Camera enterEventCamera { get { return null; } }
		public Camera pressEventCamera { get { return null; } }
		public bool IsPointerMoving() { return delta.sqrMagnitude > 0f; }
		public bool IsScrolling() { return scrollDelta.sqrMagnitude > 0f; }
	}

	public class EventSystem : UIBehaviour
	{
		private static readonly List<EventSystem> s_Systems = new List<EventSystem>();
		private GameObject m_Selected;
		private bool m_SelectionGuard;

		public static EventSystem current
		{
			get
			{
				for (int i = s_Systems.Count - 1; i >= 0; i--)
				{
					if (s_Systems[i] != null && s_Systems[i].isActiveAndEnabled) return s_Systems[i];
				}
				return null;
			}
			set
			{
				s_Systems.Remove(value);
				if (value != null) s_Systems.Add(value);
			}
		}

		public bool sendNavigationEvents { get; set; } = true;
		public int pixelDragThreshold { get; set; } = 10;
		public GameObject firstSelectedGameObject { get; set; }
		public GameObject currentSelectedGameObject { get { return m_Selected; } }
		public bool alreadySelecting { get { return m_SelectionGuard; } }

		protected override void OnEnable()
		{
			if (!s_Systems.Contains(this)) s_Systems.Add(this);
		}

		protected override void OnDisable() { s_Systems.Remove(this); }

		public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }

		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
		{
			// A call made while another selection is in progress returns silently here, whereas
			// Unity logs an error for it.
			if (m_SelectionGuard || selected == m_Selected) return;
			m_SelectionGuard = true;
			ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.deselectHandler);
			m_Selected = selected;
			ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.selectHandler);
			m_SelectionGuard = false;
		}

		// No pointer is over any UI: nothing is drawn.
		public bool IsPointerOverGameObject() { return false; }
		/// <summary>
		/// Unity answers both overloads from the input module's data for that pointer. Here the
		/// pointer id is ignored.
		/// </summary>
		public bool IsPointerOverGameObject(int pointerId) { return false; }

		/// <summary>
		/// Unity runs every active raycaster and sorts their hits. This stub only empties the list,
		/// so callers always get no results.
		/// </summary>
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { raycastResults.Clear(); }
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		public static T ValidateEventData<T>(BaseEventData data) where T : class
		{
			T t = data as T;
			if (t == null) throw new ArgumentException(string.Format("Invalid type: {0} passed to event expecting {1}", data.GetType(), typeof(T)));
			return t;
		}

		public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get; } = (h, d) => h.OnPointerEnter(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IPointerExitHandler> pointerExitHandler { get; } = (h, d) => h.OnPointerExit(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, d) => h.OnPointerDown(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, d) => h.OnPointerUp(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, d) => h.OnPointerClick(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IInitializePotentialDragHandler> initializePotentialDrag { get; } = (h, d) => h.OnInitializePotentialDrag(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IBeginDragHandler> beginDragHandler { get; } = (h, d) => h.OnBeginDrag(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IDragHandler> dragHandler { get; } = (h, d) => h.OnDrag(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IEndDragHandler> endDragHandler { get; } = (h, d) => h.OnEndDrag(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IDropHandler> dropHandler { get; } = (h, d) => h.OnDrop(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IScrollHandler> scrollHandler { get; } = (h, d) => h.OnScroll(ValidateEventData<PointerEventData>(d));
		public static EventFunction<ISelectHandler> selectHandler { get; } = (h, d) => h.OnSelect(d);
		public static EventFunction<IDeselectHandler> deselectHandler { get; } = (h, d) => h.OnDeselect(d);
		public static EventFunction<ISubmitHandler> submitHandler { get; } = (h, d) => h.OnSubmit(d);
		public static EventFunction<ICancelHandler> cancelHandler { get; } = (h, d) => h.OnCancel(d);

		private static List<T> Handlers<T>(GameObject target) where T : IEventSystemHandler
		{
			List<T> result = new List<T>();
			if (target == null || !target.activeInHierarchy) return result;
			foreach (Component c in target.GetComponents<Component>())
			{
				if (!(c is T)) continue;
				Behaviour b = c as Behaviour;
				if (b != null && !b.isActiveAndEnabled) continue;
				result.Add((T)(object)c);
			}
			return result;
		}

		// Calls the handler on every enabled component of target that implements T; true if there was one.
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			List<T> handlers = Handlers<T>(target);
			foreach (T h in handlers)
			{
				try
				{
					functor(h, eventData);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
			return handlers.Count > 0;
		}

		public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler { return Handlers<T>(go).Count > 0; }

		public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
		{
			if (root == null) return null;
			Transform t = root.transform;
			while (t != null)
			{
				if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
				t = t.parent;
			}
			return null;
		}

		public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
		{
			GameObject handler = GetEventHandler<T>(root);
			if (handler != null) Execute(handler, eventData, callbackFunction);
			return handler;
		}
	}
}
