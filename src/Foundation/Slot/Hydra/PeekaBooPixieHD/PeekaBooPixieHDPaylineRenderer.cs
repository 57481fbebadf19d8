/*
 * Draws pay boxes for winning paylines using one pre-built animated sprite per reel, reused for
 * every win. CreateBoxes moves the first winningSymbolCount sprites onto the winning symbols'
 * midpoints, starts their animations and adds them to the inherited paybox list. Reset queues a
 * stop for whatever is in that list.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.PeekaBooPixieHD
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PeekaBooPixieHDPaylineRenderer : HydraPaylineRendererHD
    {
        private PhantomSprite[] payboxSprites;
        public PeekaBooPixieHDPaylineRenderer( AnimatingAEComposition payboxAnim,
                                               PhantomTexture paylineDrawable,
                                               PhantomTexture payboxDrawable) : base( paylineDrawable, payboxDrawable)
        {
            // Each of the five sprites is built from its own Clone() of the composition rather
            // than from the shared instance.
            payboxSprites = new PhantomSprite[PeekaBooPixieHDEnums.REEL_COUNT];
            for( int i = 0; i < payboxSprites.Length; i++ )
            {
                payboxSprites[i] = new PhantomSprite();
                payboxSprites[i].CreateFromAnimatingAEComposition( payboxAnim.Clone() );
            }
        }

        public override void CreateBoxes(WinningLineInfo payline)
        {
            // No pay boxes for fullstack wilds or bonus symbols.
            if( payline.paylineIndex == PeekaBooPixieHDEnums.PAYLINE_FULLSTACK ||
                 payline.winningLineType != WinningLineTypes.PAYLINE )
                return;
            
            // winningSymbolCount can be at most REEL_COUNT, because it indexes the five paybox
            // sprites directly.
            PhantomArrayList<HydraSymbol> symbolsInPayline = payline.GetSymbolsInPayline();
            
            int i;
            // All boxes share one start timestamp so their animations run in step.
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            for (i = 0; i < payline.winningSymbolCount; i++)
            {
                payboxSprites[i].SetMidPosition( symbolsInPayline.At(i).GetMidPosition() );
                payboxSprites[i].QueueStartAnimation(fCurrentTime);
                this.pSpriteList_Payboxes.Add( payboxSprites[i] );
            }
        }
        
        public override void Reset()
        {
            base.Reset();            
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            for (int i = 0; i < this.pSpriteList_Payboxes.Size(); i++)
            {
                // Every sprite in the list gets its stop queued at the same timestamp.
                this.pSpriteList_Payboxes.At(i).QueueStopAnimation( fCurrentTime );
            }
        }
        
    }
}
