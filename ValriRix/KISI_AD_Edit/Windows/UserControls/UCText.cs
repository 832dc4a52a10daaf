/*
 * Shows one attribute as a label and a read-only text box that becomes editable when the edit
 * check box is ticked. LoadAttribute fills the controls from an ADPropertyParameters and keeps it
 * in AttrPar, which GetAttribute and GetAttributeAsTemp read back later. Whether the box is ticked
 * decides NeedUpdate and so whether the value is reported for update.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ValriRix.KISI_AD_Edit.Toolbox;
using GeneralLib.DesktopControls;
using ValriRix.KISI_AD_Edit.Resources;


namespace ValriRix.KISI_AD_Edit.Windows.UserControls
{
    public class UCText : AttributeBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblAttribute;
        private System.Windows.Forms.TextBox tbValue;
        private System.Windows.Forms.CheckBox cbEdit;
        private System.Windows.Forms.ContextMenuStrip cmsMacro;
        private System.Windows.Forms.ToolStripMenuItem tsmSelectMacro;
        private System.Windows.Forms.PictureBox pbHelp;
        private System.Windows.Forms.ToolTip ttHelp;

        public UCText() : base() { InitializeComponent(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblAttribute = new System.Windows.Forms.Label();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.cbEdit = new System.Windows.Forms.CheckBox();
            this.cmsMacro = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmSelectMacro = new System.Windows.Forms.ToolStripMenuItem();
            this.pbHelp = new System.Windows.Forms.PictureBox();
            this.ttHelp = new System.Windows.Forms.ToolTip(this.components);
            this.cmsMacro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAttribute
            // 
            this.lblAttribute.AutoSize = false;
            this.lblAttribute.AutoEllipsis = true;
            this.lblAttribute.Location = new System.Drawing.Point(26, 9);
            this.lblAttribute.Name = "lblAttribute";
            this.lblAttribute.Size = new System.Drawing.Size(119, 36);
            this.lblAttribute.TabIndex = 0;
            this.lblAttribute.Text = "Attribute";
            // 
            // tbValue
            // 
            this.tbValue.Location = new System.Drawing.Point(151, 6);
            this.tbValue.Name = "tbValue";
            this.tbValue.ReadOnly = true;
            this.tbValue.Size = new System.Drawing.Size(317, 20);
            this.tbValue.TabIndex = 1;
            // 
            // cbEdit
            // 
            this.cbEdit.AutoSize = true;
            this.cbEdit.Location = new System.Drawing.Point(474, 8);
            this.cbEdit.Name = "cbEdit";
            this.cbEdit.Size = new System.Drawing.Size(15, 14);
            this.cbEdit.TabIndex = 3;
            this.cbEdit.UseVisualStyleBackColor = true;
            this.cbEdit.CheckedChanged += new System.EventHandler(this.cbEdit_CheckedChanged);
            // 
            // cmsMacro
            // 
            this.cmsMacro.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSelectMacro});
            this.cmsMacro.Name = "cmsMacro";
            this.cmsMacro.Size = new System.Drawing.Size(198, 26);
            // 
            // tsmSelectMacro
            // 
            this.tsmSelectMacro.Name = "tsmSelectMacro";
            this.tsmSelectMacro.Size = new System.Drawing.Size(197, 22);
            this.tsmSelectMacro.Text = "Select macro";
            // 
            // pbHelp
            // 
            this.pbHelp.Location = new System.Drawing.Point(3, 6);
            this.pbHelp.Name = "pbHelp";
            this.pbHelp.Size = new System.Drawing.Size(19, 20);
            this.pbHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbHelp.TabIndex = 4;
            this.pbHelp.TabStop = false;
            this.pbHelp.Visible = false;
            // 
            // ttHelp
            // 
            this.ttHelp.IsBalloon = true;
            this.ttHelp.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // UCText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbHelp);
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.cbEdit);
            this.Controls.Add(this.lblAttribute);
            this.Name = "UCText";
            this.Size = new System.Drawing.Size(499, 46);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UCText_Paint);
            this.cmsMacro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Ticking unlocks the text and attaches the macro menu; unticking locks it and removes the
        /// menu.
        /// </summary>
        private void cbEdit_CheckedChanged(object sender, EventArgs e)
        {
            tbValue.ReadOnly = !cbEdit.Checked;
            tbValue.ContextMenuStrip = (cbEdit.Checked) ? this.cmsMacro : null;
        }
        /// <summary>
        /// attr.Value must be non-null because ToString is called on it, and the edit box stays
        /// hidden when the attribute is not editable.
        /// </summary>
        public override void LoadAttribute(ADPropertyParameters attr)
        {
            pbHelp.Visible = !String.IsNullOrWhiteSpace(attr.HelpInfo);
            this.ttHelp.SetToolTip(this.pbHelp, attr.HelpInfo); 
            AttrPar = attr;
            cbEdit.Visible = attr.Editable;
            lblAttribute.Text = attr.DisplayName;
            tbValue.Text = attr.Value.ToString();
        }

        /// <summary>
        /// Inserts the item's Tag text at the caret and moves the caret past it: caret 3 and a
        /// four-character tag leave the caret at 7.
        /// </summary>
        void item_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (sender as ToolStripMenuItem);
            int carrScr = tbValue.SelectionStart;
            tbValue.Text = tbValue.Text.Insert(carrScr, item.Tag.ToString());
            tbValue.SelectionStart = carrScr + item.Tag.ToString().Length;
        }

        public override KeyValuePair<string, object> GetAttribute()
        {
            // The key is the LDAP name only while editing is ticked, otherwise an empty string;
            // empty text becomes DefaultSIDText.
            return new KeyValuePair<string, object>((NeedUpdate()) ? AttrPar.LdapName : String.Empty, (String.IsNullOrEmpty(tbValue.Text) ? DependencyPropertyValues.DefaultSIDText : tbValue.Text));
        }

        public override ADPropertyParameters GetAttributeAsTemp() 
        {
            // LoadAttribute must run first; the same AttrPar instance is updated and returned.
            AttrPar.Value = GetAttribute().Value; 
            return AttrPar; 
        }

        public override bool NeedUpdate() { return cbEdit.Checked; }

        private void UCText_Paint(object sender, PaintEventArgs e)
        {
            FormBase.PaintTextBoxes(sender as Control, e);
        }

        /// <summary>
        /// Each call replaces the earlier suggestion list.
        /// </summary>
        public void SetAutoCompletion(List<string> values)
        {
            this.tbValue.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.tbValue.AutoCompleteSource = AutoCompleteSource.CustomSource;
            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
            acsc.AddRange(values.ToArray());
            tbValue.AutoCompleteCustomSource = acsc;
        }

        public string GetTextVal() { return this.tbValue.Text; }

    }
}
