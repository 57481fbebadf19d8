/*
 * Builds a seed from typed text, keeping each half's digits as a string. Each call appends text to
 * one half, clamps the result into the seed range, parses it and stores it through the base
 * setters. Reset returns both halves to 1 and clears the text.
 */
using System;

namespace RENNOTIA.Foundation.SD
{
    public class UserInputSeed : Seed
    {
        private string _sLeftValue;
        private string _sRightValue;

        public UserInputSeed() : base(MINIMUM_VALUE, MINIMUM_VALUE)
        {
            _sLeftValue = string.Empty;
            _sRightValue = string.Empty;
        }

        public UserInputSeed(string sLeftValue, string sRightValue) : base(MINIMUM_VALUE, MINIMUM_VALUE)
        {
            ConcatinateWithStringValue(LEFT, sLeftValue);
            ConcatinateWithStringValue(RIGHT, sRightValue);
        }

        /// <summary>
        /// Returns the updated text for LEFT or RIGHT; any other index changes nothing and returns
        /// a message instead.
        /// </summary>
        public string ConcatinateWithStringValue(int _nIndex, string _sValueToAdd)
        {
            if (_nIndex == LEFT)
            {
                _sLeftValue = GetAddedValueString(_sLeftValue, _sValueToAdd);
                SeedValueLeft = Int32.Parse(_sLeftValue);

                return _sLeftValue;
            }
            else if (_nIndex == RIGHT)
            {
                _sRightValue = GetAddedValueString(_sRightValue, _sValueToAdd);
                SeedValueRight = Int32.Parse(_sRightValue);

                return _sRightValue;
            }

            return "_nIndex must be LEFT or RIGHT";
        }

        public void Reset()
        {
            SeedValueLeft = MINIMUM_VALUE;
            SeedValueRight = MINIMUM_VALUE;
            _sLeftValue = string.Empty;
            _sRightValue = string.Empty;
        }

        /// <summary>
        /// Combines the text and clamps it: "21474836" plus "48" gives "2147483647", "0" gives "1",
        /// and text that does not parse as an unsigned integer, including empty text, gives
        /// "2147483647".
        /// </summary>
        private string GetAddedValueString(string sCurrentValue, string sAddedValue)
        {
            UInt32 uiParsedValue;
            string sTotalValue = sCurrentValue + sAddedValue;

            if (UInt32.TryParse(sTotalValue, out uiParsedValue))
            {
                if (uiParsedValue > MAXIMUM_VALUE)
                {
                    return MAXIMUM_VALUE.ToString();
                }
                else if (uiParsedValue < MINIMUM_VALUE)
                {
                    return MINIMUM_VALUE.ToString();
                }
            }
            else
            {
                // Value could not be parsed as a UInt32
                return MAXIMUM_VALUE.ToString();
            }

            return sTotalValue;
        }
    }
}
