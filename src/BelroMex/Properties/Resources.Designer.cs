using System.Drawing;
using System.Resources;

namespace BelroMex.BelroMex.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up the images of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("BelroMex.BelroMex.Properties.Resources", typeof(Resources).Assembly));

        internal static Bitmap Regua => (Bitmap)ResourceManager.GetObject("Regua");
    }
}
