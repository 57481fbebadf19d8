using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// An ordered set of frames (tiles) of the same draw size, taken from texture atlases or from
	/// the bundle's packed-texture data. Frame i is drawn by DrawMid(i, …).
	/// </summary>
	public class PhantomTileMap
	{
		protected readonly List<PhantomTexture> m_Frames = new List<PhantomTexture>();
		protected float m_fDrawWidth;
		protected float m_fDrawHeight;
		protected float m_fXScale = 1.0f;
		protected float m_fYScale = 1.0f;

		protected PhantomTileMap()
		{
		}

		/// <summary>
		/// The frames whose names start with framePattern. Without packed data a single blank
		/// frame of the view's size stands in.
		/// </summary>
		public PhantomTileMap(PhantomJSONData jsonData, string framePattern, int viewWidth, int viewHeight)
			: this(jsonData, framePattern, viewWidth, viewHeight, 1.0f, 1.0f)
		{
		}

		public PhantomTileMap(PhantomJSONData jsonData, string framePattern, int viewWidth, int viewHeight, float xScale, float yScale)
		{
			AddPlaceholderFrames(jsonData, new string[] { framePattern }, viewWidth, viewHeight);
			m_fXScale = xScale;
			m_fYScale = yScale;
		}

		/// <summary>
		/// One frame per name, in the given order.
		/// </summary>
		public PhantomTileMap(PhantomJSONData jsonData, string[] frameNames, int viewWidth, int viewHeight, float xScale, float yScale)
		{
			AddPlaceholderFrames(jsonData, frameNames ?? new string[0], viewWidth, viewHeight);
			m_fXScale = xScale;
			m_fYScale = yScale;
		}

		/// <summary>
		/// sequenceLength frames named framePattern + number, numbers from sequenceStart.
		/// </summary>
		public PhantomTileMap(PhantomJSONData jsonData, int sequenceStart, int sequenceLength, string framePattern, int viewWidth, int viewHeight)
		{
			string[] names = new string[sequenceLength > 0 ? sequenceLength : 0];
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = framePattern + (sequenceStart + i);
			}
			AddPlaceholderFrames(jsonData, names, viewWidth, viewHeight);
		}

		private void AddPlaceholderFrames(PhantomJSONData jsonData, string[] names, int viewWidth, int viewHeight)
		{
			m_fDrawWidth = 1.0f;
			m_fDrawHeight = 1.0f;
			foreach (string name in names)
			{
				m_Frames.Add(new PhantomTexture(jsonData, name, viewWidth, viewHeight));
			}
		}

		/// <summary>
		/// Cuts a texture into cols x rows tiles of tileWidth x tileHeight pixels, row by row, with
		/// padding pixels between tiles; every tile draws at drawWidth x drawHeight.
		/// </summary>
		public static PhantomTileMap CreateUniformMap(Texture2D texture, float drawWidth, float drawHeight, float tileWidth, float tileHeight, int cols, int rows, float padding, float textureWidth, float textureHeight)
		{
			PhantomTileMap map = new PhantomTileMap();
			map.m_fDrawWidth = drawWidth;
			map.m_fDrawHeight = drawHeight;
			AddToUniformMap(map, texture, tileWidth, tileHeight, cols, rows, padding, textureWidth, textureHeight);
			return map;
		}

		/// <summary>
		/// Appends the tiles of another texture, cut the same way, after the map's frames.
		/// </summary>
		public static void AddToUniformMap(PhantomTileMap map, Texture2D texture, float tileWidth, float tileHeight, int cols, int rows, float padding, float textureWidth, float textureHeight)
		{
			if (map == null || textureWidth <= 0.0f || textureHeight <= 0.0f)
			{
				return;
			}
			for (int row = 0; row < rows; row++)
			{
				for (int col = 0; col < cols; col++)
				{
					PhantomRect uv = new PhantomRect(
						(col * (tileWidth + padding)) / textureWidth,
						(row * (tileHeight + padding)) / textureHeight,
						tileWidth / textureWidth,
						tileHeight / textureHeight);
					map.m_Frames.Add(new PhantomTexture(texture, map.m_fDrawWidth, map.m_fDrawHeight, uv));
				}
			}
		}

		public int GetNumFrames()
		{
			return m_Frames.Count;
		}

		public int GetNumTiles()
		{
			return m_Frames.Count;
		}

		public PhantomTexture GetFrame(int tile)
		{
			if (tile < 0 || tile >= m_Frames.Count)
			{
				return null;
			}
			return m_Frames[tile];
		}

		public float GetDrawWidth()
		{
			return m_fDrawWidth * m_fXScale;
		}

		public float GetDrawHeight()
		{
			return m_fDrawHeight * m_fYScale;
		}

		public void SetScale(float xScale, float yScale)
		{
			m_fXScale = xScale;
			m_fYScale = yScale;
		}

		/// <summary>
		/// Draws frame tile centred at (x, y); a tile outside the map draws nothing.
		/// </summary>
		public void DrawMid(int tile, float x, float y, RenderTransform trans = null)
		{
			PhantomTexture frame = GetFrame(tile);
			if (frame != null)
			{
				frame.DrawMid(x, y, trans);
			}
		}

		public void DrawMid(int tile, PhantomPoint mid, RenderTransform trans = null)
		{
			DrawMid(tile, mid.x, mid.y, trans);
		}
	}
}
