// Stand-in of the Unity engine: UnityEngine.UI (graphics, controls, layout) and Canvas/CanvasGroup/CanvasRenderer. The components keep their state and raise their events; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum RenderMode
	{
		ScreenSpaceOverlay = 0,
		ScreenSpaceCamera = 1,
		WorldSpace = 2
	}

	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public float scaleFactor { get; set; } = 1f;
		public float referencePixelsPerUnit { get; set; } = 100f;
		public float planeDistance { get; set; } = 100f;
		public bool overrideSorting { get; set; }
		public bool pixelPerfect { get; set; }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get; set; }
		public bool isRootCanvas { get { return transform == null || transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; } }

		public Canvas rootCanvas
		{
			get
			{
				Canvas root = this;
				Transform t = transform != null ? transform.parent : null;
				while (t != null)
				{
					Canvas c = t.GetComponent<Canvas>();
					if (c != null) root = c;
					t = t.parent;
				}
				return root;
			}
		}

		/// <summary>
		/// This does nothing here, unlike Unity, which runs the pending layout and graphic rebuilds
		/// at once.
		/// </summary>
		public static void ForceUpdateCanvases() { }
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}

	public sealed class CanvasRenderer : Component
	{
		private Color m_Color = Color.white;
		private float m_Alpha = 1f;

		public bool cull { get; set; }
		public int materialCount { get; set; }
		public void SetColor(Color color) { m_Color = color; }
		public Color GetColor() { return m_Color; }
		public void SetAlpha(float alpha) { m_Alpha = alpha; }
		public float GetAlpha() { return m_Alpha; }
		public void Clear() { }
	}
}

namespace UnityEngine.UI
{
	public interface ICanvasElement
	{
		Transform transform { get; }
		void Rebuild(CanvasUpdate executing);
	}

	public enum CanvasUpdate
	{
		Prelayout = 0,
		Layout = 1,
		PostLayout = 2,
		PreRender = 3,
		LatePreRender = 4,
		MaxUpdateValue = 5
	}

	public interface IMeshModifier
	{
		void ModifyMesh(VertexHelper verts);
	}

	public interface ILayoutElement
	{
		float minWidth { get; }
		float preferredWidth { get; }
		float flexibleWidth { get; }
		float minHeight { get; }
		float preferredHeight { get; }
		float flexibleHeight { get; }
		int layoutPriority { get; }
		void CalculateLayoutInputHorizontal();
		void CalculateLayoutInputVertical();
	}

	public interface ILayoutController
	{
		void SetLayoutHorizontal();
		void SetLayoutVertical();
	}

	public interface ILayoutGroup : ILayoutController
	{
	}

	public interface ILayoutSelfController : ILayoutController
	{
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Vector3 normal;
		public Vector4 tangent;
		public Color32 color;
		public Vector2 uv0;
		public Vector2 uv1;
		public Vector2 uv2;
		public Vector2 uv3;

		public static UIVertex simpleVert
		{
			get
			{
				UIVertex v = new UIVertex();
				v.normal = Vector3.back;
				v.tangent = new Vector4(1f, 0f, 0f, -1f);
				v.color = new Color32(255, 255, 255, 255);
				return v;
			}
		}
	}

	public class VertexHelper : IDisposable
	{
		private readonly List<UIVertex> m_Verts = new List<UIVertex>();
		private readonly List<int> m_Indices = new List<int>();

		public VertexHelper()
		{
		}

		public VertexHelper(Mesh m)
		{
			Vector3[] positions = m.vertices;
			for (int i = 0; i < positions.Length; i++)
			{
				// Only the positions are read from the mesh, and every other channel starts from
				// simpleVert. Unity also copies the mesh's colors, UVs, normals and tangents.
				UIVertex v = UIVertex.simpleVert;
				v.position = positions[i];
				m_Verts.Add(v);
			}
			m_Indices.AddRange(m.triangles);
		}

		public int currentVertCount { get { return m_Verts.Count; } }
		public int currentIndexCount { get { return m_Indices.Count; } }

		public void Clear()
		{
			m_Verts.Clear();
			m_Indices.Clear();
		}

		public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_Verts[i]; }
		public void SetUIVertex(UIVertex vertex, int i) { m_Verts[i] = vertex; }

		public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
		{
			UIVertex v = UIVertex.simpleVert;
			v.position = position;
			v.color = color;
			v.uv0 = uv0;
			m_Verts.Add(v);
		}

		public void AddVert(UIVertex v) { m_Verts.Add(v); }

		public void AddTriangle(int idx0, int idx1, int idx2)
		{
			m_Indices.Add(idx0);
			m_Indices.Add(idx1);
			m_Indices.Add(idx2);
		}

		public void AddUIVertexQuad(UIVertex[] verts)
		{
			int start = m_Verts.Count;
			for (int i = 0; i < 4; i++) m_Verts.Add(verts[i]);
			AddTriangle(start, start + 1, start + 2);
			AddTriangle(start + 2, start + 3, start);
		}

		public void AddUIVertexStream(List<UIVertex> verts, List<int> indices)
		{
			int start = m_Verts.Count;
			m_Verts.AddRange(verts);
			if (indices != null) foreach (int i in indices) m_Indices.Add(start + i);
		}

