/*
 * Holds a slot symbol's graphical state: its size, flags, position, main animation and duration,
 * lists of extra sprites, a controller sprite, and per-line-type animation overrides. Clone copies
 * the state into another object with fresh lists and dictionary but the same sprites, while
 * SetSymbolAnimation takes another object's lists by reference. This difference decides whether
 * two symbols end up sharing lists. GetCurrentGraphicalInformation returns the object itself.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The graphical state of a symbol: its animation, size, position, the sprites drawn with
	/// it and how it animates. A symbol can take over another's state with SetSymbolAnimation.
	/// </summary>
	public class SymbolAnimation : ISymbolAnimation
	{
		public float SymbolWidth { get; set; }
		public float SymbolHeight { get; set; }
		public bool RenderOnSecondLayer { get; set; }
		public bool AnimateOnSecondLayer { get; set; }
		public bool AnimateOnce { get; set; }
		public bool HasAnimated { get; set; }
		public bool IsAnimating { get; set; }
		public bool AnimationEnabled { get; set; }
		public PhantomPoint MidPosition { get; set; }
		public AnimatingComposition Animation { get; set; }
		public float AnimationDuration { get; set; }
		public List<PhantomSprite> AECompAsSymbolAnimation { get; set; }
		public List<PhantomPoint> AECompOffsets { get; set; }
		public List<PhantomSprite> OverlayAnimations { get; set; }
		public List<PhantomSprite> PersistentOverlayAnimations { get; set; }
		/// <summary>
		/// Each new instance gets its own controller sprite. Clone and SetSymbolAnimation replace
		/// it with the source's sprite, which is then shared.
		/// </summary>
		public PhantomSprite Sprite_Controller { get; set; } = new PhantomSprite();
		public Dictionary<WinningLineTypes, AnimatingComposition> LineTypeSymbolAnimationOverrides { get; set; }
		public PhantomSprite SymbolAnimationOverride { get; set; }
		public SlotSymbolPosition SlotSymbolPosition { get; set; }

		public SymbolAnimation()
		{
			// Animation is on by default. The other flags start false and the sizes start at 0.
			AnimationEnabled = true;
			AECompAsSymbolAnimation = new List<PhantomSprite>();
			AECompOffsets = new List<PhantomPoint>();
			OverlayAnimations = new List<PhantomSprite>();
			PersistentOverlayAnimations = new List<PhantomSprite>();
			LineTypeSymbolAnimationOverrides = new Dictionary<WinningLineTypes, AnimatingComposition>();
			SlotSymbolPosition = new SlotSymbolPosition();
		}

		/// <summary>
		/// Sets the animation and takes its duration.
		/// </summary>
		public void SetAnimatingComposition(AnimatingComposition animation)
		{
			Animation = animation;
			// A null animation gives a duration of 0.
			AnimationDuration = animation != null ? animation.GetAnimationDuration() : 0.0f;
		}

		public ISymbolAnimation GetCurrentGraphicalInformation()
		{
			// This returns this object, not a copy, so changes made through the result change this
			// symbol.
			return this;
		}

		/// <summary>
		/// Copies this state into the given object (a new SymbolAnimation when null). Lists and
		/// the override table are copied; the sprites and animations in them are shared.
		/// </summary>
		public ISymbolAnimation Clone(ISymbolAnimation symbolAnimation_Clone = null)
		{
			// When a target object is passed, its values are overwritten and its old lists are
			// replaced rather than merged.
			ISymbolAnimation copy = symbolAnimation_Clone ?? new SymbolAnimation();
			copy.SymbolWidth = SymbolWidth;
			copy.SymbolHeight = SymbolHeight;
			copy.RenderOnSecondLayer = RenderOnSecondLayer;
			copy.AnimateOnSecondLayer = AnimateOnSecondLayer;
			copy.AnimateOnce = AnimateOnce;
			copy.HasAnimated = HasAnimated;
			copy.IsAnimating = IsAnimating;
			copy.AnimationEnabled = AnimationEnabled;
			copy.MidPosition = MidPosition;
			copy.Animation = Animation;
			copy.AnimationDuration = AnimationDuration;
			// New lists mean that adding to or removing from the copy's lists leaves this symbol's
			// lists as they are, although both hold the same sprites.
			copy.AECompAsSymbolAnimation = new List<PhantomSprite>(AECompAsSymbolAnimation);
			copy.AECompOffsets = new List<PhantomPoint>(AECompOffsets);
			copy.OverlayAnimations = new List<PhantomSprite>(OverlayAnimations);
			copy.PersistentOverlayAnimations = new List<PhantomSprite>(PersistentOverlayAnimations);
			copy.Sprite_Controller = Sprite_Controller;
			copy.LineTypeSymbolAnimationOverrides = new Dictionary<WinningLineTypes, AnimatingComposition>(LineTypeSymbolAnimationOverrides);
			copy.SymbolAnimationOverride = SymbolAnimationOverride;
			// Unlike the lists, the position object is assigned as it is rather than rebuilt.
			copy.SlotSymbolPosition = SlotSymbolPosition;
			return copy;
		}

		/// <summary>
		/// Takes over every value of another symbol's state (the lists by reference).
		/// </summary>
		public void SetSymbolAnimation(ISymbolAnimation newSymbolAnimation)
		{
			// A null argument leaves every value as it was.
			if (newSymbolAnimation == null)
			{
				return;
			}
			SymbolWidth = newSymbolAnimation.SymbolWidth;
			SymbolHeight = newSymbolAnimation.SymbolHeight;
			RenderOnSecondLayer = newSymbolAnimation.RenderOnSecondLayer;
			AnimateOnSecondLayer = newSymbolAnimation.AnimateOnSecondLayer;
			AnimateOnce = newSymbolAnimation.AnimateOnce;
			HasAnimated = newSymbolAnimation.HasAnimated;
			IsAnimating = newSymbolAnimation.IsAnimating;
			AnimationEnabled = newSymbolAnimation.AnimationEnabled;
			MidPosition = newSymbolAnimation.MidPosition;
			Animation = newSymbolAnimation.Animation;
			AnimationDuration = newSymbolAnimation.AnimationDuration;
			// The lists and the override table are taken by reference, so afterwards a change to
			// either symbol's list shows in both. Passing other.Clone() gives this symbol lists of
			// its own.
			AECompAsSymbolAnimation = newSymbolAnimation.AECompAsSymbolAnimation;
			AECompOffsets = newSymbolAnimation.AECompOffsets;
			OverlayAnimations = newSymbolAnimation.OverlayAnimations;
			PersistentOverlayAnimations = newSymbolAnimation.PersistentOverlayAnimations;
			Sprite_Controller = newSymbolAnimation.Sprite_Controller;
			LineTypeSymbolAnimationOverrides = newSymbolAnimation.LineTypeSymbolAnimationOverrides;
			SymbolAnimationOverride = newSymbolAnimation.SymbolAnimationOverride;
			SlotSymbolPosition = newSymbolAnimation.SlotSymbolPosition;
		}
	}
}
