/*
 * String helpers: a regular-expression check of email shape, and a byte count shown with a
 * 1024-based unit suffix.
 */
using System.Text.RegularExpressions;

namespace RENNOTIA {
	public class SGTextUtility {

		public static bool IsEmailFormattedCorrectly(string i_EmailToCheck){
			var regex = new Regex("^([\\w\\.\\-]+)@([\\w\\-]+)((\\.(\\w){2,3})+)$");
			var match = regex.Match(i_EmailToCheck);
			return match.Success;
		}

		public static string FormatBytes(long value) {
			double doubleValue = value;
			string[] units = { "B", "KB", "MB", "GB", "TB" };
			int unit = 0;
			// Example: 1536 is divided once to give 1.5 with unit KB, printed as "1.50KB".
			while (doubleValue >= 1024d) {
				doubleValue /= 1024d;
				unit++;
			}
		
			return string.Format ("{0:0.00}{1}", doubleValue, units[unit]);
		}

	}
}
