namespace GoogleMobileAds.Common
{
    /// <summary>
    // Defines all the callback functions that should be defined and implemented to handle
    // events when ads are received and users interact with the ad.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is successfully received.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        /// <param name="message">The error message.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when the ad is about to appear.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when the ad is about to close.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when the ad is closed.
        /// </summary>
        void FireAdClosed();
        
        /// <summary>
        /// Called when the ad click caused the user to leave the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
