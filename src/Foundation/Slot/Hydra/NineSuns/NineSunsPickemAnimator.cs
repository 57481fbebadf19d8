/*
 * Pairs one pick'em sun sprite with its id, an active flag, and the type and value of the prize
 * tied to it. Update and Draw only forward to the sprite. A new animator starts active, with
 * PickemType -1 and PickemValue 0.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.NineSuns
{
	public class NineSunsPickemAnimator
	{
		#region Data
		
		PhantomSprite sprite_PickEm_Sun;
		bool bIsActive;
		PhantomPickemPrize pPickemPrize;
		int pickemID;
		
		#endregion

		#region Constructor
		
		public NineSunsPickemAnimator( int pickemId, PhantomSprite pickem  )
		{
			pickemID = pickemId;
			sprite_PickEm_Sun = pickem;
			// set default active
			bIsActive = true;
			PickemType = -1;
			
			PickemType = -1;
		}
		#endregion

		#region Properties
		public int PickemID 
		{ 
				get { return pickemID; }
		}
		
		public PhantomSprite Sprite_PickEm_Sun
		{
			get { return  sprite_PickEm_Sun;  }
		}

		public bool IsActive 
		{
			get { return bIsActive;  }
			set { bIsActive = value; }
		} 

		public int PickemType { get; set; }

		public long PickemValue { get; set; }
		#endregion

		#region Function

		public void Update()
		{
			sprite_PickEm_Sun.Update();
		}

		public void Draw()
		{
			sprite_PickEm_Sun.Draw();
		}

		/// <summary>
		/// Only clears the active flag; the sprite still updates and draws if callers keep calling
		/// Update and Draw.
		/// </summary>
		public void DeactivateSun()
		{
			bIsActive = false;
		}
		#endregion
	}
}
