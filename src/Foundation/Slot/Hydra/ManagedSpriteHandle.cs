/*
 * Handle that SpriteLayer creates for each sprite it holds. It records the sprite's ID, its layer
 * ID, its position in the layer and its owning manager ID, and it forwards per-frame Update and
 * Draw calls to the sprite. The layer and index are set once at creation; the setters change only
 * the stored numbers and do not move the sprite in any layer's list.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class ManagedSpriteHandle : ISpriteHandle
    {
        int id;
        int owningLayer;
        int indexInLayer;
        int owningManagerId;
        PhantomSprite sprite;

        public ManagedSpriteHandle(PhantomSprite _managedSprite, int _id, int _owningLayer, int _indexInLayer, int _owningManagerId)
        {
            sprite = _managedSprite;
            id = _id;
            owningLayer = _owningLayer;
            indexInLayer = _indexInLayer;
            owningManagerId = _owningManagerId;
        }

        public int ID
        {
            get 
            { 
                return id; 
            }
        }

        public int OwnerID
        {
            get 
            { 
                // Returns the same value as OwningManagerID.
                return this.OwningManagerID; 
            }
        }

        public int OwningLayer
        {
            get 
            { 
                return owningLayer; 
            }
            set 
            { 
                owningLayer = value; 
            }
        }

        public int IndexInLayer
        {
            get 
            { 
                return indexInLayer; 
            }
            set 
            { 
                indexInLayer = value; 
            }
        }

        public int OwningManagerID
        {
            get 
            { 
                return owningManagerId; 
            }
            set 
            { 
                owningManagerId = value; 
            }
        }

        public void Update()
        {
            sprite.Update();
        }

        public void Draw()
        {
            sprite.Draw();
        }
    }
}
