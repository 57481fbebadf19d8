/*
 * Holds the sprites and click sound for one pick-em button and moves them through idle, picked,
 * faded and unselected states by queuing timed fades and animations. Update and Draw must be
 * called each frame for the queued actions to show. Draw paints the idle, picked and blank layers,
 * while DrawWinningAnim paints the prize layer on its own. PlayPicked rebuilds the prize sprite
 * and splices it and the intro particles into the picked composition, so FadePick, DeInit and
 * ShowUnselected act on whichever prize sprite was set last.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWRFGF
{
	using UnityEngine;
        using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitsWRFGFPickButton{
		private PhantomSprite idleAnimation;
		private PhantomSprite clickedIntroParticle1;
		private PhantomSprite clickedIntroParticle2;
		private PhantomSprite winningItemAnimation;
		private PhantomSprite pickedItemAnimation;
		private PhantomSprite unPickedBlankbutton;
		private PhantomSample clickedSound;
		
		/// <summary>
		/// PlayPicked returns this value unchanged; it is not derived from any composition's
		/// length.
		/// </summary>
		private float pickAnimDuration;
		
		public QuickHitsWRFGFPickButton(PhantomRect rect, PhantomSprite idle, PhantomSprite introParticle1, PhantomSprite introParticle2, PhantomSprite pickAnimation, 
					PhantomSprite winAnimation, PhantomSprite unPickedButton,
					PhantomSample clickSound, float pickDuration)
		{
			idleAnimation = idle;
			clickedIntroParticle1 = introParticle1;
			clickedIntroParticle2 = introParticle2;
			winningItemAnimation = winAnimation;
			pickedItemAnimation = pickAnimation;
			unPickedBlankbutton = unPickedButton;
			clickedSound = clickSound;
			pickAnimDuration = pickDuration;
		}
		
		/// <summary>
		/// Swaps in a new prize sprite, but the next PlayPicked call replaces it again with a
		/// freshly built one.
		/// </summary>
		public void ChangeWinningItem(PhantomSprite winAnimation)
		{
			winningItemAnimation = winAnimation;
		}
		
		public void Update()
		{
			// Advances the four drawable sprites so that their queued fades and animations take
			// effect.
			idleAnimation.Update();
			pickedItemAnimation.Update();
			unPickedBlankbutton.Update();
			winningItemAnimation.Update();
		}

		public void Draw()
		{
			idleAnimation.Draw();
			pickedItemAnimation.Draw();
			unPickedBlankbutton.Draw();
		}
		
		public void DrawWinningAnim()
		{
			winningItemAnimation.Draw();
		}

		public void PlayIdleButtons( float startTime )
		{
			// A fade from 0 to 1 with zero duration makes the idle sprite appear at once as its
			// animation starts.
			idleAnimation.QueueFade(startTime, 0f, 1f, 0f );
			idleAnimation.QueueStartAnimation( startTime );
		}

	   //=== pick-em bonus animation
		public float PlayPicked (float startTime, AnimatingAEComposition pickedAnimation, AnimatingAEComposition winningAnimation)
		{
			AnimatingAEComposition pickedAnimationComp = pickedAnimation;

			// Layers 2 and 3 of the picked composition become the intro particles, and layer 5
			// later becomes the prize sprite, so all three play inside that composition.
			pickedAnimationComp.ReplaceLayerWithPhantomSprite(2, clickedIntroParticle1, false);
			pickedAnimationComp.ReplaceLayerWithPhantomSprite(3, clickedIntroParticle2, false);
			clickedIntroParticle1.QueueStartAnimation(startTime);
			clickedIntroParticle2.QueueStartAnimation(startTime);
			clickedSound.Play();
			
			// A new sprite is built on every pick, dropping whatever the constructor or
			// ChangeWinningItem supplied. It starts at zero fade and snaps to full at startTime.
			winningItemAnimation=new PhantomSprite();
			winningItemAnimation.CreateFromAnimatingAEComposition(winningAnimation);
			winningItemAnimation.SetFadeLevel(0f);
			winningItemAnimation.QueueFade(startTime, 0f, 1f, 0f);
			winningItemAnimation.QueueStartAnimation(startTime);
			pickedAnimationComp.ReplaceLayerWithPhantomSprite(5, winningItemAnimation, false);
			
			pickedItemAnimation.QueueFade(startTime, 0f, 1f, 0f);
			// The picked sprite is built from the composition after its layers have been replaced,
			// so it carries the particles and the prize.
			pickedItemAnimation.CreateFromAnimatingAEComposition( pickedAnimation );
			pickedItemAnimation.QueueStartAnimation(startTime);
			
			return pickAnimDuration;
		}
		
		public void FadePick(float startTime, float duration)
		{
			// Each sprite fades from its current level to zero over duration, so a partly faded
			// sprite does not jump back to full first.
			idleAnimation.QueueFade(startTime, idleAnimation.GetFadeLevel(), 0f, duration);
			winningItemAnimation.QueueFade(startTime, winningItemAnimation.GetFadeLevel(), 0f, duration);
			pickedItemAnimation.QueueFade(startTime, pickedItemAnimation.GetFadeLevel(), 0f, duration);
			unPickedBlankbutton.QueueFade(startTime, unPickedBlankbutton.GetFadeLevel(), 0f, duration);
		}
		
		public void DeInit()
		{	
			// Clears only the prize sprite, which PlayPicked may have created here.
			winningItemAnimation.nullPointers();
		}
		
		public void ShowUnselected(float startTime, float endFade, float duration)
		{
			// The idle sprite vanishes and stops at once. The prize composition is set to frame 34
			// and faded to endFade over duration, while the blank button fades in from zero over
			// 250.
			idleAnimation.QueueFade(startTime,idleAnimation.GetFadeLevel(),0f,0f);
			idleAnimation.QueueStopAnimation( startTime );
			winningItemAnimation.GetAEComp().SetCurrentFrame(34);
			winningItemAnimation.QueueFade(startTime,winningItemAnimation.GetFadeLevel(),endFade,duration);
			unPickedBlankbutton.QueueFade(startTime,0f,1f,250f);
		}
	}
}
