/*
 * Puts a text label on a button: the label sprite is built from the text and font, centred on the
 * button's draw point, then updated and drawn after the button each frame so it sits on top.
 * Moving the button does not move the label; only SetLabelPosition does.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    public class HydraPhantomLabelButton : HydraPhantomButton
    {
		private PhantomSprite _sprite_Label;
		
		public HydraPhantomLabelButton(
			string string_LabelText,
			PhantomFont font_Label,
			PhantomRect rect_Click,
			PhantomPoint point_Center,
			PhantomTexture texture_Base,
			PhantomTexture texture_MouseOver,
			PhantomTexture texture_Click,
			PhantomTexture texture_Disabled
		) : base(
			rect_Click, 
			point_Center, 
			texture_Base, 
			texture_MouseOver, 
			texture_Click, 
			texture_Disabled
		)
		{

			_sprite_Label = new PhantomSprite();
			
			_sprite_Label.CreateFromText(string_LabelText, font_Label);
			_sprite_Label.SetMidPosition(GetDrawMidPosition());
		}
		
		public PhantomSprite LabelSprite
		{
			get { return _sprite_Label; }
		}
		
		/// <summary>
		/// Centres the label in the rect and keeps it within the rect's width.
		/// </summary>
		public void SetLabelPositionAndDrawWithinRect(PhantomRect rect_Label)
		{
			SetLabelPosition(rect_Label);
			
			_sprite_Label.SetDrawWithinWidth(rect_Label.w);
		}
		
		public void SetLabelPosition(PhantomRect rect_Label)
		{
			_sprite_Label.SetMidPosition(rect_Label.Center());
		}
		
		public override void Update()
		{
			base.Update();
			
			_sprite_Label.Update();
		}
		
		public override void Draw(RenderTransform transform = null)
		{
			base.Draw(null);
			
			_sprite_Label.Draw();
		}
	}
}
