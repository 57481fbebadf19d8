/*
 * Wraps one drawable (texture, tile map, animating tile map, AE composition, text, particle system
 * or movie) with a position, a render transform and a timed queue of actions that animate it.
 * Callers queue actions with start times on the sprite's clock. Each Update copies the base
 * transform into the render transform, multiplies in an optional modifier, resets the position to
 * its base, then evaluates every started action through an easing curve: in-progress values go to
 * the render transform and current position, and end values are committed to the base ones once an
 * action's time is over. Draw then renders the drawable through DrawAtPosition, once or several
 * times for motion or static blur, with attached components called before and after. When
 * PhantomUtil.bInstaSpinsEnabled is set, queuing an action applies its end state at once instead
 * of animating it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class PhantomSprite : ITransformable
    {
        /// <summary>
        /// Signature of the clock that times queued actions; the value it returns must be in the
        /// same units as the start times and durations handed to the Queue* methods.
        /// </summary>
        public delegate float GetTimeFunction();

        #region Static Definitions

        /// <summary>
        /// Per-instance clock read by Update for every queued action, so assigning a different
        /// function moves this sprite's actions onto that clock. AddQueuedAction, UpdatePulseFade
        /// and UpdatePulseScale call PhantomUtil.PhantomGetTimeMS directly instead of this
        /// delegate.
        /// </summary>
        public GetTimeFunction GetTimeMS = PhantomUtil.PhantomGetTimeMS;

        // Fade levels: the alpha of the render transform.
        public const float TRANSPARENT = 0.0f;
        public const float OPAQUE = 1.0f;

        #endregion

        #region Variable Declarations and Definitions

        /// <summary>
        /// Draw returns at once while this is false. The typed constructors and CreateFrom* methods
        /// set it true; the parameterless constructor leaves it false until SetVisible or a queued
        /// SET_VISIBLE action changes it.
        /// </summary>
        protected bool m_bVisible;
        /// <summary>
        /// Pending timed actions, evaluated in list order on every Update. When two started actions
        /// write the same value, the later entry wins for that frame. Entries are removed in the
        /// frame their time runs out.
        /// </summary>
        protected PhantomArrayList<PhantomSpriteQueuedAction> m_queuedActions = new PhantomArrayList<PhantomSpriteQueuedAction>();
        protected RenderTransform m_RenderTransform = new RenderTransform();   // copy of base transform that is then modified by queuedActions
        /// <summary>
        /// Persistent transform: Set* methods and finished actions write here, and Update copies it
        /// over m_RenderTransform at the start of every frame, which is why values written only to
        /// the render transform last one frame.
        /// </summary>
        protected RenderTransform m_BaseRenderTransform = new RenderTransform();
        /// <summary>
        /// Optional transform held by reference and folded into the render transform on each
        /// Update; null means no modification.
        /// </summary>
        protected RenderTransform m_ModifierRenderTransform;

        /// <summary>
        /// Frame index drawn for a plain tile map and returned by GetCurrentTile when no animating
        /// composition is set; animating compositions report their own frame instead.
        /// </summary>
        protected int m_iCurrentTile;

        //position
        protected float m_iXPos;
        /// <summary>
        /// Current mid-point used for drawing, text anchoring and particle updates. Update resets
        /// it to the base pair below each frame before running moves override it, so only the base
        /// pair persists between frames.
        /// </summary>
        protected float m_iYPos;
        /// <summary>
        /// Persistent mid-point, written by SetMidPosition, SetPosition, SetMidPositionXY,
        /// ClearActionsQueue and finished move or parabola actions. Queue methods without a start
        /// position read it at queue time as their starting point.
        /// </summary>
        protected float m_iBaseXPos;
        protected float m_iBaseYPos;

        //dimensions
        protected float m_fWidth;
        /// <summary>
        /// Size captured when a constructor or CreateFrom* method sets the drawable; GetPosition
        /// uses it to turn the mid-point into a corner. The text and particle paths don't set it,
        /// and the plain setters don't refresh it.
        /// </summary>
        protected float m_fHeight;
        /// <summary>
        /// Fraction handed to PhantomText.DrawWithinWidth; values below 1.0 select that call, and
        /// 1.0 or more draws the text normally.
        /// </summary>
        protected float m_fDrawTextWithinWidth = 1.0f;

        // C'Mon, Once up on a time, blur was cool.
        protected float blurXStep;
        /// <summary>
        /// Static blur offset per copy: Draw places copy ii at ii times these steps away from the
        /// mid-point.
        /// </summary>
        protected float blurYStep;
        /// <summary>
        /// When set, static blur also draws copies on the negative side of the sprite, giving a
        /// symmetric smear.
        /// </summary>
        protected bool blurIsBidirectional;
        /// <summary>
        /// Number of blur copies for either blur mode; zero makes Draw draw the sprite once.
        /// </summary>
        protected int blurStepCount;
        /// <summary>
        /// Motion blur records a trail entry once every blurSkipCount + 1 Update calls: 0 records
        /// every frame, 2 records every third frame.
        /// </summary>
        protected int blurSkipCount;
        /// <summary>
        /// Frames counted since the last trail record; compared against blurSkipCount in Update and
        /// reset by ResetMotionBlur.
        /// </summary>
        protected int blurSkipCounter;
        /// <summary>
        /// Past draw states for motion blur, oldest first. Its length stays at blurStepCount
        /// because each new record removes the front entry before pushing at the back.
        /// </summary>
        protected PhantomArrayList<BlurPosition> blurLastPositions = new PhantomArrayList<BlurPosition>();
        /// <summary>
        /// Selects the motion trail over static blur in Draw; set by a MOTION_BLUR action and
        /// cleared by STATIC_BLUR or ResetMotionBlur.
        /// </summary>
        protected bool bDoingMotionBlur;
        /// <summary>
        /// Alpha lost per step away from the sprite, 1 / (blurStepCount + 1); three steps give
        /// 0.25.
        /// </summary>
        protected float blurAlphaStep;

        //cross fade variables
        protected bool m_bDoingCrossFade = false;
        protected int m_iStartCrossFadeFrame = 0;   // 1st frame, faded out
        protected int m_iEndCrossFadeFrame = 0;     // 2nd frame, faded in
        protected float m_fCrossFadePct = 0;        // [0-1] where 0 = 100% 1st frame, 1 = 100% 2nd frame

        //drawables
        //one of these types must be used when constructing a PhantomSprite
        protected PhantomTexture m_PhantomTexture = null;
        /// <summary>
        /// Drawing tests these in the order texture, tile map, animating tile map, AE composition,
        /// text, particle system, movie and uses only the first non-null one, so a second drawable
        /// assigned through a plain setter without nullPointers stays hidden behind the first.
        /// </summary>
        protected PhantomTileMap m_TileMap = null;
        protected AnimatingTileMap m_AnimatingTilemap = null;
        protected AnimatingAEComposition m_AnimatingAEComp = null;
        protected PhantomText m_PhantomText = null;
        protected PhantomParticleSystem m_phantomParticleSystem = null;
        /// <summary>
        /// Created by CreateFromMovieClip and unloaded by nullPointers; the static list below keeps
        /// a second reference to the same object.
        /// </summary>
        protected PhantomMovieTexture m_pMovieClip = null;

        //store transform value to satisfy ITransformable interface
        protected bool bUseTransformDraw = false;

        // pulsing fade
        protected bool bIsPulsingFade = false;
        /// <summary>
        /// Pulse settings are kept so UpdatePulseFade can re-queue the same cycle each time the
        /// queue drains; EndPulseFade zeroes them.
        /// </summary>
        protected float fPulseLowFade = 0;
        protected float fPulseHighFade = 0;
        protected float fPulseFadePeriodBeforeDelays = 0;
        protected float fPulseFadeDelayAfterFallingEdge = 0;
        protected float fPulseFadeDelayAfterRisingEdge = 0;

        // pulsing scale
        protected bool bIsPulsingScale = false;
        /// <summary>
        /// Scale counterpart of the pulse-fade settings, re-queued by UpdatePulseScale and zeroed
        /// by EndPulseScale.
        /// </summary>
        protected float fPulseLowScale = 0;
        protected float fPulseHighScale = 0;
        protected float fPulseScalePeriodBeforeDelays = 0;
        protected float fPulseScaleDelayAfterFallingEdge = 0;
        protected float fPulseScaleDelayAfterRisingEdge = 0;

        /// <summary>
        /// When false, Update hands the sprite's position to the particle system through Update(x,
        /// y) and drawing calls Draw() without one; when true, Update() gets no position and
        /// Draw(x, y) receives the draw position instead.
        /// </summary>
        protected bool m_bAffectParticlePosition;

        /// <summary>
        /// Attached components, called in insertion order for Update, PreDraw and PostDraw.
        /// </summary>
        List<IPhantomSpriteComponent> _components = new List<IPhantomSpriteComponent>();
        /// <summary>
        /// Every movie made by CreateFromMovieClip across all sprites, so UnloadAllMovies can
        /// release them together.
        /// </summary>
        private static readonly List<PhantomMovieTexture> _AllLoadedMovieTextures = new List<PhantomMovieTexture>();

        #endregion


        #region Main Routines

        /// <summary>
        /// Leaves every drawable null and m_bVisible false; the sprite draws nothing until a
        /// CreateFrom* call or setter gives it a drawable and it is made visible.
        /// </summary>
        public PhantomSprite()
        {
            nullPointers();

            Init();
        }

        //Constructor
        public PhantomSprite(AnimatingComposition comp)
        {
            nullPointers();
            // Dispatches on the runtime type; a composition of any other type leaves every
            // drawable null and the size at zero, but the sprite is still marked visible.
            if (comp is AnimatingTileMap)
            {
                m_AnimatingTilemap = comp as AnimatingTileMap;
                m_fWidth = m_AnimatingTilemap.GetWidth();
                m_fHeight = m_AnimatingTilemap.GetHeight();
            }
            else if (comp is AnimatingAEComposition)
            {
                m_AnimatingAEComp = comp as AnimatingAEComposition;
                m_fWidth = m_AnimatingAEComp.GetWidth();
                m_fHeight = m_AnimatingAEComp.GetHeight();
            }

            m_bVisible = true;

            Init();
        }

        /// <summary>
        /// Size comes from the tile map's draw size, and the tile index starts at 0.
        /// </summary>
        public PhantomSprite(PhantomTileMap tileMap)
        {
            nullPointers();
            m_TileMap = tileMap;
            m_fWidth = tileMap.GetDrawWidth();
            m_fHeight = tileMap.GetDrawHeight();
            m_bVisible = true;
            m_iCurrentTile = 0;
			Init();
        }

        public PhantomSprite(PhantomTexture drawable)
        {
            nullPointers();
            m_PhantomTexture = drawable;
            m_fWidth = drawable.GetWidth();
            m_fHeight = drawable.GetHeight();
            m_bVisible = true;
			Init();
        }

        public PhantomSprite(AnimatingTileMap animatingSymbol)
        {
            nullPointers();
            m_AnimatingTilemap = animatingSymbol;
            m_fWidth = m_AnimatingTilemap.GetWidth();
            m_fHeight = m_AnimatingTilemap.GetHeight();
            m_bVisible = true;
			Init();
        }

        public PhantomSprite(AnimatingAEComposition animatingSymbol)
        {
            nullPointers();
            m_AnimatingAEComp = animatingSymbol;
            m_fWidth = m_AnimatingAEComp.GetWidth();
            m_fHeight = m_AnimatingAEComp.GetHeight();
            m_bVisible = true;
            Init();
        }
		
        /// <summary>
        /// Builds its own PhantomText, which nullPointers later unloads. Width and height are not
        /// set here, so on a fresh sprite GetPosition returns the mid-point itself.
        /// </summary>
        public PhantomSprite(string text, PhantomFont font)
        {
			nullPointers();
            m_PhantomText = new PhantomText(font);
            m_PhantomText.SetText(text);
            m_PhantomText.Update();
            m_bVisible = true;
            Init();
        }

        /// <summary>
        /// Starts with m_bAffectParticlePosition false, so Update feeds the sprite position into
        /// the particle system; CreateFromParticleSystem with a flag selects the other mode.
        /// </summary>
        public PhantomSprite(PhantomParticleSystem pPhantomParticleSystem)
        {
            nullPointers();

            m_phantomParticleSystem = pPhantomParticleSystem;
            m_bAffectParticlePosition = false;
            m_bVisible = true;

            Init();
        }

        /// <summary>
        /// The Contains check keeps an instance from being added twice; a second call with the same
        /// component does nothing.
        /// </summary>
        public void AddComponent(IPhantomSpriteComponent component)
        {
            if ( !_components.Contains(component) )
            {
                _components.Add(component);
            }
        }

        /// <summary>
        /// Removes the entry without calling the component's NullPointers, unlike nullPointers
        /// below.
        /// </summary>
        public void RemoveComponent(IPhantomSpriteComponent component)
        {
            _components.Remove(component);
        }

        /// <summary>
        /// Drops every component without notifying any of them.
        /// </summary>
        public void ClearComponents()
        {
            _components.Clear();
        }

        #region Memory Model
        //Utility Routines to help keep memory sane; null pointers where appropriate
        public void nullPointers()
        {
            // null all pointers
            foreach ( var component in _components )
            {
                // Each component releases what it holds on this sprite before the list is cleared,
                // so every CreateFrom* call and every content-changing queued action also detaches
                // all components.
                component.NullPointers(this);
            }
            _components.Clear();


            m_PhantomTexture = null;
            m_TileMap = null;	//no need to null tiles because they're deleted, and even if they're not, it's a good idea to null a pointer that may be dangling.

            m_AnimatingTilemap = null;
            m_AnimatingAEComp = null;

            m_phantomParticleSystem = null;

            // Text and movie objects are created by this class, so they are unloaded here; the
            // other drawables are only dropped as references and stay usable elsewhere.
            if (m_PhantomText != null)
            {
                m_PhantomText.Unload();
                m_PhantomText = null;
            }

            if (m_pMovieClip != null)
            {
                m_pMovieClip.Unload();
                m_pMovieClip = null;
            }
        }
		
		#endregion
 
        /// <summary>
        /// Resets only cross-fade and blur state; the action queue, transforms and position are
        /// left as they are. Every constructor, CreateFrom* method, Clone and CopyFrom ends with
        /// this call.
        /// </summary>
        public void Init()
        {
            m_bDoingCrossFade = false;

            ResetMotionBlur();
        }

        /// <summary>
        /// Takes effect at the next Draw; a queued SET_VISIBLE action calls this on every Update
        /// within its time window.
        /// </summary>
        public void SetVisible(bool _visible)
        {
            m_bVisible = _visible;
        }

        //Getters
        public PhantomPoint GetPosition()
        {
            // Turns the current mid-point into a top-left corner with the stored size: mid (100,
            // 50) with size 40 x 20 gives (80, 40). Scale and pivot are not taken into account.
            return new PhantomPoint(m_iXPos - m_fWidth / 2, m_iYPos - m_fHeight / 2);
        }
        public PhantomPoint GetMidPosition()
        {
            return new PhantomPoint(m_iXPos, m_iYPos);
        }
        /// <summary>
        /// Reads the render transform, so this is the value after the last Update or Modify call
        /// rather than the base value.
        /// </summary>
        public float GetFadeLevel()
        {
            return m_RenderTransform.color.a;
        }
        public float GetRotation()
        {
            return m_RenderTransform.rotate;
        }
        public float GetScale()
        {
            return m_RenderTransform.globalScale;
        }
        public float GetXScale()
        {
            return m_RenderTransform.xScale;
        }
        public float GetYScale()
        {
            return m_RenderTransform.yScale;
        }

        /// <summary>
        /// Returns the live render object; changes made through it last only until the next Update
        /// copies the base over it.
        /// </summary>
        public RenderTransform GetRenderTransform()
        {
            return m_RenderTransform;
        }

        public void SetRenderTransform(RenderTransform newTrans)
        {
            // Copies the values into the sprite's own base and render objects; newTrans itself is
            // not kept, and null is ignored.
            if (newTrans != null)
            {
                newTrans.CopyTo(m_BaseRenderTransform);
                m_BaseRenderTransform.CopyTo(m_RenderTransform);
            }
        }

        /// <summary>
        /// Stores the reference, so later edits the caller makes to the same object are picked up
        /// on every following Update.
        /// </summary>
        public void SetModifierRenderTransform(RenderTransform newTrans)
        {
            m_ModifierRenderTransform = newTrans;
        }
        /// <summary>
        /// Returns a fresh object carrying the modifier's values, or null when none is set, so the
        /// caller can't alter the stored modifier through the result.
        /// </summary>
        public RenderTransform GetModifierRenderTransformCopy()
        {
            if (m_ModifierRenderTransform != null)
            {
                var copy = new RenderTransform();
                m_ModifierRenderTransform.CopyTo(copy);
                return copy;
            }
            return null;
        }

        /// <summary>
        /// The animating tile map is checked before the AE composition here, whereas Draw lets the
        /// AE composition win when both are set.
        /// </summary>
        public int GetCurrentTile()
        {
            if (m_AnimatingTilemap != null)
            {
                return m_AnimatingTilemap.GetCurrentFrame();
            }
            if (m_AnimatingAEComp != null)
            {
                return m_AnimatingAEComp.GetCurrentFrame();
            }
            return m_iCurrentTile;
        }

        /// <summary>
        /// Counts frames 0 through the end frame for animating sources, so an end frame of 29 gives
        /// 30 whatever the start frame is. A plain tile map reports its own frame count, and text,
        /// texture, particle or movie sprites return 0.
        /// </summary>
        public int GetNumberOfTiles()
        {
            int iReturn = 0;
            if (m_TileMap != null)
            {
                iReturn = m_TileMap.GetNumFrames();
            }
            else if (m_AnimatingTilemap != null)
            {
                iReturn = m_AnimatingTilemap.GetEndFrame() + 1;
            }
            else if (m_AnimatingAEComp != null)
            {
                iReturn = m_AnimatingAEComp.GetEndFrame() + 1;
            }
            return iReturn;
        }

        public bool GetVisible()
        {
            return m_bVisible;
        }

        public bool GetHorizontalFlip()
        {
            return m_RenderTransform.horizFlip;
        }

        public float GetCurrentTextWidth()
        {
            if (m_PhantomText != null)
                return m_PhantomText.GetCurrentTextWidth();
            return 0.0f;
        }

        //Setters
        public void SetGravityPosition(float x, float y)
        {
            // Only particle sprites react; every other drawable ignores the call.
            if (m_phantomParticleSystem != null)
            {
                m_phantomParticleSystem.PlaceGravityWell(x, y);
            }
        }
        public void SetGravityPosition(PhantomPoint v)
        {
            SetGravityPosition(v.x, v.y);
        }
        /// <summary>
        /// Sets base and current position together and re-anchors text at once, so GetMidPosition
        /// and a text draw are right before the next Update.
        /// </summary>
        public void SetMidPosition(float x, float y)
        {
            m_iBaseXPos = x;
            m_iBaseYPos = y;
            m_iXPos = m_iBaseXPos;
            m_iYPos = m_iBaseYPos;

            if (m_PhantomText != null)
            {
                m_PhantomText.SetAnchorPosition(m_iXPos, m_iYPos);
                m_PhantomText.Update();
            }
        }
        public void SetMidPosition(PhantomPoint v)
        {
            SetMidPosition(v.x, v.y);
        }
        /// <summary>
        /// Converts a top-left corner into the mid-point with the drawable's live size: a 40 x 20
        /// texture placed at (80, 40) ends centred at (100, 50). For text, particle or movie
        /// sprites the base position is left as it was and the current position is only reset to
        /// it.
        /// </summary>
        public void SetPosition(float x, float y)
        {
            if (m_PhantomTexture != null)
            {
                m_iBaseXPos = x + m_PhantomTexture.GetWidth() / 2;
                m_iBaseYPos = y + m_PhantomTexture.GetHeight() / 2;
            }
            else if (m_TileMap != null)
            {
                m_iBaseXPos = x + m_TileMap.GetDrawWidth() / 2;
                m_iBaseYPos = y + m_TileMap.GetDrawHeight() / 2;
            }
            else if (m_AnimatingTilemap != null)
            {
                m_iBaseXPos = x + m_AnimatingTilemap.GetWidth() / 2;
                m_iBaseYPos = y + m_AnimatingTilemap.GetHeight() / 2;
            }
            else if (m_AnimatingAEComp != null)
            {
                m_iBaseXPos = x + m_AnimatingAEComp.GetWidth() / 2;
                m_iBaseYPos = y + m_AnimatingAEComp.GetHeight() / 2;
            }

            m_iXPos = m_iBaseXPos;
            m_iYPos = m_iBaseYPos;
        }
        /// <summary>
        /// Sets both compositions and the stored index, then returns this so calls can be chained.
        /// </summary>
        public PhantomSprite SetCurrentTile(int tile)
        {
            if (m_AnimatingTilemap != null)
            {
                m_AnimatingTilemap.SetCurrentFrame(tile);
            }
            if (m_AnimatingAEComp != null)
            {
                m_AnimatingAEComp.SetCurrentFrame(tile);
            }
            m_iCurrentTile = tile;

            return this;
        }

        public void PauseMovie()
        {
            if (m_pMovieClip != null)
            {
                m_pMovieClip.Pause();
            }
        }

        /// <summary>
        /// Reads and writes through to the movie; without a movie the getter reports false and the
        /// setter does nothing.
        /// </summary>
        public bool ShouldMoviePauseOnLastFrame
        {
            get
            {
                if(m_pMovieClip == null)
                    return false;
                else
                    return m_pMovieClip.ShouldPauseOnLastFrame;
            }
            set
            {
                if (m_pMovieClip != null)
                {
                    m_pMovieClip.ShouldPauseOnLastFrame = value;
                }
            }
        }

        /// <summary>
        /// Picks the end frame when playback is flipped and the start frame otherwise. When both
        /// compositions are set, m_iCurrentTile takes the AE composition's choice, and with neither
        /// it becomes 0.
        /// </summary>
        public void SetCurrentTileToFinalFrame()
        {
            int iFrameNum = 0;
            if (m_AnimatingTilemap != null)
            {
                if (m_AnimatingTilemap.IsFlippedPlayback())
                {
                    iFrameNum = m_AnimatingTilemap.GetEndFrame();
                }
                else
                {
                    iFrameNum = m_AnimatingTilemap.GetStartFrame();
                }
                m_AnimatingTilemap.SetCurrentFrame(iFrameNum);
            }
            if (m_AnimatingAEComp != null)
            {
                if (m_AnimatingAEComp.IsFlippedPlayback())
                {
                    iFrameNum = m_AnimatingAEComp.GetEndFrame();
                }
                else
                {
                    iFrameNum = m_AnimatingAEComp.GetStartFrame();
                }
                m_AnimatingAEComp.SetCurrentFrame(iFrameNum);
            }
            m_iCurrentTile = iFrameNum;
        }

        private void SetPhantomText(PhantomText text)
        {
            m_PhantomText = text;
        }
        private PhantomText GetPhantomText()
        {
            return m_PhantomText;
        }
        public void SetText(string text)
        {
            if (m_PhantomText != null)
            {
                m_PhantomText.SetText(text);
            }
        }
        public string GetText()
        {
            if (m_PhantomText != null)
            {
                return m_PhantomText.GetText();
            }
            return string.Empty;
        }
        public void SetTextOrientation(int iValue)
        {	//	iValues are the various enums listed in PhantomText.cs
            // iValue is a bit mask: each set bit calls its setter, tested in the order left,
            // center, right, top, middle, bottom, so when several bits of one axis are set all
            // their setters run in that order. Sprites without text ignore the call.
            if (m_PhantomText != null)
            {
                if ((iValue & PhantomText.PHANTOM_TEXT_ALIGN_LEFT) != 0)
                {
                    m_PhantomText.SetLeftAligned();
                }
                if ((iValue & PhantomText.PHANTOM_TEXT_ALIGN_CENTER) != 0)
                {
                    m_PhantomText.SetCenterAligned();
                }
                if ((iValue & PhantomText.PHANTOM_TEXT_ALIGN_RIGHT) != 0)
                {
                    m_PhantomText.SetRightAligned();
                }
                if ((iValue & PhantomText.PHANTOM_TEXT_ALIGN_TOP) != 0)
                {
                    m_PhantomText.SetTopAligned();
                }
                if ((iValue & PhantomText.PHANTOM_TEXT_ALIGN_MIDDLE) != 0)
                {
                    m_PhantomText.SetMiddleAligned();
                }
                if ((iValue & PhantomText.PHANTOM_TEXT_ALIGN_BOTTOM) != 0)
                {
                    m_PhantomText.SetBottomAligned();
                }
            }
        }

        /// <summary>
        /// Written straight to the text object; no Update of the text is forced here, so the new
        /// spacing applies when PhantomText next lays out.
        /// </summary>
        public void SetTextLineSpacing(float fSpacing)
        {
            if (m_PhantomText != null)
            {
                m_PhantomText.LineSpacing = fSpacing;
            }
        }

        /// <summary>
        /// Hands text, line width and line limit to PhantomText; sprites without text ignore the
        /// call.
        /// </summary>
        public void SetTextWrapped(string text, int lineWidth, int maxLines)
        {
            if (m_PhantomText != null)
            {
                m_PhantomText.SetTextWrapped(text, lineWidth, maxLines);
            }
        }

        /// <summary>
        /// A queued HORIZONTAL_FLIP action writes the same pair, and a modifier with horizFlip set
        /// toggles the result again during Update.
        /// </summary>
        public void SetHorizontalFlip(bool bFlip)
        {
            m_BaseRenderTransform.horizFlip = bFlip;
            m_RenderTransform.horizFlip = m_BaseRenderTransform.horizFlip;
        }
        public void SetVerticalFlip(bool bFlip)
        {
            m_BaseRenderTransform.vertFlip = bFlip;
            m_RenderTransform.vertFlip = m_BaseRenderTransform.vertFlip;
        }

        /// <summary>
        /// Enables usePivot on both transforms; GetPivot reads the base copy, so a modifier never
        /// affects what it returns.
        /// </summary>
        public void SetPivot(PhantomPoint pivotPoint)
        {
            m_BaseRenderTransform.pivot = pivotPoint;
            m_BaseRenderTransform.usePivot = true;

            m_RenderTransform.pivot = m_BaseRenderTransform.pivot;
            m_RenderTransform.usePivot = true;
        }

        /// <summary>
        /// Returns the pivot to (0, 0) and disables it on both transforms.
        /// </summary>
        public void ResetPivot()
        {
            m_BaseRenderTransform.pivot = new PhantomPoint(0, 0);
            m_BaseRenderTransform.usePivot = false;

            m_RenderTransform.pivot = m_BaseRenderTransform.pivot;
            m_RenderTransform.usePivot = false;
        }

        public PhantomPoint GetPivot()
        {
            return m_BaseRenderTransform.pivot;
        }

        /// <summary>
        /// Clears both blur modes and the trail, after which Draw falls back to a single draw at
        /// full alpha.
        /// </summary>
        public void ResetMotionBlur()
        {
            blurXStep = 0.0f;
            blurYStep = 0.0f;
            blurIsBidirectional = false;
            blurStepCount = 0;
            blurSkipCount = 0;

            blurLastPositions.Clear();

            bDoingMotionBlur = false;
            // blurXStep was zeroed a few lines above, so this sets the alpha step to 0 as well.
            blurAlphaStep = blurXStep;
            blurSkipCounter = 0;
        }

        /// <summary>
        /// Meant to run once per frame before Draw: Draw and the getters read the render transform
        /// and current position built here. Nothing in this method advances time; action progress
        /// comes solely from comparing GetTimeMS() with each action's start time and duration.
        /// </summary>
        public void Update()
        {
            //start update for this element
            m_BaseRenderTransform.CopyTo(m_RenderTransform);
            // Modifier combination: colour channels and scales multiply, rotation adds, flips and
            // additive blending toggle. Base alpha 0.5 with modifier alpha 0.5 renders at 0.25,
            // and a flipped base under a flipped modifier draws unflipped.
            if (m_ModifierRenderTransform != null)
            {
                m_RenderTransform.color.r *= m_ModifierRenderTransform.color.r;
                m_RenderTransform.color.g *= m_ModifierRenderTransform.color.g;
                m_RenderTransform.color.b *= m_ModifierRenderTransform.color.b;
                m_RenderTransform.color.a *= m_ModifierRenderTransform.color.a;

                m_RenderTransform.globalScale *= m_ModifierRenderTransform.globalScale;
                m_RenderTransform.xScale *= m_ModifierRenderTransform.xScale;
                m_RenderTransform.yScale *= m_ModifierRenderTransform.yScale;

                m_RenderTransform.rotate += m_ModifierRenderTransform.rotate;

                m_RenderTransform.horizFlip ^= m_ModifierRenderTransform.horizFlip; // Toggle
                m_RenderTransform.vertFlip ^= m_ModifierRenderTransform.vertFlip;	// Toggle

                m_RenderTransform.bAdditive ^= m_ModifierRenderTransform.bAdditive;
            }

            // Position restarts from base each frame; only running move and parabola actions
            // change it, and it is committed to base only when such an action finishes.
            m_iXPos = m_iBaseXPos;
            m_iYPos = m_iBaseYPos;

            // Walks the whole queue every frame; actions whose start time has not arrived are
            // skipped but kept for later frames.
            for (int i = 0; i < m_queuedActions.Count; i++)
            {
                PhantomSpriteQueuedAction queuedAction = m_queuedActions[i];
                bool bDeleteAction = false;

                // An action is evaluated on each Update from its start time until start +
                // duration, so one-shot types such as SET_VISIBLE, PLAY_SOUND or START_ANIMATION
                // fire on every Update inside that window, and exactly once when the duration is
                // zero. The fraction below for start 1000, duration 400 at time 1100 is 0.25; with
                // zero duration it becomes infinite once time passes the start, and the clamp
                // turns that into 1.
                if (GetTimeMS() >= queuedAction.startTime)
                {
                    //determine how much we should be lerping
                    float lerpValue = (GetTimeMS() - queuedAction.startTime) / queuedAction.duration;

                    // clamp time between [0, 1]
                    lerpValue = Mathf.Min(Mathf.Max(lerpValue, 0.0f), 1.0f);

                    // Reversal happens before the curve, so a reversed action runs the same curve
                    // on 1 - t; a fraction of 0.25 becomes 0.75.
                    if (queuedAction.interpolateBackwards)
                    {
                        lerpValue = 1.0f - lerpValue;
                    }

                    // Curves reshape the clamped fraction; any type without a case here, such as
                    // NONE, leaves it linear.
                    switch (queuedAction.interpolationType)
                    {
                        default:
                            break;
                        // Raises t to interpParam1: with 2, t = 0.5 becomes 0.25, a slow start. A
                        // parameter of zero or below is rewritten to 1 on the action itself and
                        // leaves t linear from then on.
                        case PhantomSpriteInterpolationCurveTypes.EXPONENTIAL:
                            if (queuedAction.interpParam1 <= 0.0f)
                            {
                                queuedAction.interpParam1 = 1.0f;
                            }
                            else if (queuedAction.interpParam1 != 1.0f)
                            {
                                lerpValue = Mathf.Pow(lerpValue, queuedAction.interpParam1);
                            }
                            break;
                        // Mirror of the exponential case: with 2, t = 0.5 becomes 1 - 0.5^2 =
                        // 0.75, a fast start and slow end.
                        case PhantomSpriteInterpolationCurveTypes.SWAPPED_EXPONENTIAL:
                            if (queuedAction.interpParam1 <= 0.0f)
                            {
                                queuedAction.interpParam1 = 1.0f;
                            }
                            else if (queuedAction.interpParam1 != 1.0f)
                            {
                                lerpValue = 1.0f - Mathf.Pow(1.0f - lerpValue, queuedAction.interpParam1);
                            }
                            break;
                        // Cosine ease in and out: t = 0.25 gives 0.5 * (1 - cos(pi/4)) ≈ 0.146,
                        // and t = 0.5 gives exactly 0.5.
                        case PhantomSpriteInterpolationCurveTypes.SINUSOIDAL_IN_OUT:
                            lerpValue = -0.5f * (Mathf.Cos(lerpValue * Mathf.PI) - 1);
                            break;
                        // Piecewise quadratic ease: t = 0.25 gives 2 * 0.0625 = 0.125; t = 0.75
                        // maps to s = 0.5 and -0.5 * (0.5 * -1.5 - 1) = 0.875, so both halves meet
                        // at 0.5.
                        case PhantomSpriteInterpolationCurveTypes.QUADRATIC_IN_OUT:
                            if (lerpValue < 0.5f)
                            {
                                lerpValue = 2.0f * lerpValue * lerpValue;
                            }
                            else
                            {
                                float scaledVal = lerpValue * 2.0f - 1.0f;
                                lerpValue = -0.5f * (scaledVal * (scaledVal - 2.0f) - 1.0f);
                            }
                            break;
                    }

                    // Interim values go only to the render transform, the current position or the
                    // tile index; the finishing switch further down commits base values.
                    switch (queuedAction.actionType)
                    {
                        default:
                            break;
                        // Linear in the eased fraction: a fade from 0.2 to 1.0 at t = 0.5 gives
                        // alpha 0.6.
                        case PhantomSpriteQueuedActionTypes.FADE:
                            m_RenderTransform.color.a = queuedAction.startPct + (queuedAction.endPct - queuedAction.startPct) * lerpValue;
                            break;
                        case PhantomSpriteQueuedActionTypes.MOVE:
                            m_iXPos = queuedAction.startPos.x + (queuedAction.endPos.x - queuedAction.startPos.x) * lerpValue;
                            m_iYPos = queuedAction.startPos.y + (queuedAction.endPos.y - queuedAction.startPos.y) * lerpValue;
                            break;
                        case PhantomSpriteQueuedActionTypes.TILE_MAP_ANIMATION:
                            // With a loop length the frame wraps inside [loopFrameOffset,
                            // loopFrameOffset + framesInOneLoop): maxTileMapFrames 20, startFrame
                            // 0, offset 2 and loop 8 at t = 0.5 give (10 - 2) % 8 + 2 = 2. The
                            // float result is truncated to an int.
                            if (queuedAction.framesInOneLoop > 0)
                            {
                                m_iCurrentTile = (int)((queuedAction.maxTileMapFrames * lerpValue + queuedAction.startFrame - queuedAction.loopFrameOffset) % queuedAction.framesInOneLoop + queuedAction.loopFrameOffset);
                            }
                            else
                            {
                                // Without a loop length the frame runs linearly from startFrame
                                // across maxTileMapFrames frames, truncated to an int.
                                m_iCurrentTile = (int)(queuedAction.maxTileMapFrames * lerpValue + queuedAction.startFrame);
                            }
                            break;
                        case PhantomSpriteQueuedActionTypes.SET_VISIBLE:
                            this.SetVisible(queuedAction.bVis);
                            break;
                        // Only records the fraction; DrawAtPosition splits alpha between the two
                        // tiles with it while a cross-fade is active.
                        case PhantomSpriteQueuedActionTypes.CROSS_FADE:
                            m_fCrossFadePct = lerpValue;
                            break;
                        // Scale, per-axis scale and rotation share one pattern: startPct and
                        // endPct hold the two values, interpolated by the eased fraction.
                        case PhantomSpriteQueuedActionTypes.SCALE:
                            m_RenderTransform.globalScale = queuedAction.startPct + (queuedAction.endPct - queuedAction.startPct) * lerpValue;
                            break;
                        case PhantomSpriteQueuedActionTypes.SCALE_X:
                            m_RenderTransform.xScale = queuedAction.startPct + (queuedAction.endPct - queuedAction.startPct) * lerpValue;
                            break;
                        case PhantomSpriteQueuedActionTypes.SCALE_Y:
                            m_RenderTransform.yScale = queuedAction.startPct + (queuedAction.endPct - queuedAction.startPct) * lerpValue;
                            break;
                        case PhantomSpriteQueuedActionTypes.ROTATE:
                            m_RenderTransform.rotate = queuedAction.startPct + (queuedAction.endPct - queuedAction.startPct) * lerpValue;
                            break;
                        // Passes the action's own flag, so the instant-mode check in
                        // StartAnimation can be bypassed per action.
                        case PhantomSpriteQueuedActionTypes.START_ANIMATION:
                            this.StartAnimation(queuedAction.bIgnoreInstaSpins);
                            break;
                        case PhantomSpriteQueuedActionTypes.STOP_ANIMATION:
                            this.StopAnimation();
                            break;
                        case PhantomSpriteQueuedActionTypes.KILL_PARTICLES:
                            this.KillParticles();
                            break;
                        case PhantomSpriteQueuedActionTypes.HORIZONTAL_FLIP:
                            m_BaseRenderTransform.horizFlip = queuedAction.bFlip;
                            m_RenderTransform.horizFlip = m_BaseRenderTransform.horizFlip;
                            break;
                        case PhantomSpriteQueuedActionTypes.VERTICAL_FLIP:
                            m_BaseRenderTransform.vertFlip = queuedAction.bFlip;
                            m_RenderTransform.vertFlip = m_BaseRenderTransform.vertFlip;
                            break;
                        // X moves linearly while Y follows PhantomUtil.SkewedParabola with
                        // parabolaHeight; the horizontal variant below swaps the roles and uses
                        // parabolaWidth.
                        case PhantomSpriteQueuedActionTypes.SKEWED_PARABOLA:
                            m_iXPos = queuedAction.startPos.x + (queuedAction.endPos.x - queuedAction.startPos.x) * lerpValue;
                            m_iYPos = PhantomUtil.SkewedParabola(queuedAction.startPos.y, queuedAction.endPos.y, queuedAction.parabolaHeight, lerpValue);
                            break;
                        case PhantomSpriteQueuedActionTypes.SKEWED_PARABOLA_HORIZONTAL:
                            m_iXPos = PhantomUtil.SkewedParabola(queuedAction.startPos.x, queuedAction.endPos.x, queuedAction.parabolaWidth, lerpValue);
                            m_iYPos = queuedAction.startPos.y + (queuedAction.endPos.y - queuedAction.startPos.y) * lerpValue;
                            break;

                        // C'Mon, Once up on a time, blur was cool.
                        case PhantomSpriteQueuedActionTypes.MOTION_BLUR:
                            // Turns on the motion trail: the trail list is refilled with
                            // blurStepCount default entries, which Draw shows only once their draw
                            // flag is set, and the alpha step becomes 1 / (count + 1).
                            blurStepCount = (int)queuedAction.blurStepCount;
                            blurSkipCount = (int)queuedAction.blurSkipCount;
                            bDoingMotionBlur = true;
                            blurAlphaStep = 1.0f / (blurStepCount + 1);
                            blurIsBidirectional = false;
                            blurLastPositions.Clear();
                            for (var jj = 0; jj < ((int)blurStepCount); ++jj)
                            {
                                blurLastPositions.PushBack(new BlurPosition());
                            }
                            break;
                        // Static blur replaces the motion trail; a step count of 0 with zero
                        // offsets, as queued by QueueMotionBlurOff, turns both blur modes off in
                        // Draw.
                        case PhantomSpriteQueuedActionTypes.STATIC_BLUR:
                            blurXStep = queuedAction.blurXStep;
                            blurYStep = queuedAction.blurYStep;
                            blurStepCount = (int)queuedAction.blurStepCount;
                            blurIsBidirectional = queuedAction.blurIsBidirectional;
                            blurAlphaStep = 1.0f / (blurStepCount + 1);
                            bDoingMotionBlur = false;
                            break;

                        // sounds
                        case PhantomSpriteQueuedActionTypes.PLAY_SOUND:
                            // The loop flag chooses between Loop and Play on the sample.
                            if (queuedAction.bLoopSample)
                            {
                                queuedAction.sample.Loop();
                            }
                            else
                            {
                                queuedAction.sample.Play();
                            }
                            break;
                        case PhantomSpriteQueuedActionTypes.STOP_SOUND:
                            queuedAction.sample.Stop();
                            break;
                        // The loop flag selects which mode value goes to SetFadeIn; the fade-out
                        // case below likewise passes one of two values depending on whether the
                        // sample pauses after the fade.
                        case PhantomSpriteQueuedActionTypes.FADE_IN_SOUND:
                            if (queuedAction.bLoopSample)
                            {
                                queuedAction.sample.SetFadeIn(queuedAction.sampleFadeDuration, queuedAction.endSampleVolume, 2);
                            }
                            else
                            {
                                queuedAction.sample.SetFadeIn(queuedAction.sampleFadeDuration, queuedAction.endSampleVolume, 1);
                            }
                            break;
                        case PhantomSpriteQueuedActionTypes.FADE_OUT_SOUND:
                            if (queuedAction.bPauseSampleAfterFade)
                            {
                                queuedAction.sample.SetFadeOut(queuedAction.sampleFadeDuration, -1, 4);
                            }
                            else
                            {
                                queuedAction.sample.SetFadeOut(queuedAction.sampleFadeDuration, -1, 8);
                            }
                            break;
                        // Changes the string only; the anchor and layout are refreshed by the text
                        // Update further down in this method.
                        case PhantomSpriteQueuedActionTypes.CHANGE_TEXT:
                            if (m_PhantomText != null)
                            {
                                m_PhantomText.SetText(queuedAction.newText);
                            }
                            break;
                        case PhantomSpriteQueuedActionTypes.CHANGE_TEXTURE:
                            // Content-changing actions call nullPointers first, which unloads any
                            // text or movie and detaches every component before the new drawable
                            // is stored. The stored width and height are not refreshed.
                            this.nullPointers();
                            m_PhantomTexture = queuedAction.newTexture;
                            break;
                        case PhantomSpriteQueuedActionTypes.CHANGE_TILEMAP:
                            this.nullPointers();
                            m_TileMap = queuedAction.newTilemap;
                            break;
                        // Both fields are taken from the action, so whichever composition type it
                        // carries replaces the other one.
                        case PhantomSpriteQueuedActionTypes.CHANGE_ANIMATING_TILEMAP:
                            this.nullPointers();
                            m_AnimatingTilemap = queuedAction.newAnimatingTileMap;
                            m_AnimatingAEComp = queuedAction.newAnimatingAEComp;
                            break;
                        case PhantomSpriteQueuedActionTypes.CHANGE_PARTICLE_SYSTEM:
                            this.nullPointers();
                            m_phantomParticleSystem = queuedAction.ParticleSystem;
                            break;
                        // Interpolates all four channels and replaces the whole render colour,
                        // alpha included, so a running fade earlier in the queue is overridden for
                        // this frame.
                        case PhantomSpriteQueuedActionTypes.COLOR_SHIFT:
                            PhantomColor newColorDiff = new PhantomColor(queuedAction.startColor.r + (queuedAction.endColor.r - queuedAction.startColor.r) * lerpValue,
                                queuedAction.startColor.g + (queuedAction.endColor.g - queuedAction.startColor.g) * lerpValue,
                                queuedAction.startColor.b + (queuedAction.endColor.b - queuedAction.startColor.b) * lerpValue,
                                queuedAction.startColor.a + (queuedAction.endColor.a - queuedAction.startColor.a) * lerpValue);
                            m_RenderTransform.color = newColorDiff;
                            break;
                        // Layer actions go through GetAEComp, which throws when the sprite holds
                        // an animating tile map instead of an AE composition.
                        case PhantomSpriteQueuedActionTypes.COLOR_SHIFT_AE_COMP_LAYER:
                            PhantomColor newLayerColor = new PhantomColor(queuedAction.startColor.r + (queuedAction.endColor.r - queuedAction.startColor.r) * lerpValue,
                                queuedAction.startColor.g + (queuedAction.endColor.g - queuedAction.startColor.g) * lerpValue,
                                queuedAction.startColor.b + (queuedAction.endColor.b - queuedAction.startColor.b) * lerpValue,
                                queuedAction.startColor.a + (queuedAction.endColor.a - queuedAction.startColor.a) * lerpValue);
                            this.GetAEComp().SetColorForLayer(queuedAction.iLayer, newLayerColor);
                            break;
                        case PhantomSpriteQueuedActionTypes.DISABLE_AE_COMP_LAYER:
                            this.GetAEComp().SetLayerDisabled(queuedAction.iLayer, queuedAction.bDisableLayer);
                            break;
                        case PhantomSpriteQueuedActionTypes.REPLACE_AE_COMP_LAYER_WITH_PHANTOM_SPRITE:
                            this.GetAEComp().ReplaceLayerWithPhantomSprite(queuedAction.iLayer, queuedAction.sprite_Replacement, false);
                            break;
                        // Forwards the stored frame range, rate, looping and hold settings to the
                        // AE composition on each Update inside the action's window.
                        case PhantomSpriteQueuedActionTypes.SET_PLAYBACK_INFO:
                            GetAEComp().SetPlaybackInfo(queuedAction.startFrame, queuedAction.endFrame, queuedAction.fps, queuedAction.bLoops, queuedAction.fLoopDelay, queuedAction.iHoldFrameIn, queuedAction.iLoopBackToFrame);
                            break;
                        case PhantomSpriteQueuedActionTypes.PAUSE_MOVIE:
                            this.PauseMovie();
                            break;
                    }

                    //if the interpolation time is over we can close out this action queue
                    if (GetTimeMS() >= queuedAction.startTime + queuedAction.duration)
                    {
                        // Runs once, in the frame the action's time is over, after the interim
                        // switch has already applied the final eased fraction.
                        switch (queuedAction.actionType)
                        {
                            default:
                                break;
                            // Commits the end value to the base so it survives the base-to-render
                            // copy at the start of later Updates.
                            case PhantomSpriteQueuedActionTypes.FADE:
                                m_BaseRenderTransform.color.a = queuedAction.endPct;
                                m_RenderTransform.color.a = m_BaseRenderTransform.color.a;
                                break;

                            case PhantomSpriteQueuedActionTypes.MOVE:
                                m_iBaseXPos = queuedAction.endPos.x;
                                m_iBaseYPos = queuedAction.endPos.y;
                                m_iXPos = m_iBaseXPos;
                                m_iYPos = m_iBaseYPos;
                                break;
                            // A finished cross-fade leaves full base alpha and settles on the end
                            // frame.
                            case PhantomSpriteQueuedActionTypes.CROSS_FADE:
                                m_BaseRenderTransform.color.a = 1.0f;
                                m_RenderTransform.color.a = m_BaseRenderTransform.color.a;
                                m_iCurrentTile = queuedAction.endFrame;
                                break;
                            case PhantomSpriteQueuedActionTypes.SCALE:
                                m_BaseRenderTransform.globalScale = queuedAction.endPct;
                                m_RenderTransform.globalScale = m_BaseRenderTransform.globalScale;
                                break;
                            case PhantomSpriteQueuedActionTypes.SCALE_X:
                                m_BaseRenderTransform.xScale = queuedAction.endPct;
                                m_RenderTransform.xScale = m_BaseRenderTransform.xScale;
                                break;
                            case PhantomSpriteQueuedActionTypes.SCALE_Y:
                                m_BaseRenderTransform.yScale = queuedAction.endPct;
                                m_RenderTransform.yScale = m_BaseRenderTransform.yScale;
                                break;
                            case PhantomSpriteQueuedActionTypes.ROTATE:
                                m_BaseRenderTransform.rotate = queuedAction.endPct;
                                m_RenderTransform.rotate = m_BaseRenderTransform.rotate;
                                break;
                            case PhantomSpriteQueuedActionTypes.SKEWED_PARABOLA:
                                m_iBaseXPos = queuedAction.endPos.x;
                                m_iBaseYPos = queuedAction.endPos.y;
                                m_iXPos = m_iBaseXPos;
                                m_iYPos = m_iBaseYPos;
                                break;
                            case PhantomSpriteQueuedActionTypes.SKEWED_PARABOLA_HORIZONTAL:
                                m_iBaseXPos = queuedAction.endPos.x;
                                m_iBaseYPos = queuedAction.endPos.y;
                                m_iXPos = m_iBaseXPos;
                                m_iYPos = m_iBaseYPos;
                                break;
                            // Ends on endFrame, or on startFrame when the animation ran backwards.
                            case PhantomSpriteQueuedActionTypes.TILE_MAP_ANIMATION:
                                m_iCurrentTile = queuedAction.endFrame;
                                if (queuedAction.interpolateBackwards)
                                {
                                    m_iCurrentTile = queuedAction.startFrame;
                                }
                                break;
                            // FLIP_ANIMATION_PLAYBACK has no interim effect and acts only here, at
                            // completion, flipping both compositions when both are set.
                            case PhantomSpriteQueuedActionTypes.FLIP_ANIMATION_PLAYBACK:
                                if (m_AnimatingTilemap != null)
                                {
                                    m_AnimatingTilemap.FlipPlayback();
                                }
                                if (m_AnimatingAEComp != null)
                                {
                                    m_AnimatingAEComp.FlipPlayback();
                                }
                                break;
                            case PhantomSpriteQueuedActionTypes.COLOR_SHIFT:
                                // Only the base colour is written; the render colour already holds
                                // the end colour from the interim switch this frame.
                                m_BaseRenderTransform.color = queuedAction.endColor;
                                break;
                            case PhantomSpriteQueuedActionTypes.COLOR_SHIFT_AE_COMP_LAYER:
                                this.GetAEComp().SetColorForLayer(queuedAction.iLayer, queuedAction.endColor);
                                break;
                            case PhantomSpriteQueuedActionTypes.DISABLE_AE_COMP_LAYER:
                                break;
                            case PhantomSpriteQueuedActionTypes.REPLACE_AE_COMP_LAYER_WITH_PHANTOM_SPRITE:
                                break;
                        }

                        if (!bDeleteAction)
                        {
                            // Removing at i shifts later entries down, so i is decremented to
                            // visit the entry that moved into this slot.
                            m_queuedActions.RemoveAt(i);
                            --i;
                        }
                    }
                }
            }

            //end of action queues

            if (m_AnimatingTilemap != null)
            {
                // Compositions, text, particles and the movie advance after the queue so they see
                // this frame's tile index and position.
                m_AnimatingTilemap.Update();
            }
            if (m_AnimatingAEComp != null)
            {
                m_AnimatingAEComp.Update();
            }
            // Text is re-anchored every frame to the current mid-point; this is how text follows
            // moves, since DrawAtPosition ignores x and y for text.
            if (m_PhantomText != null)
            {
                m_PhantomText.SetAnchorPosition(m_iXPos, m_iYPos);
                m_PhantomText.Update();
            }

            if (m_phantomParticleSystem != null)
            {
                if (m_bAffectParticlePosition)
                {
                    m_phantomParticleSystem.Update();
                }
                else
                {
                    m_phantomParticleSystem.Update(m_iXPos, m_iYPos);
                }
            }

            if (m_pMovieClip != null)
            {
                m_pMovieClip.Update();
            }

            // Trail sampling runs after the queue has settled the current position: every
            // blurSkipCount + 1 frames the oldest entry is dropped and the current state pushed,
            // so the trail length stays constant.
            if (bDoingMotionBlur && blurStepCount > 0)
            {
                if (blurSkipCounter >= blurSkipCount)
                {
                    if (blurLastPositions.Count > 0)
                    {
                        blurLastPositions.RemoveAt(0);
                    }
                    // The frame stored with each trail entry comes from the animating tile map
                    // when present, else the AE composition, else m_iCurrentTile.
                    if (m_AnimatingTilemap != null)
                    {
                        blurLastPositions.PushBack(new BlurPosition(new PhantomPoint(m_iXPos, m_iYPos), m_RenderTransform, m_AnimatingTilemap.GetCurrentFrame(), m_iStartCrossFadeFrame, m_iEndCrossFadeFrame));
                    }
                    else if (m_AnimatingAEComp != null)
                    {
                        blurLastPositions.PushBack(new BlurPosition(new PhantomPoint(m_iXPos, m_iYPos), m_RenderTransform, m_AnimatingAEComp.GetCurrentFrame(), m_iStartCrossFadeFrame, m_iEndCrossFadeFrame));
                    }
                    else
                    {
                        blurLastPositions.PushBack(new BlurPosition(new PhantomPoint(m_iXPos, m_iYPos), m_RenderTransform, m_iCurrentTile, m_iStartCrossFadeFrame, m_iEndCrossFadeFrame));
                    }
                    blurSkipCounter = 0;
                }
                else
                {
                    ++blurSkipCounter;
                }
            }

            // Pulse modes re-queue their cycle once ActionsComplete reports everything done; the
            // new actions start being evaluated on the next Update.
            if (bIsPulsingFade)
            {
                UpdatePulseFade();
            }
            if (bIsPulsingScale)
            {
                UpdatePulseScale();
            }

            // update components
            foreach (var component in _components)
            {
                // Components run last, so they see this frame's final transform and position.
                component.Update(this);
            }
        }

        /// <summary>
        /// Renders the state built by the last Update; calling it twice without an Update in
        /// between draws the same frame again.
        /// </summary>
        public void Draw()
        {
            // The test uses render alpha, so a sprite faded to 0 skips component PreDraw and
            // PostDraw as well.
            if (m_bVisible == false || m_RenderTransform.color.a <= 0)
            {
                return;
            }

            // draw pre effects
            foreach ( var component in _components )
            {
                component.PreDraw(this);
            }

            // Tile index for drawing starts from m_iCurrentTile, is overridden by the animating
            // tile map, then by the AE composition when both are set.
            int currentTile = m_iCurrentTile;
            if (m_AnimatingTilemap != null)
            {
                currentTile = m_AnimatingTilemap.GetCurrentFrame();
            }
            if (m_AnimatingAEComp != null)
            {
                currentTile = m_AnimatingAEComp.GetCurrentFrame();
            }

            // only draw in special cases
            if (bDoingMotionBlur && blurStepCount > 0)
            {
                for (int jj = 0; jj < blurLastPositions.Count; ++jj)
                {
                    if (blurLastPositions[jj].draw)
                    {
                        // Trail entries are drawn oldest first with rising alpha: with 3 steps
                        // (alpha step 0.25) the three entries get 0.5, 0.75 and 1.0 times their
                        // stored alpha, then the live sprite is drawn on top at full alpha.
                        DrawAtPosition(blurLastPositions[jj].coord.x, blurLastPositions[jj].coord.y, 1.0f - blurAlphaStep * (blurLastPositions.Count - (jj + 1)), blurLastPositions[jj].tile, blurLastPositions[jj].startTile, blurLastPositions[jj].endTile, blurLastPositions[jj].trans);
                    }
                }
                DrawAtPosition(m_iXPos, m_iYPos, 1.0f, currentTile, m_iStartCrossFadeFrame, m_iEndCrossFadeFrame, m_RenderTransform);
            }
            else
            {
                // Static blur needs both a positive count and a non-zero offset; otherwise the
                // sprite is drawn once.
                if (blurStepCount > 0 && (blurXStep != 0 || blurYStep != 0))
                {
                    if (blurIsBidirectional)
                    {
                        // Negative-side copies are drawn farthest first so nearer, more opaque
                        // copies land on top.
                        for (int ii = blurStepCount; ii > 0; --ii)
                        {
                            DrawAtPosition(m_iXPos - blurXStep * ii, m_iYPos - blurYStep * ii, 1.0f - blurAlphaStep * ii, currentTile, m_iStartCrossFadeFrame, m_iEndCrossFadeFrame, m_RenderTransform);
                        }
                    }
                    // ii runs down to 0 so the undisplaced copy at full alpha is drawn last, on
                    // top. With 2 steps (alpha step 1/3) the copies at offsets 2 and 1 get alpha
                    // 0.33 and 0.67.
                    for (int ii = blurStepCount; ii >= 0; --ii)
                    {
                        DrawAtPosition(m_iXPos + blurXStep * ii, m_iYPos + blurYStep * ii, 1.0f - blurAlphaStep * ii, currentTile, m_iStartCrossFadeFrame, m_iEndCrossFadeFrame, m_RenderTransform);
                    }
                }
                else
                {
                    DrawAtPosition(m_iXPos, m_iYPos, 1.0f, currentTile, m_iStartCrossFadeFrame, m_iEndCrossFadeFrame, m_RenderTransform);
                }
            }

            // draw post effects
            foreach (var component in _components)
            {
                component.PostDraw(this);
            }
        }

        /// <summary>
        /// Draws the first non-null drawable at (x, y) with the transform's alpha multiplied by
        /// alphaMod for this call only. trans is often m_RenderTransform itself, so the original
        /// alpha is saved and restored at the end to keep getters and later draws unaffected.
        /// </summary>
        protected void DrawAtPosition(float x, float y, float alphaMod, int tile, int startTile, int endTile, RenderTransform trans)
        {
            // Skips the draw, and leaves alpha untouched, when the combined alpha is zero or
            // below.
            if (trans.color.a * alphaMod <= 0)
            {
                return;
            }

            float fPreservedAlpha = trans.color.a;
            trans.color.a *= alphaMod;

            if (m_PhantomTexture != null)
            {
                m_PhantomTexture.DrawMid(x, y, trans);
            }
            else if (m_TileMap != null)
            {
                // Cross-fade splits the alpha between the two tiles: total 0.8 at 25 percent draws
                // the start tile at 0.6 and the end tile at 0.2, then puts 0.8 back.
                if (m_bDoingCrossFade)
                {
                    float fTotalAlpha = trans.color.a;
                    trans.color.a = (1.0f - m_fCrossFadePct) * fTotalAlpha;
                    m_TileMap.DrawMid(startTile, x, y, trans);
                    trans.color.a = m_fCrossFadePct * fTotalAlpha;
                    m_TileMap.DrawMid(endTile, x, y, trans);
                    trans.color.a = fTotalAlpha;
                }
                else
                {
                    m_TileMap.DrawMid(tile, x, y, trans);
                }
            }
            else if (m_AnimatingTilemap != null)
            {
                ((AnimatingComposition)m_AnimatingTilemap).DrawMid(x, y, tile, trans);
            }
            else if (m_AnimatingAEComp != null)
            {
                m_AnimatingAEComp.DrawMid(x, y, tile, trans);
            }
            else if (m_PhantomText != null)
            {
                // Text ignores x and y and draws at the anchor set during Update, so blur copies
                // of a text sprite land on the same spot.
                if (m_fDrawTextWithinWidth < 1.0f)
                {
                    m_PhantomText.DrawWithinWidth(m_fDrawTextWithinWidth, trans);
                }
                else
                {
                    m_PhantomText.Draw(trans);
                }
            }
            else if (m_phantomParticleSystem != null)
            {
                // Only non-legacy particle systems take the transform's scale, computed as global
                // scale times each axis scale.
                if (m_phantomParticleSystem.definition.isLegacy == false)
                {
                    m_phantomParticleSystem.SetScale(trans.globalScale * trans.xScale, trans.globalScale * trans.yScale);
                }

                if (m_bAffectParticlePosition)
                {
                    m_phantomParticleSystem.Draw(x, y);
                }
                else
                {
                    m_phantomParticleSystem.Draw();
                }
            }
            else if (m_pMovieClip != null)
            {
                // Scale and colour are pushed to the movie on every draw, so blur copies and fades
                // apply to it too.
                m_pMovieClip.SetScale(trans.globalScale * trans.xScale, trans.globalScale * trans.yScale);
                m_pMovieClip.SetColor(trans.color);
                m_pMovieClip.DrawMid(x, y);
            }

            trans.color.a = fPreservedAlpha;
        }

        public void SetDrawWithinWidth(float fDrawTextWithinWidth)
        {
            m_fDrawTextWithinWidth = fDrawTextWithinWidth;
        }

        public void SetLeftAligned()
        {
            m_PhantomText.SetLeftAligned();
        }

        public void SetRightAligned()
        {
            m_PhantomText.SetRightAligned();
        }

        public void SetCenterAligned()
        {
            m_PhantomText.SetCenterAligned();
        }

        public void SetUseTransformObject(bool useTransform)
        {
            bUseTransformDraw = useTransform;
        }

        /// <summary>
        /// Scales the drawable so its natural size maps to the requested one: a 200 x 100 texture
        /// asked for 100 x 50 gets x and y scales of 0.5. Text, particle and movie sprites keep the
        /// -1 markers and are left unchanged.
        /// </summary>
        public void SetDesiredDimensions(float fXWidth, float fYHeight)
        {
            float fWidth = -1;
            float fHeight = -1;

            if (m_PhantomTexture != null)
            {
                fWidth = m_PhantomTexture.GetWidth();
                fHeight = m_PhantomTexture.GetHeight();
            }
            else if (m_TileMap != null)
            {
                fWidth = m_TileMap.GetDrawWidth();
                fHeight = m_TileMap.GetDrawHeight();
            }
            else if (m_AnimatingTilemap != null)
            {
                fWidth = m_AnimatingTilemap.GetWidth();
                fHeight = m_AnimatingTilemap.GetHeight();
            }
            else if (m_AnimatingAEComp != null)
            {
                fWidth = m_AnimatingAEComp.GetWidth();
                fHeight = m_AnimatingAEComp.GetHeight();
            }

            if (fWidth != -1 && fHeight != -1)
            {
                SetXScale(fXWidth / fWidth);
                SetYScale(fYHeight / fHeight);
            }
        }

        /// <summary>
        /// Only globalScale is set; the per-axis scales stay as they are and multiply with it when
        /// drawing.
        /// </summary>
        public void SetScale(float fScale)
        {
            m_BaseRenderTransform.globalScale = fScale;
            m_RenderTransform.globalScale = m_BaseRenderTransform.globalScale;
        }
        public void SetXScale(float fScale)
        {
            m_BaseRenderTransform.xScale = fScale;
            m_RenderTransform.xScale = m_BaseRenderTransform.xScale;
        }
        public void SetYScale(float fScale)
        {
            m_BaseRenderTransform.yScale = fScale;
            m_RenderTransform.yScale = m_BaseRenderTransform.yScale;
        }

        /// <summary>
        /// Also pushes the colour to the movie at once, since the movie otherwise gets it only
        /// inside DrawAtPosition.
        /// </summary>
        public void SetFadeLevel(float level)
        {
            m_BaseRenderTransform.color.a = level;
            m_RenderTransform.color.a = m_BaseRenderTransform.color.a;

            if (m_pMovieClip != null)
            {
                m_pMovieClip.SetColor(m_RenderTransform.color);
            }
        }

        /// <summary>
        /// affectedRect is not used; the whole sprite fades.
        /// </summary>
        public void SetFadeLevel(float fade, PhantomRect affectedRect)
        {
            SetFadeLevel(fade);
        }
        public void SetRotation(float rotation)
        {
            m_BaseRenderTransform.rotate = rotation;
            m_RenderTransform.rotate = m_BaseRenderTransform.rotate;
        }

        //Queue up animations to run on this sprite
        public void QueueFade(float fNextTime,
            float fStartLevel, float fEndLevel, float fDuration)
        {
            // Both levels are explicit, so from startTime the alpha jumps to fStartLevel even if
            // the sprite showed something else before.
            PhantomSpriteQueuedAction fadeAction =
                new PhantomSpriteQueuedAction();
            fadeAction.InitFadeAction(fNextTime, fDuration, fStartLevel, fEndLevel);

            AddQueuedAction(fadeAction);
        }

        public void QueueFade(float startTime,
            float endFade, float duration = 0.0f)
        {
            PhantomSpriteQueuedAction fadeAction =
                new PhantomSpriteQueuedAction();
            // The start level is the base alpha when this is called, not at startTime, so a fade
            // queued behind another unfinished fade begins from the older value.
            fadeAction.InitFadeAction(startTime, duration, m_BaseRenderTransform.color.a, endFade);

            AddQueuedAction(fadeAction);
        }

        /// <summary>
        /// Shows the sprite at startTime: an instant fade from transparent to opaque.
        /// </summary>
        public void QueueFade(float startTime)
        {
            // In instant mode only the end level, OPAQUE, is applied through SetFadeLevel.
            QueueFade(startTime, TRANSPARENT, OPAQUE, 0.0f);
        }

        public void QueueScale(float startTime,
            float startScale, float endScale, float duration = 0.0f)
        {
            PhantomSpriteQueuedAction scaleAction =
                new PhantomSpriteQueuedAction();
            scaleAction.InitScaleAction(startTime, duration, startScale, endScale);

            AddQueuedAction(scaleAction);
        }

        public void QueueScaleBounce(float startTime, float endTime, float bounceStartTime,
            float startScale, float endScale, float maxBounceScale, int numBounces)
        {
            // The first segment grows to maxBounceScale, then 2n swings around endScale halve in
            // size, then one segment settles on endScale. Example: start 0, bounce start 200, end
            // 900, 0 to 1 with max 1.4 and 3 bounces gives bounceDt 700 / 7 = 100 and targets 0.8,
            // 1.1, 0.95, 1.025, 0.9875, 1.00625, then 1 from 800 to 900.
            float bounceDt = (endTime - bounceStartTime) / (numBounces * 2 + 1);

            float lastT = bounceStartTime;
            float lastMag = maxBounceScale - endScale;
            float lastScale = maxBounceScale;
            bool bIsNegative = false;

            // The approach segment runs from startTime up to bounceStartTime; its length is
            // independent of bounceDt.
            QueueScale(startTime, startScale, maxBounceScale, bounceStartTime - startTime);
            for (int i = 0; i < numBounces * 2; ++i)
            {
                lastMag /= 2.0f;
                if (!bIsNegative)
                {
                    QueueScale(lastT, lastScale, endScale - lastMag, bounceDt);
                    lastScale = endScale - lastMag;
                }
                else
                {
                    QueueScale(lastT, lastScale, endScale + lastMag, bounceDt);
                    lastScale = endScale + lastMag;
                }
                bIsNegative = !bIsNegative;
                lastT += bounceDt;
            }
            // After 2n steps lastT equals bounceStartTime + 2n * bounceDt, so this last segment
            // ends exactly at endTime.
            QueueScale(lastT, lastScale, endScale, bounceDt);
        }

        public void QueueXScale(float startTime,
            float startScale, float endScale, float duration)
        {
            PhantomSpriteQueuedAction scaleAction =
                new PhantomSpriteQueuedAction();
            scaleAction.InitXScaleAction(startTime, duration, startScale, endScale);

            AddQueuedAction(scaleAction);
        }

        public void QueueYScale(float startTime,
            float startScale, float endScale, float duration)
        {
            PhantomSpriteQueuedAction scaleAction =
                new PhantomSpriteQueuedAction();
            scaleAction.InitYScaleAction(startTime, duration, startScale, endScale);

            AddQueuedAction(scaleAction);
        }

        public void QueueMove(float startTime,
            PhantomPoint startPos, PhantomPoint endPos, float duration = 0.0f)
        {
            QueueMove(startTime, startPos, endPos, duration, PhantomSpriteInterpolationCurveTypes.NONE, 0.0f, 0.0f);
        }

        public void QueueMoveBounce(float startTime, float endTime, float bounceStartTime,
            PhantomPoint startMove, PhantomPoint endMove, float maxBounceMove, int numBounces)
        {
            // Overshoots past endMove along the unit direction from startMove, then swings back
            // and forth with halving distance. Example: (0, 0) to (100, 0), maxBounceMove 20, one
            // bounce, window 300 to 600: the moves go to (120, 0), (90, 0), (105, 0) and (100, 0),
            // the last three taking 100 each.
            float bounceDt = (endTime - bounceStartTime) / (numBounces * 2 + 1);

            float lastT = bounceStartTime;
            float lastMag = maxBounceMove;

            PhantomPoint lastMove = new PhantomPoint(endMove.x - startMove.x, endMove.y - startMove.y);
            // The direction is divided by this length, so startMove and endMove must differ for
            // the positions to be finite.
            float length = Mathf.Sqrt(lastMove.x * lastMove.x + lastMove.y * lastMove.y);
            lastMove.x /= length;
            lastMove.y /= length;

            PhantomPoint lastPos = new PhantomPoint(endMove.x + lastMove.x * maxBounceMove, endMove.y + lastMove.y * maxBounceMove);
            bool bIsNegative = false;

            QueueMove(startTime, startMove, lastPos, bounceStartTime - startTime);
            for (int i = 0; i < numBounces * 2; ++i)
            {
                lastMag /= 2.0f;
                if (!bIsNegative)
                {
                    QueueMove(lastT, lastPos, new PhantomPoint(endMove.x - lastMove.x * lastMag, endMove.y - lastMove.y * lastMag), bounceDt);
                    lastPos = new PhantomPoint(endMove.x - lastMove.x * lastMag, endMove.y - lastMove.y * lastMag);
                }
                else
                {
                    QueueMove(lastT, lastPos, new PhantomPoint(endMove.x + lastMove.x * lastMag, endMove.y + lastMove.y * lastMag), bounceDt);
                    lastPos = new PhantomPoint(endMove.x + lastMove.x * lastMag, endMove.y + lastMove.y * lastMag);
                }
                bIsNegative = !bIsNegative;
                lastT += bounceDt;
            }
            QueueMove(lastT, lastPos, endMove, bounceDt);
        }
        /// <summary>
        /// Main move overload; the others forward here or build the same action from the base
        /// position.
        /// </summary>
        public void QueueMove(float startTime,
            PhantomPoint startPos, PhantomPoint endPos, float duration,
            PhantomSpriteInterpolationCurveTypes interpolationType,
            float interpParam1 = 0.0f, float interpParam2 = 0.0f)
        {
            PhantomSpriteQueuedAction moveAction =
                new PhantomSpriteQueuedAction();
            moveAction.InitMoveAction(startTime, duration, startPos, endPos,
                interpolationType, interpParam1, interpParam2);

            AddQueuedAction(moveAction);
        }

        public void QueueMove(float startTime,
            PhantomPoint endPos, float duration = 0.0f)
        {
            QueueMove(startTime, endPos, duration, PhantomSpriteInterpolationCurveTypes.NONE, 0.0f, 0.0f);
        }

        public void QueueMove(float startTime,
            PhantomPoint endPos, float duration,
            PhantomSpriteInterpolationCurveTypes interpolationType,
            float interpParam1, float interpParam2)
        {
            PhantomSpriteQueuedAction moveAction =
                new PhantomSpriteQueuedAction();
            // Starts from the base position at queue time, so an unfinished move still waiting in
            // the queue is not taken into account.
            moveAction.InitMoveAction(startTime, duration, new PhantomPoint(m_iBaseXPos, m_iBaseYPos), endPos,
                interpolationType, interpParam1, interpParam2);

            AddQueuedAction(moveAction);
        }

        /// <summary>
        /// Speed variants return the computed duration so callers can chain the next action's start
        /// time after it.
        /// </summary>
        public float QueueMoveAtSpeed(float startTime,
            PhantomPoint startPos, PhantomPoint endPos,
            float screenPctPerSecond)
        {
            return QueueMoveAtSpeed(startTime, startPos, endPos, screenPctPerSecond, PhantomSpriteInterpolationCurveTypes.NONE, 0.0f, 0.0f);
        }

        public float QueueMoveAtSpeed(float startTime,
            PhantomPoint startPos, PhantomPoint endPos,
            float screenPctPerSecond,
            PhantomSpriteInterpolationCurveTypes interpolationType,
            float interpParam1)
        {
            float fTravelTime = ComputeTravelTime(startPos, endPos, screenPctPerSecond);

            QueueMove(startTime, startPos, endPos, fTravelTime, interpolationType, interpParam1, 0.0f);

            return fTravelTime;
        }

        public float QueueMoveAtSpeed(float startTime,
            PhantomPoint startPos, PhantomPoint endPos,
            float screenPctPerSecond,
            PhantomSpriteInterpolationCurveTypes interpolationType,
            float interpParam1, float interpParam2)
        {
            float fTravelTime = ComputeTravelTime(startPos, endPos, screenPctPerSecond);

            QueueMove(startTime, startPos, endPos, fTravelTime, interpolationType, interpParam1, interpParam2);

            return fTravelTime;
        }

        public float QueueMoveAtSpeed(float startTime,
            PhantomPoint endPos, float screenPctPerSecond)
        {
            return QueueMoveAtSpeed(startTime, endPos, screenPctPerSecond, PhantomSpriteInterpolationCurveTypes.NONE, 0.0f, 0.0f);
        }

        public float QueueMoveAtSpeed(float startTime,
            PhantomPoint endPos, float screenPctPerSecond,
            PhantomSpriteInterpolationCurveTypes interpolationType,
            float interpParam1)
        {
            // Both the distance and the start point come from the base position at queue time.
            float fTravelTime = ComputeTravelTime(new PhantomPoint(m_iBaseXPos, m_iBaseYPos), endPos, screenPctPerSecond);

            QueueMove(startTime, endPos, fTravelTime, interpolationType, interpParam1, 0.0f);

            return fTravelTime;
        }

        public float QueueMoveAtSpeed(float startTime,
            PhantomPoint endPos, float screenPctPerSecond,
            PhantomSpriteInterpolationCurveTypes interpolationType,
            float interpParam1, float interpParam2)
        {
            float fTravelTime = ComputeTravelTime(new PhantomPoint(m_iBaseXPos, m_iBaseYPos), endPos, screenPctPerSecond);

            QueueMove(startTime, endPos, fTravelTime, interpolationType, interpParam1, interpParam2);

            return fTravelTime;
        }

        /// <summary>
        /// AddQueuedAction has no instant-mode case for tile-map animation, so with instant mode on
        /// this action is discarded and the tile index stays where it was.
        /// </summary>
        public void QueueTileMapAnimation(float startTime, int startTile, int endTile,
            float fps, int loopCount, int framesInOneLoop, int loopStartsAtFrame,
            PhantomSpriteInterpolationCurveTypes interpolationType, float interpParam1, float interpParam2)
        {
            PhantomSpriteQueuedAction tilemapAnimationAction = new PhantomSpriteQueuedAction();
            tilemapAnimationAction.InitTileMapAnimationAction(startTime, startTile, endTile, fps, interpolationType,
                interpParam1, interpParam2, loopCount, framesInOneLoop, loopStartsAtFrame, false);

            AddQueuedAction(tilemapAnimationAction);
        }

        /// <summary>
        /// Forward playback with linear timing and no looping: loop count, loop length and loop
        /// offset are all 0.
        /// </summary>
        public void QueueTileMapAnimation(float startTime, int startTile, int endTile, float fps)
        {
            PhantomSpriteQueuedAction tilemapAnimationAction = new PhantomSpriteQueuedAction();
            tilemapAnimationAction.InitTileMapAnimationAction(startTime, startTile, endTile, fps,
                PhantomSpriteInterpolationCurveTypes.NONE, 0.0f, 0.0f, 0, 0, 0, false);

            AddQueuedAction(tilemapAnimationAction);
        }

        public void QueueBackwardsTileMapAnimation(float startTime, int startTile, int endTile, float fps, int loopCount, int framesInOneLoop, int loopStartsAtFrame,
            PhantomSpriteInterpolationCurveTypes interpolationType, float interpParam1, float interpParam2)
        {
            PhantomSpriteQueuedAction tilemapAnimationAction = new PhantomSpriteQueuedAction();
            tilemapAnimationAction.InitTileMapAnimationAction(startTime, startTile, endTile, fps, interpolationType,
                interpParam1, interpParam2, loopCount, framesInOneLoop, loopStartsAtFrame, true);

            AddQueuedAction(tilemapAnimationAction);
        }

        public void QueueBackwardsTileMapAnimation(float startTime, int startTile, int endTile, float fps)
        {
            PhantomSpriteQueuedAction tilemapAnimationAction = new PhantomSpriteQueuedAction();
            tilemapAnimationAction.InitTileMapAnimationAction(startTime, startTile, endTile, fps,
                PhantomSpriteInterpolationCurveTypes.NONE, 0.0f, 0.0f, 0, 0, 0, true);

            AddQueuedAction(tilemapAnimationAction);
        }

        /// <summary>
        /// Visibility switches on the first Update at or after startTime; in instant mode it
        /// switches at once.
        /// </summary>
        public void QueueVisible(float startTime, bool bVis)
        {
            PhantomSpriteQueuedAction setVisibleAction = new PhantomSpriteQueuedAction();
            setVisibleAction.InitSetVisibleAction(startTime, bVis);

            AddQueuedAction(setVisibleAction);
        }

        /// <summary>
        /// Update drives m_fCrossFadePct from this action and on completion sets base alpha to 1
        /// and the tile index to the end frame.
        /// </summary>
        public void QueueCrossFade(float startTime, int startFrame, int endFrame, float duration)
        {
            PhantomSpriteQueuedAction crossFadeAction = new PhantomSpriteQueuedAction();
            crossFadeAction.InitCrossFadeAction(startTime, startFrame, endFrame, duration);

            AddQueuedAction(crossFadeAction);
        }

        /// <summary>
        /// With bIgnoreInstaSpins the animation starts in instant mode too; false is the plain
        /// queued start.
        /// </summary>
        public void QueueStartAnimation(float startTime, bool bIgnoreInstaSpins = false)
        {
            PhantomSpriteQueuedAction startAnimAction = new PhantomSpriteQueuedAction();
            startAnimAction.InitStartAnimationAction(startTime, bIgnoreInstaSpins);

            AddQueuedAction(startAnimAction);
        }

        public void QueueStopAnimation(float startTime)
        {
            PhantomSpriteQueuedAction stopAnimAction = new PhantomSpriteQueuedAction();
            stopAnimAction.InitStopAnimationAction(startTime);

            AddQueuedAction(stopAnimAction);
        }

        public void QueueKillParticles(float startTime)
        {
            PhantomSpriteQueuedAction killAction = new PhantomSpriteQueuedAction();
            killAction.InitKillParticlesAction(startTime);

            AddQueuedAction(killAction);
        }


        /// <summary>
        /// Both flip queues write base and render when the action starts; in instant mode the flip
        /// is set at once.
        /// </summary>
        public void QueueHorizontalFlip(float startTime, bool bFlip)
        {
            PhantomSpriteQueuedAction flipAction = new PhantomSpriteQueuedAction();
            flipAction.InitHorizontalFlipAction(startTime, bFlip);

            AddQueuedAction(flipAction);
        }

        public void QueueVerticalFlip(float startTime, bool bFlip)
        {
            PhantomSpriteQueuedAction flipAction = new PhantomSpriteQueuedAction();
            flipAction.InitVerticalFlipAction(startTime, bFlip);

            AddQueuedAction(flipAction);
        }

        /// <summary>
        /// The skewed parabola ends at endPos with the base position committed there; height is
        /// passed to PhantomUtil.SkewedParabola as the arc parameter.
        /// </summary>
        public void QueueSkewedParabola(float startTime,
            PhantomPoint startPos, PhantomPoint endPos, float height, float duration)
        {
            PhantomSpriteQueuedAction parabolaAction = new PhantomSpriteQueuedAction();
            parabolaAction.InitSkewedParabola(startTime, duration, startPos, endPos, height);

            AddQueuedAction(parabolaAction);
        }

        /// <summary>
        /// Both this overload and QueueSkewedParabolaFromCurrentPos start from the base position as
        /// it is when queued.
        /// </summary>
        public void QueueSkewedParabola(float startTime, PhantomPoint endPos, float height, float duration)
        {
            PhantomSpriteQueuedAction parabolaAction = new PhantomSpriteQueuedAction();
            parabolaAction.InitSkewedParabola(startTime, duration, new PhantomPoint(m_iBaseXPos, m_iBaseYPos), endPos, height);

            AddQueuedAction(parabolaAction);
        }

        public void QueueSkewedParabolaFromCurrentPos(float startTime, PhantomPoint endPos, float height, float duration)
        {
            PhantomSpriteQueuedAction parabolaAction = new PhantomSpriteQueuedAction();
            parabolaAction.InitSkewedParabola(startTime, duration, new PhantomPoint(m_iBaseXPos, m_iBaseYPos), endPos, height);

            AddQueuedAction(parabolaAction);
        }

        /// <summary>
        /// Horizontal variant: Y moves linearly and X follows the skewed parabola with the given
        /// width.
        /// </summary>
        public void QueueSkewedParabolaHorizontal(float startTime,
            PhantomPoint startPos, PhantomPoint endPos, float width, float duration)
        {
            PhantomSpriteQueuedAction parabolaAction = new PhantomSpriteQueuedAction();
            parabolaAction.InitSkewedParabolaHorizontal(startTime, duration, startPos, endPos, width);

            AddQueuedAction(parabolaAction);
        }

        public float QueueSkewedParabolaAtSpeed(float startTime,
            PhantomPoint startPos, PhantomPoint endPos, float height,
            float screenPctPerSecond)
        {
            float fTravelTime = ComputeTravelTime(startPos, endPos, screenPctPerSecond);

            QueueSkewedParabola(startTime, startPos, endPos, height, fTravelTime);

            return fTravelTime;
        }

        public float QueueSkewedParabolaAtSpeed(float startTime,
            PhantomPoint endPos, float height,
            float screenPctPerSecond)
        {
            float fTravelTime = ComputeTravelTime(new PhantomPoint(m_iBaseXPos, m_iBaseYPos), endPos, screenPctPerSecond);

            QueueSkewedParabola(startTime, endPos, height, fTravelTime);

            return fTravelTime;
        }

        public float QueueSkewedParabolaHorizontalAtSpeed(float startTime,
            PhantomPoint startPos, PhantomPoint endPos, float width,
            float screenPctPerSecond)
        {
            float fTravelTime = ComputeTravelTime(startPos, endPos, screenPctPerSecond);

            QueueSkewedParabolaHorizontal(startTime, startPos, endPos, width, fTravelTime);

            return fTravelTime;
        }

        /// <summary>
        /// Turns the motion trail on at startTime with stepCount copies, one recorded every
        /// skipCount + 1 frames; in instant mode it is discarded.
        /// </summary>
        public void QueueMotionBlurOn(float startTime, int stepCount, int skipCount)
        {
            PhantomSpriteQueuedAction blurAction = new PhantomSpriteQueuedAction();
            blurAction.InitMotionBlur(startTime, stepCount, skipCount);

            AddQueuedAction(blurAction);
        }

        /// <summary>
        /// xStep and yStep are the offset per copy; isBidirectional draws copies on both sides of
        /// the sprite.
        /// </summary>
        public void QueueStaticBlur(float startTime,
            float xStep, float yStep, int stepCount, bool isBidirectional)
        {
            PhantomSpriteQueuedAction blurAction = new PhantomSpriteQueuedAction();
            blurAction.InitStaticBlur(startTime, xStep, yStep, stepCount, isBidirectional);

            AddQueuedAction(blurAction);
        }

        /// <summary>
        /// Queues a static blur with zero count and offsets, which also clears the motion-blur flag
        /// when it runs.
        /// </summary>
        public void QueueMotionBlurOff(float startTime)
        {
            QueueStaticBlur(startTime, 0, 0, 0, false);
        }

        public void QueuePlaySound(float startTime, PhantomSample sample)
        {
            QueuePlaySound(startTime, sample, false);
        }

        /// <summary>
        /// bLoop decides between Loop and Play when the action fires; sound actions are discarded
        /// in instant mode.
        /// </summary>
        public void QueuePlaySound(float startTime, PhantomSample sample, bool bLoop)
        {
            PhantomSpriteQueuedAction playAction = new PhantomSpriteQueuedAction();
            playAction.InitPlaySound(startTime, sample, bLoop);

            AddQueuedAction(playAction);
        }

        public void QueueStopSound(float startTime, PhantomSample sample)
        {
            QueueStopSound(startTime, sample, false);
        }

        public void QueueStopSound(float startTime, PhantomSample sample, bool bLoop)
        {
            PhantomSpriteQueuedAction stopAction = new PhantomSpriteQueuedAction();
            stopAction.InitStopSound(startTime, sample, bLoop);

            AddQueuedAction(stopAction);
        }

        /// <summary>
        /// endVolume defaults to the sample's maximum; bLoop selects the fade-in mode handed to the
        /// sample in Update.
        /// </summary>
        public void QueueFadeInSound(float startTime, float fadeDuration, PhantomSample sample, bool bLoop = false, int endVolume = (int)PhantomSample.MAX_VOLUME)
        {
            PhantomSpriteQueuedAction fadeInAction = new PhantomSpriteQueuedAction();
            fadeInAction.InitFadeInSound(startTime, fadeDuration, sample, bLoop, endVolume);

            AddQueuedAction(fadeInAction);
        }

        public void QueueFadeOutSound(float startTime, float fadeDuration, PhantomSample sample, bool bPauseAfterFade = false)
        {
            PhantomSpriteQueuedAction fadeOutAction = new PhantomSpriteQueuedAction();
            fadeOutAction.InitFadeOutSound(startTime, fadeDuration, sample, bPauseAfterFade);

            AddQueuedAction(fadeOutAction);
        }

        /// <summary>
        /// Rotation is interpolated straight between the two angles, so 350 to 10 turns back
        /// through 180 rather than the short way across 0.
        /// </summary>
        public void QueueRotation(float startTime, float duration, float fStartDegrees, float fEndDegrees)
        {
            QueueRotation(startTime, duration, fStartDegrees, fEndDegrees, PhantomSpriteInterpolationCurveTypes.NONE, 0.0f, 0.0f);
        }
        public void QueueRotation(float startTime, float duration, float fStartDegrees, float fEndDegrees, PhantomSpriteInterpolationCurveTypes interpolationType,
            float interpParam1, float interpParam2)
        {
            PhantomSpriteQueuedAction rotateAction = new PhantomSpriteQueuedAction();
            rotateAction.InitRotateAction(startTime, duration, fStartDegrees, fEndDegrees, interpolationType, interpParam1, interpParam2);

            AddQueuedAction(rotateAction);
        }

        /// <summary>
        /// When the action runs, nullPointers clears every other drawable and all components before
        /// the texture is stored; in instant mode this action is discarded.
        /// </summary>
        public void QueueChangeTexture(float startTime, PhantomTexture newTexture)
        {
            PhantomSpriteQueuedAction textureAction = new PhantomSpriteQueuedAction();
            textureAction.InitChangeTextureAction(startTime, newTexture);

            AddQueuedAction(textureAction);
        }
        /// <summary>
        /// The new string is set on each Update inside the action's window; sprites without text
        /// ignore it.
        /// </summary>
        public void QueueChangeText(float startTime, string newText)
        {
            PhantomSpriteQueuedAction textAction = new PhantomSpriteQueuedAction();
            textAction.InitChangeTextAction(startTime, newText);

            AddQueuedAction(textAction);
        }
        public void QueueChangeTilemap(float startTime, PhantomTileMap newTilemap)
        {
            PhantomSpriteQueuedAction tilemapAction = new PhantomSpriteQueuedAction();
            tilemapAction.InitChangeTilemapAction(startTime, newTilemap);

            AddQueuedAction(tilemapAction);
        }
        public void QueueChangeAnimatingTilemap(float startTime, AnimatingTileMap newAnimatingTilemap)
        {
            PhantomSpriteQueuedAction animatingTilemapAction = new PhantomSpriteQueuedAction();
            animatingTilemapAction.InitChangeAnimatingTilemapAction(startTime, newAnimatingTilemap);

            AddQueuedAction(animatingTilemapAction);
        }
        public void QueueChangeAnimatingTilemap(float startTime, AnimatingAEComposition newAnimatingTilemap)
        {
            PhantomSpriteQueuedAction compAction = new PhantomSpriteQueuedAction();
            compAction.InitChangeAnimatingTilemapAction(startTime, newAnimatingTilemap);

            AddQueuedAction(compAction);
        }
        /// <summary>
        /// Like the other content changes, this detaches components and unloads any text or movie
        /// when it runs.
        /// </summary>
        public void QueueChangeParticleSystem(float fStartTime, PhantomParticleSystem particleSystem_Queued)
        {
            PhantomSpriteQueuedAction psAction = new PhantomSpriteQueuedAction();
            psAction.InitChangeParticleSystemAction(fStartTime, particleSystem_Queued);

            AddQueuedAction(psAction);
        }
        public void QueueDisableAECompLayer(float startTime, int iLayer, bool bDisabled)
        {
            PhantomSpriteQueuedAction psAction = new PhantomSpriteQueuedAction();
            psAction.InitDisableAECompLayerAction(startTime, iLayer, bDisabled);

            AddQueuedAction(psAction);
        }

        /// <summary>
        /// A placeholder that only occupies the queue for its duration, keeping ActionsQueueEmpty
        /// false; the pulse cycles use it for the delay after the falling edge.
        /// </summary>
        public void QueueDummyAction(float startTime, float duration = 0.0f)
        {
            PhantomSpriteQueuedAction dummyAction = new PhantomSpriteQueuedAction();
            dummyAction.InitDummyAction(startTime, duration);

            AddQueuedAction(dummyAction);
        }


        public void QueueSetPlaybackInfo(float startTime, int iStartFrameIn, int iEndFrameIn, float fFpsIn, bool bLoops = false, float fLoopDelay = 0.0f, int iHoldFrameIn = 0, int iLoopBackToFrame = 0)
        {
            PhantomSpriteQueuedAction dummyAction = new PhantomSpriteQueuedAction();
            dummyAction.InitSetPlaybackInfoAction(startTime, iStartFrameIn, iEndFrameIn, fFpsIn, bLoops, fLoopDelay, iHoldFrameIn, iLoopBackToFrame);
            AddQueuedAction(dummyAction);
        }

        public void QueueReplaceAECompLayerWithPhantomSprite(float fStartTime, int iLayer, PhantomSprite sprite)
        {
            PhantomSpriteQueuedAction replaceAction = new PhantomSpriteQueuedAction();
            replaceAction.InitReplaceAECompLayerWithPhantomSprite(fStartTime, iLayer, sprite);

            AddQueuedAction(replaceAction);
        }

        /// <summary>
        /// The movie pauses on each Update inside the action's window; in instant mode the action
        /// is discarded.
        /// </summary>
        public void QueuePauseMovie(float startTime)
        {
            PhantomSpriteQueuedAction pauseMovieAction = new PhantomSpriteQueuedAction();
            pauseMovieAction.InitPauseMovieAction(startTime);

            AddQueuedAction(pauseMovieAction);
        }

        private void AddQueuedAction(PhantomSpriteQueuedAction queuedAction)
        {
            // Outside instant mode every action is appended unchanged and evaluated later by
            // Update.
            if (!PhantomUtil.bInstaSpinsEnabled)
            {
                m_queuedActions.Add(queuedAction);
                return;
            }

            // instant mode: jump straight to the end state of the action
            switch (queuedAction.actionType)
            {
                // In instant mode only the listed types take effect, applying their end values
                // through the Set* methods; every other type, such as sounds, tile-map animation
                // and content changes, is discarded.
                default:
                    break;
                case PhantomSpriteQueuedActionTypes.FADE:
                    SetFadeLevel(queuedAction.endPct);
                    break;
                case PhantomSpriteQueuedActionTypes.MOVE:
                    SetMidPosition(queuedAction.endPos);
                    break;
                case PhantomSpriteQueuedActionTypes.SET_VISIBLE:
                    SetVisible(queuedAction.bVis);
                    break;
                case PhantomSpriteQueuedActionTypes.SCALE:
                    SetScale(queuedAction.endPct);
                    break;
                case PhantomSpriteQueuedActionTypes.SCALE_X:
                    SetXScale(queuedAction.endPct);
                    break;
                case PhantomSpriteQueuedActionTypes.SCALE_Y:
                    SetYScale(queuedAction.endPct);
                    break;
                case PhantomSpriteQueuedActionTypes.ROTATE:
                    SetRotation(queuedAction.endPct);
                    break;
                case PhantomSpriteQueuedActionTypes.HORIZONTAL_FLIP:
                    SetHorizontalFlip(queuedAction.bFlip);
                    break;
                case PhantomSpriteQueuedActionTypes.VERTICAL_FLIP:
                    SetVerticalFlip(queuedAction.bFlip);
                    break;
                case PhantomSpriteQueuedActionTypes.SKEWED_PARABOLA:
                    SetMidPosition(queuedAction.endPos);
                    break;
                case PhantomSpriteQueuedActionTypes.SKEWED_PARABOLA_HORIZONTAL:
                    SetMidPosition(queuedAction.endPos);
                    break;
                case PhantomSpriteQueuedActionTypes.COLOR_SHIFT:
                    SetColor(queuedAction.endColor);
                    break;
                // Dummy actions are kept but restarted at the current time with a duration of 1,
                // so the queue stays non-empty briefly; this uses the static clock rather than
                // GetTimeMS.
                case PhantomSpriteQueuedActionTypes.DUMMY_ACTION:
                    queuedAction.InitDummyAction(PhantomUtil.PhantomGetTimeMS(), 1.0f);
                    m_queuedActions.Add(queuedAction);
                    break;
            }
        }

        /// <summary>
        /// Only the first present source among animating tile map, AE composition and particle
        /// system is asked whether it is still animating, and in each case the queue must also be
        /// empty.
        /// </summary>
        public bool ActionsComplete()
        {
            if (m_AnimatingTilemap != null)
            {
                return !m_AnimatingTilemap.IsAnimating() && ActionsQueueEmpty();
            }
            if (m_AnimatingAEComp != null)
            {
                return !m_AnimatingAEComp.IsAnimating() && ActionsQueueEmpty();
            }
            if (m_phantomParticleSystem != null)
            {
                return !m_phantomParticleSystem.IsAnimating() && ActionsQueueEmpty();
            }
            return ActionsQueueEmpty();
        }

        public bool ActionsQueueEmpty()
        {
            return m_queuedActions.Count == 0;
        }

        public void ClearActionsQueue()
        {
            m_queuedActions.Clear();
            // Commits the current position to the base so the sprite stays where a running move
            // left it; other in-progress values such as alpha or scale revert to their base on the
            // next Update.
            m_iBaseXPos = m_iXPos;
            m_iBaseYPos = m_iYPos;
        }

        // travel time in ms for the straight-line distance at the given speed
        public float ComputeTravelTime(PhantomPoint startPos, PhantomPoint endPos, float screenPctPerSecond)
        {
            // Straight-line distance in point units, turned into time: (0, 0) to (0.3, 0.4) is 0.5
            // apart, and at 0.25 per second that gives 1000 * 0.5 / 0.25 = 2000.
            float fDeltaX = endPos.x - startPos.x;
            float fDeltaY = endPos.y - startPos.y;
            float fDistance = Mathf.Sqrt(fDeltaX * fDeltaX + fDeltaY * fDeltaY);

            return 1000.0f * fDistance / screenPctPerSecond;
        }

        /// <summary>
        /// Swaps the font on an existing text object; sprites without text ignore it.
        /// </summary>
        public void SetFont(PhantomFont font)
        {
            if (m_PhantomText != null)
            {
                m_PhantomText.SetFont(font);
            }
        }

        /// <summary>
        /// Stores the texture without clearing other drawables or updating the stored size.
        /// </summary>
        public void InitForTexture(PhantomTexture newTexture)
        {
            m_PhantomTexture = newTexture;
        }

        /// <summary>
        /// Applies to the animating tile map when present, otherwise to the AE composition; other
        /// sprites ignore it.
        /// </summary>
        public void SetLastFrameToPlay(int end)
        {
            if (m_AnimatingTilemap != null)
            {
                m_AnimatingTilemap.SetEndFrame(end);
            }
            else if (m_AnimatingAEComp != null)
            {
                m_AnimatingAEComp.SetEndFrame(end);
            }
        }

        public int GetLastFrameToPlay()
        {
            if (m_AnimatingTilemap != null)
            {
                return m_AnimatingTilemap.GetEndFrame();
            }
            if (m_AnimatingAEComp != null)
            {
                return m_AnimatingAEComp.GetEndFrame();
            }
            return 0;
        }

        /// <summary>
        /// Flips only one composition, the tile map first, whereas a queued flip flips both when
        /// both are set.
        /// </summary>
        public void FlipAnimationPlayback()
        {
            if (m_AnimatingTilemap != null)
            {
                m_AnimatingTilemap.FlipPlayback();
            }
            else if (m_AnimatingAEComp != null)
            {
                m_AnimatingAEComp.FlipPlayback();
            }
        }

        public bool IsAnimationPlaybackFlipped()
        {
            if (m_AnimatingTilemap != null)
            {
                return m_AnimatingTilemap.IsFlippedPlayback();
            }
            if (m_AnimatingAEComp != null)
            {
                return m_AnimatingAEComp.IsFlippedPlayback();
            }
            return false;
        }

        /// <summary>
        /// Flips only when the current state differs, so repeated calls with the same value leave
        /// playback unchanged.
        /// </summary>
        public void SetAnimationFlipped(bool bFlipped)
        {
            if (IsAnimationPlaybackFlipped() != bFlipped)
            {
                FlipAnimationPlayback();
            }
        }

        /// <summary>
        /// The flip happens when the action's time is over, not at startTime; in instant mode it is
        /// discarded.
        /// </summary>
        public void QueueFlipAnimationPlayback(float startTime)
        {
            PhantomSpriteQueuedAction flipAction = new PhantomSpriteQueuedAction();
            flipAction.InitFlipAnimationPlaybackAction(startTime);

            AddQueuedAction(flipAction);
        }

        // Modify* only change the current render values; the base values stay untouched
        public void ModifyFadeLevel(float level)
        {
            // The next Update copies the base back over this, so the change lasts one frame unless
            // it is reapplied after each Update.
            m_RenderTransform.color.a = level;
        }

        public void ModifyColor(PhantomColor newColor)
        {
            m_RenderTransform.color.r = newColor.r;
            m_RenderTransform.color.g = newColor.g;
            m_RenderTransform.color.b = newColor.b;
            m_RenderTransform.color.a = newColor.a;
        }

        public void ModifyMidPosition(PhantomPoint p)
        {
            // Moves only the current position; the next Update restores the base position unless a
            // move action writes it first.
            m_iXPos = p.x;
            m_iYPos = p.y;

            if (m_PhantomText != null)
            {
                m_PhantomText.SetAnchorPosition(m_iXPos, m_iYPos);
                m_PhantomText.Update();
            }

            // Skipped when the particle system takes its position at draw time instead.
            if (m_phantomParticleSystem != null && !m_bAffectParticlePosition)
            {
                m_phantomParticleSystem.Update(m_iXPos, m_iYPos);
            }
        }

        /// <summary>
        /// Render-only like the other Modify* calls, so it lasts until the next Update.
        /// </summary>
        public void ModifyScale(float scale)
        {
            m_RenderTransform.globalScale = scale;
        }

        public void ModifyXScale(float scale)
        {
            m_RenderTransform.xScale = scale;
        }

        public void ModifyYScale(float scale)
        {
            m_RenderTransform.yScale = scale;
        }

        public void ModifyRotation(float rotation)
        {
            m_RenderTransform.rotate = rotation;
        }

        /// <summary>
        /// Like SetMidPosition but without re-anchoring text; a text sprite picks up the new anchor
        /// on the next Update.
        /// </summary>
        public void SetMidPositionXY(float x, float y)
        {
            m_iBaseXPos = x;
            m_iBaseYPos = y;
            m_iXPos = m_iBaseXPos;
            m_iYPos = m_iBaseYPos;
        }

        /// <summary>
        /// Returns the current position, which includes any running move, not the base position.
        /// </summary>
        public float GetMidPositionX()
        {
            return m_iXPos;
        }

        public float GetMidPositionY()
        {
            return m_iYPos;
        }

        public void QueueMoveFromCurrentPosition(float startTime, PhantomPoint endPos, float duration = 0.0f)
        {
            PhantomSpriteQueuedAction moveAction = new PhantomSpriteQueuedAction();
            // Linear move from the base position at queue time.
            moveAction.InitMoveAction(startTime, duration, new PhantomPoint(m_iBaseXPos, m_iBaseYPos), endPos);

            AddQueuedAction(moveAction);
        }

        /// <summary>
        /// Start alpha is the base alpha when called, as in QueueFade with an end level only.
        /// </summary>
        public void QueueFadeFromCurrent(float startTime, float endFade, float duration = 0.0f)
        {
            PhantomSpriteQueuedAction fadeAction = new PhantomSpriteQueuedAction();
            fadeAction.InitFadeAction(startTime, duration, m_BaseRenderTransform.color.a, endFade);

            AddQueuedAction(fadeAction);
        }

        /// <summary>
        /// Also forwards the colour to text and movie directly, so both have it before the next
        /// draw.
        /// </summary>
        public void SetColor(PhantomColor c)
        {
            m_BaseRenderTransform.color = c;
            m_RenderTransform.color = m_BaseRenderTransform.color;

            if (m_PhantomText != null)
            {
                m_PhantomText.SetColor(c);
            }
            if (m_pMovieClip != null)
            {
                m_pMovieClip.SetColor(m_RenderTransform.color);
            }
        }

        /// <summary>
        /// Written to both transforms; a modifier with bAdditive set toggles it during Update.
        /// </summary>
        public void SetAdditive(bool additive)
        {
            m_BaseRenderTransform.bAdditive = additive;
            m_RenderTransform.bAdditive = additive;
        }

        /// <summary>
        /// Plain setters store the reference only: they don't clear other drawables or update the
        /// stored size, and drawing order decides which drawable shows.
        /// </summary>
        public void SetPhantomTileMap(PhantomTileMap tileMap)
        {
            m_TileMap = tileMap;
        }

        public PhantomTileMap GetPhantomTileMap()
        {
            return m_TileMap;
        }

        public void SetPhantomTexture(PhantomTexture texture)
        {
            m_PhantomTexture = texture;
        }

        public PhantomTexture GetPhantomTexture()
        {
            return m_PhantomTexture;
        }

        public PhantomMovieTexture GetMovieTexture()
        {
            return m_pMovieClip;
        }

        /// <summary>
        /// Types other than the two known compositions are ignored.
        /// </summary>
        public void SetAnimatingComposition(AnimatingComposition comp)
        {
            if (comp is AnimatingTileMap)
            {
                SetAnimatingTileMap(comp as AnimatingTileMap);
            }
            else if (comp is AnimatingAEComposition)
            {
                SetAnimatingAEComp(comp as AnimatingAEComposition);
            }
        }

        public void SetAnimatingTileMap(AnimatingTileMap tileMap)
        {
            m_AnimatingTilemap = tileMap;
        }

        public void SetAnimatingAEComp(AnimatingAEComposition comp)
        {
            m_AnimatingAEComp = comp;
        }

        public void SetParticleSystem(PhantomParticleSystem particleSystem)
        {
            m_phantomParticleSystem = particleSystem;
        }

        public PhantomParticleSystem GetPhantomParticleSystem()
        {
            return m_phantomParticleSystem;
        }

        public void SetPulseFade(float fStartTime, float fLowFade, float fHighFade, float fPeriodBeforeDelays, float fDelayAfterFallingEdge = 0f, float fDelayAfterRisingEdge = 0f)
        {	//	prepare and enable the pulsing-fade mode
            float fHalfPeriodBeforeDelays = fPeriodBeforeDelays * .5f;	//	half of the period of delays, since we go up + down the cycle

            // While this flag is set, each Update checks ActionsComplete and calls this method
            // again from the current time once the queue has drained.
            bIsPulsingFade = true;		//	we will be in this mode
            fPulseLowFade = fLowFade;
            fPulseHighFade = fHighFade;
            fPulseFadePeriodBeforeDelays = fPeriodBeforeDelays;
            fPulseFadeDelayAfterFallingEdge = fDelayAfterFallingEdge;
            fPulseFadeDelayAfterRisingEdge = fDelayAfterRisingEdge;

            // Example: start 0, low 0.2, high 1, period 1000, falling delay 200, rising delay 100
            // gives fade up 0 to 500, hold 500 to 600, fade down 600 to 1100, then a dummy hold
            // from 1100 to 1300.
            QueueFade(fStartTime, fPulseLowFade, fPulseHighFade, fHalfPeriodBeforeDelays);

            fStartTime += fHalfPeriodBeforeDelays + fPulseFadeDelayAfterRisingEdge;	//	increment the starting time by period and some delay

            QueueFade(fStartTime, fPulseHighFade, fPulseLowFade, fHalfPeriodBeforeDelays);

            fStartTime += fHalfPeriodBeforeDelays;	//	increment the starting time by a half period now

            QueueDummyAction(fStartTime, fPulseFadeDelayAfterFallingEdge);	//	note the extra delay required
        }	//	END SetPulseFade()

        /// <summary>
        /// Same timeline as SetPulseFade applied to globalScale; both pulses share the one action
        /// queue, so neither restarts until all queued actions are done.
        /// </summary>
        public void SetPulseScale(float fStartTime, float fLowScale, float fHighScale, float fPeriodBeforeDelays, float fDelayAfterFallingEdge = 0f, float fDelayAfterRisingEdge = 0f)
        {	//	prepare and enable the pulsing-scale mode
            float fHalfPeriodBeforeDelays = fPeriodBeforeDelays * .5f;	//	half of the period of delays, since we go up + down the cycle

            bIsPulsingScale = true;		//	we will be in this mode
            fPulseLowScale = fLowScale;
            fPulseHighScale = fHighScale;
            fPulseScalePeriodBeforeDelays = fPeriodBeforeDelays;
            fPulseScaleDelayAfterFallingEdge = fDelayAfterFallingEdge;
            fPulseScaleDelayAfterRisingEdge = fDelayAfterRisingEdge;

            QueueScale(fStartTime, fPulseLowScale, fPulseHighScale, fHalfPeriodBeforeDelays);
            fStartTime += fHalfPeriodBeforeDelays + fPulseScaleDelayAfterRisingEdge;	//	increment the starting time by period and some delay

            QueueScale(fStartTime, fPulseHighScale, fPulseLowScale, fHalfPeriodBeforeDelays);
            fStartTime += fHalfPeriodBeforeDelays;	//	increment the starting time by a half period now

            QueueDummyAction(fStartTime, fPulseScaleDelayAfterFallingEdge);	//	note the extra delay required
        }	//	END SetPulseScale()

        protected void UpdatePulseFade()
        {
            // Waits for every queued action and any running animation, not only the pulse's own,
            // before starting the next cycle from the current time.
            if (ActionsComplete())
            {
                SetPulseFade(PhantomUtil.PhantomGetTimeMS(), fPulseLowFade, fPulseHighFade, fPulseFadePeriodBeforeDelays, fPulseFadeDelayAfterFallingEdge, fPulseFadeDelayAfterRisingEdge);
            }
        }	//	END UpdatePulseFade()
        protected void UpdatePulseScale()
        {
            if (ActionsComplete())
            {
                SetPulseScale(PhantomUtil.PhantomGetTimeMS(), fPulseLowScale, fPulseHighScale, fPulseScalePeriodBeforeDelays, fPulseScaleDelayAfterFallingEdge, fPulseScaleDelayAfterRisingEdge);
            }
        }	//	END UpdatePulseScale()

        public void EndPulseFade(float endFadeLevel)
        { 	//	Immediately stop pulsing, regardless of where it is.  Leave its fade level at endFadeLevel.
            // Clearing the queue removes every pending action, unrelated ones included, and
            // commits the current position to the base.
            ClearActionsQueue();
            bIsPulsingFade = false;
            fPulseLowFade = 0;
            fPulseHighFade = 0;
            fPulseFadePeriodBeforeDelays = 0;
            fPulseFadeDelayAfterFallingEdge = 0;
            fPulseFadeDelayAfterRisingEdge = 0;

            this.SetFadeLevel(endFadeLevel);
        }
        /// <summary>
        /// Same clearing as EndPulseFade; the scale defaults to 1.
        /// </summary>
        public void EndPulseScale(float endScaleValue = 1.0f)
        { 	//	Immediately stop pulsing, regardless of where it is.  Leave its scale at endScaleValue.
            ClearActionsQueue();
            bIsPulsingScale = false;
            fPulseLowScale = 0;
            fPulseHighScale = 0;
            fPulseScalePeriodBeforeDelays = 0;
            fPulseScaleDelayAfterFallingEdge = 0;
            fPulseScaleDelayAfterRisingEdge = 0;

            SetScale(endScaleValue);
        }

        /// <summary>
        /// Shift between two colors
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="startColor"></param>
        /// <param name="endColor"></param>
        /// <param name="duration"></param>
        public void QueueColorShift(float startTime,
            PhantomColor startColor, PhantomColor endColor, float duration = 0.0f)
        {
            // Ends by storing endColor in the base transform; in instant mode SetColor applies
            // endColor at once.
            PhantomSpriteQueuedAction colorShiftAction =
                new PhantomSpriteQueuedAction();
            colorShiftAction.InitColorShiftAction(startTime, startColor, endColor, duration);

            AddQueuedAction(colorShiftAction);
        }

        /// <summary>
        /// Running the action calls GetAEComp, which throws for a sprite holding an animating tile
        /// map instead of an AE composition.
        /// </summary>
        public void QueueColorShiftOnAECompLayer(float startTime,
            PhantomColor startColor, PhantomColor endColor, float duration,
            int layer)
        {
            PhantomSpriteQueuedAction colorShiftAction =
                new PhantomSpriteQueuedAction();
            colorShiftAction.InitColorShiftAECompLayerAction(startTime, startColor, endColor, duration, layer);

            AddQueuedAction(colorShiftAction);
        }


        // following were previously constructors in PhantomSprite
        // that now call create methods instead. Any derived classes
        // can safely ignore this region of code.
        #region Constructor Creation
        public void CreateFromTileMap(PhantomTileMap tileMap)
        {
            // Same as the matching constructor but reuses this instance: nullPointers first
            // unloads any owned text or movie and detaches components, while the queue, transforms
            // and position are kept.
            nullPointers();
            m_TileMap = tileMap;
            m_fWidth = tileMap.GetDrawWidth();
            m_fHeight = tileMap.GetDrawHeight();
            m_bVisible = true;
            m_iCurrentTile = 0;
            Init();
        }

        public void CreateFromPhantomTexture(PhantomTexture drawable)
        {
            nullPointers();
            m_PhantomTexture = drawable;
            m_fWidth = drawable.GetWidth();
            m_fHeight = drawable.GetHeight();
            m_bVisible = true;
            Init();
        }

        /// <summary>
        /// Dispatches on runtime type; other composition types leave the sprite unchanged.
        /// </summary>
        public void CreateFromAnimatingComposition(AnimatingComposition animation)
        {
            if (animation is AnimatingTileMap)
            {
                CreateFromAnimatingTileMap(animation as AnimatingTileMap);
            }
            else if (animation is AnimatingAEComposition)
            {
                CreateFromAnimatingAEComposition(animation as AnimatingAEComposition);
            }
        }

        public void CreateFromAnimatingTileMap(AnimatingTileMap animatingSymbol)
        {
            nullPointers();
            m_AnimatingTilemap = animatingSymbol;
            m_fWidth = m_AnimatingTilemap.GetWidth();
            m_fHeight = m_AnimatingTilemap.GetHeight();
            m_bVisible = true;
            Init();
        }

        public void CreateFromAnimatingAEComposition(AnimatingAEComposition animatingSymbol)
        {
            nullPointers();
            m_AnimatingAEComp = animatingSymbol;
            m_fWidth = m_AnimatingAEComp.GetWidth();
            m_fHeight = m_AnimatingAEComp.GetHeight();
            m_bVisible = true;
            Init();
        }

        /// <summary>
        /// Builds a new PhantomText owned by this sprite; width and height keep whatever the
        /// previous content set.
        /// </summary>
        public void CreateFromText(string text, PhantomFont font)
        {
            nullPointers();
            m_PhantomText = new PhantomText(font);
            m_PhantomText.SetText(text);
            m_PhantomText.Update();
            m_bVisible = true;
            Init();
        }

        public void CreateFromParticleSystem(PhantomParticleSystem pPhantomParticleSystem)
        {
            nullPointers();

            m_phantomParticleSystem = pPhantomParticleSystem;
            m_bAffectParticlePosition = false;
            m_bVisible = true;

            Init();
        }

        /// <summary>
        /// affectParticlePosition decides whether the position goes to the particle system at
        /// update time or at draw time.
        /// </summary>
        public void CreateFromParticleSystem(PhantomParticleSystem pPhantomParticleSystem, bool affectParticlePosition)
        {
            nullPointers();

            m_phantomParticleSystem = pPhantomParticleSystem;
            m_bAffectParticlePosition = affectParticlePosition;
            m_bVisible = true;

            Init();
        }

        public void CreateFromMovieClip(string filename, int loopCount, float fps, int screenWidth, int screenHeight)
        {
            nullPointers();

            // The movie is created and owned here and also registered in the static list so
            // UnloadAllMovies can unload it.
            m_pMovieClip = new PhantomMovieTexture();
            m_pMovieClip.Init(filename, fps, screenWidth, screenHeight);
            m_pMovieClip.SetLoopCount(loopCount);
            _AllLoadedMovieTextures.Add(m_pMovieClip);
            m_bVisible = true;

            Init();
        }

        public static void UnloadAllMovies()
        {
            // Unloads every registered movie and empties the list; sprites still holding one keep
            // their reference.
            for (int i = 0; i < _AllLoadedMovieTextures.Count; i++ )
            {
                if (_AllLoadedMovieTextures[i] != null)
                {
                    _AllLoadedMovieTextures[i].Unload();
                    _AllLoadedMovieTextures[i] = null;
                }
            }
            _AllLoadedMovieTextures.Clear();
        }
        #endregion

        #region Enum Getter Functions

        /// <summary>
        /// Returns the animating tile map when present, else the AE composition, which may be null.
        /// </summary>
        public AnimatingComposition GetAnimatingComposition()
        {
            if (m_AnimatingTilemap != null)
            {
                return m_AnimatingTilemap;
            }
            else
            {
                return m_AnimatingAEComp;
            }
        }

        public bool HasAnimatingTileMap()
        {
            return (m_AnimatingTilemap != null);
        }

        public AnimatingTileMap GetAnimatingTileMap()
        {
            // Throws when only an AE composition is set, and returns null when neither is.
            if (m_AnimatingTilemap == null && m_AnimatingAEComp != null)
                throw new Exception("Getting AnimatingTileMap from PhantomSprite that was constructed with an AnimatingAEComp.  Switch to using GetAnimatingAEComp()");
            return m_AnimatingTilemap;
        }

        public bool HasAnimatingAEComp()
        {
            return (m_AnimatingAEComp != null);
        }

        public AnimatingAEComposition GetAnimatingAEComp()
        {
            // Throws when only an animating tile map is set, and returns null when neither is.
            if (m_AnimatingAEComp == null && m_AnimatingTilemap != null)
                throw new Exception("Getting AnimatingAEComp from PhantomSprite that was constructed with an AnimatingTileMap.  Switch to using GetAnimatingTileMap()");
            return m_AnimatingAEComp;
        }

        public void StartAnimation()
        {
            // Passes false, so in instant mode this call does nothing.
            StartAnimation(false);
        }

        /// <summary>
        /// With bIgnoreInstaSpins it starts in instant mode too.
        /// </summary>
        private void StartAnimation(bool bIgnoreInstaSpins)
        {
            // Starts every present source: both compositions, the particle system and the movie.
            if (!PhantomUtil.bInstaSpinsEnabled || bIgnoreInstaSpins)
            {
                if (m_AnimatingTilemap != null)
                {
                    m_AnimatingTilemap.StartAnimating();
                }
                if (m_AnimatingAEComp != null)
                {
                    m_AnimatingAEComp.StartAnimating();
                }

                if (m_phantomParticleSystem != null)
                {
                    m_phantomParticleSystem.Start(0);
                }

                if (m_pMovieClip != null)
                {
                    m_pMovieClip.Play(false);
                }
            }
        }

        /// <summary>
        /// Stops every present source, regardless of instant mode.
        /// </summary>
        public void StopAnimation()
        {
            if (m_AnimatingTilemap != null)
            {
                m_AnimatingTilemap.StopAnimating();
            }
            if (m_AnimatingAEComp != null)
            {
                m_AnimatingAEComp.StopAnimating();
            }

            if (m_phantomParticleSystem != null)
            {
                m_phantomParticleSystem.Stop();
            }

            if (m_pMovieClip != null)
            {
                m_pMovieClip.Stop();
            }
        }

        public void KillParticles()
        {
            if (m_phantomParticleSystem != null)
            {
                m_phantomParticleSystem.KillAll();
            }
        }

        /// <summary>
        /// Unloads the particle system but keeps the field set.
        /// </summary>
        public void UnloadParticles()
        {
            if (m_phantomParticleSystem != null)
            {
                m_phantomParticleSystem.Unload();
            }
        }

        public AnimatingAEComposition GetAEComp()
        {
            return this.GetAnimatingAEComp();
        }

        public PhantomParticleSystem GetParticleSystem()
        {
            return m_phantomParticleSystem;
        }

        /// <summary>
        /// Builds a second sprite: textures, tile maps and the movie are shared references,
        /// compositions and non-legacy particle systems are cloned, and text is rebuilt from its
        /// font and string only. Queued actions are not copied, and Init at the end resets blur and
        /// cross-fade state.
        /// </summary>
        public PhantomSprite Clone()
        {
            PhantomSprite retSprite = new PhantomSprite();
            retSprite.nullPointers();

            retSprite.m_PhantomTexture = m_PhantomTexture;
            retSprite.m_TileMap = m_TileMap;
            if (m_PhantomText != null)
            {
                retSprite.m_PhantomText = new PhantomText(m_PhantomText.GetFont());
                retSprite.m_PhantomText.SetText(m_PhantomText.GetText());
            }
            if (m_phantomParticleSystem != null)
            {
                // Legacy particle systems are shared by reference; others get their own clone.
                if (m_phantomParticleSystem.definition.isLegacy)
                {
                    retSprite.m_phantomParticleSystem = m_phantomParticleSystem;
                }
                else
                {
                    retSprite.m_phantomParticleSystem = m_phantomParticleSystem.Clone();
                }
            }
            if (m_AnimatingTilemap != null)
            {
                retSprite.m_AnimatingTilemap = m_AnimatingTilemap.Clone();
            }
            if (m_AnimatingAEComp != null)
            {
                retSprite.m_AnimatingAEComp = m_AnimatingAEComp.Clone();
            }

            retSprite.m_bVisible = this.m_bVisible;
            // The movie is shared by reference, so unloading it through either sprite's
            // nullPointers reaches both.
            retSprite.m_pMovieClip = this.m_pMovieClip;

            retSprite.m_fWidth = this.m_fWidth;
            retSprite.m_fHeight = this.m_fHeight;

            retSprite.m_bAffectParticlePosition = this.m_bAffectParticlePosition;

            foreach (var component in _components)
            {
                // Each component's Clone receives the source sprite, not the new one.
                retSprite.AddComponent(component.Clone(this));
            }

            // The base and render transforms and the position are copied, and the modifier is deep-copied when present.
            m_BaseRenderTransform.CopyTo(retSprite.m_BaseRenderTransform);
            m_RenderTransform.CopyTo(retSprite.m_RenderTransform);
            retSprite.m_iBaseXPos = this.m_iBaseXPos;
            retSprite.m_iBaseYPos = this.m_iBaseYPos;
            retSprite.m_iXPos = this.m_iXPos;
            retSprite.m_iYPos = this.m_iYPos;
            // The modifier is copied into a new object, so later edits to this sprite's modifier
            // don't reach the clone.
            if (m_ModifierRenderTransform != null)
            {
                retSprite.m_ModifierRenderTransform = new RenderTransform();
                m_ModifierRenderTransform.CopyTo(retSprite.m_ModifierRenderTransform);
            }

            retSprite.Init();
            return retSprite;
        }
        #endregion

        /// <summary>
        /// Unlike Clone this shares objects: the drawables, text, render and modifier transforms
        /// and the component list become the same objects as in the source. The base transform,
        /// positions and queue are not taken from the source.
        /// </summary>
        public void CopyFrom(PhantomSprite sprite_ToCopyFrom)
        {
            // Runs on this sprite's old content first, unloading its own text or movie and
            // detaching its components.
            nullPointers();

            m_PhantomTexture = sprite_ToCopyFrom.m_PhantomTexture;
            m_TileMap = sprite_ToCopyFrom.m_TileMap;
            m_PhantomText = sprite_ToCopyFrom.m_PhantomText;
            m_phantomParticleSystem = sprite_ToCopyFrom.m_phantomParticleSystem;
            m_AnimatingTilemap = sprite_ToCopyFrom.m_AnimatingTilemap;
            m_AnimatingAEComp = sprite_ToCopyFrom.m_AnimatingAEComp;

            m_bVisible = sprite_ToCopyFrom.m_bVisible;
            m_pMovieClip = sprite_ToCopyFrom.m_pMovieClip;

            m_fWidth = sprite_ToCopyFrom.m_fWidth;
            m_fHeight = sprite_ToCopyFrom.m_fHeight;

            m_bAffectParticlePosition = sprite_ToCopyFrom.m_bAffectParticlePosition;
            
            // From here on both sprites use the same render transform object.
            m_RenderTransform = sprite_ToCopyFrom.m_RenderTransform;
            m_ModifierRenderTransform = sprite_ToCopyFrom.m_ModifierRenderTransform;

            // The list itself is shared, so adding or removing a component on either sprite
            // affects both.
            _components = sprite_ToCopyFrom._components;

            Init();
        }

        /// <summary>
        /// Property wrappers over the get and set methods; setting MidPosition also re-anchors
        /// text.
        /// </summary>
        public PhantomPoint MidPosition
        {
            get { return GetMidPosition(); }
            set { SetMidPosition(value); }
        }

        public float Rotation
        {
            get { return GetRotation(); }
            set { SetRotation(value); }
        }

        public float Scale
        {
            get { return GetScale(); }
            set { SetScale(value); }
        }

        public float XScale
        {
            get { return GetXScale(); }
            set { SetXScale(value); }
        }

        public float YScale
        {
            get { return GetYScale(); }
            set { SetYScale(value); }
        }

        #endregion
    }
}
