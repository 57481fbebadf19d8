/*
 * Shows pooled animated payboxes over the symbols of a winning line and tints them with a colour
 * that cycles. SetPayboxAssets must run first, because it fills the 36-sprite pool. CreateBoxes
 * stores the line, lets the base class create the boxes, applies the current tint and starts a
 * repeating timer that steps through nine colours. Each CreateBox call takes the next pooled
 * sprite. Update reapplies the tint every frame, Draw restarts finished animations, and Reset
 * rewinds the pool and the colour.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class HeidisBierHausPaylineRenderer : HydraPaylineRendererHD
	{
		private AnimatingAEComposition _aeComp_PayboxAnim;
		private PhantomParticleSystem _particle_Payline;
		private PhantomTexture _texture_Payline;
		private PhantomSprite _sprite_RefPayline;

		/// <summary>
		/// Entries stay null until SetPayboxAssets runs.
		/// </summary>
		private PhantomSprite[] _sprites_PaylineAnims;
		/// <summary>
		/// Index of the last sprite handed out, or -1 when none has been. CreateBox increments it
		/// before use, so at most 36 boxes fit between Resets.
		/// </summary>
		private int _iRunningIndex;
		private WinningLineInfo _currentPayline;
		private PhantomColor[] _color;
		/// <summary>
		/// Position in _color. ChangeColorIndex wraps it from 8 back to 0.
		/// </summary>
		private int _iColorIndexer;
		private HydraTimer colorTimer;

		public HeidisBierHausPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable)
			: base(paylineDrawable, payboxDrawable)
		{
			_sprites_PaylineAnims = new PhantomSprite[36];
			_iRunningIndex = -1;

			_color = new PhantomColor[9];

			_color[0] = new PhantomColor(255f * 1.0f / 255f, 153f * 1.0f / 255f, 153f * 1.0f / 255f, 39.0f * 1.0f / 255f);
			_color[1] = new PhantomColor(255f * 1.0f / 255f, 197f * 1.0f / 255f, 153f * 1.0f / 255f, 17.0f * 1.0f / 255f);
			_color[2] = new PhantomColor(255f * 1.0f / 255f, 240f * 1.0f / 255f, 153f * 1.0f / 255f, -3.0f * 1.0f / 255f);
			_color[3] = new PhantomColor(255f * 1.0f / 255f, 255f * 1.0f / 255f, 153f * 1.0f / 255f, -23.0f * 1.0f / 255f);
			_color[4] = new PhantomColor(179f * 1.0f / 255f, 255f * 1.0f / 255f, 153f * 1.0f / 255f, -38.0f * 1.0f / 255f);
			_color[5] = new PhantomColor(153f * 1.0f / 255f, 255f * 1.0f / 255f, 172f * 1.0f / 255f, -44.0f * 1.0f / 255f);
			_color[6] = new PhantomColor(153f * 1.0f / 255f, 245f * 1.0f / 255f, 255f * 1.0f / 255f, -27.0f * 1.0f / 255f);
			_color[7] = new PhantomColor(153f * 1.0f / 255f, 156f * 1.0f / 255f, 255f * 1.0f / 255f, 17.0f * 1.0f / 255f);
			_color[8] = new PhantomColor(255f * 1.0f / 255f, 153f * 1.0f / 255f, 181f * 1.0f / 255f, 42.0f * 1.0f / 255f);

			// ChangeColorIndex runs as the timer's callback. It only advances the index, and the
			// new tint appears on the next Update.
			colorTimer = new HydraTimer(ChangeColorIndex);
		}

		public void SetPayboxAssets(AnimatingAEComposition aePayboxAnim, PhantomTexture tex_Payline)
		{
			_aeComp_PayboxAnim = aePayboxAnim;
			_aeComp_PayboxAnim.SetAttachedLayersToAnimateSimultaneously(true);
			_texture_Payline = tex_Payline;
			int i;
			for (i = 0; i < 36; i++)
			{
				// A texture sprite replaces layer 0 of a cloned composition, so tinting layer 0 in
				// ChangeColor colours the payline texture. Each sprite starts hidden and stopped.
				PhantomSprite textureSprite = PhantomSpriteFactory.CreateTextureSprite(_texture_Payline, new PhantomPoint(0f, 0f), 1f);
				PhantomSprite aeSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_PayboxAnim.Clone(), new PhantomPoint(0f, 0f), 1f);
				aeSprite.GetAEComp().ReplaceLayerWithPhantomSprite(0, textureSprite, false);
				aeSprite.SetVisible(false);
				aeSprite.StopAnimation();

				_sprites_PaylineAnims[i] = aeSprite;
			}
		}

		public override void CreateBoxes(WinningLineInfo payline)
		{
			_currentPayline = payline;
			base.CreateBoxes(payline);
			ChangeColor();
			// The tint is applied before the timer starts, so new boxes are coloured at once.
			colorTimer.StartTimer(100, true);
		}

		protected override void CreateBox(HydraSymbol pSymbol, PhantomColor color)
		{
			_iRunningIndex++;
			// On SPECIFIC_SYMBOLS lines, symbols with indexes 14–19 have their box hidden and
			// other symbols keep their current visibility. On every other line type, each box is
			// shown.
			if (_currentPayline.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
			{
				if (pSymbol.GetIndex() >= 14 && pSymbol.GetIndex() <= 19)
				{
					_sprites_PaylineAnims[_iRunningIndex].SetVisible(false);
				}
			}
			else
			{
				_sprites_PaylineAnims[_iRunningIndex].SetVisible(true);
			}

			_sprites_PaylineAnims[_iRunningIndex].SetMidPosition(pSymbol.GetMidPosition());
			pSpriteList_Payboxes.Add(_sprites_PaylineAnims[_iRunningIndex]);
		}

		public override void Update()
		{
			base.Update();
			colorTimer.Update();
			ChangeColor();
		}

		private void ChangeColor()
		{
			int i = 0;
			for (i = 0; i < pSpriteList_Payboxes.Count; i++)
			{
				// Every box listed in pSpriteList_Payboxes gets the same tint from _color.
				pSpriteList_Payboxes[i].GetAEComp().GetLayer(0).SetColorForLayer(_color[_iColorIndexer]);
			}
		}
		private void ChangeColorIndex()
		{
			_iColorIndexer++;
			if (_iColorIndexer >= _color.Length)
			{
				_iColorIndexer = 0;
			}
		}

		public override void Draw()
		{
			base.Draw();

			int i = 0;
			// Restarting each paybox whose actions have finished keeps its animation looping while
			// it is listed.
			for (i = 0; i < pSpriteList_Payboxes.Size(); i++)
			{
				if (pSpriteList_Payboxes[i].ActionsComplete())
				{
					pSpriteList_Payboxes[i].StartAnimation();
				}
			}
		}

		public override void Reset()
		{
			base.Reset();
			int i = 0;

			// Resetting the tint, stopping the timer and rewinding _iRunningIndex makes the next
			// CreateBoxes start again from pool index 0 and the first colour.
			_iColorIndexer = 0;
			colorTimer.StopTimer(false);
			_iRunningIndex = -1;
			pSpriteList_Payboxes.Clear();
			for (i = 0; i < 6; i++)
			{
				_sprites_PaylineAnims[i].SetVisible(false);
				_sprites_PaylineAnims[i].SetPosition(0, 0);
				_sprites_PaylineAnims[i].StopAnimation();
			}
		}
	}
}
