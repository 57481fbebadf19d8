/*
 * Builds and runs one five-reel-set slot game on top of HydraSuperMultiPayHDSlotGame. It builds
 * three 18-entry symbol lists, binds them with per-set reel probabilities from AppaloosaMathModel
 * to five reel sets, and creates the particle, tile-map and text sprites for win highlights and
 * free-spin celebrations. The Init overrides depend on one another: assetMap_Appaloosa is assigned
 * only in InitAssetBundles and read by almost every later step, mathModel from InitMathModel is
 * read by InitSymbolLists and InitReelSets, and InitPhantomSprites reads reel-set geometry, so it
 * needs the reel sets to exist. Each shown winning line restarts per-set highlights, which
 * ResetWinningParticles clears again on spin reset, skill stop, calibration and paychart opening.
 * The free-spin states queue timed sprite actions and advance through CheckPayoutStatus once
 * pSprite_DummyTimer has finished its queued actions.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPayHD.Appaloosa {
  using System.Collections.Generic;
  using Unity.IL2CPP.CompilerServices;
  using UnityEngine;

  //Appaloosa - J = Mega Rewards model
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class AppaloosaSlotGame : HydraSuperMultiPayHDSlotGame {
    //Symbols
    HydraSymbol[]   pSymbols_Main = new HydraSymbol[18];
    /// <summary>
    /// Each array holds one HydraSymbol per index 0 to 17, filled in InitSymbolLists; InitReelSets
    /// binds pSymbols_Main to reel set 0, pSymbols_Small to sets 2, 3 and 4, and pSymbols_Free to
    /// set 1, the set used during free spins.
    /// </summary>
    HydraSymbol[]   pSymbols_Small = new HydraSymbol[18];
    HydraSymbol[]   pSymbols_Free = new HydraSymbol[18];

    //Infotext
    HydraInfotext   pInfoText_Base = new HydraInfotext(0, 3);
    /// <summary>
    /// The base infotext starts enabled and the free-spin one disabled; both are updated and drawn
    /// on every render pass, and their Show delegates pick a tile only in their own mode, so the
    /// one not matching IsDoingFreeSpins keeps its last tile.
    /// </summary>
    HydraInfotext   pInfoText_Free = new HydraInfotext(0, 3);

    //Winning Particles (Effects)
    PhantomSprite[][][]    pSprites_SetPayboxes;
    /// <summary>
    /// Indexed [reel set][reel]: one cowboy and one sheriff particle per reel of each of the five
    /// sets, placed over a tall symbol only for set 0 wins. The paybox array above is indexed
    /// [set][reel][row], and only rows 1 to 3 are created, so element 0 of each innermost array
    /// stays null.
    /// </summary>
    PhantomSprite[][] pSprites_CowboyPays = new PhantomSprite[5][];
    PhantomSprite[][] pSprites_SheriffPays = new PhantomSprite[5][];
    /// <summary>
    /// Used for both entering and leaving free spins; each use makes it visible, starts it, and
    /// queues it hidden again after its full animation duration.
    /// </summary>
    PhantomSprite pSprite_FSTransition = new PhantomSprite();
    PhantomSprite pSprite_IntroInfotext = new PhantomSprite();
    /// <summary>
    /// Shows the free spins awarded in InitFSTransIn and the retrigger count in InitFSRetrigger; it
    /// starts at fade 0 and is faded in and out around each.
    /// </summary>
    PhantomSprite pSprite_TransitionFont = new PhantomSprite();
    /// <summary>
    /// The tally particle and pSprite_TallyFont together show the free-spin win total in
    /// InitFSTallyBonus.
    /// </summary>
    PhantomSprite pSprite_Tally = new PhantomSprite();
    PhantomSprite pSprite_TallyFont = new PhantomSprite();
    /// <summary>
    /// Tile map whose tile is chosen as the number of sets that triggered the bonus minus one.
    /// </summary>
    PhantomSprite pSprite_NumSets = new PhantomSprite();
    
    /// <summary>
    /// Assigned in InitAssetBundles; every later reference to it assumes that call has already run.
    /// </summary>
    AppaloosaAssetMap assetMap_Appaloosa;
    
    public AppaloosaSlotGame() : base() {
    }
      
    public override void Awake(){
      base.Awake();
      
  	  // Assigned after base.Awake returns, so this value is the one in force whatever base.Awake
  	  // set.
  	  UsePhantomSpriteMeshRenderablePixelHack = true;	
    }    
    
    //==================================================================================================
    //PERSISTECE
    //==================================================================================================

    public override bool CollectablesEnabled() { return true; }

    /// <summary>
    /// Registers collectable settings for each of the five reel sets; set 1, the free-spin set, is
    /// the only one given the second mask value.
    /// </summary>
    protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo) {
      base.SetupCollectablesInfo(collectableInfo);

      int allIsActive = 15; // 15 = 1111
      int topBonusExclusive = 92; // 92 = 1011100

      collectableInfo.SetReelSetInfo(0, allIsActive);
      collectableInfo.SetReelSetInfo(2, allIsActive);
      collectableInfo.SetReelSetInfo(3, allIsActive);
      collectableInfo.SetReelSetInfo(4, allIsActive);
      collectableInfo.SetReelSetInfo(1, allIsActive, topBonusExclusive);


      // Reel filters go only to sets 4, 3 and 2, each getting the same value on all five reels, so
      // 15 filters in all; sets 0 and 1 get none.
      int[] sets = new[] {4, 3, 2};

      for (int i = 0; i < sets.Length; i++) {
        for (int j = 0; j < 5; j++) {
          pSlotCollectablesManager.filterTableController.ReelFilterAdd(
              sets[i],
              j,
              63);
        }
      }


    }

    //==================================================================================================
    //CHEATS CODE
    //==================================================================================================

    
    override protected void TriggerCheatBonusSymbols(ButtonEvent e){
      // For every active reel set, each reel is given a random stop that lands symbol type 1, one
      // of the types 0 to 7 that InitSymbolLists marks as bonus symbols. The reel is moved there
      // and the stop recorded, then the whole table goes to CheatAllReels and SetReelsToCheat arms
      // the next spin; inactive sets are left alone.
      int iSetID = 0,
        iReelID = 0;
      int[][] iReelStops;
      
      
      for (iSetID=0; iSetID < CONST_NUM_REEL_SETS; iSetID++){
        HydraReelSet pSet = (HydraReelSet)pListReelSets.At(iSetID);
                
        if (pSet.GetIsActive()){
          // One inner array per reel, each holding a single stop, which is the jagged shape
          // CheatAllReels receives.
          iReelStops = new int[pSet.GetNumberOfReels()][];

          for (iReelID=0; iReelID < pSet.GetNumberOfReels(); iReelID++){
            iReelStops[iReelID] = new int[1];
            iReelStops[iReelID][0] = pSet.GetReel(iReelID).GetRandomReelStopForDesiredLandingSymbol(1);
            pSet.GetReel(iReelID).SetReelPosition(iReelStops[iReelID][0]);
          }
            
          pSet.CheatAllReels(iReelStops);
          pSet.SetReelsToCheat();
        }
      }
    }

    override protected void TriggerCheatTransferSymbols(ButtonEvent e){
      // Unlike the bonus cheat, only reel set 0 is forced onto symbol type 1, which
      // IsTransferrableSymbol accepts; every other active set gets an ordinary random stop per
      // reel.
      int iSetID = 0,
        iReelID = 0;
      int[][] iReelStops;
      
      for (iSetID=0; iSetID < CONST_NUM_REEL_SETS; iSetID++){
        HydraReelSet pSet = (HydraReelSet)pListReelSets.At(iSetID);
        
        if (pSet.GetIsActive()){
          iReelStops = new int[pSet.GetNumberOfReels()][];

          for (iReelID=0; iReelID < pSet.GetNumberOfReels(); iReelID++){
            iReelStops[iReelID] = new int[1];
            if (iSetID == 0){
              iReelStops[iReelID][0] = pSet.GetReel(iReelID).GetRandomReelStopForDesiredLandingSymbol(1);
            }
            else{
              iReelStops[iReelID][0] = pSet.GetReel(iReelID).GetRandomReelStop();
            }
            pSet.GetReel(iReelID).SetReelPosition(iReelStops[iReelID][0]);
          }
            
          pSet.CheatAllReels(iReelStops);
          pSet.SetReelsToCheat();
        }
      }
    }

    override protected void TriggerCheatTransferAndBonusSymbols(ButtonEvent e){
      // Same layout as the transfer cheat: set 0 is forced and other active sets get random stops.
      int iSetID = 0,
        iReelID = 0;
      int[][] iReelStops;
      bool bIsEvenReelID = false;
      
      for (iSetID=0; iSetID < CONST_NUM_REEL_SETS; iSetID++){
        HydraReelSet pSet = (HydraReelSet)pListReelSets.At(iSetID);
        
        if (pSet.GetIsActive()){
          iReelStops = new int[pSet.GetNumberOfReels()][];

          for (iReelID=0; iReelID < pSet.GetNumberOfReels(); iReelID++){
            bIsEvenReelID = ((iReelID % 2) == 0);
            iReelStops[iReelID] = new int[1];
            if (iSetID == 0){
              // Both branches of the conditional give 1, so every reel of set 0 lands symbol type
              // 1 whether its index is even or odd.
              iReelStops[iReelID][0] = pSet.GetReel(iReelID).GetRandomReelStopForDesiredLandingSymbol(bIsEvenReelID?1:1);
            }
            else{
              iReelStops[iReelID][0] = pSet.GetReel(iReelID).GetRandomReelStop();
            }
            pSet.GetReel(iReelID).SetReelPosition(iReelStops[iReelID][0]);
          }
            
          pSet.CheatAllReels(iReelStops);
          pSet.SetReelsToCheat();
        }
      }
    }

    override protected bool IsTransferrableSymbol(int iSymbolType) {
      // True only for symbol types 1, 2, 3, 5, 6 and 7; for example type 4 or type 0 returns
      // false, as does any type from 8 to 17.
      if(
        iSymbolType == 1 // JJJ
        || iSymbolType == 2 // QQQ
        || iSymbolType == 3 // KKK
        || iSymbolType == 5 // JON
        || iSymbolType == 6 // QMA
        || iSymbolType == 7 // KSU
      ){
        return true;
      }

      return false;

    }
    
    //==================================================================================================
    //SLOT EVENT HANDLERS
    //==================================================================================================

    override protected void HandleShowWinningLine(SlotEvent e) {
      // The base handler runs first, then every highlight is cleared so that only the newly shown
      // line's effects remain, and each reel set is offered the new line.
      base.HandleShowWinningLine(e);

      ResetWinningParticles();

      int i = 0;

      for (i = 0; i < CONST_NUM_REEL_SETS; i++) {
        SetWinningParticlesForSet(i, e as SlotEventShowWinningLine); 
      }
    }
    
    // Properly reset the paybox arrays
    private void ResetWinningParticles() {    
      // Stops the cowboy and sheriff particles and hides every paybox sprite by resetting its
      // tile, dropping its queued actions and setting fade to zero.
      int i = 0,
          j = 0,
          k = 0;
      
      float fTime = 0.0f;
      
      for( i=0; i < CONST_NUM_REEL_SETS; i++ ) {
        for( j=0; j < CONST_NUM_REELS; j++ ) {
          pSprites_CowboyPays[i][j ].QueueKillParticles(fTime);
          pSprites_CowboyPays[i][j].QueueStopAnimation(fTime);
          pSprites_SheriffPays[i][j].QueueKillParticles(fTime);
          pSprites_SheriffPays[i][j].QueueStopAnimation(fTime);
          // Starts at 1 because InitPhantomSprites creates only rows 1 to 3; element 0 is null.
          for( k=1; k < 4; k++ ) {
            pSprites_SetPayboxes[i][j][k].SetCurrentTile(0);
            // Dropping the queue also drops any fade still pending from SetWinningParticlesForSet,
            // so it cannot hide a highlight started later.
            pSprites_SetPayboxes[i][j][k].ClearActionsQueue();
            pSprites_SetPayboxes[i][j][k].SetFadeLevel(0.0f);
          }
        }
      }
    }
    
    private void SetWinningParticlesForSet( int iSet, SlotEventShowWinningLine myEvent ) {   
      // Only the free-spin set 1 is highlighted during free spins, and only the other sets in the
      // base game; for example, with IsDoingFreeSpins false and iSet 1 nothing happens.
      if( (IsDoingFreeSpins == true && iSet == 1) || (IsDoingFreeSpins == false && iSet != 1) ) {
        float fDelayTime = PhantomUtil.PhantomGetTimeMS();
        int iPaytableIndex = 0;

        int iCurrentWinningLineIndex = GetReelSet(iSet).GetCurrentWinningLineIndex();

        // Returns without effects when no line is current (index -1), there is no line list, or
        // the index is past its end.
        if (iCurrentWinningLineIndex == -1 || GetReelSet(iSet).GetCurrentWinningLines() == null || GetReelSet(iSet).GetCurrentWinningLines().Size() <= iCurrentWinningLineIndex) {
          return;
        }

        if (GetReelSet(iSet).GetCurrentWinningLines().At(iCurrentWinningLineIndex) == null) {
          return;
        }

        // Lines of type SPECIFIC_SYMBOLS get no paybox or tall-symbol effects.
        if (GetReelSet(iSet).GetCurrentWinningLines().At(iCurrentWinningLineIndex).winningLineType == HydraWinningLine.WinningLineTypes.SPECIFIC_SYMBOLS) {
          return;
        }
        
        {
          // paylineShape[reel] is the row the payline crosses on that reel; it selects both the
          // symbol checked below and which of the three paybox rows lights up.
          int[] paylineShape =
              GetReelSet(iSet).GetPaylineShape(GetReelSet(iSet).GetCurrentWinningLines().At(iCurrentWinningLineIndex).paylineIndex); 
          int winningSymbolCount = GetReelSet(iSet).GetCurrentWinningLines().At(iCurrentWinningLineIndex).winningSymbolCount;

          // Walks the leftmost winningSymbolCount reels; a three-symbol win lights reels 0, 1 and
          // 2.
          for (iPaytableIndex = 0; iPaytableIndex < winningSymbolCount; iPaytableIndex++) {
            // Tall-symbol particles are placed only on reel set 0, the set built from
            // pSymbols_Main.
            if (iSet == 0) {
              // Sheriff effect: row 1 shows type 5 and the payline's symbol on this reel is 5, 6
              // or 7; for example a reel with 5 on row 1 and 6 on the payline row qualifies. The
              // cowboy test below does the same with types 1 to 3.
              if (
                TallSymbolOnReelFully(iSet, iPaytableIndex, 5) //exists
                && GetReelSet(iSet).GetSymbolImageIndex(iPaytableIndex, paylineShape[iPaytableIndex]) >= 5
                && GetReelSet(iSet).GetSymbolImageIndex(iPaytableIndex, paylineShape[iPaytableIndex]) <= 7
              ) {
                pSprites_SheriffPays[iSet][iPaytableIndex].SetMidPosition(GetMidPositionForTallSymbolOnReel(iSet, iPaytableIndex, 5, 7));
                pSprites_SheriffPays[iSet][iPaytableIndex].QueueStartAnimation(fDelayTime);
              }

              if (
                TallSymbolOnReelFully(iSet, iPaytableIndex, 1) //exists
                && GetReelSet(iSet).GetSymbolImageIndex(iPaytableIndex, paylineShape[iPaytableIndex]) >= 1
                && GetReelSet(iSet).GetSymbolImageIndex(iPaytableIndex, paylineShape[iPaytableIndex]) <= 3
              ) {
                pSprites_CowboyPays[iSet][iPaytableIndex].SetMidPosition(GetMidPositionForTallSymbolOnReel(iSet, iPaytableIndex, 1, 3));
                pSprites_CowboyPays[iSet][iPaytableIndex].QueueStartAnimation(fDelayTime);
              }
            }

            // The paybox on the payline row is shown at full fade, animated from the same start
            // time as the particles, and queued to fade from 1 to 0 at 2000 ms after that start.
            PhantomSprite phSprite = pSprites_SetPayboxes[iSet][iPaytableIndex][paylineShape[iPaytableIndex]];
            phSprite.SetFadeLevel(1.0f);
            phSprite.QueueStartAnimation(fDelayTime);
            phSprite.QueueFade(fDelayTime + 2000.0f, 1.0f, 0.0f, 0.0f);
          }
        }
      }
    }

    // Tell us if that reel has the given tall symbol starting on the top visible row
    private bool TallSymbolOnReelFully(int iSet, int iReel, int iTopSym) {
      // Called with 5 and 1, the first piece of each tall group, so a tall symbol that begins
      // above row 1 fails here, since row 1 then shows a later piece such as 6.
      return GetReelSet(iSet).GetSymbolImageIndex(iReel, 1) == iTopSym;
    }
    
    // We need to accommodate for the fact we are looking at the payline - the payline is an indication of
    // bottom, middle, or top row, not the currently made up win, that is, the payline has *camouflage*
    // as indicated by wild wins swallowing them up into a lower symbol
    private PhantomPoint GetMidPositionForTallSymbolOnReel(int iSet, int iReel, int iTopSym, int iBotSym) {
      // Finds the topmost and bottommost of rows 1 to 3 holding a piece in [iTopSym, iBotSym],
      // then returns the mid position of the centre row of a three-row span. If the span reaches
      // row 3 it is taken to start at the upper row, so upper 1, 2 or 3 gives row 2, 3 or 4.
      // Otherwise it is taken to end at the lower row, so lower 1 or 2 gives row 0 or 1. If no row
      // matches, both stay 0 and a new PhantomPoint is returned.
      int iUpperPosition = 0;
      int iLowerPosition = 0;
      int i = 0;
      PhantomPoint pPoint = new PhantomPoint();
      
      // Scans top to bottom for the first matching row.
      for (i = 1; i < 4; i++) {
        if (GetReelSet(iSet).GetSymbolImageIndex(iReel, i) >= iTopSym && GetReelSet(iSet).GetSymbolImageIndex(iReel, i) <= iBotSym) {
          iUpperPosition = i;
          break;
        }
      }
      
      // Scans bottom to top for the last matching row.
      for (i = 3; i > 0; i--) {
        if (GetReelSet(iSet).GetSymbolImageIndex(iReel, i) >= iTopSym && GetReelSet(iSet).GetSymbolImageIndex(iReel, i) <= iBotSym) {
          iLowerPosition = i;
          break;
        }
      }
      
      if (iLowerPosition == 3) {
        switch (iUpperPosition) {
          case 1:
            pPoint = GetReelSet(iSet).GetSymbolMidPosition(iReel, 2);
          break;
          case 2:
            pPoint = GetReelSet(iSet).GetSymbolMidPosition(iReel, 3);
          break;
          case 3:
            pPoint = GetReelSet(iSet).GetSymbolMidPosition(iReel, 4);
          break;
        }
      }
      else {
        switch (iLowerPosition) {
          case 1:
            pPoint = GetReelSet(iSet).GetSymbolMidPosition(iReel, 0);
          break;
          case 2:
            pPoint = GetReelSet(iSet).GetSymbolMidPosition(iReel, 1);
          break;
          //this will never happen, so there is no case 3:
        }
      }
      
      return pPoint;
    }
    
    //==================================================================================================
    //INITIALIZATION ORGANIZATION
    //==================================================================================================
    
    override public void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
      base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            
      // Dictionary indexing throws KeyNotFoundException if the loaded bundles have no
      // "Appaloosa.unity3d" entry.
      assetMap_Appaloosa = new AppaloosaAssetMap(pLoadedBundles["Appaloosa.unity3d"], stageWidth, stageHeight);
    }
    
    override protected void InitCheatWindow() {
      base.InitCheatWindow();
      // The free-spin cheat is given freshly generated stops here and again in
      // ResetSpinBasedVariables every spin; generating them reads pListReelSets, so the reel sets
      // must exist by now.
      pCheatWindow.ActivateFreeSpinCheat( GenerateRandomFreeSpinStops() );
    }
    
    override public void InitPreAssetVariables() {
      base.InitPreAssetVariables();
    }
    
    override public void InitMathModel() {
      base.InitMathModel();
      
      // Replaces whatever base.InitMathModel created; the casts to AppaloosaMathModel in
      // InitSymbolLists and InitReelSets depend on this type.
      mathModel = new AppaloosaMathModel();
      mathModel.SetMathLoader(assetMap_Appaloosa.ml_Appaloosa);
      mathModel.InitMathVars();
    }
    
    override public void InitPhantomTextures() {
      base.InitPhantomTextures();
      reelPlateDrawable 		= assetMap_Appaloosa.pTexture_BaseReelPlate;
      freeSpinReelPlateDrawable 	= assetMap_Appaloosa.pTexture_FSReelPlate;
    }
    
    override public void InitPhantomSprites() {
      base.InitPhantomSprites();

      int i = 0,
          j = 0,
          k = 0;
      // Ratio of a set 2 symbol width to a set 0 symbol width; for example widths of 100 and 150
      // give about 0.667, applied below to the cowboy and sheriff particles of sets 2 and up.
      float fScale = (GetReelSet(2).GetReel(0).GetReelSymbol(1).GetSymbolWidth() / (float)GetReelSet(0).GetReel(0).GetReelSymbol(1).GetSymbolWidth());
      
      pSprites_SetPayboxes = new PhantomSprite[5][][];
      
      for (k = 0; k < CONST_NUM_REEL_SETS; k++) {
        pSprites_CowboyPays[k] = new PhantomSprite[5];
        pSprites_SheriffPays[k] = new PhantomSprite[5];

        pSprites_SetPayboxes[k] = new PhantomSprite[5][];
        for (j = 0; j < 5; j++) {
          pSprites_CowboyPays[k][j] = new PhantomSprite();
          // Each cowboy and sheriff sprite gets its own clone of the particle asset, while the
          // paybox sprites below use their asset entries directly.
          pSprites_CowboyPays[k][j].CreateFromParticleSystem(assetMap_Appaloosa.pPart_Cowboy.Clone() );
          pSprites_SheriffPays[k][j] = new PhantomSprite();
          pSprites_SheriffPays[k][j].CreateFromParticleSystem(assetMap_Appaloosa.pPart_Sheriff.Clone() );
          
          // Sets 0 and 1 keep their unscaled particles; only sets 2, 3 and 4 are shrunk by fScale.
          if (k >= 2) {
            pSprites_CowboyPays[k][j].SetScale(fScale);
            pSprites_SheriffPays[k][j].SetScale(fScale);
          }

          pSprites_SetPayboxes[k][j] = new PhantomSprite[4];
          for (i = 1; i < 4; i++) {
            pSprites_SetPayboxes[k][j][i] = new PhantomSprite();
            pSprites_SetPayboxes[k][j][i].CreateFromParticleSystem(assetMap_Appaloosa.pParts_PayboxAnim[k][j][i]);
            // Each paybox sits on the middle of row i of reel j in set k, so set k's geometry must
            // already be built.
            pSprites_SetPayboxes[k][j][i].SetMidPosition(GetReelSet(k).GetSymbolMidPosition(j, i));
            pSprites_SetPayboxes[k][j][i].SetFadeLevel(0.0f);
            // Scale is set k's symbol width over set 1's; set 1 itself therefore gets 1.0, and a
            // set with narrower symbols gets less.
            pSprites_SetPayboxes[k][j][i].SetScale(GetReelSet(k).GetReel(0).GetReelSymbol(1).GetSymbolWidth() / (float)GetReelSet(1).GetReel(0).GetReelSymbol(1).GetSymbolWidth());
          }
        }
      }

      pSprite_FSTransition.CreateFromAnimatingAEComposition(assetMap_Appaloosa.ae_FSTransition);
      pSprite_FSTransition.SetMidPosition(pPoint_WorldMid);
      pSprite_FSTransition.SetVisible(false);
      
      pSprite_IntroInfotext.CreateFromParticleSystem(assetMap_Appaloosa.pPart_IntroInfotext);
      pSprite_IntroInfotext.SetMidPosition(pPoint_WorldMid);
      
      // The placeholder text is replaced by SetText before the sprite is faded in.
      pSprite_TransitionFont.CreateFromText("100", assetMap_Appaloosa.pFont_FSNumber);
      pSprite_TransitionFont.SetMidPosition(new PhantomPoint(0.5f, 0.25f));
      pSprite_TransitionFont.SetFadeLevel(0.0f);
      
      pSprite_Tally.CreateFromParticleSystem(assetMap_Appaloosa.pPart_Tally);
      pSprite_Tally.SetMidPosition(pPoint_WorldMid);
      
      // Filled with the win total in InitFSTallyBonus; the draw width limit of 0.55 bounds how
      // wide the formatted amount may be drawn.
      pSprite_TallyFont.CreateFromText("", assetMap_Appaloosa.pFont_FSNumber);
      pSprite_TallyFont.SetMidPosition(pPoint_WorldMid);
      pSprite_TallyFont.SetFadeLevel(0.0f);
      pSprite_TallyFont.SetDrawWithinWidth(0.55f);
      
      pSprite_NumSets.CreateFromTileMap(assetMap_Appaloosa.pTilemap_NumActivatedSets);
      pSprite_NumSets.SetMidPosition(assetMap_Appaloosa.cl_Appaloosa.GetMidPoint(53));
      pSprite_NumSets.SetFadeLevel(0.0f);
      pSprite_NumSets.SetScale(0.7f);
            
      pSprite_ClickToContinue.SetMidPosition(new PhantomPoint(0.5f, 0.75f));
    }
    
    override public void InitPaycharts() {
      int i = 0;
      int	j = 0;
      
      // No base call: a new paychart is built here from this game's help textures alone.
      m_pPaychartObject = new HydraPaychart();
      m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
      
      m_pPaychartObject.SetPaychartOpenSound( assetMap_HydraBase.pSample_help );
      
      // One page per entry of pTextures_HelpPagePieces, each on the base reel plate, with its
      // pieces placed by GetPagePieceRect.
      for (i = 0; i < assetMap_Appaloosa.pTextures_HelpPagePieces.Length; i++) {
        m_pPaychartObject.AddPaychartPage(assetMap_Appaloosa.pTexture_BaseReelPlate);
        for (j = 0; j < assetMap_Appaloosa.pTextures_HelpPagePieces[i].Length; j++) {
          m_pPaychartObject.AddElementTexture(assetMap_Appaloosa.pTextures_HelpPagePieces[i][j], GetPagePieceRect(i, j), i, false, 1);
        }
        // Pages 1 and 2 also show page 0's first piece, and page 5 shows page 4's first piece, at
        // those pieces' own rects.
        if (i == 1 || i == 2) {
          m_pPaychartObject.AddElementTexture(assetMap_Appaloosa.pTextures_HelpPagePieces[0][0], GetPagePieceRect(0, 0), i, false, 1);
        }
        if (i == 5) {
          m_pPaychartObject.AddElementTexture(assetMap_Appaloosa.pTextures_HelpPagePieces[4][0], GetPagePieceRect(4, 0), i, false, 1);
        }
      }
      
      // The background and the shared pieces are each added once, with page 0 and the true flag;
      // the shared pieces take layout rects 51, 52 and up.
      m_pPaychartObject.AddElementTexture(assetMap_Appaloosa.pTexture_HelpBKG, assetMap_Appaloosa.cl_Appaloosa.GetRect(6), 0, true, 0);
      for (j = 0; j < assetMap_Appaloosa.pTextures_HelpPagePiecesForAllPages.Length; j++) {
        m_pPaychartObject.AddElementTexture(assetMap_Appaloosa.pTextures_HelpPagePiecesForAllPages[j], assetMap_Appaloosa.cl_Appaloosa.GetRect(51 + j), 0, true, 1);
      }
    }
    
    private PhantomRect GetPagePieceRect(int iPage, int iPiece) {
      // Layout rect index is the page's start number minus the piece index, so pieces count
      // downward; page 1 piece 2 gives 18 - 2 = 16. Only pages 0 to 6 have a start number.
      int[] aiStartNums = { 12, 18, 26, 35, 39, 44, 50 };
      return assetMap_Appaloosa.cl_Appaloosa.GetRect(aiStartNums[iPage] - iPiece);
    }
    
    override public void InitCelebrations() {
      base.InitCelebrations();
      
      // Free spins loop this game's music, and SetFreeSpinMusicFadeInDuration gives it a
      // one-second fade-in.
      pSlotCelebrationManager.InitFreeSpinSamples( assetMap_Appaloosa.pSample_Appaloosa_Music_Loop, null, null );
      pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(HydraSlotCelebrations.CONST_FLOAT_ONE_SECOND);
    }
    
    override public HydraSlotCelebrations GetNewSlotCelebrationsInstance() {
      return new AppaloosaSlotCelebrations(this.ShowAsCash, assetMap_SMP);
    }
    
    override public void InitPostAssetVariables() {
      base.InitPostAssetVariables();
    }
    
    override protected void InitSymbolLists() {
      base.InitSymbolLists();

      int i = 0,
          j = 0;
      
      // Builds three variants of every symbol index from the main, small and free animations,
      // sized by layout rects 39, 38 and 6, all three given the same pays from the math model.
      for (i = 0; i < 18; i++) {
        HydraSymbol pSymbol1 = null;
        HydraSymbol pSymbol2 = null;
        HydraSymbol pSymbol3 = null;

        PhantomRect rect = assetMap_SMP.cl_SuperMultiPayHD.GetRect(39);
        pSymbol1 = new HydraSymbol(i, assetMap_Appaloosa.pAnim_Main[i], rect.w, rect.h);
        pSymbol1.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
        pSymbols_Main[i] = pSymbol1;
        rect = assetMap_SMP.cl_SuperMultiPayHD.GetRect(38);
        pSymbol2 = new HydraSymbol(i, assetMap_Appaloosa.pAnim_Small[i], rect.w, rect.h);
        pSymbol2.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
        pSymbols_Small[i] = pSymbol2;
        rect = assetMap_SMP.cl_SuperMultiPayHD.GetRect(6);
        pSymbol3 = new HydraSymbol(i, assetMap_Appaloosa.pAnim_Free[i], rect.w, rect.h);
        pSymbol3.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
        pSymbols_Free[i] = pSymbol3;
      }
      
      // Only indices 0 to 7 get extra rules; 8 to 17 keep only their pays. Each of 0 to 7 counts
      // every index 0 to 7 as an any-pay match, and its tall pieces are the four indices of its
      // own group, 0 to 3 or 4 to 7; for example symbol 2 gets any-pay 0 to 7 and tall pieces 0,
      // 1, 2, 3. All of them are bonus symbols, take the mixed pay from GetWildMixedPay and use
      // symbol 0's pays as the wild-only pay.
      for (i = 0; i < 18; i++) {
        if (i >= 0 && i <= 7) {
          for (j = 0; j <= 7; j++) {
            pSymbols_Main[i].AddAnyPaySymbol(pSymbols_Main[j].GetIndex() );
            pSymbols_Small[i].AddAnyPaySymbol(pSymbols_Small[j].GetIndex() );
            pSymbols_Free[i].AddAnyPaySymbol(pSymbols_Free[j].GetIndex() );
            if ( (i >= 0 && i <= 3 && j >= 0 && j <= 3) || (i >= 4 && i <= 7 && j >= 4 && j <= 7) ) {
              pSymbols_Main[i].AddTallSymbolPiece(j);
              pSymbols_Small[i].AddTallSymbolPiece(j);
              pSymbols_Free[i].AddTallSymbolPiece(j);
            }
          }
          
          pSymbols_Main[i].SetAnySymbolPay(((AppaloosaMathModel)mathModel).GetWildMixedPay());
          pSymbols_Main[i].SetWildOnlySymbolPay(mathModel.GetHydraSymbolPays(0));
          pSymbols_Main[i].SetIsBonusSymbol(true);
          pSymbols_Main[i].SetWildBehavior(true, false);
          pSymbols_Main[i].SetIsAdjustable(false);
          pSymbols_Small[i].SetAnySymbolPay(((AppaloosaMathModel)mathModel).GetWildMixedPay());
          pSymbols_Small[i].SetWildOnlySymbolPay(mathModel.GetHydraSymbolPays(0));
          pSymbols_Small[i].SetIsBonusSymbol(true);
          pSymbols_Small[i].SetWildBehavior(true, false);
          pSymbols_Small[i].SetIsAdjustable(false);
          pSymbols_Free[i].SetAnySymbolPay(((AppaloosaMathModel)mathModel).GetWildMixedPay());
          pSymbols_Free[i].SetWildOnlySymbolPay(mathModel.GetHydraSymbolPays(0));
          pSymbols_Free[i].SetIsBonusSymbol(true);
          pSymbols_Free[i].SetWildBehavior(true, false);
          pSymbols_Free[i].SetIsAdjustable(false);
        }
      }
    }

    override protected void InitReelSets() {
      base.InitReelSets();
      int iSet = 0;

      // 01
      iSet = 0;
      // All five sets share the bet per line and the payline shapes and colours; only the symbol
      // list and the reel probabilities, looked up by set index, differ.
      InitReelSet(iSet, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((AppaloosaMathModel)mathModel).GetReelProbsForSet(iSet) );
      
      // Free Spin
      iSet = 1;
      InitReelSet(iSet, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((AppaloosaMathModel)mathModel).GetReelProbsForSet(iSet) );

      // 23
      iSet = 2;
      InitReelSet(iSet, m_iBetPerLine, pSymbols_Small, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((AppaloosaMathModel)mathModel).GetReelProbsForSet(iSet) );
      
      // 123
      iSet = 3;
      InitReelSet(iSet, m_iBetPerLine, pSymbols_Small, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((AppaloosaMathModel)mathModel).GetReelProbsForSet(iSet) );
      
      // 1234
      iSet = 4;
      InitReelSet(iSet, m_iBetPerLine, pSymbols_Small, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((AppaloosaMathModel)mathModel).GetReelProbsForSet(iSet) );
      
      // Every set except the free-spin set 1 broadcasts line info.
      for( int i=0; i < CONST_NUM_REEL_SETS; i++) {
        if( i != 1 )
          GetReelSet(i).SetDoBroadcastLineInfo(true);
      }
    }

    override public void InitInfotexts() {
      base.InitInfotexts();
      
      // INIT THE OBJECTS
      PhantomSprite pBasePhantomSprite = new PhantomSprite();
      // Both infotext sprites sit at layout midpoint 1, on top of each other; only the enabled one
      // matches the current mode.
      pBasePhantomSprite.CreateFromTileMap(assetMap_Appaloosa.pTileMap_InfoBase);
      pBasePhantomSprite.SetMidPosition(assetMap_Appaloosa.cl_Appaloosa.GetMidPoint(1));
      
      PhantomSprite pFreePhantomSprite = new PhantomSprite();
      pFreePhantomSprite.CreateFromTileMap(assetMap_Appaloosa.pTileMap_InfoFS);
      pFreePhantomSprite.SetMidPosition(assetMap_Appaloosa.cl_Appaloosa.GetMidPoint(1));
      
      // Add the Drawables
      pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pBasePhantomSprite, ShowInfoText, HideInfoText);
      // Both infotexts check for an update when a spin starts.
      pInfoText_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
      pInfoText_Base.SetEnabled(true);
      
      pInfoText_Free.AddInfotextSpriteAndTransitionDelegates(pFreePhantomSprite, ShowFSInfoText, HideFSInfoText);
      pInfoText_Free.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
      pInfoText_Free.SetEnabled(false);
    }

    override public void HandleReturnToGamePaychart(SlotEvent e) {
      base.HandleReturnToGamePaychart(e);
      assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
    }
    
    override public void HandleNextPaychart(SlotEvent e) {
      base.HandleNextPaychart(e);
      assetMap_HydraBase.pSample_helpNext[1].Play();
    }
    
    override public void HandlePreviousPaychart(SlotEvent e) {
      base.HandlePreviousPaychart(e);
      assetMap_HydraBase.pSample_helpPrevious[1].Play();
    }

    private float ShowFSInfoText(PhantomSprite pSprite, float fStartTime, int iInfotextIndex) {
      // The free-spin tile changes only during free spins, and ShowInfoText below does the same
      // for the base game only.
      if (IsDoingFreeSpins) {
        pSprite.SetCurrentTile(iInfotextIndex);
      }
      
      return 0.0f;
    }
    
    private float HideFSInfoText(PhantomSprite pSprite, float fStartTime, int iInfotextIndex) {
      return 0.0f;
    }

    override protected bool HasTriggeredBonusOnSet(int iSetID) {
      // During free spins two or more trigger symbols on the set count as a retrigger; in the base
      // game the base rule decides.
      if(IsDoingFreeSpins) {
        return GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(iSetID) >= 2;
      }
      else {
        return base.HasTriggeredBonusOnSet(iSetID);
      }
    }
    
    private float ShowInfoText(PhantomSprite pSprite, float fStartTime, int iInfotextIndex) {
      if( IsDoingFreeSpins == false )
        pSprite.SetCurrentTile(iInfotextIndex);
      
      return 0.0f;
    }
    
    private float HideInfoText(PhantomSprite pSprite, float fStartTime, int iInfotextIndex) {
      return 0.0f;
    }
    
    /// <summary>
    /// Bonus triggers count adjacent reels, anticipation stops are delayed 2000 ms, and at most one
    /// trigger symbol counts per reel.
    /// </summary>
    override protected bool GameDoesAdjacentBonusTriggers() { return true; }
    override protected float GetAnticipationStopDelay() { return 2000.0f; }
    override protected bool OneTriggerSymbolPerReelMax() { return true; }
    override protected PhantomSample GetAnticipationSound() { return assetMap_GPlusFiveByThree.pSample_anticipation; }
    
    protected override void PlayTransferSound(float fTime) {
      // Queued on the dummy timer so the transfer sound plays at fTime rather than at once.
      pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_Appaloosa.pSample_Appaloosa_Symbol_Transfer, false);
    }

    //==================================================================================================
    //RENDER ORGANIZATION
    //==================================================================================================

    override public void RenderGameLogoAndInfoBanners() {
      base.RenderGameLogoAndInfoBanners();

      // Both infotexts are updated and drawn every pass; which one shows is governed by SetEnabled
      // in the free-spin transitions.
      pInfoText_Base.Update();
      pInfoText_Base.Draw();
      pInfoText_Free.Update();
      pInfoText_Free.Draw();
    }

    override public void UpdateSymbolOverlayLayer() {
      base.UpdateSymbolOverlayLayer();

      int i = 0,
          j = 0,
          k = 0;

      // Fixed bounds of 5 match the five sets and five reels allocated in InitPhantomSprites, with
      // rows 1 to 3 for payboxes.
      for (i = 0; i < 5; i++) {
        for (j = 0; j < 5; j++) {
          pSprites_CowboyPays[i][j].Update();
          pSprites_SheriffPays[i][j].Update();
          for (k = 1; k < 4; k++) {
            pSprites_SetPayboxes[i][j][k].Update();
          }
        }
      }
    }

    override public void RenderSymbolOverlayLayer() {
      base.RenderSymbolOverlayLayer();

      int i = 0,
          j = 0,
          k = 0;

      for (i = 0; i < 5; i++) {
        for (j = 0; j < 5; j++) {
          // Cowboy and sheriff particles are clipped to their reel's rectangle, so a tall-symbol
          // effect cannot draw over neighbouring reels.
          DrawUtils.SetClipRect(GetReelSet(i).GetClipRectForReel(j));

          pSprites_CowboyPays[i][j].Draw();
          pSprites_SheriffPays[i][j].Draw();

          DrawUtils.UnSetClipRect();
        }
      }

      // Payboxes are drawn after the clipped particles and without a clip, so they appear above
      // them.
      for (i = 0; i < 5; i++) {
        for (j = 0; j < 5; j++) {
          for (k = 1; k < 4; k++) {
            pSprites_SetPayboxes[i][j][k].Draw();
          }
        }
      }
    }

    override protected void UpdateGameLayers() {
      base.UpdateGameLayers();

      // Celebration sprites advance every update; RenderCelebrations draws them in a different
      // order, with pSprite_FSTransition last so it covers the others.
      pSprite_IntroInfotext.Update();
      pSprite_TransitionFont.Update();
      pSprite_FSTransition.Update();
      pSprite_Tally.Update();
      pSprite_TallyFont.Update();
      pSprite_NumSets.Update();
    }

    override protected void RenderCelebrations() {
      base.RenderCelebrations();

      pSprite_IntroInfotext.Draw();
      pSprite_TransitionFont.Draw();
      pSprite_NumSets.Draw();
      pSprite_Tally.Draw();
      pSprite_TallyFont.Draw();
      pSprite_FSTransition.Draw();
    }

    override protected float GetTimeToShowTriggeredForBonus(int iBonusID) {
      return base.GetTimeToShowTriggeredForBonus(iBonusID);
    }

    override protected float GetTimeToTransitionOutOfForBonus(int iBonusID) {
      return base.GetTimeToTransitionOutOfForBonus(iBonusID);
    }

    protected int[][][] GenerateRandomFreeSpinStops() {
      int iSetID = 0,
        iReelID = 0;
      // Stop table indexed [set][reel][stop], one stop per reel, handed to the cheat window for
      // the free-spin cheat.
      int[][][] stopLists = new int[CONST_NUM_REEL_SETS][][];
      
      for (iSetID=0; iSetID < CONST_NUM_REEL_SETS; iSetID++){
        stopLists[iSetID] = new int[CONST_NUM_REELS][];
        
        for (iReelID=0; iReelID < CONST_NUM_REELS; iReelID++){
          stopLists[iSetID][iReelID] = new int[1];
          
          // Only reels 0, 1 and 2 of set 3 land symbol type 1, one of the bonus symbols; every
          // other reel of every set gets a random stop.
          if (iSetID == 3 && iReelID < 3){
            stopLists[iSetID][iReelID][0] = pListReelSets.At(iSetID).GetReel(iReelID).GetRandomReelStopForDesiredLandingSymbol(1);
          }
          else{
            stopLists[iSetID][iReelID][0] = (  pListReelSets.At(iSetID) as HydraReelSet).GetReel(iReelID).GetRandomReelStop();
          }
        }
      }
      return stopLists;
    }
    
    //==================================================================================================
    //BONUS ORGANIZATION CODE
    //==================================================================================================

    override public void InitBonus() {
      base.InitBonus();
    }

    override public void UpdateBonus() {
      base.UpdateBonus();
      // Updating the game layers here keeps the celebration sprites animating while a bonus state
      // runs.
      UpdateGameLayers();
    }

    override protected void InitFSTransIn() {
      base.InitFSTransIn();
      // Nothing below runs with InstaSpins on. Otherwise the transition starts now and hides after
      // its duration, and 1500 ms later the award count and set-count tile fade in, the intro
      // particles start and a dummy action is queued. UpdateFSTransIn calls CheckPayoutStatus once
      // that action is done.
      float fTime = PhantomUtil.PhantomGetTimeMS();
      
      if( bInstaSpinsEnabled == false ) {
        // Anticipation minimums drop to 0 for free spins; InitFSTransOut sets them back to 1.
        SetMinimumReelToAnticipate(0);
        SetMinimumBonusSymbolsToAnticipate(0);
        pInfoText_Base.SetEnabled(false);
        pSprite_FSTransition.SetVisible(true);
        pSprite_FSTransition.QueueStartAnimation(fTime);
        pSprite_FSTransition.QueueVisible(fTime + pSprite_FSTransition.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1.0f), false);
        pSprite_TransitionFont.SetText(GetNumberOfFreeSpinsAwarded(0).ToString());
        // The tile is the triggering set count minus one; for example three sets that triggered
        // show tile 2.
        pSprite_NumSets.SetCurrentTile(GetNumberOfSetsThatTriggeredBonus() - 1);
        
        fTime += 1500.0f;
        
        pSprite_TransitionFont.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
        pSprite_NumSets.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
        pSprite_IntroInfotext.QueueStartAnimation(fTime);
        pSprite_DummyTimer.QueueDummyAction(fTime, 0.0f);
        
        assetMap_Appaloosa.pSample_Appaloosa_Music_Intro.Loop();
        assetMap_Appaloosa.pSample_Appaloosa_Bonus_Transition.Play();
      }
    }
    
    override protected void UpdateFSTransIn() {
      base.UpdateFSTransIn();
      
      if( pSprite_DummyTimer.ActionsComplete() )
        CheckPayoutStatus();
    }
    
    override protected void ShowFreeSpinsAwardedText(float fTime) {
    }
    
    override protected void InitFSRetrigger() {
      base.InitFSRetrigger();
      float fTime = PhantomUtil.PhantomGetTimeMS();
      // One second after retrigger, the count scales in over 500 ms and fades in over 250 ms,
      // while the free-spin music is faded out.
      pSprite_TransitionFont.SetText(GetNumberOfRetriggerSpinsAwarded().ToString());
      pSprite_TransitionFont.QueueScale(fTime + HydraSlotCelebrations.CONST_FLOAT_ONE_SECOND, 0.0f, 1.0f, 500.0f);
      pSprite_TransitionFont.QueueFade(fTime + HydraSlotCelebrations.CONST_FLOAT_ONE_SECOND, 0.0f, 1.0f, 250.0f);
      pSlotCelebrationManager.FadeOutFreeSpinMusic(500.0f, 50);
    }
    
    override protected void UpdateFSRetrigger() {
      float fTime = PhantomUtil.PhantomGetTimeMS();
      
      // Once pSprite_Retrigger has no pending actions, a 250 ms fade-out of the count is queued
      // before the base update runs.
      if( pSprite_Retrigger.ActionsComplete() )
        pSprite_TransitionFont.QueueFade(fTime, 1.0f, 0.0f, 250.0f);
      
      base.UpdateFSRetrigger();
    }
    
    override protected void InitFiveOfAKind(){
      base.InitFiveOfAKind();
      
      // Free-spin music fades out for five-of-a-kind; ResetSpinBasedVariables fades it back in on
      // the next spin if its volume is still below 100.
      if (IsDoingFreeSpins){
        pSlotCelebrationManager.FadeOutFreeSpinMusic(500.0f, 50);
      }
    }
    
    override protected void InitFSTransOut() {
      // No base call; the tally and bonus-end samples are stopped first. Unless InstaSpins are on,
      // the exit transition plays with its sound and a dummy action is queued 1500 ms on; when it
      // is done, UpdateFSTransOut re-enables the base infotext and checks payout.
      float fTime = PhantomUtil.PhantomGetTimeMS();
      
      StopTallySample();
      StopBonusEndSample();
      
      if( bInstaSpinsEnabled == false ) {
        SetMinimumReelToAnticipate(1);
        SetMinimumBonusSymbolsToAnticipate(1);
        pSprite_FSTransition.SetVisible(true);
        pSprite_FSTransition.QueuePlaySound(fTime, assetMap_Appaloosa.pSample_Appaloosa_Bonus_End_Transition);
        pSprite_FSTransition.QueueStartAnimation(fTime);
        pSprite_FSTransition.QueueVisible(fTime + pSprite_FSTransition.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1.0f), false);
        pSprite_DummyTimer.QueueDummyAction(fTime + 1500.0f, 0.0f);
      }
    }
    
    override protected void UpdateFSTransOut() {
      base.UpdateFSTransOut();
      
      if( pSprite_DummyTimer.ActionsComplete() ) {
        pInfoText_Base.SetEnabled(true);
        CheckPayoutStatus();
      }
    }
    
    override protected void InitFSTallyBonus() {
      // Tally timeline from t, unless InstaSpins are on: music stops and the tally starts at t,
      // the amount fades in at t+1000 over 500 ms, and the dummy action ends at t+3500, which lets
      // UpdateFSTallyBonus call CheckPayoutStatus. The amount fades and the tally shrinks at
      // t+4000 over 250 ms, and the particles are killed at t+4250.
      float fTime = PhantomUtil.PhantomGetTimeMS();
      
      if( bInstaSpinsEnabled == false ) {
        pSlotCelebrationManager.StopFreeSpinMusic(250.0f);
        
        assetMap_Appaloosa.pSample_Appaloosa_Music_End.Play();
        pSprite_Tally.SetScale(1.0f);
        pSprite_Tally.QueueStartAnimation(fTime);
        // The shown amount is m_i64FreeSpinWinAmount plus iFreeSpinWinOffset, formatted from
        // pennies.
        pSprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100, true, 1, true));
        
        fTime += HydraSlotCelebrations.CONST_FLOAT_ONE_SECOND;
        
        pSprite_TallyFont.QueueFade(fTime, 0.0f, 1.0f, 500.0f);
        
        fTime += 2500.0f;
        
        pSprite_DummyTimer.QueueDummyAction(fTime, 0.0f);
        
        fTime += 500.0f;
        
        pSprite_TallyFont.QueueFade(fTime, 1.0f, 0.0f, 250.0f);
        pSprite_Tally.QueueScale(fTime, 1.0f, 0.0f, 250.0f);
        
        fTime += 250.0f;
        
        pSprite_Tally.QueueKillParticles(fTime);
        pSprite_Tally.QueueStopAnimation(fTime);
      }
    }
    
    override protected void UpdateFSTallyBonus() {
      if( pSprite_DummyTimer.ActionsComplete() )
        CheckPayoutStatus();
    }
    
    override protected void DoClickToStartClicked() {
      // Ends the free-spin intro: the intro particles are killed, the count and set tile fade out
      // over 200 ms, and the intro music gives way to the free-spin loop.
      base.DoClickToStartClicked();
      float fTime = PhantomUtil.PhantomGetTimeMS();
      pSprite_IntroInfotext.QueueKillParticles(fTime);
      pSprite_TransitionFont.QueueFade(fTime, 1.0f, 0.0f, 200.0f);
      pSprite_NumSets.QueueFade(fTime, 1.0f, 0.0f, 200.0f);
      
      pSlotCelebrationManager.StartFreeSpinMusic();
      
      assetMap_Appaloosa.pSample_Appaloosa_Music_Intro.Stop();
      assetMap_HydraBase.pSample_MAXBET.Play();
    }
    
    public override int GetMultiplierForPayout() {
    	// Returns 4 during free spins and 1 otherwise.
    	return IsDoingFreeSpins ? 4 : 1;
    }
    
    override protected bool ShouldDoSetAnticipation() {
      // With ShouldDoTransferAnticipation always false, set anticipation runs when anticipation is
      // already active or IsBonusPossible(0, 2) holds.
      return ShouldDoTransferAnticipation() || m_bDoingAnticipation || IsBonusPossible(0, 2);
    }
    
    override protected bool ShouldDoTransferAnticipation() {
      return false;
    }
    
    override public float GetTransitionIntoFreeSpinsFadeDuration() {
      return 250.0f;
    }
    
    /// <summary>
    /// Both transition-out steps take zero time.
    /// </summary>
    override protected float GetTransitionOutOfFreeSpinModeDuration() {
      return 0.0f;
    }
    
    override protected float GetTransitionOutOfFreeSpinsFadeDuration() {
      return 0.0f;
    }
    
    override protected void InitFSClickToContinue() {
      base.InitFSClickToContinue();
    }
    
    override protected void PlayBonusLanding(int iSetID, int iReelID) {
      base.PlayBonusLanding(iSetID, iReelID);
    }
    
    override public PhantomSample GetIntroMusic(){
      return assetMap_Appaloosa.pSample_AP_Intro;
    }
    
    override protected void PlayIntroLoop(){
      base.PlayIntroLoop();
      assetMap_Appaloosa.pSample_Appaloosa_Bonus_Transition.SetFadeIn(150);
    }
    
    override protected void StopIntroLoop(){
      base.StopIntroLoop();
      assetMap_Appaloosa.pSample_Appaloosa_Bonus_Transition.SetFadeOut(150);
    }
    
    override protected void PlayBonusEndSample(){
      base.PlayBonusEndSample();
      assetMap_Appaloosa.pSample_Appaloosa_Bonus_End_Transition.Play();
    }
    
    public override void DoSkillStop() {
      base.DoSkillStop();
      ResetWinningParticles();  
    }
    
    override protected void ResetSpinBasedVariables(){
      base.ResetSpinBasedVariables();

      // The free-spin cheat gets new random stops each spin, and every highlight is cleared before
      // the next results.
      pCheatWindow.ActivateFreeSpinCheat( GenerateRandomFreeSpinStops() );
      ResetWinningParticles();  
      
      //fading music back in during free spins if it was faded out
      if (IsDoingFreeSpins && assetMap_Appaloosa.pSample_Appaloosa_Music_Loop.GetVolume() < 100)
      {
        pSlotCelebrationManager.FadeInFreeSpinMusic(250.0f);
      }
      
    }

    override public void CalibrateNormalSpins() {
      base.CalibrateNormalSpins();
      
      // Calibration clears any highlights left from the previous mode.
      ResetWinningParticles();  
    }

    override public void CalibrateFreeSpins() {
      base.CalibrateFreeSpins();
      
      ResetWinningParticles();  
    }

    override public void HandleOpenPaycharts() {
      base.HandleOpenPaycharts();
      // Highlights are cleared so none remain visible behind the opened paychart.
      ResetWinningParticles();  
    }

    override public void HandleReelLandedEvent(int iSetID, int iReelID) {
      base.HandleReelLandedEvent(iSetID, iReelID);
    }

    override protected void HandleReelLandedEventForSmallSet(int iSetID, int iReelID) {
      base.HandleReelLandedEventForSmallSet(iSetID, iReelID);
    }
  }
}
