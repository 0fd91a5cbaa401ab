using System.Drawing;
using System.Resources;

namespace _LoaderFirmware.Properties
{
    /// <summary>
    /// The loader's resources (Resources.resx beside this file).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("_LoaderFirmware.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The image on each file key of the firmware list.
        /// </summary>
        internal static Bitmap FileHexa
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("FileHexa");
            }
        }
    }
}
