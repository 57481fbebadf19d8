namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A prize table searched by 64-bit value. Its only caller passes it to a prize list
	/// constructor and uses none of its members.
	/// </summary>
	public class Phantom64BitBinarySearchTree
	{
	}
}
