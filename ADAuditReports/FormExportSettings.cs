namespace ADAuditReports
{
  using GeneralLib;
  using ValriRix;
  using WelleTor;
  using LogonCommonLibrary;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing.Printing;
  using System.IO;
  using System.Windows.Forms;

  /// <summary>
  /// The form to set the email exports settings.
  /// </summary>
  public partial class FormExportSettings : FormBase
  {
    /// <summary>
    /// The wait form.
    /// </summary>
    private FormProgress fmProgress;

    /// <summary>
    /// Did we change anything on the form.
    /// </summary>
    public bool ChangesOccure;

    /// <summary>
    /// Initializes a new instance of the FormExportSettings class.
    /// </summary>
    public FormExportSettings()
    {
      // The combo lists are filled from code rather than the designer. Theme names come from the
      // ExportTheme enum, and page sizes come from the default printer's paper list.
      this.InitializeComponent();

      this.ChangesOccure = false;

      this.cmbTheme.Items.Clear();

      // Items are the enum names as strings, so ExportParameter.Theme stores and restores the
      // name, not the numeric value.
      Array themeArray = Enum.GetNames(typeof(ExportTheme));

      for (int theme = 0; theme < themeArray.Length; theme++)
      {
        this.cmbTheme.Items.Add(themeArray.GetValue(theme));
      }

      this.cmbTheme.SelectedIndex = 0;

      this.cmbPageSize.Items.Clear();

      foreach (PaperSize size in new PrinterSettings().PaperSizes)
      {
        this.cmbPageSize.Items.Add(size.PaperName);
      }

      // The paper list can be empty, for example with no printer installed, and setting
      // SelectedIndex 0 on an empty list would throw.
      if (this.cmbPageSize.Items.Count > 0)
      {
        this.cmbPageSize.SelectedIndex = 0;
      }

      // Without a licence, neither the apply-to-all button nor Save can be used.
      this.Button1.Enabled = FormBase.IsLicensed;
      this.btnSave.Enabled = FormBase.IsLicensed;
    }

    /// <summary>
    /// Load the settings and show them on the form.
    /// </summary>
    private void LoadExportSettings()
    {
      MailContentSettings mail = null;

      string result = string.Empty;
      mail = MailContentSettings.GetObjectFromXmlString(formMain.logOnClient.LoadSettings(Path.Combine(GlobalVariables.ConnectedDomain, LogonCommonVariables.MailContentSettingsFileName), out result), out result);

      // This runs on the bgwActualize worker thread, so every control update is marshalled to the
      // UI thread.
      this.Invoke(new EventHandler(delegate
      {
        this.chkCaseSenseSearch.Checked = mail.CaseSensitiveSearch;

        // Any other ExportOption value leaves the radio buttons as they were.
        switch (mail.ExportOption)
        {
          case ExportOptions.Excel:
            this.radExcel.Checked = true;
            break;
          case ExportOptions.Csv:
            this.radCSV.Checked = true;
            break;
          case ExportOptions.Pdf:
            this.radPDF.Checked = true;
            break;
        }

        this.txtFooter.Text = mail.ExportParameter.FooterText;
        this.chkFooter.Checked = mail.ExportParameter.needFooter;
        this.txtFooter.Enabled = mail.ExportParameter.needFooter;
        this.chkLogo.Checked = mail.ExportParameter.needLogo;
        this.btnSelectLogo.Enabled = mail.ExportParameter.needLogo;
        this.chkPageNumber.Checked = mail.ExportParameter.needPageNumber;
        this.cmbPageSize.Text = mail.ExportParameter.PageSize;
        this.cmbTheme.Text = mail.ExportParameter.Theme;
        this.pbxLogo.ImageLocation = mail.ExportParameter.ImageName;
        this.btnSave.Enabled = FormBase.IsLicensed;
        this.Button1.Visible = GlobalVariables.HasManyScopes;
        // Change handlers are attached after the loaded values are written. Each reload attaches
        // them again, and BgwActualize_RunWorkerCompleted clears the flag that this raises.
        this.GetControlsChanges();
      }));
    }

    /// <summary>
    /// The export parameters.
    /// </summary>
    /// <returns>The mail content settings.</returns>
    private MailContentSettings GetExportParameters()
    {
      MailContentSettings mail = new MailContentSettings();

      mail.ExportParameter.Theme = this.cmbTheme.Text;

      // Neither Excel nor CSV checked means PDF.
      mail.ExportOption = this.radExcel.Checked ? ExportOptions.Excel : this.radCSV.Checked ? ExportOptions.Csv : ExportOptions.Pdf;

      mail.CaseSensitiveSearch = this.chkCaseSenseSearch.Checked;

      mail.ExportParameter.needLogo = this.chkLogo.Checked;

      try
      {
        // The logo is copied into the current working directory under its bare file name, and only
        // that name is stored. Copy failures are ignored, including copying a file onto itself
        // when the logo already sits there. A missing file is not copied, but its name is still
        // stored.
        if (File.Exists(this.pbxLogo.ImageLocation))
        {
          File.Copy(this.pbxLogo.ImageLocation, Path.GetFileName(this.pbxLogo.ImageLocation), true);
        }
      }
      catch
      {
      }

      mail.ExportParameter.ImageName = Path.GetFileName(this.pbxLogo.ImageLocation);
      mail.ExportParameter.needPageNumber = this.chkPageNumber.Checked;
      mail.ExportParameter.PageSize = this.cmbPageSize.Text;
      mail.ExportParameter.needFooter = this.chkFooter.Checked;
      mail.ExportParameter.FooterText = this.txtFooter.Text;

      return mail;
    }

    /// <summary>
    /// Click action on the select logo button.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event argument.</param>
    private void BtnSelectLogo_Click(object sender, EventArgs e)
    {
      OpenFileDialog dlg = new OpenFileDialog();
      dlg.Filter = global::ADAuditReports.Properties.Resources.SelectLogo;

      if (DialogResult.OK == dlg.ShowDialog())
      {
        // Set by hand because the picture box is not among the controls GetControlsChanges
        // watches.
        this.ChangesOccure = true;
        this.pbxLogo.ImageLocation = dlg.FileName;
      }
    }

    /// <summary>
    /// Dispose all unused obejcts.
    /// </summary>
    /// <param name="disposing">True for disposing.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (null != this.components))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Paint the form header.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event argument.</param>
    private void PnlHead_Paint(object sender, PaintEventArgs e)
    {
      FormBase.PaintHeaderLabel(sender, e);
    }

    /// <summary>
    /// The bool value for global changing.
    /// </summary>
    public bool GlobalChanges
    {
      set
      {
        // LoadExportSettings overrides this with GlobalVariables.HasManyScopes.
        this.Button1.Visible = value;
      }
    }

    /// <summary>
    /// Click action on the apply to all domains button.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event argument.</param>
    private void BtnGlobalCopy_Click(object sender, EventArgs e)
    {
      if (DialogResult.OK != MessageBox.Show(global::ADAuditReports.Properties.Resources.Donate, LogonCommonVariables.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
      {
        return;
      }

      // Saves first so the copy spreads the current values. This runs on the UI thread, and the
      // Invoke calls inside Saveit run inline.
      this.Saveit();

      this.fmProgress = new FormProgress(global::ADAuditReports.Properties.Resources.WaitApplay, false);

      // The worker starts before the wait dialog is shown; RunWorkerCompleted closes that dialog.
      this.bgwGlobal.RunWorkerAsync();
      FormBase.ShowChildDialog(this, this.fmProgress);
    }

    /// <summary>
    /// The do work event for the apply action.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event argument.</param>
    private void BgwGlobal_DoWork(object sender, DoWorkEventArgs e)
    {
      string result = string.Empty;
      // The result text is shown whether or not the copy succeeded.
      formMain.logOnClient.CopySettingsToAllDomains(GlobalVariables.ConnectedDomain, LogonCommonVariables.MailContentSettingsFileName, out result);

      this.Invoke(new EventHandler(delegate
      {
        MessageBox.Show(result, LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }));
    }

    /// <summary>
    /// Done applay all domain action.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event argument.</param>
    private void BgwGlobal_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      this.fmProgress.Close();
    }

    /// <summary>
    /// The form is shown.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event argument.</param>
    private void FormExportSettings_Shown(object sender, EventArgs e)
    {
      // Loading starts on Shown, so the wait dialog opens over a visible form.
      this.fmProgress = new FormProgress(global::ADAuditReports.Properties.Resources.Hang, false);

      this.bgwActualize.RunWorkerAsync();
      FormBase.ShowChildDialog(this, this.fmProgress);
    }

    /// <summary>
    /// Load the settings in the background.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event args.</param>
    private void BgwActualize_DoWork(object sender, DoWorkEventArgs e)
    {
      this.LoadExportSettings();
    }

    /// <summary>
    /// Close the wait form after loading.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event args.</param>
    private void BgwActualize_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Writing the loaded values fires ControlChanged, so the flag and label are reset only after
      // loading ends.
      this.fmProgress.Close();
      this.lblSave.Text = string.Empty;
      this.ChangesOccure = false;
    }

    /// <summary>
    /// Drop the changes and load the saved settings again.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event argument.</param>
    private void ActualzeLogo_Click(object sender, EventArgs e)
    {
      // Reloads only when there are unsaved changes.
      if (!this.ChangesOccure)
      {
        return;
      }

      this.fmProgress = new FormProgress(global::ADAuditReports.Properties.Resources.Hang, false);

      this.bgwActualize.RunWorkerAsync();
      FormBase.ShowChildDialog(this, this.fmProgress);
    }

    /// <summary>
    /// Save the settings.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event arug.</param>
    private void BtnSave_Click(object sender, EventArgs e)
    {
      this.fmProgress = new FormProgress(global::ADAuditReports.Properties.Resources.Hang, false);

      this.bgwSave.RunWorkerAsync();
      FormBase.ShowChildDialog(this, this.fmProgress);
    }

    /// <summary>
    /// Save the settings in the background.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event args.</param>
    private void BgwSave_DoWork(object sender, DoWorkEventArgs e)
    {
      this.Saveit();
    }

    /// <summary>
    /// Close the wait form after saving.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event args.</param>
    private void BgwSave_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      this.fmProgress.Close();
    }

    /// <summary>
    /// Save settings.
    /// </summary>
    private void Saveit()
    {
      // Nothing is saved unless a watched control or the logo changed.
      if (!this.ChangesOccure)
      {
        return;
      }

      // Invoke is synchronous, so mail is replaced with the form values before SaveSettings runs.
      MailContentSettings mail = new MailContentSettings();

      this.Invoke(new EventHandler(delegate
      {
        mail = this.GetExportParameters();
      }));

      string result = string.Empty;
      if (!formMain.logOnClient.SaveSettings(mail.GetXmlStringFromObject(), Path.Combine(GlobalVariables.ConnectedDomain, LogonCommonVariables.MailContentSettingsFileName), out result))
      {
        // On failure nothing is shown and the changes stay marked as unsaved.
        return;
      }

      this.Invoke(new EventHandler(delegate
      {
        this.lblSave.Visible = true;
        this.lblSave.Text = "The settings have been saved.";

        MessageBox.Show("The settings have been saved.", LogonCommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        // Setting DialogResult closes the form when it is shown modally.
        this.DialogResult = DialogResult.OK;
      }));

      this.ChangesOccure = false;
    }

    /// <summary>
    /// The controls changes event.
    /// </summary>
    private void GetControlsChanges()
    {
      // Only CheckBox, TextBox and RadioButton controls under tableLayoutPanel1 are watched; combo
      // box changes do not set the flag.
      List<Control> controls = new List<Control>();

      GetAllControl(this.tableLayoutPanel1, controls);
      foreach (Control control in controls)
      {
        if (control is CheckBox)
        {
          CheckBox box = control as CheckBox;

          box.CheckedChanged += new EventHandler(this.ControlChanged);
          continue;
        }

        if (control is TextBox)
        {
          TextBox box = control as TextBox;

          box.TextChanged += new EventHandler(this.ControlChanged);
          continue;
        }

        if (control is RadioButton)
        {
          RadioButton box = control as RadioButton;

          box.CheckedChanged += new EventHandler(this.ControlChanged);
          continue;
        }
      }
    }

    /// <summary>
    /// Events about the changes from the controls.
    /// </summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The event argument.</param>
    private void ControlChanged(object sender, EventArgs e)
    {
      this.lblSave.Text = "There are changes that have not been saved yet.";
      this.ChangesOccure = true;
    }
  }
}
