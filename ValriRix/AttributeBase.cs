/*
 * Base user control for attribute editors. It starts in single-object view mode and hands its
 * painting to the shared form text-box painter. Subclasses must load a parameter set, return it as
 * a key/value pair or as parameters, and report whether an update is needed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GeneralLib.DesktopControls;

namespace ValriRix
{
    /// <summary>
    /// Abstract class which has common code for all Attribute classes
    /// </summary>
    public abstract class AttributeBase : UserControl
    {
        #region Private members
        protected ADPropertyParameters AttrPar;
        public PropertyWindowMode propertyMode;
        #endregion

        #region Constructors

        protected AttributeBase()
        {
            InitializeComponent();
            // The mode is a public field, so callers can change it after construction.
            propertyMode = PropertyWindowMode.SingleObjectView;
        }


        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // AttributeBase
            // 
            Name = "AttributeBase";
            Paint += new PaintEventHandler(AttributeBase_Paint);
            ResumeLayout(false);
        }

        private void AttributeBase_Paint(object sender, PaintEventArgs e)
        {
            // The sender is this control, so the cast passes the control itself to the shared
            // painter.
            FormBase.PaintTextBoxes(sender as Control, e);
        }
        #endregion

        #region Public members

        public abstract void LoadAttribute(ADPropertyParameters attr);

        public abstract KeyValuePair<string, object> GetAttribute();

        public abstract ADPropertyParameters GetAttributeAsTemp();

        public abstract bool NeedUpdate();
        #endregion
    }
}
