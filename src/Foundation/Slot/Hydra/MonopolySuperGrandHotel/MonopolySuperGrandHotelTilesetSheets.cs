namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	/// <summary>
	/// The tileset sheets of the symbol animations. The symbol sprite and animation files import it
	/// as SheetName but name none of its values.
	/// </summary>
	public enum MonopolySuperGrandHotelTilesetSheets
	{
	}
}
