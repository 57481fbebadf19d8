using System;

namespace RENNOTIA.Foundation.Slot.Hydra.Alice
{
	/// <summary>
	/// Runs the idle scene between spins. The heroine appears, turns her head on a random timer,
	/// and one of four characters plays at a time. Two invisible sprites act only as timers.
	/// </summary>
	public class AliceCommonIdleAnim 
	{
		/// <summary>
		/// At 12 frames per second each frame lasts 1000 / 12 = 83.333 ms. That is the constant
		/// used below to wait out tile map animations.
		/// </summary>
		protected const float fIdleFrameRate = 12.0f;
		private AliceCommonAssetMap pAssetMapCommon;
		private PhantomSprite pSprite_AliceSittingIdle;
		private PhantomSprite pSprite_AliceSittingTurn;
		private PhantomSprite pSprite_IdleCaterpillar;
		private PhantomSprite pSprite_IdleCaterpillarWalk;
		private PhantomSprite pSprite_IdleCatHairBall;
		private PhantomSprite pSprite_IdleMadHatter;
		private PhantomSprite pSprite_IdleQueenEat;
		private PhantomSprite pSprite_IdleQueenEnter;

		/// <summary>
		/// bStopIdleAnims halts the whole state machine in UpdateIdleAnim. bAliceNeedsToAppear
		/// makes the entrance play exactly once per start.
		/// </summary>
		private bool bStopIdleAnims = false;
		private bool bAliceIsPresent = false;
		private bool bAliceNeedsToAppear = true;
		private bool bIdleRandCharIsPesent = false;
		private bool bAliceIsLookingLeft = true;

		/// <summary>
		/// These sprites are never drawn. Their queued dummy actions serve as timers, checked with
		/// ActionsComplete().
		/// </summary>
		private PhantomSprite pSpriteTimer_IdleAliceDummy = new PhantomSprite();
		private PhantomSprite pSpriteTimer_RandomCharDummy = new PhantomSprite();
		
		private HydraRandomWithoutRepeat rwor_Char;
		private int iRandChar;

		public AliceCommonIdleAnim(AliceCommonAssetMap pAsseMapCommonIn , bool InstaSpinsEnabled)
		{
			pAssetMapCommon = pAsseMapCommonIn;
			// The indices returned must fall in 0 to 3, the cases handled by
			// PickRandomCharToAppear.
			rwor_Char = new HydraRandomWithoutRepeat( 0, 4 );
			// Every sprite is built once here at fade 0. Showing and hiding later is done only
			// with queued fades.
			InitPersistantGraphics();
		} // End of base constructor.
		
