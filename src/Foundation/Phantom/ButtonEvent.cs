namespace RENNOTIA.Foundation
{
	/// <summary>
	/// What a button hands its handlers: which button (event id and control name) and where the
	/// pointer was.
	/// </summary>
	public class ButtonEvent
	{
		public int eventID = -1;
		public string controlName = string.Empty;
		public PhantomPoint p;
	}
}
