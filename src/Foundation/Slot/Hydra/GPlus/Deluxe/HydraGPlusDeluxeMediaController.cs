/*
 * Holds the sprites, rectangles and textures for a deluxe slot's reel frame, free-spin overlays,
 * tally panel and reel anticipation effects, and runs their update and draw passes. The
 * constructor stores the reel count and creates the layout rectangles, while
 * InitializeMediaController creates every sprite, so it must run before UpdateAllSprites, any
 * Render method or DoControlSpriteDependentUpdates. Per-reel rectangles must be registered through
 * SetRectForReel before the alternate base frame texture is assigned, because that setter
 * positions the frame from the first and last reel rectangles. Many Do, Stop and Init methods here
 * do nothing or return zero or empty values, leaving the real behaviour to derived controllers.
 */
using UnityEngine;

using CielaSpike;
using SimpleJSON;
using DG.Tweening;

using Core.Audio;
using Core.AssetBundles;
using Core.Localization;
using Presentation.MessageNotifications;
using RENNOTIA.Foundation.Book;
using RENNOTIA.Foundation.Slot.Config;
using RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe;
using RENNOTIA.Foundation.Utility;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe
{
	public class HydraGPlusDeluxeMediaController : HydraMediaController
	{
		// Private Members
		#region Private Members

		#region Sprites
		protected PhantomArrayList<PhantomRect> pList_ReelRects;
		protected PhantomSprite pSprite_ReelFrame;

		protected PhantomSprite pSprite_ClickToContinue;
		protected PhantomSprite pSprite_Retrigger;
		protected PhantomSprite pSprite_RetriggerGlow;
		protected PhantomSprite pSprite_FreeSpinsRetriggerFont;
		protected PhantomSprite pSprite_FreeSpinsAwardedFont;
		protected PhantomSprite pSprite_FreeSpinsAwarded;

		protected PhantomSprite pSprite_TallyFont;
		protected PhantomSprite pSprite_TallyPanel;

		protected PhantomSprite pSprite_ReelAnticipation;
		/// <summary>
		/// One hit sprite per reel, sized from NumReels when InitializeMediaController runs.
		/// </summary>
		protected PhantomSprite[] pSprites_AnticipationHit;
		#endregion

		#region Textures
		/// <summary>
		/// The base texture is applied to the frame sprite as soon as it is assigned, while the
		/// free-spins texture is only stored until SwitchReelFramesToFreeSpinsFrame uses it.
		/// </summary>
		protected PhantomTexture pTexture_AlternateBaseReelFrame;
		protected PhantomTexture pTexture_AlternateFreeSpinsReelFrame;
		#endregion
		#endregion
		// Protected Members
		#region Protected Members
		private int nReels = 0;
		private float fAnticipationXScale;
		private float fAnticipationYScale;

		// Asset Maps
		protected HydraGPlusDeluxeSoundAssetMap pAssetMap_GPDSounds;
		#endregion


		#region private Properties
		private PhantomRect pRect_ReelFrame;
		private PhantomRect pRect_ReelPlate;
		private PhantomRect pRect_PreviousButton;
		private PhantomRect pRect_ReturnToGameButton;
		private PhantomRect pRect_NextButton;
		private PhantomRect pRect_HelpScreens;
        
		private PhantomSample pSample_Anticipation;
		#endregion public Properties
		// Public Members
		#region Public Members
		public PhantomRect ReelFrameRect { get { return pRect_ReelFrame; } set { pRect_ReelFrame = value; } }
		public PhantomRect ReelPlateRect { get { return pRect_ReelPlate; } set { pRect_ReelPlate = value; } }
		public PhantomRect PreviousButtonRect { get { return pRect_PreviousButton; } set { pRect_PreviousButton = value; } }
		public PhantomRect ReturnToGameButtonRect { get { return pRect_ReturnToGameButton; } set { pRect_ReturnToGameButton = value; } }
		public PhantomRect NextButtonRect { get { return pRect_NextButton; } set { pRect_NextButton = value; } }
		public PhantomRect HelpScreensRect { get { return pRect_HelpScreens; } set { pRect_HelpScreens = value; } }
		protected int NumReels{ get { return nReels; } }

		#endregion Public Properties
		/// <summary>
		/// Assigning a non-null texture rebuilds the frame sprite at once through
		/// SetReelframeTexture, which reads reel rectangles 0 and NumReels - 1, so those must
		/// already be registered; assigning null only clears the stored field and leaves the sprite
		/// as it was.
		/// </summary>
		public PhantomTexture AlternateBaseReelFrameTexture { set 
			{ 
				pTexture_AlternateBaseReelFrame = value;
				if (pTexture_AlternateBaseReelFrame != null)
				{
					SetReelframeTexture(pTexture_AlternateBaseReelFrame);
				}
			} 
		}
		public PhantomTexture AlternateFreeSpinsFrameTexture { set { pTexture_AlternateFreeSpinsReelFrame = value;} }
		public float AnticipationXScale
		{
			get { return fAnticipationXScale;}
			set { fAnticipationXScale = value; }
		}
		public float AnticipationYScale
		{
			get { return fAnticipationYScale;}
			set { fAnticipationYScale = value; }
		}
		/// <summary>
		/// Set only by SetReelframeTexture, so it keeps the texture applied there even after
		/// SwitchTexture swaps the sprite to another one.
		/// </summary>
		public PhantomTexture ReelFrameTexture {get; private set;}
		#region Asset Maps
		/// <summary>
		/// The base setters discard the value; a derived controller overrides them to take its own
		/// asset maps.
		/// </summary>
		public virtual AssetMap GPDAssetMap {
			set {}
		}

		public virtual AssetMap GPDBrandAssetMap{
			set{}
		}

		public HydraGPlusDeluxeSoundAssetMap GPDSoundAssetMap
		{
			set {pAssetMap_GPDSounds = value;}
		}
		#endregion Asset Maps

		// Constructors
		#region Constructors
		public HydraGPlusDeluxeMediaController( int _nReels ) : base()
		{
			pList_ReelRects = new PhantomArrayList<PhantomRect>();
			nReels = _nReels;
			InitRects();
		}
		#endregion Constructors

		// Methods
		#region Methods

		#region Public

		public override void InitializeMediaController()
		{
			// Sprites
			pSprite_ReelFrame = new PhantomSprite();
			pSprite_Retrigger = new PhantomSprite();
			pSprite_RetriggerGlow = new PhantomSprite();
			pSprite_FreeSpinsRetriggerFont = new PhantomSprite();
			pSprite_FreeSpinsAwardedFont = new PhantomSprite();
			pSprite_FreeSpinsAwarded = new PhantomSprite();
			pSprite_ClickToContinue = new PhantomSprite();

			pSprite_TallyFont = new PhantomSprite();
			pSprite_TallyPanel = new PhantomSprite();

			pSprite_ReelAnticipation = new PhantomSprite();
			// With a reel count of zero the array is empty and the per-reel update and draw loops
			// do nothing.
			pSprites_AnticipationHit = new PhantomSprite[NumReels];

			for( int iIndex = 0 ; iIndex < pSprites_AnticipationHit.Length ; ++iIndex )
			{
				pSprites_AnticipationHit[iIndex] = new PhantomSprite();
			}

		}

		private void InitRects()
		{
			pRect_ReelFrame = new PhantomRect();
			pRect_ReelPlate = new PhantomRect();
			pRect_PreviousButton = new PhantomRect();
			pRect_ReturnToGameButton = new PhantomRect();
			pRect_NextButton = new PhantomRect();
			pRect_HelpScreens = new PhantomRect();
		}

		/// <summary>
		/// Only the cash flag reaches the celebrations object; the dashboard flag and scaling
		/// sprite are ignored in this base version.
		/// </summary>
		public virtual HydraSlotCelebrations InitCelebrations( bool _bUsingInGameDashboard, PhantomSprite _scalingSprite, bool _bUseAsCash )
		{
			return new HydraGPlusDeluxeSlotCelebrations(_bUseAsCash);
		}
    
		#endregion

		#region Protected
		public override void UpdateAllSprites()
		{
			pSprite_ClickToContinue.Update();
			pSprite_Retrigger.Update();
			pSprite_FreeSpinsRetriggerFont.Update();
			pSprite_FreeSpinsAwardedFont.Update();
			pSprite_RetriggerGlow.Update();
			pSprite_FreeSpinsAwarded.Update();
			pSprite_TallyPanel.Update();
			pSprite_TallyFont.Update();
        
			pSprite_ReelAnticipation.Update();
        
			pSprite_ReelFrame.Update();
			for( int iIndex = 0; iIndex < pSprites_AnticipationHit.Length ; ++iIndex )
			{
				pSprites_AnticipationHit[iIndex].Update();
			}
		}

		/// <summary>
		/// The frame, anticipation and overlay sprites are drawn in three separate passes so the
		/// caller can interleave other layers, such as the reels, between them.
		/// </summary>
		public virtual void RenderReelplateLayer()
		{
			pSprite_ReelFrame.Draw();
		}
		public virtual void RenderAnticipationLayer()
		{
			pSprite_ReelAnticipation.Draw();
			for( int iIndex = 0; iIndex < pSprites_AnticipationHit.Length ; ++iIndex )
			{
				pSprites_AnticipationHit[iIndex].Draw();
			}
		}
		public virtual void RenderGameOverlay()
		{
			pSprite_ClickToContinue.Draw();
			pSprite_Retrigger.Draw();
			pSprite_FreeSpinsRetriggerFont.Draw();
			pSprite_FreeSpinsAwardedFont.Draw();
			pSprite_RetriggerGlow.Draw();
			pSprite_FreeSpinsAwarded.Draw();
			pSprite_TallyPanel.Draw();
			pSprite_TallyFont.Draw();
		}
		/// <summary>
		/// Base hook that shows nothing and returns 0; derived controllers override it with their
		/// own presentation.
		/// </summary>
		public virtual float DoRetrigger( float _fStartTime, int _nRespins )
		{
			return 0f;
		}

		public virtual float DoClickToStartInitial( float _fStartTime, int _nFreeSpins )
		{
			return 0f;
		}
		public virtual void DoClicktoStartClicked( float _fStartTime )
		{
			
		}
		public virtual float DoClickToStartMouseButtonUp( float _fStartTime )
		{
			return 0f;
		}

		public virtual float DoFSTransOut( float _fStartTime, float _fTotalScaleDuration, string _sFSWinnings )
		{
			return 0f;
		}

		public virtual float DoEndFSTransOut( float _fStartTime )
		{
			return 0f;
		}

		public virtual void DoReelAnticipation( int _iSetId, int _iReelId )
		{
		}

		public virtual void StopReelAnticipation()
		{
		}

		protected bool IsReelEligibleToShowAnticipation( int _iReelId )
		{
			// A reel qualifies when its id is below the reel count, e.g. with 5 reels ids 0 to 4
			// pass and 5 fails.
			return ( _iReelId < NumReels );
		}

		public virtual void DoAnticipationHit( float _fStartTime, int _iSetId, int _iReelId )
		{
		}

		public virtual void StopAllAnticipations()
		{

		}

		/// <summary>
		/// No bell sample exists at this level; callers get null unless a derived controller
		/// supplies one.
		/// </summary>
		public virtual PhantomSample TriggeredBell { get{ return null;} }
		public PhantomSample AnticipationSound
		{
			get{ return pSample_Anticipation; }
			set{ pSample_Anticipation = value; }
		}

		public virtual void StopAllAnticipationSounds()
		{
			
		}
    
		public virtual void DoControlSpriteDependentUpdates(float _xScale, float _yScale, float _globalScale, PhantomPoint _controlSpriteMidPosition, float _offsetY)
		{
			// Working on a clone keeps the caller's point unchanged when the tally font position
			// is shifted below.
			PhantomPoint controlSpriteMidPos = _controlSpriteMidPosition.Clone();
        
			pSprite_ReelFrame.SetXScale(_xScale);
			pSprite_ReelFrame.SetYScale(_yScale);
			pSprite_ReelFrame.SetScale(_globalScale);
			// The frame and panel each get their own clone because controlSpriteMidPos is moved
			// afterwards for the font.
			pSprite_ReelFrame.SetMidPosition(controlSpriteMidPos.Clone());
			// tally
			pSprite_TallyPanel.SetXScale(_xScale);
			pSprite_TallyPanel.SetYScale(_yScale);
			pSprite_TallyPanel.SetScale(_globalScale);
			pSprite_TallyPanel.SetMidPosition(controlSpriteMidPos.Clone());

			pSprite_TallyFont.SetXScale(_xScale);
			pSprite_TallyFont.SetYScale(_yScale);
			pSprite_TallyFont.SetScale(_globalScale);
			// The font sits offsetY from the shared centre, e.g. a centre y of 300 with offset 20
			// puts the font at y 320.
			controlSpriteMidPos.y += _offsetY;
			pSprite_TallyFont.SetMidPosition(controlSpriteMidPos);
		}
    
		public virtual void SwitchReelFramesToFreeSpinsFrame()
		{
			SwitchTexture(pTexture_AlternateFreeSpinsReelFrame);
		}
		/// <summary>
		/// Does nothing when the texture is null or already on the frame sprite, so the frame is
		/// only rebuilt on a real change.
		/// </summary>
		private void SwitchTexture(PhantomTexture _pTexture)
		{
			if (_pTexture != null 
			    && pSprite_ReelFrame.GetPhantomTexture() != _pTexture)
			{
				pSprite_ReelFrame.CreateFromPhantomTexture(_pTexture);
			}
		}
		public virtual void SwitchReelFramesToBaseFrame()
		{
			SwitchTexture(pTexture_AlternateBaseReelFrame);
		}

		public void SetRectForReel( int iReelId, PhantomRect pRect )
		{
			// Pads the list with blank rectangles up to the requested id and then appends a clone
			// of the given rect, e.g. on an empty list id 2 adds blanks at 0 and 1 and the rect at
			// 2; the rect only lands at index iReelId when the list is no longer than that, so
			// reels should be registered once each in ascending order.
			while( pList_ReelRects.Size() < iReelId )
			{
				pList_ReelRects.PushBack(new PhantomRect());
			}
			pList_ReelRects.PushBack(pRect.Clone());
		}

		public PhantomRect GetRectForReel( int iReelId )
		{
			return pList_ReelRects.At(iReelId);
		}
    
		protected void SetReelframeTexture( PhantomTexture reelframeTexture )
		{
			PhantomRect startRect = GetRectForReel(0);			
			PhantomRect endRect = GetRectForReel(NumReels - 1);			
			// Width and height become the right and bottom edges of the last reel, e.g. a last
			// reel at x 400 with width 100 gives w 500, so the combined rect spans from reel 0's
			// origin to the end of the last reel.
			startRect.w = endRect.x + endRect.w;
			startRect.h = endRect.y + endRect.h;
			ReelFrameTexture = reelframeTexture;
			pSprite_ReelFrame.CreateFromPhantomTexture(reelframeTexture);
			pSprite_ReelFrame.SetFadeLevel(1.0f);
			// The frame is centred on the middle of that combined reel area.
			pSprite_ReelFrame.SetMidPosition(startRect.Center());
		}
    
		public virtual PhantomRect GetCoordRect( int iCoordIndex )
		{
			return new PhantomRect();
		}
		public virtual PhantomRect GetBrandCoordRect(int iCoordIndex)
		{
			return new PhantomRect();
		}
    
		public virtual PhantomRect GetSymbolSize()
		{
			return new PhantomRect();
		}
		public virtual void InitDashboard( HydraDashboard _pDashboard )
		{
		}
		public virtual void InitPaycharts( HydraPaychart _pPaychart )
		{
        
		}
		public virtual void InitDashboardMessage( HydraReelSet _pSet )
		{
        
		}
		public virtual void PlayBonusTrigger( int _nTrigger )
		{
		}

		public virtual HydraPaylineRenderer CreatePaylineRenderer(PhantomSprite _scalingSprite)
		{
			// Uses the payline and paybox drawables from the base asset map, which must already be
			// assigned when this is called.
			return new HydraPaylineRenderer( pAssetMap_HydraBase.paylineDrawable, pAssetMap_HydraBase.payboxDrawable, _scalingSprite);
		}

		public virtual void DoReelAnticipationVisuals( int _iReelId )
		{	
		}
		public virtual void ResetAnticipationSoundToDefault()
		{
			
		}

		#endregion

		#endregion Methods
	}
}
