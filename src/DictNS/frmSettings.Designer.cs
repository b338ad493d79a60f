namespace DictNS
{
    partial class frmSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.tabProxyPage = new System.Windows.Forms.TabPage();
            this.cbProxyType = new System.Windows.Forms.ComboBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.cbSystemProxy = new System.Windows.Forms.CheckBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.tbUserAgent = new System.Windows.Forms.TextBox();
            this.cbShowPass = new System.Windows.Forms.CheckBox();
            this.tbPass = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbProxyPort = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbProxyAddress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabSE = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lvSE = new System.Windows.Forms.ListView();
            this.cHdr1 = new System.Windows.Forms.ColumnHeader();
            this.tbSE = new System.Windows.Forms.TextBox();
            this.btnAddSE = new System.Windows.Forms.Button();
            this.tabOptions = new System.Windows.Forms.TabPage();
            this.cbWordHistoryAllowed = new System.Windows.Forms.CheckBox();
            this.cbPathHistoryAllowed = new System.Windows.Forms.CheckBox();
            this.nudNumWords = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.nudNumPaths = new System.Windows.Forms.NumericUpDown();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.ttSettings = new System.Windows.Forms.ToolTip(this.components);
            this.tabSettings.SuspendLayout();
            this.tabProxyPage.SuspendLayout();
            this.tabSE.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumWords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumPaths)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSettings
            // 
            resources.ApplyResources(this.tabSettings, "tabSettings");
            this.tabSettings.Controls.Add(this.tabProxyPage);
            this.tabSettings.Controls.Add(this.tabSE);
            this.tabSettings.Controls.Add(this.tabOptions);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedIndex = 0;
            // 
            // tabProxyPage
            // 
            this.tabProxyPage.Controls.Add(this.cbProxyType);
            this.tabProxyPage.Controls.Add(this.btnClear);
            this.tabProxyPage.Controls.Add(this.cbSystemProxy);
            this.tabProxyPage.Controls.Add(this.linkLabel1);
            this.tabProxyPage.Controls.Add(this.tbUserAgent);
            this.tabProxyPage.Controls.Add(this.cbShowPass);
            this.tabProxyPage.Controls.Add(this.tbPass);
            this.tabProxyPage.Controls.Add(this.label4);
            this.tabProxyPage.Controls.Add(this.tbUserName);
            this.tabProxyPage.Controls.Add(this.label3);
            this.tabProxyPage.Controls.Add(this.tbProxyPort);
            this.tabProxyPage.Controls.Add(this.label2);
            this.tabProxyPage.Controls.Add(this.tbProxyAddress);
            this.tabProxyPage.Controls.Add(this.label1);
            resources.ApplyResources(this.tabProxyPage, "tabProxyPage");
            this.tabProxyPage.Name = "tabProxyPage";
            this.tabProxyPage.UseVisualStyleBackColor = true;
            // 
            // cbProxyType
            // 
            resources.ApplyResources(this.cbProxyType, "cbProxyType");
            this.cbProxyType.FormattingEnabled = true;
            this.cbProxyType.Items.AddRange(new object[] {
            resources.GetString("cbProxyType.Items")});
            this.cbProxyType.Name = "cbProxyType";
            this.ttSettings.SetToolTip(this.cbProxyType, resources.GetString("cbProxyType.ToolTip"));
            // 
            // btnClear
            // 
            this.btnClear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.ttSettings.SetToolTip(this.btnClear, resources.GetString("btnClear.ToolTip"));
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // cbSystemProxy
            // 
            resources.ApplyResources(this.cbSystemProxy, "cbSystemProxy");
            this.cbSystemProxy.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cbSystemProxy.Name = "cbSystemProxy";
            this.ttSettings.SetToolTip(this.cbSystemProxy, resources.GetString("cbSystemProxy.ToolTip"));
            this.cbSystemProxy.UseVisualStyleBackColor = true;
            this.cbSystemProxy.Click += new System.EventHandler(this.cbSystemProxy_Click);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.ttSettings.SetToolTip(this.linkLabel1, resources.GetString("linkLabel1.ToolTip"));
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // tbUserAgent
            // 
            this.tbUserAgent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbUserAgent, "tbUserAgent");
            this.tbUserAgent.Name = "tbUserAgent";
            this.ttSettings.SetToolTip(this.tbUserAgent, resources.GetString("tbUserAgent.ToolTip"));
            // 
            // cbShowPass
            // 
            resources.ApplyResources(this.cbShowPass, "cbShowPass");
            this.cbShowPass.Name = "cbShowPass";
            this.ttSettings.SetToolTip(this.cbShowPass, resources.GetString("cbShowPass.ToolTip"));
            this.cbShowPass.UseVisualStyleBackColor = true;
            this.cbShowPass.CheckedChanged += new System.EventHandler(this.cbShowPass_CheckedChanged);
            // 
            // tbPass
            // 
            this.tbPass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPass, "tbPass");
            this.tbPass.Name = "tbPass";
            this.ttSettings.SetToolTip(this.tbPass, resources.GetString("tbPass.ToolTip"));
            this.tbPass.UseSystemPasswordChar = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tbUserName
            // 
            this.tbUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbUserName, "tbUserName");
            this.tbUserName.Name = "tbUserName";
            this.ttSettings.SetToolTip(this.tbUserName, resources.GetString("tbUserName.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbProxyPort
            // 
            this.tbProxyPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbProxyPort, "tbProxyPort");
            this.tbProxyPort.Name = "tbProxyPort";
            this.ttSettings.SetToolTip(this.tbProxyPort, resources.GetString("tbProxyPort.ToolTip"));
            this.tbProxyPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbProxyPort_KeyPress);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbProxyAddress
            // 
            this.tbProxyAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbProxyAddress, "tbProxyAddress");
            this.tbProxyAddress.Name = "tbProxyAddress";
            this.ttSettings.SetToolTip(this.tbProxyAddress, resources.GetString("tbProxyAddress.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabSE
            // 
            this.tabSE.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tabSE, "tabSE");
            this.tabSE.Name = "tabSE";
            this.tabSE.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lvSE, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbSE, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnAddSE, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lvSE
            // 
            this.lvSE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvSE.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cHdr1});
            this.tableLayoutPanel1.SetColumnSpan(this.lvSE, 2);
            resources.ApplyResources(this.lvSE, "lvSE");
            this.lvSE.FullRowSelect = true;
            this.lvSE.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvSE.Items")))});
            this.lvSE.Name = "lvSE";
            this.ttSettings.SetToolTip(this.lvSE, resources.GetString("lvSE.ToolTip"));
            this.lvSE.UseCompatibleStateImageBehavior = false;
            this.lvSE.View = System.Windows.Forms.View.Details;
            this.lvSE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvSE_KeyDown);
            this.lvSE.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvSE_MouseDoubleClick);
            // 
            // cHdr1
            // 
            resources.ApplyResources(this.cHdr1, "cHdr1");
            // 
            // tbSE
            // 
            this.tbSE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbSE, "tbSE");
            this.tbSE.Name = "tbSE";
            this.ttSettings.SetToolTip(this.tbSE, resources.GetString("tbSE.ToolTip"));
            this.tbSE.TextChanged += new System.EventHandler(this.tbSE_TextChanged);
            // 
            // btnAddSE
            // 
            resources.ApplyResources(this.btnAddSE, "btnAddSE");
            this.btnAddSE.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnAddSE.Name = "btnAddSE";
            this.ttSettings.SetToolTip(this.btnAddSE, resources.GetString("btnAddSE.ToolTip"));
            this.btnAddSE.UseVisualStyleBackColor = true;
            this.btnAddSE.Click += new System.EventHandler(this.btnAddSE_Click);
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.cbWordHistoryAllowed);
            this.tabOptions.Controls.Add(this.cbPathHistoryAllowed);
            this.tabOptions.Controls.Add(this.nudNumWords);
            this.tabOptions.Controls.Add(this.label6);
            this.tabOptions.Controls.Add(this.label5);
            this.tabOptions.Controls.Add(this.nudNumPaths);
            resources.ApplyResources(this.tabOptions, "tabOptions");
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.UseVisualStyleBackColor = true;
            // 
            // cbWordHistoryAllowed
            // 
            resources.ApplyResources(this.cbWordHistoryAllowed, "cbWordHistoryAllowed");
            this.cbWordHistoryAllowed.Name = "cbWordHistoryAllowed";
            this.ttSettings.SetToolTip(this.cbWordHistoryAllowed, resources.GetString("cbWordHistoryAllowed.ToolTip"));
            this.cbWordHistoryAllowed.UseVisualStyleBackColor = true;
            this.cbWordHistoryAllowed.Click += new System.EventHandler(this.AllowHistoryClick);
            // 
            // cbPathHistoryAllowed
            // 
            resources.ApplyResources(this.cbPathHistoryAllowed, "cbPathHistoryAllowed");
            this.cbPathHistoryAllowed.Name = "cbPathHistoryAllowed";
            this.ttSettings.SetToolTip(this.cbPathHistoryAllowed, resources.GetString("cbPathHistoryAllowed.ToolTip"));
            this.cbPathHistoryAllowed.UseVisualStyleBackColor = true;
            this.cbPathHistoryAllowed.Click += new System.EventHandler(this.AllowHistoryClick);
            // 
            // nudNumWords
            // 
            resources.ApplyResources(this.nudNumWords, "nudNumWords");
            this.nudNumWords.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudNumWords.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNumWords.Name = "nudNumWords";
            this.nudNumWords.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // nudNumPaths
            // 
            resources.ApplyResources(this.nudNumPaths, "nudNumPaths");
            this.nudNumPaths.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudNumPaths.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNumPaths.Name = "nudNumPaths";
            this.ttSettings.SetToolTip(this.nudNumPaths, resources.GetString("nudNumPaths.ToolTip"));
            this.nudNumPaths.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNumPaths.Leave += new System.EventHandler(this.MaxMemVal);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ttSettings
            // 
            this.ttSettings.ShowAlways = true;
            this.ttSettings.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // frmSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmSettings";
            this.Shown += new System.EventHandler(this.FrmSettings_Shown);
            this.tabSettings.ResumeLayout(false);
            this.tabProxyPage.ResumeLayout(false);
            this.tabProxyPage.PerformLayout();
            this.tabSE.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudNumWords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumPaths)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox cbPathHistoryAllowed;
        private System.Windows.Forms.CheckBox cbWordHistoryAllowed;
        private System.Windows.Forms.NumericUpDown nudNumPaths;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nudNumWords;
        private System.Windows.Forms.TabPage tabOptions;
        private System.Windows.Forms.TabControl tabSettings;
        private System.Windows.Forms.TabPage tabProxyPage;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ToolTip ttSettings;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.CheckBox cbSystemProxy;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.TextBox tbUserAgent;
        private System.Windows.Forms.CheckBox cbShowPass;
        private System.Windows.Forms.TextBox tbPass;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbProxyAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbProxyType;
        private System.Windows.Forms.TextBox tbProxyPort;
        private System.Windows.Forms.TabPage tabSE;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListView lvSE;
        private System.Windows.Forms.TextBox tbSE;
        private System.Windows.Forms.Button btnAddSE;
        private System.Windows.Forms.ColumnHeader cHdr1;
    }
}
