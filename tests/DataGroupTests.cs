/*
 * Exercises FormMbDataGroup windows inside the main window, reading their public fields and
 * counters directly. NewGroup creates a group through the toolbar and returns the active child.
 * Poll sets the data type, start and length, polls every 50 ms until at least two more requests
 * are counted, and stops. Values returns the text of every label in the data display. The
 * constructor sets StartupForm to None before any test starts the main window, so the groups
 * present are the ones a test creates.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using DrataNix.Properties;
using Xunit;

namespace DrataNix.Tests
{
    /// <summary>
    /// The data group window: new groups, polling, values, traffic, counters, files and displays.
    /// </summary>
    public class DataGroupTests : GuiTest
    {
        public DataGroupTests()
        {
            // Keeps a startup group out, so numbering starts at Group1 and child counts match the
            // groups each test creates.
            Settings.Default.StartupForm = "None";
        }

        private FormMbDataGroup NewGroup()
        {
            Click("tsBtnNew");
            return (FormMbDataGroup)main.ActiveMdiChild;
        }

        private void Poll(FormMbDataGroup group, MbDataType type, string start, string length)
        {
            group.cbMbDataType.SelectedIndex = (int)type;
            group.tbStartAdd.Text = start;
            group.tbLength.Text = length;
            group.tbPollInterval.Text = "50";
            // Counted from the current total, so earlier polls of another type do not satisfy the
            // wait.
            uint before = group.NumRequestsCtr;
            group.StartPolling();
            Assert.True(WaitFor(() => group.NumRequestsCtr >= before + 2));
            // The display keeps the last values shown, which callers read with Values.
            group.StopPolling();
        }

        private static string[] Values(FormMbDataGroup group)
        {
            // Each child of the panel is one value, with text in the form address: value.
            return group.dataDisplayPanel.Controls.Cast<Control>().Select(label => label.Text).ToArray();
        }

        [Fact]
        public void NewGroupHasDefaultsAndEnablesSaveUntilTheLastCloses()
        {
            StartMain();
            FormMbDataGroup group = NewGroup();
            // The asterisk marks an unsaved group; FilePath stays null until a save or an open.
            Assert.Equal("Group1*", group.Text);
            // Defaults: device 1, start 1, length 10, poll every 1000 ms.
            Assert.Equal(new[] { "1", "1", "10", "1000" }, new[] { group.tbDevId.Text, group.tbStartAdd.Text, group.tbLength.Text, group.tbPollInterval.Text });
            Assert.Equal("HoldingRegister", group.cbMbDataType.Text);
            Assert.Null(group.FilePath);
            // The menu item creates groups too, and numbering continues with Group2.
            Click("newToolStripMenuItem");
            Assert.Equal("Group2*", main.ActiveMdiChild.Text);
            Assert.True(Field<ToolStripItem>(main, "tsBtnSaveAs").Enabled);

            // Closing one of two groups keeps the group tools enabled; closing the last disables
            // Save, Save As and display format.
            main.ActiveMdiChild.Close();
            Assert.True(Field<ToolStripItem>(main, "tsBtnDataDisplayFormat").Enabled);
            group.Close();
            Assert.False(Field<ToolStripItem>(main, "tsBtnSave").Enabled);
            Assert.False(Field<ToolStripItem>(main, "tsBtnSaveAs").Enabled);
            Assert.False(Field<ToolStripItem>(main, "tsBtnDataDisplayFormat").Enabled);
        }

        [Fact]
        public void PollingReadsEachTableAndShowsValuesTrafficAndCounters()
        {
            StartDevice();
            StartMain();
            Connect();
            FormMbDataGroup group = NewGroup();
            Poll(group, MbDataType.HoldingRegister, "1", "2");
            Assert.Equal(new[] { "1: 0x0000", "2: 0x0000" }, Values(group));
            // Sent and received frames are logged in hex with a timestamp, the received ones
            // prefixed Rx.
            Assert.Contains(": 00 00 00 00 00 06 01 03 00 00 00 02\n", group.rtbTrafficDisplay.Text);
            Assert.Matches(@"Rx \d\d:\d\d:\d\d\.\d{3}: 00 00 00 00 00 07 01 03 04 00 00 00 00", group.rtbTrafficDisplay.Text);
            // Every request got a valid response; the 200 ms pump then shows that StopPolling
            // ended the requests.
            uint requests = group.NumRequestsCtr;
            Assert.Equal(requests, group.NumValidRespsCtr);
            Pump(200);
            Assert.Equal(requests, group.NumRequestsCtr);

            // Registers show as hex words, and discrete inputs and coils as ON or OFF, each
            // numbered from the start address.
            Poll(group, MbDataType.InputRegister, "101", "2");
            Assert.Equal(new[] { "101: 0x0064", "102: 0x0065" }, Values(group));
            Poll(group, MbDataType.DiscreteInput, "1", "2");
            Assert.Equal(new[] { "1: OFF", "2: ON" }, Values(group));
            Poll(group, MbDataType.Coil, "1", "1");
            Assert.Equal(new[] { "1: OFF" }, Values(group));
        }

        [Fact]
        public void PollAllStartsAndStopsEveryGroupAndTheStatusBarSumsThem()
        {
            StartDevice();
            StartMain();
            Connect();
            FormMbDataGroup first = NewGroup(), second = NewGroup();
            first.tbPollInterval.Text = second.tbPollInterval.Text = "50";
            Click("tsBtnStartPollAll");
            Assert.True(WaitFor(() => first.NumRequestsCtr > 1 && second.NumRequestsCtr > 1));
            Click("tsBtnStopPollAll");
            uint total = first.NumRequestsCtr + second.NumRequestsCtr;
            // The status bar totals may lag the groups, so this waits up to 3000 ms for Polls to
            // equal the sum.
            Assert.True(WaitFor(() => Field<ToolStripItem>(main, "tsLabelPolls").Text == "Polls: " + total, 3000));
            Assert.Equal("Responses: " + total, Field<ToolStripItem>(main, "tsLabelResponses").Text);
        }

        [Fact]
        public void ErrorsAreCountedAndNamed()
        {
            StartDevice();
            StartMain();
            FormMbDataGroup group = NewGroup();
            // While not yet connected, every request counts as an other error and nothing reaches
            // the traffic log.
            Poll(group, MbDataType.HoldingRegister, "1", "1");
            Assert.Equal(group.NumRequestsCtr, group.NumOtherErrorsCtr);
            Assert.Equal("", group.rtbTrafficDisplay.Text);
            Connect();
            // 126 registers is one over the Modbus limit of 125 per read and is logged as
            // INVALID_NUM_ITEMS.
            Poll(group, MbDataType.HoldingRegister, "1", "126");
            Assert.Contains("INVALID_NUM_ITEMS\n", group.rtbTrafficDisplay.Text);
            // Called directly to zero the counters, so the exception count below can equal the
            // request count.
            group.buttonResetCtrs_Click(null, null);
            // The device answers address 10001 with an exception, counted as such for each
            // request.
            Poll(group, MbDataType.HoldingRegister, "10001", "1");
            Assert.Equal(group.NumRequestsCtr, group.NumExcpnRespsCtr);
            Assert.Contains("EXCEPTION_RESPONSE: ILLEGAL_DATA_ADDRESS\n", group.rtbTrafficDisplay.Text);
            Click("disconnectToolStripMenuItem");

            // Port 0 lets the system pick a free port; the listener accepts connections through
            // its backlog but nothing ever reads or answers, so each request runs into the 100 ms
            // timeout set directly on commParams.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            MbMasterDriver.commParams.tcpPortNo = (uint)((IPEndPoint)silent.LocalEndpoint).Port;
            MbMasterDriver.commParams.timeOut = 100;
            Connect();
            Poll(group, MbDataType.HoldingRegister, "1", "1");
            // Poll waits for two requests, so at least two timeouts are counted.
            Assert.True(group.NumTimeoutsCtr >= 2);
            Assert.Contains("READ_WRITE_TIMEOUT\n", group.rtbTrafficDisplay.Text);
            silent.Stop();
        }

        [Fact]
        public void DataFormatRedrawsTheValuesAndAsksForASave()
        {
            StartDevice();
            StartMain();
            Connect();
            // A direct driver transaction first stores four bytes on the device, so the first
            // registers hold the value checked below.
            new MbMasterDriver().DoMbTransaction(0, 1, 16, 1, 2, new byte[] { 0x49, 0x40, 0xDB, 0x0F }, 0, new ModbusPacketInfo());
            FormMbDataGroup group = NewGroup();
            Poll(group, MbDataType.HoldingRegister, "1", "3");
            // Cleared so the format change alone must set it again.
            group.SaveRequired = false;
            Click("floatToolStripMenuItem");
            // Float takes registers in pairs, so three registers give one value and the unpaired
            // third is not shown.
            Assert.Equal(new[] { "1: 3.141593" }, Values(group));
            Assert.True(group.SaveRequired);
            Click("shortIntToolStripMenuItem");
            // Short int shows one value per register again.
            Assert.Equal(new[] { "1: 16457", "2: 4059", "3: 0" }, Values(group));
        }

        [Fact]
        public void ResetCountersOnAGroupAndForAll()
        {
            StartDevice();
            StartMain();
            Connect();
            FormMbDataGroup first = NewGroup(), second = NewGroup();
            Poll(first, MbDataType.HoldingRegister, "1", "1");
            Poll(second, MbDataType.HoldingRegister, "1", "1");
            // Resetting one group leaves the other alone; Reset All then clears it and the status
            // bar total.
            first.buttonResetCtrs_Click(null, null);
            Assert.Equal(0u, first.NumRequestsCtr + first.NumValidRespsCtr);
            Assert.NotEqual(0u, second.NumRequestsCtr);
            Click("resetAllCtrsToolStripMenuItem");
            Assert.Equal(0u, second.NumRequestsCtr + second.NumValidRespsCtr);
            Assert.Equal("Polls: 0", Field<ToolStripItem>(main, "tsLabelPolls").Text);
        }

        [Fact]
        public void SaveAsAndOpenKeepTheWholeGroup()
        {
            StartMain();
            FormMbDataGroup group = NewGroup();
            // Each change below, from device id to traffic background, must come back from the
            // file.
            group.tbDevId.Text = "7";
            group.tbLength.Text = "4";
            group.cbMbDataType.SelectedIndex = (int)MbDataType.Coil;
            group.DataFormat = DataFormat.UInt;
            group.collapsibleSplitter2.IsCollapsed = true;
            group.dataDisplayPanel.Font = new Font(FontFamily.GenericMonospace, 14F);
            group.rtbTrafficDisplay.BackColor = Color.Yellow;
            string path = Path.Combine(tempDir, "group.mdg");
            // Queues the path as the answer to the next file dialog.
            AnswerFile(path);
            Click("saveActiveFormAsToolStripMenuItem");
            // Saving titles the window with the file name, without the asterisk.
            Assert.Equal("group.mdg", group.Text);
            Assert.False(group.SaveRequired);
            group.Close();

            AnswerFile(path);
            Click("openToolStripMenuItem");
            FormMbDataGroup opened = (FormMbDataGroup)Assert.Single(main.MdiChildren);
            Assert.Equal(path, opened.FilePath);
            Assert.Equal(new[] { "7", "4", "Coil" }, new[] { opened.tbDevId.Text, opened.tbLength.Text, opened.cbMbDataType.Text });
            Assert.Equal(DataFormat.UInt, opened.DataFormat);
            Assert.True(opened.collapsibleSplitter2.IsCollapsed);
            // Only splitter2 was collapsed, so the other must open expanded.
            Assert.False(opened.collapsibleSplitter1.IsCollapsed);
            Assert.Equal(14F, opened.dataDisplayPanel.Font.Size);
            Assert.Equal(Color.Yellow.ToArgb(), opened.rtbTrafficDisplay.BackColor.ToArgb());
            Assert.False(opened.SaveRequired);

            // Opening a file that is already open adds no window and activates the group that
            // holds it.
            NewGroup();
            AnswerFile(path);
            Click("openToolStripMenuItem");
            Assert.Equal(2, main.MdiChildren.Length);
            Assert.Same(opened, main.ActiveMdiChild);
        }

        [Fact]
        public void OpeningAForeignFileAndSavingOntoAnOpenOneAreRefused()
        {
            StartMain();
            string path = Path.Combine(tempDir, "first.mdg");
            // Setting FilePath without saving is enough for the path to count as open.
            NewGroup().FilePath = path;
            FormMbDataGroup second = NewGroup();
            AnswerFile(path);
            AnswerMessage(DialogResult.OK);
            // Save As onto that path is refused with a message, leaving the second group unsaved.
            Click("saveActiveFormAsToolStripMenuItem");
            Assert.Null(second.FilePath);

            string foreign = Path.Combine(tempDir, "foreign.mdg");
            // A file that is not a saved group is refused with an error, and no window is added.
            File.WriteAllText(foreign, "not a data group");
            AnswerFile(foreign);
            AnswerMessage(DialogResult.OK);
            Click("openToolStripMenuItem");
            Assert.Equal(new[] { "Cannot save to a file that is currently open", "Error opening " + foreign + "." }, messages);
            Assert.Equal(2, main.MdiChildren.Length);
        }

        [Fact]
        public void ClosingAChangedGroupAsksAndCancelKeepsItOpen()
        {
            StartMain();
            FormMbDataGroup group = NewGroup();
            // Any edit marks the group changed, so closing asks to save; Cancel keeps it open.
            group.tbLength.Text = "5";
            AnswerMessage(DialogResult.Cancel);
            group.Close();
            Assert.False(group.IsDisposed);
            Assert.Equal("Save changes to Group1*?", Assert.Single(messages));

            string path = Path.Combine(tempDir, "asked.mdg");
            // Yes, then a file name, saves the group to that file and lets the close finish.
            AnswerMessage(DialogResult.Yes);
            AnswerFile(path);
            group.Close();
            Assert.True(group.IsDisposed);
            Assert.True(File.Exists(path));
        }

        [Fact]
        public void FontAndBackgroundColourOfBothDisplays()
        {
            StartMain();
            FormMbDataGroup group = NewGroup();
            ContextMenuStrip menu = group.dataDisplayPanel.ContextMenuStrip;
            // Both displays share one context menu, which acts on whichever display last opened
            // it.
            Assert.Same(menu, group.rtbTrafficDisplay.ContextMenuStrip);
            Font font = new Font(FontFamily.GenericSerif, 16F);
            // A right click on a display opens the menu for that display.
            MethodInfo rightClickOn = typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (Control display in new Control[] { group.rtbTrafficDisplay, group.dataDisplayPanel })
            {
                group.SaveRequired = false;
                // SetSourceControl is non-public, so reflection sets the display as the menu's
                // source.
                rightClickOn.Invoke(menu, new object[] { display });
                // Item 0 sets the font and text colour, and item 1 the background colour.
                AnswerDialog<FontDialog>(dialog => { dialog.Font = font; dialog.Color = Color.Red; });
                menu.Items[0].PerformClick();
                AnswerDialog<ColorDialog>(dialog => dialog.Color = Color.Navy);
                menu.Items[1].PerformClick();
                Assert.Equal(16F, display.Font.Size);
                Assert.Equal(Color.Red.ToArgb(), display.ForeColor.ToArgb());
                Assert.Equal(Color.Navy.ToArgb(), display.BackColor.ToArgb());
                // Every display change marks the group for saving.
                Assert.True(group.SaveRequired);
            }
        }

        [Fact]
        public void DoubleClickingACoilOpensTheWriteDialogAtIt()
        {
            StartDevice();
            StartMain();
            Connect();
            FormMbDataGroup group = NewGroup();
            group.tbDevId.Text = "1";
            // Coils 5 to 7 are polled; the third label, index 2, is coil 7.
            Poll(group, MbDataType.Coil, "5", "3");
            string address = null, device = null;
            Answer<FormWriteCoils>(dlg => { address = dlg.tbAddress.Text; device = dlg.tbDevID.Text; dlg.DialogResult = DialogResult.Cancel; });
            Control value = group.dataDisplayPanel.Controls[2];
            // OnDoubleClick is protected, so reflection raises it; the write dialog must open at
            // the coil's address with the group's device id.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(value, new object[] { EventArgs.Empty });
            Assert.Equal("7", address);
            Assert.Equal("1", device);
        }

        [Fact]
        public void DisconnectingStopsThePollingOfEveryGroup()
        {
            StartDevice();
            StartMain();
            Connect();
            FormMbDataGroup first = NewGroup(), second = NewGroup();
            first.tbPollInterval.Text = second.tbPollInterval.Text = "50";
            first.StartPolling();
            second.StartPolling();
            Assert.True(WaitFor(() => first.NumRequestsCtr > 0 && second.NumRequestsCtr > 0));
            // Disconnecting must stop both groups; the 300 ms pump shows their request counts no
            // longer grow.
            Click("tsBtnDisconnect");
            uint requests = first.NumRequestsCtr + second.NumRequestsCtr;
            Pump(300);
            Assert.Equal(requests, first.NumRequestsCtr + second.NumRequestsCtr);
        }
    }
}
