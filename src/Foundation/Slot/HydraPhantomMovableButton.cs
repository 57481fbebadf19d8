/*
 * Moves a button by a separate controller sprite: each Update, after the base class has tested
 * input, the controller's mid position becomes the centre of the hit rect and of the graphic
 * sprite. A click is thus judged against the previous frame's rect, and the base textures stay at
 * the draw point.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	public class HydraPhantomMovableButton : HydraPhantomButton
	{
		public PhantomSprite ButtonController { get; private set; }
		public PhantomSprite ButtonGraphic    { get; private set; }

		public HydraPhantomMovableButton(
			PhantomSprite sprite_ButtonGraphic, 
			PhantomRect moRect, 
			PhantomPoint midPoint, 
			PhantomTexture base_Texture, 
			PhantomTexture mo_Texture, 
			PhantomTexture oc_Texture, 
			PhantomTexture disabled_Texture
		) : base(
			moRect, 
			midPoint, 
			base_Texture, 
			mo_Texture, 
			oc_Texture, 
			disabled_Texture
		)
		{
			ButtonController = new PhantomSprite();
			
			ButtonGraphic = sprite_ButtonGraphic;
		}
		
		public override void Update()
		{
			base.Update();
			
			ButtonController.Update();
			
			PhantomPoint point_Center = ButtonController.GetMidPosition();

			PhantomRect rect_Clickable = GetMORect();
			
			rect_Clickable.SetCenter(point_Center);
			
			// SetMORect also recomputes the draw-point-to-rect offset that SetLocationUsingOffset
			// uses.
			SetMORect(rect_Clickable);

			ButtonGraphic.SetMidPosition(point_Center);
			ButtonGraphic.Update();
		}
		
		public override void Draw(RenderTransform transform = null)
		{
			base.Draw(transform);
			
			ButtonGraphic.Draw();
		}

		public PhantomRect GetMORect()
		{
			return m_moRect;
		}
	}
}
