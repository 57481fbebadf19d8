using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondEternity
{
	/// <summary>
	/// Owns the pot sprites and the queue of flying bats; every bat that finishes its actions
	/// counts toward the next coin, and coin levels run from 0 to 9.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class DiamondEternityBatBowl
	{
		/* Variables  *************************/
		private DiamondEternityAssetMap assetMap_DE;

		// our bowl!
		private PhantomSprite pSprite_Pot;

		/// <summary>
		/// Starts fully faded, so it shows only once PlayPotCloseAnimation queues its fade in.
		/// </summary>
		private PhantomSprite pSprite_PotClose;

		/// <summary>
		/// Also starts hidden, and takes over from the closing animation once that one ends.
		/// </summary>
		private PhantomSprite pSprite_PotCloseIdle;

		/// <summary>
		/// Created at the default fade of 0, so it stays invisible until StartPotBurstAnimation
		/// fades it in.
		/// </summary>
		private PhantomSprite pSprite_PotBurst;

		/// <summary>
		/// Attached to layer 31 of the burst composition, so it plays with the burst but is faded
		/// separately.
		/// </summary>
		private PhantomSprite pSprite_ParticleIntroPotBurst;

		// hold the AE ids for the bat animations, which depend on the (i, j) position of the fuBat
		private int[][] _iFuBatAEIndexes = new int[5][];

		/***************************************/

		// how many bats we need to fly in to add a coin to the pot
		private int _iBatsFlyPerFill;

		// the queue of our fuBatSprites
		private PhantomArrayList<PhantomSprite> _pList_FuBatsSprites;

		// how many bats have fly into the pot since we reset the pot
		private int _iBatsFlyInBowlCount;

		// how many coins are currently in our bowel
		private int _iCurrentCoinLevel;

		// the array of layers necessary to add a coin to the idlePot
		private int[] _iIdlePotCoinLayers = new int[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };

		// the array of layers necessary to add a coin to the idlePotClose
		private int[] _iPotBurstCoinLayers = new int[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };

		/***************************************/

		// Whether or not the game has the insta spin option, and if the player has used it.
		protected bool bInstaSpinsEnabled;

		/* General Methods  *******************/
		public DiamondEternityBatBowl(DiamondEternityAssetMap assetMap, int batsFlyPerFill, bool bInstaSpinsEnabled)
		{
			this.assetMap_DE = assetMap;

			this._iBatsFlyPerFill = batsFlyPerFill;
			// The coin level is only bumped each time this count hits a multiple of
			// _iBatsFlyPerFill.
			this._iBatsFlyInBowlCount = 0;

			this.bInstaSpinsEnabled = bInstaSpinsEnabled;

			float currentTime = PhantomUtil.PhantomGetTimeMS();

			// create the idle pot
			pSprite_Pot = this.CreateAnimatingAECompSprite(this.assetMap_DE.ae_PotIdle, 1.0f);
			pSprite_Pot.QueueStartAnimation(currentTime);
			// Must run after pSprite_Pot exists, because it toggles layers on that sprite's
			// composition.
			this.ResetPotCoinLevels();

			// create the pot closing animations
			pSprite_PotClose = this.CreateAnimatingAECompSprite(assetMap.ae_PotClose, 0.0f);
			pSprite_PotCloseIdle = this.CreateAnimatingAECompSprite(assetMap.ae_PotIldeClose, 0.0f);

			// create the pot burst animation
			pSprite_PotBurst = CreateAnimatingAECompSprite(assetMap.ae_FuBatIntro);
			pSprite_ParticleIntroPotBurst = PhantomSpriteFactory.CreateParticleSprite(assetMap.pPart_PotBurstExplosion, DiamondEternitySlotGame.pScreenMidPoint, 0.0f, true, true);
			// Layer 31 of the burst composition is replaced by the particle sprite; the false flag
			// is passed as is.
			pSprite_PotBurst.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(31, pSprite_ParticleIntroPotBurst, false);
			this.pSprite_PotBurst.GetAnimatingAEComp().SetAttachedLayersToAnimateSimultaneously(true);

			/***********************************/
			//		FuBat Animation Check		 /
			/***********************************/
			// for some reason, Flash is u,v
			_iFuBatAEIndexes[0] = null;
			// Rows 0 and 4 and reels 0 and 4 hold -1 or null, so bats only come from the middle
			// three rows of reels 1 to 3. Example: reel 2, row 3 gives animation 5.
			_iFuBatAEIndexes[1] = new int[] { -1, 0, 1, 2, -1 };		// reel 1
			_iFuBatAEIndexes[2] = new int[] { -1, 3, 4, 5, -1 };		// reel 2
			_iFuBatAEIndexes[3] = new int[] { -1, 6, 7, 8, -1 };		// reel 3
			_iFuBatAEIndexes[4] = null;

			this._pList_FuBatsSprites = new PhantomArrayList<PhantomSprite>();
		}

		/// <summary>
		/// reelID must be 0 to 4 and rowID 0 to 4, because array bounds checks are off for this
		/// class. Cells holding null or -1 spawn no bat.
		/// </summary>
		public void StartBatAnim(float startTime, int reelID, int rowID)
		{
			if (_iFuBatAEIndexes[reelID] != null && _iFuBatAEIndexes[reelID][rowID] != -1)
			{

				// grab AE id
				int animIndex = _iFuBatAEIndexes[reelID][rowID];

				// new fuBat sprite
				PhantomSprite newFuBat = this.CreateAnimatingAECompSprite(this.assetMap_DE.ae_FuBatAnims[animIndex]);


				// 350 is a magic number from the artist
				// queue up the timing info
				float fuBatStartTime = startTime + 350;
				// The fade and the animation share the same start time, so the bat appears at the
				// first frame of its flight.
				newFuBat.QueueFade(fuBatStartTime, 0.0f, 1.0f);
				newFuBat.QueueStartAnimation(fuBatStartTime);

				// add our fubat sprite
				this._pList_FuBatsSprites.Add(newFuBat);
			}
		}
		
		public void Update()
		{
			// update our pot
			pSprite_Pot.Update();

			// update our potClose
			pSprite_PotClose.Update();

			// update our potCloseIdle
			pSprite_PotCloseIdle.Update();

			// update our potBurst
			pSprite_PotBurst.Update();

			// update our fubats
			for (int i = 0; i < _pList_FuBatsSprites.Size(); i++)
			{
				// A bat counts as landed once all of its queued actions are done. Each bat counts
				// exactly once, because it is then removed from the list.
				_pList_FuBatsSprites.At(i).Update();

				if (_pList_FuBatsSprites.At(i).ActionsComplete() == true)
				{
					// increase our bat count
					_iBatsFlyInBowlCount++;

					// if we are at batsFlyPerFill, add a coin to our pot!
					if ((_iBatsFlyInBowlCount % _iBatsFlyPerFill) == 0)
					{
						// Example: with 3 bats per fill, bats 3, 6 and 9 each add a coin. A value
						// of 0 would divide by zero, and that check is disabled here.
						AddCoinsToBowl();
					}

					// remove it from our list
					_pList_FuBatsSprites.RemoveAt(i);

					// set back to -1 so the next incrementation will be 0, to keep our position on the list
					i--;
				}
			}
		}

		public void Draw()
		{
			// draw our pot
			pSprite_Pot.Draw();

			// draw our potClose
			pSprite_PotClose.Draw();

			// draw our potCloseIdle
			pSprite_PotCloseIdle.Draw();

			// draw our potBurst
			pSprite_PotBurst.Draw();

			// draw our fubats
			for (int i = 0; i < _pList_FuBatsSprites.Size(); i++)
			{
				_pList_FuBatsSprites.At(i).Draw();
			}
		}

		// player modifier for kickin the bowl
		public void SetBatsFlyPerFill(int batsFlyPerFill)
		{
			// Changing this mid-fill is checked against the running total. Example: 5 bats landed
			// and the rate changed to 2 means the next coin comes at bat 6.
			_iBatsFlyPerFill = batsFlyPerFill;
		}

		public void PlayPotCloseAnimation(float fCloseTime)
		{
			float currentTime;
			// The lid sound starts 200 ms before the closing animation ends.
			float potCloseFadeOutTimeAdjustment = -200.0f;	// from the artist and match frame
			float potCloseAnimDuration;

			currentTime = fCloseTime;
			// The duration is read up front, so the idle-close swap lines up with the last frame
			// of the closing animation.
			potCloseAnimDuration = pSprite_PotClose.GetAnimatingAEComp().GetAnimationDuration(-1, -1);

			// remove the idle pot
			pSprite_Pot.QueueFade(currentTime, 1.0f, 0.0f);

			// set the layer of the potBurst to be what ever we've popped reelSet, respectiveGame, and current coin level
			SetPotBurstToCurrentCoinLevel();

			// play the pot close
			pSprite_PotClose.QueueFade(currentTime, 0.0f, 1.0f);
			pSprite_PotClose.QueueStartAnimation(currentTime);
			// From here on, currentTime marks the end of the closing animation.
			currentTime += potCloseAnimDuration;

			// callback for potCloseSound
			pSprite_PotClose.QueuePlaySound(currentTime + potCloseFadeOutTimeAdjustment, this.assetMap_DE.pSample_lid_closing_long);

			// play the idle 'close' pot
			pSprite_PotClose.QueueFade(currentTime, 1.0f, 0.0f);
			// The closing sprite fades out and the idle-close sprite fades in at the same moment,
			// so there is no gap or overlap.
			pSprite_PotCloseIdle.QueueFade(currentTime, 0.0f, 1.0f);
			pSprite_PotCloseIdle.QueueStartAnimation(currentTime);
		}

		public void ResetBowl()
		{
			// Bats still in flight are dropped without being counted, so they add no coin.
			float currentTime = PhantomUtil.PhantomGetTimeMS();

			// stop our fubat sprites
			_pList_FuBatsSprites.Clear();

			// bring back the idle pot
			this.pSprite_Pot.QueueFade(currentTime, 0.0f, 1.0f);

			// fade out the potBurstAnim
			pSprite_PotBurst.QueueFade(currentTime, 1.0f, 0.0f, 1500.0f);
			pSprite_ParticleIntroPotBurst.QueueFade(currentTime, 1.0f, 0.0f, 1500.0f);
			// This also zeroes the bat count, so the next fill starts from scratch.
			this.ResetPotCoinLevels();
		}

		/***************************************/

		/* DiamondEternity Specific Methods  ****/
		public void StartPotBurstAnimation(float fTime)
		{
			// Offset the pot burst start time by the duration of the potClose anim
			float potCloseDuration = pSprite_PotCloseIdle.GetAnimatingAEComp().GetAnimationDuration (-1, -1);
			// Wait out the closing animation and one pass of the idle-close animation before
			// bursting. The caller passes the same time it gave PlayPotCloseAnimation.
			fTime += pSprite_PotClose.GetAnimatingAEComp().GetAnimationDuration(-1, -1) + potCloseDuration;

			// hide the idlePotClose
			pSprite_PotCloseIdle.QueueFade(fTime, 1.0f, 0.0f);

			// bring on the burst
			pSprite_PotBurst.QueueFade(fTime, 0.0f, 1.0f);
			pSprite_ParticleIntroPotBurst.QueueFade(fTime, 0.0f, 1.0f);

			// play the burst anim
			pSprite_PotBurst.QueueStartAnimation(fTime);
			pSprite_PotBurst.QueuePlaySound(fTime, assetMap_DE.pSample_coin_burst);

			// callback for feature bang_up sfx
			float _fFullPotBurstAnimTime = pSprite_PotBurst.GetAnimatingAEComp().GetAnimationDuration(-1, -1);
			// The feature sound starts halfway through the burst. Example: a 4000 ms burst starts
			// it 2000 ms after the burst begins.
			fTime += _fFullPotBurstAnimTime * 0.50f;
			pSprite_PotBurst.QueuePlaySound(fTime, assetMap_DE.pSample_coins_feature_sound, true);
		}

		public void SetPotBurstToCurrentCoinLevel()
		{
			// Levels 0 to _iCurrentCoinLevel are enabled and the rest disabled. Level 0 is always
			// on.
			for (int i = 0; i < 10; i++)
			{
				// if i is less than or equal to our current coin level, we 'popped' that level
				if (i <= this._iCurrentCoinLevel)
				{
					// This acts on the closing pot sprite, even though the layer table is named
					// for the burst.
					pSprite_PotClose.GetAEComp().SetLayerDisabled(this._iPotBurstCoinLayers[i], false);
				}
				else
				{
					pSprite_PotClose.GetAEComp().SetLayerDisabled(this._iPotBurstCoinLayers[i], true);
				}
			}
		}
		
		/***************************************/


		/* DiamondEternity  Helper Methods  ****/
		// if we need to set all initial parameters for the animation, this is the one!
		private PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition pAE, float pFadeLevel = 0.0f)
		{
			PhantomSprite pSprite;

			pSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAE, DiamondEternitySlotGame.pScreenMidPoint, pFadeLevel);
			return pSprite;
		}

		private void ResetPotCoinLevels()
		{
			// turn off all the idle pot's coin layers
			for (int i = 0; i < 10; i++)
			{
				this.pSprite_Pot.GetAEComp().SetLayerDisabled(this._iIdlePotCoinLayers[i], true);
			}

			// set our coin level to 0
			this._iCurrentCoinLevel = 0;

			// turn on coin layer 0 for the idle pot
			this.pSprite_Pot.GetAEComp().SetLayerDisabled(this._iIdlePotCoinLayers[_iCurrentCoinLevel], false);
			this._iBatsFlyInBowlCount = 0;
		}

		// increase our iCurrentCoinLevel
		private void AddCoinsToBowl()
		{
			// The level is capped at 9, the last index of the ten-entry layer table. Further fills
			// are ignored.
			if (this._iCurrentCoinLevel < 9)
			{
				// increase our coin level
				this._iCurrentCoinLevel += 1;

				// turn on the proper layer
				this.pSprite_Pot.GetAEComp().SetLayerDisabled(this._iIdlePotCoinLayers[_iCurrentCoinLevel], false);
			}
		}

		/***************************************/
	}
}
