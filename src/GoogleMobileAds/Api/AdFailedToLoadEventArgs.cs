namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Event args containing the failed-to-load exception message.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }
    }
}
