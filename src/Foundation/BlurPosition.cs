/*
 * Holds one position record: a coordinate plus, when built with a transform and a tile range, a
 * draw flag set to true. The two shorter constructors leave the record undrawn and set no
 * transform or tiles.
 */
namespace RENNOTIA.Foundation
{
    public class BlurPosition
    {
        public PhantomPoint coord;
        public bool draw;
        public RenderTransform trans;
        public int tile;
        public int startTile;
        public int endTile;

        public BlurPosition(PhantomPoint newCoord, RenderTransform newTrans, int newTile, int newStartTile, int newEndTile)
        {
            coord = newCoord;
            trans = newTrans;
            draw = true;
            tile = newTile;
            startTile = newStartTile;
            endTile = newEndTile;
        }

        public BlurPosition(PhantomPoint newCoord)
        {
            coord = newCoord;
            draw = false;
        }

        /// <summary>
        /// The default record sits at (-1000, -1000) with draw off, and trans stays null.
        /// </summary>
        public BlurPosition()
        {
            coord = new PhantomPoint(-1000, -1000);
            draw = false;
        }
    }
}
