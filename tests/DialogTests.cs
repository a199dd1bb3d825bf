/*
 * Drives the Communication Setup, Write Coils and Write Holding Registers dialogs through the main
 * window's menu items and toolbar buttons against a running device simulator. Each test registers
 * an Answer handler before the Click that opens a modal dialog, so a timer can fill in and close
 * the dialog while it is shown. Results are checked either in MbMasterDriver.commParams and
 * Settings.Default, or by reading the device back with a separate driver transaction.
 */
using System;
using System.Windows.Forms;
using CoilsControlLibrary;
using DrataNix.Properties;
using HoldingRegistersControlLibrary;
using Xunit;

namespace DrataNix.Tests
{
    /// <summary>
    /// Communication > Setup and the Write dialogs, answered from a timer as a user would.
    /// </summary>
    public class DialogTests : GuiTest
    {
        /// <summary>
        /// Reads length items with the given function code, starting at start, into a buffer of two
        /// bytes per item; the coil test expects one byte per coil at the front and zeros after it.
        /// </summary>
        private byte[] Read(byte functionCode, ushort start, ushort length)
        {
            byte[] data = new byte[length * 2];
            // A non-zero result fails the test here rather than returning a zero-filled buffer
            // that could pass an assertion by chance.
            Assert.Equal(0, new MbMasterDriver().DoMbTransaction(0, 1, functionCode, start, length, data, 0, new ModbusPacketInfo()));
            return data;
        }

        /// <summary>
        /// Clicks the choice of the coil that a user's click at x reaches: On lies at 65, Off at 110.
        /// </summary>
        private static void ClickAt(CoilControl coil, int x)
        {
            ((RadioButton)coil.GetChildAtPoint(new System.Drawing.Point(x, 10))).PerformClick();
        }

        [Fact]
        public void SetupShowsSettingsStoresThemOnOkOnlyAndOnlyCancelsWhileConnected()
        {
            StartDevice();
            StartMain();
            Connect();
            // Both start as true, so the checks below pass only if the handler ran and saw the
            // controls disabled.
            bool okEnabled = true, timeoutEnabled = true;
            // While connected, the dialog is only inspected and cancelled, so nothing in
            // commParams changes.
            Answer<FormCommunicationSetup>(dlg =>
            {
                okEnabled = dlg.buttonOk.Enabled;
                timeoutEnabled = dlg.tbTimeout.Enabled;
                dlg.DialogResult = DialogResult.Cancel;
            });
            Click("setupToolStripMenuItem");
            Assert.False(okEnabled);
            Assert.False(timeoutEnabled);
            // Disconnecting makes the same fields editable for the second opening of the dialog.
            Click("disconnectToolStripMenuItem");

            // Sentinels that the handler must overwrite with what the dialog showed.
            string shownPort = null;
            int shownBaud = -1;
            Answer<FormCommunicationSetup>(dlg =>
            {
                shownPort = dlg.tbTcpPortNo.Text;
                shownBaud = dlg.cbBaudRate.SelectedIndex;
                dlg.rbMbRtuMode.Checked = true;
                dlg.cbPortName.Text = "ttyDN1";
                dlg.cbBaudRate.SelectedIndex = 7;
                dlg.cbParity.SelectedIndex = 2;
                dlg.tbTimeout.Text = "700";
                dlg.chkbReconnectOnDisconnection.Checked = true;
                dlg.autoReconnectInterval.Value = 20;
                dlg.DialogResult = DialogResult.OK;
            });
            Click("tsBtnSetup");
            // The dialog shows the port that StartDevice stored, and baud index 3 as it stands
            // after the settings reset.
            Assert.Equal(devicePort.ToString(), shownPort);
            Assert.Equal(3, shownBaud);
            // Choosing RTU mode clears the TCP flag, and the combo indexes are stored as given.
            Assert.False(MbMasterDriver.commParams.mbTcpMode);
            Assert.Equal("ttyDN1", MbMasterDriver.commParams.portName);
            Assert.Equal(7, MbMasterDriver.commParams.baudRate);
            Assert.Equal(2, MbMasterDriver.commParams.parity);
            Assert.Equal(700u, MbMasterDriver.commParams.timeOut);
            Assert.True(Settings.Default.AutoReconnectionEnabled);
            Assert.Equal((short)20, Settings.Default.AutoReconnectInterval);

            // The timeout is changed to 9, but Cancel must leave the stored 700 in place.
            Answer<FormCommunicationSetup>(dlg =>
            {
                dlg.tbTimeout.Text = "9";
                dlg.DialogResult = DialogResult.Cancel;
            });
            Click("setupToolStripMenuItem");
            Assert.Equal(700u, MbMasterDriver.commParams.timeOut);
        }

