/*
 * Builds the display sprites for the Dragons Fire HD winstack panel and implements
 * IWinstackAssets. Positions and sizes come from coordinates in pAssetMap.pCoords, looked up by
 * fixed ids. Textures and fonts come from the game's asset map. The grid cells instead use the
 * shared whiteBox texture from the base asset map. Every getter builds new sprites on each call
 * and keeps no state beyond the two maps stored by the constructor.
 */
using UnityEngine;
using com.norravia.slotelements;
using RENNOTIA.CasinoLib;
using Unity.IL2CPP.CompilerServices;
using RENNOTIA.CasinoLib.Localization;
using RENNOTIA.CasinoLib.Events;
using com.norravia.debugging;
using ThirdParty.SimpleJSON;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsFireHD
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DragonsFireHDWinstackAssets : IWinstackAssets
    {
        /// <summary>
        /// Read only in GetWinstackCells, which takes its whiteBox texture for both sprites of
        /// every grid cell.
        /// </summary>
        HydraBaseAssetMap pBaseAssetMap;
        DragonsFireHDAssetMap pAssetMap;

        public DragonsFireHDWinstackAssets(HydraBaseAssetMap baseAssetMap, DragonsFireHDAssetMap assetMap)
        {
            pBaseAssetMap=baseAssetMap;
            pAssetMap=assetMap;
        }

        /// <summary>
        /// The logo and panel are default-constructed sprites: no texture or position is set here.
        /// </summary>
        public PhantomSprite GetWinstackLogo()
        {
            return new PhantomSprite();
        }
        public PhantomSprite GetWinstackPanel()
        {
            return new PhantomSprite();
        }
        public PhantomSprite GetWinstackCellBackground()
        {
            return PhantomSpriteFactory.CreateTextureSprite(pAssetMap.pTexture_Winstack_CellsBackground, pAssetMap.pCoords.GetMidPoint(20), 1);
        }
        public PhantomSprite GetWinstackPaysGraphic()
        {
            return PhantomSpriteFactory.CreateTextureSprite(pAssetMap.pTexture_Winstack_Pays, pAssetMap.pCoords.GetMidPoint(33), 1);
        }
        public PhantomSprite GetWinstackPaysFont()
        {
            // The sprite is centred on coordinate 40, given the starting text "$0", and sized with
            // the width of the same coordinate's rect.
            return PhantomSpriteFactory.CreateFontSprite(pAssetMap.pPayTallyFont, pAssetMap.pCoords.GetMidPoint(40), 1, "$0", pAssetMap.pCoords.GetRect(40).w);
        }
        public PhantomSprite GetWinstackLineIndexFont()
        {
            return PhantomSpriteFactory.CreateFontSprite(pAssetMap.pSmallWinstackFont, pAssetMap.pCoords.GetMidPoint(42), 0, "11", pAssetMap.pCoords.GetRect(42).w);
        }
        /// <summary>
        /// Index 0 is the line label at coordinate 41. Indices 1 and 2 both use coordinate 31, so
        /// the scatter and bonus labels sit on the same spot.
        /// </summary>
        public PhantomSprite[] GetWinstackLineType()
        {
            PhantomSprite[] sprites = new PhantomSprite[3];

            sprites[0]=PhantomSpriteFactory.CreateFontSprite(pAssetMap.pSmallWinstackFont, pAssetMap.pCoords.GetMidPoint(41), 0, "LINE", pAssetMap.pCoords.GetRect(41).w);
            sprites[1]=PhantomSpriteFactory.CreateFontSprite(pAssetMap.pSmallWinstackFont, pAssetMap.pCoords.GetMidPoint(31), 0, "SCATTER PAY", pAssetMap.pCoords.GetRect(31).w);
            sprites[2]=PhantomSpriteFactory.CreateFontSprite(pAssetMap.pSmallWinstackFont, pAssetMap.pCoords.GetMidPoint(31), 0, "BONUS!", pAssetMap.pCoords.GetRect(31).w);

            return sprites;
        }
        /// <summary>
        /// Five sprites with no texture, placed at coordinates 34 to 38 in order. Coordinate 34 is
        /// also the rect that GetWinstackMiniSymbolOriginRect returns.
        /// </summary>
        public PhantomSprite[] GetWinstackMiniSymbols()
        {
            PhantomSprite[] syms = new PhantomSprite[5];

            int[] ids=new int[]{34, 35, 36, 37, 38};

            for(int i=0; i<syms.Length; i++)
            {
                syms[i]=new PhantomSprite();
                syms[i].SetMidPosition(pAssetMap.pCoords.GetMidPoint(ids[i]));
            }

            return syms;
        }
        /// <summary>
        /// Builds 5 columns of 4 cells. Each column starts from its own rect, ids 26 to 30, and the
        /// cells below the first are stacked by the rect's height. For a rect with y 100 and h 50,
        /// the cells are centred on rects at y 100, 150, 200 and 250.
        /// </summary>
        public WinstackGridCell[][] GetWinstackCells()
        {
            WinstackGridCell[][] cols=new WinstackGridCell[5][];

            PhantomRect cellsRect;
            PhantomSprite bracketSprite, backSprite;
            int[] ids=new int[]{26, 27, 28, 29, 30};

            for(int i=0; i<cols.Length; i++)
            {
                cellsRect=pAssetMap.pCoords.GetRect(ids[i]);

                cols[i]=new WinstackGridCell[4];

                for(int j=0; j<cols[i].Length; j++)
                {
                    // The first cell uses the rect as loaded. Each later cell moves down by one
                    // height from the cell before it.
                    if(j!=0)cellsRect.y+=cellsRect.h;

                    // The bracket and the back are two separate sprites with the same texture,
                    // centre and 0.4 by 0.25 scale, so each can be changed on its own.
                    bracketSprite=PhantomSpriteFactory.CreateTextureSprite(pBaseAssetMap.pTexture_whiteBox, cellsRect.Center(), 1);
                    backSprite=PhantomSpriteFactory.CreateTextureSprite(pBaseAssetMap.pTexture_whiteBox, cellsRect.Center(), 1);

                    bracketSprite.SetXScale(0.4f);
                    bracketSprite.SetYScale(0.25f);

                    backSprite.SetXScale(0.4f);
                    backSprite.SetYScale(0.25f);

                    cols[i][j]=new WinstackGridCell(bracketSprite, backSprite);
                }
            }

            return cols;
        }

        public PhantomRect GetWinstackMiniSymbolOriginRect()
        {
            return pAssetMap.pCoords.GetRect(34);
        }
    }
}
