/*
 * Static helpers for a Unity game, covering several jobs: latching mouse and key state each frame,
 * mapping the mouse into normalized draw-region coordinates, geometry tests and rect interpolation
 * on PhantomPoint and PhantomRect, money and credit string formatting, and profiler memory
 * queries. Input state lives in static fields. SetInputInformation polls Unity's Input and sets
 * the latches, readers such as IsMouseButtonDown query them, and ResetInputData clears the
 * one-frame flags, so the poll must come before the reads and the reset after them. The rect
 * helpers build on the point interpolation helpers, and GetAbbreviatedMoneyStringFromPennies falls
 * back to GetFormattedFromCents for small amounts. Time and mouse mapping read shared public
 * tunables (time scale, time offset, mouse offsets and scales) that any caller can change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Profiling;

namespace RENNOTIA.Foundation
{
    //This class contains some basic utility functions
    public class PhantomUtil
    {        
        // Pennies in one dollar.
        public const int CENT = 100;

        //POLISHED
        public static float fTimeScale
        {
            get
            {
                return _fTimeScale;
            }
            set
            {
                _fTimeScale = value;
            }
        }

        public static bool bInstaSpinsEnabled
        {
            get
            {
                return _bInstaSpinsEnabled;
            }
            set
            {
                _bInstaSpinsEnabled = value;
            }
        }

        //POLISHED
        public static bool IsPointInRect( PhantomPoint p, PhantomRect r )
        {
            // Edges are inclusive on all four sides, with w and h extending from (x, y) toward
            // larger coordinates; e.g. point (0.5, 0.15) lies in rect (0.4, 0.1, 0.2, 0.1) since
            // 0.4 <= 0.5 <= 0.6 and 0.1 <= 0.15 <= 0.2.
            if ( p.x >= r.x && p.y >= r.y && p.x <= r.x + r.w && p.y <= r.y + r.h )
            {
                return true;
            }
            return false;
        }

        //POLISHED
        public static void SetMouseButtonIsUp( ) 
        {
	        // A release clears the held flag and the click flag and sets the up flag, which stays
	        // true until ResetInputData clears it.
	        bMouseButtonIsUp = true;
	        bMouseButtonClickedThisFrame = false;
	        bMouseButtonIsDown = false;
        }

        //POLISHED
        public static void SetMouseButtonIsDown ()
        {
	        // A press sets both the one-frame click flag and the held flag; the held flag survives
	        // across frames until SetMouseButtonIsUp runs.
	        bMouseButtonClickedThisFrame = true;
	        bMouseButtonIsDown = true;
	        bMouseButtonIsUp = false;
        }

        //POLISHED
        public static void SetKeyReleased( uint keyCode )
        {
	        // Releasing a key records its code and puts the down code back to 999, the same value
	        // both key fields start with.
	        keyCodeReleased = keyCode;
	        keyCodeIsDown = 999;
        }

        //POLISHED
        public static void SetKeyPressed( uint keyCode )
        {
	        // Only one down key code is kept, so when several keys are held the last one set wins,
	        // which in SetInputInformation's ascending loop is the highest held code below 256.
	        keyCodeIsDown = keyCode;
        }

        //POLISHED
        public static uint GetKeyPressed( uint keyCode )
        {
	        return keyCodeIsDown;
        }

        //POLISHED
        public static uint GetKeyReleased( )
        {
	        return keyCodeReleased;
        }

        //POLISHED
        public static void ResetInputData( )
        {
	        // Clears only the one-frame state (click flag, up flag, released code); the held flag
	        // and the down key code are left alone so holds persist across frames.
	        bMouseButtonClickedThisFrame = false;
	        bMouseButtonIsUp = false;
	        keyCodeReleased = 999;
        }

        //POLISHED
        public static bool IsMouseButtonBeingHeld( )
        {
	        return bMouseButtonIsDown;
        }

        //POLISHED
        public static bool IsMouseButtonDown( )
        {
	        return bMouseButtonClickedThisFrame;
        }

        //POLISHED
        public static bool IsMouseButtonUp( )
        {
	        return bMouseButtonIsUp;
        }

        //POLISHED
        public static void SetInputInformation( )
        {
	        // Only mouse button 0 is tracked; the up check runs before the down check, so if Unity
	        // reports both in one frame the down state is what remains.
	        if( Input.GetMouseButtonUp( 0 ) )
	        {
		        SetMouseButtonIsUp( );
	        }

	        if( Input.GetMouseButtonDown( 0 ) )
	        {
		        SetMouseButtonIsDown( );
	        }

            // Indices 0 to 255 are polled by casting each to KeyCode; KeyCode values at or above
            // 256 are never visited.
            const uint keyCodeCount = 256;
            for ( uint index = 0; index < keyCodeCount; ++index )
	        {
                // A key released this frame is recorded first; if the same index is still reported
                // held, SetKeyPressed then overwrites the 999 that SetKeyReleased wrote.
                if( Input.GetKeyUp( (KeyCode)index ) )
		        {
			        SetKeyReleased( index );
		        }

		        if( Input.GetKey( (KeyCode)index ) )
		        {
			        SetKeyPressed( index );
		        }
	        }
        }

        //POLISHED
        //NOTE: TextureReturned MUST BE CREATED BEFORE PASSING IN AS AN ARGUMENT!!
        public static Texture2D GetTexture2DFromPhantomTexture(PhantomTexture textureToConvert, Texture2D TextureReturned)
        {
	        Vector2 v2OverallTextureSize = new Vector2( textureToConvert.texture.width, textureToConvert.texture.height );

	        // The destination is resized to the sub-rectangle's pixel size first, so SetPixels
	        // receives exactly as many colors as the GetPixels block holds.
	        TextureReturned.Resize( (int)(v2OverallTextureSize.x * textureToConvert.uvRect.w), (int)(v2OverallTextureSize.y * textureToConvert.uvRect.h) ); 

	        // uvRect is normalized with y measured from the top, while Texture2D rows start at the
	        // bottom, hence the source row (1 - y - h) * height; e.g. a 512x256 texture with
	        // uvRect (0.25, 0.5, 0.5, 0.25) copies a 256x64 block from column 128, row 64.
	        Color[] aColorArray = textureToConvert.texture.GetPixels( 	(int)(v2OverallTextureSize.x * textureToConvert.uvRect.x),
								        (int)((1.0f - textureToConvert.uvRect.y - textureToConvert.uvRect.h) * v2OverallTextureSize.y),
								        (int)(textureToConvert.uvRect.w * v2OverallTextureSize.x),
								        (int)(textureToConvert.uvRect.h * v2OverallTextureSize.y) );
	        TextureReturned.SetPixels( aColorArray );
	        // Apply uploads the changed pixels to the GPU; without it the copied pixels would not
	        // appear when the texture is drawn.
	        TextureReturned.Apply( );
	
	        // The same instance passed in is returned, now resized and filled.
	        return TextureReturned;
        }

        //POLISHED
        public static bool IsPointInCircle(PhantomPoint pCircleCenter, float fCircleRadius, PhantomPoint pCandidatePoint)
        {
	        //scale to the server's resolution.
	        pCircleCenter.x *= 1024.0f;
	        pCircleCenter.y *= 768.0f;
	        pCandidatePoint.x *= 1024.0f;
	        pCandidatePoint.y *= 768.0f;

	        // This holds the squared distance and is compared with the squared radius, so no
	        // square root is taken; only the points are scaled, so fCircleRadius is read in the
	        // scaled 1024x768 units. E.g. center (0.5, 0.5) becomes (512, 384) and point (0.55,
	        // 0.5) becomes (563.2, 384), a squared distance of 2621.44, inside for radius 52
	        // (2704).
	        float fDistFromPointToCenter = ((pCandidatePoint.x - pCircleCenter.x)*(pCandidatePoint.x - pCircleCenter.x)) + ((pCandidatePoint.y - pCircleCenter.y)*(pCandidatePoint.y - pCircleCenter.y));
	        float fDistFromPointToCenterSquared = (fCircleRadius)*(fCircleRadius);

	        if(fDistFromPointToCenter <= fDistFromPointToCenterSquared)
	        {
		        return true;
	        }

	        return false;
        }

        //POLISHED
        public static int Phantom_Min( int a, int b )
        {
	        return a < b ? a : b;
        }

        public static int Phantom_Max( int a, int b )
        {
	        return a > b ? a : b;
        }

        //POLISHED
        public static bool IsPointInTriangle( PhantomPoint pointToTest, PhantomTriangle triangle )
        {
	        // Compute vectors        
	        bool b1, b2, b3;

	        // The point is inside when all three edge tests share a sign, which holds for either
	        // winding order of a, b, c; a point on an edge gives 0, which counts as not negative,
	        // so whether it passes depends on the winding.
	        b1 = Sign( pointToTest, triangle.a, triangle.b ) < 0.0f;
	        b2 = Sign( pointToTest, triangle.b, triangle.c ) < 0.0f;
	        b3 = Sign( pointToTest, triangle.c, triangle.a ) < 0.0f;

	        return ( ( b1 == b2 ) && ( b2 == b3 ) );
        }

        //POLISHED
        static float Sign( PhantomPoint p1, PhantomPoint p2, PhantomPoint p3 )
        {
	        // Cross product of (p1 - p3) and (p2 - p3), whose sign tells which side of the line
	        // through p2 and p3 the point p1 is on; e.g. p1 (0,0), p2 (1,0), p3 (0,1) gives 0*(-1)
	        // - 1*(-1) = 1.
	        return ( p1.x - p3.x) * (p2.y - p3.y) - (p2.x - p3.x) * (p1.y - p3.y);
        }

        //POLISHED
        public static PhantomPoint GetCurrentMouseCoord()
        {
            float fAspectRatio;
            // In FILL_SCREEN mode the aspect is the window's own, so the side margin computed
            // below is zero; otherwise DrawUtils' aspect is used and any surplus width is split
            // equally on both sides.
            if (DrawUtils.GetStretchMode() == StretchMode.FILL_SCREEN)
            {
                fAspectRatio = (float)Screen.width / (float)Screen.height;
            }
            else
            {
                fAspectRatio = DrawUtils.GetAspectRatio();
            }
            // This is the pixel width the content occupies at full window height; e.g. a 2000x1000
            // window with aspect 1.6 gives 1600, leaving 200 pixels on each side.
            float fCorrectScreenWidth = Screen.height*fAspectRatio;
            float fExtraWidthFromOrientationChange = (Screen.width-fCorrectScreenWidth)/2.0f;

	        // x is shifted past the left margin and mapped so the content spans 0 to fAspectRatio
	        // (mouse x 1000 in the example above gives 800 * 0.001 = 0.8), and y is flipped
	        // because Unity's mousePosition starts at the bottom left, so 0 is the top.
	        PhantomPoint ppToBeReturned = new PhantomPoint( (Input.mousePosition.x - fExtraWidthFromOrientationChange )*(fAspectRatio/fCorrectScreenWidth), 1.0f - Input.mousePosition.y / Screen.height );
	        // Global offsets are added before the global scales are applied, so an offset is
	        // scaled too.
	        ppToBeReturned.y += fGlobalMouseYOffset;	
	        ppToBeReturned.x += fGlobalMouseXOffset;

	        ppToBeReturned.x *= fGlobalMouseXScale;
	        ppToBeReturned.y *= fGlobalMouseYScale;

	        //Now we want to turn the screen coordinates into combat distorted coordinates
	        ppToBeReturned.x = ((ppToBeReturned.x) / fAspectRatio);
	        //account for a combat screen scaling factor
	        PhantomRect scaledDrawRegionRect = DrawUtils.GetScaledDrawRegionRect();
	        // Subtracting the scaled draw region's origin and dividing by its size maps the
	        // region's edges to 0 and 1, so points outside the region come out below 0 or above 1.
	        ppToBeReturned.x -= scaledDrawRegionRect.x;
	        ppToBeReturned.x /= scaledDrawRegionRect.w;
	        ppToBeReturned.y -= scaledDrawRegionRect.y;
	        ppToBeReturned.y /= scaledDrawRegionRect.h;

	        return ppToBeReturned;
        }

        public static float PhantomGetTimeMS()
        {
            // Milliseconds since timeOffset, times fTimeScale; e.g. Time.time 12.5 s, timeOffset
            // 2.5 and scale 0.5 give 5000 ms. A scale change rescales the whole elapsed span at
            // once, so the returned value can jump.
            return (Time.time - timeOffset) * 1000.0f * fTimeScale;
        }

        public static Color GetUnityColorFromPhantomColor( PhantomColor c )
        {
	        return new Color( c.r, c.g, c.b, c.a );
        }

        public static float SkewedParabola( float y1, float y2, float height, float interp )
        {
	        // interp is clamped to 0..1 so the result never goes past either endpoint.
	        if( interp < 0.0f )
	        {
		        interp = 0.0f;
	        }
	        else if( interp > 1.0f )
	        {
		        interp = 1.0f;
	        }

	        // The term -(2(t - 0.5))^2 + 1 is 0 at both ends and 1 at t = 0.5, so height is added
	        // at the midpoint over a straight line from y1 to y2; e.g. y1 0, y2 1, height 0.5, t
	        // 0.5 gives 0.5 + 0.5 = 1.0.
	        return height * ( -Mathf.Pow( 2.0f * ( interp - 0.5f ), 2.0f ) + 1.0f ) + interp * ( y2 - y1 ) + y1;
        }

        public static PhantomRect CreateRectFromCenterCoord( float centerX, float centerY, float width, float height )
        {
	        // Halving the size gives the top-left corner; e.g. center (0.5, 0.5) with size (0.2,
	        // 0.1) gives (0.4, 0.45, 0.2, 0.1).
	        return new PhantomRect( centerX - width / 2.0f, centerY - height / 2.0f, width, height );
        }

        public static PhantomRect CreateRectFromCenterCoord( PhantomPoint midPoint, float width, float height )
        {
	        return CreateRectFromCenterCoord( midPoint.x, midPoint.y, width, height );
        }

        //POLISHED
        //create the gui item in a way that scales properly with orientation
        public static Rect CreateRectForGUI( float x, float y, float w, float h )
        {
	        // The width is derived from Screen.height at a fixed 1280:720 ratio and the difference
	        // from the real width is split between both sides, so x, y, w, h are fractions of that
	        // derived area; e.g. on a 1000x720 screen the derived width is 1280, fExtraWidth is
	        // 140, and x 0.5 lands at pixel 500, the real center.
	        float fScreenWidth = (float)(Screen.height*(1280.0f/720.0f));
	        float fExtraWidth = (fScreenWidth-Screen.width)/2.0f;

	        return new Rect( x * fScreenWidth - fExtraWidth, y * Screen.height, w * fScreenWidth, h * Screen.height );
        }

        //POLISHED - dev function
        public static void MoveSpriteDevHelper(PhantomSprite sprite)
        {
	        PhantomPoint pMidPoint = sprite.GetMidPosition();

	        // The fade level is set to 1 on every call, whether or not the sprite moves.
	        sprite.SetFadeLevel( 1.0f );

	        bool bMoved = false;

	        const float fMovementAmount = 0.01f;
	        float fMovementMultiplier = 1.0f;

	        // Holding either Shift multiplies each step by 10, so one press moves 0.1 instead of
	        // 0.01.
	        if( Input.GetKey( KeyCode.LeftShift ) || Input.GetKey( KeyCode.RightShift ) )
	        {
		        fMovementMultiplier = 10.0f;
	        }

            // GetKeyDown fires once per press, and the else-if chain applies at most one arrow per
            // frame, checking up, then down, left and right.
            if (Input.GetKeyDown( KeyCode.UpArrow ) )
            {
                pMidPoint.y -= fMovementAmount * fMovementMultiplier;
                bMoved = true;
            }
            else if (Input.GetKeyDown( KeyCode.DownArrow ) )
            {
                pMidPoint.y += fMovementAmount * fMovementMultiplier;
                bMoved = true;
            }
            else if (Input.GetKeyDown( KeyCode.LeftArrow ) )
            {
                pMidPoint.x -= fMovementAmount * fMovementMultiplier;
                bMoved = true;
            }
            else if (Input.GetKeyDown( KeyCode.RightArrow ) )
            {
                pMidPoint.x += fMovementAmount * fMovementMultiplier;
                bMoved = true;
            }

	        // The position is written back and logged only when an arrow was pressed this frame.
	        if( bMoved == true )
	        {
		        sprite.SetMidPosition( pMidPoint );
                PhantomLog.Debug("sprite coords = " + sprite.GetMidPosition().x + ":" + sprite.GetMidPosition().y);
	        }
        }

        //POLISHED - dev function
        public static void SubRegionHelper( ref PhantomRect subregionRect )
        {
	        const float fMovementAmount = 0.01f;
	        float fMovementMultiplier = 1.0f;

	        bool bMoved = false;

	        // Shift takes priority over Control: a step is 0.1 with Shift, 0.001 with Control and
	        // 0.01 otherwise.
	        if( Input.GetKey( KeyCode.LeftShift ) || Input.GetKey( KeyCode.RightShift ) )
	        {
		        fMovementMultiplier = 10.0f;
	        }
	        else if( Input.GetKey( KeyCode.LeftControl ) || Input.GetKey( KeyCode.RightControl ) )
	        {
		        fMovementMultiplier = 0.1f;
	        }

	        // W, A, S and D move the rect's origin, and the arrow keys change its height and
	        // width; only the first matching key in the chain applies per frame.
	        if (Input.GetKeyDown( KeyCode.W ) )
            {
                subregionRect.y -= fMovementAmount * fMovementMultiplier;
                bMoved = true;
            }
            else if (Input.GetKeyDown( KeyCode.S ) )
            {
                subregionRect.y += fMovementAmount * fMovementMultiplier;
                bMoved = true;
            }
            else if (Input.GetKeyDown( KeyCode.A ) )
            {
                subregionRect.x -= fMovementAmount * fMovementMultiplier;
                bMoved = true;
            }
            else if (Input.GetKeyDown( KeyCode.D ) )
            {
                subregionRect.x += fMovementAmount * fMovementMultiplier;
                bMoved = true;
            }
            else if (Input.GetKeyDown( KeyCode.UpArrow ) )
            {
                subregionRect.h -= fMovementAmount * fMovementMultiplier;
                bMoved = true;
            }
            else if (Input.GetKeyDown( KeyCode.DownArrow ) )
            {
                subregionRect.h += fMovementAmount * fMovementMultiplier;
                bMoved = true;
            }
            else if (Input.GetKeyDown( KeyCode.LeftArrow ) )
            {
                subregionRect.w -= fMovementAmount * fMovementMultiplier;
                bMoved = true;
            }
            else if (Input.GetKeyDown( KeyCode.RightArrow ) )
            {
                subregionRect.w += fMovementAmount * fMovementMultiplier;
                bMoved = true;
            }

	        if( bMoved == true )
	        {
		        // The log line is formatted as C# source for a PhantomRect constructor with f
		        // suffixes.
		        PhantomLog.Debug("XSubregionRect = new PhantomRect(" + subregionRect.x + "f, " + subregionRect.y + "f, " + subregionRect.w + "f, " + subregionRect.h + "f);");
	        }
        }

        //POLISHED
        //NOTE: This function correctly interpolates in the x and y directions at the same time - this is what you probably want to do
        public static PhantomPoint InterpolatePointsGlobally( PhantomPoint pPoint_Max, PhantomPoint pPoint_Min, float fInterpScale )
        {
	        // Linear interpolation from Min to Max: fInterpScale 0 gives Min, 1 gives Max, and
	        // values outside 0..1 extrapolate; the Max point comes first in the argument list.
	        return new PhantomPoint( pPoint_Min.x + (pPoint_Max.x - pPoint_Min.x) * fInterpScale, pPoint_Min.y + (pPoint_Max.y - pPoint_Min.y) * fInterpScale );
        }

        //POLISHED
        public static PhantomPoint InterpolatePointsHorizontally( PhantomPoint pPoint_Max, PhantomPoint pPoint_Min, float fInterpXScale )
        {
            // Only x is interpolated; y is taken unchanged from the Max point.
            return new PhantomPoint( pPoint_Min.x + (pPoint_Max.x - pPoint_Min.x) * fInterpXScale, pPoint_Max.y );
        }

        //POLISHED
        public static PhantomPoint InterpolatePointsVertically( PhantomPoint pPoint_Max, PhantomPoint pPoint_Min, float fInterpYScale )
        {
            // Only y is interpolated; x is taken unchanged from the Max point.
            return new PhantomPoint( pPoint_Max.x, pPoint_Min.y + (pPoint_Max.y - pPoint_Min.y) * fInterpYScale );
        }

        //POLISHED
        public static PhantomRect GetGlobalScaledRect( PhantomRect pRect_Max, PhantomPoint pPoint_Min, float fDesiredScale )
        {
	        PhantomRect pRectToBeReturned;
	        // The rect's two opposite corners are tracked as points so each can be pulled toward
	        // the new center.
	        PhantomPoint pRectPoint1 = new PhantomPoint( pRect_Max.x, pRect_Max.y );
	        PhantomPoint pRectPoint2 = new PhantomPoint( pRect_Max.x + pRect_Max.w, pRect_Max.y + pRect_Max.h );

	        //first go to the middle of the rect by pushing the point towards pPoint_Min 
	        PhantomPoint pRectMidpoint = PhantomUtil.InterpolatePointsGlobally( pRect_Max.Center(), pPoint_Min, fDesiredScale );
	
	        // Each corner moves toward the new midpoint by the same factor, so the size becomes
	        // fDesiredScale times the original; e.g. rect (0, 0, 1, 1), pPoint_Min (0, 0), scale
	        // 0.5 give midpoint (0.25, 0.25), corners (0.125, 0.125) and (0.625, 0.625), and
	        // result (0, 0, 0.5, 0.5) centered on the midpoint.
	        pRectPoint1 = PhantomUtil.InterpolatePointsGlobally( pRectPoint1, pRectMidpoint, fDesiredScale );
	        pRectPoint2 = PhantomUtil.InterpolatePointsGlobally( pRectPoint2, pRectMidpoint, fDesiredScale );

	        pRectToBeReturned = PhantomUtil.CreateRectFromCenterCoord( pRectMidpoint.x, pRectMidpoint.y, pRectPoint2.x - pRectPoint1.x, pRectPoint2.y - pRectPoint1.y );

	        return pRectToBeReturned;
        }

        //POLISHED
        public static PhantomRect GetXScaledRect( PhantomRect pRect_Max, PhantomPoint pPoint_Min, float fDesiredXScale )
        {
            // The top-left x moves toward pPoint_Min.x by fDesiredXScale while y stays at
            // pRect_Max.y, the width is scaled and the height is kept; e.g. rect (0.4, 0.2, 0.2,
            // 0.1), min (0, 0) and scale 0.5 give (0.2, 0.2, 0.1, 0.1).
            PhantomRect pRectToBeReturned;
	        PhantomPoint pInterpolatedPoint = new PhantomPoint( pRect_Max.x, pRect_Max.y );
	        PhantomPoint pFinalPoint = InterpolatePointsHorizontally(pInterpolatedPoint, pPoint_Min, fDesiredXScale );
	
	        float fNewWidth = fDesiredXScale * pRect_Max.w;

	        pRectToBeReturned = new PhantomRect( pFinalPoint.x, pFinalPoint.y, fNewWidth, pRect_Max.h );

	        return pRectToBeReturned;
        }

        //POLISHED
        public static PhantomRect GetYScaledRect( PhantomRect pRect_Max, PhantomPoint pPoint_Min, float fDesiredYScale )
        {
	        // Mirrors GetXScaledRect on the vertical axis: the top-left y moves toward
	        // pPoint_Min.y, the height is scaled, and x and the width are kept.
	        PhantomRect pRectToBeReturned;
	        PhantomPoint pInterpolatedPoint = new PhantomPoint( pRect_Max.x, pRect_Max.y );
            PhantomPoint pFinalPoint = InterpolatePointsVertically(pInterpolatedPoint, pPoint_Min, fDesiredYScale );
	
            float fNewHeight = fDesiredYScale * pRect_Max.h;

	        pRectToBeReturned = new PhantomRect( pFinalPoint.x, pFinalPoint.y, pRect_Max.w, fNewHeight );

	        return pRectToBeReturned;
        }

        //POLISHED
        public static float GetDistanceBetweenTwoPoints( PhantomPoint p1, PhantomPoint p2 )
        {
	        return Vector2.Distance( new Vector2( p1.x, p1.y ), new Vector2( p2.x, p2.y ) );
        }

        //POLISHED
        public static string GetAbbreviatedMoneyStringFromPennies( long number, bool truncate = false, bool showDecimal = true, int significantDigitsAfterDecimal = 1 )
        {
            float fRawDollarValue = number;
            string sReturn = string.Empty;

            fRawDollarValue /= 100.0f;//remove cents
            // The "#" format rounds to whole dollars with no separators; zero yields an empty
            // string, which falls through to the final branch.
            sReturn = fRawDollarValue.ToString( "#" );

            // Seven or more digits means a million dollars or more: a point goes six digits from
            // the end, and decimals are kept up to the last non-zero digit within
            // significantDigitsAfterDecimal. E.g. 123456700 pennies give "1234567", then
            // "1.234567", then "$1.2M" with one digit, while 105000000 pennies give "$1M" because
            // the first decimal is 0.
            if (sReturn.Length >= 7)
            {
                sReturn = sReturn.Substring(0, sReturn.Length - 6) + "." + sReturn.Substring( sReturn.Length - 6 );

                int iFinalTruncationIndex = sReturn.IndexOf( "." );
                int iNonZeroIndex = sReturn.IndexOf(".") + 1;

                for( ; iNonZeroIndex < (sReturn.IndexOf( "." ) + significantDigitsAfterDecimal + 1); iNonZeroIndex++ )
                {
                    if( sReturn[iNonZeroIndex] != '0' )
                    {
                        iFinalTruncationIndex = (iNonZeroIndex + 1);
                    }
                }

                sReturn = "$" + sReturn.Substring( 0, iFinalTruncationIndex ) + "M";
            }
            else if( sReturn.Length >= 5 )
            {
                sReturn = sReturn.Substring( 0, sReturn.Length - 3 ) + "." + sReturn.Substring( sReturn.Length - 3 );

                int iFinalTruncationIndex = sReturn.IndexOf( "." );
                int iNonZeroIndex = sReturn.IndexOf(".") + 1;

                for( ; iNonZeroIndex < (sReturn.IndexOf( "." ) + significantDigitsAfterDecimal + 1); iNonZeroIndex++ )
                {
                    if( sReturn[iNonZeroIndex] != '0' )
                    {
                        iFinalTruncationIndex = (iNonZeroIndex + 1);
                    }
                }

                sReturn = "$" + sReturn.Substring( 0, iFinalTruncationIndex ) + "k";
            }
            else
            {
                // Only the string was rounded, so the float still holds the cents; below 10,000
                // dollars the amount goes back to pennies and is formatted in full, with truncate
                // dropping the cents.
                fRawDollarValue *= 100.0f; //put back cents!
                return PhantomUtil.GetFormattedFromCents( (long)fRawDollarValue, bShowCommas: true, bShowMoney: true, bShowCents: (!truncate) );
            }

            return sReturn;
        }

        //POLISHED
        //AMOUNT SHOULD BE A LONG TO SUPPORT BIG DECIMALS!!!!
        public static string GetFormattedFromCents( long amount, bool bShowCommas, bool bShowMoney, bool bShowCents )
        {
	        // "G" prints the plain number, while "N0" adds the current culture's group separators
	        // and no decimals.
	        string commaString = "G";
	        string dollarString = string.Empty;
            string centString = string.Empty;
	        // Cents are taken with % before dividing; e.g. 123456 gives 56 cents and 1234 dollars,
	        // shown as "$1,234.56" with all three flags on.
	        long lCents = amount % 100;
	        amount /= 100;
	        long lDollars = amount;

	        if( bShowMoney == true )
	        {
		        dollarString = "$";
	        }

	        if( bShowCommas == true )
	        {
		        commaString = "N0";
	        }

	        if( bShowCents == true )
	        {
		        centString = ".";
		        //if cents are less than ten then preface with extra zero
		        if( lCents < 10 )
		        {
			        centString += "0";
		        }

		        centString += lCents.ToString();
	        }

	        return dollarString + lDollars.ToString( commaString ) + centString;
        }

        //POLISHED
        public static string GetFormattedCreditsString( int ivalue )
        {
	        // Commas are inserted while walking from the end of the string toward the front, one
	        // before every third digit counted from the right; e.g. for 1234567, k runs 7 down to
	        // 1 and inserts at k = 4 and k = 1, giving "1,234,567". The loop stops at iSkip, so a
	        // leading minus sign is never split off, as in "-1,234".
	        string strTest = ivalue.ToString();
	        int i = 0;
	        int iSkip = 0;
	
	        if( ivalue < 0 )
	        {
		        iSkip = 1;	
	        }

	        for( int k=strTest.Length; k>iSkip; k-- )
	        {
		        if((i>0) && (i%3==0))
		        {
			        strTest = strTest.Insert( k, "," );
		        }
		
		        i++;
	        }

	        return strTest;
        }

        //POLISHED
        public static string GetFormattedCreditsString( long lvalue )
        {
	        // Same grouping for long values; e.g. -1234567890 becomes "-1,234,567,890".
	        string strTest = lvalue.ToString();
	        int i = 0;
	        int iSkip = 0;
	
	        if( lvalue < 0 )
	        {
		        iSkip = 1;	
	        }

	        for( int k=strTest.Length; k>iSkip; k-- )
	        {
		        if((i>0) && (i%3==0))
		        {
			        strTest = strTest.Insert( k, "," );
		        }
		
		        i++;
	        }

	        return strTest;
        }

        //POLISHED
        public static string AbbreviatedCredits(string credits, int maxSizeInCharacters, int maxTrailingDecimals)
        {
            // The input is a comma-grouped string such as GetFormattedCreditsString produces;
            // strings that already fit are returned unchanged.
            if (credits.Length <= maxSizeInCharacters)
            {
                return credits;
            }
	        string mantissa = string.Empty;

	        // assemble the string based on the amount of comma's
	        string modifier = string.Empty;
            // The comma count picks the unit: 1 gives k, 2 M, 3 B and 4 T; any other count leaves
            // modifier empty.
            int numberOfCommas = credits.Length - credits.Replace(",", string.Empty).Length;
	        if( numberOfCommas == 4 )
	        {
		        modifier = "T";
	        }
	        else if( numberOfCommas == 3 )
	        {
		        modifier = "B";
	        }
	        else if( numberOfCommas == 2 )
	        {
		        modifier = "M";
	        }
	        else if( numberOfCommas == 1 )
	        {
		        modifier = "k";
	        }

	        // shorten string by stopping at the comma and adding an abbreviator
	        int commaLocation = credits.IndexOf(",");
            // A string longer than maxSizeInCharacters must contain a comma, since IndexOf returns
            // -1 otherwise and Substring(0, -1) throws.
            string truncatedString = credits.Substring(0, commaLocation);

            //we assume the string before is always at least as large as maxSizeInCharacters because of the check at the beginning of the function

	        int numberOfDecimalsToShow = PhantomUtil.Phantom_Min( maxTrailingDecimals, maxSizeInCharacters - truncatedString.Length - modifier.Length - 1 );
	        if( numberOfDecimalsToShow > 0 )
	        {
                string tmpStr = credits.Substring(commaLocation);
                tmpStr = tmpStr.Replace(",", string.Empty);
                tmpStr = tmpStr.Replace(".", string.Empty);

		        if ( tmpStr.Length > numberOfDecimalsToShow )
		        {
                    tmpStr = tmpStr.Substring(0, numberOfDecimalsToShow);
		        };

		        //Check for all zeroes and remember the index of the last non-zero digit
		        bool iNonZeroFlag = false;
		        int iNonZeroIndex = 0;

                for( int index = 0; index < tmpStr.Length; index++ )
		        {
			        if( '0' != tmpStr[index] )
			        {
				        if( !iNonZeroFlag )
				        {
					        iNonZeroFlag = true;
				        }
				        iNonZeroIndex = index;
			        }
		        }

		        if( iNonZeroFlag == true ) //true if we found any non-zero digits
		        {
			        if( iNonZeroIndex == 0 )
			        {
                        mantissa = "." + tmpStr.Substring(0, 1);
			        }
			        else if( iNonZeroIndex >= (tmpStr.Length - 1) )
			        {
                        mantissa = "." + tmpStr;
			        }
			        else
			        {
                        mantissa = "." + tmpStr.Substring(0, iNonZeroIndex + 1);
			        }
		        }
	        }

	        return truncatedString + mantissa + modifier; // combine results
        }

        //POLISHED
        //assumes rectangles have the same aspect
        public static PhantomRect GetCommonAreaOfRectangles( PhantomRect a, PhantomRect b )
        {
	        // The intersection is also clipped to the 0..1 unit square, and negative extents
	        // become zero; e.g. (0.2, 0.2, 0.5, 0.5) and (0.5, 0.6, 0.8, 0.8) give (0.5, 0.6, 0.2,
	        // 0.1).
	        float fIntersectionLeftPoint = Mathf.Max( 0.0f, Mathf.Max( a.x, b.x ) );
	        float fIntersectionRightPoint = Mathf.Min( 1.0f, Mathf.Min( a.x + a.w, b.x + b.w ) );
	        float fIntersectionTopPoint = Mathf.Max( 0.0f, Mathf.Max( a.y, b.y ) );
	        float fIntersectionBottomPoint = Mathf.Min( 1.0f, Mathf.Min( a.y + a.h, b.y + b.h ) );

	        return new PhantomRect( fIntersectionLeftPoint, fIntersectionTopPoint , Mathf.Max( 0.0f , fIntersectionRightPoint - fIntersectionLeftPoint ) , Mathf.Max( 0.0f, fIntersectionBottomPoint - fIntersectionTopPoint )  );

        }

        //POLISHED
        public static PhantomRect GetCommonAreaOfMultipleRectangles( List<PhantomRect> listOfRectangles)
        {
	        //find the closest left and uppermost edges
	        float ixLeftEdge = 0.0f;
	        // The edges start at the unit square, so the result is clipped to 0..1, and an empty
	        // list returns (0, 0, 1, 1).
	        float ixRightEdge = 1.0f;
	        float iyTopEdge = 0.0f;
	        float iyBottomEdge = 1.0f;
            // Each rect can only raise the left and top edges and lower the right and bottom
            // edges, so after the loop they bound the area that all the rects share.
            for (int index = 0; index < listOfRectangles.Count; index++)
            {
                PhantomRect phantomRectCurr = listOfRectangles[index];
                float xLeftEdgeCurr = phantomRectCurr.x;
                if (xLeftEdgeCurr > ixLeftEdge)
                {
                    ixLeftEdge = xLeftEdgeCurr;
                }
                float xRightEdgeCurr = (phantomRectCurr.x + phantomRectCurr.w);
                if (xRightEdgeCurr < ixRightEdge)
                {
                    ixRightEdge = xRightEdgeCurr;
                }
                float yTopEdgeCurr = phantomRectCurr.y;
                if (yTopEdgeCurr > iyTopEdge)
                {
                    iyTopEdge = yTopEdgeCurr;
                }
                float yBottomEdgeCurr = (phantomRectCurr.y + phantomRectCurr.h);
                if (yBottomEdgeCurr < iyBottomEdge)
                {
                    iyBottomEdge = yBottomEdgeCurr;
                }
            }
            float leftEdge = ixLeftEdge;
            float topEdge = iyTopEdge;
            float width = ixRightEdge - ixLeftEdge;
            float height = iyBottomEdge - iyTopEdge;

            // With no common area the width or height is clamped to 0, but the origin still sits
            // at the largest left and top edges found.
            if (width < 0.0f)
            {
                width = 0.0f;
            }
            if (height < 0.0f)
            {
                height = 0.0f;
            }

            return new PhantomRect(leftEdge, topEdge, width, height);
        }

        public static string ToSystemPath( string value )
        {
            // Null and empty values are returned as they are; otherwise both slash styles become
            // the platform's separator.
            if ( String.IsNullOrEmpty( value ) )
	        {
                return value;
	        }
            value = value.Replace('/',  Path.DirectorySeparatorChar);
            return value.Replace('\\', Path.DirectorySeparatorChar);
        }

		public static long GetRuntimeMemorySize(	UnityEngine.Object o	)
		{
			// These memory queries pass straight to Unity's Profiler long-returning calls, which
			// report bytes.
			return Profiler.GetRuntimeMemorySizeLong( o );
		}
		
		public static long GetMonoUsedSize( 	)
		{
			return Profiler.GetMonoUsedSizeLong( );
		}
		
		public static long GetMonoHeapSize( 	)
		{
			return Profiler.GetMonoHeapSizeLong( );
		}

        public static long GetTotalAllocatedMemory()
        {
            return Profiler.GetTotalAllocatedMemoryLong();
        }

        public static long GetTotalReservedMemory()
        {
            return Profiler.GetTotalReservedMemoryLong();
        }

        public static long GetTotalUnusedReservedMemory()
        {
            return Profiler.GetTotalUnusedReservedMemoryLong();
        }

        //POLISHED
        static float _fTimeScale		= 1.0f;		// Time scale (used in PhantomGetTimeMS() to modulate time)
        /// <summary>
        /// Subtracted from Time.time in PhantomGetTimeMS, so setting it to the current Time.time
        /// restarts that clock at zero.
        /// </summary>
        public static float timeOffset; // Time offset in seconds that gets subtracted from current time

        /// <summary>
        /// The scales apply after the offsets in GetCurrentMouseCoord; the defaults of 1 and 0
        /// leave coordinates unchanged.
        /// </summary>
        public static float fGlobalMouseYScale = 1.0f;
        public static float fGlobalMouseXScale = 1.0f;

        public static float fGlobalMouseYOffset;
        public static float fGlobalMouseXOffset;

        //input
        static uint keyCodeReleased = 999;
        /// <summary>
        /// Both key fields start at 999, the same value SetKeyReleased and ResetInputData write.
        /// </summary>
        static uint keyCodeIsDown = 999;

        /// <summary>
        /// The up and clicked-this-frame flags last until ResetInputData, while the down flag
        /// persists until a release is polled.
        /// </summary>
        static bool bMouseButtonIsUp;
        static bool bMouseButtonClickedThisFrame;
        static bool bMouseButtonIsDown;

        static bool _bInstaSpinsEnabled;
    }
}
