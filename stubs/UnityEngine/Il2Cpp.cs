// Stand-in of the Unity engine: Unity.IL2CPP.CompilerServices (Il2CppSetOption attribute and its options) and the namespaces that only using lines name.
using System;

namespace Unity.IL2CPP.CompilerServices
{
	public enum Option
	{
		NullChecks = 1,
		ArrayBoundsChecks = 2,
		DivideByZeroChecks = 3,
		DivisionByZeroChecks = 3,
		DivideByZeroCheck = 3
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
	public class Il2CppSetOptionAttribute : Attribute
	{
		public Option Option { get; private set; }

		public object Value { get; private set; }

		public Il2CppSetOptionAttribute(Option option, object value)
		{
			Option = option;
			Value = value;
		}
	}
}
