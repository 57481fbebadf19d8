/*
 * Holds the template for one symbol's animation: a composition plus optional particle systems,
 * each tied to a layer index. It produces new symbol sprites from that template on request.
 */
using UnityEngine;
using System.Collections.Generic;

using RENNOTIA.Foundation.Slot.Asgard;
using RENNOTIA.Foundation.Slot.ClientModel;
using RENNOTIA.Foundation.Slot.ClientModel.Rest;
using RENNOTIA.Foundation.Slot.ClientServer;
using RENNOTIA.Foundation.Slot.PP2D;

using SheetName = RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel.MonopolySuperGrandHotelTilesetSheets;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	public class MonopolySuperGrandHotelSymbolAnimType
	{

		AnimatingAEComposition _aeComp;
		List<PhantomParticleSystem> _list_particles;
		/// <summary>
		/// Runs in parallel with _list_particles: entry i is the layer that particle i replaces,
		/// and AddParticle keeps both lists the same length.
		/// </summary>
		List<int> _list_iAttachLayer;
		int _iSymbolID;

		#region Constructor

		
		public MonopolySuperGrandHotelSymbolAnimType(int symbolID, AnimatingAEComposition aeComp)
		{
			_iSymbolID = symbolID;
			_aeComp = aeComp;

			_list_particles = new List<PhantomParticleSystem>();
			_list_iAttachLayer = new List<int>();
		}

		#endregion

		#region Accessors

		public int SymbolID { get { return _iSymbolID; } }

		public void AddParticle(PhantomParticleSystem part, int attachLayer)
		{
			_list_particles.Add(part);
			_list_iAttachLayer.Add(attachLayer);
		}

		/// <summary>
		/// Changes the template composition, so sprites produced by later GetNewSprite calls use
		/// the new clip rect.
		/// </summary>
		public void SetCLipRect(PhantomRect clipRect)
		{
			_aeComp.CreateRelativeClipRect(clipRect);
		}

		public MonopolySuperGrandHotelSymbolSprite GetNewSprite()
		{
			// Works on a clone of the template composition, not on the template itself.
			PhantomSprite newsprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp.Clone(), new PhantomPoint(), 1f);

			if(_list_particles.Count > 0)
			{

				for(int i = 0; i < _list_particles.Count; i++)
				{
					// Particle i goes onto layer _list_iAttachLayer[i]. For example, particles
					// added with layers 3 and 5 become particle sprites on those two layers of the
					// new composition.
					newsprite.GetAEComp().ReplaceLayerWithPhantomSprite(_list_iAttachLayer[i], PhantomSpriteFactory.CreateParticleSprite(_list_particles[i].Clone(), new PhantomPoint(), 1f, true, true), false);
				}
			
				// Only runs when at least one particle was attached; a symbol without particles
				// gets the bare composition clone.
				newsprite.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			}
			

			return new MonopolySuperGrandHotelSymbolSprite(_iSymbolID, newsprite);

		}

		#endregion

	}
}
