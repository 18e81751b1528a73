namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a position on the device's screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Members number from 0 in declared order, Top through BottomRight as 5.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}
