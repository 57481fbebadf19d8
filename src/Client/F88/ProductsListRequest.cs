/*
 * Requests the shop's product SKU list, sending only the base request fields.
 */
using Newtonsoft.Json;
#pragma warning disable 219

namespace RENNOTIA.Client.F88
{
	public class ProductsListRequest : F88ServerRequest<ProductsListResponse>
	{
		const string END_POINT = "/shop/skus";

		public ProductsListRequest()
		{
			EndPoint = END_POINT;
		}

	}
}
