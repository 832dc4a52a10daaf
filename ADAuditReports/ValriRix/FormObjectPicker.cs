using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GeneralLib.DesktopControls;

namespace ValriRix
{
    /// <summary>Searches the AD objects of a type under a container (DN) for a keyword.</summary>
    public delegate DataTable SearchADObjects(string selectObject, string searchQuery, ObjectType objType);

    /// <summary>Fills the child containers of a tree node that expands (its Tag holds the container's DN).</summary>
    public delegate void ExpandEventHandler(object sender, TreeViewCancelEventArgs e);

    /// <summary>
    /// Picks AD objects (users or computers) of the current domain: browse its containers, search them for a keyword and
    /// select objects from the results; SelectedObjects holds the values of the SelectColumn column of the rows selected.
    /// </summary>
    public class FormObjectPicker : FormBase
    {
        /// <summary>The index of the result column whose values are picked.</summary>
        public static string SelectColumn = "0";

        public SearchADObjects searchAdObjects;
        public ExpandEventHandler Scope_Expand;
        public bool GetSelectedObjects;
        public List<string> SelectedObjects = new List<string>();

        private readonly ObjectType[] objectTypes;
        private TreeView tvScope;
        private TextBox txtKeyword;
        private DataGridView dgvResults;

        public FormObjectPicker(ObjectType[] types, bool multiSelect)
        {
            objectTypes = types;
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            tvScope = new TreeView { Location = new Point(10, 10), Size = new Size(200, 365), Name = "tvScope" };
            txtKeyword = new TextBox { Location = new Point(220, 12), Size = new Size(320, 20), Name = "txtKeyword" };
            Button btnSearch = new Button { Location = new Point(550, 10), Size = new Size(80, 25), Text = "Search", Name = "btnSearch" };
            dgvResults = new DataGridView { Location = new Point(220, 42), Size = new Size(410, 333), Name = "dgvResults", ReadOnly = true,
                AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = multiSelect,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            Button btnOk = new Button { Location = new Point(464, 385), Size = new Size(80, 25), Text = "OK", Name = "btnOk" };
            Button btnCancel = new Button { Location = new Point(550, 385), Size = new Size(80, 25), Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnSearch.Click += new EventHandler(btnSearch_Click);
            btnOk.Click += new EventHandler(btnOk_Click);
            tvScope.BeforeExpand += delegate(object sender, TreeViewCancelEventArgs e)
            {
                if (Scope_Expand != null)
                    Scope_Expand(sender, e);
            };
            Controls.AddRange(new Control[] { tvScope, txtKeyword, btnSearch, dgvResults, btnOk, btnCancel });
            AcceptButton = btnSearch;
            CancelButton = btnCancel;

            // The root comes from the static CurrentDomainName and CurrentDomainScope, which must
            // be set before construction. Its blank child makes it expandable, and BeforeExpand
            // hands the node to Scope_Expand to fill.
            TreeNode root = tvScope.Nodes.Add(CurrentDomainName);
            root.Tag = CurrentDomainScope;
            root.Nodes.Add("");
            tvScope.SelectedNode = root;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (searchAdObjects == null)
                return;
            // With no node selected, the search covers the whole domain scope.
            string container = tvScope.SelectedNode == null ? CurrentDomainScope : (string)tvScope.SelectedNode.Tag;
            DataTable results = null;
            // Runs one search per object type and merges each table into the first; Merge matches
            // columns by name and adds missing ones. With no types, results stays null and the
            // grid empties.
            foreach (ObjectType type in objectTypes)
            {
                DataTable table = searchAdObjects(container, txtKeyword.Text, type);
                if (results == null)
                    results = table;
                else
                    results.Merge(table);
            }
            dgvResults.DataSource = results;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A non-numeric SelectColumn throws FormatException here. A column index past a row's
            // cell count skips that row.
            int column = int.Parse(SelectColumn);
            SelectedObjects.Clear();
            foreach (DataGridViewRow row in dgvResults.SelectedRows)
            {
                if (column < row.Cells.Count)
                    SelectedObjects.Add(Convert.ToString(row.Cells[column].Value));
            }
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
