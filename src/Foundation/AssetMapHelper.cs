using UnityEngine;


namespace RENNOTIA.Foundation
{
    public class AssetMapHelper
    {

        public AssetMapHelper()
        {
        }

        // Creates a string array where each string is named sBaseAssetName plus the one-based index appended, at least double digit
        public static string[] CreateStringArrayForAsset(string sBaseAssetName, int iLastFrameNumber)
        {
            string[] returnArray = new string[iLastFrameNumber];
            for (int i = 0; i < iLastFrameNumber; i++)
            {
                returnArray[i] = CreateAssetString(sBaseAssetName, i);
            }

            return returnArray;
        }

        public static string CreateAssetString(string sBase, int iArrayIndex)
        {
            // The index is zero-based, so index 0 becomes "01".
            return sBase + GetStringForNumber(iArrayIndex + 1);
        }

        private static string GetStringForNumber(int iNumber)
        {
            // Pads only to two digits; 100 and above come out unpadded, and negatives also get a
            // leading zero ("0-1").
            if (iNumber < 10)
            {
                return "0" + iNumber;
            }

            return "" + iNumber;
        }

    }
}
