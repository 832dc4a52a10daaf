using System.Drawing;

namespace ValriRix.Properties
{
    /// <summary>The images of ValriRix (blank placeholders), embedded beside the controls that show them.</summary>
    internal class Resources
    {
        internal static Bitmap Help_Icon
        {
            // Each get builds a new Bitmap from the stream, so the caller must dispose it.
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("ValriRix.help.png")); }
        }
    }
}
