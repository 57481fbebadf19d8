using System;

namespace RENNOTIA
{
	/// <summary>
	/// The place of a class or interface when SGTypeExtention.EnumerateOrderedImplementations lists
	/// a type's ancestors; unmarked types count as 0.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
	public class SGOrderAttribute : Attribute
	{
		public SGOrderAttribute(int order)
		{
			Order = order;
		}

		public int Order { get; private set; }
	}
}
