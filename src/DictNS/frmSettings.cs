/*
 * Shows and edits the application's stored settings through DictUtils: a system-proxy flag, a user
 * agent, a manual proxy packed as "address|port|user|pass|type", a search-engine list joined with
 * '@' whose default is the row painted LightGray, and path-history options. The constructor fills
 * the controls from stored values. btnOK_Click writes the proxy and search-engine values back and
 * then calls DictUtils.SaveSettings. The history checkboxes, the path-count box and the proxy
 * Clear button write their settings at once instead of waiting for OK. An empty list shows a grey
 * "No items in the list" row, which SaveSearchEngineList stores as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DictNS
{
    public partial class frmSettings : Form
    {
        #region Construct

        public frmSettings()
        {
            InitializeComponent();

            // Only a case-insensitive "true" checks the box; any other stored text leaves it
            // unchecked.
            cbSystemProxy.Checked = DictUtils.GetAppSetting("useSysProxy").Equals("true", StringComparison.InvariantCultureIgnoreCase);
            tbUserAgent.Text = DictUtils.GetAppSetting("userAgent");

            // Runs after cbSystemProxy is set because SetProxyCtrlsState, at its end, reads that
            // checkbox to enable or disable the proxy fields.
            InitializeProxyTextBoxes();
            InitializeSeachEngineList();
            InitializeOptions();
        }

        /// <summary>
        /// Any non-empty argument opens the dialog on the search-engine tab, so FrmSettings_Shown
        /// focuses tbSE; the text itself is not used.
        /// </summary>
        public frmSettings(string s) : this()
        {
            if ( string.IsNullOrEmpty(s) ) return;

            tabSettings.SelectedTab = tabSE;
            tabSettings.SelectedTab.Show();
        }
        
        private void InitializeSeachEngineList()
        {
            // A width of -2 makes ListView size the column to its header and, as the last column,
            // fill the remaining width.
            lvSE.Columns[0].Width = -2;
            string sApp = DictUtils.GetAppSetting("se");

            if ( String.IsNullOrEmpty(sApp) ) return;

            string[] seLst = DictUtils.GetAppSetting("se").Split('@');

            if ( seLst.Length == 0 ) return;

            // Drops the row the designer loads from resources so the stored engines start at index
            // 0, matching the saved defaultSE index.
            lvSE.Items[0].Remove();
            
            foreach (string t in seLst)
                lvSE.Items.Add(t);

            string sDef = DictUtils.GetAppSetting("defaultSE");

            if ( string.IsNullOrEmpty(sDef) ) return;

            // With se "a@b@c" and defaultSE "1", row b is painted LightGray as the default.
            int iDef = Convert.ToInt32(DictUtils.GetAppSetting("defaultSE"));
            MarkSEDefault(iDef);
        }

        private void InitializeProxyTextBoxes()
        {
            string proxy = DictUtils.GetAppSetting("userProxy");
            // Missing trailing fields become empty: "host|8080" fills address and port and leaves
            // user, password and type empty.
            string[] settings = proxy.Split('|');

            tbProxyAddress.Text = settings.Length > 0 ? settings[0] : string.Empty;
            tbProxyPort.Text = settings.Length > 1 ? settings[1] : string.Empty;
            tbUserName.Text = settings.Length > 2 ? settings[2] : string.Empty;
            tbPass.Text = settings.Length > 3 ? settings[3] : string.Empty;
            cbProxyType.SelectedItem = settings.Length > 4 ? settings[4] : string.Empty;

            SetProxyCtrlsState();
        }

        private void InitializeOptions()
        {
            // Here only an exact lower-case "true" counts; with nothing stored, the box is checked
            // and the count is 9.
            cbPathHistoryAllowed.Checked = DictUtils.GetAppSetting(cbPathHistoryAllowed.Name, "true").Equals("true");
            nudNumPaths.Text = DictUtils.GetAppSetting(nudNumPaths.Name, "9");
            nudNumPaths.Enabled = cbPathHistoryAllowed.Checked;
        }

        #endregion

        #region Event Handlers

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Text still in tbSE is added to the list first, so SaveSearchEngineList below
            // includes it.
            if ( !string.IsNullOrEmpty(tbSE.Text) )
            {
                btnAddSE.PerformClick();
                DialogResult = DialogResult.OK;
            }

            DictUtils.SetAppSetting("useSysProxy", cbSystemProxy.Checked ? "true" : "false");
            DictUtils.SetAppSetting("userAgent", tbUserAgent.Text);
            DictUtils.SetAppSetting("userProxy", GetNewProxyString());

            SaveSearchEngineList();

            // Called last so it follows every value this handler sets.
            DictUtils.SaveSettings();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            tbProxyAddress.Text = string.Empty;
            tbProxyPort.Text = string.Empty;
            tbUserName.Text = string.Empty;
            tbPass.Text = string.Empty;

            // Written at once; cbProxyType keeps its choice, and pressing OK afterwards replaces
            // this with GetNewProxyString's "||||type" form.
            DictUtils.SetAppSetting("userProxy", string.Empty);
        }

        private void btnAddSE_Click(object sender, EventArgs e)
        {
            if ( string.IsNullOrEmpty(tbSE.Text) ) return;

            lvSE.BeginUpdate();

            // The list always holds at least one row, either engines or the placeholder, so
            // Items[0] exists.
            if ( lvSE.Items[0].Text.Equals("No items in the list", StringComparison.InvariantCultureIgnoreCase) )
                lvSE.Items[0].Remove();
            
            lvSE.Items.Add(tbSE.Text);

            // When the new engine is the only row, for example the first one added after the
            // placeholder, it becomes the LightGray default.
            if ( lvSE.Items.Count == 1 ) MarkSEDefault(lvSE.Items.Count - 1);

            lvSE.EndUpdate();

            tbSE.Text = string.Empty;
        }

        private void cbSystemProxy_CheckedChanged(object sender, EventArgs e)
        {
            Control[] checkCtrls = { tbProxyAddress, tbProxyPort, tbUserName, tbPass, cbShowPass, };
            CheckBox cb = sender as CheckBox;

            foreach ( Control c in checkCtrls )
                c.Enabled = !cb.Checked;
        }

        private void cbShowPass_CheckedChanged(object sender, EventArgs e)
        {
            tbPass.UseSystemPasswordChar = !(sender as CheckBox).Checked;
        }

        private void cbSystemProxy_Click(object sender, EventArgs e)
        {
            // Handled on Click, so the proxy fields follow the checkbox each time the user toggles
            // it.
            SetProxyCtrlsState();
        }

        /// <summary>
        /// Shared by both history checkboxes; the key is the control's Name, the one
        /// InitializeOptions reads, and only the path checkbox also toggles nudNumPaths.
        /// </summary>
        private void AllowHistoryClick(object sender, EventArgs e)
        {
            CheckBox c = sender as CheckBox;

            DictUtils.SetAppSetting(c.Name, c.Checked ? "true" : "false");

            switch ( c.Name )
            {
                case "cbPathHistoryAllowed":
                    nudNumPaths.Enabled = c.Checked;
                    break;
            }
        }

        private void tbProxyPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Non-digits already in the box, such as from a paste, are stripped first, so "80a80"
            // becomes "8080" before the limit test.
            tb.Text = Regex.Replace(tb.Text, @"\D", string.Empty);
            // The typed digit is appended to the end regardless of the caret position; a non-digit
            // key adds nothing.
            string sNum = string.Format("{0}{1}", tb.Text, char.IsDigit(e.KeyChar) ? e.KeyChar.ToString() : string.Empty);

            // Swallows a digit that would exceed 65535, the highest TCP port. For example, "6553"
            // followed by '6' gives 65536, so the key is rejected, as it is after a pasted number
            // of more than five digits.
            if ( !string.IsNullOrEmpty(sNum) && (sNum.Length > 5 || Convert.ToInt32(sNum) > 65535) )
                e.Handled = true;

            // Any key other than a digit, tab, backspace, newline or carriage return becomes the
            // null character, so it inserts nothing.
            e.KeyChar = Regex.IsMatch(e.KeyChar.ToString(), @"[\d\t\b\n\r]", RegexOptions.IgnoreCase)
                            ? e.KeyChar
                            : '\0';

        }

        private void tbSE_TextChanged(object sender, EventArgs e)
        {
            btnAddSE.Enabled = !string.IsNullOrEmpty((sender as TextBox).Text);
        }

        /// <summary>
        /// Runs when nudNumPaths loses focus and stores its text under the control's Name.
        /// </summary>
        private void MaxMemVal(object sender, EventArgs e)
        {
            NumericUpDown nud = sender as NumericUpDown;
            DictUtils.SetAppSetting(nud.Name, nud.Text);
        }

        #endregion

        #region Private methods

        private void SaveSearchEngineList()
        {
            // A list holding only the placeholder saves an empty "se" and leaves defaultSE
            // unchanged.
            if (lvSE.Items.Count == 1 && lvSE.Items[0].Text.Equals("No items in the list", StringComparison.InvariantCultureIgnoreCase))
            {
                DictUtils.SetAppSetting("se", string.Empty);
                return;
            }

            // Stays 0 if no row is LightGray, for example after the default row was deleted.
            int defIndex = 0;
            List<string> seList = new List<string>();

            foreach (ListViewItem item in lvSE.Items)
            {
                seList.Add(item.Text);

                if ( item.BackColor == Color.LightGray ) defIndex = item.Index;
            }

            // Rows a, b (LightGray) and c give se "a@b@c" and defaultSE "1".
            string seLst = String.Join("@", seList.ToArray());

            if (string.IsNullOrEmpty(seLst)) return;

            DictUtils.SetAppSetting("se", seLst);
            DictUtils.SetAppSetting("defaultSE", defIndex.ToString());
        }

        private void SetProxyCtrlsState()
        {
            Control[] proxyCtrls = { cbProxyType, tbProxyAddress, tbProxyPort, tbUserName, tbPass, cbShowPass, btnClear, };

            foreach ( Control c in proxyCtrls )
                c.Enabled = !cbSystemProxy.Checked;
        }

        private string GetNewProxyString()
        {
            // The inverse of the split in InitializeProxyTextBoxes; a null SelectedItem formats as
            // empty, so "host" and "8080" alone give "host|8080|||".
            return string.Format("{0}|{1}|{2}|{3}|{4}", tbProxyAddress.Text, 
                                                        tbProxyPort.Text, 
                                                        tbUserName.Text, 
                                                        tbPass.Text, 
                                                        cbProxyType.SelectedItem);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.useragentstring.com/pages/Browserlist/");
        }

        private void lvSE_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key except Delete is marked handled and does nothing more.
            if ( !e.KeyCode.Equals(Keys.Delete) )
            {
                e.Handled = true;
                return;
            }

            ListView lv = sender as ListView;

            lv.BeginUpdate();

            foreach (ListViewItem item in lv.SelectedItems)
                item.Remove();

            // Removing the last row brings back the grey placeholder, so btnAddSE_Click can always
            // read Items[0].
            if ( lv.Items.Count == 0 )
            {
                lv.Items.Add("No items in the list");
                lv.Items[0].ForeColor = Color.Gray;
            }

            lv.EndUpdate();
        }

        /// <summary>
        /// The LightGray background is the only record of the default; an index outside the list
        /// leaves every row white.
        /// </summary>
        private void MarkSEDefault(int idx)
        {
            for ( int i = 0; i < lvSE.Items.Count; i++ )
                lvSE.Items[i].BackColor = i == idx ? Color.LightGray : Color.White;
        }
        #endregion

        private void lvSE_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView lv = sender as ListView;

            lv.BeginUpdate();

            // The first selected row becomes the default; the selection is then cleared so the
            // LightGray marking is not hidden by the highlight.
            int selIdx = lv.SelectedIndices[0];
            MarkSEDefault(selIdx);
            lv.SelectedIndices.Clear();

            lv.EndUpdate();
        }

        private void FrmSettings_Shown(object sender, EventArgs e)
        {
            // Focuses the first input of the shown tab; CanFocus is false for a disabled control,
            // such as the proxy address while the system proxy is on.
            switch ( tabSettings.SelectedIndex )
            {
                case 0: if ( tbProxyAddress.CanFocus ) tbProxyAddress.Focus();
                    break;

                case 1: if ( tbSE.CanFocus ) tbSE.Focus();
                    break;
            }
        }
    }
}
