/*
 * Declares the contract for a winstack display. Callers configure it through write-only settings
 * and through overrides keyed by symbol, payline index or bonus ID, and drive it through Update
 * and Draw. Its visible parts are controlled by Reset, by a whole fade, or by separate fades of
 * the grid, mini symbols, pay text, logo and panel. Destroy ends its use.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public interface IWinstack
    {
        /// <summary>
        /// These settings have setters only, so a caller cannot read back what was set.
        /// </summary>
        IWinstackPaylineSymbolSearch BonusPaylineSymbolSearch { set; }
        float NonPaylineSymbolFadeTarget { set; }
        float MiniSymbolScale { set; }
        float MiniSymbolSpacingFactor { set; }
        bool AnimateSymbolsInWinstack { set; }
        bool ShowDecimalsInWinAmount { set; }
        bool Enabled { get; set; }

        void Update();
        void Draw();

        void AddScaleOverrideForSymbolIndex(int iSymbolIndex, float fScaleOverride);
        void AddBonusDisplayTextForBonusID(int iBonusId, string sBonusDisplayText);
        void AddNonWinningSymbolFadeTargetForPaylineIndex(int iPaylineIndex, float fTarget);
        void AddSymbolUsesAECompForMiniSymbol(int iSymbolID, bool bUseAEComp = true);
        void AddSpriteReplacementForMiniSymbol(int iSymbolID, PhantomSprite pSprite);
        void AddSpacingFactorOverrideForSymbolIndex(int iSymbolID, float fSpaceFactor);
        void Reset(bool bFadeInLogo = true);
        /// <summary>
        /// Every fade takes a duration that defaults to 0. As with any C# optional parameter, that
        /// default is compiled into each call site.
        /// </summary>
        void Fade(bool bFadeIn, float fFadeDuration = 0f);
        void FadeGridArea(bool bFadeIn, float fFadeDuration = 0f);
        void FadeMiniSymbolsArea(bool bFadeIn, float fFadeDuration = 0f);
        void FadePayText(bool bFadeIn, float fFadeDuration = 0f);
        void FadeLogo(bool bFadeIn, float fFadeDuration = 0f);
        void FadePanel(bool bFadeIn, float fFadeDuration = 0f);
        void Destroy();
    }
}
