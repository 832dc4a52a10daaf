/*
 * Pairs a display string with an arbitrary value object so both can be held in one list entry;
 * ToString returns only the text, which is what WinForms list controls show for an item.
 */
using System.Windows.Forms;

namespace GeneralLib.FormUtil
{
    public class ListItemExtender
    {
        private string text;
        private object val;
        public ListItemExtender(string text, object val)
        {
            this.text = text;
            this.val = val;
        }

        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        public object Value
        {
            get { return this.val; }
            set { this.val = value; }
        }

        public override string ToString()
        {
            return this.text;
        }
    }
}
