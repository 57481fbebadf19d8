/*
 * Holds a character-to-glyph map over one texture and lays text out into lines for drawing. Glyphs
 * are added by grid cell (the grid constructor, then AddCharacter with a width or
 * AddStandardAsciiCharacters), by normalized UV rect, or from TexturePacker frames read by the
 * atlas constructors. Each added glyph can raise LineHeight. ProcessText combines LineHeight with
 * glyph advances and Overlap to wrap and truncate text into a TextGlyphModel. That model's
 * GetLineStartPosition then places each line inside a box by anchor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class PhantomFont
    {
        /// <summary>
        /// Replaced by every constructor; GetPixelsPerScreenWidth and GetPixelsPerScreenHeight
        /// return its parts.
        /// </summary>
        private Vector2 m_screenSize = Vector2.one;
        /// <summary>
        /// Set only by the grid constructor. AddCharacter with a width and GetMaxCharacterHeight
        /// branch on it, and AddStandardAsciiCharacters reads its Value, so that method needs the
        /// grid constructor.
        /// </summary>
        private Vector2? m_uniformCellSize = null;
        private int? m_cellsPerLine = null;
        /// <summary>
        /// Ratio of the intended texture size to the loaded texture's pixel size; AddCharacter with
        /// a width divides grid units by it.
        /// </summary>
        private Vector2 m_textureScale = Vector2.one;

        public PhantomFont(Texture2D tex, float textureWidth, float textureHeight)
        {
            Texture = tex;
            Glyphs = new SortedDictionary<char, Glyph>();
            // Example: a textureWidth of 512 for a 256-pixel-wide texture gives an x scale of 2.
            TextureScale = new Vector2(textureWidth / tex.width, textureHeight / tex.height);
            ScreenSize = DrawUtils.GetGameRenderer().DefaultScreenSize;
        }

        public PhantomFont(Texture2D tex, int gridWidth, int charHeight, int charsPerLine, float textureWidth, float textureHeight)
        {
            Texture = tex;
            Glyphs = new SortedDictionary<char, Glyph>();
            TextureScale = new Vector2(textureWidth / tex.width, textureHeight / tex.height);

            // The grid layout lets AddCharacter(char, int) place glyphs by count without explicit
            // UVs.
            UniformCellSize = new Vector2(gridWidth, charHeight);
            CellsPerLine = charsPerLine;
            ScreenSize = DrawUtils.GetGameRenderer().DefaultScreenSize;
        }

        public PhantomFont(PhantomAssetBundle assetBundle, string jsonFilePath, String jsonDirectory, String filenamePrefix, Texture2D tex, int screenWidth, int screenHeight)
        {
            Texture = tex;
            Glyphs = new SortedDictionary<char, Glyph>();
            TextureScale = Vector2.one;
            ScreenSize = new Vector2(screenWidth, screenHeight);
            // Loads the TexturePacker JSON model from the asset bundle and imports the frames
            // whose names begin with filenamePrefix.
            ImportFromTexturePacker(assetBundle.GetTexturePackerJsonModel(jsonFilePath), filenamePrefix);
        }

        public PhantomFont(TexturePackerJSONModel model, String filenamePrefix, int screenWidth, int screenHeight)
        {
            // Uses the atlas texture carried by the model itself.
            Texture = model.texture;
            Glyphs = new SortedDictionary<char, Glyph>();
            TextureScale = Vector2.one;
            ScreenSize = new Vector2(screenWidth, screenHeight);
            ImportFromTexturePacker(model, filenamePrefix);
        }


        public string Name { get { return Texture == null ? "Unknown" : Texture.name; } }
        public Texture2D Texture { get; private set; }
        /// <summary>
        /// Starts at 0 and only grows, through the indexer setter, as glyphs are added.
        /// </summary>
        public float LineHeight { get; private set; }
        /// <summary>
        /// ProcessText subtracts Overlap.x from each glyph's advance and does not read Overlap.y.
        /// </summary>
        public Vector2 Overlap { get; set; }
        public int CharacterCount { get { return Glyphs.Count; } }
        /// <summary>
        /// Keyed by character, so a character maps to at most one glyph.
        /// </summary>
        private SortedDictionary<Char, Glyph> Glyphs { get; set; }
        public Glyph this[Char character]
        {
            get
            {
                Glyph s;
                // A missing character yields Glyph.Default, whose size and advance are zero, so
                // unknown characters take no width in layout.
                if (!Glyphs.TryGetValue(character, out s))
                    s = Glyph.Default;
                return s;
            }
            set
            {
                // The first glyph stored for a character is kept. Later ones are logged and
                // dropped, and they leave LineHeight unchanged.
                if (Glyphs.ContainsKey(character))
                {
                    PhantomLog.Debug("Phantom Font '" + Name + "' already contains character '" + character + "'!\nUsing Glyph '" + Glyphs[character] + "', disguarding '" + value + "'!");
                    return;
                }
                // LineHeight tracks the largest Size.y plus Offset.y seen; a glyph 18 high with
                // offset -2 counts as 16.
                LineHeight = Mathf.Max(LineHeight, value.Size.y + value.Offset.y);
                Glyphs.Add(character, value);
            }
        }
        public Vector2 ScreenSize { get { return m_screenSize; } private set { m_screenSize = value; } }
        private Vector2? UniformCellSize { get { return m_uniformCellSize; } set { m_uniformCellSize = value; } }
        private int? CellsPerLine { get { return m_cellsPerLine; } set { m_cellsPerLine = value; } }
        public Vector2 TextureScale { get { return m_textureScale; } private set { m_textureScale = value; } }

        /// <summary>
        /// Wraps text into lines that fit contentBounds and returns each line's glyphs and width.
        /// Words gather in lineCache and move into lineGlyphs at each space, so wrapping happens
        /// between words. A line with no word boundary yet is never wrapped and may exceed the
        /// width. In Truncate mode only as many lines as fit vertically are produced, and the rest
        /// of the text is dropped.
        /// </summary>
        public TextGlyphModel ProcessText(String text, Vector2 contentBounds = new Vector2(), float lineSpacing = 1.0f, HorizontalWrapMode horizontalMode = HorizontalWrapMode.Wrap, VerticalWrapMode verticalMode = VerticalWrapMode.Truncate)
        {
            var actualLineHeight = LineHeight * lineSpacing;

            // A zero or negative bound means unbounded in that direction.
            contentBounds.x = contentBounds.x <= 0 ? int.MaxValue : contentBounds.x;
            contentBounds.y = contentBounds.y <= 0 ? int.MaxValue : contentBounds.y;

            var heightLeft = contentBounds.y - LineHeight;
            // The first line takes LineHeight and each later line takes actualLineHeight. Example:
            // LineHeight 20, lineSpacing 1.5 and height 80 leave 60, giving floor(60/30)+1 = 3
            // lines. A height of 10 gives floor(-10/30)+1 = 0.
            var linesLeft = verticalMode == VerticalWrapMode.Truncate ? (int)(Mathf.FloorToInt(heightLeft / actualLineHeight) + 1) : int.MaxValue;

            // Not even one line fits, so an empty model is returned.
            if (linesLeft <= 0)
            {
                return new TextGlyphModel(0, 0.0f, 0.0f, Vector2.zero, new TextLineGlyphModel[] {});
            }

            // Leading and trailing spaces and newlines are removed before layout.
            text = text.Trim(new Char[] {' ', '\n'});

            int len = text.Length;
            float widthLeft = contentBounds.x;

            // Reset to Glyph.Default at the start of each line; a space counts as a word boundary
            // only when this glyph is not already a space.
            Glyph prevGlyph = Glyph.Default;

            int lastLineStart, curChar;
            lastLineStart = curChar = 0;
            // True while the current line has no committed word. Wrapping is allowed only once it
            // is false, so a lone long word is never split.
            bool lineBreak = true;

            var lines = new List<TextLineGlyphModel>();
            // lineGlyphs holds the committed words of the current line. lineCache holds the word
            // still being read, with the space that preceded it, until the next space, a newline
            // or the end commits it.
            var lineGlyphs = new List<Glyph>();
            var lineCache = new List<Glyph>();
            var maxLineWidth = 0.0f;

            float lineWidth = 0.0f;
            float cacheWidth = 0.0f;

            // Counts processed characters other than spaces and newlines, including ones missing
            // from the font.
            int total = 0;

            while (curChar < len && linesLeft > 0)
            {
                var curGlyph = this[text[curChar]];
                total += (curGlyph.Character == ' ' || curGlyph.Character == '\n') ? 0 : 1;

                // A newline commits the pending word and closes the line. The next line starts
                // with full width, and one of linesLeft is used up.
                if (curGlyph.Character == '\n')
                {
                    while (lastLineStart < len && text[lastLineStart] == ' ') lastLineStart++;

                    lineWidth += cacheWidth;
                    lineGlyphs.AddRange(lineCache);
                    lineCache.Clear();

                    lines.Add(new TextLineGlyphModel(lines.Count, lineWidth, lineGlyphs.ToArray()));
                    lineGlyphs.Clear();

                    widthLeft = contentBounds.x;
                    maxLineWidth = Mathf.Max(maxLineWidth, lineWidth);
                    lineWidth = 0.0f;
                    cacheWidth = 0.0f;
                    linesLeft--;

                    lineBreak = true;
                    lastLineStart = curChar + 1;
                    prevGlyph = Glyph.Default;
                    curChar++;

                    continue;
                }

                // First space after a word: the pending word joins the line and its width is added
                // to lineWidth. The space itself is then measured below and begins the next
                // pending word.
                if (curGlyph.Character == ' ' && prevGlyph.Character != ' ' && lastLineStart < curChar)
                {
                    lineWidth += cacheWidth;
                    lineGlyphs.AddRange(lineCache);
                    lineCache.Clear();

                    lineBreak = false;
                    lastLineStart = curChar + 1;
                    prevGlyph = curGlyph;
                    cacheWidth = 0.0f;
                }

                var curWidth = curGlyph.Advance;

                widthLeft -= curWidth;
                // In Wrap mode, an overflow after at least one committed word closes the line with
                // only its committed words. The pending word stays in lineCache and moves to the
                // next line.
                if (widthLeft < 0 && horizontalMode == HorizontalWrapMode.Wrap && !lineBreak)
                {
                    // The pending word's leading spaces are dropped so the new line does not begin
                    // with a space.
                    while (lineCache.Count > 0 && lineCache[0].Character == ' ')
                    {
                        cacheWidth -= lineCache[0].Advance + Overlap.x;
                        lineCache.RemoveAt(0);
                        curChar--;
                    }

                    lineBreak = true;
                    // The carried word's width is charged against the new line straight away.
                    widthLeft = contentBounds.x - cacheWidth;
                    prevGlyph = Glyph.Default;
                    // LineNumber is the count of lines added before, so line numbers run 0, 1, 2
                    // in order.
                    lines.Add(new TextLineGlyphModel(lines.Count, lineWidth, lineGlyphs.ToArray()));
                    lineGlyphs.Clear();
                    maxLineWidth = Mathf.Max(maxLineWidth, lineWidth);
                    lineWidth = 0.0f;
                    linesLeft--;
                }
                else
                {
                    lineCache.Add(curGlyph);
                    
                    prevGlyph = curGlyph;
                    // Each glyph adds its advance minus Overlap.x; with advance 10 and Overlap.x
                    // 2, three glyphs add 24.
                    cacheWidth += curWidth - Overlap.x;
                }

                curChar++;
            }

            // If lines remain, the last pending word is committed and the final line is added.
            // When linesLeft reached 0 instead, the unread text is dropped.
            if (linesLeft > 0)
            {
                lineWidth += cacheWidth;
                maxLineWidth = Mathf.Max(maxLineWidth, lineWidth);
                lineGlyphs.AddRange(lineCache);
                lineCache.Clear();
                lines.Add(new TextLineGlyphModel(lines.Count, lineWidth, lineGlyphs.ToArray()));
                lineGlyphs.Clear();
            }

            // Content height counts LineHeight for the first line and actualLineHeight for each
            // further one: 3 lines with 20 and 30 give 20 + 2*30 = 80.
            return new TextGlyphModel(total, LineHeight, lineSpacing, new Vector2(maxLineWidth, LineHeight + actualLineHeight * (lines.Count - 1)), lines.ToArray());
        }

        /// <summary>
        /// Replaces every glyph with a grid of consecutive character codes from startCharacter,
        /// filled row by row with charactersPerRow per row.
        /// </summary>
        public void ImportAsStandardASCII(Vector2 cellSize, int charactersPerRow, int startCharacter, int totalCharacters, int[] widths)
        {
            Glyphs.Clear();

            for (int i = 0; i < totalCharacters; i++)
            {
                char letter = (char) (startCharacter + i);
                // Example: with 16 per row, index 35 lands in row 2, column 3, with UV origin
                // (3*cell width, 2*cell height).
                int row = i / charactersPerRow;
                int column = i % charactersPerRow;
                var size = cellSize;
                Rect uv = new Rect(column * cellSize.x, row * cellSize.y, cellSize.x, cellSize.y);
                // A width entry, when present, narrows the UV and sets the glyph's size and
                // advance; characters beyond the array keep the full cell width.
                if (widths != null && i < widths.Length)
                {
                    uv.width = widths[i];
                    size.x = widths[i];
                }
                Glyph glyph = new Glyph(letter, uv, size, Vector2.zero, size.x, false);
                this[glyph.Character] = glyph;
            }
        }

        public bool ContainsCharacter(char c)
        {
            return Glyphs.ContainsKey(c);
        }

        /// <summary>
        /// Needs the grid constructor, since UniformCellSize.Value and CellsPerLine.Value throw
        /// InvalidOperationException when they hold null. A count other than 256 only triggers a
        /// warning and is still used.
        /// </summary>
        public void AddStandardAsciiCharacters(int[] widths, int count, char startCharacter = '\0')
        {
            if (count != 256)
                PhantomLog.Warning("The number of characters passed to AddStandardAsciiCharacters() was not 256!");

            ImportAsStandardASCII(UniformCellSize.Value, CellsPerLine.Value, startCharacter, count, widths);
        }

        /// <summary>
        /// Converts a UV rect given in fractions of the texture into pixels, and size and advance
        /// take the pixel width and height. On grid fonts it only logs a message and still adds the
        /// glyph.
        /// </summary>
        public void AddCharacter(char letter, PhantomRect uvRect)
        {
            if ( UniformCellSize.HasValue )
                PhantomLog.Debug("Warning: calling AddCharacter with a uvRect for a TileMap font.");

            var textureScale = new Vector2(Texture.width, Texture.height);
            var uv = new Rect(
                uvRect.x * textureScale.x,
                uvRect.y * textureScale.y,
                uvRect.w * textureScale.x,
                uvRect.h * textureScale.y);

            this[letter] = new Glyph(letter, uv, new Vector2(uv.width, uv.height), Vector2.zero, uv.width, false);
        }

        /// <summary>
        /// Places the next glyph in the next free grid cell; on fonts without a grid it logs and
        /// adds nothing.
        /// </summary>
        public void AddCharacter(char letter, int width)
        {
            if ( !UniformCellSize.HasValue )
            {
                PhantomLog.DebugWarning("Calling AddCharacter with an int width for a non-TileMap font");
                return;
            }

            // The cell comes from the current glyph count: with 16 cells per line and 20 glyphs
            // stored, the new one goes in column 4, row 1. A duplicate letter is dropped by the
            // setter, so the count does not grow and the next call takes the same cell.
            var charCount = CharacterCount;
            var i = charCount % CellsPerLine.Value;
            var row = charCount / CellsPerLine.Value;
            var uniformCellSize = UniformCellSize.Value;

            // Grid units are divided by TextureScale to get texture pixels, so with scale 2 a
            // 32-unit cell is 16 pixels. Advance keeps the undivided width.
            var size = new Vector2(width / TextureScale.x, uniformCellSize.y / TextureScale.y);
            var uv = new Rect(
                i * uniformCellSize.x / TextureScale.x,
                row * uniformCellSize.y / TextureScale.y,
                width / TextureScale.x,
                uniformCellSize.y / TextureScale.y);

            this[letter] = new Glyph(letter, uv, size, Vector2.zero, width, false);
        }


        public void SetPixelPerScreenDimensions(float w, float h)
        {
            ScreenSize = new Vector2(w, h);
        }

        public void SetOverlap(int x, int y)
        {
            Vector2 overlap = new Vector2(x, y);
            Overlap = overlap;
        }

        /// <summary>
        /// Sums each character's rounded Size.x. Advance and Overlap are not used, and characters
        /// missing from the font add 0.
        /// </summary>
        public int GetStringWidth(string sLetters)
        {
            int width = 0;
            for (int i = 0; i < sLetters.Length; i++)
            {
                width += GetCharacterWidth(sLetters[i]);
            }
            return width;
        }

        public int GetCharacterWidth(char letter)
        {
            return Mathf.RoundToInt(this[letter].Size.x);
        }

        public int GetCharacterFullWidth(char letter)
        {
            return Mathf.RoundToInt(this[letter].Size.x);
        }

        /// <summary>
        /// Grid fonts report their cell height; other fonts report LineHeight rounded.
        /// </summary>
        public int GetMaxCharacterHeight()
        {
            if ( !UniformCellSize.HasValue )
                return Mathf.RoundToInt(LineHeight);
            else 
                return Mathf.RoundToInt(UniformCellSize.Value.y);
        }

        public Single GetPixelsPerScreenWidth()
        {
            return ScreenSize.x;
        }

        public Single GetPixelsPerScreenHeight()
        {
            return ScreenSize.y;
        }

        /// <summary>
        /// Creates a glyph from each TexturePacker frame whose name begins with the prefix, reading
        /// the rest of the name as a decimal character code. If no space frame exists, a space
        /// glyph is synthesized.
        /// </summary>
        private void ImportFromTexturePacker(TexturePackerJSONModel model, String filenamePrefix="")
        {
            // A null prefix is treated as empty, which matches every frame.
            if (filenamePrefix == null)
            {
                filenamePrefix = String.Empty;
            }

            Boolean spaceFound = false;
            int avgSpaceWidthNum = 0;
            float avgSpaceWidthTotal = 0.0f;
            // Ratio of the loaded texture's size to the atlas size in the metadata; it maps frame
            // rectangles onto the actual texture.
            Vector2 textureScale = new Vector2(Texture.width / model.meta.GetSize().x, Texture.height / model.meta.GetSize().y);

            foreach (var anFrame in model.frames)
            {
                String frameName = anFrame.GetName();
                // Frames whose names do not begin with the prefix are skipped.
                if (frameName.Length < filenamePrefix.Length || frameName.Substring(0, filenamePrefix.Length) != filenamePrefix)
                    continue;
                
                // Example: prefix "font_" and frame "font_65" give code 65, which is 'A'. A
                // remainder that is not a decimal integer makes Convert.ToInt32 throw.
                Char myChar = Convert.ToChar(Convert.ToInt32((frameName.Substring(filenamePrefix.Length))));

                Vector2 mySize = anFrame.GetSpriteSourceSize().size;

                // A space glyph takes its width from the untrimmed source size rather than the
                // trimmed sprite size.
                if ( myChar == ' ' ) 
                {
                    mySize.x = anFrame.GetSourceSize().x;
                    spaceFound = true;
                }

                Vector2 myOffset = anFrame.GetSpriteSourceSize().position;

                // The trim offset's y is negated, so an offset down from the top of the source
                // frame becomes a negative y.
                myOffset.y *= -1;

                Rect uv = new Rect(anFrame.GetFrame());
                uv.x *= textureScale.x;
                uv.width *= textureScale.x;
                uv.y *= textureScale.y;
                uv.height *= textureScale.y;

                // Advance is the untrimmed source width, so trimmed transparent margins still
                // count toward spacing.
                Glyph myGlyph = new Glyph(
                    myChar, uv, mySize, myOffset, anFrame.GetSourceSize().x, anFrame.rotated);
                this[myGlyph.Character] = myGlyph;

                // Every glyph with positive width adds to a running average, which is used only
                // for a synthesized space.
                if (mySize.x > 0)
                {
                    avgSpaceWidthTotal += mySize.x;
                    avgSpaceWidthNum++;
                }
            }

            if (!spaceFound ) 
            {
                // With no space frame, the space gets the average glyph width as both size and
                // advance, with height 1 and an empty UV.
                Glyph myGlyph = new Glyph(' ',new Rect(),new Vector2(avgSpaceWidthTotal/avgSpaceWidthNum, 1),Vector2.zero,avgSpaceWidthTotal/avgSpaceWidthNum, false);
                this[myGlyph.Character] = myGlyph;
            }
        }

        /// <summary>
        /// Describes one character: its pixel UV rect in the texture, drawn size, trim offset,
        /// horizontal advance, and whether the atlas stored it rotated. Equality and hashing use
        /// only the character.
        /// </summary>
        public class Glyph : IEquatable<Glyph>
        {
            private static Glyph _Default;

            public Glyph(char character, Rect uv, Vector2 size, Vector2 offset, float advance, Boolean rotated)
            {
                Character = character;
                UV = uv;
                Size = size;
                Offset = offset;
                Advance = advance;
                Rotated = rotated;
            }

            static Glyph()
            {
                // Default has character '\0' and zero rect, size and advance; the font's indexer
                // returns it for missing characters.
                Default = new Glyph('\0', new Rect(0, 0, 0, 0), Vector2.zero, Vector2.zero, 0, false);
            }

            public Char Character { get; private set; }
            public Rect UV { get; private set; }
            public float Advance { get; private set; }
            public Vector2 Size { get; private set; }
            public Vector2 Offset { get; private set; }
            public Boolean Rotated { get; private set; }

            /// <summary>
            /// Divides the pixel UV by the texture's pixel size to get 0..1 coordinates: a
            /// 32-pixel-wide rect at x 64 on a 256-wide texture becomes x 0.25, width 0.125. A null
            /// texture yields an empty rect.
            /// </summary>
            public Rect GetTextureUV(Texture texture)
            {
                if (texture == null)
                    return new Rect(0, 0, 0, 0);

                var texUV = UV;
                texUV.x /= texture.width;
                texUV.y /= texture.height;
                texUV.width /= texture.width;
                texUV.height /= texture.height;

                return texUV;
            }


            public bool Equals(Glyph other)
            {
                return Character == other.Character;
            }

            public override int GetHashCode()
            {
                return Character.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                if (obj is Glyph)
                {
                    return Equals(obj as Glyph);
                }
                return false;
            }

            public override String ToString()
            {
                return string.Format("[Glyph: Character={0}, UV={1}, Size={2}, Offset={3}, Rotated={4}]", Character, UV, Size, Offset, Rotated);
            }

            public static Glyph Default { get { return _Default; } private set { _Default = value; } }
        }

        /// <summary>
        /// Result of ProcessText: the laid-out lines plus the metrics needed to place them.
        /// </summary>
        public struct TextGlyphModel
        {
            private float m_lineHeight;
            private float m_lineSpacing;
            private Vector2 m_contentSize;
            private int m_totalCharacters;
            private TextLineGlyphModel[] m_lines;

            public TextGlyphModel(int totalCharacter, float lineHeight, float lineSpacing ,Vector2 contentSize, TextLineGlyphModel[] lines) : this()
            {
                LineHeight = lineHeight;
                LineSpacing = lineSpacing;
                TotalCharacters = totalCharacter;
                ContentSize = contentSize;
                Lines = lines;
            }

            public float LineHeight { get { return m_lineHeight; } private set { m_lineHeight = value; } }
            public float LineSpacing { get { return m_lineSpacing; } private set { m_lineSpacing = value; } }
            public Vector2 ContentSize { get { return m_contentSize; } private set { m_contentSize = value; } }
            public int TotalCharacters { get { return m_totalCharacters; } private set { m_totalCharacters = value; } }
            public TextLineGlyphModel[] Lines { get { return m_lines; } private set { m_lines = value; } }

            /// <summary>
            /// Returns where a line starts for the given anchor, measured from the centre of bounds
            /// with positive y upward. Scale multiplies line widths, content height and line
            /// spacing but not bounds. An index outside Lines returns Vector2.zero.
            /// </summary>
            public Vector2 GetLineStartPosition(Vector2 bounds, int lineIndex, TextAnchor anchor, Vector2 scale)
            {
                if (lineIndex < 0 || lineIndex >= Lines.Length)
                    return Vector2.zero;

                TextLineGlyphModel line = Lines[lineIndex];
                Vector2 pos = Vector2.zero;

                // Center anchors start half the scaled line width left of centre, and left anchors
                // start at the left edge. The remaining right anchors start at the right edge
                // minus the scaled line width.
                switch (anchor)
                {
                    case TextAnchor.UpperCenter:
                    case TextAnchor.MiddleCenter:
                    case TextAnchor.LowerCenter:
                        {
                            pos.x -= (line.LineWidth * scale.x) / 2f;
                            break;
                        }
                    case TextAnchor.UpperLeft:
                    case TextAnchor.MiddleLeft:
                    case TextAnchor.LowerLeft:
                        {
                            pos.x -= bounds.x / 2f;
                            break;
                        }
                    default:
                        {
                            pos.x += (bounds.x / 2f) - (line.LineWidth * scale.x);
                            break;
                        }
                }

                // Upper anchors start at the top edge, and middle anchors start half the scaled
                // content height above centre. The remaining lower anchors start where the scaled
                // content height ends at the bottom edge.
                switch (anchor)
                {
                    case TextAnchor.UpperLeft:
                    case TextAnchor.UpperCenter:
                    case TextAnchor.UpperRight:
                        {
                            pos.y += (bounds.y / 2f);
                            break;
                        }
                    case TextAnchor.MiddleLeft:
                    case TextAnchor.MiddleCenter:
                    case TextAnchor.MiddleRight:
                        {
                            pos.y += (ContentSize.y * scale.y) / 2f;
                            break;
                        }
                    default:
                        {
                            pos.y -= (bounds.y / 2f) - (ContentSize.y * scale.y);
                            break;
                        }
                }
                pos.y -= line.LineNumber * LineHeight * LineSpacing * scale.y;

                return pos;
            }
        }

        /// <summary>
        /// One laid-out line: its index, which sets its vertical offset; its width, including
        /// Overlap adjustments; and its glyphs in order.
        /// </summary>
        public struct TextLineGlyphModel
        {
            private int m_lineNumber;
            private float m_lineWidth;
            private Glyph[] m_glyphs;

            public TextLineGlyphModel(int lineNumber, float width, Glyph[] glyphs)
                : this()
            {
                LineNumber = lineNumber;
                LineWidth = width;
                Glyphs = glyphs;
            }

            public int LineNumber { get { return m_lineNumber; } private set { m_lineNumber = value; } }
            public float LineWidth { get { return m_lineWidth; } private set { m_lineWidth = value; } }
            public Glyph[] Glyphs { get { return m_glyphs; } set { m_glyphs = value; } }
        }
    }
}
