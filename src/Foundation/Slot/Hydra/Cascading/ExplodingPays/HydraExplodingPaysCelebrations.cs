/*
 * Runs the big-win celebration on top of the cascading celebrations. It shows one of five levels
 * as a word, a voice sample, an explosion animation and a counted-up total. The constructor builds
 * empty sprites, and the Add methods then load art, fonts and sounds into them, each left faded
 * out, before StartBigWin indexes into them. CheckIfShouldFireBigWin decides whether to fire,
 * StartBigWin fades the chosen pieces in and restarts the win accumulator, StopBigWin fades
 * everything out, and DrawMainAreaCelebrations updates and draws them each frame.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Cascading.ExplodingPays
{
	public class HydraExplodingPaysCelebrations : HydraCascadingCelebrations
	{
		protected PhantomSprite pSprite_YouAre;
		/// <summary>
		/// Five word sprites, one per payout level, indexed by level minus one in StartBigWin.
		/// </summary>
		protected PhantomSprite[] pSprite_Word;
		/// <summary>
		/// Four explosion animations: levels 1 to 4 use their own entry and level 5 reuses the last
		/// one.
		/// </summary>
		protected PhantomSprite[] pSprite_Explosions;
		protected PhantomSprite pSprite_CreditsWonText;
		protected PhantomSprite pSprite_TotalWon;
		/// <summary>
		/// One-shot flag, set by ForceFireBigWin and cleared at the end of StartBigWin.
		/// </summary>
		protected bool bForceFireBigWinFromBonusGuarantee;
		/// <summary>
		/// Voice samples indexed by payout level minus one, so the array needs an entry for each
		/// level StartBigWin can reach.
		/// </summary>
		protected PhantomSample[] pSamples_YouAre;
		public HydraExplodingPaysCelebrations(bool showingCash) : base(showingCash)
		{
			this.bForceFireBigWinFromBonusGuarantee = false;
			// Called from the constructor, so an override runs before any derived constructor
			// body. Every slot of both arrays is filled here, so later loops find no empty
			// entries.
			this.InitPhantomSprites();
		}

		protected virtual void InitPhantomSprites()
		{
			this.pSprite_YouAre = new PhantomSprite();
			this.pSprite_CreditsWonText = new PhantomSprite();
			this.pSprite_TotalWon = new PhantomSprite();
			this.pSprite_Word = new PhantomSprite[5];
			this.pSprite_Explosions = new PhantomSprite[4];
			for (int i = 0; i < this.pSprite_Word.Length; i++)
			{
				this.pSprite_Word[i] = new PhantomSprite();
			}
			for (int i = 0; i < this.pSprite_Explosions.Length; i++)
			{
				this.pSprite_Explosions[i] = new PhantomSprite();
			}
		}

		public virtual void SetWinAmountSpriteScale(float fScale)
		{
			this.pSprite_WinAmount.SetScale(fScale);
		}

		public virtual void AddYouAreGraphic(PhantomTexture pTexture, PhantomRect pRect_Pos)
		{
			this.pSprite_YouAre.CreateFromPhantomTexture(pTexture);
			this.pSprite_YouAre.SetMidPosition(pRect_Pos.Center());
			this.pSprite_YouAre.SetFadeLevel(0f);
		}

		public virtual void AddWordFonts(PhantomFont pFont, PhantomRect pRect_Pos)
		{
			// Entry i holds the word for payout level i+1, so level 3 shows "Excellent!".
			this.pSprite_Word[0].CreateFromText("Nice!", pFont);
			this.pSprite_Word[1].CreateFromText("Awesome!", pFont);
			this.pSprite_Word[2].CreateFromText("Excellent!", pFont);
			this.pSprite_Word[3].CreateFromText("Fantastic!", pFont);
			this.pSprite_Word[4].CreateFromText("Outstanding!", pFont);
			for (int i = 0; i < this.pSprite_Word.Length; i++)
			{
				if (this.pSprite_Word[i] != null)
				{
					this.pSprite_Word[i].SetScale(0.5f);
					this.pSprite_Word[i].SetMidPosition(pRect_Pos.Center());
					this.pSprite_Word[i].SetFadeLevel(0f);
				}
			}
		}

		public virtual void AddYouAreSounds(PhantomSample[] pSamples)
		{
			// Keeps the caller's array reference; the samples are not copied.
			this.pSamples_YouAre = pSamples;
		}

		public virtual void AddExplosions(AnimatingTileMap[] pAnimTileMap, PhantomRect pRect_Pos)
		{
			for (int i = 0; i < this.pSprite_Explosions.Length; i++)
			{
				if (this.pSprite_Explosions[i] != null)
				{
					// Reads entries 0 to 3 of pAnimTileMap, so it must hold at least four maps;
					// each sprite gets its own clone rather than the caller's map.
					this.pSprite_Explosions[i].CreateFromAnimatingTileMap(pAnimTileMap[i].Clone());
					this.pSprite_Explosions[i].SetXScale(2.5f);
					this.pSprite_Explosions[i].SetYScale(2.1f);
					this.pSprite_Explosions[i].SetMidPosition(pRect_Pos.Center());
					this.pSprite_Explosions[i].SetFadeLevel(0f);
				}
			}
		}

		public virtual void AddCreditsWonFont(PhantomFont pFont, PhantomRect pRect_Pos)
		{
			this.pSprite_CreditsWonText.CreateFromText(string.Empty, pFont);
			this.pSprite_CreditsWonText.SetMidPosition(pRect_Pos.Center());
			this.pSprite_CreditsWonText.SetFadeLevel(0f);
		}

		public virtual void AddTotalWonGraphic(PhantomTexture pTexture, PhantomRect pRect_Pos)
		{
			this.pSprite_TotalWon.CreateFromPhantomTexture(pTexture);
			this.pSprite_TotalWon.SetMidPosition(pRect_Pos.Center());
			this.pSprite_TotalWon.SetFadeLevel(0f);
		}

		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			// Regular count-ups last 50, or 5 with insta spins, whatever the bet or win; the value
			// is also kept in fCurrentCountUpDuration.
			float fNormalDuration = 50f;
			this.fCurrentCountUpDuration = (this.bInstaSpinsEnabled ? 5f : fNormalDuration);
			return this.fCurrentCountUpDuration;
		}

		protected virtual float GetBigWinCountupDuration(long betAmount, long totalWinAmount)
		{
			// A fixed 7500 for every big win; both arguments are ignored.
			float result = 7500f;
			return result;
		}

		protected override void InitThresholdLevels()
		{
			// Only indexes 1 to 6 are set here. Index 6 gets 1E+35, far above any real win amount.
			this.fThresholds[1] = 10f;
			this.fThresholds[2] = 20f;
			this.fThresholds[3] = 30f;
			this.fThresholds[4] = 50f;
			this.fThresholds[5] = 100f;
			this.fThresholds[6] = 1E+35f;
		}

		public override bool CheckIfShouldFireBigWin()
		{
			bool bShouldFire = base.CheckIfShouldFireBigWin();
			// Compares the amount the accumulator currently holds with the total bet. Any level of
			// 1 or more, or the forced flag, fires even when the base check said no.
			int payoutThreshold = this.GetPayoutThreshold(this.GetTotalBetAmount(), this.m_Accumulator_winAmount.GetCurrentValue());
			if (payoutThreshold >= 1 || this.bForceFireBigWinFromBonusGuarantee)
			{
				bShouldFire = true;
			}
			return bShouldFire;
		}

		public override void StartBigWin()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// A forced big win shows ten times the total bet instead of the accumulator's value: a
			// total bet of 50 gives 500.
			long lWinAmount = (!this.bForceFireBigWinFromBonusGuarantee) ? this.m_Accumulator_winAmount.GetCurrentValue() : (this.GetTotalBetAmount() * 10L);
			// iPayoutThreshold is used as a 1-based index below, so it must be from 1 to 5; level 0
			// would index -1.
			int iPayoutThreshold = (!this.bForceFireBigWinFromBonusGuarantee) ? this.GetPayoutThreshold(this.GetTotalBetAmount(), lWinAmount) : 1;
			// The text gets the final amount before the accumulator restarts from zero.
			this.pSprite_CreditsWonText.SetText(PhantomUtil.GetAbbreviatedMoneyStringFromPennies(lWinAmount, this.m_iBetPerLine >= 100L, true, 1));
			this.StartBigWinSamples();
			// Restarts the accumulator so the big-win count-up runs from zero to lWinAmount over
			// 7500 ms.
			this.m_Accumulator_winAmount.Reset();
			this.m_Accumulator_winAmount.Add(lWinAmount, this.GetBigWinCountupDuration(this.GetTotalBetAmount(), this.lTotalWinningsInCascade), PhantomUtil.PhantomGetTimeMS());
			this.pSprite_YouAre.QueueFade(fTime, 0f, 1f, 250f);
			// Level 2, for example, fades in pSprite_Word[1] ("Awesome!") and plays
			// pSamples_YouAre[1].
			this.pSprite_Word[iPayoutThreshold - 1].QueueFade(fTime, 0f, 1f, 250f);
			this.pSprite_Timer.QueuePlaySound(fTime, this.pSamples_YouAre[iPayoutThreshold - 1]);
			this.pSprite_TotalWon.QueueFade(fTime, 0f, 1f, 250f);
			this.pSprite_CreditsWonText.QueueFade(fTime, 0f, 1f, 250f);
			// Level 5 has no explosion of its own and uses the last of the four; level 3 uses
			// pSprite_Explosions[2].
			if (iPayoutThreshold > 4)
			{
				this.pSprite_Explosions[this.pSprite_Explosions.Length - 1].QueueFade(fTime, 0f, 1f, 250f);
				this.pSprite_Explosions[this.pSprite_Explosions.Length - 1].QueueStartAnimation(fTime);
			}
			else
			{
				this.pSprite_Explosions[iPayoutThreshold - 1].QueueFade(fTime, 0f, 1f, 250f);
				this.pSprite_Explosions[iPayoutThreshold - 1].QueueStartAnimation(fTime);
			}
			// Clearing the force flag here means a forced win plays once per ForceFireBigWin(true)
			// call.
			this.lTotalWinningsInCascade = 0L;
			this.lSecondaryWinnings = 0L;
			this.bDoingBigWin = true;
			this.bForceFireBigWinFromBonusGuarantee = false;
		}

		public override void StopBigWin()
		{
			base.StopBigWin();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// Each sprite fades from its current level, so one that never faded in stays at 0
			// rather than flashing to full.
			this.pSprite_YouAre.QueueFade(fTime, this.pSprite_YouAre.GetFadeLevel(), 0f, 250f);
			this.pSprite_TotalWon.QueueFade(fTime, this.pSprite_TotalWon.GetFadeLevel(), 0f, 250f);
			this.pSprite_CreditsWonText.QueueFade(fTime, this.pSprite_CreditsWonText.GetFadeLevel(), 0f, 250f);
			for (int i = 0; i < this.pSprite_Word.Length; i++)
			{
				this.pSprite_Word[i].QueueFade(fTime, this.pSprite_Word[i].GetFadeLevel(), 0f, 250f);
			}
			for (int i = 0; i < this.pSprite_Explosions.Length; i++)
			{
				this.pSprite_Explosions[i].QueueFade(fTime, this.pSprite_Explosions[i].GetFadeLevel(), 0f, 250f);
			}
		}

		public override void StartBigWinSamples()
		{
			base.StartBigWinSamples();
		}

		public override void DrawMainAreaCelebrations()
		{
			base.DrawMainAreaCelebrations();
			// Explosions are drawn first so the banner, total and words sit over them; Update
			// before Draw advances queued fades and animations.
			for (int i = 0; i < this.pSprite_Explosions.Length; i++)
			{
				this.pSprite_Explosions[i].Update();
				this.pSprite_Explosions[i].Draw();
			}
			this.pSprite_YouAre.Update();
			this.pSprite_YouAre.Draw();
			this.pSprite_TotalWon.Update();
			this.pSprite_TotalWon.Draw();
			this.pSprite_CreditsWonText.Update();
			this.pSprite_CreditsWonText.Draw();
			for (int i = 0; i < this.pSprite_Word.Length; i++)
			{
				this.pSprite_Word[i].Update();
				this.pSprite_Word[i].Draw();
			}
		}

		public override void AddWinningsToAccumulator(long lAmountToAdd, float fCountupDuration)
		{
			base.AddWinningsToAccumulator(lAmountToAdd, fCountupDuration);
		}

		public virtual void ResetWinnings()
		{
			// Clears the same cascade totals that StartBigWin clears, without touching the
			// accumulator or the force flag.
			this.lTotalWinningsInCascade = 0L;
			this.lSecondaryWinnings = 0L;
		}

		public virtual void ForceFireBigWin(bool bForceFire)
		{
			// Passing true arms a level-1 big win worth ten times the bet; passing false disarms
			// it.
			this.bForceFireBigWinFromBonusGuarantee = bForceFire;
		}
	}
}
