using System.Windows.Forms;

namespace ValriRix
{
    /// <summary>
    /// The properties window that hosts the attribute controls (AttributeBase): UCImage looks for it among its parents.
    /// </summary>
    public class FormADProperties : UserControl
    {
        /// <summary>Set when the window is closed with OK: UCImage then hands on the image itself instead of its file name.</summary>
        public bool? okClicked;
    }
}
