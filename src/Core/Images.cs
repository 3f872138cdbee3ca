using System.IO;
using System.Windows.Forms;

namespace Core
{
    public static class Images
    {
        /// <summary>
        /// Shows the type's image, the file "typeID_64.png" in the images folder, or the NotFound
        /// picture when there is none or it cannot be read.
        /// </summary>
        public static void LoadItemImage(int typeID, PictureBox target)
        {
            string file = Path.Combine(CoreClass.Pathing.getImagePath(), typeID + "_64.png");
            try
            {
                target.Image = Helpers.ReadImageFromFile(file);
            }
            catch
            {
                target.Image = EveMeep3Main.Properties.Resources.NotFound;
            }
        }
    }
}
