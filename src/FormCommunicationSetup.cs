/*
 * Lays out the mode choice, TCP address and port, serial line settings, timeout and reconnection
 * options in group boxes. OK and Cancel set DialogResult, so ShowDialog tells the caller which was
 * pressed. Nothing is checked here: the TCP port and timeout reach the caller as typed text. The
 * two mode buttons share one group box, so choosing one clears the other.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using IPAddressControlLib;

namespace DrataNix
{
    /// <summary>
    /// Communication settings. The controls are public and this form saves nothing itself: the
    /// main window fills them before showing it and reads them back after OK. The serial lists'
    /// indexes are what the settings store and what the Modbus master library reads.
    /// </summary>
    public class FormCommunicationSetup : System.Windows.Forms.Form
    {
        public System.Windows.Forms.RadioButton rbMbTcpMode;
        public System.Windows.Forms.RadioButton rbMbRtuMode;
        public IPAddressControlLib.IPAddressControl ipAddressControl1;
        public System.Windows.Forms.TextBox tbTcpPortNo;
        /// <summary>
        /// Editable, so a port that the system does not list can still be typed in.
        /// </summary>
        public System.Windows.Forms.ComboBox cbPortName;
        public System.Windows.Forms.ComboBox cbBaudRate;
        public System.Windows.Forms.ComboBox cbDataBits;
        public System.Windows.Forms.ComboBox cbParity;
        public System.Windows.Forms.ComboBox cbStopBits;
        /// <summary>
        /// I/O timeout in milliseconds.
        /// </summary>
        public System.Windows.Forms.TextBox tbTimeout;
        public System.Windows.Forms.CheckBox chkbReconnectOnStartup;
        public System.Windows.Forms.CheckBox chkbReconnectOnDisconnection;
        /// <summary>
        /// Seconds between automatic reconnection attempts, 1 to 3600.
        /// </summary>
        public System.Windows.Forms.NumericUpDown autoReconnectInterval;
        /// <summary>
        /// Holds OK and Cancel, so that the caller can leave only this panel enabled.
        /// </summary>
        public System.Windows.Forms.Panel panelOkCancelBtns;
        public System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        public FormCommunicationSetup()
        {
            InitializeComponent();
            // Runs after the designer code so the port list exists; the system's ports are read
            // once, so a port that appears later is not listed until a new dialog is built.
            cbPortName.Items.AddRange(SerialPort.GetPortNames());
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox gbMode = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox gbTcp = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox gbRtu = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox gbReconnect = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label labelIp = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelTcpPort = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelPortName = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelBaudRate = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelDataBits = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelParity = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelStopBits = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelTimeout = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelInterval = new System.Windows.Forms.Label();
            this.rbMbTcpMode = new System.Windows.Forms.RadioButton();
            this.rbMbRtuMode = new System.Windows.Forms.RadioButton();
            this.ipAddressControl1 = new IPAddressControlLib.IPAddressControl();
            this.tbTcpPortNo = new System.Windows.Forms.TextBox();
            this.cbPortName = new System.Windows.Forms.ComboBox();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.cbDataBits = new System.Windows.Forms.ComboBox();
            this.cbParity = new System.Windows.Forms.ComboBox();
            this.cbStopBits = new System.Windows.Forms.ComboBox();
            this.tbTimeout = new System.Windows.Forms.TextBox();
            this.chkbReconnectOnStartup = new System.Windows.Forms.CheckBox();
            this.chkbReconnectOnDisconnection = new System.Windows.Forms.CheckBox();
            this.autoReconnectInterval = new System.Windows.Forms.NumericUpDown();
            this.panelOkCancelBtns = new System.Windows.Forms.Panel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            gbMode.SuspendLayout();
            gbTcp.SuspendLayout();
            gbRtu.SuspendLayout();
            gbReconnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoReconnectInterval)).BeginInit();
            this.panelOkCancelBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMode
            // 
            gbMode.Controls.Add(this.rbMbTcpMode);
            gbMode.Controls.Add(this.rbMbRtuMode);
            gbMode.Location = new System.Drawing.Point(12, 12);
            gbMode.Name = "gbMode";
            gbMode.Size = new System.Drawing.Size(360, 45);
            gbMode.TabIndex = 0;
            gbMode.TabStop = false;
            gbMode.Text = "Mode";
            // 
            // rbMbTcpMode
            // 
            this.rbMbTcpMode.AutoSize = true;
            this.rbMbTcpMode.Checked = true;
            this.rbMbTcpMode.Location = new System.Drawing.Point(10, 18);
            this.rbMbTcpMode.Name = "rbMbTcpMode";
            this.rbMbTcpMode.TabIndex = 0;
            this.rbMbTcpMode.TabStop = true;
            this.rbMbTcpMode.Text = "Modbus TCP";
            // 
            // rbMbRtuMode
            // 
            this.rbMbRtuMode.AutoSize = true;
            this.rbMbRtuMode.Location = new System.Drawing.Point(180, 18);
            this.rbMbRtuMode.Name = "rbMbRtuMode";
            this.rbMbRtuMode.TabIndex = 1;
            this.rbMbRtuMode.Text = "Modbus RTU";
            // 
            // gbTcp
            // 
            gbTcp.Controls.Add(labelIp);
            gbTcp.Controls.Add(this.ipAddressControl1);
            gbTcp.Controls.Add(labelTcpPort);
            gbTcp.Controls.Add(this.tbTcpPortNo);
            gbTcp.Location = new System.Drawing.Point(12, 63);
            gbTcp.Name = "gbTcp";
            gbTcp.Size = new System.Drawing.Size(360, 50);
            gbTcp.TabIndex = 1;
            gbTcp.TabStop = false;
            gbTcp.Text = "Modbus TCP";
            // 
            // labelIp
            // 
            labelIp.AutoSize = true;
            labelIp.Location = new System.Drawing.Point(8, 22);
            labelIp.Text = "IP Address";
            // 
            // ipAddressControl1
            // 
            this.ipAddressControl1.Location = new System.Drawing.Point(75, 19);
            this.ipAddressControl1.Name = "ipAddressControl1";
            this.ipAddressControl1.Size = new System.Drawing.Size(130, 20);
            this.ipAddressControl1.TabIndex = 0;
            // 
            // labelTcpPort
            // 
            labelTcpPort.AutoSize = true;
            labelTcpPort.Location = new System.Drawing.Point(220, 22);
            labelTcpPort.Text = "Port";
            // 
            // tbTcpPortNo
            // 
            this.tbTcpPortNo.Location = new System.Drawing.Point(260, 19);
            this.tbTcpPortNo.Name = "tbTcpPortNo";
            this.tbTcpPortNo.Size = new System.Drawing.Size(60, 20);
            this.tbTcpPortNo.TabIndex = 1;
            // 
            // gbRtu
            // 
            gbRtu.Controls.Add(labelPortName);
            gbRtu.Controls.Add(this.cbPortName);
            gbRtu.Controls.Add(labelBaudRate);
            gbRtu.Controls.Add(this.cbBaudRate);
            gbRtu.Controls.Add(labelDataBits);
            gbRtu.Controls.Add(this.cbDataBits);
            gbRtu.Controls.Add(labelParity);
            gbRtu.Controls.Add(this.cbParity);
            gbRtu.Controls.Add(labelStopBits);
            gbRtu.Controls.Add(this.cbStopBits);
            gbRtu.Location = new System.Drawing.Point(12, 119);
            gbRtu.Name = "gbRtu";
            gbRtu.Size = new System.Drawing.Size(360, 80);
            gbRtu.TabIndex = 2;
            gbRtu.TabStop = false;
            gbRtu.Text = "Modbus RTU";
            // 
            // labelPortName
            // 
            labelPortName.AutoSize = true;
            labelPortName.Location = new System.Drawing.Point(8, 22);
            labelPortName.Text = "Port";
            // 
            // cbPortName
            // 
            this.cbPortName.Location = new System.Drawing.Point(75, 19);
            this.cbPortName.Name = "cbPortName";
            this.cbPortName.Size = new System.Drawing.Size(130, 21);
            this.cbPortName.TabIndex = 0;
            // 
            // labelBaudRate
            // 
            labelBaudRate.AutoSize = true;
            labelBaudRate.Location = new System.Drawing.Point(220, 22);
            labelBaudRate.Text = "Baud";
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.Items.AddRange(new object[] {
            "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200"});
            this.cbBaudRate.Location = new System.Drawing.Point(260, 19);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(90, 21);
            this.cbBaudRate.TabIndex = 1;
            // 
            // labelDataBits
            // 
            labelDataBits.AutoSize = true;
            labelDataBits.Location = new System.Drawing.Point(8, 52);
            labelDataBits.Text = "Data bits";
            // 
            // cbDataBits
            // 
            this.cbDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDataBits.Items.AddRange(new object[] {"7", "8"});
            this.cbDataBits.Location = new System.Drawing.Point(75, 49);
            this.cbDataBits.Name = "cbDataBits";
            this.cbDataBits.Size = new System.Drawing.Size(40, 21);
            this.cbDataBits.TabIndex = 2;
            // 
            // labelParity
            // 
            labelParity.AutoSize = true;
            labelParity.Location = new System.Drawing.Point(125, 52);
            labelParity.Text = "Parity";
            // 
            // cbParity
            // 
            this.cbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParity.Items.AddRange(new object[] {"None", "Odd", "Even"});
            this.cbParity.Location = new System.Drawing.Point(165, 49);
            this.cbParity.Name = "cbParity";
            this.cbParity.Size = new System.Drawing.Size(60, 21);
            this.cbParity.TabIndex = 3;
            // 
            // labelStopBits
            // 
            labelStopBits.AutoSize = true;
            labelStopBits.Location = new System.Drawing.Point(235, 52);
            labelStopBits.Text = "Stop bits";
            // 
            // cbStopBits
            // 
            this.cbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStopBits.Items.AddRange(new object[] {"1", "2"});
            this.cbStopBits.Location = new System.Drawing.Point(300, 49);
            this.cbStopBits.Name = "cbStopBits";
            this.cbStopBits.Size = new System.Drawing.Size(50, 21);
            this.cbStopBits.TabIndex = 4;
            // 
            // labelTimeout
            // 
            labelTimeout.AutoSize = true;
            labelTimeout.Location = new System.Drawing.Point(20, 212);
            labelTimeout.Text = "Timeout (ms)";
            // 
            // tbTimeout
            // 
            this.tbTimeout.Location = new System.Drawing.Point(100, 209);
            this.tbTimeout.Name = "tbTimeout";
            this.tbTimeout.Size = new System.Drawing.Size(60, 20);
            this.tbTimeout.TabIndex = 3;
            // 
            // gbReconnect
            // 
            gbReconnect.Controls.Add(this.chkbReconnectOnStartup);
            gbReconnect.Controls.Add(this.chkbReconnectOnDisconnection);
            gbReconnect.Controls.Add(labelInterval);
            gbReconnect.Controls.Add(this.autoReconnectInterval);
            gbReconnect.Location = new System.Drawing.Point(12, 238);
            gbReconnect.Name = "gbReconnect";
            gbReconnect.Size = new System.Drawing.Size(360, 70);
            gbReconnect.TabIndex = 4;
            gbReconnect.TabStop = false;
            gbReconnect.Text = "Reconnection";
            // 
            // chkbReconnectOnStartup
            // 
            this.chkbReconnectOnStartup.AutoSize = true;
            this.chkbReconnectOnStartup.Location = new System.Drawing.Point(10, 19);
            this.chkbReconnectOnStartup.Name = "chkbReconnectOnStartup";
            this.chkbReconnectOnStartup.TabIndex = 0;
            this.chkbReconnectOnStartup.Text = "Reconnect on startup";
            // 
            // chkbReconnectOnDisconnection
            // 
            this.chkbReconnectOnDisconnection.AutoSize = true;
            this.chkbReconnectOnDisconnection.Location = new System.Drawing.Point(10, 43);
            this.chkbReconnectOnDisconnection.Name = "chkbReconnectOnDisconnection";
            this.chkbReconnectOnDisconnection.TabIndex = 1;
            this.chkbReconnectOnDisconnection.Text = "Reconnect on disconnection";
            // 
            // labelInterval
            // 
            labelInterval.AutoSize = true;
            labelInterval.Location = new System.Drawing.Point(200, 44);
            labelInterval.Text = "Interval (s)";
            // 
            // autoReconnectInterval
            // 
            this.autoReconnectInterval.Location = new System.Drawing.Point(270, 41);
            this.autoReconnectInterval.Maximum = new decimal(new int[] {3600, 0, 0, 0});
            this.autoReconnectInterval.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.autoReconnectInterval.Name = "autoReconnectInterval";
            this.autoReconnectInterval.Size = new System.Drawing.Size(60, 20);
            this.autoReconnectInterval.TabIndex = 2;
            this.autoReconnectInterval.Value = new decimal(new int[] {10, 0, 0, 0});
            // 
            // panelOkCancelBtns
            // 
            this.panelOkCancelBtns.Controls.Add(this.buttonOk);
            this.panelOkCancelBtns.Controls.Add(this.buttonCancel);
            this.panelOkCancelBtns.Location = new System.Drawing.Point(212, 314);
            this.panelOkCancelBtns.Name = "panelOkCancelBtns";
            this.panelOkCancelBtns.Size = new System.Drawing.Size(160, 33);
            this.panelOkCancelBtns.TabIndex = 5;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(18, 3);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(68, 27);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "&OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(92, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(68, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormCommunicationSetup
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 356);
            this.Controls.Add(gbMode);
            this.Controls.Add(gbTcp);
            this.Controls.Add(gbRtu);
            this.Controls.Add(labelTimeout);
            this.Controls.Add(this.tbTimeout);
            this.Controls.Add(gbReconnect);
            this.Controls.Add(this.panelOkCancelBtns);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCommunicationSetup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Communication Setup";
            gbMode.ResumeLayout(false);
            gbMode.PerformLayout();
            gbTcp.ResumeLayout(false);
            gbTcp.PerformLayout();
            gbRtu.ResumeLayout(false);
            gbRtu.PerformLayout();
            gbReconnect.ResumeLayout(false);
            gbReconnect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoReconnectInterval)).EndInit();
            this.panelOkCancelBtns.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
