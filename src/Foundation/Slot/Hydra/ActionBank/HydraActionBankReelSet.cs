/*
 * Renders the reel set in two symbol passes. Each pass draws every reel except the one at
 * iRenderLastReelID, then draws that reel last so it lands above its neighbours; the constructor's
 * value of -1 keeps the normal order.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ActionBank;

public class HydraActionBankReelSet : HydraReelSet
{
	private int _iRenderLastReelID;



	public int iRenderLastReelID
	{
		get
		{
			return _iRenderLastReelID;
		}
		set
		{
			_iRenderLastReelID = value;
		}
	}



	public HydraActionBankReelSet()
		: base()
	{
		_iRenderLastReelID = -1;
	}



	public override void Render()
	{
		if (!bIsVisible)
		{
			return;
		}
		RenderAttachedSprite(pSprite_Underlay);
		for (int i = 0; i < pListReels.Size(); i++)
		{
			if (i != _iRenderLastReelID)
			{
				pListReels[i].RenderSymbols(false);
			}
		}
		if (_iRenderLastReelID != -1)
		{
			pListReels[_iRenderLastReelID].RenderSymbols(false);
		}
		// These callbacks run after each pass, so other drawing can sit between or above the two
		// symbol layers.
		renderAfterFirstSymbolsLayer?.Invoke();
		for (int j = 0; j < pListReels.Size(); j++)
		{
			if (j != _iRenderLastReelID)
			{
				pListReels[j].RenderSymbols(true);
			}
		}
		if (_iRenderLastReelID != -1)
		{
			pListReels[_iRenderLastReelID].RenderSymbols(true);
		}
		renderAfterSecondSymbolsLayer?.Invoke();
		RenderAttachedSprite(pSprite_Overlay);
	}
}
