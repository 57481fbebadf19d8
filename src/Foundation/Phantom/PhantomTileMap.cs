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
		/// Every frame named framePattern + number, in number order (or the single frame of that
		/// name). Without such frames one blank placeholder frame of the view's size stands in.
		/// </summary>
		public PhantomTileMap(PhantomJSONData jsonData, string framePattern, int viewWidth, int viewHeight)
			: this(jsonData, framePattern, viewWidth, viewHeight, 1.0f, 1.0f)
		{
		}

		public PhantomTileMap(PhantomJSONData jsonData, string framePattern, int viewWidth, int viewHeight, float xScale, float yScale)
		{
			Dictionary<int, TexturePackerSpriteFrameJSONModel> frames;
			if (jsonData != null && jsonData.TryGetFramesNamed(framePattern, out frames) && frames.Count > 0)
			{
				List<int> numbers = new List<int>(frames.Keys);
				numbers.Sort();
				foreach (int number in numbers)
				{
					AddFrame(new PhantomTexture(frames[number], viewWidth, viewHeight));
				}
			}
			else
			{
				AddFrame(new PhantomTexture(jsonData, framePattern, viewWidth, viewHeight));
			}
			m_fXScale = xScale;
			m_fYScale = yScale;
		}

		/// <summary>
		/// One frame per name, in the given order.
		/// </summary>
		public PhantomTileMap(PhantomJSONData jsonData, string[] frameNames, int viewWidth, int viewHeight, float xScale, float yScale)
		{
			foreach (string name in frameNames ?? new string[0])
			{
				AddFrame(new PhantomTexture(jsonData, name, viewWidth, viewHeight));
			}
			m_fXScale = xScale;
			m_fYScale = yScale;
		}

		/// <summary>
		/// sequenceLength frames of framePattern, numbers from sequenceStart.
		/// </summary>
		public PhantomTileMap(PhantomJSONData jsonData, int sequenceStart, int sequenceLength, string framePattern, int viewWidth, int viewHeight)
		{
			Dictionary<int, TexturePackerSpriteFrameJSONModel> frames = null;
			if (jsonData != null)
			{
				jsonData.TryGetFramesNamed(framePattern, out frames);
			}
			for (int i = 0; i < sequenceLength; i++)
			{
				TexturePackerSpriteFrameJSONModel frame;
				if (frames != null && frames.TryGetValue(sequenceStart + i, out frame))
				{
					AddFrame(new PhantomTexture(frame, viewWidth, viewHeight));
				}
				else
				{
					AddFrame(new PhantomTexture(jsonData, framePattern + (sequenceStart + i), viewWidth, viewHeight));
				}
			}
		}

		/// <summary>
		/// Adds a frame; the map's draw size is that of its first frame.
		/// </summary>
		private void AddFrame(PhantomTexture frame)
		{
			if (m_Frames.Count == 0)
			{
				m_fDrawWidth = frame.GetWidth();
				m_fDrawHeight = frame.GetHeight();
			}
			m_Frames.Add(frame);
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
