// Stand-in of the Amazon In-App Purchasing plugin for Unity (namespace com.amazon.device.iap.cpt:
// AmazonIapV2Impl, its inputs and responses, AmazonException). The response delegates and IDelegator are the
// project's own files in src/com/amazon/device/iap/cpt, so listeners here are plain Action<T>.
// Billing answers unpaid: user data and product data succeed, purchase updates hold no receipts (nothing to
// restore), and a purchase answers "FAILED". Only a test may make a purchase go through, by setting
// AmazonIapV2Impl.TestAnswerPaid; nothing in the game sets it. Answers are given at once, to every listener.
using System;
using System.Collections.Generic;

namespace com.amazon.device.iap.cpt
{
	public class AmazonException : Exception
	{
		public AmazonException(string message) : base(message)
		{
		}
	}

	public class SkuInput
	{
		public string Sku { get; set; }
	}

	public class SkusInput
	{
		public List<string> Skus { get; set; }
	}

	public class ResetInput
	{
		public bool Reset { get; set; }
	}

	public class NotifyFulfillmentInput
	{
		public string ReceiptId { get; set; }
		public string FulfillmentResult { get; set; }
	}

	public class AmazonUserData
	{
		public string UserId { get; set; }
		public string Marketplace { get; set; }
	}

	public class PurchaseReceipt
	{
		public string ReceiptId { get; set; }
		public string Sku { get; set; }
	}

	public class GetUserDataResponse
	{
		public string Status { get; set; }
		public AmazonUserData AmazonUserData { get; set; }
	}

	public class GetProductDataResponse
	{
		public string Status { get; set; }
	}

	public class GetPurchaseUpdatesResponse
	{
		public string Status { get; set; }
		public AmazonUserData AmazonUserData { get; set; }
		public List<PurchaseReceipt> Receipts { get; set; }
	}

	public class PurchaseResponse
	{
		public string Status { get; set; }
		public AmazonUserData AmazonUserData { get; set; }
		public PurchaseReceipt PurchaseReceipt { get; set; }
	}

	public class AmazonIapV2Impl
	{
		private const string SUCCESSFUL = "SUCCESSFUL";
		private const string FAILED = "FAILED";

		private static AmazonIapV2Impl _instance;

		/// <summary>
		/// Test hook: when a test sets this true, Purchase answers "SUCCESSFUL" with a receipt. False by
		/// default: every purchase answers "FAILED".
		/// </summary>
		public static bool TestAnswerPaid;

		private readonly AmazonUserData _userData = new AmazonUserData { UserId = "amazon-stand-in-user", Marketplace = "US" };

		private Action<GetUserDataResponse> _userDataListeners;
		private Action<GetProductDataResponse> _productDataListeners;
		private Action<GetPurchaseUpdatesResponse> _purchaseUpdatesListeners;
		private Action<PurchaseResponse> _purchaseListeners;

		public static AmazonIapV2Impl Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new AmazonIapV2Impl();
				}
				return _instance;
			}
		}

		public void AddGetUserDataResponseListener(Action<GetUserDataResponse> listener)
		{
			_userDataListeners += listener;
		}

		public void AddGetProductDataResponseListener(Action<GetProductDataResponse> listener)
		{
			_productDataListeners += listener;
		}

		public void AddGetPurchaseUpdatesResponseListener(Action<GetPurchaseUpdatesResponse> listener)
		{
			_purchaseUpdatesListeners += listener;
		}

		public void AddPurchaseResponseListener(Action<PurchaseResponse> listener)
		{
			_purchaseListeners += listener;
		}

		public void GetUserData()
		{
			if (_userDataListeners != null)
			{
				_userDataListeners(new GetUserDataResponse { Status = SUCCESSFUL, AmazonUserData = _userData });
			}
		}

		public void GetProductData(SkusInput input)
		{
			if (_productDataListeners != null)
			{
				_productDataListeners(new GetProductDataResponse { Status = SUCCESSFUL });
			}
		}

		public void GetPurchaseUpdates(ResetInput input)
		{
			if (_purchaseUpdatesListeners != null)
			{
				_purchaseUpdatesListeners(new GetPurchaseUpdatesResponse { Status = SUCCESSFUL, AmazonUserData = _userData, Receipts = new List<PurchaseReceipt>() });
			}
		}

		public void Purchase(SkuInput input)
		{
			PurchaseResponse response = new PurchaseResponse { AmazonUserData = _userData };
			if (TestAnswerPaid)
			{
				response.Status = SUCCESSFUL;
				response.PurchaseReceipt = new PurchaseReceipt { Sku = input.Sku, ReceiptId = "test-receipt-" + input.Sku };
			}
			else
			{
				response.Status = FAILED;
			}
			if (_purchaseListeners != null)
			{
				_purchaseListeners(response);
			}
		}

		public void NotifyFulfillment(NotifyFulfillmentInput input)
		{
		}
	}
}
