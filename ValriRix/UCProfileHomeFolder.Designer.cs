namespace ValriRix
{
    partial class UCProfileHomeFolder
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.cbEdit = new System.Windows.Forms.CheckBox();
            this.lblAttribute = new System.Windows.Forms.Label();
            this.tbLocal = new System.Windows.Forms.TextBox();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.tbConnect = new System.Windows.Forms.TextBox();
            this.cmbConnect = new System.Windows.Forms.ComboBox();
            this.rbConnect = new System.Windows.Forms.RadioButton();
            this.rbLocal = new System.Windows.Forms.RadioButton();
            this.pbHelp = new System.Windows.Forms.PictureBox();
            this.ttHelp = new System.Windows.Forms.ToolTip(this.components);
            this.pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // cbEdit
            // 
            this.cbEdit.AutoSize = true;
            this.cbEdit.Location = new System.Drawing.Point(447, 7);
            this.cbEdit.Name = "cbEdit";
            this.cbEdit.Size = new System.Drawing.Size(15, 14);
            this.cbEdit.TabIndex = 25;
            this.cbEdit.UseVisualStyleBackColor = true;
            this.cbEdit.CheckedChanged += new System.EventHandler(this.cbEdit_CheckedChanged);
            // 
            // lblAttribute
            // 
            this.lblAttribute.AutoSize = true;
            this.lblAttribute.Location = new System.Drawing.Point(26, 9);
            this.lblAttribute.Name = "lblAttribute";
            this.lblAttribute.Size = new System.Drawing.Size(46, 13);
            this.lblAttribute.TabIndex = 23;
            this.lblAttribute.Text = "Profile:";
            // 
            // tbLocal
            // 
            this.tbLocal.Location = new System.Drawing.Point(81, 2);
            this.tbLocal.Name = "tbLocal";
            this.tbLocal.Size = new System.Drawing.Size(209, 20);
            this.tbLocal.TabIndex = 32;
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.tbConnect);
            this.pnlContainer.Controls.Add(this.cmbConnect);
            this.pnlContainer.Controls.Add(this.rbConnect);
            this.pnlContainer.Controls.Add(this.tbLocal);
            this.pnlContainer.Controls.Add(this.rbLocal);
            this.pnlContainer.Enabled = false;
            this.pnlContainer.Location = new System.Drawing.Point(151, 3);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(293, 54);
            this.pnlContainer.TabIndex = 26;
            // 
            // tbConnect
            // 
            this.tbConnect.Location = new System.Drawing.Point(125, 28);
            this.tbConnect.Name = "tbConnect";
            this.tbConnect.Size = new System.Drawing.Size(165, 20);
            this.tbConnect.TabIndex = 35;
            // 
            // cmbConnect
            // 
            this.cmbConnect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConnect.FormattingEnabled = true;
            this.cmbConnect.Items.AddRange(new object[] {
            "\\\\fs01.campus.example\\users$",
            "\\\\admin.campus.example\\users$",
            "\\\\files02.campus.example\\pfileshare",
            "\\\\fs03.net.campus.example\\Users",
            "\\\\net.campus.example\\Dfs\\root\\users$",
            "\\\\dev.campus.example\\users$",
            "\\\\dfs.campus.example\\root\\users$",
            "\\\\smb04.campus.example\\users",
            "\\\\smb05.campus.example\\users",
            "\\\\smb06.campus.example\\users",
            "\\\\smb07.campus.example\\users",
            "\\\\smb08.campus.example\\users",
            "\\\\records.campus.example\\users",
            "\\\\fs09.campus.example\\Users",
            "\\\\smb10.campus.example\\users",
            "\\\\rec.campus.example\\Dfs\\root\\users$",
            "\\\\store11.campus.example\\users",
            "\\\\store12.campus.example\\users",
            "\\\\smb13.campus.example\\users$",
            "\\\\store14.campus.example\\users",
            "\\\\store15.campus.example\\users",
            "\\\\store16.campus.example\\users",
            "\\\\store17.campus.example\\dfsroot\\users$",
            "\\\\store18.campus.example\\userpr"}) ;
            this.cmbConnect.Location = new System.Drawing.Point(81, 28);
            this.cmbConnect.Name = "cmbConnect";
            this.cmbConnect.Size = new System.Drawing.Size(38, 21);
            this.cmbConnect.TabIndex = 34;
            // 
            // rbConnect
            // 
            this.rbConnect.AutoSize = true;
            this.rbConnect.Location = new System.Drawing.Point(0, 29);
            this.rbConnect.Name = "rbConnect";
            this.rbConnect.Size = new System.Drawing.Size(65, 17);
            this.rbConnect.TabIndex = 33;
            this.rbConnect.TabStop = true;
            this.rbConnect.Text = "Connect";
            this.rbConnect.UseVisualStyleBackColor = true;
            // 
            // rbLocal
            // 
            this.rbLocal.AutoSize = true;
            this.rbLocal.Location = new System.Drawing.Point(0, 3);
            this.rbLocal.Name = "rbLocal";
            this.rbLocal.Size = new System.Drawing.Size(75, 17);
            this.rbLocal.TabIndex = 31;
            this.rbLocal.TabStop = true;
            this.rbLocal.Text = "Local Path";
            this.rbLocal.UseVisualStyleBackColor = true;
            // 
            // pbHelp
            // 
            this.pbHelp.Image = global::ValriRix.Properties.Resources.Help_Icon;
            this.pbHelp.Location = new System.Drawing.Point(3, 6);
            this.pbHelp.Name = "pbHelp";
            this.pbHelp.Size = new System.Drawing.Size(19, 20);
            this.pbHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbHelp.TabIndex = 27;
            this.pbHelp.TabStop = false;
            this.pbHelp.Visible = false;
            // 
            // ttHelp
            // 
            this.ttHelp.IsBalloon = true;
            this.ttHelp.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // UCProfileHomeFolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbHelp);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.cbEdit);
            this.Controls.Add(this.lblAttribute);
            this.Name = "UCProfileHomeFolder";
            this.Size = new System.Drawing.Size(471, 64);
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbEdit;
        private System.Windows.Forms.Label lblAttribute;
        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.TextBox tbConnect;
        private System.Windows.Forms.ComboBox cmbConnect;
        private System.Windows.Forms.RadioButton rbConnect;
        private System.Windows.Forms.TextBox tbLocal;
        private System.Windows.Forms.RadioButton rbLocal;
        private System.Windows.Forms.PictureBox pbHelp;
        private System.Windows.Forms.ToolTip ttHelp;
    }
}
