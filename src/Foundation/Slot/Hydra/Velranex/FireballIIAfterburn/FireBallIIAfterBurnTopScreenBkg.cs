/*
 * Builds and drives a slot bonus's top-screen art: planet sprites, five static GIG reel images,
 * three wheel logos, a jackpot meter whose five texts scale with bet per line, a total-bonus-win
 * box counted up by a credit accumulator, and tally banners shown over a dimmed overlay. The
 * constructor creates every sprite and splices font sprites into layers of animated compositions
 * from the asset map, so text set later appears inside those animations. The owner calls
 * Update/Draw each frame for the base layer, and separate Update/Draw pairs for the wheel logos,
 * the jackpot meter and the banner layer. Bonus-specific calls pick one GIG or wheel by ID through
 * switches, and IDs with no case do nothing. Animations, sounds and text changes are queued at
 * timestamps based on PhantomUtil.PhantomGetTimeMS plus offsets.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
///////////////////////////////////////////////////////////////////////////////////
public class FireBallIIAfterBurnTopScreenBkg
{
	//ASSET MAP
	FireballIIAfterburnAssetMap _assetmap_fb2ab;
	
	//SLOT CELEBRATIONS
	private FireBallIIAfterBurnCelebrations _pSlotCelebrationManager;
	
	//BACKGROUND
	private PhantomSprite[] _sprites_PlanetsInBkg;
	/// <summary>
	/// Starts at fade level 0; InitLaunchingFireBalls fades it in and ExitLaunchingFireBalls fades
	/// it out.
	/// </summary>
	private PhantomSprite _sprite_LaunchingTexture;

	//JACKPOT METER 
	private PhantomSprite _sprite_BG_Meter;
	private PhantomSprite _sprite_TotalBonusWin;
	private PhantomSprite _sprite_BlackBg;
	private PhantomSprite _sprite_TotalBonusWinFont;
	/// <summary>
	/// Five font sprites placed into layers 10 to 14 of the jackpot meter composition, so SetText
	/// on them changes the meter's numbers.
	/// </summary>
	private PhantomSprite[] _sprites_JackpotMetersFont;	
	/// <summary>
	/// Jackpot values from the math model, stored in reverse order; UpdateBetAmount multiplies
	/// entry i by bet per line for meter text i.
	/// </summary>
	private PhantomArrayList<int> _iJackpotsValues;
	
	//GIG IMAGES
	private FireBallIIAfterBurnTopStaticGIG _sprite_GIG1Image;
	/// <summary>
	/// GIG1 to GIG5 are chosen by bonus IDs 101, 102, 103, 104 and 15 in the ID-based switches, and
	/// by math indexes 0 to 4 in RevealBonus.
	/// </summary>
	private FireBallIIAfterBurnTopStaticGIG _sprite_GIG2Image;
	private FireBallIIAfterBurnTopStaticGIG _sprite_GIG3Image;
	private FireBallIIAfterBurnTopStaticGIG _sprite_GIG4Image;
	private FireBallIIAfterBurnTopStaticGIG _sprite_GIG5Image;

	/// <summary>
	/// The JP, CR and FG logos answer to wheel IDs 107, 106 and 108, to math indexes 6, 5 and 7 in
	/// RevealBonus, and to position indexes 6, 5 and 7.
	/// </summary>
	private FireBallIIAfterBurnTopStaticWheel _sprite_JPLogoImage;
	private FireBallIIAfterBurnTopStaticWheel _sprite_CRLogoImage;
	private FireBallIIAfterBurnTopStaticWheel _sprite_FGLogoImage;
	
	/// <summary>
	/// Counts up into _sprite_TotalBonusWinFont, which is layer 7 of the total bonus win
	/// composition.
	/// </summary>
	private CreditAccumulator _accum_BonusWin;
	/// <summary>
	/// The total bonus win box slides between (0.5, 0.3) and the screen center; fade-in runs this
	/// way and fade-out runs it in reverse.
	/// </summary>
	private PhantomPoint _pInitialPosition_BonusWin;
	private PhantomPoint _pFinalPosition_BonusWin;
	private PhantomPoint _pMidPoint;

	//BONUS WIN BANNER VARIABLES
	PhantomSprite _sprite_Banner_Main;
	/// <summary>
	/// Shares the main banner's font sprite, so one SetText fills both banners.
	/// </summary>
	PhantomSprite _sprite_Banner_FGExit;
	/// <summary>
	/// One tally banner per composition in the asset map; the fireball feature ID passed to the
	/// tally methods indexes this array and the matching font array.
	/// </summary>
	PhantomSprite[] _sprites_FireBallTallyBanners;
	PhantomSprite _sprite_CongratsMainBannerFont;
	PhantomSprite[] _sprites_FireBallTallyBanners_Font;
	PhantomSprite _sprite_CongratsBannnerParticle;
	
	/// <summary>
	/// Target alpha of the black overlay while banners show; it is faded from 0 to this value and
	/// back.
	/// </summary>
	private float _fBalckBgFadeLevel;
	/// <summary>
	/// Mini banners rise from y 0.53 to 0.43, hold there, then rise to 0.33 while fading out.
	/// </summary>
	private PhantomPoint _point_MiniBannerAnimationStartPoint;
	private PhantomPoint _point_MiniBannerAnimationStayPoint;
	private PhantomPoint _point_MiniBannerAnimationEndPoint;

	//OTHER VARIABLE
	private bool _bShowAsCash; 
	/// <summary>
	/// Set by InitLaunchingFireBalls; StopDummyPayout fades out the free spin music only when it is
	/// true.
	/// </summary>
	private bool _bIsDoingFreeGame;
	/// <summary>
	/// Set true by FadeInTriggeredBonusTallyBanners and cleared by
	/// FadeOutFireBallMainBannerAnimation; while true, later tally banner sounds are delayed to
	/// match their animation.
	/// </summary>
	private bool _bIsMainBannerShown;
	private long _lBetPerLine;
	private long _lBetAmount;

	//////////////////////////////////////////////////////////////////////////////
	public FireBallIIAfterBurnTopScreenBkg(FireballIIAfterburnAssetMap assetMap, HydraPhantomMathModel mathModel, bool bShowAsCash, long BetPerLine, FireBallIIAfterBurnCelebrations pSlotCelebrationManager, long lBetAmount, PhantomTexture BlackOverlay)
	{
		// Construction order matters: planet sprites must exist before the GIG images that receive
		// them, and the jackpot values and meter fonts must be filled before UpdateBetAmount runs.
		_assetmap_fb2ab = assetMap;
		_pSlotCelebrationManager = pSlotCelebrationManager;
		_lBetPerLine = BetPerLine;
		_lBetAmount = lBetAmount;
		_pMidPoint = new PhantomPoint(0.5f, 0.5f);
		int iIterator = 0;

		_sprites_PlanetsInBkg = new PhantomSprite[8];
		for(iIterator = 0; iIterator < _sprites_PlanetsInBkg.Length; iIterator++)
		{
			// Sprite i uses texture i but is placed at position GetAppropriateIndex(i), e.g. i = 0
			// goes to position 6 (coord 14), the JP logo's spot, and i = 7 goes to position 5
			// (coord 12), the CR logo's spot.
			_sprites_PlanetsInBkg[iIterator] = PhantomSpriteFactory.CreateTextureSprite(_assetmap_fb2ab.textures_PlanetsImages[iIterator], GetMidPointForPlanet(GetAppropriateIndex(iIterator)), 1.0f);
		}
		
		// The launching texture starts invisible.
		_sprite_LaunchingTexture = PhantomSpriteFactory.CreateTextureSprite(_assetmap_fb2ab.texture_LaunchingFireBallTexture, _assetmap_fb2ab.Coords.GetMidPoint(22), 0.0f);

		PhantomPoint BgImagePoint = _assetmap_fb2ab.Coords.GetMidPoint(15);//BG Image

		//GIG SPRITE IMAGES
		_sprite_GIG1Image = new FireBallIIAfterBurnTopStaticGIG(_assetmap_fb2ab.aeComps_GigReelsBgs[0], _assetmap_fb2ab.aeComps_GigStaticReels[0], _assetmap_fb2ab.aeComp_GigTopReelFrame.Clone(), GetMidPointForPlanet(0), 0.16f, _assetmap_fb2ab.texture_SpinsCounterBg, _assetmap_fb2ab.font_JackpotMeterText, GetMidPointForSpinMeter(0), _sprites_PlanetsInBkg[5], BgImagePoint);
		_sprite_GIG2Image = new FireBallIIAfterBurnTopStaticGIG(_assetmap_fb2ab.aeComps_GigReelsBgs[1], _assetmap_fb2ab.aeComps_GigStaticReels[1], _assetmap_fb2ab.aeComp_GigTopReelFrame.Clone(), GetMidPointForPlanet(1), 0.18f, _assetmap_fb2ab.texture_SpinsCounterBg, _assetmap_fb2ab.font_JackpotMeterText, GetMidPointForSpinMeter(1), _sprites_PlanetsInBkg[4], BgImagePoint);
		_sprite_GIG3Image = new FireBallIIAfterBurnTopStaticGIG(_assetmap_fb2ab.aeComps_GigReelsBgs[2], _assetmap_fb2ab.aeComps_GigStaticReels[2], _assetmap_fb2ab.aeComp_GigTopReelFrame.Clone(), GetMidPointForPlanet(2), 0.30f, _assetmap_fb2ab.texture_SpinsCounterBg, _assetmap_fb2ab.font_JackpotMeterText, GetMidPointForSpinMeter(2), _sprites_PlanetsInBkg[3], BgImagePoint);
		_sprite_GIG4Image = new FireBallIIAfterBurnTopStaticGIG(_assetmap_fb2ab.aeComps_GigReelsBgs[3], _assetmap_fb2ab.aeComps_GigStaticReels[3], _assetmap_fb2ab.aeComp_GigTopReelFrame.Clone(), GetMidPointForPlanet(3), 0.45f, _assetmap_fb2ab.texture_SpinsCounterBg, _assetmap_fb2ab.font_JackpotMeterText, GetMidPointForSpinMeter(3), _sprites_PlanetsInBkg[2], BgImagePoint);
		_sprite_GIG5Image = new FireBallIIAfterBurnTopStaticGIG(_assetmap_fb2ab.aeComps_GigReelsBgs[4], _assetmap_fb2ab.aeComps_GigStaticReels[4], _assetmap_fb2ab.aeComp_GigTopReelFrame.Clone(), GetMidPointForPlanet(4), 0.4f, _assetmap_fb2ab.texture_SpinsCounterBg, _assetmap_fb2ab.font_JackpotMeterText, GetMidPointForSpinMeter(4), _sprites_PlanetsInBkg[1], BgImagePoint);

		// All three wheel logos get coord 24 as their last point; their spin meters are offset
		// from the logo points by GetMidPointForSpinMeter.
		_sprite_JPLogoImage = new FireBallIIAfterBurnTopStaticWheel(_assetmap_fb2ab.aeComp_LogoJackpotWheel, GetMidPointForPlanet(6), 0.59f, _assetmap_fb2ab.texture_SpinsCounterBg, _assetmap_fb2ab.font_JackpotMeterText, GetMidPointForSpinMeter(6), _assetmap_fb2ab.Coords.GetMidPoint(24));
		_sprite_CRLogoImage = new FireBallIIAfterBurnTopStaticWheel(_assetmap_fb2ab.aeComp_LogoCreditWheel, GetMidPointForPlanet(5), 0.59f, _assetmap_fb2ab.texture_SpinsCounterBg, _assetmap_fb2ab.font_JackpotMeterText, GetMidPointForSpinMeter(5), _assetmap_fb2ab.Coords.GetMidPoint(24));
		_sprite_FGLogoImage = new FireBallIIAfterBurnTopStaticWheel(_assetmap_fb2ab.aeComp_Wheel_FGLogo, GetMidPointForPlanet(7), 0.8f, _assetmap_fb2ab.texture_SpinsCounterBg, _assetmap_fb2ab.font_JackpotMeterText, GetMidPointForSpinMeter(7), _assetmap_fb2ab.Coords.GetMidPoint(24));
		
		//JACKPOT METERS
		_sprites_JackpotMetersFont = new PhantomSprite[5];
		// Eight colors: the first five tint the jackpot meter layers, and
		// InitializeFireBallBanners uses entry i for tally banner i, so there must be no more
		// tally banners than colors.
		PhantomColor[] JackpotColors = new PhantomColor[] { new PhantomColor(1.0f, 0.2509804f, 0.78431374f), new PhantomColor(0.28235295f, 1.0f, 0.0f), new PhantomColor(0.9098039f, 0.21568628f, 1.0f), new PhantomColor(0.007843138f, 0.8352941f, 0.99607843f), new PhantomColor(1.0f, 0.72156864f, 0.0f), new PhantomColor(1.0f, 0.0f, 1.0f), new PhantomColor(0.98039216f, 0.007843138f, 0.007843138f), new PhantomColor(0.12941177f, 1.0f, 1.0f)};

		// Text i goes into layer 10 + i while the color goes to layer 4 - i, e.g. text 0 pairs
		// with layer 4 and text 4 with layer 0.
		for (iIterator = 0; iIterator < 5; iIterator++)
		{
			//Jackpot Meters have colored font
			_sprites_JackpotMetersFont[iIterator] = PhantomSpriteFactory.CreateFontSprite(_assetmap_fb2ab.font_JackpotMeterText, default(PhantomPoint), 1.0f, string.Empty);
			_sprites_JackpotMetersFont[iIterator].SetScale(0.5f);
			_assetmap_fb2ab.aeComp_BG_meter.ReplaceLayerWithPhantomSprite(10 + iIterator, _sprites_JackpotMetersFont[iIterator], false);
			_assetmap_fb2ab.aeComp_BG_meter.SetColorForLayer(4 - iIterator, JackpotColors[iIterator]); //SetColorForLayer is called for the JackpotMeterTextLayers
		}
		
		// The meter sprite wraps the composition after its text layers are replaced and tinted.
		_sprite_BG_Meter = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetmap_fb2ab.aeComp_BG_meter, _pMidPoint, 1f);
		
		//BONUS WIN ACCUMULATOR
		_bShowAsCash = bShowAsCash;
		// Needs the math model to be a FireBallIIAfterBurnMathModel; with any other type the `as`
		// cast gives null and this call throws.
		List<int> JackpotValues = (mathModel as FireBallIIAfterBurnMathModel).GetJackpotValues();
		_iJackpotsValues = new PhantomArrayList<int>();
		// Reverses the list, e.g. values [a, b, c, d, e] are stored as [e, d, c, b, a];
		// UpdateBetAmount reads indexes 0 to 4, so the list needs at least five entries.
		for(iIterator = JackpotValues.Count - 1; iIterator >= 0; iIterator--)
		{
			_iJackpotsValues.Add(JackpotValues[iIterator]);
		}

		_pInitialPosition_BonusWin = new PhantomPoint(0.5f, 0.3f);
		_pFinalPosition_BonusWin = _pMidPoint;

		_sprite_TotalBonusWinFont = PhantomSpriteFactory.CreateFontSprite(_assetmap_fb2ab.font_TotalBonusWin, _pMidPoint, 1.0f, string.Empty);
		_sprite_TotalBonusWinFont.SetScale(0.75f);
		// Text is limited to the width of rect 26.
		_sprite_TotalBonusWinFont.SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(26).w);
		_assetmap_fb2ab.aeComp_TotalBonusWin.ReplaceLayerWithPhantomSprite(7, _sprite_TotalBonusWinFont, false);

		// The box starts invisible at its initial position until FadeInTotalBonusWinBanner runs.
		_sprite_TotalBonusWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetmap_fb2ab.aeComp_TotalBonusWin, _pInitialPosition_BonusWin, 0.0f);
		_accum_BonusWin = new CreditAccumulator(_sprite_TotalBonusWinFont);
		_accum_BonusWin.ShowAsCash = _bShowAsCash;
		_accum_BonusWin.SetUsesAbbreviatedMoneyString(true);

		// Fills the meter texts now that the values and font sprites exist.
		UpdateBetAmount(BetPerLine, lBetAmount);

		//BUG : Donot switch Order of the Banners Creation
		//miniBanners Creation Order
		_sprite_BlackBg = PhantomSpriteFactory.CreateTextureSprite(BlackOverlay, new PhantomPoint(0.5f, 0.5f), 0.0f);
		// A large scale lets the overlay texture cover the screen; its color starts fully
		// transparent, and banner calls fade it to _fBalckBgFadeLevel.
		_sprite_BlackBg.SetScale(50);
		_sprite_BlackBg.SetColor(new PhantomColor(0, 0, 0, 0));
		_fBalckBgFadeLevel = 0.7f;
		
		//MiniBanner Initialisations
		InitializeFireBallBanners(JackpotColors);
		// InitializeFireBallBanners reads neither this flag nor the mini banner points, so they
		// can be set after it.
		_bIsMainBannerShown = false;
		_point_MiniBannerAnimationStartPoint = new PhantomPoint(0.5f, 0.53f); 
		_point_MiniBannerAnimationStayPoint = new PhantomPoint(0.5f, 0.43f);
		_point_MiniBannerAnimationEndPoint = new PhantomPoint(0.5f, 0.33f);
	}

	/// <summary>
	/// Needs at least five GIGs; GIG2 gets the diamond payline composition and the others the
	/// straight one, each wrapped in a new sprite at coord 20 that starts invisible.
	/// </summary>
	public void AssignAppropriateGIG(FireBallIIAfterBurnGIG[] GIGs)
	{
		_sprite_GIG1Image.AssignGIG(GIGs[0], PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetmap_fb2ab.aeComp_GIG_StraightPayline, _assetmap_fb2ab.Coords.GetMidPoint(20), 0.0f));
		_sprite_GIG2Image.AssignGIG(GIGs[1], PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetmap_fb2ab.aeComp_GIG_DiamondPayline, _assetmap_fb2ab.Coords.GetMidPoint(20), 0.0f));
		_sprite_GIG3Image.AssignGIG(GIGs[2], PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetmap_fb2ab.aeComp_GIG_StraightPayline, _assetmap_fb2ab.Coords.GetMidPoint(20), 0.0f));
		_sprite_GIG4Image.AssignGIG(GIGs[3], PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetmap_fb2ab.aeComp_GIG_StraightPayline, _assetmap_fb2ab.Coords.GetMidPoint(20), 0.0f));
		_sprite_GIG5Image.AssignGIG(GIGs[4], PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetmap_fb2ab.aeComp_GIG_StraightPayline, _assetmap_fb2ab.Coords.GetMidPoint(20), 0.0f));
	}
	
	/// <summary>
	/// Maps a planet array index to a position index for GetMidPointForPlanet; 7 and any value
	/// outside 0 to 6 fall to 5.
	/// </summary>
	private int GetAppropriateIndex(int index)
	{
		switch (index)
		{
			case 0: return 6;
			case 1: return 4;
			case 2: return 3;
			case 3: return 2;
			case 4: return 1;
			case 5: return 0;
			case 6: return 7;
			default: return 5;
		}
	}
	
	/// <summary>
	/// Position indexes 0 to 4 map to coords 7 to 11, 5 to 12, 6 to 14 and 7 to 13; any other index
	/// leaves iPlanetID at 0 and returns coord 0.
	/// </summary>
	private PhantomPoint GetMidPointForPlanet(int index)
	{
		int iPlanetID = 0;
		switch (index)
		{
			case 6: iPlanetID = 14; break;
			case 5: iPlanetID = 12; break;
			case 7: iPlanetID = 13; break;
			case 0: iPlanetID = 7; break;
			case 1: iPlanetID = 8; break;
			case 2: iPlanetID = 9; break;
			case 3: iPlanetID = 10; break;
			case 4: iPlanetID = 11; break;
		}
		
		return _assetmap_fb2ab.Coords.GetMidPoint(iPlanetID);
	}

	/// <summary>
	/// Offsets a position's point to place its spin counter, subtracting delta x and adding delta
	/// y; e.g. index 3 has delta (-0.12, 0.03), so the counter lands 0.12 right of and 0.03 below
	/// the planet point. Indexes outside 0 to 7 get no offset.
	/// </summary>
	public PhantomPoint GetMidPointForSpinMeter(int index)
	{
		PhantomPoint BasePoint = GetMidPointForPlanet(index);
		PhantomPoint DeltaPoint = new PhantomPoint(0.0f, 0.0f);
		switch (index)
		{
			case 6: DeltaPoint = new PhantomPoint(0.05f, 0.01f); break;
			case 5: DeltaPoint = new PhantomPoint(0.1f, 0.03f); break;
			case 7: DeltaPoint = new PhantomPoint(0.08f, 0.01f); break;
			case 0: DeltaPoint = new PhantomPoint(0.05f, 0.032f); break;
			case 1: DeltaPoint = new PhantomPoint(0.06f, 0.015f); break;
			case 2: DeltaPoint = new PhantomPoint(-0.07f, 0.015f); break;
			case 3: DeltaPoint = new PhantomPoint(-0.12f, 0.03f); break;
			case 4: DeltaPoint = new PhantomPoint(-0.1f, 0.035f); break;
		}

		BasePoint.x -= DeltaPoint.x;
		BasePoint.y += DeltaPoint.y;

		return BasePoint;
	}

	/// <summary>
	/// Each meter shows BetPerLine times its jackpot value, e.g. a bet per line of 25 and a value
	/// of 1000 give 25000 pennies; the third formatting flag is on once the bet per line reaches
	/// 100. The accumulator uses the stored bet per line on its next Update.
	/// </summary>
	public void UpdateBetAmount(long BetPerLine, long BetAmount)
	{
		//Update Jackpot Values
		int iIterator = 0;
		_lBetPerLine = BetPerLine;
		_lBetAmount = BetAmount;
		for (iIterator = 0; iIterator < _sprites_JackpotMetersFont.Length; iIterator++)
		{
			_sprites_JackpotMetersFont[iIterator].SetText(HydraUtil.GetFormattedNumberStringFromPennies(BetPerLine * (long) _iJackpotsValues[iIterator], true, BetPerLine >= 100L, false, 1, _bShowAsCash));
		}
	}

	//////////////////////////////////////////////////////////////////////////////
	public void Update()
	{
		// Only planets 0, 6 and 7, the ones at the wheel logo spots, are updated and drawn here;
		// planets 1 to 5 were handed to the GIG images.
		_sprite_LaunchingTexture.Update();
		_sprites_PlanetsInBkg[0].Update();//Planet in the middle
		_sprites_PlanetsInBkg[6].Update();//Planet at top near GIG4
		_sprites_PlanetsInBkg[7].Update();//Planet at bottom near Logo 6
		
		// GIG images are updated in the same order they are drawn.
		_sprite_GIG1Image.Update();
		_sprite_GIG2Image.Update();
		_sprite_GIG3Image.Update();
		_sprite_GIG4Image.Update();
		_sprite_GIG5Image.Update();

		// Update base game totals.  These engage an accumulator counter.
		_accum_BonusWin.Update(SlotMachineDenominations.PENNY, _bShowAsCash, _lBetPerLine);
	}
		
	/// <summary>
	/// The font sprites are not updated here; they live inside the banner and box compositions
	/// updated below.
	/// </summary>
	public void UpdateBonusWinBanner()
	{
		_sprite_BlackBg.Update();
		_sprite_TotalBonusWin.Update();
		_sprite_Banner_Main.Update();
		_sprite_Banner_FGExit.Update();
		
		//Draw FIRE BALL Banners
		for(int iIterator = 0; iIterator < _sprites_FireBallTallyBanners.Length; iIterator++)
		{
			_sprites_FireBallTallyBanners[iIterator].Update();
		}
		_sprite_CongratsBannnerParticle.Update();
	}

	/// <summary>
	/// Draw order sets layering: overlay at the back, then the total box, tally banners, the main
	/// and FG exit banners, and the particle effect on top.
	/// </summary>
	public void DrawBonusWinBanner()
	{
		_sprite_BlackBg.Draw();
		_sprite_TotalBonusWin.Draw();
		
		//Draw FIRE BALL Banners
		for(int iIterator = 0; iIterator < _sprites_FireBallTallyBanners.Length; iIterator++)
		{
			_sprites_FireBallTallyBanners[iIterator].Draw();
		}

		_sprite_Banner_Main.Draw();
		_sprite_Banner_FGExit.Draw();
		
		_sprite_CongratsBannnerParticle.Draw();
	}
	
	public void Draw()
	{
		_sprite_LaunchingTexture.Draw();
		_sprites_PlanetsInBkg[0].Draw();//Planet in the middle
		_sprites_PlanetsInBkg[6].Draw();//Planet at top near GIG4
		_sprites_PlanetsInBkg[7].Draw();//Planet at bottom near Logo 6

		_sprite_GIG1Image.Draw();
		_sprite_GIG2Image.Draw();
		_sprite_GIG3Image.Draw();
		_sprite_GIG4Image.Draw();
		_sprite_GIG5Image.Draw();
	}
	
	/// <summary>
	/// Draws the GIGs' bonus-layer parts so the owner can place them apart from the base Draw.
	/// </summary>
	public void DrawGIGOnBonusLayer()
	{
		_sprite_GIG1Image.DrawOnBonus();
		_sprite_GIG2Image.DrawOnBonus();
		_sprite_GIG3Image.DrawOnBonus();
		_sprite_GIG4Image.DrawOnBonus();
		_sprite_GIG5Image.DrawOnBonus();
	}
	
	/// <summary>
	/// All three logos update together but draw through separate calls, so the owner can interleave
	/// them with other layers.
	/// </summary>
	public void UpdateWheelLogo()
	{
		_sprite_CRLogoImage.Update();
		_sprite_JPLogoImage.Update();
		_sprite_FGLogoImage.Update();
	}
	
	public void DrawCRWheelLogo()
	{
		_sprite_CRLogoImage.Draw();
	}

	public void DrawJPWheelLogo()
	{
		_sprite_JPLogoImage.Draw();
	}

	public void DrawFGWheelLogo()
	{
		_sprite_FGLogoImage.Draw();
	}
	
	/// <summary>
	/// The meter draws only through this call and is not part of Draw.
	/// </summary>
	public void DrawJackpotMeter()
	{
		_sprite_BG_Meter.Draw();
	}
	
	public void UpdateJackpotMeter()
	{
		_sprite_BG_Meter.Update();
	}

	/// <summary>
	/// Only the GIG matching the ID is moved, and the ID is passed on to it; other IDs do nothing.
	/// </summary>
	public void InitGIGIntro(int GIGBonusID)
	{
		//Move only the GIG that has been picked up to the center
		switch(GIGBonusID)
		{
			case 101:
				_sprite_GIG1Image.MoveToCenter(GIGBonusID);
				break;
			case 102:
				_sprite_GIG2Image.MoveToCenter(GIGBonusID);
				break;
			case 103:
				_sprite_GIG3Image.MoveToCenter(GIGBonusID);
				break;
			case 104:
				_sprite_GIG4Image.MoveToCenter(GIGBonusID);
				break;
			case 15:
				_sprite_GIG5Image.MoveToCenter(GIGBonusID);
				break;
		}
	}
	
	/// <summary>
	/// Uses the same ID mapping as InitGIGIntro.
	/// </summary>
	public void SetSymbolsLayerState(int GIGBonusID, bool IsEnabled)
	{
		switch(GIGBonusID)
		{
			case 101:
				_sprite_GIG1Image.SetSymbolsLayerState(IsEnabled);
				break;
			case 102:
				_sprite_GIG2Image.SetSymbolsLayerState(IsEnabled);
				break;
			case 103:
				_sprite_GIG3Image.SetSymbolsLayerState(IsEnabled);
				break;
			case 104:
				_sprite_GIG4Image.SetSymbolsLayerState(IsEnabled);
				break;
			case 15:
				_sprite_GIG5Image.SetSymbolsLayerState(IsEnabled);
				break;
		}
	}
	
	/// <summary>
	/// Re-enables the symbols layer first, then sends the same GIG back.
	/// </summary>
	public void InitGIGOutro(int GIGBonusID)
	{
		//Move back that bonus to original posiiton
		//Enable the Symbols layer on the GIG animation
		SetSymbolsLayerState(GIGBonusID, true);
		switch(GIGBonusID)
		{
			case 101:
				_sprite_GIG1Image.MoveBackToInitialPosition();
				break;
			case 102:
				_sprite_GIG2Image.MoveBackToInitialPosition();
				break;
			case 103:
				_sprite_GIG3Image.MoveBackToInitialPosition();
				break;
			case 104:
				_sprite_GIG4Image.MoveBackToInitialPosition();
				break;
			case 15:
				_sprite_GIG5Image.MoveBackToInitialPosition();
				break;
		}
		
	}
	
	
	/// <summary>
	/// Unknown IDs leave every counter unchanged.
	/// </summary>
	public void DecrementGIGSpinCounter(int GIGBonusID)
    {
		switch(GIGBonusID)
		{
			case 101:
				_sprite_GIG1Image.DecrementCounter();
				break;
			case 102:
				_sprite_GIG2Image.DecrementCounter();
				break;
			case 103:
				_sprite_GIG3Image.DecrementCounter();
				break;
			case 104:
				_sprite_GIG4Image.DecrementCounter();
				break;
			case 15:
				_sprite_GIG5Image.DecrementCounter();
				break;
		}
    }
	
	/// <summary>
	/// Returns 0 for unknown IDs, which cannot be told apart from a GIG with no spins left.
	/// </summary>
	public int GetGIGSpinsCounter(int GIGBonusID)
	{
		switch(GIGBonusID)
		{
			case 101:
				return _sprite_GIG1Image.GetGIGSpinCount;
			case 102:
				return _sprite_GIG2Image.GetGIGSpinCount;
			case 103:
				return _sprite_GIG3Image.GetGIGSpinCount;
			case 104:
				return _sprite_GIG4Image.GetGIGSpinCount;
			case 15:
				return _sprite_GIG5Image.GetGIGSpinCount;
			default:
				return 0;
		}
	}
	
	
	/// <summary>
	/// With the call at time T, the meter fades out over T to T+500 and the launching texture fades
	/// in over T+500 to T+1000, so the two never overlap. All GIG and wheel spin counters are reset
	/// here.
	/// </summary>
	public void InitLaunchingFireBalls(bool bIsDoingFreeGame)
    {
		_bIsDoingFreeGame = bIsDoingFreeGame;
		FadeOutBGMeter(500);
		_sprite_LaunchingTexture.QueueFade(PhantomUtil.PhantomGetTimeMS() + 500, 0.0f, 1.0f, 500);
		
		//Reset all counters.
		_sprite_GIG1Image.ResetStaticGIGCounter();
		_sprite_GIG2Image.ResetStaticGIGCounter();
		_sprite_GIG3Image.ResetStaticGIGCounter();
		_sprite_GIG4Image.ResetStaticGIGCounter();
		_sprite_GIG5Image.ResetStaticGIGCounter();

		_sprite_CRLogoImage.ResetStaticWheelCounter();
		_sprite_JPLogoImage.ResetStaticWheelCounter();
		_sprite_FGLogoImage.ResetStaticWheelCounter();
    }
	
	/// <summary>
	/// Starts the fade-out at once, over 500.
	/// </summary>
	public void ExitLaunchingFireBalls()
	{
		_sprite_LaunchingTexture.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1.0f, 0.0f, 500);
	}
	
	/// <summary>
	/// Indexes 0 to 4 fade in a GIG; 5 to 7 fade in a wheel logo and fade out the planet at the
	/// same spot, e.g. index 5 fades in the CR logo and fades planet 7 (coord 12) from 1 to 0 over
	/// T+500 to T+1000. FadeInPlanets brings such a planet back.
	/// </summary>
	public void RevealBonus(int MathIndexForBonus)
	{
		int iFadeInDuration = 500;
		int iFadeOutDuration = 500;
		
		float fPlanetFadeStart = PhantomUtil.PhantomGetTimeMS();
		fPlanetFadeStart += iFadeInDuration;
		
		switch(MathIndexForBonus)
		{
			case 0:
				_sprite_GIG1Image.FadeIn(iFadeInDuration, iFadeOutDuration);
				break;
			case 1:
				_sprite_GIG2Image.FadeIn(iFadeInDuration, iFadeOutDuration);
				break;
			case 2:
				_sprite_GIG3Image.FadeIn(iFadeInDuration, iFadeOutDuration);
				break;
			case 3:
				_sprite_GIG4Image.FadeIn(iFadeInDuration, iFadeOutDuration);
				break;
			case 4:
				_sprite_GIG5Image.FadeIn(iFadeInDuration, iFadeOutDuration);
				break;
			case 5:
				_sprites_PlanetsInBkg[7].QueueFade(fPlanetFadeStart, 1.0f, 0.0f, iFadeOutDuration);
				_sprite_CRLogoImage.FadeIn(iFadeInDuration, iFadeOutDuration);
				break;
			case 6:
				_sprites_PlanetsInBkg[0].QueueFade(fPlanetFadeStart, 1.0f, 0.0f, iFadeOutDuration);
				_sprite_JPLogoImage.FadeIn(iFadeInDuration, iFadeOutDuration);
				break;
			case 7:
				_sprites_PlanetsInBkg[6].QueueFade(fPlanetFadeStart, 1.0f, 0.0f, iFadeOutDuration);
				_sprite_FGLogoImage.FadeIn(iFadeInDuration, iFadeOutDuration);
				break;
		}
	}
	
	/// <summary>
	/// Resets every GIG and every wheel logo whatever bonus was played.
	/// </summary>
	public void ResetAllBonuses()
	{
		_sprite_GIG1Image.ResetStaticGIG();
		_sprite_GIG2Image.ResetStaticGIG();
		_sprite_GIG3Image.ResetStaticGIG();
		_sprite_GIG4Image.ResetStaticGIG();
		_sprite_GIG5Image.ResetStaticGIG();

		_sprite_CRLogoImage.ResetWheel();
		_sprite_JPLogoImage.ResetWheel();
		_sprite_FGLogoImage.ResetWheel();
	}
	
	/// <summary>
	/// With the jackpot wheel enabled the meter shrinks to 0.8 and moves to (0.5, 0.55); otherwise
	/// it returns to full size at center. A zero duration gives an instant fade.
	/// </summary>
	public void FadeInBGMeter(int duration = 0, bool bIsJackpotWheelEnabled = false)
	{
		if(bIsJackpotWheelEnabled)
		{
			_sprite_BG_Meter.SetScale(0.8f);
			_sprite_BG_Meter.SetPosition(0.5f, 0.55f);
		}
		else
		{
			_sprite_BG_Meter.SetScale(1.0f);
			_sprite_BG_Meter.SetMidPosition(_pMidPoint);
		}
		_sprite_BG_Meter.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.0f, 1.0f, duration);
	}
	
	public void FadeOutBGMeter(int duration = 0)
	{
		_sprite_BG_Meter.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1.0f, 0.0f, duration);
	}
	
	/// <summary>
	/// Sets the fade level straight to 1 with no animation; the index must be 0 to 7.
	/// </summary>
	public void FadeInPlanets(int iPlanetIndex)
	{
		_sprites_PlanetsInBkg[iPlanetIndex].SetFadeLevel(1.0f);
	}

	/// <summary>
	/// IDs 106, 107 and 108 select the CR, JP and FG logos, each given the same position index it
	/// was built with; other IDs do nothing.
	/// </summary>
	public void MoveWheelToCenter(int iWheelBonusID)
	{
		//Move only the required Wheel Logo to the center
		switch(iWheelBonusID) 
		{
			case 106:
				_sprite_CRLogoImage.GetMidPointForSpinMeterInWheelBonus(5);
				_sprite_CRLogoImage.PlayIntroAnimationForWheelLogo();
				break;
			case 107:
				_sprite_JPLogoImage.GetMidPointForSpinMeterInWheelBonus(6);
				_sprite_JPLogoImage.PlayIntroAnimationForWheelLogo();
				break;
			case 108:
				_sprite_FGLogoImage.GetMidPointForSpinMeterInWheelBonus(7);
				_sprite_FGLogoImage.PlayIntroAnimationForWheelLogo();
				break;
		}
	}
	
	/// <summary>
	/// Queues the outro at fTime and starts the move back at the time the outro returns.
	/// </summary>
	public void MoveWheelBackToInitialPosition(float fTime, int iWheelBonusID)
	{
		//Move back that bonus to original posiiton
		switch(iWheelBonusID) 
		{
			case 106:
				float fCRAnimTime = _sprite_CRLogoImage.PlayOutroAnimationForWheelLogo(fTime);
				_sprite_CRLogoImage.MoveBackToInitialPosition(fCRAnimTime, 106);
				break;
			case 107:
				float fJPAnimTime = _sprite_JPLogoImage.PlayOutroAnimationForWheelLogo(fTime);
				_sprite_JPLogoImage.MoveBackToInitialPosition(fJPAnimTime, 107);
				break;
			case 108:
				float fFreeSpinAnimTime = _sprite_FGLogoImage.PlayOutroAnimationForWheelLogo(fTime);
				_sprite_FGLogoImage.MoveBackToInitialPosition(fFreeSpinAnimTime, 108);
				break;
		}
	}
	
	public void FlipAnimationPlaybackForWheel(int iWheelBonusID)
	{
		switch(iWheelBonusID) 
		{
			case 106:
				_sprite_CRLogoImage.FlipAnimationPlaybackForWheel();
				break;
			case 107:
				_sprite_JPLogoImage.FlipAnimationPlaybackForWheel();
				break;
			case 108:
				_sprite_FGLogoImage.FlipAnimationPlaybackForWheel();
				break;
		}
	}

	/// <summary>
	/// The current counter value and time are passed through unchanged to the chosen logo.
	/// </summary>
	public void DecrementWheelSpinCounter(int iWheelBonusID, int iCurrentSpinCounter, float fTime)
	{
		switch(iWheelBonusID) 
		{
			case 106:
				_sprite_CRLogoImage.DecrementWheelSpinCounter(iCurrentSpinCounter, fTime);
				break;
			case 107:
				_sprite_JPLogoImage.DecrementWheelSpinCounter(iCurrentSpinCounter, fTime);
				break;
			case 108:
				_sprite_FGLogoImage.DecrementWheelSpinCounter(iCurrentSpinCounter, fTime);
				break;
		}
	}


	/// <summary>
	/// Only resets the count; the text already shown stays until the accumulator writes again.
	/// </summary>
	public void ResetAccumulatorBeforeStart()
	{
		_accum_BonusWin.iCurrentValue = 0;
	}
	
	/// <summary>
	/// Runs only when the box is not fully visible: clears the text and count, then slides it up
	/// over 1000 and fades it in over 700. When it is already visible the count is kept, so later
	/// additions keep adding to the total.
	/// </summary>
	public void FadeInTotalBonusWinBanner(float fTime)
	{
		if(_sprite_TotalBonusWin.GetFadeLevel() != 1.0f)
		{
			_sprite_TotalBonusWinFont.SetText(string.Empty);
			_accum_BonusWin.iCurrentValue = 0;
		
			_sprite_TotalBonusWin.QueueMove(fTime, _pInitialPosition_BonusWin, _pFinalPosition_BonusWin, 1000.0f);
			_sprite_TotalBonusWin.QueueFade(fTime, 0.0f, 1.0f, 700.0f);
		}
	}
	
	/// <summary>
	/// Queues the count-up and the roll-up loop sound at the same time.
	/// </summary>
	public void AddCreditsToAccumulator(long lBonusWinAmount, float fTime, float fCountUpDuration) 
	{
		_accum_BonusWin.Add(lBonusWinAmount, fCountUpDuration, fTime);
		_sprite_TotalBonusWin.QueuePlaySound(fTime, _assetmap_fb2ab.sample_fireball_bonusgames_rollup_loop, true);
	}
	
	/// <summary>
	/// Runs only when the box is not already invisible, reversing the fade-in move and fade.
	/// </summary>
	public void FadeOutTotalBonusWinBanner()
	{
		float fTime = PhantomUtil.PhantomGetTimeMS();
		if (_sprite_TotalBonusWin.GetFadeLevel() != 0.0f)
		{
			_sprite_TotalBonusWin.QueueMove(fTime, _pFinalPosition_BonusWin, _pInitialPosition_BonusWin, 1000.0f);
			_sprite_TotalBonusWin.QueueFade(fTime, 1.0f, 0.0f, 700.0f);
		}
	}

	/// <summary>
	/// The main banner font is layer 7 of both the main and FG exit compositions; each tally banner
	/// gets its own font in layer 2 and color entry i on layer 0, and is wrapped in a sprite only
	/// after those changes.
	/// </summary>
	private void InitializeFireBallBanners(PhantomColor[] BannerColors)
	{
		_sprite_Banner_Main = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetmap_fb2ab.aeComp_Banner_Main, _pMidPoint, 0.0f);

		_sprite_CongratsMainBannerFont = PhantomSpriteFactory.CreateFontSprite(_assetmap_fb2ab.font_CongratsBannerText, _pMidPoint, 1.0f, string.Empty);
		_sprite_CongratsMainBannerFont.SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(28).w);
		_assetmap_fb2ab.aeComp_Banner_Main.ReplaceLayerWithPhantomSprite(7, _sprite_CongratsMainBannerFont, false);

		_sprite_Banner_FGExit = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetmap_fb2ab.aeComp_FGExitBanner, _pMidPoint, 0.0f);
		// The same font sprite object as the main banner, so text set for one shows in both.
		_assetmap_fb2ab.aeComp_FGExitBanner.ReplaceLayerWithPhantomSprite(7, _sprite_CongratsMainBannerFont, true);

		_sprites_FireBallTallyBanners = new PhantomSprite[_assetmap_fb2ab.aeComps_FireBall_Tally_Banners.Length];
		_sprites_FireBallTallyBanners_Font = new PhantomSprite[_assetmap_fb2ab.aeComps_FireBall_Tally_Banners.Length];

		for (int iIterator = 0; iIterator < _sprites_FireBallTallyBanners.Length; iIterator++)
		{
			_sprites_FireBallTallyBanners_Font[iIterator] = PhantomSpriteFactory.CreateFontSprite(_assetmap_fb2ab.font_CongratsBannerText, _pMidPoint, 1.0f, string.Empty);
			SetRectForFireBallBanners(iIterator);
			_assetmap_fb2ab.aeComps_FireBall_Tally_Banners[iIterator].ReplaceLayerWithPhantomSprite(2, _sprites_FireBallTallyBanners_Font[iIterator], false);
			_assetmap_fb2ab.aeComps_FireBall_Tally_Banners[iIterator].SetColorForLayer(0, BannerColors[iIterator]); //SetColorForLayer is called for the JackpotMeterTextLayers
			_sprites_FireBallTallyBanners[iIterator] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetmap_fb2ab.aeComps_FireBall_Tally_Banners[iIterator], _pMidPoint, 0.0f);
		}

		_sprite_CongratsBannnerParticle = PhantomSpriteFactory.CreateParticleSprite(_assetmap_fb2ab.particle_CongratsBannner, _pMidPoint, 1.0f, true, true);
	}

	/// <summary>
	/// With the call at time T, the overlay fades to _fBalckBgFadeLevel over 500 and the total is
	/// written. Layer 8 of the main banner is enabled only when bIsFGConditionMet;
	/// bIsFGTallyConditionMet picks the FG exit banner, with its sound, instead of the main banner.
	/// </summary>
	public void FadeInFireBallMainBannerAnimation(long lTotalBonusWinAmount, bool bIsFGConditionMet, bool bIsFGTallyConditionMet)
	{
		float fAnimQTime = PhantomUtil.PhantomGetTimeMS();

		_sprite_BlackBg.QueueFade(fAnimQTime, 0, _fBalckBgFadeLevel, 500);

		_sprite_CongratsMainBannerFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lTotalBonusWinAmount, true, _lBetPerLine >= 100, false, 1, _bShowAsCash));

		//Totalbox_intro_loop_1 or Totalbox_intro_loop_2 based on whether FG is also tallied or not
		if (bIsFGConditionMet)
		{
			_assetmap_fb2ab.aeComp_Banner_Main.SetLayerDisabled(8, false);
		}
		else
		{
			_assetmap_fb2ab.aeComp_Banner_Main.SetLayerDisabled(8, true);
		}

		//Totalbox_outro_loop_1 : CREDIT / JACKPOT
		//Totalbox_outro_loop_2 : CREDIT / JACKPOT / FREESPINS 
		if (bIsFGTallyConditionMet)
		{
			_sprite_Banner_FGExit.QueueFade(fAnimQTime, 0, 1.0f, 500);
			_sprite_Banner_FGExit.QueuePlaySound(fAnimQTime, _assetmap_fb2ab.sample_totalbox1);
		}
		else
		{
			_sprite_Banner_Main.QueueFade(fAnimQTime, 0, 1.0f, 500);
		}
	}
	
	public float FadeInTriggeredBonusTallyBanners(int iFireballFeatureId, long lWinAmountForTriggeredFeature, float fDuration)
	{
		float fTriggeredAnimQTime = PhantomUtil.PhantomGetTimeMS();
		float fTriggeredSoundQTime = PhantomUtil.PhantomGetTimeMS();

		// Enables layer 3 on the last tally banner; FadeInFGTallyBanners disables it again.
		_sprites_FireBallTallyBanners[_sprites_FireBallTallyBanners.Length - 1].GetAEComp().SetLayerDisabled(3, false);
        
        // Feature 7 keeps whatever text and scale its font already has.
        if ( iFireballFeatureId != 7 ) {
            _sprites_FireBallTallyBanners_Font[iFireballFeatureId].SetScale(0.7f);
            _sprites_FireBallTallyBanners_Font[iFireballFeatureId].SetText(HydraUtil.GetFormattedNumberStringFromPennies(lWinAmountForTriggeredFeature, true, _lBetPerLine >= 100, false, 1, _bShowAsCash));
        }
		//If main banner is being shown then add larger delay to animate this banner
		if(_bIsMainBannerShown)
		{
			// With no main banner shown yet, the sound plays at once while the animation still
			// waits fDuration.
			fTriggeredSoundQTime += fDuration;
		}
		// Example with the call at T and fDuration 1000: fade-in and rise over T+1000 to T+2000,
		// hold, then rise and fade out over T+3000 to T+4000.
		fTriggeredAnimQTime += fDuration;

		_sprites_FireBallTallyBanners[iFireballFeatureId].QueueFade(fTriggeredAnimQTime, 0.0f, 1.0f, 500);
		// Wins of 100000 or more use sample_total_sparkle; smaller wins use
		// sample_total_sparkleTwo.
		if(lWinAmountForTriggeredFeature >= 100000)
		{
			_sprites_FireBallTallyBanners[iFireballFeatureId].QueuePlaySound(fTriggeredSoundQTime, _assetmap_fb2ab.sample_total_sparkle);
		}
		else
		{
			_sprites_FireBallTallyBanners[iFireballFeatureId].QueuePlaySound(fTriggeredSoundQTime, _assetmap_fb2ab.sample_total_sparkleTwo);
		}

		_bIsMainBannerShown = true;
		
		//Move and fadeout all Tally minibanners
		_sprites_FireBallTallyBanners[iFireballFeatureId].QueueMove(fTriggeredAnimQTime, _point_MiniBannerAnimationStartPoint, _point_MiniBannerAnimationStayPoint, 1000);

		fDuration = 2000.0f;
		fTriggeredAnimQTime += fDuration;
		_sprites_FireBallTallyBanners[iFireballFeatureId].QueueMove(fTriggeredAnimQTime, _point_MiniBannerAnimationStayPoint, _point_MiniBannerAnimationEndPoint, 1000);
		_sprites_FireBallTallyBanners[iFireballFeatureId].QueueFade(fTriggeredAnimQTime, 1.0f, 0.0f, 1000);
		
		// The incoming fDuration only delays the start; the return value is 2000 in every case.
		fDuration = 2000.0f;
		return fDuration;
	}
	
	/// <summary>
	/// Everything here is timed from fDuration: the particle starts 1000 before the fades, e.g.
	/// 2000 gives the particle at T+1000 and the fades at T+2000 to T+3000.
	/// </summary>
	public void FadeOutFireBallMainBannerAnimation(float fDuration, bool bIsFGTallyConditionMet)
	{
		float fTime = PhantomUtil.PhantomGetTimeMS();

		// Only exactly 1000 is raised to 1500, so the particle starts at T+500 instead of at once.
		if (fDuration == 1000.0f)
		{
			fDuration += 500;
		}

		fDuration -= 1000.0f;//Trigger the Firework particles 1 second before the main banners start moving to their end positions
		_sprite_CongratsBannnerParticle.QueueStartAnimation(fTime + fDuration);

		fDuration += 1000;

		_sprite_BlackBg.QueueFade(fTime + fDuration, _fBalckBgFadeLevel, 0.0f, 1000);
		if (bIsFGTallyConditionMet)
		{
			_sprite_Banner_FGExit.QueueFade(fTime + fDuration, 1.0f, 0.0f, 1000);
		}
		else
		{
			_sprite_Banner_Main.QueueFade(fTime + fDuration, 1.0f, 0.0f, 1000);
		}

		// Sparkle sounds are checked at call time and their stop is queued on the main banner
		// sprite for the fade time, whichever banner is showing.
		if (_assetmap_fb2ab.sample_total_sparkleTwo.IsPlaying())
		{
			_sprite_Banner_Main.QueueStopSound(fTime + fDuration, _assetmap_fb2ab.sample_total_sparkleTwo);
		}

		if (_assetmap_fb2ab.sample_total_sparkle.IsPlaying())
		{
			_sprite_Banner_Main.QueueStopSound(fTime + fDuration, _assetmap_fb2ab.sample_total_sparkle);
		}
		_bIsMainBannerShown = false;
	}

	/// <summary>
	/// Indexes 0 and 1 use rect 32, 2 to 4 rect 33, 5 rect 30, 6 rect 29 and 7 rect 31; other
	/// indexes get no width limit.
	/// </summary>
	private void SetRectForFireBallBanners(int iBonusID)
	{ 
		switch (iBonusID) 
		{
			case 0: 
				_sprites_FireBallTallyBanners_Font[iBonusID].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(32).w); 
			break;
			case 1: 
				_sprites_FireBallTallyBanners_Font[iBonusID].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(32).w); 
			break;
			case 2: 
				_sprites_FireBallTallyBanners_Font[iBonusID].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(33).w); 
			break;
			case 3: 
				_sprites_FireBallTallyBanners_Font[iBonusID].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(33).w); 
			break;
			case 4: 
				_sprites_FireBallTallyBanners_Font[iBonusID].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(33).w); 
			break;
			case 5: 
				_sprites_FireBallTallyBanners_Font[iBonusID].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(30).w); 
			break;
			case 6: 
				_sprites_FireBallTallyBanners_Font[iBonusID].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(29).w); 
			break;
			case 7: 
				_sprites_FireBallTallyBanners_Font[iBonusID].SetDrawWithinWidth(_assetmap_fb2ab.Coords.GetRect(31).w); 
			break;
		}
	}

	/// <summary>
	/// Unlike the triggered version, text is set for every feature at scale 0.5 and the sound is
	/// tied to the animation time. Example with the call at T and fDuration 0: fade-in and rise
	/// from T, rise and fade out over T+2000 to T+3000, text cleared at T+3000; the return value is
	/// 3000 in every case.
	/// </summary>
	public float FadeInFGTallyBanners(int iFireballFeatureId, long lWinAmountForTriggeredFeature, float fDuration)
	{
		float fTriggeredAnimQTime = PhantomUtil.PhantomGetTimeMS();
		_sprites_FireBallTallyBanners[_sprites_FireBallTallyBanners.Length - 1].GetAEComp().SetLayerDisabled(3, true);
		               
		_sprites_FireBallTallyBanners_Font[iFireballFeatureId].SetScale(0.5f);
		_sprites_FireBallTallyBanners_Font[iFireballFeatureId].SetText(HydraUtil.GetFormattedNumberStringFromPennies(lWinAmountForTriggeredFeature, true, _lBetPerLine >= 100, false, 1, _bShowAsCash));
		
		fTriggeredAnimQTime += fDuration;

		_sprites_FireBallTallyBanners[iFireballFeatureId].QueueFade(fTriggeredAnimQTime, 0.0f, 1.0f, 500);
		if(lWinAmountForTriggeredFeature >= 100000)
		{
			_sprites_FireBallTallyBanners[iFireballFeatureId].QueuePlaySound(fTriggeredAnimQTime, _assetmap_fb2ab.sample_total_sparkle);
		}
		else
		{
			_sprites_FireBallTallyBanners[iFireballFeatureId].QueuePlaySound(fTriggeredAnimQTime, _assetmap_fb2ab.sample_total_sparkleTwo);
		}
		
		_sprites_FireBallTallyBanners[iFireballFeatureId].QueueMove(fTriggeredAnimQTime, _point_MiniBannerAnimationStartPoint, _point_MiniBannerAnimationStayPoint, 1000);

		fDuration = 2000.0f;
		fTriggeredAnimQTime += fDuration;
		_sprites_FireBallTallyBanners[iFireballFeatureId].QueueMove(fTriggeredAnimQTime, _point_MiniBannerAnimationStayPoint, _point_MiniBannerAnimationEndPoint, 1000);
		_sprites_FireBallTallyBanners[iFireballFeatureId].QueueFade(fTriggeredAnimQTime, 1.0f, 0.0f, 1000);

		_sprites_FireBallTallyBanners_Font[iFireballFeatureId].QueueChangeText(fTriggeredAnimQTime + 1000, string.Empty);

		fDuration = 3000.0f;
		return fDuration;
	}

/////////////////////////////////////////////////
//Intro Payout Skip Buttons
//////////////////////////////////////////////////
	public void StartDummyPayout(long lWinAmount, float fCountUpDuration, float fTime)
	{
		// Tune the meter to the appropriate levels.
		// Start base game celebration
		
		_pSlotCelebrationManager.SetCelebrationLevel(lWinAmount, _lBetAmount);
		
		// Start the countup
		_pSlotCelebrationManager.DoPrePayCountup(lWinAmount, fCountUpDuration, fTime);

		// Turn on the kiosk light, especially for the biggest wins
		_pSlotCelebrationManager.TriggerHandleMainAreaCelebrations();

		// Turn on the obvious meter lighting
		_pSlotCelebrationManager.TriggerHandleWinMeterCelebrations();
	}
	
	/// <summary>
	/// If the win meter is still counting, both the celebration manager and the box accumulator
	/// jump to their final amounts. For a GIG the roll-up loop fades out over 100; otherwise it
	/// stops at once and the snap sound plays.
	/// </summary>
	public void StopDummyPayout(bool IsGIG = false)
	{
		// Turn off all the celebration cues
		_pSlotCelebrationManager.StopCelebrations();
		if (_bIsDoingFreeGame)
		{
			_pSlotCelebrationManager.FadeOutFreeSpinMusic(0.0f, 0);
		}
		if (_pSlotCelebrationManager.IsWinAmountAdjusting())
		{
			_pSlotCelebrationManager.AwardRemainingCredits();
			_accum_BonusWin.AwardRemainingCredits();
		}
		
		if(IsGIG)
		{
			_assetmap_fb2ab.sample_fireball_bonusgames_rollup_loop.SetFadeOut( 100 );
		}
		else
		{
			_assetmap_fb2ab.sample_fireball_bonusgames_rollup_loop.Stop();
			_assetmap_fb2ab.sample_fireball_bonusgames_rollup_snap.Play();
		}
		//Base Game payout is handled after all wins are revealed.
	}

}
}
