namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is 0, so an unset resolution reads as Failure.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct, // If you specified your own purchase processing delegate, but decide not to
        // support this product.
    }
}
