/*
 * Runs the deed-picking stage of a pick'em bonus on top of a tycoon board: the player flips 5 of
 * 22 face-down deeds, each flip revealing a property, marking it with a hotel and showing its
 * credit value, and the remaining deeds are revealed afterwards. The caller drives it in order:
 * SetupMath, PlayIntro, PlayShowPicked once per pick while ShouldPickAgain is true,
 * PlayShowUnpicked, then PlayPayAndLeave, with Update and Draw every frame. Prize types come from
 * the shared prize list: each picked and each unpicked deed consumes the next entry, so picks and
 * reveals must follow that order. The tycoon board's hotels and monopoly count decide each pick's
 * bonus tier and announcements.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	using UnityEngine;
	using Unity.IL2CPP.CompilerServices;
	
	/// <summary>
	/// These IL2CPP attributes turn off the generated null, array-bounds and divide-by-zero checks
	/// for this class, so a bad index or null sprite here is not caught by those checks.
	/// </summary>
	[Il2CppSetOptionAttribute(Option.NullChecks, false)]
	[Il2CppSetOptionAttribute(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOptionAttribute(Option.DivideByZeroChecks, false)]
	public class MonopolySuperGrandHotelMCDeed : IPickemBonusMediaController
	{
		/// <summary>
		/// Size of every per-deed array; indices 0 to 21 match the entries of the button coordinate
		/// table passed in.
		/// </summary>
		const int _NUM_DEED_BUTTONS = 22;
		/// <summary>
		/// ShouldPickAgain compares the pick count to this value, so it also bounds how far
		/// _iNumPicked indexes the pick samples.
		/// </summary>
		const int _NUM_DEED_TO_PICK = 5;
		/// <summary>
		/// Fade level given to the black backdrop in PlayIntro, so the board behind stays half
		/// visible.
		/// </summary>
		const float _BLACK_SHADOW_OPACITY = 0.5f;
		
		private const int _MONOPOLY_MULTIPLIER_2X_TILE = 0;
		private const int _MONOPOLY_MULTIPLIER_4X_TILE = 1;
		
		private const int _REGULAR_HOTEL = 0;
		private const int _GOLDEN_HOTEL = 1;
		
		private MonopolySuperGrandHotelTycoonBoard _tycoonBoard;
		
		private MonopolySuperGrandHotelAssetMap _assetMap_MSGH;
		private CoordLoader _coordLoader;
		private int[] _iButtonCoordEnums;
		
		/// <summary>
		/// -1 until PlayIntro starts the repeating blink timer; the ID is then passed back to
		/// StartTimer and to StopTimer in PlayShowUnpicked.
		/// </summary>
		private int _iWhiteOverlayerBlinkTimerID = -1;
		/// <summary>
		/// Set by PlayShowPicked; read by the blink callback to skip picked deeds and by the reveal
		/// shuffle to gather unpicked ones.
		/// </summary>
		private bool[] _bHasButtonsBeenPicked;
		private PhantomSprite[] _sprites_DeedCardWhiteOverlay;
		private PhantomSprite[] _sprites_DeedCard;
		private PhantomSprite[] _sprites_DeedCardGreyOverlay;
		private PhantomSprite[] _sprites_PropertyCardsToAttachToDeed;
		private PhantomSprite[] _sprites_PropertyCardsOnInfoFrame;
		private PhantomSprite _sprite_CurrentPropertyCardsOnInfoFrame;
		private PhantomSprite[] _sprites_Hotel;
		private PhantomSprite _sprite_CurrentHotel;
		private PhantomSprite _sprite_HotelSparkle;
		private PhantomSprite _sprite_DeedFrame;
		private PhantomSprite _sprite_Deed_InfoFrame;
		private PhantomSprite _sprite_Select5Deeds;
		
		private PhantomSprite[] _sprites_MonopolyMultiplier;
		private PhantomSprite _sprite_InfoFrameMonopolyParticle;
		
		private PhantomSprite _sprite_SoundTimer;
		
		private PhantomSprite _sprite_BlackShadow;
		private PhantomSample _sample_previousProperty;
		/// <summary>
		/// Which double-value announcement was played, kept so the next pick can stop that same
		/// sample.
		/// </summary>
		private int _iOneMonopolySampleIndex;
		/// <summary>
		/// True while a monopoly announcement may still be sounding; the next PlayShowPicked stops
		/// it and clears the flag.
		/// </summary>
		private bool _bIsPlayingMonopolyAnnoucement;
		/// <summary>
		/// Picks made so far; reset in ResetGFX, incremented at the end of PlayShowPicked and used
		/// to pick the flip sample.
		/// </summary>
		private int _iNumPicked;
		/// <summary>
		/// Supplies prize types in sequence; the picked deeds read the first entries and the
		/// unpicked reveals read the following ones.
		/// </summary>
		private PhantomPickemPrizeList _prizeList;
		private long _lBetPerLine;
		
		private PhantomSprite _sprite_PropertyCreditFont;
		
		private bool _bShowAsCash;
		
		public MonopolySuperGrandHotelMCDeed(MonopolySuperGrandHotelAssetMap assetMap_MSGH, 
												int[] buttonCoordEnums, 
												MonopolySuperGrandHotelTycoonBoard tycoonBoard, 
												PhantomTexture texture_Black, PhantomSprite soundTimer, bool bShowAsCash)
		{
			_bShowAsCash = bShowAsCash;
			_tycoonBoard = tycoonBoard;
			
			_assetMap_MSGH = assetMap_MSGH;
			_coordLoader = assetMap_MSGH.Coords;
			_iButtonCoordEnums = buttonCoordEnums;
			_bHasButtonsBeenPicked = new bool[_NUM_DEED_BUTTONS];
			
			_sprites_DeedCard = new PhantomSprite[_NUM_DEED_BUTTONS];
			_sprites_DeedCardGreyOverlay = new PhantomSprite[_NUM_DEED_BUTTONS];
			_sprites_DeedCardWhiteOverlay = new PhantomSprite[_NUM_DEED_BUTTONS];
			for (int i = 0; i < _NUM_DEED_BUTTONS; i++)
			{
				// Each deed clones its composition so the 22 cards animate and swap layers
				// independently; all start at fade 0.0.
				_sprites_DeedCard[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_MSGH.aeComp_Pick_Deed.Clone(), _coordLoader.GetMidPoint(_iButtonCoordEnums[i]), 0.0f);
				_sprites_DeedCardGreyOverlay[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_MSGH.aeComp_Pick_Deed_GreyOverlay.Clone(), _coordLoader.GetMidPoint(_iButtonCoordEnums[i]), 0.0f);
				_sprites_DeedCardWhiteOverlay[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap_MSGH.textures_DeedWhiteOverlay, _coordLoader.GetMidPoint(_iButtonCoordEnums[i]), 0.0f);
			}
			
			// One slot per property texture index; a null texture leaves both slots null, so a
			// prize type must map to a filled slot.
			_sprites_PropertyCardsToAttachToDeed = new PhantomSprite[38];
			_sprites_PropertyCardsOnInfoFrame = new PhantomSprite[38];
			for (int i = 0; i < 38; i++)
			{
				if (assetMap_MSGH.textures_DeedColoured[i] != null)
				{
					_sprites_PropertyCardsToAttachToDeed[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap_MSGH.textures_DeedColoured[i], new PhantomPoint(), 1.0f);
					_sprites_PropertyCardsOnInfoFrame[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap_MSGH.textures_DeedColoured[i], assetMap_MSGH.Coords.GetMidPoint(169), 1.0f);	
				}
			}
			// Frame and Select-5 compositions are used without cloning, as single on-screen
			// instances.
			_sprite_DeedFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_MSGH.aeComp_Pick_Deed_Frame, assetMap_MSGH.Coords.GetMidPoint(143), 0.0f);
			_sprite_Deed_InfoFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_MSGH.aeComp_Tycoon_Info_Frame.Clone(), assetMap_MSGH.Coords.GetMidPoint(170), 0.0f);
			
			_sprite_BlackShadow = PhantomSpriteFactory.CreateTextureSprite(texture_Black, new PhantomPoint(0.5f, 0.5f), 0.0f);
			_sprite_BlackShadow.SetDesiredDimensions(1.0f, 1.0f);
			
			_sprites_Hotel = new PhantomSprite[2];
			for (int i = 0; i < _sprites_Hotel.Length; i++)
			{
				_sprites_Hotel[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap_MSGH.textures_TycoonInfoFrameHotel[i], assetMap_MSGH.Coords.GetMidPoint(168), 0.0f);
			}
			_sprite_PropertyCreditFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_MSGH.font_DeedPropertyCredit, assetMap_MSGH.Coords.GetMidPoint(171), 0.0f, string.Empty, assetMap_MSGH.Coords.GetRect(171).w);
			
			_sprite_Select5Deeds = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_MSGH.aeComp_Tycoon_Info_Frame_Select5Deed, assetMap_MSGH.Coords.GetMidPoint(170), 0.0f);
			_sprites_MonopolyMultiplier = new PhantomSprite[2];
			for (int i = 0; i < _sprites_MonopolyMultiplier.Length; i++)
			{
				_sprites_MonopolyMultiplier[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_MSGH.aeComps_DeedMonopolyMultiplier[i], assetMap_MSGH.Coords.GetMidPoint(172), 0.0f);
			}
			_sprite_InfoFrameMonopolyParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_MSGH.part_BonusInfoBox, new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
			
			_sprite_HotelSparkle = PhantomSpriteFactory.CreateParticleSprite(assetMap_MSGH.part_DeedHotelSparkle, new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
			_sprite_SoundTimer = soundTimer;
		}
		
		/// <summary>
		/// Advances every sprite once per frame; the hotel and info-frame card are optional and
		/// only updated when a pick has set them.
		/// </summary>
		public void Update()
		{
			_sprite_BlackShadow.Update();
			_sprite_DeedFrame.Update();
			_sprite_Deed_InfoFrame.Update();
			if (_sprite_CurrentPropertyCardsOnInfoFrame != null)
			{
				_sprite_CurrentPropertyCardsOnInfoFrame.Update();
			}
			_sprite_PropertyCreditFont.Update();
			
			for (int i = 0; i < _NUM_DEED_BUTTONS; i++)
			{
				_sprites_DeedCard[i].Update();
				_sprites_DeedCardGreyOverlay[i].Update();
				_sprites_DeedCardWhiteOverlay[i].Update();
			}
			if (_sprite_CurrentHotel != null)
			{
				_sprite_CurrentHotel.Update();
			}
			_sprite_HotelSparkle.Update();
			_sprite_Select5Deeds.Update();
			
			for (int i = 0; i < _sprites_MonopolyMultiplier.Length; i++)
			{
				_sprites_MonopolyMultiplier[i].Update();
			}
			_sprite_InfoFrameMonopolyParticle.Update();
		}
		/// <summary>
		/// Draw order sets layering: the black shadow is behind everything, then frames, info
		/// contents, and finally the deed cards with their grey and white overlays on top.
		/// </summary>
		public void Draw()
		{
			_sprite_BlackShadow.Draw();
			_sprite_DeedFrame.Draw();
			_sprite_Deed_InfoFrame.Draw();
			
			_sprite_InfoFrameMonopolyParticle.Draw();
			_sprite_Select5Deeds.Draw();
			for (int i = 0; i < _sprites_MonopolyMultiplier.Length; i++)
			{
				_sprites_MonopolyMultiplier[i].Draw();
			}
			if (_sprite_CurrentHotel != null)
			{
				_sprite_CurrentHotel.Draw();
			}
			_sprite_HotelSparkle.Draw();
			if (_sprite_CurrentPropertyCardsOnInfoFrame != null)
			{
				_sprite_CurrentPropertyCardsOnInfoFrame.Draw();
			}
			_sprite_PropertyCreditFont.Draw();
			
			for (int i = 0; i < _NUM_DEED_BUTTONS; i++)
			{
				_sprites_DeedCard[i].Draw();
				_sprites_DeedCardGreyOverlay[i].Draw();
				_sprites_DeedCardWhiteOverlay[i].Draw();
			}
		}
		
		/// <summary>
		/// Must run before PlayShowPicked, which reads the prize list and multiplies bonuses by the
		/// bet per line.
		/// </summary>
		public void SetupMath(PhantomPickemPrizeList prizeList, long lBetPerLine)
		{
			_prizeList = prizeList;
			_lBetPerLine = lBetPerLine;
		}
		
		/// <summary>
		/// Hides everything, clears pick flags and queued overlay blinks, and drops the current
		/// hotel and info card so the next bonus starts blank.
		/// </summary>
		public void ResetGFX()
		{
			_iNumPicked = 0;
			_sprite_BlackShadow.SetFadeLevel(ScreenConstants.MIN_FADE_LEVEL);
			_sprite_DeedFrame.SetFadeLevel(ScreenConstants.MIN_FADE_LEVEL);
			_sprite_Deed_InfoFrame.SetFadeLevel(ScreenConstants.MIN_FADE_LEVEL);
			_sprite_PropertyCreditFont.SetFadeLevel(ScreenConstants.MIN_FADE_LEVEL);
			
			for (int i = 0; i < _NUM_DEED_BUTTONS; i++)
			{
				_bHasButtonsBeenPicked[i] = false;
				_sprites_DeedCard[i].SetFadeLevel(ScreenConstants.MIN_FADE_LEVEL);
				_sprites_DeedCard[i].StopAnimation();
				_sprites_DeedCardGreyOverlay[i].SetFadeLevel(ScreenConstants.MIN_FADE_LEVEL);
				_sprites_DeedCardWhiteOverlay[i].ClearActionsQueue();
				_sprites_DeedCardWhiteOverlay[i].SetFadeLevel(ScreenConstants.MIN_FADE_LEVEL);
			}
			
			for (int i = 0; i < _sprites_Hotel.Length; i++)
			{
				_sprites_Hotel[i].SetFadeLevel(ScreenConstants.MIN_FADE_LEVEL);
			}
			
			for (int i = 0; i < _sprites_MonopolyMultiplier.Length; i++)
			{
				_sprites_MonopolyMultiplier[i].SetFadeLevel(ScreenConstants.MIN_FADE_LEVEL);
			}
			_sprite_InfoFrameMonopolyParticle.KillParticles();
			_sprite_HotelSparkle.KillParticles();
			_sprite_CurrentHotel = null;
			_sprite_CurrentPropertyCardsOnInfoFrame = null;
		}
		
		/// <summary>
		/// Dims the board to half with the shadow, shows the deeds and the Select-5 prompt, and
		/// starts an 800 ms repeating timer calling BlinkWhiteOverlay; returns 0 so the caller does
		/// not wait.
		/// </summary>
		public float PlayIntro(float fTime)
		{
			_tycoonBoard.Sprite_Logo.SetFadeLevel(ScreenConstants.MIN_FADE_LEVEL);
			_sprite_BlackShadow.SetFadeLevel(_BLACK_SHADOW_OPACITY);
			
			_sprite_DeedFrame.SetFadeLevel(ScreenConstants.MAX_FADE_LEVEL);
			_sprite_Deed_InfoFrame.SetFadeLevel(ScreenConstants.MAX_FADE_LEVEL);
			_sprite_Select5Deeds.SetFadeLevel(ScreenConstants.MAX_FADE_LEVEL);
			for (int i = 0; i < _NUM_DEED_BUTTONS; i++)
			{
				_sprites_DeedCard[i].SetFadeLevel(ScreenConstants.MAX_FADE_LEVEL);
			}
			
			_iWhiteOverlayerBlinkTimerID = HydraTime.StartTimer(800f, true, _iWhiteOverlayerBlinkTimerID, BlinkWhiteOverlay);
			_assetMap_MSGH.samples_TB_PICK5DEEDS[UnityEngine.Random.Range(0, _assetMap_MSGH.samples_TB_PICK5DEEDS.Length)].Play();
			return 0f;
		}
		
		public float PlayActivateButtons(float fTime)
		{
			return 0f;
		}
		
		/// <summary>
		/// Reveals one pick: takes the next prize type, marks the deed picked, swaps its face layer
		/// for that property card and starts the flip, then places the hotel and queues the credit
		/// text and any monopoly effects relative to fTime.
		/// </summary>
		public float PlayShowPicked(float fTime, int iWinningID)
		{			
			float fFlipTime = 500f;
			float fPropertyBonusRowOffsetTime = 500f;
			// Advances the shared prize list, so each call consumes one entry.
			int iPropertyType = _prizeList.GetNext().iPrizeType;
			
			// change Mr Monopoly
			int[] iPropertyBonuses = _tycoonBoard.TycoonProperties[iPropertyType].BaseCredits;
			_tycoonBoard.QueueChangeMrMonopoly(fTime, true);			
			_bHasButtonsBeenPicked[iWinningID] = true;
			
			// Stop pick sound and start sample on deed flip
			for (int i = 0; i < _assetMap_MSGH.samples_TB_PICK5DEEDS.Length; i++)
			{
				_assetMap_MSGH.samples_TB_PICK5DEEDS[i].Stop();
			}
			// Indexed by picks made so far, 0 on the first pick up to 4 on the fifth, so the array
			// needs at least five entries.
			_assetMap_MSGH.samples_DEEDTILE_PICKS[_iNumPicked].Play();
			
			if (_bIsPlayingMonopolyAnnoucement)
			{
				_assetMap_MSGH.samples_TB_DOUBLEVALUES[_iOneMonopolySampleIndex].Stop();
				_assetMap_MSGH.sample_TB_SECONDMONOPOLY_1.Stop();
				_bIsPlayingMonopolyAnnoucement = false;
			}
			
			// Properties without a landing sound in the dictionary just skip this; the played
			// sample is kept so a later pick or announcement can stop it.
			if (_assetMap_MSGH.dict_PropertyLandingSounds1.ContainsKey(iPropertyType))
			{
				if (_sample_previousProperty != null)
				{
					_sample_previousProperty.Stop();
				}
				_assetMap_MSGH.dict_PropertyLandingSounds1[iPropertyType].Play();
				_sample_previousProperty = _assetMap_MSGH.dict_PropertyLandingSounds1[iPropertyType];			
			}
			
			// flip deed
			_sprite_Select5Deeds.SetFadeLevel(ScreenConstants.MIN_FADE_LEVEL);
			_sprites_DeedCardWhiteOverlay[iWinningID].ClearActionsQueue();
			_sprites_DeedCardWhiteOverlay[iWinningID].SetFadeLevel(ScreenConstants.MIN_FADE_LEVEL);
			_sprites_DeedCard[iWinningID].SetFadeLevel(ScreenConstants.MAX_FADE_LEVEL);
			
			// Layer 0 of the deed composition is replaced with the property card sprite before the
			// flip animation starts, so the card shows that property when it turns.
			_sprites_DeedCard[iWinningID].GetAEComp().ReplaceLayerWithPhantomSprite(0, _sprites_PropertyCardsToAttachToDeed[iPropertyType], false);
			_sprites_DeedCard[iWinningID].StartAnimation();
			
			// show property info on info frame
			_sprite_CurrentPropertyCardsOnInfoFrame = _sprites_PropertyCardsOnInfoFrame[iPropertyType];
			// The hotel is set before counting monopolies, so the property just picked counts
			// toward the tier chosen below.
			_tycoonBoard.TycoonProperties[iPropertyType].HasHotel = true;
			
			int iNumberOfPropertiesWithMonopolyOnIt = _tycoonBoard.GetNumberOfMonopolies();
			// With at least one monopoly the golden hotel is shown, otherwise the regular one.
			if (iNumberOfPropertiesWithMonopolyOnIt >= 1)
			{
				_sprite_CurrentHotel = _sprites_Hotel[_GOLDEN_HOTEL];
			}
			else
			{
				_sprite_CurrentHotel = _sprites_Hotel[_REGULAR_HOTEL];
			}
			_sprite_CurrentHotel.SetFadeLevel(ScreenConstants.MAX_FADE_LEVEL);
			
			// move hotel and sound match puff
			_sprite_CurrentHotel.SetMidPosition(_coordLoader.GetMidPoint(168));
			// The hotel starts at coordinate 168 and moves to 167 over the 500 ms flip, and the
			// reveal sound is queued for when the move ends.
			_sprite_CurrentHotel.QueueMove(fTime, _coordLoader.GetMidPoint(168), _coordLoader.GetMidPoint(167), fFlipTime, PhantomSpriteInterpolationCurveTypes.EXPONENTIAL, 2.5f, ScreenConstants.MAX_FADE_LEVEL);
			_sprite_SoundTimer.ClearActionsQueue();
			_sprite_SoundTimer.QueuePlaySound(fTime + fFlipTime, _assetMap_MSGH.sample_DEEDTILE_REVEAL);
			
			_sprite_PropertyCreditFont.ClearActionsQueue();
			_sprite_PropertyCreditFont.SetFadeLevel(ScreenConstants.MAX_FADE_LEVEL);
			// bonuses
			
			_sprite_PropertyCreditFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(iPropertyBonuses[0] * _lBetPerLine, true, _lBetPerLine >= 100,false,1, _bShowAsCash));
			string strBonus;
			// Two monopolies: the second multiplier tile replaces the first and its announcement
			// plays only when the tile was still hidden, so later picks with two monopolies just
			// update the text and sparkle.
			if (iNumberOfPropertiesWithMonopolyOnIt == 2)
			{
				strBonus = HydraUtil.GetFormattedNumberStringFromPennies(iPropertyBonuses[3] * _lBetPerLine, true, _lBetPerLine >= 100,false,1, _bShowAsCash);
				if (_sprites_MonopolyMultiplier[1].GetFadeLevel() == ScreenConstants.MIN_FADE_LEVEL)
				{
					_sprites_MonopolyMultiplier[1].SetFadeLevel(ScreenConstants.MAX_FADE_LEVEL);
					_sprites_MonopolyMultiplier[1].StartAnimation();
					_sprites_MonopolyMultiplier[0].SetFadeLevel(ScreenConstants.MIN_FADE_LEVEL);
					if (_sample_previousProperty != null)
					{
						_sample_previousProperty.Stop();
					}
					_assetMap_MSGH.sample_TB_SECONDMONOPOLY_1.Play();
					_bIsPlayingMonopolyAnnoucement = true;
				}
				
				_sprite_HotelSparkle.ClearActionsQueue();
				_sprite_HotelSparkle.KillParticles();
				_sprite_HotelSparkle.QueueStartAnimation(fTime + fFlipTime);
			}
			else if (iNumberOfPropertiesWithMonopolyOnIt == 1) // one monopoly
			{
				strBonus = HydraUtil.GetFormattedNumberStringFromPennies(iPropertyBonuses[2] * _lBetPerLine, true, _lBetPerLine >= 100,false,1, _bShowAsCash);
				// One monopoly: the first multiplier tile, info-frame particles and a random
				// double-value announcement start only the first time this tier is reached.
				if (_sprites_MonopolyMultiplier[0].GetFadeLevel() == ScreenConstants.MIN_FADE_LEVEL)
				{
					_sprites_MonopolyMultiplier[0].SetFadeLevel(ScreenConstants.MAX_FADE_LEVEL);
					_sprites_MonopolyMultiplier[0].StartAnimation();
					_sprite_InfoFrameMonopolyParticle.StartAnimation();
					if (_sample_previousProperty != null)
					{
						_sample_previousProperty.Stop();
					}
					
					_iOneMonopolySampleIndex = UnityEngine.Random.Range(0, _assetMap_MSGH.samples_TB_DOUBLEVALUES.Length);
					_assetMap_MSGH.samples_TB_DOUBLEVALUES[_iOneMonopolySampleIndex].Play();
					_bIsPlayingMonopolyAnnoucement = true;
				}
				
				_sprite_HotelSparkle.ClearActionsQueue();
				_sprite_HotelSparkle.KillParticles();
				_sprite_HotelSparkle.QueueStartAnimation(fTime + fFlipTime);
			}
			else // no mult
			{
				strBonus = HydraUtil.GetFormattedNumberStringFromPennies(iPropertyBonuses[1] * _lBetPerLine, true, _lBetPerLine >= 100,false,1, _bShowAsCash);
			}
			// The base value stays for 500 ms before switching to the tiered bonus.
			_sprite_PropertyCreditFont.QueueChangeText(fTime + fPropertyBonusRowOffsetTime, strBonus);
			
			_iNumPicked++;
			return 0f;
		}
		
		/// <summary>
		/// Stops the blink, waits 1500 ms, then reveals every unpicked deed in random order with
		/// shrinking gaps, returning the total time queued from the starting fTime.
		/// </summary>
		public float PlayShowUnpicked(float fTime)
		{
			// blink stop 
			float fStartTime = fTime;
			float fUnpickedCardFlipTime = 800f;
			float fTimePerCard = 0f;
			float fTimeFunnelExponent = -0.8f;
			
			// Must be computed from the pick flags before any reveal, and each card in it consumes
			// the next prize type.
			int[] iRandomArray = GetRandomizedUnpickedCardRevealOrder();
			HydraTime.StopTimer(_iWhiteOverlayerBlinkTimerID, false);
			
			fTime += 1500f; // wait a bit before doing the rest
			for (int i = 0; i < iRandomArray.Length; i++)
			{
				// flip the white overlay off the deed
				_sprites_DeedCardWhiteOverlay[iRandomArray[i]].ClearActionsQueue();
				_sprites_DeedCardWhiteOverlay[iRandomArray[i]].SetFadeLevel(ScreenConstants.MAX_FADE_LEVEL);
				// The white overlay is forced full and then removed at the card's reveal time with
				// zero duration, so the card pops open rather than fades.
				_sprites_DeedCardWhiteOverlay[iRandomArray[i]].QueueFade(fTime, ScreenConstants.MAX_FADE_LEVEL, ScreenConstants.MIN_FADE_LEVEL, 0);
				
				// flip the revealed card underneath
				AnimatingAEComposition tmpAE = _sprites_DeedCard[iRandomArray[i]].GetAEComp();
				tmpAE.ReplaceLayerWithPhantomSprite(0, _sprites_PropertyCardsToAttachToDeed[_prizeList.GetNext().iPrizeType], false);
				// Jumping to the end frame shows the already-flipped face without playing the flip
				// animation.
				tmpAE.SetCurrentFrame(tmpAE.GetEndFrame());
				
				_sprites_DeedCard[iRandomArray[i]].QueueFade(fTime, ScreenConstants.MIN_FADE_LEVEL, ScreenConstants.MAX_FADE_LEVEL, 0);
				_sprites_DeedCardGreyOverlay[iRandomArray[i]].QueueFade(fTime, ScreenConstants.MIN_FADE_LEVEL, ScreenConstants.MAX_FADE_LEVEL, 0);
				
				// Gap after card i is 800 * (i + 1)^-0.8: 800 ms after the first, about 459 ms
				// after the second, about 332 ms after the third, so reveals speed up.
				fTimePerCard = Mathf.Pow(i + 1f, fTimeFunnelExponent) * fUnpickedCardFlipTime;
				fTime += fTimePerCard;
			}
			// Includes the 1500 ms lead-in plus every per-card gap.
			return fTime - fStartTime;
		}
		
		/*
		* Randomizes the order in which the unpicked deeds are revealed.
		*/
		public int[] GetRandomizedUnpickedCardRevealOrder()
		{
			// Fills entries in ascending deed order, then swaps each position with a random one
			// from the whole array.
			int iIndex = 0;
			
			// 22 deeds - max 5 picked  = min 17 unpicked.
			// therefore <int> arrayFrom length 22 indices to 17 elements
			int[]unpickedCardIndices = new int[17]; 
			
			// populate array with unpicked card indices....
			for (int i = 0; i < _bHasButtonsBeenPicked.Length; i++)
			{
				// With exactly 5 picks the 17 unpicked deeds fill the array completely.
				if (!_bHasButtonsBeenPicked[i])
				{
					unpickedCardIndices[iIndex] = i;
					iIndex++;
				}
			}
			
			// shuffle
			for(int i = 0; i < unpickedCardIndices.Length; i++) 
			{ 
				// SDRandomSingleton.IntRange is called with the array length as its upper bound,
				// so each random index must land inside the 17 entries.
				int temp = unpickedCardIndices[i]; 
				int randomIndex = SDRandomSingleton.Instance.IntRange(0, unpickedCardIndices.Length); 
				unpickedCardIndices[i] = unpickedCardIndices[randomIndex]; 
				unpickedCardIndices[randomIndex] = temp; 
			} 
			
			return unpickedCardIndices; 			
		}
		
		/// <summary>
		/// Queues nothing and reports 2000 ms to the caller.
		/// </summary>
		public float PlayOutro(float fTime)
		{
			return 2000f;
		}
		
		/// <summary>
		/// Switches audio back to the tycoon bonus, rewinds the prize list to rebuild the board,
		/// shows the board's info frame, logo and running tally, and clears this stage's graphics.
		/// </summary>
		public float PlayPayAndLeave(float fTime)
		{
			int[] iStartingPropertyIDs = new int[5];
			
			_sprite_SoundTimer.QueueStopSound(fTime, _assetMap_MSGH.sample_TYCOON_DEEDPICK);
			// A paused intro is stopped first, so the queued play below starts it again rather
			// than from the pause.
			if (_assetMap_MSGH.sample_Intro.IsPaused())
				_assetMap_MSGH.sample_Intro.Stop();
			_sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.sample_Intro);	
			_sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.samples_EB_GOINGUP[UnityEngine.Random.Range(0, _assetMap_MSGH.samples_EB_GOINGUP.Length)]);
			// The bonus loop is queued 2500 ms after the other sounds, with true as its extra
			// argument.
			_sprite_SoundTimer.QueuePlaySound(fTime + 2500f, _assetMap_MSGH.sample_TYCOON_BONUSLOOP, true);	
			
			// re-populate tycoon board
			_prizeList.Reset();
			
			// Reading five entries after Reset advances the prize list past them before the board
			// is set up.
			for (int i = 0; i < iStartingPropertyIDs.Length; i++)
			{
				iStartingPropertyIDs[i] = _prizeList.GetNext().iPrizeType;
			}
			_tycoonBoard.SetUpHotelsAndCredits();
			
			_tycoonBoard.Sprite_InfoFrame.SetFadeLevel(ScreenConstants.MAX_FADE_LEVEL);
			_tycoonBoard.Sprite_Logo.QueueFade(fTime, ScreenConstants.MIN_FADE_LEVEL, ScreenConstants.MAX_FADE_LEVEL, 300f);
			
			_tycoonBoard.FadeInRunningTally();		
			
			// Runs after the board is restored, so the deed screen disappears as the board comes
			// back.
			ResetGFX();
			return 2000f;
		}

		public void DeInit()
		{
		}
		
		/// <summary>
		/// The winning ID is ignored; picking continues until five deeds have been chosen.
		/// </summary>
		public bool ShouldPickAgain(int iWinningID)
		{
			return _iNumPicked < _NUM_DEED_TO_PICK;
		}
		
		/// <summary>
		/// Timer callback: each unpicked deed's white overlay is shown at once and hidden 200 ms
		/// later, giving a flash every 800 ms interval.
		/// </summary>
		private void BlinkWhiteOverlay()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0; i < _sprites_DeedCardWhiteOverlay.Length; i++)
			{
				if (_bHasButtonsBeenPicked[i] == false)
				{
					// Both fades have zero duration, so the overlay switches on and off instantly
					// rather than fading.
					_sprites_DeedCardWhiteOverlay[i].QueueFade(fCurrentTime, ScreenConstants.MIN_FADE_LEVEL, ScreenConstants.MAX_FADE_LEVEL, 0);
					_sprites_DeedCardWhiteOverlay[i].QueueFade(fCurrentTime + 200f, ScreenConstants.MAX_FADE_LEVEL, ScreenConstants.MIN_FADE_LEVEL, 0);
				}
			}
		}
	}
}
