/*
 * Loads saved application settings into a tabbed dialog, lets the user edit them, and writes them
 * back when OK is pressed. Values are read and written through DictUtils.GetAppSetting and
 * SetAppSetting, and DictUtils.SaveSettings is called at the end of btnOK_Click. The proxy is one
 * "userProxy" string of five '|'-separated fields. Search engines are one '@'-joined "se" string.
 * The default engine is the list item with a LightGray background, stored as its index in
 * "defaultSE". The list view shows a placeholder item, "No items in the list", when it is empty,
 * and several methods find it by that exact text.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using HtmlAgilityPack;

namespace DictNS
{
    public partial class frmSettings : Form
    {
        public frmSettings()
        {
            InitializeComponent();

            // The match is case-insensitive, so "True" or "TRUE" also checks the box; any other
            // value, or an empty one, leaves it unchecked.
            cbSystemProxy.Checked = Convert.ToBoolean(DictUtils.GetAppSetting("useSysProxy", "").Equals("true", StringComparison.InvariantCultureIgnoreCase));
            tbUserAgent.Text = DictUtils.GetAppSetting("userAgent", "");

            // This runs after cbSystemProxy.Checked has been loaded, so SetProxyCtrlsState enables
            // or disables the proxy controls according to the saved value.
            InitializeProxyTextBoxes();
            InitializeSeachEngineList();
            InitializeOptions();
        }

        /// <summary>
        /// Any non-empty argument opens the dialog on the search-engine tab; FrmSettings_Shown then
        /// sees SelectedIndex 1 and focuses tbSE.
        /// </summary>
        public frmSettings(string s) : this()
        {
            if(string.IsNullOrEmpty(s)) { return; }

            tabSettings.SelectedTab = tabSE;
            tabSettings.SelectedTab.Show();
        }

        private void InitializeSeachEngineList()
        {
            lvSE.Columns[0].Width = -2;

            if( !string.IsNullOrEmpty(DictUtils.GetAppSetting("se", "")))
            {
                // For example, "A@B" adds two items, A and B, after the designer's placeholder at
                // index 0 is removed.
                string[] sAnsArray = DictUtils.GetAppSetting("se", "").Split(new char[] { '@' });
                if (sAnsArray.Length == 0) { return; }
                // remove "No items in the list" item
                lvSE.Items[0].Remove();

                foreach (string item in sAnsArray)
                {
                    lvSE.Items.Add(item);
                } 

                string defItem = DictUtils.GetAppSetting("defaultSE", "");
                if(string.IsNullOrEmpty(defItem)){return;}
                // "defaultSE" is a zero-based index into the list just built; with "A@B" and "1",
                // item B is highlighted.
                int idx = Convert.ToInt32(DictUtils.GetAppSetting("defaultSE", ""));
                MarkSEDefault(idx);
            }
        }

        private void InitializeProxyTextBoxes()
        {
            string sKey = "userProxy";
            string sProxy = DictUtils.GetAppSetting(sKey, "");
            // Missing trailing fields become empty: "host|8080" fills only the address and port,
            // and the user, password and type stay blank.
            string[] aProxy = sProxy.Split(new Char[] { '|' });

            tbProxyAddress.Text = aProxy.Length > 0 ? aProxy[0] : string.Empty;
            tbProxyPort.Text = aProxy.Length > 1 ? aProxy[1] : string.Empty;
            tbUserName.Text = aProxy.Length > 2 ? aProxy[2] : string.Empty;
            tbPass.Text = aProxy.Length > 3 ? aProxy[3] : string.Empty;
            cbProxyType.SelectedItem = aProxy.Length > 4 ? aProxy[4] : string.Empty;
            SetProxyCtrlsState();
        }

        private void InitializeOptions()
        {
            // Unlike useSysProxy, this comparison is case-sensitive; an unset key defaults to
            // "true", and the path count defaults to "9".
            cbPathHistoryAllowed.Checked = DictUtils.GetAppSetting(cbPathHistoryAllowed.Name, "true").Equals("true");
            nudNumPaths.Text = DictUtils.GetAppSetting(nudNumPaths.Name, "9");
            nudNumPaths.Enabled = cbPathHistoryAllowed.Checked;
        }

        /// <summary>
        /// Text still in tbSE is added to the list first, so SaveSearchEngineList includes it.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbSE.Text))
            {
                btnAddSE.PerformClick();
                DialogResult = DialogResult.OK;
            }

            // save proxy settings
            DictUtils.SetAppSetting("useSysProxy", cbSystemProxy.Checked ? "true" : "false");
            DictUtils.SetAppSetting("userAgent", tbUserAgent.Text);
            DictUtils.SetAppSetting("userProxy", GetNewProxyString());
         
            SaveSearchEngineList();
            
            DictUtils.SaveSettings();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            tbProxyAddress.Text = string.Empty;
            tbProxyPort.Text = string.Empty;
            tbUserName.Text = string.Empty;
            tbPass.Text = string.Empty;

            // The stored value is reset at once, but pressing OK afterwards rewrites it from the
            // now-empty boxes plus the still-selected proxy type.
            DictUtils.SetAppSetting("userProxy", string.Empty);
        }

        private void btnAddSE_Click(object sender, EventArgs e)
        {
            if(string.IsNullOrEmpty(tbSE.Text)){ return; }

            lvSE.BeginUpdate();
            // The placeholder is recognised only by its text, which must match the text used in
            // lvSE_KeyDown and SaveSearchEngineList.
            if(lvSE.Items[0].Text.Equals("No items in the list", StringComparison.InvariantCultureIgnoreCase))
            {
                lvSE.Items[0].Remove();
            }

            // add new item to the list
            lvSE.Items.Add(tbSE.Text);

            // When the first real engine is added, it automatically becomes the default.
            if (lvSE.Items.Count == 1){ MarkSEDefault(lvSE.Items.Count - 1); }

            lvSE.EndUpdate();
            tbSE.Text = string.Empty;
        }

        private void cbSystemProxy_CheckedChanged(object sender, EventArgs e)
        {
            Control[] ca = { tbProxyAddress, tbProxyPort, tbUserName, tbPass, cbShowPass};
            CheckBox cb = sender as CheckBox;

            foreach (Control c in ca)
            {
                c.Enabled = !cb.Checked;
            }
        }

        private void cbShowPass_CheckedChanged(object sender, EventArgs e)
        {
            tbPass.UseSystemPasswordChar = !((CheckBox)sender).Checked;
        }

        private void cbSystemProxy_Click(object sender, EventArgs e)
        {
            SetProxyCtrlsState();
        }

        /// <summary>
        /// Both history checkboxes share this handler and store their state under their own control
        /// Name, the same key InitializeOptions reads; only the path checkbox also toggles
        /// nudNumPaths.
        /// </summary>
        private void AllowHistoryClick(object sender, EventArgs e)
        {
            CheckBox clickedCheckbox = (sender as CheckBox);
            
            DictUtils.SetAppSetting(clickedCheckbox.Name,
                                    clickedCheckbox.Checked ? "true" : "false");

            switch (clickedCheckbox.Name)
            {
                case "cbPathHistoryAllowed":
                    nudNumPaths.Enabled = clickedCheckbox.Checked;
                    return;
            }
        }

        private void tbProxyPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Non-digits are removed first, so the 65535 check runs on a clean number; for
            // example, "6553" plus the key '6' gives 65536, and that key is rejected.
            tb.Text = Regex.Replace(tb.Text, @"\D", string.Empty);
            string sMaxPartValTest = tb.Text + (char.IsDigit(e.KeyChar) ? e.KeyChar.ToString() : string.Empty);

            if (!string.IsNullOrEmpty(sMaxPartValTest) && Convert.ToInt32(sMaxPartValTest) > 65535)
            {
                e.Handled = true;
            }

            // Any key that is not a digit, tab, backspace or line break is turned into '\0', so it
            // is never typed.
            e.KeyChar = Regex.IsMatch(e.KeyChar.ToString(), @"[\d\t\b\n\r]", RegexOptions.IgnoreCase) ? e.KeyChar : '\0';
        }
        
        private void tbSE_TextChanged(object sender, EventArgs e)
        {
            btnAddSE.Enabled = !string.IsNullOrEmpty((sender as TextBox).Text);
        }

        private void MaxMemVal(object sender, EventArgs e)
        {
            NumericUpDown nudPassedBy = sender as NumericUpDown;
            // The value is saved under the control's Name when it loses focus, which is the key
            // InitializeOptions reads back.
            DictUtils.SetAppSetting(nudPassedBy.Name, nudPassedBy.Text );
        }

        private void SaveSearchEngineList()
        {
            // If only the placeholder is left, an empty engine list is stored.
            if (lvSE.Items.Count == 1 && 
                lvSE.Items[0].Text.Equals("No items in the list", StringComparison.InvariantCultureIgnoreCase))
            {
                DictUtils.SetAppSetting("se", string.Empty);
            }
            else
            {
                int selIdx = 0;
                var seList = new List<string>();
                foreach (ListViewItem lvi in lvSE.Items)
                {
                    seList.Add(lvi.Text);
                    // The default is found by the LightGray colour that MarkSEDefault sets; if no
                    // item has it, index 0 is saved.
                    if (lvi.BackColor == Color.LightGray)
                    {
                        selIdx = lvi.Index;
                    }
                }
                string sSearchEnginesList = string.Join(@"@", seList.ToArray());

                if (string.IsNullOrEmpty(sSearchEnginesList)) { return; }

                DictUtils.SetAppSetting("se", sSearchEnginesList);
                DictUtils.SetAppSetting("defaultSE", selIdx.ToString());
            }
        }

        private void SetProxyCtrlsState()
        {
            Control[] ca = { cbProxyType, tbProxyAddress, tbProxyPort, tbUserName, tbPass, cbShowPass, btnClear };

            foreach (Control c in ca)
            {
                c.Enabled = !cbSystemProxy.Checked;
            }
        }

        private string GetNewProxyString()
        {
            // This builds the same five-field layout that InitializeProxyTextBoxes splits, so a
            // '|' typed inside a field moves the later fields when they are loaded again.
            return string.Format(@"{0}|{1}|{2}|{3}|{4}",
                                    tbProxyAddress.Text, tbProxyPort.Text,
                                    tbUserName.Text, tbPass.Text, cbProxyType.SelectedItem);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(@"http://www.useragentstring.com/pages/Browserlist/");
        }

        private void lvSE_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key other than Delete is marked as handled and ignored here.
            if (!e.KeyCode.Equals(Keys.Delete))
            {
                e.Handled = true;
                return;
            }

            ListView lv = sender as ListView;
            lv.BeginUpdate();
            foreach (ListViewItem item in lv.SelectedItems)
            {
                item.Remove();
            }
            // When the last item is deleted, the gray placeholder comes back so that the text
            // checks elsewhere still find it.
            if (lv.Items.Count == 0)
            {
                lv.Items.Add("No items in the list");
                lv.Items[0].ForeColor = Color.Gray;
            }
            lv.EndUpdate();
        }

        private void MarkSEDefault(int idx)
        {
            for (int i = 0; i < lvSE.Items.Count; i++)
            {
                // Only the item at idx is painted LightGray and all others are reset to White; an
                // idx outside the list leaves every item white.
                lvSE.Items[i].BackColor = i == idx ? Color.LightGray : Color.White;
            }
        }

        private void lvSE_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView lv = sender as ListView;
            lv.BeginUpdate();

            // The first selected index is taken as the new default, and the selection is then
            // cleared so the highlight stays visible.
            int idx = lv.SelectedIndices[0];
            MarkSEDefault(idx);

            lv.SelectedIndices.Clear();
            lv.EndUpdate();
        }

        #region Set Initial Focus
        private void FrmSettings_Shown(object sender, EventArgs e)
        {
            // Index 0 is the proxy tab and index 1 is the search-engine tab; the options tab gets
            // no initial focus.
            switch (tabSettings.SelectedIndex)
            {
                // Proxy Settings
                case 0:
                    if (tbProxyAddress.CanFocus) { tbProxyAddress.Focus(); }
                    break;

                // Set SE
                case 1:
                    if (tbSE.CanFocus) { tbSE.Focus(); }
                    break;
            }
        }
        #endregion

    }
}
