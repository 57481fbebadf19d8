/*
 * Declares getters for the winstack's assets: single sprites, sprite arrays, a jagged array of
 * grid cells, and the origin rectangle for mini symbols.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public interface IWinstackAssets
    {
        PhantomSprite GetWinstackLogo();
        PhantomSprite GetWinstackPanel();
        PhantomSprite GetWinstackCellBackground();
        PhantomSprite GetWinstackPaysGraphic();
        PhantomSprite GetWinstackPaysFont();
        PhantomSprite GetWinstackLineIndexFont();
        PhantomSprite[] GetWinstackLineType();
        PhantomSprite[] GetWinstackMiniSymbols();
        WinstackGridCell[][] GetWinstackCells();
        PhantomRect GetWinstackMiniSymbolOriginRect();
    }
}