        [Fact]
        public void WriteCoilsOneAndSeveral()
        {
            StartDevice();
            StartMain();
            Connect();
            string firstLabel = null;
            Answer<FormWriteCoils>(dlg =>
            {
                // The first coil's label is read before the address is changed.
                firstLabel = ((CoilControl)dlg.flowLayoutPanelCoils.Controls[0]).lblAddress.Text;
                // Address 5 with length 3 yields three coil controls, for coils 5 to 7.
                dlg.tbAddress.Text = "5";
                dlg.tbLength.Text = "3";
                // Coil 5 gets On and then Off, so the last click wins and it stays off; coil 6 is
                // turned on and coil 7 is left untouched.
                ClickAt((CoilControl)dlg.flowLayoutPanelCoils.Controls[0], 65);
                ClickAt((CoilControl)dlg.flowLayoutPanelCoils.Controls[0], 110);
                ClickAt((CoilControl)dlg.flowLayoutPanelCoils.Controls[1], 65);
                dlg.DialogResult = DialogResult.OK;
            });
            Click("CoilsToolStripMenuItem");
            Assert.Equal("1", firstLabel);
            // Only the address is changed here, and the dialog must hold exactly one coil control,
            // which is set to on for coil 9.
            Answer<FormWriteCoils>(dlg =>
            {
                dlg.tbAddress.Text = "9";
                ((CoilControl)Assert.Single(dlg.flowLayoutPanelCoils.Controls)).rbOn.Checked = true;
                dlg.DialogResult = DialogResult.OK;
            });
            Click("tsBtnWriteCoils");
            // Coils 5 to 9 read back as off, on, off, off and on, with coil 8 never written.
            Assert.Equal(new byte[] { 0, 1, 0, 0, 1, 0, 0, 0, 0, 0 }, Read(1, 5, 5));
        }

        [Fact]
        public void WriteHoldingRegistersOneAndSeveral()
        {
            StartDevice();
            StartMain();
            Connect();
            Answer<FormWriteHoldingRegisters>(dlg =>
            {
                // Two registers starting at 20 get 4660, which is 0x1234, and 65535.
                dlg.tbAddress.Text = "20";
                dlg.tbLength.Text = "2";
                ((HoldingRegisterControl)dlg.flowLayoutPanelHRs.Controls[0]).tbValue.Text = "4660";
                ((HoldingRegisterControl)dlg.flowLayoutPanelHRs.Controls[1]).tbValue.Text = "65535";
                dlg.DialogResult = DialogResult.OK;
            });
            Click("holdingRegistersToolStripMenuItem");
            // Register 22 is written alone through the toolbar button.
            Answer<FormWriteHoldingRegisters>(dlg =>
            {
                dlg.tbAddress.Text = "22";
                ((HoldingRegisterControl)dlg.flowLayoutPanelHRs.Controls[0]).tbValue.Text = "7";
                dlg.DialogResult = DialogResult.OK;
            });
            Click("tsBtnWriteRegisters");
            // Each register reads back low byte first: 0x1234 gives 0x34, 0x12; 65535 gives 0xFF,
            // 0xFF; and 7 gives 7, 0.
            Assert.Equal(new byte[] { 0x34, 0x12, 0xFF, 0xFF, 7, 0 }, Read(3, 20, 3));
        }

        [Fact]
        public void WriteThatTheDeviceRefusesSaysExceptionResponse()
        {
            StartDevice();
            StartMain();
            Connect();
            Answer<FormWriteHoldingRegisters>(dlg =>
            {
                // The device answers a write at address 10001 with an exception.
                dlg.tbAddress.Text = "10001";
                dlg.DialogResult = DialogResult.OK;
            });
            // Registered before the Click, so the message box that follows the dialog's OK is also
            // answered and its text recorded.
            AnswerMessage(DialogResult.OK);
            Click("holdingRegistersToolStripMenuItem");
            // Exactly one message box is shown, and it carries this text.
            Assert.Equal("Exception response from slave", Assert.Single(messages));
        }
    }
}
