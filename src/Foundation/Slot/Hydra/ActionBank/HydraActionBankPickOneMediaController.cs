/*
 * Drives the visuals and sounds of a three-box pick-one bonus. The constructor builds every sprite
 * up front. The caller then sequences SetSessionInfo, PlayIntro, PlayActivateButtons,
 * PlayShowPicked and PlayShowUnpicked, each of which queues timed fades and animations from a
 * given start time and returns a duration, while Update and Draw run every frame. Prize types come
 * from a shared prize list consumed in order, first for the chosen box and then for the other
 * boxes in index order, and a credit prize is the delegate's per-box multiplier times the total
 * bet. ResetGFX clears the win, the tally and the click flags between sessions.
 */
using RENNOTIA.Foundation.Slot;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ActionBank;

public class HydraActionBankPickOneMediaController : IPickemBonusMediaController

{



	private const float _PICKONE_CREDIT_FONT_SCALE = 0.7f;

	private delegate_GetActionBankCreditReward _delegate_GetActionBankCreditRewardFunc;

	private HydraActionBankAssetMap _assetMap_ActionBank;

	private PhantomPickemPrizeList _prizes_Pickem;

	private CreditAccumulator _creditAccumulator_Tally;

	private PhantomSprite _sprite_PickDarken;

	private PhantomSprite _sprite_PickIntro;

	private PhantomSprite _sprite_PickOverlay;

	private PhantomSprite _sprite_PickOverlayIdle;

	private PhantomSprite _sprite_PickBoxIdle;

	private PhantomSprite[] _sprites_ColorButton;

	private PhantomSprite[] _sprites_GreyButton;

	private PhantomSprite _sprite_PickedButton;

	private PhantomSprite _sprite_TallyText;

	private PhantomSprite _sprite_SoundController;

	private bool[] _bButtonClicks;

	private long _lBetPerLine;

	private long _lTotalBetAmount;

	private PhantomPoint _point_ScreenCenter;

	private long _lWinningAmount;

	/// <summary>
	/// Coordinate ids of the three boxes; index i here is the same box index used by the button
	/// arrays, the click flags and the reward delegate.
	/// </summary>
	private int[] _ButtonCoords = new int[]
	{
		HydraActionBankSlotEnums.COORDS_Pick_Box01,
		HydraActionBankSlotEnums.COORDS_Pick_Box02,
		HydraActionBankSlotEnums.COORDS_Pick_Box03
	};



	/// <summary>
	/// Becomes nonzero only when PlayShowPicked reveals a credit prize (type 3); other prize types
	/// leave it unchanged, which is 0 after ResetGFX.
	/// </summary>
	public long lWinningAmount => _lWinningAmount;



