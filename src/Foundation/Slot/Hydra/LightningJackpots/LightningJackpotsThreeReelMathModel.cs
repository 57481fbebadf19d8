/*
 *  LightningJackpotsThreeReelMathModel 
 * 
 *  A Math Model for Hydra Technical Interoperability.
 * 
 */ 

using UnityEngine;
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LightningJackpots 
{	
	/// <summary>
	/// Math model whose only addition to the inherited model is one reel probability key,
	/// registered in its constructor.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LightningJackpotsThreeReelMathModel : HydraPhantomMathModel
	{
        private const string STR_CONST_MAIN = "Main";
		
		public LightningJackpotsThreeReelMathModel()
		{
			// Each new instance adds "Main" to the inherited ReelProbKeys once, at construction.
			ReelProbKeys.Add(STR_CONST_MAIN);
		}
	}
}
