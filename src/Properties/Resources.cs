using System.Drawing;

namespace ObneRex.Properties
{
    /// <summary>
    /// The palette's images, embedded in the assembly (src/Properties/*.png). NoZoom and NoZoom1
    /// are blank placeholders: their art is missing.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Bild(string name) =>
            new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("ObneRex.Properties." + name + ".png"));

        internal static Bitmap NoZoom => Bild("NoZoom");

        internal static Bitmap NoZoom1 => Bild("NoZoom1");
    }
}
