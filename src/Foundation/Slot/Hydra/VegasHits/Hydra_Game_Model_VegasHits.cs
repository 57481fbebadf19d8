using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.VegasHits
{
	/** A special HydraSymbol for Vegas Hits, which has a background invisible glow for the trigger.
	 * 
	 * */
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class VegasHitsSymbol : HydraSymbol
    {
		// for GLOW
		PhantomTexture pTexture_Background;
		/// <summary>
		/// This glow sprite is drawn behind the symbol. Its texture is kept so that clones can be
		/// built with the same background.
		/// </summary>
		PhantomSprite pSprite_Background = new PhantomSprite();

		// For chips
		bool bIsChip;
		long lChipPay;

		/// <summary>
		/// Basic constructor for a Vegas Hits Symbol
		/// </summary>
		/// <param name="index"></param>
		/// <param name="animation"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="pTexture_Background"></param>
		public VegasHitsSymbol(int index, AnimatingComposition animation, float width, float height, PhantomTexture pTexture_Background) : base(index, animation, width, height)
		{
			SetBackground(pTexture_Background);
		}

		/// <summary>
		/// Renders the background of this symbol
		/// </summary>
		/// <param name="trans">RenderTransform that we are drawing these glows at</param>
		public void RenderBackground(RenderTransform trans)
		{
			pSprite_Background.SetRenderTransform(trans);
			// The mid position is applied after the transform on every call, so the glow stays
			// centred on the symbol wherever it is rendered.
			pSprite_Background.SetMidPosition(midPosition);
			pSprite_Background.Update();
			pSprite_Background.Draw();
		}

        /// <summary>
        /// Base render call
        /// </summary>
        /// <param name="trans">RenderTransform that we are drawing this symbol at</param>
        public void RenderSymbol(RenderTransform trans)
        {
            // This draws only the symbol, without the glow, so a caller can render every glow
            // first in a separate pass.
            base.Draw(trans);
        }

		/// <summary>
		/// Base render call
		/// </summary>
		/// <param name="trans">RenderTransform that we are drawing this symbol at</param>
		public override void Draw(RenderTransform trans)
		{
			// The glow is drawn before the base draw so that it sits underneath the symbol.
			RenderBackground(trans);
			base.Draw(trans);
		}

        public override void SetAECompAsSymbolAnimation(AnimatingAEComposition aeComp)
        {
            // An animation without an offset is stored with a (0, 0) offset, so both lists stay
            // the same length.
            SetAECompAsSymbolAnimationWithOffset(aeComp, new PhantomPoint(0, 0));
        }
		public override void SetAECompAsSymbolAnimationWithOffset(AnimatingAEComposition aeComp, PhantomPoint pPoint_Offset)
        {
            // add as an overlay
            PhantomSprite temp = new PhantomSprite();
            temp.CreateFromAnimatingAEComposition(aeComp);

            // The sprite list and the offset list are parallel. An entry at the same index in each
            // describes one overlay, so always add to both together.
            pListSprites_AECompAsSymbolAnimation.Add(temp);
			pListPoints_AECompOffsets.Add(pPoint_Offset);
        }

		/// <summary>
		/// Kick everything off
		/// </summary>
		/// <param name="winningLineType">not used for this game</param>
		/// <param name="bIgnoreAnimationEnabled">not used for this game</param>
		public override void StartAnimation(WinningLineTypes winningLineType = WinningLineTypes.NORMAL_PAYLINE, bool bIgnoreAnimationEnabled = false)
		{
			// This runs once per animation cycle and only when animation is enabled. The base
			// StartAnimation is still called in every case.
			if (bAnimationEnabled && !bHasAnimated)
			{
				PhantomSprite pSprite = null;
				PhantomSprite tempSprite = new PhantomSprite();
				int iElement = 0;

				// Our MPS are POINTERS, to ACTUAL SPRITES this needs to be copied correctly so we has different real MPS running around
				PhantomArrayList<PhantomSprite> PSlistCopy_AECompAsSymbolAnimation = new PhantomArrayList<PhantomSprite>();
				PhantomArrayList<PhantomPoint> Plistcopy_AECompOffsets = new PhantomArrayList<PhantomPoint>();

				// save our values in some local lists
				for (iElement = 0; iElement < pListSprites_AECompAsSymbolAnimation.Size(); iElement++)
				{
					PSlistCopy_AECompAsSymbolAnimation.Add(pListSprites_AECompAsSymbolAnimation.At(iElement));
					// Each offset is kept at the same index as its sprite.
					Plistcopy_AECompOffsets.Add(pListPoints_AECompOffsets.At(iElement));
				}

				// now clear them
				ClearListOfAECompsAsSymbolsAnimations();

				// and copy them into the new lists
				for (iElement = 0; iElement < PSlistCopy_AECompAsSymbolAnimation.Size(); iElement++)
				{
					pSprite = PSlistCopy_AECompAsSymbolAnimation.At(iElement);

					// clone the animating AE Comp into a fresh sprite
					tempSprite = new PhantomSprite();
					// Each overlay gets its own clone of the composition, so copies of this symbol
					// animate independently instead of driving one shared composition.
					tempSprite.CreateFromAnimatingAEComposition(pSprite.GetAnimatingAEComp().Clone());
					pListSprites_AECompAsSymbolAnimation.Add(tempSprite);
					pListPoints_AECompOffsets.Add(Plistcopy_AECompOffsets.At(iElement));
				}
			}

			// Now call the base
			base.StartAnimation();
		}

		/// <summary>
		/// create a fresh instance for cloning, using all the same pieces
		/// </summary>
		/// <returns>fresh instance of this class</returns>
		override protected HydraSymbol GetNewInstaceOfSymbolForCloning()
		{
			// A clone reuses the same index, animation, size and background texture. Chip state is
			// added afterwards in CopyInto_Cheap.
			return new VegasHitsSymbol(iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight, pTexture_Background);
		}

		/// <summary>
		/// copy this symbol into a new one, including its chip state
		/// </summary>
		/// <param name="pNewSymbol">new symbol to copy this one into</param>
		override protected void CopyInto_Cheap(HydraSymbol pNewSymbol)
		{
			base.CopyInto_Cheap(pNewSymbol);

			// The new instance comes from GetNewInstaceOfSymbolForCloning, so it is a
			// VegasHitsSymbol and this cast succeeds.
			VegasHitsSymbol thisNewSymbol = pNewSymbol as VegasHitsSymbol;
			// Chip flag and pay are copied by value, so a clone keeps its own chip state.
			thisNewSymbol.bIsChip = this.bIsChip;
			thisNewSymbol.lChipPay = this.lChipPay;

		}

		/// <summary>
		/// Special setter for the symbol background
		/// </summary>
		public void SetBackground(PhantomTexture pTexture)
		{
			pTexture_Background = pTexture;
			pSprite_Background.CreateFromPhantomTexture(pTexture_Background);
			// The background is fully opaque as soon as a texture is set.
			pSprite_Background.SetFadeLevel(1.0f);
		}

		/// <summary>
		/// Set whether or not this is a chip
		/// </summary>
		/// <param name="bIsChip">True if this is a chip, false otherwise</param>
		public void SetIsChip(bool bIsChip)
		{
			this.bIsChip = bIsChip;
		}

		/// <summary>
		/// Set the chip amount for this symbol, if it is a chip
		/// </summary>
		/// <param name="lChipPay">amount of chips awarded</param>
		public void SetChipPay(long lChipPay)
		{
			this.lChipPay = lChipPay;
		}

		/// <summary>
		/// Getter for chip pay
		/// </summary>
		/// <returns>chip pay awarded as a long</returns>
		public long GetChipPay()
		{
			return lChipPay;
		}

		/// <summary>
		/// Basic query if this is a chip or not
		/// </summary>
		/// <returns>True if this is a chip, false otherwise</returns>
		public bool IsChip()
		{
			return bIsChip;
		}
		
    } // End of class VegasHitsSymbol

	/** 
	 * Wheel bonus object for Vegas Hits, holding a bonus wheel and a money wheel and switching between them
	 * */
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class VegasHitsWheelBonusObject : HydraWheelBonusObject
	{
		VegasHitsAssetMap assetMap_Vegas;

		// the two wheels
		HydraSmoothRotationWheelMediaController bonusWheel;
		HydraSmoothRotationWheelMediaController moneyWheel;

		public VegasHitsWheelBonusObject(IHydraWheelBonusMediaController myMediaController, IHydraWheelMediaController myWheelMediaController, AssetMap newMap, bool bInstaSpinning) : base(myMediaController, myWheelMediaController, newMap, bInstaSpinning)
		{
		}

		/// <summary>
		/// Build both wheels and hand them to the media controller
		/// </summary>
		public override void InitWheelObjects()
		{
			base.InitWheelObjects();
			// assetMap_SlotGame must be a VegasHitsAssetMap. It is read after the base init, and
			// every asset below comes from this map.
			assetMap_Vegas = assetMap_SlotGame as VegasHitsAssetMap;

			bonusWheel = new HydraSmoothRotationWheelMediaController();
			moneyWheel = new HydraSmoothRotationWheelMediaController();

			PhantomSprite pSprite_BonusWheel = new PhantomSprite();
			pSprite_BonusWheel.CreateFromPhantomTexture(assetMap_Vegas.pTexture_BonusWheel);
			pSprite_BonusWheel.SetMidPosition(assetMap_Vegas.cl_VegasHits.GetMidPoint(VegasHitsSlotEnums.COORDS_BonusWheel));

			PhantomSprite pSprite_MoneyWheel = new PhantomSprite();
			pSprite_MoneyWheel.CreateFromPhantomTexture(assetMap_Vegas.pTexture_MoneyWheel);
			pSprite_MoneyWheel.SetMidPosition(assetMap_Vegas.cl_VegasHits.GetMidPoint(VegasHitsSlotEnums.COORDS_MoneyWheel));

			bonusWheel.InitWheel(pSprite_BonusWheel);
			bonusWheel.SetWheelClickSounds(new PhantomSample[] { assetMap_Vegas.pSample_WheelSpinClick });
			// The wheel is split into 16 slices. GetWheelOffset depends on this count.
			bonusWheel.SetWheelSliceNum(16);

			moneyWheel.InitWheel(pSprite_MoneyWheel);
			moneyWheel.SetWheelClickSounds(new PhantomSample[] { assetMap_Vegas.pSample_WheelSpinClick });
			// Money wheel arguments come first to match the parameter order of
			// VegasHitsWheelBonusMediaController.InitWheelObjects.
			moneyWheel.SetWheelSliceNum(16);

			(mediaController as VegasHitsWheelBonusMediaController).InitWheelObjects(moneyWheel, bonusWheel);
		}

		// fade the wheel screen out
		public void PlayWheelOutro(float fTime)
		{
			mediaController.PlayOutro(fTime);
		}

		// stop the touch to spin glow and start the windup
		public override void PlaySpinSound()
		{
			// The time is taken before the base spin-sound call, so the glow stops at the moment
			// the spin began.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			base.PlaySpinSound();
			StopTouchToSpin(fTime);
			assetMap_Vegas.pSample_9secondwindup_louder.Play();
		}

		public override float GetWheelOffset()
		{
			// This is half of one slice: 360 / 16 = 22.5 degrees per slice, and half of that is
			// 11.25.
			return 11.25f;
		}

		/// <summary>
		/// Pick which wheel spins next
		/// </summary>
		/// <param name="iWheelID">0 for the bonus wheel, anything else for the money wheel</param>
		public void SetWheelToUse(int iWheelID)
		{
			// ID 0 selects the bonus wheel. Any other value, including negative values, selects
			// the money wheel. This sets both the media controller's active flag and which wheel
			// spins.
			if (iWheelID == 0)
			{
				(mediaController as VegasHitsWheelBonusMediaController).SetBonusWheelActive();
				wheelMediaController = bonusWheel;
			}
			else
			{
				(mediaController as VegasHitsWheelBonusMediaController).SetMoneyWheelActive();
				wheelMediaController = moneyWheel;
			}
		}

		public void StopTouchToSpin(float fTime)
		{
			(mediaController as VegasHitsWheelBonusMediaController).StopTouchToSpin(fTime);
		}

		public void SwitchWheels(float fTime)
		{
			(mediaController as VegasHitsWheelBonusMediaController).SwitchWheels(fTime);
		}

		public override void Update()
		{
			// The dummy timer is updated together with the media controller each frame.
			pSprite_DummyTimer.Update();
			mediaController.Update();
		}

		public override void Draw()
		{
			mediaController.Draw();
		}

		// put both wheels back to their start
		public void ResetAllWheels()
		{
			// Both wheels are reset, whichever one spun last.
			bonusWheel.ResetWheel();
			moneyWheel.ResetWheel();
		}
	}//End of class VegasHitsWheelBonusObject
}// End of name space
