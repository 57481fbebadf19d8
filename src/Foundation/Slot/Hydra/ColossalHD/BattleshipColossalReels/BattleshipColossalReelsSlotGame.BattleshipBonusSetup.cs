/*
 * Builds the sprites, animation compositions, queues and lookup tables for the battleship
 * free-spins bonus in one pass, storing them in fields shared with the rest of the partial class.
 * Each of the four ships is identified by an integer key from 0 to 3, used the same way in the
 * frame-number, ship-animation, sunk-ambience and tally tables and for the face texture index.
 * Each ship gets a three-sprite set of base, hit and sink animations. The base sprite of each ship
 * is placed into the bonus background composition. Font sprites are created before the
 * compositions that embed them, and every composition is edited before it is wrapped in a sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using DG.Tweening;
using Com.HitItRich.Constants;
using RENNOTIA.Foundation.Audio;
using RENNOTIA.Foundation.StaticAssets;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    public partial class BattleshipColossalReelsSlotGame : HydraColossalSlotGameHD
    {
        /// <summary>
        /// Resets the bonus state and builds every visual piece the bonus needs. It must run after
        /// mathModel and pAssetMap_BCR are assigned, because both are read without null checks.
        /// Queues and dictionaries are replaced with new instances, so calling it again drops
        /// anything queued earlier. Every Dictionary.Add here uses fixed, distinct keys on a
        /// freshly created dictionary. The one exception is the fire-button table, whose keys come
        /// from the reel counts.
        /// </summary>
        private void InitBattleshipBonus()
        {
            shipHitTotals = new int[4];
            // The cast requires mathModel to be a BattleshipColossalReelsMathModel; any other type
            // throws InvalidCastException here, before any sprite is built. The array assigned on
            // the line above is replaced by whatever GetShipHitTotals returns.
            shipHitTotals = ((BattleshipColossalReelsMathModel)this.mathModel).GetShipHitTotals();
            // The three queues are created empty on every init, so pegs, pending sinks and prizes
            // never carry over from an earlier bonus round.
            queueShipPegPos = new Queue<int>();
            queueShipPegPos.Clear();
            queueShipToSink = new Queue<BattleshipHitPrize>();
            queueShipToSink.Clear();
            queueBattleshipPrize = new Queue<BattleshipHitPrize>();
            queueBattleshipPrize.Clear();
            // Maps a ship key (0 to 3) to that ship's six-entry frame-number array. The array is
            // filled further down in this method.
            pDict_ShipStartingFrameNums = new Dictionary<int, int[]>();
            // The main-reel and colossal-reel "+1" compositions each get their own clone and their
            // own explosion particle on layer 1. Because explosionSprite is reassigned before the
            // second use, the two compositions do not share a particle instance and can play
            // independently.
            AnimatingAEComposition mainPlusOneTextComp = pAssetMap_BCR.pAEComp_FG_SYM_Main_SubmarineSpins_RetriggerPlusOne_AECompData.Clone();
            PhantomSprite explosionSprite = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_BCR.pParticle_PickExplosion.Clone(), new PhantomPoint(), 1f, true, true);
            mainPlusOneTextComp.ReplaceLayerWithPhantomSprite(1, explosionSprite, false);
            mainPlusOneTextComp.SetAttachedLayersToAnimateSimultaneously(true);
            AnimatingAEComposition colPlusOneTextComp = pAssetMap_BCR.pAEComp_FG_SYM_Col_SubmarineSpins_RetriggerPlusOne_AECompData.Clone();
            explosionSprite = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_BCR.pParticle_PickExplosion.Clone(), new PhantomPoint(), 1f, true, true);
            colPlusOneTextComp.ReplaceLayerWithPhantomSprite(1, explosionSprite, false);
            colPlusOneTextComp.SetAttachedLayersToAnimateSimultaneously(true);
            // The "+1" text sprites wrap the modified clones, so they carry the explosion
            // particle. They are created with 1f, unlike the full-screen sprites later, which use
            // 0f.
            pSprite_PlusOneMainText = PhantomSpriteFactory.CreateAnimatingAECompSprite(mainPlusOneTextComp, new PhantomPoint(), 1f);
            pSprite_PlusOneColText = PhantomSpriteFactory.CreateAnimatingAECompSprite(colPlusOneTextComp, new PhantomPoint(), 1f);
            // The plain retrigger sprites wrap the asset-map compositions as returned, without
            // Clone. They are set to fade level 0 right after creation.
            pSprite_PlusOneMain = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_FG_SYM_Main_SubmarineSpins_Retrigger_AECompData, new PhantomPoint(), 1f);
            pSprite_PlusOneMain.SetFadeLevel(0f);
            pSprite_PlusOneCol = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_FG_SYM_Col_SubmarineSpins_Retrigger_AECompData, new PhantomPoint(), 1f);
            pSprite_PlusOneCol.SetFadeLevel(0f);
            // Each frame array has six entries. Entries 0, 2 and 5 are the same for every ship (5,
            // 5, 3). Entries 1 and 3 are equal within an array and step by one per ship key: 7 for
            // key 0, 8, 9, and 10 for key 3. Entry 4 is 11, 13, 14 and 15 in key order.
            int[] carrierFrameNums = new int[]
            {
                5,
                10,
                5,
                10,
                15,
                3
            };
            int[] battleshipFrameNums = new int[]
            {
                5,
                9,
                5,
                9,
                14,
                3
            };
            int[] destroyerFrameNums = new int[]
            {
                5,
                8,
                5,
                8,
                13,
                3
            };
            int[] patrolBoatFrameNums = new int[]
            {
                5,
                7,
                5,
                7,
                11,
                3
            };
            // Key order used throughout the method: 0 patrol boat, 1 destroyer, 2 battleship, 3
            // carrier. The arrays are declared carrier first, but they are registered under these
            // keys.
            pDict_ShipStartingFrameNums.Add(0, patrolBoatFrameNums);
            pDict_ShipStartingFrameNums.Add(1, destroyerFrameNums);
            pDict_ShipStartingFrameNums.Add(2, battleshipFrameNums);
            pDict_ShipStartingFrameNums.Add(3, carrierFrameNums);
            // One counter per ship key, all starting at 0 on each init.
            shipHit = new int[4];
            // The background is cloned, so the layer tints and sprite replacements below apply to
            // this copy rather than to the asset-map composition.
            AnimatingAEComposition backgroundComp = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_Bkg_AECompData.Clone();
            PhantomColor hitColor = new PhantomColor(1f, 0f, 0f, 1f);
            // Layers 13 through 20 inclusive, eight layers, are tinted opaque red (r=1, g=0, b=0,
            // a=1).
            for (int i = 13; i <= 20; i++)
            {
                backgroundComp.GetLayer(i).SetColorForLayer(hitColor);
            }
            // The four mini-ship fonts start with empty text. Each is limited to the width of its
            // own coordinate rect: 59 carrier, 60 battleship, 61 destroyer, 62 patrol boat.
            pSprite_MiniCarrier_Font = PhantomSpriteFactory.CreateFontSprite(pAssetMap_BCR.pFont_MiniCarrierFont, new PhantomPoint(), 1f, string.Empty, 1f);
            pSprite_MiniCarrier_Font.SetDrawWithinWidth(this.pAssetMap_BCR.pCoords.GetRect(59).w);
            pSprite_MiniBattleship_Font = PhantomSpriteFactory.CreateFontSprite(pAssetMap_BCR.pFont_MiniBattleshipFont, new PhantomPoint(), 1f, string.Empty, 1f);
            pSprite_MiniBattleship_Font.SetDrawWithinWidth(this.pAssetMap_BCR.pCoords.GetRect(60).w);
            pSprite_MiniDestroyer_Font = PhantomSpriteFactory.CreateFontSprite(this.pAssetMap_BCR.pFont_MiniDestroyerFont, new PhantomPoint(), 1f, string.Empty, 1f);
            pSprite_MiniDestroyer_Font.SetDrawWithinWidth(this.pAssetMap_BCR.pCoords.GetRect(61).w);
            pSprite_MiniPatrolBoat_Font = PhantomSpriteFactory.CreateFontSprite(this.pAssetMap_BCR.pFont_MiniPatrolBoat, new PhantomPoint(), 1f, string.Empty, 1f);
            pSprite_MiniPatrolBoat_Font.SetDrawWithinWidth(this.pAssetMap_BCR.pCoords.GetRect(62).w);
            // The remaining-spins counter uses the meter font, limited to rect 58. It is embedded
            // on background layer 25 rather than drawn on its own.
            pSprite_RemainingSpinsFont = PhantomSpriteFactory.CreateFontSprite(this.pAssetMap_BCR.pFont_MeterFont, new PhantomPoint(), 1f, string.Empty, 1f);
            pSprite_RemainingSpinsFont.SetDrawWithinWidth(this.pAssetMap_BCR.pCoords.GetRect(58).w);
            backgroundComp.ReplaceLayerWithPhantomSprite(25, pSprite_RemainingSpinsFont, false);
            // Indexed by ship key, matching pDict_ShipAnimations. Each sunk-ambience sprite is
            // created with 0f as the last factory argument, while the ship sprites use 1f.
            pSprite_SunkAmbienceShips = new PhantomSprite[4];
            pSprite_SunkAmbienceShips[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_BCR.pAEComp_FG_BattleshipSpins_PatrolBoatSunkAmbience_AECompData, new PhantomPoint(), 0f);
            pSprite_SunkAmbienceShips[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_BCR.pAEComp_FG_BattleshipSpins_DestroyerSunkAmbience_AECompData, new PhantomPoint(), 0f);
            pSprite_SunkAmbienceShips[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_BCR.pAEComp_FG_BattleshipSpins_BattleshipSunkAmbience_AECompData, new PhantomPoint(), 0f);
            pSprite_SunkAmbienceShips[3] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_BCR.pAEComp_FG_BattleshipSpins_CarrierSunkAmbience_AECompData, new PhantomPoint(), 0f);
            explosionSprite = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_BCR.pParticle_ShipPegsExplosion.Clone(), new PhantomPoint(), 1f, true, true);
            AnimatingAEComposition missileHitComp = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_MissileHit_AECompData.Clone();
            missileHitComp.ReplaceLayerWithPhantomSprite(2, explosionSprite, false);
            missileHitComp.SetAttachedLayersToAnimateSimultaneously(true);
            PhantomSprite missileHitSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(missileHitComp.Clone(), new PhantomPoint(), 1f);
            // Carrier set: index 0 base, 1 hit, 2 sink. The three compositions are taken from the
            // asset map without Clone, unlike the missile-hit and tally compositions. The same
            // mini carrier font sprite goes on layer 15 of both base and hit, and on layer 20 of
            // sink.
            pSprites_Carrier = new PhantomSprite[3];
            AnimatingAEComposition pAEComp_FG_BattleshipSpins_Carrier_AECompData = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_Carrier_AECompData;
            pAEComp_FG_BattleshipSpins_Carrier_AECompData.ReplaceLayerWithPhantomSprite(15, pSprite_MiniCarrier_Font, false);
            AnimatingAEComposition pAEComp_FG_BattleshipSpins_CarrierHit_AECompData = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_CarrierHit_AECompData;
            pAEComp_FG_BattleshipSpins_CarrierHit_AECompData.ReplaceLayerWithPhantomSprite(15, pSprite_MiniCarrier_Font, false);
            // Carrier hit slots are layers 10 to 14, five slots. Each iteration builds a new
            // explosion particle and a new missile-hit clone, so every slot owns separate
            // instances and can animate on its own. The other ships repeat this pattern with four,
            // three and two slots.
            for (int i = 10; i <= 14; i++)
            {
                explosionSprite = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_BCR.pParticle_ShipPegsExplosion.Clone(), new PhantomPoint(), 1f, true, true);
                missileHitComp = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_MissileHit_AECompData.Clone();
                missileHitComp.ReplaceLayerWithPhantomSprite(2, explosionSprite, false);
                missileHitComp.SetAttachedLayersToAnimateSimultaneously(true);
                missileHitSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(missileHitComp.Clone(), new PhantomPoint(), 1f);
                pAEComp_FG_BattleshipSpins_CarrierHit_AECompData.ReplaceLayerWithPhantomSprite(i, missileHitSprite, false);
            }
            AnimatingAEComposition pAEComp_FG_BattleshipSpins_CarrierSink_AECompData = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_CarrierSink_AECompData;
            pAEComp_FG_BattleshipSpins_CarrierSink_AECompData.ReplaceLayerWithPhantomSprite(20, pSprite_MiniCarrier_Font, false);
            // Disables a run of layers on all three carrier compositions. Base and hit go from
            // layer 5 to 14 (ten iterations), while the sink index runs two lower in lockstep, 3
            // to 12. The missile-hit layers 10 to 14 placed just above fall inside this range, so
            // they also start disabled.
            int layer = 5;
            int lastLayer = 14;
            int sinkLayer = 3;
            while (layer <= lastLayer)
            {
                pAEComp_FG_BattleshipSpins_Carrier_AECompData.SetLayerDisabled(layer, true);
                pAEComp_FG_BattleshipSpins_CarrierHit_AECompData.SetLayerDisabled(layer, true);
                pAEComp_FG_BattleshipSpins_CarrierSink_AECompData.SetLayerDisabled(sinkLayer, true);
                layer++;
                sinkLayer++;
            }
            // Sprites are created only after all layer replacements and disables, so they wrap the
            // fully configured compositions.
            pSprites_Carrier[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_BattleshipSpins_Carrier_AECompData, new PhantomPoint(), 1f);
            pSprites_Carrier[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_BattleshipSpins_CarrierHit_AECompData, new PhantomPoint(), 1f);
            pSprites_Carrier[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_BattleshipSpins_CarrierSink_AECompData, new PhantomPoint(), 1f);
            // Battleship set, same layout as the carrier. The mini font is on layer 13 of base and
            // hit and layer 18 of sink. Hit slots are layers 9 to 12 (four).
            pSprites_BattleShip = new PhantomSprite[3];
            AnimatingAEComposition pAEComp_FG_BattleshipSpins_Battleship_AECompData = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_Battleship_AECompData;
            pAEComp_FG_BattleshipSpins_Battleship_AECompData.ReplaceLayerWithPhantomSprite(13, pSprite_MiniBattleship_Font, false);
            AnimatingAEComposition pAEComp_FG_BattleshipSpins_BattleshipHit_AECompData = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_BattleshipHit_AECompData;
            pAEComp_FG_BattleshipSpins_BattleshipHit_AECompData.ReplaceLayerWithPhantomSprite(13, pSprite_MiniBattleship_Font, false);
            for (int i = 9; i <= 12; i++)
            {
                explosionSprite = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_BCR.pParticle_ShipPegsExplosion.Clone(), new PhantomPoint(), 1f, true, true);
                missileHitComp = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_MissileHit_AECompData.Clone();
                missileHitComp.ReplaceLayerWithPhantomSprite(2, explosionSprite, false);
                missileHitComp.SetAttachedLayersToAnimateSimultaneously(true);
                missileHitSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(missileHitComp.Clone(), new PhantomPoint(), 1f);
                pAEComp_FG_BattleshipSpins_BattleshipHit_AECompData.ReplaceLayerWithPhantomSprite(i, missileHitSprite, false);
            }
            AnimatingAEComposition pAEComp_FG_BattleshipSpins_BattleshipSink_AECompData = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_BattleshipSink_AECompData;
            pAEComp_FG_BattleshipSpins_BattleshipSink_AECompData.ReplaceLayerWithPhantomSprite(18, pSprite_MiniBattleship_Font, false);
            // Base and hit layers 5 to 12 (eight) and sink layers 3 to 10 are disabled. The hit
            // slots 9 to 12 are included.
            layer = 5;
            lastLayer = 12;
            sinkLayer = 3;
            while (layer <= lastLayer)
            {
                pAEComp_FG_BattleshipSpins_Battleship_AECompData.SetLayerDisabled(layer, true);
                pAEComp_FG_BattleshipSpins_BattleshipHit_AECompData.SetLayerDisabled(layer, true);
                pAEComp_FG_BattleshipSpins_BattleshipSink_AECompData.SetLayerDisabled(sinkLayer, true);
                layer++;
                sinkLayer++;
            }
            pSprites_BattleShip[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_BattleshipSpins_Battleship_AECompData, new PhantomPoint(), 1f);
            pSprites_BattleShip[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_BattleshipSpins_BattleshipHit_AECompData, new PhantomPoint(), 1f);
            pSprites_BattleShip[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_BattleshipSpins_BattleshipSink_AECompData, new PhantomPoint(), 1f);
            // Destroyer set. The mini font is on layer 11 of base and hit and layer 16 of sink.
            // Hit slots are layers 8 to 10 (three).
            pSprites_Destroyer = new PhantomSprite[3];
            AnimatingAEComposition pAEComp_FG_BattleshipSpins_Destroyer_AECompData = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_Destroyer_AECompData;
            pAEComp_FG_BattleshipSpins_Destroyer_AECompData.ReplaceLayerWithPhantomSprite(11, pSprite_MiniDestroyer_Font, false);
            AnimatingAEComposition pAEComp_FG_BattleshipSpins_DestroyerHit_AECompData = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_DestroyerHit_AECompData;
            pAEComp_FG_BattleshipSpins_DestroyerHit_AECompData.ReplaceLayerWithPhantomSprite(11, pSprite_MiniDestroyer_Font, false);
            for (int i = 8; i <= 10; i++)
            {
                explosionSprite = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_BCR.pParticle_ShipPegsExplosion.Clone(), new PhantomPoint(), 1f, true, true);
                missileHitComp = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_MissileHit_AECompData.Clone();
                missileHitComp.ReplaceLayerWithPhantomSprite(2, explosionSprite, false);
                missileHitComp.SetAttachedLayersToAnimateSimultaneously(true);
                missileHitSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(missileHitComp.Clone(), new PhantomPoint(), 1f);
                pAEComp_FG_BattleshipSpins_DestroyerHit_AECompData.ReplaceLayerWithPhantomSprite(i, missileHitSprite, false);
            }
            AnimatingAEComposition pAEComp_FG_BattleshipSpins_DestroyerSink_AECompData = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_DestroyerSink_AECompData;
            pAEComp_FG_BattleshipSpins_DestroyerSink_AECompData.ReplaceLayerWithPhantomSprite(16, pSprite_MiniDestroyer_Font, false);
            // Six iterations: base and hit layers 5 to 10, sink layers 3 to 8. This includes hit
            // slots 8 to 10.
            layer = 5;
            lastLayer = 10;
            sinkLayer = 3;
            while (layer <= lastLayer)
            {
                pAEComp_FG_BattleshipSpins_Destroyer_AECompData.SetLayerDisabled(layer, true);
                pAEComp_FG_BattleshipSpins_DestroyerHit_AECompData.SetLayerDisabled(layer, true);
                pAEComp_FG_BattleshipSpins_DestroyerSink_AECompData.SetLayerDisabled(sinkLayer, true);
                layer++;
                sinkLayer++;
            }
            pSprites_Destroyer[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_BattleshipSpins_Destroyer_AECompData, new PhantomPoint(), 1f);
            pSprites_Destroyer[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_BattleshipSpins_DestroyerHit_AECompData, new PhantomPoint(), 1f);
            pSprites_Destroyer[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_BattleshipSpins_DestroyerSink_AECompData, new PhantomPoint(), 1f);
            // Patrol boat set. The mini font is on layer 9 of base and hit and layer 13 of sink.
            // Hit slots are layers 7 and 8 (two).
            pSprites_PatrolBoat = new PhantomSprite[3];
            AnimatingAEComposition pAEComp_FG_BattleshipSpins_PatrolBoat_AECompData = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_PatrolBoat_AECompData;
            pAEComp_FG_BattleshipSpins_PatrolBoat_AECompData.ReplaceLayerWithPhantomSprite(9, pSprite_MiniPatrolBoat_Font, false);
            AnimatingAEComposition pAEComp_FG_BattleshipSpins_PatrolBoatHit_AECompData = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_PatrolBoatHit_AECompData;
            pAEComp_FG_BattleshipSpins_PatrolBoatHit_AECompData.ReplaceLayerWithPhantomSprite(9, pSprite_MiniPatrolBoat_Font, false);
            for (int i = 7; i <= 8; i++)
            {
                explosionSprite = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_BCR.pParticle_ShipPegsExplosion.Clone(), new PhantomPoint(), 1f, true, true);
                missileHitComp = this.pAssetMap_BCR.pAEComp_FG_BattleshipSpins_MissileHit_AECompData.Clone();
                missileHitComp.ReplaceLayerWithPhantomSprite(2, explosionSprite, false);
                missileHitComp.SetAttachedLayersToAnimateSimultaneously(true);
                missileHitSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(missileHitComp.Clone(), new PhantomPoint(), 1f);
                pAEComp_FG_BattleshipSpins_PatrolBoatHit_AECompData.ReplaceLayerWithPhantomSprite(i, missileHitSprite, false);
            }
            AnimatingAEComposition pAEComp_FG_BattleshipSpins_PatrolBoatSink_AECompData = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_PatrolBoatSink_AECompData;
            pAEComp_FG_BattleshipSpins_PatrolBoatSink_AECompData.ReplaceLayerWithPhantomSprite(13, pSprite_MiniPatrolBoat_Font, false);
            // Four iterations: base and hit layers 5 to 8, sink layers 3 to 6. Across the ships,
            // the disabled count is twice the number of hit slots: 10, 8, 6, 4.
            layer = 5;
            lastLayer = 8;
            sinkLayer = 3;
            while (layer <= lastLayer)
            {
                pAEComp_FG_BattleshipSpins_PatrolBoat_AECompData.SetLayerDisabled(layer, true);
                pAEComp_FG_BattleshipSpins_PatrolBoatHit_AECompData.SetLayerDisabled(layer, true);
                pAEComp_FG_BattleshipSpins_PatrolBoatSink_AECompData.SetLayerDisabled(sinkLayer, true);
                layer++;
                sinkLayer++;
            }
            pSprites_PatrolBoat[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_BattleshipSpins_PatrolBoat_AECompData, new PhantomPoint(), 1f);
            pSprites_PatrolBoat[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_BattleshipSpins_PatrolBoatHit_AECompData, new PhantomPoint(), 1f);
            pSprites_PatrolBoat[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_BattleshipSpins_PatrolBoatSink_AECompData, new PhantomPoint(), 1f);
            // Keyed by ship key, so pDict_ShipAnimations[k][0..2] gives the base, hit and sink
            // sprites. The insertion order of the Add calls has no effect on lookups.
            pDict_ShipAnimations = new Dictionary<int, PhantomSprite[]>();
            pDict_ShipAnimations.Add(2, pSprites_BattleShip);
            pDict_ShipAnimations.Add(3, pSprites_Carrier);
            pDict_ShipAnimations.Add(1, pSprites_Destroyer);
            pDict_ShipAnimations.Add(0, pSprites_PatrolBoat);
            PhantomSprite ambienceSprite = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_BCR.pParticle_FGBattleshipSpinsAmbience, new PhantomPoint(), 1f, true, true);
            // Only the base sprite (index 0) of each ship is embedded in the background. The layer
            // slots do not follow ship-key order: patrol boat 1, battleship 2, carrier 3,
            // destroyer 4. The ambience particle goes on layer 12.
            backgroundComp.ReplaceLayerWithPhantomSprite(3, pSprites_Carrier[0], false);
            backgroundComp.ReplaceLayerWithPhantomSprite(2, pSprites_BattleShip[0], false);
            backgroundComp.ReplaceLayerWithPhantomSprite(4, pSprites_Destroyer[0], false);
            backgroundComp.ReplaceLayerWithPhantomSprite(1, pSprites_PatrolBoat[0], false);
            backgroundComp.ReplaceLayerWithPhantomSprite(12, ambienceSprite, false);
            backgroundComp.SetAttachedLayersToAnimateSimultaneously(true);
            // The background sprite is built after every layer change above and centered on
            // screen. It shares the remaining-spins font and the four base ship sprites with the
            // fields that hold them.
            pSprite_FGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(backgroundComp, GetCenterOfScreen(), 0f);
            // The bubble transition and the touch-to-continue info screen are also centered and
            // created with 0f.
            pSprite_BubblesParticle = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_BCR.pParticle_FG_BubbleTransition, GetCenterOfScreen(), 0f, true, true);
            pSprite_BSSpinsTouchToContinue = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_BCR.pAEComp_FG_InfoScreen_BattleshipSpins_AECompData, GetCenterOfScreen(), 0f);
            // These three are bare PhantomSprite instances with no asset attached.
            pSprite_DummyBonusTimer = new PhantomSprite();
            pSprite_DummySinkShipTimer = new PhantomSprite();
            pSprite_BonusSounds = new PhantomSprite();
            // The main and colossal missile launches each get their own clone of the launch
            // composition and their own bubble particle on layer 0, so the two launches never
            // share a particle instance.
            PhantomSprite mainBubblesSprite = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_BCR.pParticle_MissileBubbles.Clone(), new PhantomPoint(), 1f, true, true);
            PhantomSprite colBubblesSprite = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_BCR.pParticle_MissileBubbles.Clone(), new PhantomPoint(), 1f, true, true);
            AnimatingAEComposition mainMissileLaunchComp = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_MissileLaunch_AECompData.Clone();
            mainMissileLaunchComp.ReplaceLayerWithPhantomSprite(0, mainBubblesSprite, false);
            mainMissileLaunchComp.SetAttachedLayersToAnimateSimultaneously(true);
            AnimatingAEComposition colMissileLaunchComp = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_MissileLaunch_AECompData.Clone();
            colMissileLaunchComp.ReplaceLayerWithPhantomSprite(0, colBubblesSprite, false);
            colMissileLaunchComp.SetAttachedLayersToAnimateSimultaneously(true);
            pSprite_MissileLaunchMain = PhantomSpriteFactory.CreateAnimatingAECompSprite(mainMissileLaunchComp, this.GetCenterOfScreen(), 0f);
            pSprite_MissileLaunchCol = PhantomSpriteFactory.CreateAnimatingAECompSprite(colMissileLaunchComp, this.GetCenterOfScreen(), 0f);
            // Maps a reel index to that reel's fire-button animations. iNumFireButtonAnims is set
            // to 3 before the main array is sized from it.
            this.pDict_FireButtonAnimations = new Dictionary<int, PhantomSprite[]>();
            this.iNumFireButtonAnims = 3;
            // Array order is 0 open, 1 idle, 2 push, for both the main and colossal sets. Each
            // entry wraps its own clone, and layer 0 is disabled on every one of the six.
            PhantomSprite[] mainFireButtonSprites = new PhantomSprite[this.iNumFireButtonAnims];
            mainFireButtonSprites[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_FG_SYM_Main_FireButton_Open_AECompData.Clone(), this.GetCenterOfScreen(), 0f);
            mainFireButtonSprites[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_FG_SYM_Main_FireButton_Idle_AECompData.Clone(), this.GetCenterOfScreen(), 0f);
            mainFireButtonSprites[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_FG_SYM_Main_FireButton_Push_AECompData.Clone(), this.GetCenterOfScreen(), 0f);
            mainFireButtonSprites[0].GetAEComp().SetLayerDisabled(0, true);
            mainFireButtonSprites[1].GetAEComp().SetLayerDisabled(0, true);
            mainFireButtonSprites[2].GetAEComp().SetLayerDisabled(0, true);
            PhantomSprite[] colFireButtonSprites = new PhantomSprite[]
            {
                PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_BCR.pAEComp_FG_SYM_Col_FireButton_Open_AECompData.Clone(), this.GetCenterOfScreen(), 0f),
                PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_BCR.pAEComp_FG_SYM_Col_FireButton_Idle_AECompData.Clone(), this.GetCenterOfScreen(), 0f),
                PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_BCR.pAEComp_FG_SYM_Col_FireButton_Push_AECompData.Clone(), this.GetCenterOfScreen(), 0f)
            };
            colFireButtonSprites[0].GetAEComp().SetLayerDisabled(0, true);
            colFireButtonSprites[1].GetAEComp().SetLayerDisabled(0, true);
            colFireButtonSprites[2].GetAEComp().SetLayerDisabled(0, true);
            // The keys are nNumberOfNormalReels - 1 and nNumberOfTotalReels - 1, the last
            // zero-based index of each count. For example, 5 and 6 give keys 4 and 5. If the two
            // values were equal, the second Add would throw ArgumentException.
            this.pDict_FireButtonAnimations.Add(this.nNumberOfNormalReels - 1, mainFireButtonSprites);
            this.pDict_FireButtonAnimations.Add(this.nNumberOfTotalReels - 1, colFireButtonSprites);
            // The face texture index matches the ship key: 0 patrol boat here, then 1, 2 and 3 for
            // destroyer, battleship and carrier.
            PhantomSprite faceSprite = PhantomSpriteFactory.CreateTextureSprite(this.pAssetMap_BCR.pTextures_FaceGirl[0], new PhantomPoint(), 1f);
            // All four large ship fonts start with empty text and share the width of coordinate
            // rect 63.
            pPatrolShipFont = PhantomSpriteFactory.CreateFontSprite(this.pAssetMap_BCR.pFont_PatrolBoatFont, new PhantomPoint(), 1f, string.Empty, 1f);
            pPatrolShipFont.SetDrawWithinWidth(this.pAssetMap_BCR.pCoords.GetRect(63).w);
            // The tally and tally-exit compositions are cloned per ship, so the layer edits stay
            // on these copies.
            AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_AECompData = this.pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_AECompData.Clone();
            AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_AECompData = this.pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_AECompData.Clone();
            // Five separate peg-explosion particles fill tally layers 1 through 5. The loop runs i
            // from 1 to 5 and stores into index i - 1 of the array.
            PhantomSprite[] pegExplosionSprites = new PhantomSprite[5];
            for (int i = 1; i <= 5; i++)
            {
                pegExplosionSprites[i - 1] = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_BCR.pParticle_PatrolBoatPegsExplosionEFX.Clone(), new PhantomPoint(), 1f, true, true);
                pAEComp_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_AECompData.ReplaceLayerWithPhantomSprite(i, pegExplosionSprites[i - 1], false);
            }
            // Color components are 0 to 255 values divided by 255 to fit the 0 to 1 range, for
            // example 131/255 ≈ 0.514. The same color is applied to tally layers 7 to 9 and to
            // exit layers 2 to 4.
            PhantomColor tallyColor = new PhantomColor(131f / 255f, 67f / 255f, 208f / 255f, 1f);
            // The font always goes on tally layer 11 and exit layer 6. The face layer rises by one
            // per ship key: tally 14, 15, 16, 17 and exit 9, 10, 11, 12.
            pAEComp_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_AECompData.ReplaceLayerWithPhantomSprite(11, pPatrolShipFont, false);
            pAEComp_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_AECompData.ReplaceLayerWithPhantomSprite(14, faceSprite, false);
            pAEComp_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_AECompData.SetColorForLayer(7, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_AECompData.SetColorForLayer(8, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_AECompData.SetColorForLayer(9, tallyColor);
            // The same font and face sprite instances are passed to both the tally and exit
            // compositions.
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_AECompData.ReplaceLayerWithPhantomSprite(6, pPatrolShipFont, false);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_AECompData.ReplaceLayerWithPhantomSprite(9, faceSprite, false);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_AECompData.SetColorForLayer(2, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_AECompData.SetColorForLayer(3, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_AECompData.SetColorForLayer(4, tallyColor);
            // Tally array layout: 0 tally animation, 1 exit animation, 2 the font sprite used in
            // both.
            PhantomSprite[] patrolBoatTallySprites = new PhantomSprite[]
            {
                PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_AECompData, this.GetCenterOfScreen(), 0f),
                PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_AECompData, this.GetCenterOfScreen(), 0f),
                pPatrolShipFont
            };
            // A new face sprite is created for each ship, so reassigning faceSprite does not
            // change what the previous ship's compositions received.
            faceSprite = PhantomSpriteFactory.CreateTextureSprite(this.pAssetMap_BCR.pTextures_FaceGirl[1], new PhantomPoint(), 1f);
            pDestoyerShipFont = PhantomSpriteFactory.CreateFontSprite(this.pAssetMap_BCR.pFont_DestroyerFont, new PhantomPoint(), 1f, string.Empty, 1f);
            pDestoyerShipFont.SetDrawWithinWidth(this.pAssetMap_BCR.pCoords.GetRect(63).w);
            AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_AECompData = this.pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_AECompData.Clone();
            AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_AECompData = this.pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_AECompData.Clone();
            pegExplosionSprites = new PhantomSprite[5];
            for (int i = 1; i <= 5; i++)
            {
                pegExplosionSprites[i - 1] = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_BCR.pParticle_DestroyerPegsExplosionEFX.Clone(), new PhantomPoint(), 1f, true, true);
                pAEComp_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_AECompData.ReplaceLayerWithPhantomSprite(i, pegExplosionSprites[i - 1], false);
            }
            // Destroyer tally color. Each ship repeats the patrol boat's layer numbers for font
            // and color and differs only in face layer, particle asset and color.
            tallyColor = new PhantomColor(120f / 255f, 254f / 255f, 1f, 1f);
            pAEComp_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_AECompData.ReplaceLayerWithPhantomSprite(11, pDestoyerShipFont, false);
            pAEComp_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_AECompData.ReplaceLayerWithPhantomSprite(15, faceSprite, false);
            pAEComp_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_AECompData.SetColorForLayer(7, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_AECompData.SetColorForLayer(8, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_AECompData.SetColorForLayer(9, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_AECompData.ReplaceLayerWithPhantomSprite(6, pDestoyerShipFont, false);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_AECompData.ReplaceLayerWithPhantomSprite(10, faceSprite, false);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_AECompData.SetColorForLayer(2, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_AECompData.SetColorForLayer(3, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_AECompData.SetColorForLayer(4, tallyColor);
            PhantomSprite[] destroyerTallySprites = new PhantomSprite[]
            {
                PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_AECompData, this.GetCenterOfScreen(), 0f),
                PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_AECompData, this.GetCenterOfScreen(), 0f),
                pDestoyerShipFont
            };
            // Battleship tally set, built the same way with face texture 2 and its own
            // peg-explosion particle.
            faceSprite = PhantomSpriteFactory.CreateTextureSprite(this.pAssetMap_BCR.pTextures_FaceGirl[2], new PhantomPoint(), 1f);
            pBattleshipShipFont = PhantomSpriteFactory.CreateFontSprite(this.pAssetMap_BCR.pFont_BattleshipFont, new PhantomPoint(), 1f, string.Empty, 1f);
            pBattleshipShipFont.SetDrawWithinWidth(this.pAssetMap_BCR.pCoords.GetRect(63).w);
            AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_AECompData = this.pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_AECompData.Clone();
            AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_AECompData = this.pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_AECompData.Clone();
            pegExplosionSprites = new PhantomSprite[5];
            for (int i = 1; i <= 5; i++)
            {
                pegExplosionSprites[i - 1] = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_BCR.pParticle_BattleshipPegsExplosionEFX.Clone(), new PhantomPoint(), 1f, true, true);
                pAEComp_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_AECompData.ReplaceLayerWithPhantomSprite(i, pegExplosionSprites[i - 1], false);
            }
            // Components 137, 230 and 90 are divided by 255, with full alpha.
            tallyColor = new PhantomColor(137f / 255f, 230f / 255f, 90f / 255f, 1f);
            pAEComp_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_AECompData.ReplaceLayerWithPhantomSprite(11, pBattleshipShipFont, false);
            pAEComp_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_AECompData.ReplaceLayerWithPhantomSprite(16, faceSprite, false);
            pAEComp_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_AECompData.SetColorForLayer(7, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_AECompData.SetColorForLayer(8, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_AECompData.SetColorForLayer(9, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_AECompData.ReplaceLayerWithPhantomSprite(6, pBattleshipShipFont, false);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_AECompData.ReplaceLayerWithPhantomSprite(11, faceSprite, false);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_AECompData.SetColorForLayer(2, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_AECompData.SetColorForLayer(3, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_AECompData.SetColorForLayer(4, tallyColor);
            PhantomSprite[] battleshipTallySprites = new PhantomSprite[]
            {
                PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_AECompData, this.GetCenterOfScreen(), 0f),
                PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_AECompData, this.GetCenterOfScreen(), 0f),
                pBattleshipShipFont
            };
            // Carrier tally set, built the same way with face texture 3 and its own peg-explosion
            // particle.
            faceSprite = PhantomSpriteFactory.CreateTextureSprite(this.pAssetMap_BCR.pTextures_FaceGirl[3], new PhantomPoint(), 1f);
            pCarrierShipFont = PhantomSpriteFactory.CreateFontSprite(this.pAssetMap_BCR.pFont_CarrierFont, new PhantomPoint(), 1f, string.Empty, 1f);
            pCarrierShipFont.SetDrawWithinWidth(this.pAssetMap_BCR.pCoords.GetRect(63).w);
            AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_Tally_CarrierSunk_AECompData = this.pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_Tally_CarrierSunk_AECompData.Clone();
            AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_AECompData = this.pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_AECompData.Clone();
            pegExplosionSprites = new PhantomSprite[5];
            for (int i = 1; i <= 5; i++)
            {
                pegExplosionSprites[i - 1] = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_BCR.pParticle_CarrierPegsExplosionEFX.Clone(), new PhantomPoint(), 1f, true, true);
                pAEComp_FG_CEL_BattleshipSpins_Tally_CarrierSunk_AECompData.ReplaceLayerWithPhantomSprite(i, pegExplosionSprites[i - 1], false);
            }
            // Components 255 (written as 1f), 170 and 36 on the 0 to 255 scale, with full alpha.
            tallyColor = new PhantomColor(1f, 170f / 255f, 36f / 255f, 1f);
            pAEComp_FG_CEL_BattleshipSpins_Tally_CarrierSunk_AECompData.ReplaceLayerWithPhantomSprite(11, pCarrierShipFont, false);
            pAEComp_FG_CEL_BattleshipSpins_Tally_CarrierSunk_AECompData.ReplaceLayerWithPhantomSprite(17, faceSprite, false);
            pAEComp_FG_CEL_BattleshipSpins_Tally_CarrierSunk_AECompData.SetColorForLayer(7, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_Tally_CarrierSunk_AECompData.SetColorForLayer(8, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_Tally_CarrierSunk_AECompData.SetColorForLayer(9, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_AECompData.ReplaceLayerWithPhantomSprite(6, pCarrierShipFont, false);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_AECompData.ReplaceLayerWithPhantomSprite(12, faceSprite, false);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_AECompData.SetColorForLayer(2, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_AECompData.SetColorForLayer(3, tallyColor);
            pAEComp_FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_AECompData.SetColorForLayer(4, tallyColor);
            PhantomSprite[] carrierTallySprites = new PhantomSprite[]
            {
                PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_CEL_BattleshipSpins_Tally_CarrierSunk_AECompData, this.GetCenterOfScreen(), 0f),
                PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_AECompData, this.GetCenterOfScreen(), 0f),
                pCarrierShipFont
            };
            // Keyed by ship key like the other tables, so pDict_BattleShipTally[k] gives the
            // tally, exit and font for ship k.
            pDict_BattleShipTally = new Dictionary<int, PhantomSprite[]>();
            pDict_BattleShipTally.Add(0, patrolBoatTallySprites);
            pDict_BattleShipTally.Add(1, destroyerTallySprites);
            pDict_BattleShipTally.Add(2, battleshipTallySprites);
            pDict_BattleShipTally.Add(3, carrierTallySprites);
        }

        private void InitPickOpponent()
        {
        }
    }
}
