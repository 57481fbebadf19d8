/*
 * Cycles six base-game infotext sprites in one screen area. Even-index sprites are revealed by a
 * scroll unrolling; odd-index sprites (the logo textures) fade in after the scroll rolls back up.
 * DoUpdatePrepWork counts updates, and IsReadyToChangeInfotext reports when the count reaches the
 * constructor's threshold. ChangeInfotextAndResetPrepWork then advances iInfotextTracker, queues
 * the transition in TransInNewInfotext and zeroes the count. Draw reads the same tracker to pick
 * two sprites and clips one of them with a rectangle whose left edge follows a hidden reference
 * sprite. Free spins pause both counting and drawing.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurstHD.GreatWall2
{
    /// <summary>
    /// Great wall2 info text manager.
    /// Used for displaying infotexts in the base game
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class GreatWall2InfoTextManager : HydraInfotextManager
    {
        private GreatWall2AssetMap assetMap_GW2;
        /// <summary>
        /// Set only through SetBaseAssetmap; it supplies the red logo texture and its midpoint for
        /// sprite 1.
        /// </summary>
        private HydraMoneyBurstAssetMapHD assetMap_MB;

        /// <summary>
        /// Holds six sprites after InitAssets, indices 0 to 5. Even indices are drawn through
        /// movingClipRect and odd ones are drawn unclipped.
        /// </summary>
        private PhantomArrayList<PhantomSprite> pSprite_Infotexts = new PhantomArrayList<PhantomSprite>();

        private PhantomSprite pSprite_INF_XX_Over_ScrollRollout;
        /// <summary>
        /// A clone of the same composition with playback flipped, so it runs in reverse as the
        /// scroll closes over the text before an odd-index sprite appears.
        /// </summary>
        private PhantomSprite pSprite_INF_XX_Over_ScrollRollin;

        //used to track when to change the infotext(everytime this number reaches
        //the iNumUpdatesTillInfotextChange then the infotext will be updated)
        private int iNumUpdatesTillInfotextChange;

        /// <summary>
        /// Counts update steps since the last change. DoUpdatePrepWork raises it only while
        /// bIsUpdating is true, and ChangeInfotextAndResetPrepWork sets it back to 0.
        /// </summary>
        private int iUpdateTracker;

        /// <summary>
        /// False between FREE_SPINS_STARTED and FREE_SPINS_ENDED. While false, nothing is drawn and
        /// the counter is frozen rather than reset.
        /// </summary>
        private bool bIsUpdating;

        /// <summary>
        /// All durations are in milliseconds, the unit of PhantomGetTimeMS. The roll-out and
        /// roll-in values time both the scroll animation and the matching clip slide.
        /// </summary>
        private float fFadeDuration = 500.0f;
        private float fScrollRolloutAnimDuration = 990.0f;
        private float fScrollRollinAnimDuration = 970.0f;

        /// <summary>
        /// Never drawn. QueueMove tweens its midpoint, and Draw copies that midpoint's x into
        /// movingClipRect.x.
        /// </summary>
        private PhantomSprite movingClipRectReferenceSprite;
        /// <summary>
        /// Open is the rect's own x, where the window matches the PaylinesForCredits rect. Closed
        /// is x + w, where the window lies wholly to the right of that rect.
        /// </summary>
        private PhantomPoint movingClipRectOpen;
        private PhantomPoint movingClipRectClosed;
        private PhantomRect movingClipRect;


        /// <summary>
        /// iNumUpdatesTillChange is compared for equality after each reset to 0. A value of 0
        /// therefore matches at once, and a negative value never matches.
        /// </summary>
        public GreatWall2InfoTextManager(int iNumInfotexts, int iNumUpdatesTillChange) : base(iNumInfotexts)
        {
            this.iNumUpdatesTillInfotextChange = iNumUpdatesTillChange;

            this.iUpdateTracker = 0;

            //always set this to true at first so that we can start with the basegame infotexts
            this.bIsUpdating = true;
        }

        /// <summary>
        /// The as cast leaves assetMap_MB null for any map that is not a HydraMoneyBurstAssetMapHD.
        /// InitAssets dereferences it for sprite 1, so this call must come first and with that
        /// type.
        /// </summary>
        public virtual void SetBaseAssetmap(AssetMap assetmap)
        {
            this.assetMap_MB = assetmap as HydraMoneyBurstAssetMapHD;
        }


        public override void InitAssets(AssetMap assetMap)
        {
            base.InitAssets(assetMap);

            this.assetMap_GW2 = assetMap as GreatWall2AssetMap;

            //setup rollout/in anim
            this.pSprite_INF_XX_Over_ScrollRollout = new PhantomSprite(this.assetMap_GW2.ae_INF_XX_Over_ScrollRollout);
            this.pSprite_INF_XX_Over_ScrollRollout.SetMidPosition(0.5f, 0.5f );
            this.pSprite_INF_XX_Over_ScrollRollout.SetFadeLevel(0);

            this.pSprite_INF_XX_Over_ScrollRollin = new PhantomSprite(this.assetMap_GW2.ae_INF_XX_Over_ScrollRollout.Clone());
            this.pSprite_INF_XX_Over_ScrollRollin.SetMidPosition(0.5f, 0.5f);
            this.pSprite_INF_XX_Over_ScrollRollin.FlipAnimationPlayback();
            this.pSprite_INF_XX_Over_ScrollRollin.SetFadeLevel(0);


            // Add infotexts to array
            PhantomSprite sprite;

            //0
            sprite = new PhantomSprite( this.assetMap_GW2.pTexture_INF_BG_Over_3Scattered );
            // Sprite 0 is the only infotext not set to fade level 0 here, so it keeps the sprite's
            // default fade level.
            sprite.SetMidPosition( this.assetMap_GW2.coordLoader.GetMidPoint( GreatWall2SlotEnums.COORDS_INF_XX_Over_3Scattered ) );
            this.pSprite_Infotexts.Add( sprite );

            //1
            sprite = new PhantomSprite(this.assetMap_MB.pTexture_INF_XX_LogoRed);
            sprite.SetMidPosition( this.assetMap_MB.cl_HydraMoneyBurstHD.GetMidPoint( 16 ) );
            sprite.SetFadeLevel(0);
            this.pSprite_Infotexts.Add( sprite );

            //2
            sprite = new PhantomSprite( this.assetMap_GW2.pTexture_INF_BG_Over_PaylinesForCredits );
            sprite.SetMidPosition( this.assetMap_GW2.coordLoader.GetMidPoint( GreatWall2SlotEnums.COORDS_INF_XX_Over_PaylinesForCredits ) );
            sprite.SetFadeLevel(0);
            this.pSprite_Infotexts.Add( sprite );

            //3
            sprite = new PhantomSprite( this.assetMap_GW2.pTexture_INF_BG_Over_GreatWallLogo );
            sprite.SetMidPosition( this.assetMap_GW2.coordLoader.GetMidPoint( GreatWall2SlotEnums.COORDS_INF_XX_Over_GreatWallLogo ) );
            sprite.SetFadeLevel(0);
            this.pSprite_Infotexts.Add( sprite );

            //4
            sprite = new PhantomSprite( this.assetMap_GW2.pTexture_INF_BG_Over_MatchingSymbols );
            sprite.SetMidPosition( this.assetMap_GW2.coordLoader.GetMidPoint( GreatWall2SlotEnums.COORDS_INF_XX_Over_MatchingSymbols ) );
            sprite.SetFadeLevel(0);
            this.pSprite_Infotexts.Add( sprite );

            //5
            sprite = new PhantomSprite( this.assetMap_GW2.pTexture_INF_BG_Over_GreatWallLogo );
            sprite.SetMidPosition( this.assetMap_GW2.coordLoader.GetMidPoint( GreatWall2SlotEnums.COORDS_INF_XX_Over_GreatWallLogo ) );
            sprite.SetFadeLevel(0);
            this.pSprite_Infotexts.Add( sprite );

            // Rect for inner infotext
            PhantomRect innerRect = new PhantomRect( 0, 0, 0, 0 );

            // The clip rectangle takes its position and size from the PaylinesForCredits
            // coordinates and is shared by all three even-index sprites.
            innerRect = this.assetMap_GW2.coordLoader.GetNewRect( GreatWall2SlotEnums.COORDS_INF_XX_Over_PaylinesForCredits );

            this.movingClipRect = innerRect;
            this.movingClipRectOpen = new PhantomPoint( this.movingClipRect.x,
                                                        this.movingClipRect.y);
            this.movingClipRectClosed = new PhantomPoint( this.movingClipRect.x + this.movingClipRect.w,
                                                          this.movingClipRect.y);

            // Placed at the open position, so the window is fully open before the first
            // transition.
            this.movingClipRectReferenceSprite = new PhantomSprite();
            this.movingClipRectReferenceSprite.SetMidPosition( this.movingClipRect.x,
                                                               this.movingClipRect.y);
        }


        public override void Update()
        {
            base.Update();

            // These sprites tick every frame even while bIsUpdating is false. Only the reference
            // sprite is advanced in Draw instead.
            this.pSprite_INF_XX_Over_ScrollRollout.Update();
            this.pSprite_INF_XX_Over_ScrollRollin.Update();

            for (int i = 0; i < this.pSprite_Infotexts.Size(); i++)
            {
                this.pSprite_Infotexts.At(i).Update();
            }
        }



        public override void Draw()
        {
            if (bIsUpdating)
            {
                base.Draw();

                // The reference sprite is updated only here, so its queued slide advances only
                // while drawing is active. The clip x is copied after the update so this frame
                // uses the new position.
                this.movingClipRectReferenceSprite.Update();
                this.movingClipRect.x = this.movingClipRectReferenceSprite.GetMidPosition().x;

                // Tracker 0 follows the wrap from 5, so sprite 5 still draws unclipped while
                // sprite 0 is revealed through the window. Indices outside 0 to 5 match no branch,
                // and then only the scroll sprites draw.
                if (iInfotextTracker == 0)
                {
                    this.pSprite_Infotexts.At(this.pSprite_Infotexts.Size() - 1).Draw();

                    DrawUtils.SetClipRect(this.movingClipRect);
                    this.pSprite_Infotexts.At(iInfotextTracker).Draw();
                    DrawUtils.UnSetClipRect();
                }
                else if (iInfotextTracker == 1 || iInfotextTracker == 3 || iInfotextTracker == 5)
                {
                    // The previous even sprite stays drawn through the closing window until its
                    // fade to 0 at the end of the roll-in. The new odd sprite draws on top.
                    DrawUtils.SetClipRect(this.movingClipRect);
                    this.pSprite_Infotexts.At(iInfotextTracker - 1).Draw();
                    DrawUtils.UnSetClipRect();

                    this.pSprite_Infotexts.At(iInfotextTracker).Draw();
                }
                else if (iInfotextTracker == 2 || iInfotextTracker == 4)
                {
                    this.pSprite_Infotexts.At(iInfotextTracker - 1).Draw();

                    DrawUtils.SetClipRect(this.movingClipRect);
                    this.pSprite_Infotexts.At(iInfotextTracker).Draw();
                    DrawUtils.UnSetClipRect();
                }

                this.pSprite_INF_XX_Over_ScrollRollout.Draw();
                this.pSprite_INF_XX_Over_ScrollRollin.Draw();
            }
        }



        protected override bool IsReadyToChangeInfotext()
        {
            return (iUpdateTracker == iNumUpdatesTillInfotextChange);
        }

        /// <summary>
        /// Dos the update prep work.
        /// Since this is an abstrct, this can be changed to doanything
        /// In this case this keeps track of how many updates have happened and will
        /// update the infotext once it has hit the number in iNumUpdatesTillInfotextChange
        /// </summary>
        protected override void DoUpdatePrepWork()
        {
            if (bIsUpdating)
            {
                base.DoUpdatePrepWork();
                iUpdateTracker++;
            }
        }


        /// <summary>
        /// Changes the infotext and resets prep work.
        /// </summary>
        protected override void ChangeInfotextAndResetPrepWork()
        {
            base.ChangeInfotextAndResetPrepWork();

            // The tracker advances before the transition is queued, because TransInNewInfotext
            // branches on the new value.
            UpdateInfotextTracker();

            TransInNewInfotext();


            //reset tracker
            iUpdateTracker = 0;
        }

        /// <summary>
        /// Updates the infotext tracker.
        /// </summary>
        /// THIS IS A SIMPLE IMP. OF UPDATING INFOTEXT TRACKER!
        protected override void UpdateInfotextTracker()
        {
            // Wraps to 0 on reaching iInfotextCount; with six infotexts the sequence is 0, 1, 2,
            // 3, 4, 5, 0.
            iInfotextTracker++;

            if( iInfotextTracker == iInfotextCount )
            {
                iInfotextTracker = 0;
            }
        }


        protected override void HandleSwitchInfotextSet(SlotEvent pEvent)
        {
            switch (pEvent.eventType)
            {
                case SlotEventTypes.FREE_SPINS_STARTED:
                    bIsUpdating = false;
                    break;
                case SlotEventTypes.FREE_SPINS_ENDED:
                    bIsUpdating = true;
                    break;
            }
        }


        private void TransInNewInfotext()
        {
            float fTimeStart = PhantomUtil.PhantomGetTimeMS();

            //loops
            if (iInfotextTracker == 0)
            {
                // Example for tracker 0 at time T: sprite 5 fades to 0 from T to T+500. At T+500
                // sprite 0 jumps to full, and the roll-out appears and starts. The window slides
                // open until T+1490, and the roll-out then fades out over 250 ms, ending at
                // T+1740.
                this.pSprite_Infotexts.At(this.pSprite_Infotexts.Size() - 1).QueueFade(fTimeStart, 0.0f, this.fFadeDuration);
                this.pSprite_Infotexts.At(iInfotextTracker).QueueFade(fTimeStart + this.fFadeDuration, 1.0f, 0.0f);

                this.pSprite_INF_XX_Over_ScrollRollout.QueueFade(fTimeStart + this.fFadeDuration, 1.0f, 0.0f);
                this.pSprite_INF_XX_Over_ScrollRollout.QueueStartAnimation(fTimeStart + this.fFadeDuration);
                this.pSprite_INF_XX_Over_ScrollRollout.QueueFade(fTimeStart + this.fFadeDuration + this.fScrollRolloutAnimDuration, 0.0f, 250);

                movingClipRectReferenceSprite.QueueMove(fTimeStart + this.fFadeDuration, this.movingClipRectOpen, this.fScrollRolloutAnimDuration);
            }
            else if (iInfotextTracker == 1 || iInfotextTracker == 3 || iInfotextTracker == 5)
            {
                // Odd tracker at time T: the reversed roll-in plays from T, and the window slides
                // closed until T+970. At T+970 the old even sprite drops to 0 at once and the new
                // odd sprite fades in until T+1470. The roll-in fades out until T+1220.
                this.pSprite_INF_XX_Over_ScrollRollin.QueueFade(fTimeStart, 1.0f, 0.0f);
                this.pSprite_INF_XX_Over_ScrollRollin.QueueStartAnimation(fTimeStart);
                this.pSprite_INF_XX_Over_ScrollRollin.QueueFade(fTimeStart + this.fScrollRollinAnimDuration, 0.0f, 250);

                movingClipRectReferenceSprite.QueueMove(fTimeStart, movingClipRectClosed, this.fScrollRollinAnimDuration);

                this.pSprite_Infotexts.At(iInfotextTracker - 1).QueueFade(fTimeStart + this.fScrollRollinAnimDuration, 0.0f, 0.0f);
                this.pSprite_Infotexts.At(iInfotextTracker).QueueFade(fTimeStart + this.fScrollRollinAnimDuration, 1, this.fFadeDuration);
            }
            else if (iInfotextTracker == 2 || iInfotextTracker == 4)
            {
                this.pSprite_Infotexts.At(iInfotextTracker - 1).QueueFade(fTimeStart, 0.0f, this.fFadeDuration);
                this.pSprite_Infotexts.At(iInfotextTracker).QueueFade(fTimeStart + this.fFadeDuration, 1.0f, 0.0f);

                this.pSprite_INF_XX_Over_ScrollRollout.QueueFade(fTimeStart + this.fFadeDuration, 1.0f, 0.0f);
                this.pSprite_INF_XX_Over_ScrollRollout.QueueStartAnimation(fTimeStart + this.fFadeDuration);
                this.pSprite_INF_XX_Over_ScrollRollout.QueueFade(fTimeStart + this.fFadeDuration + this.fScrollRolloutAnimDuration, 0.0f, 250);

                movingClipRectReferenceSprite.QueueMove(fTimeStart + this.fFadeDuration, this.movingClipRectOpen, this.fScrollRolloutAnimDuration);
            }

        }
    }
}
