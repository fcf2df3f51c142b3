namespace GoogleMobileAds.Common
{
    /// <summary>
    /// IAdListener is an intreface for listening to events in loading an ad
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is received.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        /// <param name="message">Error message</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad is clicked.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when the user exits a fullscreen ad
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when the user returned from the app after an ad has been clicked.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when the user left the app.
        /// </summary>
        void FireAdLeftApplication();
    }
}
