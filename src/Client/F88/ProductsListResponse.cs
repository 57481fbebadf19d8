using Newtonsoft.Json;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// This class encapsulates the product list received from the TORDELOR server
	/// </summary>
	public class ProductsListResponse : F88ServerResponse
	{
		/// <summary>
		/// The list sits one level down, under skus inside skus.
		/// </summary>
		[JsonProperty("skus")]
		public SKUs SkuList;
	}

	public class SKUs
	{
		[JsonProperty("skus")]
		public System.Collections.Generic.List<string> ProductsList;
	}
}
