/*
 * Runs the jackpot anticipation and win presentation for this game. The constructor reads
 * rectangles from the asset map's coordinate loader and builds pools of sprites, each indexed by
 * jackpot type (0–5) or by jackpot group (0–2). StartAnticipateJackpot and ShowJackpotWon copy
 * pooled sprites into the pSpriteCurrent_* slots and set bShowingGraphics. Draw, called each
 * frame, updates and draws only those slots. StopAnticipateJackpot and ResetJackpot swap the slots
 * back to blank sprites, hide the pay texts and re-disable the centre-win layers. Pay texts must
 * be set through SetJackpotPayStrings before they are shown.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DancingInRioHD
{
    using UnityEngine;
    using UnityEngine.UI;

    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class DancingInRioHDJackpot
    {
        /// <summary>
        /// 0 and 1 are the two fade levels this class switches sprites between, hidden and fully
        /// shown.
        /// </summary>
        private const float _FLOAT0 = 0.0f;
        private const float _FLOAT_HALF = 0.5f;
        private const float _FLOAT1 = 1.0f;

        private DancingInRioHDAssetMap assetMap_DIR;

        /// <summary>
        /// Six-element arrays are indexed by jackpot type 0–5. The three-element arrays (BackBG,
        /// ReelBG, Text, CenterWin) are indexed by the group that GetJackpotGroup returns.
        /// </summary>
        private PhantomSprite[] pSprite_ReelAnticipationsParticle;
        private PhantomSprite[] pSprite_ReelAnticipationsBoarder;
        private PhantomSprite[] pSprite_WIN_JP_BackBG;
        private PhantomSprite[] pSprite_WIN_JP_ReelBG;
        private PhantomSprite[] pSprite_WIN_JP_Text;
        private PhantomSprite[] pSprite_WIN_JP_MeterGlow;
        private PhantomSprite[] pSprite_WIN_JP_BlueGlow;
        private PhantomSprite[] pSprite_WIN_JP_ReelGlow;
        private PhantomSprite[] pSprite_WIN_JP_Pays;

        private PhantomSprite[] pSprite_JP_CenterWin;
        private PhantomSprite pSprite_WIN_BackBG;
        private PhantomSprite pSprite_WIN_BackFS;

        /// <summary>
        /// Slots that Draw renders. Each holds a sprite from the pools above, or a blank sprite
        /// from InitSprites, so reassigning a slot changes what appears on screen.
        /// </summary>
        private PhantomSprite pSpriteCurrent_ReelAnti_Particle;
        private PhantomSprite pSpriteCurrent_ReelAnti_Boarder;
        private PhantomSprite pSpriteCurrent_WIN_Background;
        private PhantomSprite pSpriteCurrent_WIN_JP_Back;
        private PhantomSprite pSpriteCurrent_WIN_JP_Reel;
        private PhantomSprite pSpriteCurrent_WIN_JP_Text;
        private PhantomSprite pSpriteCurrent_WIN_JP_MeterGlow;
        private PhantomSprite pSpriteCurrent_WIN_JP_ReelGlow;

        private PhantomSprite pSpriteCurrent_WIN_CenterWin;
        private PhantomSprite pSpriteCurrent_WIN_CenterWinBack;

        /// <summary>
        /// Starts as an empty sample so that ResetJackpot and Draw can call Stop and Update before
        /// any win. ShowJackpotWon replaces it with a sample from the asset map.
        /// </summary>
        private PhantomSample pSample_Won;

        /// <summary>
        /// Tally rects give each pay text its centre and width. pRect_WIN_JP holds the meter-glow
        /// anchors, one per jackpot type.
        /// </summary>
        private PhantomRect[] pRect_WIN_JP_Tally;
        private PhantomPoint[] pRect_WIN_JP;

        /// <summary>
        /// One shared instance, also stored in three pRect_WIN_JP slots and passed to most sprites
        /// as their position.
        /// </summary>
        private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);

        /// <summary>
        /// Draw does nothing unless bShowingGraphics is set. ShowWinstackJackpotsGraphics sets it
        /// and ResetJackpot clears it.
        /// </summary>
        private bool bShowingGraphics;
        private bool bDoingFreeSpins;
        private bool bAnticipating;

        #region constructor & properties
        public DancingInRioHDJackpot(DancingInRioHDAssetMap assetMap)
        {
            assetMap_DIR = assetMap;

            // InitRects must run first, because InitAssets reads pRect_WIN_JP and
            // pRect_WIN_JP_Tally when it builds the meter-glow and pay sprites.
            InitRects();
            InitAssets();

            pSample_Won = new PhantomSample();
        }

        public bool DoingFreeSpins { get { return bDoingFreeSpins; } set { bDoingFreeSpins = value; } }

        public bool Anticipating { get { return bAnticipating; } }

        #endregion

        #region assets initialization
        private void InitRects()
        {
            // Tally rects come from coordinate IDs 10, 13, 14, 18, 19 and 20, one for each jackpot
            // type in order.
            pRect_WIN_JP_Tally = new PhantomRect[6];

            pRect_WIN_JP_Tally[0] = assetMap_DIR.coordLoader.GetRect(10);
            pRect_WIN_JP_Tally[1] = assetMap_DIR.coordLoader.GetRect(13);
            pRect_WIN_JP_Tally[2] = assetMap_DIR.coordLoader.GetRect(14);
            pRect_WIN_JP_Tally[3] = assetMap_DIR.coordLoader.GetRect(18);
            pRect_WIN_JP_Tally[4] = assetMap_DIR.coordLoader.GetRect(19);
            pRect_WIN_JP_Tally[5] = assetMap_DIR.coordLoader.GetRect(20);

            pRect_WIN_JP = new PhantomPoint[6];

            // Types 0–2 anchor their meter glow at _CENTER, while types 3–5 use the centres of
            // rects 15–17.
            pRect_WIN_JP[0] = _CENTER;

            pRect_WIN_JP[1] = _CENTER;
            pRect_WIN_JP[2] = _CENTER;

            pRect_WIN_JP[3] = assetMap_DIR.coordLoader.GetRect(15).Center();
            pRect_WIN_JP[4] = assetMap_DIR.coordLoader.GetRect(16).Center();
            pRect_WIN_JP[5] = assetMap_DIR.coordLoader.GetRect(17).Center();
        }

        /// <summary>
        /// Calling this again rebuilds every pooled sprite and, through InitSprites, drops whatever
        /// the current slots held.
        /// </summary>
        public void InitAssets()
        {
            pSprite_WIN_JP_BackBG = new PhantomSprite[3];
            pSprite_WIN_JP_ReelBG = new PhantomSprite[3];
            pSprite_WIN_JP_Text = new PhantomSprite[3];

            pSprite_JP_CenterWin = new PhantomSprite[3];

            int iID = 0;

            for (; iID < 3; iID++)
            {
                // Art that varies only by group: back, reel and text layers, plus the centre-win
                // animation.
                pSprite_WIN_JP_BackBG[iID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DIR.pAEComp_WIN_JP_BackBG[iID], _CENTER, _FLOAT0);
                pSprite_WIN_JP_ReelBG[iID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DIR.pAEComp_WIN_JP_ReelBG[iID], _CENTER, _FLOAT0);
                pSprite_WIN_JP_Text[iID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DIR.pAEComp_WIN_JP_Text[iID], _CENTER, _FLOAT0);

                pSprite_JP_CenterWin[iID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DIR.pAEComp_CEL_JP_CenterWin[iID], _CENTER, _FLOAT0);
            }

            pSprite_ReelAnticipationsParticle = new PhantomSprite[6];
            pSprite_ReelAnticipationsBoarder = new PhantomSprite[6];
            pSprite_WIN_JP_MeterGlow = new PhantomSprite[6];
            pSprite_WIN_JP_BlueGlow = new PhantomSprite[6];
            pSprite_WIN_JP_ReelGlow = new PhantomSprite[6];
            pSprite_WIN_JP_Pays = new PhantomSprite[6];

            iID = 0;

            for (; iID < 6; iID++)
            {
                // Per-type sprites: the anticipation particles and border, meter glow, blue glow,
                // reel-glow particles, and the pay texts.
                pSprite_ReelAnticipationsParticle[iID] = PhantomSpriteFactory.CreateParticleSprite(assetMap_DIR.pParticle_Anticipations[iID], _CENTER, _FLOAT0, true, true);
                pSprite_ReelAnticipationsBoarder[iID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DIR.pAEComp_ReelAnticipations[iID], _CENTER, _FLOAT0);

                pSprite_WIN_JP_MeterGlow[iID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DIR.pAEComp_WIN_JP_MeterGlow[iID], pRect_WIN_JP[iID], _FLOAT0);

                pSprite_WIN_JP_BlueGlow[iID] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DIR.pAEComp_WIN_JP_BlueGlow[iID], _CENTER, _FLOAT0);
                pSprite_WIN_JP_ReelGlow[iID] = PhantomSpriteFactory.CreateParticleSprite(assetMap_DIR.pParticle_WIN_JP_ReelGlow[iID], _CENTER, _FLOAT0, true, true);

                // Pay text starts empty and is centred in its tally rect, with the rect's width
                // passed along. SetJackpotPayStrings fills in the text later.
                pSprite_WIN_JP_Pays[iID] = PhantomSpriteFactory.CreateFontSprite(assetMap_DIR.pFont_LargeWinstackFont, pRect_WIN_JP_Tally[iID].Center(), _FLOAT0, string.Empty, pRect_WIN_JP_Tally[iID].w);
            }

            // Both win backs share coordinate midpoint 1. ShowWinstackJackpotsGraphics picks one
            // of them by bDoingFreeSpins when a jackpot is shown.
            pSprite_WIN_BackBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DIR.pAEComp_PLT_WIN_Back[0], assetMap_DIR.coordLoader.GetMidPoint(1), _FLOAT1);
            pSprite_WIN_BackFS = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DIR.pAEComp_PLT_WIN_Back[1], assetMap_DIR.coordLoader.GetMidPoint(1), _FLOAT1);

            // Fills the current slots with blank sprites, so Draw has something to call before any
            // jackpot.
            InitSprites();

            // Created outside InitSprites, so it is the one current sprite that resets keep.
            // ResetJackpot only fades it to 0.
            pSpriteCurrent_WIN_CenterWinBack = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DIR.pAEComp_CEL_JP_CenterWinBack, _CENTER, _FLOAT0);
        }

        /// <summary>
        /// Resets replace the current slots with fresh empty sprites instead of fading the pooled
        /// ones. A pooled sprite therefore keeps its animation state until it is next chosen and
        /// its queue is cleared.
        /// </summary>
        private void InitSprites()
        {
            pSpriteCurrent_ReelAnti_Boarder = new PhantomSprite();
            pSpriteCurrent_ReelAnti_Particle = new PhantomSprite();
            pSpriteCurrent_WIN_Background = new PhantomSprite();
            pSpriteCurrent_WIN_JP_Back = new PhantomSprite();
            pSpriteCurrent_WIN_JP_Text = new PhantomSprite();
            pSpriteCurrent_WIN_JP_Reel = new PhantomSprite();
            pSpriteCurrent_WIN_JP_MeterGlow = new PhantomSprite();
            pSpriteCurrent_WIN_JP_ReelGlow = new PhantomSprite();

            pSpriteCurrent_WIN_CenterWin = new PhantomSprite();
        }
        #endregion

        #region additional methods
        /// <summary>
        /// Strings are indexed by jackpot type, so the array must hold at most 6 entries. A shorter
        /// array leaves the remaining pay texts unchanged.
        /// </summary>
        public void SetJackpotPayStrings(string[] jackpotPayStrings)
        {
            for (int id = 0; id < jackpotPayStrings.Length; id++)
            {
                pSprite_WIN_JP_Pays[id].SetText(jackpotPayStrings[id]);
            }
        }

        /// <summary>
        /// iJackpotType must be 0–5. The anticipation sample starts only if it is not already
        /// playing, so a repeated call does not restart it.
        /// </summary>
        public void StartAnticipateJackpot(int iJackpotType)
        {
            bAnticipating = true;

            if (!assetMap_DIR.pSample_Anticipation.IsPlaying())
            {
                assetMap_DIR.pSample_Anticipation.Play();
            }

            // Clearing the queues drops queued actions, such as a fade, from an earlier use before
            // the sprites are shown again at full fade.
            pSprite_ReelAnticipationsBoarder[iJackpotType].ClearActionsQueue();
            pSprite_ReelAnticipationsParticle[iJackpotType].ClearActionsQueue();

            pSpriteCurrent_ReelAnti_Boarder = pSprite_ReelAnticipationsBoarder[iJackpotType];
            pSpriteCurrent_ReelAnti_Particle = pSprite_ReelAnticipationsParticle[iJackpotType];

            pSpriteCurrent_ReelAnti_Boarder.SetFadeLevel(_FLOAT1);
            pSpriteCurrent_ReelAnti_Boarder.StartAnimation();

            pSpriteCurrent_ReelAnti_Particle.SetFadeLevel(_FLOAT1);
            pSpriteCurrent_ReelAnti_Particle.StartAnimation();

            pSprite_WIN_JP_MeterGlow[iJackpotType].ClearActionsQueue();
            pSprite_WIN_JP_ReelGlow[iJackpotType].ClearActionsQueue();

            // Anticipation puts the reel-glow particles in the reel-glow slot. ShowJackpotWon
            // passes the blue glow instead.
            ShowWinstackJackpotsGraphics(iJackpotType, pSprite_WIN_JP_MeterGlow[iJackpotType], pSprite_WIN_JP_ReelGlow[iJackpotType]);
        }

        public void StopAnticipateJackpot()
        {
            assetMap_DIR.pSample_Anticipation.Stop();
            ResetJackpot();
        }

        /// <summary>
        /// The flags are cleared first, so Draw stops drawing on the next frame even before the
        /// slots are swapped to blank sprites.
        /// </summary>
        public void ResetJackpot()
        {
            bAnticipating = false;
            bShowingGraphics = false;

            InitSprites();

            pSpriteCurrent_WIN_CenterWinBack.SetFadeLevel(0.0f);
            SetFadeOnSprites(pSprite_WIN_JP_Pays, 0.0f);

            pSample_Won.Stop();

            // Re-disables the centre-win layers that ShowJackpotWon enables, so a later win shows
            // only the layer for its own type.
            ResetCenterWinAEComp();
        }

        /// <summary>
        /// These layer numbers are the same ids that ShowJackpotWon's switch enables: 1–2 on the
        /// group-1 sprite and 4–6 on the group-2 sprite.
        /// </summary>
        private void ResetCenterWinAEComp()
        {
            pSprite_JP_CenterWin[2].GetAEComp().SetLayerDisabled(6, true);
            pSprite_JP_CenterWin[2].GetAEComp().SetLayerDisabled(5, true);
            pSprite_JP_CenterWin[2].GetAEComp().SetLayerDisabled(4, true);

            pSprite_JP_CenterWin[1].GetAEComp().SetLayerDisabled(2, true);
            pSprite_JP_CenterWin[1].GetAEComp().SetLayerDisabled(1, true);
        }

        /// <summary>
        /// Folds six types into three groups. For example, type 4 gives group 2. Any other value,
        /// negative included, also falls to group 2.
        /// </summary>
        private int GetJackpotGroup(int iJackpotType)
        {
            switch (iJackpotType)
            {
                case 0:
                    return 0;
                case 1:
                case 2:
                    return 1;
                case 3:
                case 4:
                case 5:
                    return 2;
                default:
                    return 2;
            }
        }

        private void ShowWinstackJackpotsGraphics(int iJackpotType, PhantomSprite meterGlowSprite, PhantomSprite reelGlowSprite)
        {
            bShowingGraphics = true;

            // Hides all six pays, then shows every pay in the group. For example, an anticipation
            // of type 2 also reveals pay 1's text.
            SetFadeOnSprites(pSprite_WIN_JP_Pays, 0.0f);

            int iJackpotGroup = GetJackpotGroup(iJackpotType);

            switch (iJackpotGroup)
            {
                case 0:
                    pSprite_WIN_JP_Pays[0].SetFadeLevel(_FLOAT1);
                    break;
                case 1:
                    pSprite_WIN_JP_Pays[1].SetFadeLevel(_FLOAT1);
                    pSprite_WIN_JP_Pays[2].SetFadeLevel(_FLOAT1);
                    break;
                case 2:
                    pSprite_WIN_JP_Pays[3].SetFadeLevel(_FLOAT1);
                    pSprite_WIN_JP_Pays[4].SetFadeLevel(_FLOAT1);
                    pSprite_WIN_JP_Pays[5].SetFadeLevel(_FLOAT1);
                    break;
            }

            pSpriteCurrent_WIN_JP_Back = pSprite_WIN_JP_BackBG[iJackpotGroup];
            pSpriteCurrent_WIN_JP_Reel = pSprite_WIN_JP_ReelBG[iJackpotGroup];
            pSpriteCurrent_WIN_JP_Text = pSprite_WIN_JP_Text[iJackpotGroup];

            // Group 0's reel art has no free-spin layers to toggle.
            if (iJackpotGroup > 0)
            {
                SetLayersForReelBackground(pSpriteCurrent_WIN_JP_Reel, iJackpotGroup);
            }

            pSpriteCurrent_WIN_JP_MeterGlow = meterGlowSprite;
            pSpriteCurrent_WIN_JP_MeterGlow.StartAnimation();

            pSpriteCurrent_WIN_JP_ReelGlow = reelGlowSprite;
            pSpriteCurrent_WIN_JP_ReelGlow.StartAnimation();

            pSpriteCurrent_WIN_JP_Back.SetFadeLevel(_FLOAT1);
            pSpriteCurrent_WIN_JP_Reel.SetFadeLevel(_FLOAT1);
            pSpriteCurrent_WIN_JP_Text.SetFadeLevel(_FLOAT1);

            pSpriteCurrent_WIN_JP_MeterGlow.SetFadeLevel(_FLOAT1);
            pSpriteCurrent_WIN_JP_ReelGlow.SetFadeLevel(_FLOAT1);

            // The background is picked from the flag at the moment the jackpot is shown. Changing
            // DoingFreeSpins afterwards has no effect until the next show.
            pSpriteCurrent_WIN_Background = bDoingFreeSpins ? pSprite_WIN_BackFS : pSprite_WIN_BackBG;
        }

        /// <summary>
        /// The listed layers are enabled during free spins and disabled otherwise: layers 2–3 for
        /// group 1 and layers 3–5 for group 2.
        /// </summary>
        private void SetLayersForReelBackground(PhantomSprite reelSprite, int iJackpotGroupID)
        {
            if (iJackpotGroupID == 1)
            {
                reelSprite.GetAEComp().SetLayerDisabled(2, !bDoingFreeSpins);
                reelSprite.GetAEComp().SetLayerDisabled(3, !bDoingFreeSpins);
            }
            else if (iJackpotGroupID == 2)
            {
                reelSprite.GetAEComp().SetLayerDisabled(3, !bDoingFreeSpins);
                reelSprite.GetAEComp().SetLayerDisabled(4, !bDoingFreeSpins);
                reelSprite.GetAEComp().SetLayerDisabled(5, !bDoingFreeSpins);
            }
        }

        /// <summary>
        /// Returns 3500 ms, the 3000 ms hold plus the 500 ms fade queued below, so the caller knows
        /// how long the win display runs.
        /// </summary>
        public float ShowJackpotWon(int iJackpotType)
        {
            ShowWinstackJackpotsGraphics(iJackpotType, pSprite_WIN_JP_MeterGlow[iJackpotType], pSprite_WIN_JP_BlueGlow[iJackpotType]);
            assetMap_DIR.pSample_Anticipation.Stop();

            // Two sounds are played: a per-group jackpot sample, then the major sample for type 0
            // or the mini/minor sample for any other type.
            assetMap_DIR.pSample_JackpotWon[GetJackpotGroup(iJackpotType)].Play();
            pSample_Won = (iJackpotType == 0) ? assetMap_DIR.pSample_Rio_Major : assetMap_DIR.pSample_Rio_Mini_Minor;
            pSample_Won.Play();

            pSpriteCurrent_WIN_CenterWin = pSprite_JP_CenterWin[GetJackpotGroup(iJackpotType)];

            pSample_Won.Play();

            // Maps the type to the centre-win layer to enable: 1→2 and 2→1 on the group-1 sprite,
            // 3→6, 4→5 and 5→4 on the group-2 sprite. Type 0 keeps id -1, so the id > 0 check
            // enables nothing.
            int id = -1;
            switch (iJackpotType)
            {
                case 0:
                    break;
                case 1:
                    id = 2;
                    break;
                case 2:
                    id = 1;
                    break;
                case 3:
                    id = 6;
                    break;
                case 4:
                    id = 5;
                    break;
                case 5:
                    id = 4;
                    break;
            }

            if (id > 0)
            {
                pSpriteCurrent_WIN_CenterWin.GetAEComp().SetLayerDisabled(id, false);
            }

            pSpriteCurrent_WIN_CenterWin.SetFadeLevel(_FLOAT1);
            pSpriteCurrent_WIN_CenterWin.StartAnimation();

            pSpriteCurrent_WIN_CenterWinBack.SetFadeLevel(_FLOAT1);
            pSpriteCurrent_WIN_CenterWinBack.StartAnimation();

            // The fade is queued 3000 ms from now and runs from 1 to 0, with 500 as its length.
            // For example, at 10000 ms it starts at 13000, which matches the 3500 returned.
            float time = PhantomUtil.PhantomGetTimeMS();
            time += 3000.0f;

            pSpriteCurrent_WIN_CenterWin.QueueFade(time, 1.0f, 0.0f, 500.0f);
            pSpriteCurrent_WIN_CenterWinBack.QueueFade(time, 1.0f, 0.0f, 500.0f);

            return 3500.0f;
        }

        /// <summary>
        /// Sprites are drawn back to front, so later ones cover earlier ones. Each sprite updates
        /// right before it draws, so nothing advances while bShowingGraphics is false. Blank slots
        /// are drawn as well.
        /// </summary>
        public void Draw()
        {
            if (bShowingGraphics)
            {
                pSpriteCurrent_ReelAnti_Boarder.Update();
                pSpriteCurrent_ReelAnti_Boarder.Draw();

                pSpriteCurrent_ReelAnti_Particle.Update();
                pSpriteCurrent_ReelAnti_Particle.Draw();

                pSpriteCurrent_WIN_Background.Update();
                pSpriteCurrent_WIN_Background.Draw();

                pSpriteCurrent_WIN_JP_Reel.Update();
                pSpriteCurrent_WIN_JP_Reel.Draw();

                pSpriteCurrent_WIN_JP_ReelGlow.Update();
                pSpriteCurrent_WIN_JP_ReelGlow.Draw();

                pSpriteCurrent_WIN_JP_Back.Update();
                pSpriteCurrent_WIN_JP_Back.Draw();

                pSpriteCurrent_WIN_JP_MeterGlow.Update();
                pSpriteCurrent_WIN_JP_MeterGlow.Draw();

                pSpriteCurrent_WIN_JP_Text.Update();
                pSpriteCurrent_WIN_JP_Text.Draw();

                pSpriteCurrent_WIN_CenterWinBack.Update();
                pSpriteCurrent_WIN_CenterWinBack.Draw();

                pSpriteCurrent_WIN_CenterWin.Update();
                pSpriteCurrent_WIN_CenterWin.Draw();

                // All six pays are drawn every frame. Only those the group switch set to fade 1
                // appear.
                DrawSprites(pSprite_WIN_JP_Pays);

                pSample_Won.Update();
            }
        }

        /// <summary>
        /// Updates and then draws every sprite in the array, in index order.
        /// </summary>
        private void DrawSprites(PhantomSprite[] spriteArray)
        {
            for (int i = 0; i < spriteArray.Length; i++)
            {
                spriteArray[i].Update();
                spriteArray[i].Draw();
            }
        }

        /// <summary>
        /// Sets one fade level on every sprite in the array, for example 0 to hide all the pay
        /// texts.
        /// </summary>
        private void SetFadeOnSprites(PhantomSprite[] spriteArray, float fadeLevel)
        {
            for (int i = 0; i < spriteArray.Length; i++)
            {
                spriteArray[i].SetFadeLevel(fadeLevel);
            }
        }
        #endregion
    }
}