		private void InitPersistantGraphics()
		{
			//Alice first entrance
			pSprite_AliceSittingIdle = new PhantomSprite();
			pSprite_AliceSittingIdle.CreateFromTileMap( pAssetMapCommon.pTileMap_AliceIdleEnter );
			pSprite_AliceSittingIdle.SetMidPosition( pAssetMapCommon.cl_AliceCommon.GetRect( 26 ).Center() );
			pSprite_AliceSittingIdle.SetFadeLevel( 0.0f );

			//Alice Idle Turn Head
			pSprite_AliceSittingTurn = new PhantomSprite();
			pSprite_AliceSittingTurn.CreateFromTileMap( pAssetMapCommon.pTileMap_AliceIdleTurnAndBlink );
			pSprite_AliceSittingTurn.SetMidPosition( pAssetMapCommon.cl_AliceCommon.GetRect( 26 ).Center() );
			pSprite_AliceSittingTurn.SetFadeLevel( 0.0f );

			//Caterpillar Final
			pSprite_IdleCaterpillar = new PhantomSprite();
			pSprite_IdleCaterpillar.CreateFromTileMap( pAssetMapCommon.pTileMap_CaterpillarIdle );
			pSprite_IdleCaterpillar.SetMidPosition( pAssetMapCommon.cl_AliceCommon.GetRect( 28 ).Center() );
			pSprite_IdleCaterpillar.SetFadeLevel( 0.0f );

			//Caterpillar Walk
			pSprite_IdleCaterpillarWalk = new PhantomSprite();
			pSprite_IdleCaterpillarWalk.CreateFromAnimatingTileMap( pAssetMapCommon.pAnim_CaterpillarWalks );
			pSprite_IdleCaterpillarWalk.SetMidPosition( pAssetMapCommon.cl_AliceCommon.GetRect( 27 ).Center() );
			pSprite_IdleCaterpillarWalk.SetFadeLevel( 0.0f );

			//Cat with Hairball
			pSprite_IdleCatHairBall = new PhantomSprite();
			pSprite_IdleCatHairBall.CreateFromTileMap( pAssetMapCommon.pTileMap_CatIdleHairball );
			pSprite_IdleCatHairBall.SetMidPosition( pAssetMapCommon.cl_AliceCommon.GetRect( 33 ).Center() );
			pSprite_IdleCatHairBall.SetFadeLevel( 0.0f );

			//Mad Hatter
			pSprite_IdleMadHatter = new PhantomSprite();
			pSprite_IdleMadHatter.CreateFromTileMap( pAssetMapCommon.pTileMap_HatterIdle );
			pSprite_IdleMadHatter.SetMidPosition( pAssetMapCommon.cl_AliceCommon.GetRect( 34 ).Center() );
			pSprite_IdleMadHatter.SetFadeLevel( 0.0f );

			//Queen Eating/Standing
			pSprite_IdleQueenEat = new PhantomSprite();
			pSprite_IdleQueenEat.CreateFromTileMap( pAssetMapCommon.pTileMap_QueenIdle );
			pSprite_IdleQueenEat.SetMidPosition( pAssetMapCommon.cl_AliceCommon.GetRect( 31 ).Center() );
			pSprite_IdleQueenEat.SetFadeLevel( 0.0f );

			//Queen Entrance
			pSprite_IdleQueenEnter = new PhantomSprite();
			pSprite_IdleQueenEnter.CreateFromAnimatingTileMap( pAssetMapCommon.pAnim_QueenIdle );
			pSprite_IdleQueenEnter.SetMidPosition( pAssetMapCommon.cl_AliceCommon.GetRect( 30 ).Center() );
			pSprite_IdleQueenEnter.SetFadeLevel( 0.0f );

		}//end void init

		public void StartIdleAnimations()
		{
			bStopIdleAnims = false;
		}
		
		private void AliceAppears()
		{	
			float f_Time = PhantomUtil.PhantomGetTimeMS();

			bAliceNeedsToAppear = false;
			bAliceIsPresent = true;


			//Alice first sprite fades in
			pSprite_AliceSittingIdle.QueueFade( f_Time, 0.0f, 1.0f, 0.0f );

			//Alice's eyes and mouth blink
			pSprite_AliceSittingIdle.QueueTileMapAnimation( f_Time, 0, pSprite_AliceSittingIdle.GetNumberOfTiles() - 1, fIdleFrameRate );

			//Wait till sprite ends
			f_Time += 83.3333333f * ( pSprite_AliceSittingIdle.GetNumberOfTiles() + 1 );

			//Fade out, fade in Alice's head Turning sprite
			pSprite_AliceSittingIdle.QueueFade( f_Time, 1.0f, 0.0f, 0.0f );
			pSprite_AliceSittingTurn.QueueFade( f_Time, 0.0f, 1.0f, 0.0f );


			// The int Range excludes its upper bound, so the first head turn comes after 5 to 10
			// whole seconds.
			f_Time += 1000.0f * UnityEngine.Random.Range(5, 11);
			pSpriteTimer_IdleAliceDummy.QueueDummyAction( f_Time, 0.0f );

			//If Alice doesnt turn, wait for random character appearance
			f_Time += 1000.0f * UnityEngine.Random.Range(2, 6);
			pSpriteTimer_RandomCharDummy.QueueDummyAction( f_Time, 0.0f );

		}//end void AliceAppears

