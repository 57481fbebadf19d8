/*
 * Mutable text holder shared between code that sets the text and actions that read it later.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class TextStringSetter
	{
		public TextStringSetter()
		{
			this.Text = string.Empty;
		}

		public string Text { get; set; }
	}
}
