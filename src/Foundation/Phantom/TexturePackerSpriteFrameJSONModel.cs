using System;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// One frame of a TexturePacker sheet: where it sits on the sheet (pixels, y down), whether it
	/// is rotated, and how it was trimmed from its source image.
	/// </summary>
	public class TexturePackerSpriteFrameJSONModel
	{
		public string filename;
		public Rect frame;
		public bool rotated;
		public bool trimmed;
		public Rect spriteSourceSize;
		public Vector2 sourceSize;

		/// <summary>
		/// The sheet texture and model, set when the bundle links the sheet.
		/// </summary>
		public Texture2D texture;
		public TexturePackerJSONModel textureDef;

		public string GetName()
		{
			return filename;
		}

		public Rect GetFrame()
		{
			return frame;
		}

		public Rect GetSpriteSourceSize()
		{
			return spriteSourceSize;
		}

		public Vector2 GetSourceSize()
		{
			return sourceSize;
		}

		/// <summary>
		/// Splits a frame name into its root and trailing frame number, ignoring an image
		/// extension: "Coin_0012.png" gives "Coin_" and 12; a name without digits gives itself
		/// and -1. False only for a null name.
		/// </summary>
		public static bool GetRootNameAndFrameNumber(string name, out string rootName, out int frameNumber)
		{
			rootName = null;
			frameNumber = -1;
			if (name == null)
			{
				return false;
			}
			string bare = name;
			int dot = bare.LastIndexOf('.');
			if (dot > 0 && dot >= bare.Length - 5)
			{
				bare = bare.Substring(0, dot);
			}
			int end = bare.Length;
			while (end > 0 && char.IsDigit(bare[end - 1]))
			{
				end--;
			}
			rootName = bare.Substring(0, end);
			if (end < bare.Length)
			{
				string digits = bare.Substring(end);
				if (digits.Length > 9)
				{
					digits = digits.Substring(digits.Length - 9);
				}
				frameNumber = int.Parse(digits);
			}
			return true;
		}
	}
}
