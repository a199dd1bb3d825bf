/*
 * Drives the main window end to end: each test starts what it needs (the device process, the main
 * window, sometimes a socat pty pair), then clicks menu items by name and waits with WaitFor for
 * the expected state. Message box answers are queued with AnswerMessage before the click that
 * raises them, and their texts collect in messages. Settings.Default values set before StartMain
 * decide the mode, port and reconnection behaviour the window starts with.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DrataNix.Properties;
using Xunit;

namespace DrataNix.Tests
{
    /// <summary>
    /// Communication > Connect and Disconnect, over TCP and RTU, lost connections, reconnection and
    /// the device simulator menu.
    /// </summary>
    public class ConnectionTests : GuiTest
    {
        /// <summary>
        /// Started only by the RTU test; Dispose kills it after the base clean-up.
        /// </summary>
        private Process socat;

        public override void Dispose()
        {
            base.Dispose();
            if (socat != null)
            {
                socat.Kill();
            }
        }

        [Fact]
        public void ConnectAndDisconnectOverTcp()
        {
            StartDevice();
            StartMain();
            Connect();
            Assert.Contains("Connected to 127.0.0.1", main.Text);
            // Write is enabled only while connected, and disconnecting must disable it again and
            // clear isConnected.
            Assert.True(Field<ToolStripItem>(main, "WriteToolStripMenuItem").Enabled);

            Click("disconnectToolStripMenuItem");
            Assert.Equal("Offline", main.tsLabelCommStatus.Text);
            Assert.False(Field<ToolStripItem>(main, "WriteToolStripMenuItem").Enabled);
            Assert.False(MbMasterDriver.commParams.isConnected);
        }

        [Fact]
        public void ConnectWithNothingListeningSaysSoAndKeepsConnectEnabled()
        {
            StartDevice();
            // Starting and then stopping the device means the connect below is expected to fail.
            StopDevice();
            StartMain();
            AnswerMessage(DialogResult.OK);
            Click("connectToolStripMenuItem");
            Assert.True(WaitFor(() => messages.Count == 1));
            Assert.StartsWith("Unable to connect to 127.0.0.1", messages[0]);
            // Connect must come back enabled after the failed attempt; WaitFor allows for that to
            // happen after the message.
            Assert.True(WaitFor(() => Field<ToolStripItem>(main, "tsBtnConnect").Enabled));
            Assert.Equal("Offline", main.tsLabelCommStatus.Text);
        }

        [Fact]
        public void ConnectOverRtuThroughAPtyPair()
        {
            string master = Path.Combine(tempDir, "ttyDN1");
            string slave = Path.Combine(tempDir, "ttyDN0");
            // socat links two raw, echo-free pseudo-terminals and exposes them as the slave and
            // master symlinks; the device opens one end and the window the other.
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + slave + " pty,raw,echo=0,link=" + master);
            Assert.True(WaitFor(() => File.Exists(master) && File.Exists(slave)));
            device = Process.Start("./GALTETRA_C.exe", slave);
            // False selects serial RTU instead of TCP, on the master end of the pair.
            Settings.Default.ModbusMode = false;
            Settings.Default.PortName = master;
            StartMain();
            StringWriter log = new StringWriter();
            // Capturing the application log lets the test confirm which port was opened.
            main.applnLog.Listeners.Add(new TextWriterTraceListener(log));

            Connect();
            Assert.Contains("Opened port " + master, log.ToString());
            // The first MDI child is the data group that the window opens at startup.
            FormMbDataGroup group = (FormMbDataGroup)main.MdiChildren[0];
            group.cbMbDataType.SelectedIndex = (int)MbDataType.InputRegister;
            group.tbStartAdd.Text = "101";
            group.tbPollInterval.Text = "100";
            group.StartPolling();
            Assert.True(WaitFor(() => group.NumValidRespsCtr > 0));
            Assert.Equal("101: 0x0064", group.dataDisplayPanel.Controls[0].Text);
        }

        [Fact]
        public void LostConnectionGoesOfflineAndReconnectsWhenTheDeviceIsBack()
        {
            Settings.Default.ReconnectOnStartup = true;
            Settings.Default.AutoReconnectionEnabled = true;
            // Reconnect at startup, and retry every 1 second after a loss.
            Settings.Default.AutoReconnectInterval = 1;
            StartDevice();
            StartMain();
            // There is no Connect call here: ReconnectOnStartup alone must bring the window
            // online.
            Assert.True(WaitFor(() => main.tsLabelCommStatus.Text == "Online"));
            FormMbDataGroup group = (FormMbDataGroup)main.MdiChildren[0];
            group.tbPollInterval.Text = "100";
            group.StartPolling();
            Assert.True(WaitFor(() => group.NumValidRespsCtr > 0));

            // Stopping the device mid-poll must take the window offline; restarting it lets the
            // 1-second timer reconnect without a click.
            StopDevice();
            Assert.True(WaitFor(() => main.tsLabelCommStatus.Text == "Offline"));
            Assert.False(MbMasterDriver.commParams.isConnected);
            StartDevice();
            Assert.True(WaitFor(() => main.tsLabelCommStatus.Text == "Online"));
        }

        [Fact]
        public void FailedConnectRetriesOnTheTimerAndShowsThatOnTheWindowsThread()
        {
            // Only auto reconnection is on, so the failed manual connect starts the retry timer.
            Settings.Default.AutoReconnectionEnabled = true;
            Settings.Default.AutoReconnectInterval = 1;
            StartDevice();
            StopDevice();
            StartMain();
            ToolStripItem generalMsgs = Field<ToolStripItem>(main, "tsLabelGeneralMsgs");
            Thread windowsThread = Thread.CurrentThread;
            List<bool> setOnWindowsThread = new List<bool>();
            // For each change of the general message label, records whether it ran on the test's
            // thread, which also runs the window.
            generalMsgs.TextChanged += delegate { setOnWindowsThread.Add(Thread.CurrentThread == windowsThread); };
            AnswerMessage(DialogResult.OK);
            Click("connectToolStripMenuItem");
            Assert.True(WaitFor(() => messages.Count == 1));
            Assert.EndsWith("Will attempt reconnection automatically in 1 seconds.", messages[0]);
            Assert.True(WaitFor(() => generalMsgs.Text == "Auto reconnect timer active"));

            // The timer's thread connects and stops the timer.
            StartDevice();
            Assert.True(WaitFor(() => main.tsLabelCommStatus.Text == "Online"));
            Assert.True(WaitFor(() => generalMsgs.Text == ""));
            // Exactly two changes are expected, the timer notice and its clearing, and both on the
            // windows thread.
            Assert.Equal(new[] { true, true }, setOnWindowsThread);
        }

        [Fact]
        public void DeviceSimulatorMenuStartsAndStopsTheSimulator()
        {
            StartMain();
            Func<bool> running = () => Process.GetProcesses().Any(p => p.ProcessName == "GALTETRA_C");
            Click("modbusTCPToolStripMenuItem");
            Assert.True(WaitFor(running));
            // The second start is refused as already running, the stop succeeds, and a second stop
            // finds none; the three texts are checked in order below.
            AnswerMessage(DialogResult.OK);
            Click("modbusTCPToolStripMenuItem");
            AnswerMessage(DialogResult.OK);
            Click("modbusTCPToolStripMenuItem1");
            Assert.False(running());
            AnswerMessage(DialogResult.OK);
            Click("modbusTCPToolStripMenuItem1");
            Assert.Equal(new[] { "Modbus TCP device simulator is already running",
                "Modbus TCP Device Simulator stopped successfully",
                "No instance of the Modbus TCP Device Simulator was found running" }, messages);

            Click("modbusTCPToolStripMenuItem");
            Assert.True(WaitFor(running));
            // Exit with the simulator running asks first; the queued Yes answers that question,
            // and the extra handler closes with OK the message box form shown once four messages
            // are recorded, after which the simulator must be gone.
            AnswerMessage(DialogResult.Yes);
            Answer(form => form.GetType().Name == "MessageBoxForm" && messages.Count == 4,
                form => form.DialogResult = DialogResult.OK);
            Click("exitToolStripMenuItem");
            Assert.StartsWith("Modbus TCP Device Simulator is running.", messages[3]);
            Assert.False(running());
        }
    }
}
