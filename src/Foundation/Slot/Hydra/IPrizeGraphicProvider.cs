using RENNOTIA.Foundation;

namespace Assets.Plugins.SG.Foundation.SG.Foundation.Slot.HydraUtilitiesFoundation
{
	/// <summary>
	/// Makes the graphic that shows a prize (at a point, for an interaction id, in cash or
	/// credits), for DisplayPrizeInteraction.
	/// </summary>
	public interface IPrizeGraphicProvider
	{
		RENNOTIA.Foundation.Modules.IModule GetPrizeGraphic(PhantomPoint point_MidPos, int iInteractionID, bool bShowAsCash);
	}
}
