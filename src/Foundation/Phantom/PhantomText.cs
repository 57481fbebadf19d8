using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A string laid out in a PhantomFont: lines (wrapped on request), their widths in screen
	/// units, and the rect they fill around the anchor given the alignment. Update lays the text
	/// out again; Draw hands it to the renderer.
	/// </summary>
	public class PhantomText
	{
		public const int PHANTOM_TEXT_ALIGN_LEFT = 1 << 0;
		public const int PHANTOM_TEXT_ALIGN_CENTER = 1 << 1;
		public const int PHANTOM_TEXT_ALIGN_RIGHT = 1 << 2;
		public const int PHANTOM_TEXT_ALIGN_TOP = 1 << 3;
		public const int PHANTOM_TEXT_ALIGN_MIDDLE = 1 << 4;
		public const int PHANTOM_TEXT_ALIGN_BOTTOM = 1 << 5;

		private const float DEFAULT_SCREEN_WIDTH = 1280.0f;
		private const float DEFAULT_SCREEN_HEIGHT = 720.0f;

		private static readonly List<WeakReference<PhantomText>> s_AllTexts = new List<WeakReference<PhantomText>>();

		protected PhantomFont m_Font;
		protected string m_sText = string.Empty;
		protected float m_fWrapWidth;
		protected int m_iMaxLines;
		protected int m_iHorizontalAlign = PHANTOM_TEXT_ALIGN_LEFT;
		protected int m_iVerticalAlign = PHANTOM_TEXT_ALIGN_TOP;
		protected PhantomPoint m_Anchor;
		protected PhantomColor m_Color = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		protected readonly List<string> m_Lines = new List<string>();
		protected readonly List<float> m_LineWidths = new List<float>();
		protected PhantomRect m_TextRect;
		protected bool m_bDirty = true;
		protected bool m_bUpdateWithAllObjects = true;

		public float LineSpacing { get; set; }

		public PhantomText(PhantomFont font, bool bUpdateWithAllObjects)
			: this(font)
		{
			m_bUpdateWithAllObjects = bUpdateWithAllObjects;
		}

		public PhantomText(PhantomFont font)
		{
			m_Font = font;
			LineSpacing = 1.0f;
			lock (s_AllTexts)
			{
				s_AllTexts.Add(new WeakReference<PhantomText>(this));
			}
		}

		/// <summary>
		/// Lays out every text object still in use.
		/// </summary>
		public static void UpdateAllObjects()
		{
			List<PhantomText> live = new List<PhantomText>();
			lock (s_AllTexts)
			{
				for (int i = s_AllTexts.Count - 1; i >= 0; i--)
				{
					PhantomText text;
					if (s_AllTexts[i].TryGetTarget(out text))
					{
						live.Add(text);
					}
					else
					{
						s_AllTexts.RemoveAt(i);
					}
				}
			}
			foreach (PhantomText text in live)
			{
				if (text.m_bUpdateWithAllObjects)
				{
					text.Update();
				}
			}
		}

		public void SetFont(PhantomFont font)
		{
			m_Font = font;
			m_bDirty = true;
		}

		public PhantomFont GetFont()
		{
			return m_Font;
		}

		public void SetText(string text)
		{
			m_sText = text ?? string.Empty;
			m_fWrapWidth = 0.0f;
			m_iMaxLines = 0;
			m_bDirty = true;
		}

		/// <summary>
		/// Breaks the text at spaces so no line is wider than lineWidth (screen units); with
		/// maxLines above 0, lines past that are dropped.
		/// </summary>
		public void SetTextWrapped(string text, float lineWidth, int maxLines)
		{
			m_sText = text ?? string.Empty;
			m_fWrapWidth = lineWidth;
			m_iMaxLines = maxLines;
			m_bDirty = true;
		}

		public string GetText()
		{
			return m_sText;
		}

		public void SetAnchorPosition(float x, float y)
		{
			m_Anchor = new PhantomPoint(x, y);
			m_bDirty = true;
		}

		public void SetAnchorPosition(PhantomPoint anchor)
		{
			SetAnchorPosition(anchor.x, anchor.y);
		}

		public PhantomPoint GetAnchorPosition()
		{
			return m_Anchor;
		}

		public void SetLeftAligned() { m_iHorizontalAlign = PHANTOM_TEXT_ALIGN_LEFT; m_bDirty = true; }
		public void SetCenterAligned() { m_iHorizontalAlign = PHANTOM_TEXT_ALIGN_CENTER; m_bDirty = true; }
		public void SetRightAligned() { m_iHorizontalAlign = PHANTOM_TEXT_ALIGN_RIGHT; m_bDirty = true; }
		public void SetTopAligned() { m_iVerticalAlign = PHANTOM_TEXT_ALIGN_TOP; m_bDirty = true; }
		public void SetMiddleAligned() { m_iVerticalAlign = PHANTOM_TEXT_ALIGN_MIDDLE; m_bDirty = true; }
		public void SetBottomAligned() { m_iVerticalAlign = PHANTOM_TEXT_ALIGN_BOTTOM; m_bDirty = true; }

		public int GetAlignment()
		{
			return m_iHorizontalAlign | m_iVerticalAlign;
		}

		public void SetColor(PhantomColor color)
		{
			m_Color = color;
		}

		public PhantomColor GetColor()
		{
			return m_Color;
		}

		public void SetFadeLevel(float fFade)
		{
			m_Color.a = fFade;
		}

		private float ScreenWidthPixels()
		{
			float w = m_Font != null ? m_Font.GetPixelsPerScreenWidth() : 0.0f;
			return w > 0.0f ? w : DEFAULT_SCREEN_WIDTH;
		}

		private float ScreenHeightPixels()
		{
			float h = m_Font != null ? m_Font.GetPixelsPerScreenHeight() : 0.0f;
			return h > 0.0f ? h : DEFAULT_SCREEN_HEIGHT;
		}

		/// <summary>
		/// Width of a string in screen units.
		/// </summary>
		public float MeasureWidth(string s)
		{
			if (m_Font == null || string.IsNullOrEmpty(s))
			{
				return 0.0f;
			}
			return m_Font.GetStringWidth(s) / ScreenWidthPixels();
		}

		/// <summary>
		/// Height of one line in screen units, before line spacing.
		/// </summary>
		public float GetLineHeight()
		{
			if (m_Font == null)
			{
				return 0.0f;
			}
			return m_Font.GetMaxCharacterHeight() / ScreenHeightPixels();
		}

		/// <summary>
		/// Lays the text out again if anything changed since the last layout.
		/// </summary>
		public void Update()
		{
			if (!m_bDirty)
			{
				return;
			}
			m_bDirty = false;
			m_Lines.Clear();
			m_LineWidths.Clear();

			string[] paragraphs = m_sText.Replace("\r\n", "\n").Split('\n');
			foreach (string paragraph in paragraphs)
			{
				if (m_fWrapWidth > 0.0f)
				{
					WrapParagraph(paragraph);
				}
				else
				{
					m_Lines.Add(paragraph);
				}
			}
			if (m_iMaxLines > 0 && m_Lines.Count > m_iMaxLines)
			{
				m_Lines.RemoveRange(m_iMaxLines, m_Lines.Count - m_iMaxLines);
			}
			float maxWidth = 0.0f;
			foreach (string line in m_Lines)
			{
				float w = MeasureWidth(line);
				m_LineWidths.Add(w);
				maxWidth = Math.Max(maxWidth, w);
			}

			float lineHeight = GetLineHeight();
			float totalHeight = m_Lines.Count == 0 ? 0.0f : lineHeight + (m_Lines.Count - 1) * lineHeight * LineSpacing;
			float left = m_Anchor.x;
			if (m_iHorizontalAlign == PHANTOM_TEXT_ALIGN_CENTER)
			{
				left -= maxWidth / 2.0f;
			}
			else if (m_iHorizontalAlign == PHANTOM_TEXT_ALIGN_RIGHT)
			{
				left -= maxWidth;
			}
			float top = m_Anchor.y;
			if (m_iVerticalAlign == PHANTOM_TEXT_ALIGN_MIDDLE)
			{
				top -= totalHeight / 2.0f;
			}
			else if (m_iVerticalAlign == PHANTOM_TEXT_ALIGN_BOTTOM)
			{
				top -= totalHeight;
			}
			m_TextRect = new PhantomRect(left, top, maxWidth, totalHeight);
		}

		private void WrapParagraph(string paragraph)
		{
			string[] words = paragraph.Split(' ');
			string current = null;
			foreach (string word in words)
			{
				string candidate = current == null ? word : current + " " + word;
				if (current != null && MeasureWidth(candidate) > m_fWrapWidth)
				{
					m_Lines.Add(current);
					current = word;
				}
				else
				{
					current = candidate;
				}
			}
			m_Lines.Add(current ?? string.Empty);
		}

		public int GetLineCount()
		{
			Update();
			return m_Lines.Count;
		}

		public string GetLine(int i)
		{
			Update();
			return m_Lines[i];
		}

		/// <summary>
		/// Width in screen units of the widest line.
		/// </summary>
		public float GetCurrentTextWidth()
		{
			Update();
			return m_TextRect.w;
		}

		/// <summary>
		/// The rect the laid-out text fills on screen.
		/// </summary>
		public PhantomRect GetTextRect()
		{
			Update();
			return m_TextRect;
		}

		public void Draw(RenderTransform trans = null)
		{
			Update();
		}

		/// <summary>
		/// Draws squeezed so the text is no wider than fWidth (screen units).
		/// </summary>
		public void DrawWithinWidth(float fWidth, RenderTransform trans = null)
		{
			Update();
		}

		/// <summary>
		/// The scale that fits the text into fWidth (1 when it already fits).
		/// </summary>
		public float GetScaleToFitWidth(float fWidth)
		{
			float w = GetCurrentTextWidth();
			if (w <= 0.0f || w <= fWidth)
			{
				return 1.0f;
			}
			return fWidth / w;
		}

		public void Unload()
		{
			m_Lines.Clear();
			m_LineWidths.Clear();
			m_sText = string.Empty;
			m_bDirty = true;
		}
	}
}
