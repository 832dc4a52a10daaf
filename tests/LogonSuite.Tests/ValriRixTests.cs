using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GeneralLib.DesktopControls;
using GeneralLib.Export;
using ValriRix;
using Xunit;

namespace LogonSuite.Tests
{
    public class ValriRixTests
    {
        private class ThemedForm : FormBase
        {
            public readonly Button Button = new Button { Text = "OK" };

            public ThemedForm()
            {
                Label header = new Label { Text = "Header", Dock = DockStyle.Top, Height = 20 };
                header.Paint += PaintHeaderLabel;
                Label bordered = new Label { Text = "Section", Dock = DockStyle.Top, Height = 20 };
                bordered.Paint += DrawBorder;
                BELLARIAComboBox combo = new BELLARIAComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
                combo.Items.Add("SQLEXPRESS");
                combo.SelectedIndex = 0;
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill };
                grid.Columns.Add("name", "Name");
                grid.Rows.Add("row");
                Controls.AddRange(new Control[] { grid, Button, combo, new BELLARIATextBox { Dock = DockStyle.Top, Text = "text" },
                    bordered, header, new BindingNavigator(true), new StatusStrip() });
            }
        }

        [Fact]
        public void FormBaseOpensAndPaintsWithEachTheme()
        {
            Exception painting = null;
            ThreadExceptionEventHandler handler = (s, e) => painting = painting ?? e.Exception;
            Application.ThreadException += handler;
            try
            {
                foreach (BELLARIAThemes theme in Enum.GetValues(typeof(BELLARIAThemes)))
                {
                    FormBase.themeManager = new BELLARIAThemeManager(theme);
                    using (ThemedForm form = new ThemedForm())
                    {
                        form.Show();
                        form.Refresh();
                        Application.DoEvents();
                        Assert.Null(painting);
                        Assert.NotNull(form.Icon);
                        Assert.Equal(Color.White, form.Button.ForeColor);

                        int controls = form.Controls.Count;
                        Form child = new Form();
                        child.Shown += (s, e) => child.DialogResult = DialogResult.OK;
                        Assert.Equal(DialogResult.OK, form.ShowChildDialog(child));
                        Assert.Equal(controls, form.Controls.Count);
                        form.Close();
                    }
                }
            }
            finally
            {
                Application.ThreadException -= handler;
                FormBase.themeManager = new BELLARIAThemeManager(BELLARIAThemes.Default);
            }
        }

        [Fact]
        public void AttributeEditorsGiveBackWhatTheyShow()
        {
            foreach (GroupType scope in new[] { GroupType.DomainLocal, GroupType.Global, GroupType.Universal })
                foreach (GroupType type in new[] { GroupType.Security, (GroupType)0 })
                    using (UCGroupType groupType = new UCGroupType())
                    {
                        string value = ((int)(scope | type)).ToString();
                        groupType.LoadAttribute(new ADPropertyParameters { LdapName = "groupType", DisplayName = "Group", Value = value });
                        Assert.Equal(value, groupType.GetAttribute().Value);
                    }

            using (UCDialinCallbackOptions callback = new UCDialinCallbackOptions())
            {
                callback.LoadAttribute(new ADPropertyParameters { LdapName = "msRADIUSCallbackNumber", DisplayName = "Callback", Editable = true });
                callback.Controls.Find("tbCallbackNumber", true)[0].Text = "5550100";
                ((RadioButton)callback.Controls.Find("rbAlways", true)[0]).Checked = true;
                Assert.Equal("5550100", callback.GetAttribute().Value);
                ((RadioButton)callback.Controls.Find("rbSet", true)[0]).Checked = true;
                Assert.Equal(string.Empty, callback.GetAttribute().Value);
            }
        }

        [Fact]
        public void StringToColorReadsNamesAndHexCodes()
        {
            Assert.Equal(Color.Orange.ToArgb(), FormBase.StringToColor("Orange").ToArgb());
            Assert.Equal(Color.LightGoldenrodYellow.ToArgb(), FormBase.StringToColor("LightGoldenrodYellow").ToArgb());
            Assert.Equal(Color.FromArgb(148, 0, 211), FormBase.StringToColor("9400D3"));
        }
    }
}
