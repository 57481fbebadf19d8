/*
 * Supplies the text shown for a sprite.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Modules
{
    public interface ISpriteTextProvider
    {
        string GetTextForSprite();
    }
}
