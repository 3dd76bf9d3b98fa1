using System;

namespace GoogleMobileAds.Api
{

    /// Defines the Google Mobile Ads Failed To Load event arguments.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Message stays null until a caller sets it.
        /// </summary>
        public AdFailedToLoadEventArgs()
        {
        }

        /// Gets the error message.
        public string Message { get; set; }

    }
}
