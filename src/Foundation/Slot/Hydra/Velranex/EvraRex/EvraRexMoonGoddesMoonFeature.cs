/*
 * Runs a moon reveal sequence: prize data and per-moon sprites are prepared up front, then a
 * per-frame state machine reveals one moon at a time, applies multiplier prizes and reports when
 * it is done. SetupMoonAnimation must be called once per prize, in prize order, before InitBonus,
 * because InitBonus writes each prize's labels into the symbol sprite at the same index. Update
 * steps through the intro, reveal and finish states using a hidden timer sprite whose queued dummy
 * actions act as waits, and Render draws the sprites that Update advances. Callers poll IsFinished
 * and then read the free games, multiplier and credits awarded.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EvraRex
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class EvraRexMoonGoddesMoonFeature
    {
        //Local Variables
        private int _iCurrentMoon;
        private int _iMultiplier;
        private int _iNumOfRetriggersAwarded;
        /// <summary>
        /// Drives Update; it starts idle, so IsFinished is true until InitBonus moves it to the
        /// intro state.
        /// </summary>
        private int _iState;
        private const int _STATE_INTRO = 0,
                          _STATE_REVEAL = 1,
                          _STATE_FINISH = 2,
                          _STATE_IDLE = 3;
        private PhantomPickemPrizeList _ppp_Prizes;
        private bool _bInstaSpinsEnabled;
        private bool _bShowAsCash;
        private long _lBetPerLine;
        private long _lCreditsWon;
        private EvraRexAssetMap _assetMap_Game;
        /// <summary>
        /// Never drawn; it only holds queued dummy actions, and their completion marks the end of
        /// each wait in Update.
        /// </summary>
        private PhantomSprite _sprite_Timer;
        private List<PhantomSprite> _sprites_MoonSymbols,
            _sprites_MoonParticles;

        //Constructor
        public EvraRexMoonGoddesMoonFeature(EvraRexAssetMap _assetMap, bool bIsInstSpinsEnabled, bool bShowAsCash)
        {
            _assetMap_Game = _assetMap;
            _bShowAsCash = bShowAsCash;
            _bInstaSpinsEnabled = bIsInstSpinsEnabled;
            _sprites_MoonSymbols = new List<PhantomSprite>();
            _sprites_MoonParticles = new List<PhantomSprite>();
            _sprite_Timer = new PhantomSprite();
            _iState = _STATE_IDLE;
        }

        public int MultiplierAward
        {
            get { return _iMultiplier; }
        }
        public int RetriggerAward
        {
            get { return _iNumOfRetriggersAwarded; }
        }
        public long CreditsWon
        {
            get { return _lCreditsWon; }
        }

        public bool IsFinished
        {
            get { return _iState == _STATE_IDLE; }
        }

        //Functions
        public void InitBonus(PhantomPickemPrizeList ppp_PrizeList, long lBetPerLine, int iStartingMultiplier)
        {
            // Free games and credits are totalled here for the whole prize list, while multiplier
            // prizes are applied one at a time as Update reveals them.
            _ppp_Prizes = ppp_PrizeList;
            _iMultiplier = iStartingMultiplier;
            _iNumOfRetriggersAwarded = 0;
            _lCreditsWon = 0;
            _iCurrentMoon = 0;
            _lBetPerLine = lBetPerLine;
            _iState = _STATE_INTRO;

            // Declared outside the loop, so a prize type other than 0, 1 or 2 writes the previous
            // prize's labels onto its moon.
            string szPrizeType = string.Empty,
                    szPrizeValue = string.Empty;
            for (int i = 0; i < _ppp_Prizes.prizes.Count; i++)
            {
                switch (_ppp_Prizes.prizes[i].iPrizeType)
                {
                    case 0:
                        // For example, a type 0 prize of value 2 adds 2 retriggers and labels the
                        // moon FREE GAMES with +2, while value 1 gives FREE GAME.
                        _iNumOfRetriggersAwarded += (int)_ppp_Prizes.prizes[i].iPrizeValue;
                        if(_ppp_Prizes.prizes[i].iPrizeValue > 1)
					    {
						    szPrizeType = "FREE GAMES";
					    }
					    else
					    {
						    szPrizeType = "FREE GAME";
					    }
					    szPrizeValue = string.Concat("+", _ppp_Prizes.prizes[i].iPrizeValue);
					    break;
				    case 1:
					    szPrizeType = "MULTIPLIER";
					    szPrizeValue = string.Concat(_ppp_Prizes.prizes[i].iPrizeValue , "x");
					    break;
				    case 2:
					    szPrizeType = "CREDITS";
					    // Credits are the prize value times the bet per line, e.g. 5 × 10 = 50
					    // pennies; the format flag is set only when the bet per line is at least
					    // 100.
					    szPrizeValue = HydraUtil.GetFormattedNumberStringFromPennies(_ppp_Prizes.prizes[i].iPrizeValue * lBetPerLine, true, _lBetPerLine >= 100, false, 0, _bShowAsCash);
					    _lCreditsWon += _ppp_Prizes.prizes[i].iPrizeValue * lBetPerLine;
					    break;
			    }
			    // Indexes the symbol list by prize position, so SetupMoonAnimation must have added
			    // at least as many sprites as there are prizes.
			    _sprites_MoonSymbols[i].GetAEComp().GetLayer(14).GetReplacementSprite().SetText(szPrizeType);
			    _sprites_MoonSymbols[i].GetAEComp().GetLayer(15).GetReplacementSprite().SetText(szPrizeValue);
            }
        }

        public void SetupMoonAnimation(PhantomPoint symbolPoint)
        {
            // Each call clones a fresh particle sprite and symbol sprite, both hidden and centred
            // on the given point, so the calls must follow the prize order.
            PhantomSprite sprite_MoonParticle = _assetMap_Game.sprite_MG_MoonParticle.Clone();
            sprite_MoonParticle.SetFadeLevel(0);

            PhantomSprite sprite_MoonSymbol = _assetMap_Game.sprite_MG_MoonSymbolReveal.Clone();
            sprite_MoonSymbol.SetFadeLevel(0);
            
            sprite_MoonParticle.SetMidPosition(symbolPoint);
            sprite_MoonSymbol.SetMidPosition(symbolPoint);

            _sprites_MoonParticles.Add(sprite_MoonParticle);
            _sprites_MoonSymbols.Add(sprite_MoonSymbol);
        }

        public void ResetSpinVariables()
        {
            // Empties both lists; SetupMoonAnimation must refill them before the next InitBonus,
            // Render or Update touches a moon.
            _sprites_MoonParticles.Clear();
            _sprites_MoonSymbols.Clear();
        }

        //Graphics
        public void Render()
        {
            // Particles are drawn before symbols so each symbol sits on top; both lists grow
            // together, so the symbol count bounds both.
            for (int i = 0; i < _sprites_MoonSymbols.Count; i++)
            {
                _sprites_MoonParticles[i].Draw();
                _sprites_MoonSymbols[i].Draw();
            }
            _assetMap_Game.sprite_MG_Multiplier_Trail.Draw();
        }
        public void Update()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            _sprite_Timer.Update();

            switch (_iState)
            {
                // Each intro waits for the previous wait to finish, then shows the particle at
                // once and fades the symbol in over 500 ms.
                case _STATE_INTRO:
                    if (_sprite_Timer.ActionsComplete())
                    {
                        _sprites_MoonParticles[_iCurrentMoon].SetFadeLevel(1.0f);
                        _sprites_MoonSymbols[_iCurrentMoon].QueueFade(fTime, 0.0f, 1.0f, 500);
                        _sprites_MoonParticles[_iCurrentMoon].StartAnimation();

                        switch (_ppp_Prizes.prizes[_iCurrentMoon].iPrizeType)
                        {
                            case 0:
                                _assetMap_Game.sample_AL_MGFG_Award_FG.Play();
                                break;
                            case 1:
                                _assetMap_Game.sample_AL_MGFG_Award_Mult.Play();
                                // Multiplier prizes add to the running multiplier, capped at 10:
                                // e.g. 8 plus a 3x prize gives 10, not 11.
                                _iMultiplier += (int)_ppp_Prizes.prizes[_iCurrentMoon].iPrizeValue;
                                if (_iMultiplier >= 10)
                                {
                                    _iMultiplier = 10;
                                }
                                // The trail starts at the moon, fades in at 500 ms and moves to
                                // the meter point until 1000 ms; the meter text and ding change at
                                // 1000 ms, so the number updates as the trail arrives.
                                _assetMap_Game.sprite_MG_Multiplier_Trail.SetMidPosition(_sprites_MoonSymbols[_iCurrentMoon].GetMidPosition());
                                _assetMap_Game.sprite_MG_Multiplier_Trail.QueueFade(fTime + 500, 0.0f, 1.0f);
                                _assetMap_Game.sprite_MG_Multiplier_Trail.QueueStartAnimation(fTime + 500);
                                _assetMap_Game.sprite_MG_Multiplier_Trail.QueueMoveFromCurrentPosition(fTime + 500, _assetMap_Game.Coords.GetMidPoint(28), 500);
                                _assetMap_Game.sprite_MG_Multiplier_Trail.QueueStopAnimation(fTime + 500 + 500);
                                _assetMap_Game.sprite_MG_Meter_Font.QueueChangeText(fTime + 1000, _iMultiplier + "x");
                                _assetMap_Game.sprite_MG_Meter_Font.QueuePlaySound(fTime + 1000, _assetMap_Game.sample_AL_MGFG_Award_Mult_Ding);
                                break;
                            case 2:
                                _assetMap_Game.sample_AL_MGFG_Award_Credits.Play();
                                break;
                        }

                        _iState = _STATE_REVEAL;
                        // The reveal lasts as long as the symbol's own animation; when that wait
                        // ends, the REVEAL case moves on.
                        _sprite_Timer.QueueDummyAction(fTime, _sprites_MoonSymbols[_iCurrentMoon].GetAEComp().GetAnimationDuration());
                    }
                    break;
                case _STATE_REVEAL:
                    if (_sprite_Timer.ActionsComplete())
                    {
                        MoveToNextMoon();
                    }
                    break;
                case _STATE_FINISH:
                    if (_sprite_Timer.ActionsComplete())
                    {
                        _iState = _STATE_IDLE;
                    }
                    break;
            }

            // While the reveal wait is still pending, a mouse press or insta spins cuts it short;
            // with insta spins on, this can fire on the same frame the reveal begins.
            if (!_sprite_Timer.ActionsComplete() && _iState == _STATE_REVEAL)
            {
                if (PhantomUtil.IsMouseButtonDown() || _bInstaSpinsEnabled)
                {
                    MoveToNextMoon();
                }
            }

            UpdateGraphics();
        }

        void MoveToNextMoon()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // Clearing the queue drops any remaining reveal wait, so a skipped reveal and a
            // completed one continue the same way.
            _sprite_Timer.ClearActionsQueue();
            _sprites_MoonSymbols[_iCurrentMoon].SetFadeLevel(1);
            _sprites_MoonParticles[_iCurrentMoon].StopAnimation();
            _sprites_MoonSymbols[_iCurrentMoon].QueueFade(fTime, 1.0f, 0.0f, 500);
            // Queues a 1500 ms wait: the 500 ms fade-out plus a 1000 ms pause before the next
            // intro or the finish.
            _sprite_Timer.QueueDummyAction(fTime, 500 + 1000);

            // With iPrizeCount 3, moons 0 and 1 go back to intro and moon 2 goes to finish, which
            // turns idle after the 1500 ms wait.
            if (_iCurrentMoon < _ppp_Prizes.iPrizeCount - 1)
            {
                _iCurrentMoon++;
                _iState = _STATE_INTRO;
            }
            else
            {
                _iState = _STATE_FINISH;
            }
        }

		public void UpdateGraphics()
		{
            // Advances every moon sprite and the multiplier trail; Update calls this each frame
            // after the state logic, so queued fades and moves play out.
            for (int i = 0; i < _sprites_MoonSymbols.Count; i++)
            {
                _sprites_MoonParticles[i].Update();
                _sprites_MoonSymbols[i].Update();
            }
            _assetMap_Game.sprite_MG_Multiplier_Trail.Update();
        }
	}
}
