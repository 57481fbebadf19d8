/*
 * Plain per-character record of a glyph's width or UV rect, with offset, full width and rotation.
 * The first two constructors take the width and rect forms that PhantomFont.AddCharacter also
 * takes. Each leaves the other field at its default, sets offset to (0,0), fullWidth to 0 and
 * rotated to false. The third constructor sets every field except width.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class PhantomFontWidthInfo
    {
        public char letter;
        public int width;
        public PhantomRect uvRect;
        public bool rotated;
        public PhantomPoint offset;
        public int fullWidth;

        public PhantomFontWidthInfo(char letter, int width)
        {
            this.letter = letter;
            this.width = width;
            rotated = false;
            offset = new PhantomPoint(0, 0);
            fullWidth = 0;
        }
        public PhantomFontWidthInfo(char letter, PhantomRect uvRect)
        {
            this.letter = letter;
            this.uvRect = uvRect;
            rotated = false;
            offset = new PhantomPoint(0, 0);
            fullWidth = 0;
        }
        public PhantomFontWidthInfo(char letter, PhantomRect uvRect, PhantomPoint offset, int fullWidth, bool rotated)
        {
            this.letter = letter;
            this.uvRect = uvRect;
            this.rotated = rotated;
            this.offset = offset;
            this.fullWidth = fullWidth;
        }
    }
}
