/*
 * User control for editing one dial-in callback attribute: three radio options and a callback
 * number box sit inside a group box, and the edit check box turns them on or off. LoadAttribute
 * must run first, because it stores the parameters that the getters read later. GetAttribute
 * returns an empty key while editing is off, and it returns the number only for the
 * always-callback option.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValriRix
{
    public class UCDialinCallbackOptions : AttributeBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbEdit;
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.TextBox tbCallbackNumber;
        private System.Windows.Forms.RadioButton rbAlways;
        private System.Windows.Forms.RadioButton rbSet;
        private System.Windows.Forms.RadioButton rbNo;

        public UCDialinCallbackOptions() : base() { InitializeComponent(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbEdit = new System.Windows.Forms.CheckBox();
            this.tbCallbackNumber = new System.Windows.Forms.TextBox();
            this.rbAlways = new System.Windows.Forms.RadioButton();
            this.rbSet = new System.Windows.Forms.RadioButton();
            this.rbNo = new System.Windows.Forms.RadioButton();
            this.lblHelp = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbEdit);
            this.groupBox1.Controls.Add(this.lblHelp);
            this.groupBox1.Controls.Add(this.tbCallbackNumber);
            this.groupBox1.Controls.Add(this.rbAlways);
            this.groupBox1.Controls.Add(this.rbSet);
            this.groupBox1.Controls.Add(this.rbNo);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(465, 113);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Add DialIn Callback Attribute";
            // 
            // cbEdit
            // 
            this.cbEdit.AutoSize = true;
            this.cbEdit.Location = new System.Drawing.Point(6, 0);
            this.cbEdit.Name = "cbEdit";
            this.cbEdit.Size = new System.Drawing.Size(15, 14);
            this.cbEdit.TabIndex = 5;
            this.cbEdit.UseVisualStyleBackColor = true;
            this.cbEdit.CheckedChanged += new System.EventHandler(this.cbEdit_CheckedChanged);
            // 
            // tbCallbackNumber
            // 
            this.tbCallbackNumber.Location = new System.Drawing.Point(149, 66);
            this.tbCallbackNumber.Name = "tbCallbackNumber";
            this.tbCallbackNumber.Size = new System.Drawing.Size(160, 20);
            this.tbCallbackNumber.TabIndex = 3;
            // 
            // rbAlways
            // 
            this.rbAlways.AutoSize = true;
            this.rbAlways.Location = new System.Drawing.Point(19, 65);
            this.rbAlways.Name = "rbAlways";
            this.rbAlways.Size = new System.Drawing.Size(123, 17);
            this.rbAlways.TabIndex = 2;
            this.rbAlways.TabStop = true;
            this.rbAlways.Text = "Always Callback To:";
            this.rbAlways.UseVisualStyleBackColor = true;
            this.rbAlways.CheckedChanged += new System.EventHandler(this.rbAlways_CheckedChanged);
            // 
            // rbSet
            // 
            this.rbSet.AutoSize = true;
            this.rbSet.Location = new System.Drawing.Point(19, 42);
            this.rbSet.Name = "rbSet";
            this.rbSet.Size = new System.Drawing.Size(290, 17);
            this.rbSet.TabIndex = 1;
            this.rbSet.TabStop = true;
            this.rbSet.Text = "Set By Caller (Routing Policy may overwrite this value)";
            this.rbSet.UseVisualStyleBackColor = true;
            // 
            // rbNo
            // 
            this.rbNo.AutoSize = true;
            this.rbNo.Location = new System.Drawing.Point(19, 19);
            this.rbNo.Name = "rbNo";
            this.rbNo.Size = new System.Drawing.Size(83, 17);
            this.rbNo.TabIndex = 0;
            this.rbNo.TabStop = true;
            this.rbNo.Text = "No Callback";
            this.rbNo.UseVisualStyleBackColor = true;
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            this.lblHelp.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblHelp.Location = new System.Drawing.Point(7, 94);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(49, 13);
            this.lblHelp.TabIndex = 4;
            this.lblHelp.Text = "Optional";
            // 
            // UCDialinCallbackOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UCDialinCallbackOptions";
            this.Size = new System.Drawing.Size(471, 119);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private void cbEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment gives all four controls the check state, so ticking the box
            // enables the text box even when "Always" is not selected.
            tbCallbackNumber.Enabled = rbSet.Enabled = rbNo.Enabled = rbAlways.Enabled = cbEdit.Checked;
        }

        private void rbAlways_CheckedChanged(object sender, EventArgs e)
        {
            tbCallbackNumber.Enabled = rbAlways.Checked;
        }

        public override void LoadAttribute(GeneralLib.DesktopControls.ADPropertyParameters attr)
        {
            AttrPar = attr; groupBox1.Text = string.Format("{0}", attr.DisplayName);
            cbEdit.Visible = attr.Editable;
            lblHelp.Text = attr.HelpInfo;
        }

        public override KeyValuePair<string, object> GetAttribute()
        {
            // Example: with editing on and "No Callback" selected, the result is (LdapName, empty
            // string).
            return new KeyValuePair<string, object>(NeedUpdate() ? AttrPar.LdapName : String.Empty,
                                                    rbAlways.Checked ? tbCallbackNumber.Text : String.Empty);
        }

        public override GeneralLib.DesktopControls.ADPropertyParameters GetAttributeAsTemp()
        {
            // Writes into the object stored by LoadAttribute and returns that same object.
            AttrPar.Value = GetAttribute().Value;
            return AttrPar;
        }

        public override bool NeedUpdate()
        {
            return cbEdit.Checked;
        }
    }
}
