/*
 * A user control for viewing and editing a group's scope and type, built on AttributeBase.
 * LoadAttribute turns the attribute's value string into radio-button choices and keeps the
 * attribute in AttrPar. GetAttribute turns the current choices back into a numeric string.
 * GetAttributeAsTemp writes that string into the AttrPar set by LoadAttribute, so LoadAttribute
 * must run first. The scope and type boxes stay disabled until the edit box is ticked, and
 * NeedUpdate reports that tick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValriRix
{
	public class UCGroupType : AttributeBase
	{
		#region Constructors
		public UCGroupType()
		{
			InitializeComponent();
		}
		#endregion

		#region Private Functions

		/// <summary>
		/// Combines the checked scope with the Security flag only when Security is checked. If
		/// neither Domain Local nor Global is checked, the scope falls back to Universal.
		/// </summary>
		private string GetGroupTypeAndScope()
		{
			string retString = string.Empty;
			int retInt;

			GeneralLib.DesktopControls.GroupType groupType;

			if (rbDomainLocal.Checked)
			{
				groupType = rbSecurity.Checked
								? GeneralLib.DesktopControls.GroupType.DomainLocal | GeneralLib.DesktopControls.GroupType.Security
								: GeneralLib.DesktopControls.GroupType.DomainLocal;
			}
			else if (rbGlobal.Checked)
			{
				groupType = rbSecurity.Checked
								? GeneralLib.DesktopControls.GroupType.Global | GeneralLib.DesktopControls.GroupType.Security
								: GeneralLib.DesktopControls.GroupType.Global;
			}
			else
			{
				groupType = rbSecurity.Checked
								? GeneralLib.DesktopControls.GroupType.Universal | GeneralLib.DesktopControls.GroupType.Security
								: GeneralLib.DesktopControls.GroupType.Universal;
			}

			// The cast to int makes ToString give the number rather than enum member names.
			retInt = (int)groupType;
			retString = retInt.ToString();

			return retString;
		}

		private void cbEdit_CheckedChanged(object sender, EventArgs e)
		{
			// Both boxes start disabled in the designer, so nothing can be changed until the edit
			// box is ticked.
			gbScope.Enabled = gbType.Enabled = cbEdit.Checked;
		}
		#endregion

		#region Public Functions

		public override void LoadAttribute(GeneralLib.DesktopControls.ADPropertyParameters attr)
		{
			cbEdit.Visible = attr.Editable;
			lblAttribute.Text = attr.DisplayName;

			pbHelp.Visible = !string.IsNullOrWhiteSpace(attr.HelpInfo);
			ttHelp.SetToolTip(pbHelp, attr.HelpInfo);

			// A value not listed here leaves the radios as they were, which at first is Global and
			// Security from the designer. Checking one radio clears the others in its group box.
			switch (attr.Value.ToString())
			{
				case "-2147483644":
					rbDomainLocal.Checked = true;
					rbSecurity.Checked = true;
					break;
				case "4":
					rbDomainLocal.Checked = true;
					rbDist.Checked = true;
					break;
				case "-2147483646":
					rbGlobal.Checked = true;
					rbSecurity.Checked = true;
					break;
				case "2":
					rbGlobal.Checked = true;
					rbDist.Checked = true;
					break;
				case "-2147483640":
					rbUniversal.Checked = true;
					rbSecurity.Checked = true;
					break;
				case "8":
					rbUniversal.Checked = true;
					rbDist.Checked = true;
					break;
			}

			// Kept so GetAttributeAsTemp can update and return this same object.
			AttrPar = attr;
		}

		public override KeyValuePair<string, object> GetAttribute()
		{
			return new KeyValuePair<string, object>("", GetGroupTypeAndScope());
		}

		public override GeneralLib.DesktopControls.ADPropertyParameters GetAttributeAsTemp()
		{
			// Changes the stored attribute in place instead of making a copy.
			AttrPar.Value = GetAttribute().Value;
			return AttrPar;
		}

		public override bool NeedUpdate()
		{
			// Changes are reported only when the edit box is ticked, whatever the radio buttons
			// show.
			return cbEdit.Checked;
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.lblAttribute = new System.Windows.Forms.Label();
            this.cbEdit = new System.Windows.Forms.CheckBox();
            this.gbType = new System.Windows.Forms.GroupBox();
            this.rbDist = new System.Windows.Forms.RadioButton();
            this.rbSecurity = new System.Windows.Forms.RadioButton();
            this.gbScope = new System.Windows.Forms.GroupBox();
            this.rbUniversal = new System.Windows.Forms.RadioButton();
            this.rbGlobal = new System.Windows.Forms.RadioButton();
            this.rbDomainLocal = new System.Windows.Forms.RadioButton();
            this.pbHelp = new System.Windows.Forms.PictureBox();
            this.ttHelp = new System.Windows.Forms.ToolTip(this.components);
            this.gbType.SuspendLayout();
            this.gbScope.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // cbEdit
            // 
            this.cbEdit.AutoSize = true;
            this.cbEdit.Location = new System.Drawing.Point(436, 9);
            this.cbEdit.Name = "cbEdit";
            this.cbEdit.Size = new System.Drawing.Size(15, 14);
            this.cbEdit.TabIndex = 21;
            this.cbEdit.UseVisualStyleBackColor = true;
            this.cbEdit.CheckedChanged += new System.EventHandler(this.cbEdit_CheckedChanged);
            // 
            // lblAttribute
            // 
            this.lblAttribute.AutoSize = true;
            this.lblAttribute.Location = new System.Drawing.Point(28, 7);
            this.lblAttribute.Name = "lblAttribute";
            this.lblAttribute.Size = new System.Drawing.Size(46, 13);
            this.lblAttribute.TabIndex = 20;
            this.lblAttribute.Text = "lblDesc";
            // 
            // gbType
            // 
            this.gbType.Controls.Add(this.rbDist);
            this.gbType.Controls.Add(this.rbSecurity);
            this.gbType.Enabled = false;
            this.gbType.Location = new System.Drawing.Point(291, 7);
            this.gbType.Name = "gbType";
            this.gbType.Size = new System.Drawing.Size(139, 87);
            this.gbType.TabIndex = 23;
            this.gbType.TabStop = false;
            this.gbType.Text = "Type";
            // 
            // rbDist
            // 
            this.rbDist.AutoSize = true;
            this.rbDist.Location = new System.Drawing.Point(6, 42);
            this.rbDist.Name = "rbDist";
            this.rbDist.Size = new System.Drawing.Size(77, 17);
            this.rbDist.TabIndex = 1;
            this.rbDist.Text = "Distribution";
            this.rbDist.UseVisualStyleBackColor = true;
            // 
            // rbSecurity
            // 
            this.rbSecurity.AutoSize = true;
            this.rbSecurity.Checked = true;
            this.rbSecurity.Location = new System.Drawing.Point(6, 19);
            this.rbSecurity.Name = "rbSecurity";
            this.rbSecurity.Size = new System.Drawing.Size(63, 17);
            this.rbSecurity.TabIndex = 0;
            this.rbSecurity.TabStop = true;
            this.rbSecurity.Text = "Security";
            this.rbSecurity.UseVisualStyleBackColor = true;
            // 
            // gbScope
            // 
            this.gbScope.Controls.Add(this.rbUniversal);
            this.gbScope.Controls.Add(this.rbGlobal);
            this.gbScope.Controls.Add(this.rbDomainLocal);
            this.gbScope.Enabled = false;
            this.gbScope.Location = new System.Drawing.Point(151, 7);
            this.gbScope.Name = "gbScope";
            this.gbScope.Size = new System.Drawing.Size(134, 87);
            this.gbScope.TabIndex = 22;
            this.gbScope.TabStop = false;
            this.gbScope.Text = "Scope";
            // 
            // rbUniversal
            // 
            this.rbUniversal.AutoSize = true;
            this.rbUniversal.Location = new System.Drawing.Point(6, 65);
            this.rbUniversal.Name = "rbUniversal";
            this.rbUniversal.Size = new System.Drawing.Size(69, 17);
            this.rbUniversal.TabIndex = 2;
            this.rbUniversal.Text = "Universal";
            this.rbUniversal.UseVisualStyleBackColor = true;
            // 
            // rbGlobal
            // 
            this.rbGlobal.AutoSize = true;
            this.rbGlobal.Checked = true;
            this.rbGlobal.Location = new System.Drawing.Point(7, 42);
            this.rbGlobal.Name = "rbGlobal";
            this.rbGlobal.Size = new System.Drawing.Size(55, 17);
            this.rbGlobal.TabIndex = 1;
            this.rbGlobal.TabStop = true;
            this.rbGlobal.Text = "Global";
            this.rbGlobal.UseVisualStyleBackColor = true;
            // 
            // rbDomainLocal
            // 
            this.rbDomainLocal.AutoSize = true;
            this.rbDomainLocal.Location = new System.Drawing.Point(6, 19);
            this.rbDomainLocal.Name = "rbDomainLocal";
            this.rbDomainLocal.Size = new System.Drawing.Size(86, 17);
            this.rbDomainLocal.TabIndex = 0;
            this.rbDomainLocal.Text = "Domain Local";
            this.rbDomainLocal.UseVisualStyleBackColor = true;
            // 
            // pbHelp
            // 
            this.pbHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbHelp.Image = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ValriRix.help.png"));
            this.pbHelp.Location = new System.Drawing.Point(3, 3);
            this.pbHelp.Name = "pbHelp";
            this.pbHelp.Size = new System.Drawing.Size(19, 20);
            this.pbHelp.TabIndex = 24;
            this.pbHelp.TabStop = false;
            this.pbHelp.Visible = false;
            // 
            // ttHelp
            // 
            this.ttHelp.BackColor = System.Drawing.Color.Yellow;
            // 
            // UCGroupType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbHelp);
            this.Controls.Add(this.gbType);
            this.Controls.Add(this.gbScope);
            this.Controls.Add(this.cbEdit);
            this.Controls.Add(this.lblAttribute);
            this.Name = "UCGroupType";
            this.Size = new System.Drawing.Size(471, 99);
            this.gbType.ResumeLayout(false);
            this.gbType.PerformLayout();
            this.gbScope.ResumeLayout(false);
            this.gbScope.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

		/// <summary>
		/// Holds the tooltip, which Dispose releases with the container.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox cbEdit;
		private System.Windows.Forms.Label lblAttribute;
		private System.Windows.Forms.GroupBox gbType;
		private System.Windows.Forms.RadioButton rbDist;
		private System.Windows.Forms.RadioButton rbSecurity;
		private System.Windows.Forms.GroupBox gbScope;
		private System.Windows.Forms.RadioButton rbUniversal;
		private System.Windows.Forms.RadioButton rbGlobal;
		private System.Windows.Forms.RadioButton rbDomainLocal;
		private System.Windows.Forms.PictureBox pbHelp;
		private System.Windows.Forms.ToolTip ttHelp;
	}
}