		public void AddUIVertexTriangleStream(List<UIVertex> verts)
		{
			int start = m_Verts.Count;
			m_Verts.AddRange(verts);
			for (int i = 0; i < verts.Count; i++) m_Indices.Add(start + i);
		}

		// The stream form: one vertex per index (three per triangle).
		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			foreach (int i in m_Indices) stream.Add(m_Verts[i]);
		}

		public void FillMesh(Mesh mesh)
		{
			Vector3[] positions = new Vector3[m_Verts.Count];
			Color32[] colors = new Color32[m_Verts.Count];
			Vector2[] uvs = new Vector2[m_Verts.Count];
			for (int i = 0; i < m_Verts.Count; i++)
			{
				positions[i] = m_Verts[i].position;
				colors[i] = m_Verts[i].color;
				uvs[i] = m_Verts[i].uv0;
			}
			// This stub writes only positions, colors32, uv and triangles. Unity also writes the
			// extra UV channels, normals and tangents.
			mesh.Clear();
			mesh.vertices = positions;
			mesh.colors32 = colors;
			mesh.uv = uvs;
			mesh.triangles = m_Indices.ToArray();
			mesh.RecalculateBounds();
		}

		public void Dispose() { Clear(); }
	}

	public abstract class Graphic : UIBehaviour, ICanvasElement
	{
		private Color m_Color = Color.white;
		private Material m_Material;
		private static Material s_DefaultUI;

		public static Material defaultGraphicMaterial
		{
			get
			{
				if (s_DefaultUI == null) s_DefaultUI = new Material(Shader.Find("UI/Default"));
				return s_DefaultUI;
			}
		}

		public virtual Color color { get { return m_Color; } set { m_Color = value; SetVerticesDirty(); } }
		public virtual bool raycastTarget { get; set; } = true;
		public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }
		public virtual Material material { get { return m_Material != null ? m_Material : defaultMaterial; } set { m_Material = value; SetMaterialDirty(); } }
		public virtual Material materialForRendering { get { return material; } }
		public virtual Texture mainTexture { get { return null; } }
		/// <summary>
		/// This is the sibling index, unlike Unity, which returns the renderer's absolute depth on
		/// the canvas, or -1 when the graphic is not drawn.
		/// </summary>
		public int depth { get { return transform != null ? transform.GetSiblingIndex() : -1; } }
		public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
		public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }

		public CanvasRenderer canvasRenderer
		{
			get
			{
				CanvasRenderer r = GetComponent<CanvasRenderer>();
				if (r == null && gameObject != null) r = gameObject.AddComponent<CanvasRenderer>();
				return r;
			}
		}

		public virtual void SetAllDirty()
		{
			SetLayoutDirty();
			SetVerticesDirty();
			SetMaterialDirty();
		}

		/// <summary>
		/// These dirty hooks are empty here, so no rebuild is ever queued and OnPopulateMesh is
		/// never run. Unity registers the graphic for a rebuild and fires its dirty callbacks.
		/// </summary>
		public virtual void SetLayoutDirty() { }
		public virtual void SetVerticesDirty() { }
		public virtual void SetMaterialDirty() { }
		public virtual void Rebuild(CanvasUpdate update) { }
		public virtual void SetNativeSize() { }

		// Builds the graphic's quad and lets the mesh effects on the object change it.
		protected virtual void OnPopulateMesh(VertexHelper vh)
		{
			Rect r = rectTransform != null ? rectTransform.rect : new Rect(0f, 0f, 0f, 0f);
			Color32 c = color;
			vh.Clear();
			vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0f, 0f));
			vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0f, 1f));
			vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1f, 1f));
			vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1f, 0f));
			vh.AddTriangle(0, 1, 2);
			vh.AddTriangle(2, 3, 0);
		}

		/// <summary>
		/// The colour is set at once, and duration, ignoreTimeScale and useAlpha are ignored. Unity
		/// tweens over the duration and, with useAlpha off, keeps the current alpha.
		/// </summary>
		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
		{
			canvasRenderer.SetColor(targetColor);
		}

		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
		{
			canvasRenderer.SetColor(targetColor);
		}

		/// <summary>
		/// The alpha is set at once, unlike Unity, which fades to it over the duration.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			canvasRenderer.SetAlpha(alpha);
		}

		/// <summary>
		/// This only checks isActiveAndEnabled. Unity also asks the raycast filters and the
		/// CanvasGroup blocksRaycasts flags up the parent chain.
		/// </summary>
		public virtual bool Raycast(Vector2 sp, Camera eventCamera) { return isActiveAndEnabled; }
	}

	public abstract class MaskableGraphic : Graphic
	{
		public bool maskable { get; set; } = true;
		public virtual void RecalculateClipping() { }
		public virtual void RecalculateMasking() { }
	}

	public class Text : MaskableGraphic, ILayoutElement
	{
		private string m_Text = string.Empty;

		public virtual string text
		{
			get { return m_Text; }
			set
			{
				string v = value ?? string.Empty;
				if (m_Text == v) return;
				m_Text = v;
				SetVerticesDirty();
				SetLayoutDirty();
			}
		}

		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public bool alignByGeometry { get; set; }
		public bool supportRichText { get; set; } = true;
		public bool resizeTextForBestFit { get; set; }
		public int resizeTextMinSize { get; set; } = 10;
		public int resizeTextMaxSize { get; set; } = 40;
		public float lineSpacing { get; set; } = 1f;
		/// <summary>
		/// This is always 1 here, unlike Unity, which derives it from the canvas scale factor and
		/// the font.
		/// </summary>
		public float pixelsPerUnit { get { return 1f; } }
		public override Texture mainTexture { get { return font != null && font.material != null ? font.material.mainTexture : null; } }

		// A plain measure: every character half the font size wide, lines one font size high.
		public virtual float preferredWidth
		{
			get
			{
				float widest = 0f;
				// The font and style are never read, unlike Unity, which measures through the
				// font's glyphs; "ab\ncde" at size 14 gives 3 * 14 * 0.5 = 21.
				foreach (string line in m_Text.Split('\n')) widest = Math.Max(widest, line.Length * fontSize * 0.5f);
				return widest;
			}
		}

		public virtual float preferredHeight { get { return m_Text.Length == 0 ? 0f : m_Text.Split('\n').Length * fontSize * lineSpacing; } }
		public virtual float minWidth { get { return 0f; } }
		public virtual float minHeight { get { return 0f; } }
		public virtual float flexibleWidth { get { return -1f; } }
		public virtual float flexibleHeight { get { return -1f; } }
		public virtual int layoutPriority { get { return 0; } }
		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
	}

	public class Image : MaskableGraphic, ILayoutElement
	{
		public enum Type
		{
			Simple = 0,
			Sliced = 1,
			Tiled = 2,
			Filled = 3
		}

		public enum FillMethod
		{
			Horizontal = 0,
			Vertical = 1,
			Radial90 = 2,
			Radial180 = 3,
			Radial360 = 4
		}

		public enum OriginHorizontal
		{
			Left = 0,
			Right = 1
		}

		public enum OriginVertical
		{
			Bottom = 0,
			Top = 1
		}

		private Sprite m_Sprite;
		private float m_FillAmount = 1f;

		public Sprite sprite { get { return m_Sprite; } set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
		/// <summary>
		/// Reading this gives back only what was set, so it is null when unset. Unity's getter
		/// falls back to sprite.
		/// </summary>
		public Sprite overrideSprite { get; set; }
		public Type type { get; set; }
		public bool preserveAspect { get; set; }
		public bool fillCenter { get; set; } = true;
		public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); } }
		public bool fillClockwise { get; set; } = true;
		public int fillOrigin { get; set; }
		public float alphaHitTestMinimumThreshold { get; set; }
		public override Texture mainTexture { get { Sprite s = overrideSprite ?? m_Sprite; return s != null ? s.texture : null; } }

		public override void SetNativeSize()
		{
			Sprite s = overrideSprite ?? m_Sprite;
			// The raw sprite rect is used here. Unity divides it by the image's pixels per unit,
			// taken from the sprite and the canvas reference pixels per unit.
			if (s != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(s.rect.width, s.rect.height);
		}

		/// <summary>
		/// These are raw sprite pixels, with no division by pixels per unit as in Unity.
		/// </summary>
		public virtual float preferredWidth { get { Sprite s = overrideSprite ?? m_Sprite; return s != null ? s.rect.width : 0f; } }
		public virtual float preferredHeight { get { Sprite s = overrideSprite ?? m_Sprite; return s != null ? s.rect.height : 0f; } }
		public virtual float minWidth { get { return 0f; } }
		public virtual float minHeight { get { return 0f; } }
		public virtual float flexibleWidth { get { return -1f; } }
		public virtual float flexibleHeight { get { return -1f; } }
		public virtual int layoutPriority { get { return 0; } }
		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
	}

	public class RawImage : MaskableGraphic
	{
		private Texture m_Texture;

		public Texture texture { get { return m_Texture; } set { if (m_Texture == value) return; m_Texture = value; SetAllDirty(); } }
		public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public override Texture mainTexture { get { return m_Texture; } }

		public override void SetNativeSize()
		{
			if (m_Texture != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(m_Texture.width * uvRect.width, m_Texture.height * uvRect.height);
		}
	}

	[Serializable]
	public struct ColorBlock
	{
		public Color normalColor { get; set; }
		public Color highlightedColor { get; set; }
		public Color pressedColor { get; set; }
		public Color selectedColor { get; set; }
		public Color disabledColor { get; set; }
		public float colorMultiplier { get; set; }
		public float fadeDuration { get; set; }

		public static ColorBlock defaultColorBlock
		{
			get
			{
				ColorBlock b = new ColorBlock();
				b.normalColor = new Color32(255, 255, 255, 255);
				b.highlightedColor = new Color32(245, 245, 245, 255);
				b.pressedColor = new Color32(200, 200, 200, 255);
				b.selectedColor = new Color32(245, 245, 245, 255);
				b.disabledColor = new Color32(200, 200, 200, 128);
				b.colorMultiplier = 1f;
				b.fadeDuration = 0.1f;
				return b;
			}
		}
	}

	[Serializable]
	public struct SpriteState
	{
		public Sprite highlightedSprite { get; set; }
		public Sprite pressedSprite { get; set; }
		public Sprite selectedSprite { get; set; }
		public Sprite disabledSprite { get; set; }
	}

	[Serializable]
	public struct Navigation
	{
		public enum Mode
		{
			None = 0,
			Horizontal = 1,
			Vertical = 2,
			Automatic = 3,
			Explicit = 4
		}

		public Mode mode { get; set; }

		public static Navigation defaultNavigation
		{
			get
			{
				Navigation n = new Navigation();
				n.mode = Mode.Automatic;
				return n;
			}
		}
	}

	public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
	{
		public enum Transition
		{
			None = 0,
			ColorTint = 1,
			SpriteSwap = 2,
			Animation = 3
		}

		private bool m_Interactable = true;

		public bool interactable
		{
			get { return m_Interactable; }
			// This only stores the flag. Unity also deselects the object when it turns
			// non-interactable and updates the transition visuals.
			set { m_Interactable = value; }
		}

		public Transition transition { get; set; } = Transition.ColorTint;
		public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;
		public SpriteState spriteState { get; set; }
		public Navigation navigation { get; set; } = Navigation.defaultNavigation;
		public Graphic targetGraphic { get; set; }

		public Image image
		{
			get { return targetGraphic as Image; }
			set { targetGraphic = value; }
		}

		public Animator animator { get { return GetComponent<Animator>(); } }

		// Unity also asks the CanvasGroups above: a group with interactable off (and not ignoring its parents' groups) disables the control.
		public virtual bool IsInteractable()
		{
			if (!m_Interactable) return false;
			Transform t = transform;
			while (t != null)
			{
				CanvasGroup g = t.GetComponent<CanvasGroup>();
				if (g != null && g.enabled)
				{
					if (!g.interactable) return false;
					if (g.ignoreParentGroups) break;
				}
				t = t.parent;
			}
			return true;
		}

		public virtual void Select()
		{
			if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
		}

		/// <summary>
		/// The pointer and selection handlers are empty, so there is no tint or sprite transition.
		/// Unity also selects the object on a left pointer down.
		/// </summary>
		public virtual void OnPointerDown(PointerEventData eventData) { }
		public virtual void OnPointerUp(PointerEventData eventData) { }
		public virtual void OnPointerEnter(PointerEventData eventData) { }
		public virtual void OnPointerExit(PointerEventData eventData) { }
		public virtual void OnSelect(BaseEventData eventData) { }
		public virtual void OnDeselect(BaseEventData eventData) { }
	}

	public class Button : Selectable, IPointerClickHandler, ISubmitHandler
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

		private void Press()
		{
			if (!IsActive() || !IsInteractable()) return;
			m_OnClick.Invoke();
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
			Press();
		}

		public virtual void OnSubmit(BaseEventData eventData) { Press(); }
	}

	public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
	{
		public enum ToggleTransition
		{
			None = 0,
			Fade = 1
		}

		[Serializable]
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		private bool m_IsOn;
		private ToggleGroup m_Group;

		public ToggleTransition toggleTransition { get; set; } = ToggleTransition.Fade;
		public Graphic graphic { get; set; }
		public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

		public ToggleGroup group
		{
			get { return m_Group; }
			set
			{
				if (m_Group != null) m_Group.UnregisterToggle(this);
				m_Group = value;
				if (m_Group != null)
				{
					m_Group.RegisterToggle(this);
					if (m_IsOn) m_Group.NotifyToggleOn(this);
				}
			}
		}

		public bool isOn
		{
			get { return m_IsOn; }
			set { Set(value, true); }
		}

		public void SetIsOnWithoutNotify(bool value) { Set(value, false); }

		private void Set(bool value, bool sendCallback)
		{
			if (m_IsOn == value) return;
			m_IsOn = value;
			if (m_Group != null && IsActive())
			{
				if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
				{
					m_IsOn = true;
					m_Group.NotifyToggleOn(this, sendCallback);
				}
			}
			// The alpha is set at once whatever toggleTransition holds, unlike Unity, which fades
			// over 0.1 seconds for Fade.
			if (graphic != null) graphic.canvasRenderer.SetAlpha(m_IsOn ? 1f : 0f);
			if (sendCallback) onValueChanged.Invoke(m_IsOn);
		}

		private void InternalToggle()
		{
			if (!IsActive() || !IsInteractable()) return;
			isOn = !isOn;
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
			InternalToggle();
		}

		public virtual void OnSubmit(BaseEventData eventData) { InternalToggle(); }
	}

	public class ToggleGroup : UIBehaviour
	{
		private readonly List<Toggle> m_Toggles = new List<Toggle>();

		public bool allowSwitchOff { get; set; }

		public void RegisterToggle(Toggle toggle)
		{
			if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle);
		}

		public void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }

		public void NotifyToggleOn(Toggle toggle) { NotifyToggleOn(toggle, true); }

		public void NotifyToggleOn(Toggle toggle, bool sendCallback)
		{
			// A toggle that is not in this group is accepted here. Unity throws an
			// ArgumentException for it.
			foreach (Toggle t in m_Toggles.ToArray())
			{
				if (t == toggle) continue;
				if (sendCallback) t.isOn = false;
				else t.SetIsOnWithoutNotify(false);
			}
		}

		public bool AnyTogglesOn()
		{
			foreach (Toggle t in m_Toggles) if (t.isOn) return true;
			return false;
		}

		public IEnumerable<Toggle> ActiveToggles()
		{
			List<Toggle> on = new List<Toggle>();
			foreach (Toggle t in m_Toggles) if (t.isOn) on.Add(t);
			return on;
		}

		public void SetAllTogglesOff()
		{
			bool old = allowSwitchOff;
			allowSwitchOff = true;
			foreach (Toggle t in m_Toggles.ToArray()) t.isOn = false;
			allowSwitchOff = old;
		}
	}

	public class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler
	{
		public enum Direction
		{
			LeftToRight = 0,
			RightToLeft = 1,
			BottomToTop = 2,
			TopToBottom = 3
		}

		[Serializable]
		public class SliderEvent : UnityEvent<float>
		{
		}

		private float m_Value;
		private float m_MinValue;
		private float m_MaxValue = 1f;
		private bool m_WholeNumbers;

		public RectTransform fillRect { get; set; }
		public RectTransform handleRect { get; set; }
		public Direction direction { get; set; }
		public SliderEvent onValueChanged { get; set; } = new SliderEvent();

		public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value, true); } }
		public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value, true); } }
		public bool wholeNumbers { get { return m_WholeNumbers; } set { m_WholeNumbers = value; Set(m_Value, true); } }

		public virtual float value
		{
			get { return m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; }
			set { Set(value, true); }
		}

		public float normalizedValue
		{
			get { return Mathf.Approximately(minValue, maxValue) ? 0f : Mathf.InverseLerp(minValue, maxValue, value); }
			set { this.value = Mathf.Lerp(minValue, maxValue, value); }
		}

		public virtual void SetValueWithoutNotify(float input) { Set(input, false); }

		protected virtual void Set(float input, bool sendCallback)
		{
			float v = Mathf.Clamp(input, m_MinValue, m_MaxValue);
			if (m_WholeNumbers) v = Mathf.Round(v);
			if (m_Value == v) return;
			m_Value = v;
			// fillRect and handleRect are never moved, unlike Unity, which updates them on every
			// value change.
			if (sendCallback) onValueChanged.Invoke(v);
		}

		/// <summary>
		/// Drags change nothing here, unlike Unity, which sets the value from the pointer position.
		/// </summary>
		public virtual void OnDrag(PointerEventData eventData) { }
		public virtual void OnInitializePotentialDrag(PointerEventData eventData) { }
	}

	public class Scrollbar : Selectable, IDragHandler, IBeginDragHandler, IInitializePotentialDragHandler
	{
		public enum Direction
		{
			LeftToRight = 0,
			RightToLeft = 1,
			BottomToTop = 2,
			TopToBottom = 3
		}

		[Serializable]
		public class ScrollEvent : UnityEvent<float>
		{
		}

		private float m_Value;
		private float m_Size = 0.2f;

		public RectTransform handleRect { get; set; }
		public Direction direction { get; set; }
		public int numberOfSteps { get; set; }
		public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
		public float size { get { return m_Size; } set { m_Size = Mathf.Clamp01(value); } }

		public float value
		{
			get { return m_Value; }
			set { Set(value, true); }
		}

		public virtual void SetValueWithoutNotify(float input) { Set(input, false); }

		private void Set(float input, bool sendCallback)
		{
			float v = Mathf.Clamp01(input);
			if (numberOfSteps > 1) v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
			if (m_Value == v) return;
			m_Value = v;
			if (sendCallback) onValueChanged.Invoke(v);
		}

		public virtual void OnBeginDrag(PointerEventData eventData) { }
		/// <summary>
		/// Drags change nothing here, unlike Unity, which moves the value with the pointer.
		/// </summary>
		public virtual void OnDrag(PointerEventData eventData) { }
		public virtual void OnInitializePotentialDrag(PointerEventData eventData) { }
	}

	public class InputField : Selectable, IPointerClickHandler, ISubmitHandler
	{
		public enum ContentType
		{
			Standard = 0,
			Autocorrected = 1,
			IntegerNumber = 2,
			DecimalNumber = 3,
			Alphanumeric = 4,
			Name = 5,
			EmailAddress = 6,
			Password = 7,
			Pin = 8,
			Custom = 9
		}

		public enum InputType
		{
			Standard = 0,
			AutoCorrect = 1,
			Password = 2
		}

		public enum LineType
		{
			SingleLine = 0,
			MultiLineSubmit = 1,
			MultiLineNewline = 2
		}

		public enum CharacterValidation
		{
			None = 0,
			Integer = 1,
			Decimal = 2,
			Alphanumeric = 3,
			Name = 4,
			EmailAddress = 5
		}

		[Serializable]
		public class SubmitEvent : UnityEvent<string>
		{
		}

		[Serializable]
		public class OnChangeEvent : UnityEvent<string>
		{
		}

		public delegate char OnValidateInput(string text, int charIndex, char addedChar);

		private string m_Text = string.Empty;
		private Text m_TextComponent;

		public Text textComponent
		{
			get { return m_TextComponent; }
			set { m_TextComponent = value; if (m_TextComponent != null) m_TextComponent.text = m_Text; }
		}

		public Graphic placeholder { get; set; }
		public ContentType contentType { get; set; }
		public InputType inputType { get; set; }
		public LineType lineType { get; set; }
		public CharacterValidation characterValidation { get; set; }
		public TouchScreenKeyboardType keyboardType { get; set; }
		public int characterLimit { get; set; }
		public bool readOnly { get; set; }
		public bool isFocused { get; private set; }
		public bool multiLine { get { return lineType != LineType.SingleLine; } }
		public int caretPosition { get; set; }
		public Color caretColor { get; set; } = Color.black;
		public Color selectionColor { get; set; }
		public bool shouldHideMobileInput { get; set; }
		public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
		public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
		public OnValidateInput onValidateInput { get; set; }

		public string text
		{
			get { return m_Text; }
			set { SetText(value, true); }
		}

		public void SetTextWithoutNotify(string input) { SetText(input, false); }

		private void SetText(string value, bool sendCallback)
		{
			// Only null and characterLimit are handled here. Unity also strips newlines and tabs
			// in single-line mode and runs characterValidation and onValidateInput on each
			// character.
			string v = value ?? string.Empty;
			if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
			if (m_Text == v) return;
			m_Text = v;
			if (m_TextComponent != null) m_TextComponent.text = v;
			if (placeholder != null) placeholder.enabled = v.Length == 0;
			if (sendCallback) onValueChanged.Invoke(v);
		}

		/// <summary>
		/// Focus is set at once without checking readOnly or interactable. Unity activates the
		/// field on the next update.
		/// </summary>
		public void ActivateInputField() { isFocused = true; }

		public void DeactivateInputField()
		{
			if (!isFocused) return;
			isFocused = false;
			onEndEdit.Invoke(m_Text);
		}

		public void ForceLabelUpdate() { if (m_TextComponent != null) m_TextComponent.text = m_Text; }
		/// <summary>
		/// The shift argument is ignored, so no selection is extended as it is in Unity.
		/// </summary>
		public void MoveTextEnd(bool shift) { caretPosition = m_Text.Length; }
		public void MoveTextStart(bool shift) { caretPosition = 0; }

		public virtual void OnPointerClick(PointerEventData eventData) { ActivateInputField(); }
		/// <summary>
		/// Submit ends editing here, unlike Unity, where submit on an unfocused field activates it.
		/// </summary>
		public virtual void OnSubmit(BaseEventData eventData) { DeactivateInputField(); }
	}

	public class Dropdown : Selectable, IPointerClickHandler, ISubmitHandler
	{
		public class OptionData
		{
			public OptionData() { }
			public OptionData(string text) { this.text = text; }
			public OptionData(Sprite image) { this.image = image; }
			public OptionData(string text, Sprite image) { this.text = text; this.image = image; }

			public string text { get; set; }
			public Sprite image { get; set; }
		}

		[Serializable]
		public class DropdownEvent : UnityEvent<int>
		{
		}

		private int m_Value;

		public List<OptionData> options { get; set; } = new List<OptionData>();
		public Text captionText { get; set; }
		public Image captionImage { get; set; }
		public RectTransform template { get; set; }
		public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

		public int value
		{
			get { return m_Value; }
			set { Set(value, true); }
		}

		public void SetValueWithoutNotify(int input) { Set(input, false); }

		private void Set(int input, bool sendCallback)
		{
			int v = options.Count == 0 ? 0 : Mathf.Clamp(input, 0, options.Count - 1);
			if (m_Value == v) return;
			m_Value = v;
			RefreshShownValue();
			if (sendCallback) onValueChanged.Invoke(v);
		}

		public void RefreshShownValue()
		{
			if (captionText != null) captionText.text = m_Value < options.Count ? options[m_Value].text : string.Empty;
			if (captionImage != null) captionImage.sprite = m_Value < options.Count ? options[m_Value].image : null;
		}

		public void AddOptions(List<OptionData> options) { this.options.AddRange(options); RefreshShownValue(); }

		public void AddOptions(List<string> options)
		{
			foreach (string s in options) this.options.Add(new OptionData(s));
			RefreshShownValue();
		}

		public void ClearOptions()
		{
			options.Clear();
			m_Value = 0;
			RefreshShownValue();
		}

		/// <summary>
		/// No option list is opened or closed here, unlike Unity, which builds the list from
		/// template.
		/// </summary>
		public void Show() { }
		public void Hide() { }

		public virtual void OnPointerClick(PointerEventData eventData) { Show(); }
		public virtual void OnSubmit(BaseEventData eventData) { Show(); }
	}

	public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
	{
		public enum MovementType
		{
			Unrestricted = 0,
			Elastic = 1,
			Clamped = 2
		}

		public enum ScrollbarVisibility
		{
			Permanent = 0,
			AutoHide = 1,
			AutoHideAndExpandViewport = 2
		}

		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2>
		{
		}

		private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

		public RectTransform content { get; set; }
		public RectTransform viewport { get; set; }
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public MovementType movementType { get; set; } = MovementType.Elastic;
		public float elasticity { get; set; } = 0.1f;
		public bool inertia { get; set; } = true;
		public float decelerationRate { get; set; } = 0.135f;
		public float scrollSensitivity { get; set; } = 1f;
		public Scrollbar horizontalScrollbar { get; set; }
		public Scrollbar verticalScrollbar { get; set; }
		public ScrollbarVisibility horizontalScrollbarVisibility { get; set; }
		public ScrollbarVisibility verticalScrollbarVisibility { get; set; }
		public Vector2 velocity { get; set; }
		public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

		public Vector2 normalizedPosition
		{
			get { return m_NormalizedPosition; }
			set
			{
				// Only the stored value changes, and the scrollbars follow silently; content is
				// never moved. Unity computes this position from the content and viewport bounds
				// and moves the content to set it.
				Vector2 v = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y));
				if (v == m_NormalizedPosition) return;
				m_NormalizedPosition = v;
				if (horizontalScrollbar != null) horizontalScrollbar.SetValueWithoutNotify(v.x);
				if (verticalScrollbar != null) verticalScrollbar.SetValueWithoutNotify(v.y);
				onValueChanged.Invoke(v);
			}
		}

		public float horizontalNormalizedPosition
		{
			get { return m_NormalizedPosition.x; }
			set { normalizedPosition = new Vector2(value, m_NormalizedPosition.y); }
		}

		public float verticalNormalizedPosition
		{
			get { return m_NormalizedPosition.y; }
			set { normalizedPosition = new Vector2(m_NormalizedPosition.x, value); }
		}

		public void StopMovement() { velocity = Vector2.zero; }

		public virtual void OnInitializePotentialDrag(PointerEventData eventData) { velocity = Vector2.zero; }
		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnEndDrag(PointerEventData eventData) { }
		public virtual void OnDrag(PointerEventData eventData) { }
		/// <summary>
		/// Drags and wheel scrolls move nothing here, unlike Unity.
		/// </summary>
		public virtual void OnScroll(PointerEventData data) { }
	}

	public class Mask : UIBehaviour
	{
		public bool showMaskGraphic { get; set; } = true;
		public Graphic graphic { get { return GetComponent<Graphic>(); } }
		public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
		public virtual bool MaskEnabled() { return IsActive() && graphic != null; }
	}

	public class RectMask2D : UIBehaviour
	{
		public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
		/// <summary>
		/// This is the local rect of the RectTransform, unlike Unity, which gives the rect in
		/// canvas space.
		/// </summary>
		public Rect canvasRect { get { return rectTransform != null ? rectTransform.rect : new Rect(0f, 0f, 0f, 0f); } }
	}

	public class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode
		{
			ConstantPixelSize = 0,
			ScaleWithScreenSize = 1,
			ConstantPhysicalSize = 2
		}

		public enum ScreenMatchMode
		{
			MatchWidthOrHeight = 0,
			Expand = 1,
			Shrink = 2
		}

		/// <summary>
		/// The settings are only stored, and no scale factor is ever applied to the Canvas, unlike
		/// Unity.
		/// </summary>
		public ScaleMode uiScaleMode { get; set; }
		public float scaleFactor { get; set; } = 1f;
		public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
		public ScreenMatchMode screenMatchMode { get; set; }
		public float matchWidthOrHeight { get; set; }
		public float referencePixelsPerUnit { get; set; } = 100f;
	}

	public abstract class BaseRaycaster : UIBehaviour
	{
		public virtual Camera eventCamera { get { return null; } }
		public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
	}

	public class GraphicRaycaster : BaseRaycaster
	{
		public bool ignoreReversedGraphics { get; set; } = true;

		public override Camera eventCamera
		{
			get
			{
				Canvas c = GetComponent<Canvas>();
				// A ScreenSpaceCamera canvas with no worldCamera gives Camera.main here. Unity
				// returns null for it.
				if (c == null || c.renderMode == RenderMode.ScreenSpaceOverlay) return null;
				return c.worldCamera != null ? c.worldCamera : Camera.main;
			}
		}

		/// <summary>
		/// No hits are ever appended, unlike Unity, which tests every graphic on the canvas.
		/// </summary>
		public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
	}

	public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
	{
		protected Graphic graphic { get { return GetComponent<Graphic>(); } }

		public virtual void ModifyMesh(Mesh mesh)
		{
			using (VertexHelper vh = new VertexHelper(mesh))
			{
				ModifyMesh(vh);
				vh.FillMesh(mesh);
			}
		}

		public abstract void ModifyMesh(VertexHelper vh);
	}

	public class Shadow : BaseMeshEffect
	{
		public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
		/// <summary>
		/// The distance is not limited here. Unity clamps each axis to plus or minus 600.
		/// </summary>
		public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
		public bool useGraphicAlpha { get; set; } = true;

		protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
		{
			for (int i = start; i < end; i++)
			{
				UIVertex v = verts[i];
				verts.Add(v);
				Vector3 p = v.position;
				p.x += x;
				p.y += y;
				v.position = p;
				Color32 c = color;
				if (useGraphicAlpha) c.a = (byte)(c.a * verts[i].color.a / 255);
				v.color = c;
				verts[i] = v;
			}
		}

		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive()) return;
			List<UIVertex> output = new List<UIVertex>();
			vh.GetUIVertexStream(output);
			ApplyShadow(output, effectColor, 0, output.Count, effectDistance.x, effectDistance.y);
			vh.Clear();
			vh.AddUIVertexTriangleStream(output);
		}
	}

	public class Outline : Shadow
	{
		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive()) return;
			List<UIVertex> verts = new List<UIVertex>();
			vh.GetUIVertexStream(verts);
			int count = verts.Count;
			int start = 0;
			int end = count;
			ApplyShadow(verts, effectColor, start, end, effectDistance.x, effectDistance.y);
			start = end;
			end = verts.Count;
			ApplyShadow(verts, effectColor, start, end, effectDistance.x, -effectDistance.y);
			start = end;
			end = verts.Count;
			ApplyShadow(verts, effectColor, start, end, -effectDistance.x, effectDistance.y);
			start = end;
			end = verts.Count;
			ApplyShadow(verts, effectColor, start, end, -effectDistance.x, -effectDistance.y);
			vh.Clear();
			vh.AddUIVertexTriangleStream(verts);
		}
	}

	public class LayoutElement : UIBehaviour, ILayoutElement
	{
		public virtual bool ignoreLayout { get; set; }
		public virtual float minWidth { get; set; } = -1f;
		public virtual float minHeight { get; set; } = -1f;
		public virtual float preferredWidth { get; set; } = -1f;
		public virtual float preferredHeight { get; set; } = -1f;
		public virtual float flexibleWidth { get; set; } = -1f;
		public virtual float flexibleHeight { get; set; } = -1f;
		public virtual int layoutPriority { get; set; } = 1;
		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
	}

	public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
	{
		public RectOffset padding { get; set; } = new RectOffset();
		public TextAnchor childAlignment { get; set; }
		protected RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
		public virtual float minWidth { get { return 0f; } }
		/// <summary>
		/// The sizes stay fixed at 0 and -1 and are never summed from the children as in Unity.
		/// </summary>
		public virtual float preferredWidth { get { return 0f; } }
		public virtual float flexibleWidth { get { return -1f; } }
		public virtual float minHeight { get { return 0f; } }
		public virtual float preferredHeight { get { return 0f; } }
		public virtual float flexibleHeight { get { return -1f; } }
		public virtual int layoutPriority { get { return 0; } }
		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
		/// <summary>
		/// The children are never placed, unlike Unity's layout groups.
		/// </summary>
		public virtual void SetLayoutHorizontal() { }
		public virtual void SetLayoutVertical() { }
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing { get; set; }
		public bool childForceExpandWidth { get; set; } = true;
		public bool childForceExpandHeight { get; set; } = true;
		public bool childControlWidth { get; set; } = true;
		public bool childControlHeight { get; set; } = true;
		public bool childScaleWidth { get; set; }
		public bool childScaleHeight { get; set; }
	}

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
	}

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
	}

	public class GridLayoutGroup : LayoutGroup
	{
		public enum Corner
		{
			UpperLeft = 0,
			UpperRight = 1,
			LowerLeft = 2,
			LowerRight = 3
		}

		public enum Axis
		{
			Horizontal = 0,
			Vertical = 1
		}

		public enum Constraint
		{
			Flexible = 0,
			FixedColumnCount = 1,
			FixedRowCount = 2
		}

		public Corner startCorner { get; set; }
		public Axis startAxis { get; set; }
		public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
		public Vector2 spacing { get; set; }
		public Constraint constraint { get; set; }
		public int constraintCount { get; set; } = 2;
	}

	public class ContentSizeFitter : UIBehaviour, ILayoutSelfController
	{
		public enum FitMode
		{
			Unconstrained = 0,
			MinSize = 1,
			PreferredSize = 2
		}

		public FitMode horizontalFit { get; set; }
		public FitMode verticalFit { get; set; }
		/// <summary>
		/// The RectTransform size is never changed to fit, unlike Unity.
		/// </summary>
		public virtual void SetLayoutHorizontal() { }
		public virtual void SetLayoutVertical() { }
	}

	public class AspectRatioFitter : UIBehaviour, ILayoutSelfController
	{
		public enum AspectMode
		{
			None = 0,
			WidthControlsHeight = 1,
			HeightControlsWidth = 2,
			FitInParent = 3,
			EnvelopeParent = 4
		}

		public AspectMode aspectMode { get; set; }
		public float aspectRatio { get; set; } = 1f;
		public virtual void SetLayoutHorizontal() { }
		public virtual void SetLayoutVertical() { }
	}

	public static class LayoutRebuilder
	{
		/// <summary>
		/// Both calls do nothing here, unlike Unity, which runs or queues the layout pass.
		/// </summary>
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
		public static void MarkLayoutForRebuild(RectTransform rect) { }
	}
}

namespace UnityEngine
{
	public enum TouchScreenKeyboardType
	{
		Default = 0,
		ASCIICapable = 1,
		NumbersAndPunctuation = 2,
		URL = 3,
		NumberPad = 4,
		PhonePad = 5,
		NamePhonePad = 6,
		EmailAddress = 7
	}

	[Serializable]
	public class RectOffset
	{
		public RectOffset() { }

		public RectOffset(int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}

		public int left { get; set; }
		public int right { get; set; }
		public int top { get; set; }
		public int bottom { get; set; }
		public int horizontal { get { return left + right; } }
		public int vertical { get { return top + bottom; } }

		public Rect Add(Rect rect) { return new Rect(rect.x - left, rect.y - top, rect.width + horizontal, rect.height + vertical); }
		public Rect Remove(Rect rect) { return new Rect(rect.x + left, rect.y + top, rect.width - horizontal, rect.height - vertical); }
	}
}
