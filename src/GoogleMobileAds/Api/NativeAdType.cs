// Helper type to instanciate an explicit ad loader type.
namespace GoogleMobileAds.Api {
    public enum NativeAdType {
        /// <summary>
        /// This is the only member, so it is also the default value.
        /// </summary>
        CustomTemplate
    }
}
