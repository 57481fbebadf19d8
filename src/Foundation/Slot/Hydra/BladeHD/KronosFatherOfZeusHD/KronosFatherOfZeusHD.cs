/*
 * Two pieces of the Kronos respin presentation. KronosFatherOfZeusHDRespinKronosSymbolAction does
 * all its work when it fires: it replaces the symbol's animation list with a main composition and
 * an overlay, optionally clips the overlay, and starts the animation.
 * KronosFatherOfZeusHDAnticipationReelSet keeps a dim-screen sprite that callers fade through
 * queued actions, and it updates and draws that sprite ahead of the base reel set each frame.
 */
#pragma warning disable 109
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD {
[global::Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
[global::Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[global::Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
public class KronosFatherOfZeusHDRespinKronosSymbolAction : HydraSymbolAction
{
	private AnimatingAEComposition aeComp;

	private AnimatingAEComposition aeCompOverlay;

	private PhantomRect pSymbolRect;

	private bool bDoClipRect;

	public KronosFatherOfZeusHDRespinKronosSymbolAction(float fStartTime, float fDuration, AnimatingAEComposition aeComposition, AnimatingAEComposition aeCompositionOverlay, PhantomRect clipRect, bool doClipRect)
		: base(fStartTime, fDuration)
	{
		aeComp = aeComposition;
		aeCompOverlay = aeCompositionOverlay;
		pSymbolRect = clipRect;
		bDoClipRect = doClipRect;
	}

	protected override void FireAction(HydraSymbol pParent)
	{
		// Clearing first leaves the list holding only the two compositions added next, so the
		// index used below points at a known entry.
		pParent.ClearListOfAECompsAsSymbolsAnimations();
		pParent.SetAECompAsSymbolAnimation(aeComp);
		pParent.SetAECompAsSymbolAnimation(aeCompOverlay);
		// The symbol is marked dirty after its animation list changes and before the animation
		// starts.
		pParent.SetSymbolAsDirty();
		if (bDoClipRect)
		{
			// Index 1 is the second composition added after the clear, the overlay, so only the
			// overlay gets the clip rect.
			pParent.GetAECompSymbolAnimations()[1].GetAEComp().CreateRelativeClipRect(pSymbolRect);
		}
		pParent.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
	}

	/// <summary>
	/// Update and end do nothing; the action's whole effect happens in FireAction.
	/// </summary>
	protected override void UpdateAction(HydraSymbol pParent)
	{
	}

	protected override void EndAction(HydraSymbol pParent)
	{
	}
}
[global::Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
[global::Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[global::Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
public class KronosFatherOfZeusHDAnticipationReelSet : HydraReelSet
{
	private PhantomSprite pSprite_dimScreen;

	public KronosFatherOfZeusHDAnticipationReelSet(PhantomSprite dimScreen)
		: base(true)
	{
		pSprite_dimScreen = dimScreen;
	}

	/// <summary>
	/// The fade is queued on the dim sprite and only advances when Update below ticks the sprite.
	/// </summary>
	public void DimScreenQueueFade(float time, float fadeFrom, float fadeTo, float duration)
	{
		pSprite_dimScreen.QueueFade(time, fadeFrom, fadeTo, duration);
	}

	public void DimScreenClearActionsQueue()
	{
		pSprite_dimScreen.ClearActionsQueue();
	}

	public override void Update()
	{
		// The dim sprite is ticked before the reels so its fade state is current for this frame.
		pSprite_dimScreen.Update();
		base.Update();
	}

	public override void Render()
	{
		// The dim sprite is drawn before the base render, so the reel set's own drawing comes
		// after it in the frame.
		pSprite_dimScreen.Draw();
		base.Render();
	}
}
}
