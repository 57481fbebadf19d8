/*
 * Shows an integer in the Text on the same object. The setter multiplies the value by 10 to the
 * power DecimalShift and formats the result with FormattedString; for example, 7 with the default
 * shift of 1 is formatted as 70. Awake must run before Value is set.
 */
using RENNOTIA.Client;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88UGUIIntTextField : F88MonoBehaviour
    {
        [SerializeField]
        private string FormattedString;

        [SerializeField]
        private int DecimalShift = 1;

        private Text TextField
        {
            get;
            set;
        }
        public int Value
        {
            set
            {
                // Math.Pow returns a double, so the format string receives a double, not an int.
                TextField.text = string.Format(FormattedString, value * Math.Pow(10, DecimalShift));
            }
        }

        protected void Awake()
        {
            TextField = GetComponent<Text>();
        }
    }
}
