using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GeneralLib;
using GeneralLib.DesktopControls;

namespace ADAuditReports
{
    /// <summary>
    /// The search settings of one object type (a tab of UCMainSearchSettings): whether all the properties must match, and
    /// per property its result column and its search modes.
    /// </summary>
    public class UCSubSearchSettings : UserControl
    {
        /// <summary>
        /// Not shown in the UI. The caller sets it before GetFromUI, which copies it into the
        /// setting.
        /// </summary>
        public ObjectType _objectType;
        /// <summary>
        /// Any edit sets this, and SetToUI clears it after loading.
        /// </summary>
        public bool ChangesOccure;

        private CheckBox chkNeedAnd;
        private DataGridView dgvProperties;

        public UCSubSearchSettings()
        {
            chkNeedAnd = new CheckBox { Dock = DockStyle.Top, Height = 24, Text = "An object must match all the properties", Name = "chkNeedAnd" };
            dgvProperties = new DataGridView { Dock = DockStyle.Fill, Name = "dgvProperties", RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgvProperties.Columns.Add("Property", "Property");
            dgvProperties.Columns.Add("Column", "Column name");
            // The header lists each SearchMode value once.
            dgvProperties.Columns.Add("Modes", "Search modes (" + string.Join(", ", Enum.GetValues(typeof(SearchMode)).Cast<SearchMode>().Distinct()) + ")");
            chkNeedAnd.CheckedChanged += delegate { ChangesOccure = true; };
            dgvProperties.CellValueChanged += delegate { ChangesOccure = true; };
            dgvProperties.UserDeletedRow += delegate { ChangesOccure = true; };
            Controls.Add(dgvProperties);
            Controls.Add(chkNeedAnd);
        }

        public void SetToUI(ObjTypeSearchSetting setting)
        {
            chkNeedAnd.Checked = setting.isNeedAnd;
            dgvProperties.Rows.Clear();
            // Takes the properties of both maps, propColList first. A property in only one map
            // gets a null column or mode 0.
            List<string> properties = new List<string>(setting.propColList.Keys);
            foreach (string property in setting.propertyWidSearchMode.Keys)
            {
                if (!properties.Contains(property))
                    properties.Add(property);
            }
            foreach (string property in properties)
            {
                string column;
                int modes;
                setting.propColList.TryGetValue(property, out column);
                setting.propertyWidSearchMode.TryGetValue(property, out modes);
                dgvProperties.Rows.Add(property, column, string.Join(", ", ObjTypeSearchSetting.GetStringModesFromInt(modes).Distinct()));
            }
            // Cleared last, since setting Checked and adding rows fire the change handlers above.
            ChangesOccure = false;
        }

        public ObjTypeSearchSetting GetFromUI()
        {
            ObjTypeSearchSetting setting = new ObjTypeSearchSetting();
            setting.objType = _objectType;
            setting.isNeedAnd = chkNeedAnd.Checked;
            foreach (DataGridViewRow row in dgvProperties.Rows)
            {
                string property = Convert.ToString(row.Cells[0].Value).Trim();
                // Skips the grid's new-row placeholder and rows with no property.
                if (row.IsNewRow || property.Length == 0)
                    continue;
                string column = Convert.ToString(row.Cells[1].Value).Trim();
                // A blank column or an empty mode list leaves the property out of that map, and a
                // row with neither adds nothing. Modes split on commas and spaces, so "a, b" gives
                // a and b.
                if (column.Length > 0)
                    setting.propColList[property] = column;
                List<string> modes = new List<string>(Convert.ToString(row.Cells[2].Value).Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Distinct());
                if (modes.Count > 0)
                    setting.propertyWidSearchMode[property] = ObjTypeSearchSetting.GetCodeFromModes(modes);
            }
            return setting;
        }
    }
}
