/*
 * Runs the GIG bonus: one small three-reel game is opened and played for each triggering symbol in
 * turn, and each screen position has a normal game and a dragon game. InitBonus places the sprites
 * and reel sets at each trigger symbol's position. UpdateBonus, called each frame, then moves
 * iSubstate through opening, press-to-play, spin, count-up and closing for each queued symbol, and
 * fades everything out at the end; IsFinished reports when that is done. Reel-set callbacks feed
 * HandleGigReelLanded, SpinCompleteGIG and HandleShowWinningLineGIG, which count FS symbols, add
 * up the win and blink winning lines. Reset, SetDragonReel and the property setters must run
 * before InitBonus, and position g uses reel set g, or reel set 5 + g when m_DragonSymbol[g] is
 * true.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.BlazingDragons
{
	/// <summary>
	/// Arrays indexed by screen position hold five or six entries, and arrays indexed by reel set
	/// hold ten: 0–4 for the normal games and 5–9 for the dragon games.
	/// </summary>
	public class BlazingDragonsGIGBonus
	{
		/// <summary>
		/// One cloned frame per position (0–4), drawn over the reels; fade level 0 hides it until
		/// ShowGIG or substate 6 sets it to 1.
		/// </summary>
		private PhantomSprite[] pSprite_GIG_ReelFrame;

		/// <summary>
		/// One cloned reel background per position, drawn under the reel set that InitBonus moves
		/// to the same midpoint.
		/// </summary>
		private PhantomSprite[] pSprite_GIG_Reel;

		private PhantomSprite[] pSprite_PayTable;

		/// <summary>
		/// Per position 0–4. SetDragonReel sets an entry and Reset clears all five. A true entry
		/// sends every lookup for that position to reel set 5 + g, the dragon sprites and pay table
		/// 5 + g, so it must be set before InitBonus places anything.
		/// </summary>
		public bool[] m_DragonSymbol;

		/// <summary>
		/// Running count of FS symbols seen as the current game's reels land. It goes back to 0
		/// once it reaches three, and again when substate 1 opens the next game.
		/// </summary>
		private int m_iFSSymbolOnReels;

		/// <summary>
		/// Holds up to three FS symbol sprites. Reset creates it with three slots, and the length
		/// check in HandleGigReelLanded keeps writes inside them.
		/// </summary>
		private PhantomSprite[] _pSpriteFSBlink;

		/// <summary>
		/// FS symbols found during the current spin. Once three are counted they are copied to
		/// list_pSpriteFSBlinkDummy and this list is cleared.
		/// </summary>
		private List<HydraSymbol> list_pSpriteFSBlink;

		/// <summary>
		/// Symbols whose fade BlinkFSSymbol toggles. Substate 6 clears the list, so the blinking
		/// outlives the count that started it until the whole bonus ends.
		/// </summary>
		private List<HydraSymbol> list_pSpriteFSBlinkDummy;

		/// <summary>
		/// Next free slot in _pSpriteFSBlink. It goes back to 0 together with m_iFSSymbolOnReels.
		/// </summary>
		private int _iFSBlink;

		/// <summary>
		/// True once AddFS has shown the free-game meter during this bonus. Later awards outside
		/// free spins only restart the particle and update the text.
		/// </summary>
		private bool bFSInit;

		/// <summary>
		/// Each AddFS call adds 5, so two triggers give 10. Reset sets it to 0.
		/// </summary>
		private int iNumFreeSpins;

		/// <summary>
		/// Copied from the argument of Reset. When true, AddFS takes the retrigger path and calls
		/// _pFSRetriggerCallback instead of showing the meter.
		/// </summary>
		private bool _bDoingFreeSpins;

		/// <summary>
		/// Set by AddFS only on the retrigger path, and cleared by Reset.
		/// </summary>
		private bool _bFSReTriggered;

		/// <summary>
		/// Whether the rising FS sounds (samples 7–9) may still play in this spin. Substate 1 sets
		/// it to true, and HandleGigReelLanded turns it off for good once the count falls out of
		/// step with the reel order.
		/// </summary>
		private bool _bFSSoundPlay;

		private PhantomSprite _pParticleBG_Infotext;

		/// <summary>
		/// Called with the new free-spin total when FS symbols retrigger during free spins. Its
		/// bool result is not read.
		/// </summary>
		private Func<int, bool> _pFSRetriggerCallback;

		/// <summary>
		/// Number of dragon jackpot symbols that made a three-symbol winning line in the current
		/// dragon game. A value of 2 or more chooses the dragon jackpot text and the two-spot small
		/// dragon layout. Substate 5 and InitBonus set it back to 0.
		/// </summary>
		private int _iCountJackpotDragonForDragonGIG;

		private PhantomSprite pSprite_ProgressiveMeter;

		private PhantomSprite[] pSprite_GIG_DragonReel;

		private PhantomSprite[] pSprite_GIG_DragonReelFrame;

		private PhantomSprite[] pSprite_GIG_PaysProgWin;

		private PhantomSprite[] pSprite_GIG_TXT_JackPot;

		private PhantomSprite[] pSprite_GIG_TXT_DragonJackPot;

		private PhantomSprite[] pSprite_GIG_TXT_Dragon;

		/// <summary>
		/// Indexed [position][dragon kind]: each of the five positions has one 0.7-scale sprite for
		/// every dragon texture, so any pair of found dragons can appear above any position.
		/// </summary>
		private PhantomSprite[][] pSprite_GIG_TXT_DragonSmall;

		/// <summary>
		/// One sprite per dragon kind, used when a single dragon jackpot is shown. It is moved to
		/// the current position's first spot.
		/// </summary>
		private PhantomSprite[] pSprite_GIG_TXT_DragonGIGDragon;

		private PhantomSprite[] pSprite_GIG_TXT_PressPlays;

		private PhantomSprite[] pSprite_GIG_TXT_Static_symbols;

		private PhantomSprite[] pSprite_GIG_WinTxt;

		private PhantomSprite[] pSprite_GIGMiniMeterBottom;

		private PhantomSprite[] pSprite_GIGMiniMeterTop;

		/// <summary>
		/// Five payline sprites per position: 0–2 are the three row lines (texPayline[0]), and 3
		/// and 4 use texPayline[1] and texPayline[2].
		/// </summary>
		private PhantomSprite[][] pSprite_GIG_TXT_PayLines;

		/// <summary>
		/// Same layout as pSprite_GIG_TXT_PayLines, except that slots 3 and 4 hold texPayline[2]
		/// and texPayline[1]. ShowPayLineAfterWin chooses slot 3 or 4 from the direction of a
		/// dragon-game diagonal.
		/// </summary>
		private PhantomSprite[][] pSprite_Dragon_GIG_TXT_PayLines;

		private PhantomSprite[] pSprite_PayTable_BlackOverlay;

		private PhantomSprite[] pSprite_GIG_Paytable_WindHighlighter;

		private PhantomSprite[] pSprite_GIG_Paytable_Highlighter;

		private PhantomSprite[] pSprite_GIG_Paytable_DragonHighlighter;

		/// <summary>
		/// Per reel set 0–9. Each sprite is placed into layer 1 of the matching pay table, and
		/// EnablePayTableHelighter and DiasblePayTableHelighter swap highlight sprites into and out
		/// of its layers.
		/// </summary>
		private PhantomSprite[] pPayTableKind;

		private PhantomSprite _pSprite_FG_Meter_BGmete;

		public PhantomSprite _pTexture_Freegame_Won;

		public PhantomSprite _pSprite_FS_Won_Txt;

		/// <summary>
		/// First and second display spots for small dragons above each dragon position. InitBonus
		/// computes them and substate 4 uses them.
		/// </summary>
		private PhantomPoint[] pPointTopDragonSmallOne;

		private PhantomPoint[] pPointTopDragonSmallTwo;

		/// <summary>
		/// Sample 0 plays in substate 0 and sets the length of the first wait. Sample 1 fades in,
		/// fades out and loops around the spins, and sample 2 plays on exit. Sample 4 plays when a
		/// game opens and sample 5 is queued with the pay table exit. Sample 6 plays on each reel
		/// landing, samples 7–9 for the first to third FS symbol, and sample 10 in AddFS and on a
		/// dragon jackpot.
		/// </summary>
		private PhantomSample[] pSample_GIG;

		/// <summary>
		/// Queue of trigger symbols that have not been played yet. Substate 1 removes the front
		/// entry each time, and the bonus heads to its exit once the list is empty.
		/// </summary>
		private List<HydraSymbol> hydraSymbols_GIGsymbols;

		private List<int> list_WinningLineSymbols;

		/// <summary>
		/// Reel-set indices opened during this bonus, collected in substate 1. ResetActiveReelSets
		/// sets them active again and empties the list.
		/// </summary>
		private List<int> list_ActiveReelsGIG;

		private PhantomColor[] pColorGIGPayTable;

		private CoordLoader m_coordLoader_BD;

		private BlazingDragonsSlotGame blazingDragonsSlotGame;

		/// <summary>
		/// Indexed up to 5 + 4, so it must hold at least ten reel sets: 0–4 normal and 5–9 dragon.
		/// </summary>
		private NewGameInGame[] mGIG_Reels;

		/// <summary>
		/// Delay in ms for the pay table black overlay fade, and the offset of the pay table exit
		/// animation in substate 5.
		/// </summary>
		private float PAYTABLE_DELAY = 600f;

		/// <summary>
		/// Offset in ms from the start of substate 5 to the pay table exit sound.
		/// </summary>
		private float PAYTABLE_EXIT_DELAY = 1200f;

		private const float _FLOAT0 = 0f;

		/// <summary>
		/// Same value as the 0.65 target fade that the pay table black overlay fades to and from.
		/// </summary>
		private const float _FLOAT_HALF = 0.65f;

		private const float _FLOAT1 = 1f;

		/// <summary>
		/// Same value as the 1500 ms that substate 5 adds before the pay table fades out.
		/// </summary>
		private const float _PAY_MOVE_DURATION = 1500f;

		/// <summary>
		/// Same value as the 250 ms step between fades in BlinkPaylines and BlinkDragon.
		/// </summary>
		private const float _BLINK = 250f;

		/// <summary>
		/// The 0.1 and -0.1 y offsets that InitBonus writes as literals for the bottom and top
		/// meters.
		/// </summary>
		private const float _BOTTOM_OFFSET = 0.1f;

		private const float _TOP_OFFSET = -0.1f;

		/// <summary>
		/// The ±0.063 y offsets that InitBonus writes as literals for payline slots 2 and 0, for
		/// both normal and dragon games.
		/// </summary>
		private const float _TOP_PAYLINE_OFFSET = 0.063f;

		private const float _BOTTOM_PAYLINE_OFFSET = -0.063f;

		private const float _TOP_PAYLINE_DRAGON_OFFSET = 0.063f;

		private const float _BOTTOM_PAYLINE_DRAGON_OFFSET = -0.063f;

		private const float _MID_PAYLINE_DRAGON_OFFSET = 0f;

		private const float _PAYLINE_TIME_OFFSET = 0f;

		/// <summary>
		/// Per position: true when InitBonus found a trigger symbol on that reel. ShowGIG, HideGIG
		/// and substate 6 act only on present positions.
		/// </summary>
		private bool[] bGIG_Present;

		/// <summary>
		/// Substate 0 replaces this with a six-entry array set to false. SpinCompleteGIG sets the
		/// current position's entry when a jackpot symbol lines up three times.
		/// </summary>
		private bool[] bIsJackPot = new bool[1];

		/// <summary>
		/// Filled by InitBonus with one jackpot symbol index per normal position.
		/// </summary>
		private int[] iJackPotSymbol;

		/// <summary>
		/// Indexed by reel set 0–9. Normal sets each have their own index, and all five dragon sets
		/// share one value.
		/// </summary>
		private int[] iFSSymbol;

		/// <summary>
		/// Five dragon jackpot symbol indices, checked one by one against winning lines in a dragon
		/// game.
		/// </summary>
		private int[] iDragonJackPotSymbol;

		/// <summary>
		/// Which of the five dragon jackpot symbols lined up in the current dragon game. Substate 5
		/// clears it after the game closes.
		/// </summary>
		private bool[] bDragonJackPotPresent;

		/// <summary>
		/// Per position record. Outside free spins it stores whether the game was played, whether
		/// it was a dragon game, its midpoint and its three reel stops.
		/// </summary>
		private BlazingDragonsGIGBonusData[] pGIGBonusData;

		/// <summary>
		/// Id of the repeating timer started in substate 4 that calls RecyclePaylines.
		/// ClearActionForPayline stops it.
		/// </summary>
		private int nRecyclePaylinesTimerId;

		/// <summary>
		/// While true, substate 2 waits and does not spin.
		/// </summary>
		private bool _pausedBetweenSpin;

		/// <summary>
		/// Sum of the reel wins of every game played in this bonus. InitBonus sets it to 0.
		/// </summary>
		private long lTotalWinAmount;

		/// <summary>
		/// Current step of the UpdateBonus state machine. The values match the STATE_ constants
		/// below.
		/// </summary>
		private int iSubstate;

		private bool bCheatShowGIGs;

		private BlazingDragonsCelebrations pSlotCelebrationManager;

		/// <summary>
		/// One multiplier per position. InitBonus multiplies it by the bet to get lProgWinAmount.
		/// </summary>
		private long[] lProgMeterMultipers;

		/// <summary>
		/// Per position: whether that game paid anything. Substates 4 and 6 use it to keep the win
		/// text and bottom meter visible.
		/// </summary>
		private bool[] bReelsWon;

		private long lBetAmount;

		/// <summary>
		/// Win of the latest completed spin, set by SpinCompleteGIG and used by substates 4 and 5.
		/// </summary>
		private long lReelWinAmount;

		/// <summary>
		/// Multiplier times bet per position, in pennies, formatted into pSprite_GIG_PaysProgWin.
		/// </summary>
		private long[] lProgWinAmount;

		/// <summary>
		/// iSubstate values: 0 start, 1 open next game, 8 wait for press, 2 spin, 3 wait for stop,
		/// 4 count up, 5 close game, 6 leave, 7 done. UpdateBonus uses the numbers directly.
		/// </summary>
		private const int STATE_INITIAL = 0;

		private const int STATE_PLAY_INTRO = 1;

		private const int STATE_SPIN_REEL = 2;

		private const int STATE_WAIT_REEL_STOP = 3;

		private const int STATE_DO_COUNTUP = 4;

		private const int STATE_PLAY_OUTRO = 5;

		private const int STATE_PAY_AND_LEAVE = 6;

		private const int STATE_LIMBO = 7;

		private const int STATE_WAIT_TO_PRESS = 8;

		/// <summary>
		/// Gate for UpdateBonus: while its queued dummy actions are still running, UpdateBonus
		/// returns without doing anything, so each substate waits by queueing a dummy action here.
		/// </summary>
		private PhantomSprite pSprite_DummyTimer;

		/// <summary>
		/// One accumulator per position that counts the win text up. Update advances it every
		/// frame.
		/// </summary>
		private CreditAccumulator[] pAccum_WinTxt;

		private CreditAccumulator pAccum_FSWon;

		/// <summary>
		/// Paces the press-to-play blink in substate 8 with 300 ms dummy actions.
		/// </summary>
		private PhantomSprite pSprite_WaitTimer;

		/// <summary>
		/// Toggles the direction of the next press-to-play fade in substate 8.
		/// </summary>
		private bool bIsFadeZero;

		/// <summary>
		/// When true, substate 8 goes on without waiting for a mouse release.
		/// </summary>
		private bool _bInstaSpinsEnabled;

		/// <summary>
		/// Timer ids handed to HydraTime; InitBonus replaces each one with the result of
		/// HydraTime.InitializeTimer.
		/// </summary>
		private int _iStartFreeSpinMusicTimerID = -1;

		private int _iStartAddFSTimerID = 1;

		private int _iStartExitPayrableTimerID = 1;

		private int _iStartFSSymbolBlinkingTimerID = -1;

		private int _iClearPaylineActionID = -1;

		private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);

		/// <summary>
		/// Position 0–4 of the game now being played, or -1 before the first one opens.
		/// DrawOverlayCurrentGIG draws nothing while it is -1.
		/// </summary>
		private int _iCurrentActiveGIG = -1;

		/// <summary>
		/// Index of the winning line shown last by ShowPayLineAfterWin. Substate 1 sets it to -1 so
		/// the cycle starts again at 0.
		/// </summary>
		private int iCurrentIndex = -1;

		public NewGameInGame[] GIG_Reels
		{
			set
			{
				mGIG_Reels = value;
			}
		}

		/// <summary>
		/// Set from outside to hold substate 2 before the spin.
		/// </summary>
		public bool pausedBetweenSpin
		{
			set
			{
				_pausedBetweenSpin = value;
			}
		}

		public bool getPausedBetweenSpin
		{
			get
			{
				return _pausedBetweenSpin;
			}
		}

		/// <summary>
		/// Sum of reel wins for the whole bonus so far.
		/// </summary>
		public long TotalWinAmount
		{
			get
			{
				return lTotalWinAmount;
			}
		}

		/// <summary>
		/// Position being played, or -1 when none is.
		/// </summary>
		public int iCurrentActiveGIG
		{
			get
			{
				return _iCurrentActiveGIG;
			}
		}

		public bool CheatShowGIGs
		{
			set
			{
				bCheatShowGIGs = value;
			}
		}

		public BlazingDragonsCelebrations SlotCelebrationManager
		{
			set
			{
				pSlotCelebrationManager = value;
			}
		}

		public long[] ProgMeterMultipers
		{
			set
			{
				lProgMeterMultipers = value;
			}
		}

		/// <summary>
		/// Free spins awarded during this bonus, in steps of 5.
		/// </summary>
		public int NumFreeSpins
		{
			get
			{
				return iNumFreeSpins;
			}
		}

		public bool IsFSReTriggered
		{
			get
			{
				return _bFSReTriggered;
			}
		}

		/// <summary>
		/// Builds every sprite, accumulator and per-position array once. Later calls only move,
		/// fade and animate these objects. It reads texPayline[0..2], five entries of
		/// texDragonSmall, six of texDragon and ten each of aePayTableKind and
		/// pTexture_GIG_Static_symbols.
		/// </summary>
		public BlazingDragonsGIGBonus(AnimatingAEComposition aePayTable, AnimatingAEComposition[] aePayTableKind, AnimatingAEComposition aeGIGReel, AnimatingAEComposition aeGIGReelFrame, AnimatingAEComposition aeGIGDragonReel, AnimatingAEComposition aeGIGDragonReelFrame, PhantomTexture[] pTexture_GIG_Static_symbols, PhantomFont pMiniReelFont, PhantomFont pFont_FSTally_Red, PhantomFont pFont_FSTally_Green, float textWidthPay, PhantomTexture texJackPot, PhantomTexture texDragonJackPot, PhantomTexture[] texDragon, PhantomTexture[] texDragonSmall, PhantomTexture texPressPlay, PhantomParticleSystem particlePayTable, PhantomTexture[] texPayline, PhantomSample[] sample_GIG, AnimatingAEComposition aeComp_GIGMiniMeter, CoordLoader coordLoader_BD, PhantomMathModel mathModel, AnimatingAEComposition aeComp_FG_Meter_BGmete, PhantomTexture pTexture_Freegame_Won, PhantomParticleSystem particle_FG_Infotext, long lBetAmount, Func<int, bool> pFSRetriggerCallback, PhantomTexture pTexture_BlackOverlay, AnimatingAEComposition aeComp_ProgressiveMeter, PhantomTexture pTexture_GIG_Paytable_WindHighlighter, PhantomTexture pTexture_GIG_Paytable_Highlighter, PhantomTexture pTexture_GIG_Paytable_DragonHighlighter, BlazingDragonsSlotGame _blazingDragonsSlotGame, bool bInstaSpinsEnabled)
		{
			_CENTER = new PhantomPoint(0.5f, 0.5f);
			_pFSRetriggerCallback = pFSRetriggerCallback;
			blazingDragonsSlotGame = _blazingDragonsSlotGame;
			list_ActiveReelsGIG = new List<int>();
			pSprite_PayTable = new PhantomSprite[10];
			pSprite_PayTable_BlackOverlay = new PhantomSprite[10];
			pSprite_GIG_TXT_Static_symbols = new PhantomSprite[10];
			pSprite_GIG_Reel = new PhantomSprite[5];
			pSprite_GIG_ReelFrame = new PhantomSprite[5];
			pSprite_GIG_DragonReel = new PhantomSprite[5];
			pSprite_GIG_DragonReelFrame = new PhantomSprite[5];
			pSprite_GIG_PaysProgWin = new PhantomSprite[6];
			m_DragonSymbol = new bool[5];
			pSprite_GIG_TXT_JackPot = new PhantomSprite[6];
			pSprite_GIG_TXT_DragonJackPot = new PhantomSprite[6];
			pSprite_GIG_TXT_Dragon = new PhantomSprite[6];
			pSprite_GIG_TXT_DragonGIGDragon = new PhantomSprite[5];
			pSprite_GIG_TXT_PressPlays = new PhantomSprite[6];
			pSprite_GIG_WinTxt = new PhantomSprite[6];
			pAccum_WinTxt = new CreditAccumulator[6];
			pSprite_GIGMiniMeterBottom = new PhantomSprite[6];
			pSprite_GIGMiniMeterTop = new PhantomSprite[6];
			lProgWinAmount = new long[6];
			int iHighlighter = 0;
			PhantomSprite win = new PhantomSprite();
			pPayTableKind = new PhantomSprite[10];
			_pParticleBG_Infotext = new PhantomSprite();
			pSprite_GIG_Paytable_WindHighlighter = new PhantomSprite[6];
			pSprite_GIG_Paytable_Highlighter = new PhantomSprite[7];
			pSprite_GIG_Paytable_DragonHighlighter = new PhantomSprite[12];
			_bInstaSpinsEnabled = bInstaSpinsEnabled;
			iHighlighter = 0;
			// The highlighter counts cover the slots GetWinningLineSymbolIndex returns: 0–4 for
			// position 0, 0–5 for positions 1–4 and 0–6 for dragon games.
			while (iHighlighter < 6)
			{
				pSprite_GIG_Paytable_WindHighlighter[iHighlighter] = PhantomSpriteFactory.CreateTextureSprite(pTexture_GIG_Paytable_WindHighlighter, _CENTER, 0f);
				iHighlighter++;
			}
			iHighlighter = 0;
			while (iHighlighter < 7)
			{
				pSprite_GIG_Paytable_Highlighter[iHighlighter] = PhantomSpriteFactory.CreateTextureSprite(pTexture_GIG_Paytable_Highlighter, _CENTER, 0f);
				iHighlighter++;
			}
			iHighlighter = 0;
			while (iHighlighter < 12)
			{
				pSprite_GIG_Paytable_DragonHighlighter[iHighlighter] = PhantomSpriteFactory.CreateTextureSprite(pTexture_GIG_Paytable_DragonHighlighter, _CENTER, 0f);
				iHighlighter++;
			}
			// Layer-0 tint of each pay table: entries 0–4 go to normal tables 0–4, and entry 5 is
			// shared by all five dragon tables.
			pColorGIGPayTable = new PhantomColor[6];
			pColorGIGPayTable[0] = new PhantomColor(72f / 255f, 137f / 255f, 154f / 255f, 1f);
			pColorGIGPayTable[1] = new PhantomColor(55f / 255f, 186f / 255f, 48f / 255f, 1f);
			pColorGIGPayTable[2] = new PhantomColor(18f / 255f, 91f / 255f, 207f / 255f, 1f);
			pColorGIGPayTable[3] = new PhantomColor(197f / 255f, 15f / 255f, 15f / 255f, 1f);
			pColorGIGPayTable[4] = new PhantomColor(200f / 255f, 89f / 255f, 1f / 255f, 1f);
			pColorGIGPayTable[5] = new PhantomColor(234f / 255f, 121f / 255f, 0f, 1f);
			pSprite_GIG_TXT_PayLines = new PhantomSprite[6][];
			pSprite_Dragon_GIG_TXT_PayLines = new PhantomSprite[6][];
			pGIGBonusData = new BlazingDragonsGIGBonusData[5];
			pSprite_ProgressiveMeter = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_ProgressiveMeter, _CENTER, 1f);
			// Each position gets its own clone, so one game's animation does not drive another's.
			for (int i = 0; i < 5; i++)
			{
				pSprite_GIG_Reel[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeGIGReel.Clone(), _CENTER, 0f);
				pSprite_GIG_ReelFrame[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeGIGReelFrame.Clone(), _CENTER, 0f);
				pGIGBonusData[i] = new BlazingDragonsGIGBonusData();
			}
			pSprite_GIG_TXT_DragonSmall = new PhantomSprite[5][];
			for (int j = 0; j < 5; j++)
			{
				pSprite_GIG_DragonReel[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeGIGDragonReel.Clone(), _CENTER, 0f);
				pSprite_GIG_DragonReelFrame[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeGIGDragonReelFrame.Clone(), _CENTER, 0f);
				pSprite_GIG_TXT_DragonSmall[j] = new PhantomSprite[5];
				pSprite_GIG_TXT_DragonGIGDragon[j] = PhantomSpriteFactory.CreateTextureSprite(texDragonSmall[j], _CENTER, 0f);
				// Every dragon position gets a sprite for each of the five dragon textures,
				// because any of them may need to appear there.
				for (int k = 0; k < 5; k++)
				{
					pSprite_GIG_TXT_DragonSmall[j][k] = PhantomSpriteFactory.CreateTextureSprite(texDragonSmall[k], _CENTER, 0f);
					pSprite_GIG_TXT_DragonSmall[j][k].SetScale(0.7f);
				}
			}
			for (int l = 0; l < 10; l++)
			{
				pSprite_GIG_TXT_Static_symbols[l] = PhantomSpriteFactory.CreateTextureSprite(pTexture_GIG_Static_symbols[l], _CENTER, 0f);
				pPayTableKind[l] = new PhantomSprite();
				// Ten full-screen overlays, scaled 3 times at coordinate point 2, placed under the
				// pay tables.
				pSprite_PayTable_BlackOverlay[l] = PhantomSpriteFactory.CreateTextureSprite(pTexture_BlackOverlay, coordLoader_BD.GetMidPoint(2), 0f);
				pSprite_PayTable_BlackOverlay[l].SetScale(3f);
			}
			for (int m = 0; m < 6; m++)
			{
				pSprite_GIG_PaysProgWin[m] = PhantomSpriteFactory.CreateFontSprite(pMiniReelFont);
				pSprite_GIG_PaysProgWin[m].SetDrawWithinWidth(textWidthPay);
				pSprite_GIG_TXT_JackPot[m] = PhantomSpriteFactory.CreateTextureSprite(texJackPot, _CENTER, 0f);
				pSprite_GIG_TXT_DragonJackPot[m] = PhantomSpriteFactory.CreateTextureSprite(texDragonJackPot, _CENTER, 0f);
				pSprite_GIG_TXT_Dragon[m] = PhantomSpriteFactory.CreateTextureSprite(texDragon[m], _CENTER, 0f);
				pSprite_GIG_TXT_Dragon[m].SetScale(0.8f);
				pSprite_GIG_TXT_PressPlays[m] = PhantomSpriteFactory.CreateTextureSprite(texPressPlay, _CENTER, 0f);
				pSprite_GIGMiniMeterBottom[m] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_GIGMiniMeter.Clone(), coordLoader_BD.GetMidPoint(20), 0f);
				pSprite_GIGMiniMeterTop[m] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_GIGMiniMeter.Clone(), coordLoader_BD.GetMidPoint(20), 0f);
				pSprite_GIG_WinTxt[m] = PhantomSpriteFactory.CreateFontSprite(pMiniReelFont);
				pSprite_GIG_WinTxt[m].SetFadeLevel(0f);
				// The accumulator writes abbreviated money strings into this font sprite as it
				// counts.
				pAccum_WinTxt[m] = new CreditAccumulator(pSprite_GIG_WinTxt[m]);
				pAccum_WinTxt[m].SetUsesAbbreviatedMoneyString(true);
				pSprite_GIG_TXT_PayLines[m] = new PhantomSprite[5];
				pSprite_GIG_TXT_PayLines[m][0] = PhantomSpriteFactory.CreateTextureSprite(texPayline[0], _CENTER, 0f);
				pSprite_GIG_TXT_PayLines[m][1] = PhantomSpriteFactory.CreateTextureSprite(texPayline[0], _CENTER, 0f);
				pSprite_GIG_TXT_PayLines[m][2] = PhantomSpriteFactory.CreateTextureSprite(texPayline[0], _CENTER, 0f);
				pSprite_GIG_TXT_PayLines[m][3] = PhantomSpriteFactory.CreateTextureSprite(texPayline[1], _CENTER, 0f);
				pSprite_GIG_TXT_PayLines[m][4] = PhantomSpriteFactory.CreateTextureSprite(texPayline[2], _CENTER, 0f);
				pSprite_Dragon_GIG_TXT_PayLines[m] = new PhantomSprite[5];
				pSprite_Dragon_GIG_TXT_PayLines[m][0] = PhantomSpriteFactory.CreateTextureSprite(texPayline[0], _CENTER, 0f);
				pSprite_Dragon_GIG_TXT_PayLines[m][1] = PhantomSpriteFactory.CreateTextureSprite(texPayline[0], _CENTER, 0f);
				pSprite_Dragon_GIG_TXT_PayLines[m][2] = PhantomSpriteFactory.CreateTextureSprite(texPayline[0], _CENTER, 0f);
				pSprite_Dragon_GIG_TXT_PayLines[m][3] = PhantomSpriteFactory.CreateTextureSprite(texPayline[2], _CENTER, 0f);
				pSprite_Dragon_GIG_TXT_PayLines[m][4] = PhantomSpriteFactory.CreateTextureSprite(texPayline[1], _CENTER, 0f);
			}
			for (int n = 0; n < 10; n++)
			{
				// Dragon tables 5–9 take point 37 + n % 5, so they share the screen spot of normal
				// table n - 5; for example, n = 7 uses point 39, the same as n = 2.
				if (n >= 5)
				{
					pSprite_PayTable[n] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aePayTable.Clone(), coordLoader_BD.GetMidPoint(37 + n % 5), 0f);
					pSprite_PayTable[n].GetAEComp().SetColorForLayer(0, pColorGIGPayTable[5]);
					pPayTableKind[n].CreateFromAnimatingAEComposition(aePayTableKind[n]);
					pSprite_PayTable[n].GetAEComp().ReplaceLayerWithPhantomSprite(1, pPayTableKind[n], false);
					win.CreateFromParticleSystem(particlePayTable.Clone());
					pSprite_PayTable[n].GetAEComp().ReplaceLayerWithPhantomSprite(7, win, false);
				}
				else
				{
					pSprite_PayTable[n] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aePayTable.Clone(), coordLoader_BD.GetMidPoint(37 + n), 0f);
					pSprite_PayTable[n].GetAEComp().SetColorForLayer(0, pColorGIGPayTable[n]);
					pPayTableKind[n].CreateFromAnimatingAEComposition(aePayTableKind[n]);
					pSprite_PayTable[n].GetAEComp().ReplaceLayerWithPhantomSprite(1, pPayTableKind[n], false);
					win.CreateFromParticleSystem(particlePayTable.Clone());
					pSprite_PayTable[n].GetAEComp().ReplaceLayerWithPhantomSprite(7, win, false);
				}
			}
			pSample_GIG = sample_GIG;
			m_coordLoader_BD = coordLoader_BD;
			_pSprite_FS_Won_Txt = new PhantomSprite();
			// Empty until AddFS writes the free-spin total.
			_pSprite_FS_Won_Txt.CreateFromText(string.Empty, pFont_FSTally_Red);
			_pSprite_FS_Won_Txt.SetMidPosition(coordLoader_BD.GetMidPoint(30));
			_pSprite_FG_Meter_BGmete = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Meter_BGmete.Clone(), coordLoader_BD.GetMidPoint(25), 0f);
			_pTexture_Freegame_Won = PhantomSpriteFactory.CreateTextureSprite(pTexture_Freegame_Won, coordLoader_BD.GetMidPoint(28), 0f);
			_pParticleBG_Infotext.CreateFromParticleSystem(particle_FG_Infotext.Clone());
			_pParticleBG_Infotext.SetMidPosition(_CENTER);
			// Two bare sprites used only as timers through their action queues.
			pSprite_DummyTimer = new PhantomSprite();
			pSprite_WaitTimer = new PhantomSprite();
		}

		/// <summary>
		/// Called when the current game's spin completes. It gets the reel win from the active reel
		/// set, adds an FS bonus line when enough FS symbols landed, and sets iSubstate to 4 (count
		/// up) or 5 (close). It also marks jackpots by checking for three jackpot symbols on one
		/// winning line.
		/// </summary>
		public void SpinCompleteGIG()
		{
			long lJackpotWinAmount = 0L;
			int reel = _iCurrentActiveGIG;
			bool bBonusLineAdded = false;
			if (m_DragonSymbol[_iCurrentActiveGIG])
			{
				// The reel set that spun is 5 + position for a dragon game, so both the win and
				// the FS line come from that set.
				lReelWinAmount = mGIG_Reels[5 + _iCurrentActiveGIG].CalculateAndGetWinnings();
			}
			else
			{
				lReelWinAmount = mGIG_Reels[_iCurrentActiveGIG].CalculateAndGetWinnings();
			}
			if (m_DragonSymbol[_iCurrentActiveGIG])
			{
				reel = 5 + _iCurrentActiveGIG;
			}
			// Adds a bonus winning line to the set when three or more FS symbols are visible, and
			// reports whether it did.
			bBonusLineAdded = SetWinningLinesForBonusGIG(mGIG_Reels[reel].ReelSetForGameInGame, iFSSymbol[reel]);
			// A paying spin is recorded and counted. A spin that pays 0 but has an FS line still
			// goes to count-up so the line is shown. Otherwise the game closes straight away.
			if (lReelWinAmount > 0)
			{
				bReelsWon[_iCurrentActiveGIG] = true;
				lTotalWinAmount += lReelWinAmount;
				iSubstate = 4;
			}
			else if (lReelWinAmount == 0 && bBonusLineAdded)
			{
				iSubstate = 4;
			}
			else
			{
				iSubstate = 5;
			}
			// In a dragon game each of the five dragon jackpot symbols is checked on its own;
			// every match sets its flag and raises the dragon jackpot count, so two matches give a
			// count of 2.
			if (m_DragonSymbol[_iCurrentActiveGIG])
			{
				for (int i = 0; i < iJackPotSymbol.Length; i++)
				{
					if (IsSymbolOnOnePayLine(iDragonJackPotSymbol[i]))
					{
						lTotalWinAmount += lJackpotWinAmount;
						bIsJackPot[_iCurrentActiveGIG] = true;
						bDragonJackPotPresent[i] = true;
						_iCountJackpotDragonForDragonGIG++;
					}
				}
			}
			else if (IsSymbolOnOnePayLine(iJackPotSymbol[_iCurrentActiveGIG]))
			{
				bIsJackPot[_iCurrentActiveGIG] = true;
				lTotalWinAmount += lJackpotWinAmount;
			}
		}

		/// <summary>
		/// Shows the next winning line of the active game each time a line is broadcast. The shown
		/// index cycles 0, 1, … up to total - 1 and then wraps to 0; for example, with 3 lines it
		/// shows 0, 1, 2, 0. The incoming iCurrentShowingIndex is replaced by this internal
		/// counter.
		/// </summary>
		private void ShowPayLineAfterWin(int iTotalWiningLines, int iCurrentShowingIndex)
		{
			iCurrentIndex++;
			iCurrentIndex = ((iCurrentIndex >= iTotalWiningLines) ? (iCurrentIndex = 0) : iCurrentIndex);
			iCurrentShowingIndex = iCurrentIndex;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int reel = _iCurrentActiveGIG;
			int iPaylineIndex = -1;
			if (m_DragonSymbol[_iCurrentActiveGIG])
			{
				reel = (m_DragonSymbol[_iCurrentActiveGIG] ? (5 + _iCurrentActiveGIG) : _iCurrentActiveGIG);
			}
			List<WinningLineInfo> currentWinningLines = mGIG_Reels[reel].GetCurrentWinningLines();
			List<SlotSymbolPosition>[] winningSymbolPositions = new List<SlotSymbolPosition>[currentWinningLines.Count];
			for (int i = 0; i < currentWinningLines.Count; i++)
			{
				winningSymbolPositions[i] = currentWinningLines[i].GetSlotSymbolPositionsForWinningSymbols();
			}
			// Skips lines with payline index -1, which are lines such as the FS bonus line, and
			// indexes that fall outside the list.
			if (iCurrentShowingIndex > -1 && winningSymbolPositions.Length > iCurrentShowingIndex && currentWinningLines[iCurrentShowingIndex].paylineIndex != -1)
			{
				iPaylineIndex = winningSymbolPositions[iCurrentShowingIndex][0].row - 1;
				if (m_DragonSymbol[_iCurrentActiveGIG])
				{
					// In dragon games the second symbol gives the direction: the same row keeps
					// the row line, going from a lower to a higher row adds 4, and going the other
					// way adds 1. For example, rows 1 then 2 give 0 + 4 = 4, and rows 3 then 2
					// give 2 + 1 = 3.
					iPaylineIndex += ((winningSymbolPositions[iCurrentShowingIndex][0].row == winningSymbolPositions[iCurrentShowingIndex][1].row) ? 0 : ((winningSymbolPositions[iCurrentShowingIndex][0].row < winningSymbolPositions[iCurrentShowingIndex][1].row) ? 4 : 1));
					BlinkPaylineAfterWin(pSprite_Dragon_GIG_TXT_PayLines[_iCurrentActiveGIG][iPaylineIndex], fTime, reel, iCurrentShowingIndex, pSprite_GIG_Paytable_DragonHighlighter, iTotalWiningLines);
				}
				else
				{
					BlinkPaylineAfterWin(pSprite_GIG_TXT_PayLines[reel][iPaylineIndex], fTime, reel, iCurrentShowingIndex, GetCurrentPayTableHighliter(), iTotalWiningLines);
				}
			}
		}

		/// <summary>
		/// Position 0 uses the five-slot wind highlighter set and positions 1–4 share the six-slot
		/// set; dragon games use the dragon set and do not come through here.
		/// </summary>
		private PhantomSprite[] GetCurrentPayTableHighliter()
		{
			switch (_iCurrentActiveGIG)
			{
			case 0:
				return pSprite_GIG_Paytable_WindHighlighter;
			case 1:
			case 2:
			case 3:
			case 4:
				return pSprite_GIG_Paytable_Highlighter;
			default:
				return null;
			}
		}

		/// <summary>
		/// True when any current winning line of the active reel set holds exactly three of the
		/// given symbol. A line with two of them does not count, and neither does one with four.
		/// </summary>
		private bool IsSymbolOnOnePayLine(int iJackpotSymbolId)
		{
			bool result = false;
			int iSymbolCount = 0;
			int reel = _iCurrentActiveGIG;
			if (m_DragonSymbol[_iCurrentActiveGIG])
			{
				reel = (m_DragonSymbol[_iCurrentActiveGIG] ? (5 + _iCurrentActiveGIG) : _iCurrentActiveGIG);
			}
			List<WinningLineInfo> currentWinningLines = mGIG_Reels[reel].GetCurrentWinningLines();
			for (int i = 0; i < currentWinningLines.Count; i++)
			{
				iSymbolCount = 0;
				PhantomArrayList<HydraSymbol> symbolsInPayline = currentWinningLines[i].GetSymbolsInPayline();
				for (int j = 0; j < symbolsInPayline.Count; j++)
				{
					if (symbolsInPayline[j].GetIndex() == iJackpotSymbolId)
					{
						iSymbolCount++;
					}
				}
				if (iSymbolCount == 3)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Called as each reel of the active game lands. It counts FS symbols in rows 1–3, plays
		/// rising FS sounds while they keep step with the reels, and once three have landed
		/// schedules AddFS and the FS symbol blink. It always plays the landing sound and returns a
		/// 1000 ms delay.
		/// </summary>
		public float HandleGigReelLanded(HydraSlotReel hSlotReel)
		{
			int slotReelID = hSlotReel.GetSlotReelID();
			int index = -1;
			index = (m_DragonSymbol[_iCurrentActiveGIG] ? (5 + _iCurrentActiveGIG) : _iCurrentActiveGIG);
			for (int i = 1; i <= 3; i++)
			{
				if (hSlotReel.GetSymbolImageIndex(i) == iFSSymbol[index])
				{
					m_iFSSymbolOnReels++;
					// _pSpriteFSBlink has three slots, created in Reset, so sightings beyond
					// three before the counter resets are not stored.
					if (_iFSBlink < _pSpriteFSBlink.Length)
					{
						_pSpriteFSBlink[_iFSBlink++] = hSlotReel.GetReelSymbol(i).pSprite_Controller;
					}
					HydraSymbol reelSymbol = hSlotReel.GetReelSymbol(i);
					list_pSpriteFSBlink.Add(reelSymbol);
					// The sounds carry on only while the count equals reel id + 1, meaning each
					// reel so far added exactly one FS symbol. For example, one FS symbol on reels
					// 0 and 1 gives counts 1 and 2 and plays samples 7 and 8, while a second FS
					// symbol on reel 0 gives count 2 ≠ 1 and turns the sounds off.
					if (m_iFSSymbolOnReels != slotReelID + 1)
					{
						_bFSSoundPlay = false;
					}
					if (_bFSSoundPlay)
					{
						switch (m_iFSSymbolOnReels)
						{
						case 1:
							pSample_GIG[7].Play();
							break;
						case 2:
							pSample_GIG[8].Play();
							break;
						case 3:
							pSample_GIG[9].Play();
							break;
						}
					}
					else
					{
						_bFSSoundPlay = false;
					}
				}
			}
			// At three FS symbols, the sprites found so far move to the blink list, AddFS runs
			// after 1500 ms, BlinkFSSymbol repeats every 1000 ms, and the count starts again for
			// any further symbols.
			if (m_iFSSymbolOnReels >= 3)
			{
				for (int j = 0; j < list_pSpriteFSBlink.Count; j++)
				{
					list_pSpriteFSBlinkDummy.Add(list_pSpriteFSBlink[j]);
				}
				HydraTime.StartTimer(1500f, false, _iStartAddFSTimerID, AddFS);
				HydraTime.StartTimer(1000f, true, _iStartFSSymbolBlinkingTimerID, BlinkFSSymbol);
				m_iFSSymbolOnReels = 0;
				_iFSBlink = 0;
				list_pSpriteFSBlink.Clear();
			}
			pSample_GIG[6].Play();
			return 1000f;
		}

		/// <summary>
		/// Timer callback: flips each stored FS symbol between fully hidden and fully shown, so
		/// with a 1000 ms repeat they blink once a second.
		/// </summary>
		private void BlinkFSSymbol()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0; i < list_pSpriteFSBlinkDummy.Count; i++)
			{
				float fadeLevel = list_pSpriteFSBlinkDummy[i].pSprite_Controller.GetFadeLevel();
				if (fadeLevel == 0f)
				{
					list_pSpriteFSBlinkDummy[i].pSprite_Controller.QueueFadeFromCurrent(fTime, 1f, 0f);
				}
				else
				{
					list_pSpriteFSBlinkDummy[i].pSprite_Controller.QueueFadeFromCurrent(fTime, 0f, 0f);
				}
			}
		}

		/// <summary>
		/// Awards 5 free spins for each call. Outside free spins, the first call shows the meter,
		/// particle and "won" texture, and later calls only replay the particle and update the
		/// total. During free spins it marks a retrigger and passes the new total to the callback.
		/// </summary>
		private void AddFS()
		{
			pSample_GIG[10].Play();
			if (!_bDoingFreeSpins)
			{
				if (!bFSInit)
				{
					_pSprite_FG_Meter_BGmete.SetFadeLevel(1f);
					_pSprite_FG_Meter_BGmete.StartAnimation();
					_pParticleBG_Infotext.SetFadeLevel(1f);
					_pParticleBG_Infotext.StartAnimation();
					_pTexture_Freegame_Won.SetFadeLevel(1f);
					bFSInit = true;
					iNumFreeSpins += 5;
					_pSprite_FS_Won_Txt.SetText(iNumFreeSpins.ToString());
					_pSprite_FS_Won_Txt.SetFadeLevel(1f);
				}
				else
				{
					_pParticleBG_Infotext.StartAnimation();
					iNumFreeSpins += 5;
					_pSprite_FS_Won_Txt.SetText(iNumFreeSpins.ToString());
					_pSprite_FS_Won_Txt.SetFadeLevel(1f);
				}
			}
			else if (_bDoingFreeSpins)
			{
				_bFSReTriggered = true;
				_pParticleBG_Infotext.StartAnimation();
				iNumFreeSpins += 5;
				_pFSRetriggerCallback(iNumFreeSpins);
			}
		}

		/// <summary>
		/// Draws in layer order: all reel backgrounds, all reel sets and frames, then texts and
		/// meters, then the black overlay, pay tables and free-game meter. The current game is
		/// drawn again above the overlay so it stays visible. Each sprite is updated just before it
		/// is drawn.
		/// </summary>
		public void Draw()
		{
			DrawSprites(pSprite_GIG_DragonReel);
			DrawSprites(pSprite_GIG_Reel);
			for (int i = 0; i < mGIG_Reels.Length; i++)
			{
				mGIG_Reels[i].RenderReelSetOwnedByGameInGame();
			}
			DrawSprites(pSprite_GIG_DragonReelFrame);
			DrawSprites(pSprite_GIG_ReelFrame);
			DrawSprites(pSprite_GIG_TXT_Static_symbols);
			DrawSprites(pSprite_GIGMiniMeterBottom);
			DrawSprites(pSprite_GIG_TXT_PressPlays);
			for (int j = 0; j < 6; j++)
			{
				DrawSprites(pSprite_GIG_TXT_PayLines[j]);
				DrawSprites(pSprite_Dragon_GIG_TXT_PayLines[j]);
			}
			DrawSprites(pSprite_GIG_WinTxt);
			DrawSprites(pSprite_PayTable_BlackOverlay);
			DrawSprite(pSprite_ProgressiveMeter);
			blazingDragonsSlotGame.RenderInfoTexts();
			DrawSprites(pSprite_PayTable);
			DrawSprite(_pSprite_FG_Meter_BGmete);
			DrawSprite(_pTexture_Freegame_Won);
			DrawSprite(_pParticleBG_Infotext);
			DrawSprite(_pSprite_FS_Won_Txt);
			DrawSprites(pSprite_GIG_Paytable_WindHighlighter);
			DrawSprites(pSprite_GIG_Paytable_Highlighter);
			DrawSprites(pSprite_GIG_Paytable_DragonHighlighter);
			DrawOverlayCurrentGIG();
			DrawSprites(pSprite_GIGMiniMeterTop);
			DrawSprites(pSprite_GIG_TXT_JackPot);
			DrawSprites(pSprite_GIG_TXT_DragonJackPot);
			DrawSprites(pSprite_GIG_TXT_Dragon);
			DrawSprites(pSprite_GIG_TXT_DragonGIGDragon);
			for (int k = 0; k < 5; k++)
			{
				DrawSprites(pSprite_GIG_TXT_DragonSmall[k]);
			}
		}

		/// <summary>
		/// Draws the current position's background, reel set, frame and labels a second time so
		/// they appear above the pay table overlay. It chooses dragon or normal assets the same way
		/// UpdateBonus does.
		/// </summary>
		private void DrawOverlayCurrentGIG()
		{
			if (_iCurrentActiveGIG <= -1)
			{
				return;
			}
			DrawSprite(pSprite_GIG_DragonReel[_iCurrentActiveGIG]);
			DrawSprite(pSprite_GIG_Reel[_iCurrentActiveGIG]);
			if (m_DragonSymbol[_iCurrentActiveGIG])
			{
				mGIG_Reels[5 + _iCurrentActiveGIG].RenderReelSetOwnedByGameInGame();
			}
			else
			{
				mGIG_Reels[_iCurrentActiveGIG].RenderReelSetOwnedByGameInGame();
			}
			DrawSprite(pSprite_GIG_DragonReelFrame[_iCurrentActiveGIG]);
			DrawSprite(pSprite_GIG_ReelFrame[_iCurrentActiveGIG]);
			if (m_DragonSymbol[_iCurrentActiveGIG])
			{
				DrawSprite(pSprite_GIG_TXT_Static_symbols[5 + _iCurrentActiveGIG]);
			}
			else
			{
				DrawSprite(pSprite_GIG_TXT_Static_symbols[_iCurrentActiveGIG]);
			}
			DrawSprite(pSprite_GIGMiniMeterBottom[_iCurrentActiveGIG]);
			DrawSprite(pSprite_GIG_TXT_PressPlays[_iCurrentActiveGIG]);
			DrawSprites(pSprite_GIG_TXT_PayLines[_iCurrentActiveGIG]);
			DrawSprites(pSprite_Dragon_GIG_TXT_PayLines[_iCurrentActiveGIG]);
			DrawSprite(pSprite_GIG_WinTxt[_iCurrentActiveGIG]);
			DrawSprite(pSprite_GIGMiniMeterTop[_iCurrentActiveGIG]);
			DrawSprite(pSprite_GIG_TXT_JackPot[_iCurrentActiveGIG]);
			DrawSprite(pSprite_GIG_TXT_Dragon[_iCurrentActiveGIG]);
		}

		/// <summary>
		/// Advances both timer sprites and every win counter; the counters use the bet from the
		/// last InitBonus.
		/// </summary>
		public void Update()
		{
			pSprite_DummyTimer.Update();
			pSprite_WaitTimer.Update();
			for (int i = 0; i < pAccum_WinTxt.Length; i++)
			{
				pAccum_WinTxt[i].Update(SlotMachineDenominations.PENNY, false, lBetAmount);
			}
		}

		/// <summary>
		/// Prepares a bonus from the trigger symbols. For each symbol it places the normal or
		/// dragon sprites, reel set, meters and payline sprites at that symbol's midpoint, computes
		/// the position's progressive win, and then fills the jackpot and FS symbol tables that the
		/// later spin and landing handlers read. The list is kept by reference and emptied as games
		/// are played.
		/// </summary>
		public void InitBonus(List<HydraSymbol> hydraSymbols, long betAmount, bool bDoingFreeSpin)
		{
			lBetAmount = betAmount;
			iSubstate = 0;
			_iCurrentActiveGIG = -1;
			lTotalWinAmount = 0L;
			bGIG_Present = new bool[6];
			bReelsWon = new bool[6];
			hydraSymbols_GIGsymbols = hydraSymbols;
			for (int i = 0; i < 6; i++)
			{
				bGIG_Present[i] = false;
			}
			// Per-position bonus records are cleared only outside free spins, so records from the
			// base game stay in place during free spins.
			if (!bDoingFreeSpin)
			{
				for (int j = 0; j < 5; j++)
				{
					pGIGBonusData[j].SetIsActive(false);
					pGIGBonusData[j].SetIsDragon(false);
				}
			}
			pPointTopDragonSmallOne = new PhantomPoint[5];
			pPointTopDragonSmallTwo = new PhantomPoint[5];
			for (int k = 0; k < 5; k++)
			{
				pPointTopDragonSmallOne[k] = new PhantomPoint();
				pPointTopDragonSmallTwo[k] = new PhantomPoint();
			}
			for (int l = 0; l < hydraSymbols_GIGsymbols.Count; l++)
			{
				int reel = hydraSymbols_GIGsymbols[l].SymbolPosition.reel;
				PhantomPoint midPosition = hydraSymbols_GIGsymbols[l].GetMidPosition();
				// The position's m_DragonSymbol entry, set earlier by SetDragonReel, decides
				// whether the dragon or the normal assets are moved here.
				if (m_DragonSymbol[reel])
				{
					pSprite_GIG_DragonReel[reel].SetMidPosition(midPosition);
					pSprite_GIG_DragonReelFrame[reel].SetMidPosition(midPosition);
					bGIG_Present[reel] = true;
					pSprite_PayTable[5 + reel].SetMidPosition(m_coordLoader_BD.GetMidPoint(37 + reel));
					pSprite_GIG_TXT_Static_symbols[5 + reel].SetMidPosition(midPosition);
					mGIG_Reels[5 + reel].RepositionWithCenter(midPosition);
					if (!bDoingFreeSpin)
					{
						pGIGBonusData[reel].SetIsDragon(true);
					}
					PhantomPoint phantomPoint = midPosition.Clone();
					// Dragon payline slot 2 sits 0.063 below the midpoint, slot 0 sits 0.063 above
					// it, and the row-1 and diagonal slots sit on the midpoint. Normal paylines
					// use the same layout further down.
					phantomPoint.y += 0.063f;
					PhantomPoint phantomPoint2 = midPosition.Clone();
					phantomPoint2.y += -0.063f;
					PhantomPoint p = midPosition.Clone();
					pSprite_Dragon_GIG_TXT_PayLines[reel][2].SetMidPosition(phantomPoint);
					pSprite_Dragon_GIG_TXT_PayLines[reel][1].SetMidPosition(p);
					pSprite_Dragon_GIG_TXT_PayLines[reel][0].SetMidPosition(phantomPoint2);
					pSprite_Dragon_GIG_TXT_PayLines[reel][3].SetMidPosition(p);
					pSprite_Dragon_GIG_TXT_PayLines[reel][4].SetMidPosition(p);
					// Small dragon spots: the first is 0.043 left of and 0.1 above the midpoint,
					// and the second is 0.025 to the right of the first.
					pPointTopDragonSmallOne[reel] = midPosition.Clone();
					pPointTopDragonSmallOne[reel].y -= 0.1f;
					pPointTopDragonSmallOne[reel].x -= 0.043f;
					pPointTopDragonSmallTwo[reel] = pPointTopDragonSmallOne[reel].Clone();
					pPointTopDragonSmallTwo[reel].x += 0.025f;
				}
				else
				{
					pSprite_GIG_Reel[reel].SetMidPosition(midPosition);
					pSprite_GIG_ReelFrame[reel].SetMidPosition(midPosition);
					pSprite_GIG_TXT_Static_symbols[reel].SetMidPosition(midPosition);
					mGIG_Reels[reel].RepositionWithCenter(midPosition);
					bGIG_Present[reel] = true;
				}
				if (!bDoingFreeSpin)
				{
					pGIGBonusData[reel].SetSetMidPosition(midPosition);
				}
				// The bottom meter, press-play prompt and win text sit 0.1 below the midpoint, and
				// the top meter sits 0.1 above it, with the jackpot labels nudged right by 0.013
				// and 0.024.
				PhantomPoint phantomPoint3 = midPosition.Clone();
				phantomPoint3.y += 0.1f;
				pSprite_GIGMiniMeterBottom[reel].SetMidPosition(phantomPoint3);
				pSprite_GIG_TXT_PressPlays[reel].SetMidPosition(phantomPoint3);
				pSprite_GIG_WinTxt[reel].SetMidPosition(phantomPoint3);
				PhantomPoint phantomPoint4 = midPosition.Clone();
				phantomPoint4.y += -0.1f;
				pSprite_GIGMiniMeterTop[reel].SetMidPosition(phantomPoint4);
				PhantomPoint phantomPoint5 = phantomPoint4.Clone();
				phantomPoint5.x += 0.013f;
				pSprite_GIG_TXT_JackPot[reel].SetMidPosition(phantomPoint5);
				PhantomPoint phantomPoint6 = phantomPoint4.Clone();
				phantomPoint6.x += 0.024f;
				pSprite_GIG_TXT_DragonJackPot[reel].SetMidPosition(phantomPoint6);
				PhantomPoint phantomPoint7 = midPosition.Clone();
				phantomPoint7.y += -0.1f;
				phantomPoint7.x -= 0.043f;
				pSprite_GIG_TXT_Dragon[reel].SetMidPosition(phantomPoint7);
				PhantomPoint phantomPoint8 = midPosition.Clone();
				phantomPoint8.y += 0.063f;
				PhantomPoint phantomPoint9 = midPosition.Clone();
				phantomPoint9.y += -0.063f;
				pSprite_GIG_TXT_PayLines[reel][2].SetMidPosition(phantomPoint8);
				pSprite_GIG_TXT_PayLines[reel][1].SetMidPosition(midPosition);
				pSprite_GIG_TXT_PayLines[reel][0].SetMidPosition(phantomPoint9);
				pSprite_GIG_TXT_PayLines[reel][3].SetMidPosition(midPosition);
				pSprite_GIG_TXT_PayLines[reel][4].SetMidPosition(midPosition);
				// These timer ids are set again for every trigger symbol in the loop, not once per
				// bonus.
				_iStartFreeSpinMusicTimerID = HydraTime.InitializeTimer(_iStartFreeSpinMusicTimerID);
				_iStartAddFSTimerID = HydraTime.InitializeTimer(_iStartAddFSTimerID);
				_iStartExitPayrableTimerID = HydraTime.InitializeTimer(_iStartExitPayrableTimerID);
				_iStartFSSymbolBlinkingTimerID = HydraTime.InitializeTimer(_iStartFSSymbolBlinkingTimerID);
				_iClearPaylineActionID = HydraTime.InitializeTimer(_iClearPaylineActionID);
				// Multiplier times bet in pennies; for example, a multiplier of 50 and a bet of
				// 100 give 5000. A bet of 100 or more changes a formatting flag.
				lProgWinAmount[reel] = lProgMeterMultipers[reel] * lBetAmount;
				pSprite_GIG_PaysProgWin[reel].SetText(HydraUtil.GetFormattedNumberStringFromPennies(lProgWinAmount[reel], true, lBetAmount >= 100, false, 1, true));
			}
			for (int m = 0; m < pAccum_WinTxt.Length; m++)
			{
				pAccum_WinTxt[m].Reset();
			}
			// Every reel of every reel set is put back to position 20 before any game is shown.
			ResetGIGReelStops();
			if (bCheatShowGIGs)
			{
				ShowGIGCheat();
			}
			// Jackpot symbol index per normal position 0–4, which SpinCompleteGIG checks on
			// winning lines.
			iJackPotSymbol = new int[5];
			iJackPotSymbol[0] = 16;
			iJackPotSymbol[1] = 21;
			iJackPotSymbol[2] = 27;
			iJackPotSymbol[3] = 33;
			iJackPotSymbol[4] = 39;
			iDragonJackPotSymbol = new int[5];
			iDragonJackPotSymbol[0] = 45;
			iDragonJackPotSymbol[1] = 46;
			iDragonJackPotSymbol[2] = 47;
			iDragonJackPotSymbol[3] = 48;
			iDragonJackPotSymbol[4] = 49;
			_iCountJackpotDragonForDragonGIG = 0;
			bDragonJackPotPresent = new bool[5];
			for (int n = 0; n < bDragonJackPotPresent.Length; n++)
			{
				bDragonJackPotPresent[n] = false;
			}
			// FS symbol per reel set: 0–4 each have their own index, and dragon sets 5–9 all share
			// the same one.
			iFSSymbol = new int[10];
			iFSSymbol[0] = 19;
			iFSSymbol[1] = 25;
			iFSSymbol[2] = 31;
			iFSSymbol[3] = 37;
			iFSSymbol[4] = 43;
			iFSSymbol[5] = 50;
			iFSSymbol[6] = 50;
			iFSSymbol[7] = 50;
			iFSSymbol[8] = 50;
			iFSSymbol[9] = 50;
			pSlotCelebrationManager.GetCountupDurationPublic(lBetAmount, lReelWinAmount);
		}

		/// <summary>
		/// True when any trigger symbol still queued has index 14.
		/// </summary>
		private bool IsDragonsFeatureSymbol()
		{
			foreach (HydraSymbol hydraSymbols_GIGsymbol in hydraSymbols_GIGsymbols)
			{
				if (hydraSymbols_GIGsymbol.GetIndex() == 14)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Per-frame state machine for the bonus. It does nothing until pSprite_DummyTimer has
		/// finished its queued actions; each case then does its work, queues the next wait on that
		/// timer and sets the next substate. SpinCompleteGIG also writes iSubstate from outside.
		/// </summary>
		public void UpdateBonus(bool bDoingFreeSpin)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int reel = -1;
			if (!pSprite_DummyTimer.ActionsComplete())
			{
				return;
			}
			switch (iSubstate)
			{
			case 0:
			{
				// Every reel set broadcasts its winning lines so that HandleShowWinningLineGIG
				// receives them during this bonus.
				for (int k = 0; k < mGIG_Reels.Length; k++)
				{
					mGIG_Reels[k].bBroadcastWinningLines = true;
				}
				pSample_GIG[0].Play();
				// The first wait lasts as long as the opening sample.
				fTime += pSample_GIG[0].GetSampleLength();
				pSprite_DummyTimer.QueueDummyAction(fTime);
				bIsJackPot = new bool[6];
				for (int l = 0; l < 6; l++)
				{
					bIsJackPot[l] = false;
				}
				iSubstate = 1;
				break;
			}
			// Opens the next queued game: it resets the FS tracking, removes the front trigger
			// symbol, makes its reel the current position, fades in its static symbols and pay
			// table, starts the meters and prompt, and blinks the paylines before waiting for a
			// press.
			case 1:
			{
				m_iFSSymbolOnReels = 0;
				list_pSpriteFSBlink.Clear();
				_iFSBlink = 0;
				_bFSSoundPlay = true;
				iCurrentIndex = -1;
				if (!pSample_GIG[1].IsPlaying())
				{
					pSample_GIG[1].SetFadeIn();
				}
				// Removing the symbol here is what makes substate 5 choose between another game
				// and the exit.
				HydraSymbol hydraSymbol = hydraSymbols_GIGsymbols[0];
				hydraSymbols_GIGsymbols.RemoveAt(0);
				_iCurrentActiveGIG = hydraSymbol.SymbolPosition.reel;
				if (m_DragonSymbol[_iCurrentActiveGIG])
				{
					pSprite_GIG_TXT_Static_symbols[5 + _iCurrentActiveGIG].QueueFade(fTime, 0f, 1f, 200f);
					pSprite_GIG_TXT_Static_symbols[5 + _iCurrentActiveGIG].StartAnimation();
					list_ActiveReelsGIG.Add(5 + _iCurrentActiveGIG);
				}
				else
				{
					pSprite_GIG_TXT_Static_symbols[_iCurrentActiveGIG].QueueFade(fTime, 0f, 1f, 200f);
					pSprite_GIG_TXT_Static_symbols[_iCurrentActiveGIG].StartAnimation();
					list_ActiveReelsGIG.Add(_iCurrentActiveGIG);
				}
				pSample_GIG[4].Play();
				if (m_DragonSymbol[_iCurrentActiveGIG])
				{
					// The overlay waits 600 ms and then fades from 0 to 0.65 over 600 ms. Dragon
					// games share overlay 5.
					pSprite_PayTable_BlackOverlay[5].QueueFade(PhantomUtil.PhantomGetTimeMS() + PAYTABLE_DELAY, 0f, 0.65f, PAYTABLE_DELAY);
					pSprite_PayTable[5 + _iCurrentActiveGIG].SetFadeLevel(1f);
					// A pay table reversed by an earlier closing is turned back to forward play,
					// and its layers 6 and 7, which the closing disabled, are turned on again.
					if (pSprite_PayTable[5 + _iCurrentActiveGIG].IsAnimationPlaybackFlipped())
					{
						pSprite_PayTable[5 + _iCurrentActiveGIG].FlipAnimationPlayback();
						pSprite_PayTable[5 + _iCurrentActiveGIG].GetAEComp().SetLayerDisabled(7, false);
						pSprite_PayTable[5 + _iCurrentActiveGIG].GetAEComp().SetLayerDisabled(6, false);
					}
					pSprite_PayTable[5 + _iCurrentActiveGIG].QueueStartAnimation(fTime);
				}
				else
				{
					pSprite_PayTable_BlackOverlay[_iCurrentActiveGIG].QueueFade(PhantomUtil.PhantomGetTimeMS() + PAYTABLE_DELAY, 0f, 0.65f, PAYTABLE_DELAY);
					pSprite_PayTable[_iCurrentActiveGIG].SetFadeLevel(1f);
					if (pSprite_PayTable[_iCurrentActiveGIG].IsAnimationPlaybackFlipped())
					{
						pSprite_PayTable[_iCurrentActiveGIG].FlipAnimationPlayback();
						pSprite_PayTable[_iCurrentActiveGIG].GetAEComp().SetLayerDisabled(7, false);
						pSprite_PayTable[_iCurrentActiveGIG].GetAEComp().SetLayerDisabled(6, false);
					}
					pSprite_PayTable[_iCurrentActiveGIG].QueueStartAnimation(fTime);
				}
				pSprite_GIGMiniMeterBottom[_iCurrentActiveGIG].SetFadeLevel(1f);
				pSprite_GIGMiniMeterBottom[_iCurrentActiveGIG].QueueStartAnimation(fTime);
				pSprite_GIG_TXT_PressPlays[_iCurrentActiveGIG].SetFadeLevel(1f);
				pSprite_GIG_TXT_PressPlays[_iCurrentActiveGIG].QueueStartAnimation(fTime);
				// _iCurrentActiveGIG is a position 0–4 here, so for i 0–2 the first branch always
				// runs and starts the normal row lines. The dragon branch is reached only for i 3
				// and 4, and starts the two dragon diagonal sprites only in a dragon game.
				for (int i = 0; i < 5; i++)
				{
					if (_iCurrentActiveGIG < 5 && i < 3)
					{
						pSprite_GIG_TXT_PayLines[_iCurrentActiveGIG][i].SetFadeLevel(1f);
						pSprite_GIG_TXT_PayLines[_iCurrentActiveGIG][i].QueueStartAnimation(fTime);
					}
					else if (m_DragonSymbol[_iCurrentActiveGIG])
					{
						pSprite_Dragon_GIG_TXT_PayLines[_iCurrentActiveGIG][i].SetFadeLevel(1f);
						pSprite_Dragon_GIG_TXT_PayLines[_iCurrentActiveGIG][i].QueueStartAnimation(fTime);
					}
				}
				// Queues a 1000 ms on/off blink of the payline sprites; BlinkSprites limits normal
				// games to the three row lines.
				if (m_DragonSymbol[_iCurrentActiveGIG])
				{
					fTime += BlinkPaylines(null, pSprite_Dragon_GIG_TXT_PayLines[_iCurrentActiveGIG], _iCurrentActiveGIG, fTime);
				}
				else
				{
					fTime += BlinkPaylines(null, pSprite_GIG_TXT_PayLines[_iCurrentActiveGIG], _iCurrentActiveGIG, fTime);
				}
				// Any normal payline sprite at full fade right now is set back to 0 at once.
				for (int j = 0; j < pSprite_GIG_TXT_PayLines[_iCurrentActiveGIG].Length; j++)
				{
					if (pSprite_GIG_TXT_PayLines[_iCurrentActiveGIG][j].GetFadeLevel() == 1f)
					{
						pSprite_GIG_TXT_PayLines[_iCurrentActiveGIG][j].SetFadeLevel(0f);
					}
				}
				// Waits the length of the pay table's opening animation before moving on to the
				// press-to-play wait.
				pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), pSprite_PayTable[_iCurrentActiveGIG].GetAEComp().GetAnimationDuration(-1, -1, -1f));
				iSubstate = 8;
				break;
			}
			// Blinks the press-play prompt every 300 ms until the mouse button is released or
			// insta spins are enabled. It then hides the paylines, prompt, meter and static
			// symbols, and shows the reel set for the spin.
			case 8:
				if (pSprite_WaitTimer.ActionsComplete())
				{
					if (bIsFadeZero)
					{
						pSprite_GIG_TXT_PressPlays[_iCurrentActiveGIG].QueueFadeFromCurrent(fTime, 0f, 300f);
						bIsFadeZero = false;
					}
					else
					{
						pSprite_GIG_TXT_PressPlays[_iCurrentActiveGIG].QueueFadeFromCurrent(fTime, 1f, 300f);
						bIsFadeZero = true;
					}
					pSprite_WaitTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 300f);
				}
				if (PhantomUtil.IsMouseButtonUp() || _bInstaSpinsEnabled)
				{
					for (int m = 0; m < pSprite_GIG_TXT_PayLines[_iCurrentActiveGIG].Length; m++)
					{
						pSprite_GIG_TXT_PayLines[_iCurrentActiveGIG][m].ClearActionsQueue();
						pSprite_GIG_TXT_PayLines[_iCurrentActiveGIG][m].SetFadeLevel(0f);
					}
					for (int n = 0; n < pSprite_Dragon_GIG_TXT_PayLines[_iCurrentActiveGIG].Length; n++)
					{
						pSprite_Dragon_GIG_TXT_PayLines[_iCurrentActiveGIG][n].ClearActionsQueue();
						pSprite_Dragon_GIG_TXT_PayLines[_iCurrentActiveGIG][n].SetFadeLevel(0f);
					}
					pSprite_GIG_TXT_PressPlays[_iCurrentActiveGIG].ClearActionsQueue();
					pSprite_GIG_TXT_PressPlays[_iCurrentActiveGIG].SetFadeLevel(0f);
					pSprite_GIG_TXT_PressPlays[_iCurrentActiveGIG].QueueStopAnimation(fTime);
					pSprite_GIGMiniMeterBottom[_iCurrentActiveGIG].QueueFade(fTime, 0f, 0f);
					SetFadeLevelSprite(pSprite_GIG_TXT_PayLines[_iCurrentActiveGIG], 0f);
					if (m_DragonSymbol[_iCurrentActiveGIG])
					{
						pSprite_GIG_TXT_Static_symbols[5 + _iCurrentActiveGIG].QueueFade(fTime, 1f, 0f, 0f);
					}
					else
					{
						pSprite_GIG_TXT_Static_symbols[_iCurrentActiveGIG].QueueFade(fTime, 1f, 0f, 0f);
					}
					iSubstate = 2;
					ShowGIG(_iCurrentActiveGIG);
				}
				break;
			// Spins the active reel set unless paused between spins, then waits 1000 ms.
			case 2:
				if (!_pausedBetweenSpin)
				{
					if (m_DragonSymbol[_iCurrentActiveGIG])
					{
						// 500 is passed to Spin.
						mGIG_Reels[5 + _iCurrentActiveGIG].Spin(500f);
					}
					else
					{
						mGIG_Reels[_iCurrentActiveGIG].Spin(500f);
					}
					fTime += 1000f;
					pSprite_DummyTimer.QueueDummyAction(fTime);
					iSubstate = 3;
				}
				break;
			// Counts up the reel win, cycles the winning lines, and shows jackpot art for the
			// game. It then waits for the count-up time plus 1000 ms before closing.
			case 4:
			{
				float countupDurationPublic = pSlotCelebrationManager.GetCountupDurationPublic(lBetAmount, lReelWinAmount);
				if (pSample_GIG[1].IsPlaying())
				{
					pSample_GIG[1].SetFadeOut();
				}
				PlayPayoutsForGIG(lReelWinAmount);
				if (bReelsWon[_iCurrentActiveGIG])
				{
					pAccum_WinTxt[_iCurrentActiveGIG].Add(lReelWinAmount, countupDurationPublic, PhantomUtil.PhantomGetTimeMS());
					pSprite_GIG_WinTxt[_iCurrentActiveGIG].SetFadeLevel(1f);
					pSprite_GIGMiniMeterBottom[_iCurrentActiveGIG].SetFadeLevel(1f);
				}
				// Each winning line is shown for 1800 ms, and RecyclePaylines repeats once every
				// full pass; for example, 3 lines give a 5400 ms repeat.
				if (countupDurationPublic > 0f)
				{
					float fPaylineCycleTime = 1800f;
					int reel2 = (m_DragonSymbol[_iCurrentActiveGIG] ? (5 + _iCurrentActiveGIG) : _iCurrentActiveGIG);
					mGIG_Reels[reel2].ReelSetForGameInGame.SetPaylinesToCycle(fPaylineCycleTime);
					nRecyclePaylinesTimerId = HydraTime.StartTimer(fPaylineCycleTime * mGIG_Reels[reel2].GetCurrentWinningLines().Count, true, -1, RecyclePaylines);
				}
				if (bIsJackPot[_iCurrentActiveGIG] && m_DragonSymbol[_iCurrentActiveGIG])
				{
					if (_iCountJackpotDragonForDragonGIG > 1)
					{
						// Found dragons fill the two spots in order of their index; for example,
						// dragons 1 and 3 go to spot one and spot two. A third found dragon is not
						// placed.
						int i = 0;
						int iSpotNumber = 1;
						while (i < bDragonJackPotPresent.Length)
						{
							if (bDragonJackPotPresent[i])
							{
								int iSpot = iSpotNumber++;
								switch (iSpot)
								{
								case 1:
									pSprite_GIG_TXT_DragonSmall[_iCurrentActiveGIG][i].SetMidPosition(pPointTopDragonSmallOne[_iCurrentActiveGIG]);
									break;
								case 2:
									pSprite_GIG_TXT_DragonSmall[_iCurrentActiveGIG][i].SetMidPosition(pPointTopDragonSmallTwo[_iCurrentActiveGIG]);
									break;
								}
							}
							i++;
						}
					}
					else
					{
						// With one dragon found, its single sprite goes to the first spot of this
						// position.
						for (int i = 0; i < bDragonJackPotPresent.Length; i++)
						{
							if (bDragonJackPotPresent[i])
							{
								pSprite_GIG_TXT_DragonGIGDragon[i].SetMidPosition(pPointTopDragonSmallOne[_iCurrentActiveGIG]);
							}
						}
					}
					pSprite_GIGMiniMeterTop[_iCurrentActiveGIG].SetFadeLevel(0f);
					pSample_GIG[10].Play();
				}
				else if (bIsJackPot[_iCurrentActiveGIG])
				{
					fTime += BlinkDragon(pSprite_GIG_TXT_Dragon[_iCurrentActiveGIG], _iCurrentActiveGIG, fTime);
					pSprite_GIGMiniMeterTop[_iCurrentActiveGIG].SetFadeLevel(0f);
					pSprite_GIG_TXT_JackPot[_iCurrentActiveGIG].SetFadeLevel(0f);
					pSprite_GIG_TXT_Dragon[_iCurrentActiveGIG].SetFadeLevel(0f);
				}
				// The top meter and jackpot label start after any blink. Dragon games with two or
				// more dragons show the dragon jackpot label; all other jackpots show the normal
				// one.
				reel = ((!m_DragonSymbol[_iCurrentActiveGIG]) ? _iCurrentActiveGIG : (5 + _iCurrentActiveGIG));
				if (bIsJackPot[_iCurrentActiveGIG])
				{
					pSprite_GIGMiniMeterTop[_iCurrentActiveGIG].SetFadeLevel(1f);
					pSprite_GIGMiniMeterTop[_iCurrentActiveGIG].QueueStartAnimation(fTime);
					if (m_DragonSymbol[_iCurrentActiveGIG] && _iCountJackpotDragonForDragonGIG > 1)
					{
						pSprite_GIG_TXT_DragonJackPot[_iCurrentActiveGIG].SetFadeLevel(1f);
						pSprite_GIG_TXT_DragonJackPot[_iCurrentActiveGIG].QueueStartAnimation(fTime);
					}
					else
					{
						pSprite_GIG_TXT_JackPot[_iCurrentActiveGIG].SetFadeLevel(1f);
						pSprite_GIG_TXT_JackPot[_iCurrentActiveGIG].QueueStartAnimation(fTime);
					}
				}
				fTime += countupDurationPublic;
				fTime += 1000f;
				pSprite_DummyTimer.QueueDummyAction(fTime);
				iSubstate = 5;
				// Holding the mouse down here stops the celebration and bang-up early.
				if (PhantomUtil.IsMouseButtonDown())
				{
					pSlotCelebrationManager.StopCelebrations();
					pSlotCelebrationManager.StopBangupsForGIG();
				}
				break;
			}
			// Closes the current game: it stops line cycling and clears queued effects, returns to
			// looped music, hides the jackpot art, records the reel stops outside free spins, and
			// plays the pay table exit. After 2000 ms it opens the next queued game or leaves.
			case 5:
			{
				list_WinningLineSymbols.Clear();
				ClearActionForPayline();
				ClearActionqQueueOfAssets();
				if (!pSample_GIG[1].IsPlaying())
				{
					pSample_GIG[1].SetFadeIn();
					pSample_GIG[1].Loop();
				}
				// Celebrations started by a paying spin are stopped before the next game opens.
				if (lReelWinAmount > 0)
				{
					pSlotCelebrationManager.StopCelebrations();
					pSlotCelebrationManager.StopBangupsForGIG();
				}
				if (m_DragonSymbol[_iCurrentActiveGIG])
				{
					reel = 5 + _iCurrentActiveGIG;
					for (int i = 0; i < bDragonJackPotPresent.Length; i++)
					{
						pSprite_GIG_TXT_DragonGIGDragon[i].SetFadeLevel(0f);
						pSprite_GIG_TXT_DragonSmall[_iCurrentActiveGIG][i].SetFadeLevel(0f);
					}
				}
				else
				{
					reel = _iCurrentActiveGIG;
				}
				if (bIsJackPot[_iCurrentActiveGIG])
				{
					pSprite_GIG_TXT_Dragon[_iCurrentActiveGIG].SetFadeLevel(0f);
					pSprite_GIG_TXT_Dragon[_iCurrentActiveGIG].ClearActionsQueue();
					if (_iCountJackpotDragonForDragonGIG > 1)
					{
						pSprite_GIG_TXT_DragonJackPot[_iCurrentActiveGIG].SetFadeLevel(0f);
						for (int i = 0; i < bDragonJackPotPresent.Length; i++)
						{
							if (bDragonJackPotPresent[i])
							{
								pSprite_GIG_TXT_DragonSmall[_iCurrentActiveGIG][i].SetFadeLevel(0f);
							}
						}
					}
					else
					{
						for (int i = 0; i < bDragonJackPotPresent.Length; i++)
						{
							if (bDragonJackPotPresent[i])
							{
								pSprite_GIG_TXT_DragonGIGDragon[i].SetFadeLevel(0f);
							}
						}
					}
					pSprite_GIG_TXT_JackPot[_iCurrentActiveGIG].SetFadeLevel(0f);
					pSprite_GIGMiniMeterTop[_iCurrentActiveGIG].SetFadeLevel(0f);
				}
				// The three visible reel stops are kept in the position's bonus data only outside
				// free spins.
				if (!bDoingFreeSpin)
				{
					pGIGBonusData[_iCurrentActiveGIG].SetIsActive(true);
					for (int i = 0; i < 3; i++)
					{
						pGIGBonusData[_iCurrentActiveGIG].SetReelStop(i, mGIG_Reels[reel].ReelSetForGameInGame.GetHydraSlotReel(i).GetReelPosition());
					}
				}
				// Timing from now: the pay table plays in reverse from +600 ms, its sound plays at
				// +1200 ms and it fades out at +2100 ms. The overlay fades from 0.65 to 0 over 600
				// ms starting at +1400 ms.
				if (m_DragonSymbol[_iCurrentActiveGIG])
				{
					pSprite_PayTable_BlackOverlay[5].QueueFade(PhantomUtil.PhantomGetTimeMS() + PAYTABLE_DELAY + 800f, 0.65f, 0f, PAYTABLE_DELAY);
					pSprite_PayTable[5 + _iCurrentActiveGIG].GetAEComp().SetLayerDisabled(7, true);
					pSprite_PayTable[5 + _iCurrentActiveGIG].GetAEComp().SetLayerDisabled(6, true);
					pSprite_PayTable[5 + _iCurrentActiveGIG].FlipAnimationPlayback();
					pSprite_PayTable[5 + _iCurrentActiveGIG].QueueStartAnimation(fTime + PAYTABLE_DELAY);
					pSprite_PayTable[5 + _iCurrentActiveGIG].QueueFade(fTime + 1500f + PAYTABLE_DELAY, 1f, 0f);
					pSprite_PayTable[5 + _iCurrentActiveGIG].QueuePlaySound(fTime + PAYTABLE_EXIT_DELAY, pSample_GIG[5]);
				}
				else
				{
					pSprite_PayTable_BlackOverlay[_iCurrentActiveGIG].QueueFade(PhantomUtil.PhantomGetTimeMS() + PAYTABLE_DELAY + 800f, 0.65f, 0f, PAYTABLE_DELAY);
					pSprite_PayTable[_iCurrentActiveGIG].GetAEComp().SetLayerDisabled(7, true);
					pSprite_PayTable[_iCurrentActiveGIG].GetAEComp().SetLayerDisabled(6, true);
					pSprite_PayTable[_iCurrentActiveGIG].FlipAnimationPlayback();
					pSprite_PayTable[_iCurrentActiveGIG].QueueStartAnimation(fTime + PAYTABLE_DELAY);
					pSprite_PayTable[_iCurrentActiveGIG].QueueFade(fTime + 1500f + PAYTABLE_DELAY, 1f, 0f);
					pSprite_PayTable[_iCurrentActiveGIG].QueuePlaySound(fTime + PAYTABLE_EXIT_DELAY, pSample_GIG[5]);
				}
				fTime += 2000f;
				pSprite_DummyTimer.QueueDummyAction(fTime);
				_iCountJackpotDragonForDragonGIG = 0;
				for (int i = 0; i < bDragonJackPotPresent.Length; i++)
				{
					bDragonJackPotPresent[i] = false;
				}
				// The trigger list emptied by substate 1 decides the next step: any entry left
				// goes back to 1, and an empty list goes to 6.
				iSubstate = ((hydraSymbols_GIGsymbols.Count != 0) ? 1 : 6);
				break;
			}
			// Leaves the bonus: it stops the loop, plays the exit sample, fades the reel sets and
			// static labels, and keeps the frames and wins of the positions that were played. It
			// hides the free-game meter when no free spins are running or owed, stops line
			// broadcasts, and moves to 7.
			case 6:
			{
				pSample_GIG[1].Stop();
				pSample_GIG[2].Play();
				for (int i = 0; i < 5; i++)
				{
					if (mGIG_Reels[i] != null && pSprite_GIG_TXT_Static_symbols[i] != null && pSprite_GIG_Reel[i] != null && pSprite_GIG_ReelFrame[i] != null)
					{
						mGIG_Reels[i].FadeGameInGame(true);
						pSprite_GIG_TXT_Static_symbols[i].QueueFade(fTime, 0f, 0f);
						pSprite_GIG_TXT_PressPlays[i].QueueFade(fTime, 0f, 0f);
						// Frames stay visible only for positions that were present and were not
						// dragon games; dragon positions are handled in the block below.
						if (bGIG_Present[i] && !m_DragonSymbol[i])
						{
							pSprite_GIG_Reel[i].SetFadeLevel(1f);
							pSprite_GIG_ReelFrame[i].SetFadeLevel(1f);
						}
						if (bReelsWon[i])
						{
							pSprite_GIG_WinTxt[i].SetFadeLevel(1f);
							pSprite_GIGMiniMeterBottom[i].SetFadeLevel(1f);
						}
					}
					if (m_DragonSymbol[i])
					{
						mGIG_Reels[5 + i].FadeGameInGame(true);
						pSprite_GIG_DragonReel[i].SetFadeLevel(1f);
						pSprite_GIG_DragonReelFrame[i].SetFadeLevel(1f);
					}
				}
				// The free-game meter is hidden only when the meter was shown, no free spins are
				// running, and no spins are owed.
				if (bFSInit && !_bDoingFreeSpins && NumFreeSpins <= 0)
				{
					_pSprite_FG_Meter_BGmete.SetFadeLevel(0f);
					_pTexture_Freegame_Won.SetFadeLevel(0f);
					_pSprite_FS_Won_Txt.SetFadeLevel(0f);
				}
				list_pSpriteFSBlinkDummy.Clear();
				pSprite_DummyTimer.QueueDummyAction(fTime);
				for (int i = 0; i < mGIG_Reels.Length; i++)
				{
					if (mGIG_Reels[i].ReelSetForGameInGame.GetIsVisible())
					{
						mGIG_Reels[i].bBroadcastWinningLines = false;
					}
				}
				iSubstate = 7;
				break;
			}
			// After the spin's 1000 ms start delay, waits a further 3000 ms. SpinCompleteGIG may
			// write 4 or 5 in the meantime, and whichever write comes last decides the next step.
			case 3:
				fTime += 3000f;
				pSprite_DummyTimer.QueueDummyAction(fTime);
				iSubstate = 4;
				break;
			}
		}

		/// <summary>
		/// Clears and hides every payline, highlighter and dragon sprite for all positions, not
		/// only the current one.
		/// </summary>
		private void ClearActionqQueueOfAssets()
		{
			for (int i = 0; i < pSprite_Dragon_GIG_TXT_PayLines.Length; i++)
			{
				ClearActionQueueForSprites(pSprite_Dragon_GIG_TXT_PayLines[i]);
				ClearActionQueueForSprites(pSprite_GIG_TXT_PayLines[i]);
			}
			ClearActionQueueForSprites(pSprite_GIG_TXT_DragonGIGDragon);
			ClearActionQueueForSprites(pSprite_GIG_Paytable_WindHighlighter);
			ClearActionQueueForSprites(pSprite_GIG_Paytable_Highlighter);
			ClearActionQueueForSprites(pSprite_GIG_Paytable_DragonHighlighter);
			ClearActionQueueForSprites(pSprite_GIG_TXT_DragonJackPot);
			for (int j = 0; j < pSprite_GIG_TXT_DragonSmall.Length; j++)
			{
				ClearActionQueueForSprites(pSprite_GIG_TXT_DragonSmall[j]);
			}
		}

		/// <summary>
		/// Drops all queued actions and then queues an instant fade to 0 at the current time, so
		/// each sprite ends hidden.
		/// </summary>
		private void ClearActionQueueForSprites(PhantomSprite[] pSprite)
		{
			for (int i = 0; i < pSprite.Length; i++)
			{
				pSprite[i].ClearActionsQueue();
				pSprite[i].QueueFade(HydraTime.Time, 0f, 0f);
			}
		}

		/// <summary>
		/// Ends line cycling on the active reel set, stops the recycle timer, hides the paylines of
		/// the matching kind for every position and stops celebrations. It needs a current
		/// position, since it indexes m_DragonSymbol with it.
		/// </summary>
		public void ClearActionForPayline()
		{
			int reel = ((!m_DragonSymbol[_iCurrentActiveGIG]) ? _iCurrentActiveGIG : (5 + _iCurrentActiveGIG));
			mGIG_Reels[reel].ReelSetForGameInGame.EndPaylineCycle(false);
			HydraTime.StopTimer(nRecyclePaylinesTimerId);
			if (m_DragonSymbol[_iCurrentActiveGIG])
			{
				for (int i = 0; i < pSprite_GIG_TXT_PayLines.Length; i++)
				{
					ClearActionQueueForSprites(pSprite_Dragon_GIG_TXT_PayLines[i]);
				}
			}
			else
			{
				for (int j = 0; j < 5; j++)
				{
					ClearActionQueueForSprites(pSprite_GIG_TXT_PayLines[j]);
				}
			}
			pSlotCelebrationManager.StopCelebrations();
		}

		/// <summary>
		/// Starts the bang-up for a game win with trailing audio turned on.
		/// </summary>
		private void PlayPayoutsForGIG(long credits)
		{
			pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
			pSlotCelebrationManager.PlayBangupsForGIG(lBetAmount, credits);
		}

		/// <summary>
		/// Queues five fade steps 250 ms apart on the payline sprites (and the prompt when one is
		/// given): on, off, on, off, then on and off at the same moment. It returns the fixed 1000
		/// ms that the sequence covers.
		/// </summary>
		private float BlinkPaylines(PhantomSprite spritePerssPlay, PhantomSprite[] spritePayLine, int _iCurrentActiveGIG, float fTime)
		{
			if (spritePerssPlay != null)
			{
				spritePerssPlay.QueueFade(fTime, 0f, 1f);
			}
			BlinkSprites(spritePayLine, fTime, 0f, 1f, 0f);
			fTime += 250f;
			if (spritePerssPlay != null)
			{
				spritePerssPlay.QueueFade(fTime, 1f, 0f);
			}
			BlinkSprites(spritePayLine, fTime, 1f, 0f, 0f);
			fTime += 250f;
			if (spritePerssPlay != null)
			{
				spritePerssPlay.QueueFade(fTime, 0f, 1f);
			}
			BlinkSprites(spritePayLine, fTime, 0f, 1f, 0f);
			fTime += 250f;
			if (spritePerssPlay != null)
			{
				spritePerssPlay.QueueFade(fTime, 1f, 0f);
			}
			BlinkSprites(spritePayLine, fTime, 1f, 0f, 0f);
			fTime += 250f;
			if (spritePerssPlay != null)
			{
				spritePerssPlay.QueueFade(fTime, 0f, 1f);
			}
			BlinkSprites(spritePayLine, fTime, 0f, 1f, 0f);
			BlinkSprites(spritePayLine, fTime, 1f, 0f, 0f);
			return 1000f;
		}

		/// <summary>
		/// True for the six wild symbol indices of the game sets, one per set kind.
		/// </summary>
		private bool IsWildSymbolExists(int iSymbolIndex)
		{
			if (iSymbolIndex == 15 || iSymbolIndex == 20 || iSymbolIndex == 26 || iSymbolIndex == 32 || iSymbolIndex == 38 || iSymbolIndex == 44)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Blinks one winning line together with its pay table highlight (and a dragon sprite in
		/// dragon games) in four 300 ms steps. It then clears the highlight layer and returns the
		/// absolute end time, start + 1200 ms, not a duration.
		/// </summary>
		private float BlinkPaylineAfterWin(PhantomSprite spritePayLine, float fTime, int iActiveGIG, int iWinningLineIndex, PhantomSprite[] payTableHelighter, int iTotalWiningLines)
		{
			int iSymbolID = mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineIndex].GetWinningHydraSymbol().GetIndex();
			// A wild winning symbol is replaced by the first non-wild symbol on the line, so the
			// highlight shows the paying symbol; for example, wild, wild, A gives A. An all-wild
			// line uses the symbol in slot 0.
			if (IsWildSymbolExists(iSymbolID))
			{
				int iFirstNonWild = 0;
				for (int i = 0; i < mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineIndex].GetSymbolsInPayline().Size(); i++)
				{
					if (IsWildSymbolExists(mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineIndex].GetSymbolsInPayline().At(i).GetIndex()))
					{
						iFirstNonWild++;
						continue;
					}
					break;
				}
				if (iFirstNonWild >= mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineIndex].GetSymbolsInPayline().Size())
				{
					iFirstNonWild = 0;
				}
				iSymbolID = mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineIndex].GetSymbolsInPayline().At(iFirstNonWild).GetIndex();
			}
			else
			{
				iSymbolID = mGIG_Reels[iActiveGIG].GetCurrentWinningLines()[iWinningLineIndex].GetWinningHydraSymbol().GetIndex();
			}
			PhantomSprite dragonSprite = null;
			int winningLineSymbolIndex = GetWinningLineSymbolIndex(iActiveGIG, iSymbolID, fTime);
			// In dragon games, exactly two found dragons blink the small dragon that matches the
			// highlight slot. Any other count blinks the single sprite of the last found dragon.
			if (iActiveGIG >= 5)
			{
				if (_iCountJackpotDragonForDragonGIG == 2)
				{
					if (winningLineSymbolIndex < bDragonJackPotPresent.Length && bDragonJackPotPresent[winningLineSymbolIndex])
					{
						dragonSprite = pSprite_GIG_TXT_DragonSmall[_iCurrentActiveGIG][winningLineSymbolIndex];
					}
				}
				else
				{
					for (int j = 0; j < bDragonJackPotPresent.Length; j++)
					{
						if (bDragonJackPotPresent[j])
						{
							dragonSprite = pSprite_GIG_TXT_DragonGIGDragon[j];
						}
					}
				}
			}
			// An FS win lights no payline: the line sprite is replaced by a blank one and only the
			// highlight blinks.
			if (iSymbolID == iFSSymbol[iActiveGIG])
			{
				spritePayLine = new PhantomSprite();
			}
			payTableHelighter[winningLineSymbolIndex].QueueFade(fTime, 0f, 1f);
			spritePayLine.QueueFade(fTime, 0f, 1f);
			if (dragonSprite != null)
			{
				dragonSprite.QueueFade(fTime, 0f, 1f);
			}
			fTime += 300f;
			payTableHelighter[winningLineSymbolIndex].QueueFade(fTime, 1f, 0f);
			spritePayLine.QueueFade(fTime, 1f, 0f);
			if (dragonSprite != null)
			{
				dragonSprite.QueueFade(fTime, 1f, 0f);
			}
			fTime += 300f;
			payTableHelighter[winningLineSymbolIndex].QueueFade(fTime, 0f, 1f);
			spritePayLine.QueueFade(fTime, 0f, 1f);
			if (dragonSprite != null)
			{
				dragonSprite.QueueFade(fTime, 0f, 1f);
			}
			fTime += 300f;
			payTableHelighter[winningLineSymbolIndex].QueueFade(fTime, 1f, 0f);
			spritePayLine.QueueFade(fTime, 1f, 0f);
			if (dragonSprite != null)
			{
				dragonSprite.QueueFade(fTime, 1f, 0f);
			}
			fTime += 300f;
			if (dragonSprite != null)
			{
				dragonSprite.QueueFade(fTime, 0f, 1f);
			}
			// Must receive the same game and symbol that GetWinningLineSymbolIndex got, so the
			// same pay table layer is emptied.
			ResetWinningLineSymbolIndex(iActiveGIG, iSymbolID);
			return fTime;
		}

		/// <summary>
		/// Queues on, off, on, off, on at 250 ms steps and returns the 1000 ms the sequence covers;
		/// the sprite ends visible.
		/// </summary>
		private float BlinkDragon(PhantomSprite spritePerssPlay, int _iCurrentActiveGIG, float fTime)
		{
			spritePerssPlay.QueueFade(fTime, 0f, 1f);
			fTime += 250f;
			spritePerssPlay.QueueFade(fTime, 1f, 0f);
			fTime += 250f;
			spritePerssPlay.QueueFade(fTime, 0f, 1f);
			fTime += 250f;
			spritePerssPlay.QueueFade(fTime, 1f, 0f);
			fTime += 250f;
			spritePerssPlay.QueueFade(fTime, 0f, 1f);
			return 1000f;
		}

		/// <summary>
		/// Dragon games blink all five payline sprites; normal games blink only the three row
		/// lines.
		/// </summary>
		private void BlinkSprites(PhantomSprite[] sprites, float fTime, float startFade, float endFade, float duration)
		{
			for (int i = 0; i < sprites.Length; i++)
			{
				if (m_DragonSymbol[_iCurrentActiveGIG])
				{
					sprites[i].QueueFade(fTime, startFade, endFade, duration);
				}
				else if (i < 3)
				{
					sprites[i].QueueFade(fTime, startFade, endFade, duration);
				}
			}
		}

		private void SetFadeLevelSprite(PhantomSprite[] sprites, float fFade)
		{
			for (int i = 0; i < sprites.Length; i++)
			{
				sprites[i].SetFadeLevel(fFade);
			}
		}

		/// <summary>
		/// Clears only the cheat flag; every sprite and array stays as it is.
		/// </summary>
		public void DeInit()
		{
			bCheatShowGIGs = false;
		}

		/// <summary>
		/// Shows the reel set of every queued trigger position at once, used when the cheat flag is
		/// set.
		/// </summary>
		private void ShowGIGCheat()
		{
			for (int i = 0; i < hydraSymbols_GIGsymbols.Count; i++)
			{
				int reel = hydraSymbols_GIGsymbols[i].SymbolPosition.reel;
				ShowGIG(reel);
			}
		}

		/// <summary>
		/// Does nothing when the reel set at gigID is already visible. Otherwise it deactivates
		/// every reel set, queues activation of the dragon or normal set for that position and
		/// shows its background and frame.
		/// </summary>
		private void ShowGIG(int gigID)
		{
			if (!mGIG_Reels[gigID].ReelSetForGameInGame.GetIsVisible())
			{
				if (bGIG_Present[gigID] && m_DragonSymbol[gigID])
				{
					ResetReelSets();
					mGIG_Reels[5 + gigID].QueueActivation(0f);
					pSprite_GIG_DragonReel[gigID].SetFadeLevel(1f);
					pSprite_GIG_DragonReelFrame[gigID].SetFadeLevel(1f);
				}
				else if (bGIG_Present[gigID])
				{
					ResetReelSets();
					mGIG_Reels[gigID].QueueActivation(0f);
					pSprite_GIG_Reel[gigID].SetFadeLevel(1f);
					pSprite_GIG_ReelFrame[gigID].SetFadeLevel(1f);
				}
			}
		}

		/// <summary>
		/// Starts the fades at the current time whatever fTime the caller passes, fading the
		/// background, frame and symbols of a present position from 1 to 0 over fDuration.
		/// </summary>
		private void HideGIG(int gigID, float fTime, float fDuration, float fTimeOffset)
		{
			fTime = PhantomUtil.PhantomGetTimeMS();
			if (bGIG_Present[gigID] && m_DragonSymbol[gigID])
			{
				pSprite_GIG_DragonReel[gigID].QueueFade(fTime, 1f, 0f, fDuration);
				pSprite_GIG_DragonReelFrame[gigID].QueueFade(fTime, 1f, 0f, fDuration);
				FadeOutGIGSymbols(5, fTime, fDuration);
			}
			else if (bGIG_Present[gigID])
			{
				pSprite_GIG_Reel[gigID].QueueFade(fTime, 1f, 0f, fDuration);
				pSprite_GIG_ReelFrame[gigID].QueueFade(fTime, 1f, 0f, fDuration);
				FadeOutGIGSymbols(gigID, fTime, fDuration);
			}
		}

		public void FadeOutGIGSymbols(int iCurrentGig, float fTime, float fDuration)
		{
			for (int i = 0; i < 3; i++)
			{
				for (int j = 1; j <= 3; j++)
				{
					HydraSymbol hydraSymbolImage = mGIG_Reels[iCurrentGig].ReelSetForGameInGame.GetHydraSymbolImage(i, j);
					// Symbols fade 120 ms faster than fDuration so they are gone before the frame
					// finishes fading.
					hydraSymbolImage.pSprite_Controller.QueueFade(fTime, 1f, 0f, fDuration - 120f);
				}
			}
		}

		/// <summary>
		/// Puts reel position 20 on every reel of every reel set.
		/// </summary>
		private void ResetGIGReelStops()
		{
			for (int i = 0; i < mGIG_Reels.Length; i++)
			{
				for (int j = 0; j < mGIG_Reels[i].ReelSetForGameInGame.GetNumberOfReels(); j++)
				{
					mGIG_Reels[i].ReelSetForGameInGame.GetReel(j).SetReelPosition(20);
				}
			}
		}

		/// <summary>
		/// True only after substate 6 has moved to 7 and its last queued wait has run out.
		/// </summary>
		public bool IsFinished()
		{
			if (iSubstate == 7 && pSprite_DummyTimer.ActionsComplete())
			{
				return true;
			}
			return false;
		}

		private void DrawSprites(PhantomSprite[] sprites)
		{
			for (int i = 0; i < sprites.Length; i++)
			{
				sprites[i].Update();
				sprites[i].Draw();
			}
		}

		private void DrawSprite(PhantomSprite sprites)
		{
			sprites.Update();
			sprites.Draw();
		}

		/// <summary>
		/// Marks every reel set inactive; ShowGIG calls this before activating the one it needs.
		/// </summary>
		public void ResetReelSets()
		{
			for (int i = 0; i < mGIG_Reels.Length; i++)
			{
				mGIG_Reels[i].ReelSetForGameInGame.SetIsActive(false);
			}
		}

		/// <summary>
		/// Reactivates the reel sets opened in this bonus and empties the record, so each set is
		/// reactivated once.
		/// </summary>
		public void ResetActiveReelSets()
		{
			for (int i = 0; i < list_ActiveReelsGIG.Count; i++)
			{
				mGIG_Reels[list_ActiveReelsGIG[i]].ReelSetForGameInGame.SetIsActive(true);
			}
			list_ActiveReelsGIG.Clear();
		}

		/// <summary>
		/// Must run before each bonus. It hides all reel sets and GIG backgrounds, clears the
		/// dragon flags, creates the FS tracking lists that later calls use, zeroes the free-spin
		/// count and stores whether free spins are running. The exit sample is stopped only outside
		/// free spins.
		/// </summary>
		public void Reset(bool doingFreeSpins)
		{
			int iReel = 0;
			while (iReel < mGIG_Reels.Length)
			{
				if (mGIG_Reels[iReel].ReelSetForGameInGame.GetIsVisible())
				{
					mGIG_Reels[iReel].ReelSetForGameInGame.SetIsVisible(false);
					mGIG_Reels[iReel].ReelSetForGameInGame.SetIsActive(false);
				}
				iReel++;
			}
			iReel = 0;
			while (iReel < pSprite_GIG_Reel.Length)
			{
				pSprite_GIG_Reel[iReel].SetFadeLevel(0f);
				pSprite_GIG_ReelFrame[iReel].SetFadeLevel(0f);
				pSprite_GIG_DragonReel[iReel].SetFadeLevel(0f);
				pSprite_GIG_DragonReelFrame[iReel].SetFadeLevel(0f);
				iReel++;
			}
			if (pSample_GIG[2].IsPlaying() && !doingFreeSpins)
			{
				pSample_GIG[2].Stop();
			}
			for (int i = 0; i < 6; i++)
			{
				if (pSprite_GIG_WinTxt[i] != null)
				{
					pSprite_GIG_WinTxt[i].SetFadeLevel(0f);
				}
				if (pSprite_GIGMiniMeterBottom[i] != null)
				{
					pSprite_GIGMiniMeterBottom[i].SetFadeLevel(0f);
				}
			}
			for (int j = 0; j < 5; j++)
			{
				m_DragonSymbol[j] = false;
			}
			m_iFSSymbolOnReels = 0;
			_pSpriteFSBlink = new PhantomSprite[3];
			list_pSpriteFSBlink = new List<HydraSymbol>();
			list_pSpriteFSBlinkDummy = new List<HydraSymbol>();
			list_pSpriteFSBlink.Clear();
			list_WinningLineSymbols = new List<int>();
			_iFSBlink = 0;
			iNumFreeSpins = 0;
			_bFSReTriggered = false;
			bFSInit = false;
			_bDoingFreeSpins = doingFreeSpins;
		}

		/// <summary>
		/// Works only while closing a game: it finishes the current count-up at once, writes the
		/// final value into the win text, and clears the wait so substate 5 runs on the next
		/// update.
		/// </summary>
		public void AwardRemainingCredits()
		{
			if (iSubstate == 5)
			{
				pAccum_WinTxt[_iCurrentActiveGIG].AwardRemainingCredits();
				pAccum_WinTxt[_iCurrentActiveGIG].pSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(pAccum_WinTxt[_iCurrentActiveGIG].GetCurrentValue(), true, lBetAmount >= 100, true, 1, true));
				pSprite_DummyTimer.ClearActionsQueue();
				iSubstate = 5;
			}
		}

		/// <summary>
		/// Marks position iDragonSymbol as a dragon game; it must be called before InitBonus, and
		/// Reset clears it.
		/// </summary>
		public void SetDragonReel(int iDragonSymbol)
		{
			m_DragonSymbol[iDragonSymbol] = true;
		}

		/// <summary>
		/// Returns the live array, so callers see later changes and can make them.
		/// </summary>
		public bool[] GetDragonReel()
		{
			return m_DragonSymbol;
		}

		public bool IsAtLeastOneDragonReel()
		{
			for (int i = 0; i < 5; i++)
			{
				if (m_DragonSymbol[i])
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Hides the free-game "won" texture, total and meter background together.
		/// </summary>
		public void FadeOutFSText()
		{
			_pTexture_Freegame_Won.SetFadeLevel(0f);
			_pSprite_FS_Won_Txt.SetFadeLevel(0f);
			_pSprite_FG_Meter_BGmete.SetFadeLevel(0f);
		}

		public bool[] bIsDragon_Present { get; set; }

		public BlazingDragonsGIGBonusData[] GetGIGBonusData()
		{
			return pGIGBonusData;
		}

		/// <summary>
		/// Winning lines are blinked only when insta spins are off.
		/// </summary>
		public void HandleShowWinningLineGIG(int iTotalWiningLines, int iCurrentShowingIndex)
		{
			if (!PhantomUtil.bInstaSpinsEnabled)
			{
				ShowPayLineAfterWin(iTotalWiningLines, iCurrentShowingIndex);
			}
		}

		/// <summary>
		/// Maps a winning symbol of a reel set to its highlighter slot and starts that highlighter
		/// in the matching pay table layer. It returns -1 when the symbol is not listed for that
		/// set. Jackpot games and found dragon jackpots light a different layer for the same
		/// symbol.
		/// </summary>
		private int GetWinningLineSymbolIndex(int iCurrentActiveGIG, int iSymbolID, float fTime)
		{
			int result = -1;
			switch (iCurrentActiveGIG)
			{
			case 0:
				switch (iSymbolID)
				{
				case 16:
					EnablePayTableHelighter(pSprite_GIG_Paytable_WindHighlighter[0], iCurrentActiveGIG, bIsJackPot[iCurrentActiveGIG] ? 36 : 38, fTime);
					result = 0;
					break;
				case 15:
					EnablePayTableHelighter(pSprite_GIG_Paytable_WindHighlighter[1], iCurrentActiveGIG, 37, fTime);
					result = 1;
					break;
				case 17:
					EnablePayTableHelighter(pSprite_GIG_Paytable_WindHighlighter[2], iCurrentActiveGIG, 39, fTime);
					result = 2;
					break;
				case 18:
					EnablePayTableHelighter(pSprite_GIG_Paytable_WindHighlighter[3], iCurrentActiveGIG, 40, fTime);
					result = 3;
					break;
				case 19:
					EnablePayTableHelighter(pSprite_GIG_Paytable_WindHighlighter[4], iCurrentActiveGIG, 41, fTime);
					result = 4;
					break;
				}
				break;
			case 1:
				switch (iSymbolID)
				{
				case 21:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[0], iCurrentActiveGIG, bIsJackPot[iCurrentActiveGIG] ? 46 : 44, fTime);
					result = 0;
					break;
				case 20:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[1], iCurrentActiveGIG, 45, fTime);
					result = 1;
					break;
				case 22:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[2], iCurrentActiveGIG, 43, fTime);
					result = 2;
					break;
				case 23:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[3], iCurrentActiveGIG, 42, fTime);
					result = 3;
					break;
				case 24:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[4], iCurrentActiveGIG, 41, fTime);
					result = 4;
					break;
				case 25:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[5], iCurrentActiveGIG, 40, fTime);
					result = 5;
					break;
				}
				break;
			case 2:
				switch (iSymbolID)
				{
				case 27:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[0], iCurrentActiveGIG, bIsJackPot[iCurrentActiveGIG] ? 46 : 44, fTime);
					result = 0;
					break;
				case 26:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[1], iCurrentActiveGIG, 45, fTime);
					result = 1;
					break;
				case 28:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[2], iCurrentActiveGIG, 43, fTime);
					result = 2;
					break;
				case 29:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[3], iCurrentActiveGIG, 42, fTime);
					result = 3;
					break;
				case 30:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[4], iCurrentActiveGIG, 41, fTime);
					result = 4;
					break;
				case 31:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[5], iCurrentActiveGIG, 40, fTime);
					result = 5;
					break;
				}
				break;
			case 3:
				switch (iSymbolID)
				{
				case 33:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[0], iCurrentActiveGIG, bIsJackPot[iCurrentActiveGIG] ? 40 : 42, fTime);
					result = 0;
					break;
				case 32:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[1], iCurrentActiveGIG, 41, fTime);
					result = 1;
					break;
				case 34:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[2], iCurrentActiveGIG, 43, fTime);
					result = 2;
					break;
				case 35:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[3], iCurrentActiveGIG, 44, fTime);
					result = 3;
					break;
				case 36:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[4], iCurrentActiveGIG, 45, fTime);
					result = 4;
					break;
				case 37:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[5], iCurrentActiveGIG, 46, fTime);
					result = 5;
					break;
				}
				break;
			case 4:
				switch (iSymbolID)
				{
				case 39:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[0], iCurrentActiveGIG, bIsJackPot[iCurrentActiveGIG] ? 46 : 44, fTime);
					result = 0;
					break;
				case 38:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[1], iCurrentActiveGIG, 45, fTime);
					result = 1;
					break;
				case 40:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[2], iCurrentActiveGIG, 43, fTime);
					result = 2;
					break;
				case 41:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[3], iCurrentActiveGIG, 42, fTime);
					result = 3;
					break;
				case 42:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[4], iCurrentActiveGIG, 41, fTime);
					result = 4;
					break;
				case 43:
					EnablePayTableHelighter(pSprite_GIG_Paytable_Highlighter[5], iCurrentActiveGIG, 40, fTime);
					result = 5;
					break;
				}
				break;
			// All dragon sets 5–9 share one table: each dragon jackpot symbol lights one of two
			// layers, depending on whether it lined up three times in this game.
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
				switch (iSymbolID)
				{
				case 45:
					EnablePayTableHelighter(pSprite_GIG_Paytable_DragonHighlighter[0], iCurrentActiveGIG, bDragonJackPotPresent[0] ? 74 : 80, fTime);
					result = 0;
					break;
				case 46:
					EnablePayTableHelighter(pSprite_GIG_Paytable_DragonHighlighter[1], iCurrentActiveGIG, bDragonJackPotPresent[1] ? 75 : 81, fTime);
					result = 1;
					break;
				case 47:
					EnablePayTableHelighter(pSprite_GIG_Paytable_DragonHighlighter[2], iCurrentActiveGIG, bDragonJackPotPresent[2] ? 76 : 82, fTime);
					result = 2;
					break;
				case 48:
					EnablePayTableHelighter(pSprite_GIG_Paytable_DragonHighlighter[3], iCurrentActiveGIG, bDragonJackPotPresent[3] ? 77 : 83, fTime);
					result = 3;
					break;
				case 49:
					EnablePayTableHelighter(pSprite_GIG_Paytable_DragonHighlighter[4], iCurrentActiveGIG, bDragonJackPotPresent[4] ? 78 : 84, fTime);
					result = 4;
					break;
				case 44:
					EnablePayTableHelighter(pSprite_GIG_Paytable_DragonHighlighter[5], iCurrentActiveGIG, 79, fTime);
					result = 5;
					break;
				case 50:
					EnablePayTableHelighter(pSprite_GIG_Paytable_DragonHighlighter[6], iCurrentActiveGIG, 85, fTime);
					result = 6;
					break;
				}
				break;
			}
			return result;
		}

		/// <summary>
		/// Reverse of GetWinningLineSymbolIndex: it chooses the same layer from the same inputs and
		/// replaces it with an empty sprite. Both tables must change together, or a highlight stays
		/// lit.
		/// </summary>
		private void ResetWinningLineSymbolIndex(int iCurrentActiveGIG, int iSymbolID)
		{
			switch (iCurrentActiveGIG)
			{
			case 0:
				switch (iSymbolID)
				{
				case 16:
					DiasblePayTableHelighter(iCurrentActiveGIG, bIsJackPot[iCurrentActiveGIG] ? 36 : 38);
					break;
				case 15:
					DiasblePayTableHelighter(iCurrentActiveGIG, 37);
					break;
				case 17:
					DiasblePayTableHelighter(iCurrentActiveGIG, 39);
					break;
				case 18:
					DiasblePayTableHelighter(iCurrentActiveGIG, 40);
					break;
				case 19:
					DiasblePayTableHelighter(iCurrentActiveGIG, 41);
					break;
				}
				break;
			case 1:
				switch (iSymbolID)
				{
				case 21:
					DiasblePayTableHelighter(iCurrentActiveGIG, bIsJackPot[iCurrentActiveGIG] ? 46 : 44);
					break;
				case 20:
					DiasblePayTableHelighter(iCurrentActiveGIG, 45);
					break;
				case 22:
					DiasblePayTableHelighter(iCurrentActiveGIG, 43);
					break;
				case 23:
					DiasblePayTableHelighter(iCurrentActiveGIG, 42);
					break;
				case 24:
					DiasblePayTableHelighter(iCurrentActiveGIG, 41);
					break;
				case 25:
					DiasblePayTableHelighter(iCurrentActiveGIG, 40);
					break;
				}
				break;
			case 2:
				switch (iSymbolID)
				{
				case 27:
					DiasblePayTableHelighter(iCurrentActiveGIG, bIsJackPot[iCurrentActiveGIG] ? 46 : 44);
					break;
				case 26:
					DiasblePayTableHelighter(iCurrentActiveGIG, 45);
					break;
				case 28:
					DiasblePayTableHelighter(iCurrentActiveGIG, 43);
					break;
				case 29:
					DiasblePayTableHelighter(iCurrentActiveGIG, 42);
					break;
				case 30:
					DiasblePayTableHelighter(iCurrentActiveGIG, 41);
					break;
				case 31:
					DiasblePayTableHelighter(iCurrentActiveGIG, 40);
					break;
				}
				break;
			case 3:
				switch (iSymbolID)
				{
				case 33:
					DiasblePayTableHelighter(iCurrentActiveGIG, bIsJackPot[iCurrentActiveGIG] ? 40 : 42);
					break;
				case 32:
					DiasblePayTableHelighter(iCurrentActiveGIG, 41);
					break;
				case 34:
					DiasblePayTableHelighter(iCurrentActiveGIG, 43);
					break;
				case 35:
					DiasblePayTableHelighter(iCurrentActiveGIG, 44);
					break;
				case 36:
					DiasblePayTableHelighter(iCurrentActiveGIG, 45);
					break;
				case 37:
					DiasblePayTableHelighter(iCurrentActiveGIG, 46);
					break;
				}
				break;
			case 4:
				switch (iSymbolID)
				{
				case 39:
					DiasblePayTableHelighter(iCurrentActiveGIG, bIsJackPot[iCurrentActiveGIG] ? 46 : 44);
					break;
				case 38:
					DiasblePayTableHelighter(iCurrentActiveGIG, 45);
					break;
				case 40:
					DiasblePayTableHelighter(iCurrentActiveGIG, 43);
					break;
				case 41:
					DiasblePayTableHelighter(iCurrentActiveGIG, 42);
					break;
				case 42:
					DiasblePayTableHelighter(iCurrentActiveGIG, 41);
					break;
				case 43:
					DiasblePayTableHelighter(iCurrentActiveGIG, 40);
					break;
				}
				break;
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
				switch (iSymbolID)
				{
				case 45:
					DiasblePayTableHelighter(iCurrentActiveGIG, bDragonJackPotPresent[0] ? 74 : 80);
					break;
				case 46:
					DiasblePayTableHelighter(iCurrentActiveGIG, bDragonJackPotPresent[1] ? 75 : 81);
					break;
				case 47:
					DiasblePayTableHelighter(iCurrentActiveGIG, bDragonJackPotPresent[2] ? 76 : 82);
					break;
				case 48:
					DiasblePayTableHelighter(iCurrentActiveGIG, bDragonJackPotPresent[3] ? 77 : 83);
					break;
				case 49:
					DiasblePayTableHelighter(iCurrentActiveGIG, bDragonJackPotPresent[4] ? 78 : 84);
					break;
				case 44:
					DiasblePayTableHelighter(iCurrentActiveGIG, 79);
					break;
				case 50:
					DiasblePayTableHelighter(iCurrentActiveGIG, 85);
					break;
				}
				break;
			}
		}

		/// <summary>
		/// Places the highlighter sprite into the given layer of the reel set's pay table content
		/// and starts its animation at fTime.
		/// </summary>
		private void EnablePayTableHelighter(PhantomSprite sprite_GoldenBox, int iCurrentActiveGIG, int iLayerID, float fTime)
		{
			pPayTableKind[iCurrentActiveGIG].GetAEComp().ReplaceLayerWithPhantomSprite(iLayerID, sprite_GoldenBox, false);
			sprite_GoldenBox.QueueStartAnimation(fTime);
		}

		private void DiasblePayTableHelighter(int iCurrentActiveGIG, int iLayerID)
		{
			pPayTableKind[iCurrentActiveGIG].GetAEComp().ReplaceLayerWithPhantomSprite(iLayerID, new PhantomSprite(), false);
		}

		/// <summary>
		/// Scans every visible cell of the reel set for the given symbol and builds one bonus
		/// winning line from all matches, wherever they are. The line is added to the set only when
		/// three or more match, and the return value says whether it was added.
		/// </summary>
		private bool SetWinningLinesForBonusGIG(HydraReelSet pSet, int iSymbolType)
		{
			PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			bool result = false;
			winningLineInfo.winningLineType = WinningLineTypes.BONUS;
			for (int i = 0; i < pSet.GetNumberOfReels(); i++)
			{
				// Rows are numbered from 1 up to the visible row count, which matches
				// GetHydraSymbolImage in the other loops here.
				for (int j = 1; j < pSet.GetNumberOfVisibleRowsForReel(i) + 1; j++)
				{
					HydraSymbol hydraSymbolImage = pSet.GetHydraSymbolImage(i, j);
					if (hydraSymbolImage.GetIndex() == iSymbolType)
					{
						winningLineInfo.AddSymbolOfInterest(i, j);
						winningLineInfo.SetWinningHydraSymbol(hydraSymbolImage);
						symbolsInPayline.Add(hydraSymbolImage);
						winningLineInfo.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(i, j));
					}
				}
			}
			winningLineInfo.winningSymbolCount = symbolsInPayline.Size();
			winningLineInfo.SetSymbolsInPayline(symbolsInPayline);
			winningLineInfo.payboxColor = new PhantomColor(253f / 255f, 140f / 255f, 0f, 1f);
			if (winningLineInfo.winningSymbolCount >= 3)
			{
				// Dragon reel sets take the line through their own AddGigWinningLine; other sets
				// use AddWinningLine.
				if (pSet is BlazingDragonReelSet)
				{
					(pSet as BlazingDragonReelSet).AddGigWinningLine(winningLineInfo);
				}
				else
				{
					pSet.AddWinningLine(winningLineInfo);
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Timer callback from substate 4: ends the current line cycle and starts a new one at 1400
		/// ms, so winning lines keep cycling until ClearActionForPayline stops the timer.
		/// </summary>
		private void RecyclePaylines()
		{
			float timeUntilFullCycle = 1400f;
			int reel = ((!m_DragonSymbol[_iCurrentActiveGIG]) ? _iCurrentActiveGIG : (5 + _iCurrentActiveGIG));
			mGIG_Reels[reel].ReelSetForGameInGame.EndPaylineCycle(false);
			mGIG_Reels[reel].ReelSetForGameInGame.SetPaylinesToCycle(timeUntilFullCycle);
		}
	}
}
