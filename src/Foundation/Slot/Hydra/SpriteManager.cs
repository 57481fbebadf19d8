/*
 * Keeps an ordered list of layers, each known by its ID, and hands out sprite handles whose IDs
 * are unique within this manager. A layer must exist before sprites can be pushed to it. Update
 * and draw walk the layers in list order.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class SpriteManager
    {
        List<SpriteLayer> layers;
        int currentId;
        int managerId;

        public SpriteManager(int _id = 0)
        {
            layers = new List<SpriteLayer>();
            currentId = 0;
            managerId = _id;
        }

        public void UpdateManagedSprites()
        {
            foreach (SpriteLayer layer in layers)
            {
                layer.UpdateSprites();
            }
        }

        public void DrawManagedSprites()
        {
            foreach(SpriteLayer layer in layers)
            {
                layer.DrawSprites();
            }
        }

        public void PushLayer(int _layerId)
        {
            // Appends the layer at the end; an ID that already exists is ignored.
            if (!this.DoesLayerExist(_layerId))
            {
                layers.Add(new SpriteLayer(_layerId));
            }
        }

        public void InsertLayer(int _layerId, int _layerIdToPrecede)
        {
            if (!DoesLayerExist(_layerId) && DoesLayerExist(_layerIdToPrecede))
            {
                // Places the new layer just before the given one: with layers 1 and 3, inserting 2
                // before 3 gives 1, 2, 3. Nothing happens if the new ID already exists or the
                // target layer is missing.
                layers.Insert(layers.FindIndex(l => l.ID == _layerIdToPrecede), new SpriteLayer(_layerId));
            }
        }

        public ISpriteHandle PushNewSpriteToLayer(PhantomSprite _sprite, int _layerId)
        {
            if (DoesLayerExist(_layerId))
            {
                // currentId advances only when a sprite is actually added, so IDs run 0, 1, 2
                // across all layers.
                return this.layers.Find(l => l.ID == _layerId).PushSprite(_sprite, currentId++, this.managerId);
            }

            // An unknown layer ID returns null, and the sprite is not added anywhere.
            return null;
        }

        private bool DoesLayerExist(int _layerId)
        {
            foreach (SpriteLayer layer in layers)
            {
                if (layer.ID == _layerId)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
