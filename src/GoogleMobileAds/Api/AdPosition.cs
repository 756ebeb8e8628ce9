/*
 * Screen edges for a banner: Sound anchors its banner at Top.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    };
}
