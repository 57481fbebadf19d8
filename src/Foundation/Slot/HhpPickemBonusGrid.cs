namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The pick'em grid of the Hot Hot Penny games: covered tiles, each hiding a kind (one, two or
    /// three free spins, or a penny). A click on a covered tile uncovers it and gives its kind; at
    /// the end every tile can be uncovered.
    /// </summary>
    public class HhpPickemBonusGrid
    {
        public enum TileKindEnum
        {
            NOT_SET,
            oneSpin,
            twoSpins,
            threeSpins,
            penny,
        }

        /// <summary>
        /// One tile: where it is, what it hides and whether it is uncovered.
        /// </summary>
        public class Tile
        {
            public PhantomRect rect;
            public TileKindEnum kind;
            public bool bUncovered;
        }

        private readonly Tile[] pTiles;
        private readonly TileKindEnum[] eKinds;
        private float fUncoverAllTime = -1f;

        /// <param name="tileRects">The tiles' rectangles.</param>
        /// <param name="tileKinds">The kinds the tiles hide, dealt out at random by ResetAndRandomizeTiles.</param>
        public HhpPickemBonusGrid(PhantomRect[] tileRects, TileKindEnum[] tileKinds)
        {
            eKinds = tileKinds;
            pTiles = new Tile[tileRects.Length];
            for (int i = 0; i < pTiles.Length; i++)
            {
                pTiles[i] = new Tile { rect = tileRects[i], kind = tileKinds[i % tileKinds.Length] };
            }
        }

        /// <summary>
        /// Covers every tile again and deals the kinds out in a new random order.
        /// </summary>
        public void ResetAndRandomizeTiles()
        {
            fUncoverAllTime = -1f;
            for (int i = 0; i < pTiles.Length; i++)
            {
                pTiles[i].kind = eKinds[i % eKinds.Length];
                pTiles[i].bUncovered = false;
            }
            for (int i = pTiles.Length - 1; i > 0; i--)
            {
                int j = UnityEngine.Random.Range(0, i + 1);
                TileKindEnum kind = pTiles[i].kind;
                pTiles[i].kind = pTiles[j].kind;
                pTiles[j].kind = kind;
            }
        }

        /// <summary>
        /// A covered tile chosen at random, uncovered (the automated pick); null when none is left.
        /// </summary>
        public Tile GetRandomTile()
        {
            int iCovered = 0;
            foreach (Tile tile in pTiles)
            {
                if (!tile.bUncovered)
                {
                    iCovered++;
                }
            }
            if (iCovered == 0)
            {
                return null;
            }
            int iPick = UnityEngine.Random.Range(0, iCovered);
            foreach (Tile tile in pTiles)
            {
                if (!tile.bUncovered && iPick-- == 0)
                {
                    tile.bUncovered = true;
                    return tile;
                }
            }
            return null;
        }

        /// <summary>
        /// The kind of the covered tile clicked this frame (now uncovered); NOT_SET when none was.
        /// </summary>
        public TileKindEnum HandleInput()
        {
            if (!PhantomUtil.IsMouseButtonUp())
            {
                return TileKindEnum.NOT_SET;
            }
            PhantomPoint mouse = PhantomUtil.GetCurrentMouseCoord();
            foreach (Tile tile in pTiles)
            {
                if (!tile.bUncovered && tile.rect.Contains(mouse))
                {
                    tile.bUncovered = true;
                    return tile.kind;
                }
            }
            return TileKindEnum.NOT_SET;
        }

        /// <summary>
        /// Uncovers the remaining tiles after the given delay (ms).
        /// </summary>
        public void QueueUncoverAllTiles(float fDelay)
        {
            fUncoverAllTime = PhantomUtil.PhantomGetTimeMS() + fDelay;
        }

        public void Update()
        {
            if (fUncoverAllTime >= 0f && PhantomUtil.PhantomGetTimeMS() >= fUncoverAllTime)
            {
                fUncoverAllTime = -1f;
                foreach (Tile tile in pTiles)
                {
                    tile.bUncovered = true;
                }
            }
        }

        /// <summary>
        /// Draws the grid; with cheats shown the covered tiles show their kinds too.
        /// </summary>
        public void Draw(bool bShowCheats)
        {
        }
    }
}
