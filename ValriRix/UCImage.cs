/*
 * Edits one image attribute: LoadAttribute shows the attribute's value (base64 text or raw bytes)
 * in pbValue, the buttons let the user pick an image file or remove the image, and GetAttribute
 * returns the result. pbValue.Tag is the shared state that links these steps: only btnSetImage
 * sets it, to the chosen path, and btnRemove clears it. AttrPar must be set by LoadAttribute
 * before GetAttribute or GetAttributeAsTemp run, since both read it. On each GetAttribute call,
 * GetParentUserControl walks up the control tree to decide whether to return the base64 JPEG of
 * the shown image or the file path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Printing;

using GeneralLib.DesktopControls;
using GeneralLib.DesktopControlsRibbon;

namespace ValriRix
{
    public class UCImage : AttributeBase
    {
        /// <summary>
        /// Reset by GetParentUserControl on every GetAttribute call: the nearest FormADProperties
        /// ancestor, otherwise the topmost ancestor, or null.
        /// </summary>
        private Control parent;

        public UCImage() : base() { InitializeComponent(); }
        #region Control events
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            components = new System.ComponentModel.Container();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnSetImage = new System.Windows.Forms.Button();
            this.cbEdit = new System.Windows.Forms.CheckBox();
            this.lblAttribute = new System.Windows.Forms.Label();
            this.pbValue = new System.Windows.Forms.PictureBox();
            this.pbHelp = new System.Windows.Forms.PictureBox();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.ttHelp = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelp)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(105, 33);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(110, 23);
            this.btnRemove.TabIndex = 21;
            this.btnRemove.Text = "Remove image";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnSetImage
            // 
            this.btnSetImage.Location = new System.Drawing.Point(105, 4);
            this.btnSetImage.Name = "btnSetImage";
            this.btnSetImage.Size = new System.Drawing.Size(110, 23);
            this.btnSetImage.TabIndex = 20;
            this.btnSetImage.Text = "Select image";
            this.btnSetImage.UseVisualStyleBackColor = true;
            this.btnSetImage.Click += new System.EventHandler(this.btnSetImage_Click);
            // 
            // cbEdit
            // 
            this.cbEdit.AutoSize = true;
            this.cbEdit.Location = new System.Drawing.Point(405, 11);
            this.cbEdit.Name = "cbEdit";
            this.cbEdit.Size = new System.Drawing.Size(44, 17);
            this.cbEdit.TabIndex = 19;
            this.cbEdit.Text = "Edit";
            this.cbEdit.UseVisualStyleBackColor = true;
            this.cbEdit.CheckedChanged += new System.EventHandler(this.cbEdit_CheckedChanged);
            // 
            // lblAttribute
            // 
            this.lblAttribute.AutoSize = true;
            this.lblAttribute.Location = new System.Drawing.Point(28, 12);
            this.lblAttribute.Name = "lblAttribute";
            this.lblAttribute.Size = new System.Drawing.Size(46, 13);
            this.lblAttribute.TabIndex = 17;
            this.lblAttribute.Text = "DisPlay";
            // 
            // pbValue
            // 
            this.pbValue.BackColor = System.Drawing.Color.White;
            this.pbValue.Location = new System.Drawing.Point(3, 4);
            this.pbValue.Name = "pbValue";
            this.pbValue.Size = new System.Drawing.Size(96, 96);
            this.pbValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbValue.TabIndex = 22;
            this.pbValue.TabStop = false;
            // 
            // pbHelp
            // 
            this.pbHelp.Image = new System.Drawing.Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ValriRix.help.png"));
            this.pbHelp.Location = new System.Drawing.Point(3, 6);
            this.pbHelp.Name = "pbHelp";
            this.pbHelp.Size = new System.Drawing.Size(19, 20);
            this.pbHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbHelp.TabIndex = 23;
            this.pbHelp.TabStop = false;
            this.pbHelp.Visible = false;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.pbValue);
            this.pnlContent.Controls.Add(this.btnSetImage);
            this.pnlContent.Controls.Add(this.btnRemove);
            this.pnlContent.Location = new System.Drawing.Point(151, 3);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(229, 106);
            this.pnlContent.TabIndex = 24;
            // 
            // ttHelp
            // 
            this.ttHelp.IsBalloon = true;
            this.ttHelp.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // AttributeImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pbHelp);
            this.Controls.Add(this.cbEdit);
            this.Controls.Add(this.lblAttribute);
            this.Name = "AttributeImage";
            this.Size = new System.Drawing.Size(471, 112);
            ((System.ComponentModel.ISupportInitialize)(this.pbValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelp)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private IContainer components;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnSetImage;
        private System.Windows.Forms.CheckBox cbEdit;
        private System.Windows.Forms.Label lblAttribute;
        private System.Windows.Forms.PictureBox pbValue;
        private System.Windows.Forms.PictureBox pbHelp;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.ToolTip ttHelp;

        private void cbEdit_CheckedChanged(object sender, EventArgs e)
        {
            pnlContent.Enabled = cbEdit.Checked;
        }
        #endregion

        #region Implementation of BaseAttribute

        public override void LoadAttribute(ADPropertyParameters attr)
        {
            cbEdit.Visible = attr.Editable;
            // The panel stays disabled until cbEdit is checked, so a freshly loaded attribute
            // cannot be changed without opting in.
            pnlContent.Enabled = false;
            lblAttribute.Text = attr.DisplayName;
            pbHelp.Visible = !string.IsNullOrWhiteSpace(attr.HelpInfo);
            ttHelp.SetToolTip(pbHelp, attr.HelpInfo);
            // The image is not loaded yet
            if (attr.Value == null || Equals("<not set>", attr.Value) || string.IsNullOrEmpty(attr.Value.ToString()))
                pbValue.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ValriRix.noimage.png"));
            else
            {
                // The value arrives either as base64 text, which is decoded here, or as a raw byte
                // array.
                byte[] img = null;
                //The parameter is loaded as a base64 string
                if (attr.Value is string)
                    img = Convert.FromBase64String(attr.Value.ToString());
                else if (attr.Value is byte[])
                    img = attr.Value as byte[];
                MemoryStream ms = null;
                try
                {
                    ms = new MemoryStream(img);
                    try
                    {
                        // Copying into a new Bitmap detaches the shown image from the stream, so
                        // the finally block can dispose it. Bytes that fail to decode are
                        // swallowed, and the box keeps its prior image.
                        using (Image loaded = Image.FromStream(ms))
                            pbValue.Image = new Bitmap(loaded);
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    if (ms != null)
                        ms.Dispose();
                }
            }
            // GetAttribute and GetAttributeAsTemp read AttrPar, so this call must come first.
            AttrPar = attr;
        }

        public override KeyValuePair<string, object> GetAttribute()
        {
            string img = String.Empty;
            // With editing off, the result is an empty key with an empty string value.
            if (cbEdit.Checked)
            {
                GetParentUserControl(this);
                // When the containing form's okClicked is set, the shown image goes out as base64
                // JPEG; otherwise the chosen file path is returned as is. A null Tag (nothing
                // picked, or removed) gives an empty string in both cases.
                if (parent != null && ((parent as FormADProperties).okClicked != null))
                    img = pbValue.Tag == null ? String.Empty : ConvertPicBoxImageToByteString(pbValue);
                else
                    img = pbValue.Tag == null ? String.Empty: pbValue.Tag.ToString();
            }
            // The key holds LdapName only while editing and is empty otherwise.
            return new KeyValuePair<string, object>(NeedUpdate() ? AttrPar.LdapName : string.Empty, img);
        }
        
        public override bool NeedUpdate()
        {
            return cbEdit.Checked;
        }

        public override ADPropertyParameters GetAttributeAsTemp()
        {
            // AttrPar.Value is overwritten in place, so the returned object is the same instance
            // LoadAttribute received.
            AttrPar.Value = GetAttribute().Value;
            return AttrPar;
        }
        #endregion

        #region General UI events and methods
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Clearing Tag is what makes GetAttribute return an empty string; the placeholder only
            // changes the display.
            pbValue.Tag = null;
            pbValue.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ValriRix.noimage.png"));
        }
        private void btnSetImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog file = new OpenFileDialog();
            file.Filter = "Image files|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
            if (DialogResult.OK == file.ShowDialog())
            {
                pbValue.Image = Image.FromFile(file.FileName);
                // GetAttribute later reads this path, either returning it directly or re-encoding
                // the displayed image.
                pbValue.Tag = file.FileName;
                pbValue.BackColor = Color.Transparent;
            }
        }
        private string ConvertPicBoxImageToByteString(PictureBox pbImage)
        {
            // Whatever the image's source format, it is re-encoded as JPEG before base64 encoding.
            MemoryStream ms = new MemoryStream();
            // Save image to memory stream as Jpeg image
            pbImage.Image.Save(ms, ImageFormat.Jpeg);
            // Read image from memory stream into byte array
            byte[] imageBytes = ms.ToArray();
            // Convert the byte array into base64 encoded string and return
            string base64String = Convert.ToBase64String(imageBytes);
            return base64String;
        }
        /// <summary>
        /// For example, with this control in a Panel on FormADProperties, parent first becomes the
        /// Panel. That is not a UserControl and has a parent, so the walk repeats and stops at
        /// FormADProperties. With no such ancestor, parent ends at the topmost control, or null if
        /// the last UserControl reached has no parent.
        /// </summary>
        private void GetParentUserControl(Control cntrl)
        {
            parent = cntrl.Parent;
            if (parent is System.Windows.Forms.UserControl)
            {
                if (!(parent is FormADProperties))
                    GetParentUserControl(parent);
            }
            else if (parent != null && parent.Parent != null)
            {
                GetParentUserControl(parent);
            }
        }
        #endregion
    }
}
