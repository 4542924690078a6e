/*
 * Contracts for handing an in-app purchase to app code, which reports the outcome by calling
 * RecordResolution with a PurchaseResolutionType.
 */
namespace GoogleMobileAds.Api
{
	public interface ICustomInAppPurchaseProcessor
	{
			void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}

	public interface ICustomInAppPurchase
	{
			string ProductId { get;}
            
			void RecordResolution(PurchaseResolutionType resolution);
	}

	public enum PurchaseResolutionType
	{
		Failure, Success, Cancelled, InvalidProduct
	}
}
