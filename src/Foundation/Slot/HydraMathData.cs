namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The math results of a spin as recorded with SlotEventMathResults.
	/// </summary>
	public class HydraMathData
	{
		public HydraMathData Clone()
		{
			return (HydraMathData)MemberwiseClone();
		}
	}
}
