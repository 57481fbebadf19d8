/*
 * Drives the visuals and sounds of a fifteen-lotus pick bonus, where revealing three lotuses of
 * one jackpot tier (grand, major, minor or mini) ends the round. The constructor builds every
 * sprite up front: fifteen idle lotuses placed by the button-rectangle callback, plus three reveal
 * sprites and three glow sprites per tier. Update and Draw run each frame over all of them.
 * PlayShowPicked reads the prize list, so SetPrizeList must come first, and Update calls into the
 * bonus, so SetPickemBonus must come first. The per-tier reveal counters and the reveal index are
 * the shared state: PlayShowPicked advances them, ShouldPickAgain reads them and sets the won tier
 * that PlayShowUnpicked and PlayOutro use, and PlayPayAndLeave zeroes them for the next round.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuYang
{
	public class FuYangPickEmMideaController : IPickemBonusMediaController
	{
		private FuYangAssetMap _assetMap_FuYang;
		private HydraPickemBonus _pickemBonus;

		public DelegateGetPickemButtonRect dGetPickemButtomRectFunc;
		public DelegateOnFinshPickLevel2 delegateOnFinishPickEm;

		public int _iBonusSubstate = -1;
		/// <summary>
		/// Stays -1 while no tier has three reveals; ShouldPickAgain sets 0 to 3, the same values
		/// as PICKEM_GRAND to PICKEM_MINI, and PlayPayAndLeave puts it back to -1.
		/// </summary>
		public int _iPickEmWon = -1;

		/// <summary>
		/// Indexed by button number 0 to 14, so PlayShowPicked hides the lotus at the picked
		/// button's index.
		/// </summary>
		private List<PhantomSprite> _sprites_Lotus_Idle;
		/// <summary>
		/// Each reveal list holds three sprites, one per possible reveal of that tier; the tier's
		/// count field is the index of the next unused one.
		/// </summary>
		private List<PhantomSprite> _sprites_Lotus_Reveal_Grand;
		private List<PhantomSprite> _sprites_Lotus_Reveal_Major;
		private List<PhantomSprite> _sprites_Lotus_Reveal_Minor;
		private List<PhantomSprite> _sprites_Lotus_Reveal_Mini;
		private PhantomSprite _sprite_PickEm_Grand;
		private PhantomSprite _sprite_PickEm_Major;
		private PhantomSprite _sprite_PickEm_Minor;
		private PhantomSprite _sprite_PickEm_Mini;
		private PhantomSprite _sprite_PickEm_Reveal_Particle;
		private PhantomSprite _sprite_PickEm_InfoText;
		private PhantomSprite _sprite_PickEm_InfoText_Particle;
		/// <summary>
		/// Glow sprite i is moved onto reveal sprite i of the same tier before it is shown.
		/// </summary>
		private PhantomSprite[] _sprites_PickEm_Grand_Glow;
		private PhantomSprite[] _sprites_PickEm_Major_Glow;
		private PhantomSprite[] _sprites_PickEm_Minor_Glow;
		private PhantomSprite[] _sprites_PickEm_Mini_Glow;

		private PhantomSprite _sprite_JackPotWon_Font;

		private PhantomSprite _sprite_DummyTimer;

		/// <summary>
		/// Reveals per tier so far: a count of 2 starts the two-of-a-tier glow, and a count of 3
		/// ends the round in ShouldPickAgain.
		/// </summary>
		private int _iCount_Mini;
		private int _iCount_Minor;
		private int _iCount_Major;
		private int _iCount_Grand;
		/// <summary>
		/// Set once a tier's two-of-a-tier glow has been queued, so later picks don't queue it
		/// again.
		/// </summary>
		private bool _bMatchTwo_Mini;
		private bool _bMatchTwo_Minor;
		private bool _bMatchTwo_Major;
		private bool _bMatchTwo_Grand;

		/// <summary>
		/// Index into _pickemPrizeList.prizes for the next reveal, so the prize order, not the
		/// button clicked, decides which tier appears.
		/// </summary>
		private int _iPickEm_RevealCount;

		private int _iPickEm_RunningID;

		private PhantomPickemPrizeList _pickemPrizeList;

		public delegate PhantomRect DelegateGetPickemButtonRect(int buttonIndex);
		public delegate void DelegateOnFinshPickLevel2(int AmountWon);

		public FuYangPickEmMideaController(FuYangAssetMap assetMap, DelegateGetPickemButtonRect delegateFunc
		                                 , DelegateOnFinshPickLevel2 onPickemcomplete)
		{
			_assetMap_FuYang = assetMap;
			dGetPickemButtomRectFunc = delegateFunc;
			delegateOnFinishPickEm = onPickemcomplete;

			_sprite_PickEm_InfoText_Particle
				= PhantomSpriteFactory.CreateParticleSprite(_assetMap_FuYang.particle_PickEm_InfoText
				                                          , FuYangSlotEnums.point_center, 0f, true, true);
			_sprite_PickEm_InfoText
				= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_BG_PickEmIntroText
				                                                 , FuYangSlotEnums.point_center, 0f);

			_sprites_Lotus_Idle = new List<PhantomSprite>();
			_sprite_PickEm_Reveal_Particle
				= PhantomSpriteFactory.CreateParticleSprite(_assetMap_FuYang.particle_PickEm_LotusOpen
				                                          , FuYangSlotEnums.point_center, 1f, true, true);
			// The idle template gets glow particles on layers 3 and 1 before it is cloned per
			// button, so all fifteen idle sprites carry both glows, animating together with the
			// lotus.
			AnimatingAEComposition lotus_idle = _assetMap_FuYang.aeComp_PickEm_Lotus_Idle.Clone();

			PhantomSprite glow3 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FuYang.particle_PickEm_Idle_Glow1
			                                                              , FuYangSlotEnums.point_center, 1f, true, true);
			lotus_idle.ReplaceLayerWithPhantomSprite(3, glow3, true);

			PhantomSprite glow1 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FuYang.particle_PickEm_Idle_Glow2
			                                                              , FuYangSlotEnums.point_center, 1f, true, true);
			lotus_idle.ReplaceLayerWithPhantomSprite(1, glow1, true);
			lotus_idle.SetAttachedLayersToAnimateSimultaneously(true);

			// The callback is asked for buttons 0 to 14 here, so it must be able to answer for all
			// fifteen while the constructor runs.
			for (int i = 0; i < 15; i++)
			{
				PhantomSprite aeCompInst = PhantomSpriteFactory.CreateAnimatingAECompSprite(lotus_idle.Clone()
				                                                                          , dGetPickemButtomRectFunc(i)
				                                                                          	.Center(), 0f);
				_sprites_Lotus_Idle.Add(aeCompInst);
			}

			_sprite_PickEm_Grand
				= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_Grand
				                                                 , FuYangSlotEnums.point_center, 0f);
			_sprite_PickEm_Major
				= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_Major
				                                                 , FuYangSlotEnums.point_center, 0f);
			_sprite_PickEm_Minor
				= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_Minor
				                                                 , FuYangSlotEnums.point_center, 0f);
			_sprite_PickEm_Mini
				= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_Mini
				                                                 , FuYangSlotEnums.point_center, 0f);

			_sprite_JackPotWon_Font
				= PhantomSpriteFactory.CreateFontSprite(_assetMap_FuYang.font_Jackpot
				                                      , FuYangSlotEnums.point_center, 0f, string.Empty, 1f);

			_sprites_Lotus_Reveal_Grand = new List<PhantomSprite>();
			_sprites_Lotus_Reveal_Major = new List<PhantomSprite>();
			_sprites_Lotus_Reveal_Minor = new List<PhantomSprite>();
			_sprites_Lotus_Reveal_Mini = new List<PhantomSprite>();

			// Each tier uses the shared lotus-open template with its own jackpot sprite on layer 5
			// and the open particle on layer 6. Its three sprites start at the centre point and
			// move onto a button only when revealed.
			AnimatingAEComposition lotus_grand = _assetMap_FuYang.aeComp_PickEm_Lotus_Reveal.Clone();
			lotus_grand.ReplaceLayerWithPhantomSprite(5, _sprite_PickEm_Grand.Clone(), false);
			lotus_grand.ReplaceLayerWithPhantomSprite(6, _sprite_PickEm_Reveal_Particle.Clone(), false);
			lotus_grand.SetAttachedLayersToAnimateSimultaneously(true);

			for (int i = 0; i < 3; i++)
			{
				PhantomSprite aeCompInst
					= PhantomSpriteFactory.CreateAnimatingAECompSprite(lotus_grand.Clone()
					                                                 , FuYangSlotEnums.point_center, 0f);
				_sprites_Lotus_Reveal_Grand.Add(aeCompInst);
			}

			AnimatingAEComposition lotus_major = _assetMap_FuYang.aeComp_PickEm_Lotus_Reveal.Clone();
			lotus_major.ReplaceLayerWithPhantomSprite(5, _sprite_PickEm_Major.Clone(), false);
			lotus_major.ReplaceLayerWithPhantomSprite(6, _sprite_PickEm_Reveal_Particle.Clone(), false);
			lotus_major.SetAttachedLayersToAnimateSimultaneously(true);
			for (int i = 0; i < 3; i++)
			{
				PhantomSprite aeCompInst
					= PhantomSpriteFactory.CreateAnimatingAECompSprite(lotus_major.Clone()
					                                                 , FuYangSlotEnums.point_center, 0f);
				_sprites_Lotus_Reveal_Major.Add(aeCompInst);
			}

			AnimatingAEComposition lotus_minor = _assetMap_FuYang.aeComp_PickEm_Lotus_Reveal.Clone();
			lotus_minor.ReplaceLayerWithPhantomSprite(5, _sprite_PickEm_Minor.Clone(), false);
			lotus_minor.ReplaceLayerWithPhantomSprite(6, _sprite_PickEm_Reveal_Particle.Clone(), false);
			lotus_minor.SetAttachedLayersToAnimateSimultaneously(true);
			for (int i = 0; i < 3; i++)
			{
				PhantomSprite aeCompInst
					= PhantomSpriteFactory.CreateAnimatingAECompSprite(lotus_minor.Clone()
					                                                 , FuYangSlotEnums.point_center, 0f);
				_sprites_Lotus_Reveal_Minor.Add(aeCompInst);
			}

			AnimatingAEComposition lotus_mini = _assetMap_FuYang.aeComp_PickEm_Lotus_Reveal.Clone();
			lotus_mini.ReplaceLayerWithPhantomSprite(5, _sprite_PickEm_Mini.Clone(), false);
			lotus_mini.ReplaceLayerWithPhantomSprite(6, _sprite_PickEm_Reveal_Particle.Clone(), false);
			lotus_mini.SetAttachedLayersToAnimateSimultaneously(true);
			for (int i = 0; i < 3; i++)
			{
				PhantomSprite aeCompInst
					= PhantomSpriteFactory.CreateAnimatingAECompSprite(lotus_mini.Clone()
					                                                 , FuYangSlotEnums.point_center, 0f);
				_sprites_Lotus_Reveal_Mini.Add(aeCompInst);
			}

			// All four glow arrays have length 3, which Update, Draw and DisableGlow depend on,
			// since they use the grand array's length to index the other three.
			_sprites_PickEm_Grand_Glow = new PhantomSprite[3];
			_sprites_PickEm_Major_Glow = new PhantomSprite[3];
			_sprites_PickEm_Minor_Glow = new PhantomSprite[3];
			_sprites_PickEm_Mini_Glow = new PhantomSprite[3];

			for (int i = 0; i < _sprites_PickEm_Grand_Glow.Length; i++)
			{
				_sprites_PickEm_Grand_Glow[i]
					= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_Grand_Glow.Clone()
					                                                 , FuYangSlotEnums.point_center, 0f);
				_sprites_PickEm_Major_Glow[i]
					= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_Major_Glow.Clone()
					                                                 , FuYangSlotEnums.point_center, 0f);
				_sprites_PickEm_Minor_Glow[i]
					= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_Minor_Glow.Clone()
					                                                 , FuYangSlotEnums.point_center, 0f);
				_sprites_PickEm_Mini_Glow[i]
					= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_Mini_Glow.Clone()
					                                                 , FuYangSlotEnums.point_center, 0f);
			}

			_sprite_DummyTimer = new PhantomSprite();
		}

		/// <summary>
		/// Advances every sprite, visible or not, then the bonus logic; _pickemBonus must already
		/// be set, so SetPickemBonus has to run before the first frame.
		/// </summary>
		public void Update()
		{
			_sprite_DummyTimer.Update();

			for (int i = 0; i < _sprites_PickEm_Grand_Glow.Length; i++)
			{
				_sprites_PickEm_Grand_Glow[i].Update();
				_sprites_PickEm_Major_Glow[i].Update();
				_sprites_PickEm_Minor_Glow[i].Update();
				_sprites_PickEm_Mini_Glow[i].Update();
			}

			foreach (PhantomSprite sprite in _sprites_Lotus_Idle)
			{
				sprite.Update();
			}

			foreach (PhantomSprite sprite in _sprites_Lotus_Reveal_Grand)
			{
				sprite.Update();
			}

			foreach (PhantomSprite sprite in _sprites_Lotus_Reveal_Major)
			{
				sprite.Update();
			}

			foreach (PhantomSprite sprite in _sprites_Lotus_Reveal_Minor)
			{
				sprite.Update();
			}

			foreach (PhantomSprite sprite in _sprites_Lotus_Reveal_Mini)
			{
				sprite.Update();
			}

			_pickemBonus.UpdateBonus();

			_sprite_JackPotWon_Font.Update();

			_sprite_PickEm_InfoText.Update();
			_sprite_PickEm_InfoText_Particle.Update();
		}

		/// <summary>
		/// Draws glows first, then idle lotuses, reveal lotuses, the jackpot font and the intro
		/// text. Hidden sprites are kept at fade 0 and still drawn, never removed from the lists.
		/// </summary>
		public void Draw()
		{
			for (int i = 0; i < _sprites_PickEm_Grand_Glow.Length; i++)
			{
				_sprites_PickEm_Grand_Glow[i].Draw();
				_sprites_PickEm_Major_Glow[i].Draw();
				_sprites_PickEm_Minor_Glow[i].Draw();
				_sprites_PickEm_Mini_Glow[i].Draw();
			}

			foreach (PhantomSprite sprite in _sprites_Lotus_Idle)
			{
				sprite.Draw();
			}

			foreach (PhantomSprite sprite in _sprites_Lotus_Reveal_Grand)
			{
				sprite.Draw();
			}

			foreach (PhantomSprite sprite in _sprites_Lotus_Reveal_Major)
			{
				sprite.Draw();
			}

			foreach (PhantomSprite sprite in _sprites_Lotus_Reveal_Minor)
			{
				sprite.Draw();
			}

			foreach (PhantomSprite sprite in _sprites_Lotus_Reveal_Mini)
			{
				sprite.Draw();
			}

			_sprite_JackPotWon_Font.Draw();

			_sprite_PickEm_InfoText.Draw();
			_sprite_PickEm_InfoText_Particle.Draw();
		}

		public void ResetGFX()
		{
		}

		/// <summary>
		/// Times are in milliseconds. For fTime 5000, the idle lotuses fade in from 5000 to 6000
		/// and their animation starts at 6000, while the intro text fades and starts at 5000. Layer
		/// 0 is switched back on because PlayShowUnpicked disables it. Returns 1000.
		/// </summary>
		public float PlayIntro(float fTime)
		{
			float fElapsed = 0f;

			_assetMap_FuYang.sample_FL_PF_Loop.Loop();

			foreach (PhantomSprite sprite in _sprites_Lotus_Idle)
			{
				sprite.QueueFade(fTime, 1f, FuYangSlotEnums.fTime_OneSec);
				sprite.QueueStartAnimation(fTime + FuYangSlotEnums.fTime_OneSec);
				sprite.GetAEComp().SetLayerDisabled(0, false);
			}

			_sprite_PickEm_InfoText.QueueFade(fTime, 1f, 1f);
			_sprite_PickEm_InfoText.QueueStartAnimation(fTime);

			_sprite_PickEm_InfoText_Particle.QueueFade(fTime, 1f, 1f);
			_sprite_PickEm_InfoText_Particle.QueueStartAnimation(fTime);

			fElapsed += FuYangSlotEnums.fTime_OneSec;
			fTime += fElapsed;
			return fElapsed;
		}

		public float PlayActivateButtons(float fTime)
		{
			return 0f;
		}

		/// <summary>
		/// Hides the idle lotus at iWinningID and shows the next reveal sprite of the tier named by
		/// prizes[_iPickEm_RevealCount] at that button's centre, with no scheduling by fTime. For
		/// example, on the second pick at button 7 with prizes[1] of type PICKEM_MAJOR and
		/// _iCount_Major at 0, reveal sprite Major[0] moves to button 7 and starts, _iCount_Major
		/// becomes 1 and the reveal index becomes 2. Returns 1000.
		/// </summary>
		public float PlayShowPicked(float fTime, int iWinningID)
		{
			_iPickEm_RunningID = _pickemPrizeList.prizes[_iPickEm_RevealCount].iPrizeType;

			_sprites_Lotus_Idle[iWinningID].SetFadeLevel(0f);

			_assetMap_FuYang.sample_FX_reveal.Play();

			// A prize type outside 0 to 3 still hides the lotus and advances the reveal index, but
			// adds to no tier count.
			switch (_iPickEm_RunningID)
			{
			case FuYangSlotEnums.PICKEM_GRAND:
				_sprites_Lotus_Reveal_Grand[_iCount_Grand].SetMidPosition(dGetPickemButtomRectFunc(iWinningID)
					.Center());
				_sprites_Lotus_Reveal_Grand[_iCount_Grand].SetFadeLevel(1f);
				_sprites_Lotus_Reveal_Grand[_iCount_Grand].StartAnimation();
				_iCount_Grand++;
				break;
			case FuYangSlotEnums.PICKEM_MAJOR:
				_sprites_Lotus_Reveal_Major[_iCount_Major].SetMidPosition(dGetPickemButtomRectFunc(iWinningID)
					.Center());
				_sprites_Lotus_Reveal_Major[_iCount_Major].SetFadeLevel(1f);
				_sprites_Lotus_Reveal_Major[_iCount_Major].StartAnimation();
				_iCount_Major++;
				break;
			case FuYangSlotEnums.PICKEM_MINOR:
				_sprites_Lotus_Reveal_Minor[_iCount_Minor].SetMidPosition(dGetPickemButtomRectFunc(iWinningID)
					.Center());
				_sprites_Lotus_Reveal_Minor[_iCount_Minor].SetFadeLevel(1f);
				_sprites_Lotus_Reveal_Minor[_iCount_Minor].StartAnimation();
				_iCount_Minor++;
				break;
			case FuYangSlotEnums.PICKEM_MINI:
				_sprites_Lotus_Reveal_Mini[_iCount_Mini].SetMidPosition(dGetPickemButtomRectFunc(iWinningID)
					.Center());
				_sprites_Lotus_Reveal_Mini[_iCount_Mini].SetFadeLevel(1f);
				_sprites_Lotus_Reveal_Mini[_iCount_Mini].StartAnimation();
				_iCount_Mini++;
				break;
			default:
				break;
			}

			float fElapsed = FuYangSlotEnums.fTime_OneSec;
			fTime += fElapsed;
			_iPickEm_RevealCount += 1;
			return fElapsed;
		}

		/// <summary>
		/// Runs once a tier is complete: it clears every glow, including the two-of-a-tier ones,
		/// stops the idle lotuses and disables their layer 0. It then lights all three glows of the
		/// won tier, plays the match sound and returns 2000.
		/// </summary>
		public float PlayShowUnpicked(float fTime)
		{
			DisableGlow();

			foreach (PhantomSprite sprite in _sprites_Lotus_Idle)
			{
				sprite.StopAnimation();
				sprite.GetAEComp().SetLayerDisabled(0, true);
			}

			PlayWinningAnticipation();

			_assetMap_FuYang.sample_FL_PF_Match3.Play();

			return FuYangSlotEnums.fTime_TwoSec;
		}

		/// <summary>
		/// Passes _iPickEmWon, the tier index 0 to 3 set by ShouldPickAgain, to the finish
		/// callback. The wait it returns is the length of the alarm bell that ShouldPickAgain
		/// queued.
		/// </summary>
		public float PlayOutro(float fTime)
		{
			delegateOnFinishPickEm(_iPickEmWon);

			return _assetMap_FuYang.sample_Set3_AlarmBell.GetAssetDuration();
		}

		/// <summary>
		/// Hides every lotus, glow and the intro text, then resets counters, flags, won tier and
		/// reveal index so the same instance can run another round. Reveal sprites stay where they
		/// were last placed until the next reveal moves them. Returns 0.
		/// </summary>
		public float PlayPayAndLeave(float fTime)
		{
			DisableGlow();

			foreach (PhantomSprite sprite in _sprites_Lotus_Idle)
			{
				sprite.SetFadeLevel(0f);
			}

			foreach (PhantomSprite sprite in _sprites_Lotus_Reveal_Grand)
			{
				sprite.SetFadeLevel(0f);
			}

			foreach (PhantomSprite sprite in _sprites_Lotus_Reveal_Major)
			{
				sprite.SetFadeLevel(0f);
			}

			foreach (PhantomSprite sprite in _sprites_Lotus_Reveal_Minor)
			{
				sprite.SetFadeLevel(0f);
			}

			foreach (PhantomSprite sprite in _sprites_Lotus_Reveal_Mini)
			{
				sprite.SetFadeLevel(0f);
			}

			_sprite_PickEm_InfoText.SetFadeLevel(0f);

			_iCount_Grand = 0;
			_iCount_Major = 0;
			_iCount_Minor = 0;
			_iCount_Mini = 0;
			_bMatchTwo_Grand = false;
			_bMatchTwo_Major = false;
			_bMatchTwo_Minor = false;
			_bMatchTwo_Mini = false;
			_iPickEmWon = -1;
			_iPickEm_RunningID = 0;
			_iPickEm_RevealCount = 0;

			return 0f;
		}

		public void DeInit()
		{
		}

		/// <summary>
		/// Call after each pick. It first queues any two-of-a-tier glow, then checks grand, major,
		/// minor and mini in that order. On the first tier with three reveals it records that tier,
		/// queues the alarm bell one second from now on idle sprite 0 and returns false to stop
		/// picking. Otherwise it returns true.
		/// </summary>
		public bool ShouldPickAgain(int iWinningID)
		{
			ShouldPlayAnticipation();

			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (_iCount_Grand == 3)
			{
				_iPickEmWon = 0;
				_sprites_Lotus_Idle[0].QueuePlaySound(fTime + FuYangSlotEnums.fTime_OneSec
				                                    , _assetMap_FuYang.sample_Set3_AlarmBell);
				return false;
			}

			if (_iCount_Major == 3)
			{
				_iPickEmWon = 1;
				_sprites_Lotus_Idle[0].QueuePlaySound(fTime + FuYangSlotEnums.fTime_OneSec
				                                    , _assetMap_FuYang.sample_Set3_AlarmBell);
				return false;
			}

			if (_iCount_Minor == 3)
			{
				_iPickEmWon = 2;
				_sprites_Lotus_Idle[0].QueuePlaySound(fTime + FuYangSlotEnums.fTime_OneSec
				                                    , _assetMap_FuYang.sample_Set3_AlarmBell);
				return false;
			}

			if (_iCount_Mini == 3)
			{
				_iPickEmWon = 3;
				_sprites_Lotus_Idle[0].QueuePlaySound(fTime + FuYangSlotEnums.fTime_OneSec
				                                    , _assetMap_FuYang.sample_Set3_AlarmBell);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Handles at most one tier per call through the else-if chain, with grand checked first.
		/// Glows 0 and 1 take the positions of reveals 0 and 1, fade in over 500 ms from now, then
		/// animate. For example, at time 20000 the glows fade from 20000 to 20500 and start at
		/// 20500.
		/// </summary>
		private void ShouldPlayAnticipation()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			if (_iCount_Grand == 2 && _bMatchTwo_Grand == false)
			{
				_bMatchTwo_Grand = true;
				for (int i = 0; i < 2; i++)
				{
					_sprites_PickEm_Grand_Glow[i].SetMidPosition(_sprites_Lotus_Reveal_Grand[i].GetMidPosition());
					_sprites_PickEm_Grand_Glow[i]
						.QueueFade(fTime, 1f, FuYangSlotEnums.fTime_HlafSec);
					_sprites_PickEm_Grand_Glow[i]
						.QueueStartAnimation(fTime + FuYangSlotEnums.fTime_HlafSec);
				}
			}
			else if (_iCount_Major == 2 && _bMatchTwo_Major == false)
			{
				_bMatchTwo_Major = true;
				for (int i = 0; i < 2; i++)
				{
					_sprites_PickEm_Major_Glow[i].SetMidPosition(_sprites_Lotus_Reveal_Major[i].GetMidPosition());
					_sprites_PickEm_Major_Glow[i]
						.QueueFade(fTime, 1f, FuYangSlotEnums.fTime_HlafSec);
					_sprites_PickEm_Major_Glow[i]
						.QueueStartAnimation(fTime + FuYangSlotEnums.fTime_HlafSec);
				}
			}
			else if (_iCount_Minor == 2 && _bMatchTwo_Minor == false)
			{
				_bMatchTwo_Minor = true;
				for (int i = 0; i < 2; i++)
				{
					_sprites_PickEm_Minor_Glow[i].SetMidPosition(_sprites_Lotus_Reveal_Minor[i].GetMidPosition());
					_sprites_PickEm_Minor_Glow[i]
						.QueueFade(fTime, 1f, FuYangSlotEnums.fTime_HlafSec);
					_sprites_PickEm_Minor_Glow[i]
						.QueueStartAnimation(fTime + FuYangSlotEnums.fTime_HlafSec);
				}
			}
			else if (_iCount_Mini == 2 && _bMatchTwo_Mini == false)
			{
				_bMatchTwo_Mini = true;
				for (int i = 0; i < 2; i++)
				{
					_sprites_PickEm_Mini_Glow[i].SetMidPosition(_sprites_Lotus_Reveal_Mini[i].GetMidPosition());
					_sprites_PickEm_Mini_Glow[i]
						.QueueFade(fTime, 1f, FuYangSlotEnums.fTime_HlafSec);
					_sprites_PickEm_Mini_Glow[i]
						.QueueStartAnimation(fTime + FuYangSlotEnums.fTime_HlafSec);
				}
			}
		}

		/// <summary>
		/// Lights all three glows of the tier in _iPickEmWon at once, at full fade. With
		/// _iPickEmWon still -1, the default case shows nothing.
		/// </summary>
		private void PlayWinningAnticipation()
		{
			switch (_iPickEmWon)
			{
			case FuYangSlotEnums.PICKEM_GRAND:
				for (int i = 0; i < 3; i++)
				{
					_sprites_PickEm_Grand_Glow[i].SetMidPosition(_sprites_Lotus_Reveal_Grand[i].GetMidPosition());
					_sprites_PickEm_Grand_Glow[i].SetFadeLevel(1f);
					_sprites_PickEm_Grand_Glow[i].StartAnimation();
				}
				break;
			case FuYangSlotEnums.PICKEM_MAJOR:
				for (int i = 0; i < 3; i++)
				{
					_sprites_PickEm_Major_Glow[i].SetMidPosition(_sprites_Lotus_Reveal_Major[i].GetMidPosition());
					_sprites_PickEm_Major_Glow[i].SetFadeLevel(1f);
					_sprites_PickEm_Major_Glow[i].StartAnimation();
				}
				break;
			case FuYangSlotEnums.PICKEM_MINOR:
				for (int i = 0; i < 3; i++)
				{
					_sprites_PickEm_Minor_Glow[i].SetMidPosition(_sprites_Lotus_Reveal_Minor[i].GetMidPosition());
					_sprites_PickEm_Minor_Glow[i].SetFadeLevel(1f);
					_sprites_PickEm_Minor_Glow[i].StartAnimation();
				}
				break;
			case FuYangSlotEnums.PICKEM_MINI:
				for (int i = 0; i < 3; i++)
				{
					_sprites_PickEm_Mini_Glow[i].SetMidPosition(_sprites_Lotus_Reveal_Mini[i].GetMidPosition());
					_sprites_PickEm_Mini_Glow[i].SetFadeLevel(1f);
					_sprites_PickEm_Mini_Glow[i].StartAnimation();
				}
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Must be set before PlayShowPicked, which indexes its prizes by the running reveal count.
		/// </summary>
		public void SetPrizeList(PhantomPickemPrizeList pickemPrizeList)
		{
			_pickemPrizeList = pickemPrizeList;
		}

		public void SetPickemBonus(HydraPickemBonus pickemBonus)
		{
			_pickemBonus = pickemBonus;
		}

		/// <summary>
		/// Sets all twelve glow sprites to fade 0, using the grand array's length for all four
		/// arrays.
		/// </summary>
		private void DisableGlow()
		{
			for (int i = 0; i < _sprites_PickEm_Grand_Glow.Length; i++)
			{
				_sprites_PickEm_Grand_Glow[i].SetFadeLevel(0f);
				_sprites_PickEm_Major_Glow[i].SetFadeLevel(0f);
				_sprites_PickEm_Minor_Glow[i].SetFadeLevel(0f);
				_sprites_PickEm_Mini_Glow[i].SetFadeLevel(0f);
			}
		}
	}
}
