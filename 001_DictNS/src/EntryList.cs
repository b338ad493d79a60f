/*
 * Modal picker that lists the values of WordList and reports the chosen key/value pair through
 * ChosenWord. The caller must fill WordList before ShowDialog, because the list is bound in the
 * Load handler; selecting an item maps its text back to its key. OK and Cancel close the dialog
 * with their DialogResult, and Enter, Escape and double-click are routed to those buttons.
 */
using System;
using System.Linq;
namespace DictNS
{
    public class EntryList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Starts as the default pair with null key and value, which is what the caller reads if
        /// nothing is selected.
        /// </summary>
        public System.Collections.Generic.KeyValuePair<string, string> ChosenWord;
        private System.Windows.Forms.ListBox lbDefinitions;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        System.Collections.Generic.Dictionary<string, string> d;
        public System.Collections.Generic.Dictionary<string, string> WordList
        {
            get { return d; }
            set { d = value; }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Constructor init the form
        /// </summary>
        public EntryList()
        {
            InitializeComponent();
            WordList = new System.Collections.Generic.Dictionary<string, string>();
            ChosenWord = new System.Collections.Generic.KeyValuePair<string, string>();
        }
        /// <summary>
        /// Form load event, Set up the form cotrols (ListBox) etc.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void EntryListLoad(object sender, EventArgs e)
        {
            if (WordList == null)
            {
                return;
            }
            // The ListBox shows values only; keys stay in WordList and are recovered by matching
            // text when the selection changes.
            lbDefinitions.DataSource = (from val in WordList.Values
                                        select val).ToList();
        }

        private void LbDefinitionsSelectedIndexChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ListBox lb = sender as System.Windows.Forms.ListBox;
            // Takes the pair whose value equals the shown text; if several keys share that value
            // the first is taken, and no match yields the default pair.
            this.ChosenWord = (from rec in WordList
                               where (rec.Value == lb.Text)
                               select rec).ToDictionary(k => k.Key, v => v.Value).FirstOrDefault();
        }

        private void LbDefinitionsMouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            var lbDef = sender as System.Windows.Forms.ListBox;
            // Double-clicking empty space does nothing; only a selected item confirms the dialog.
            if (lbDef.SelectedItem == null)
            {
                return;
            }
            this.btnOK.PerformClick();
        }

        private void LbDefinitionsKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Enter confirms and Escape (character 27) cancels; setting Handled stops the key
                // from being processed further by the list box.
                case '\r':
                    e.Handled = true;
                    this.btnOK.PerformClick();
                    break;
                case (char)27:
                    e.Handled = true;
                    this.btnCancel.PerformClick();
                    break;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Init the form and its cotrols
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbDefinitions = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.lbDefinitions);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(3, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(341, 156);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Other available definitions";
            //
            // lbDefinitions
            //
            this.lbDefinitions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDefinitions.FormattingEnabled = true;
            this.lbDefinitions.Location = new System.Drawing.Point(7, 20);
            this.lbDefinitions.Name = "lbDefinitions";
            this.lbDefinitions.Size = new System.Drawing.Size(325, 132);
            this.lbDefinitions.TabIndex = 0;
            this.lbDefinitions.SelectedIndexChanged += new EventHandler(this.LbDefinitionsSelectedIndexChanged);
            this.lbDefinitions.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LbDefinitionsKeyPress);
            this.lbDefinitions.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LbDefinitionsMouseDoubleClick);
            //
            // btnOK
            //
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(92, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(174, 170);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // EntryList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(347, 203);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "EntryList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Related definitions";
            this.Load += new EventHandler(this.EntryListLoad);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
