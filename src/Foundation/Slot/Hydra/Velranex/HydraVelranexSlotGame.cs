/*
 * An abstract, obsolete game base. In InitAssetBundles it creates a HydraVelranexAssetMap from the
 * "VelranexProView.unity3d" bundle. InitPaychartCoords then replaces paychart coordinate slots 0
 * to 3 with dash rectangles, and InitPaycharts builds the paychart with the help bar and three
 * navigation buttons. Each step reads what the step before produced: the coordinates need
 * assetMap_VelranexBase, and the paychart needs those coordinates. The asset map's coordinate
 * loader and textures must therefore be loaded before the paychart steps run.
 * SetPaychartButtonSounds is the hook a game overrides to supply its own navigation sounds.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex;

/// <summary>
/// Kept only for games still built on it; HydraVelranexAssetMap.CreatePaychart and CreateDashboard
/// give the same setup.
/// </summary>
[Obsolete("This class is no longer used / needed.If you want to use the Paycharts, dashboard, or particles,just add the HydraVelranexAssetMap to your game. Additionaly,there are autoloading functions in the asset map")]
public abstract class HydraVelranexSlotGame : HydraReelSlotGame
{
   protected HydraVelranexAssetMap assetMap_VelranexBase;
   
   /// <summary>
   /// Four-slot sound arrays that SetPaychartButtonSounds replaces outright before the paychart
   /// buttons are created.
   /// </summary>
   protected PhantomSample[] pSamples_HelpPrevious = new PhantomSample[4];
   protected PhantomSample[] pSamples_HelpReturn = new PhantomSample[4];
   protected PhantomSample[] pSamples_HelpNext = new PhantomSample[4];
   
   public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles,
      int stageWidth, int stageHeight)
   {
      base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
      // Needs an "VelranexProView.unity3d" entry in the loaded bundles, or the dictionary lookup
      // throws.
      assetMap_VelranexBase = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
   }

   protected override void InitPaychartCoords()
   {
      // The base fills the list first; only slots 0 to 3 are then overwritten with dash
      // rectangles.
      base.InitPaychartCoords();
      pList_HydraPaychartCoords.ReplaceAt(3, assetMap_VelranexBase.coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_HelpBar));
      pList_HydraPaychartCoords.ReplaceAt(0, assetMap_VelranexBase.coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_BackButton));//previous
      pList_HydraPaychartCoords.ReplaceAt(1, assetMap_VelranexBase.coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_ExitButton));//exit
      pList_HydraPaychartCoords.ReplaceAt(2, assetMap_VelranexBase.coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_NextButton));//next
   }

   public override void InitPaycharts()
   {
      //initialize the paycharts for the game
      m_pPaychartObject = new HydraPaychart();
      // The payglass draw area matches the reel plate's draw rectangle.
      m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
      m_pPaychartObject.AddElementTexture(assetMap_VelranexBase.pTexture_HelpInterface, pList_HydraPaychartCoords[3]);
      
      // The sounds must be set before the buttons are activated. Each ActivateNavigationButton
      // call receives whichever array the field holds at that moment, so reassigning a field
      // afterwards would not reach the buttons.
      SetPaychartButtonSounds();
      m_pPaychartObject.ActivateNavigationButton(0, assetMap_VelranexBase.pTexture_HelpInterfaceNavigation_Previous, pList_HydraPaychartCoords[0],
         pList_HydraPaychartCoords[0].Center(), pSamples_HelpPrevious);
      m_pPaychartObject.ActivateNavigationButton(1, assetMap_VelranexBase.pTexture_HelpInterfaceNavigation_ReturnToGame, pList_HydraPaychartCoords[1],
         pList_HydraPaychartCoords[1].Center(), pSamples_HelpReturn);
      m_pPaychartObject.ActivateNavigationButton(2, assetMap_VelranexBase.pTexture_HelpInterfaceNavigation_Next, pList_HydraPaychartCoords[2],
         pList_HydraPaychartCoords[2].Center(), pSamples_HelpNext);
   }

   /// <summary>
   /// Used to set any custom Paytable ayg sounds.
   /// </summary>
   public virtual void SetPaychartButtonSounds()
   {
      // Replaces the arrays with the ones from assetMap_HydraBase, which the base class provides.
      // An override can set different arrays instead.
      pSamples_HelpPrevious = assetMap_HydraBase.pSample_helpPrevious;
      pSamples_HelpNext = assetMap_HydraBase.pSample_helpNext;
      pSamples_HelpReturn = assetMap_HydraBase.pSample_helpReturnToGame;
   }
}
