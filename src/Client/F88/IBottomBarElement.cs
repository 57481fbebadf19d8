namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// Marks a view controller that sits on the slot's bottom bar (spin, buy, promo buttons).
	/// </summary>
	public interface IBottomBarElement
	{
	}
}
