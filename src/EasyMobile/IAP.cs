/*
 * Enumerates target stores, product kinds and Android store choices for in-app purchases.
 */
namespace EasyMobile
{
    public enum IAPStore
    {
        AmazonApps,
        AppleAppStore,
        GooglePlay,
        MacAppStore,
        SamsungApps,
        WindowsStore
    }

    public enum IAPProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum IAPAndroidStore
    {
        GooglePlay,
        AmazonAppStore,
        SamsungApps,
        /// <summary>
        /// Only the Android store list has a NotSpecified member, and it is listed last.
        /// </summary>
        NotSpecified
    }
}
