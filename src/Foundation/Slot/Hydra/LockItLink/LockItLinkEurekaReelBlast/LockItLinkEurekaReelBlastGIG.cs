/*
 * Wraps a reel set owned by the NewGameInGame base as a sub-game. It stores type, reel set, shape
 * and sprite ids set by its owner, and it can be re-centred or given a clip rect. Update and Draw
 * forward to the base update and render. When GigType is 2, Draw brackets rendering with a clip
 * rect, and it removes exactly the rect it added, so the shared clip stack stays balanced.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class LockItLinkEurekaReelBlastGIG : NewGameInGame
	{
		private int _iType;

		private int _iReelsetId_Local;

		private int _iReelsetId_Math;

		private int _iGigSpriteIndex;

		public int iPatternIndex;

		private PhantomRect _rectClipRect;

		public int GigSpriteIndex
		{
			get
			{
				return _iGigSpriteIndex;
			}
			set
			{
				_iGigSpriteIndex = value;
			}
		}

		public int ReelsetId_Local
		{
			get
			{
				return _iReelsetId_Local;
			}
			set
			{
				_iReelsetId_Local = value;
			}
		}

		/// <summary>
		/// Reads and writes _iReelsetId_Math.
		/// </summary>
		public int ShapeId_Math
		{
			get
			{
				return _iReelsetId_Math;
			}
			set
			{
				_iReelsetId_Math = value;
			}
		}

		public int GigType
		{
			get
			{
				return _iType;
			}
			set
			{
				_iType = value;
			}
		}

		public LockItLinkEurekaReelBlastGIG(HydraReelSet reelset, PhantomMathModel math, Action spinCompleteCallback, bool bInstaSpinsEnabledIn, float fStopDelay, Func<HydraSlotReel, float> reelLandedCallBack = null)
			: base(reelset, math, spinCompleteCallback, bInstaSpinsEnabledIn, fStopDelay, reelLandedCallBack)
		{
		}

		public void SetMidPosition(PhantomPoint center)
		{
			RepositionWithCenter(center);
		}

		/// <summary>
		/// The stored rect is only used by Draw, and only when GigType is 2.
		/// </summary>
		public void SetClipRect(PhantomRect rect)
		{
			_rectClipRect.x = rect.x;
			_rectClipRect.y = rect.y;
			_rectClipRect.w = rect.w;
			_rectClipRect.h = rect.h;
		}

		public void ShowGIG()
		{
			// Activation is queued only while the reel set is hidden, so repeated calls while it
			// is shown queue nothing more.
			if (!ReelSetForGameInGame.GetIsVisible())
			{
				QueueActivation(0f);
			}
		}

		public void Update()
		{
			UpdateReelSetOwnedByGameInGame();
		}

		public void Draw()
		{
			// Value 2 matches the NOUGAT constant in the gig manager.
			if (GigType == 2)
			{
				DrawUtils.AddClipRect(_rectClipRect);
			}
			RenderReelSetOwnedByGameInGame();
			if (GigType == 2)
			{
				DrawUtils.RemoveLastClipRectAdded();
			}
		}
	}
}
