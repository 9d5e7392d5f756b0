using UnityEngine;
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad Position.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Ad appears at the top of the screen
        /// </summary>
        Top = 0,

        /// <summary>
        /// Ad appears at the bottom of the screen
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Ad appears at the upper left of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Ad appears at the upper right of the screen. 
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Ad appears at the lower left of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Ad appears at the lower right of the screen.
        /// </summary>
        BottomRight = 5,

        /// <summary>
        /// Ad appears at the center of the screen.
        /// </summary>
        Center = 6
    }

    /// <summary>
    /// The gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Female.
        /// </summary>
        Female = 2
    }
}
