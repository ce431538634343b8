namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Implementations supply the key and the SKU filter. Completed purchases arrive as
    /// IInAppPurchaseResult.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        // Implemented to be called after a purchase by the client has completed.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        // Implemented to indicate whether purchase should be validated and finishedwith Google.
        bool IsValidPurchase(string sku);

        // Android only. Used for validating purchases. Is the base-64 encoded public key.
        string AndroidPublicKey { get; }
    }
}
