/*
 * Runs the graphics and sound of a three-crate pick bonus, in which meerkats come out of the
 * chosen crate and walk to a tree branch. ResetGFX builds every sprite and turns on Update and
 * Draw. Each Play method queues fades, animations, moves and sounds from a start time fTime and
 * returns how long its step lasts, so the caller can schedule the next one. The steps run in this
 * order: PlayIntro, PlayActivateButtons, PlayShowPicked, PlayOutro and PlayPayAndLeave.
 * PlayShowPicked stores the picked crate index and its centre point, and PlayOutro and
 * PlayPayAndLeave depend on both. DeInit turns the flag off and releases every reference.
 */
using System;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using RENNOTIA.Asset.PhantomEngine;
using RENNOTIA.Asset.PhantomEngine.AffectorFunctions;
using RENNOTIA.Asset.PhantomEngine.AffectorFunctions.MovementCurves;
using RENNOTIA.Asset.Platform.Audio;
using RENNOTIA.Asset.Platform.Graphics;
using RENNOTIA.Foundation.Model;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	[Il2CppSetOption(Option.NullChecks, false),
	 Il2CppSetOption(Option.ArrayBoundsChecks, false),
	 Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public partial class LuckyMeerkatsFeaturePickACrate : IPickemBonusMediaController
	{
		/// <summary>
		/// Fixed at three crates. The fontCoords table in ResetGFX has exactly three entries, and
		/// the buttonCoords array passed to the constructor must hold at least three.
		/// </summary>
		private const int NUM_BUTTONS = 3;
		private const float WALK_SPEED = 0.2f;

		/// <summary>
		/// Stays -1 until PlayShowPicked runs. PlayOutro uses it as an array index, so
		/// PlayShowPicked must come first.
		/// </summary>
		private int _iPickedCrate = -1;
		private int[] _iButtonCoordEnums;
		private int _iNumOfMeerkats;
		private float _fScreenTransitionDuration;

		private bool _bIsBonusEnabled;

		/// <summary>
		/// Set in PlayShowPicked to the centre of the picked crate. PlayOutro measures each
		/// meerkat's walk distance from its x.
		/// </summary>
		private PhantomPoint _point_BoxCenter;

		private PhantomSprite _sprite_Background;
		private PhantomSprite _sprite_InfoText;
		private PhantomSprite _sprite_InfoTextFont;

		/// <summary>
		/// This sprite is updated but never drawn. It only acts as a clock, so that sounds queued
		/// on it play at their scheduled times.
		/// </summary>
		private PhantomSprite _sprite_SoundTimer;

		private PhantomSprite[] _sprites_CrateIntro;
		private PhantomSprite[] _sprites_CrateWait;
		private PhantomSprite[] _sprites_CrateSelect;
		private PhantomSprite[] _sprites_CrateFont;

		private PhantomSprite[] _sprites_MeerkatJumpOutBox;
		private PhantomSprite[] _sprites_MeerkatWalk;
		private PhantomSprite[] _sprites_MeerkatJumpInBranch;
		private PhantomSprite _sprite_TreeMask;

		private PhantomPickemPrizeList _pickem_PrizeList;

		private LuckyMeerkatsAssetMap _assetMap;

		/// <summary>
		/// Called once, from PlayPayAndLeave, with the transition start time, the transition
		/// duration and true.
		/// </summary>
		private System.Action<float, float, bool> _delegate_ScreenTransition;

		// In order to control sound variation, we need to prepare a queue based on random numbers without repeatition
		private RandomWithoutRepeat rworPopSample;

		/// <summary>
		/// Only stores the arguments and creates the sound timer. ResetGFX must run before Update,
		/// Draw or any Play method, because the sprite fields are null until then.
		/// </summary>
		public LuckyMeerkatsFeaturePickACrate(LuckyMeerkatsAssetMap assetmap, int[] buttonCoords, PhantomPickemPrizeList prizeList,
		                                      int numMeerkats, float transitionDuration, System.Action<float, float, bool> transitionMethod)
		{
			// GetNextPopSample uses each index this returns to read samples_Pop, so that array
			// must cover every index the generator can return.
			rworPopSample = new RandomWithoutRepeat(0, 16);

			_assetMap = assetmap;
			_iButtonCoordEnums = buttonCoords;
			_iNumOfMeerkats = numMeerkats;
			_pickem_PrizeList = prizeList;
			_fScreenTransitionDuration = transitionDuration;
			_delegate_ScreenTransition = transitionMethod;

			_sprite_SoundTimer = new PhantomSprite();
		}
		
		/// <summary>
		/// Each call uses up the next index from the generator, so each meerkat in PlayOutro gets
		/// the next pop sound in its sequence.
		/// </summary>
		private PhantomSample GetNextPopSample()
		{
			return _assetMap.samples_Pop[rworPopSample.GetNextIndex()];
		}

		public void Update()
		{
			// Before ResetGFX and after DeInit the sprite fields are null, and this early return
			// keeps Update from touching them.
			if (!_bIsBonusEnabled)
			{
				return;
			}
			// The sound timer is updated here so its queued sounds fire, even though Draw never
			// shows it.
			_sprite_SoundTimer.Update();
			_sprite_Background.Update();
			_sprite_InfoText.Update();
			_sprite_InfoTextFont.Update();
			_sprite_TreeMask.Update();
			for (int i = 0; i < NUM_BUTTONS; i++)
			{
				_sprites_CrateIntro[i].Update();
				_sprites_CrateWait[i].Update();
				_sprites_CrateSelect[i].Update();
				_sprites_CrateFont[i].Update();
			}
			for (int j = 0; j < _iNumOfMeerkats; j++)
			{
				_sprites_MeerkatJumpOutBox[j].Update();
				_sprites_MeerkatWalk[j].Update();
				_sprites_MeerkatJumpInBranch[j].Update();
			}
		}

		public void Draw()
		{
			if (!_bIsBonusEnabled)
			{
				return;
			}
			// The draw order sets the layers from back to front: background, crates, meerkats,
			// crate numbers, tree mask, then the info text and its number on top.
			_sprite_Background.Draw();
			for (int i = 0; i < NUM_BUTTONS; i++)
			{
				_sprites_CrateIntro[i].Draw();
				_sprites_CrateWait[i].Draw();
				_sprites_CrateSelect[i].Draw();
			}
			for (int j = 0; j < _iNumOfMeerkats; j++)
			{
				_sprites_MeerkatJumpOutBox[j].Draw();
				_sprites_MeerkatWalk[j].Draw();
				_sprites_MeerkatJumpInBranch[j].Draw();
			}
			for (int k = 0; k < NUM_BUTTONS; k++)
			{
				_sprites_CrateFont[k].Draw();
			}
			// The tree mask is drawn after the meerkat sprites, so it is layered over them.
			_sprite_TreeMask.Draw();
			_sprite_InfoText.Draw();
			_sprite_InfoTextFont.Draw();
		}

        public void ResetGFX()
        {
            _bIsBonusEnabled = true;
			// Each sprite is given its own Clone() of a composition instead of the entry held in
			// the asset map.
			_sprite_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.pAEComp_PickACrate[0].Clone(), _assetMap.Coords.GetMidPoint(Coord.OVERLAY_COORDS_BONUS_PICK_BACKGROUND), 0.0f);
			_sprite_InfoText = PhantomSpriteFactory.CreateTextureSprite(_assetMap.pTexture_PickACrate, _assetMap.Coords.GetMidPoint(Coord.OVERLAY_COORDS_BONUS_PICK_CLICK_ON_CRATE), 0.0f);
			_sprite_InfoTextFont = PhantomSpriteFactory.CreateFontSprite(_assetMap.pFont_Crate_InfoText, _assetMap.Coords.GetMidPoint(Coord.OVERLAY_COORDS_BONUS_PICK_AWARD_TEXT), 0.0f, string.Empty, _assetMap.Coords.GetRect(Coord.OVERLAY_COORDS_BONUS_PICK_AWARD_TEXT).w);
			_sprite_TreeMask = PhantomSpriteFactory.CreateTextureSprite(_assetMap.pTexture_TreeMask, _assetMap.Coords.GetMidPoint(Coord.OVERLAY_COORDS_MASK), 0.0f);
			_sprites_CrateIntro = new PhantomSprite[NUM_BUTTONS];
			_sprites_CrateWait = new PhantomSprite[NUM_BUTTONS];
			_sprites_CrateSelect = new PhantomSprite[NUM_BUTTONS];
			_sprites_CrateFont = new PhantomSprite[NUM_BUTTONS];
			// The meerkat arrays are sized by the count given to the constructor. With zero
			// meerkats, every meerkat loop does nothing.
			_sprites_MeerkatJumpOutBox = new PhantomSprite[_iNumOfMeerkats];
			_sprites_MeerkatWalk = new PhantomSprite[_iNumOfMeerkats];
			_sprites_MeerkatJumpInBranch = new PhantomSprite[_iNumOfMeerkats];
			// One number position per crate, matched to the crates by index i.
			int[] fontCoords = new int[]
			{
				Coord.OVERLAY_COORDS_BONUS_PICK_FONT_ONE,
				Coord.OVERLAY_COORDS_BONUS_PICK_FONT_TWO,
				Coord.OVERLAY_COORDS_BONUS_PICK_FONT_THREE
			};
			for (int i = 0; i < NUM_BUTTONS; i++)
			{
				// The intro, wait and select sprites of a crate all sit at the same midpoint.
				// Switching fades between them therefore looks like one crate changing state.
				PhantomPoint midPoint = _assetMap.Coords.GetMidPoint(_iButtonCoordEnums[i]);
				_sprites_CrateIntro[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.pAEComp_PickACrate[1].Clone(), midPoint, 0.0f);
				_sprites_CrateWait[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.pAEComp_PickACrate[2].Clone(), midPoint, 0.0f);
				_sprites_CrateSelect[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.pAEComp_PickACrate[3].Clone(), midPoint, 0.0f);
				_sprites_CrateFont[i] = PhantomSpriteFactory.CreateFontSprite(_assetMap.pFont_Crate_Grey, _assetMap.Coords.GetMidPoint(fontCoords[i]), 0.0f, string.Empty, _assetMap.Coords.GetRect(fontCoords[i]).w);
			}
			for (int j = 0; j < _iNumOfMeerkats; j++)
			{
				// Every meerkat starts at the shared box centre. PlayShowPicked later moves them
				// onto the picked crate.
				PhantomPoint midPoint2 = _assetMap.Coords.GetMidPoint(Coord.OVERLAY_COORDS_BONUS_PICK_BOX_CENTER);
				_sprites_MeerkatJumpOutBox[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.pAEComp_LuckyMeerkats[_assetMap.Anim.MEERKAT_JUMP_OUT_OF_BOX].Clone(), midPoint2, 0.0f);
				_sprites_MeerkatWalk[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.pAEComp_LuckyMeerkats[_assetMap.Anim.MEERKAT_WALKING].Clone(), midPoint2, 0.0f);
				_sprites_MeerkatJumpInBranch[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.pAEComp_LuckyMeerkats[_assetMap.Anim.MEERKAT_JUMP_ON_BRANCH].Clone(), midPoint2, 0.0f);
			}
		}

		public float PlayIntro(float fTime)
		{
			// The background starts at fTime. The crates start 333.33 ms later, each with an
			// offset added on top of the one before it.
			_sprite_Background.SetFadeLevel(1f);
			_sprite_Background.QueueStartAnimation(fTime);
			_assetMap.sample_BonusAnim.Play();
			fTime += 333.33334f;
			float staggerStep = 50f;
			for (int i = 0; i < NUM_BUTTONS; i++)
			{
				// The offset grows by i*50 on each pass. For i = 0, 1 and 2 the crates start
				// 333.33, 383.33 and 483.33 ms after the original fTime. Each one fades in over
				// 100 ms and plays pop-up sample i.
				fTime += i * staggerStep;
				_sprites_CrateIntro[i].QueueFade(fTime, 0.0f, 1.0f, 100.0f);
				_sprites_CrateIntro[i].QueueStartAnimation(fTime);
				_sprite_SoundTimer.QueuePlaySound(fTime, _assetMap.samples_CratePopUps[i]);
			}
			// Returns the larger of two values: the background animation length, or the crate
			// intro length plus (3 - 1) * 50 = 100 ms.
			return Mathf.Max(_sprite_Background.GetAEComp().GetAnimationDuration(), _sprites_CrateIntro[0].GetAEComp().GetAnimationDuration() + (float)(NUM_BUTTONS - 1) * staggerStep);
		}

		public float PlayActivateButtons(float fTime)
		{
			// Hides the intro sprites and shows the looping wait sprites and the "click a crate"
			// text. The caller always gets a fixed 500 ms back.
			_sprite_InfoText.SetFadeLevel(1f);
			for (int i = 0; i < NUM_BUTTONS; i++)
			{
				_sprites_CrateIntro[i].SetFadeLevel(0f);
				_sprites_CrateWait[i].SetFadeLevel(1f);
				_sprites_CrateWait[i].QueueStartAnimation(fTime);
			}
			return 500f;
		}

		public float PlayShowPicked(float fTime, int iWinningID)
		{
			// iWinningID is used directly as a crate index, so it must be 0, 1 or 2.
			_iPickedCrate = iWinningID;
			// Only the picked crate's number switches to the colour font and becomes visible here.
			// The others keep the grey font and are shown later in PlayOutro.
			_sprites_CrateFont[_iPickedCrate].SetFont(_assetMap.pFont_Crate_Color);
			_sprites_CrateFont[_iPickedCrate].SetFadeLevel(1f);
			for (int i = 0; i < NUM_BUTTONS; i++)
			{
				// Clearing the queue drops the wait animation start that PlayActivateButtons
				// queued. Then every wait sprite is given composition 4.
				_sprites_CrateWait[i].ClearActionsQueue();
				_sprites_CrateWait[i].SetAnimatingAEComp(_assetMap.pAEComp_PickACrate[4].Clone());
				if (i != _iPickedCrate)
				{
					// GetNext is called once for each unpicked crate, so two prizes are taken from
					// the list in crate order.
					_sprites_CrateFont[i].SetText(_pickem_PrizeList.GetNext().iPrizeValue.ToString());
				}
			}
			// Hides the picked crate's wait sprite and starts its select animation in the same
			// place.
			_sprites_CrateWait[_iPickedCrate].SetFadeLevel(0f);
			_sprites_CrateSelect[_iPickedCrate].SetFadeLevel(1f);
			_sprites_CrateSelect[_iPickedCrate].QueueStartAnimation(fTime);
			_sprite_SoundTimer.QueuePlaySound(fTime, _assetMap.sample_CratePick);
			_point_BoxCenter = _assetMap.Coords.GetMidPoint(_iButtonCoordEnums[_iPickedCrate]);
			for (int j = 0; j < _iNumOfMeerkats; j++)
			{
				// The jump-out sprites move fully onto the crate. The walk and branch sprites take
				// only its x and keep their own y.
				_sprites_MeerkatJumpOutBox[j].SetMidPositionXY(_point_BoxCenter.x, _point_BoxCenter.y);
				_sprites_MeerkatWalk[j].SetMidPositionXY(_point_BoxCenter.x, _sprites_MeerkatWalk[j].GetMidPosition().y);
				_sprites_MeerkatJumpInBranch[j].SetMidPositionXY(_point_BoxCenter.x, _sprites_MeerkatJumpInBranch[j].GetMidPosition().y);
			}
			// The step lasts as long as the picked crate's select animation.
			return _sprites_CrateSelect[_iPickedCrate].GetAEComp().GetAnimationDuration();
		}

		public float PlayShowUnpicked(float fTime)
		{
			// No separate reveal step is needed, so this returns zero time.
			return 0f;
		}

		/// <summary>
		/// For each meerkat, this chains four stages from fTime: jump out of the crate, walk to the
		/// tree platform, jump onto the branch, then fade out. A random silence then pushes fTime
		/// forward before the next meerkat starts.
		/// </summary>
		public float PlayOutro(float fTime)
		{
			// Both lengths are read from the asset map compositions, not from the sprites' clones.
			float crateAnimLength = _assetMap.pAEComp_LuckyMeerkats[_assetMap.Anim.MEERKAT_JUMP_OUT_OF_BOX].GetAnimationDuration();
			float treeAnimLength = _assetMap.pAEComp_LuckyMeerkats[_assetMap.Anim.MEERKAT_JUMP_ON_BRANCH].GetAnimationDuration();
			_sprite_InfoText.SetFadeLevel(0f);
			_sprite_TreeMask.SetFadeLevel(1f);
			float playTime = 0f;
			float totalSilence = 0f;
			for (int i = 0; i < _iNumOfMeerkats; i++)
			{
				_sprites_MeerkatJumpOutBox[i].SetFadeLevel(1f);
				_sprites_MeerkatJumpOutBox[i].QueueStartAnimation(fTime);
				_sprite_SoundTimer.QueuePlaySound(fTime, GetNextPopSample());

				// Meerkat pop out time
				playTime = crateAnimLength - 250f;
				// Only for the last meerkat do the unpicked crate numbers fade in, 250 ms before
				// it switches to walking.
				if (i >= _iNumOfMeerkats - 1)
				{
					for (int j = 0; j < NUM_BUTTONS; j++)
					{
						if (j != _iPickedCrate)
						{
							_sprites_CrateFont[j].QueueFade(fTime + playTime - 250f, 0f, 1f, 100f);
						}
					}
				}
				
				_sprites_MeerkatJumpOutBox[i].QueueFade(fTime + playTime, 1f, 0f, 0f);
				_sprites_MeerkatWalk[i].QueueFade(fTime + playTime, 0f, 1f, 0f);
				_sprites_MeerkatWalk[i].QueueStartAnimation(fTime + playTime);
				
				// Meerkat walking duration
				PhantomPoint midPoint = _assetMap.Coords.GetMidPoint(Coord.OVERLAY_COORDS_BONUS_PICK_TREE_PLATFORM);
				// The walk time is the horizontal distance to the platform divided by the 0.4
				// speed given to QueueMoveAtSpeed, then multiplied by 1000.
				float walkTime = (midPoint.x - _point_BoxCenter.x) / 0.4f * 1000f;
				_sprites_MeerkatWalk[i].QueueMoveAtSpeed(fTime + playTime, _sprites_MeerkatWalk[i].GetMidPosition(), new PhantomPoint(midPoint.x, _sprites_MeerkatWalk[i].GetMidPosition().y), 0.4f);
				// The walk sprite fades 60 ms before the full walk time. The branch jump is queued
				// at that moment, so the two overlap slightly.
				playTime += walkTime - 60f;
				_sprites_MeerkatWalk[i].QueueFade(fTime + playTime, 1f, 0f, 0f);
				
				// Meerkat jump to the tree branch
				_sprites_MeerkatJumpInBranch[i].SetMidPositionXY(midPoint.x, _sprites_MeerkatWalk[i].GetMidPosition().y);
				_sprites_MeerkatJumpInBranch[i].QueueFade(fTime + playTime, 0f, 1f, 0f);
				_sprites_MeerkatJumpInBranch[i].QueueStartAnimation(fTime + playTime);
				playTime += treeAnimLength;
				_sprites_MeerkatJumpInBranch[i].QueueFade(fTime + playTime, 1f, 0f, 0f);

				// At each meerkat's start time, the picked crate shows the running count i + 1.
				_sprites_CrateFont[_iPickedCrate].QueueChangeText(fTime, (i + 1).ToString());
				if (i >= _iNumOfMeerkats - 1)
				{
					// Gather all animation "playing" time (continuous; no silence time between animations)
					// playTime already holds the full playing time of this meerkat, so nothing is added here.
				}
				else
				{
					// A silence time (waiting time before next animation)
					float silenceTime = UnityEngine.Random.Range(200f, 1500f);
					totalSilence += silenceTime;
					fTime += silenceTime;
				}
			}

			// NOTE: The wood sound has about 600 ms tail at the end. We need to adjust sound timing
			_sprite_SoundTimer.QueuePlaySound(fTime + playTime - 600f, _assetMap.sample_MeerkoWinAnimation);
			// Each meerkat's playTime comes from the same formula, so the last one's value plus
			// all the silences gives the total. For example, with three meerkats, playTime 2000
			// and silences of 500 and 800, it returns 3300.
			return playTime + totalSilence;
		}

		public float PlayPayAndLeave(float fTime)
		{
			// The transition waits for the win sound to finish, apart from its 600 ms tail.
			float ts = _assetMap.sample_MeerkoWinAnimation.GetSampleLength() - 600; // Wood sound has 600 ms tail
			// Every sprite slides left by the x distance between the background and old TV
			// positions.
			float screenTransitionOffset = _assetMap.Coords.GetMidPoint(Coord.OVERLAY_COORDS_BONUS_PICK_BACKGROUND).x - _assetMap.Coords.GetMidPoint(Coord.OVERLAY_COORDS_BONUS_PICK_OLD_TV).x;

			fTime += ts;
			// The info text is replaced by a new "meerkats awarded" sprite that is fully visible.
			// Its number shows the meerkat count.
			_sprite_InfoText = PhantomSpriteFactory.CreateTextureSprite(_assetMap.pTexture_MeerkatsAwarded, _assetMap.Coords.GetMidPoint(Coord.OVERLAY_COORDS_BONUS_PICK_MEERKATS_AWARDED), 1f);
			_sprite_InfoTextFont.SetFadeLevel(1f);
			_sprite_InfoTextFont.SetText(_iNumOfMeerkats.ToString());
			_sprite_TreeMask.QueueFade(fTime, 1f, 0f, 0f);
			
			_sprite_InfoText.QueueMove(fTime, _sprite_InfoText.GetMidPosition(), new PhantomPoint(_sprite_InfoText.GetMidPosition().x - screenTransitionOffset, _sprite_InfoText.GetMidPosition().y), _fScreenTransitionDuration);
			_sprite_InfoText.QueueFade(fTime + _fScreenTransitionDuration, 1f, 0f, 0f);
			_sprite_InfoTextFont.QueueMove(fTime, _sprite_InfoTextFont.GetMidPosition(), new PhantomPoint(_sprite_InfoTextFont.GetMidPosition().x - screenTransitionOffset, _sprite_InfoTextFont.GetMidPosition().y), _fScreenTransitionDuration);
			_sprite_InfoTextFont.QueueFade(fTime + _fScreenTransitionDuration, 1f, 0f, 0f);
			_sprite_Background.QueueMove(fTime, _sprite_Background.GetMidPosition(), new PhantomPoint(_sprite_Background.GetMidPosition().x - screenTransitionOffset, _sprite_Background.GetMidPosition().y), _fScreenTransitionDuration);
			_sprite_Background.QueueFade(fTime + _fScreenTransitionDuration, 1f, 0f, 0f);

			// The transition sound is stopped at the moment the slide ends.
			_sprite_SoundTimer.QueuePlaySound(fTime, _assetMap.sample_BonusTransition);
			_sprite_SoundTimer.QueueStopSound(fTime + _fScreenTransitionDuration, _assetMap.sample_BonusTransition);

			// Each of the four sprites of every crate slides the same distance and then disappears
			// when the transition ends.
			for (int i = 0; i < NUM_BUTTONS; i++)
			{
				_sprites_CrateIntro[i].QueueMove(fTime, _sprites_CrateIntro[i].GetMidPosition(), new PhantomPoint(_sprites_CrateIntro[i].GetMidPosition().x - screenTransitionOffset, _sprites_CrateIntro[i].GetMidPosition().y), _fScreenTransitionDuration);
				_sprites_CrateIntro[i].QueueFade(fTime + _fScreenTransitionDuration, 1f, 0f, 0f);
				_sprites_CrateWait[i].QueueMove(fTime, _sprites_CrateWait[i].GetMidPosition(), new PhantomPoint(_sprites_CrateWait[i].GetMidPosition().x - screenTransitionOffset, _sprites_CrateWait[i].GetMidPosition().y), _fScreenTransitionDuration);
				_sprites_CrateWait[i].QueueFade(fTime + _fScreenTransitionDuration, 1f, 0f, 0f);
				_sprites_CrateSelect[i].QueueMove(fTime, _sprites_CrateSelect[i].GetMidPosition(), new PhantomPoint(_sprites_CrateSelect[i].GetMidPosition().x - screenTransitionOffset, _sprites_CrateSelect[i].GetMidPosition().y), _fScreenTransitionDuration);
				_sprites_CrateSelect[i].QueueFade(fTime + _fScreenTransitionDuration, 1f, 0f, 0f);

				_sprites_CrateFont[i].QueueMove(fTime, _sprites_CrateFont[i].GetMidPosition(), new PhantomPoint(_sprites_CrateFont[i].GetMidPosition().x - screenTransitionOffset, _sprites_CrateFont[i].GetMidPosition().y), _fScreenTransitionDuration);
				_sprites_CrateFont[i].QueueFade(fTime + _fScreenTransitionDuration, 1f, 0f, 0f);
			}

			_delegate_ScreenTransition(fTime, _fScreenTransitionDuration, true);

			// The step covers the wait for the sound plus the slide.
			return ts + _fScreenTransitionDuration;
		}

        public void DeInit()
        {
            // The flag is cleared first, so that from now on Update and Draw return before
            // reaching the nulled fields.
            _bIsBonusEnabled = false;

			_sprite_Background = null;
			_sprite_InfoText = null;
			_sprite_InfoTextFont = null;
			_sprite_TreeMask = null;
			_sprites_CrateIntro = null;
			_sprites_CrateWait = null;
			_sprites_CrateSelect = null;
			_sprites_CrateFont = null;
			_sprites_MeerkatJumpOutBox = null;
			_sprites_MeerkatWalk = null;
			_sprites_MeerkatJumpInBranch = null;
			_sprite_SoundTimer = null;
			_pickem_PrizeList = null;
			_assetMap = null;
			_delegate_ScreenTransition = null;
			_iButtonCoordEnums = null;
			rworPopSample = null;
		}

        public bool ShouldPickAgain(int iWinningID)
        {
            // Always false, so each bonus allows only one pick.
            return false;
        }
	}
}
