namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Positions at which a banner can be placed on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Explicit values fix each position's serialized number.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6
    }
}
