/*
 * Parses a TexturePacker JSON data file, which may start with a binary tag, into a list of frames
 * and the sheet's meta data. The constructor accepts the frames either as an object keyed by frame
 * name or as an array with filename fields. ReadFrame fills in defaults for missing rotation, trim
 * and size fields. The sheet texture is not read from the data; it is assigned afterwards.
 * GetFrameNamed looks frames up by name, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A TexturePacker data file (JSON, "hash" or "array" layout): the frames of one sheet and
	/// the sheet's size.
	/// </summary>
	public class TexturePackerJSONModel
	{
		public class Meta
		{
			public string image;
			public Vector2 size;
			/// <summary>
			/// Stays 1 when meta has no scale or the scale does not parse.
			/// </summary>
			public float scale = 1.0f;

			public Vector2 GetSize()
			{
				return size;
			}
		}

		public readonly List<TexturePackerSpriteFrameJSONModel> frames = new List<TexturePackerSpriteFrameJSONModel>();
		public Meta meta = new Meta();
		/// <summary>
		/// The sheet texture, set when the bundle links the sheet.
		/// </summary>
		public Texture2D texture;

		public TexturePackerJSONModel(byte[] bytes)
		{
			// Null or empty bytes leave the model with no frames and the default meta.
			if (bytes == null || bytes.Length == 0)
			{
				return;
			}
			// In a bundle the JSON follows the binary tag that PhantomAssetBundle sorts data files by.
			int start = PhantomBinaryUtil.IsValidTag(bytes, BinaryFileType.TexturePackerJsonModel) ? PhantomBinaryUtil.TAG_SIZE_IN_BYTES : 0;
			// Invalid JSON makes JObject.Parse throw, and the constructor does not catch it.
			JObject root = JObject.Parse(Encoding.UTF8.GetString(bytes, start, bytes.Length - start));
			JToken framesToken = root["frames"];
			// When "frames" is neither an object nor an array, or is missing, no frames are added.
			if (framesToken is JObject)
			{
				foreach (JProperty prop in ((JObject)framesToken).Properties())
				{
					frames.Add(ReadFrame(prop.Name, prop.Value));
				}
			}
			else if (framesToken is JArray)
			{
				foreach (JToken item in (JArray)framesToken)
				{
					frames.Add(ReadFrame((string)item["filename"], item));
				}
			}
			JToken metaToken = root["meta"];
			if (metaToken != null)
			{
				meta.image = (string)metaToken["image"];
				meta.size = ReadSize(metaToken["size"]);
				JToken scale = metaToken["scale"];
				float fScale;
				// Parsed with the invariant culture, so that "0.5" reads the same on devices whose
				// locale uses a decimal comma.
				if (scale != null && float.TryParse(scale.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fScale))
				{
					meta.scale = fScale;
				}
			}
		}

		private static TexturePackerSpriteFrameJSONModel ReadFrame(string name, JToken token)
		{
			TexturePackerSpriteFrameJSONModel frame = new TexturePackerSpriteFrameJSONModel();
			frame.filename = name;
			frame.frame = ReadRect(token["frame"]);
			// A missing rotated or trimmed field counts as false.
			frame.rotated = token["rotated"] != null && (bool)token["rotated"];
			frame.trimmed = token["trimmed"] != null && (bool)token["trimmed"];
			// An untrimmed frame defaults to its full size at the origin. For example, a 64×32
			// frame gets a spriteSourceSize of (0, 0, 64, 32) and a sourceSize of (64, 32).
			frame.spriteSourceSize = token["spriteSourceSize"] != null ? ReadRect(token["spriteSourceSize"]) : new Rect(0, 0, frame.frame.width, frame.frame.height);
			frame.sourceSize = token["sourceSize"] != null ? ReadSize(token["sourceSize"]) : new Vector2(frame.frame.width, frame.frame.height);
			return frame;
		}

		private static float Num(JToken token, string name)
		{
			JToken v = token != null ? token[name] : null;
			// A missing token or field reads as 0. A field that is present but not numeric throws
			// on the cast.
			return v != null ? (float)v : 0.0f;
		}

		private static Rect ReadRect(JToken token)
		{
			return new Rect(Num(token, "x"), Num(token, "y"), Num(token, "w"), Num(token, "h"));
		}

		private static Vector2 ReadSize(JToken token)
		{
			return new Vector2(Num(token, "w"), Num(token, "h"));
		}

		/// <summary>
		/// The frame with the given name, or null.
		/// </summary>
		public TexturePackerSpriteFrameJSONModel GetFrameNamed(string name)
		{
			foreach (TexturePackerSpriteFrameJSONModel frame in frames)
			{
				// A linear scan that ignores case. Among names that differ only in case, the first
				// in file order wins.
				if (string.Equals(frame.filename, name, StringComparison.OrdinalIgnoreCase))
				{
					return frame;
				}
			}
			return null;
		}
	}
}
