/*
 * Options dialog: the caller fills the public controls, shows the form, and reads them back
 * afterwards. The OK and Cancel buttons carry dialog results, so the form closes with OK or
 * Cancel, and Enter and Esc trigger them. Two checkbox handlers enable or disable the controls
 * that depend on them. The Clear MRU button calls into the parent form, so MsthMdiForm must be set
 * before the user can press it. The browse button copies a chosen path into the log-file box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrataNix
{
    public class FormOptions : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays null until a caller assigns MsthMdiForm; btnClearMruList_Click checks it before
        /// use.
        /// </summary>
        private FormMDIParent _MsthMdiForm;

        public FormMDIParent MsthMdiForm
        {
            get { return _MsthMdiForm; }
            set { _MsthMdiForm = value; }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.CheckBox chkbShowToolbar;
        public System.Windows.Forms.RadioButton rbToolbarShowImageOnly;
        public System.Windows.Forms.RadioButton rbToolbarShowImage_Text;
        public System.Windows.Forms.RadioButton rbNothing;
        public System.Windows.Forms.RadioButton rbLastDataGrpSet;
        public System.Windows.Forms.RadioButton rbNewDataGrpFrm;
        public System.Windows.Forms.NumericUpDown maxMruEntries;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnClearMruList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnChooseLogFileName;
        public System.Windows.Forms.CheckBox cbEventLogging;
        public System.Windows.Forms.TextBox tbLogFileName;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox cbTracingLevel;

        public FormOptions()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Both checkboxes start checked in the designer, so this only runs once the caller or the
        /// user changes Checked.
        /// </summary>
        private void chkbShowToolbar_CheckedChanged(object sender, EventArgs e)
        {
            if(chkbShowToolbar.Checked)
            {
                rbToolbarShowImage_Text.Enabled = true;
                rbToolbarShowImageOnly.Enabled = true;
                return;
            }
            else
            {
                rbToolbarShowImage_Text.Enabled = false;
                rbToolbarShowImageOnly.Enabled = false;
            }
        }

        private void btnClearMruList_Click(object sender, EventArgs e)
        {
            // Answering No leaves the list untouched.
            DialogResult dr = MessageBox.Show("Remove all MRU entries?", "MRU Entries",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                // If the parent form was never assigned, only an error box is shown.
                if (this._MsthMdiForm != null)
                {
                    this.MsthMdiForm.mruMenu.RemoveAll();
                }
                else
                {
                    MessageBox.Show("Could not clear MRU entries");
                }
            }

        }

        private void btnChooseLogFileName_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            // The dialog has three filter entries. Its first, *.txt, is selected by default.
            sfd.Filter = "Text files (*.txt)|*.txt|Log files(*.log)|*.log|All files (*.*)|*.*";

            // On Cancel the existing textbox text is kept.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                tbLogFileName.Text = sfd.FileName;
            }
            sfd.Dispose();
        }

        private void cbEventLogging_CheckedChanged(object sender, EventArgs e)
        {
            // This reads the sender rather than the field; it is the same control because only
            // cbEventLogging is wired to this handler.
            if (((CheckBox)sender).Checked)
            {
                tbLogFileName.Enabled = true;
                btnChooseLogFileName.Enabled = true;
                return;
            }
            else
            {
                tbLogFileName.Enabled = false;
                btnChooseLogFileName.Enabled = false;
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// maxMruEntries allows 4 to 16 and starts at 4. cbTracingLevel has no preset selection, so
        /// SelectedIndex stays -1 unless the caller sets it.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkbShowToolbar = new System.Windows.Forms.CheckBox();
            this.rbToolbarShowImageOnly = new System.Windows.Forms.RadioButton();
            this.rbToolbarShowImage_Text = new System.Windows.Forms.RadioButton();
            this.rbNothing = new System.Windows.Forms.RadioButton();
            this.rbLastDataGrpSet = new System.Windows.Forms.RadioButton();
            this.rbNewDataGrpFrm = new System.Windows.Forms.RadioButton();
            this.maxMruEntries = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.btnClearMruList = new System.Windows.Forms.Button();
            this.btnChooseLogFileName = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbLogFileName = new System.Windows.Forms.TextBox();
            this.cbEventLogging = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbTracingLevel = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.GroupBox gbToolbarSettings = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox gbOnStartupOpen = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            gbToolbarSettings.SuspendLayout();
            gbOnStartupOpen.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxMruEntries)).BeginInit();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbToolbarSettings
            // 
            gbToolbarSettings.Controls.Add(this.chkbShowToolbar);
            gbToolbarSettings.Controls.Add(this.rbToolbarShowImageOnly);
            gbToolbarSettings.Controls.Add(this.rbToolbarShowImage_Text);
            gbToolbarSettings.Location = new System.Drawing.Point(13, 14);
            gbToolbarSettings.Name = "gbToolbarSettings";
            gbToolbarSettings.Size = new System.Drawing.Size(176, 87);
            gbToolbarSettings.TabIndex = 0;
            gbToolbarSettings.TabStop = false;
            gbToolbarSettings.Text = "Toolbar";
            // 
            // chkbShowToolbar
            // 
            this.chkbShowToolbar.AutoSize = true;
            this.chkbShowToolbar.Checked = true;
            this.chkbShowToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbShowToolbar.Location = new System.Drawing.Point(10, 23);
            this.chkbShowToolbar.Name = "chkbShowToolbar";
            this.chkbShowToolbar.Size = new System.Drawing.Size(102, 19);
            this.chkbShowToolbar.TabIndex = 0;
            this.chkbShowToolbar.Text = "Show Toolbar";
            this.chkbShowToolbar.UseVisualStyleBackColor = true;
            this.chkbShowToolbar.CheckedChanged += new System.EventHandler(this.chkbShowToolbar_CheckedChanged);
            // 
            // rbToolbarShowImageOnly
            // 
            this.rbToolbarShowImageOnly.AutoSize = true;
            this.rbToolbarShowImageOnly.Location = new System.Drawing.Point(10, 62);
            this.rbToolbarShowImageOnly.Name = "rbToolbarShowImageOnly";
            this.rbToolbarShowImageOnly.Size = new System.Drawing.Size(121, 19);
            this.rbToolbarShowImageOnly.TabIndex = 2;
            this.rbToolbarShowImageOnly.TabStop = true;
            this.rbToolbarShowImageOnly.Text = "Show Image Only";
            this.rbToolbarShowImageOnly.UseVisualStyleBackColor = true;
            // 
            // rbToolbarShowImage_Text
            // 
            this.rbToolbarShowImage_Text.AutoSize = true;
            this.rbToolbarShowImage_Text.Location = new System.Drawing.Point(10, 42);
            this.rbToolbarShowImage_Text.Name = "rbToolbarShowImage_Text";
            this.rbToolbarShowImage_Text.Size = new System.Drawing.Size(144, 19);
            this.rbToolbarShowImage_Text.TabIndex = 1;
            this.rbToolbarShowImage_Text.TabStop = true;
            this.rbToolbarShowImage_Text.Text = "Show Image and Text";
            this.rbToolbarShowImage_Text.UseVisualStyleBackColor = true;
            // 
            // gbOnStartupOpen
            // 
            gbOnStartupOpen.Controls.Add(this.rbNothing);
            gbOnStartupOpen.Controls.Add(this.rbLastDataGrpSet);
            gbOnStartupOpen.Controls.Add(this.rbNewDataGrpFrm);
            gbOnStartupOpen.Location = new System.Drawing.Point(195, 14);
            gbOnStartupOpen.Name = "gbOnStartupOpen";
            gbOnStartupOpen.Size = new System.Drawing.Size(175, 88);
            gbOnStartupOpen.TabIndex = 1;
            gbOnStartupOpen.TabStop = false;
            gbOnStartupOpen.Text = "On startup open";
            // 
            // rbNothing
            // 
            this.rbNothing.AutoSize = true;
            this.rbNothing.Location = new System.Drawing.Point(10, 61);
            this.rbNothing.Name = "rbNothing";
            this.rbNothing.Size = new System.Drawing.Size(68, 19);
            this.rbNothing.TabIndex = 2;
            this.rbNothing.TabStop = true;
            this.rbNothing.Text = "Nothing";
            this.rbNothing.UseVisualStyleBackColor = true;
            // 
            // rbLastDataGrpSet
            // 
            this.rbLastDataGrpSet.AutoSize = true;
            this.rbLastDataGrpSet.Location = new System.Drawing.Point(10, 21);
            this.rbLastDataGrpSet.Name = "rbLastDataGrpSet";
            this.rbLastDataGrpSet.Size = new System.Drawing.Size(133, 19);
            this.rbLastDataGrpSet.TabIndex = 0;
            this.rbLastDataGrpSet.TabStop = true;
            this.rbLastDataGrpSet.Text = "Last Data Group set";
            this.rbLastDataGrpSet.UseVisualStyleBackColor = true;
            // 
            // rbNewDataGrpFrm
            // 
            this.rbNewDataGrpFrm.AutoSize = true;
            this.rbNewDataGrpFrm.Location = new System.Drawing.Point(10, 41);
            this.rbNewDataGrpFrm.Name = "rbNewDataGrpFrm";
            this.rbNewDataGrpFrm.Size = new System.Drawing.Size(144, 19);
            this.rbNewDataGrpFrm.TabIndex = 1;
            this.rbNewDataGrpFrm.TabStop = true;
            this.rbNewDataGrpFrm.Text = "New Data Group form";
            this.rbNewDataGrpFrm.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.maxMruEntries);
            groupBox2.Controls.Add(this.label4);
            groupBox2.Controls.Add(this.btnClearMruList);
            groupBox2.Location = new System.Drawing.Point(13, 210);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(176, 86);
            groupBox2.TabIndex = 3;
            groupBox2.TabStop = false;
            groupBox2.Text = "MRU list settings";
            // 
            // maxMruEntries
            // 
            this.maxMruEntries.Location = new System.Drawing.Point(85, 22);
            this.maxMruEntries.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.maxMruEntries.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.maxMruEntries.Name = "maxMruEntries";
            this.maxMruEntries.Size = new System.Drawing.Size(61, 21);
            this.maxMruEntries.TabIndex = 1;
            this.maxMruEntries.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 15);
            this.label4.TabIndex = 0;
            this.label4.Text = "Max Entries";
            // 
            // btnClearMruList
            // 
            this.btnClearMruList.Location = new System.Drawing.Point(6, 49);
            this.btnClearMruList.Name = "btnClearMruList";
            this.btnClearMruList.Size = new System.Drawing.Size(164, 25);
            this.btnClearMruList.TabIndex = 2;
            this.btnClearMruList.Text = "&Clear MRU List";
            this.btnClearMruList.UseVisualStyleBackColor = true;
            this.btnClearMruList.Click += new System.EventHandler(this.btnClearMruList_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.cbTracingLevel);
            groupBox1.Controls.Add(this.btnChooseLogFileName);
            groupBox1.Controls.Add(this.label2);
            groupBox1.Controls.Add(this.label1);
            groupBox1.Controls.Add(this.tbLogFileName);
            groupBox1.Controls.Add(this.cbEventLogging);
            groupBox1.Location = new System.Drawing.Point(13, 108);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(357, 96);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "Event Logging";
            // 
            // btnChooseLogFileName
            // 
            this.btnChooseLogFileName.Location = new System.Drawing.Point(324, 67);
            this.btnChooseLogFileName.Name = "btnChooseLogFileName";
            this.btnChooseLogFileName.Size = new System.Drawing.Size(27, 23);
            this.btnChooseLogFileName.TabIndex = 3;
            this.btnChooseLogFileName.Text = "...";
            this.btnChooseLogFileName.UseVisualStyleBackColor = true;
            this.btnChooseLogFileName.Click += new System.EventHandler(this.btnChooseLogFileName_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Log File Name";
            // 
            // tbLogFileName
            // 
            this.tbLogFileName.Location = new System.Drawing.Point(11, 68);
            this.tbLogFileName.Name = "tbLogFileName";
            this.tbLogFileName.Size = new System.Drawing.Size(307, 21);
            this.tbLogFileName.TabIndex = 2;
            // 
            // cbEventLogging
            // 
            this.cbEventLogging.AutoSize = true;
            this.cbEventLogging.Checked = true;
            this.cbEventLogging.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbEventLogging.Location = new System.Drawing.Point(12, 20);
            this.cbEventLogging.Name = "cbEventLogging";
            this.cbEventLogging.Size = new System.Drawing.Size(113, 19);
            this.cbEventLogging.TabIndex = 0;
            this.cbEventLogging.Text = "Enable Logging";
            this.cbEventLogging.UseVisualStyleBackColor = true;
            this.cbEventLogging.CheckedChanged += new System.EventHandler(this.cbEventLogging_CheckedChanged);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(228, 269);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(68, 27);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(302, 269);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(68, 27);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(194, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Level";
            // 
            // cbTracingLevel
            // 
            this.cbTracingLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTracingLevel.FormattingEnabled = true;
            this.cbTracingLevel.Items.AddRange(new object[] {
            "Verbose",
            "Information",
            "Warning",
            "Error"});
            this.cbTracingLevel.Location = new System.Drawing.Point(232, 20);
            this.cbTracingLevel.Name = "cbTracingLevel";
            this.cbTracingLevel.Size = new System.Drawing.Size(86, 23);
            this.cbTracingLevel.TabIndex = 4;
            // 
            // FormOptions
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(389, 309);
            this.Controls.Add(groupBox2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(groupBox1);
            this.Controls.Add(gbOnStartupOpen);
            this.Controls.Add(gbToolbarSettings);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            gbToolbarSettings.ResumeLayout(false);
            gbToolbarSettings.PerformLayout();
            gbOnStartupOpen.ResumeLayout(false);
            gbOnStartupOpen.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxMruEntries)).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
