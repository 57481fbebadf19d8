/*
 * Base media controller that stores the Hydra base asset map. It leaves attaching controller
 * assets, initialization and sprite updates as empty virtual hooks for subclasses.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class HydraMediaController
    {
        protected HydraBaseAssetMap pAssetMap_HydraBase;

        public HydraMediaController()
        {
        }

        public virtual void AttachControllerSpecificAssetMap(AssetMap pAssetMap)
        { }

        public virtual void AttachHydraBaseAssetMap(HydraBaseAssetMap pAssetMap)
        {
            pAssetMap_HydraBase = pAssetMap;
        }

        public virtual void InitializeMediaController()
        { }

        public virtual void UpdateAllSprites()
        { }
    }

}
