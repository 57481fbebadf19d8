/*
 * Shows a five-reel bonus wheel: each reel has a wheel sprite and a spin-particle sprite, and one
 * HydraWheelv2 spins whichever wheel sprite is attached to it. The constructor builds every
 * sprite, tints the hoop layers, writes prize text onto plain stops and splits 360 degrees into
 * equal wedges. SpinWheel and the particle methods queue timed fades on one reel and record that
 * reel, which FadeOutActiveWheel then reuses. UpdateGraphics and DrawGraphics run each frame.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption( Option.NullChecks, false )]
	[Il2CppSetOption( Option.ArrayBoundsChecks, false )]
	[Il2CppSetOption( Option.DivideByZeroChecks, false )]
	public class HighClassBonusWheel
	{
		/// <summary>
		/// Number of leading composition layers (0 to 3) on each wheel that take the reel's tint
		/// colour.
		/// </summary>
		private const int iWheelHoopParticles				= 4;
		private PhantomPoint pMidPoint;

		private HighClassAssetMap pAssetMap;
		private HighClassMathModel pMathModel;
		private HighClassBonusWheelInfo pBonusWheelInfo;

		private HydraWheelv2 pHydraWheel;
		private PhantomSprite[] pSprite_Wheels;
		private PhantomSprite[] pSprite_WheelSpinParticles; // slight abuse of phantom class for particles
		private int iCurrentReelId;
		/// <summary>
		/// Half of one wedge's angle in degrees, set by the constructor and reused to shift the
		/// needle in SpinWheel.
		/// </summary>
		private float fOffset;

		private bool bInstaSpinsEnabled;

		public HighClassBonusWheel( HighClassAssetMap assetMap, HighClassMathModel mathModel, HighClassBonusWheelInfo bonusWheelInfo, bool bInstaSpinning )
		{
			pAssetMap = assetMap;
			pMathModel = mathModel;
			pBonusWheelInfo = bonusWheelInfo;
			bInstaSpinsEnabled = bInstaSpinning;

			InitPhantomSprites();

			pHydraWheel = new HydraWheelv2();

			pHydraWheel.AttachControlSprite( pSprite_Wheels[0] );
			pHydraWheel.SetControlVariables( 500.0f, 1000.0f, 8000.0f, 270.0f );
			pHydraWheel.SlowDownInterpParam = 1.5f;
			pHydraWheel.SetInstaSpinsEnabled( bInstaSpinsEnabled );

			int i, numWedges = pBonusWheelInfo.GetNumberOfWedgesOnWheel();
			float angle = 360.0f / numWedges;
			fOffset = angle / 2.0f; // Set offset to half way in, makes rendering easier
			// With 42 wedges, each spans about 8.571 degrees and the offset is about 4.286. So
			// wedge 0 runs from about 355.714 to 364.286 and wedge 1 from 364.286 to 372.857,
			// which centres wedge 0 on 360.
			float begin, end = 360.0f - fOffset;
			for ( i = 0; i < numWedges; ++i )
			{
				begin = end;
				end = begin + angle;
				pHydraWheel.AddWedge( new HydraWheelWedge( begin, end, i, 0 ) );
			}
		}

		public void UpdateGraphics()
		{
			int i;
			// All five particle and wheel sprites are updated each frame, before the wheel itself.
			for ( i = 0; i < 5; ++i )
			{
				pSprite_WheelSpinParticles[i].Update();
				pSprite_Wheels[i].Update();
			}

			pHydraWheel.Update();
		}

		public void DrawGraphics()
		{
			int i;
			// Only the particle sprites are drawn directly here; the wheel sprites are not drawn
			// by this method.
			for ( i = 0; i < 5; ++i )
			{
				pSprite_WheelSpinParticles[i].Draw();
			}

			pHydraWheel.Draw();
		}

		private void InitPhantomSprites()
		{
			pMidPoint = pAssetMap.coordLoader.GetMidPoint( 1 );

			pSprite_Wheels				= new PhantomSprite[5];
			pSprite_WheelSpinParticles	= new PhantomSprite[5];
			for ( int i = 0; i < 5; ++i ) // number of wheels
			{
				pSprite_Wheels[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					pAssetMap.ae_Wheel_Wheels[i], pAssetMap.coordLoader.GetMidPoint( 19 ), 0 );

				PhantomColor color = pBonusWheelInfo.GetColorForReel( i );
				for ( int j = 0; j < iWheelHoopParticles; ++j )
				{
					pSprite_Wheels[i].GetAEComp().SetColorForLayer( j, color );
				}

				pSprite_Wheels[i].SetFadeLevel(0.0f);

				int wheelStop;
				int numWheelStops = pBonusWheelInfo.GetNumberOfWedgesOnWheel();
				for ( wheelStop = 0; wheelStop < numWheelStops; ++wheelStop )
				{
					// Prize text goes only on stops that are neither a jackpot nor an upgrade;
					// those stops keep their composition layers as built.
					if ( !pBonusWheelInfo.IsWheelStopAJackpot( i, wheelStop ) && pBonusWheelInfo.GetWheelStopUpgradeNextJackpot( i, wheelStop ) == -1 )
					{
						int val = pMathModel.GetPrizeForWheelStop( i, wheelStop );
						string str = GetVerticalPrizeValue( val );

						PhantomSprite sprite = new PhantomSprite( str, pAssetMap.pBonusWheelFont );
						sprite.SetTextWrapped( str, 2, 4 );
						sprite.SetMidPosition( pMidPoint );
						sprite.SetFadeLevel( 1.0f );

						// Stops map to layers in reverse: stop 0 replaces layer 45 and stop 41
						// replaces layer 4, just above the four tinted hoop layers.
						pSprite_Wheels[i].GetAEComp().ReplaceLayerWithPhantomSprite( 45 - wheelStop, sprite, false );
					}
				}

				pSprite_WheelSpinParticles[i] = PhantomSpriteFactory.CreateParticleSprite( pAssetMap.pParticle_BonusWheelsSpin[i], pMidPoint, 0, true, true );
			}
		}

		public void SpinWheel( int reelId, int wedgeId, float duration, int numFrameWedges )
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();

			iCurrentReelId = reelId;

			pSprite_Wheels[iCurrentReelId].QueueFade( currentTime, 0, 1, duration );
			pHydraWheel.AttachControlSprite( pSprite_Wheels[iCurrentReelId] );

			// Need to adjust offset for number of wedges in image frame
			float offset = ( numFrameWedges - 1 ) * fOffset;
			// For example, with three wedges in the frame the offset is 2 × 4.286 ≈ 8.571, one
			// full wedge, and the needle moves back by that much. With one wedge it stays at zero.
			pHydraWheel.SetNeedleLocationOffset( -offset );

			pHydraWheel.SpinToWedgeID( wedgeId, true );
		}

		public void EnableWheelSpinParticles( int reelId, float duration )
		{
			iCurrentReelId = reelId;

			float currentTime = PhantomUtil.PhantomGetTimeMS();

			pSprite_WheelSpinParticles[iCurrentReelId].QueueFade( currentTime, 0, 1, duration );
			pSprite_WheelSpinParticles[iCurrentReelId].QueueStartAnimation( PhantomUtil.PhantomGetTimeMS() );
		}

		public void DisableWheelSpinParticles( int reelId, float duration )
		{
			iCurrentReelId = reelId;

			float currentTime = PhantomUtil.PhantomGetTimeMS();

			pSprite_WheelSpinParticles[iCurrentReelId].QueueFade( currentTime, 1, 0, duration );
			pSprite_WheelSpinParticles[iCurrentReelId].QueueStopAnimation( PhantomUtil.PhantomGetTimeMS() );
		}

		public void FadeOutActiveWheel( float duration )
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();

			pSprite_Wheels[iCurrentReelId].QueueFade( currentTime, 1, 0, duration );
		}

		public bool IsWheelStopped()
		{
			return pHydraWheel.IsStopped();
		}

		private string GetVerticalPrizeValue( int prizeValue )
		{
			// Puts one character per line, with a dash line above, an x line after the digits, and
			// dash lines padding to four digit rows. For example, 25 gives dash, 2, 5, x, dash,
			// dash. Four digits or more get no padding.
			string strPrize = prizeValue.ToString();
			string str = "-\n ";
			int count = 0;
			char c;

			foreach ( char ch in strPrize )
			{
				count++;
				c = ch;
				str = str + c + "\n ";
			}

			str = str + "x\n ";

			while ( count < 4 )
			{
				count++;
				str = str + "-\n ";
			}

			return str;
		}
	}
}
