/*
 * Shows the credit-card tally panel of a bonus award. The panel is one animated composition whose
 * layers hold a property icon, a guest picture and two meter texts. SetGuestTypeAndCredit sets up
 * the panel for a feature and guest type: it swaps child sprites into fixed layer slots, hides
 * layers and writes the formatted amounts. ShowCreditCard then queues the slide-in, hold and
 * slide-out and returns their length. Only the panel sprite is updated and drawn; the other
 * sprites appear through its layers.
 */
using System;
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{  
  public class MonopolySuperGrandHotelCreditCardTally
  {
    private const float _FLOAT0 = 0f;
    private const float _FLOAT1 = 1f;
		private const float _CREDITCARD_MOVE_DURATION = 500;

    private PhantomSprite   		_sprite_CreditCardTally;
    private PhantomSprite   		_sprite_Guest_Regular;    
    private PhantomSprite   		_sprite_Guest_RichCouple;    
    private PhantomSprite   		_sprite_Guest_Billionaire;
		
		private PhantomSprite 			_sprite_TopMeterFont;
		private PhantomSprite 			_sprite_BottomMeterFont;
		
		private PhantomSprite				_sprite_PropertyChance;
		private PhantomSprite				_sprite_PropertyChest;
		private PhantomSprite 			_sprite_PropertyElectric;
		private PhantomSprite 			_sprite_PropertyFreeParking;
		private PhantomSprite 			_sprite_PropertyWater;
		private PhantomSprite 			_sprite_PropertyGo;
		
		
    private 	MonopolySuperGrandHotelAssetMap				_assetMap;
		
    private     	PhantomPoint                            _CENTER_LEFT = new PhantomPoint(-0.5f, 0.5f);
    private     	PhantomPoint                            _CENTER = new PhantomPoint(0.5f, 0.5f);
    private     	PhantomPoint                            _CENTER_RIGHT = new PhantomPoint(1.5f, 0.5f);

    /// <summary>
    /// Set by SetGuestTypeAndCredit and read by ShowCreditCard to choose the voice sample, so
    /// SetGuestTypeAndCredit should be called first.
    /// </summary>
    private       int                                     _iFeatureID;
    /// <summary>
    /// Passed as the last argument to the number formatter for every amount shown.
    /// </summary>
    private       bool                                    _bShowWinAsCash;

    public MonopolySuperGrandHotelCreditCardTally(MonopolySuperGrandHotelAssetMap assetMap, bool bShowAsCash)
    {
			// Each feature has its own icon sprite, built once here and later slotted into layer
			// 10 of the panel.
			_sprite_PropertyChance = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_CreditCardTally_Chance, default(PhantomPoint), _FLOAT1);
			_sprite_PropertyChest = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_CreditCardTally_CommunityChest, default(PhantomPoint), _FLOAT1);
			_sprite_PropertyElectric = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_CreditCardTally_Electric, default(PhantomPoint), _FLOAT1);
			_sprite_PropertyFreeParking = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_CreditCardTally_FreeParking, default(PhantomPoint), _FLOAT1);
			_sprite_PropertyWater = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_CreditCardTally_Water, default(PhantomPoint), _FLOAT1);
			_sprite_PropertyGo = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_CreditCardTally_Go, default(PhantomPoint), _FLOAT1);
			
			// The panel starts left of centre with fade 0, hidden until ShowCreditCard fades and
			// slides it in.
			_sprite_CreditCardTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_CreditCardTally, _CENTER_LEFT, _FLOAT0);
			
			_sprite_Guest_Regular = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_CreditCardTally_GuestRegular, default(PhantomPoint), _FLOAT1);
			_sprite_Guest_RichCouple = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_CreditCardTally_GuestRichCouple, default(PhantomPoint), _FLOAT1);
			_sprite_Guest_Billionaire = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_CreditCardTally_GuestBillionaire, default(PhantomPoint), _FLOAT1);
      
      _sprite_TopMeterFont = PhantomSpriteFactory.CreateFontSprite(assetMap.font_CreditCard, default(PhantomPoint), _FLOAT1, string.Empty, _FLOAT1);
			_sprite_BottomMeterFont = PhantomSpriteFactory.CreateFontSprite(assetMap.font_CreditCard, default(PhantomPoint), _FLOAT1, string.Empty, _FLOAT1);

      // Each meter text is limited to the width of its coordinate rect before the sprite replaces
      // layer 30 (top meter) or 31 (bottom meter).
      _sprite_TopMeterFont.SetDrawWithinWidth(assetMap.Coords.GetRect(MonopolySuperGrandHotelCoord.ID.CreditTally_Text_Credits).w);
      assetMap.aeComp_CreditCardTally.ReplaceLayerWithPhantomSprite(30, _sprite_TopMeterFont, false);
			
      _sprite_BottomMeterFont.SetDrawWithinWidth(assetMap.Coords.GetRect(MonopolySuperGrandHotelCoord.ID.CreditTally_Text_CreditMultiplied).w);
      assetMap.aeComp_CreditCardTally.ReplaceLayerWithPhantomSprite(31, _sprite_BottomMeterFont, false);
			
			_assetMap = assetMap;
			_bShowWinAsCash = bShowAsCash;
    }
		
		/// <summary>
		/// Layers 10, 15, 21 and 25 are slots for child sprites, and layers 30 and 31 carry the
		/// meter texts.
		/// </summary>
		public void SetGuestTypeAndCredit(int iFeatureID, long lBaseCreditAmount, int iGuestType, long lBetPerLine)
		{
			_iFeatureID = iFeatureID;
			AnimatingAEComposition		aeComp = _sprite_CreditCardTally.GetAEComp();
			
			// Feature IDs 3, 4, 5, 6, 7 and 9 each pick an icon for layer 10; any other ID leaves
			// layer 10 as it was.
			switch (iFeatureID)
			{
				// Chance:
				case 3:
						aeComp.ReplaceLayerWithPhantomSprite(10, _sprite_PropertyChance, false);
					break;
				// Water works:
				case 4:
						aeComp.ReplaceLayerWithPhantomSprite(10, _sprite_PropertyWater, false);
					break;
				// Free parking:
				case 5:
						aeComp.ReplaceLayerWithPhantomSprite(10, _sprite_PropertyFreeParking, false);
					break;

				// Electric company:
				case 6:
						aeComp.ReplaceLayerWithPhantomSprite(10, _sprite_PropertyElectric, false);
					break;
				// Community chest:
				case 7:
						aeComp.ReplaceLayerWithPhantomSprite(10, _sprite_PropertyChest, false);
					break;
				// Go:
				case 9:
						aeComp.ReplaceLayerWithPhantomSprite(10, _sprite_PropertyGo, false);
					break;
			}
			
			int iLayerCount;
			// Re-enables every layer except 10, which undoes whatever the previous call hid. The
			// guest switch below depends on starting from this state.
			for(iLayerCount = 0; iLayerCount < aeComp.GetLayers().Length; iLayerCount++)
			{
				if (iLayerCount != 10)
				{
					aeComp.SetLayerDisabled(iLayerCount, false);
				}
			} 	

			// Guest 0, 1 or 2 fills its own slot (15, 21 or 25) and hides the other guests' slots
			// and layers. Any other value leaves every layer but 10 visible and the texts
			// unchanged.
			switch (iGuestType)
			{
        // Regular guest:
        case 0:
          aeComp.ReplaceLayerWithPhantomSprite(15, _sprite_Guest_Regular, false);
                    
          // Together these hide every layer from 16 through 30, including the top meter text. Only
          // the bottom meter is shown, holding the base amount.
          aeComp.SetLayerDisabled(21, true);
          aeComp.SetLayerDisabled(25, true);
          
          aeComp.SetLayerDisabled(16, true);
          aeComp.SetLayerDisabled(17, true);
          aeComp.SetLayerDisabled(18, true);
          aeComp.SetLayerDisabled(19, true);
          aeComp.SetLayerDisabled(20, true);
          aeComp.SetLayerDisabled(22, true);
          aeComp.SetLayerDisabled(23, true);
          aeComp.SetLayerDisabled(24, true);
          aeComp.SetLayerDisabled(26, true);
          aeComp.SetLayerDisabled(27, true);
          aeComp.SetLayerDisabled(28, true);
          aeComp.SetLayerDisabled(29, true);
          aeComp.SetLayerDisabled(30, true);
          
          _sprite_BottomMeterFont.SetText(GetStringFromPennies(lBaseCreditAmount, lBetPerLine));
				  break;
        // Rich couple:
        case 1:          
          // Both meters are shown: the top holds the base amount and the bottom three times it,
          // for example 200 becomes 600.
          aeComp.ReplaceLayerWithPhantomSprite(21, _sprite_Guest_RichCouple, false);
          
          aeComp.SetLayerDisabled(15, true);
          aeComp.SetLayerDisabled(25, true);
          aeComp.SetLayerDisabled(24, true);
          
          aeComp.SetLayerDisabled(28, true);
				
          _sprite_TopMeterFont.SetText(GetStringFromPennies(lBaseCreditAmount, lBetPerLine));
          _sprite_BottomMeterFont.SetText(GetStringFromPennies(lBaseCreditAmount * 3L, lBetPerLine));
          break;
        // Billionaire:
        case 2:
          // Same layout as the rich couple but with a multiplier of 5, so a base of 200 shows 1000
          // on the bottom meter.
          aeComp.ReplaceLayerWithPhantomSprite(25, _sprite_Guest_Billionaire, false);
          
          aeComp.SetLayerDisabled(15, true);
          aeComp.SetLayerDisabled(21, true);
          aeComp.SetLayerDisabled(23, true);
          aeComp.SetLayerDisabled(27, true);

          _sprite_TopMeterFont.SetText(GetStringFromPennies(lBaseCreditAmount, lBetPerLine));
          _sprite_BottomMeterFont.SetText(GetStringFromPennies(lBaseCreditAmount * 5L, lBetPerLine));
          break;
        default:
          break;
			}
		}

    /// <summary>
    /// Queues the panel's appearance starting at fTime and returns its length: 500 slide-in, 2000
    /// hold and 500 slide-out, 3000 in total.
    /// </summary>
    public float ShowCreditCard(float fTime)
    {
			float fStart = fTime;
			
      // Resetting the position first lets the panel be shown again after a previous run left it at
      // the right.
      _sprite_CreditCardTally.SetMidPosition(_CENTER_LEFT);
      _sprite_CreditCardTally.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
      _sprite_CreditCardTally.QueueMove(fTime, _CENTER_LEFT, _CENTER, _CREDITCARD_MOVE_DURATION, PhantomSpriteInterpolationCurveTypes.SWAPPED_EXPONENTIAL, _FLOAT1 * 2, _FLOAT1);
			
			if (_iFeatureID == 3)
			{
				// Only feature 3 (encouragement) and feature 9 (well done) queue a voice sample,
				// picked at random from the array. The time argument is the move duration.
				_sprite_CreditCardTally.QueuePlaySound(_CREDITCARD_MOVE_DURATION, _assetMap.samples_TB_ENCOURAGEMENT[UnityEngine.Random.Range(0, _assetMap.samples_TB_ENCOURAGEMENT.Length)]);
			}
			else if (_iFeatureID == 9)
			{
				_sprite_CreditCardTally.QueuePlaySound(_CREDITCARD_MOVE_DURATION, _assetMap.sample_TB_WELLDONE[UnityEngine.Random.Range(0, _assetMap.sample_TB_WELLDONE.Length)]);
			}
			
			fTime += _CREDITCARD_MOVE_DURATION + 2000f;
			
      _sprite_CreditCardTally.QueueMove(fTime, _CENTER, _CENTER_RIGHT, _CREDITCARD_MOVE_DURATION, PhantomSpriteInterpolationCurveTypes.EXPONENTIAL, _FLOAT1 * 2, _FLOAT1);
      
			fTime += _CREDITCARD_MOVE_DURATION;
			
      // The fade-out is queued at the moment the exit move ends.
      _sprite_CreditCardTally.QueueFade(fTime, _FLOAT1, _FLOAT0, _FLOAT0);
      
			return fTime - fStart;
    }

    /// <summary>
    /// Only the panel sprite is updated and drawn; guest, property and font sprites appear through
    /// its replaced layers.
    /// </summary>
    public void Update()
    {
      _sprite_CreditCardTally.Update();
    }

    public void Draw()
    {
			_sprite_CreditCardTally.Draw();
    }
		
    /// <summary>
    /// The two flags passed on are complementary tests of betPerline against 100. For example,
    /// betPerline 100 gives (true, false) and 99 gives (false, true).
    /// </summary>
    public string GetStringFromPennies(long winAmount, long betPerline)
    {
      return HydraUtil.GetFormattedNumberStringFromPennies(winAmount, true, (betPerline >= 100), (betPerline < 100), 1, _bShowWinAsCash);
    }
  }
}
