/*
 * Cycles the base-game info text through the tiles of the info text tile map, and swaps in a
 * single free spin text while free spins run. Each prep call counts one update; once the count
 * reaches the configured number, the change step advances the tile index with wrap-around and
 * resets the count. FREE_SPINS_STARTED stops both the counting and the normal drawing, and
 * FREE_SPINS_ENDED resumes them. InitAssets must run before InitCoords, because InitCoords
 * positions the sprites that InitAssets creates.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.NileLotus
{
    public class NileLotusInfotextManager : HydraInfotextManager
    {
        #region Private Members
        
        /// <summary>
        /// Kept from InitAssets so InitCoords can read rect 17 from its coordinate loader.
        /// </summary>
        NileLotusAssetMap assetMap_NileLotus;

        // FreeGame Infotext
        private PhantomSprite pSprite_Infotext;

        // FreeSpin Infotext
        private PhantomSprite pSprite_FSInfotext;

        // Update Tracker
        private int iNumUpdatesTillInfotextChange;
        private int iUpdateTracker;
        private bool bIsUpdating;
        #endregion

        #region Constructors
        /// <summary>
        /// iNumUpdatesTillChange is the number of counted prep calls between info text changes;
        /// counting starts enabled.
        /// </summary>
        public NileLotusInfotextManager( int iNumInfotexts, int iNumUpdatesTillChange )
            : base( iNumInfotexts )
        {
            iNumUpdatesTillInfotextChange = iNumUpdatesTillChange;
            iUpdateTracker = 0;
            bIsUpdating = true;
        }
        #endregion

        #region InteractiveClasses

        public override void InitAssets(AssetMap assetMap)
        {
            base.InitAssets(assetMap);

            assetMap_NileLotus = assetMap as NileLotusAssetMap;

            pSprite_Infotext = new PhantomSprite();
            pSprite_Infotext.CreateFromTileMap( (assetMap as NileLotusAssetMap).pTileMap_InfoText );

            pSprite_FSInfotext = new PhantomSprite();
            pSprite_FSInfotext.CreateFromPhantomTexture( (assetMap as NileLotusAssetMap).pTexture_FreeSpinInfoText );
        }
        public void InitCoords()
        {
            pSprite_Infotext.SetMidPosition(assetMap_NileLotus.cl_NileLotus.GetRect(17).Center());
            // Both sprites share the centre of rect 17, and Draw shows only one of them at a time.
            pSprite_FSInfotext.SetMidPosition(assetMap_NileLotus.cl_NileLotus.GetRect(17).Center());
        }
        /// <summary>
        /// Only the normal info text sprite is updated here; the free spin text is not.
        /// </summary>
        public override void Update()
        {
            base.Update();
            pSprite_Infotext.Update();
        }

        public override void Draw()
        {
            // If we are updating, show the normal infotexts, otherwise, show FS Text
            if( bIsUpdating )
            {
                base.Draw();
                pSprite_Infotext.Draw();
            }
            else
                pSprite_FSInfotext.Draw();
        }

        protected override bool IsReadyToChangeInfotext()
        {
            // Example: with iNumUpdatesTillChange at 300, this is true after the 300th counted
            // prep call.
            return ( iUpdateTracker == iNumUpdatesTillInfotextChange );
        }

        protected override void DoUpdatePrepWork()
        {
            // Create a base rule so that we stop updating the InfotextManager when we are in Free Games
            if( bIsUpdating )
            {
                // Skipped during free spins, so the count freezes until FREE_SPINS_ENDED.
                base.DoUpdatePrepWork();
                iUpdateTracker++;
            }
        }

        protected override void ChangeInfotextAndResetPrepWork()
        {
            base.ChangeInfotextAndResetPrepWork();
            // Advances the tracker, shows the matching tile, then restarts the count from zero.
            UpdateInfotextTracker();
            TransInNewInfotext();
            iUpdateTracker = 0;
        }

        protected override void UpdateInfotextTracker()
        {
            iInfotextTracker++;
            // Wraps to zero: with six info texts, index 5 goes to 6 and is reset to 0.
            if (iInfotextTracker == iInfotextCount)
            {
                iInfotextTracker = 0;
            }
        }

        protected override void HandleSwitchInfotextSet( SlotEvent pEvent )
        {
            switch ( pEvent.eventType )
            {
                case SlotEventTypes.FREE_SPINS_STARTED:
                    bIsUpdating = false;
                    break;
                case SlotEventTypes.FREE_SPINS_ENDED:
                    bIsUpdating = true;
                    break;
            }
        }
        #endregion
        
        #region Private Methods

        private void TransInNewInfotext()
        {
            // The tracker value is used directly as the tile index, so iInfotextCount must not
            // exceed the number of tiles in the info text map.
            pSprite_Infotext.SetCurrentTile( iInfotextTracker );
        }

        #endregion
    }
}
