/*
 * A Text whose setter runs every assigned string through String.Format with the Format field as
 * the pattern, so the stored text is the formatted result.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

namespace UnityEngine.UI
{
  [AddComponentMenu("UI/Formatted Text", 10)]
  public class FormattedText : Text
  {
    [SerializeField]
    private string m_Format;

    public override string text
    {
      get
      {
        return base.text;
      }
      set
      {
        // Example: Format "Score: {0}" and value "42" give "Score: 42". Reading text and assigning
        // it back formats it a second time.
        base.text = System.String.Format(this.Format, value);
      }
    }

    public string Format
    {
      set
      {
        this.m_Format = value;
      }
      get
      {
        return this.m_Format;
      }
    }
  }
}
