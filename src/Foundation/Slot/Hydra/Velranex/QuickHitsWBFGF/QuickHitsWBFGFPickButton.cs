/*
 * Holds the sprites and click sound for one pick-em button and drives its animations. The owner
 * calls Update and Draw each frame, and calls DrawWinningAnim separately so it can choose where
 * the winning item is layered. PlayIdleButtons fades the idle art in. PlayPicked builds the reveal
 * for a chosen button, and ShowUnselected reveals the items on buttons that were not chosen.
 * FadePick fades everything out, and DeInit releases the winning sprite.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWBFGF
{
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
  public class QuickHitsWBFGFPickButton
  {
    private PhantomSprite idleAnimation;
    private PhantomSprite pickedItemAnimation;
    private PhantomSprite winningItemAnimation;
    private PhantomSprite unPickedBlankbutton;
    private PhantomSprite clickedIntroParticle1;
    private PhantomSprite clickedIntroParticle2;
    private PhantomSample clickedSound;
    private float pickAnimDuration;

    public QuickHitsWBFGFPickButton(PhantomRect rect,
      PhantomSprite idle,
      PhantomSprite introParticle1,
      PhantomSprite introParticle2,
      PhantomSprite pickAnimation,
      PhantomSprite winAnimation,
      PhantomSprite unPickedButton,
      PhantomSample clickSound,
      float pickDuration)
    {
      idleAnimation = idle;
      clickedIntroParticle1 = introParticle1;
      clickedIntroParticle2 = introParticle2;
      winningItemAnimation = winAnimation;
      pickedItemAnimation = pickAnimation;
      unPickedBlankbutton = unPickedButton;
      clickedSound = clickSound;
      pickAnimDuration = pickDuration;
    }// end QuickHitsWBFGFPickButton

    /// <summary>
    /// PlayPicked replaces this sprite with a new one, so a value set here matters only until that
    /// call.
    /// </summary>
    public void ChangeWinningItem(PhantomSprite winAnimation)
    {
      winningItemAnimation = winAnimation;
    }

    public void Update()
    {
      idleAnimation.Update();
      pickedItemAnimation.Update();
      unPickedBlankbutton.Update();
      winningItemAnimation.Update();
    }// end Update

    /// <summary>
    /// The winning item is left out here and is drawn only through DrawWinningAnim.
    /// </summary>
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

    public void PlayIdleButtons(float startTime)
    {
      // The fade has zero duration, so the idle art appears at full level exactly at startTime.
      idleAnimation.QueueFade(startTime, 0.0f, 1.0f, 0);
      idleAnimation.QueueStartAnimation(startTime);
    }

    public float PlayPicked(float startTime, AnimatingAEComposition pickedAnimation, AnimatingComposition winningAnimation)
    {
      AnimatingAEComposition animComp = pickedAnimation;
      // Layers 2 and 3 of the shared picked composition become this button's intro particles, and
      // layer 5 receives the winning sprite. This is done before pickedItemAnimation is built from
      // the composition below.
      animComp.ReplaceLayerWithPhantomSprite(2, clickedIntroParticle1);
      animComp.ReplaceLayerWithPhantomSprite(3, clickedIntroParticle2);
      clickedIntroParticle1.QueueStartAnimation(startTime);
      clickedIntroParticle2.QueueStartAnimation(startTime);
      clickedSound.Play();

      // A fresh sprite is built from winningAnimation each time, so whatever the constructor or
      // ChangeWinningItem assigned is discarded.
      winningItemAnimation = new PhantomSprite();
      winningItemAnimation.CreateFromAnimatingComposition(winningAnimation);
      winningItemAnimation.SetFadeLevel(0.0f);
      winningItemAnimation.QueueFade(startTime, 0.0f, 1.0f, 0);
      winningItemAnimation.QueueStartAnimation(startTime);
      animComp.ReplaceLayerWithPhantomSprite(5, winningItemAnimation);

      pickedItemAnimation.QueueFade(startTime, 0.0f, 1.0f, 0);
      pickedItemAnimation.CreateFromAnimatingAEComposition(pickedAnimation);
      pickedItemAnimation.QueueStartAnimation(startTime);
      // The returned duration is the fixed value given to the constructor. It is not measured from
      // the animations queued above.
      return pickAnimDuration;
    }// end PlayPicked

    public void FadePick(float startTime, float duration)
    {
      // Each fade starts from the sprite's current level, so a partly faded sprite does not jump
      // before fading to zero over duration.
      idleAnimation.QueueFade(startTime, idleAnimation.GetFadeLevel(), 0.0f, duration);
      winningItemAnimation.QueueFade(startTime, winningItemAnimation.GetFadeLevel(), 0.0f, duration);
      pickedItemAnimation.QueueFade(startTime, pickedItemAnimation.GetFadeLevel(), 0.0f, duration);
      unPickedBlankbutton.QueueFade(startTime, unPickedBlankbutton.GetFadeLevel(), 0.0f, duration);
    }// end FadePick

    public void DeInit()
    {
      // Only the winning sprite is released here.
      winningItemAnimation.nullPointers();
    }// end DeInit

    public void ShowUnselected(float startTime,float endFade, float duration)
    {
      // The idle art is hidden at once, with zero duration, and stopped at the same time.
      idleAnimation.QueueFade(startTime, idleAnimation.GetFadeLevel(), 0.0f, 0);
      idleAnimation.QueueStopAnimation(startTime);
      // The winning composition is moved to frame 34 before it fades from its current level to
      // endFade.
      winningItemAnimation.GetAEComp().SetCurrentFrame(34);
      winningItemAnimation.QueueFade(startTime, winningItemAnimation.GetFadeLevel(), endFade, duration);
      // The blank button fades in over 250 whatever duration is passed.
      unPickedBlankbutton.QueueFade(startTime, 0.0f, 1.0f,250);
    }// end ShowUnselected
  }// end QuickHitsWBFGFPickButton
}// end namespace
