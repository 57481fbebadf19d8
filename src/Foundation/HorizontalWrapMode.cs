/*
 * Horizontal wrap choice: Wrap (0), which is the default value, or Overflow (1).
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
	public enum HorizontalWrapMode
	{
		Wrap = 0,
		Overflow = 1,
	}
}
