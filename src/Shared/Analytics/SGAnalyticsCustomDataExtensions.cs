using System.Text;

namespace RENNOTIA.Shared.Analytics
{
	public static class SGAnalyticsCustomDataExtensions
	{
		/// <summary>
		/// The field name of a custom data key, in snake case: ElementAmount gives "element_amount".
		/// </summary>
		public static string AsString(this SGAnalyticsEvent.CustomData data)
		{
			string name = data.ToString();
			var builder = new StringBuilder(name.Length + 4);
			for (int i = 0; i < name.Length; i++)
			{
				char c = name[i];
				if (char.IsUpper(c))
				{
					if (i > 0)
					{
						builder.Append('_');
					}
					builder.Append(char.ToLowerInvariant(c));
				}
				else
				{
					builder.Append(c);
				}
			}
			return builder.ToString();
		}
	}
}
