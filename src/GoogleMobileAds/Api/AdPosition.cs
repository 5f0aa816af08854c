namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This enumeration represents the placement of the ad within your UI.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Members take the values 0 to 6 in the declared order; reordering changes them.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
