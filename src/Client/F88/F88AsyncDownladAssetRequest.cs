/*
 * Passes the base load request's items through unchanged: Items lazily re-yields each base item in
 * the same order.
 */
namespace RENNOTIA.Client.F88 {
	using System.Collections.Generic;
	using CM.Common;
	using CM.Server;
	using RENNOTIA.Common;
	using RENNOTIA.Server;

	public class F88AsyncDownladAssetRequest : SGAssetServiceLoadRequest {
		public F88AsyncDownladAssetRequest() {
		}

		public override IEnumerable<ISGAssetServiceLoadRequestItem> Items {
			get {
				foreach (var item in base.Items) {
					yield return item;
				}
			}
		}
	}
}
