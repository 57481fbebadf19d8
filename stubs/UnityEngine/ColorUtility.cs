// Stand-in of the Unity engine: ColorUtility (HTML colour strings to and from Color).
using System;
using System.Globalization;

namespace UnityEngine
{
	public static class ColorUtility
	{
		/// <summary>"#RGB", "#RGBA", "#RRGGBB" or "#RRGGBBAA"; false (and clear black) for anything else.</summary>
		public static bool TryParseHtmlString(string htmlString, out Color color)
		{
			color = new Color(0f, 0f, 0f, 0f);
			if (string.IsNullOrEmpty(htmlString) || htmlString[0] != '#')
				return false;
			string hex = htmlString.Substring(1);
			if (hex.Length == 3 || hex.Length == 4)
			{
				string wide = string.Empty;
				foreach (char c in hex)
					wide += new string(c, 2);
				hex = wide;
			}
			if (hex.Length == 6)
				hex += "FF";
			uint value;
			if (hex.Length != 8 || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
				return false;
			color = new Color32((byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value);
			return true;
		}

		public static string ToHtmlStringRGB(Color color)
		{
			Color32 c = color;
			return string.Format("{0:X2}{1:X2}{2:X2}", c.r, c.g, c.b);
		}
	}
}
