/*
 * Applies a sorting layer name and order to the Renderer on this object. The values come from the
 * inspector at Awake, or later from a caller or the nearest parent Canvas. IsConfigured reports
 * whether a Renderer was found and updated.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
  [RequireComponent(typeof (ParticleSystem))]
  public class F88SortingProperties : F88MonoBehaviour
  {
    [SerializeField] private string m_SortingLayer;
    [SerializeField] private int m_SortingOrder;
    private bool m_IsConfigured = false;

    public string SortingLayer
    {
      get { return m_SortingLayer; }
      // The setter only stores the name; the renderer is not touched until SetSortingProperties
      // runs.
      set { m_SortingLayer = value; }
    }

    public int SortingOrder
    {
      get { return m_SortingOrder; }
    }

    public bool IsConfigured { get { return m_IsConfigured; } }

    protected virtual void Awake()
    {
      SetSortingProperties(SortingLayer, SortingOrder);
    }

    public void SetSortingProperties(string layer, int order)
    {
       m_SortingLayer = layer;
       m_SortingOrder = order;

      // The values are stored even when no Renderer exists, and IsConfigured then stays false.
      var renderer = GetComponent<Renderer>();
      if (renderer == null)
        return;

      renderer.sortingLayerName = m_SortingLayer;
      renderer.sortingOrder = m_SortingOrder;
      m_IsConfigured = true;
    }

    public void SetDefaultPropertiesByParentCanvas()
    {
      var canvas = GetComponentInParent<Canvas>();
      if (canvas == null)
        return;

      // This copies the canvas layer and order; with no Canvas above, nothing changes.
      this.SetSortingProperties(canvas.sortingLayerName, canvas.sortingOrder);
    }
  }
}
