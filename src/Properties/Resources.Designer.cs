using System.Resources;

namespace EveMeep3Main.Properties
{
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("EveMeep3Main.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Placeholder picture for items and portraits without an image file.
        /// </summary>
        internal static System.Drawing.Bitmap NotFound
        {
            get
            {
                return (System.Drawing.Bitmap)(ResourceManager.GetObject("NotFound"));
            }
        }
    }
}
