/*
 * Holds an upgraded spin's reel set, stops and added-Zeus count, and plays a two-layer
 * Zeus-and-lightning effect. The effect builds both sprites at one shared point, then queues
 * fades, a random flip and animation starts at a single time. Each Draw call then updates and
 * draws the Zeus layer before the lightning layer.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.JackpotHD.Zeus1000HD
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class Zeus1000HDUpgradeSpinInfo
    {
        public int[][] iUpgradedReelSet;                          // The upgraded reel set.
        public int[] iUpgradedReelStops;                          // The upgraded reel stops.
        public int iZeusAddedCount;                           // The number of zeus added to the reel set.

        /// <summary>
        /// Keeps the caller's array references as given, so later changes the caller makes to those
        /// arrays also show through this object.
        /// </summary>
        public Zeus1000HDUpgradeSpinInfo(int[][] iReelSet, int[] iStops, int iZeusAdded)
        {
            iUpgradedReelSet = iReelSet;
            iUpgradedReelStops = iStops;
            iZeusAddedCount = iZeusAdded;
        }
    }

    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class Zeus1000HDZeusLighting
    {
        const float _ANIM_DURATION = 2f * 1000f;

        PhantomSprite pSprite_SuperZeus = new PhantomSprite();
        PhantomSprite pSprite_Lightning = new PhantomSprite();

        public Zeus1000HDZeusLighting(AnimatingAEComposition zeus, AnimatingAEComposition lightning, PhantomPoint midPoint)
        {
            // If either composition is null, neither sprite is built and both keep their
            // field-initializer instances, so later calls still have objects to act on.
            if((zeus != null) && (lightning != null))
            {
                // Both sprites take the same midPoint and 0f argument, which keeps the two layers
                // placed together.
                pSprite_SuperZeus = PhantomSpriteFactory.CreateAnimatingAECompSprite(zeus.Clone(), midPoint, 0f);
                pSprite_Lightning = PhantomSpriteFactory.CreateAnimatingAECompSprite(lightning.Clone(), midPoint, 0f);
            }
        }

        public void StartAnimation(float fTime)
        {
            pSprite_SuperZeus.QueueFadeFromCurrent(fTime, 1f, 0f);

            // Random.value lies in 0 to 1, so the lightning is flipped about half the time,
            // varying the effect between plays.
            pSprite_Lightning.QueueHorizontalFlip(fTime, (UnityEngine.Random.value >= 0.5));
            pSprite_Lightning.QueueFadeFromCurrent(fTime, 1f, 0f);

            // Both starts use the same fTime as the queued fades, so the two layers begin
            // together.
            pSprite_SuperZeus.QueueStartAnimation(fTime);
            pSprite_Lightning.QueueStartAnimation(fTime);
        }

        /// <summary>
        /// Sets one fade level on both layers at once, with no queue time, unlike the fades in
        /// StartAnimation.
        /// </summary>
        public void SetFadeOnSprites(float fade)
        {
            pSprite_SuperZeus.SetFadeLevel(fade);
            pSprite_Lightning.SetFadeLevel(fade);
        }

        public void Draw()
        {
            // Each sprite is updated just before it is drawn, and lightning is drawn last so it
            // lands over Zeus.
            pSprite_SuperZeus.Update();
            pSprite_SuperZeus.Draw();

            pSprite_Lightning.Update();
            pSprite_Lightning.Draw();
        }
    }
}
