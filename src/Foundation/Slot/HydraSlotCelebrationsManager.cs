/*
 * Defines integer constants for celebration levels, screen positions and award kinds, a
 * celebrations manager base whose members are empty overridable hooks, and a modal popup that asks
 * whether to accept a bet change. The popup is built around a white texture that serves as a
 * dimmed backdrop, and it starts hidden and inactive. Callers then supply popup art and two choice
 * buttons. Show stores the requested change and broadcasts an input-disable event. A button press
 * hides the popup, which broadcasts input-enable, and then broadcasts the player's decision.
 */
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Core;

namespace RENNOTIA.Foundation.Slot{

	public class 	HydraSlotCelebrationsEnums
	{

	// Celebration Levels (user defined data)
	public const int SLOT_CELEBRATION_LEVEL_NONE	= 0;
	public const int SLOT_CELEBRATION_LEVEL_ONE		= 1;
	public const int SLOT_CELEBRATION_LEVEL_TWO		= 2;
	public const int SLOT_CELEBRATION_LEVEL_THREE	= 3;
	public const int SLOT_CELEBRATION_LEVEL_FOUR	= 4;
	public const int SLOT_CELEBRATION_LEVEL_FIVE	= 5;
	public const int SLOT_CELEBRATION_LEVEL_SIX		= 6;
	public const int SLOT_CELEBRATION_LEVEL_SEVEN	= 7;
	public const int SLOT_CELEBRATION_LEVEL_EIGHT	= 8;
	public const int SLOT_CELEBRATION_LEVEL_NINE	= 9;
	/// <summary>
	/// The count includes level zero (NONE), so arrays sized by it hold ten entries, indexed 0 to
	/// 9.
	/// </summary>
	public const int SLOT_CELEBRATION_LEVEL_COUNT	= 10;

	// Positions (either from user interface layout/theme drawer or calculated at runtime)
	public const int POSITION_WIN_METER_RECT					= 0;
	public const int POSITION_FS_WIN_METER_RECT					= 1;
	public const int POSITION_CELEBRATION_COUNTUP_RECT			= 2;
	public const int POSITION_CELEBRATION_COUNTUP_FS_RECT		= 3;
	public const int POSITION_MAIN_AREA_TEXTURE_RECT			= 4;
	public const int POSITION_MAIN_AREA_TEXTURE_FS_RECT			= 5;
	/// <summary>
	/// Each plain position is followed by its free-spin variant, so plain entries sit at even
	/// indexes and the matching FS entry is at the next index.
	/// </summary>
	public const int POSITION_COUNT				                = 6;

	// Main-area award kinds, indexing the celebration sprite arrays
	public const int CELEBRATION_LINE_WIN	= 0;
	public const int CELEBRATION_BIG_WIN	= 1;
	public const int CELEBRATION_SUPER_WIN	= 2;
	public const int CELEBRATION_MEGA_WIN	= 3;

	}

	/// <summary>
	/// Every member here is an empty virtual hook except GetWinMeterRect, which returns a fixed
	/// default.
	/// </summary>
	public class 	HydraSlotCelebrationsManager
	{

	public HydraSlotCelebrationsManager(){}

	public virtual void	AddSlotEventListeners(){}
	public virtual void	RemoveSlotEventListeners(){}

	public virtual void 	Update(){}

	public virtual void 	DrawMainAreaCelebrations(){}
	public virtual void 	DrawWinMeterCelebrations(){}

	public virtual void	SetPayoutDurationInfo(float fDuration,long iStartValue,long iWinValue,long totalBet) {}

	// Slot Events we need to handle
	protected virtual void	HandleSlotEvent(SlotEvent e){}
	protected virtual void	HandleToggleShowCashCredits(SlotEvent e){}
	protected virtual void	HandleSlotPaidOut(int gameType,long credits,long betAmount,SlotMachineDenominations denom,bool bDreamWorld,bool bDoingFreeSpins,bool bPaidForSpin){}
	protected virtual void	StopWinMeterCelebrations() {}

	public virtual PhantomRect	GetWinMeterRect()
		{
		// The default is a rect built from 0,0,1,1 rather than a measured meter area.
		return new PhantomRect(0.0f,0.0f,1.0f,1.0f);
		}
	}

