/*
 * Runs the bonus wheel for one of five reels. It builds five coloured wheel sprites with particle
 * effects, writes vertical prize text onto plain wedges, and hands one sprite at a time to a
 * single HydraWheelv2 that does the spinning. The constructor lays out equal wedges, each centred
 * on a multiple of the wedge angle. SpinWheel fades in the chosen reel's wheel, attaches it as the
 * control sprite and spins to a wedge. FadeOutActiveWheel fades out whichever reel the last
 * SpinWheel chose.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge
{
	/// <summary>
	/// Reel Riches Fortune Age Bonus wheel.
	/// </summary>
	public class ReelRichesFortuneAgeBonusWheel
	{
		#region Constants
		/// <summary>
		/// The same point is used as the prize text's mid position and as the particle sprite's
		/// position.
		/// </summary>
		private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);
		#endregion

		#region Private members
		private ReelRichesFortuneAgeAssetMap 			pAssetMap;
		private ReelRichesFortuneAgeMathModel			pMathModel;
		private ReelRichesFortuneAgeBonusWheelInfo		pBonusWheelInfo;

		private HydraWheelv2							pHydraWheel;

		private PhantomSprite[] 						pSprite_Wheels;
		private PhantomSprite[] 						pSprite_WheelParticles;

		/// <summary>
		/// Set by SpinWheel and read by FadeOutActiveWheel. It starts at 0, so a fade-out before
		/// any spin targets wheel 0.
		/// </summary>
		private int 									iCurrentReelId;
		/// <summary>
		/// Half of one wedge's angle. With 12 wedges it is 15 degrees, and SpinWheel scales it for
		/// the needle offset.
		/// </summary>
		private float									fOffset;
		private bool 									bInstaSpinsEnabled;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="assetMap">Asset map.</param>
		/// <param name="mathModel">Math model.</param>
		/// <param name="bonusWheelInfo">Bonus wheel info.</param>
		/// <param name="bInstaSpinning">If set to <c>true</c> b insta spinning.</param>
		public ReelRichesFortuneAgeBonusWheel(ReelRichesFortuneAgeAssetMap assetMap, 
			ReelRichesFortuneAgeMathModel mathModel, 
			ReelRichesFortuneAgeBonusWheelInfo bonusWheelInfo,
			bool bInstaSpinning)
		{
			pAssetMap = assetMap;
			pMathModel = mathModel;
			pBonusWheelInfo = bonusWheelInfo;
			bInstaSpinsEnabled = bInstaSpinning;

			InitPhantomSprites();

			pHydraWheel = new HydraWheelv2();
			// Wheel 0 is only the initial control sprite, because SpinWheel reattaches the chosen
			// reel's sprite before each spin.
			pHydraWheel.AttachControlSprite(pSprite_Wheels[0]);
			pHydraWheel.SetControlVariables(500, 1000, 8000, 270);
			pHydraWheel.SlowDownInterpParam = 1.5f;
			pHydraWheel.SetInstaSpinsEnabled(bInstaSpinsEnabled);

			int numWedges = pBonusWheelInfo.GetNumberOfWedgesOnWheel();
			float dangle = 360f / numWedges;
			fOffset = dangle / 2f;

			// Wedges start half a wedge before 360, so wedge i is centred on 360 plus i wedge
			// angles. With 12 wedges, wedge 0 spans 345 to 375 and wedge 1 spans 375 to 405. End
			// angles run past 360 and are passed on unwrapped.
			float currStart = 360 - fOffset;
			float currEnd;
			for (int i = 0; i < numWedges; i++)
			{
				currEnd = currStart + dangle;
				pHydraWheel.AddWedge(new HydraWheelWedge(currStart, currEnd, i, 0));
				currStart = currEnd;
			}
		}

		public void UpdateGraphics()
		{
			for (int i = 0; i < 5; i++)
			{
				pSprite_WheelParticles[i].Update();
				pSprite_Wheels[i].Update();
			}

			pHydraWheel.Update();
		}

		public void DrawGraphics()
		{
			// Only the particle sprites are drawn here. The wheel sprites get no Draw call of
			// their own in this class.
			for (int i = 0; i < 5; i++)
			{
				pSprite_WheelParticles[i].Draw();
			}

			pHydraWheel.Draw();
		}

		/// <param name="reelId">Reel identifier.</param>
		/// <param name="wedgeId">Wedge identifier.</param>
		/// <param name="duration">Duration.</param>
		/// <param name="numFrameWedges">Number frame wedges.</param>
		public void SpinWheel(int reelId, int wedgeId, float duration, int numFrameWedges)
		{
			float currTime = PhantomUtil.PhantomGetTimeMS();
			iCurrentReelId = reelId;
			pSprite_Wheels[iCurrentReelId].QueueFade(currTime, 0.0f, 1.0f, duration);
			pSprite_WheelParticles[iCurrentReelId].QueueFade(currTime, 0.0f, 1.0f, duration);
			pSprite_WheelParticles[iCurrentReelId].QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
			pHydraWheel.AttachControlSprite(pSprite_Wheels[iCurrentReelId]);
			// Shifts the needle by half a wedge for each frame wedge beyond the first. With
			// numFrameWedges 3 and fOffset 15 the offset is -30, and with 1 it is 0.
			float offsetAngle = (numFrameWedges - 1) * fOffset;
			pHydraWheel.SetNeedleLocationOffset(-offsetAngle);
			pHydraWheel.SpinToWedgeID(wedgeId, true);
		}

		/// <param name="duration">Duration.</param>
		public void FadeOutActiveWheel(float duration)
		{
			float currTime = PhantomUtil.PhantomGetTimeMS();
			pSprite_Wheels[iCurrentReelId].QueueFade(currTime, 1.0f, 0.0f, duration);
			pSprite_WheelParticles[iCurrentReelId].QueueFade(currTime, 1.0f, 0.0f, duration);
			pSprite_WheelParticles[iCurrentReelId].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
		}

		public bool IsWheelStopped()
		{
			return pHydraWheel.IsStopped();
		}

		/// <summary>
		/// Inits the phantom sprites.
		/// </summary>
		private void InitPhantomSprites()
		{
			pSprite_Wheels = new PhantomSprite[5];
			pSprite_WheelParticles = new PhantomSprite[5];

			for(int i = 0; i < 5; i++)
			{
				pSprite_Wheels[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.ae_Wheel_Wheels[i], pAssetMap.coordLoader.GetMidPoint(12), 0.0f);
				
				for (int k = 0; k <= 3; k++)
				{
					pSprite_Wheels[i].GetAEComp().SetColorForLayer(k, pBonusWheelInfo.GetColorForReel(i));
				}

				pSprite_Wheels[i].SetFadeLevel(0.0f);

				int numWedges = pBonusWheelInfo.GetNumberOfWedgesOnWheel();

				for (int j = 0; j < numWedges; j++)
				{
					// Only wedges that are not jackpots and whose upgrade value is -1 get a prize
					// label. The other wedges keep their original layer.
					if (!pBonusWheelInfo.IsWheelStopAJackpot(i, j) && pBonusWheelInfo.GetWheelStopUpgradeNextJackpot(i, j) == -1)
					{
						int prizeValue = (int)pMathModel.GetPrizeForWheelStop(i, j);
						string bonusWheelPrizeValueVertical = GetVerticalPrizeValue(prizeValue);
						PhantomSprite pWheelFont = new PhantomSprite(bonusWheelPrizeValueVertical, pAssetMap.pBonusWheelFont);
						pWheelFont.SetTextWrapped(bonusWheelPrizeValueVertical, 2, 4);
						pWheelFont.SetMidPosition(_CENTER);
						pWheelFont.SetFadeLevel(1.0f);	
						// Wedge j replaces layer 45 - j, so wedge 0 uses layer 45 and wedge 3 uses
						// layer 42.
						pSprite_Wheels[i].GetAEComp().ReplaceLayerWithPhantomSprite(45 - j, pWheelFont, false);
					}
				}

				pSprite_WheelParticles[i] = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_BonusWheels[i], _CENTER, 0.0f, true, true);
			}
		}

		/// <summary>
		/// Gets the vertical prize value.
		/// </summary>
		/// <returns>The vertical prize value.</returns>
		/// <param name="prizeValue">Prize value.</param>
		private string GetVerticalPrizeValue(int prizeValue)
		{	
			string strPrizeValue = prizeValue.ToString();
			// Builds one character per line, each followed by a space: a leading dash, the digits,
			// an x, then dashes until four digit slots are filled. For 25 the lines are dash, 2,
			// 5, x, dash, dash. A value with four or more characters gets no padding, and a minus
			// sign counts as a slot.
			string verticalValue = "-\n ";
			int numStrChars = 0;

			foreach(char c in strPrizeValue)
			{
				numStrChars++;
				verticalValue += c + "\n "; 
			}

			verticalValue += "x\n ";

			while(numStrChars < 4)
			{ 
				numStrChars++;
				verticalValue += "-\n ";
			}		

			return verticalValue;
		}
	}
}
