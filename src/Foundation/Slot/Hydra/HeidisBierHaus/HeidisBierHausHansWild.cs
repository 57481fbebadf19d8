using UnityEngine;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class HeidisBierHausHansWild
    {

        #region instance-fields
        HeidisBierHausAssetMap _assetMap_HBH;
        HydraReelSet _reelSet_Free;
        HeidisBierHausMathModel _mathModel_HBH;
        HeidisBierHausCharacterAnimation _charAnim;
        PhantomSprite _sprite_HansRemaining;
        PhantomSprite _sprite_HansRemainingText;

        List<SlotSymbolPosition> _positions_HansLockedSymbols;
        PhantomSprite[] _sprites_HansLockedWildList;
        PhantomSprite _sprites_Particle_HansWild;

        bool[] _bHansWildSpins;//whether there is wild for free spin or not ..

        bool _bHansActivated;//if there is hans wild
        int _iHansCurrentCount;//running free spin index.
        int _iHansCount;
        float _fHansDuration;//hans animation duration.
        float _fAnimDelay = 500f;

        #endregion

        #region constructor

        public HeidisBierHausHansWild(HeidisBierHausAssetMap pAssetMap_HBH,
                                        HeidisBierHausMathModel pMathModel_HBH,
                                        HydraReelSet pReelSet_Free,
                                        HeidisBierHausCharacterAnimation pCharAnim,
                                        PhantomFont pFont)
        {
            _assetMap_HBH = pAssetMap_HBH;
            _mathModel_HBH = pMathModel_HBH;
            _reelSet_Free = pReelSet_Free;
            _charAnim = pCharAnim;

            PhantomPoint tempPoint = _assetMap_HBH.coordLoader_HBH.GetMidPoint(9); ;
            _sprite_HansRemainingText = PhantomSpriteFactory.CreateFontSprite(pFont, tempPoint, 1f, string.Empty, 1f);
            _sprite_HansRemainingText.SetDrawWithinWidth(_assetMap_HBH.coordLoader_HBH.GetRect(9).w);
            _sprite_HansRemainingText.SetScale(1f);
            InitAllLists();
            InitPhantomSprite();
        }

        #endregion 

        #region initialization
        void InitAllLists()
        {
            _sprites_HansLockedWildList = new PhantomSprite[10];
            _positions_HansLockedSymbols = new List<SlotSymbolPosition>();
        }

        void InitPhantomSprite()
        {
            for(int i = 0 ; i < 10; i++)
            {
                _sprites_Particle_HansWild = PhantomSpriteFactory.CreateParticleSprite(_assetMap_HBH.particle_HansWild.Clone(), 
                                                                                        default(PhantomPoint),
                                                                                        1f, true, true);
                PhantomSprite holder = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_HansWild.Clone(), HeidisBierHausSlotEnums.point_Center , 0f);

                holder.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprites_Particle_HansWild, false);
                holder.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                _sprites_HansLockedWildList[i] = holder;
            }
            _sprite_HansRemaining = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_Hans_Remaining, HeidisBierHausSlotEnums.point_Center, 0f);
        }

        #endregion

        #region spin-progression

        public void SetHansCount(int count)
        {
            int tempReduceLogic = 3;
            if(!_bHansActivated)
                _iHansCurrentCount = 0;

            _iHansCount += tempReduceLogic;
            string textHholder = _iHansCount.ToString();
            _sprite_HansRemainingText.SetText(textHholder);
            _sprite_HansRemaining.SetFadeLevel(1f);
            _sprite_HansRemainingText.SetFadeLevel(1f);
        }

        public bool isHansWild()
        {
            if (!_bHansActivated)
                return false;

            if (_iHansCurrentCount >= _bHansWildSpins.Length)
                return false;

            return _bHansWildSpins[_iHansCurrentCount];
        }

        #endregion

        #region free-spin-wild

        List<SlotSymbolPosition> GetHansLockedWildPosition(bool[][] lockedwildpos)
        {
            bool[][] temparr = new bool[6][]
            {
                        new bool[6],
                        new bool[6],
                        new bool[6],
                        new bool[6],
                        new bool[6],
                        new bool[6]
            };

            int i = 0;
            int j = 0;

            // Convert rows to columns
            for (i = 0; i < 6; i++)
            {
                for (j = 0; j < 6; j++)
                {
                    temparr[j][i] = lockedwildpos[i][j];
                }
            }

            _positions_HansLockedSymbols = _mathModel_HBH.GenerateHansWildsLocations(temparr);

            List<SlotSymbolPosition> temppos = new List<SlotSymbolPosition>();
            for (i = 0; i < _positions_HansLockedSymbols.Count; i++)
            {
                if (_positions_HansLockedSymbols[i].reel >= 0 && _positions_HansLockedSymbols[i].row >= 0)
                {
                    temppos.Add(_positions_HansLockedSymbols[i]);
                }
            }
            _positions_HansLockedSymbols = temppos;

            return _positions_HansLockedSymbols;
        }

        void DisplayHansWild()
        {
            float currtime = PhantomUtil.PhantomGetTimeMS();

            int i;
            HydraReelSet reelset = _reelSet_Free;
            HydraSymbol currsymbol;
            
            int samplenum = 2;
            int dnum = 2;
            int temp = 1;

            _sprite_HansRemaining.QueueFade(0f, 1f, 0f, 200f);
            _sprite_HansRemainingText.QueueFade(0f, 1f, 0f, 100f);

            CalculateHansSpinDuration();

            float teempDelayVar = _charAnim.HansAnimation(_fHansDuration) ;
            _fHansDuration += 4500f;

            if(_iHansCount > temp)
            {
                _sprite_HansRemaining.QueueFade(teempDelayVar, 0f, 1f, 100f);
                _sprite_HansRemainingText.QueueFade(teempDelayVar, 0f, 1f, 100f);
            }
                
            for (i = 0; i < _positions_HansLockedSymbols.Count; i++)
            {
                currsymbol = reelset.GetHydraSymbolImage(_positions_HansLockedSymbols[i].reel, _positions_HansLockedSymbols[i].row + 1);
                _sprites_HansLockedWildList[i].SetMidPosition(currsymbol.GetMidPosition().Clone());
                _sprites_HansLockedWildList[i].QueueFade(currtime + _fAnimDelay * i, 1f, 100f);
                _sprites_HansLockedWildList[i].QueueStartAnimation(currtime + _fAnimDelay * i);
                _sprites_HansLockedWildList[i].QueuePlaySound(currtime + _fAnimDelay * i, _assetMap_HBH.samples_HansWild[samplenum]);

                if (samplenum == temp)
                {
                    dnum++;
                    samplenum = dnum;
                }
                else
                    samplenum = 1;
            }

            _iHansCount--;
            string textholder = _iHansCount.ToString();
            _sprite_HansRemainingText.SetText(textholder);
        }

        public void ApplyHansWild()
        {
            if (!_bHansActivated)
                return;

            int i;
            HydraReelSet reelset = _reelSet_Free;

            for (i = 0; i < _positions_HansLockedSymbols.Count; i++)
            {
                HydraSymbol currsym = reelset.GetHydraSymbolImage(_positions_HansLockedSymbols[i].reel, _positions_HansLockedSymbols[i].row + 1);
                currsym.SetWildBehavior(true, true);
                currsym.SetSymbolAsDirty();
            }

            if (_iHansCurrentCount < _bHansWildSpins.Length)
                _iHansCurrentCount++;
            
            else _iHansCurrentCount = _bHansWildSpins.Length;
        }

        private void CalculateHansSpinDuration()
        {
            float fDurationHolder = 0f;

            float AEDuration = _assetMap_HBH.aeComp_HansWild.GetAnimationDuration();
            float UnAnimatedPart = AEDuration - _fAnimDelay;

            fDurationHolder = (AEDuration - UnAnimatedPart) * _positions_HansLockedSymbols.Count;

            _fHansDuration = fDurationHolder;
        }

        public float HansSpinDuration()
        {
            return _fHansDuration;
        }


        #endregion

        #region check-update-draw

        public bool CheckHansWild(bool[][] lockedwildpos)
        {
            if (!_bHansActivated)
                return false;

            if (CheckIfReelSetIsLocked(lockedwildpos))
                return false;

#if UNITY_EDITOR
            SGDebug.LogInfo("Lock Position Count ... " + GetHansLockedWildPosition(lockedwildpos).Count);
#endif

            if (isHansWild() && GetHansLockedWildPosition(lockedwildpos).Count > 0)
            {
                DisplayHansWild();
                return true;
            }

            return false;
        }

        public bool CheckIfReelSetIsLocked(bool[][] lockedwildpos)
        {
            int lockcount = 0;
            int i = 0;
            int j = 0;

            for (i = 0; i < 6; i++)
            {
                for (j = 0; j < 6; j++)
                {
                    if (lockedwildpos[i][j])
                    {
                        lockcount++;
                    }
                }
            }
            if (lockcount == 36)
            {
#if UNITY_EDITOR
                SGDebug.LogInfo("number of real wilds are 36 ... something is wrong !!!");
#endif
                _sprite_HansRemaining.SetFadeLevel(0f);
                _sprite_HansRemainingText.SetFadeLevel(0f);
                return true;
            }

            return false;
        }

        public void UpdateHansWildArray(int freespincount, int totalcount)
        {
            if (_bHansActivated)
            {
                int length = _bHansWildSpins.Length - _iHansCurrentCount;
                int totallen = totalcount;
                bool[] temp = new bool[totallen];
                bool[] temp2 = _mathModel_HBH.GetHansSpins(freespincount);
                int j = 0;
                int i = 0;
                int pos = _iHansCurrentCount;

                for (i = 0; i < length; i++)
                {
                    temp[i] = _bHansWildSpins[pos];
                    pos++;
                }

                for (i = length; i < totallen; i++)
                {
                    temp[i] = temp2[j];
                    if (j < temp2.Length - 1)
                        j++;
                    else
                        break;
                }

                _bHansWildSpins = temp;
                _iHansCurrentCount = 0;
            }
            else
            {
                _bHansWildSpins = _mathModel_HBH.GetHansSpins(freespincount);
            }

            _bHansActivated = true;
        }

        public void FreeSpinClear()
        {
            if (!_bHansActivated)
                return;

            int i = 0;
            for (i = 0; i < _sprites_HansLockedWildList.Length; i++)
            {
                _sprites_HansLockedWildList[i].SetFadeLevel(0f);
                _sprites_HansLockedWildList[i].SetCurrentTile(1);
                _sprites_HansLockedWildList[i].ClearActionsQueue();
                _sprites_HansLockedWildList[i].StopAnimation();
            }
            for (i = 0; i < _assetMap_HBH.samples_HansWild.Length; i++)
                _assetMap_HBH.samples_HansWild[i].Stop();

            _positions_HansLockedSymbols.Clear();
            _fHansDuration = 0f;

        }

        public void FreeGameClear()
        {
            FreeSpinClear();
            _bHansActivated = false;
            _bHansWildSpins = null;
            _iHansCurrentCount = 0;
            _iHansCount = 0;
        }

        public void Update()
        {
            if (!_bHansActivated)
                return;

            int i = 0;
            for (i = 0; i < _sprites_HansLockedWildList.Length; i++)
            {
                _sprites_HansLockedWildList[i].Update();
            }
            _sprite_HansRemainingText.Update();
            _sprite_HansRemaining.Update();
        }

        public void Draw()
        {
            if (!_bHansActivated)
                return;

            int i = 0;
            for (i = 0; i < _sprites_HansLockedWildList.Length; i++)
            {
                _sprites_HansLockedWildList[i].Draw();
            }
            _sprite_HansRemaining.Draw();
            _sprite_HansRemainingText.Draw();
        }
        #endregion

    }
}//namespace
