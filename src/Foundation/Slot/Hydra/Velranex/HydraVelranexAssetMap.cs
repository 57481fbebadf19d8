/*
 * Loads the pro view help bar, navigation and dash textures, fonts, particle systems and a dash
 * coordinate loader from one bundle in InitializeAssets. It then provides factories that build a
 * HydraPaychart and a HydraVelranexProViewDashBoard from those assets and the dash coordinates.
 * Both factories read coordLoader_DASH and the loaded textures and fonts, so they give usable
 * results only after InitializeAssets has run. The coordinate file name must be chosen, through
 * SetUseSuperWide or TargetCoordFile, before that. An optional HydraBaseAssetMap passed to either
 * factory supplies the button sounds.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex;

public class HydraVelranexAssetMap : AssetMap
{
   public PhantomTexture pTexture_HelpInterface;

   /// <summary>
   /// Each button has four texture slots. InitializeAssets fills only slots 2 and 3, so slots 0 and
   /// 1 stay null.
   /// </summary>
   public PhantomTexture[] pTexture_HelpInterfaceNavigation_Previous = new PhantomTexture[4];
   public PhantomTexture[] pTexture_HelpInterfaceNavigation_ReturnToGame = new PhantomTexture[4];
   public PhantomTexture[] pTexture_HelpInterfaceNavigation_Next = new PhantomTexture[4];

   public PhantomTexture pTexture_GoodLuckMessage;

   public PhantomFont pFont_ProViewCashBet;
   public PhantomFont pFont_ProViewMessage;
   public PhantomFont pFont_ProViewWin;

   public PhantomParticleSystem pParticle_Bills;
   public PhantomParticleSystem pParticle_Coins;
   public PhantomParticleSystem pParticle_CoinsAndBills;
   public PhantomParticleSystem pParticle_GlowCoins;
   public PhantomParticleSystem pParticle_GlowCoinsAndGems;

   /// <summary>
   /// Index 0 holds DashA, 1 holds DashB and 2 holds DashC, as loaded in InitializeAssets.
   /// </summary>
   public PhantomTexture[] pTexture_Dash = new PhantomTexture[3];

   /// <summary>
   /// Null until InitializeAssets builds it from TargetCoordFile.
   /// </summary>
   public CoordLoader coordLoader_DASH;

   /// <summary>
   /// Read once by InitializeAssets; changing it afterwards does not reload the coordinates.
   /// </summary>
   public string TargetCoordFile = "ProViewDashCoords";
   public string TargetDashBoardFile = "ProViewDashAssets";

   public HydraVelranexAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight)
   {
      
   }


   //Sets the Coordinate file to load from, as the default has one party wide and one that is super wide. You can set the target coordinate file yourself.
   //you would need to do this before the assetMap loads all the assets.
   public void SetUseSuperWide() 
   {
      TargetCoordFile = "ProViewDashCoordsSuperWide";
   }

   

   /// <summary>
   /// Modifies the caller's list in place. Slots 3, 0, 1 and 2 receive the help bar, back, exit and
   /// next rectangles from the dash coordinates, and those same slots then place the paychart's
   /// elements.
   /// </summary>
   public HydraPaychart CreatePaychart(PhantomArrayList<PhantomRect> pList_HydraPaychartCoords, HydraBaseAssetMap assetMap_HydraBase = null)
   {
      var pPaychartObject = new HydraPaychart();
      // Without a base asset map, the buttons get these new four-slot arrays with no samples in
      // them.
      PhantomSample[] pSamples_HelpPrevious = new PhantomSample[4];
      PhantomSample[] pSamples_HelpReturn = new PhantomSample[4];
      PhantomSample[] pSamples_HelpNext = new PhantomSample[4];

      pList_HydraPaychartCoords.ReplaceAt(3, coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_HelpBar));
      pList_HydraPaychartCoords.ReplaceAt(0, coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_BackButton));//previous
      pList_HydraPaychartCoords.ReplaceAt(1, coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_ExitButton));//exit
      pList_HydraPaychartCoords.ReplaceAt(2, coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_NextButton));//next

      if (assetMap_HydraBase != null)
      {
         //set the default paytable sounds if there are any putting them ontop of the ally ones.
         pSamples_HelpPrevious = assetMap_HydraBase.pSample_helpPrevious;
         pSamples_HelpNext = assetMap_HydraBase.pSample_helpNext;
         pSamples_HelpReturn = assetMap_HydraBase.pSample_helpReturnToGame;
      }

      // The help bar uses slot 3. Navigation ids 0, 1 and 2 (previous, return, next) use list
      // slots 0 to 2, and each button is centred on its rectangle.
      pPaychartObject.AddElementTexture(pTexture_HelpInterface, pList_HydraPaychartCoords[3]);
      pPaychartObject.ActivateNavigationButton(0, pTexture_HelpInterfaceNavigation_Previous, pList_HydraPaychartCoords[0],
         pList_HydraPaychartCoords[0].Center(), pSamples_HelpPrevious);
      pPaychartObject.ActivateNavigationButton(1, pTexture_HelpInterfaceNavigation_ReturnToGame, pList_HydraPaychartCoords[1],
         pList_HydraPaychartCoords[1].Center(), pSamples_HelpReturn);
      pPaychartObject.ActivateNavigationButton(2, pTexture_HelpInterfaceNavigation_Next, pList_HydraPaychartCoords[2],
         pList_HydraPaychartCoords[2].Center(), pSamples_HelpNext);

      return pPaychartObject;
   }

   /// <summary>
   /// Creates a dashboard object with all elements set up correctly for a proview dashboard. 
   /// </summary>
   /// <param name="pPoint_OffsetInput">If you know your proview dashboard is not in the top right corner of the screen, this will offset it by that much</param>
   public HydraVelranexProViewDashBoard CreateDashboard(HydraBaseAssetMap assetMap_HydraBase = null, PhantomPoint? pPoint_OffsetInput = null)
   {
      // With no offset given, the offset is (0,0) and every element sits at its coordinate file
      // position.
      PhantomPoint pOffset = (pPoint_OffsetInput == null ? new PhantomPoint(0f, 0f) : (PhantomPoint)pPoint_OffsetInput);
      
      // The good-luck message is centred on the win meter's rectangle.
      // HydraVelranexProViewDashBoard fades the message in and out while it hides and shows meter
      // 8 at the same place.
      var pPoint = coordLoader_DASH.GetMidPoint(HydraVelranexSlotEnums.COORDS_Win_FontRect);
      pPoint.x += pOffset.x;
      pPoint.y += pOffset.y;
      
      PhantomRect rect;
      
      //create our base dash
      var hydraDash = new HydraVelranexProViewDashBoard(pTexture_GoodLuckMessage, pPoint);
      
      PhantomTexture[] playerButtonTextures = new PhantomTexture[4];

      // Sets up mode 0. DashB and DashA go on dash element slots 1 and 2, then the meters go in: 3
      // bet, 2 cash, 6/5/7 left, centre and right messages, and 8 win, plus help button 2. Each
      // position is shifted by the offset.
      pPoint = coordLoader_DASH.GetMidPoint(HydraVelranexSlotEnums.COORDS_DashB);
      pPoint.x += pOffset.x;
      pPoint.y += pOffset.y;
      hydraDash.ActivateDashElement(0, 1, pTexture_Dash[1], pPoint);
      pPoint = coordLoader_DASH.GetMidPoint(HydraVelranexSlotEnums.COORDS_DashA);
      pPoint.x += pOffset.x;
      pPoint.y += pOffset.y;
      hydraDash.ActivateDashElement(0, 2, pTexture_Dash[0], pPoint);

      rect = coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_Bet_FontRect);
      rect.x += pOffset.x;
      rect.y += pOffset.y;
      hydraDash.ActivateMeter(0, 3, pFont_ProViewCashBet, rect);
      rect = coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_Cash_FontRect);
      rect.x += pOffset.x;
      rect.y += pOffset.y;
      hydraDash.ActivateMeter(0, 2, pFont_ProViewCashBet, rect);
      rect = coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_LeftMsg_FontRect);
      rect.x += pOffset.x;
      rect.y += pOffset.y;
      hydraDash.ActivateMeter(0, 6, pFont_ProViewMessage, rect);
      rect = coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_CenterMsg_FontRect);
      rect.x += pOffset.x;
      rect.y += pOffset.y;
      hydraDash.ActivateMeter(0, 5, pFont_ProViewMessage, rect);
      rect = coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_RightMsg_FontRect);
      rect.x += pOffset.x;
      rect.y += pOffset.y;
      hydraDash.ActivateMeter(0, 7, pFont_ProViewMessage, rect);
      rect = coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_Win_FontRect);
      rect.x += pOffset.x;
      rect.y += pOffset.y;
      hydraDash.ActivateMeter(0, 8, pFont_ProViewWin, rect);
      rect = coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_HelpButton_ClickRect);
      rect.x += pOffset.x;
      rect.y += pOffset.y;
      hydraDash.ActivateButton(0, 2, playerButtonTextures, rect, rect.Center());
      
      
      // Sets up mode 1 the same way, with DashC in place of DashA. It adds meter 4 for free games
      // and has no help button.
      pPoint = coordLoader_DASH.GetMidPoint(HydraVelranexSlotEnums.COORDS_DashB);
      pPoint.x += pOffset.x;
      pPoint.y += pOffset.y;
      hydraDash.ActivateDashElement(1, 1, pTexture_Dash[1], pPoint);
      pPoint = coordLoader_DASH.GetMidPoint(HydraVelranexSlotEnums.COORDS_DashC);
      pPoint.x += pOffset.x;
      pPoint.y += pOffset.y;
      hydraDash.ActivateDashElement(1, 2, pTexture_Dash[2], pPoint);
      rect = coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_Bet_FontRect);
      rect.x += pOffset.x;
      rect.y += pOffset.y;
      hydraDash.ActivateMeter(1, 3, pFont_ProViewCashBet, rect);
      rect = coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_Cash_FontRect);
      rect.x += pOffset.x;
      rect.y += pOffset.y;
      hydraDash.ActivateMeter(1, 2, pFont_ProViewCashBet, rect);
      rect = coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_FreeGames_FontRect);
      rect.x += pOffset.x;
      rect.y += pOffset.y;
      hydraDash.ActivateMeter(1, 4, pFont_ProViewCashBet, rect);
      rect = coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_LeftMsg_FontRect);
      rect.x += pOffset.x;
      rect.y += pOffset.y;
      hydraDash.ActivateMeter(1, 6, pFont_ProViewMessage, rect);
      rect = coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_CenterMsg_FontRect);
      rect.x += pOffset.x;
      rect.y += pOffset.y;
      hydraDash.ActivateMeter(1, 5, pFont_ProViewMessage, rect);
      rect = coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_RightMsg_FontRect);
      rect.x += pOffset.x;
      rect.y += pOffset.y;
      hydraDash.ActivateMeter(1, 7, pFont_ProViewMessage, rect);
      rect = coordLoader_DASH.GetRect(HydraVelranexSlotEnums.COORDS_Win_FontRect);
      rect.x += pOffset.x;
      rect.y += pOffset.y;
      hydraDash.ActivateMeter(1, 8, pFont_ProViewWin, rect);

      // Button sounds are set only when a base asset map is given; without one the dashboard keeps
      // whatever sounds it has by default.
      if (assetMap_HydraBase != null)
      {
         hydraDash.SetAllButtonSounds(assetMap_HydraBase.pSample_Click, assetMap_HydraBase.pSample_MouseOver, assetMap_HydraBase.pSample_SlotButtonRelease);
      }

      return hydraDash;
   }

   protected override void InitializeAssets()
   {
      // The base assets load first, then this map's named textures, fonts, coordinates and
      // particles.
      base.InitializeAssets();

      pTexture_HelpInterface = GetPhantomTextureFromJSON("HelpBar");

      pTexture_HelpInterfaceNavigation_Previous[2] = GetPhantomTextureFromJSON("BackButton_01");
      pTexture_HelpInterfaceNavigation_Previous[3] = GetPhantomTextureFromJSON("BackButton_02");

      pTexture_HelpInterfaceNavigation_ReturnToGame[2] = GetPhantomTextureFromJSON("ExitButton_01");
      pTexture_HelpInterfaceNavigation_ReturnToGame[3] = GetPhantomTextureFromJSON("ExitButton_02");

      pTexture_HelpInterfaceNavigation_Next[2] = GetPhantomTextureFromJSON("NextButton_01");
      pTexture_HelpInterfaceNavigation_Next[3] = GetPhantomTextureFromJSON("NextButton_02");

      pTexture_GoodLuckMessage = GetPhantomTextureFromJSON("GoodLuckText");

      //DASH ASSETS
      pTexture_Dash[0] = GetPhantomTextureFromJSON("DashA");
      pTexture_Dash[1] = GetPhantomTextureFromJSON("DashB");
      pTexture_Dash[2] = GetPhantomTextureFromJSON("DashC");

      //FONTS
      pFont_ProViewCashBet = GetPhantomFont("ProViewFonts", "ProViewCashBetFont_");
      pFont_ProViewMessage = GetPhantomFont("ProViewFonts", "ProViewMessageFont_");
      pFont_ProViewWin = GetPhantomFont("ProViewFonts", "ProViewWinFont_");

      // The coordinate loader is created here from TargetCoordFile, so the file must be chosen
      // before this runs.
      coordLoader_DASH = GetCoordLoader(TargetCoordFile);

      //PARTICLES
      pParticle_Bills = GetParticleSystem("Bills");
      pParticle_Coins = GetParticleSystem("Coins");
      pParticle_GlowCoins = GetParticleSystem("GlowCoins");
      pParticle_CoinsAndBills = GetParticleSystem("CoinsAndBills");
      pParticle_GlowCoinsAndGems = GetParticleSystem("CoinsAndGems");
   }
}
