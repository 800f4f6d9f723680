namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a position on the screen.
    ///
    /// While banners can only appear at the top or bottom of the screen,
    /// interstitials and native express ads can appear anywhere.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top of the view.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Bottom of the view.
        /// </summary>
        Bottom = 1
    }
}
