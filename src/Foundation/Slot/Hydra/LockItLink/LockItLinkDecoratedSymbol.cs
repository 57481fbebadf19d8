/*
 * Reel symbol for the lock-it feature that layers extra sprites around the base symbol and shows a
 * credit amount as its text. Draw renders underlay sprites (unless they are drawn in an earlier
 * pass), landing and trigger sprites, an optional backdrop highlight, then the base symbol, with
 * clipping optionally lifted around it. The text is rebuilt from the base credit value times the
 * total bet only when the value or the bet level has changed and auto-matching is on. The cheap
 * copy carries over values, delegates and flags, while the expensive copy also rebuilds every
 * animation sprite from its composition.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
    public class LockItLinkDecoratedSymbol : DecoratedHydraSymbol
    {
        /// <summary>
        /// Supplies the total bet; Draw calls it when formatting the credit text, so it must be
        /// attached before auto-matched text is drawn.
        /// </summary>
        public delegate long DelegateGetTotalBet(bool bIncludeFeatureBet);
        public DelegateGetTotalBet getTotalBet;

        /// <summary>
        /// Supplies the bet per line; Draw checks it against 100 to choose a formatting option.
        /// </summary>
        public delegate long DelegateGetBetPerLine();
        public DelegateGetBetPerLine getBetPerLine;
    
        /// <summary>
        /// Drawn in insertion order and recentred on the symbol each time they render.
        /// </summary>
        private PhantomArrayList<PhantomSprite> pList_UnderlayAnimations = new PhantomArrayList<PhantomSprite>();
        private PhantomSprite pSprite_LandingAnim;
        private PhantomSprite pSprite_TriggerAnim;
        private PhantomSprite pSprite_BackdropHighlight;
    
        /// <summary>
        /// When true Draw skips the underlay, and the owner is expected to call RenderUnderlayLayer
        /// in an earlier pass.
        /// </summary>
        private bool bUnderlayDrawnInPresymbolLayer;
        /// <summary>
        /// When true, Draw lifts the clip rectangle around the base draw so the symbol can show
        /// outside its reel.
        /// </summary>
        private bool bIsNotBeingClipped;
    
        private bool bAutoMatchTextToCredit;
        /// <summary>
        /// Set by the BaseCreditValue setter and cleared in Draw once the text has been
        /// reformatted.
        /// </summary>
        private bool bCreditValueChanged;
        private long lBaseCreditValue;

        /// <summary>
        /// Set from outside to force the text to be reformatted with the new bet on the next Draw.
        /// </summary>
        private bool bBetLevelChanged;

        /// <summary>
        /// Passed to the number formatter and handed on to clones through the constructor.
        /// </summary>
        private bool _bShowAsCash = true;

        public LockItLinkDecoratedSymbol(PhantomFont decoratorFont, PhantomRect fontOffsetRect,
                                         PhantomTileMap decoratorTileMap, PhantomRect tileMapOffsetRect,
                                         int index, AnimatingComposition animation, float width, float height,
                                         bool bShowAsCash = true)

            : base(decoratorFont, fontOffsetRect, decoratorTileMap, tileMapOffsetRect, index, animation, width, height)
        {
            _bShowAsCash = bShowAsCash;
        }

        public bool AutoMatchTextToCredit
        {
            get { return bAutoMatchTextToCredit; }
            set { bAutoMatchTextToCredit = value; }
        }

        public long BaseCreditValue
        {
            get { return lBaseCreditValue; }
            // Marks the text for rebuilding even when the value has not changed.
            set { lBaseCreditValue = value; bCreditValueChanged = true; }
        }

        public bool BetLevelChanged
        {
            get { return bBetLevelChanged; }
            set { bBetLevelChanged = value; }
        }

        //the preferred use will be to insert this into the symbol composition at the correct order
        public void SetUnderlayDrawnInPresymbolLayer(bool bUnder)
        {
            bUnderlayDrawnInPresymbolLayer = bUnder;
        }

        public void RenderUnderlayLayer()
        {
            RenderUnderlayAnimationSprites();
        }

        public void SetBackdropHighlight(PhantomSprite pSprite)
        {
            pSprite_BackdropHighlight = pSprite;
        }

        public void ClearBackdropHighlight()
        {
            pSprite_BackdropHighlight = null;
        }

        public void UnclipSymbol()
        {
            bIsNotBeingClipped = true;
        }

        public void ClipSymbol()
        {
            bIsNotBeingClipped = false;
        }

        /// <summary>
        /// Each call appends another sprite; nothing in this class removes one.
        /// </summary>
        public void AddUnderlayAnimationSprite(AnimatingAEComposition aeComp)
        {
            PhantomSprite sprite = new PhantomSprite();
            sprite.CreateFromAnimatingAEComposition(aeComp.Clone());
            pList_UnderlayAnimations.Add(sprite);
        }

        public void SetLandingAimationSprite(AnimatingAEComposition aeComp)
        {
            PhantomSprite sprite = new PhantomSprite();
            sprite.CreateFromAnimatingAEComposition(aeComp.Clone());
            pSprite_LandingAnim = sprite;
        }

        /// <summary>
        /// Starts at fade level 0, so the trigger sprite stays invisible until
        /// StartTriggerAnimationSprite fades it in.
        /// </summary>
        public void SetTriggerAimationSprite(AnimatingAEComposition aeComp)
        {
            PhantomSprite sprite = new PhantomSprite();
            sprite.CreateFromAnimatingAEComposition(aeComp.Clone());
            sprite.SetFadeLevel(0);
            pSprite_TriggerAnim = sprite;
        }

        /// <summary>
        /// Rebuilds the new symbol's sprites from this symbol's compositions, so the two symbols do
        /// not share sprite objects. The casts rely on newSymbol being a LockItLinkDecoratedSymbol,
        /// which GetNewInstaceOfSymbolForCloning provides; null underlay entries are skipped.
        /// </summary>
        protected override void CopyInto_Expensive(HydraSymbol newSymbol)
        {
            base.CopyInto_Expensive(newSymbol);
            (newSymbol as LockItLinkDecoratedSymbol).SetUnderlayDrawnInPresymbolLayer(bUnderlayDrawnInPresymbolLayer);

            for(int i = 0; i < pList_UnderlayAnimations.Size(); i++)
            {
                PhantomSprite tempSprite = pList_UnderlayAnimations.At(i);
                if (tempSprite != null)
                {
                    (newSymbol as LockItLinkDecoratedSymbol).AddUnderlayAnimationSprite(tempSprite.GetAEComp());
                }
            }

            if(pSprite_LandingAnim != null){ (newSymbol as LockItLinkDecoratedSymbol).SetLandingAimationSprite(pSprite_LandingAnim.GetAEComp()); }
            if (pSprite_TriggerAnim != null) { (newSymbol as LockItLinkDecoratedSymbol).SetTriggerAimationSprite(pSprite_TriggerAnim.GetAEComp()); }
        }
    
        /// <summary>
        /// Only sprites that are not already animating are started, so repeated calls do not
        /// restart running ones.
        /// </summary>
        public void StartUnderlayAnimationSprites()
        {
            for(int i = 0; i < pList_UnderlayAnimations.Size(); i++)
            {
                if (!pList_UnderlayAnimations.At(i).GetAEComp().IsAnimating())
                { pList_UnderlayAnimations.At(i).StartAnimation(); }
            }
        }
    
        public void StopUnderlayAnimationSprites()
    
        {
            for(int i = 0; i < pList_UnderlayAnimations.Size(); i++)
            {
                pList_UnderlayAnimations.At(i).StopAnimation();
            }
        }
        
        /// <summary>
        /// The landing sprite must have been set first; there is no null check.
        /// </summary>
        public void StartLandingAnimationSprite(float fTime)
        {
            pSprite_LandingAnim.QueueStartAnimation(fTime);
        }
    
        public void StopLandingAnimationSprite(float fTime)
        {
            pSprite_LandingAnim.QueueStopAnimation(fTime);
        }

        /// <summary>
        /// Pairs a queued fade with the queued start so the trigger sprite, created at fade level
        /// 0, can become visible; StopTriggerAnimationSprite queues the fade with 0.0f instead.
        /// </summary>
        public void StartTriggerAnimationSprite(float fTime)
        {
            pSprite_TriggerAnim.QueueFadeFromCurrent(fTime, 1.0f, 0.0f);
            pSprite_TriggerAnim.QueueStartAnimation(fTime);
        }
    
        public void StopTriggerAnimationSprite(float fTime)
        {
            pSprite_TriggerAnim.QueueFadeFromCurrent(fTime, 0.0f, 0.0f);
            pSprite_TriggerAnim.QueueStopAnimation(fTime);
        }

        public void AttachGetTotalBetDelegate(DelegateGetTotalBet delegateMethod){
            getTotalBet = delegateMethod;
        }

        public void AttachGetBetPerLineDelegate(DelegateGetBetPerLine delegateMethod)
        {
            getBetPerLine = delegateMethod;
        }

        /// <summary>
        /// Builds the clone from the base symbol's protected font, tile map, animation, index and
        /// size fields plus _bShowAsCash, so both symbols share the same setup.
        /// </summary>
        protected override HydraSymbol GetNewInstaceOfSymbolForCloning(){
            return new LockItLinkDecoratedSymbol
                (
                pFont_DecoratorText,
                pRect_FontOffset,
                pTileMap_Decorator,
                pRect_TileMapOffset,
                iSymbolIndex,
                pAnimation,
                fSymbolWidth, 
                fSymbolHeight, 
                    _bShowAsCash
                );
        }

        /// <summary>
        /// BaseCreditValue is copied through its setter, which flags the clone's text to be rebuilt
        /// on its first Draw; the auto-match flag is assigned directly.
        /// </summary>
        protected override void CopyInto_Cheap(HydraSymbol pNewSymbol)
        {
            base.CopyInto_Cheap(pNewSymbol);
            LockItLinkDecoratedSymbol newSymbol = pNewSymbol as LockItLinkDecoratedSymbol;
            newSymbol.BaseCreditValue = BaseCreditValue;
            newSymbol.bAutoMatchTextToCredit = bAutoMatchTextToCredit;
            newSymbol.AttachGetTotalBetDelegate(getTotalBet);
            newSymbol.AttachGetBetPerLineDelegate(getBetPerLine);
            newSymbol.SetUnderlayDrawnInPresymbolLayer(bUnderlayDrawnInPresymbolLayer);
        
            StartUnderlayAnimationSprites();
        }

        /// <summary>
        /// Sprites are drawn before the base symbol, so they appear beneath it.
        /// </summary>
        public override void Draw(RenderTransform trans)
        {
            //put these here if we don't wish to draw them before the symbol layer
            if(!bUnderlayDrawnInPresymbolLayer)
                RenderUnderlayAnimationSprites();
        
            RenderLandingAnimationSprites();
            RenderTriggerAnimationSprites();
        
            if(pSprite_BackdropHighlight != null)
            {
                pSprite_BackdropHighlight.Update();
                pSprite_BackdropHighlight.Draw();
            }

            // Kept so the clip rectangle can be restored after the unclipped draw; without it
            // later symbols would draw with no clipping.
            PhantomRect lastRect = DrawUtils.GetClipRect();

            if (bIsNotBeingClipped)
                DrawUtils.UnSetClipRect();

            base.Draw(trans);

            if (bIsNotBeingClipped)
                DrawUtils.SetClipRect(lastRect);

            //this can be an expensive operation as we're formatting an entire string.
            if(bCreditValueChanged || bBetLevelChanged)
            {
                // Flags are cleared only when auto-matching is on, so a change made while it is
                // off is applied once it is turned on. Example: a base value of 5 with a total bet
                // of 200 formats 1000 pennies.
                if(bAutoMatchTextToCredit)
                {
                    SetText(HydraUtil.GetFormattedNumberStringFromPennies(lBaseCreditValue * getTotalBet(true), true
                        , getBetPerLine() >= 100, false, 1, _bShowAsCash));
                    bCreditValueChanged = false;
                    bBetLevelChanged = false;
                }
            }
        }

        /// <summary>
        /// Each sprite is moved to the symbol's midPosition before every update and draw, so it
        /// follows the symbol as the reel moves.
        /// </summary>
        private void RenderUnderlayAnimationSprites()
        {
            for(int i = 0; i < pList_UnderlayAnimations.Size(); i++)
            {
                pList_UnderlayAnimations.At(i).SetMidPosition(midPosition);
                pList_UnderlayAnimations.At(i).Update();
                pList_UnderlayAnimations.At(i).Draw();
            }
        }

        private void RenderLandingAnimationSprites()
        {
            if(pSprite_LandingAnim != null)
            {
                pSprite_LandingAnim.SetMidPosition(midPosition);
                pSprite_LandingAnim.Update();
                pSprite_LandingAnim.Draw();
            }
        }
    
        private void RenderTriggerAnimationSprites()
        {
            if(pSprite_TriggerAnim != null)
            {
                pSprite_TriggerAnim.SetMidPosition(midPosition);
                pSprite_TriggerAnim.Update();
                pSprite_TriggerAnim.Draw();
            }
        }
    }
}
