/*
 * Adds two mouse-over highlight sprites to the Hydra dashboard. One highlight is shared by
 * base-game buttons 3 and 2, and the other by buttons 5 and 6. Both stay null until
 * SetDashboardAnimatingMouseOvers is called, and Update and Draw skip them until then. On each
 * Update a highlight moves to whichever of its buttons is hovered and starts animating, or stops
 * and hides when neither button is hovered. Draw paints the highlights after the base dashboard,
 * and only while the dashboard is enabled.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree
{
	public class HydraGPlusFiveByThreeDashboard : HydraDashboard
	{	
		protected PhantomSprite pSprite_MenuDenomMO;
		protected PhantomSprite pSprite_BetUpDownMO;
				
		public HydraGPlusFiveByThreeDashboard( bool bShowAsCash = true ) : base( bShowAsCash )
		{
			
		}
		
		/// <summary>
		/// Each highlight starts fully faded out, so nothing shows until Update finds a hovered
		/// button.
		/// </summary>
		public void SetDashboardAnimatingMouseOvers( AnimatingTileMap pAnim_MenuDenomMO, AnimatingTileMap pAnim_UpDownMO )
		{
			pSprite_MenuDenomMO = new PhantomSprite( pAnim_MenuDenomMO );					
			pSprite_MenuDenomMO.SetFadeLevel( 0.0f );
			pSprite_BetUpDownMO = new PhantomSprite( pAnim_UpDownMO );
			pSprite_BetUpDownMO.SetFadeLevel( 0.0f );
		}
		
		public override void Update()
		{
			base.Update();	
			// One timestamp serves every animation command queued during this frame.
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			
			if( pSprite_MenuDenomMO != null )
			{
				pSprite_MenuDenomMO.Update();
				
				// Button 3 is tested before button 2, so when both report a hover the highlight
				// goes to button 3.
				if( pButtons[ HydraUISlotEnums.BASEGAME ][ 3 ] != null && pButtons[ HydraUISlotEnums.BASEGAME ][ 3 ].IsBeingMousedOver() )
				{
					pSprite_MenuDenomMO.SetMidPosition( pButtons[ HydraUISlotEnums.BASEGAME ][ 3 ].GetDrawMidPosition() );
					// A fade-in and start are queued only when the sprite has no pending actions,
					// so holding the hover does not pile up a new start on every frame.
					if( pSprite_MenuDenomMO.ActionsComplete() ) 
					{
						pSprite_MenuDenomMO.SetFadeLevel( 1.0f );
						pSprite_MenuDenomMO.QueueStartAnimation( currentTime );
					}					
				}
				else if( pButtons[ HydraUISlotEnums.BASEGAME ][ 2 ].IsBeingMousedOver() )
				{
					pSprite_MenuDenomMO.SetMidPosition( pButtons[ HydraUISlotEnums.BASEGAME ][ 2 ].GetDrawMidPosition() );
					if( pSprite_MenuDenomMO.ActionsComplete() ) 
					{
						pSprite_MenuDenomMO.SetFadeLevel( 1.0f );
						pSprite_MenuDenomMO.QueueStartAnimation( currentTime );
					}
				}
				else 
				{
					// With no hover, pending actions are dropped first so a queued start cannot
					// run after the stop; the sprite is then hidden at once.
					pSprite_MenuDenomMO.ClearActionsQueue();
					pSprite_MenuDenomMO.QueueStopAnimation( currentTime );
					pSprite_MenuDenomMO.SetFadeLevel( 0.0f );					
				}
			}
			
			if( pSprite_BetUpDownMO != null )
			{
				pSprite_BetUpDownMO.Update();
				// The bet highlight follows the same rules as the menu one, with button 5 taking
				// priority over button 6.
				if( pButtons[ HydraUISlotEnums.BASEGAME ][ 5 ].IsBeingMousedOver() )
				{
					pSprite_BetUpDownMO.SetMidPosition( pButtons[ HydraUISlotEnums.BASEGAME ][ 5 ].GetDrawMidPosition() );
					if( pSprite_BetUpDownMO.ActionsComplete() )					
					{
						pSprite_BetUpDownMO.SetFadeLevel( 1.0f );
						pSprite_BetUpDownMO.QueueStartAnimation( currentTime );
					}					
				}
				else if( pButtons[ HydraUISlotEnums.BASEGAME ][ 6 ].IsBeingMousedOver() )
				{
					pSprite_BetUpDownMO.SetMidPosition( pButtons[ HydraUISlotEnums.BASEGAME ][ 6 ].GetDrawMidPosition() );
					if( pSprite_BetUpDownMO.ActionsComplete() )					
					{
						pSprite_BetUpDownMO.SetFadeLevel( 1.0f );
						pSprite_BetUpDownMO.QueueStartAnimation( currentTime );
					}
				}
				else 
				{					
					pSprite_BetUpDownMO.ClearActionsQueue();
					pSprite_BetUpDownMO.QueueStopAnimation( currentTime );
					pSprite_BetUpDownMO.SetFadeLevel( 0.0f );					
				}
			}		
		}
		
		public override void Draw()
		{
			base.Draw();
			// The highlights are skipped while the dashboard is disabled, even though Update keeps
			// moving them.
			if( bDashboardEnabled )
			{				
				if( pSprite_MenuDenomMO != null )
				{
					pSprite_MenuDenomMO.Draw();
				}
				if( pSprite_BetUpDownMO != null )
				{
					pSprite_BetUpDownMO.Draw();
				}
			}
		}
	}
}
