/*
 * Width-over-height ratio constants as floats: AR_16X9 is 16/9, about 1.778, and AR_3X4 is below
 * one.
 */
using UnityEngine;

namespace RENNOTIA.Foundation {
	public class AspectRatios {

		public const float AR_4X3 = ( 4.0f / 3.0f );
		public const float AR_16X9 = ( 16.0f / 9.0f );
		public const float AR_3X4 = ( 3.0f / 4.0f );

		public const float AR_1024X680 = (1024.0f / 680.0f);

		public AspectRatios() {

		}
	}
}