		private void AliceTurnsHead()
		{
			float f_Time = PhantomUtil.PhantomGetTimeMS();

			if( bAliceIsLookingLeft == true )
			{
				// Looking left plays tiles 4 to the last tile forward. The other direction plays
				// tiles 0 to 9 backwards. The flag below must stay in step with which one played.
				pSprite_AliceSittingTurn.QueueTileMapAnimation( f_Time, 4, pSprite_AliceSittingTurn.GetNumberOfTiles() - 1, fIdleFrameRate );
			}//end if

			else
			{
				pSprite_AliceSittingTurn.QueueBackwardsTileMapAnimation( f_Time, 0, 9, fIdleFrameRate );
			}//end else

			//When Alice turns head, we negate the bool to make her not look at the same direction twice in a row
			bAliceIsLookingLeft = !bAliceIsLookingLeft;

			//We make Alice stay for long enough to watch the blinking and the idle char that appeared
			f_Time += 1000.0f * UnityEngine.Random.Range(5, 11);
			pSpriteTimer_IdleAliceDummy.QueueDummyAction( f_Time, 0.0f );

		}//end void AliceTurnHead

		//Here we make Alice looks at the idle character that appeared
		private void AliceTurnHeadToChar()
		{
			//If Alice is looking in the opposite direction of the character on the screen, we call the method that lets her turn her head
			if( GetCurrentCharXCoords() < pSprite_AliceSittingTurn.GetMidPosition().x )
			{
				if( bAliceIsLookingLeft == false )
				{
					AliceTurnsHead();
				}//end if

			}//end if 

			else
			{
				if( bAliceIsLookingLeft == true )
				{
					AliceTurnsHead();
				}//end if

			}//end else

		}//end void

		//This method is only called when there is no random character on the screen and the wait time has elapsed to make a character appear
		private void PickRandomCharToAppear()
		{

			// The picked index is kept in iRandChar. GetCurrentCharXCoords and
			// GetIfRandCharsActionsAreComplete both read it until the next pick.
			iRandChar = rwor_Char.GetNextIndex();

			bIdleRandCharIsPesent = true;

			switch( iRandChar )
			{
				case 0:
					PlayCaterpillarIdleAnim();
					break;

				case 1:
					PlayCatIdleAnim();
					break;

				case 2:
					PlayMadHatterIdleAnim();
					break;

				case 3:
					PlayIdleQueenAnim();
					break;

			}//end switch
		}//end void PickRandomCharToAppear

		private void PlayCaterpillarIdleAnim()
		{
			float f_Time = PhantomUtil.PhantomGetTimeMS();

			//First time it appears
			const float f_WalkingTime = 3000.0f;
			const float f_SittingTime = 4000.0f;

			PhantomPoint pPoint_Begin = pAssetMapCommon.cl_AliceCommon.GetRect( 27 ).Center();
			PhantomPoint pPoint_InPlace = pAssetMapCommon.cl_AliceCommon.GetRect( 28 ).Center();
			PhantomPoint pPoint_Exit = pAssetMapCommon.cl_AliceCommon.GetRect( 29 ).Center();

			//Caterpillar Appears
			pSprite_IdleCaterpillarWalk.QueueFade( f_Time, 0.0f, 1.0f, 0.0f );
			pSprite_IdleCaterpillarWalk.QueueStartAnimation( f_Time );

			//Caterpillar moves towards the place it currently sits
			pSprite_IdleCaterpillarWalk.QueueMove( f_Time , pPoint_Begin, pPoint_InPlace , f_WalkingTime );

			// The timeline cursor advances, so the following actions are queued to start when the
			// walk in ends.
			f_Time += f_WalkingTime;

			//We tell the Caterpillar that it's now sitting still, the Walking tilemap anim fades out and the idle with cigar fades in
			pSprite_IdleCaterpillarWalk.QueueFade( f_Time, 1.0f, 0.0f, 0.0f );
			pSprite_IdleCaterpillar.QueueFade( f_Time, 0.0f, 1.0f, 0.0f );
			pSprite_IdleCaterpillarWalk.QueueStopAnimation( f_Time );

			//Caterpillar blows smoke a couple of times while it sits
			pSprite_IdleCaterpillar.QueueTileMapAnimation( f_Time, 0, pSprite_IdleCaterpillar.GetNumberOfTiles() - 1, fIdleFrameRate );

			// As in AliceAppears, this waits one extra frame past the smoke animation.
			f_Time += 83.3333333f * ( pSprite_IdleCaterpillar.GetNumberOfTiles() + 1 );

			//After it blows smoke, it fades out and the Walking Sprite moves towards its exit, and fades out, as well
			pSprite_IdleCaterpillar.QueueFade( f_Time, 1.0f, 0.0f, 0.0f );
			pSprite_IdleCaterpillarWalk.QueueFade( f_Time, 0.0f, 1.0f, 0.0f );
			//Caterpillar starts walking again
			pSprite_IdleCaterpillarWalk.QueueStartAnimation( f_Time );

			// The exit walk reuses f_SittingTime, so it takes 4000 ms.
			pSprite_IdleCaterpillarWalk.QueueMove( f_Time , pPoint_InPlace, pPoint_Exit , f_SittingTime );

			f_Time += f_SittingTime;

			pSprite_IdleCaterpillarWalk.QueueFade( f_Time, 1.0f, 0.0f, 0.0f );
			pSprite_IdleCaterpillarWalk.QueueStopAnimation( f_Time );

			//We wait for the time required to wait for the next random character
			f_Time += GetDelayBetweenRandCharAppearances();
			pSpriteTimer_RandomCharDummy.QueueDummyAction( f_Time, 0.0f );

		}//end void PlayCaterpillarIdleAnim

