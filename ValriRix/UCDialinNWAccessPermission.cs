/*
 * A WinForms control that shows one directory attribute as a three-way choice: allow access, deny
 * access, or leave it to network policy. LoadAttribute maps the attribute's value onto the radio
 * buttons and stores the parameters in AttrPar. The edit checkbox is shown only for editable
 * attributes, and it enables or disables the choices. GetAttribute turns the selection back into a
 * string, and GetAttributeAsTemp writes that string into AttrPar, so LoadAttribute must run first.
 */
using GeneralLib.DesktopControls;

namespace ValriRix
{
    public class UCDialinNWAccessPermission : AttributeBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblHelpText;
        private System.Windows.Forms.RadioButton rbControl;
        private System.Windows.Forms.RadioButton rbDeny;
        private System.Windows.Forms.RadioButton rbAllow;
        private System.Windows.Forms.CheckBox cbEdit;

        public UCDialinNWAccessPermission() : base() { InitializeComponent(); }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbAllow = new System.Windows.Forms.RadioButton();
            this.rbDeny = new System.Windows.Forms.RadioButton();
            this.rbControl = new System.Windows.Forms.RadioButton();
            this.lblHelpText = new System.Windows.Forms.Label();
            this.cbEdit = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbEdit);
            this.groupBox1.Controls.Add(this.lblHelpText);
            this.groupBox1.Controls.Add(this.rbControl);
            this.groupBox1.Controls.Add(this.rbDeny);
            this.groupBox1.Controls.Add(this.rbAllow);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(465, 111);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Network Access Permission";
            // 
            // rbAllow
            // 
            this.rbAllow.AutoSize = true;
            this.rbAllow.Location = new System.Drawing.Point(25, 19);
            this.rbAllow.Name = "rbAllow";
            this.rbAllow.Size = new System.Drawing.Size(87, 17);
            this.rbAllow.TabIndex = 0;
            this.rbAllow.TabStop = true;
            this.rbAllow.Text = "Allow access";
            this.rbAllow.UseVisualStyleBackColor = true;
            // 
            // rbDeny
            // 
            this.rbDeny.AutoSize = true;
            this.rbDeny.Location = new System.Drawing.Point(25, 42);
            this.rbDeny.Name = "rbDeny";
            this.rbDeny.Size = new System.Drawing.Size(87, 17);
            this.rbDeny.TabIndex = 1;
            this.rbDeny.TabStop = true;
            this.rbDeny.Text = "Deny access";
            this.rbDeny.UseVisualStyleBackColor = true;
            // 
            // rbControl
            // 
            this.rbControl.AutoSize = true;
            this.rbControl.Location = new System.Drawing.Point(25, 65);
            this.rbControl.Name = "rbControl";
            this.rbControl.Size = new System.Drawing.Size(230, 17);
            this.rbControl.TabIndex = 2;
            this.rbControl.TabStop = true;
            this.rbControl.Text = "Control access through network policy";
            this.rbControl.UseVisualStyleBackColor = true;
            // 
            // lblHelpText
            // 
            this.lblHelpText.AutoSize = true;
            this.lblHelpText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            this.lblHelpText.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblHelpText.Location = new System.Drawing.Point(6, 89);
            this.lblHelpText.Name = "lblHelpText";
            this.lblHelpText.Size = new System.Drawing.Size(49, 13);
            this.lblHelpText.TabIndex = 3;
            this.lblHelpText.Text = "Help text";
            // 
            // cbEdit
            // 
            this.cbEdit.AutoSize = true;
            this.cbEdit.Location = new System.Drawing.Point(9, 0);
            this.cbEdit.Name = "cbEdit";
            this.cbEdit.Size = new System.Drawing.Size(15, 14);
            this.cbEdit.TabIndex = 4;
            this.cbEdit.UseVisualStyleBackColor = true;
            this.cbEdit.CheckedChanged += new System.EventHandler(this.cbEdit_CheckedChanged);
            // 
            // UCDialinNWAccessPermission
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UCDialinNWAccessPermission";
            this.Size = new System.Drawing.Size(471, 117);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private void cbEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.RadioButton radioButton = this.rbAllow;
            System.Windows.Forms.RadioButton radioButton2 = this.rbControl;
            bool checkState;
            // All three radio buttons follow the checkbox; nothing disables them at construction,
            // so they stay enabled until cbEdit first changes.
            this.rbDeny.Enabled = checkState = this.cbEdit.Checked;
            bool enabled;
            radioButton2.Enabled = enabled = checkState;
            radioButton.Enabled = enabled;
        }

        public override void LoadAttribute(ADPropertyParameters attr)
        {
            this.cbEdit.Visible = attr.Editable;
            this.groupBox1.Text = string.Format("{0}", attr.DisplayName);
            this.lblHelpText.Text = attr.HelpInfo;
            string value = System.Convert.ToString(attr.Value);
            // Matching ignores case, so "true" selects Allow; a null value converts to an empty
            // string and, like any other text such as "1", selects the policy option.
            this.rbAllow.Checked = string.Equals(value, System.Boolean.TrueString, System.StringComparison.OrdinalIgnoreCase);
            this.rbDeny.Checked = string.Equals(value, System.Boolean.FalseString, System.StringComparison.OrdinalIgnoreCase);
            this.rbControl.Checked = !this.rbAllow.Checked && !this.rbDeny.Checked;
            base.AttrPar = attr;
        }

        public override global::System.Collections.Generic.KeyValuePair<string, object> GetAttribute()
        {
            // The key is the LDAP name only when the edit box is ticked, otherwise empty; the
            // value is "True", "False" or empty for the policy option.
            return new global::System.Collections.Generic.KeyValuePair<string, object>(
                (
                    this.NeedUpdate()
                    ? base.AttrPar.LdapName
                    : System.String.Empty
                ), (
                    this.rbAllow.Checked
                    ? System.Boolean.TrueString
                    : (this.rbDeny.Checked ? System.Boolean.FalseString : System.String.Empty)
                )
            );
        }

        public override ADPropertyParameters GetAttributeAsTemp()
        {
            // This changes the stored AttrPar object itself, even when NeedUpdate is false.
            base.AttrPar.Value = this.GetAttribute().Value;
            return base.AttrPar;
        }

        public override bool NeedUpdate()
        {
            return this.cbEdit.Checked;
        }
    }
}