	public HydraActionBankPickOneMediaController(HydraActionBankAssetMap assetMap_ActionBank, delegate_GetActionBankCreditReward delegate_Func, PhantomPoint point_Center)
	{
		_assetMap_ActionBank = assetMap_ActionBank;
		_delegate_GetActionBankCreditRewardFunc = delegate_Func;
		_point_ScreenCenter = point_Center;
		_sprite_PickDarken = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ActionBank.aeComp_PICK_Darken, _point_ScreenCenter);
		_sprite_PickIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ActionBank.aeComp_PICK_Intro, _point_ScreenCenter);
		_sprite_PickOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ActionBank.aeComp_PICK_Overlay, _point_ScreenCenter);
		_sprite_PickOverlayIdle = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ActionBank.aeComp_PICK_Overlay_Idle, _point_ScreenCenter);
		// The idle particle is held in no field: it is mounted into a layer of the idle overlay
		// comp and set to animate together with it, so it is reached only through that comp.
		PhantomSprite orphanSprite_ParticleIdle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ActionBank.particle_Pick_Box_Idle.Clone(), _point_ScreenCenter);
		_sprite_PickOverlayIdle.GetAEComp().ReplaceLayerWithPhantomSprite(HydraActionBankSlotEnums.LAYERS_PICK_Overlay_Idle__ATTACH_00, orphanSprite_ParticleIdle);
		_sprite_PickOverlayIdle.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
		_sprite_PickBoxIdle = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ActionBank.aeComp_PICK_Box_Idle, _point_ScreenCenter);
		_sprite_PickedButton = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ActionBank.aeComp_PICK_Box_Reveal_Picked, _point_ScreenCenter);
		// The tally font sprite is sized to the width of the first box and mounted in the
		// picked-box comp's tally layer, so the count-up travels with the picked box wherever
		// PlaySelectedButtonAnimation moves it.
		_sprite_TallyText = PhantomSpriteFactory.CreateFontSprite(_assetMap_ActionBank.font_ABTally, _point_ScreenCenter, 0f, string.Empty, _assetMap_ActionBank.Coords.GetRect(_ButtonCoords[0]).w);
		_sprite_TallyText.SetScale(_PICKONE_CREDIT_FONT_SCALE);
		_sprite_PickedButton.GetAEComp().ReplaceLayerWithPhantomSprite(HydraActionBankSlotEnums.LAYERS_PICK_Box_Reveal_Picked__ATTACH_Pick_Credit_Tally, _sprite_TallyText);
		PhantomSprite orphanSprite_ParticlePickBox = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ActionBank.particle_Pick_Box_Reveal_Picked.Clone(), _point_ScreenCenter);
		_sprite_PickedButton.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
		_sprite_PickedButton.GetAEComp().ReplaceLayerWithPhantomSprite(HydraActionBankSlotEnums.LAYERS_PICK_Box_Reveal_Picked__ATTACH_00, orphanSprite_ParticlePickBox);
		// The accumulator writes its running credit value into the tally sprite's text.
		_creditAccumulator_Tally = new CreditAccumulator(_sprite_TallyText);
		_creditAccumulator_Tally.bAbbreviateMoneyString = true;
		_sprites_ColorButton = new PhantomSprite[3];
		_sprites_GreyButton = new PhantomSprite[3];
		// PlayShowUnpicked enables different layers on each grey box, so each index gets its own
		// colour and grey sprite from a separate Clone() call, placed at that box's midpoint.
		for (int index = 0; index < 3; index++)
		{
			PhantomPoint phantomPoint = assetMap_ActionBank.Coords.GetMidPoint(_ButtonCoords[index]);
			_sprites_ColorButton[index] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ActionBank.aeComp_PICK_Box_Reveal_Colour.Clone(), phantomPoint);
			_sprites_GreyButton[index] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ActionBank.aeComp_PICK_Box_Reveal_Grey.Clone(), phantomPoint);
		}
		// A bare sprite used only to queue sounds on the same timeline as the visuals; Update runs
		// it, but Draw never draws it.
		_sprite_SoundController = new PhantomSprite();
		_bButtonClicks = new bool[3];
	}



	/// <summary>
	/// Must be called before PlayShowPicked, which calls GetNext on the prize list and would fail
	/// on the field's default null; the bet per line also feeds the tally update and the grey
	/// credit text formatting.
	/// </summary>
	public void SetSessionInfo(long lTotalAmount, long lBetPerLine, PhantomPickemPrizeList prizes_PickOne)
	{
		_lTotalBetAmount = lTotalAmount;
		_lBetPerLine = lBetPerLine;
		_prizes_Pickem = prizes_PickOne;
	}



	/// <summary>
	/// Grey boxes fade only for unpicked indices, since only those were faded in by
	/// PlayShowUnpicked; the tally text fades only when a credit was won, since only then was it
	/// faded in.
	/// </summary>
	public void FadeOutPickOneScreen(float fDuration)
	{
		float fTimeMS = PhantomUtil.PhantomGetTimeMS();
		_sprite_PickedButton.QueueFade(fTimeMS, 1f, 0f, fDuration);
		for (int i = 0; i < 3; i++)
		{
			if (!_bButtonClicks[i])
			{
				_sprites_GreyButton[i].QueueFade(fTimeMS, 1f, 0f, fDuration);
			}
		}
		_sprite_PickOverlayIdle.QueueFade(fTimeMS, 1f, 0f, fDuration);
		_sprite_PickDarken.QueueFade(fTimeMS, 1f, 0f, fDuration);
		if (_lWinningAmount > 0)
		{
			_sprite_TallyText.QueueFade(fTimeMS, 1f, 0f, fDuration);
		}
	}



	public void Update()
	{
		_sprite_PickDarken.Update();
		_sprite_PickIntro.Update();
		_sprite_PickOverlay.Update();
		_sprite_PickBoxIdle.Update();
		for (int i = 0; i < 3; i++)
		{
			_sprites_ColorButton[i].Update();
			_sprites_GreyButton[i].Update();
		}
		// Runs before the tally sprite's own Update, because the accumulator sets that sprite's
		// text.
		_creditAccumulator_Tally.Update(SlotMachineDenominations.PENNY, _bPennySmallBet: false, _lBetPerLine);
		_sprite_TallyText.Update();
		_sprite_PickedButton.Update();
		_sprite_PickOverlayIdle.Update();
		_sprite_SoundController.Update();
	}



	/// <summary>
	/// Draw order sets the stacking: darken at the bottom, then intro, overlay, idle boxes and the
	/// per-box sprites, with the picked box and idle overlay on top. The tally text and idle
	/// particle are not drawn here; they live inside layers of the picked and idle-overlay comps.
	/// </summary>
	public void Draw()
	{
		_sprite_PickDarken.Draw();
		_sprite_PickIntro.Draw();
		_sprite_PickOverlay.Draw();
		_sprite_PickBoxIdle.Draw();
		for (int i = 0; i < 3; i++)
		{
			_sprites_ColorButton[i].Draw();
			_sprites_GreyButton[i].Draw();
		}
		_sprite_PickedButton.Draw();
		_sprite_PickOverlayIdle.Draw();
	}



	/// <summary>
	/// Clears only per-session state; queued fades and layer toggles on the sprites stay as they
	/// are, and SetSessionInfo supplies the next prize list.
	/// </summary>
	public void ResetGFX()
	{
		_lWinningAmount = 0L;
		_creditAccumulator_Tally.Reset();
		for (int i = 0; i < 3; i++)
		{
			_bButtonClicks[i] = false;
		}
	}



	/// <summary>
	/// The darken layer fades in across the full intro length, the intro fades in and starts, and
	/// the intro length is returned so the caller can schedule the next step after it.
	/// </summary>
	public float PlayIntro(float fTime)
	{
		float animationDuration = _sprite_PickIntro.GetAEComp().GetAnimationDuration();
		_sprite_PickDarken.QueueFade(fTime, 0f, 1f, animationDuration);
		_sprite_PickIntro.QueueFade(fTime, 0f, 1f);
		_sprite_PickIntro.QueueStartAnimation(fTime);
		return animationDuration;
	}



	/// <summary>
	/// Starts the looping bonus sound and swaps the intro for the idle overlay and idle boxes;
	/// PlayPayAndLeave later fades this loop out.
	/// </summary>
	public float PlayActivateButtons(float fTime)
	{
		_sprite_SoundController.QueuePlaySound(fTime, _assetMap_ActionBank.sample_ABTB7_AB_Loop, true);
		_sprite_PickIntro.QueueFade(fTime, 1f, 0f);
		_sprite_PickIntro.QueueStopAnimation(fTime);
		_sprite_PickOverlayIdle.QueueFade(fTime, 0f, 1f);
		_sprite_PickOverlayIdle.QueueStartAnimation(fTime);
		_sprite_PickBoxIdle.QueueFade(fTime, 0f, 1f);
		_sprite_PickBoxIdle.QueueStartAnimation(fTime);
		return 10f;
	}



	/// <summary>
	/// Consumes the first prize in the list for the chosen box. Example: box 1 holds a credit
	/// prize, the delegate returns 5 and the total bet is 200, so the win is 1000; the tally fades
	/// in at fTime+1000 and counts up over 1000, and the method returns 2000+700 = 2700. Any other
	/// prize type returns 2000.
	/// </summary>
	public float PlayShowPicked(float fTime, int iWinningID)
	{
		PhantomPickemPrize nextPrize = _prizes_Pickem.GetNext();
		float fDurationMS = 2000f;
		_bButtonClicks[iWinningID] = true;
		_sprite_PickOverlayIdle.QueueStopAnimation(fTime);
		_sprite_PickBoxIdle.QueueFade(fTime, 1f, 0f);
		// The two unchosen boxes show their coloured sprite until PlayShowUnpicked swaps it for
		// the grey reveal.
		for (int i = 0; i < 3; i++)
		{
			if (i != iWinningID)
			{
				_sprites_ColorButton[i].QueueFade(fTime, 0f, 1f);
			}
		}
		_assetMap_ActionBank.sample_ABTB7_AB_PickTouch.Play();
		PlaySelectedButtonAnimation(fTime, iWinningID, nextPrize.iPrizeType);
		// Type 3 is ACTION_BANK_CREDIT.
		if (nextPrize.iPrizeType == 3)
		{
			_lWinningAmount = _delegate_GetActionBankCreditRewardFunc(iWinningID) * _lTotalBetAmount;
			_sprite_TallyText.QueueFade(fTime + 1000f, 0f, 1f);
			_creditAccumulator_Tally.Add(_lWinningAmount, 1000f, fTime + 1000f);
			_sprite_SoundController.QueuePlaySound(fTime + 1000f, _assetMap_ActionBank.sample_ABTB7_AB_CreditWinFixed);
			fDurationMS += 700f;
		}
		return fDurationMS;
	}



	/// <summary>
	/// Must follow PlayShowPicked. It skips the clicked box and draws the next prizes for the
	/// remaining boxes in index order. The grey layers are listed in feature-id order: jackpot 2,
	/// free games 3, hot zone 1, credit 4.
	/// </summary>
	public float PlayShowUnpicked(float fTime)
	{
		int[] iGreyLayerIDs = new int[4] { 2, 3, 1, 4 };
		for (int i = 0; i < 3; i++)
		{
			if (_bButtonClicks[i])
			{
				continue;
			}
			PhantomPickemPrize nextPrize = _prizes_Pickem.GetNext();
			_sprites_ColorButton[i].QueueFade(fTime, 1f, 0f);
			for (int j = 0; j < iGreyLayerIDs.Length; j++)
			{
				int iLayerID = iGreyLayerIDs[j];
				// Example: prize type 2 leaves layer iGreyLayerIDs[2] = 1 enabled and disables
				// layers 2, 3 and 4.
				if (j == nextPrize.iPrizeType)
				{
					_sprites_GreyButton[i].GetAEComp().SetLayerDisabled(iLayerID, false);
				}
				else
				{
					_sprites_GreyButton[i].GetAEComp().SetLayerDisabled(iLayerID, true);
				}
			}
			if (nextPrize.iPrizeType == 3)
			{
				// A credit box gets a new grey font sprite holding the formatted amount, sized to
				// that box's width and mounted in tally layer 5. Other types disable that layer,
				// since ResetGFX does not undo a layer enabled in an earlier session.
				long lCreditPrize = _delegate_GetActionBankCreditRewardFunc(i) * _lTotalBetAmount;
				PhantomSprite phantomSprite = PhantomSpriteFactory.CreateFontSprite(_assetMap_ActionBank.font_ABTallyGrey, _point_ScreenCenter, 1f, string.Empty, _assetMap_ActionBank.Coords.GetRect(_ButtonCoords[i]).w);
				phantomSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lCreditPrize, b_CommaSeparateThousands: true, _lBetPerLine >= 100, b_UseCreditAbbreviatedNames: false, 1, b_AbbreviateMoneyString: true));
				phantomSprite.SetScale(_PICKONE_CREDIT_FONT_SCALE);
				_sprites_GreyButton[i].GetAEComp().ReplaceLayerWithPhantomSprite(HydraActionBankSlotEnums.LAYERS_PICK_Box_Reveal_Grey__ATTACH_Pick_Credit_Tally, phantomSprite);
				_sprites_GreyButton[i].GetAEComp().SetLayerDisabled(HydraActionBankSlotEnums.LAYERS_PICK_Box_Reveal_Grey__ATTACH_Pick_Credit_Tally, false);
			}
			else
			{
				_sprites_GreyButton[i].GetAEComp().SetLayerDisabled(HydraActionBankSlotEnums.LAYERS_PICK_Box_Reveal_Grey__ATTACH_Pick_Credit_Tally, true);
			}
			_sprites_GreyButton[i].QueueFade(fTime, 0f, 1f);
		}
		return 2000f;
	}



	public float PlayOutro(float fTime)
	{
		return 0f;
	}



	public float PlayPayAndLeave(float fTime)
	{
		// Fades out, over 500, the loop that PlayActivateButtons started.
		_sprite_SoundController.QueueFadeOutSound(fTime, 500f, _assetMap_ActionBank.sample_ABTB7_AB_Loop, b_AssumePlaying: false);
		return 0f;
	}



	public void DeInit()
	{
	}



	/// <summary>
	/// Always false, so one pick ends the selection.
	/// </summary>
	public bool ShouldPickAgain(int iWinningID)
	{
		return false;
	}



	/// <summary>
	/// Enables only the picked-box layer that matches the prize type; the layers are listed in
	/// feature-id order: jackpot 9, free games 10, hot zone 8, credit 11. The single shared picked
	/// sprite is then moved to the chosen box's midpoint and faded in.
	/// </summary>
	private void PlaySelectedButtonAnimation(float fTime, int iWinningId, int iFeatureType)
	{
		int[] iPickedLayerIDs = new int[4] { 9, 10, 8, 11 };
		for (int i = 0; i < iPickedLayerIDs.Length; i++)
		{
			int layerIndex = 0;
			if (i == iFeatureType)
			{
				layerIndex = iPickedLayerIDs[i];
				_sprite_PickedButton.GetAEComp().SetLayerDisabled(layerIndex, false);
			}
			else
			{
				layerIndex = iPickedLayerIDs[i];
				_sprite_PickedButton.GetAEComp().SetLayerDisabled(layerIndex, true);
			}
		}
		_sprite_PickedButton.SetMidPosition(_assetMap_ActionBank.Coords.GetMidPoint(_ButtonCoords[iWinningId]));
		_sprite_PickedButton.QueueFade(fTime, 0f, 1f);
		_sprite_PickedButton.QueueStartAnimation(fTime);
	}



	/// <summary>
	/// Given a box index, returns the multiplier that PlayShowPicked and PlayShowUnpicked multiply
	/// by the total bet to get that box's credit prize.
	/// </summary>
	public delegate int delegate_GetActionBankCreditReward(int iPickIdx);
}