		private void PlayCatIdleAnim()
		{
			float f_Time = PhantomUtil.PhantomGetTimeMS();

			pSprite_IdleCatHairBall.QueueFade( f_Time, 0.0f, 1.0f, 0.0f );

			pSprite_IdleCatHairBall.QueueTileMapAnimation( f_Time, 0, pSprite_IdleCatHairBall.GetNumberOfTiles() - 1, fIdleFrameRate );

			f_Time += 83.3333333f * ( pSprite_IdleCatHairBall.GetNumberOfTiles() + 1 );

			pSprite_IdleCatHairBall.QueueFade( f_Time, 1.0f, 0.0f, 0.0f );

			//We wait for the time required to wait for the next random character
			f_Time += GetDelayBetweenRandCharAppearances();
			pSpriteTimer_RandomCharDummy.QueueDummyAction( f_Time, 0.0f );

		}//end void PlayCatIdleAnim

		private void PlayMadHatterIdleAnim()
		{
			float f_Time = PhantomUtil.PhantomGetTimeMS();

			pSprite_IdleMadHatter.QueueFade( f_Time, 0.0f, 1.0f, 0.0f );

			pSprite_IdleMadHatter.QueueTileMapAnimation( f_Time, 0, pSprite_IdleMadHatter.GetNumberOfTiles() - 1, fIdleFrameRate );

			f_Time += 83.3333333f * ( pSprite_IdleMadHatter.GetNumberOfTiles() + 1 );

			pSprite_IdleMadHatter.QueueFade( f_Time, 1.0f, 0.0f, 0.0f );

			//We wait for the time required to wait for the next random character
			f_Time += GetDelayBetweenRandCharAppearances();
			pSpriteTimer_RandomCharDummy.QueueDummyAction( f_Time, 0.0f );

		}//end void PlayMadHatterIdleAnim

		private void PlayIdleQueenAnim()
		{
			// The float-free int Range excludes 2, so each Queen variant is chosen with even odds.
			int i_AnimOption = UnityEngine.Random.Range( 0, 2 );

			switch( i_AnimOption )
			{
				case 0:
					PlayIdleQueenEntersAnim();
					break;

				case 1:
					PlayIdleQueenEatingAnim();
					break;

			}//end switch
		}//end void PlayIdleQueenAnim

