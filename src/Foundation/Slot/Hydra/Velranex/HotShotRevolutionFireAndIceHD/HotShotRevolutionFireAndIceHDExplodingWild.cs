using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
	/// <summary>
	/// One fire wild of the exploding-wild feature: a frozen wild first melts, the wild burns
	/// down its fuse and explodes, and a spark flies to each of its target cells, where a wild
	/// grows. The cells themselves are turned wild by the wild handler when the feature ends.
	/// All times are in milliseconds.
	/// </summary>
	public class HotShotRevolutionFireAndIceHDExplodingWild
	{
		/// <summary>
		/// How long a spark takes from the exploding wild to its target cell.
		/// </summary>
		private const float SPARK_TRAVEL_TIME = 500.0f;

		private HydraSymbol _symbol;
		private HydraReelSet _reelSet;
		private HotShotRevolutionFireAndIceHDAssetMap _assetMap;
		private bool _bInstaSpinsEnabled;
		private HotShotRevolutionFireAndIceHDLockingWild _hiddenLockedWild;

		private PhantomSprite _sprite_Melt;
		private PhantomSprite _sprite_Wild;
		private PhantomSprite _sprite_Explosion;
		private List<PhantomSprite> _sprites_Sparks = new List<PhantomSprite>();
		private List<PhantomSprite> _sprites_GrowingWilds = new List<PhantomSprite>();

		/// <summary>
		/// The handler also passes its live locking-wild list; the locked wild this wild melts
		/// comes with PlayWildAnimation.
		/// </summary>
		public HotShotRevolutionFireAndIceHDExplodingWild(HydraSymbol symbol, HydraReelSet reelSet, HotShotRevolutionFireAndIceHDAssetMap assetMap,
		                                                  bool bInstaSpinsEnabled, List<HotShotRevolutionFireAndIceHDLockingWild> lockingWilds)
		{
			_symbol = symbol;
			_reelSet = reelSet;
			_assetMap = assetMap;
			_bInstaSpinsEnabled = bInstaSpinsEnabled;
		}

		/// <summary>
		/// Queues the whole animation from now and returns its length. fMeltDuration is the melt
		/// of this wild (0 when it was not frozen; hiddenLockedWild is then null); when any wild
		/// of the spin melts (bAnyMelt), every wild waits for the melt before burning. Only the
		/// first iExplosionCount targets get a spark. With insta-spins nothing is shown and 0 is
		/// returned.
		/// </summary>
		public float PlayWildAnimation(float fMeltDuration, HotShotRevolutionFireAndIceHDLockingWild hiddenLockedWild, int iExplosionCount,
		                               List<SlotSymbolPosition> targetPositions, bool bAnyMelt)
		{
			_hiddenLockedWild = hiddenLockedWild;
			if (_bInstaSpinsEnabled)
			{
				return 0.0f;
			}

			float fNow = PhantomUtil.PhantomGetTimeMS();
			SlotSymbolPosition position = _symbol.SymbolPosition;
			PhantomPoint wildPoint = _reelSet.GetSymbolMidPosition(position.reel, position.row);

			if (fMeltDuration > 0.0f)
			{
				_sprite_Melt = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.pAEComp_SYM_Melting_Wild.Clone(), wildPoint, 1.0f);
				_sprite_Melt.QueueStartAnimation(fNow);
				_sprite_Melt.QueuePlaySound(fNow, _assetMap.pSample_FS_Melt);
				_sprite_Melt.QueueFade(fNow + fMeltDuration, 1.0f, 0.0f, 0.0f);
			}

			float fBurnStart = fNow;
			if (bAnyMelt)
			{
				fBurnStart += _assetMap.pAEComp_SYM_Melting_Wild.GetAnimationDuration();
			}

			_sprite_Wild = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.pAEComp_SYM_Exploding_Wild.Clone(), wildPoint, 0.0f);
			_sprite_Wild.QueueFade(fBurnStart, 0.0f, 1.0f, 0.0f);
			_sprite_Wild.QueueStartAnimation(fBurnStart);
			_sprite_Wild.QueuePlaySound(fBurnStart, _assetMap.pSample_FS_ExplodingWild_Fuse);

			float fExplosion = fBurnStart + _assetMap.pAEComp_SYM_Exploding_Wild.GetAnimationDuration();
			_sprite_Wild.QueueFade(fExplosion, 1.0f, 0.0f, 0.0f);
			_sprite_Explosion = PhantomSpriteFactory.CreateParticleSprite(_assetMap.pPart_Exploding_3.Clone(), wildPoint, 1.0f);
			_sprite_Explosion.QueueStartAnimation(fExplosion);
			_sprite_Explosion.QueuePlaySound(fExplosion, _assetMap.pSample_FS_ExplodingWild_Explosion);

			float fLanding = fExplosion + SPARK_TRAVEL_TIME;
			int iCount = iExplosionCount < targetPositions.Count ? iExplosionCount : targetPositions.Count;
			for (int i = 0; i < iCount; i++)
			{
				PhantomPoint targetPoint = _reelSet.GetSymbolMidPosition(targetPositions[i].reel, targetPositions[i].row);

				PhantomSprite spark = PhantomSpriteFactory.CreateTextureSprite(_assetMap.pTexture_ExplodingParticle, wildPoint, 0.0f);
				spark.QueueFade(fExplosion, 0.0f, 1.0f, 0.0f);
				spark.QueueMove(fExplosion, wildPoint, targetPoint, SPARK_TRAVEL_TIME);
				spark.QueueFade(fLanding, 1.0f, 0.0f, 0.0f);
				_sprites_Sparks.Add(spark);

				PhantomSprite growingWild = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.pAEComp_SYM_Growing_Wild.Clone(), targetPoint, 0.0f);
				growingWild.QueueFade(fLanding, 0.0f, 1.0f, 0.0f);
				growingWild.QueueStartAnimation(fLanding);
				_sprites_GrowingWilds.Add(growingWild);
			}

			float fEnd = fLanding;
			if (iCount > 0)
			{
				fEnd += _assetMap.pAEComp_SYM_Growing_Wild.GetAnimationDuration();
			}
			return fEnd - fNow;
		}

		public void ClearSparks()
		{
			_sprites_Sparks.Clear();
		}

		public void ClearGrowingWild()
		{
			_sprites_GrowingWilds.Clear();
		}

		/// <summary>
		/// Drops the wild's own sprites; the locked wild it melted stays with the handler.
		/// </summary>
		public void Reset()
		{
			_sprite_Melt = null;
			_sprite_Wild = null;
			_sprite_Explosion = null;
			_hiddenLockedWild = null;
		}

		/// <summary>
		/// Advances the melt, the burning wild and the explosion.
		/// </summary>
		public void Update()
		{
			if (_sprite_Melt != null)
			{
				_sprite_Melt.Update();
			}
			if (_sprite_Wild != null)
			{
				_sprite_Wild.Update();
			}
			if (_sprite_Explosion != null)
			{
				_sprite_Explosion.Update();
			}
		}

		/// <summary>
		/// Advances the sparks and the growing wilds.
		/// </summary>
		public void UpdateExplodingWild()
		{
			for (int i = 0; i < _sprites_Sparks.Count; i++)
			{
				_sprites_Sparks[i].Update();
			}
			for (int i = 0; i < _sprites_GrowingWilds.Count; i++)
			{
				_sprites_GrowingWilds[i].Update();
			}
		}

		public void DrawExplodingWild()
		{
			if (_sprite_Melt != null)
			{
				_sprite_Melt.Draw();
			}
			if (_sprite_Wild != null)
			{
				_sprite_Wild.Draw();
			}
			if (_sprite_Explosion != null)
			{
				_sprite_Explosion.Draw();
			}
			for (int i = 0; i < _sprites_Sparks.Count; i++)
			{
				_sprites_Sparks[i].Draw();
			}
		}

		public void DrawGrowingWild()
		{
			for (int i = 0; i < _sprites_GrowingWilds.Count; i++)
			{
				_sprites_GrowingWilds[i].Draw();
			}
		}
	}
}
