/*
 * Runs a hotel bonus round on a board, a state machine that walks guests to properties and plays
 * the pick and non-pick features their landings set off. InitBonus stores the bet and prize list,
 * makes one guest per prize and queues pick features 0 and 1. Each UpdateBonus call then advances
 * one state, but only once every wait queued on the dummy timer has run out. The host must also
 * call Update and Draw each frame, then poll IsFinished. Wins from every feature and landing add
 * up in TotalWinAmount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	/// <summary>
	/// Feature IDs 0–5 index the pick arrays directly, and IDs 6–9 index the non-pick array after
	/// GetNonPickemFeatureIndex maps them. With InstaSpins on, the code queues no timed waits, no
	/// count-ups and no transitions, though the same states still run in the same order.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class MonopolySuperGrandHotelTycoonBonus
	{
		private const float _FLOAT0 = 0.0f;
		private const float _FLOAT1 = 1.0f;
		private const float _FLOAT_HALF = 0.5f;

		#region SUB_STATES_CONSTS

		/// <summary>
		/// These values are the switch keys in UpdateBonus. The order of the numbers does not drive
		/// the flow: each case sets its successor explicitly.
		/// </summary>
		private const int STATE_CLOSE_DOOR = 0;
		private const int STATE_REOPEN_DOOR = 1;
		private const int STATE_MOVE_GUEST = 2;
		private const int STATE_FEATURE_EVALUATE = 3;
		private const int STATE_FEATURE_PICK_INIT = 4;
		private const int STATE_FEATURE_PICK_WAIT = 5;
		private const int STATE_FEATURE_PICK_COMPLETE = 6;
		private const int STATE_FEATURE_INIT = 7;
		private const int STATE_FEATURE_WAIT = 8;
		private const int STATE_FEATURE_COMPLETE = 9;
		private const int STATE_TALLY = 10;
		private const int STATE_PAY_AND_LEAVE = 11;
		private const int STATE_LIMBO = 12;

		/// <summary>
		/// Six pick features take IDs 0–5. The four non-pick features take the next IDs, 6–9, which
		/// SetupNonPickemBonus builds as FEATURE_PICK_COUNT plus 0 to 3.
		/// </summary>
		private const int FEATURE_PICK_COUNT = 6;
		private const int FEATURE_NONPICK_COUNT = 4;
		/// <summary>
		/// These are pick feature IDs and so index _pickemBonusList and _pickemMCList.
		/// SetupFeatureList queues 0 and 1 at the start of every bonus.
		/// </summary>
		private const int FEATURE_TYPE_ELECTRIC = 0;
		private const int FEATURE_TYPE_ELEVATOR = 1;
		private const int FEATURE_TYPE_RAILROAD = 2;
		private const int FEATURE_TYPE_GO = 3;

		#endregion

		#region PRIVATE_VARIABLES

		//event machine
		private MonopolySuperGrandHotelAssetMap _assetMap_MSGH;
		private MonopolySuperGrandHotelTycoonBoard _MSGH_Board;
		private MonopolySuperGrandHotelBuildingLights _MSGH_Building;
		private MonopolySuperGrandHotelCreditCardTally _creditcardTally;
		private HydraSlotCelebrations _celebrations;
		private PhantomTexture _texture_Black;
		/// <summary>
		/// These are normalized screen points. The board starts at _CENTER_TOP (0.5, -0.5) and
		/// slides to _CENTER (0.5, 0.5) when the door closes.
		/// </summary>
		private PhantomPoint _CENTER = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF);
		private PhantomPoint _CENTER_TOP = new PhantomPoint(_FLOAT_HALF, -_FLOAT_HALF);

		//running variables
		private int _iSubstate;
		/// <summary>
		/// This is the ID of the feature being played: 0–5 for picks, 6–9 for non-picks, and -1
		/// before the first dequeue.
		/// </summary>
		private int _iFeatureIDCurrent;
		private bool _bEnabled;

		//features
		private HydraPickemBonus[] _pickemBonusList;
		private HydraPickemBonus _pickemBonusCurrent;
		private IPickemBonusMediaController[] _pickemMCList;
		private IPickemBonusMediaController _pickemMCCurrent;
		private MonopolySuperGrandHotelFeature _featureNonPickemCurrent;
		private MonopolySuperGrandHotelFeature[] _featureNonPickems;
		private PhantomPickemPrizeList _prizeList;
		/// <summary>
		/// Features play first in, first out, so the features one landing adds play in the order
		/// AddFeaturesAssociatedWithTheProperty enqueues them. Their math is set at enqueue time,
		/// not at play time.
		/// </summary>
		private Queue<int> _iFeatureOrderQueue;

		//Guest variables
		private MonopolySuperGrandHotelGuest _current_Guest;
		/// <summary>
		/// This is built in reverse prize order, so taking guests off the end serves prize 0 first.
		/// The same list object goes to the train media controller, which therefore sees removals
		/// made here.
		/// </summary>
		private List<MonopolySuperGrandHotelGuest> _list_Guests;
		private MonopolySuperGrandHotelGuestPoolManager _guestPoolManager;
		private int _iNumberOfGuests;

		//Prize variables
		private long _lBetPerLine;
		/// <summary>
		/// This is reset in InitBonus and added to by every positive pick, non-pick and landing
		/// win. It is added to even in InstaSpins mode, where no count-up is shown.
		/// </summary>
		private long _lTotalWinAmount;

		//Math
		private int _iElevatorStartFloor;
		/// <summary>
		/// This is set just before feature 6 is queued from the landing switch and read by
		/// SetUpMathForFeature case 6, which then clears it. A feature 6 queued by any other route
		/// therefore sees false.
		/// </summary>
		private bool _bElectricCompanyTriggeredByChest;

		//InstaSpins
		private bool _bInstaSpinsEnabled;

		//Math
		private MonopolySuperGrandHotelMathModel _mathModel;

		//MainGame
		private HydraReelSet _mainReelSet;
		private MonopolySuperGrandHotelInfoText _infoText;
		private PhantomSprite _sprite_ReelPlate;

		//Bonus Transitions
		private PhantomSprite _pSprite_DummyTimer = new PhantomSprite();
		/// <summary>
		/// The board, the train controller and the railroad feature receive this timer, so the
		/// single Update call in Update drives all of their queued sounds.
		/// </summary>
		private PhantomSprite _sprite_SoundTimer = new PhantomSprite();
		private PhantomSprite _sprite_TransIn;
		private PhantomSprite[] _sprites_TransInParticle;
		private PhantomSprite[] _sprites_HotelSymbolAnim;

		#endregion


		/// <summary>
		/// Order matters here. The board, the tally and the guest list must exist before
		/// SetupPickemBonus passes them to the media controllers, and the pick and non-pick objects
		/// are built once and reused by every bonus.
		/// </summary>
		public MonopolySuperGrandHotelTycoonBonus(MonopolySuperGrandHotelMathModel mathModel, MonopolySuperGrandHotelAssetMap assetMap_MSGH, MonopolySuperGrandHotelBuildingLights building, HydraSlotCelebrations celebrations, HydraReelSet mainReelSet, MonopolySuperGrandHotelInfoText infoText, PhantomSprite reelplate, PhantomTexture texture_Black, bool bInstaSpinsEnabled, bool bShowAsCash)
		{
			//output vars
			_celebrations = celebrations;

			_mathModel = mathModel;

			//assets
			_texture_Black = texture_Black;
			_assetMap_MSGH = assetMap_MSGH;
			_mainReelSet = mainReelSet;

			//external assets
			_infoText = infoText;
			_MSGH_Building = building;

			//insta slots
			_bInstaSpinsEnabled = bInstaSpinsEnabled;

			//Instantiate board
			_MSGH_Board = new MonopolySuperGrandHotelTycoonBoard(assetMap_MSGH, _texture_Black, mathModel, _sprite_SoundTimer, bShowAsCash);
			_creditcardTally = new MonopolySuperGrandHotelCreditCardTally(assetMap_MSGH, bShowAsCash);

			//ordered list
			_iFeatureOrderQueue = new Queue<int>();

			//guest var
			_list_Guests = new List<MonopolySuperGrandHotelGuest>();
			_guestPoolManager = new MonopolySuperGrandHotelGuestPoolManager(assetMap_MSGH);

			_sprite_ReelPlate = reelplate;

			//create transitions
			_sprite_TransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_MSGH.aeComps_TycoonTransin, _CENTER, _FLOAT0);

			//create trainsitions for the number of reels
			_sprites_TransInParticle = new PhantomSprite[mainReelSet.GetNumberOfReels()];
			// Both arrays have one slot per reel. InitBonus indexes them by triggering-symbol
			// position, so a bonus may have no more triggering positions than there are reels.
			_sprites_HotelSymbolAnim = new PhantomSprite[mainReelSet.GetNumberOfReels()];

			for (int iReelIndex = 0; iReelIndex < mainReelSet.GetNumberOfReels(); iReelIndex++)
			{
				//Hotel symbol animation
				assetMap_MSGH.aeComps_HotelSymbolAnim.SetAttachedLayersToAnimateSimultaneously(true);
				// Each reel gets its own clone of the hotel symbol composition. Its layer 1 is
				// swapped for a fizz particle sprite, so each trigger position animates on its
				// own.
				_sprites_HotelSymbolAnim[iReelIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_MSGH.aeComps_HotelSymbolAnim.Clone(), new PhantomPoint(), _FLOAT0);
				_sprites_HotelSymbolAnim[iReelIndex].GetAEComp().ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(assetMap_MSGH.part_SYM_HotelFizz.Clone(), new PhantomPoint(), _FLOAT1, true, true), false);

				//TransitionParticles
				_sprites_TransInParticle[iReelIndex] = PhantomSpriteFactory.CreateParticleSprite(assetMap_MSGH.part_TycoonTrainsition.Clone(), new PhantomPoint(), _FLOAT1, true, true);
			}

			//create permanent bonus objects
			SetupPickemBonus(bShowAsCash);
			SetupNonPickemBonus();
		}

		#region PUBLIC_FUNCTIONS

		/// <summary>
		/// This is the sum of every win awarded since the last InitBonus, counted in the same units
		/// as the bet-scaled feature and credit values multiplied in UpdateBonus.
		/// </summary>
		public long TotalWinAmount
		{
			get { return _lTotalWinAmount; }
		}

		/// <summary>
		/// Builds one media controller and one HydraPickemBonus per pick feature ID. The bonus at
		/// index i pairs controller i with a button palette made from one of the GetButtonCoords
		/// index sets, so the two arrays line up by feature ID.
		/// </summary>
		private void SetupPickemBonus(bool bShowAsCash)
		{
			int[][] iButtonCoords = GetButtonCoords();

			_pickemMCList = new IPickemBonusMediaController[FEATURE_PICK_COUNT];
			// The train controller gets the board's QueueChangeMrMonopoly as a callback and shares
			// the live guest list.
			_pickemMCList[0] = new MonopolySuperGrandHotelMCTrain(_assetMap_MSGH, _list_Guests, _sprite_SoundTimer, _MSGH_Board.QueueChangeMrMonopoly);
			_pickemMCList[1] = new MonopolySuperGrandHotelMCDeed(_assetMap_MSGH, iButtonCoords[1], _MSGH_Board, _texture_Black, _sprite_SoundTimer, bShowAsCash);
			_pickemMCList[2] = new MonopolySuperGrandHotelMCChanceAndChest(2, _assetMap_MSGH, iButtonCoords[2], _texture_Black, _creditcardTally, false, _MSGH_Board);
			_pickemMCList[3] = new MonopolySuperGrandHotelMCChanceAndChest(3, _assetMap_MSGH, iButtonCoords[3], _texture_Black, _creditcardTally, true, _MSGH_Board);
			_pickemMCList[4] = new MonopolySuperGrandHotelMCWaterAndParking(4, _assetMap_MSGH, iButtonCoords[4], _creditcardTally, true, _texture_Black, _MSGH_Board);
			_pickemMCList[5] = new MonopolySuperGrandHotelMCWaterAndParking(5, _assetMap_MSGH, iButtonCoords[4], _creditcardTally, false, _texture_Black, _MSGH_Board);

			//Game Pickem Buttons

			_pickemBonusList = new HydraPickemBonus[FEATURE_PICK_COUNT];
			_pickemBonusList[FEATURE_TYPE_ELECTRIC] = new HydraPickemBonus(_pickemMCList[FEATURE_TYPE_ELECTRIC], GetButtonPalette(iButtonCoords[FEATURE_TYPE_ELECTRIC]), _bInstaSpinsEnabled, _bInstaSpinsEnabled);
			_pickemBonusList[FEATURE_TYPE_ELEVATOR] = new HydraPickemBonus(_pickemMCList[FEATURE_TYPE_ELEVATOR], GetButtonPalette(iButtonCoords[FEATURE_TYPE_ELEVATOR]), _bInstaSpinsEnabled, _bInstaSpinsEnabled);
			_pickemBonusList[FEATURE_TYPE_RAILROAD] = new HydraPickemBonus(_pickemMCList[FEATURE_TYPE_RAILROAD], GetButtonPalette(iButtonCoords[FEATURE_TYPE_RAILROAD]), _bInstaSpinsEnabled, _bInstaSpinsEnabled);
			_pickemBonusList[FEATURE_TYPE_GO] = new HydraPickemBonus(_pickemMCList[FEATURE_TYPE_GO], GetButtonPalette(iButtonCoords[FEATURE_TYPE_GO]), _bInstaSpinsEnabled, _bInstaSpinsEnabled);
			_pickemBonusList[4] = new HydraPickemBonus(_pickemMCList[4], GetButtonPalette(iButtonCoords[4]), _bInstaSpinsEnabled, _bInstaSpinsEnabled);
			_pickemBonusList[5] = new HydraPickemBonus(_pickemMCList[5], GetButtonPalette(iButtonCoords[4]), _bInstaSpinsEnabled, _bInstaSpinsEnabled);
		}

		/// <summary>
		/// Each inner array holds indexes into _assetMap_MSGH.Coords, and each index becomes one
		/// button rectangle. Entry 3 is the same array object as entry 2, so the two palettes are
		/// built from identical rectangles.
		/// </summary>
		private int[][] GetButtonCoords()
		{
			int[][] coordsArray = new int[FEATURE_PICK_COUNT][];
			coordsArray[0] = new int[] { 205, 197, 209, 201 };
			coordsArray[1] = new int[] { 144, 145, 146, 147, 148, 149, 150, 151, 152, 153, 154, 155, 156, 157, 158, 159, 160, 161, 162, 163, 164, 165 };
			coordsArray[2] = new int[] { 176, 177, 178, 179 };
			coordsArray[3] = coordsArray[2];
			coordsArray[4] = new int[] { 180, 181, 182, 183 };
			coordsArray[5] = new int[] { 3, 4, 4, 6};
			return coordsArray;
		}

		/// <summary>
		/// Each button's event ID is its position in the coords array. For an input of four
		/// indexes, the buttons report events 0, 1, 2 and 3, whatever rectangle indexes they came
		/// from.
		/// </summary>
		private HydraPhantomButtonPalette GetButtonPalette(int[] coords)
		{
			HydraPhantomButtonPalette palette = new HydraPhantomButtonPalette();
			for (int i = 0; i < coords.Length; i++)
			{
				PhantomRect pr = _assetMap_MSGH.Coords.GetRect(coords[i]);
				HydraPhantomButton hpb = new HydraPhantomButton(pr, pr.Center(), null, null, null, null);
				hpb.SetEventID(i);
				palette.AddButton(hpb, false);
			}

			return palette;
		}

		/// <summary>
		/// Array slot n holds the feature built with ID FEATURE_PICK_COUNT + n, which is 6 + n.
		/// This is the same mapping GetNonPickemFeatureIndex returns, so feature 8 lives in slot 2.
		/// </summary>
		private void SetupNonPickemBonus()
		{
			_featureNonPickems = new MonopolySuperGrandHotelFeature[FEATURE_NONPICK_COUNT];
			_featureNonPickems[0] = new MonopolySuperGrandHotelFeatureElectric(FEATURE_PICK_COUNT, _MSGH_Building, _assetMap_MSGH, _creditcardTally, _texture_Black); // elc
			_featureNonPickems[1] = new MonopolySuperGrandHotelFeatureHotel(FEATURE_PICK_COUNT + 1, _MSGH_Building, _assetMap_MSGH, _creditcardTally, _texture_Black); // elevator
			_featureNonPickems[2] = new MonopolySuperGrandHotelFeatureRailroad(FEATURE_PICK_COUNT + 2, _assetMap_MSGH, _guestPoolManager, _MSGH_Board, _sprite_SoundTimer);
			_featureNonPickems[3] = new MonopolySuperGrandHotelFeatureGo(FEATURE_PICK_COUNT + 3, _assetMap_MSGH, _creditcardTally, _texture_Black, _MSGH_Board);

			// Set InstaSpins
			for (int i = 0; i < FEATURE_NONPICK_COUNT; i++)
			{
				_featureNonPickems[i].bInstaSpinsEnabled = _bInstaSpinsEnabled;
			}
		}

		/// <summary>
		/// This must run before UpdateBonus. Bet and board bet are set before SetupFeatureList
		/// because the feature 1 math setup reads _lBetPerLine. Substate 0 is STATE_CLOSE_DOOR, and
		/// the dummy wait queued at the end holds that state back until the symbol animation has
		/// played plus 1000 ms.
		/// </summary>
		public void InitBonus(long betPerLine, PhantomPickemPrizeList prizeList, PhantomArrayList<SlotSymbolPosition> triggeringSymbolPositions)
		{
			float fPresentationTimer = PhantomUtil.PhantomGetTimeMS();

			_prizeList = prizeList;
			_lBetPerLine = betPerLine;
			_bEnabled = true;
			_iSubstate = 0;
			_iFeatureIDCurrent = -1;

			//Apply math changes
			_MSGH_Board.BetPerLine = _lBetPerLine;

			//Restart counter
			_lTotalWinAmount = 0;

			// A prize list with no prizes gives no guests. The bonus then plays only the two
			// starting features before STATE_MOVE_GUEST sends it to the tally.
			SetupGuestList();
			SetupFeatureList();

			if (!_bInstaSpinsEnabled)
			{
				//Play transition between bonuses
				for (int iSymPosIndex = 0; iSymPosIndex < triggeringSymbolPositions.Size(); iSymPosIndex++)
				{
					//symbol anims
					PhantomPoint location = _mainReelSet.GetSymbolMidPosition(triggeringSymbolPositions.At(iSymPosIndex).reel, triggeringSymbolPositions.At(iSymPosIndex).row);
					// Symbol sprite i goes to the mid-position of triggering symbol i, whatever
					// reel that symbol sits on.
					_sprites_HotelSymbolAnim[iSymPosIndex].SetMidPosition(location);
					_sprites_HotelSymbolAnim[iSymPosIndex].SetFadeLevel(_FLOAT1);
					_sprites_HotelSymbolAnim[iSymPosIndex].StartAnimation();
					_sprites_TransInParticle[iSymPosIndex].StartAnimation();
					_sprites_TransInParticle[iSymPosIndex].SetMidPosition(location);
				}

				_assetMap_MSGH.sample_TYCOON_OPEN.Play();
				// The wait sample is queued at an absolute time: now plus the open sample's
				// length, so it starts as the open sample ends.
				_sprite_SoundTimer.QueuePlaySound(fPresentationTimer + _assetMap_MSGH.sample_TYCOON_OPEN.GetSampleLength(), _assetMap_MSGH.sample_TYCOON_WAIT, true);

				_pSprite_DummyTimer.QueueDummyAction(fPresentationTimer + _assetMap_MSGH.aeComps_HotelSymbolAnim.GetAnimationDuration(-1, -1, -1f) + 1000, _FLOAT0);
			}
		}

		/// <summary>
		/// Guest type comes from iPrizeType, and the multiplier from iPrizeValue cast to int, which
		/// drops any fraction. For prizes [A, B, C] the list becomes [C, B, A], and A is the first
		/// guest STATE_MOVE_GUEST removes.
		/// </summary>
		private void SetupGuestList()
		{
			_iNumberOfGuests = _prizeList.prizes.Count;

			//Create guests and place them in the list
			_list_Guests.Clear();
			for (int iPrizePickCounter = _iNumberOfGuests - 1; iPrizePickCounter >= 0; iPrizePickCounter--)
			{
				PhantomPickemPrize prize = _prizeList.prizes[iPrizePickCounter];
				int iGuestType = prize.iPrizeType;
				int iGuestMultiplier = (int)prize.iPrizeValue;
				_list_Guests.Add(_guestPoolManager.GetGuest(iGuestType, iGuestMultiplier));
			}
		}

		/// <summary>
		/// Clearing first drops any features left from a previous bonus. Features 0 and 1 are
		/// queued here, before any guest exists, and neither of their math cases reads
		/// _current_Guest.
		/// </summary>
		private void SetupFeatureList()
		{
			_iFeatureOrderQueue.Clear();
			SetUpAndAddFeatureToQueue(FEATURE_TYPE_ELECTRIC);
			SetUpAndAddFeatureToQueue(FEATURE_TYPE_ELEVATOR);
		}

		/// <summary>
		/// fPresentationTimer is an absolute clock in ms. Each state adds its own durations to it
		/// and queues a dummy action at the total, so the next state waits until then. Each call
		/// runs at most one state, and nothing runs while a wait is pending.
		/// </summary>
		public void UpdateBonus()
		{
			float fPresentationTimer = PhantomUtil.PhantomGetTimeMS();
			bool bTimerElapsed = _pSprite_DummyTimer.ActionsComplete();

			if (bTimerElapsed == true)
			{
				switch (_iSubstate)
				{
					// If the transition was left reversed by the previous bonus's reopen, it is
					// flipped back here so it plays forward as the closing door.
					case STATE_CLOSE_DOOR:
						{
							//turn off the reel symbols
							for (int iSymPosIndex = 0; iSymPosIndex < _sprites_HotelSymbolAnim.Length; iSymPosIndex++)
							{
								_sprites_HotelSymbolAnim[iSymPosIndex].SetFadeLevel(_FLOAT0);
								_sprites_HotelSymbolAnim[iSymPosIndex].StopAnimation();
							}

							if (!_bInstaSpinsEnabled)
							{
								//animate the door closing
								if (_sprite_TransIn.GetAEComp().IsFlippedPlayback())
								{
									_sprite_TransIn.GetAEComp().FlipPlayback();
								}
								_sprite_TransIn.SetFadeLevel(_FLOAT1);
								_sprite_TransIn.StartAnimation();
								fPresentationTimer += _sprite_TransIn.GetAEComp().GetAnimationDuration(-1, -1, -1f);
							}

							// The board slides in after the door animation has run: 1500 ms
							// normally, or 1 ms with InstaSpins. Before that move, it is placed at
							// _CENTER_TOP and made fully visible.
							_MSGH_Board.Sprite_Board.SetMidPosition(_CENTER_TOP);
							_MSGH_Board.Sprite_Board.SetFadeLevel(_FLOAT1);
							_MSGH_Board.Sprite_Board.QueueMoveFromCurrentPosition(fPresentationTimer, _CENTER, _bInstaSpinsEnabled ? _FLOAT1 : 1500.0f);

							if (!_bInstaSpinsEnabled)
							{
								fPresentationTimer += 1500.0f;

								_pSprite_DummyTimer.QueueDummyAction(fPresentationTimer, _FLOAT0);
							}

							_iSubstate = STATE_REOPEN_DOOR;
							break;
						}
					// The reels, info text and reel plate are hidden here, while the closed door
					// covers the screen. Reversing the same composition then plays the opening.
					case STATE_REOPEN_DOOR:
						{
							_mainReelSet.SetIsVisible(false);
							_mainReelSet.SetIsActive(false);
							_infoText.Disabled = true;
							_sprite_ReelPlate.SetFadeLevel(_FLOAT0);

							if (!_bInstaSpinsEnabled)
							{
								//animate the door opening
								_sprite_TransIn.GetAEComp().FlipPlayback();
								_sprite_TransIn.StartAnimation();
								// UnityEngine.Random.Range with int bounds excludes the upper
								// bound, so any index from 0 to Length - 1 can be picked.
								_assetMap_MSGH.samples_TB_WELCOME[UnityEngine.Random.Range(0, _assetMap_MSGH.samples_TB_WELCOME.Length)].Play();
								fPresentationTimer += _sprite_TransIn.GetAEComp().GetAnimationDuration(-1, -1, -1f);
								// At the end of the opening the door drops to zero fade at once,
								// while the logo fades in over 300 ms and Mr Monopoly enters. A
								// further 500 ms wait follows.
								_sprite_TransIn.QueueFade(fPresentationTimer, _FLOAT1, _FLOAT0, _FLOAT0);
								_MSGH_Board.Sprite_Logo.QueueFade(fPresentationTimer, _FLOAT0, _FLOAT1, 300.0f);

								_MSGH_Board.QueuePlayMrMonopolyEnter(fPresentationTimer);

								fPresentationTimer += 500.0f;

								_pSprite_DummyTimer.QueueDummyAction(fPresentationTimer, _FLOAT0);
							}

							_iSubstate = STATE_FEATURE_EVALUATE;
							break;
						}
					// This is the hub state that every feature-complete state and any triggering
					// landing return to. It drains the feature queue one ID per visit. Once the
					// queue is empty, control passes to the next guest.
					case STATE_FEATURE_EVALUATE:
						{
							//evaluate what feature comes next
							if (!_bInstaSpinsEnabled)
							{
								_pSprite_DummyTimer.QueueDummyAction(fPresentationTimer, _FLOAT0);
							}

							// A pick ID (0–5) goes through the pick states with Mr Monopoly drawn
							// over the feature. Any other ID goes through the non-pick states with
							// him drawn under it.
							if (_iFeatureOrderQueue.Count > 0)
							{
								_iFeatureIDCurrent = _iFeatureOrderQueue.Dequeue();
								_MSGH_Board.QueueChangeMrMonopoly(fPresentationTimer, false);

								if (IsPickFeature(_iFeatureIDCurrent))
								{
									_MSGH_Board.DrawMrMonopolyOverFeature = true;
									_iSubstate = STATE_FEATURE_PICK_INIT;
								}
								else
								{
									_MSGH_Board.DrawMrMonopolyOverFeature = false;
									_iSubstate = STATE_FEATURE_INIT;
								}
							}
							else
							{
								_iSubstate = STATE_MOVE_GUEST;
							}

							break;
						}
					// The pick bonus object is reused between bonuses, so ResetState must run
					// before it is shown again. The matching media controller is kept so its
					// result can be read once the pick finishes.
					case STATE_FEATURE_PICK_INIT:
						{
							_pickemBonusCurrent = _pickemBonusList[_iFeatureIDCurrent];
							_pickemBonusCurrent.ResetState();
							_pickemMCCurrent = _pickemMCList[_iFeatureIDCurrent];

							if (!_bInstaSpinsEnabled)
							{
								_pSprite_DummyTimer.QueueDummyAction(fPresentationTimer, _FLOAT0);
							}

							_iSubstate = STATE_FEATURE_PICK_WAIT;
							break;
						}
					// This stays in the same state on each call until the pick bonus reports
					// finished. Input and animation move forward in Update, not here.
					case STATE_FEATURE_PICK_WAIT:
						{
							if (_pickemBonusCurrent.IsFinished())
							{
								if (!_bInstaSpinsEnabled)
								{
									_pSprite_DummyTimer.QueueDummyAction(fPresentationTimer, _FLOAT0);
								}

								_iSubstate = STATE_FEATURE_PICK_COMPLETE;
							}

							break;
						}
					// Only pick features 3, 4 and 5 pay here, scaled by the current guest's
					// multiplier. A WinAmount of 40 with multiplier 3 adds 120. Other pick IDs
					// leave the amount at 0 and add nothing.
					case STATE_FEATURE_PICK_COMPLETE:
						{
							long lPickeFeatureWinAmount = 0;
							if (_iFeatureIDCurrent == 3)
							{
								lPickeFeatureWinAmount = ((MonopolySuperGrandHotelMCChanceAndChest)_pickemMCCurrent).WinAmount * _current_Guest.GuestMultiplier;
							}
							else if (_iFeatureIDCurrent == 4 || _iFeatureIDCurrent == 5)
							{
								lPickeFeatureWinAmount = ((MonopolySuperGrandHotelMCWaterAndParking)_pickemMCCurrent).WonAmount * _current_Guest.GuestMultiplier;
							}
							if (lPickeFeatureWinAmount > 0)
							{
								if (!_bInstaSpinsEnabled)
								{
									_MSGH_Board.CountUpRunningTally(fPresentationTimer, lPickeFeatureWinAmount, 1000);
									_celebrations.DoPrePayCountup(lPickeFeatureWinAmount, 1000, fPresentationTimer);
								}
								_lTotalWinAmount += lPickeFeatureWinAmount;
							}

							_pickemMCCurrent.DeInit();

							fPresentationTimer += 1050.0f;

							if (!_bInstaSpinsEnabled)
							{
								_pSprite_DummyTimer.QueueDummyAction(fPresentationTimer, _FLOAT0);
							}

							_iSubstate = STATE_FEATURE_EVALUATE;
							break;
						}
					// The feature ID is mapped to a slot, 6 to 9 giving 0 to 3, and InitBonus is
					// started, followed by a one-second wait.
					case STATE_FEATURE_INIT:
						{
							_featureNonPickemCurrent = _featureNonPickems[GetNonPickemFeatureIndex(_iFeatureIDCurrent)];
							_featureNonPickemCurrent.InitBonus();

							fPresentationTimer += 1000.0f;

							if (!_bInstaSpinsEnabled)
							{
								_pSprite_DummyTimer.QueueDummyAction(fPresentationTimer, _FLOAT0);
							}

							_iSubstate = STATE_FEATURE_WAIT;
							break;
						}
					case STATE_FEATURE_WAIT:
						{
							if (_featureNonPickemCurrent.IsFinished())
							{
								if (!_bInstaSpinsEnabled)
								{
									_pSprite_DummyTimer.QueueDummyAction(fPresentationTimer, _FLOAT0);
								}

								_iSubstate = STATE_FEATURE_COMPLETE;
							}

							break;
						}
					// The feature win is scaled by the guest multiplier, except for feature 8,
					// which uses a multiplier of 1. With lWinAmount 50 and multiplier 3, feature 8
					// adds 50 and the others add 150.
					case STATE_FEATURE_COMPLETE:
						{
							//Award win
							long lNonPickeFeatureWinAmount = _featureNonPickemCurrent.lWinAmount * (_iFeatureIDCurrent == 8 ? 1 : _current_Guest.GuestMultiplier);
							if (lNonPickeFeatureWinAmount > 0)
							{
								if (!_bInstaSpinsEnabled)
								{
									_MSGH_Board.CountUpRunningTally(fPresentationTimer, lNonPickeFeatureWinAmount, 1000);
									_celebrations.DoPrePayCountup(lNonPickeFeatureWinAmount, 1000, fPresentationTimer);
								}
								_lTotalWinAmount += lNonPickeFeatureWinAmount;
							}

							_featureNonPickemCurrent.DeInit();

							fPresentationTimer += 1050.0f;

							if (!_bInstaSpinsEnabled)
							{
								_pSprite_DummyTimer.QueueDummyAction(fPresentationTimer, _FLOAT0);
							}

							_iSubstate = STATE_FEATURE_EVALUATE;
							break;
						}
					// Guests come off the end of the list. Non-InstaSpins timing for one landing
					// is: run 1000 ms, pause 200, run to the property's credit for 500, pause 200.
					// The guest fades out 1900 ms after the start, and the selection animation
					// then adds its own duration.
					case STATE_MOVE_GUEST:
						{
							if (_list_Guests.Count > 0)
							{
								float fMoveGuestTimeMS = _bInstaSpinsEnabled ? 1 : 1000;
								float fShowPropertyTimeMS = _bInstaSpinsEnabled ? 1 : 500;
								float fDelayTimeMS = _bInstaSpinsEnabled ? 0 : 200;

								_MSGH_Board.DrawMrMonopolyOverFeature = false;

								// The previous current guest goes back to the pool before being
								// replaced. Features queued for that guest already had their math
								// set up when they were enqueued.
								_guestPoolManager.StoreGuest(_current_Guest);

								//move the guest
								_current_Guest = _list_Guests[_list_Guests.Count - 1];
								// The win is the property's current credit times the guest
								// multiplier. A credit of 200 and multiplier 2 add 400. Only a
								// positive result is counted up and added.
								_list_Guests.RemoveAt(_list_Guests.Count - 1);

								PhantomPoint destinationGuest = _MSGH_Board.GetGuestStopForProperty(_current_Guest.DestinationProperty, _assetMap_MSGH.Coords);
								PhantomPoint destinationProperty = _MSGH_Board.GetCreditFontRect(_current_Guest.DestinationProperty, _assetMap_MSGH.Coords).Center();

								_current_Guest.RunTo(fPresentationTimer, _current_Guest.GetPosition(), destinationGuest, fMoveGuestTimeMS);
								fPresentationTimer += fMoveGuestTimeMS + fDelayTimeMS;
								_current_Guest.RunTo(fPresentationTimer, destinationGuest, destinationProperty, fShowPropertyTimeMS);
								_MSGH_Board.QueueTurnOnInfoFramePropertyInfo(_current_Guest.DestinationProperty, fPresentationTimer, true, _current_Guest.GuestMultiplier);
								fPresentationTimer += fShowPropertyTimeMS + fDelayTimeMS;
								_current_Guest.QueueFade(fPresentationTimer, _FLOAT1, _FLOAT0, _FLOAT0);

								//award prize
								long lWin = _MSGH_Board.TycoonProperties[_current_Guest.DestinationProperty].CurrentCredit * _current_Guest.GuestMultiplier;
								if (lWin > 0)
								{
									if (!_bInstaSpinsEnabled)
									{
										_MSGH_Board.CountUpRunningTally(fPresentationTimer, lWin, 1000);
										_celebrations.DoPrePayCountup(lWin, 1000, fPresentationTimer);
									}
									_lTotalWinAmount += lWin;
								}
								// QueuePlaySelectionAnimation returns its duration, which is added
								// so that the info frame turns off and the next wait starts after
								// it.
								fPresentationTimer += _MSGH_Board.TycoonProperties[_current_Guest.DestinationProperty].QueuePlaySelectionAnimation(fPresentationTimer, _current_Guest.GuestMultiplier, true, true, 1);

								_MSGH_Board.QueueTurnOnInfoFramePropertyInfo(_current_Guest.DestinationProperty, fPresentationTimer, false, 0);

								if (!_bInstaSpinsEnabled)
								{
									_pSprite_DummyTimer.QueueDummyAction(fPresentationTimer, _FLOAT0);
								}

								// _current_Guest must already be set here, because
								// SetUpMathForFeature reads it for several of the features this
								// landing queues.
								if (DoesPropertyTriggerFeature(_current_Guest.DestinationProperty))
								{
									AddFeaturesAssociatedWithTheProperty(_current_Guest.DestinationProperty);

									_iSubstate = STATE_FEATURE_EVALUATE;
								}
								else
								{
									_iSubstate = STATE_MOVE_GUEST;
								}
							}
							else
							{
								// When no guests are left, a 1000 ms pause runs before the tally.
								fPresentationTimer += 1000.0f;

								if (!_bInstaSpinsEnabled)
								{
									_pSprite_DummyTimer.QueueDummyAction(fPresentationTimer, _FLOAT0);
								}

								_iSubstate = STATE_TALLY;
							}
							break;
						}
					case STATE_TALLY:
						{
							fPresentationTimer += 500.0f;

							if (!_bInstaSpinsEnabled)
							{
								// ShowEndTally returns how long the end tally display lasts, so
								// the wait covers the whole display. With InstaSpins no tally is
								// shown.
								fPresentationTimer += _MSGH_Board.ShowEndTally(fPresentationTimer, _lTotalWinAmount);

								_pSprite_DummyTimer.QueueDummyAction(fPresentationTimer, _FLOAT0);
							}

							_iSubstate = STATE_PAY_AND_LEAVE;
							break;
						}
					// Undoes everything STATE_REOPEN_DOOR hid and returns the last guest to the
					// pool. The celebrations win state is reset after the pre-pay count-ups above
					// have been queued.
					case STATE_PAY_AND_LEAVE:
						{
							_mainReelSet.SetIsVisible(true);
							_mainReelSet.SetIsActive(true);
							_infoText.Disabled = false;
							_sprite_ReelPlate.SetFadeLevel(_FLOAT1);

							//reset the previous win amounts
							_celebrations.ResetWinAmount();
							// No case handles STATE_LIMBO, so UpdateBonus does nothing more.
							// IsFinished reports true once this state's wait has run out.
							_celebrations.ResetWinOffset();

							_MSGH_Board.ResetGraphics();
							_guestPoolManager.StoreGuest(_current_Guest);
							_current_Guest = null;

							if (!_bInstaSpinsEnabled)
							{
								_pSprite_DummyTimer.QueueDummyAction(fPresentationTimer, _FLOAT0);
							}

							_iSubstate = STATE_LIMBO;
							break;
						}
				}
			}
		}

		/// <summary>
		/// Each listed property enqueues one or two feature IDs, which play first in, first out.
		/// For example, the first group queues 2 and then 6 or 7. This case list must match
		/// DoesPropertyTriggerFeature, which currently names the same fourteen IDs, so every
		/// triggering landing queues at least one feature.
		/// </summary>
		private void AddFeaturesAssociatedWithTheProperty(int iProperty)
		{
			switch (iProperty)
			{
				//Electric Group properties
				case 31:
				case 1:
				case 15:
					{
						SetUpAndAddFeatureToQueue(FEATURE_TYPE_RAILROAD);

						// The Electric Compnay Feature can be started by the community chest trigger
						// or landing on the property
						if (_iElevatorStartFloor == 0)
						{
							// The flag is set before feature 6 is enqueued because
							// SetUpMathForFeature reads it during that same call.
							// _iElevatorStartFloor here holds whatever the last feature 2 setup
							// read, or its earlier value if feature 2 has not been set up.
							_bElectricCompanyTriggeredByChest = true;
							SetUpAndAddFeatureToQueue(6);							
						}
						else
						{
							SetUpAndAddFeatureToQueue(7);
						}
					}
					break;
				//Chance Group properties
				case 34:
				case 5:
				case 20:
					SetUpAndAddFeatureToQueue(FEATURE_TYPE_GO);
					break;
				//Greeen Group properties
				case 26:
					SetUpAndAddFeatureToQueue(4);
					break;
				//WaterWorks
				case 10:
					SetUpAndAddFeatureToQueue(6);
					break;
				//Parking
				case 18:
					SetUpAndAddFeatureToQueue(5);
					break;
				//Light Blue Group properties
				case 33:
				case 3:
				case 13:
				case 23:
					SetUpAndAddFeatureToQueue(8);
					break;
				//Railway Group properties
				case 37:
					SetUpAndAddFeatureToQueue(9);
					break;
			}
		}

		/// <summary>
		/// Math is set up at enqueue time, not when the feature plays. Any state a setup reads,
		/// such as _current_Guest or _iElevatorStartFloor, is taken as it stands at this moment.
		/// </summary>
		private void SetUpAndAddFeatureToQueue(int iFeatureID)
		{
			_iFeatureOrderQueue.Enqueue(iFeatureID);
			SetUpMathForFeature(iFeatureID);
		}

		private void SetUpMathForFeature(int iFeatureID)
		{
			//get the math to the feature so it can setup the bonus board located in 
			switch (iFeatureID)
			{
				//non picks
				case 7:
					((MonopolySuperGrandHotelFeatureHotel)_featureNonPickems[GetNonPickemFeatureIndex(iFeatureID)]).SetupMath(_lBetPerLine, _mathModel.GetElevatorBonusPrizeList(_iElevatorStartFloor));
					// Features 7 and 6 both take prize lists from GetElevatorBonusPrizeList.
					// Feature 7 uses the stored start floor, and feature 6 always uses floor 0.
					_featureNonPickems[GetNonPickemFeatureIndex(iFeatureID)].Guest = _current_Guest;
					break;
				case 6:
					((MonopolySuperGrandHotelFeatureElectric)_featureNonPickems[GetNonPickemFeatureIndex(iFeatureID)]).SetupMath(_lBetPerLine, _mathModel.GetElevatorBonusPrizeList(0), _bElectricCompanyTriggeredByChest);
					_featureNonPickems[GetNonPickemFeatureIndex(iFeatureID)].Guest = _current_Guest;
					// The flag is cleared once used, so a later feature 6 from another path does
					// not inherit a chest trigger.
					_bElectricCompanyTriggeredByChest = false;
					break;
				// Feature 9 only needs the guest and bet. Its prizes are not set here.
				case 9:
					{
						_featureNonPickems[GetNonPickemFeatureIndex(iFeatureID)].Guest = _current_Guest;
						_featureNonPickems[GetNonPickemFeatureIndex(iFeatureID)].BetPerLine = _lBetPerLine;
						break;
					}

				//picks
				case 0: 
					((MonopolySuperGrandHotelMCTrain)_pickemMCList[iFeatureID]).PrizeList = _mathModel.GetTycoonTrainPickemList();
					// Features 0 and 2 only take a prize list. Features 1, 3, 4 and 5 also take
					// the bet, and 3, 4 and 5 read the current guest or its type.
					break;
				case 1: 
					((MonopolySuperGrandHotelMCDeed)_pickemMCList[iFeatureID]).SetupMath(_mathModel.GetTycoonPropertiesPickemList(), _lBetPerLine);
					break;
				case 3:
					((MonopolySuperGrandHotelMCChanceAndChest)_pickemMCList[iFeatureID]).SetupMath(_mathModel.GetTycoonChancePickemList(), _lBetPerLine, _current_Guest);
					break;
				case 2:
					((MonopolySuperGrandHotelMCChanceAndChest)_pickemMCList[iFeatureID]).PrizeList = _mathModel.GetTycoonCommunityChestPickemList();
					// This peeks at the next community chest prize without consuming it, and
					// stores its value as the start floor. Landings later read that value to
					// choose between features 6 and 7, and feature 7 reads it to pick its prize
					// list.
					_iElevatorStartFloor = (int)((MonopolySuperGrandHotelMCChanceAndChest)_pickemMCList[iFeatureID]).PrizeList.CheckNext().iPrizeValue;
					break;
				case 4:
					((MonopolySuperGrandHotelMCWaterAndParking)_pickemMCList[iFeatureID]).SetupMath(_mathModel.GetTycoonWaterWorksPickemList(), _lBetPerLine, _current_Guest.GuestType);
					break;
				case 5:
					((MonopolySuperGrandHotelMCWaterAndParking)_pickemMCList[iFeatureID]).SetupMath(_mathModel.GetTycoonFreeParkingPickemList(), _lBetPerLine, _current_Guest.GuestType);
					break;
				// The railroad prize list depends on the current guest's type, so this must run
				// after a guest has been assigned.
				case 8:
					((MonopolySuperGrandHotelFeatureRailroad)_featureNonPickems[GetNonPickemFeatureIndex(iFeatureID)]).SetupMath(_mathModel.GetTycoonRailroadNewGuestsList(_current_Guest.GuestType), _lBetPerLine, _current_Guest);
					break;
			}
		}

		/// <summary>
		/// True for IDs 0 to 5, the range of the pick arrays. Anything else is handled as a
		/// non-pick feature.
		/// </summary>
		private bool IsPickFeature(int featureID)
		{
			return (featureID == 0 || featureID == 1 || featureID == 2 || featureID == 3 || featureID == 4 || featureID == 5);
		}

		/// <summary>
		/// Maps feature IDs 6, 7, 8 and 9 to array slots 0, 1, 2 and 3, and returns -1 for any
		/// other ID. Callers must pass only non-pick IDs.
		/// </summary>
		private int GetNonPickemFeatureIndex(int featureID)
		{
			int iNonPickemIndex = -1;

			if (featureID == 6)
			{
				iNonPickemIndex = 0;
			}
			else if (featureID == 7)
			{
				iNonPickemIndex = 1;
			}
			else if (featureID == 8)
			{
				iNonPickemIndex = 2;
			}
			else if (featureID == 9)
			{
				iNonPickemIndex = 3;
			}

			return iNonPickemIndex;
		}

		/// <summary>
		/// Requires both the final state and an expired timer, so the last queued wait has played
		/// out before the host tears the bonus down.
		/// </summary>
		public bool IsFinished()
		{
			if (_iSubstate == STATE_LIMBO && _pSprite_DummyTimer.ActionsComplete() == true)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Clearing _bEnabled stops Update and Draw from doing anything. Only the current pick
		/// bonus is deinitialized here: the non-pick features are deinitialized as they complete in
		/// UpdateBonus.
		/// </summary>
		public void DeInit()
		{
			_bEnabled = false;
			_pickemBonusCurrent.DeInit();
		}

		/// <summary>
		/// Ticks every timer and sprite that UpdateBonus queues work on. Without this call, queued
		/// moves, fades and sounds would not progress, and the dummy timer might never report its
		/// actions complete.
		/// </summary>
		public void Update()
		{
			if (_bEnabled == false)
			{
				return;
			}

			_celebrations.UpdateAccumulator();

			//Update actions to make them time sensitive
			_pSprite_DummyTimer.Update();

			//update timers for sound samples
			_sprite_SoundTimer.Update();

			_MSGH_Board.Update();

			// The current pick and non-pick references are kept after their features complete, so
			// the last-used ones keep updating and drawing until replaced.
			if (_pickemBonusCurrent != null)
			{
				_pickemBonusCurrent.Update();
				_pickemBonusCurrent.UpdateBonus();
			}
			if (_featureNonPickemCurrent != null)
			{
				_featureNonPickemCurrent.Update();
				_featureNonPickemCurrent.UpdateBonus();
			}

			for (int iGuestIndex = 0; iGuestIndex < _list_Guests.Count; iGuestIndex++)
			{
				_list_Guests[iGuestIndex].Update();
			}

			if (_current_Guest != null)
			{
				_current_Guest.Update();
			}

			//Update board tally count-up
			_creditcardTally.Update();

			for (int iSymPosIndex = 0; iSymPosIndex < _sprites_HotelSymbolAnim.Length; iSymPosIndex++)
			{
				_sprites_HotelSymbolAnim[iSymPosIndex].Update();
			}
			_sprite_TransIn.Update();

			for (int iSymPosIndex = 0; iSymPosIndex < _sprites_TransInParticle.Length; iSymPosIndex++)
			{
				_sprites_TransInParticle[iSymPosIndex].Update();
			}
		}

		/// <summary>
		/// Draw calls run in a fixed order, so later items are drawn after earlier ones. The board
		/// comes first, then the guests and features, the tally, the board's top layer, and finally
		/// the symbol animations, door transition and particles.
		/// </summary>
		public void Draw()
		{
			if (_bEnabled == false)
			{
				return;
			}

			_MSGH_Board.Draw();

			for (int iGuestIndex = 0; iGuestIndex < _list_Guests.Count; iGuestIndex++)
			{
				_list_Guests[iGuestIndex].Draw();
			}

			if (_current_Guest != null)
			{
				_current_Guest.Draw();
			}

			if (_pickemBonusCurrent != null)
			{
				_pickemBonusCurrent.Draw();
			}
			if (_featureNonPickemCurrent != null)
			{
				_featureNonPickemCurrent.Draw();
			}

			_creditcardTally.Draw();
			_MSGH_Board.DrawOnTopOfFeature();

			for (int iSymPosIndex = 0; iSymPosIndex < _sprites_HotelSymbolAnim.Length; iSymPosIndex++)
			{
				_sprites_HotelSymbolAnim[iSymPosIndex].Draw();
			}
			_sprite_TransIn.Draw();
			for (int iSymPosIndex = 0; iSymPosIndex < _sprites_TransInParticle.Length; iSymPosIndex++)
			{
				_sprites_TransInParticle[iSymPosIndex].Draw();
			}
		}

		#endregion

		#region PRIVATE_FUNCTIONS

		/// <summary>
		/// True for the fourteen property IDs that AddFeaturesAssociatedWithTheProperty handles. A
		/// true result sends STATE_MOVE_GUEST back to feature evaluation instead of to the next
		/// guest.
		/// </summary>
		private bool DoesPropertyTriggerFeature(int iPropertyType)
		{
			switch (iPropertyType)
			{
				case 31:
				case 33:
				case 34:
				case 37:
				case 1:
				case 3:
				case 5:
				case 10:
				case 13:
				case 15:
				case 18:
				case 20:
				case 23:
				case 26:
					return true;
			}

			return false;
		}
		/// <summary>
		/// With both collections empty, the next evaluation finds no features and the next guest
		/// move finds no guests, so the state machine goes straight on to the tally.
		/// </summary>
		public void ClearGuestAndFeatureList()
		{
			//clear the guest list and the feature list for the last bonus hit
			_list_Guests.Clear();
			_iFeatureOrderQueue.Clear();

		}
		#endregion
	}
}