		private void PlayIdleQueenEntersAnim()
		{
			float f_Time = PhantomUtil.PhantomGetTimeMS();

			const float f_WalkingTime = 10000.0f;

			PhantomPoint pPoint_Begin = pAssetMapCommon.cl_AliceCommon.GetRect( 30 ).Center();
			PhantomPoint pPoint_InPlace = pAssetMapCommon.cl_AliceCommon.GetRect( 32 ).Center();

			//Queen appears
			pSprite_IdleQueenEnter.QueueFade( f_Time, 0.0f, 1.0f, 0.0f );

			pSprite_IdleQueenEnter.QueueStartAnimation( f_Time );
			//Queen walks across to her end point
			pSprite_IdleQueenEnter.QueueMove( f_Time , pPoint_Begin, pPoint_InPlace , f_WalkingTime );

			f_Time += f_WalkingTime;

			//The Walking tilemap anim fades out and stops
			pSprite_IdleQueenEnter.QueueFade( f_Time, 1.0f, 0.0f, 0.0f );
			pSprite_IdleQueenEnter.QueueStopAnimation( f_Time );

			//We wait for the time required to wait for the next random character
			f_Time += GetDelayBetweenRandCharAppearances();
			pSpriteTimer_RandomCharDummy.QueueDummyAction( f_Time, 0.0f );

		}//end void PlayIdleQueenEntersAnim

		private void PlayIdleQueenEatingAnim()
		{
			float f_Time = PhantomUtil.PhantomGetTimeMS();

			const float f_WalkingTime = 2000.0f;

			PhantomPoint pPoint_Begin = pAssetMapCommon.cl_AliceCommon.GetRect( 30 ).Center();
			PhantomPoint pPoint_InPlace = pAssetMapCommon.cl_AliceCommon.GetRect( 31 ).Center();

			//Queen appears
			pSprite_IdleQueenEnter.QueueFade( f_Time, 0.0f, 1.0f, 0.0f );

			pSprite_IdleQueenEnter.QueueStartAnimation( f_Time );
			//Queen moves towards the place it currently sits
			pSprite_IdleQueenEnter.QueueMove( f_Time , pPoint_Begin, pPoint_InPlace , f_WalkingTime );
			// The eating sprite moves invisibly alongside the walking one, so it is already at the
			// seat when it fades in.
			pSprite_IdleQueenEat.QueueMove( f_Time , pPoint_Begin, pPoint_InPlace , f_WalkingTime );
			f_Time += f_WalkingTime;

			//We tell the rest of Queen that it's now sitting still, the Walking tilemap anim fades out and the idle queen anim fades in
			pSprite_IdleQueenEnter.QueueFade( f_Time, 1.0f, 0.0f, 0.0f );

			pSprite_IdleQueenEnter.QueueStopAnimation( f_Time );
			pSprite_IdleQueenEat.QueueFade( f_Time, 0.0f, 1.0f, 0.0f );

			// This starts at tile 5, so tiles 0 to 4 are skipped in this scene.
			pSprite_IdleQueenEat.QueueTileMapAnimation( f_Time, 5, pSprite_IdleQueenEat.GetNumberOfTiles() - 1, fIdleFrameRate );

			// Tiles 5 to N-1 make N-5 frames, and this adds one more. Example: 20 tiles gives 16 *
			// 83.333 = 1333 ms.
			f_Time += 83.3333333f * ( pSprite_IdleQueenEat.GetNumberOfTiles() - 4 );

			//At the end of the anim, the queen sprite fades out
			pSprite_IdleQueenEat.QueueFade( f_Time, 1.0f, 0.0f, 0.0f );

			//We wait for the time required to wait for the next random character
			f_Time += GetDelayBetweenRandCharAppearances();
			pSpriteTimer_RandomCharDummy.QueueDummyAction( f_Time, 0.0f );

		}//end void PlayIdleQueenEatingAnim

