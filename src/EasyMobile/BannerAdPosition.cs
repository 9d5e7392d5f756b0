/*
 * Lists six screen anchors where a banner ad can be placed.
 */
namespace EasyMobile
{
    public enum BannerAdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
