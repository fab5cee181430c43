/*
 * Lists the features that can be bought; NA comes first, so it is the default value, zero.
 */
namespace DesktopDockUI.NewUI.Panels.FeaturesPurchase
{
    public enum ProductsForPurchase
    {
        NA,
        FeatureQuickhide,
        FeatureFolderView,
        FeatureSwipe,
        FeatureOrganization,
        FeatureCustomization,
        FeatureLayoutTools
    }
}
