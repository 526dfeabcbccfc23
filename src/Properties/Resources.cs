using System.Drawing;

namespace Downloader.Properties
{
    /// <summary>
    /// The window icon, embedded from Properties\icon.ico.
    /// </summary>
    internal static class Resources
    {
        internal static Icon icon
        {
            get { return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("Downloader.Properties.icon.ico")); }
        }
    }
}
