namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Reel plate, reel motion, paychart and OBDEREL cabinet-button layout by slot type. All values
	/// are screen fractions (x right, y down, rects as top-left x, y, width, height), like the
	/// other SlotUtilityFunctions pieces. The reel plate is the reels' clip rect
	/// (GetSlotReelsClipRect); its middle is that rect's centre, except for the G+ Deluxe types,
	/// whose clip rect and symbol grid are themselves placed around a fixed plate middle.
	/// </summary>
	public partial class SlotUtilityFunctions
	{
		// The G+ Deluxe plate middle: screen centre across (640/1280), 281/720 down.
		private static readonly PhantomPoint ppGPlusDeluxeReelPlateMid = new PhantomPoint(0.5f, 0.39027777f);

		// Overshoot of each bounce after a reel lands: up, back below the rest line, up again.
		private static readonly float[] fReelBounceHeights = new float[] { 0.034722224f, -0.011111111f, 0.009722223f };

		#region Reel plate

		public static PhantomPoint GetReelPlateMidCoord(SlotTypes slotType)
		{
			if (slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE || slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_BS ||
				slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5OAKU)
			{
				return new PhantomPoint(ppGPlusDeluxeReelPlateMid.x, ppGPlusDeluxeReelPlateMid.y);
			}
			return GetSlotReelsClipRect(slotType).Center();
		}

		public static float GetReelPlateDrawWidth(SlotTypes slotType)
		{
			return GetSlotReelsClipRect(slotType).w;
		}

		public static float GetReelPlateDrawHeight(SlotTypes slotType)
		{
			return GetSlotReelsClipRect(slotType).h;
		}

		public static PhantomRect GetReelPlateDrawRect(SlotTypes slotType)
		{
			return PhantomUtil.CreateRectFromCenterCoord(GetReelPlateMidCoord(slotType), GetReelPlateDrawWidth(slotType), GetReelPlateDrawHeight(slotType));
		}

		/// <summary>
		/// Visible rows of a reel run from 1 to GetSlotRowCount; row 0 (and the rows after the
		/// last) are the off-screen rows the reel scrolls through.
		/// </summary>
		public static int GetStartingRowForReel(int reel, SlotTypes slotType)
		{
			return GetSlotAdjustCount(slotType);
		}

		public static int GetEndingRowForReel(int reel, SlotTypes slotType)
		{
			return GetSlotAdjustCount(slotType) + GetSlotRowCount(slotType) - 1;
		}

		/// <summary>
		/// Rows above the first visible row, so the stop shown in the first visible row is the
		/// strip stop plus this count.
		/// </summary>
		public static int GetSlotAdjustCount(SlotTypes slotType)
		{
			return 1;
		}

		/// <summary>
		/// Rows of a colossal reel: three times the four rows of the main reels.
		/// </summary>
		public static int GetColossalSlotRowCount(SlotTypes slotType)
		{
			return 12;
		}

		#endregion

		#region Reel motion

		/// <summary>
		/// Spin speed in screen fractions per millisecond.
		/// </summary>
		public static float GetReelSpinSpeed(SlotTypes slotType)
		{
			return 0.004f;
		}

		/// <summary>
		/// Bounce speed in screen fractions per millisecond, multiplied by the reel for its earlier
		/// (faster) bounces.
		/// </summary>
		public static float GetReelBouncePixelsPerSecond(SlotTypes slotType)
		{
			return 0.0002f;
		}

		/// <summary>
		/// Offset a landing reel overshoots to on bounce iBounce (0 to 2); bounce 3 settles at 0.
		/// </summary>
		public static float GetReelBounceHeight(int iBounce, SlotTypes slotType)
		{
			if (iBounce < 0 || iBounce >= fReelBounceHeights.Length)
			{
				return 0.0f;
			}
			return fReelBounceHeights[iBounce];
		}

		#endregion

		#region Paycharts

		/// <summary>
		/// The paychart pages are drawn over the reel plate.
		/// </summary>
		public static PhantomRect GetPayGlassDrawRect(SlotTypes slotType)
		{
			return GetReelPlateDrawRect(slotType);
		}

		/// <summary>
		/// A paychart page texture is used whole.
		/// </summary>
		public static PhantomRect GetPayGlassExtractUVRect(SlotTypes slotType)
		{
			return new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
		}

		// The page buttons sit in the bottom strip of the pay glass (previous left, next right),
		// close in its top right corner; each is a tenth of the glass wide and an eighth high.
		public static PhantomRect GetPreviousPaychartRect(SlotTypes slotType)
		{
			PhantomRect glass = GetPayGlassDrawRect(slotType);
			return new PhantomRect(glass.x, glass.y + glass.h * 0.875f, glass.w * 0.1f, glass.h * 0.125f);
		}

		public static PhantomRect GetNextPaychartRect(SlotTypes slotType)
		{
			PhantomRect glass = GetPayGlassDrawRect(slotType);
			return new PhantomRect(glass.x + glass.w * 0.9f, glass.y + glass.h * 0.875f, glass.w * 0.1f, glass.h * 0.125f);
		}

		public static PhantomRect GetClosePaychartRect(SlotTypes slotType)
		{
			PhantomRect glass = GetPayGlassDrawRect(slotType);
			return new PhantomRect(glass.x + glass.w * 0.9f, glass.y, glass.w * 0.1f, glass.h * 0.125f);
		}

		#endregion

		#region Meters

		public static PhantomPoint GetBetPerLineTextAnchorPoint(SlotTypes slotType)
		{
			// Between the credits-per-line minus and plus buttons.
			PhantomRect minusMO, minusDraw, minusMOUV, minusOCUV, plusMO, plusDraw, plusMOUV, plusOCUV;
			GetOBDERELCreditsPerLineMinusButtonRects(out minusMO, out minusDraw, out minusMOUV, out minusOCUV, slotType);
			GetOBDERELCreditsPerLinePlusButtonRects(out plusMO, out plusDraw, out plusMOUV, out plusOCUV, slotType);
			return new PhantomPoint((minusMO.Center().x + plusMO.Center().x) * 0.5f, minusMO.Center().y);
		}

		public static PhantomPoint GetTotalBetTextAnchorPoint(SlotTypes slotType)
		{
			// On the credits meter's line, a quarter of the screen to its right.
			PhantomPoint credits = GetCreditsTextAnchorPoint(slotType);
			return new PhantomPoint(credits.x + 0.25f, credits.y);
		}

		/// <summary>
		/// The win meter: clicking it toggles between cash and credits.
		/// </summary>
		public static void GetWinAreaCashCreditsToggleRect(out PhantomRect rect, SlotTypes slotType)
		{
			rect = new PhantomRect(0.6875f, 0.7916667f, 0.1875f, 0.09722222f);
		}

		/// <summary>
		/// Pennies per credit of a denomination.
		/// </summary>
		public static int GetDenomInPennies(SlotMachineDenominations denomination)
		{
			switch (denomination)
			{
			case SlotMachineDenominations.PENNY: return 1;
			case SlotMachineDenominations.TWO_CENTS: return 2;
			case SlotMachineDenominations.THREE_CENTS: return 3;
			case SlotMachineDenominations.NICKEL: return 5;
			case SlotMachineDenominations.DIME: return 10;
			case SlotMachineDenominations.TWENTY_CENTS: return 20;
			case SlotMachineDenominations.QUARTER: return 25;
			case SlotMachineDenominations.HALF_DOLLAR: return 50;
			case SlotMachineDenominations.DOLLAR: return 100;
			case SlotMachineDenominations.TWO_DOLLARS: return 200;
			case SlotMachineDenominations.FIVE_DOLLARS: return 500;
			case SlotMachineDenominations.TEN_DOLLARS: return 1000;
			case SlotMachineDenominations.TWENTY_DOLLARS: return 2000;
			case SlotMachineDenominations.TWENTY_FIVE_DOLLARS: return 2500;
			case SlotMachineDenominations.FIFTY_DOLLARS: return 5000;
			case SlotMachineDenominations.ONE_HUNDRED_DOLLARS: return 10000;
			case SlotMachineDenominations.TWO_HUNDRED_DOLLARS: return 20000;
			case SlotMachineDenominations.FIVE_HUNDRED_DOLLARS: return 50000;
			}
			return 1;
		}

		#endregion

		#region OBDEREL cabinet buttons

		// These buttons share the row of the bet-adjust buttons (GetOBDERELLinesPlayedMinusButtonRects
		// and the others): collect at the left end, max bet and play/repeat bet (one button place)
		// at the right end. Their art lies on the cabinet atlas below the bet-adjust art.

		/// <summary>
		/// Collect (cash out): moRect, drawRect, moUVRect, ocUVRect, like the bet-adjust buttons.
		/// </summary>
		public static void GetOBDERELCollectButtonRects(out PhantomRect moRect, out PhantomRect drawRect, out PhantomRect moUVRect,
			out PhantomRect ocUVRect, SlotTypes slotType)
		{
			moRect = new PhantomRect(0.16875f, 0.897222222f, 0.1140625f, 0.081944444f);
			drawRect = new PhantomRect(0.16875f, 0.895833343f, 0.1140625f, 0.104166666f);
			moUVRect = new PhantomRect(0.0009765625f, 0.2265625f, 0.16992188f, 0.07324219f);
			ocUVRect = new PhantomRect(0.17285156f, 0.2265625f, 0.16992188f, 0.07324219f);
		}

		/// <summary>
		/// Max bet: moRect, drawRect, then the disabled, mouse-over and pressed UV rects.
		/// </summary>
		public static void GetOBDERELMaxBetButtonRects(out PhantomRect moRect, out PhantomRect drawRect, out PhantomRect disabledUVRect,
			out PhantomRect moUVRect, out PhantomRect ocUVRect, SlotTypes slotType)
		{
			moRect = new PhantomRect(0.6953125f, 0.897222222f, 0.0859375f, 0.081944444f);
			drawRect = new PhantomRect(0.6953125f, 0.895833343f, 0.0859375f, 0.104166666f);
			disabledUVRect = new PhantomRect(0.34570312f, 0.2265625f, 0.16992188f, 0.07324219f);
			moUVRect = new PhantomRect(0.0009765625f, 0.30175781f, 0.16992188f, 0.07324219f);
			ocUVRect = new PhantomRect(0.17285156f, 0.30175781f, 0.16992188f, 0.07324219f);
		}

		/// <summary>
		/// Repeat bet: the same place as the play button (one handler serves both).
		/// </summary>
		public static void GetOBDERELRepeatBetButtonRects(out PhantomRect moRect, out PhantomRect drawRect, out PhantomRect disabledUVRect,
			out PhantomRect moUVRect, out PhantomRect ocUVRect, SlotTypes slotType)
		{
			GetOBDERELPlayButtonRects(out moRect, out drawRect, out disabledUVRect, out moUVRect, out ocUVRect, slotType);
		}

		public static void GetOBDERELPlayButtonRects(out PhantomRect moRect, out PhantomRect drawRect, out PhantomRect disabledUVRect,
			out PhantomRect moUVRect, out PhantomRect ocUVRect, SlotTypes slotType)
		{
			moRect = new PhantomRect(0.79296875f, 0.897222222f, 0.1140625f, 0.081944444f);
			drawRect = new PhantomRect(0.79296875f, 0.895833343f, 0.1140625f, 0.104166666f);
			disabledUVRect = new PhantomRect(0.34570312f, 0.30175781f, 0.16992188f, 0.07324219f);
			moUVRect = new PhantomRect(0.0009765625f, 0.37695312f, 0.16992188f, 0.07324219f);
			ocUVRect = new PhantomRect(0.17285156f, 0.37695312f, 0.16992188f, 0.07324219f);
		}

		#endregion
	}
}