	public class 	HydraChangeBetWarningInterface
	{
	protected PhantomSprite pSprite_Popup;
	/// <summary>
	/// Slots are indexed by BUTTON_Change (0) and BUTTON_DoNotChange (1). The control names at the
	/// same indexes are the strings that HandleInputEvent compares against.
	/// </summary>
	protected HydraPhantomButton[] 								pChangeButtons 		= new HydraPhantomButton[2];
	protected string[] 											string_ButtonControlNames = {"ChangeButton","DoNOTChangeButton"};
	protected HydraPhantomButtonPalette						pPaletteButtons;
	protected bool bIsActive;
	protected bool bIsVisible;

	protected SlotBetChangeTypes betChangeType;
	protected long iBetChangeValue;

	protected PhantomRect 	pRect_ClipRectForGrayBackground;
	protected PhantomSprite							pSprite_GrayBackground;
	protected PhantomColor							pColor_GrayBackground;

	private Hydra.CompoundInteraction onShowInteraction;
	private Hydra.CompoundInteraction onHideInteraction;

	public HydraChangeBetWarningInterface(PhantomTexture pWhiteBox)
		{
		// Init must run first because SetActive and SetVisible below both call into the palette
		// that Init creates.
		Init(pWhiteBox);
		// Showing the popup blocks other input, and hiding it restores input, through these
		// broadcast events.
		onShowInteraction = new Hydra.CompoundInteraction(new List<Hydra.IInteraction>
			{new Hydra.BroadcastInteraction(new SlotEventDisableInput())}
		);
		onHideInteraction = new Hydra.CompoundInteraction(new List<Hydra.IInteraction>
			{new Hydra.BroadcastInteraction(new SlotEventEnableInput())}
		);
		SetActive(false);
		SetVisible(false);
		}

	protected virtual void	Init(PhantomTexture pWhiteBox)
	{
		bIsActive 	= false;
		bIsVisible 	= false;
		pPaletteButtons 	= new HydraPhantomButtonPalette();

		iBetChangeValue 	= 0L;
		betChangeType 		= SlotBetChangeTypes.DENOM;

		pRect_ClipRectForGrayBackground 			= new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
		// Black at 0.85 alpha, so whatever lies behind the popup shows through faintly.
		pColor_GrayBackground						= new PhantomColor(0.0f, 0.0f, 0.0f, 0.85f);

		pSprite_GrayBackground 								= new PhantomSprite();
		pSprite_GrayBackground.CreateFromPhantomTexture		(pWhiteBox);
		// The plain white texture is scaled up fifty times so it can cover a large area. Draw
		// confines it to the clip rect.
		pSprite_GrayBackground.SetScale						(50.0f);
		pSprite_GrayBackground.SetColor						(pColor_GrayBackground);
	}

	public void HandleInput()
	{
		// Buttons receive updates only while the popup is active, so a visible but inactive popup
		// ignores presses.
		if(bIsActive)
			{
			pPaletteButtons.Update();
			}
	}

	public virtual void Update()
	{
		if (pSprite_GrayBackground != null)	pSprite_GrayBackground.Update();
		if (pSprite_Popup != null)	pSprite_Popup.Update();
	}

	public virtual void Draw()
	{
		if(bIsVisible)
			{
			// Only the backdrop is clipped. The popup sprite and the buttons are drawn after the
			// clip is removed.
			DrawUtils.SetClipRect(pRect_ClipRectForGrayBackground);
			if (pSprite_GrayBackground != null)	pSprite_GrayBackground.Draw();
			DrawUtils.UnSetClipRect();
			if (pSprite_Popup != null)	pSprite_Popup.Draw();

			pPaletteButtons.Draw(null);
			}
	}

	public virtual void 		Show(SlotBetChangeTypes e,long requestedChangeValue)
	{
		// These values are kept until a button press, when HandleInputEvent reports them in the
		// decision event.
		betChangeType = e;
		iBetChangeValue = requestedChangeValue;
		pPaletteButtons.SetActive(true);
		pPaletteButtons.SetVisible(true);

		bIsActive = true;
		bIsVisible = true;

		onShowInteraction.Interact();
	}

	public virtual void 		Hide()
	{
		pPaletteButtons.SetActive(false);
		pPaletteButtons.SetVisible(false);

		bIsActive = false;
		bIsVisible = false;

		onHideInteraction.Interact();
	}

	public virtual void		SetClipRectForColoredKnockdown(PhantomRect pRect){pRect_ClipRectForGrayBackground = pRect;}

