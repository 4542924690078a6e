/*
 * Contracts for an app-side processor that checks product SKUs, receives completed purchases and
 * supplies an Android public key.
 */
namespace GoogleMobileAds.Api
{
	public interface IDefaultInAppPurchaseProcessor
	{
			void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
			
			bool IsValidPurchase (string sku);

			string AndroidPublicKey { get;}
	}

	public interface IInAppPurchaseResult
	{
			string ProductId { get;}
			
			void FinishPurchase ();
	}
}
