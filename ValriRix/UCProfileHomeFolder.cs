using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GeneralLib.DesktopControls;

namespace ValriRix
{
    public partial class UCProfileHomeFolder : AttributeBase
    {
        public UCProfileHomeFolder() : base() { InitializeComponent(); }

        #region Event Handlers

        /// <summary>
        /// The fields inside pnlContainer can only be changed while Edit is checked.
        /// </summary>
        private void cbEdit_CheckedChanged(object sender, EventArgs e)
        {
            if(cbEdit.Checked == true)
            {
                this.pnlContainer.Enabled = true;
            }
            else
            {
                this.pnlContainer.Enabled = false;
            }
        }

        #endregion

        #region Methods

        // Loads the passed 'AttributePar' object into the attribute editor.
        public override void LoadAttribute(ADPropertyParameters attr)
        {
            cbEdit.Visible = attr.Editable;
            lblAttribute.Text = attr.DisplayName;
            // Add information to the Help box, if available.
            pbHelp.Visible = !string.IsNullOrWhiteSpace(attr.HelpInfo);
            ttHelp.SetToolTip(pbHelp, attr.HelpInfo);

            // An empty value leaves both the radio buttons and the fields as they were.
            if(attr.Value == null || string.IsNullOrEmpty(attr.Value.ToString()))
            {
                AttrPar = attr;
                return;
            }

            // The value is split on a double backslash. For example, "\\server\share\folder" gives
            // "" and "server\share\folder". Text after a second double backslash is ignored.
            string[] fileParser = attr.Value.ToString().Split(new string[] { @"\\" },
                StringSplitOptions.None);       // Split profile location string into Server & Location
            // Write data into 'UNC Path' field.
            if(fileParser.Length > 1)              // If valid, assume it must be a UNC path
            {
                this.rbConnect.Checked = true;
                int folderAt = fileParser[1].LastIndexOf('\\');   // The share is the combo's item, the folder below it the text box
                this.tbConnect.Text = fileParser[1].Substring(folderAt + 1);
                // For the example, folderAt is 12, the text box gets "folder" and the combo item
                // becomes "\\server\share". With no single backslash, folderAt is -1, so the whole
                // text goes to the text box and the item is "\\".
                this.cmbConnect.SelectedItem = fileParser[0] + @"\\" + fileParser[1].Substring(0, Math.Max(folderAt, 0));
            }
            else
            {
                this.rbLocal.Checked = true;
                this.tbLocal.Text = fileParser[0];
            }
            AttrPar = attr;
        }
        
        public override KeyValuePair<string, object> GetAttribute()
        {
            string uRLPath;         // Holds the destination URL path.
            if(this.rbLocal.Checked)
                uRLPath = this.tbLocal.Text;
            else
                uRLPath = string.Format(@"{0}\{1}", this.cmbConnect.SelectedItem, this.tbConnect.Text);

            return new KeyValuePair<string, object>((this.NeedUpdate() ? AttrPar.LdapName : string.Empty), uRLPath);
        }

        public override ADPropertyParameters GetAttributeAsTemp()
        {
            AttrPar.Value = GetAttribute().Value;

            return AttrPar;
        }

        public override bool NeedUpdate()
        {
            return this.cbEdit.Checked;
        }

        #endregion
    }
}
