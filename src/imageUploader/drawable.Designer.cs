using System.Drawing;
using System.Resources;

namespace imageUploader
{
    internal class drawable
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("imageUploader.drawable", typeof(drawable).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap imageUploaderV2
        {
            get { return (Bitmap)ResourceManager.GetObject("imageUploaderV2"); }
        }
    }
}
