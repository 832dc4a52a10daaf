/*
 * Holds the installer form's layout controls, buttons, link labels, version labels and background
 * workers, plus read-only component name and setup strings and a progress-form reference. The
 * Dispose override releases the shared component container before the base form cleans up.
 */
using ValriRix;
using System.ComponentModel;
using System.Windows.Forms;

namespace Setup {
	public partial class FormInstaller : FormBase {
		/// <summary>
		/// Container whose members are released together in Dispose; it can be null, so Dispose
		/// checks it before use.
		/// </summary>
		private IContainer components;
		private TableLayoutPanel tlpInstaller;
		private SplitContainer splitContainer1;
		private Panel panel3;
		private Panel panel2;
		private Panel panel1;
		private Panel panel5;
		private SplitContainer splitContainer4;
		private PictureBox pictureBox3;
		private Label label5;
		private Label label6;
		private Button btnLaunchGina;
		private Button btnGinaUninst;
		private Button btnGinaRepair;
		private Button btnGinaInst;
		private SplitContainer splitContainer3;
		private PictureBox pictureBox2;
		private Label label3;
		private Label label4;
		private Button btnWebConfig;
		private Button btnWebUninst;
		private Button btnWebRepair;
		private Button btnWebInst;
		private SplitContainer splitContainer2;
		private LinkLabel llblAdminDownload;
		private Label label8;
		private Panel panel6;
		private Label label9;
		private Label label7;
		private Label label14;
		private Label label13;
		private Label label12;
		private Label label11;
		private LinkLabel llblHDDownload;
		private LinkLabel llblLiveDemo;
		private LinkLabel llblVideoLink;
		private PictureBox pictureBox1;
		private Label label2;
		private Label label1;
		private Button btnLaunchService;
		private Button btnSvcUninst;
		private Button btnSvcRepair;
		private Button btnSvcInst;
		private Label label15;
		private Label lblUserInstVer;
		private Label lblSvcInstalledVer;
		private BackgroundWorker bgwLoad;
		private BackgroundWorker bgwUpdateChecker;
		private Panel panel4;
		private PictureBox pictureBox4;
		private Label lblProductTitle;
		private BackgroundWorker bgwAdminDownload;
		private BackgroundWorker bgwHelpdeskDownload;
		private BackgroundWorker bgwServiceUninst;
		private BackgroundWorker bgwWebUninst;
		private LinkLabel linkLabel1;
		private BackgroundWorker bgwRepoterInstallation;
		/// <summary>
		/// These four strings are read-only, so they can only be assigned in an initializer or a
		/// constructor of this class.
		/// </summary>
		private readonly string ServiceComponentName;
		private readonly string WindowsComponentName;
		private readonly string ServiceComponentSetUp;
		private readonly string UserComponentSetUp;
		private FormProgress formProgress;
		/// <summary>
		/// Starts as false because that is the default for a bool field.
		/// </summary>
		private bool _deleteDatabase;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Managed components are released only when disposing is true; on the finalizer path
			// other managed objects may already be finalized.
			if (disposing && components != null) {
				components.Dispose();
			}
			// Runs in both paths so the base form always releases its own handle and controls.
			base.Dispose(disposing);
		}
	}
}
