/*
 * Each window polls on its own WinForms timer, which ticks on the UI thread, so one tick runs the
 * Modbus transaction, updates the counters and redraws values and traffic. StartPolling copies the
 * text fields into the poll fields and the timer. Later edits only mark the group as needing a
 * save and take effect at the next start. A valid response replaces the stored buffer, which
 * ShowValues turns into labels according to DataFormat. The main window is called for connection
 * loss, writes and saving, and its IsConnectedChange event stops polling on a disconnect.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CollapsibleSplitterLib;

namespace DrataNix
{
    /// <summary>
    /// One data group: the device ID, start address, length, data type and poll interval of a
    /// block of Modbus data, polled at that interval. Shows the values, the raw traffic and the
    /// counters that the main window's status bar sums. Addresses are 1-based, as the user sees them.
    /// </summary>
    public class FormMbDataGroup : System.Windows.Forms.Form
    {
        /// <summary>
        /// Told when this window's connection closes, and asked to open the write dialog and to
        /// save the group.
        /// </summary>
        private FormMDIParent mdiParentForm;
        private MbMasterDriver mbMasterDriver = new MbMasterDriver();
        /// <summary>
        /// Reused for every transaction: the driver writes the frames and times into it, and
        /// ShowTraffic reads them right after.
        /// </summary>
        private ModbusPacketInfo pktInfo = new ModbusPacketInfo();
        /// <summary>
        /// Kept so FormClosed can remove the same delegate instance; otherwise the parent would
        /// keep calling into a closed window.
        /// </summary>
        private IsConnectedEventHandler isConnectedChangeHandler;

        /// <summary>
        /// What the running poll reads, taken from the fields when polling starts.
        /// </summary>
        private byte pollDevId;
        private UInt16 pollStartAdd;
        private UInt16 pollLength;
        private MbDataType pollDataType;
        /// <summary>
        /// Cleared by StopPolling and checked last in the tick, so a stop that happens during a
        /// transaction leaves the timer stopped.
        /// </summary>
        private bool isPolling;
        /// <summary>
        /// The data of the last valid response: one byte per coil or input, or native UInt16
        /// registers. Null until the first one.
        /// </summary>
        private byte[] values;
        /// <summary>
        /// Backing field for DataFormat; ShowValues compares it by enum order, and every format
        /// ordered before Int takes one register.
        /// </summary>
        private DataFormat dataFormat;

        /// <summary>
        /// The counters only grow between resets. A PORT_CLOSED result counts as a request but not
        /// in any outcome counter.
        /// </summary>
        private uint numRequestsCtr;
        private uint numValidRespsCtr;
        private uint numExcpnRespsCtr;
        private uint numTimeoutsCtr;
        private uint numCRCErrorsCtr;
        private uint numOtherErrorsCtr;

        /// <summary>
        /// Set before Show to collapse the matching splitter when the window loads.
        /// </summary>
        public bool collapseSplitter1OnLoad;
        public bool collapseSplitter2OnLoad;
        public bool collapseSplitter3OnLoad;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelSettings;
        private System.Windows.Forms.Panel panelCounters;
        public System.Windows.Forms.TextBox tbDevId;
        public System.Windows.Forms.TextBox tbStartAdd;
        public System.Windows.Forms.TextBox tbLength;
        public System.Windows.Forms.TextBox tbPollInterval;
        public System.Windows.Forms.ComboBox cbMbDataType;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonResetCtrs;
        private System.Windows.Forms.Label labelRequests;
        private System.Windows.Forms.Label labelValidResps;
        private System.Windows.Forms.Label labelExcpnResps;
        private System.Windows.Forms.Label labelTimeouts;
        private System.Windows.Forms.Label labelCRCErrors;
        private System.Windows.Forms.Label labelOtherErrors;
        /// <summary>
        /// Holds one label per value, "address: value"; its Font and colours draw the values.
        /// </summary>
        public System.Windows.Forms.FlowLayoutPanel dataDisplayPanel;
        public System.Windows.Forms.RichTextBox rtbTrafficDisplay;
        public CollapsibleSplitter collapsibleSplitter1;
        public CollapsibleSplitter collapsibleSplitter2;
        public CollapsibleSplitter collapsibleSplitter3;
        private System.Windows.Forms.ContextMenuStrip contextMenuDisplay;
        private System.Windows.Forms.ToolStripMenuItem fontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backColourToolStripMenuItem;
        private System.Windows.Forms.Timer pollTimer;

        public FormMbDataGroup(FormMDIParent parent)
        {
            InitializeComponent();
            mdiParentForm = parent;
            // Setting MdiParent shows this form inside the main window rather than as a top-level
            // window.
            MdiParent = parent;
            isConnectedChangeHandler = new IsConnectedEventHandler(this.Parent_IsConnectedChange);
            parent.IsConnectedChange += isConnectedChangeHandler;
        }

        /// <summary>
        /// How register values are shown; setting it redraws them.
        /// </summary>
        public DataFormat DataFormat
        {
            get { return dataFormat; }
            set
            {
                dataFormat = value;
                ShowValues();
            }
        }

        /// <summary>
        /// The data group file, null until saved or opened.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// True when the group has changed since it was last saved or opened.
        /// </summary>
        public bool SaveRequired { get; set; }

        public uint NumRequestsCtr { get { return numRequestsCtr; } }
        public uint NumValidRespsCtr { get { return numValidRespsCtr; } }
        public uint NumExcpnRespsCtr { get { return numExcpnRespsCtr; } }
        public uint NumTimeoutsCtr { get { return numTimeoutsCtr; } }
        public uint NumCRCErrorsCtr { get { return numCRCErrorsCtr; } }
        public uint NumOtherErrorsCtr { get { return numOtherErrorsCtr; } }

        /// <summary>
        /// Takes what to read from the fields and polls at the poll interval. Fields that do not
        /// parse are reported and polling does not start.
        /// </summary>
        public void StartPolling()
        {
            // Each Parse throws on text that is not a number or is out of range, e.g. a device ID
            // of 300 or a length of 70000. Setting Interval below 1 also throws, and all of these
            // land in the catch.
            try
            {
                pollDevId = byte.Parse(tbDevId.Text);
                pollStartAdd = UInt16.Parse(tbStartAdd.Text);
                pollLength = UInt16.Parse(tbLength.Text);
                pollTimer.Interval = int.Parse(tbPollInterval.Text);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Start polling " + Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The list was filled from Enum.GetNames, so its index is used directly as the
            // MbDataType value.
            pollDataType = (MbDataType)cbMbDataType.SelectedIndex;
            // Dropping the old buffer keeps ShowValues, e.g. after a DataFormat change, from
            // reading it with a new and larger pollLength before the first new response arrives.
            values = null;
            isPolling = true;
            pollTimer.Start();
            buttonStart.Enabled = false;
            buttonStop.Enabled = true;
        }

        public void StopPolling()
        {
            isPolling = false;
            pollTimer.Stop();
            buttonStart.Enabled = true;
            buttonStop.Enabled = false;
        }

        public void buttonResetCtrs_Click(object sender, EventArgs e)
        {
            // Only the counters are cleared; the stored values and the traffic display stay.
            numRequestsCtr = 0;
            numValidRespsCtr = 0;
            numExcpnRespsCtr = 0;
            numTimeoutsCtr = 0;
            numCRCErrorsCtr = 0;
            numOtherErrorsCtr = 0;
            ShowCounters();
        }

        /// <summary>
        /// One read transaction per tick: function code 1 to 4 follows the MbDataType order. The
        /// timer waits while the transaction runs, so that a slow device cannot make ticks nest
        /// when the display updates let messages through.
        /// </summary>
        private void pollTimer_Tick(object sender, EventArgs e)
        {
            pollTimer.Stop();
            // A fresh buffer each tick holds one byte per bit value or two per register, e.g. 10
            // holding registers need 20 bytes. A failed transaction therefore never touches the
            // values on screen.
            byte[] buffer = new byte[PollsBits ? pollLength : pollLength * 2];
            byte rc = mbMasterDriver.DoMbTransaction(0, pollDevId, (byte)(pollDataType + 1),
                pollStartAdd, pollLength, buffer, 0, pktInfo);

            // Counted before the outcome is known, so every tick adds a request, including one
            // that returns not connected.
            numRequestsCtr++;
            if (rc != 0xFF)
            {
                // 0xFF: not connected, so nothing was sent and pktInfo still holds older frames.
                ShowTraffic(rc);
            }
            switch ((ModbusErrors)rc)
            {
                case ModbusErrors.MMPL_NO_ERROR:
                    numValidRespsCtr++;
                    // The stored data and pollLength stay in step because both come from the same
                    // StartPolling.
                    values = buffer;
                    ShowValues();
                    break;
                case ModbusErrors.EXCEPTION_RESPONSE:
                    numExcpnRespsCtr++;
                    break;
                case ModbusErrors.READ_WRITE_TIMEOUT:
                    numTimeoutsCtr++;
                    break;
                case ModbusErrors.CRC_ERR:
                    numCRCErrorsCtr++;
                    break;
                case ModbusErrors.PORT_CLOSED:
                    // The connection is lost: the main window closes it and may reconnect.
                    StopPolling();
                    mdiParentForm.SocketConnectionClosed(this);
                    break;
                default:
                    numOtherErrorsCtr++;
                    break;
            }
            // The counters are redrawn after every tick, even for PORT_CLOSED, where none of them
            // changed.
            ShowCounters();
            // False if StopPolling ran in this tick or during the transaction, e.g. from the Stop
            // button or a disconnect report, so the timer stays stopped.
            if (isPolling)
            {
                pollTimer.Start();
            }
        }

        /// <summary>
        /// True when the poll reads coils or discrete inputs, one byte per value.
        /// </summary>
        private bool PollsBits
        {
            get { return pollDataType == MbDataType.Coil || pollDataType == MbDataType.DiscreteInput; }
        }

        private void ShowCounters()
        {
            labelRequests.Text = "Requests: " + numRequestsCtr;
            labelValidResps.Text = "Valid Responses: " + numValidRespsCtr;
            labelExcpnResps.Text = "Exception Responses: " + numExcpnRespsCtr;
            labelTimeouts.Text = "Timeouts: " + numTimeoutsCtr;
            labelCRCErrors.Text = "CRC Errors: " + numCRCErrorsCtr;
            labelOtherErrors.Text = "Other Errors: " + numOtherErrorsCtr;
        }

        /// <summary>
        /// Adds the request and response frames of the last transaction to the traffic display,
        /// with the error name for a failed one and the exception name for an exception response.
        /// </summary>
        private void ShowTraffic(byte rc)
        {
            StringBuilder text = new StringBuilder();
            // BitConverter.ToString joins hex pairs with '-', e.g. 01-03-00, which Replace turns
            // into 01 03 00. Only the first Length bytes of each packet buffer are printed.
            text.AppendFormat("Tx {0}: {1}\n", pktInfo.txTime,
                BitConverter.ToString(pktInfo.txPacket, 0, pktInfo.txPacketLength).Replace('-', ' '));
            text.AppendFormat("Rx {0}: {1}\n", pktInfo.rxTime,
                BitConverter.ToString(pktInfo.rxPacket, 0, pktInfo.rxPacketLength).Replace('-', ' '));
            // Zero means success, so the name line is added only for failures. An rc that matches
            // no ModbusErrors member prints as its number.
            if (rc != 0)
            {
                text.Append(((ModbusErrors)rc).ToString());
                if (rc == (byte)ModbusErrors.EXCEPTION_RESPONSE)
                {
                    // The exception code follows the function code: after the 7-byte MBAP header
                    // over TCP, after the slave address over RTU.
                    int offset = MbMasterDriver.commParams.mbTcpMode ? 8 : 2;
                    text.Append(": " + ((ModbusExceptionCodes)pktInfo.rxPacket[offset]).ToString());
                }
                text.Append("\n");
            }
            // AppendText adds at the end and nothing here clears the box, so the text grows for as
            // long as polling runs.
            rtbTrafficDisplay.AppendText(text.ToString());
        }

        /// <summary>
        /// One label per value. Coils and inputs show ON or OFF; registers follow DataFormat, wider
        /// formats taking two or four registers, high word first, and registers that do not fill a
        /// whole value are left out.
        /// </summary>
        private void ShowValues()
        {
            // Nothing is drawn before the first valid response, so a DataFormat change has no
            // visible effect until data arrives.
            if (values == null)
            {
                return;
            }
            // Width is registers per shown value: 1 for bits and any format ordered before Int, 4
            // for Double, 2 for Int, Float and any format after them.
            int width = PollsBits || dataFormat < DataFormat.Int ? 1 : (dataFormat == DataFormat.Double ? 4 : 2);
            // Integer division drops registers that do not make a whole value: a length of 10 with
            // Double gives width 4 and count 2, so the last two registers are not shown.
            int count = pollLength / width;
            Control.ControlCollection labels = dataDisplayPanel.Controls;
            // Layout is suspended so that adding or removing many labels causes one relayout, at
            // ResumeLayout.
            dataDisplayPanel.SuspendLayout();
            while (labels.Count > count)
            {
                // Disposing a label removes it from the panel's Controls, which shortens the
                // collection and ends the loop.
                labels[labels.Count - 1].Dispose();
            }
            while (labels.Count < count)
            {
                // New labels get no Font or colours of their own, so they take the panel's, which
                // the context menu changes.
                Label label = new Label();
                label.AutoSize = true;
                label.ContextMenuStrip = contextMenuDisplay;
                label.DoubleClick += new EventHandler(this.valueLabel_DoubleClick);
                labels.Add(label);
            }
            for (int i = 0; i < count; i++)
            {
                // Each label shows the address of its first register: a start of 100 with Float
                // (width 2) gives 100, 102, 104 and so on.
                int address = pollStartAdd + i * width;
                string value;
                if (PollsBits)
                {
                    value = values[i] != 0 ? "ON" : "OFF";
                }
                else
                {
                    ulong raw = 0;
                    for (int j = 0; j < width; j++)
                    {
                        // The first register ends up highest: with Float, registers 0x4048 and
                        // 0xF5C3 give raw 0x4048F5C3, the bits of 3.14f. ToUInt16 reads in machine
                        // byte order, which matches the native registers stored.
                        raw = (raw << 16) | BitConverter.ToUInt16(values, 2 * (i * width + j));
                    }
                    value = FormatValue(raw);
                }
                labels[i].Text = address + ": " + value;
                // The address is also kept in Tag as a boxed int for the double-click handler.
                labels[i].Tag = address;
            }
            dataDisplayPanel.ResumeLayout();
        }

        private string FormatValue(ulong raw)
        {
            // Narrower formats cut the upper bits and signed ones treat the top bit as the sign:
            // Short on 0xFFFE gives -2, and Int on 0xFFFFFFFF gives -1. Hex pads to at least four
            // digits, so 0x1A prints as 0x001A.
            switch (dataFormat)
            {
                case DataFormat.Hex:
                    return "0x" + raw.ToString("X4");
                case DataFormat.Short:
                    return ((short)raw).ToString();
                case DataFormat.Int:
                    return ((int)raw).ToString();
                case DataFormat.Float:
                    // Float and Double reinterpret the bits instead of converting the number.
                    return BitConverter.ToSingle(BitConverter.GetBytes((uint)raw), 0).ToString();
                case DataFormat.Double:
                    return BitConverter.Int64BitsToDouble((long)raw).ToString();
                default:
                    // Any other format prints raw as an unsigned decimal.
                    return raw.ToString();
            }
        }

        /// <summary>
        /// Opens the main window's write dialog at a coil or holding register value.
        /// </summary>
        private void valueLabel_DoubleClick(object sender, EventArgs e)
        {
            // Only coils and holding registers can be written, so double-clicking an input or
            // input register value does nothing.
            if (pollDataType == MbDataType.Coil || pollDataType == MbDataType.HoldingRegister)
            {
                // Tag was stored as an int, which this unboxing cast needs.
                int address = (int)((Label)sender).Tag;
                // Writes one value at the label's address less one, using the device ID of the
                // running poll and a flag for coil versus register.
                mdiParentForm.WriteCoilsOrRegisters((UInt16)(address - 1), pollDevId, 1,
                    pollDataType == MbDataType.Coil);
            }
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            StartPolling();
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            StopPolling();
        }

        private void Parent_IsConnectedChange(object source, bool state)
        {
            // A reconnect does not restart polling; only a disconnect report is acted on.
            if (!state)
            {
                StopPolling();
            }
        }

        private void GroupSettings_Changed(object sender, EventArgs e)
        {
            // Raised by the settings fields and the data type list. Their handlers are attached
            // only after the defaults are set, so a new group starts with no save required.
            SaveRequired = true;
        }

        /// <summary>
        /// The display that the context menu was opened on: the traffic display or the values.
        /// </summary>
        private Control MenuDisplay()
        {
            // Labels in the value panel share this menu, so a right-click on a label makes the
            // label the SourceControl. Any source other than the traffic box therefore maps to the
            // panel.
            if (contextMenuDisplay.SourceControl == rtbTrafficDisplay)
            {
                return rtbTrafficDisplay;
            }
            return dataDisplayPanel;
        }

        private void fontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control display = MenuDisplay();
            FontDialog dlg = new FontDialog();
            // ShowColor lets the same dialog pick the text colour, which is stored as ForeColor.
            dlg.ShowColor = true;
            dlg.Font = display.Font;
            dlg.Color = display.ForeColor;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                display.Font = dlg.Font;
                display.ForeColor = dlg.Color;
                SaveRequired = true;
            }
        }

        private void backColourToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control display = MenuDisplay();
            ColorDialog dlg = new ColorDialog();
            dlg.Color = display.BackColor;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                display.BackColor = dlg.Color;
                SaveRequired = true;
            }
        }

        private void FormMbDataGroup_Load(object sender, EventArgs e)
        {
            // Applied at Load so that flags set between construction and Show take effect.
            collapsibleSplitter1.IsCollapsed = collapseSplitter1OnLoad;
            collapsibleSplitter2.IsCollapsed = collapseSplitter2OnLoad;
            collapsibleSplitter3.IsCollapsed = collapseSplitter3OnLoad;
        }

        /// <summary>
        /// A changed group asks to be saved: Yes saves through the main window, Cancel (or a
        /// cancelled save) keeps it open.
        /// </summary>
        private void FormMbDataGroup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A No answer leaves e.Cancel unset, so the window closes and its changes are dropped.
            if (SaveRequired)
            {
                DialogResult answer = MessageBox.Show("Save changes to " + Text + "?", "DrataNix",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (answer == DialogResult.Yes)
                {
                    e.Cancel = !mdiParentForm.SaveDataGroupForm(this, false);
                }
                else if (answer == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        private void FormMbDataGroup_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stopping the timer here keeps any tick from running against a closed window.
            pollTimer.Stop();
            mdiParentForm.IsConnectedChange -= isConnectedChangeHandler;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// components holds the context menu and the poll timer, both created with it as container,
        /// so they are disposed with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added in reverse docking order, because WinForms docks the last-added
        /// control first. The settings panel takes the top, then its splitter, the traffic box the
        /// bottom, the counters the right, and the value panel fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label labelDevId = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelStartAdd = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelLength = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelDataType = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelPollInterval = new System.Windows.Forms.Label();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.panelCounters = new System.Windows.Forms.Panel();
            this.tbDevId = new System.Windows.Forms.TextBox();
            this.tbStartAdd = new System.Windows.Forms.TextBox();
            this.tbLength = new System.Windows.Forms.TextBox();
            this.tbPollInterval = new System.Windows.Forms.TextBox();
            this.cbMbDataType = new System.Windows.Forms.ComboBox();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonResetCtrs = new System.Windows.Forms.Button();
            this.labelRequests = new System.Windows.Forms.Label();
            this.labelValidResps = new System.Windows.Forms.Label();
            this.labelExcpnResps = new System.Windows.Forms.Label();
            this.labelTimeouts = new System.Windows.Forms.Label();
            this.labelCRCErrors = new System.Windows.Forms.Label();
            this.labelOtherErrors = new System.Windows.Forms.Label();
            this.dataDisplayPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.rtbTrafficDisplay = new System.Windows.Forms.RichTextBox();
            this.collapsibleSplitter1 = new CollapsibleSplitterLib.CollapsibleSplitter();
            this.collapsibleSplitter2 = new CollapsibleSplitterLib.CollapsibleSplitter();
            this.collapsibleSplitter3 = new CollapsibleSplitterLib.CollapsibleSplitter();
            this.contextMenuDisplay = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backColourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pollTimer = new System.Windows.Forms.Timer(this.components);
            this.panelSettings.SuspendLayout();
            this.panelCounters.SuspendLayout();
            this.contextMenuDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSettings
            // 
            this.panelSettings.Controls.Add(labelDevId);
            this.panelSettings.Controls.Add(this.tbDevId);
            this.panelSettings.Controls.Add(labelStartAdd);
            this.panelSettings.Controls.Add(this.tbStartAdd);
            this.panelSettings.Controls.Add(labelLength);
            this.panelSettings.Controls.Add(this.tbLength);
            this.panelSettings.Controls.Add(labelDataType);
            this.panelSettings.Controls.Add(this.cbMbDataType);
            this.panelSettings.Controls.Add(labelPollInterval);
            this.panelSettings.Controls.Add(this.tbPollInterval);
            this.panelSettings.Controls.Add(this.buttonStart);
            this.panelSettings.Controls.Add(this.buttonStop);
            this.panelSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new System.Drawing.Size(600, 62);
            this.panelSettings.TabIndex = 0;
            // 
            // labelDevId
            // 
            labelDevId.AutoSize = true;
            labelDevId.Location = new System.Drawing.Point(6, 9);
            labelDevId.Text = "Device ID";
            // 
            // tbDevId
            // 
            this.tbDevId.Location = new System.Drawing.Point(70, 6);
            this.tbDevId.Name = "tbDevId";
            this.tbDevId.Size = new System.Drawing.Size(40, 20);
            this.tbDevId.TabIndex = 0;
            this.tbDevId.Text = "1";
            this.tbDevId.TextChanged += new System.EventHandler(this.GroupSettings_Changed);
            // 
            // labelStartAdd
            // 
            labelStartAdd.AutoSize = true;
            labelStartAdd.Location = new System.Drawing.Point(120, 9);
            labelStartAdd.Text = "Start Address";
            // 
            // tbStartAdd
            // 
            this.tbStartAdd.Location = new System.Drawing.Point(200, 6);
            this.tbStartAdd.Name = "tbStartAdd";
            this.tbStartAdd.Size = new System.Drawing.Size(50, 20);
            this.tbStartAdd.TabIndex = 1;
            this.tbStartAdd.Text = "1";
            this.tbStartAdd.TextChanged += new System.EventHandler(this.GroupSettings_Changed);
            // 
            // labelLength
            // 
            labelLength.AutoSize = true;
            labelLength.Location = new System.Drawing.Point(260, 9);
            labelLength.Text = "Length";
            // 
            // tbLength
            // 
            this.tbLength.Location = new System.Drawing.Point(305, 6);
            this.tbLength.Name = "tbLength";
            this.tbLength.Size = new System.Drawing.Size(40, 20);
            this.tbLength.TabIndex = 2;
            this.tbLength.Text = "10";
            this.tbLength.TextChanged += new System.EventHandler(this.GroupSettings_Changed);
            // 
            // labelDataType
            // 
            labelDataType.AutoSize = true;
            labelDataType.Location = new System.Drawing.Point(6, 37);
            labelDataType.Text = "Data Type";
            // 
            // cbMbDataType
            // 
            this.cbMbDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMbDataType.Items.AddRange(Enum.GetNames(typeof(MbDataType)));
            this.cbMbDataType.SelectedIndex = (int)MbDataType.HoldingRegister;
            this.cbMbDataType.Location = new System.Drawing.Point(70, 34);
            this.cbMbDataType.Name = "cbMbDataType";
            this.cbMbDataType.Size = new System.Drawing.Size(120, 21);
            this.cbMbDataType.TabIndex = 3;
            this.cbMbDataType.SelectedIndexChanged += new System.EventHandler(this.GroupSettings_Changed);
            // 
            // labelPollInterval
            // 
            labelPollInterval.AutoSize = true;
            labelPollInterval.Location = new System.Drawing.Point(200, 37);
            labelPollInterval.Text = "Poll Interval (ms)";
            // 
            // tbPollInterval
            // 
            this.tbPollInterval.Location = new System.Drawing.Point(295, 34);
            this.tbPollInterval.Name = "tbPollInterval";
            this.tbPollInterval.Size = new System.Drawing.Size(50, 20);
            this.tbPollInterval.TabIndex = 4;
            this.tbPollInterval.Text = "1000";
            this.tbPollInterval.TextChanged += new System.EventHandler(this.GroupSettings_Changed);
            // 
            // buttonStart
            // 
            this.buttonStart.Image = global::DrataNix.Properties.Resources.Go_16;
            this.buttonStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonStart.Location = new System.Drawing.Point(360, 4);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(70, 24);
            this.buttonStart.TabIndex = 5;
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Enabled = false;
            this.buttonStop.Image = global::DrataNix.Properties.Resources.Stop_16;
            this.buttonStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonStop.Location = new System.Drawing.Point(360, 32);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(70, 24);
            this.buttonStop.TabIndex = 6;
            this.buttonStop.Text = "Stop";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // collapsibleSplitter1
            // 
            this.collapsibleSplitter1.ControlToHide = this.panelSettings;
            this.collapsibleSplitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.collapsibleSplitter1.Name = "collapsibleSplitter1";
            this.collapsibleSplitter1.Size = new System.Drawing.Size(600, 6);
            // 
            // panelCounters
            // 
            this.panelCounters.Controls.Add(this.labelRequests);
            this.panelCounters.Controls.Add(this.labelValidResps);
            this.panelCounters.Controls.Add(this.labelExcpnResps);
            this.panelCounters.Controls.Add(this.labelTimeouts);
            this.panelCounters.Controls.Add(this.labelCRCErrors);
            this.panelCounters.Controls.Add(this.labelOtherErrors);
            this.panelCounters.Controls.Add(this.buttonResetCtrs);
            this.panelCounters.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelCounters.Name = "panelCounters";
            this.panelCounters.Size = new System.Drawing.Size(165, 200);
            this.panelCounters.TabIndex = 1;
            // 
            // labelRequests
            // 
            this.labelRequests.AutoSize = true;
            this.labelRequests.Location = new System.Drawing.Point(6, 6);
            this.labelRequests.Name = "labelRequests";
            this.labelRequests.Text = "Requests: 0";
            // 
            // labelValidResps
            // 
            this.labelValidResps.AutoSize = true;
            this.labelValidResps.Location = new System.Drawing.Point(6, 26);
            this.labelValidResps.Name = "labelValidResps";
            this.labelValidResps.Text = "Valid Responses: 0";
            // 
            // labelExcpnResps
            // 
            this.labelExcpnResps.AutoSize = true;
            this.labelExcpnResps.Location = new System.Drawing.Point(6, 46);
            this.labelExcpnResps.Name = "labelExcpnResps";
            this.labelExcpnResps.Text = "Exception Responses: 0";
            // 
            // labelTimeouts
            // 
            this.labelTimeouts.AutoSize = true;
            this.labelTimeouts.Location = new System.Drawing.Point(6, 66);
            this.labelTimeouts.Name = "labelTimeouts";
            this.labelTimeouts.Text = "Timeouts: 0";
            // 
            // labelCRCErrors
            // 
            this.labelCRCErrors.AutoSize = true;
            this.labelCRCErrors.Location = new System.Drawing.Point(6, 86);
            this.labelCRCErrors.Name = "labelCRCErrors";
            this.labelCRCErrors.Text = "CRC Errors: 0";
            // 
            // labelOtherErrors
            // 
            this.labelOtherErrors.AutoSize = true;
            this.labelOtherErrors.Location = new System.Drawing.Point(6, 106);
            this.labelOtherErrors.Name = "labelOtherErrors";
            this.labelOtherErrors.Text = "Other Errors: 0";
            // 
            // buttonResetCtrs
            // 
            this.buttonResetCtrs.Image = global::DrataNix.Properties.Resources.Undo_16;
            this.buttonResetCtrs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonResetCtrs.Location = new System.Drawing.Point(6, 130);
            this.buttonResetCtrs.Name = "buttonResetCtrs";
            this.buttonResetCtrs.Size = new System.Drawing.Size(120, 24);
            this.buttonResetCtrs.TabIndex = 0;
            this.buttonResetCtrs.Text = "Reset Counters";
            this.buttonResetCtrs.Click += new System.EventHandler(this.buttonResetCtrs_Click);
            // 
            // collapsibleSplitter2
            // 
            this.collapsibleSplitter2.ControlToHide = this.panelCounters;
            this.collapsibleSplitter2.Dock = System.Windows.Forms.DockStyle.Right;
            this.collapsibleSplitter2.Name = "collapsibleSplitter2";
            this.collapsibleSplitter2.Size = new System.Drawing.Size(6, 200);
            // 
            // rtbTrafficDisplay
            // 
            this.rtbTrafficDisplay.ContextMenuStrip = this.contextMenuDisplay;
            this.rtbTrafficDisplay.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rtbTrafficDisplay.Font = new System.Drawing.Font("Courier New", 9F);
            this.rtbTrafficDisplay.Name = "rtbTrafficDisplay";
            this.rtbTrafficDisplay.ReadOnly = true;
            this.rtbTrafficDisplay.Size = new System.Drawing.Size(600, 120);
            this.rtbTrafficDisplay.TabIndex = 2;
            this.rtbTrafficDisplay.Text = "";
            // 
            // collapsibleSplitter3
            // 
            this.collapsibleSplitter3.ControlToHide = this.rtbTrafficDisplay;
            this.collapsibleSplitter3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.collapsibleSplitter3.Name = "collapsibleSplitter3";
            this.collapsibleSplitter3.Size = new System.Drawing.Size(600, 6);
            // 
            // dataDisplayPanel
            // 
            this.dataDisplayPanel.AutoScroll = true;
            this.dataDisplayPanel.BackColor = System.Drawing.Color.White;
            this.dataDisplayPanel.ContextMenuStrip = this.contextMenuDisplay;
            this.dataDisplayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataDisplayPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.dataDisplayPanel.Font = new System.Drawing.Font("Courier New", 9F);
            this.dataDisplayPanel.Name = "dataDisplayPanel";
            this.dataDisplayPanel.TabIndex = 3;
            // 
            // contextMenuDisplay
            // 
            this.contextMenuDisplay.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fontToolStripMenuItem,
            this.backColourToolStripMenuItem});
            this.contextMenuDisplay.Name = "contextMenuDisplay";
            // 
            // fontToolStripMenuItem
            // 
            this.fontToolStripMenuItem.Image = global::DrataNix.Properties.Resources.Font_Book;
            this.fontToolStripMenuItem.Name = "fontToolStripMenuItem";
            this.fontToolStripMenuItem.Text = "&Font...";
            this.fontToolStripMenuItem.Click += new System.EventHandler(this.fontToolStripMenuItem_Click);
            // 
            // backColourToolStripMenuItem
            // 
            this.backColourToolStripMenuItem.Name = "backColourToolStripMenuItem";
            this.backColourToolStripMenuItem.Text = "&Background Colour...";
            this.backColourToolStripMenuItem.Click += new System.EventHandler(this.backColourToolStripMenuItem_Click);
            // 
            // pollTimer
            // 
            this.pollTimer.Tick += new System.EventHandler(this.pollTimer_Tick);
            // 
            // FormMbDataGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.dataDisplayPanel);
            this.Controls.Add(this.collapsibleSplitter2);
            this.Controls.Add(this.panelCounters);
            this.Controls.Add(this.collapsibleSplitter3);
            this.Controls.Add(this.rtbTrafficDisplay);
            this.Controls.Add(this.collapsibleSplitter1);
            this.Controls.Add(this.panelSettings);
            this.Name = "FormMbDataGroup";
            this.Load += new System.EventHandler(this.FormMbDataGroup_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMbDataGroup_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMbDataGroup_FormClosed);
            this.panelSettings.ResumeLayout(false);
            this.panelSettings.PerformLayout();
            this.panelCounters.ResumeLayout(false);
            this.panelCounters.PerformLayout();
            this.contextMenuDisplay.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
