using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A fixed-grid bitmap font: cells of a character's size laid out from the first character,
	/// with the character widths given as a tab-separated table.
	/// </summary>
	public class PhantomTypeWriterFontSingleCharacter
	{
		private readonly Texture2D m_Texture;
		private readonly int m_iCharWidth;
		private readonly int m_iCharHeight;
		private readonly int m_iSpacingX;
		private readonly int m_iSpacingY;
		private readonly char m_FirstCharacter;
		private readonly string m_sWidthTable;

		public PhantomTypeWriterFontSingleCharacter(Texture2D texture, int charWidth, int charHeight, int spacingX, int spacingY, char firstCharacter, string widthTable)
		{
			m_Texture = texture;
			m_iCharWidth = charWidth;
			m_iCharHeight = charHeight;
			m_iSpacingX = spacingX;
			m_iSpacingY = spacingY;
			m_FirstCharacter = firstCharacter;
			m_sWidthTable = widthTable;
		}
	}

	/// <summary>
	/// Text typed out in a PhantomTypeWriterFontSingleCharacter. Its only caller declares an
	/// array of them and uses no members.
	/// </summary>
	public class PhantomTypeWriter
	{
	}
}
