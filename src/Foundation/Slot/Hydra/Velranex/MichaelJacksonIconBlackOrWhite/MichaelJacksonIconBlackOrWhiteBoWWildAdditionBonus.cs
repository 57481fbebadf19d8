/*
 * Runs the wild-addition sequence as two substates on the base class timer. The intro plays a
 * retrigger and a text animation on spins other than 1, then fades in the enter composition. The
 * drop step swaps the enter composition for the exit one while queuing five swoosh sounds.
 * InitBonus builds each composition by cloning assets and filling numbered layers with base symbol
 * clones or particles, but skips the enter composition on spin 1, where CreateEnterSpriteEarly
 * must already have built it. UpdateBonus advances only the substate and the sound handler, so the
 * owner must also call UpdateGameObjectsOutsideOfBonus and Draw, which key off null checks on the
 * sprite fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
	[Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class MichaelJacksonIconBlackOrWhiteBoWWildAdditionBonus : MichaelJacksonIconBlackOrWhiteBonus 
	{
		private const int SUBSTATE_INTRO		= 100;
		private const int SUBSTATE_DROP_WILDS	= 101;
		
		MichaelJacksonIconBlackOrWhiteAssetMap _assetMap_Game;
		PhantomPoint _point_CenterScreen;

		PhantomSprite _sprite_SoundHandler;
		PhantomSprite _sprite_WildRetrigger;
		PhantomSprite _sprite_WildText;
		
		PhantomSprite _sprite_WildTextParticle;
		PhantomSprite _sprite_WildEnter;
		PhantomSprite _sprite_WildExit;
		
		/// <summary>
		/// Clip rects for the retrigger and exit compositions, taken from coordinate entries 130
		/// and 132.
		/// </summary>
		PhantomRect _rect_WildRetrigger;
		PhantomRect _rect_WildExit;
		
		public MichaelJacksonIconBlackOrWhiteBoWWildAdditionBonus(MichaelJacksonIconBlackOrWhiteAssetMap assetMap_game)
		{
			_assetMap_Game	= assetMap_game;
			_point_CenterScreen = _assetMap_Game.Coords.GetMidPoint(2);
			
			_rect_WildRetrigger	=	_assetMap_Game.Coords.GetRect(130);
			_rect_WildExit		=	_assetMap_Game.Coords.GetRect(132);
            
            _sprite_SoundHandler = new PhantomSprite();
			
			bonusEnterFuncs.Add(SUBSTATE_INTRO, EnterBoWWildPlacementIntroSubstate);
			bonusEnterFuncs.Add(SUBSTATE_DROP_WILDS, EnterBoWDropWildsSubstate);
			
			bonusUpdateFuncs.Add(SUBSTATE_INTRO, UpdateBoWWildPlacementIntroSubstate);
			bonusUpdateFuncs.Add(SUBSTATE_DROP_WILDS, UpdateBoWDropWildsSubstate);
		}
		
		/// <summary>
		/// On spin 1, InitBonus skips building the enter composition and the intro skips the
		/// retrigger and text part.
		/// </summary>
		public int CurrentSpin { get; set; }
		public List<int> WildReelsForSpin { get; set; }
		
		public override void InitBonus()
		{
			base.InitBonus();
			int i;

			AnimatingAEComposition ae_comp_wildRetrigger = _assetMap_Game._aeComp_BW_Wild_Retrigger_AECompData.Clone();
			// Layers 0 to 14 each get a fresh clone of the first reel symbol composition;
			// DestroySprites releases those same 15 replacements.
			for (i = 0; i < 15; i++)
			{   
				ae_comp_wildRetrigger.ReplaceLayerWithPhantomSprite(i,PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComps_BaseSymbolAECompsForReels[0].Clone(), new PhantomPoint(), 1.0f)); //Placed here for important pointer reasons
			}
			
			_sprite_WildRetrigger	=	PhantomSpriteFactory.CreateAnimatingAECompSprite
			(
				ae_comp_wildRetrigger, _point_CenterScreen, 0
			);
			
			_sprite_WildText = PhantomSpriteFactory.CreateAnimatingAECompSprite
			(
				_assetMap_Game._aeComp_BW_Wild_Text_AECompData.Clone(), _point_CenterScreen, 0
			);
			
			_sprite_WildTextParticle	=	PhantomSpriteFactory.CreateParticleSprite
			(
				_assetMap_Game._particle_BW_Wild_Text.Clone(), _point_CenterScreen, 1.0f
			);
						
			// This build replaces any enter sprite from CreateEnterSpriteEarly. Its base symbol
			// clones, their layer 0 composition and their layer 8 particles are all set to loop.
			if(CurrentSpin != 1)
			{
				AnimatingAEComposition ae_comp_wildenter = _assetMap_Game._aeComp_BW_Wild_Enter_AECompData.Clone();
				for (i = 0; i < MichaelJacksonIconBlackOrWhiteSlotEnums.LAYER_LIST_BW_WILD_ENTER.Length; i++)
				{   
					AnimatingAEComposition regularSymbolForLayers = _assetMap_Game._aeComps_BaseSymbolAEComps[0].Clone();
					regularSymbolForLayers.SetLoopFlag(true);
					regularSymbolForLayers.GetLayer(0).GetReplacementSprite().GetAEComp().SetLoopFlag(true);
					regularSymbolForLayers.GetLayer(8).GetReplacementSprite().GetParticleSystem().SetLoops(true);
					
					ae_comp_wildenter.ReplaceLayerWithPhantomSprite(MichaelJacksonIconBlackOrWhiteSlotEnums.LAYER_LIST_BW_WILD_ENTER[i],PhantomSpriteFactory.CreateAnimatingAECompSprite(regularSymbolForLayers, new PhantomPoint(), 1.0f)); //Placed here for important pointer reasons
				}
				
				// Layer 31 holds the enter particle; DestroySprites releases it from the same
				// index.
				ae_comp_wildenter.ReplaceLayerWithPhantomSprite(31,PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BW_Wild_Enter.Clone(), new PhantomPoint(), 1.0f));
				
				_sprite_WildEnter = PhantomSpriteFactory.CreateAnimatingAECompSprite
				(
					ae_comp_wildenter, _point_CenterScreen, 0
				);
			}
			
			// Built on every spin. Entry i of the parallel exit lists pairs a symbol layer with a
			// particle layer.
			AnimatingAEComposition ae_comp_wildexit = _assetMap_Game._aeComp_BW_Wild_Exit_AECompData.Clone();
			for (i = 0; i < MichaelJacksonIconBlackOrWhiteSlotEnums.LAYER_LIST_BW_WILD_EXIT_AECOMPS.Length; i++)
			{   
				AnimatingAEComposition regularSymbolForLayers = _assetMap_Game._aeComps_BaseSymbolAEComps[0].Clone();
				regularSymbolForLayers.SetLoopFlag(true);
				regularSymbolForLayers.GetLayer(0).GetReplacementSprite().GetAEComp().SetLoopFlag(true);
				regularSymbolForLayers.GetLayer(8).GetReplacementSprite().GetParticleSystem().SetLoops(true);
				
				ae_comp_wildexit.ReplaceLayerWithPhantomSprite(MichaelJacksonIconBlackOrWhiteSlotEnums.LAYER_LIST_BW_WILD_EXIT_AECOMPS[i],PhantomSpriteFactory.CreateAnimatingAECompSprite(regularSymbolForLayers, new PhantomPoint(), 1.0f)); //Placed here for important pointer reasons
				ae_comp_wildexit.ReplaceLayerWithPhantomSprite(MichaelJacksonIconBlackOrWhiteSlotEnums.LAYER_LIST_BW_WILD_EXIT_PARTICLES[i],PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BW_Wild_Exit, new PhantomPoint(), 1.0f, false, true));
			}
			
			_sprite_WildExit = PhantomSpriteFactory.CreateAnimatingAECompSprite
			(
				ae_comp_wildexit, _point_CenterScreen, 0
			);
			
			SwitchToSubstate(SUBSTATE_INTRO);
		}
		
		/// <summary>
		/// Releases layer replacements before their parent sprites. Expects all five sprites to
		/// exist, including the enter sprite, which on spin 1 must come from
		/// CreateEnterSpriteEarly.
		/// </summary>
		private void DestroySprites()
		{
			int i;
			for (i = 0; i < 15; i++)
			{   
				_sprite_WildRetrigger.GetAEComp().GetLayer(i).GetReplacementSprite().nullPointers(); //Prevent leaky memory
			}
			_sprite_WildRetrigger.nullPointers();
			_sprite_WildRetrigger = null;
			
			_sprite_WildText.nullPointers();
			_sprite_WildText = null;
			
			_sprite_WildTextParticle.KillParticles();
			_sprite_WildTextParticle.nullPointers();
			_sprite_WildTextParticle = null;
			
			_sprite_WildEnter.GetAEComp().GetLayer(31).GetReplacementSprite().nullPointers(); //Prevent leaky memory
			_sprite_WildEnter.nullPointers();
			_sprite_WildEnter = null;
			
			AnimatingAEComposition aeComp = _sprite_WildExit.GetAEComp();
			for (i = 0; i < MichaelJacksonIconBlackOrWhiteSlotEnums.LAYER_LIST_BW_WILD_ENTER.Length; i++)
			{   
				aeComp.GetLayer(MichaelJacksonIconBlackOrWhiteSlotEnums.LAYER_LIST_BW_WILD_EXIT_PARTICLES[i]).GetReplacementSprite().nullPointers();
			}
			_sprite_WildExit.nullPointers();
			_sprite_WildExit = null;
			
			GC.Collect();
		}
		
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			_sprite_SoundHandler.Update();
		}
		
		/// <summary>
		/// Let T be fTime, R the retrigger duration and D the text duration. On spins other than 1,
		/// the retrigger starts at T+1500 and the text at T+1500+R. At T+3000+R the retrigger fades
		/// out and the enter composition and sparkle start. The text stops at T+1500+R+D, one text
		/// duration after it started. On spin 1, the enter composition starts at T and the end
		/// marker is at T+1500.
		/// </summary>
		private void EnterBoWWildPlacementIntroSubstate(float fTime)
		{
			if(CurrentSpin != 1)
			{
				fTime += 1500;
				_sprite_WildRetrigger.QueueFade(fTime, 0, 1);
				_sprite_WildRetrigger.QueueStartAnimation(fTime);
				fTime += _sprite_WildRetrigger.GetAnimatingAEComp().GetAnimationDuration();
				
				_sprite_WildText.QueueFade(fTime, 0, 1);
				_sprite_WildText.QueueStartAnimation(fTime);
				_sprite_WildTextParticle.QueueStartAnimation(fTime);
				fTime += 1500;
			}
			
			_sprite_WildRetrigger.QueueFade(fTime, 1, 0);
			
			_sprite_WildEnter.QueueFade(fTime, 0, 1);
			_sprite_WildEnter.QueueStartAnimation(fTime);
			
			_sprite_SoundHandler.QueuePlaySound(fTime,_assetMap_Game._sample_MJ3_BOW_Trans_Sparkle);
			
			if(CurrentSpin != 1)
			{
				fTime += _sprite_WildText.GetAnimatingAEComp().GetAnimationDuration()-1500;
				_sprite_WildText.QueueFade(fTime, 1, 0);
				_sprite_WildText.QueueStopAnimation(fTime);
				_sprite_WildTextParticle.QueueStopAnimation(fTime);
				_sprite_WildTextParticle.QueueKillParticles(fTime);
			}
			else
			{
				fTime += 1500;
			}
			
			_sprite_BonusDummyTimer.QueueDummyAction(fTime, 0);
		}
		
		private void UpdateBoWWildPlacementIntroSubstate()
		{
			if (_sprite_BonusDummyTimer.ActionsComplete())
			{
				SwitchToSubstate(SUBSTATE_DROP_WILDS);
			}
		}
		
		/// <summary>
		/// Swooshes play at fixed offsets of 0, 1500, 2867, 4067 and 5100 ms from entry. Only the
		/// exit animation's duration sets the end marker.
		/// </summary>
		private void EnterBoWDropWildsSubstate(float fTime)
		{
			List<float> delays = new List<float>();
			delays.Add(0f);
			delays.Add(1500f);
			delays.Add(2867f);
			delays.Add(4067f);
			delays.Add(5100f);
			
			_sprite_WildEnter.QueueFade(fTime, 1, 0);
			_sprite_WildEnter.QueueStopAnimation(fTime);
			
			_sprite_WildExit.QueueFade(fTime, 0, 1);
			_sprite_WildExit.QueueStartAnimation(fTime);
			
			int i;
			float delay = 0;
			for(i = 0; i < delays.Count; i ++)
			{
				delay = delays[i];
				_sprite_SoundHandler.QueuePlaySound(fTime+delay,_assetMap_Game._sample_MJ3_BOW_Trans_Swoosh);
			}
			
			fTime += _sprite_WildExit.GetAnimatingAEComp().GetAnimationDuration();
			
			_sprite_BonusDummyTimer.QueueDummyAction(fTime, 0);
		}
		
		private void UpdateBoWDropWildsSubstate()
		{	
			if (_sprite_BonusDummyTimer.ActionsComplete())
			{
				// Sprites are released before switching to -1; IsBonusComplete turns true on the
				// next UpdateBonus.
				DestroySprites();
				
				SwitchToSubstate(-1);//Terminated
			}
		}
		
		/// <summary>
		/// The enter sprite is checked alone because CreateEnterSpriteEarly can build it before
		/// InitBonus. A non-null retrigger sprite stands for the whole InitBonus set, since those
		/// sprites are assigned there and cleared together in DestroySprites.
		/// </summary>
		public void UpdateGameObjectsOutsideOfBonus()
		{
			if(_sprite_WildEnter != null)
			{
				_sprite_WildEnter.Update();
			}
			
			if(_sprite_WildRetrigger != null)
			{
				_sprite_WildRetrigger.Update();
				_sprite_WildExit.Update();
				_sprite_WildText.Update();
				_sprite_WildTextParticle.Update();
			}
		}
		
		/// <summary>
		/// The retrigger and exit draw inside their own clip rects. The text and its particle draw
		/// unclipped after the exit, gated on it.
		/// </summary>
		public void Draw()
		{
			if(_sprite_WildRetrigger != null)
			{
				DrawUtils.SetClipRect(_rect_WildRetrigger);
				_sprite_WildRetrigger.Draw();
				DrawUtils.UnSetClipRect();
			}
			
			if(_sprite_WildEnter != null)
			{
				_sprite_WildEnter.Draw();
			}
			
			if(_sprite_WildExit != null)
			{
				DrawUtils.SetClipRect(_rect_WildExit);
				_sprite_WildExit.Draw();
				DrawUtils.UnSetClipRect();
				_sprite_WildText.Draw();
				_sprite_WildTextParticle.Draw();
			}
		}
		
		/// <summary>
		/// Builds the enter composition as InitBonus does, but the base symbol clones are not set
		/// to loop and the factory's last argument is 1 rather than 0.
		/// </summary>
		public void CreateEnterSpriteEarly()
		{
			int i;
			AnimatingAEComposition ae_comp_wildenter = _assetMap_Game._aeComp_BW_Wild_Enter_AECompData.Clone();
			for (i = 0; i < MichaelJacksonIconBlackOrWhiteSlotEnums.LAYER_LIST_BW_WILD_ENTER.Length; i++)
			{   
				ae_comp_wildenter.ReplaceLayerWithPhantomSprite(MichaelJacksonIconBlackOrWhiteSlotEnums.LAYER_LIST_BW_WILD_ENTER[i],PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComps_BaseSymbolAEComps[0].Clone(), new PhantomPoint(), 1.0f)); //Placed here for important pointer reasons
			}
			
			ae_comp_wildenter.ReplaceLayerWithPhantomSprite(31,PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BW_Wild_Enter.Clone(), new PhantomPoint(), 1.0f));
			
			_sprite_WildEnter = PhantomSpriteFactory.CreateAnimatingAECompSprite
			(
				ae_comp_wildenter, _point_CenterScreen, 1
			);
		}
	}
}
