/*
 * Specializes the awesome-reels slot game for one themed title. It loads that title's asset bundle
 * and builds two parallel 20-symbol tables, one for the base game and one for free spins, then
 * creates two reel sets from them: set 0 starts active and visible, and set 1 starts hidden and
 * inactive. Symbol roles are fixed by index: 0 is wild, 12 is the bonus, 13 triggers the burst, 14
 * to 18 are multipliers and 19 triggers the respin. The overrides answer the base game's queries
 * with those indices. Order matters: InitAssetBundles must run before anything reads pAssetMap_LW,
 * and InitMathModel and InitSymbolLists must run before InitReelSets.
 */
using System; using System.Collections.Generic; using System.IO; using System.Runtime.InteropServices; using System.Text.RegularExpressions; using Phantom; using UnityEngine; using Vexe.Runtime.Extensions; using RENNOTIA.Framework;using RENNOTIA.Framework.Phantom;namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels.LoneWolf{[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks,false),Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks,false),Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks,false)]public class LoneWolfSlotGame:HydraAwesomeReelsSlotGame{protected LoneWolfAssetMap pAssetMap_LW;protected LoneWolfMathModel LW_MathClass;public CoordLoader coordLoader_LW;public HydraSymbol[]pSymbols_Main=new HydraSymbol[20],pSymbols_Free=new HydraSymbol[20];protected PhantomSprite pSprite_MultiplierScaleEffect=new PhantomSprite(),pSprite_MultiplierNumber=new PhantomSprite(),pSprite_BlankMultiplierSymbol=new PhantomSprite();protected List<PhantomSprite>list_Wolf=new List<PhantomSprite>();public LoneWolfSlotGame(){}
/// <summary>
/// Turns on the base class's pixel-hack flag once the base Awake has finished its own setup.
/// </summary>
public override void Awake(){base.Awake();UsePhantomSpriteMeshRenderablePixelHack=true;}
/// <summary>
/// pAssetMap_LW is only assigned in InitAssetBundles, so this getter and every other asset lookup
/// here needs that call to have run first.
/// </summary>
public override PhantomSample GetIntroMusic(){return pAssetMap_LW.pSample_WolfIntro;}
/// <summary>
/// The dictionary indexer throws KeyNotFoundException if the bundle under this key was not loaded.
/// </summary>
public override void InitAssetBundles(Dictionary<string,PhantomAssetBundle>pLoadedBundles,int stageWidth,int stageHeight){base.InitAssetBundles(pLoadedBundles,stageWidth,stageHeight);pAssetMap_LW=new LoneWolfAssetMap(pLoadedBundles["LoneWolf.unity3d"],stageWidth,stageHeight);}
/// <summary>
/// Runs after the base initializer, so these base-game and free-spin reel plate textures replace
/// whatever the base assigned.
/// </summary>
public override void InitPhantomTextures(){base.InitPhantomTextures();reelPlateDrawable=pAssetMap_LW.pTexture_BSReelPlate;freeSpinReelPlateDrawable=pAssetMap_LW.pTexture_FSReelPlate;}
public override void InitPhantomSprites(){base.InitPhantomSprites();}
/// <summary>
/// Once the base has filled its coordinate list, entry 0 is replaced with rect 0 from this title's
/// coordinate loader.
/// </summary>
protected override void InitBaseGameCoords(){base.InitBaseGameCoords();pList_HydraBaseCoords.ReplaceAt(0,pAssetMap_LW.coordLoader.GetNewRect(0));}
/// <summary>
/// Builds one paychart page per entry of pList_PayChartTextures, each with the shared help
/// background. Each texture [i][j] is placed at the rect with the same [i][j], so both lists must
/// have the same shape. For example, if page 0 holds three textures, it uses rects [0][0] through
/// [0][2].
/// </summary>
public override void InitPaycharts(){m_pPaychartObject=new HydraPaychart();m_pPaychartObject.SetPayglassDrawRect(pAssetMap_LW.coordLoader.GetRect(1));for(int i=0;i<pAssetMap_LW.pList_PayChartTextures.Size();i++){m_pPaychartObject.AddPaychartPage(pAssetMap_AwesomeReels.pTexture_HelpBackground);for(int j=0;j<pAssetMap_LW.pList_PayChartTextures.At(i).Length;j++){m_pPaychartObject.AddElementTexture(pAssetMap_LW.pList_PayChartTextures.At(i)[j],pAssetMap_LW.pList_PayChart_Rects.At(i)[j],i,false,1);}}}
/// <summary>
/// Needs mathModel and iSymbolRank to be set already, and iSymbolRank needs 20 entries. Every
/// symbol gets the size of rect 1 from the shared loader and an animation duration of 4000.
/// </summary>
protected override void InitSymbolLists(){int i=0;PhantomRect coord=pAssetMap_AwesomeReels.coordLoader.GetRect(1);for(i=0;i<20;i++ ){HydraSymbol p=new HydraSymbol(i,pAssetMap_LW.pAnims_Main[i],coord.w,coord.h);p.SetSymbolPay(mathModel.GetHydraSymbolPays(i));p.SetSymbolRank(iSymbolRank[i]);p.SetAnimationDuration(4000f);pSymbols_Main[i]=p;}
// Uses the same pay and rank per index as the main table, so the same symbol pays the same in both
// modes. Only the animations differ.
for(i=0;i<20;i++ ){HydraSymbol n=new HydraSymbol(i,pAssetMap_LW.pAnims_Free[i],coord.w,coord.h);n.SetSymbolPay(mathModel.GetHydraSymbolPays(i));n.SetSymbolRank(iSymbolRank[i]);n.SetAnimationDuration(4000f);pSymbols_Free[i]=n;}
// Both tables get the same flags. Indices 0 and 13 through 19 get wild and render behavior. Index
// 12 gets render behavior and is marked as the bonus symbol, but it is not given wild behavior.
pSymbols_Main[0].SetWildBehavior(true,true);pSymbols_Free[0].SetWildBehavior(true,true);pSymbols_Main[0].SetRenderBehavior(true,true);pSymbols_Free[0].SetRenderBehavior(true,true);pSymbols_Main[12].SetRenderBehavior(true,true);pSymbols_Free[12].SetRenderBehavior(true,true);pSymbols_Main[12].SetIsBonusSymbol(true);pSymbols_Free[12].SetIsBonusSymbol(true);pSymbols_Main[13].SetWildBehavior(true,true);pSymbols_Free[13].SetWildBehavior(true,true);pSymbols_Main[13].SetRenderBehavior(true,true);pSymbols_Free[13].SetRenderBehavior(true,true);pSymbols_Main[14].SetRenderBehavior(true,true);pSymbols_Free[14].SetRenderBehavior(true,true);pSymbols_Main[14].SetWildBehavior(true,true);pSymbols_Free[14].SetWildBehavior(true,true);pSymbols_Main[15].SetRenderBehavior(true,true);pSymbols_Free[15].SetRenderBehavior(true,true);pSymbols_Main[15].SetWildBehavior(true,true);pSymbols_Free[15].SetWildBehavior(true,true);pSymbols_Main[16].SetRenderBehavior(true,true);pSymbols_Free[16].SetRenderBehavior(true,true);pSymbols_Main[16].SetWildBehavior(true,true);pSymbols_Free[16].SetWildBehavior(true,true);pSymbols_Main[17].SetRenderBehavior(true,true);pSymbols_Free[17].SetRenderBehavior(true,true);pSymbols_Main[17].SetWildBehavior(true,true);pSymbols_Free[17].SetWildBehavior(true,true);pSymbols_Main[18].SetRenderBehavior(true,true);pSymbols_Free[18].SetRenderBehavior(true,true);pSymbols_Main[18].SetWildBehavior(true,true);pSymbols_Free[18].SetWildBehavior(true,true);pSymbols_Main[19].SetRenderBehavior(true,true);pSymbols_Free[19].SetRenderBehavior(true,true);pSymbols_Main[19].SetWildBehavior(true,true);pSymbols_Free[19].SetWildBehavior(true,true);}
/// <summary>
/// Caches a typed reference to the model just created, so GetReelProbsForSet and GetWildPlacement
/// can be reached without another cast.
/// </summary>
public override void InitMathModel(){base.InitMathModel();mathModel=new LoneWolfMathModel();mathModel.SetMathLoader(pAssetMap_LW.mathLoader);mathModel.InitMathVars();LW_MathClass=mathModel as LoneWolfMathModel;}
/// <summary>
/// Set 0 pairs the main symbols with probability set 0, and set 1 pairs the free-spin symbols with
/// probability set 1. Paylines and colors are passed as null, and InitReelSet marks each set as
/// anyway-pay.
/// </summary>
protected override void InitReelSets(){base.InitReelSets();InitReelSet(0,m_iBetPerLine,pSymbols_Main,null,null,LW_MathClass.GetReelProbsForSet(0));InitReelSet(1,m_iBetPerLine,pSymbols_Free,null,null,LW_MathClass.GetReelProbsForSet(1));}
/// <summary>
/// Set 0 gets both the moon and wolf particle systems. Every other set ID gets only the wolf
/// particles and a null moon.
/// </summary>
protected override void InitReelSet(int iSetID,long betPerLine,HydraSymbol[]symbols,int[][]paylines,PhantomColor[]paylineColors,int[][]reelProbs){HydraAwesomeReelsPaylineRenderer r=new HydraAwesomeReelsPaylineRenderer(assetMap_HydraBase.paylineDrawable,assetMap_HydraBase.payboxDrawable,pAssetMap_AwesomeReels.pAEComp_GoldFrame);r.SetPaylineThickness(12f);LoneWolfReelSet n;if(iSetID==0){n=new LoneWolfReelSet(pAssetMap_LW.pPart_MoonAnim,pAssetMap_LW.pPart_WolfAnim);}else{n=new LoneWolfReelSet(null,pAssetMap_LW.pPart_WolfAnim);}
// The attached delegate makes payout evaluation call GetMultiplierForPayout. Set 1 starts
// inactive, invisible and without line broadcasts; any other ID starts active.
n.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));n.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));n.SetReelSetID(iSetID);n.AttachPaylineShapes(paylines);n.AttachPaylineColors(paylineColors);n.SetBetPerLine(betPerLine);n.SetPaylinesBetCount(m_iPaylinesBetCount);n.SetUseConstantPaylineCycleRate(true);n.AttachPaylineRenderer(r);if(iSetID==1){n.SetIsActive(false);n.SetIsVisible(false);n.SetDoBroadcastLineInfo(false);}else{n.SetIsActive(true);n.SetIsVisible(true);n.SetDoBroadcastLineInfo(true);}
// Reel j uses strip reelProbs[j], so reelProbs needs at least iNumberOfReels entries. Every reel
// shares the same stop sound and the same scale center, taken from rect 0.
for(int j=0;j<iNumberOfReels;j++){PhantomRect rect=GetRectForReel(iSetID,j);HydraSlotReel t=new HydraSlotReel(j,symbols,reelProbs[j],iNumberOfRows,rect,true);t.SetReelStopSound(pAssetMap_AwesomeReels.pSample_Reelstop);t.SetMinimumScalePosition(pAssetMap_AwesomeReels.coordLoader.GetRect(0).Center());n.Add(t);}
// Init is called only after all reels are added. The set is then appended to pListReelSets, which
// is later indexed through GetAppropriateReelSet and line.iReelSet.
n.SetRenderTransformForSymbols(rt_ControlSprite);n.SetIsAnywayPayGame(true,true,false);n.Init();pListReelSets.Add(n);}
public override PhantomParticleSystem GetBigWinParticle(){return pAssetMap_AwesomeReels.pPart_BigWinVariation;}
/// <summary>
/// Builds the cheat targets as [reel set][reel][one stop position], covering both reel sets.
/// </summary>
protected override void InitCheatWindow(){base.InitCheatWindow();int i=0,k=0;int[][][]symbols=new int[2][][];for(i=0;i<2;i++ ){symbols[i]=new int[iNumberOfReels][];for(k=0;k<iNumberOfReels;k++ ){symbols[i][k]=new int[1];}}
// Writing to reel index 5 requires at least six reels. Every reel in both sets is given the same
// fixed position for the free-spin cheat.
symbols[0][0][0]=48;symbols[0][1][0]=48;symbols[0][2][0]=48;symbols[0][3][0]=48;symbols[0][4][0]=48;symbols[0][5][0]=48;symbols[1][0][0]=48;symbols[1][1][0]=48;symbols[1][2][0]=48;symbols[1][3][0]=48;symbols[1][4][0]=48;symbols[1][5][0]=48;pCheatWindow.ActivateFreeSpinCheat(symbols);pCheatWindow.AddCustomCheat("Clump Symbol Animations",new HydraPhantomButton.HandleButtonEvent(TriggerClumpSymbolAnimation),true);pCheatWindow.AddCustomCheat("Awesome Burst",new HydraPhantomButton.HandleButtonEvent(TriggerBurst),true);pCheatWindow.AddCustomCheat("Awesome Multiplier",new HydraPhantomButton.HandleButtonEvent(TriggerMultiplier),true);pCheatWindow.AddCustomCheat("Awesome Respin",new HydraPhantomButton.HandleButtonEvent(TriggerRespin),true);pCheatWindow.AddCustomCheat("Freespins",new HydraPhantomButton.HandleButtonEvent(TriggerFreeSpins),true);}
/// <summary>
/// Each reel of the current set is stopped at its own fixed position. The array has six entries
/// indexed by reel, so this expects at most six reels.
/// </summary>
private void TriggerClumpSymbolAnimation(ButtonEvent e){int i;int[][]symbols=new int[6][];symbols[0]=new int[1];symbols[1]=new int[1];symbols[2]=new int[1];symbols[3]=new int[1];symbols[4]=new int[1];symbols[5]=new int[1];HydraReelSet rs=pListReelSets.At(GetAppropriateReelSet());symbols[0][0]=66;symbols[1][0]=1;symbols[2][0]=3;symbols[3][0]=12;symbols[4][0]=16;symbols[5][0]=10;for(i=0;i<rs.GetNumberOfReels();i++ ){rs.GetReel(i).SetReelPosition(symbols[i][0]);}
// GetAppropriateReelSet is evaluated again for each call, so the cheat targets whichever set is
// current when the button is pressed.
pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(symbols);pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();}
/// <summary>
/// Sets only the last reel, both its displayed position and its next stop, to position 0.
/// </summary>
private void TriggerBurst(ButtonEvent e){pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels- 1).SetReelPosition(0);pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels- 1).SetReelToCheat(0);}
/// <summary>
/// Like the burst cheat, but this sets the last reel to position 274.
/// </summary>
private void TriggerMultiplier(ButtonEvent e){pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels- 1).SetReelPosition(274);pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels- 1).SetReelToCheat(274);}
/// <summary>
/// Like the burst cheat, but this sets the last reel to position 13.
/// </summary>
private void TriggerRespin(ButtonEvent e){pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels- 1).SetReelPosition(13);pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels- 1).SetReelToCheat(13);}
/// <summary>
/// Sets only the first three reels to the same position the free-spin cheat uses for every reel.
/// </summary>
private void TriggerFreeSpins(ButtonEvent e){pListReelSets.At(GetAppropriateReelSet()).GetReel(0).SetReelPosition(48);pListReelSets.At(GetAppropriateReelSet()).GetReel(0).SetReelToCheat(48);pListReelSets.At(GetAppropriateReelSet()).GetReel(1).SetReelPosition(48);pListReelSets.At(GetAppropriateReelSet()).GetReel(1).SetReelToCheat(48);pListReelSets.At(GetAppropriateReelSet()).GetReel(2).SetReelPosition(48);pListReelSets.At(GetAppropriateReelSet()).GetReel(2).SetReelToCheat(48);}
/// <summary>
/// Bonus 5 returns 5 when insta spins are on and 4500 otherwise. All other bonus IDs defer to the
/// base.
/// </summary>
protected override float GetTimeToShowTriggeredForBonus(int iBonusID){if(iBonusID==5){return bInstaSpinsEnabled?5f:4500f;}else{return base.GetTimeToShowTriggeredForBonus(iBonusID);}}
protected override int GetClumpSymbolIndex(){return 1;}
/// <summary>
/// The static clump texture is picked by size minus one, so a clump of 3 uses
/// pTextures_ClumpSymbol[2]. A size of 1 loads no texture.
/// </summary>
protected override void GenerateClumpSprite(int iReelID,int iClumpSize,PhantomPoint pPoint_Mid){PhantomSprite p1=new PhantomSprite();PhantomSprite p2=new PhantomSprite();float time=PhantomUtil.PhantomGetTimeMS();if(iClumpSize>1){p1.CreateFromPhantomTexture(pAssetMap_LW.pTextures_ClumpSymbol[iClumpSize- 1]);}
// Only sizes 2 to 4 have a per-reel particle. Any other size leaves p2 empty.
switch(iClumpSize){case 2:p2.CreateFromParticleSystem(pAssetMap_LW.pPart_TwoTallClumpAnim[iReelID]);break;case 3:p2.CreateFromParticleSystem(pAssetMap_LW.pPart_ThreeTallClumpAnim[iReelID]);break;case 4:p2.CreateFromParticleSystem(pAssetMap_LW.pPart_FourTallClumpAnim[iReelID]);break;}
// Under insta spins nothing is queued. Otherwise the particle starts at once, and the texture
// starts invisible and fades from 0 to 1 beginning 500 later.
if(!bInstaSpinsEnabled){p1.SetFadeLevel(0f);p1.SetMidPosition(pPoint_Mid);p2.SetMidPosition(pPoint_Mid);p2.QueueStartAnimation(time);time += 500f;p1.QueueFade(time,0f,1f,1f);list_ClumpSprites.Add(p1);list_ClumpSprites.Add(p2);}}
/// <summary>
/// Checks IDs 14 to 18 in ascending order on the last reel, and the first one found wins. If both
/// 15 and 17 are present, 15 is returned.
/// </summary>
protected override int GetMultiplierSymbolIndexOnReel(){for(int i=14;i<=18;i++ ){if(GetNumberOfSymbolsOnReel(GetAppropriateReelSet(),iNumberOfReels- 1,i)>0){return i;}}
// -1 means there is no multiplier symbol on the last reel.
return-1;}
/// <summary>
/// Maps 14→2, 15→3, 16→5, 17→10 and 18→20. With no multiplier symbol the default of 1 leaves the
/// payout unchanged.
/// </summary>
public override int GetMultiplierForPayout(){switch(GetMultiplierSymbolIndexOnReel()){case 14:return 2;case 15:return 3;case 16:return 5;case 17:return 10;case 18:return 20;default:return 1;}}
/// <summary>
/// A new scale-effect sprite is created on every call, while the blank symbol sprite is the same
/// field reused. assetLookup is the symbol ID minus 14; an unlisted ID keeps lookup 0 and leaves
/// the effect empty.
/// </summary>
protected override int SetupMultiplierScaleEffect(float fTime,int iMultiplierSymbol,PhantomPoint pPoint_SymbolMid){pSprite_BlankMultiplierSymbol.CreateFromPhantomTexture(pAssetMap_LW.pTexture_BlankMultiplierSymbol);pSprite_BlankMultiplierSymbol.SetMidPosition(pPoint_SymbolMid);int assetLookup=0;pSprite_MultiplierScaleEffect=new PhantomSprite();switch(iMultiplierSymbol){case 14:assetLookup=0;pSprite_MultiplierScaleEffect.CreateFromAnimatingAEComposition(pAssetMap_LW.pAEComp_MultiplyScaleEffect[0]);break;case 15:assetLookup=1;pSprite_MultiplierScaleEffect.CreateFromAnimatingAEComposition(pAssetMap_LW.pAEComp_MultiplyScaleEffect[1]);break;case 16:assetLookup=2;pSprite_MultiplierScaleEffect.CreateFromAnimatingAEComposition(pAssetMap_LW.pAEComp_MultiplyScaleEffect[2]);break;case 17:assetLookup=3;pSprite_MultiplierScaleEffect.CreateFromAnimatingAEComposition(pAssetMap_LW.pAEComp_MultiplyScaleEffect[3]);break;case 18:assetLookup=4;pSprite_MultiplierScaleEffect.CreateFromAnimatingAEComposition(pAssetMap_LW.pAEComp_MultiplyScaleEffect[4]);break;}
// The number sprite is loaded here, but only the blank symbol and the scale effect are added to
// list_MultiplierSprites. The effect's y position is raised slightly before it is placed.
pSprite_MultiplierNumber.CreateFromPhantomTexture(pAssetMap_LW.pTextures_MultiplierNumber[assetLookup]);if(!bInstaSpinsEnabled){pPoint_SymbolMid.y += 0.0017361111f;pSprite_MultiplierScaleEffect.SetMidPosition(pPoint_SymbolMid);pSprite_MultiplierScaleEffect.QueueStartAnimation(fTime);list_MultiplierSprites.Add(pSprite_BlankMultiplierSymbol);list_MultiplierSprites.Add(pSprite_MultiplierScaleEffect);}
// Returns 0 for 14 and 15, 1 for 16, and 2 for 17, 18 and any other ID.
switch(iMultiplierSymbol){case 14:return 0;case 15:return 0;case 16:return 1;case 17:return 2;case 18:return 2;default:return 2;}}
/// <summary>
/// Produces [11, 10, …, 0]. Only IDs 0 through 11 are ranked, so the bonus and feature symbols 12
/// to 19 are left out.
/// </summary>
protected override List<int>GetSymbolRankListLowToHigh(){int i;List<int>ranks=new List<int>();for(i=11;i>=0;i-- ){ranks.Add(i);}
return ranks;}
protected override int GetAwesomeBurstSymbolIndex(){return 13;}
/// <summary>
/// Wild placement is left to the math model, which receives the current reel set and the candidate
/// positions.
/// </summary>
protected override List<SlotSymbolPosition>GetAwesomeBurstPlacement(List<SlotSymbolPosition>validLocaitons){return(mathModel as LoneWolfMathModel).GetWildPlacement(GetAppropriateReelSet(),validLocaitons);}
protected override int GetAwesomeRespinSymbolIndex(){return 19;}
/// <summary>
/// Only index 0 is reported as wild here. This is separate from the SetWildBehavior flags set on 13
/// through 19.
/// </summary>
protected override bool GetSymbolIndexIsWild(int iSymbolID){return iSymbolID==0;}
/// <summary>
/// Only IDs 0 through 12 of the table in use switch to dark animations. The feature symbols 13 to
/// 19 keep their normal look.
/// </summary>
protected override void SetNonAwesomeSymbolsToBeGray(){int i;if(!IsDoingFreeSpins){for(i=0;i<13;i++ ){pSymbols_Main[i].SetAnimatingComposition(pAssetMap_LW.pAnims_DarkMain[i]);}}else{for(i=0;i<13;i++ ){pSymbols_Free[i].SetAnimatingComposition(pAssetMap_LW.pAnims_DarkFree[i]);}}}
/// <summary>
/// Restores one symbol in both tables. For any symbol other than the bonus, the wild (0) is
/// restored with it.
/// </summary>
protected override void SetSymbolToBeFadedIn(int iSymbolID){pSymbols_Main[iSymbolID].SetAnimatingComposition(pAssetMap_LW.pAnims_Main[iSymbolID]);pSymbols_Free[iSymbolID].SetAnimatingComposition(pAssetMap_LW.pAnims_Free[iSymbolID]);if(iSymbolID!=12){pSymbols_Main[0].SetAnimatingComposition(pAssetMap_LW.pAnims_Main[0]);pSymbols_Free[0].SetAnimatingComposition(pAssetMap_LW.pAnims_Free[0]);}}
/// <summary>
/// Restores IDs 0 through 12 in both tables, whichever mode is active.
/// </summary>
protected override void SetAllSymbolsToBeFadedIn(){for(int i=0;i<13;i++ ){pSymbols_Main[i].SetAnimatingComposition(pAssetMap_LW.pAnims_Main[i]);pSymbols_Free[i].SetAnimatingComposition(pAssetMap_LW.pAnims_Free[i]);}}
/// <summary>
/// The wild (0) is the symbol that gets locked during respins.
/// </summary>
protected override void AddWildToRespinLockingList(){list_RespinLockingSymbols.Add(0);}
protected override bool GetSymbolIndexIsBonus(int iSymbolID){return iSymbolID==12;}
/// <summary>
/// A null line returns early, with no animation and no sound.
/// </summary>
protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line){if(line==null){return;}
// Wolf particle i goes to the i-th symbol on the line, so pPart_WolfAnim needs at least as many
// entries as the line has symbols. Each particle starts now and fades from 1 to 0 starting 4000
// later.
int i;PhantomArrayList<HydraSymbol>symbols=line.GetSymbolsInPayline();PhantomSprite p;float time=PhantomUtil.PhantomGetTimeMS();for(i=0;i<symbols.Size();i++ ){p=new PhantomSprite();if(!bInstaSpinsEnabled){p.CreateFromParticleSystem(pAssetMap_LW.pPart_WolfAnim[i]);p.SetMidPosition(symbols.At(i).GetMidPosition());p.QueueStartAnimation(time);p.QueueFade(time+4000f,1f,0f,1f);list_BurstSprites.Add(p);}}
// The reel-set animation and the feature sound are skipped under insta spins.
if(!bInstaSpinsEnabled){pListReelSets[line.iReelSet].SetTriggeredBonusSymbolsToAnimate(line);PlayTriggeredFeatureSound(line.GetWinningSymbol());}}
/// <summary>
/// Free spins need three or more consecutive qualifying reels, counted from the left.
/// </summary>
protected override bool FreeSpinsConditionsMet(){return GetNumberOfValidBonusSymbols()>2;}
/// <summary>
/// Counts reels from the leftmost one that hold at least one symbol 12, and stops at the first reel
/// without it. If reels 0, 1 and 3 hold it, the count is 2 and free spins do not trigger.
/// </summary>
protected override int GetNumberOfValidBonusSymbols(){int i=0;int count= 0;while(i<iNumberOfReels){if(GetNumberOfSymbolsOnReel(GetAppropriateReelSet(),i,12)>0){count++ ;i++ ;}else{return count;}}
// Reached only when every reel holds symbol 12, so the result is iNumberOfReels.
return count;}
/// <summary>
/// The intro sample and the two that follow come from this title's asset map.
/// </summary>
protected override PhantomSample GetFreeSpinIntroSample(){return pAssetMap_LW.pSample_WolfFreeSpinIntro;}
protected override PhantomSample GetFreeSpinMusicSample(){return pAssetMap_LW.pSample_WolfFreeSpinLoop;}
protected override PhantomSample GetFreeSpinOutroSample(){return pAssetMap_LW.pSample_WolfFreeSpinOutro;}
/// <summary>
/// Reel set 1 reports bonus 4 for collectibles. Every other set defers to the base.
/// </summary>
public override int GetBonusIDForCollectibles(int iSetID){if(iSetID==1){return 4;}else{return base.GetBonusIDForCollectibles(iSetID);}}}}
