/*
 * Declares the main form's state: Windows Forms controls and layout panels, two background
 * workers, child forms and user controls, two static client references shared by every instance,
 * and license status fields. It also releases the component container when the form is disposed.
 */
using System.ComponentModel;
using System.Windows.Forms;

using ADLibrary;

using GeneralLib;
using ValriRix;
using LogonCommonLibrary;
using WelleTor;
using ILogonManager;


namespace ADAuditReports
{
    public partial class formMain : FormBase
    {
        private IContainer components;
        private TableLayoutPanel headerLayout;
        /// <summary>
        /// HeaderPanel and headerPanel are separate fields because C# names are case-sensitive; the
        /// same holds for StatusLabel and statusLabel.
        /// </summary>
        private Panel HeaderPanel;
        private Panel headerPanel;
        private BindingNavigator bindingNavigator;
        private ToolStripSeparator navSeparatorOne;
        private ToolStripLabel positionLabel;
        private ToolStripLabel StatusLabel;
        private ToolStripSeparator navSeparatorTwo;
        private ToolStripLabel totalLabel;
        private ToolStripDropDownButton domainButton;
        private ToolStripSeparator menuSeparator;
        private ToolStripDropDownButton ThemeDropDown;
        private RadioButton configurationsRadio;
        private RadioButton GridModeRadio;
        private Label statusLabel;
        private Panel contentPanel;
        private BackgroundWorker loadWorker;
        private TableLayoutPanel mainLayout;
        private TableLayoutPanel buttonLayout;
        private Panel footerPanel;
        private ToolTip helpTips;
        private BackgroundWorker exportWorker;
        private RadioButton ReportModeRadio;
        private TableLayoutPanel settingsLayout;
        private Panel contentPanel2;
        private Label titleLabel;
        private Label dateLabel;
        private ToolStripSeparator toolbarSeparator;
        private RadioButton helpRadio;
        private LinkLabel StatusLink;
        private RadioButton ClassicModeRadio;
        /// <summary>
        /// Static, so one reference is shared by all formMain instances; it starts null, and a call
        /// through it before assignment throws.
        /// </summary>
        public static ILogonClient logOnClient = null;
        public static ServiceClient serviceClient = null;
        private UCReports ReportsControl;
        private UCAllConfigurations ConfigurationsControl;
        private FormProgress progressForm;
        private FormRegisteredLicenses licensesForm;
        private FormStartup startupForm;
        private FormLogin loginForm;
        private UCHome homeControl;
        private FormHelp helpForm;
        /// <summary>
        /// Until other code changes them, these hold a successful status with an empty message.
        /// </summary>
        public LicStatus licStatus = LicStatus.Success;
        public string licMessage = string.Empty;

        protected override void Dispose(bool disposing)
        {

            // The container is released only on an explicit Dispose, not during finalization, when
            // managed objects may already be collected; base.Dispose runs either way.
            if (disposing)
            {
                // Guards against a container that was never created.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

        }
    }
}
