using System;

namespace GoogleMobileAds.Api
{

    /// Defines the Google Mobile Ads Error event arguments.
    public class AdErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Message stays null until a caller sets it.
        /// </summary>
        public AdErrorEventArgs()
        {
        }

        /// Gets the error message.
        public string Message { get; set; }

    }
}
