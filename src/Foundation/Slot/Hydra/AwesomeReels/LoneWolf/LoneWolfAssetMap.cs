using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using Phantom;
using P31.Unity2d;
using P31.Unity.Animation;

namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels.LoneWolf
{
	[Il2CppSetOption(Option.NullChecks, false)]
 	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LoneWolfAssetMap : AssetMap
	{
		public PhantomTexture[] pTextures_ClumpSymbol = new PhantomTexture[4];
		public PhantomTexture[] pTextures_MultiplierNumber = new PhantomTexture[5];
		
		public PhantomTexture 	pTexture_BSReelPlate,
								pTexture_FSReelPlate,
								pTexture_BlankMultiplierSymbol;

		public PhantomTileMap 	pTileMap_MainStaticSymbols,
								pTileMap_MainWildSymbols,
								pTileMap_MainBonusSymbols,
								pTileMap_MainAwesomeSymbols,
								pTileMap_MainDarkStaticSymbols,
								pTileMap_MainDarkWildSymbols,
								pTileMap_MainDarkBonusSymbols,
								pTileMap_MainDarkAwesomeSymbols,
								pTileMap_FreeSpinStaticSymbols,
								pTileMap_FreeSpinDarkStaticSymbols;
							
		public AnimatingTileMap[] pAnims_Main,
								pAnims_DarkMain,
								pAnims_Free,
								pAnims_DarkFree;
		
		public CoordLoader			coordLoader;
		public MathLoader			mathLoader;

		public PhantomArrayList<PhantomTexture[]> pList_PayChartTextures = new PhantomArrayList<PhantomTexture[]>();
		public PhantomArrayList<PhantomRect[]> pList_PayChart_Rects = new PhantomArrayList<PhantomRect[]>();

		public PhantomSample 	pSample_WolfFreeSpinIntro,
								pSample_WolfFreeSpinLoop,
								pSample_WolfFreeSpinOutro,
								pSample_WolfIntro;
		
		public AnimatingAEComposition[] pAEComp_MultiplyScaleEffect = new AnimatingAEComposition[5];
		
		public PhantomParticleSystem[] 	pPart_WolfAnim = new PhantomParticleSystem[24];

		public PhantomParticleSystem[] 	pPart_MoonAnim = new PhantomParticleSystem[24];
			
		public PhantomParticleSystem[] 	pPart_TwoTallClumpAnim = new PhantomParticleSystem[6];
		
		public PhantomParticleSystem[] 	pPart_ThreeTallClumpAnim = new PhantomParticleSystem[6];
		
		public PhantomParticleSystem[] 	pPart_FourTallClumpAnim = new PhantomParticleSystem[6];
		

		public LoneWolfAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}
		
		protected override void InitializeAssets()
		{
			pTexture_BSReelPlate	= GetPhantomTextureFromJSON("LoneWolfBackground");
			pTexture_FSReelPlate	= GetPhantomTextureFromJSON("LoneWolfBackground");
			pTexture_BlankMultiplierSymbol = GetPhantomTextureFromJSON("MultiplyReel");
			
			pTextures_ClumpSymbol[0] = GetPhantomTextureFromJSON("A");
			for(int i = 1; i < 4; i++)
			{
				pTextures_ClumpSymbol[i] = GetPhantomTextureFromJSON("A" + (i + 1));
			}
			
			pTextures_MultiplierNumber [0] = GetPhantomTextureFromJSON("2x");
			pTextures_MultiplierNumber [1] = GetPhantomTextureFromJSON("3x");
			pTextures_MultiplierNumber [2] = GetPhantomTextureFromJSON("5x");
			pTextures_MultiplierNumber [3] = GetPhantomTextureFromJSON("10x");
			pTextures_MultiplierNumber [4] = GetPhantomTextureFromJSON("20x");
			
			string[] symbolNames = 	{	"A", "A", "B", "C", "D", "E", "F", "G",
										"H", "I", "J", "K", "K"
									};
			
			string[] bonusNames = 	{	"L"
									};
			
			string[] wildNames = 		{	"M"
									};
									
			string[] awesomeNames = 	{	"BurstSymbol", "2xSymbol", "3xSymbol", "5xSymbol", "10xSymbol",
											"20xSymbol", "respin"
										};
			
			string[] darkSymbolNames = 	{	"DarkSymbols/ABlack", "DarkSymbols/ABlack", "DarkSymbols/BBlack", "DarkSymbols/CBlack", "DarkSymbols/DBlack", 
											"DarkSymbols/EBlack", "DarkSymbols/FBlack", "DarkSymbols/GBlack", "DarkSymbols/HBlack", "DarkSymbols/IBlack",
											"DarkSymbols/JBlack", "DarkSymbols/KBlack", "DarkSymbols/KBlack"
										};
			
			string[] darkBonusNames = 	{	"LBlack"
										};
			
			string[] darkWildNames = 		{	"MBlack"
											};
											
			string[] darkAwesomeNames = 	{	"BurstSymbol", "2xSymbol", "3xSymbol", "5xSymbol", "10xSymbol",
												"20xSymbol", "respin"
											};
			
			string[] freeSpinSymbolNames = 	{	"A", "A", 
												"FSSymbols/BFS", 
												"FSSymbols/CFS", 
												"FSSymbols/DFS", 
												"FSSymbols/EFS", 
												"FSSymbols/FFS", 
												"FSSymbols/GFS",
												"FSSymbols/HFS", 
												"FSSymbols/IFS", 
												"FSSymbols/JFS", 
												"FSSymbols/KFS", 
												"FSSymbols/KFS", 
											};
			
			string[] freeSpinDarkSymbolNames = 	{	"DarkSymbols/ABlack", "DarkSymbols/ABlack", 
														"FSSymbols/DarkSymbols/BFSBlack", 
														"FSSymbols/DarkSymbols/CFSBlack", 
														"FSSymbols/DarkSymbols/DFSBlack", 
														"FSSymbols/DarkSymbols/EFSBlack", 
														"FSSymbols/DarkSymbols/FFSBlack", 
														"FSSymbols/DarkSymbols/GFSBlack",
														"FSSymbols/DarkSymbols/HFSBlack", 
														"FSSymbols/DarkSymbols/IFSBlack", 
														"FSSymbols/DarkSymbols/JFSBlack", 
														"FSSymbols/DarkSymbols/KFSBlack", 
														"FSSymbols/DarkSymbols/KFSBlack", 
										};
				
			pTileMap_MainStaticSymbols			= GetPhantomTileMap(symbolNames);
			pTileMap_MainWildSymbols 			= GetPhantomTileMap(wildNames);
			pTileMap_MainBonusSymbols 			= GetPhantomTileMap(bonusNames);
			pTileMap_MainAwesomeSymbols 		= GetPhantomTileMap(awesomeNames);
			
			pAnims_Main = new AnimatingTileMap[20];

			pAnims_Main[0]  = new AnimatingTileMap(pTileMap_MainWildSymbols, (PhantomTileMap) null, 0, 0, 0, 16, false, 0 , 0 ,0);
			
			pAnims_Main[1]  = new AnimatingTileMap(pTileMap_MainStaticSymbols, (PhantomTileMap) null, 1, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Main[2]  = new AnimatingTileMap(pTileMap_MainStaticSymbols, (PhantomTileMap) null, 2, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Main[3]  = new AnimatingTileMap(pTileMap_MainStaticSymbols, (PhantomTileMap) null, 3, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Main[4]  = new AnimatingTileMap(pTileMap_MainStaticSymbols, (PhantomTileMap) null, 4, 0, 0, 16);
			pAnims_Main[5]  = new AnimatingTileMap(pTileMap_MainStaticSymbols, (PhantomTileMap) null, 5, 0, 0, 16);
			pAnims_Main[6]  = new AnimatingTileMap(pTileMap_MainStaticSymbols, (PhantomTileMap) null, 6, 0, 0, 16);
			pAnims_Main[7]  = new AnimatingTileMap(pTileMap_MainStaticSymbols, (PhantomTileMap) null, 7, 0, 0, 16);
			pAnims_Main[8]  = new AnimatingTileMap(pTileMap_MainStaticSymbols, (PhantomTileMap) null, 8, 0, 0, 16);
			pAnims_Main[9]  = new AnimatingTileMap(pTileMap_MainStaticSymbols, (PhantomTileMap) null, 9, 0, 0, 16);
			pAnims_Main[10] = new AnimatingTileMap(pTileMap_MainStaticSymbols, (PhantomTileMap) null, 10, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Main[11] = new AnimatingTileMap(pTileMap_MainStaticSymbols, (PhantomTileMap) null, 11, 0, 0, 16, false, 0 , 0 ,0);
			
			pAnims_Main[12] = new AnimatingTileMap(pTileMap_MainBonusSymbols, (PhantomTileMap) null, 0, 0, 0, 16, false, 0 , 0 ,0);
			
			pAnims_Main[13] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, (PhantomTileMap) null, 0, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Main[14] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, (PhantomTileMap) null, 1, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Main[15] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, (PhantomTileMap) null, 2, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Main[16] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, (PhantomTileMap) null, 3, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Main[17] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, (PhantomTileMap) null, 4, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Main[18] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, (PhantomTileMap) null, 5, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Main[19] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, (PhantomTileMap) null, 6, 0, 0, 16, false, 0 , 0 ,0);
			
			pTileMap_MainDarkStaticSymbols		= GetPhantomTileMap(darkSymbolNames);
			pTileMap_MainDarkWildSymbols 		= GetPhantomTileMap(darkWildNames);
			pTileMap_MainDarkBonusSymbols 		= GetPhantomTileMap(darkBonusNames);
			pTileMap_MainDarkAwesomeSymbols 	= GetPhantomTileMap(darkAwesomeNames);
			
			pAnims_DarkMain = new AnimatingTileMap[20];
			
			pAnims_DarkMain[0] = new AnimatingTileMap(pTileMap_MainDarkWildSymbols, (PhantomTileMap) null, 0, 0, 0, 16, false, 0 , 0 ,0);
			
			pAnims_DarkMain[1] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, (PhantomTileMap) null, 1, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkMain[2] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, (PhantomTileMap) null, 2, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkMain[3] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, (PhantomTileMap) null, 3, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkMain[4] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, (PhantomTileMap) null, 4, 0, 0, 16);
			pAnims_DarkMain[5] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, (PhantomTileMap) null, 5, 0, 0, 16);
			pAnims_DarkMain[6] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, (PhantomTileMap) null, 6, 0, 0, 16);
			pAnims_DarkMain[7] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, (PhantomTileMap) null, 7, 0, 0, 16);
			pAnims_DarkMain[8] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, (PhantomTileMap) null, 8, 0, 0, 16);
			pAnims_DarkMain[9] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, (PhantomTileMap) null, 9, 0, 0, 16);
			pAnims_DarkMain[10] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, (PhantomTileMap) null, 10, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkMain[11] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, (PhantomTileMap) null, 11, 0, 0, 16, false, 0 , 0 ,0);
			
			pAnims_DarkMain[12] = new AnimatingTileMap(pTileMap_MainDarkBonusSymbols, (PhantomTileMap) null, 0, 0, 0, 16, false, 0 , 0 ,0);
			
			pAnims_DarkMain[13] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, (PhantomTileMap) null, 0, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkMain[14] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, (PhantomTileMap) null, 1, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkMain[15] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, (PhantomTileMap) null, 2, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkMain[16] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, (PhantomTileMap) null, 3, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkMain[17] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, (PhantomTileMap) null, 4, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkMain[18] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, (PhantomTileMap) null, 5, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkMain[19] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, (PhantomTileMap) null, 6, 0, 0, 16, false, 0 , 0 ,0);
			
			pTileMap_FreeSpinStaticSymbols		= GetPhantomTileMap(freeSpinSymbolNames);
			
			pAnims_Free = new AnimatingTileMap[20];
			
			pAnims_Free[0] = new AnimatingTileMap(pTileMap_MainWildSymbols,  (PhantomTileMap) null, 0, 0, 0, 16, false, 0 , 0 ,0);
			
			pAnims_Free[1] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, (PhantomTileMap) null, 1, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Free[2] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, (PhantomTileMap) null, 2, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Free[3] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, (PhantomTileMap) null, 3, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Free[4] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, (PhantomTileMap) null, 4, 0, 0, 16);
			pAnims_Free[5] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, (PhantomTileMap) null, 5, 0, 0, 16);
			pAnims_Free[6] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, (PhantomTileMap) null, 6, 0, 0, 16);
			pAnims_Free[7] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, (PhantomTileMap) null, 7, 0, 0, 16);
			pAnims_Free[8] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, (PhantomTileMap) null, 8, 0, 0, 16);
			pAnims_Free[9] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, (PhantomTileMap) null, 9, 0, 0, 16);
			pAnims_Free[10] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, (PhantomTileMap) null, 10, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Free[11] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, (PhantomTileMap) null, 11, 0, 0, 16, false, 0 , 0 ,0);
			
			pAnims_Free[12] = new AnimatingTileMap(pTileMap_MainBonusSymbols, (PhantomTileMap) null, 0, 0, 0, 16, false, 0 , 0 ,0);
			
			pAnims_Free[13] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, (PhantomTileMap) null, 0, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Free[14] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, (PhantomTileMap) null, 1, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Free[15] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, (PhantomTileMap) null, 2, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Free[16] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, (PhantomTileMap) null, 3, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Free[17] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, (PhantomTileMap) null, 4, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Free[18] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, (PhantomTileMap) null, 5, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_Free[19] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, (PhantomTileMap) null, 6, 0, 0, 16, false, 0 , 0 ,0);
			
			pTileMap_FreeSpinDarkStaticSymbols = GetPhantomTileMap(freeSpinDarkSymbolNames);
			
			pAnims_DarkFree = new AnimatingTileMap[20];
			
			pAnims_DarkFree[0] = new AnimatingTileMap(pTileMap_MainDarkWildSymbols, (PhantomTileMap) null, 0, 0, 0, 16, false, 0 , 0 ,0);
			
			pAnims_DarkFree[1] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, (PhantomTileMap) null, 1, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkFree[2] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, (PhantomTileMap) null, 2, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkFree[3] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, (PhantomTileMap) null, 3, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkFree[4] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, (PhantomTileMap) null, 4, 0, 0, 16);
			pAnims_DarkFree[5] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, (PhantomTileMap) null, 5, 0, 0, 16);
			pAnims_DarkFree[6] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, (PhantomTileMap) null, 6, 0, 0, 16);
			pAnims_DarkFree[7] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, (PhantomTileMap) null, 7, 0, 0, 16);
			pAnims_DarkFree[8] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, (PhantomTileMap) null, 8, 0, 0, 16);
			pAnims_DarkFree[9] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, (PhantomTileMap) null, 9, 0, 0, 16);
			pAnims_DarkFree[10] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, (PhantomTileMap) null, 10, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkFree[11] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, (PhantomTileMap) null, 11, 0, 0, 16, false, 0 , 0 ,0);
			
			pAnims_DarkFree[12] = new AnimatingTileMap(pTileMap_MainDarkBonusSymbols, (PhantomTileMap) null, 0, 0, 0, 16, false, 0 , 0 ,0);
			
			pAnims_DarkFree[13] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, (PhantomTileMap) null, 0, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkFree[14] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, (PhantomTileMap) null, 1, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkFree[15] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, (PhantomTileMap) null, 2, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkFree[16] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, (PhantomTileMap) null, 3, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkFree[17] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, (PhantomTileMap) null, 4, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkFree[18] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, (PhantomTileMap) null, 5, 0, 0, 16, false, 0 , 0 ,0);
			pAnims_DarkFree[19] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, (PhantomTileMap) null, 6, 0, 0, 16, false, 0 , 0 ,0);
			
			pAEComp_MultiplyScaleEffect[0] = GetAeComposition("MultiplierSymbol_2xMultiplyReel_AECompData");
			pAEComp_MultiplyScaleEffect[1] = GetAeComposition("MultiplierSymbol_3xMultiplyReel_AECompData");
			pAEComp_MultiplyScaleEffect[2] = GetAeComposition("MultiplierSymbol_5xMultiplyReel_AECompData");
			pAEComp_MultiplyScaleEffect[3] = GetAeComposition("MultiplierSymbol_10xMultiplyReel_AECompData");
			pAEComp_MultiplyScaleEffect[4] = GetAeComposition("MultiplierSymbol_20xMultiplyReel_AECompData");

			
			for(int i = 0; i < 6; i++)
            {
                pPart_TwoTallClumpAnim[i] = GetParticleSystem("WildExpandingMysticalBayou2Symbol").Clone();
		        pPart_TwoTallClumpAnim[i].ActivateFullOffset(true);
		        pPart_TwoTallClumpAnim[i].ActivateNewStyleClipping();
		        
                pPart_ThreeTallClumpAnim[i] = GetParticleSystem("WildExpandingMysticalBayou3Symbol").Clone();
		        pPart_ThreeTallClumpAnim[i].ActivateFullOffset(true);
		        pPart_ThreeTallClumpAnim[i].ActivateNewStyleClipping();
		        
                pPart_FourTallClumpAnim[i] = GetParticleSystem("WildExpandingMysticalBayou4Symbol").Clone();
		        pPart_FourTallClumpAnim[i].ActivateFullOffset(true);
		        pPart_FourTallClumpAnim[i].ActivateNewStyleClipping();
            }
            
            for(int i = 0; i < 24; i++)
            {
                pPart_WolfAnim[i] 	= GetParticleSystem("Wolfanim").Clone();
	            pPart_WolfAnim[i].ActivateFullOffset(true);

	            pPart_MoonAnim[i]  	= GetParticleSystem("MoonAnim").Clone();
	            pPart_MoonAnim[i].ActivateFullOffset(true);
            }

			pSample_WolfIntro			= GetPhantomSample("Wolf_Intro", true);
			pSample_WolfFreeSpinIntro 	= GetPhantomSample("Wolf_Free_Spin_Intro", true);
			pSample_WolfFreeSpinLoop  	= GetPhantomSample("Wolf_Free_Spin_Loop", true);
			pSample_WolfFreeSpinOutro 	= GetPhantomSample("Wolf_Free_Spin_Outro", true);
			
			coordLoader				= GetCoordLoader("LoneWolfUnityCoords");
			mathLoader              = GetMathLoader();

			SetupPayCharts();
		}
		
		
	    void SetupPayCharts()
        {
            //Animals
            PhantomTexture[] animalTextures = new PhantomTexture[13];
            PhantomRect[] animalRects = new PhantomRect[13];

            animalTextures[0] = GetPhantomTextureFromJSON("AllPagesPiece01");
            animalRects[0] = coordLoader.GetRect(2);

            animalTextures[1] = GetPhantomTextureFromJSON("AllPagesPiece02");
            animalRects[1] = coordLoader.GetRect(3);

            animalTextures[2] = GetPhantomTextureFromJSON("Page01Piece01");
            animalRects[2] = coordLoader.GetRect(14);

            animalTextures[3] = GetPhantomTextureFromJSON("Page01Piece02");
            animalRects[3] = coordLoader.GetRect(13);

            animalTextures[4] = GetPhantomTextureFromJSON("Page01Piece03");
            animalRects[4] = coordLoader.GetRect(12);

            animalTextures[5] = GetPhantomTextureFromJSON("Page01Piece04");
            animalRects[5] = coordLoader.GetRect(11);

            animalTextures[6] = GetPhantomTextureFromJSON("Page01Piece05");
            animalRects[6] = coordLoader.GetRect(10);

            animalTextures[7] = GetPhantomTextureFromJSON("Page01Piece06");
            animalRects[7] = coordLoader.GetRect(9);

            animalTextures[8] = GetPhantomTextureFromJSON("Page01Piece07");
            animalRects[8] = coordLoader.GetRect(8);

            animalTextures[9] = GetPhantomTextureFromJSON("Page01Piece08");
            animalRects[9] = coordLoader.GetRect(7);

            animalTextures[10] = GetPhantomTextureFromJSON("Page01Piece09");
            animalRects[10] = coordLoader.GetRect(6);

            animalTextures[11] = GetPhantomTextureFromJSON("Page01Piece10");
            animalRects[11] = coordLoader.GetRect(5);

            animalTextures[12] = GetPhantomTextureFromJSON("Page01Piece11");
            animalRects[12] = coordLoader.GetRect(4);

            //Bonus
            PhantomTexture[] bonusTextures = new PhantomTexture[11];
            PhantomRect[] bonusRects = new PhantomRect[11];

            bonusTextures[0] = GetPhantomTextureFromJSON("AllPagesPiece01");
            bonusRects[0] = coordLoader.GetRect(2);

            bonusTextures[1] = GetPhantomTextureFromJSON("AllPagesPiece02");
            bonusRects[1] = coordLoader.GetRect(3);

            bonusTextures[2] = GetPhantomTextureFromJSON("Page01Piece01");
            bonusRects[2] = coordLoader.GetRect(14);

            bonusTextures[3] = GetPhantomTextureFromJSON("Page02Piece01");
            bonusRects[3] = coordLoader.GetRect(20);

            bonusTextures[4] = GetPhantomTextureFromJSON("Page02Piece02");
            bonusRects[4] = coordLoader.GetRect(19);

            bonusTextures[5] = GetPhantomTextureFromJSON("Page02Piece03");
            bonusRects[5] = coordLoader.GetRect(18);

            bonusTextures[6] = GetPhantomTextureFromJSON("Page02Piece04");
            bonusRects[6] = coordLoader.GetRect(17);

            bonusTextures[7] = GetPhantomTextureFromJSON("Page02Piece05");
            bonusRects[7] = coordLoader.GetRect(16);

            bonusTextures[8] = GetPhantomTextureFromJSON("Page02Piece06");
            bonusRects[8] = coordLoader.GetRect(15);

            bonusTextures[9] = GetPhantomTextureFromJSON("Page01Piece10");
            bonusRects[9] = coordLoader.GetRect(5);

            bonusTextures[10] = GetPhantomTextureFromJSON("Page01Piece11");
            bonusRects[10] = coordLoader.GetRect(4);

            //Clump
            PhantomTexture[] awesomeTextures = new PhantomTexture[11];
            PhantomRect[] awesomeRects = new PhantomRect[11];

            awesomeTextures[0] = GetPhantomTextureFromJSON("AllPagesPiece01");
            awesomeRects[0] = coordLoader.GetRect(2);

            awesomeTextures[1] = GetPhantomTextureFromJSON("AllPagesPiece02");
            awesomeRects[1] = coordLoader.GetRect(3);

            awesomeTextures[2] = GetPhantomTextureFromJSON("Page03Piece01");
            awesomeRects[2] = coordLoader.GetRect(29);

            awesomeTextures[3] = GetPhantomTextureFromJSON("Page03Piece02");
            awesomeRects[3] = coordLoader.GetRect(28);

            awesomeTextures[4] = GetPhantomTextureFromJSON("Page03Piece03");
            awesomeRects[4] = coordLoader.GetRect(27);

            awesomeTextures[5] = GetPhantomTextureFromJSON("Page03Piece04");
            awesomeRects[5] = coordLoader.GetRect(26);

            awesomeTextures[6] = GetPhantomTextureFromJSON("Page03Piece05");
            awesomeRects[6] = coordLoader.GetRect(25);

            awesomeTextures[7] = GetPhantomTextureFromJSON("Page03Piece06");
            awesomeRects[7] = coordLoader.GetRect(24);

            awesomeTextures[8] = GetPhantomTextureFromJSON("Page03Piece07");
            awesomeRects[8] = coordLoader.GetRect(23);

            awesomeTextures[9] = GetPhantomTextureFromJSON("Page03Piece08");
            awesomeRects[9] = coordLoader.GetRect(22);

            awesomeTextures[10] = GetPhantomTextureFromJSON("Page03Piece09");
            awesomeRects[10] = coordLoader.GetRect(21);

            //Paylines
            PhantomTexture[] payLineTextures = new PhantomTexture[7];
            PhantomRect[] payLineRects = new PhantomRect[7];

            payLineTextures[0] = GetPhantomTextureFromJSON("AllPagesPiece01");
            payLineRects[0] = coordLoader.GetRect(2);

            payLineTextures[1] = GetPhantomTextureFromJSON("AllPagesPiece02");
            payLineRects[1] = coordLoader.GetRect(3);

            payLineTextures[2] = GetPhantomTextureFromJSON("Page04Piece01");
            payLineRects[2] = coordLoader.GetRect(34);

            payLineTextures[3] = GetPhantomTextureFromJSON("Page04Piece02");
            payLineRects[3] = coordLoader.GetRect(33);

            payLineTextures[4] = GetPhantomTextureFromJSON("Page04Piece03");
            payLineRects[4] = coordLoader.GetRect(32);

            payLineTextures[5] = GetPhantomTextureFromJSON("Page04Piece04");
            payLineRects[5] = coordLoader.GetRect(31);

            payLineTextures[6] = GetPhantomTextureFromJSON("Page04Piece05");
            payLineRects[6] = coordLoader.GetRect(30);

            //Scatter/Free spins
            PhantomTexture[] freeSpinTextures = new PhantomTexture[9];
            PhantomRect[] freeSpinRects = new PhantomRect[9];

            freeSpinTextures[0] = GetPhantomTextureFromJSON("AllPagesPiece01");
            freeSpinRects[0] = coordLoader.GetRect(2);

            freeSpinTextures[1] = GetPhantomTextureFromJSON("AllPagesPiece02");
            freeSpinRects[1] = coordLoader.GetRect(3);

            freeSpinTextures[2] = GetPhantomTextureFromJSON("Page05Piece01");
            freeSpinRects[2] = coordLoader.GetRect(41);

            freeSpinTextures[3] = GetPhantomTextureFromJSON("Page05Piece02");
            freeSpinRects[3] = coordLoader.GetRect(40);

            freeSpinTextures[4] = GetPhantomTextureFromJSON("Page05Piece03");
            freeSpinRects[4] = coordLoader.GetRect(39);

            freeSpinTextures[5] = GetPhantomTextureFromJSON("Page05Piece04");
            freeSpinRects[5] = coordLoader.GetRect(38);

            freeSpinTextures[6] = GetPhantomTextureFromJSON("Page05Piece05");
            freeSpinRects[6] = coordLoader.GetRect(37);

            freeSpinTextures[7] = GetPhantomTextureFromJSON("Page05Piece06");
            freeSpinRects[7] = coordLoader.GetRect(36);

            freeSpinTextures[8] = GetPhantomTextureFromJSON("Page05Piece07");
            freeSpinRects[8] = coordLoader.GetRect(35);

            //Multiplier
            PhantomTexture[] multiplierTextures = new PhantomTexture[6];
            PhantomRect[] multiplierRects = new PhantomRect[6];

            multiplierTextures[0] = GetPhantomTextureFromJSON("AllPagesPiece01");
            multiplierRects[0] = coordLoader.GetRect(2);

            multiplierTextures[1] = GetPhantomTextureFromJSON("AllPagesPiece02");
            multiplierRects[1] = coordLoader.GetRect(3);

            multiplierTextures[2] = GetPhantomTextureFromJSON("Page06Piece01");
            multiplierRects[2] = coordLoader.GetRect(45);

            multiplierTextures[3] = GetPhantomTextureFromJSON("Page06Piece02");
            multiplierRects[3] = coordLoader.GetRect(44);

            multiplierTextures[4] = GetPhantomTextureFromJSON("Page06Piece03");
            multiplierRects[4] = coordLoader.GetRect(43);

            multiplierTextures[5] = GetPhantomTextureFromJSON("Page06Piece04");
            multiplierRects[5] = coordLoader.GetRect(42);
            
            pList_PayChartTextures.Add(animalTextures);
            pList_PayChart_Rects.Add(animalRects);

            pList_PayChartTextures.Add(bonusTextures);
            pList_PayChart_Rects.Add(bonusRects);

            pList_PayChartTextures.Add(awesomeTextures);
            pList_PayChart_Rects.Add(awesomeRects);

            pList_PayChartTextures.Add(payLineTextures);
            pList_PayChart_Rects.Add(payLineRects);

            pList_PayChartTextures.Add(freeSpinTextures);
            pList_PayChart_Rects.Add(freeSpinRects);

            pList_PayChartTextures.Add(multiplierTextures);
            pList_PayChart_Rects.Add(multiplierRects);
        }
	}
}
