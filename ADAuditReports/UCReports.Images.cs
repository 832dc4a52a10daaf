using System.Drawing;
using ValriRix;

namespace ADAuditReports
{
    public partial class UCReports
    {
        // The art of the report toolbars: blank placeholder images.
        private static Image OptionsButtonImage()
        {
            // Each call creates a new blank 16 by 16 bitmap, so every caller gets its own image.
            return new Bitmap(16, 16);
        }

        private static Image ActionButtonImage()
        {
            return new Bitmap(16, 16);
        }

        private static Image CancelButtonImage()
        {
            return new Bitmap(16, 16);
        }

        private static Color CountLabelForeColor()
        {
            return FormBase.themeManager.LabelHeaderForeColor;
        }
    }
}
