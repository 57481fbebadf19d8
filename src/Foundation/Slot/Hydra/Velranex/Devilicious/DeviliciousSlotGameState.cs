/*
 * Provides the base for Devilicious game states that show reels, and it owns a list of reel sets
 * plus four decoration sprites: the reel plate, the reel frame, the frame background and an
 * ambient particle effect. Init creates the sprites. Enter starts the ambient animation and
 * switches the reel sets on, and Stop reverses both. RenderAll draws in layers: plate and frame
 * background, then the base Render, then every reel set, then the frame and ambient effect on top.
 * Init must run before Update, any render call or Destroy, because those use the sprites without
 * checking for null.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
    using System.Collections.Generic;

    public abstract class DeviliciousSlotGameState : DeviliciousGameState
    {
        private PhantomSprite _sprite_ReelPlate;
        private PhantomSprite _sprite_ReelFrame;
        private PhantomSprite _sprite_ReelFrameBKG;
        private PhantomSprite _sprite_AmbientEffect;

        /// <summary>
        /// Filled only through AddReelSet, in call order; the set at index 0 is the only one that
        /// broadcasts line info when switched on.
        /// </summary>
        protected List<HydraReelSet> reelSets;

        protected DeviliciousSlotGameState(int iGameState, bool bInstaSpinsEnabled)
            : base(iGameState, bInstaSpinsEnabled)
        {
            reelSets = new List<HydraReelSet>();
        }

        /// <summary>
        /// Stop and Exit run first so the reel sets are switched off and the ambient animation is
        /// stopped before the list is cleared and the sprites are released.
        /// </summary>
        public override void Destroy()
        {
            Stop();
            Exit();

            reelSets.Clear();

            _sprite_ReelPlate.nullPointers();
            _sprite_ReelPlate = null;

            _sprite_ReelFrame.nullPointers();
            _sprite_ReelFrame = null;

            _sprite_ReelFrameBKG.nullPointers();
            _sprite_ReelFrameBKG = null;

            _sprite_AmbientEffect.nullPointers();
            _sprite_AmbientEffect = null;
        }

        public override void Init(PhantomMathModel mathModel_Game, AssetMap assetMap_Game)
        {
            base.Init(mathModel_Game, assetMap_Game);

            // The plate and the frame background are both centred on the VIEW_0 rectangle; the
            // frame and ambient effect get no position here.
            PhantomRect rect_ReelView = assetMap.Coords.GetRect((int)SpriteLocationTypes.VIEW_0);

            _sprite_ReelFrameBKG     = (PhantomSprite)assetMap.CreateSpriteReelFrameBackground(rect_ReelView.Center(), GameStateID);
            _sprite_ReelFrame        = (PhantomSprite)assetMap.CreateSpriteReelFrame(GameStateID);
            _sprite_ReelPlate        = (PhantomSprite)assetMap.CreateSpriteBackground(rect_ReelView.Center(), GameStateID);
            _sprite_AmbientEffect    = (PhantomSprite)assetMap.CreateAmbientBackgroundParticleSystem(GameStateID);
        }

        public virtual void AddReelSet(HydraReelSet reelSet)
        {
            reelSets.Add(reelSet);
        }


        /// <summary>
        /// Enable / disable the reel sets. If enabled: reel spins will advance
        /// when Update is called and the reels will be rendered when Render
        /// is called.
        /// </summary>
        public virtual void SwitchToReelSets(bool bIsSet)
        {
            // One flag drives both activity and visibility, so an active set is always visible and
            // an inactive set is always hidden.
            for (int i = 0; i < reelSets.Count; ++i)
            {
                reelSets[i].SetIsActive(bIsSet);
                reelSets[i].SetIsVisible(bIsSet);

                if (i == 0)
                {
                    // We are going to assume the first reel set is the only one we care to listen to, right now.
                    reelSets[i].SetDoBroadcastLineInfo(bIsSet);
                }
            }
        }

        public override void Enter(int iBonusID = -1)
        {
            base.Enter(iBonusID);

            // Guarded so Enter and Stop still complete when no ambient sprite exists.
            if (_sprite_AmbientEffect != null)
                _sprite_AmbientEffect.StartAnimation();

            SwitchToReelSets(true);
        }

        public override void Stop()
        {
            base.Stop();

            if (_sprite_AmbientEffect != null)
                _sprite_AmbientEffect.StopAnimation();

            SwitchToReelSets(false);
        }

        public override void Update()
        {
            base.Update();

            _sprite_AmbientEffect.Update();
        }

        /// <summary>
        /// Runs a full frame update first, so the finish check sees this frame's state.
        /// </summary>
        public override bool UpdateBonus(int iCurrentBonusID)
        {
            Update();
            return IsBonusFinished(iCurrentBonusID);
        }



        public override void PreRender()
        {
            _sprite_ReelPlate.Draw();
            _sprite_ReelFrameBKG.Draw();
        }

        public override void PostRender()
        {
            _sprite_ReelFrame.Draw();
            _sprite_AmbientEffect.Draw();
        }

        /// <summary>
        /// The order sets the layering: anything drawn by Render or the reel sets sits between the
        /// background sprites and the frame and ambient effect.
        /// </summary>
        public override void RenderAll()
        {
            PreRender();
            Render();
            RenderReelSets();
            PostRender();
        }

        public virtual void RenderReelSets()
        {
            for (int i = 0; i < reelSets.Count; ++i)
            {
                reelSets[i].Render();
            }
        }
    }
}
