namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DuanWu
{
	/// <summary>
	/// Draw layers of the game's symbols, lowest first: symbols on a higher layer draw above
	/// their neighbours, so the ones with the largest animations come last.
	/// </summary>
	public enum SlotRenderOrder
	{
		SLOT_DEFAULT_SYMBOL_LAYER,
		HYDRA_LOW_PAY_LINE_RENDERER,
		SLOT_PAYLINE_RENDERER_LAYER,
		SLOT_TYPE_PAY_GLASS,
		SLOT_BASE_WILD_SYMBOL,
		SLOT_HYDRA_BONUS_OR_PAY_TIP_SYMBOL,
		HYDRA_SCATTER_SYMBOL_LAYER,
		SPECIAL_SYMBOL_RENDER_LAYER
	}
}
