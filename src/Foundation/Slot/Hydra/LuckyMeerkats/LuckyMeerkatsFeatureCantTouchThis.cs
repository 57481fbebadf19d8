/*
 * Plays a timed meerkat routine for the hammer-time prize. Every step is queued ahead of time on
 * sprites and sounds, and each step returns its length so the steps chain on one timeline.
 * InitBonus builds the sprites, timers and a pre-summed credit total. ActionPlayFeature walks the
 * prize's burrows in jump order: for each it picks a hole matching the burrow's credits, plays up
 * to three dance, whirlwind or jump moves, hops level by level to that hole's island, and dives
 * in. HydraTime timers fired at each dive add the burrow's credits to the scoreboard, and another
 * resets the platform font shortly after.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class LuckyMeerkatsFeatureCantTouchThis : LuckyMeerkatsFeature
	{
		/// <summary>
		/// Height passed to QueueSkewedParabola in PlayMeerkatJumpAnimation, where it appears as
		/// the literal -0.2f.
		/// </summary>
		private const float JUMPING_HEIGHT = -0.2f;

		/// <summary>
		/// Bounds of the random pause after a dive, used as literals in MeerkatJump.
		/// </summary>
		private const float MINIMUM_BURROW_DELAY = 1500f;

		private const float MAXIMUM_BURROW_DELAY = 4000f;

		private const int TOTAL_DANCE_MOVES = 3;

		private const int TOP_ISLAND_LEVEL = 0;

		private const int MID_ISLAND_LEVEL = 1;

		private const int BOT_ISLAND_LEVEL = 2;

		/// <summary>
		/// Last hole index on the top and middle islands, matching the literal thresholds in
		/// GetEndHoleIndex.
		/// </summary>
		private const int TOP_ISLAND_MAX_HOLE = 3;

		private const int MID_ISLAND_MAX_HOLE = 8;

		/// <summary>
		/// Eleven comp slots, used by index. Slot 2 is the intro comp, slots 0 and 1 start
		/// alongside it, dances begin at slot 3, slot 6 is the jump, whirlwind poses begin at slot
		/// 7, and slot 10 is the end comp.
		/// </summary>
		private PhantomSprite[] _sprites_Animations;

		private PhantomSprite _sprite_Scoreboard;

		private PhantomSprite _sprite_Tally;

		private PhantomSprite _sprite_SoundTimer;

		/// <summary>
		/// Length of the jump comp in slot 6. Dive effects and timers are offset by it so they line
		/// up with the landing.
		/// </summary>
		private float fMeerkatJumpDelay;

		/// <summary>
		/// One timer ID per burrow in jump order. These timers fire the landing callback; the
		/// matching jump-out list fires the reset 750 ms later.
		/// </summary>
		private List<int> _list_JumpInTimerIDs;

		private List<int> _list_JumpOutTimerIDs;

		/// <summary>
		/// Asset-map coordinate IDs of the three island levels, top to bottom. _iCurrentLevel and
		/// _iEndLevel index into it.
		/// </summary>
		private int[] _iLevelCoords;

		/// <summary>
		/// Platform coordinate IDs, indexed by the hole number returned by MapCreditsToHole.
		/// </summary>
		private int[] _iPlatformCoords;

		private int _iCurrentJumpHole;

		private int _iCurrentLevel;

		private int _iEndLevel;

		private int _iDanceMoveCount;

		private bool _bIsPreviousMoveDance;

		private bool _bIsPreviousMoveWhirlwind;

		private bool _bJumpIntoHole;

		private PhantomPoint _point_Current;

		private PhantomPoint _point_End;

		/// <summary>
		/// FIFO of chosen hole indexes. ActionPlayFeature appends one per burrow; the landing
		/// callback reads the front entry and the reset callback removes it, so holes leave in
		/// scheduling order.
		/// </summary>
		private List<int> _list_EndCoords;

		private Action<int> _delegate_ChangePlatformCreditFont;

		private Action<int> _delegate_ResetPlatformCreditFont;

		/// <summary>
		/// Index sources for the dance clip, dance sound, pose clip and pose sound respectively.
		/// </summary>
		private RandomWithoutRepeat rworDance = new RandomWithoutRepeat(0, 3);

		private RandomWithoutRepeat rworDanceSample = new RandomWithoutRepeat(0, 6);

		private RandomWithoutRepeat rworDancePose = new RandomWithoutRepeat(0, 3);

		private RandomWithoutRepeat rworDancePoseSample = new RandomWithoutRepeat(0, 5);

		public LuckyMeerkatsFeatureCantTouchThis(LuckyMeerkatsBonus bonus, int[] platforms, Action<int> changePlatformCreditFont, Action<int> resetPlatformCreditFont) : base(bonus)
		{
			this._sprites_Animations = new PhantomSprite[11];
			// Placeholders only; InitBonus replaces the scoreboard and tally sprites and fills the
			// animation slots.
			this._sprite_Scoreboard = new PhantomSprite();
			this._sprite_Tally = new PhantomSprite();
			this._sprite_SoundTimer = new PhantomSprite();
			this._iPlatformCoords = platforms;
			this._delegate_ChangePlatformCreditFont = changePlatformCreditFont;
			this._delegate_ResetPlatformCreditFont = resetPlatformCreditFont;
		}
		private int GetNextDance()
		{
			return this.rworDance.GetNextIndex();
		}
		private PhantomSample GetNextDanceSample()
		{
			return this.AssetMap.samples_MeerkoDance[this.rworDanceSample.GetNextIndex()];
		}
		private int GetNextDancePose()
		{
			return this.rworDancePose.GetNextIndex();
		}
		private PhantomSample GetNextDancePoseSample()
		{
			return this.AssetMap.samples_MeerkoDancePose[this.rworDancePoseSample.GetNextIndex()];
		}
		private LuckyMeerkatsHammerTimePrize Prize
		{
			get
			{
				return this.BonusGame.CurrentMeerkatPrize as LuckyMeerkatsHammerTimePrize;
			}
		}
		public override void InitBonus()
		{
			base.InitBonus();
			for (int i = 0; i < 11; i++)
			{
				this._sprites_Animations[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_CantTouchThis[i].Clone(), this.BonusGame.Center, 0f);
			}
			this._sprite_Scoreboard = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_HT_Tally, this.AssetMap.Coords.GetMidPoint(89), 0f, "0", this.AssetMap.Coords.GetRect(89).w);
			this._sprite_Tally = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_Bonus, this.AssetMap.Coords.GetMidPoint(104), 0f, string.Empty, this.AssetMap.Coords.GetRect(104).w);
			this._iLevelCoords = new int[]
			{
				78,
				77,
				76
			};
			// The meerkat starts on the top island, level 0.
			this._iCurrentLevel = 0;
			this._iCurrentJumpHole = 0;
			this._bIsPreviousMoveDance = false;
			this._bIsPreviousMoveWhirlwind = false;
			this._bJumpIntoHole = false;
			this._point_Current = this.AssetMap.Coords.GetMidPoint(this._iLevelCoords[this._iCurrentLevel]);
			this._list_EndCoords = new List<int>();
			this.fMeerkatJumpDelay = this._sprites_Animations[6].GetAEComp().GetAnimationDuration(-1, -1, -1f);
			this._list_JumpInTimerIDs = new List<int>();
			this._list_JumpOutTimerIDs = new List<int>();
			// Each burrow's credits are multiplied by BounceCounter + 1. For example, burrows
			// worth 5 and 10 with BounceCounter 1 give (5 + 10) × 2 = 30. This pre-sum becomes the
			// multiplier text queued at the end of ActionPlayFeature.
			for (int j = 0; j < this.Prize.burrows_JumpOrder.Count; j++)
			{
				this._list_JumpInTimerIDs.Add(HydraTime.InitializeTimer(-1, null));
				this._list_JumpOutTimerIDs.Add(HydraTime.InitializeTimer(-1, null));
				this.TotalCreditsWon += ((this.Prize.burrows_JumpOrder[j] as LuckyMeerkatsBurrowPrize).iCredits * (this.BonusGame.BounceCounter + 1));
			}
		}
		/// <summary>
		/// Plays slot 2 once from fTime and hides it when it ends, starting slot 1 at that same
		/// moment. Slot 0, the scoreboard and music verse 0 start at fTime. The meerkat jumps from
		/// coordinate 79 onto the top island. Only that jump's length is returned to the base
		/// timer.
		/// </summary>
		protected override float ActionPlayIntro(float fTime)
		{
			float animationDuration = this._sprites_Animations[2].GetAEComp().GetAnimationDuration(-1, -1, -1f);
			this._sprites_Animations[2].QueueFade(fTime, 0f, 1f, 0f);
			this._sprites_Animations[2].QueueStartAnimation(fTime);
			this._sprites_Animations[2].QueueFade(fTime + animationDuration, 1f, 0f, 0f);

			this._sprite_SoundTimer.QueueFadeInSound(fTime, 100f, this.AssetMap.samples_HammerMusicVerse[0], true, 100);

			this._sprite_Scoreboard.QueueFade(fTime, 0f, 1f, 0f);
			this._sprites_Animations[0].QueueFade(fTime, 0f, 1f, 0f);
			this._sprites_Animations[0].QueueStartAnimation(fTime);
			this._sprites_Animations[1].QueueFade(fTime + animationDuration, 0f, 1f, 0f);
			this._sprites_Animations[1].QueueStartAnimation(fTime + animationDuration);
			animationDuration = this.PlayMeerkatJumpAnimation(fTime, this.AssetMap.Coords.GetMidPoint(79), this._point_Current, false);
			return animationDuration;
		}
		/// <summary>
		/// Queues the whole feature in one call. fTime moves forward by each move's duration, and
		/// fTotalDuration sums those durations for the base timer.
		/// </summary>
		protected override float ActionPlayFeature(float fTime)
		{
			float fDuration = 0f;
			float fTotalDuration = 0f;
			this._iCurrentJumpHole = 0;
			while (this._iCurrentJumpHole < this.Prize.burrows_JumpOrder.Count)
			{
				// Also sets _iEndLevel, which MeerkatJump compares against the current level.
				int endHoleIndex = this.GetEndHoleIndex();
				this._list_EndCoords.Add(endHoleIndex);
				this._point_End = this.AssetMap.Coords.GetMidPoint(this._iPlatformCoords[endHoleIndex]);
				this._iDanceMoveCount = 0;
				// At most three moves per burrow. A dance or whirlwind never directly repeats,
				// because roll 0 becomes a whirlwind after a dance and roll 1 becomes a dance
				// after a whirlwind.
				while (this._iDanceMoveCount < 3)
				{
					int iMoveRoll = UnityEngine.Random.Range(0, 3);
					if (iMoveRoll == 0)
					{
						if (this._bIsPreviousMoveDance)
						{
							fDuration = this.MeerkatWhirlwind(fTime);
						}
						else
						{
							fDuration = this.MeerkatDance(fTime);
						}
					}
					else if (iMoveRoll == 1)
					{
						if (this._bIsPreviousMoveWhirlwind)
						{
							fDuration = this.MeerkatDance(fTime);
						}
						else
						{
							fDuration = this.MeerkatWhirlwind(fTime);
						}
					}
					else if (iMoveRoll == 2)
					{
						fDuration = this.MeerkatJump(fTime);
					}
					fTime += fDuration;
					fTotalDuration += fDuration;
					// A jump that dives ends this burrow's moves early.
					if (this._bJumpIntoHole)
					{
						break;
					}
					this._iDanceMoveCount++;
				}
				// MeerkatJump moves one level per call toward _iEndLevel. From level 0 to level 2
				// this means two hops, then a dance if neither move flag is set, then the dive.
				while (!this._bJumpIntoHole)
				{
					fDuration = this.MeerkatJump(fTime);
					fTime += fDuration;
					fTotalDuration += fDuration;
				}
				// The last burrow has no jump out, so the meerkat stays in that hole.
				if (this._iCurrentJumpHole < this.Prize.burrows_JumpOrder.Count - 1)
				{
					fDuration = this.MeerkatJumpOut(fTime);
					fTime += fDuration;
					fTotalDuration += fDuration;
				}
				this._iCurrentJumpHole++;
			}
			this._sprite_Scoreboard.QueueFade(fTime, 1f, 0f, 0f);
			for (int i = 0; i < this._sprites_Animations.Length; i++)
			{
				this._sprites_Animations[i].QueueFade(fTime, 1f, 0f, 0f);
				this._sprites_Animations[i].QueueStopAnimation(fTime);
			}
			fDuration = this._sprites_Animations[10].GetAEComp().GetAnimationDuration(-1, -1, -1f);
			this._sprites_Animations[10].QueueFade(fTime, 0f, 1f, 0f);
			this._sprites_Animations[10].QueueStartAnimation(fTime);
			this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_HammerEndFanfare);
			// The multiplier text is set 750 ms before the end comp finishes and fades in 250 ms
			// later. It holds 2000 ms, fades out over 100 ms, then changes to the cash value
			// TotalCreditsWon × BetPerLine and fades back in.
			fTime += fDuration - 750f;
			this._sprite_Tally.QueueChangeText(fTime, this.TotalCreditsWon.ToString() + "x LINE BET");

			this._sprite_Tally.QueueFade(fTime + 250f, 0f, 1f, 0f);
			fTime += 2000f;
			this._sprite_Tally.QueueFade(fTime, 1f, 0f, 100f);
			fTime += 100f;
			this._sprite_Tally.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(this.TotalCreditsWon * this.BonusGame.BetPerLine, true, this.BonusGame.BetPerLine >= 100L, false, 1, this.ShowingAsCash));
			this._sprite_Tally.QueueFade(fTime, 0f, 1f, 100f);
			// The returned total gains the end comp length plus 1500 ms.
			fTotalDuration += fDuration + 1500f;
			// The pre-sum is already baked into the queued tally text. Zeroing it and the hole
			// counter lets the landing callbacks rebuild the running scoreboard from 0 and index
			// burrows from the first one.
			this.TotalCreditsWon = 0L;
			this._iCurrentJumpHole = 0;
			return fTotalDuration;
		}
		/// <summary>
		/// Picks at random one hole whose burrow value equals the current burrow's credits. For
		/// example, values [5, 10, 5] with credits 5 give hole 0 or 2. If nothing matches, the list
		/// is empty and indexing it throws.
		/// </summary>
		private int MapCreditsToHole()
		{
			List<int> burrowValues = this.BonusGame.Math.GetBurrowValues();
			List<int> holeIndexes = new List<int>();
			for (int i = 0; i < burrowValues.Count; i++)
			{
				if (burrowValues[i] == (this.Prize.burrows_JumpOrder[this._iCurrentJumpHole] as LuckyMeerkatsBurrowPrize).iCredits)
				{
					holeIndexes.Add(i);
				}
			}
			return holeIndexes[UnityEngine.Random.Range(0, holeIndexes.Count)];
		}
		private int GetEndHoleIndex()
		{
			int iHoleIndex = this.MapCreditsToHole();
			// Holes 0–3 are on the top island, 4–8 on the middle island, and the rest on the
			// bottom island. For example, hole 5 gives level 1.
			if (iHoleIndex <= 3)
			{
				this._iEndLevel = 0;
			}
			else if (iHoleIndex <= 8)
			{
				this._iEndLevel = 1;
			}
			else
			{
				this._iEndLevel = 2;
			}
			return iHoleIndex;
		}
		/// <summary>
		/// Plays a dance comp in place, using a move with identical start and end points, and marks
		/// dance as the previous move for the next roll.
		/// </summary>
		private float MeerkatDance(float fTime)
		{
			this._bIsPreviousMoveDance = true;
			this._bIsPreviousMoveWhirlwind = false;
			int nextDance = this.GetNextDance();
			float animationDuration = this._sprites_Animations[3 + nextDance].GetAEComp().GetAnimationDuration(-1, -1, -1f);
			this._sprites_Animations[3 + nextDance].QueueMove(fTime, this._point_Current, this._point_Current, animationDuration);
			this._sprites_Animations[3 + nextDance].QueueFade(fTime, 0f, 1f, 0f);
			this._sprites_Animations[3 + nextDance].QueueStartAnimation(fTime);
			this._sprites_Animations[3 + nextDance].QueueFade(fTime + animationDuration, 1f, 0f, 0f);

			this._sprite_SoundTimer.QueuePlaySound(fTime, this.GetNextDanceSample());

			return animationDuration;
		}
		/// <summary>
		/// Plays a pose comp in place with spin sounds at 0 ms and 1400 ms and a pose sound at
		/// 633.3333 ms, then marks whirlwind as the previous move.
		/// </summary>
		private float MeerkatWhirlwind(float fTime)
		{
			this._bIsPreviousMoveDance = false;
			this._bIsPreviousMoveWhirlwind = true;
			int nextDancePose = this.GetNextDancePose();
			float animationDuration = this._sprites_Animations[7 + nextDancePose].GetAEComp().GetAnimationDuration(-1, -1, -1f);
			this._sprites_Animations[7 + nextDancePose].QueueMove(fTime, this._point_Current, this._point_Current, animationDuration);
			this._sprites_Animations[7 + nextDancePose].QueueFade(fTime, 0f, 1f, 0f);
			this._sprites_Animations[7 + nextDancePose].QueueStartAnimation(fTime);
			this._sprites_Animations[7 + nextDancePose].QueueFade(fTime + animationDuration, 1f, 0f, 0f);
			this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_MeerkoDanceSPIN);
			this._sprite_SoundTimer.QueuePlaySound(fTime + 633.3333f, this.GetNextDancePoseSample());
			this._sprite_SoundTimer.QueuePlaySound(fTime + 1400f, this.AssetMap.sample_MeerkoDanceSPIN);
			return animationDuration;
		}
		/// <summary>
		/// Has three outcomes. Off the end level, it hops one level toward it with no pause. On the
		/// end level with neither move flag set, it dances instead. On the end level after a dance
		/// or whirlwind, it dives, returning the jump length plus a random 1500–4000 ms pause.
		/// </summary>
		private float MeerkatJump(float fTime)
		{
			PhantomPoint phantomPoint = this._point_Current;
			PhantomPoint phantomPoint2 = this._point_End;
			float fDiveDelay = UnityEngine.Random.Range(1500f, 4000f);
			if (this._iCurrentLevel == this._iEndLevel)
			{
				if (!this._bIsPreviousMoveDance && !this._bIsPreviousMoveWhirlwind)
				{
					return this.MeerkatDance(fTime);
				}
				this._bIsPreviousMoveDance = false;
				this._bIsPreviousMoveWhirlwind = false;
				this._bJumpIntoHole = true;
				this._sprites_Animations[1].QueueStopAnimation(fTime + this.fMeerkatJumpDelay);
				this._sprites_Animations[0].QueueFade(fTime + this.fMeerkatJumpDelay, 1f, 0f, 0f);

				this._sprite_SoundTimer.QueueFadeOutSound(fTime + this.fMeerkatJumpDelay, 100f, this.AssetMap.samples_HammerMusicVerse[this._iCurrentJumpHole], true);
				this._sprite_SoundTimer.QueuePlaySound(fTime + this.fMeerkatJumpDelay, this.AssetMap.sample_BurrowHitshort);

				// HydraTime takes a delay from now, so the absolute timeline time is converted.
				// The landing callback fires when the jump ends, and the reset callback fires 750
				// ms later.
				float fTimeNow = PhantomUtil.PhantomGetTimeMS();
				HydraTime.StartTimer(fTime + this.fMeerkatJumpDelay - fTimeNow, false, this._list_JumpInTimerIDs[this._iCurrentJumpHole], new Action(this.MeerkatSpotlightAccumulator));
				HydraTime.StartTimer(fTime + this.fMeerkatJumpDelay - fTimeNow + 750f, false, this._list_JumpOutTimerIDs[this._iCurrentJumpHole], new Action(this.ResetPlatformCredits));
			}
			else
			{
				// Offsets the increment in ActionPlayFeature, so a level hop does not use up one
				// of the three moves.
				this._iDanceMoveCount--;
				// Steps the level by one toward _iEndLevel. That level's midpoint becomes both the
				// new current point and the jump target.
				this._point_Current = (phantomPoint2 = this.AssetMap.Coords.GetMidPoint(this._iLevelCoords[(this._iCurrentLevel < this._iEndLevel) ? this._iCurrentLevel += 1 : this._iCurrentLevel -= 1]));
				fDiveDelay = 0f;
			}
			return this.PlayMeerkatJumpAnimation(fTime, phantomPoint, phantomPoint2, true) + fDiveDelay;
		}
		/// <summary>
		/// Brings the meerkat from the hole back to the island point it dove from, restarts slot 1,
		/// shows slot 0 and fades in the next verse. The verse at _iCurrentJumpHole + 1 always
		/// exists in range terms, because the last burrow never jumps out.
		/// </summary>
		private float MeerkatJumpOut(float fTime)
		{
			this._bJumpIntoHole = false;
			this._sprites_Animations[1].QueueStartAnimation(fTime);
			this._sprites_Animations[0].QueueFade(fTime, 0f, 1f, 0f);
			// Before the jump out of the fifth burrow (index 4), BreakItDown is queued its own
			// length early so that it ends exactly at fTime.
			if (this._iCurrentJumpHole == 4)
			{
				this._sprite_SoundTimer.QueuePlaySound(fTime - this.AssetMap.sample_BreakItDown.GetSampleLength(), this.AssetMap.sample_BreakItDown);
			}

			this._sprite_SoundTimer.QueueFadeInSound(fTime, 100f, this.AssetMap.samples_HammerMusicVerse[this._iCurrentJumpHole + 1], true, 100);
			this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_HammerBurrowPop);

			return this.PlayMeerkatJumpAnimation(fTime, this._point_End, this._point_Current, false);
		}
		/// <summary>
		/// The crouch hold is 10 frames at 30 fps: 10 / 30 × 1000 ≈ 333.3 ms, during which the comp
		/// plays in place. The arc then takes the rest of the comp length, so both finish together.
		/// The sprite is flipped when moving left (start.x &gt; end.x).
		/// </summary>
		private float PlayMeerkatJumpAnimation(float fTime, PhantomPoint start, PhantomPoint end, bool crouchHold)
		{
			int iCrouchFrames = 10;
			float fCrouchHold = crouchHold ? ((float)iCrouchFrames / 30f * 1000f) : 0f;
			float animationDuration = this._sprites_Animations[6].GetAEComp().GetAnimationDuration(-1, -1, -1f);
			this._sprites_Animations[6].QueueHorizontalFlip(fTime, start.x > end.x);
			this._sprites_Animations[6].QueueFade(fTime, 0f, 1f, 0f);
			this._sprites_Animations[6].QueueStartAnimation(fTime);
			this._sprites_Animations[6].QueueSkewedParabola(fTime + fCrouchHold, start, end, -0.2f, animationDuration - fCrouchHold);
			this._sprites_Animations[6].QueueFade(fTime + animationDuration, 1f, 0f, 0f);
			return animationDuration;
		}
		/// <summary>
		/// Called from a jump-in timer. The post-increment keeps _iCurrentJumpHole in step with the
		/// landings, since ActionPlayFeature reset it to 0 after queuing. The platform at the front
		/// of the queue gets the changed font.
		/// </summary>
		private void MeerkatSpotlightAccumulator()
		{
			long lCredits = (this.Prize.burrows_JumpOrder[this._iCurrentJumpHole++] as LuckyMeerkatsBurrowPrize).iCredits * (this.BonusGame.BounceCounter + 1);
			this.TotalCreditsWon += lCredits;
			this._sprite_Scoreboard.SetText(this.TotalCreditsWon.ToString());
			this._delegate_ChangePlatformCreditFont(this._list_EndCoords[0]);
		}
		/// <summary>
		/// Called 750 ms after the matching landing. Removing the front entry exposes the next
		/// burrow's hole for the next landing.
		/// </summary>
		private void ResetPlatformCredits()
		{
			this._delegate_ResetPlatformCreditFont(this._list_EndCoords[0]);
			this._list_EndCoords.RemoveAt(0);
		}
		/// <summary>
		/// Replays slot 10 after FlipPlayback on its comp and hides it when it ends. The tally
		/// disappears 750 ms in.
		/// </summary>
		protected override float ActionPlayOutro(float fTime)
		{
			float animationDuration = this._sprites_Animations[10].GetAEComp().GetAnimationDuration(-1, -1, -1f);
			this._sprites_Animations[10].GetAEComp().FlipPlayback();
			this._sprites_Animations[10].QueueStartAnimation(fTime);
			this._sprites_Animations[10].QueueFade(fTime + animationDuration, 1f, 0f, 0f);
			this._sprite_Tally.QueueFade(fTime + 750f, 1f, 0f, 0f);
			return animationDuration;
		}
		/// <summary>
		/// Sprites run only outside limbo. The null check covers slots that InitBonus has not yet
		/// filled.
		/// </summary>
		public override bool Update()
		{
			bool result = base.Update();
			if (!result)
			{
				for (int i = 0; i < this._sprites_Animations.Length; i++)
				{
					if (this._sprites_Animations[i] != null)
					{
						this._sprites_Animations[i].Update();
					}
				}
				this._sprite_Scoreboard.Update();
				this._sprite_Tally.Update();
				// The sound timer is updated here but never drawn, since it only schedules sounds.
				this._sprite_SoundTimer.Update();
			}
			return result;
		}
		public override bool Draw()
		{
			bool result = base.Draw();
			if (!result)
			{
				for (int i = 0; i < this._sprites_Animations.Length; i++)
				{
					if (this._sprites_Animations[i] != null)
					{
						this._sprites_Animations[i].Draw();
					}
				}
				this._sprite_Scoreboard.Draw();
				this._sprite_Tally.Draw();
			}
			return result;
		}
		public override void DeInit()
		{
			base.DeInit();
			this._sprites_Animations = null;
			this._sprite_Scoreboard = null;
			this._sprite_Tally = null;
			this._sprite_SoundTimer = null;
			this.rworDance = null;
			this.rworDanceSample = null;
			this.rworDancePose = null;
			this.rworDancePoseSample = null;
			this._delegate_ChangePlatformCreditFont = null;
			this._delegate_ResetPlatformCreditFont = null;
			this._list_JumpInTimerIDs.Clear();
			this._list_JumpInTimerIDs = null;
			this._list_JumpOutTimerIDs.Clear();
			this._list_JumpOutTimerIDs = null;
			this._list_EndCoords.Clear();
			this._list_EndCoords = null;
			this._iLevelCoords = null;
			this._iPlatformCoords = null;
		}
	}
}
