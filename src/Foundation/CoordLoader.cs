using System;
using System.Collections.Generic;
using System.IO;

namespace RENNOTIA.Foundation {
	/// <summary>
	/// Coord loader.
	/// </summary>
	public class CoordLoader {
		/// <summary>
		/// Same packing as the math loader: version 1 in the upper 16 bits, i.e. 65536.
		/// </summary>
		public const int VERSION = (1 * 0x00010000);
		private Dictionary<string, Data> m_dataMap;
		private List<String> names;
		private List<PhantomPoint> points;
		private List<PhantomRect> rects;

		/// <summary>
		/// Initializes a new instance of the CoordLoader class.
		/// </summary>
		/// <param name="text">Text.</param>
		public CoordLoader(string text) {
			m_dataMap = new Dictionary<string, Data>();
			names = new List<String>();
			points = new List<PhantomPoint>();
			rects = new List<PhantomRect>();
			// Only the text constructor fills the lists up front; the binary path rebuilds them
			// inside Read.
			Read(text);
		}

		/// <summary>
		/// Initializes a new instance of the CoordLoader class.
		/// </summary>
		/// <param name="binary">Binary.</param>
		public CoordLoader(byte[] binary) {
			using (MemoryStream ms = new MemoryStream(binary)) {
				using (BinaryReader reader = new BinaryReader(ms)) {
					Read(reader);
				}
			}
		}

		private class Data {
			public PhantomPoint point;
			public PhantomRect rect;

			public Data(PhantomPoint newPoint, PhantomRect newRect) {
				point = newPoint;
				rect = newRect;
			}
		}

		/// <summary>
		/// Reads in this specified text.
		/// </summary>
		/// <param name="text">Text.</param>
		private void Read(string text) {
			// Splitting on both CR and LF with empty entries removed copes with either line ending
			// and blank lines.
			string[] lines = text.Split("\n\r".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			// The first line holds the source resolution as "width,height"; every later rect is
			// divided by it, giving 0..1 fractions. Example: x 512 at width 1024 becomes 0.5.
			float RES_X = 0;
			float RES_Y = 0;
			if (lines.Length > 0) {
				string[] screenSize = lines[0].Split(',');
				if (screenSize.Length > 0) {
					// If the header has no height, RES_Y stays 0 and the y and h divisions produce
					// infinity or NaN instead of throwing.
					RES_X = Convert.ToInt32(screenSize[0]);
				}
				if (screenSize.Length > 1) {
					RES_Y = Convert.ToInt32(screenSize[1]);
				}
			}
			for (int i = 1; i < lines.Length; i++) {
				string[] line = lines[i].Split(',');
				// Lines with fewer than five fields are skipped silently; extra fields are
				// ignored.
				if (line.Length > 4) {
					names.Add(line[0]);
					// Convert.ToInt32 throws on non-integer text, so decimal coordinates fail the
					// load.
					rects.Add(new PhantomRect(Convert.ToInt32(line[1]) / RES_X, Convert.ToInt32(line[2]) / RES_Y, Convert.ToInt32(line[3]) / RES_X, Convert.ToInt32(line[4]) / RES_Y));
					points.Add(rects[rects.Count - 1].Center());
					// The four collections stay index-aligned, so GetName(i), GetRect(i) and
					// GetMidPoint(i) describe one entry; a duplicate name throws here after the
					// lists have already grown.
					m_dataMap.Add(names[names.Count - 1], new Data(points[points.Count - 1], rects[rects.Count - 1]));
				}
			}
		}

		/// <summary>
		/// Read the specified reader.
		/// </summary>
		/// <param name="reader">Reader.</param>
		public void Read(BinaryReader reader) {
			PhantomBinaryUtil.ReadTag(reader, BinaryFileType.CoordLoader);
			int version = reader.ReadInt32();
			if (version != CoordLoader.VERSION) {
				throw new FileLoadException(
					string.Format("Invalid file version found \"{0}\", require \"{1}\".", version, CoordLoader.VERSION));
			}

			// Binary rects are stored already normalised as floats, unlike the text form, which is
			// divided by the header resolution.
			short mapSize = reader.ReadInt16();
			m_dataMap = new Dictionary<string, Data>(mapSize);
			names = new List<String>(mapSize);
			points = new List<PhantomPoint>(mapSize);
			rects = new List<PhantomRect>(mapSize);
			for (int i = 0; i < mapSize; i++) {
				string name = reader.ReadString();
				names.Add(name);
				PhantomRect tempRect = new PhantomRect(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
				rects.Add(tempRect);
				PhantomPoint tempPoint = tempRect.Center();
				points.Add(tempPoint);
				m_dataMap.Add(name, new Data(tempPoint, tempRect));
			}
		}

		/// <summary>
		/// The get rect function, returns the rect (x, y, width, height).
		/// </summary>
		/// <param name="key">Key.</param>
		public PhantomRect GetRect(string key) {
			// Returns a clone so callers cannot change the stored rect; unknown keys throw
			// KeyNotFoundException.
			return m_dataMap[key].rect.Clone();
		}

		/// <summary>
		/// The midpoint function, returns the (x, y).
		/// </summary>
		/// <param name="key">Key.</param>
		public PhantomPoint GetMidPoint(string key) {
			return m_dataMap[key].point.Clone();
		}

		/// <summary>
		/// The create new rect function.
		/// </summary>
		/// <param name="key">Key.</param>
		public PhantomRect GetNewRect(string key) {
			return new PhantomRect(m_dataMap[key].rect.x, m_dataMap[key].rect.y, m_dataMap[key].rect.w, m_dataMap[key].rect.h);
		}

		/// <summary>
		/// The create new midpoint function.
		/// </summary>
		/// <param name="key">Key.</param>
		public PhantomPoint GetNewMidPoint(string key) {
			return new PhantomPoint(m_dataMap[key].point.x, m_dataMap[key].point.y);
		}

		/// <summary>
		/// The rect based off the index.
		/// </summary>
		/// <returns>The rect.</returns>
		/// <param name="index">Index.</param>
		public PhantomRect GetRect(int index) {
			return rects[index].Clone();
		}

		/// <summary>
		/// The midpoint based off the index.
		/// </summary>
		/// <returns>The mid point.</returns>
		/// <param name="index">Index.</param>
		public PhantomPoint GetMidPoint(int index) {
			return points[index].Clone();
		}

		/// <summary>
		/// The new rect based off the index.
		/// </summary>
		/// <returns>The new rect.</returns>
		/// <param name="index">Index.</param>
		public PhantomRect GetNewRect(int index) {
			return new PhantomRect(rects[index].x, rects[index].y, rects[index].w, rects[index].h);
		}

		/// <summary>
		/// The new midpoint based off the index.
		/// </summary>
		/// <returns>The new mid point.</returns>
		/// <param name="index">Index.</param>
		public PhantomPoint GetNewMidPoint(int index) {
			return new PhantomPoint(points[index].x, points[index].y);
		}

		/// <summary>
		/// Check this before the string getters, which throw on a missing key.
		/// </summary>
		public bool ContainsKey(string sKeyName) {
			return m_dataMap.ContainsKey(sKeyName);
		}

		public string GetName(int index) {
			return names[index];
		}

		public int GetDataCount() {
			return m_dataMap.Count;
		}
	}
}
