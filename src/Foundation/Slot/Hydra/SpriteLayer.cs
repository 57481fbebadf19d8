/*
 * Holds the sprite handles of one layer in insertion order, and updates or draws them in that same
 * order.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class SpriteLayer
    {
        List<ManagedSpriteHandle> spriteHandles;

        public SpriteLayer(int _nId)
        {
            this.ID = _nId;
            spriteHandles = new List<ManagedSpriteHandle>();
        }

        public int ID { get; private set; }

        public ManagedSpriteHandle PushSprite(PhantomSprite _sprite, int _id, int _managerId)
        {
            // The index is the count before adding, so the first sprite gets 0 and the second gets
            // 1.
            ManagedSpriteHandle handle = new ManagedSpriteHandle(_sprite, _id, ID,  spriteHandles.Count, _managerId);
            spriteHandles.Add(handle);

            return handle;
        }

        public void UpdateSprites()
        {
            foreach (ManagedSpriteHandle handle in spriteHandles)
            {
                handle.Update();
            }
        }

        public void DrawSprites()
        {
            foreach (ManagedSpriteHandle handle in spriteHandles)
            {
                // Sprites pushed later are drawn after earlier ones in the same layer.
                handle.Draw();
            }
        }
    }
}
