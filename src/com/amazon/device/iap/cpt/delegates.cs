using com.amazon.device.iap.cpt;

namespace com.amazon.device.iap.cpt {
	// Callback delegate for PurchaseResponse
	public delegate void PurchaseResponseDelegate(PurchaseResponse  eventName );
	// Callback delegate for GetPurchaseUpdatesResponse
	public delegate void GetPurchaseUpdatesResponseDelegate(GetPurchaseUpdatesResponse  eventName );
	// Callback delegate for GetUserDataResponse
	public delegate void GetUserDataResponseDelegate(GetUserDataResponse  eventName );
	// Callback delegate for GetProductDataResponse
	public delegate void GetProductDataResponseDelegate (GetProductDataResponse  eventName );
}