		public void StopIdleAnimations()
		{
			float f_Time = PhantomUtil.PhantomGetTimeMS();
			
			//Alice's fade out anims, we make it last 0.5 seconds
			pSprite_AliceSittingIdle.ClearActionsQueue();
			// Each fade starts from the sprite's current level, so a half-faded sprite goes out
			// over 500 ms without first jumping to full.
			pSprite_AliceSittingIdle.QueueFade( f_Time, pSprite_AliceSittingIdle.GetFadeLevel(), 0.0f, 500.0f );

			pSprite_AliceSittingTurn.ClearActionsQueue();
			pSprite_AliceSittingTurn.QueueFade( f_Time, pSprite_AliceSittingTurn.GetFadeLevel(), 0.0f, 500.0f );

			//The Caterpillar's
			pSprite_IdleCaterpillar.ClearActionsQueue();
			pSprite_IdleCaterpillar.QueueFade( f_Time, pSprite_IdleCaterpillar.GetFadeLevel(), 0.0f, 500.0f  );

			pSprite_IdleCaterpillarWalk.ClearActionsQueue();
			// Walking sprites also get their frame animation stopped, not just faded.
			pSprite_IdleCaterpillarWalk.QueueStopAnimation( f_Time );
			pSprite_IdleCaterpillarWalk.QueueFade( f_Time, pSprite_IdleCaterpillarWalk.GetFadeLevel(), 0.0f, 500.0f );
			
			//The cat's
			pSprite_IdleCatHairBall.ClearActionsQueue();
			pSprite_IdleCatHairBall.QueueFade( f_Time, pSprite_IdleCatHairBall.GetFadeLevel(), 0.0f, 500.0f );
			
			//The Mad Hatter's
			pSprite_IdleMadHatter.ClearActionsQueue();
			pSprite_IdleMadHatter.QueueFade( f_Time, pSprite_IdleMadHatter.GetFadeLevel(), 0.0f, 500.0f );
			
			//Queen's
			pSprite_IdleQueenEat.ClearActionsQueue();
			pSprite_IdleQueenEat.QueueFade( f_Time, pSprite_IdleQueenEat.GetFadeLevel(), 0.0f, 500.0f );

			pSprite_IdleQueenEnter.ClearActionsQueue();
			pSprite_IdleQueenEnter.QueueStopAnimation( f_Time );
			pSprite_IdleQueenEnter.QueueFade( f_Time, pSprite_IdleQueenEnter.GetFadeLevel(), 0.0f, 500.0f );

			//Stop the commands
			bStopIdleAnims = true;

			//Reset the status of all the characters
			bAliceIsLookingLeft = true;
			bAliceIsPresent = false;
			bAliceNeedsToAppear = true;
			bIdleRandCharIsPesent = false;

		}//end void StopIdleAnimations

		protected void UpdateIdleAnim()
		{
			if( bStopIdleAnims == false )
			{
				if( bAliceNeedsToAppear == true )
				{
					// This is called only on the first update after a start. It clears its own
					// flag.
					AliceAppears();
				}//end if

				if( bAliceIsPresent == true )
				{
					//If Alice is present and no additional character is present, we make her blink and move her head if the wait time is over
					if( bIdleRandCharIsPesent == false )
					{
						if( pSpriteTimer_IdleAliceDummy.ActionsComplete() == true )
						{
							AliceTurnsHead();
						}//end if

					}//end if

					//The additional characters are made to perform their anims in this if 
					if( GetIfRandCharsActionsAreComplete() == true )
					{
						bIdleRandCharIsPesent = false;
					}//end if

					if( bIdleRandCharIsPesent == false )
					{
						if( pSpriteTimer_RandomCharDummy.ActionsComplete() == true )
						{
							PickRandomCharToAppear();

						}//end if

					}//end if

					//If Alice is present and an additional character is present, we make her turn to stare at the character for a while if the serial of anims is completed
					else
					{
						// She turns only once the head turn sprite has finished. This stops turns
						// stacking on the queue while a character is shown.
						if( pSprite_AliceSittingTurn.ActionsComplete() == true )
						{
							AliceTurnHeadToChar();
						}//end if
					}//end else

				}//end if

			}//end if

		}//end void UpdateIdleAnim

