/*
 * Shows one half of a tall symbol as a one-shot animated sprite. Activate places the sprite above
 * or below a symbol's midpoint and plays it, queuing its own stop and hide one animation length
 * later; Deactivate cuts this short. Draw renders only while active, but Update always forwards to
 * the sprite.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FennoRix
{
using UnityEngine;

[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
public class FennoRixTallSymbol
{
    private PhantomSprite _sprite;
    private bool _bIsActivated;

    public FennoRixTallSymbol(PhantomSprite sprite_Input)
    {
        _sprite = sprite_Input;
        _sprite.SetVisible(false);
        _bIsActivated = false;
    }

    /// <summary>
    /// Part 1 puts the sprite half a symbol height above the midpoint, and any other value puts it
    /// below. With midpoint y 100 and height 80, that gives y 140 or y 60.
    /// </summary>
    public void Activate(PhantomPoint point_SymbolMidPosition, int iPartOfTallSymbol, float fSymbolHeight)
    {
        // Top
        if (iPartOfTallSymbol == 1)
        {
            _sprite.SetMidPosition(point_SymbolMidPosition.x, point_SymbolMidPosition.y + (fSymbolHeight / 2.0f));
        }
        // Bottom
        else
        {
            _sprite.SetMidPosition(point_SymbolMidPosition.x, point_SymbolMidPosition.y - (fSymbolHeight / 2.0f));
        }

        _bIsActivated = true;

        QueueSpriteAnimation();
    }

    private void QueueSpriteAnimation()
    {
		float fTimeMS = PhantomUtil.PhantomGetTimeMS();

        _sprite.SetVisible(true);
        _sprite.StartAnimation();
        // Layer 1 is started apart from the sprite's own animation, and it is the same layer that
        // StopParticleAnimation stops.
        _sprite.GetAEComp().GetLayer(1).StartAnimating();
        // Stop and hide are both queued at the current time plus the full animation length, so the
        // sprite clears itself with no Deactivate call.
        _sprite.QueueStopAnimation(fTimeMS + _sprite.GetAEComp().GetAnimationDuration(-1, -1, -1.0f));
        _sprite.QueueVisible(fTimeMS + _sprite.GetAEComp().GetAnimationDuration(-1, -1, -1.0f), false);
    }

    public void Deactivate()
    {
        _sprite.SetVisible(false);
        _sprite.StopAnimation();
        StopParticleAnimation();
        _bIsActivated = false;
    }

    public void StopParticleAnimation()
    {
        _sprite.GetAEComp().GetLayer(1).StopAnimating();
    }

    public void Draw()
    {
        if (_bIsActivated)
            _sprite.Draw();
    }

    public void Update()
    {
        _sprite.Update();
    }
}
}
