/*
 * A mutable bundle of a symbol's animation data: size, layer flags, once-only and progress flags,
 * mid position, composition and duration, AEComp sprites with offsets, overlay sprite lists and
 * per-line-type overrides. It also has methods to set the composition and to read, copy or replace
 * the data.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
  public interface ISymbolAnimation
  {
    float SymbolWidth { get; set; }
    float SymbolHeight { get; set; }
    bool RenderOnSecondLayer { get; set; }
    bool AnimateOnSecondLayer { get; set; }
    bool AnimateOnce { get; set; }
    bool HasAnimated { get; set; }
    bool IsAnimating { get; set; }
    bool AnimationEnabled { get; set; }
    PhantomPoint MidPosition { get; set; }
    AnimatingComposition Animation { get; set; }
    float AnimationDuration { get; set; }
    List<PhantomSprite> AECompAsSymbolAnimation { get; set; }
    List<PhantomPoint> AECompOffsets { get; set; }
    List<PhantomSprite> OverlayAnimations { get; set; }
    List<PhantomSprite> PersistentOverlayAnimations { get; set; }
    PhantomSprite Sprite_Controller { get; set; }
    /// <summary>
    /// Maps a WinningLineTypes to the AnimatingComposition kept for that line type.
    /// </summary>
    Dictionary<WinningLineTypes, AnimatingComposition> LineTypeSymbolAnimationOverrides { get; set; }
    PhantomSprite SymbolAnimationOverride { get; set; }
    SlotSymbolPosition SlotSymbolPosition { get; set; }

    void SetAnimatingComposition(AnimatingComposition animation);
    ISymbolAnimation GetCurrentGraphicalInformation();
    /// <summary>
    /// The target argument is optional and defaults to null.
    /// </summary>
    ISymbolAnimation Clone(ISymbolAnimation symbolAnimation_Clone = null);
    void SetSymbolAnimation(ISymbolAnimation newSymbolAnimation);
  }
}