		public void Update()
		{
			// All sprites and both timers are advanced before the state machine runs.
			// ActionsComplete() then sees this frame's state.
			pSprite_AliceSittingIdle.Update();
			pSprite_AliceSittingTurn.Update();

			pSprite_IdleCaterpillar.Update();
			pSprite_IdleCaterpillarWalk.Update();

			pSprite_IdleCatHairBall.Update();
			pSprite_IdleMadHatter.Update();

			pSprite_IdleQueenEat.Update();
			pSprite_IdleQueenEnter.Update();

			pSpriteTimer_IdleAliceDummy.Update();
			pSpriteTimer_RandomCharDummy.Update();

			// The state machine runs last, after every sprite has updated.
			UpdateIdleAnim();
		}//end void Update

		public void Render()
		{
			// Draw order sets layering. The Queen sprites sit behind the heroine, and the other
			// characters are drawn over her.
			pSprite_IdleQueenEat.Draw();
			pSprite_IdleQueenEnter.Draw();
			
			pSprite_AliceSittingIdle.Draw();
			pSprite_AliceSittingTurn.Draw();

			pSprite_IdleCaterpillar.Draw();
			pSprite_IdleCaterpillarWalk.Draw();

			pSprite_IdleCatHairBall.Draw();
			pSprite_IdleMadHatter.Draw();

		}//end void Render

		//Sets which idle character is currently chosen
		public void SetIdleAnimationToPlay( int ChosenChar )
		{
			// This only changes which sprite the position and completion checks read. The next
			// random pick overwrites it.
			iRandChar = ChosenChar;
		}//end void SetIdleAnimationToPlay

		//Calculates a random wait time between 5 and 10 seconds between character anims starting point
		private float GetDelayBetweenRandCharAppearances()
		{
			// The float overload is used here, so any delay from 5000 to 10000 ms can come out,
			// not just whole seconds.
			float f_Time = 1000.0f * UnityEngine.Random.Range(5f, 10f);

			return f_Time;
		}//end float GetDelayBetweenRandCharAppearances

		private float GetCurrentCharXCoords()
		{
			switch( iRandChar )
			{
				case 0:
					return pSprite_IdleCaterpillarWalk.GetMidPosition().x;
			}//end switch

			switch( iRandChar )
			{
				case 1:
					return pSprite_IdleCatHairBall.GetMidPosition().x;
			}//end switch

			switch( iRandChar )
			{
				case 2:
					return pSprite_IdleMadHatter.GetMidPosition().x;
			}//end switch

			switch( iRandChar )
			{
				case 3:
					// For the Queen, the entering sprite's position is used in both variants. It
					// also moves in the eating variant.
					return pSprite_IdleQueenEnter.GetMidPosition().x;
			}//end switch

			// Any index outside 0 to 3 returns x = 0, which counts as left of the heroine.
			return 0.0f;

		}//end float GetCurrentCharXCoords

		//Check each time if the serial of animations for each character is complete
		private bool GetIfRandCharsActionsAreComplete()
		{
			if( iRandChar == 1 )
			{
				if( pSprite_IdleCatHairBall.ActionsComplete() == true )
				{
					return true;
				}//end if
			}//end if

			if( iRandChar == 0 )
			{
				//The tile map and the moving anim play at the same time, we make sure both are done
				if( pSprite_IdleCaterpillar.ActionsComplete() == true &&
					pSprite_IdleCaterpillarWalk.ActionsComplete() == true )
				{
					return true;
				}//end if
			}//end if

			if( iRandChar == 2 )
			{
				if( pSprite_IdleMadHatter.ActionsComplete() == true )
				{
					return true;
				}//end if
			}//end if
			
			if( iRandChar == 3 )
			{
				//The tile map and the moving anim play at the same time only in one of the queen's animations, we make sure it checks both sprites
				if( pSprite_IdleQueenEat.ActionsComplete() == true &&
					pSprite_IdleQueenEnter.ActionsComplete() == true )
				{
					return true;
				}//end if
			}//end if

			// An index outside 0 to 3 never completes, so the current character is never cleared.
			return false;

		}//end bool GetIfRandCharsActionsAreComplete
	}//end AliceCommonIdleAnim

}//end namespace
