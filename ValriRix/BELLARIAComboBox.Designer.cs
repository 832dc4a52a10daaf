using System.Drawing;
using System.Windows.Forms;

namespace ValriRix
{
    public partial class BELLARIAComboBox
    {
        private void InitializeControl(Control control)
        {
            control.SuspendLayout();
            control.Name = "BELLARIAComboBox";
            control.BackColor = Color.White;
            control.ResumeLayout(false);
        }
    }
}
