using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace DictNS
{
    public partial class EntryList : Form
    {
        public Dictionary<string, string> WordList { get; set; }
        public KeyValuePair<string, string> ChosenWord;

        public EntryList()
        {
            InitializeComponent();
            WordList = new Dictionary<string, string>();
            ChosenWord = new KeyValuePair<string, string>();
        }

        private void EntryListLoad(object sender, EventArgs e)
        {
            if (WordList == null)
                return;

            // Only the display texts are listed. The selection is mapped back to its key by text.
            lbDefinitions.DataSource = WordList.Values.ToList();
        }

        private void LbDefinitionsSelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox lb = sender as ListBox;
            // Matches by display text. Duplicate texts resolve to the first match, and no match
            // yields a pair with null key and value.
            ChosenWord = WordList.FirstOrDefault(rec => rec.Value == lb.Text);
        }

        private void LbDefinitionsMouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListBox lb = sender as ListBox;
            if (lb.SelectedItem == null)
                return;
            // btnOK carries DialogResult.OK, so clicking it closes the dialog with OK.
            btnOK.PerformClick();
        }

        private void LbDefinitionsKeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)Keys.Return:
                    // Marking the key handled stops the default processing of Enter and Escape.
                    e.Handled = true;
                    btnOK.PerformClick();
                    break;
                case (char)Keys.Escape:
                    e.Handled = true;
                    btnCancel.PerformClick();
                    break;
            }
        }
    }
}
