/*
 * Runs a fifteen-scroll pick bonus. Each pick draws the next prize type from the math model's pick
 * script, counts it per jackpot tier or as a coin, and swaps in reveal, glow and ring-glow
 * animations for that scroll. InitBonus builds the prize sprites, buttons and transition timeline
 * and sets iBonusSubstate to 0. The owner then calls UpdateBonus, Update and Draw each frame, and
 * UpdateBonus advances the substate whenever pSprite_DummyTimer has no actions left. Three of one
 * tier leads to the award sequence, which ends by setting bShouldEndBonus; three coins without a
 * tier triple sets doubleLuckISON and keeps picking.
 */
using System;
using UnityEngine;
using DG.Tweening;

using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.TreeOfWealthJadeEternity;

using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.TreeOfWealthJadeEternity
{
    /// <summary>
    /// IL2CPP builds skip null, array-bounds and divide-by-zero checks for this class. Every index
    /// into the 15-slot and 5-slot arrays below must therefore already be in range, because a bad
    /// index does not become a managed exception there.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class TreeOfWealthJadeEternityBabyPickem
    {
        /// <summary>
        /// Game asset map that supplies compositions, particles, fonts, sounds and the coordinate
        /// table read through GetRect and GetMidPoint.
        /// </summary>
        protected TreeOfWealthJadeEternityAssetMap assetMap_TOWJE;
        /// <summary>
        /// Base asset map; the shown code uses only its coloured box texture, for the tint sprite.
        /// </summary>
        HydraBaseAssetMap assetMap_Base;
        /// <summary>
        /// Source of the pick script for each bonus; InitBonus pulls a fresh list from it with
        /// GetCoinPrizeList.
        /// </summary>
        TreeOfWealthJadeEternityMathModel pMathModel_TOWJE;

        /// <summary>
        /// The constructor replaces this with coordinate 3's midpoint, which anchors every
        /// full-screen composition.
        /// </summary>
        PhantomPoint pPoint_Mid = new PhantomPoint(0.5f, 0.5f);

        /// <summary>
        /// One sprite per scroll, in scroll order. CreatePrizeSprites fills the list with faded-out
        /// placeholders, and each pick replaces its slot with the revealed prize animation.
        /// </summary>
        protected PhantomArrayList<PhantomSprite> pList_CoinFlips;
		/// <summary>
		/// Per-scroll glow sprites, lit in the tier colour when a tier reaches a pair, or used for
		/// the coin crossfade.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pList_CoinGlows;
		/// <summary>
		/// Per-scroll ring glows, started when a tier or the coins reach three.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pList_CoinRingGlows;
        /// <summary>
        /// One match-three particle per scroll, inserted into layer 2 of that scroll's ring-glow
        /// composition.
        /// </summary>
        private PhantomSprite[] particleSprite_match3;

        /// <summary>
        /// Hit areas of the fifteen scrolls, read from coordinates 51 through 65; their centres
        /// position every per-scroll sprite.
        /// </summary>
        protected PhantomRect[] pRect_Scrolls;

        /// <summary>
        /// Starts as an empty sprite so Update and Draw can run before any award; the award
        /// substate replaces it with the winning tier's composition.
        /// </summary>
        private PhantomSprite pSprite_TallyBG;
        protected PhantomSprite pSprite_TallyWonText;
        private PhantomSprite pSprite_PickemBG;
        private PhantomSprite pSprite_PickemBG_TransIn;
		private PhantomSprite pSprite_PickemBG_Anim;
		/// <summary>
		/// Idle loop animations, one per scroll, recreated by each GenerateCoinButtons call.
		/// </summary>
		protected PhantomSprite[] pSprite_ScrollLoops;
        /// <summary>
        /// Used here only as a timer. Substates queue dummy actions on it, and UpdateBonus waits
        /// for ActionsComplete before moving on.
        /// </summary>
        protected PhantomSprite pSprite_DummyTimer;
        private PhantomSprite pSpite_ScrollParticles;
        private PhantomSprite pSprite_FUBabyInfotext;

        /// <summary>
        /// pSprite_Sounds schedules music and effects through its action queue; pSprite_CFlip holds
        /// the most recently built reveal before it goes into pList_CoinFlips.
        /// </summary>
        private PhantomSprite pSprite_Sounds; PhantomSprite pSprite_CFlip;
        PhantomSprite pSprite_CoinGlow;
        PhantomSprite pSprite_CoinRingGlow;

        /// <summary>
        /// Full-screen award background, tinted per tier by SetJackPotColor.
        /// </summary>
        PhantomSprite pSprite_JackPotBKG;

        /// <summary>
        /// Double-luck overlay, faded in 5000 ms into the award when a coin set was found before
        /// the tier win.
        /// </summary>
        private PhantomSprite pSprite_DoubleLuck;
        protected PhantomSprite pSprite_DoubleLuckText;

        /// <summary>
        /// Only the constructor sets this, so it holds for the object's lifetime. When true, picks
        /// are made automatically and most timed waits are not queued, so substates advance as soon
        /// as the timer queue is empty.
        /// </summary>
        private bool bInstaSpinsEnabled;

        /// <summary>
        /// A value of 0 or more replaces every drawn prize type; -1 uses the pick script.
        /// </summary>
        protected int iCheatPickemPrize = -1;

        /// <summary>
        /// Set when a pick completes a tier triple while animations are on. It is read through
        /// GetMatchedThree and cleared by ResetPickem.
        /// </summary>
        private bool bMatchedThree;
        /// <summary>
        /// Per-scroll flags recording which prize type each picked scroll revealed; UpdateBonus and
        /// Draw use them to find the scrolls to highlight.
        /// </summary>
        private bool[] bHasBeenPicked_Mini;
		private bool[] bHasBeenPicked_Minor;
		private bool[] bHasBeenPicked_Major;
		private bool[] bHasBeenPicked_Grand;
        private bool[] bHasBeenPicked_Coins; 
        
        /// <summary>
        /// Rebuilt by GenerateDummyButtons and kept inactive until substate 1, so the transition
        /// does not take clicks.
        /// </summary>
        protected HydraPhantomButtonPalette pPallete_ScrollButtons;
        protected PhantomArrayList<HydraPhantomButton> pList_ScrollButtons;

        protected string pString_MiniJackpot; 
        protected string pString_MinorJackpot; 
        protected string pString_MajorJackpot; 
        protected string pString_GrandJackpot;
        protected string pString_CoinBonusJackpot;
        /// <summary>
        /// Prize string of the winning tier, copied into the tally text and the double-luck text.
        /// </summary>
        protected string pString_TallyFinal;

        /// <summary>
        /// Fifteen entries indexed by scroll. SetupNullBabyPrizeValues refills it with -1 before
        /// every pick, so only the current pick's slot holds a prize type when the setup methods
        /// read it.
        /// </summary>
        PhantomArrayList<int> pList_BabyPrizeValues;
        /// <summary>
        /// Prize type of the pick being handled; HandlePickClick also uses it to choose the pick
        /// sound.
        /// </summary>
        int iCurrentBabyPickedValue;

        protected int iCurrentButtonPicked = -1;
        /// <summary>
        /// Pick script for the current bonus; every pick advances it once with GetNext.
        /// </summary>
        PhantomPickemPrizeList pPickPrizeList_PickScriptForBonus;
        /// <summary>
        /// Bonus state: -1 before InitBonus, 0 for the transition start, 1 while waiting for a
        /// pick, 2 while evaluating a pick, 4 for the award presentation, and 5 while waiting to
        /// end.
        /// </summary>
        public int iBonusSubstate = -1;
        /// <summary>
        /// Winning tier as a jackpotType value, or -1 until a win. A coin set makes GRAND the
        /// provisional value, and a later tier triple overwrites it.
        /// </summary>
        public int iBabyWon = -1;

        /// <summary>
        /// Counts of revealed picks per tier and of coins. After each increment they index the
        /// 5-slot particle arrays.
        /// </summary>
        protected int iBabyCount_Mini;
        protected int iBabyCount_Minor;
        protected int iBabyCount_Major;
        protected int iBabyCount_Grand;
        protected int iCoinCount;

        /// <summary>
        /// Coloured box stretched to coordinate 0 and faded to 0.75 behind the winning scrolls.
        /// </summary>
        PhantomSprite pSprite_JackpotAwardBlack_Tint;

        /// <summary>
        /// Set once a tier or the coin set has been completed. bMatchThree_Coins switches the award
        /// to the bonus sound set and shows the double-luck overlay.
        /// </summary>
        protected bool bMatchThree_Mini;
        protected bool bMatchThree_Minor;
        protected bool bMatchThree_Major;
        protected bool bMatchThree_Grand;
        protected bool bMatchThree_Coins;    

        /// <summary>
        /// Tier tints given as 0–255 channel values scaled to 0–1. For example, 234/255 gives about
        /// 0.918 for the mini colour's second channel.
        /// </summary>
        PhantomColor pMiniColor = new PhantomColor(13.0f / 255.0f, 234.0f / 255.0f, 2.0f / 255.0f, 1.0f);
        PhantomColor pMinorColor = new PhantomColor(20.0f / 255.0f, 97.0f / 255.0f, 254.0f / 255.0f, 1.0f);
        PhantomColor pMajorColor = new PhantomColor(222.0f / 255.0f, 9.0f / 255.0f, 214.0f / 255.0f, 1.0f);
        PhantomColor pGrandColor = new PhantomColor(1.0f, 0.0f, 0.0f, 1.0f);

        /// <summary>
        /// Reveal particles, five per prize type, swapped into the reveal composition's layer
        /// chosen by iRevealLayer.
        /// </summary>
        private PhantomSprite[] pSprite_ParticleReveal_Mini;
        private PhantomSprite[] pSprite_ParticleReveal_Minor;
        private PhantomSprite[] pSprite_ParticleReveal_Major;
        private PhantomSprite[] pSprite_ParticleReveal_Grand;
        private PhantomSprite[] pSprite_ParticleReveal_Coins;

        /// <summary>
        /// Firework particles for layer 4 of the ring glow; the _L sets below go into layer 3.
        /// </summary>
        private PhantomSprite[] pSprite_ParticleFireWork_Mini;
        private PhantomSprite[] pSprite_ParticleFireWork_Minor;
        private PhantomSprite[] pSprite_ParticleFireWork_Major;
        private PhantomSprite[] pSprite_ParticleFireWork_Grand;

        private PhantomSprite[] pSprite_ParticleFireWork_Mini_L;
        private PhantomSprite[] pSprite_ParticleFireWork_Minor_L;
        private PhantomSprite[] pSprite_ParticleFireWork_Major_L;
        private PhantomSprite[] pSprite_ParticleFireWork_Grand_L;

        private PhantomSprite[] pSprite_ParticleFireWork_Coins;

        /// <summary>
        /// Reveal composition layer per jackpotType, filled at the end of the constructor: 10 for
        /// MINI and MINOR, 11 for MAJOR, GRAND and COINS.
        /// </summary>
        private int[] iRevealLayer = new int[5];

        /// <summary>
        /// Set in substate 5 for the owner to poll; nothing in this class sets it back to false.
        /// </summary>
        public bool bShouldEndBonus;
        /// <summary>
        /// Set when three or more coins are found without a tier triple; InitBonus and ResetPickem
        /// clear it.
        /// </summary>
        public bool doubleLuckISON = false;
		/// <summary>
		/// Number of scrolls. It sizes the pick flags, rects, loops and buttons, and coordinates 51
		/// through 50 + TOTAL_SCROLLS are read for the rects.
		/// </summary>
		protected const int TOTAL_SCROLLS = 15;

		/// <summary>
		/// Builds every sprite that lives across bonuses. Per-bonus lists, buttons and loops are
		/// rebuilt later by InitBonus.
		/// </summary>
		public TreeOfWealthJadeEternityBabyPickem(TreeOfWealthJadeEternityAssetMap assetMap, HydraBaseAssetMap assetMapBase, TreeOfWealthJadeEternityMathModel mathModelFT, bool bInstaSpinning)
        {
			int i = 0;
			assetMap_TOWJE = assetMap;
			assetMap_Base = assetMapBase;
            pMathModel_TOWJE = mathModelFT;
            bInstaSpinsEnabled = bInstaSpinning;

            // Overwrites the field initialiser's (0.5, 0.5) before any composition is placed at
            // this point.
            pPoint_Mid = assetMap_TOWJE.pCoords_Loader.GetMidPoint(3);

            pSprite_DummyTimer = new PhantomSprite();

            pList_CoinFlips = new PhantomArrayList<PhantomSprite>();
            pList_CoinGlows = new PhantomArrayList<PhantomSprite> ();
            pList_CoinRingGlows = new PhantomArrayList<PhantomSprite>();

            pSprite_TallyBG = new PhantomSprite();
            pSprite_TallyBG.SetFadeLevel(0.0f);

            pSprite_TallyWonText = new PhantomSprite();
            // Starts with empty text. UpdateBonus moves it to the winning tier's coordinate, and
            // substate 4 sets the prize string.
            pSprite_TallyWonText.CreateFromText(string.Empty, assetMap_TOWJE.pFont_Grand_MajorMeter);
            pSprite_TallyWonText.SetMidPosition(assetMap_TOWJE.pCoords_Loader.GetMidPoint(76));
            pSprite_TallyWonText.SetDrawWithinWidth(assetMap_TOWJE.pCoords_Loader.GetRect(76).w);
            pSprite_TallyWonText.SetFadeLevel(0.0f);

            pSprite_JackPotBKG = new PhantomSprite();
			// The empty sprite created just above is discarded in favour of the factory result.
			pSprite_JackPotBKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_JackpotAward_Bkg.Clone(), pPoint_Mid, 0.0f);
			pSprite_JackPotBKG.SetFadeLevel(0.0f);

			pSprite_DoubleLuck = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_JackpotAward_DoubleLuck.Clone(), pPoint_Mid, 0.0f);

            pSprite_DoubleLuckText = new PhantomSprite();
            pSprite_DoubleLuckText.CreateFromText(string.Empty, assetMap_TOWJE.pFont_Grand_MajorMeter);
            pSprite_DoubleLuckText.SetMidPosition(assetMap_TOWJE.pCoords_Loader.GetMidPoint(74));
            pSprite_DoubleLuckText.SetDrawWithinWidth(assetMap_TOWJE.pCoords_Loader.GetRect(74).w);
            pSprite_DoubleLuckText.SetFadeLevel(0.0f);

            pSprite_FUBabyInfotext = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_Infotext_Infotext.Clone(), pPoint_Mid, 0.0f);

            bHasBeenPicked_Mini = new bool[TOTAL_SCROLLS];
			bHasBeenPicked_Minor = new bool[TOTAL_SCROLLS];
			bHasBeenPicked_Major = new bool[TOTAL_SCROLLS];
			bHasBeenPicked_Grand = new bool[TOTAL_SCROLLS];
            bHasBeenPicked_Coins = new bool[TOTAL_SCROLLS];

            particleSprite_match3 = new PhantomSprite[TOTAL_SCROLLS];
            // Each scroll gets its own match-three particle clone, so ring glows on different
            // scrolls do not share one particle instance.
            for (i = 0; i < TOTAL_SCROLLS; i++)
			{
				bHasBeenPicked_Mini[i] = false;
				bHasBeenPicked_Minor[i] = false;
				bHasBeenPicked_Major[i] = false;
				bHasBeenPicked_Grand[i] = false;
                bHasBeenPicked_Coins[i] = false;

                particleSprite_match3[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pParticle_Match3.Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
            }

            pRect_Scrolls = new PhantomRect[TOTAL_SCROLLS];
			for (i = 0; i < TOTAL_SCROLLS; i++)
			{
				// Scroll i uses coordinate 51 + i, so scroll 0 is coordinate 51 and scroll 14 is
				// coordinate 65.
				pRect_Scrolls[i] = assetMap_TOWJE.pCoords_Loader.GetRect(51 + i);
			}

            pSprite_ParticleReveal_Mini = new PhantomSprite[5];
			pSprite_ParticleReveal_Minor = new PhantomSprite[5];
			pSprite_ParticleReveal_Major = new PhantomSprite[5];
			pSprite_ParticleReveal_Grand = new PhantomSprite[5];
            pSprite_ParticleReveal_Coins = new PhantomSprite[5];

			pSprite_ParticleFireWork_Mini = new PhantomSprite[5];
			pSprite_ParticleFireWork_Minor = new PhantomSprite[5];
			pSprite_ParticleFireWork_Major = new PhantomSprite[5];
			pSprite_ParticleFireWork_Grand = new PhantomSprite[5];

			pSprite_ParticleFireWork_Mini_L = new PhantomSprite[5];
			pSprite_ParticleFireWork_Minor_L = new PhantomSprite[5];
			pSprite_ParticleFireWork_Major_L = new PhantomSprite[5];
			pSprite_ParticleFireWork_Grand_L = new PhantomSprite[5];

            pSprite_ParticleFireWork_Coins = new PhantomSprite[5];

			// Five particle clones per type. They are indexed later by the type's count after the
			// pick is counted.
			for (i = 0; i < 5; i++)
			{
				pSprite_ParticleReveal_Mini[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pJackpotParticles[0].Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
                pSprite_ParticleReveal_Minor[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pJackpotParticles[1].Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
				pSprite_ParticleReveal_Major[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pJackpotParticles[2].Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
				pSprite_ParticleReveal_Grand[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pJackpotParticles[3].Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
                pSprite_ParticleReveal_Coins[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pJackpotParticles[4].Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);

                pSprite_ParticleFireWork_Mini[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pParticle_GreenFirework.Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
                pSprite_ParticleFireWork_Minor[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pParticle_BlueFirework.Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
				pSprite_ParticleFireWork_Major[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pParticle_PinkFirework.Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
				pSprite_ParticleFireWork_Grand[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pParticle_GoldenFirework.Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);

                // The coin firework set reuses the coin reveal particle asset rather than a
                // firework asset.
                pSprite_ParticleFireWork_Coins[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pJackpotParticles[4].Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);

                pSprite_ParticleFireWork_Mini_L[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pParticle_GreenFirework.Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
				pSprite_ParticleFireWork_Minor_L[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pParticle_BlueFirework.Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
				pSprite_ParticleFireWork_Major_L[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pParticle_PinkFirework.Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
				pSprite_ParticleFireWork_Grand_L[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pParticle_GoldenFirework.Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
            }

			pSprite_ScrollLoops = new PhantomSprite[TOTAL_SCROLLS];

			// These calls must come after pRect_Scrolls and pSprite_ScrollLoops are allocated,
			// since both read the rects and the second fills the loop array.
			GenerateDummyButtons();
			GenerateCoinButtons();

            // Tint sprite built from the base asset map's coloured box, then stretched to
            // coordinate 0's width and height.
            pSprite_JackpotAwardBlack_Tint = PhantomSpriteFactory.CreateTextureSprite(assetMap_Base.pTexture_coloredBox, pPoint_Mid, 0f);
            PhantomRect screenTint = assetMap_TOWJE.pCoords_Loader.GetRect(0);
            pSprite_JackpotAwardBlack_Tint.SetDesiredDimensions(screenTint.w, screenTint.h);

            pSprite_PickemBG_TransIn = new PhantomSprite();
			pSprite_PickemBG_Anim = new PhantomSprite();

            // Both transition sprites are created at full fade; InitBonus starts their animations.
            pSprite_PickemBG_TransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_PickEm_Transition_Bkg.Clone(), pPoint_Mid, 1.0f);
            pSprite_PickemBG_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_PickEm_TransitionAnim.Clone(), pPoint_Mid, 1.0f);

			pSpite_ScrollParticles = new PhantomSprite();
			pSpite_ScrollParticles.CreateFromParticleSystem(assetMap_TOWJE.pParticle_PickEmTransIn.Clone());
			// Layer 26 of the transition animation is replaced with a clone of the pick-phase
			// particles, so the particles play within that composition's timeline.
			pSprite_PickemBG_Anim.GetAEComp().ReplaceLayerWithPhantomSprite(26, pSpite_ScrollParticles.Clone(), false);

            doubleLuckISON = false;

            pSprite_Sounds = new PhantomSprite();
            pSprite_CFlip = new PhantomSprite();

            // Indices come from casting jackpotType, so those enum values must lie in 0–4 to fit
            // this five-slot array.
            iRevealLayer[(int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINI] = 10;
            iRevealLayer[(int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINOR] = 10;
            iRevealLayer[(int)TreeOfWealthJadeEternityAssetMap.jackpotType.MAJOR] = 11;
            iRevealLayer[(int)TreeOfWealthJadeEternityAssetMap.jackpotType.GRAND] = 11;
            iRevealLayer[(int)TreeOfWealthJadeEternityAssetMap.jackpotType.COINS] = 11;
        }

        /// <summary>
        /// Creates one button per scroll rect, with event ID equal to the scroll index;
        /// HandlePickClick uses that ID as the index into every per-scroll list. Each call builds a
        /// new list and palette that replace the previous ones, and leaves the palette inactive
        /// until substate 1.
        /// </summary>
        protected void GenerateDummyButtons()
        {
            pList_ScrollButtons = new PhantomArrayList<HydraPhantomButton>();

            pPallete_ScrollButtons = new HydraPhantomButtonPalette();
			for (int i = 0; i < pRect_Scrolls.Length; i++)
			{

				HydraPhantomButton button = new HydraPhantomButton(pRect_Scrolls[i], pRect_Scrolls[i].Center(), null, null, null, null);
                // Every button routes to HandlePickClick, and the event ID is the only thing that
                // tells picks apart.
                button.buttonEventHandler = HandlePickClick;
				button.SetEventID(i);
				pList_ScrollButtons.Add(button);
				pPallete_ScrollButtons.AddButton(button, false);
			}

            pPallete_ScrollButtons.SetActive(false);
        }

        /// <summary>
        /// Builds the idle loop animation for each scroll at the scroll's centre, with fade 0 and
        /// the animation already running; InitBonus queues the fade-in.
        /// </summary>
        protected void GenerateCoinButtons()
        {
			for(int i = 0; i < TOTAL_SCROLLS; i++)
			{
				pSprite_ScrollLoops[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_PickemScrollIdle.Clone(), pRect_Scrolls[i].Center(), 0.0f);
				pSprite_ScrollLoops[i].SetScale(1f);
				pSprite_ScrollLoops[i].StartAnimation();
			}
        }

        /// <summary>
        /// Stores the preformatted prize strings. The winning tier's string is copied to
        /// pString_TallyFinal in substate 2, so this must be called before a win is evaluated.
        /// </summary>
        public void SetJackpotStrings(string stringMini, string stringMinor, string stringMajor, string stringGrand, string pString_CoinBonus)
        {
            pString_MiniJackpot = stringMini;
            pString_MinorJackpot = stringMinor;
            pString_MajorJackpot = stringMajor;
            pString_GrandJackpot = stringGrand;
            pString_CoinBonusJackpot = pString_CoinBonus;

        }

        /// <summary>
        /// Tints layer 0 of the jackpot background and layers 0–2 of the double-luck composition
        /// with the tier colour. Any other value, including COINS and -1, leaves the colours as
        /// they were.
        /// </summary>
        void SetJackPotColor(int jackpotType)
        {
            switch (jackpotType)
            {
                case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINI:
                    pSprite_JackPotBKG.GetAEComp().GetLayer(0).SetColorForLayer(pMiniColor);

                    pSprite_DoubleLuck.GetAEComp().GetLayer(0).SetColorForLayer(pMiniColor);
                    pSprite_DoubleLuck.GetAEComp().GetLayer(1).SetColorForLayer(pMiniColor);
                    pSprite_DoubleLuck.GetAEComp().GetLayer(2).SetColorForLayer(pMiniColor);
                    break;
                case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINOR:
                    pSprite_JackPotBKG.GetAEComp().GetLayer(0).SetColorForLayer(pMinorColor);

                    pSprite_DoubleLuck.GetAEComp().GetLayer(0).SetColorForLayer(pMinorColor);
                    pSprite_DoubleLuck.GetAEComp().GetLayer(1).SetColorForLayer(pMinorColor);
                    pSprite_DoubleLuck.GetAEComp().GetLayer(2).SetColorForLayer(pMinorColor);
                    break;
                case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MAJOR:
                    pSprite_JackPotBKG.GetAEComp().GetLayer(0).SetColorForLayer(pMajorColor);

                    pSprite_DoubleLuck.GetAEComp().GetLayer(0).SetColorForLayer(pMajorColor);
                    pSprite_DoubleLuck.GetAEComp().GetLayer(1).SetColorForLayer(pMajorColor);
                    pSprite_DoubleLuck.GetAEComp().GetLayer(2).SetColorForLayer(pMajorColor);
                    break;
                case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.GRAND:
                    pSprite_JackPotBKG.GetAEComp().GetLayer(0).SetColorForLayer(pGrandColor);

                    pSprite_DoubleLuck.GetAEComp().GetLayer(0).SetColorForLayer(pGrandColor);
                    pSprite_DoubleLuck.GetAEComp().GetLayer(1).SetColorForLayer(pGrandColor);
                    pSprite_DoubleLuck.GetAEComp().GetLayer(2).SetColorForLayer(pGrandColor);
                    break;
            }
        }

		/// <summary>
		/// Handles one pick, and is ignored unless iBonusSubstate is 1. The switch to 2 at the end
		/// blocks a second pick until UpdateBonus has evaluated this one.
		/// </summary>
		protected void HandlePickClick(ButtonEvent be)
		{
			if (iBonusSubstate == 1)
			{
				// eventID is the scroll index assigned in GenerateDummyButtons.
				int index = be.eventID;
                float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

                // The prize list is rebuilt with -1 in every slot, then only the picked slot is
                // written, so each setup call below reads this pick's type.
                SetupNullBabyPrizeValues();
                
				// Draws the next script entry even when a cheat value overrides it, so the script
				// position still advances.
				iCurrentBabyPickedValue = GetPickedBabyPrizeValue();

				ReplaceBabyPrizeListAtButton(index, iCurrentBabyPickedValue);

                // Counting must come before the setup calls because they index the particle arrays
                // with the updated count. For example, the first MINI pick raises iBabyCount_Mini
                // to 1 and uses pSprite_ParticleReveal_Mini[1].
                CountCurrentPick(index);

                SetupCoinFlipAnimationOnButton(index);
                SetupCoinGlowAnimationOnButton(index);
                SetupCoinRingGlowAnimationOnButton(index);

                // Disabling keeps this scroll from being picked again, including by
                // InstaClickARandomActiveButton.
                pList_ScrollButtons.At(index).SetEnabled(false);

				// In insta mode no reveal, sound or delay is queued, so UpdateBonus evaluates the
				// pick as soon as the timer queue is empty.
				if (!bInstaSpinsEnabled)
				{
                    PhantomSample sample = new PhantomSample();

                    // The reveal fades in over 10 ms while the idle loop fades out over the same
                    // time, both starting now.
                    pList_CoinFlips.At(index).QueueFade(fCurrentTime, 0.0f, 1.0f, 10.0f);
                    pList_CoinFlips.At(index).QueueStartAnimation(fCurrentTime);
                    pSprite_ScrollLoops[index].QueueFade(fCurrentTime, 1.0f, 0.0f, 10.0f);
                    
                    // Types below 4 are treated as tier pieces and the rest as coins.
                    if (iCurrentBabyPickedValue < 4)
                    {
                        // The counts already include this pick, so any tier reaching 3 selects the
                        // win sound instead.
                        if ((iBabyCount_Grand < 3) && (iBabyCount_Major < 3) && (iBabyCount_Mini < 3) && (iBabyCount_Minor < 3))
                        {
                            sample = assetMap_TOWJE.sample_fx_baby;
                        }
                        else
                        {
                            pSprite_Sounds.ClearActionsQueue();
                            // The feature intro and loop fade out over 500 ms so the win sound
                            // plays without them.
                            pSprite_Sounds.QueueFadeOutSound(fCurrentTime, 500.0f, assetMap_TOWJE.sample_feature_tree_of_wealth_intro);
                            pSprite_Sounds.QueueFadeOutSound(fCurrentTime, 500.0f, assetMap_TOWJE.sample_feature_tree_of_wealth_loop);
                            
                            sample = assetMap_TOWJE.sample_fx_baby_win;
                            bMatchedThree = true;
                        }
                    }
                    else if (iCoinCount <= 3)
                        sample = assetMap_TOWJE.pSamples_fx_coin[iCoinCount - 1];

                    if (sample != null)
                        pSprite_Sounds.QueuePlaySound(fCurrentTime, sample);

                    // The evaluation waits 100 ms and then a 400 ms dummy action, so UpdateBonus
                    // handles this pick about 500 ms after the click.
                    fCurrentTime += 100.0f;

                    float fFrameDelay = 400.0f;

                    pSprite_DummyTimer.QueueDummyAction(fCurrentTime, fFrameDelay);
				}

				// Set in both modes; UpdateBonus moves on once the timer queue is empty.
				iBonusSubstate = 2;
            }
        }

		/// <summary>
		/// True after a tier triple was picked with animations on; insta mode never sets the flag.
		/// </summary>
		public bool GetMatchedThree()
        {
            return bMatchedThree;
        }

        /// <summary>
        /// Copies the current frame of the last list entry's glow composition into the chosen
        /// scroll's glow as its start frame. It does nothing when that last glow has no
        /// composition.
        /// </summary>
        void AdjustCoinFlipFrames(int iSelectedButton)
        {
            if (pList_CoinGlows.At(pList_CoinGlows.Size() - 1).GetAEComp() != null)
            {
                int iCurrFrame = pList_CoinGlows.At(pList_CoinGlows.Size() - 1).GetAEComp().GetCurrentFrame();
                pList_CoinGlows.At(iSelectedButton).GetAEComp().SetStartFrame(iCurrFrame);
            }
        }

        /// <summary>
        /// Recreates the list with fifteen entries of -1, meaning no prize, so ReplaceAt has a slot
        /// for every scroll index.
        /// </summary>
        protected void SetupNullBabyPrizeValues()
        {
            pList_BabyPrizeValues = new PhantomArrayList<int>();

            int[] nullValues =
            { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };

            for (int i = 0; i < nullValues.Length; i++)
            {
                pList_BabyPrizeValues.Add(nullValues[i]);
            }
        }

        /// <summary>
        /// The index must be 0–14, since the list always holds fifteen entries.
        /// </summary>
        protected void ReplaceBabyPrizeListAtButton(int iButtonToBeReplaced, int iPrizeValueOfButtonReplaced)
        {
            pList_BabyPrizeValues.ReplaceAt(iButtonToBeReplaced, iPrizeValueOfButtonReplaced);
        }

        /// <summary>
        /// Always advances the script with GetNext. It returns iCheatPickemPrize when that is 0 or
        /// more, and otherwise the drawn entry's iPrizeType. InitBonus must have set the script
        /// first.
        /// </summary>
        protected int GetPickedBabyPrizeValue()
        {
            PhantomPickemPrize pickemPrizePick = pPickPrizeList_PickScriptForBonus.GetNext();
            if (iCheatPickemPrize >= 0)
                return iCheatPickemPrize;

            return pickemPrizePick.iPrizeType;
        }

        /// <summary>
        /// Adds the pick to its type's counter and marks the scroll in that type's flag array; -1
        /// or any unlisted value changes nothing.
        /// </summary>
        protected void CountCurrentPick(int iButtonSelected)
        {
            if (pList_BabyPrizeValues.At(iButtonSelected) == (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINI)
            {
                iBabyCount_Mini++;
                bHasBeenPicked_Mini[iButtonSelected] = true;
            }
            else if (pList_BabyPrizeValues.At(iButtonSelected) == (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINOR)
            {
                iBabyCount_Minor++;
                bHasBeenPicked_Minor[iButtonSelected] = true;
            }
            else if (pList_BabyPrizeValues.At(iButtonSelected) == (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MAJOR)
            {
                iBabyCount_Major++;
                bHasBeenPicked_Major[iButtonSelected] = true;
            }
            else if (pList_BabyPrizeValues.At(iButtonSelected) == (int)TreeOfWealthJadeEternityAssetMap.jackpotType.COINS)
            {
                iCoinCount++;
                bHasBeenPicked_Coins[iButtonSelected] = true;
            }
            else if (pList_BabyPrizeValues.At(iButtonSelected) == (int)TreeOfWealthJadeEternityAssetMap.jackpotType.GRAND)
            {
                iBabyCount_Grand++;
                bHasBeenPicked_Grand[iButtonSelected] = true;
            }
        }

        /// <summary>
        /// Builds the reveal for one scroll from its prize type, then swaps the matching reveal
        /// particle into the layer given by iRevealLayer.
        /// </summary>
        protected void SetupCoinFlipAnimationOnButton(int iButtonOfInterest)
        {
            int iCurrButtonHeadType = pList_BabyPrizeValues.At(iButtonOfInterest);

            // pJackpotAEComps is indexed by prize type, so a cheat value must also be a valid
            // index there and in iRevealLayer.
            AnimatingAEComposition pCoinFlipAEComp = assetMap_TOWJE.pJackpotAEComps[iCurrButtonHeadType].Clone();
            pSprite_CFlip = PhantomSpriteFactory.CreateAnimatingAECompSprite(pCoinFlipAEComp, pRect_Scrolls[iButtonOfInterest].Center(), 0.0f);

            switch (iCurrButtonHeadType)
            {
                case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINI:
                    pSprite_CFlip.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(iRevealLayer[iCurrButtonHeadType], pSprite_ParticleReveal_Mini[iBabyCount_Mini], false);
                    break;
                case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINOR:
                    pSprite_CFlip.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(iRevealLayer[iCurrButtonHeadType], pSprite_ParticleReveal_Minor[iBabyCount_Minor], false);
                    break;
                case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MAJOR:
                    pSprite_CFlip.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(iRevealLayer[iCurrButtonHeadType], pSprite_ParticleReveal_Major[iBabyCount_Major], false);
                    break;
                case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.GRAND:
                    pSprite_CFlip.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(iRevealLayer[iCurrButtonHeadType], pSprite_ParticleReveal_Grand[iBabyCount_Grand], false);
                    break;
                case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.COINS:
                    pSprite_CFlip.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(iRevealLayer[iCurrButtonHeadType], pSprite_ParticleReveal_Coins[iCoinCount], false);
                    // The coin reveal hides layer 28; the coin glow turns layer 28 back on in its
                    // own clone.
                    pSprite_CFlip.GetAEComp().SetLayerDisabled(28, true);
                    break;
            }

            // Makes the swapped-in particle layers animate along with the composition.
            pSprite_CFlip.GetAnimatingAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            pSprite_CFlip.SetMidPosition(pRect_Scrolls[iButtonOfInterest].Center());

            // Replaces the placeholder at this index, so pList_CoinFlips must already hold fifteen
            // entries from CreatePrizeSprites.
            pList_CoinFlips.ReplaceAt(iButtonOfInterest, pSprite_CFlip);
        }

        /// <summary>
        /// Tier picks get the shared glow composition. Coins get a second clone of their reveal
        /// composition, with layer 28 enabled and starting at frame 25.
        /// </summary>
        protected void SetupCoinGlowAnimationOnButton(int iButtonOfInterest)
        {
            int iCurrButtonHeadType = pList_BabyPrizeValues.At(iButtonOfInterest);
            AnimatingAEComposition pCoinGlowAEComp;

            if (iCurrButtonHeadType < 4)
            {
                pSprite_CoinGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_PickEm_Glow_2.Clone(), pRect_Scrolls[iButtonOfInterest].Center(), 0.0f);
            }
            else
            {
                pCoinGlowAEComp = assetMap_TOWJE.pJackpotAEComps[iCurrButtonHeadType].Clone();
                pSprite_CoinGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite(pCoinGlowAEComp, pRect_Scrolls[iButtonOfInterest].Center(), 0.0f);

                pSprite_CoinGlow.GetAEComp().SetLayerDisabled(28, false);

                // With frame 25 as its start, the coin glow does not replay the composition from
                // its first frame.
                pSprite_CoinGlow.GetAEComp().SetStartFrame(25);
            }

            pSprite_CoinGlow.SetMidPosition(pRect_Scrolls[iButtonOfInterest].Center());

            pList_CoinGlows.ReplaceAt(iButtonOfInterest, pSprite_CoinGlow);
        }

        /// <summary>
        /// Tier picks get a ring glow whose layers 2, 4 and 3 are swapped for this scroll's
        /// match-three particle and the tier's firework pair at the updated count. Coins get the
        /// coin-flip composition unchanged.
        /// </summary>
        protected void SetupCoinRingGlowAnimationOnButton(int iButtonOfInterest)
        {
            int iCurrButtonHeadType = pList_BabyPrizeValues.At(iButtonOfInterest);
            AnimatingAEComposition pCoinRingGlowAEComp;

            if (iCurrButtonHeadType < 4)
            {
                pCoinRingGlowAEComp = assetMap_TOWJE.aeComp_PickEm_Glow_3.Clone();
                pSprite_CoinRingGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite(pCoinRingGlowAEComp, pRect_Scrolls[iButtonOfInterest].Center(), 0.0f);

                switch (iCurrButtonHeadType)
                {
                    case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINI:
                        pSprite_CoinRingGlow.GetAEComp().ReplaceLayerWithPhantomSprite(2, particleSprite_match3[iButtonOfInterest], false);
                        pSprite_CoinRingGlow.GetAEComp().ReplaceLayerWithPhantomSprite(4, pSprite_ParticleFireWork_Mini[iBabyCount_Mini], false);
                        pSprite_CoinRingGlow.GetAEComp().ReplaceLayerWithPhantomSprite(3, pSprite_ParticleFireWork_Mini_L[iBabyCount_Mini], false);
                        break;
                    case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINOR:
                        pSprite_CoinRingGlow.GetAEComp().ReplaceLayerWithPhantomSprite(2, particleSprite_match3[iButtonOfInterest], false);
                        pSprite_CoinRingGlow.GetAEComp().ReplaceLayerWithPhantomSprite(4, pSprite_ParticleFireWork_Minor[iBabyCount_Minor], false);
                        pSprite_CoinRingGlow.GetAEComp().ReplaceLayerWithPhantomSprite(3, pSprite_ParticleFireWork_Minor_L[iBabyCount_Minor], false);
                        break;
                    case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MAJOR:
                        pSprite_CoinRingGlow.GetAEComp().ReplaceLayerWithPhantomSprite(2, particleSprite_match3[iButtonOfInterest], false);
                        pSprite_CoinRingGlow.GetAEComp().ReplaceLayerWithPhantomSprite(4, pSprite_ParticleFireWork_Major[iBabyCount_Major], false);
                        pSprite_CoinRingGlow.GetAEComp().ReplaceLayerWithPhantomSprite(3, pSprite_ParticleFireWork_Major_L[iBabyCount_Major], false);
                        break;
                    case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.GRAND:
                        pSprite_CoinRingGlow.GetAEComp().ReplaceLayerWithPhantomSprite(2, particleSprite_match3[iButtonOfInterest], false);
                        pSprite_CoinRingGlow.GetAEComp().ReplaceLayerWithPhantomSprite(4, pSprite_ParticleFireWork_Grand[iBabyCount_Grand], false);
                        pSprite_CoinRingGlow.GetAEComp().ReplaceLayerWithPhantomSprite(3, pSprite_ParticleFireWork_Grand_L[iBabyCount_Grand], false);
                        break;
                }
            }
            else
            {
                pCoinRingGlowAEComp = assetMap_TOWJE.aeComp_PickEm_CoinFlip_2.Clone();
                pSprite_CoinRingGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite(pCoinRingGlowAEComp, pRect_Scrolls[iButtonOfInterest].Center(), 0.0f);
            }

            pSprite_CoinRingGlow.SetMidPosition(pRect_Scrolls[iButtonOfInterest].Center());

            pList_CoinRingGlows.ReplaceAt(iButtonOfInterest, pSprite_CoinRingGlow);
        }

        /// <summary>
        /// Sets the cheat override; the next InitBonus overwrites it with its iCheatIdx argument.
        /// </summary>
        public void SetiCheatPikemPrize(int _prize)
        {
            iCheatPickemPrize = _prize;
        }

        /// <summary>
        /// Starts a bonus with every timing offset from now. After the transition background's
        /// duration, the transition animation fades out over 1000 ms and the scroll loops appear.
        /// </summary>
        public void InitBonus(int iCheatIdx, float fPotBurstOffset)
        {
            int i;

			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			// Duration of the transition background; the pick phase begins this long after now.
			float fTimelinePickPhase_AddTime = assetMap_TOWJE.aeComp_PickEm_Transition_Bkg.GetAnimationDuration();

            // A new pick script for each bonus; picks draw from it in order.
            pPickPrizeList_PickScriptForBonus = pMathModel_TOWJE.GetCoinPrizeList();
            doubleLuckISON = false;
            iCheatPickemPrize = iCheatIdx;

            // Substate 0 waits for the 10 ms dummy action queued at the end of this method.
            iBonusSubstate = 0;

            pSprite_PickemBG_TransIn.SetFadeLevel(1.0f);
			pSprite_PickemBG_Anim.SetFadeLevel(1.0f);

			pSprite_PickemBG_TransIn.QueueStartAnimation(fCurrentTime);
			pSprite_PickemBG_Anim.QueueStartAnimation(fCurrentTime);

            pSprite_Sounds.QueuePlaySound(fCurrentTime, assetMap_TOWJE.sample_feature_tree_of_wealth_intro);

            // The loop sound is queued to start once the intro's duration has passed, with the
            // looping flag set.
            pSprite_Sounds.QueuePlaySound(fCurrentTime + assetMap_TOWJE.sample_feature_tree_of_wealth_intro.GetAssetDuration(), assetMap_TOWJE.sample_feature_tree_of_wealth_loop, true);
			
			pSprite_PickemBG_Anim.QueueFade(fCurrentTime + fTimelinePickPhase_AddTime, 1.0f, 0.0f, 1000.0f);

            // Must run before any pick, because the setup methods replace entries by index in the
            // lists filled here.
            CreatePrizeSprites();

            // Recreates the buttons and loops. ResetPickem clears the button list, so this is what
            // makes the buttons available again.
            GenerateDummyButtons();
            GenerateCoinButtons();

			for (i = 0; i < TOTAL_SCROLLS; i++)
			{
				// A fade of 0 ms makes the loops appear at full opacity when the transition ends.
				pSprite_ScrollLoops[i].QueueFade(fCurrentTime + fTimelinePickPhase_AddTime, 0.0f, 1.0f, 0.0f);
				pSprite_ScrollLoops[i].QueueStartAnimation(fCurrentTime + fTimelinePickPhase_AddTime);
			}

			// The info text fades in over three quarters of the transition animation's duration,
			// starting when the transition background ends.
			pSprite_FUBabyInfotext.QueueFade(fCurrentTime + fTimelinePickPhase_AddTime, 0f, 1f, pSprite_PickemBG_Anim.GetAEComp().GetAnimationDuration() * 0.75f);
			pSprite_FUBabyInfotext.StartAnimation();
			
			// A short action, so substate 0 proceeds on the first UpdateBonus after 10 ms.
			pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 10.0f);
        }

        /// <summary>
        /// Empties the three per-scroll lists and refills each with one invisible placeholder per
        /// scroll rect at that rect's centre, so At and ReplaceAt work for every scroll index.
        /// </summary>
        protected void CreatePrizeSprites()
        {
			pList_CoinFlips.Clear();
			pList_CoinGlows.Clear();
            pList_CoinRingGlows.Clear();

			for (int i = 0; i < pRect_Scrolls.Length; i++)
			{
				PhantomSprite newCoinFlip = new PhantomSprite();
				newCoinFlip.SetMidPosition(pRect_Scrolls[i].Center());
				newCoinFlip.SetFadeLevel(0.0f);
				pList_CoinFlips.Add(newCoinFlip);

				PhantomSprite newCoinGlow = new PhantomSprite();
				newCoinGlow.SetMidPosition(pRect_Scrolls[i].Center());
				newCoinGlow.SetFadeLevel(0.0f);
				pList_CoinGlows.Add(newCoinGlow);

                PhantomSprite newCoinRingGlow = new PhantomSprite();
                newCoinRingGlow.SetMidPosition(pRect_Scrolls[i].Center());
                newCoinRingGlow.SetFadeLevel(0.0f);
                pList_CoinRingGlows.Add(newCoinRingGlow);

            }
        }

        /// <summary>
        /// Retries random indices from 0 to 14 (Random.Range with int arguments excludes the upper
        /// bound) until it finds an enabled button, then sends a synthetic event through
        /// HandlePickClick. At least one button must be enabled for the loop to end.
        /// </summary>
        private void InstaClickARandomActiveButton()
        {
            int buttonToClick = UnityEngine.Random.Range(0, TOTAL_SCROLLS);
            while (pList_ScrollButtons.At(buttonToClick).GetEnabled() != true)
            {
                buttonToClick = UnityEngine.Random.Range(0, TOTAL_SCROLLS);
            }

            ButtonEvent be = new ButtonEvent();
            be.eventID = buttonToClick;

            HandlePickClick(be);
        }

        /// <summary>
        /// Advances the bonus state machine. Each branch runs only when every action on
        /// pSprite_DummyTimer is complete.
        /// </summary>
        public void UpdateBonus()
        {
            // Substate 0: after the initial 10 ms action, wait the transition background's
            // duration before allowing picks.
            if ((iBonusSubstate == 0) && pSprite_DummyTimer.ActionsComplete())
            {
                float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

                pSprite_DummyTimer.ClearActionsQueue();
                pSprite_DummyTimer.QueueDummyAction(fCurrentTime, assetMap_TOWJE.aeComp_PickEm_Transition_Bkg.GetAnimationDuration());

                iBonusSubstate = 1;
            }
            else if ((iBonusSubstate == 1) && pSprite_DummyTimer.ActionsComplete())
            {
				// Substate 1: the palette is activated again on each call while waiting. In insta
				// mode one random pick is made per call, which moves straight to substate 2.
				pPallete_ScrollButtons.SetActive(true);

				if (bInstaSpinsEnabled)
				{
					InstaClickARandomActiveButton();
				}
            }
            else if ((iBonusSubstate == 2) && pSprite_DummyTimer.ActionsComplete())
            {
                int i;

                // Substate 2 evaluates the latest pick. A count of exactly 2 lights the glows of
                // that type's picked scrolls in the tier colour, and these blocks run again on
                // later evaluations while the count stays at 2.
                float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
                
                // check for 3 and display jackpot
                if (iBabyCount_Mini == 2)
                {
                    for (i = 0; i < TOTAL_SCROLLS; i++)
                    {
                        if (bHasBeenPicked_Mini[i])
                        {
                            // A fade length of 0 shows the glow at once.
                            pList_CoinGlows.At(i).QueueFade(fCurrentTime, 0.0f, 1.0f, 0.0f);
                            pList_CoinGlows.At(i).QueueStartAnimation(fCurrentTime);
                            pList_CoinGlows.At(i).SetColor(pMiniColor);
                        }
                    }
                }

                if (iBabyCount_Minor == 2)
                {
                    for (i = 0; i < TOTAL_SCROLLS; i++)
                    {
                        if (bHasBeenPicked_Minor[i])
                        {
                            pList_CoinGlows.At(i).QueueFade(fCurrentTime, 0.0f, 1.0f, 0.0f);
                            pList_CoinGlows.At(i).QueueStartAnimation(fCurrentTime);
                            pList_CoinGlows.At(i).SetColor(pMinorColor);
                        }
                    }
                }

                if (iBabyCount_Major == 2)
                {
                    for (i = 0; i < TOTAL_SCROLLS; i++)
                    {
                        if (bHasBeenPicked_Major[i])
                        {
                            pList_CoinGlows.At(i).QueueFade(fCurrentTime, 0.0f, 1.0f, 0.0f);
                            pList_CoinGlows.At(i).QueueStartAnimation(fCurrentTime);
                            pList_CoinGlows.At(i).SetColor(pMajorColor);
                        }
                    }
                }

                if (iBabyCount_Grand == 2)
                {
                    for (i = 0; i < TOTAL_SCROLLS; i++)
                    {
                        if (bHasBeenPicked_Grand[i])
                        {
                            pList_CoinGlows.At(i).QueueFade(fCurrentTime, 0.0f, 1.0f, 0.0f);
                            pList_CoinGlows.At(i).QueueStartAnimation(fCurrentTime);
                            pList_CoinGlows.At(i).SetColor(pGrandColor);
                        }
                    }
                }

                // A coin pair swaps each picked coin's reveal for its glow once the reveal
                // composition's duration has passed.
                if (iCoinCount == 2)
                {
                    for (i = 0; i < TOTAL_SCROLLS; i++)
                    {
                        if (bHasBeenPicked_Coins[i])
                        {
                            pList_CoinFlips.At(i).QueueFade((fCurrentTime + pList_CoinFlips.At(i).GetAEComp().GetAnimationDuration()), 1.0f, 0.0f, 0.0f);
                            pList_CoinGlows.At(i).QueueFade((fCurrentTime + pList_CoinFlips.At(i).GetAEComp().GetAnimationDuration()), 0.0f, 1.0f, 0.0f);
                            pList_CoinGlows.At(i).QueueStartAnimation(fCurrentTime + pList_CoinFlips.At(i).GetAEComp().GetAnimationDuration());
                        }
                    }
                }

                // A tier triple fades the tint to 0.75 over 500 ms and starts tier-coloured ring
                // glows on the three picked scrolls; the tint fade is queued once per scroll.
                if (iBabyCount_Mini == 3)
                {
                    for (i = 0; i < TOTAL_SCROLLS; i++)
                    {
                        if (bHasBeenPicked_Mini[i])
                        {
                            pSprite_JackpotAwardBlack_Tint.QueueFade(fCurrentTime, 0.0f, .75f, 500.0f);
                            pList_CoinRingGlows.At(i).QueueFade(fCurrentTime, 0.0f, 1.0f, 0.0f);
                            pList_CoinRingGlows.At(i).QueueStartAnimation(fCurrentTime);
                            pList_CoinRingGlows.At(i).SetColor(pMiniColor);

                        }
                    }
                }

                if (iBabyCount_Minor == 3)
                {
                    for (i = 0; i < TOTAL_SCROLLS; i++)
                    {
                        if (bHasBeenPicked_Minor[i])
                        {
                            pSprite_JackpotAwardBlack_Tint.QueueFade(fCurrentTime, 0.0f, .75f, 500.0f);
                            pList_CoinRingGlows.At(i).QueueFade(fCurrentTime, 0.0f, 1.0f, 0.0f);
                            pList_CoinRingGlows.At(i).QueueStartAnimation(fCurrentTime);
                            pList_CoinRingGlows.At(i).SetColor(pMinorColor);
						}
                    }
                }

                if (iBabyCount_Major == 3)
                {
                    for (i = 0; i < TOTAL_SCROLLS; i++)
                    {
                        if (bHasBeenPicked_Major[i])
                        {
                            pSprite_JackpotAwardBlack_Tint.QueueFade(fCurrentTime, 0.0f, .75f, 500.0f);
                            pList_CoinRingGlows.At(i).QueueFade(fCurrentTime, 0.0f, 1.0f, 0.0f);
                            pList_CoinRingGlows.At(i).QueueStartAnimation(fCurrentTime);
                            pList_CoinRingGlows.At(i).SetColor(pMajorColor);
                        }
                    }
                }

                if (iBabyCount_Grand == 3)
                {
                    for (i = 0; i < TOTAL_SCROLLS; i++)
                    {
                        if (bHasBeenPicked_Grand[i])
                        {
                            pSprite_JackpotAwardBlack_Tint.QueueFade(fCurrentTime, 0.0f, .75f, 500.0f);
                            pList_CoinRingGlows.At(i).QueueFade(fCurrentTime, 0.0f, 1.0f, 0.0f);
                            pList_CoinRingGlows.At(i).QueueStartAnimation(fCurrentTime);
                            pList_CoinRingGlows.At(i).SetColor(pGrandColor);
                        }
                    }
                }

                // A coin triple crossfades to the ring glow after the reveal's duration, but only
                // when animations are on.
                if (iCoinCount == 3)
                {
                    for (i = 0; i < TOTAL_SCROLLS; i++)
                    {
                        if (bHasBeenPicked_Coins[i])
                        {
                            if (!bInstaSpinsEnabled)
                            {
                                pList_CoinFlips.At(i).QueueFade((fCurrentTime + pList_CoinFlips.At(i).GetAEComp().GetAnimationDuration()), 1.0f, 0.0f, 0.0f);
                                pList_CoinGlows.At(i).QueueFade((fCurrentTime + pList_CoinFlips.At(i).GetAEComp().GetAnimationDuration()), 1.0f, 0.0f, 0.0f);
                                pList_CoinRingGlows.At(i).QueueFade((fCurrentTime + pList_CoinFlips.At(i).GetAEComp().GetAnimationDuration()), 0.0f, 1.0f, 0.0f);
                                // The ring glow animation starts now, while its fade-in waits for
                                // the reveal's duration.
                                pList_CoinRingGlows.At(i).QueueStartAnimation(fCurrentTime);
                            }
                        }
                    }
                }

                // Three or more coins without a tier triple record a coin set and go back to
                // picking, with GRAND as the provisional winner. The check below still decides the
                // final substate.
                if (((iCoinCount >= 3) && (iBabyCount_Mini < 3) && (iBabyCount_Minor < 3) && (iBabyCount_Major < 3) && (iBabyCount_Grand < 3)))
                {
                    bMatchThree_Coins = true;
                    iBabyWon = (int)TreeOfWealthJadeEternityAssetMap.jackpotType.GRAND;
                    doubleLuckISON = true;
                    iBonusSubstate = 1;
                }
                // A tier triple ends picking. The checks run Mini, Minor, Major, Grand, and each
                // one overwrites iBabyWon, the final string and the text position (coordinates 79,
                // 78, 77, 76).
                if ((iBabyCount_Mini >= 3) || (iBabyCount_Minor >= 3) || (iBabyCount_Major >= 3) || (iBabyCount_Grand >= 3))
                {
                    iBonusSubstate = 4;

                    if (iBabyCount_Mini >= 3)
                    {
                        bMatchThree_Mini = true;
                        iBabyWon = (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINI;
                        pString_TallyFinal = pString_MiniJackpot;
                        pSprite_TallyWonText.SetMidPosition(assetMap_TOWJE.pCoords_Loader.GetMidPoint(79));
                        pSprite_TallyWonText.SetDrawWithinWidth(assetMap_TOWJE.pCoords_Loader.GetRect(79).w);
                    }
                    if (iBabyCount_Minor >= 3)
                    {
                        bMatchThree_Minor = true;
                        iBabyWon = (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINOR;
                        pString_TallyFinal = pString_MinorJackpot;
                        pSprite_TallyWonText.SetMidPosition(assetMap_TOWJE.pCoords_Loader.GetMidPoint(78));
                        pSprite_TallyWonText.SetDrawWithinWidth(assetMap_TOWJE.pCoords_Loader.GetRect(78).w);
                    }
                    if (iBabyCount_Major >= 3)
                    {
                        bMatchThree_Major = true;
                        iBabyWon = (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MAJOR;
                        pString_TallyFinal = pString_MajorJackpot;
                        pSprite_TallyWonText.SetMidPosition(assetMap_TOWJE.pCoords_Loader.GetMidPoint(77));
                        pSprite_TallyWonText.SetDrawWithinWidth(assetMap_TOWJE.pCoords_Loader.GetRect(77).w);
                    }
                    if (iBabyCount_Grand >= 3)
                    {
                        bMatchThree_Grand = true;
                        iBabyWon = (int)TreeOfWealthJadeEternityAssetMap.jackpotType.GRAND;
                        pString_TallyFinal = pString_GrandJackpot;
                        pSprite_TallyWonText.SetMidPosition(assetMap_TOWJE.pCoords_Loader.GetMidPoint(76));
                        pSprite_TallyWonText.SetDrawWithinWidth(assetMap_TOWJE.pCoords_Loader.GetRect(76).w);
                    }

                    // Pending info-text actions are dropped and the text fades out over 750 ms.
                    pSprite_FUBabyInfotext.ClearActionsQueue();
					pSprite_FUBabyInfotext.QueueFade(fCurrentTime, 1f, 0f, 750f);

                    // The award substate waits 2000 ms plus a 3000 ms action. In insta mode no
                    // action is queued, so it follows as soon as the timer queue is empty.
                    fCurrentTime += 2000.0f;

                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 3000.0f);
                    }

                }
                else
                {
                    // No triple yet, so the bonus returns to waiting for a pick.
                    iBonusSubstate = 1;
                }
            }
            else if ((iBonusSubstate == 4) && pSprite_DummyTimer.ActionsComplete())
            {
                // Substate 4: the award appears 800 ms from now.
                float fCurrentTime = PhantomUtil.PhantomGetTimeMS() + 800.0f;

                PhantomSample jackpotSample = new PhantomSample();

                // Each tier has its own award composition. A prior coin set selects
                // pSamples_jackpot_bonus instead of pSamples_jackpot. Any other iBabyWon keeps the
                // previous pSprite_TallyBG and the empty sample.
                switch (iBabyWon)
                {
                    case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.GRAND:
                        pSprite_TallyBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_JackpotAward_Grand.Clone(), pPoint_Mid, 0.0f);
                        if (bMatchThree_Coins)
                            jackpotSample = assetMap_TOWJE.pSamples_jackpot_bonus[(int)TreeOfWealthJadeEternityAssetMap.jackpotType.GRAND];
                        else
                            jackpotSample = assetMap_TOWJE.pSamples_jackpot[(int)TreeOfWealthJadeEternityAssetMap.jackpotType.GRAND];
                        break;
                    case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MAJOR:
                        pSprite_TallyBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_JackpotAward_Major.Clone(), pPoint_Mid, 0.0f);
                        if (bMatchThree_Coins)
                            jackpotSample = assetMap_TOWJE.pSamples_jackpot_bonus[(int)TreeOfWealthJadeEternityAssetMap.jackpotType.MAJOR];
                        else
                            jackpotSample = assetMap_TOWJE.pSamples_jackpot[(int)TreeOfWealthJadeEternityAssetMap.jackpotType.MAJOR];
                        break;
                    case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINOR:
                        pSprite_TallyBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_JackpotAward_Minor.Clone(), pPoint_Mid, 0.0f);
                        if (bMatchThree_Coins)
                            jackpotSample = assetMap_TOWJE.pSamples_jackpot_bonus[(int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINOR];
                        else
                            jackpotSample = assetMap_TOWJE.pSamples_jackpot[(int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINOR];
                        break;
                    case (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINI:
                        pSprite_TallyBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOWJE.aeComp_JackpotAward_Mini.Clone(), pPoint_Mid, 0.0f);
                        if (bMatchThree_Coins)
                            jackpotSample = assetMap_TOWJE.pSamples_jackpot_bonus[(int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINI];
                        else
                            jackpotSample = assetMap_TOWJE.pSamples_jackpot[(int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINI];
                        break;
                }

                pSprite_TallyWonText.SetText(pString_TallyFinal);

                // The double-luck overlay and its text are hidden now, then faded in 5000 ms after
                // the award below.
                if (bMatchThree_Coins)
                {
                    pSprite_DoubleLuck.SetFadeLevel(0.0f);

                    pSprite_DoubleLuckText.SetText(pString_TallyFinal);
                    pSprite_DoubleLuckText.SetFadeLevel(0.0f);
                }

                // The sample plays immediately rather than at the 800 ms offset.
                if (jackpotSample != null)
                {
                    jackpotSample.Play();
                }

                // Colours follow iBabyWon, which holds the final tier chosen in substate 2.
                SetJackPotColor(iBabyWon);

                // All three award layers fade in together over 250 ms, starting at the 800 ms
                // mark.
                pSprite_TallyBG.QueueFade(fCurrentTime, 0.0f, 1.0f, 250.0f);
                pSprite_JackPotBKG.QueueFade(fCurrentTime, 0.0f, 1.0f, 250.0f);
                pSprite_TallyWonText.QueueFade(fCurrentTime, 0.0f, 1.0f, 250.0f);

                if (bMatchThree_Coins)
                {
                    pSprite_DoubleLuck.QueueFade(fCurrentTime + 5000.0f, 0.0f, 1.0f, 250.0f);
                    pSprite_DoubleLuck.StartAnimation();

                    pSprite_DoubleLuckText.SetText(pString_TallyFinal);
                    pSprite_DoubleLuckText.QueueFade(fCurrentTime + 5000.0f, 0.0f, 1.0f, 250.0f);
                }

                if (!bInstaSpinsEnabled)
                {
                    fCurrentTime += 1000.0f;

                    // Any sound actions still queued are cleared before the award wait.
                    pSprite_Sounds.ClearActionsQueue();

                    pSprite_TallyBG.QueueStartAnimation(1000.0f);
                    pSprite_JackPotBKG.QueueStartAnimation(1000.0f);

                    fCurrentTime += 500.0f;

					// Worked timing: the action starts 800 + 1000 + 500 = 2300 ms from the
					// substate's entry and lasts the sample's duration minus 2000 ms. A 6000 ms
					// sample therefore ends the wait at 6300 ms.
					pSprite_DummyTimer.QueueDummyAction(fCurrentTime, jackpotSample.GetAssetDuration() - 2000.0f);
                }

                // Substate 5 is also reached in insta mode, where no wait is queued.
                iBonusSubstate = 5;
            }
            else if ((iBonusSubstate == 5) && pSprite_DummyTimer.ActionsComplete())
            {
                // The owner polls this to close the bonus.
                bShouldEndBonus = true;
            }
		}

		/// <summary>
		/// Prepares for the next bonus. It re-enables and deactivates the buttons, clears pick
		/// flags, match flags and counters, and fades the remaining visuals out over 1000 ms.
		/// iBonusSubstate, iBabyWon and bShouldEndBonus keep their values. Only HandlePickClick
		/// creates pList_BabyPrizeValues, so at least one pick must have happened before this runs.
		/// </summary>
		public void ResetPickem()
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

            bMatchedThree = false;

            // show ensure the pickem isn't active
            for (int i = 0; i < pList_ScrollButtons.Size(); i++)
            {
                pList_ScrollButtons.At(i).SetEnabled(true);
            }
            // The palette stays inactive until substate 1 of the next bonus.
            pPallete_ScrollButtons.SetActive(false);

            // Clear the buttons already picked
            for (int i = 0; i < TOTAL_SCROLLS; i++)
			{
				bHasBeenPicked_Mini[i] = false;
				bHasBeenPicked_Minor[i] = false;
				bHasBeenPicked_Major[i] = false;
				bHasBeenPicked_Grand[i] = false;
                bHasBeenPicked_Coins[i] = false;
            }

            // Clear all match counters
            bMatchThree_Mini = false;
            bMatchThree_Minor = false;
            bMatchThree_Major = false;
            bMatchThree_Grand = false;
            bMatchThree_Coins = false;

            doubleLuckISON = false;


            //Clear all baby Counters
            iBabyCount_Mini = 0;
            iBabyCount_Minor = 0;
            iBabyCount_Major = 0;
            iBabyCount_Grand = 0;
            iCoinCount = 0;

			// setup the fade of clearing
            float fClearTime = 1000.0f;
			// Loops fade out and then stop when the fade ends; the next InitBonus recreates them.
			for (int i = 0; i < TOTAL_SCROLLS; i++)
			{
				pSprite_ScrollLoops[i].QueueFade(fCurrentTime, 1.0f, 0.0f, fClearTime);
				pSprite_ScrollLoops[i].QueueStopAnimation(fCurrentTime + fClearTime);
			}
			for (int i = 0; i < pList_CoinFlips.Size(); i++)
			{
				pList_CoinFlips.At(i).QueueFade(fCurrentTime, 1.0f, 0.0f, fClearTime);
				pList_CoinFlips.At(i).QueueStopAnimation(fCurrentTime + fClearTime);
			}
			for (int i = 0; i < pList_CoinGlows.Size(); i++)
			{
				pList_CoinGlows.At(i).QueueFade(fCurrentTime, 1.0f, 0.0f, fClearTime);
				pList_CoinGlows.At(i).QueueStopAnimation(fCurrentTime + fClearTime);
			}
                for (int i = 0; i < pList_CoinRingGlows.Size(); i++)
                {
                    pList_CoinRingGlows.At(i).QueueFade(fCurrentTime, 1.0f, 0.0f, fClearTime);
                    pList_CoinRingGlows.At(i).QueueStopAnimation(fCurrentTime + fClearTime);
                }

            // The lists are emptied right after their fades are queued; InitBonus refills them
            // through CreatePrizeSprites.
            pList_CoinFlips.Clear();
			pList_CoinGlows.Clear();					
            pList_CoinRingGlows.Clear();

            pSprite_JackPotBKG.ClearActionsQueue();
            pSprite_JackPotBKG.QueueFade(fCurrentTime, 1.0f, 0.0f, fClearTime);
            // The animation stops at once while its queued fade still runs.
            pSprite_JackPotBKG.StopAnimation();

            pSprite_TallyBG.ClearActionsQueue();
            pSprite_TallyBG.QueueFade(fCurrentTime, 1.0f, 0.0f, fClearTime);
            pSprite_TallyBG.StopAnimation();

            pSprite_TallyWonText.QueueFade(fCurrentTime, 1.0f, 0.0f, fClearTime);

            pSprite_DoubleLuck.ClearActionsQueue();
            pSprite_DoubleLuck.QueueFade(fCurrentTime, 1.0f, 0.0f, fClearTime);
            pSprite_DoubleLuck.StopAnimation();
            pSprite_DoubleLuckText.QueueFade(fCurrentTime, 1.0f, 0.0f, fClearTime);

			// The tint fades out from 0.5 rather than from its 0.75 peak.
			pSprite_JackpotAwardBlack_Tint.QueueFade(fCurrentTime, .5f, 0.0f, fClearTime);

            // clear the bonus data so the next bonus is clean
            pList_BabyPrizeValues.Clear();
            // The next InitBonus builds a new button list through GenerateDummyButtons.
            pList_ScrollButtons.Clear();
        }

        /// <summary>
        /// Advances every sprite's animation and action queue once per frame; the three per-scroll
        /// lists are null-checked first. The timer update here is what lets UpdateBonus see
        /// ActionsComplete.
        /// </summary>
        public void Update()
        {
			pSprite_PickemBG_TransIn.Update();

            int i = 0;

			pSprite_DummyTimer.Update();
            pPallete_ScrollButtons.Update();

			for (i = 0; i < TOTAL_SCROLLS; i++)
			{
				pSprite_ScrollLoops[i].Update();
			}

            if (pList_CoinFlips != null)
            {
				
				for (i = 0; i < pList_CoinFlips.Size(); i++)
	            {
                    pList_CoinFlips.At(i).Update();
	            }
            }

            if (pList_CoinGlows != null)
            {
                for (i = 0; i < pList_CoinGlows.Size(); i++)
                {
                    pList_CoinGlows.At(i).Update();
                }
            }

            if (pList_CoinRingGlows != null)
            {
                for (i = 0; i < pList_CoinRingGlows.Size(); i++)
                {
                    pList_CoinRingGlows.At(i).Update();
                }
            }

			pSprite_PickemBG_Anim.Update();
            pSprite_JackPotBKG.Update();
            pSprite_TallyBG.Update();
            pSprite_DoubleLuck.Update();
            pSprite_DoubleLuckText.Update();
			pSprite_JackpotAwardBlack_Tint.Update();
            pSprite_TallyWonText.Update();
			pSprite_FUBabyInfotext.Update();

            pSprite_Sounds.Update();
        }

        /// <summary>
        /// Draws back to front: idle loops, info text, every glow, ring glow and reveal, then the
        /// tint. Above the tint it draws again the scrolls that matter (the coin pair, the winning
        /// tier's picks, or a coin triple), and finally the award layers.
        /// </summary>
        public void Draw()
        {
            int i = 0;

			for (i = 0; i < TOTAL_SCROLLS; i++)
			{
                pSprite_ScrollLoops[i].Draw();
            }

			pSprite_FUBabyInfotext.Draw();

            if (pList_CoinGlows != null)
            {
                for (i = 0; i < pList_CoinGlows.Size(); i++)
                {
                    pList_CoinGlows.At(i).Draw();
                }
            }

            if (pList_CoinRingGlows != null)
            {
                for (i = 0; i < pList_CoinRingGlows.Size(); i++)
                {
                    pList_CoinRingGlows.At(i).Draw();
                }
            }


            if (pList_CoinFlips != null)
            {
                for (i = 0; i < pList_CoinFlips.Size(); i++)
                {
                    pList_CoinFlips.At(i).Draw();
                }
            }

            // Drawn after all per-scroll sprites so it darkens them; the highlighted scrolls are
            // drawn again afterwards.
            pSprite_JackpotAwardBlack_Tint.Draw();

			for (i = 0; i < TOTAL_SCROLLS; i++)
			{
				// A coin pair is redrawn above the tint in reveal, glow, ring order.
				if((bHasBeenPicked_Coins[i] == true) && (iCoinCount == 2))
				{
					pList_CoinFlips.At(i).Draw();
					pList_CoinGlows.At(i).Draw();
                    pList_CoinRingGlows.At(i).Draw();
                }

				// Winning-tier scrolls and a completed coin set are redrawn above the tint, with
				// the reveal drawn last so it stays on top.
				if ((bHasBeenPicked_Mini[i] == true) && (iBabyWon == (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINI)
				|| ((bHasBeenPicked_Minor[i] == true) && (iBabyWon == (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MINOR))
				|| ((bHasBeenPicked_Major[i] == true) && (iBabyWon == (int)TreeOfWealthJadeEternityAssetMap.jackpotType.MAJOR))
				|| ((bHasBeenPicked_Grand[i] == true) && (iBabyWon == (int)TreeOfWealthJadeEternityAssetMap.jackpotType.GRAND))
				|| ((bHasBeenPicked_Coins[i] == true) && (iCoinCount == 3)))
				{
					pList_CoinGlows.At(i).Draw();
                    pList_CoinRingGlows.At(i).Draw();
                    pList_CoinFlips.At(i).Draw();
				}
			}

            // Award layers come last: background, tier composition and prize text, then the
            // double-luck overlay and its text.
            pSprite_JackPotBKG.Draw();
            pSprite_TallyBG.Draw();
            pSprite_TallyWonText.Draw();

            pSprite_DoubleLuck.Draw();
            pSprite_DoubleLuckText.Draw();
        }

		/// <summary>
		/// Kept separate from Draw, so the owner decides where in its own draw order the transition
		/// background and animation appear.
		/// </summary>
		public void DrawPickEmBG()
		{
			pSprite_PickemBG_TransIn.Draw();
			pSprite_PickemBG_Anim.Draw();
		}
	}
}
