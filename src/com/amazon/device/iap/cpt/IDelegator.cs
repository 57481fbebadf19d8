/*
 * Success, optionally with a dictionary, or an error carrying an AmazonException.
 */
namespace com.amazon.device.iap.cpt {
	public interface IDelegator {
		void ExecuteSuccess();
		void ExecuteSuccess(System.Collections.Generic.Dictionary<string,object> objDict);
		void ExecuteError(AmazonException e);
	}
}
