// Stand-in for the ResourcePackager and ResourcePackagerDynamic image packs, which no package
// registry serves: every name gives a blank transparent placeholder image.
using System.Drawing;

namespace ResourcePackager
{
    public static class ConstRes
    {
        public static Image GetImage(string name)
        {
            return new Bitmap(32, 32);
        }
    }
}

namespace ResourcePackagerDynamic
{
    public static class ResDynamic
    {
        // These images are form background images, hence the larger blank.
        public static Image GetImage(string name)
        {
            return new Bitmap(300, 300);
        }
    }
}
