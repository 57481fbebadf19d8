/*
 * Presents a multi-level pick bonus: it places buttons, glows, meter animations and value text for
 * the current level, reveals picked and unpicked prizes, and feeds credit wins into the
 * celebration count-up and a credit accumulator. The caller supplies per-level prize lists through
 * SetPrizes and sets the bet fields, then calls the Play steps. PlayShowPicked must come before
 * PlayShowUnpicked, because both draw prizes in turn from the same level's list. A level-up pick
 * only sets a flag, and the level itself advances at the next PlayIntro; every other step then
 * reads that level through _iCurrentLevel.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EvraRex
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class EvraRexPickemMediaController : IPickemBonusMediaController
	{
		//local variables
		private EvraRexAssetMap _assetMap;
		/// <summary>
		/// Indexed in step with the glow, meter and font arrays, so at most six buttons are used.
		/// </summary>
		private HydraPhantomButton[] _buttons;
		/// <summary>
		/// One row per level; each row gives the mouse-over rects of that level's buttons.
		/// </summary>
		private PhantomRect[][] _rects_buttons;
		private PhantomRect[][] _rects_buttonsMid;
		/// <summary>
		/// Fixed at four level rows, so the constructor needs strings_Glow to have no more than
		/// four rows.
		/// </summary>
		private PhantomTexture[][] _textures_Glows = new PhantomTexture[4][];
        private PhantomParticleSystem[] _particles_OnClick = new PhantomParticleSystem[6];
        /// <summary>
        /// Maps a level to the particle index used for each button's level-up burst; e.g. level 1,
        /// button 3 gives 2, the orange award particle.
        /// </summary>
        private Dictionary<int, List<int>> _dictionary_Particle = new Dictionary<int, List<int>>();
		private PhantomSprite[] _sprites_Glow = new PhantomSprite[6];
        private PhantomSprite[] _sprites_PickBonusMeter = new PhantomSprite[6];
        private PhantomSprite[] _sprites_Fonts = new PhantomSprite[6];
        private PhantomSprite _sprite_OnClick;
		private PhantomSprite _sprite_Sounds;
		private int _iCurrentLevel;
		/// <summary>
		/// Set by PlayShowPicked and skipped by PlayShowUnpicked; it starts at -1, so no button is
		/// skipped before a pick.
		/// </summary>
		private int _iWinningID = -1;
		/// <summary>
		/// Tint for unpicked reveals; _color_Normal restores picked and reset sprites.
		/// </summary>
		private readonly PhantomColor _color_Dark = new PhantomColor(0.45f, 0.45f, 0.45f, 0.0f);
		private readonly PhantomColor _color_Normal = new PhantomColor(1.0f, 1.0f, 1.0f, 0.0f);
		private CreditAccumulator _creditAccum;
        private List<PhantomPickemPrizeList> _prizes;
		/// <summary>
		/// Set by the caller: prizes pay their value times lTotalBetAmount, while lBetPerLine only
		/// chooses the number format flag.
		/// </summary>
		public long lTotalBetAmount,
			lBetPerLine;
		/// <summary>
		/// Set when the picked prize is type 0; PlayIntro reads and clears it to advance the level.
		/// </summary>
		private bool _bLevelUp;
		private bool _bShowAsCash;
        private HydraSlotCelebrations _celebrations;

		//constructor
		public EvraRexPickemMediaController(EvraRexAssetMap assetMap, HydraPhantomButton[] buttons, string[][] strings_Glow, PhantomRect[][] rects_Buttons, PhantomRect[][] rects_ButtonMid, HydraSlotCelebrations celebrations, bool bShowAsCash)
		{
			_assetMap = assetMap;
			_buttons = buttons;
			_rects_buttons = rects_Buttons;
			_rects_buttonsMid = rects_ButtonMid;
			_sprite_Sounds = new PhantomSprite();
			_creditAccum = new CreditAccumulator(new PhantomSprite());
			_creditAccum.AttachBangupAndStinger(_assetMap.sample_AL_PF_CreditTally_Loop, _assetMap.sample_AL_PF_CreditTally_Stop);

			for (int i = 0; i < strings_Glow.Length; i++)
			{
				_textures_Glows[i] = new PhantomTexture[strings_Glow[i].Length];
                for (int x = 0; x < strings_Glow[i].Length; x++)
				{
                    _textures_Glows[i][x] = _assetMap.GetPhantomTextureFromJSON(strings_Glow[i][x]);
                }
            }

			for (int i = 0; i < _sprites_PickBonusMeter.Length; i++)
			{
                _sprites_PickBonusMeter[i] = _assetMap.sprite_PickBonusMeter.Clone();
                _sprites_Fonts[i] = _assetMap.sprite_PickemFont.Clone();

                // Glows 4 and 5 take their textures and positions from level row 3, so that row
                // needs at least six entries; PlayActivateButtons swaps the texture for each level
                // anyway.
                if(i >= 4)
				{
					_sprites_Glow[i] = PhantomSpriteFactory.CreateTextureSprite(_textures_Glows[3][i], _rects_buttonsMid[3][i].Center(), 0);
				}
				else
				{
					_sprites_Glow[i] = PhantomSpriteFactory.CreateTextureSprite(_textures_Glows[0][i], _rects_buttonsMid[0][i].Center(), 0);
				}
			}

			//AWARDED
			_sprite_OnClick = PhantomSpriteFactory.CreateParticleSprite(_assetMap.particle_PB_Meter_Award_Blue, new PhantomPoint(), 1.0f, true, true);
            // The blue sprite created above is only a starting system; PlayShowPicked swaps in one
            // of these six for each pick, with index 5 for collect prizes.
            _particles_OnClick[0] = _assetMap.particle_PB_Meter_Award_Blue;
            _particles_OnClick[1] = _assetMap.particle_PB_Meter_Award_Green;
            _particles_OnClick[2] = _assetMap.particle_PB_Meter_Award_Orange;
            _particles_OnClick[3] = _assetMap.particle_PB_Meter_Award_Purple;
            _particles_OnClick[4] = _assetMap.particle_PB_Meter_Award_Red;
            _particles_OnClick[5] = _assetMap.particle_PB_Meter_Award_Collect;

            _dictionary_Particle.Add(0, new List<int>() { 1, 0, 3, 4 });
            _dictionary_Particle.Add(1, new List<int>() { 0, 1, 3, 2 });
            _dictionary_Particle.Add(2, new List<int>() { 1, 0, 3, 4 });
            // Level 3 lists six buttons, matching the six reveals PlayShowUnpicked runs there; the
            // other levels list four.
            _dictionary_Particle.Add(3, new List<int>() { 1, 2, 1, 3, 0, 3 });

			_celebrations = celebrations;
			_bShowAsCash = bShowAsCash;
		}

		public int iCurrentLevel
		{
			get { return _iCurrentLevel; }
			set { _iCurrentLevel = value; }
		}

		public bool bLevelUp
		{
			get
			{
				return _bLevelUp;
			}
		}

		//functions
		public void SetPrizes(List<PhantomPickemPrizeList> prizes)
		{
			_prizes = prizes;
        }

		public void DeInit()
		{
		}

		//render functions
		public void Draw()
		{
			// Updating the hidden sound sprite lets its queued fade-outs and plays fire at their
			// times.
			_sprite_Sounds.Update();

			_assetMap.sprite_PickBonusFeatureBackground.Draw();

			// From level 2 up, the previous level's movie is drawn under the current one; at level
			// 1 only the current movie shows.
			if (_iCurrentLevel - 1 > 0)
			{
                _assetMap.sprites_PickMovie[_iCurrentLevel - 1].Update();
                _assetMap.sprites_PickMovie[_iCurrentLevel - 1].Draw();
			}
            _assetMap.sprites_PickMovie[_iCurrentLevel].Update();
            _assetMap.sprites_PickMovie[_iCurrentLevel].Draw();

			for (int i = 0; i < _sprites_Glow.Length; i++)
			{
				// Glows show only for enabled buttons, so disabled buttons lose their glow without
				// a separate fade.
				if (_buttons[i].GetEnabled())
				{
					_sprites_Glow[i].Update();
					_sprites_Glow[i].Draw();
				}
			}

			_assetMap.sprite_PickBonusMovieCover.Draw();
            for (int i = 0; i < _sprites_PickBonusMeter.Length; i++)
			{
                _sprites_PickBonusMeter[i].Update();
                _sprites_PickBonusMeter[i].Draw();
			}

			_celebrations.UpdateAccumulator();
			_creditAccum.Update();

			for (int i = 0; i < _sprites_Fonts.Length; i++)
			{
                _sprites_Fonts[i].Update();
                _sprites_Fonts[i].Draw();
            }

            _sprite_OnClick.Update();
			_sprite_OnClick.Draw();
		}

		public float PlayActivateButtons(float fTime)
		{  
			// All buttons are disabled first, then only as many as the current level's rect row
			// holds are re-enabled and placed.
			for (int i = 0; i < _buttons.Length; i++)
			{
				_buttons[i].SetEnabled(false);
			}

			for (int i = 0; i < _rects_buttonsMid[_iCurrentLevel].Length; i++) 
			{
                var point_Mid = _rects_buttonsMid[_iCurrentLevel][i].Center();

                //Bezel buttons
                _buttons[i].SetMidPosition(point_Mid);
                _buttons[i].SetMORect(_rects_buttons[_iCurrentLevel][i]);
				_buttons[i].SetEnabled(true);

                //Glow
                _sprites_Glow[i].ClearActionsQueue();
                _sprites_Glow[i].SetPhantomTexture(_textures_Glows[_iCurrentLevel][i]);
                _sprites_Glow[i].SetMidPosition(point_Mid);
                _sprites_Glow[i].SetScale(2);
                _sprites_Glow[i].QueueFade(fTime, 0, 1.0f, 150);

				// On level 1, button 1's text and meter use a fixed point from the coords map
				// instead of the button centre; the button and its glow stay at the centre.
				if(_iCurrentLevel == 1 && i == 1)
				{
					point_Mid = _assetMap.Coords.GetMidPoint(13);
				}

				//Fonts
				_sprites_Fonts[i].SetText(string.Empty);
				_sprites_Fonts[i].SetScale(0.2f);
				_sprites_Fonts[i].SetMidPosition(point_Mid);

				//Bonus Meter
                _sprites_PickBonusMeter[i].SetFadeLevel(0);
				_sprites_PickBonusMeter[i].SetMidPosition(point_Mid);
            }
            return 0.0f;
		}

		public float PlayIntro(float fTime)
		{
			//increment the level
			if (_bLevelUp)
			{
				// The level only moves here, after a level-up pick, so the new level's colours,
				// movie and buttons apply from this intro; clearing the flag stops a second intro
				// from advancing again.
				_iCurrentLevel++;
			}
			_bLevelUp = false;

			_assetMap.sprite_PickBonusFeatureBackground.SetColor(_assetMap.colors_PickemBGK[_iCurrentLevel]);
			_assetMap.sprite_PickBonusMovieCover.SetColor(_assetMap.colors_PickemBGK[_iCurrentLevel]);

            _assetMap.sprites_PickMovie[_iCurrentLevel].ClearActionsQueue();

            _assetMap.sprite_PickBonusMovieCover.SetFadeLevel(1);

            _assetMap.sprites_PickMovie[_iCurrentLevel].StartAnimation();
            _assetMap.sample_AL_PF_SlowMo_123.Play();
            _assetMap.sample_AL_PF_Loop1.Loop();
            _assetMap.sample_AL_PF_Loop2.SetFadeOut(250);
			
			// Returns a fixed 2000, while the other set-up steps return 0.
			return 2000.0f;
		}

		public float PlayOutro(float fTime)
		{
            _assetMap.sprites_PickMovie[_iCurrentLevel].nullPointers();

            for (int i = 0; i < _buttons.Length; i++)
			{
				_buttons[i].SetEnabled(false);
			}

			return 0.0f;
		}

		public float PlayPayAndLeave(float fTime)
		{
			return 0.0f;
		}

		//bonus specific
		public float PlayShowPicked(float fTime, int iWinningID)
		{
			float fReturnObj = 3000.0f;
			// The first prize drawn from the level's list goes to the picked button;
			// PlayShowUnpicked draws the rest in button order.
			var ppp_Prize = _prizes[_iCurrentLevel].GetNext();

			_iWinningID = iWinningID;

			_bLevelUp = ppp_Prize.iPrizeType == 0;

			_sprite_Sounds.QueueFadeOutSound(fTime, 250, _assetMap.sample_AL_PF_Loop1, false);
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap.sample_AL_PF_Loop2, true);
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap.sample_AL_PF_Pick1);
			_sprite_Sounds.QueuePlaySound(fTime, (_bLevelUp ? _assetMap.sample_AL_PF_Pick_LevelUp : _assetMap.sample_AL_PF_Pick_Collect));

            _sprites_PickBonusMeter[iWinningID].ClearActionsQueue();
            _sprites_PickBonusMeter[iWinningID].QueueFade(fTime, 0.0f, 1.0f, 0);
            _sprites_PickBonusMeter[iWinningID].QueueStartAnimation(fTime);

			// The win is the value times the total bet, e.g. 5 × 200 = 1000 pennies, sent to both
			// the celebration count-up and the accumulator over 500.
			_celebrations.DoPrePayCountup(ppp_Prize.iPrizeValue * lTotalBetAmount, 500, fTime);

			_creditAccum.Add(ppp_Prize.iPrizeValue * lTotalBetAmount, 500, fTime);

            _sprites_Fonts[_iWinningID].SetText(HydraUtil.GetFormattedNumberStringFromPennies(ppp_Prize.iPrizeValue * lTotalBetAmount, true, lBetPerLine >= 100, false, 0, _bShowAsCash));

            _sprites_Fonts[_iWinningID].QueueColorShift(fTime, _sprites_Fonts[_iWinningID].GetRenderTransform().color, _color_Normal, 0.0f);
            _sprites_Fonts[_iWinningID].QueueFade(fTime, 0.0f, 1.0f, 1);

            // Level-up picks burst in the colour mapped to this level and button; other prizes use
            // the collect particle at index 5.
            _sprite_OnClick.SetParticleSystem(_bLevelUp ? _particles_OnClick[_dictionary_Particle[_iCurrentLevel][iWinningID]] : _particles_OnClick[5]);
            _sprite_OnClick.SetMidPosition(_sprites_PickBonusMeter[_iWinningID].GetMidPosition());
            
            _sprite_OnClick.QueueFade(fTime, 0, 1.0f, 0);
			_sprite_OnClick.QueueStartAnimation(fTime);

			//reset the layers
            _sprites_PickBonusMeter[iWinningID].GetAEComp().SetLayerDisabled(0, _bLevelUp);
            _sprites_PickBonusMeter[iWinningID].GetAEComp().SetLayerDisabled(1, !_bLevelUp);
            _sprites_PickBonusMeter[iWinningID].GetAEComp().SetLayerDisabled(2, !_bLevelUp);

			return fReturnObj;
		}

		public float PlayShowUnpicked(float fTime)
		{
			PhantomPickemPrize ppp_Prize;
			float fReturnObj = 3000.0f;

			// Level 3 reveals all six buttons and every other level the first four; the picked
			// button is skipped.
			for (int i = 0; i < (_iCurrentLevel == 3 ? _sprites_PickBonusMeter.Length : 4); i++)
			{
				if (i != _iWinningID)
				{
					_buttons[i].SetEnabled(false);
					ppp_Prize = _prizes[_iCurrentLevel].GetNext();

                    _sprites_PickBonusMeter[i].GetAEComp().SetLayerDisabled(0, ppp_Prize.iPrizeType == 0);
                    _sprites_PickBonusMeter[i].GetAEComp().SetLayerDisabled(1, !(ppp_Prize.iPrizeType == 0));
                    _sprites_PickBonusMeter[i].GetAEComp().SetLayerDisabled(2, !(ppp_Prize.iPrizeType == 0));
                    _sprites_PickBonusMeter[i].ClearActionsQueue();
                    _sprites_PickBonusMeter[i].SetColor(_color_Dark);
                    // Jumping to the last frame shows the finished meter at once, dimmed, instead
                    // of playing it as the picked meter does.
                    _sprites_PickBonusMeter[i].SetCurrentTile(_sprites_PickBonusMeter[i].GetLastFrameToPlay());
                    _sprites_PickBonusMeter[i].QueueFade(fTime, 0.0f, 1.0f, 0);

                    // Each reveal sound is queued at the same fTime, so they all start together.
                    _sprite_Sounds.QueuePlaySound(fTime, _assetMap.sample_AL_PF_ValueReveal);

                    _sprites_Fonts[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(ppp_Prize.iPrizeValue * lTotalBetAmount, true, lBetPerLine >= 100, false, 0, _bShowAsCash));

                    _sprites_Fonts[i].QueueColorShift(fTime, _sprites_Fonts[i].GetRenderTransform().color, _color_Dark, 0.0f);
                    _sprites_Fonts[i].QueueFade(fTime, 0.0f, 1.0f, 1);
				}
			}

			return fReturnObj;
		}

		public void ResetGFX()
		{
			// Returns the meters to frame 0, hidden and at normal colour, so the next pick starts
			// them fresh.
			for (int i = 0; i < _sprites_PickBonusMeter.Length; i++)
			{
                _sprites_PickBonusMeter[i].ClearActionsQueue();
                _sprites_PickBonusMeter[i].SetColor(_color_Normal);
                _sprites_PickBonusMeter[i].SetCurrentTile(0);
                _sprites_PickBonusMeter[i].SetFadeLevel(0);
			}

			for (int i = 0; i < _sprites_Glow.Length; i++)
			{
                _sprites_Glow[i].ClearActionsQueue();
                _sprites_Glow[i].SetFadeLevel(0);
            }

            for(int i = 0; i < _sprites_Fonts.Length; i++)
			{
                _sprites_Fonts[i].ClearActionsQueue();
                _sprites_Fonts[i].SetFadeLevel(0);
                // The font colour is reset through a queued shift at the current time, which
                // undoes the dark tint of unpicked values.
                _sprites_Fonts[i].QueueColorShift(PhantomUtil.PhantomGetTimeMS(), _sprites_Fonts[i].GetRenderTransform().color, _color_Normal, 0.0f);
            }
			_creditAccum.Reset();
		}

		public bool ShouldPickAgain(int iWinningID)
		{
			// Always false, so each level's round ends after one pick.
			return false;
		}

		public void Update()
		{
			// Only the background advances here; the other sprites are updated inside Draw.
			_assetMap.sprite_PickBonusFeatureBackground.Update();
		}
	}
}