	public virtual void		ActivatePopupTexture(PhantomTexture pTexture) {pSprite_Popup = new PhantomSprite(); pSprite_Popup.CreateFromPhantomTexture(pTexture);}
	public virtual void		ActivatePopupSprite(PhantomSprite pSprite) {pSprite_Popup = pSprite;}
	public virtual void		SetPopupMidPosition(PhantomPoint pDisplayPoint) {if(pSprite_Popup != null) pSprite_Popup.SetMidPosition(pDisplayPoint);}

	/// <summary>
	/// iWhichButton must be 0 or 1. pTexture_ButtonStates needs at least four entries, and
	/// pSamples_ButtonSounds needs at least three when it is not null. Calling this again for the
	/// same index replaces the array slot, but the palette gets an extra button added.
	/// </summary>
	public virtual void 	ActivateChoiceButton(int iWhichButton,PhantomTexture[] pTexture_ButtonStates,PhantomRect pRect_MORect, PhantomPoint pPoint_DisplayRect,PhantomSample[] pSamples_ButtonSounds)
	{
		HydraPhantomButton pTemp = new HydraPhantomButton( pRect_MORect, pPoint_DisplayRect,
			pTexture_ButtonStates[0]
			, pTexture_ButtonStates[1]
			, pTexture_ButtonStates[2]
			, pTexture_ButtonStates[3]);

		pTemp.buttonEventHandler = HandleInputEvent;
		pTemp.SetControlName( string_ButtonControlNames[iWhichButton] );
		pTemp.SetEnabled( true );
		pTemp.SetVisible( true );

		if(pSamples_ButtonSounds != null)
			{
			pTemp.SetEventSounds(pSamples_ButtonSounds[0]
								,pSamples_ButtonSounds[1]
								,pSamples_ButtonSounds[2]);
			}

		pChangeButtons[iWhichButton] = pTemp;
		pPaletteButtons.AddButton(pTemp,false);
	}

	protected void	HandleInputEvent(ButtonEvent e)
	{

		// Hiding first re-enables input before the decision is broadcast, so listeners reacting to
		// the decision are not blocked.
		Hide();
		// Presses from any control name other than these two still close the popup, but no
		// decision is sent.
		if(e.controlName == "DoNOTChangeButton")
			{
			// A declined change always reports a value of 0, whatever value was requested.
			SlotEventDispatcher.Broadcast(new SlotEventChangeBetWarningDecision(false, betChangeType, 0L));
			}
		else if(e.controlName == "ChangeButton")
			{
			SlotEventDispatcher.Broadcast(new SlotEventChangeBetWarningDecision(true, betChangeType, iBetChangeValue));
			}
	}

	//-----------------
	// Queries
	public void			SetActive(bool bInputValue)
	{
		bIsActive = bInputValue;
		pPaletteButtons.SetActive(bInputValue);
	}

	public void			SetVisible(bool bInputValue)
	{
		bIsVisible = bInputValue;
		pPaletteButtons.SetVisible(bInputValue);
	}

	public bool					IsActive(){return bIsActive;}
	public bool					IsVisible(){return bIsVisible;}

	/// <summary>
	/// Swapping in an empty compound means later Show calls no longer disable input.
	/// </summary>
	public void ClearOnShowInteractions()
	{
		onShowInteraction = new Hydra.CompoundInteraction(new List<Hydra.IInteraction>());
	}

	public void ClearOnHideInteractions()
	{
		// After this, Hide no longer re-enables input, so anything that disabled input must be
		// undone by other code.
		onHideInteraction = new Hydra.CompoundInteraction(new List<Hydra.IInteraction>());
	}

	}

	public class 	HydraChangeBetWarningInterfaceEnums
	{

	/// <summary>
	/// These index both pChangeButtons and string_ButtonControlNames.
	/// </summary>
	public const int BUTTON_Change			= 0;
	public const int BUTTON_DoNotChange		= 1;
	public const int BUTTON_COUNT 				= 2;

	/// <summary>
	/// Indexes for the popup's coordinate set: one for the popup itself and one for each choice
	/// button.
	/// </summary>
	public const int COORD_Popup                                 =0;
	public const int COORD_Button_Change                         =1;
	public const int COORD_Button_DoNotChange                             =2;
	public const int COORD_COUNT                                 =3;

}

}
