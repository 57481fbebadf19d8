using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SyneMex.Utils
{
	/// <summary>
	/// Reads INI text assets loaded through Resources: "[Section]" headers and "key=value" lines;
	/// lines starting with ';' or '#' are comments.
	/// </summary>
	public static class INIParser
	{
		/// <summary>
		/// The key/value pairs of one section of the INI text asset at resourcePath. A missing asset
		/// or section gives an empty dictionary.
		/// </summary>
		public static Dictionary<string, string> GetSectionValues(string resourcePath, string section)
		{
			Dictionary<string, string> values = new Dictionary<string, string>();

			TextAsset asset = Resources.Load<TextAsset>(resourcePath);
			if (asset == null || asset.text == null)
			{
				return values;
			}

			bool inSection = false;
			using (StringReader reader = new StringReader(asset.text))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					line = line.Trim();
					if (line.Length == 0 || line[0] == ';' || line[0] == '#')
					{
						continue;
					}

					if (line[0] == '[')
					{
						int end = line.IndexOf(']');
						string name = end > 0 ? line.Substring(1, end - 1).Trim() : line.Substring(1).Trim();
						inSection = string.Equals(name, section, StringComparison.OrdinalIgnoreCase);
						continue;
					}

					if (!inSection)
					{
						continue;
					}

					int separator = line.IndexOf('=');
					if (separator <= 0)
					{
						continue;
					}

					// A later line with the same key wins.
					values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
				}
			}

			return values;
		}
	}
}
