#region

using ValriRix;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Setup
{
    partial class FormDcPicker
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                base.Dispose(disposing);
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code

        void InitializeComponent()
        {
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            rlbDomainController = new RadioListBox();
            lblSPlitter = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            lblHeader = new System.Windows.Forms.Label();
            bgwLoad = new System.ComponentModel.BackgroundWorker();

            tableLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(rlbDomainController, 0, 1);
            tableLayoutPanel1.Controls.Add(lblSPlitter, 0, 2);
            tableLayoutPanel1.Controls.Add(panel1, 0, 3);
            tableLayoutPanel1.Controls.Add(lblHeader, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new System.Drawing.Size(353, 262);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // rlbDomainController
            // 
            rlbDomainController.BackColor = System.Drawing.SystemColors.Window;
            rlbDomainController.Dock = DockStyle.Fill;
            rlbDomainController.DrawMode = DrawMode.OwnerDrawFixed;
            rlbDomainController.FormattingEnabled = true;
            rlbDomainController.Location = new System.Drawing.Point(0, 20);
            rlbDomainController.Margin = new Padding(0);
            rlbDomainController.Name = "rlbDomainController";
            rlbDomainController.Size = new System.Drawing.Size(353, 207);
            rlbDomainController.TabIndex = 0;
            // 
            // lblSPlitter
            // 
            lblSPlitter.AutoSize = true;
            lblSPlitter.Dock = DockStyle.Fill;
            lblSPlitter.Location = new Point(0, 227);
            lblSPlitter.Margin = new System.Windows.Forms.Padding(0);
            lblSPlitter.Name = "lblSPlitter";
            lblSPlitter.Size = new System.Drawing.Size(353, 5);
            lblSPlitter.TabIndex = 1;
            lblSPlitter.Tag = "Línea divisoria";
            // 
            // panel1
            // 
            panel1.Controls.Add(btnCancel);
            panel1.Controls.Add(btnOK);
            panel1.Dock = DockStyle.Right;
            panel1.Location = new System.Drawing.Point(67, 232);
            panel1.Margin = new Padding(0);
            panel1.Name = "Panel1";
            panel1.Size = new System.Drawing.Size(286, 30);
            panel1.TabIndex = 2;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(208, 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancelar";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(127, 4);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblHeader
            // 
            lblHeader.AutoSize = true;
            lblHeader.Dock = DockStyle.Fill;
            lblHeader.Location = new System.Drawing.Point(0, 0);
            lblHeader.Margin = new Padding(0);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new System.Drawing.Size(353, 20);
            lblHeader.TabIndex = 3;
            lblHeader.Text = "Header";
            lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.lblHeader_Paint);
            // 
            // bgwLoad
            // 
            this.bgwLoad.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.bgwLoad_DoWork);
            this.bgwLoad.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    this.bgwLoad_RunWorkerCompleted);
            // 
            // FormDcPicker
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(353, 262);
            Controls.Add(tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormAdd";
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "Controlador de Dominio";
            this.Shown += new System.EventHandler(this.FormDcPicker_Shown);

            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private RadioListBox rlbDomainController;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblSPlitter;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblHeader;
        private System.ComponentModel.BackgroundWorker bgwLoad;
    }
}
