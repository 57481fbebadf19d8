/*
 * Drives the hotel-building backdrop: it slides the building in and out, lights floors one at a
 * time, and blinks a floor or a single room. Each window is a layer of an animated composition.
 * SetupFloorLights groups these layers by floor in a jagged table once, at construction. Lighting
 * a room disables its layer on the main windows sprite. Blinking instead enables chosen layers on
 * a separate overlay sprite and fades that overlay in and out. Queued effects return their length
 * so callers can chain them, and the climb to a starting floor runs from a timer callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{	
	/// <summary>
	/// Holds four sprites plus the layer tables, and forwards Update and Draw to all four.
	/// </summary>
	public class MonopolySuperGrandHotelBuildingLights
	{
		protected const float   _FLOAT0                 = 0f; 
		protected const float   _FLOAT1                 = 1f;
		/// <summary>
		/// Durations share the millisecond units of PhantomGetTimeMS, which BlinkSprite adds them
		/// to.
		/// </summary>
		protected const float   _TRANS_DURATION         = 500;
		protected const float   _FLOOR_LIGHTFLASH       = 1000;
		protected const float   _FLOOR_BLINK_TIME       = 250;
    protected const float		_BUILDING_BLINK_TIME	=	250;
		/// <summary>
		/// Sizes _iFloorLights: floors 0 to 4 hold seven layers each and floor 5 holds five, giving
		/// 40 layers in all.
		/// </summary>
		protected const int			_NUM_FLOORS						= 6;
		protected const int			_FLOOR_BLINK_COUNT		=	3;
    protected const int			_BUILDING_BLINK_COUNT=	3;
		
		private PhantomSprite _sprite_HotelBack;
		private PhantomSprite _sprite_HotelWindows;
		/// <summary>
		/// Overlay used only for blinking; its layers are toggled apart from the main windows
		/// sprite.
		/// </summary>
		private PhantomSprite _sprite_HotelWindowsBlink;
    private PhantomSprite 			_sprite_TransitionParticle;
		
		/// <summary>
		/// Layer indexes run 0 to 39 in composition order. On floors 0 to 4 the up-arrow layer sits
		/// between room 3 and room 4, so each floor spans seven consecutive indexes.
		/// </summary>
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F0_R1							= 0; 
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F0_R2							= 1;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F0_R3							= 2;
		public const int LAYERS_Hotel_Windows_Hotel_UpArrowShade_F0								= 3;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F0_R4							= 4;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F0_R5							= 5;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F0_R6							= 6;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F1_R1							= 7;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F1_R2							= 8;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F1_R3							= 9;
		public const int LAYERS_Hotel_Windows_Hotel_UpArrowShade_F1								= 10;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F1_R4							= 11;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F1_R5							= 12;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F1_R6							= 13;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F2_R1							= 14;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F2_R2							= 15;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F2_R3							= 16;
		public const int LAYERS_Hotel_Windows_Hotel_UpArrowShade_F2								= 17;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F2_R4							= 18;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F2_R5							= 19;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F2_R6							= 20;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F3_R1							= 21;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F3_R2							= 22;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F3_R3							= 23;
		public const int LAYERS_Hotel_Windows_Hotel_UpArrowShade_F3								= 24;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F3_R4							= 25;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F3_R5							= 26;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F3_R6							= 27;		
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F4_R1							= 28;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F4_R2							= 29;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F4_R3							= 30;
		public const int LAYERS_Hotel_Windows_Hotel_UpArrowShade_F4								= 31;		
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F4_R4							= 32;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F4_R5							= 33;
		public const int LAYERS_Hotel_Windows_Hotel_WindowShade_F4_R6							= 34;
		public const int LAYERS_Hotel_Windows_Hotel_WindowTopMid1Shade						= 35;
		public const int LAYERS_Hotel_Windows_Hotel_WindowTopMid2Shade						= 36;
		public const int LAYERS_Hotel_Windows_Hotel_WindowTopMid3Shade						= 37;
		public const int LAYERS_Hotel_Windows_Hotel_WindowTopMid4Shade						= 38;
		public const int LAYERS_Hotel_Windows_Hotel_WindowTopMid5Shade						= 39;
				
    /// <summary>
    /// Written by LightUpFloor and read by BlinkFloor to pick which floor's layers blink.
    /// </summary>
    private     int                                   _iCurrentFloorLit;
    private     int                                   _iStartingFloor;   
		/// <summary>
		/// Next floor the timer callback will light; reset to 0 by LightUpToStartingFloor.
		/// </summary>
		private			int																_iStartingFloorTracker;
		public			int																NUM_ROOMS = 35;		
		/// <summary>
		/// Maps a room ID to a layer index. The table is the identity over 0 to 39, so IDs and
		/// layer indexes are interchangeable.
		/// </summary>
		private			int[]															_iFloorLayersToRoomID;
		/// <summary>
		/// Jagged table indexed by floor 0 to 5; each entry is that floor's layer indexes in
		/// composition order.
		/// </summary>
		private			int[][]														_iFloorLights;				
		private			List<int>															_iAllLights;
		/// <summary>
		/// The 35 room layers left after the five up-arrow layers are removed; feeds
		/// GetElectricRooms and ToggleAllLightsWithoutArrows.
		/// </summary>
		private			List<int>															_iAllLightsWithoutArrows;
		/// <summary>
		/// Starts at -1 and keeps the last timer ID, which is handed back to StartTimer on the next
		/// climb.
		/// </summary>
		private			int																_iTimerID_StartFloor = -1;

		private     MonopolySuperGrandHotelAssetMap       _assetMap_MSGH;
    
    protected   PhantomPoint     _CENTER = new PhantomPoint(0.5f, 0.5f);
    /// <summary>
    /// One unit below _CENTER on the y axis; the building rests here before it rises into view.
    /// </summary>
    protected   PhantomPoint     _CENTER_BOT = new PhantomPoint(0.5f, 1.5f);		

		public MonopolySuperGrandHotelBuildingLights(MonopolySuperGrandHotelAssetMap assetMap)
		{
      _assetMap_MSGH = assetMap;
			// Back and windows start below centre with fade 0, so nothing of the building shows
			// until a transition moves it up.
			_sprite_HotelBack = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_MSGH.aeComp_Hotel_Back, _CENTER_BOT, _FLOAT0);
      _sprite_HotelWindows = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_MSGH.aeComp_Hotel_Windows, _CENTER_BOT, _FLOAT0);
			// Built from a clone of the windows composition, not the shared one, and placed at
			// centre, where the building ends up after rising.
			_sprite_HotelWindowsBlink = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_MSGH.aeComp_Hotel_Windows.Clone(), _CENTER, _FLOAT0);
			_sprite_TransitionParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_MSGH.part_TRN_Hotel, _CENTER,_FLOAT1, true, true);
			// Must run before any lighting call, because every floor, room and blink method
			// indexes the tables it builds.
			SetupFloorLights();
		}

    /// <summary>
    /// Queues the building's move up (moveUp) or down starting at fTime and returns the total
    /// queued length. bonusType 6 adds a three-times window blink that ends lit.
    /// </summary>
    public float QueueTransition(float fTime, bool moveUp, int bonusType = -1)
    {
			float fStart = fTime;
			
      if(moveUp == true)
      {
        //play going up sample
        _assetMap_MSGH.samples_EB_GOINGUP[UnityEngine.Random.Range(0, _assetMap_MSGH.samples_EB_GOINGUP.Length)].Play();
				
				// Passing false re-enables every window layer, which under ToggleRoomLight's
				// convention turns every room dark. Zeroing the windows fade hides the windows
				// while the building rises.
				ToggleWindowLayers(false, _iFloorLayersToRoomID);
				_sprite_HotelWindows.SetFadeLevel(_FLOAT0);
				
				// The particle burst starts 100 after the 500-long move finishes.
				_sprite_TransitionParticle.QueueStartAnimation(fTime + _TRANS_DURATION + 100);
      }
      
			// Both sprites get identical moves so the windows stay aligned with the building.
			// Rising uses the SQUARE curve and falling uses GENTLE.
			_sprite_HotelBack.QueueMove(fTime, moveUp ? _CENTER_BOT : _CENTER, moveUp ? _CENTER : _CENTER_BOT, _TRANS_DURATION, moveUp ? PhantomSpriteInterpolationCurveTypes.SQUARE : PhantomSpriteInterpolationCurveTypes.GENTLE, _FLOAT1 * 2, _FLOAT1);
			_sprite_HotelWindows.QueueMove(fTime, moveUp ? _CENTER_BOT : _CENTER, moveUp ? _CENTER : _CENTER_BOT, _TRANS_DURATION, moveUp ? PhantomSpriteInterpolationCurveTypes.SQUARE : PhantomSpriteInterpolationCurveTypes.GENTLE, _FLOAT1 * 2, _FLOAT1);

			fTime += _TRANS_DURATION;  
			
			// Each of the three passes fades in, waits 250, fades out and waits 250, adding 1500
			// in total.
			if (bonusType == 6 ||
					bonusType == 6)
			{
				for (int i = 0; i < _BUILDING_BLINK_COUNT; i++)
				{
					_sprite_HotelWindows.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
					fTime += _BUILDING_BLINK_TIME;
					
					_sprite_HotelWindows.QueueFade(fTime, _FLOAT1, _FLOAT0, _FLOAT0);
					fTime += _BUILDING_BLINK_TIME;
				}
				// Light up and let stay lit
				if (bonusType == 6)
				{
					_sprite_HotelWindows.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
				}
			}
			
			// A fixed 500 tail is added whether or not the blink ran.
			fTime += _TRANS_DURATION; 
			
			// For example, a transition with bonusType 6 returns 500 + 1500 + 500 = 2500; any
			// other bonusType returns 500 + 500 = 1000.
			return fTime - fStart;
    }
		
		/// <summary>
		/// Lights floors 0 up to startingFloor, one per timer tick of 1000, blinking only the last
		/// floor. The callback advances one floor per call and stops the timer itself.
		/// </summary>
		public float LightUpToStartingFloor(int startingFloor)
		{     
			_iStartingFloorTracker = 0;
      _iStartingFloor = startingFloor;    
			_iTimerID_StartFloor = HydraTime.StartTimer(_FLOOR_LIGHTFLASH, true, _iTimerID_StartFloor, new System.Action(LightUpFloorStart));	
      
			// Expected length: floors 0..startingFloor take startingFloor + 1 ticks, so
			// startingFloor 2 returns 3000.
			return _FLOOR_LIGHTFLASH * (startingFloor + 1);
		}
    
		private void LightUpFloorStart()
		{ 
			// The post-increment lights the current floor and moves the tracker on, so
			// startingFloor 2 lights 0, then 1, then reaches the else branch for floor 2.
			if (_iStartingFloorTracker < _iStartingFloor)
			{	
				LightUpFloor(_iStartingFloorTracker++, false, false);
			}		
			else if (_iStartingFloorTracker == _iStartingFloor)
			{				
				// The timer is stopped before the final floor is lit, so no further tick fires
				// after the blink.
				HydraTime.StopTimer(_iTimerID_StartFloor, false);
				LightUpFloor(_iStartingFloorTracker, true, false);				
			}
			
		}
		
		public void ToggleRoomLightFromID(int iRoomID, bool lightOn)
		{
			// Goes through the identity map, so iRoomID must be 0 to 39.
			ToggleRoomLight(_iFloorLayersToRoomID[iRoomID], lightOn);
		}

		/// <summary>
		/// lightOn is passed straight through as the disabled flag: turning a room on hides its
		/// layer on the main windows sprite.
		/// </summary>
		public void ToggleRoomLight(int roomLayer, bool lightOn)
		{
			_sprite_HotelWindows.GetAEComp().SetLayerDisabled(roomLayer, lightOn);
		}
    
    /// <summary>
    /// Switches the lit floor to floorToLight (0 to 5), which also indexes the floor-number and
    /// ding sample arrays. Unless leaveArrowOn is set, the floor below is switched off again.
    /// </summary>
    public void LightUpFloor(int floorToLight, bool doBlink = false, bool leaveArrowOn = false)
    {
      _iCurrentFloorLit = floorToLight; 			
			_assetMap_MSGH.samples_EB_NUM_FLOOR[_iCurrentFloorLit].Play();
			_assetMap_MSGH.samples_TYC_TOPBOXDING[_iCurrentFloorLit].Play();
			
			// Re-enabling all seven layers of the floor below turns it dark again. With
			// leaveArrowOn the whole lower floor stays lit, not just its arrow.
			if (floorToLight >= 1 && !leaveArrowOn)
			{
				ToggleWindowLayers(false, _iFloorLights[floorToLight - 1]);				
			}
			ToggleWindowLayers(true, _iFloorLights[floorToLight]);
			
			if (doBlink)
			{
				BlinkFloor();
			}
    }
		
		/// <summary>
		/// Sets every listed layer on the main windows sprite to the same disabled state; true
		/// means lit.
		/// </summary>
		public void ToggleWindowLayers(bool disabled, int[] layers)
		{			
			for(int i=0; i< layers.Length; i++)
			{
				_sprite_HotelWindows.GetAEComp().SetLayerDisabled(layers[i], disabled);
			}
			
		}
		
		/// <summary>
		/// Returns the stored array itself, so changes made by the caller alter the table.
		/// </summary>
		public int[] GetFloorLights(int floor)
		{
			return _iFloorLights[floor];
		}
		
		/// <summary>
		/// Returns every non-arrow room layer except winningRoom, in shuffled order. Since IDs and
		/// layers coincide, that is 34 entries when winningRoom is one of the 35, otherwise 35.
		/// </summary>
		public PhantomArrayList<int> GetElectricRooms(int winningRoom)
		{
			PhantomArrayList<int>	electricRooms = new PhantomArrayList<int>();				
			
			for (int i = 0; i < _iAllLightsWithoutArrows.Count; i++)
			{
				if (_iAllLightsWithoutArrows[i] != winningRoom)
				{
					electricRooms.Add(_iAllLightsWithoutArrows[i]);
				}
			} 				
			
			electricRooms.Shuffle();
			
			return electricRooms;
		}
		
		public void ToggleAllLightsWithoutArrows(bool lightsOn)
		{	
			for (int i = 0; i < _iAllLightsWithoutArrows.Count; i++)
			{
				ToggleRoomLight(_iAllLightsWithoutArrows[i], lightsOn);
			} 	
		}
		
		/// <summary>
		/// Builds the per-floor table, the flat lists derived from it, and the identity map. Lists
		/// are appended floor by floor, so their order follows layer order before any shuffle.
		/// </summary>
		private void SetupFloorLights()
		{
			_iFloorLights = new int[_NUM_FLOORS][];
			_iFloorLights[0] = new int[7]{LAYERS_Hotel_Windows_Hotel_WindowShade_F0_R1,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F0_R2,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F0_R3,
																			LAYERS_Hotel_Windows_Hotel_UpArrowShade_F0,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F0_R4,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F0_R5,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F0_R6};			
			_iFloorLights[1] = new int[7]{LAYERS_Hotel_Windows_Hotel_WindowShade_F1_R1,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F1_R2,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F1_R3,
																			LAYERS_Hotel_Windows_Hotel_UpArrowShade_F1,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F1_R4,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F1_R5,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F1_R6};			
			_iFloorLights[2] = new int[7]{LAYERS_Hotel_Windows_Hotel_WindowShade_F2_R1,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F2_R2,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F2_R3,
																			LAYERS_Hotel_Windows_Hotel_UpArrowShade_F2,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F2_R4,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F2_R5,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F2_R6};			
			_iFloorLights[3] = new int[7]{LAYERS_Hotel_Windows_Hotel_WindowShade_F3_R1,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F3_R2,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F3_R3,
																			LAYERS_Hotel_Windows_Hotel_UpArrowShade_F3,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F3_R4,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F3_R5,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F3_R6};		
			_iFloorLights[4] = new int[7]{LAYERS_Hotel_Windows_Hotel_WindowShade_F4_R1,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F4_R2,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F4_R3,
																			LAYERS_Hotel_Windows_Hotel_UpArrowShade_F4,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F4_R4,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F4_R5,
																			LAYERS_Hotel_Windows_Hotel_WindowShade_F4_R6};			
			// The top floor holds five layers and has no up-arrow.
			_iFloorLights[5] = new int[5]{LAYERS_Hotel_Windows_Hotel_WindowTopMid1Shade,
																			LAYERS_Hotel_Windows_Hotel_WindowTopMid2Shade,
																			LAYERS_Hotel_Windows_Hotel_WindowTopMid3Shade,
																			LAYERS_Hotel_Windows_Hotel_WindowTopMid4Shade,
																			LAYERS_Hotel_Windows_Hotel_WindowTopMid5Shade};
																		 
			_iAllLights = new List <int>();
			_iAllLightsWithoutArrows = new List <int>();
			
			for (int i = 0; i < _iFloorLights.Length; i++) 
			{				
				for (int j = 0; j < _iFloorLights[i].Length; j++) 
				{
					_iAllLights.Add(_iFloorLights[i][j]);
					
					if (!IsTheLightForArrow(_iFloorLights[i][j]))
					{
						_iAllLightsWithoutArrows.Add(_iFloorLights[i][j]);
					}
				} 
			} 
			
			// 40 entries, one per layer index 0 to 39.
			_iFloorLayersToRoomID = new int[]{	0,	1,	2,	3,	4,	5,	6,
																									7,	8,	9,	10,	11,	12,	13,
																									14,	15,	16,	17,	18,	19,	20,
																									21,	22,	23,	24,	25,	26,	27,
																									28,	29,	30,	31,	32,	33,	34,
																									35,	36,	37,	38,	39};
																									
    }
		
		/// <summary>
		/// True only for the five up-arrow layers on floors 0 to 4; every other index, including
		/// the top floor's, gives false.
		/// </summary>
		private bool IsTheLightForArrow(int iLightEnum)
		{
			bool bIsLight = false;
			
			switch (iLightEnum) 
			{	
				// Ground floor:
				case LAYERS_Hotel_Windows_Hotel_UpArrowShade_F0:
					bIsLight = true;
					break;	
				
				// 1st floor:
				case LAYERS_Hotel_Windows_Hotel_UpArrowShade_F1:
					bIsLight = true;
					break;	
				
				// 2nd floor:
				case LAYERS_Hotel_Windows_Hotel_UpArrowShade_F2:
					bIsLight = true;
					break;	
				
				// 3rd floor:
				case LAYERS_Hotel_Windows_Hotel_UpArrowShade_F3:
					bIsLight = true;
					break;	
				
				// 4th floor:
				case LAYERS_Hotel_Windows_Hotel_UpArrowShade_F4:
					bIsLight = true;
					break;							
				default:
					break;
			}
			
			return bIsLight;
		}

		/// <summary>
		/// Identity lookup; winningRoom must be 0 to 39.
		/// </summary>
		public int GetRoomLayerFromID(int winningRoom)
		{
			return _iFloorLayersToRoomID[winningRoom];
		}
    
    /// <summary>
    /// Touches only the back and windows sprites; the blink overlay and particle keep their own
    /// fade.
    /// </summary>
    public void SetFadeLevel(float fadeLevel)
    {      
      _sprite_HotelBack.SetFadeLevel(fadeLevel);
      _sprite_HotelWindows.SetFadeLevel(fadeLevel);
    }
		
		private void ResetWindowsBlink()
		{
			// Disables all 40 layers on the overlay, so a blink starts from an empty overlay.
			for (int i = 0; i < _iFloorLayersToRoomID.Length; i++) 
			{
				_sprite_HotelWindowsBlink.GetAEComp().SetLayerDisabled(_iFloorLayersToRoomID[i], true);
			}
		}
		
		/// <summary>
		/// Enables only the current floor's layers on the overlay, then blinks it; relies on
		/// _iCurrentFloorLit being set by LightUpFloor.
		/// </summary>
		private void BlinkFloor()
		{			
			ResetWindowsBlink();
			
			for (int j = 0; j < _iFloorLights[_iCurrentFloorLit].Length; j++) 
			{
				_sprite_HotelWindowsBlink.GetAEComp().SetLayerDisabled(_iFloorLights[_iCurrentFloorLit][j], false);
			} 	
									
			BlinkSprite();
		}
		
		/// <summary>
		/// Plays a random encouragement sample, plus the tycoon or free-spin award sample depending
		/// on inTycoon. Then it blinks the one layer mapped from winningFloorID.
		/// </summary>
		public void BlinkWinningRoom(int winningFloorID, bool inTycoon)
		{
			_assetMap_MSGH.samples_TB_ENCOURAGEMENT[UnityEngine.Random.Range(0, _assetMap_MSGH.samples_TB_ENCOURAGEMENT.Length)].Play();
			
			if (inTycoon)
			{
				_assetMap_MSGH.sample_TYC_ELEV_AWARD.Play();
			}
			else
			{
				_assetMap_MSGH.sample_FREESP_ELEV_AWARD.Play();
			}
			ResetWindowsBlink();			
			
			_sprite_HotelWindowsBlink.GetAEComp().SetLayerDisabled(_iFloorLayersToRoomID[winningFloorID], false);						
			
			BlinkSprite();
		}
		
		/// <summary>
		/// Queues three fade-in/fade-out pairs on the overlay, measured from the current time
		/// rather than a passed time. The fades fall at +250, +500, +750, +1000, +1250 and +1500.
		/// </summary>
		private void BlinkSprite()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0; i < _FLOOR_BLINK_COUNT; i++)
			{
				fTime += _FLOOR_BLINK_TIME;
				_sprite_HotelWindowsBlink.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
				fTime += _FLOOR_BLINK_TIME;
				_sprite_HotelWindowsBlink.QueueFade(fTime, _FLOAT1, _FLOAT0, _FLOAT0);
			}
		}
    
    /// <summary>
    /// Fades the back and windows to 0; other sprites keep their state.
    /// </summary>
    public void DeInit()
    {
      SetFadeLevel(_FLOAT0);
    }

		/// <summary>
		/// Forwards to the same four sprites as Draw, so a new sprite belongs in both.
		/// </summary>
		public void Update()
    {
      _sprite_HotelBack.Update(); 
      _sprite_HotelWindows.Update();
			_sprite_HotelWindowsBlink.Update();
			_sprite_TransitionParticle.Update();
    }

    public void Draw()
    {
      _sprite_HotelBack.Draw();
      _sprite_HotelWindows.Draw();
			_sprite_HotelWindowsBlink.Draw();
			_sprite_TransitionParticle.Draw();
    }

	}

}
