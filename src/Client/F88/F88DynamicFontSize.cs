/*
 * Chooses between two font sizes for a Text by the length of its string. Setting Text writes the
 * string and uses the second size when the length reaches the threshold, otherwise the first.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace RENNOTIA.Client.F88
{
    [RequireComponent(typeof(Text))]
    public class F88DynamicFontSize : F88MonoBehaviour 
    {
        [SerializeField] private int _numberOfChars;
        [SerializeField] private int[] _fontSizes;

        private Text _text;
        /// <summary>
        /// Starts at 0, so setting an empty string first leaves the font size unchanged.
        /// </summary>
        private int _LastLengthChange;

        public string Text
        {
            get { return _text.text; }
            set
            {
                _text.text = value;
                SetFontSize();
            }
        }

        private void Awake()
        {
          _text = GetComponent<Text>();
          // Only entries 0 and 1 are read, so fewer than two makes Awake throw.
          if (_fontSizes.Length < 2)
          {
              throw new Exception("font sizes array need to be bigger then 2");
          }
        }

        private void SetFontSize()
        {
            int textLength = _text.text.Length;
            // The size is recalculated only when the length changes, so new text of equal length
            // keeps the current size.
            if (_LastLengthChange == textLength)
            {
                return;
            }
            _LastLengthChange = textLength;

            // Example: threshold 10 and sizes {40, 32} give 40 for 9 characters and 32 for 10 or
            // more.
            if (textLength >= _numberOfChars)
            {
                _text.fontSize = _fontSizes[1];
            }
            else
            {
                _text.fontSize = _fontSizes[0];
            }
        }
    }
}
