using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class MichaelJacksonIconBlackOrWhiteEqualizerBonus : MichaelJacksonIconBlackOrWhiteBonus
	{
		public delegate void DelegateExpandReelSets();

		private const int SUBSTATE_INTRO = 100;

		private const int SUBSTATE_EXPAND_REEL_SET = 101;

		private const int SUBSTATE_EQ_ANIMATION = 102;

		private const int SUBSTATE_REVEAL_MOVING_EQUALIZER = 103;

		private const int SUBSTATE_REVEAL_PARTICLES = 104;

		private const int SUBSTATE_CHANGE_SYMBOLS_TO_WILD = 105;

		private PhantomSprite _sprite_TransInTrail;

		private PhantomSprite _sprite_WildLandBurst;

		private PhantomSprite _sprite_TrailBurst;

		private PhantomSprite _sprite_WhiteFlash;

		private PhantomSprite _sprite_MiddleEndlessParticle;

		private PhantomSprite _sprite_SoundHandler;

		private MichaelJacksonIconBlackOrWhiteAssetMap _assetMap_Game;

		private PhantomPoint _point_MiddleWildMidPosition;

		private MichaelJacksonIconBlackOrWhiteReelSet _reelSet_Current;

		private bool _bBonusInProgress;

		private float _fStartingYValue;

		private float _midTrailYValue;

		private List<PhantomSprite> _sprites_TopEqualizer;

		private List<PhantomSprite> _sprites_BotEqualizer;

		private List<PhantomRect> _rects_TopEqualizerClipRects;

		private List<PhantomRect> _rects_BotEqualizerClipRects;

		private float[] _floats_TopEqualizerMaxValue;

		private float[] _floats_BotEqualizerMaxValue;

		private float _fMinYValueForTopEqualizerRect;

		private float _fMaxHValueForTopEqualizerRect;

		private float _fMaxYValueForTopEqualizerRect;

		private float _fMinYValueForBottomEqualizerRect;

		private bool _bDoingEqualizerAnimation;

		private bool _bDoingEqualizerReveal;

		private bool _bEqualizerExpanding;

		private bool _bDoingEqualizerRevealExpansionComplete;

		private bool _bDoingLastEqualizerAnimation;

		private List<float> _floats_EqualizerAnimationTimings;

		private float _fCurrentAnimationTime;

		private float _fPreviousTime;

		private float _fNextAnimationChangeTime;

		private float _fPreviousAnimationTime;

		private bool _bSwitchedToNextTimeIndex;

		private int _iCurrentTimeIndex;

		private Dictionary<int, int[]> _dict_NumberOfWildsToAdd;

		private Dictionary<int, PhantomSprite> _dict_RevealTopTextureSprites;

		private Dictionary<int, PhantomSprite> _dict_RevealBotTextureSprites;

		private Dictionary<int, PhantomRect> _dict_RevealTopRect;

		private Dictionary<int, PhantomRect> _dict_RevealBotRect;

		private Dictionary<int, float> _dict_RevealTopMaxValue;

		private Dictionary<int, float> _dict_RevealBotMaxValue;

		private List<PhantomSprite> _sprites_RevealParticles;

		private List<int> _ints_RowIdsThatUsePinkRevealParticle;

		public DelegateExpandReelSets expandReelSet;

		public List<SlotSymbolPosition> WildLocations { get; set; }

		public MichaelJacksonIconBlackOrWhiteEqualizerBonus(MichaelJacksonIconBlackOrWhiteAssetMap assetMap_game, MichaelJacksonIconBlackOrWhiteReelSet reelSet, PhantomSprite whiteSprite)
		{
			_reelSet_Current = reelSet;
			_assetMap_Game = assetMap_game;
			_sprite_WhiteFlash = whiteSprite;
			bonusEnterFuncs.Add(100, EnterEqualizerIntroSubstate);
			bonusEnterFuncs.Add(101, EnterEqualizerExpandReelSetSubstate);
			bonusEnterFuncs.Add(102, EnterEqualizerAnimationSubstate);
			bonusEnterFuncs.Add(103, EnterEqualizerRevealMovingEqualizerSubstate);
			bonusEnterFuncs.Add(104, EnterEqualizerRevealParticlesSubstate);
			bonusEnterFuncs.Add(105, EnterEqualizerChangeSymbolsToWildSubstate);
			bonusUpdateFuncs.Add(100, UpdateEqualizerIntroSubstate);
			bonusUpdateFuncs.Add(101, UpdateEqualizerExpandReelSetSubstate);
			bonusUpdateFuncs.Add(102, UpdateEqualizerAnimationSubstate);
			bonusUpdateFuncs.Add(103, UpdateEqualizerRevealMovingEqualizerSubstate);
			bonusUpdateFuncs.Add(104, UpdateEqualizerRevealParticlesSubstate);
			bonusUpdateFuncs.Add(105, UpdateEqualizerChangeSymbolsToWildSubstate);
			_sprite_SoundHandler = new PhantomSprite();
			_dict_NumberOfWildsToAdd = new Dictionary<int, int[]>();
			_dict_NumberOfWildsToAdd.Add(0, new int[5]);
			_dict_NumberOfWildsToAdd.Add(1, new int[5]);
			_dict_RevealTopTextureSprites = new Dictionary<int, PhantomSprite>();
			_dict_RevealBotTextureSprites = new Dictionary<int, PhantomSprite>();
			_dict_RevealTopRect = new Dictionary<int, PhantomRect>();
			_dict_RevealBotRect = new Dictionary<int, PhantomRect>();
			_dict_RevealTopMaxValue = new Dictionary<int, float>();
			_dict_RevealBotMaxValue = new Dictionary<int, float>();
			_sprites_RevealParticles = new List<PhantomSprite>();
			_ints_RowIdsThatUsePinkRevealParticle = new List<int>();
			_ints_RowIdsThatUsePinkRevealParticle.Add(3);
			_ints_RowIdsThatUsePinkRevealParticle.Add(4);
			_point_MiddleWildMidPosition = _reelSet_Current.GetSymbolMidPosition(2, 5);
			_sprites_TopEqualizer = new List<PhantomSprite>();
			_sprites_BotEqualizer = new List<PhantomSprite>();
			_rects_TopEqualizerClipRects = new List<PhantomRect>();
			_floats_TopEqualizerMaxValue = new float[5];
			_rects_BotEqualizerClipRects = new List<PhantomRect>();
			_floats_BotEqualizerMaxValue = new float[5];
			_floats_EqualizerAnimationTimings = new List<float>();
			_floats_EqualizerAnimationTimings.Add(0f);
			_floats_EqualizerAnimationTimings.Add(233f);
			_floats_EqualizerAnimationTimings.Add(450f);
			_floats_EqualizerAnimationTimings.Add(683f);
			_floats_EqualizerAnimationTimings.Add(900f);
			_floats_EqualizerAnimationTimings.Add(1133f);
			_floats_EqualizerAnimationTimings.Add(1350f);
			_floats_EqualizerAnimationTimings.Add(1566f);
			_floats_EqualizerAnimationTimings.Add(1766f);
			_floats_EqualizerAnimationTimings.Add(2000f);
			_floats_EqualizerAnimationTimings.Add(2216f);
			_floats_EqualizerAnimationTimings.Add(2450f);
			_floats_EqualizerAnimationTimings.Add(2650f);
			_floats_EqualizerAnimationTimings.Add(2850f);
		}

		public void AttachExtendReelSet(DelegateExpandReelSets delegateMethod)
		{
			expandReelSet = delegateMethod;
		}

		public override void InitBonus()
		{
			base.InitBonus();
			_bBonusInProgress = true;
			_bSwitchedToNextTimeIndex = true;
			_iCurrentTimeIndex = 0;
			_fCurrentAnimationTime = 0f;
			_fPreviousTime = 0f;
			_bDoingEqualizerRevealExpansionComplete = false;
			float fMinY = _point_MiddleWildMidPosition.y - 0.100000001f;
			float fMaxY = _point_MiddleWildMidPosition.y + 0.100000001f;
			_fStartingYValue = UnityEngine.Random.Range(fMinY, fMaxY);
			if (_fStartingYValue >= _point_MiddleWildMidPosition.y)
			{
				_midTrailYValue = UnityEngine.Random.Range(fMinY, _point_MiddleWildMidPosition.y);
			}
			else
			{
				_midTrailYValue = UnityEngine.Random.Range(_point_MiddleWildMidPosition.y, fMaxY);
			}
			PhantomPoint midPoint = _assetMap_Game.Coords.GetMidPoint(2);
			_sprite_TransInTrail = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Trans_In_Trail, new PhantomPoint(0f, _fStartingYValue), 1f, false, true);
			_sprite_WildLandBurst = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Trans_In_Symbol.Clone(), _point_MiddleWildMidPosition, 1f, true, true);
			_sprite_TrailBurst = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Burst.Clone(), _point_MiddleWildMidPosition, 1f, true, true);
			_sprite_MiddleEndlessParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_EQ, midPoint, 1f, true, true);
			for (int i = 0; i <= 1; i++)
			{
				for (int j = 0; j < 5; j++)
				{
					_dict_NumberOfWildsToAdd[i][j] = 0;
				}
			}
			foreach (SlotSymbolPosition wildLocation in WildLocations)
			{
				int reel = wildLocation.reel;
				int row = wildLocation.row;
				int key;
				if (row < 4)
				{
					key = 0;
				}
				else
				{
					key = 1;
				}
				_dict_NumberOfWildsToAdd[key][reel]++;
			}
			SetupEqualizerSpritesAndClipRects();
			SwitchToSubstate(100);
		}

		private void SetupEqualizerSpritesAndClipRects()
		{
			for (int i = 0; i < 5; i++)
			{
				PhantomRect rect = _assetMap_Game.Coords.GetRect(MichaelJacksonIconBlackOrWhiteSlotEnums.COORD_LIST_BG_WILD_EQ_TOP_MAX[i]);
				PhantomRect rect2 = _assetMap_Game.Coords.GetRect(MichaelJacksonIconBlackOrWhiteSlotEnums.COORD_LIST_BG_WILD_EQ_BOT_MAX[i]);
				if (i == 0)
				{
					_fMinYValueForTopEqualizerRect = rect.y;
					_fMaxYValueForTopEqualizerRect = _assetMap_Game.Coords.GetRect(111).y;
					_fMaxHValueForTopEqualizerRect = _fMaxYValueForTopEqualizerRect - _fMinYValueForTopEqualizerRect;
					_fMinYValueForBottomEqualizerRect = _assetMap_Game.Coords.GetRect(101).y + _assetMap_Game.Coords.GetRect(101).h;
				}
				_sprites_TopEqualizer.Add(PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_EqualizerTop, rect.Center(), 1f));
				_sprites_BotEqualizer.Add(PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_EqualizerBot, rect2.Center(), 1f));
				if (_dict_NumberOfWildsToAdd[0][i] > 0)
				{
					PhantomSprite value = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_EqualizerTop, rect.Center(), 1f);
					_dict_RevealTopTextureSprites[i] = value;
					PhantomRect revealRect = GetRevealRect(true, i, _dict_NumberOfWildsToAdd[0][i]);
					_dict_RevealTopMaxValue[i] = _fMaxYValueForTopEqualizerRect - revealRect.y;
					revealRect.y = _fMaxYValueForTopEqualizerRect;
					revealRect.h = 0f;
					_dict_RevealTopRect[i] = revealRect;
				}
				if (_dict_NumberOfWildsToAdd[1][i] > 0)
				{
					PhantomSprite phantomSprite = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_EqualizerTop, rect2.Center(), 1f);
					phantomSprite.SetVerticalFlip(true);
					_dict_RevealBotTextureSprites[i] = phantomSprite;
					PhantomRect revealRect2 = GetRevealRect(false, i, _dict_NumberOfWildsToAdd[1][i]);
					_dict_RevealBotMaxValue[i] = revealRect2.y + revealRect2.h - _fMinYValueForBottomEqualizerRect;
					revealRect2.y = _fMinYValueForBottomEqualizerRect;
					revealRect2.h = 0f;
					_dict_RevealBotRect[i] = revealRect2;
				}
				rect.y = _fMaxYValueForTopEqualizerRect;
				rect.h = 0f;
				rect2.h = 0f;
				_rects_TopEqualizerClipRects.Add(rect);
				_rects_BotEqualizerClipRects.Add(rect2);
			}
		}

		private void EnterEqualizerIntroSubstate(float fTime)
		{
			float fIntroDelay = 750f;
			fTime += fIntroDelay;
			PhantomPoint xYPoint = new PhantomPoint(0.25f, _midTrailYValue);
			_sprite_WildLandBurst.QueueStartAnimation(fTime);
			_sprite_TransInTrail.QueueStartAnimation(fTime);
			_sprite_TransInTrail.QueueSkewedParabola(fTime, _sprite_TransInTrail.GetMidPosition(), xYPoint, 0.05f, 500f);
			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._sample_MJ3_WildFeature_TransIn);
			float fTransInSoundLength = _assetMap_Game._sample_MJ3_WildFeature_TransIn.GetSampleLength();
			HydraTime.StartTimer(fIntroDelay + fTransInSoundLength, false, -1, StartBangup);
			fTime += 500f;
			_sprite_TransInTrail.QueueSkewedParabola(fTime, xYPoint, _point_MiddleWildMidPosition, -0.05f, 500f);
			fTime += 1000f;
			_sprite_TrailBurst.QueueStartAnimation(fTime);
			_sprite_TransInTrail.QueueStopAnimation(fTime);
			float fFlashDelay = 500f;
			fTime += fFlashDelay;
			float fFlashDuration = 100f;
			_sprite_WhiteFlash.QueueFade(fTime, 0f, 1f, fFlashDuration);
			fTime += fFlashDuration;
			_sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
		}

		private void StartBangup()
		{
			_assetMap_Game._sample_MJ3_WildFeature_Loop.Loop(100f);
			_assetMap_Game._sample_MJ3_WildFeature_Reveal.Play();
			_assetMap_Game._samples_BaseEqualizerBangups[0].Loop(0f);
		}

		private void UpdateEqualizerIntroSubstate()
		{
			if (_sprite_BonusDummyTimer.ActionsComplete())
			{
				SwitchToSubstate(101);
			}
		}

		private void EnterEqualizerExpandReelSetSubstate(float fTime)
		{
			expandReelSet();
			_sprite_MiddleEndlessParticle.QueueStartAnimation(fTime);
			float fFlashDuration = 100f;
			fTime += fFlashDuration;
			_sprite_WhiteFlash.QueueFade(fTime, 1f, 0f, fFlashDuration);
			float fHoldDuration = 1000f;
			fTime += fHoldDuration;
			_sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
		}

		private void UpdateEqualizerExpandReelSetSubstate()
		{
			if (_sprite_BonusDummyTimer.ActionsComplete())
			{
				SwitchToSubstate(102);
			}
		}

		private void EnterEqualizerAnimationSubstate(float fTime)
		{
			_bDoingEqualizerAnimation = true;
		}

		private void UpdateEqualizerAnimationSubstate()
		{
			if (!_bDoingEqualizerAnimation)
			{
				SwitchToSubstate(103);
			}
		}

		private void EnterEqualizerRevealMovingEqualizerSubstate(float fTime)
		{
			_bDoingEqualizerReveal = true;
			_fCurrentAnimationTime = 0f;
			_fPreviousTime = 0f;
			_bSwitchedToNextTimeIndex = true;
			_bDoingLastEqualizerAnimation = false;
		}

		private void UpdateEqualizerRevealMovingEqualizerSubstate()
		{
			if (!_bDoingEqualizerReveal)
			{
				SwitchToSubstate(104);
			}
		}

		private void EnterEqualizerRevealParticlesSubstate(float fTime)
		{
			float fRevealDelay = 750f;
			fTime += 500f;
			foreach (SlotSymbolPosition wildLocation in WildLocations)
			{
				int reel = wildLocation.reel;
				int row = wildLocation.row;
				if (_ints_RowIdsThatUsePinkRevealParticle.Contains(row))
				{
					PhantomSprite phantomSprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_EQ_Pink_Reveal.Clone(), _reelSet_Current.GetSymbolMidPosition(reel, row), 1f, true, true);
					_sprites_RevealParticles.Add(phantomSprite);
					phantomSprite.QueueStartAnimation(fTime);
				}
				else
				{
					PhantomSprite phantomSprite2 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_EQ_Red_Reveal.Clone(), _reelSet_Current.GetSymbolMidPosition(reel, row), 1f, true, true);
					_sprites_RevealParticles.Add(phantomSprite2);
					phantomSprite2.QueueStartAnimation(fTime);
				}
			}
			fTime += fRevealDelay;
			foreach (int key in _dict_RevealTopTextureSprites.Keys)
			{
				_dict_RevealTopTextureSprites[key].QueueFade(fTime, 1f, 0f, 250f);
			}
			foreach (int key2 in _dict_RevealBotTextureSprites.Keys)
			{
				_dict_RevealBotTextureSprites[key2].QueueFade(fTime, 1f, 0f, 250f);
			}
			_sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
		}

		private void UpdateEqualizerRevealParticlesSubstate()
		{
			if (_sprite_BonusDummyTimer.ActionsComplete())
			{
				SwitchToSubstate(105);
			}
		}

		private void EnterEqualizerChangeSymbolsToWildSubstate(float fTime)
		{
			_sprite_MiddleEndlessParticle.StopAnimation();
			foreach (SlotSymbolPosition wildLocation in WildLocations)
			{
				_reelSet_Current.SetSymbolType(wildLocation.reel, wildLocation.row, 14);
			}
			fTime += 2000f;
			_sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
		}

		private void UpdateEqualizerChangeSymbolsToWildSubstate()
		{
			if (_sprite_BonusDummyTimer.ActionsComplete())
			{
				for (int i = 0; i < _sprites_RevealParticles.Count; i++)
				{
					_sprites_RevealParticles[i].nullPointers();
					_sprites_RevealParticles[i] = null;
				}
				_sprites_RevealParticles.Clear();
				_sprite_TransInTrail.nullPointers();
				_sprite_TransInTrail = null;
				_sprite_WildLandBurst.nullPointers();
				_sprite_WildLandBurst = null;
				_sprite_TrailBurst.nullPointers();
				_sprite_TrailBurst = null;
				_sprite_MiddleEndlessParticle.nullPointers();
				_sprite_MiddleEndlessParticle = null;
				for (int j = 0; j < 5; j++)
				{
					_sprites_TopEqualizer[j].nullPointers();
					_sprites_TopEqualizer[j] = null;
					_sprites_BotEqualizer[j].nullPointers();
					_sprites_BotEqualizer[j] = null;
				}
				_dict_RevealTopTextureSprites.Clear();
				_dict_RevealBotTextureSprites.Clear();
				_dict_RevealTopRect.Clear();
				_dict_RevealBotRect.Clear();
				_dict_RevealTopMaxValue.Clear();
				_dict_RevealBotMaxValue.Clear();
				_sprites_TopEqualizer.Clear();
				_sprites_BotEqualizer.Clear();
				_rects_TopEqualizerClipRects.Clear();
				_rects_BotEqualizerClipRects.Clear();
				_bBonusInProgress = false;
				GC.Collect();
				SwitchToSubstate(-1);
			}
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			_sprite_SoundHandler.Update();
			if (_bBonusInProgress)
			{
				_sprite_WildLandBurst.Update();
				_sprite_TransInTrail.Update();
				_sprite_TrailBurst.Update();
				_sprite_WhiteFlash.Update();
				_sprite_MiddleEndlessParticle.Update();
				for (int i = 0; i < 5; i++)
				{
					_sprites_TopEqualizer[i].Update();
					_sprites_BotEqualizer[i].Update();
				}
			}
			foreach (int key in _dict_RevealTopTextureSprites.Keys)
			{
				_dict_RevealTopTextureSprites[key].Update();
			}
			foreach (int key2 in _dict_RevealBotTextureSprites.Keys)
			{
				_dict_RevealBotTextureSprites[key2].Update();
			}
			foreach (PhantomSprite sprites_RevealParticle in _sprites_RevealParticles)
			{
				sprites_RevealParticle.Update();
			}
		}

		public void Draw()
		{
			if (_bBonusInProgress)
			{
				_sprite_WildLandBurst.Draw();
				_sprite_TransInTrail.Draw();
				_sprite_TrailBurst.Draw();
				_sprite_WhiteFlash.Draw();
				if (_bDoingEqualizerAnimation)
				{
					float currentTime = PhantomUtil.PhantomGetTimeMS();
					float howMuchToAdjustClipRects = GetHowMuchToAdjustClipRects(currentTime, false);
					for (int i = 0; i < 5; i++)
					{
						_rects_TopEqualizerClipRects[i] = AdjustClipRects(howMuchToAdjustClipRects, i, _rects_TopEqualizerClipRects[i], _floats_TopEqualizerMaxValue[i], true, false);
						DrawUtils.SetClipRect(_rects_TopEqualizerClipRects[i]);
						_sprites_TopEqualizer[i].Draw();
						DrawUtils.UnSetClipRect();
						_rects_BotEqualizerClipRects[i] = AdjustClipRects(howMuchToAdjustClipRects, i, _rects_BotEqualizerClipRects[i], _floats_BotEqualizerMaxValue[i], false, false);
						DrawUtils.SetClipRect(_rects_BotEqualizerClipRects[i]);
						_sprites_BotEqualizer[i].Draw();
						DrawUtils.UnSetClipRect();
					}
					if (_bSwitchedToNextTimeIndex)
					{
						_bEqualizerExpanding = !_bEqualizerExpanding;
						_bSwitchedToNextTimeIndex = false;
						if (_iCurrentTimeIndex + 1 < _floats_EqualizerAnimationTimings.Count)
						{
							_fNextAnimationChangeTime = _floats_EqualizerAnimationTimings[_iCurrentTimeIndex + 1];
							_iCurrentTimeIndex++;
						}
						else if (!_bDoingLastEqualizerAnimation)
						{
							_fNextAnimationChangeTime += 200f;
							_bDoingLastEqualizerAnimation = true;
						}
						else
						{
							_bDoingEqualizerAnimation = false;
							_bDoingLastEqualizerAnimation = false;
						}
					}
					_fPreviousTime = currentTime;
				}
				else if (_bDoingEqualizerReveal)
				{
					float currentTime2 = PhantomUtil.PhantomGetTimeMS();
					float howMuchToAdjustClipRects2 = GetHowMuchToAdjustClipRects(currentTime2, true);
					foreach (int key in _dict_RevealTopTextureSprites.Keys)
					{
						_dict_RevealTopRect[key] = AdjustClipRects(howMuchToAdjustClipRects2, key, _dict_RevealTopRect[key], _dict_RevealTopMaxValue[key], true, true);
						DrawUtils.SetClipRect(_dict_RevealTopRect[key]);
						_dict_RevealTopTextureSprites[key].Draw();
						DrawUtils.UnSetClipRect();
					}
					foreach (int key2 in _dict_RevealBotTextureSprites.Keys)
					{
						_dict_RevealBotRect[key2] = AdjustClipRects(howMuchToAdjustClipRects2, key2, _dict_RevealBotRect[key2], _dict_RevealBotMaxValue[key2], false, true);
						DrawUtils.SetClipRect(_dict_RevealBotRect[key2]);
						_dict_RevealBotTextureSprites[key2].Draw();
						DrawUtils.UnSetClipRect();
					}
					if (_bSwitchedToNextTimeIndex)
					{
						_bEqualizerExpanding = !_bEqualizerExpanding;
						_bSwitchedToNextTimeIndex = false;
						if (!_bDoingLastEqualizerAnimation)
						{
							_fNextAnimationChangeTime = 500f;
							_bDoingLastEqualizerAnimation = true;
						}
						else
						{
							_bDoingEqualizerReveal = false;
							_bDoingLastEqualizerAnimation = false;
							_bDoingEqualizerRevealExpansionComplete = true;
						}
					}
					_fPreviousTime = currentTime2;
				}
				else if (_bDoingEqualizerRevealExpansionComplete)
				{
					foreach (int key3 in _dict_RevealTopTextureSprites.Keys)
					{
						DrawUtils.SetClipRect(_dict_RevealTopRect[key3]);
						_dict_RevealTopTextureSprites[key3].Draw();
						DrawUtils.UnSetClipRect();
					}
					foreach (int key4 in _dict_RevealBotTextureSprites.Keys)
					{
						DrawUtils.SetClipRect(_dict_RevealBotRect[key4]);
						_dict_RevealBotTextureSprites[key4].Draw();
						DrawUtils.UnSetClipRect();
					}
				}
				_sprite_MiddleEndlessParticle.Draw();
				foreach (PhantomSprite sprites_RevealParticle in _sprites_RevealParticles)
				{
					sprites_RevealParticle.Draw();
				}
			}
		}

		private PhantomRect AdjustClipRects(float percentTimeChange, int iReelID, PhantomRect currentRect, float maxHValue, bool bAdjustingTopRects, bool bDoingReveal)
		{
			float fYShiftFactor;
			if (bAdjustingTopRects)
			{
				fYShiftFactor = 1f;
			}
			else
			{
				fYShiftFactor = 0f;
			}
			if (_bSwitchedToNextTimeIndex)
			{
				float fHeightChange;
				if (_bEqualizerExpanding)
				{
					fHeightChange = maxHValue - currentRect.h;
					currentRect.y -= fHeightChange * fYShiftFactor;
					currentRect.h += fHeightChange;
					if (!bDoingReveal)
					{
						SetNewMaxHValue(0f, iReelID, bAdjustingTopRects);
					}
				}
				else
				{
					fHeightChange = currentRect.h;
					currentRect.y += fHeightChange * fYShiftFactor;
					currentRect.h -= fHeightChange;
					if (!bDoingReveal)
					{
						SetNewMaxHValue(UnityEngine.Random.Range(0.05f, _fMaxHValueForTopEqualizerRect), iReelID, bAdjustingTopRects);
					}
				}
			}
			else
			{
				float fHeightChange;
				if (_bEqualizerExpanding)
				{
					fHeightChange = (maxHValue - currentRect.h) * percentTimeChange;
					currentRect.y -= fHeightChange * fYShiftFactor;
					currentRect.h += fHeightChange;
				}
				else
				{
					fHeightChange = currentRect.h * percentTimeChange;
					currentRect.y += fHeightChange * fYShiftFactor;
					currentRect.h -= fHeightChange;
				}
			}
			return currentRect;
		}

		private void SetNewMaxHValue(float newValue, int iReelID, bool adjustingTopRects)
		{
			if (adjustingTopRects)
			{
				_floats_TopEqualizerMaxValue[iReelID] = newValue;
			}
			else
			{
				_floats_BotEqualizerMaxValue[iReelID] = newValue;
			}
		}

		private float GetHowMuchToAdjustClipRects(float currentTime, bool bDoingReveal)
		{
			float result = 0f;
			if (_fCurrentAnimationTime == 0f && _bSwitchedToNextTimeIndex)
			{
				_bEqualizerExpanding = false;
			}
			else
			{
				float fElapsed = currentTime - _fPreviousTime;
				_fPreviousAnimationTime = _fCurrentAnimationTime;
				_fCurrentAnimationTime += fElapsed;
				if (_fCurrentAnimationTime >= _fNextAnimationChangeTime)
				{
					_bSwitchedToNextTimeIndex = true;
				}
				else
				{
					result = fElapsed / (_fNextAnimationChangeTime - _fPreviousAnimationTime);
				}
			}
			return result;
		}

		private PhantomRect GetRevealRect(bool isTopRect, int iReelID, int numOfWilds)
		{
			PhantomRect result;
			if (numOfWilds == 1)
			{
				if (isTopRect)
				{
					result = _assetMap_Game.Coords.GetRect(MichaelJacksonIconBlackOrWhiteSlotEnums.COORD_LIST_BG_WILD_EQ_TOP_REVEAL_ONE[iReelID]);
				}
				else
				{
					result = _assetMap_Game.Coords.GetRect(MichaelJacksonIconBlackOrWhiteSlotEnums.COORD_LIST_BG_WILD_EQ_BOT_REVEAL_ONE[iReelID]);
				}
			}
			else if (numOfWilds == 2)
			{
				if (isTopRect)
				{
					result = _assetMap_Game.Coords.GetRect(MichaelJacksonIconBlackOrWhiteSlotEnums.COORD_LIST_BG_WILD_EQ_TOP_REVEAL_TWO[iReelID]);
				}
				else
				{
					result = _assetMap_Game.Coords.GetRect(MichaelJacksonIconBlackOrWhiteSlotEnums.COORD_LIST_BG_WILD_EQ_BOT_REVEAL_TWO[iReelID]);
				}
			}
			else if (isTopRect)
			{
				result = _assetMap_Game.Coords.GetRect(MichaelJacksonIconBlackOrWhiteSlotEnums.COORD_LIST_BG_WILD_EQ_TOP_MAX[iReelID]);
			}
			else
			{
				result = _assetMap_Game.Coords.GetRect(MichaelJacksonIconBlackOrWhiteSlotEnums.COORD_LIST_BG_WILD_EQ_BOT_MAX[iReelID]);
			}
			return result;
		}
	}
}
