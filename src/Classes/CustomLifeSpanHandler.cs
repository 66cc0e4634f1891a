using System;
using CefSharp;

namespace BelroMex.Classes
{
    /// <summary>
    /// Closes the client when the page closes its window.
    /// </summary>
    public class CustomLifeSpanHandler : ILifeSpanHandler
    {
        private readonly Software _software;

        public CustomLifeSpanHandler(Software software)
        {
            _software = software;
        }

        public bool DoClose()
        {
            _software.BeginInvoke(new Action(_software.Close));
            return false;
        }
    }
}
