namespace GoogleMobileAds.Api
{
    // The positions in which a banner ad is displayed.
    public enum AdPosition
    {
        /// <summary>
        /// Values are explicit, so each position keeps its number if members are reordered.
        /// </summary>
        Top = 0,      // The ad appears at the top of the screen.
        Bottom = 1,   // The ad appears at the bottom of the screen.
        TopLeft = 2,  // The ad appears in the top left corner of the screen.
        TopRight = 3, // The ad appears in the top right corner of the screen.
        BottomLeft = 4,  // The ad appears in the bottom left corner of the screen.
        BottomRight = 5, // The ad appears in the bottom right corner of the screen.
    }
}
