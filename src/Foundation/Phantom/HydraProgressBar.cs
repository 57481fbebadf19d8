using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A meter that fills in slices: layers of textures (background, fill, overlay …) drawn in a
	/// clip rect, the fill shown up to the filled share of the bar. Increments animate over the
	/// activation's fill time.
	/// </summary>
	public class HydraProgressBar
	{
		private PhantomRect m_ClipRect;
		private readonly PhantomRect m_BaseClipRect;
		private readonly bool m_bHorizontal;
		private readonly bool m_bFillForward;
		private readonly bool m_bClipFill;
		private readonly bool m_bWrap;
		private readonly SortedDictionary<int, List<KeyValuePair<PhantomTexture, PhantomRect>>> m_Layers = new SortedDictionary<int, List<KeyValuePair<PhantomTexture, PhantomRect>>>();
		private int m_iNumberOfSlices = 1;
		private int m_iFilledSlices;
		private float m_fShownSlices;
		private float m_fAnimStartSlices;
		private float m_fAnimStartTime;
		private float m_fFillTime;
		private bool m_bActive;

		public HydraProgressBar(PhantomRect clipRect, bool bHorizontal, bool bFillForward, bool bClipFill, bool bWrap)
		{
			m_ClipRect = clipRect;
			m_BaseClipRect = clipRect;
			m_bHorizontal = bHorizontal;
			m_bFillForward = bFillForward;
			m_bClipFill = bClipFill;
			m_bWrap = bWrap;
		}

		/// <summary>
		/// Adds a texture to a layer; layers draw in order, layer 1 being the fill.
		/// </summary>
		public void AddProgressBarTexture(int iLayer, int iIndex, PhantomTexture texture, PhantomRect drawRect)
		{
			List<KeyValuePair<PhantomTexture, PhantomRect>> layer;
			if (!m_Layers.TryGetValue(iLayer, out layer))
			{
				layer = new List<KeyValuePair<PhantomTexture, PhantomRect>>();
				m_Layers[iLayer] = layer;
			}
			while (layer.Count <= iIndex)
			{
				layer.Add(new KeyValuePair<PhantomTexture, PhantomRect>(null, new PhantomRect()));
			}
			layer[iIndex] = new KeyValuePair<PhantomTexture, PhantomRect>(texture, drawRect);
		}

		public void SetNumberOfSlicesForBar(int iSlices)
		{
			m_iNumberOfSlices = Math.Max(1, iSlices);
		}

		/// <summary>
		/// Turns the bar on at fStartTime; later increments take fFillTimeMS to show.
		/// </summary>
		public void ActivateProgressBar(float fStartTime, float fFillTimeMS)
		{
			m_bActive = true;
			m_fAnimStartTime = fStartTime;
			m_fFillTime = fFillTimeMS;
		}

		/// <summary>
		/// Fills iSlices more slices; a full bar wraps to empty when it wraps, otherwise stays full.
		/// </summary>
		public void IncrementBarBySlices(int iSlices, bool bAnimate)
		{
			m_fAnimStartSlices = m_fShownSlices;
			m_iFilledSlices += iSlices;
			if (m_iFilledSlices > m_iNumberOfSlices)
			{
				m_iFilledSlices = m_bWrap ? m_iFilledSlices % m_iNumberOfSlices : m_iNumberOfSlices;
				m_fAnimStartSlices = 0.0f;
			}
			m_fAnimStartTime = PhantomUtil.PhantomGetTimeMS();
			if (!bAnimate)
			{
				m_fShownSlices = m_iFilledSlices;
			}
		}

		/// <summary>
		/// The shown share of the bar, 0..1.
		/// </summary>
		private float GetFillPercent()
		{
			return m_fShownSlices / m_iNumberOfSlices;
		}

		public void ResetClipRect()
		{
			m_ClipRect = m_BaseClipRect;
			m_iFilledSlices = 0;
			m_fShownSlices = 0.0f;
			m_fAnimStartSlices = 0.0f;
		}

		/// <summary>
		/// Moves the shown fill toward the filled slices and clips the fill to it.
		/// </summary>
		public void UpdateProgressBarGraphics()
		{
			if (!m_bActive)
			{
				return;
			}
			float t = m_fFillTime > 0.0f ? (PhantomUtil.PhantomGetTimeMS() - m_fAnimStartTime) / m_fFillTime : 1.0f;
			t = Math.Max(0.0f, Math.Min(1.0f, t));
			m_fShownSlices = m_fAnimStartSlices + (m_iFilledSlices - m_fAnimStartSlices) * t;
			float pct = GetFillPercent();
			if (m_bClipFill)
			{
				if (m_bHorizontal)
				{
					float w = m_BaseClipRect.w * pct;
					m_ClipRect = new PhantomRect(m_bFillForward ? m_BaseClipRect.x : m_BaseClipRect.x + m_BaseClipRect.w - w, m_BaseClipRect.y, w, m_BaseClipRect.h);
				}
				else
				{
					float h = m_BaseClipRect.h * pct;
					m_ClipRect = new PhantomRect(m_BaseClipRect.x, m_bFillForward ? m_BaseClipRect.y + m_BaseClipRect.h - h : m_BaseClipRect.y, m_BaseClipRect.w, h);
				}
			}
		}

		public void DrawProgressBarGraphics()
		{
			if (!m_bActive)
			{
				return;
			}
			foreach (KeyValuePair<int, List<KeyValuePair<PhantomTexture, PhantomRect>>> layer in m_Layers)
			{
				foreach (KeyValuePair<PhantomTexture, PhantomRect> entry in layer.Value)
				{
					if (entry.Key != null)
					{
						entry.Key.Draw(entry.Value);
					}
				}
			}
		}
	}
}
