/*
 * A slot symbol that carries a render layer number on top of the base symbol data. The layer is
 * set once in the constructor and only read afterwards through RenderLayer.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DuanWu {
    using Unity.IL2CPP.CompilerServices;
    
    
    #line 1 "C:\\UnityBuilds\\unity-slot-2182-17-master2\\Project_Scripts\\Original_Game\\DuanWu\\DuanWuHydraSymbol.cs"
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]

    #line default
    #line hidden
    public class DuanWuHydraSymbol : HydraSymbol {
        
        private int iRenderLayer;
        
        public DuanWuHydraSymbol(int index, AnimatingTileMap animation, float width, float height, int iSymbolLayer) : 
                base(index, animation, width, height) {
            this.iRenderLayer = iSymbolLayer;
        }
        
        /// <summary>
        /// Read-only with no setter, so a symbol's layer cannot change after construction.
        /// </summary>
        public int RenderLayer {
            get {
                return this.iRenderLayer;
            }
        }
    }
}
