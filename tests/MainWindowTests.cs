/*
 * Checks the main window from start to exit: the state after loading settings, the View and Window
 * menus, About, the options dialog, the event log file, opening the log and keeping settings
 * across restarts. Each test starts from reset settings and a fresh FormMDIParent from StartMain.
 * What is kept is checked with Settings.Default.Reload, which reads the stored values instead of
 * those held in memory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrataNix.Properties;
using Xunit;

namespace DrataNix.Tests
{
    /// <summary>
    /// The main window: start, views, windows, About, options, event log, exit and settings.
    /// </summary>
    public class MainWindowTests : GuiTest
    {
        [Fact]
        public void StartLoadsSettingsAndOpensOneNewGroup()
        {
            // Set before StartMain, so the port reaches commParams only through the window loading
            // its settings.
            Settings.Default.ModbusPortNo = 1502;
            StartMain();

            Assert.Equal(1502u, MbMasterDriver.commParams.tcpPortNo);
            Assert.Equal("127.0.0.1", MbMasterDriver.commParams.ipAddress);
            Assert.False(MbMasterDriver.commParams.isConnected);
            // A start with default settings leaves exactly one group window open, with this exact
            // title.
            Assert.Equal("Group1*", Assert.Single(main.MdiChildren).Text);
            Assert.Equal("Offline", main.tsLabelCommStatus.Text);
        }

        [Fact]
        public void ViewAndWindowMenusToggleBarsAndArrangeGroups()
        {
            StartMain();
            // A second group is added so that the arrange commands have more than one window to
            // work on.
            Click("newToolStripMenuItem");
            Click("statusBarToolStripMenuItem");
            Click("toolBarToolStripMenuItem");
            Assert.False(Field<StatusStrip>(main, "statusStripMdiForm").Visible);
            Assert.False(Field<ToolStrip>(main, "mdiToolbar").Visible);
            // The status bar is toggled twice and ends up visible; the toolbar is toggled once and
            // stays hidden.
            Click("statusBarToolStripMenuItem");
            Assert.True(Field<StatusStrip>(main, "statusStripMdiForm").Visible);

            Click("cascadeToolStripMenuItem");
            Click("horizontallyToolStripMenuItem");
            Click("verticallyToolStripMenuItem");
            Click("minimiseAllWindowsToolStripMenuItem");
            // Minimise All must leave every group minimised before Close All empties the window.
            Assert.All(main.MdiChildren, child => Assert.Equal(FormWindowState.Minimized, child.WindowState));
            Click("closeAllWindowsToolStripMenuItem");
            Assert.Empty(main.MdiChildren);
        }

        [Fact]
        public void HelpAboutShowsNameAndVersion()
        {
            StartMain();
            string title = null;
            Answer<AboutBox>(dlg => { title = dlg.Text; dlg.DialogResult = DialogResult.OK; });
            Click("aboutToolStripMenuItem");
            Assert.Equal("About DrataNix", title);
        }

        [Fact]
        public void SetOptionsTakeEffectOnOkAndAreKept()
        {
            StartMain();
            string logFile = Path.Combine(tempDir, "events.log");
            Answer<FormOptions>(dlg =>
            {
                // These choices are expected to show as an ImageAndText toolbar, a hidden toolbar,
                // StartupForm "None", six MRU entries and a Warning trace switch.
                dlg.rbToolbarShowImage_Text.Checked = true;
                dlg.chkbShowToolbar.Checked = false;
                dlg.rbNothing.Checked = true;
                dlg.maxMruEntries.Value = 6;
                dlg.cbEventLogging.Checked = true;
                dlg.tbLogFileName.Text = logFile;
                dlg.cbTracingLevel.Text = "Warning";
                dlg.DialogResult = DialogResult.OK;
            });
            Click("globalOptionsToolStripMenuItem");

            ToolStrip toolbar = Field<ToolStrip>(main, "mdiToolbar");
            Assert.False(toolbar.Visible);
            Assert.Equal(ToolStripItemDisplayStyle.ImageAndText, toolbar.Items[0].DisplayStyle);
            Assert.Equal("None", Settings.Default.StartupForm);
            Assert.Equal(6, main.mruMenu.MaxEntries);
            Assert.Equal(logFile, Settings.Default.EventLogFileName);
            Assert.Equal(System.Diagnostics.SourceLevels.Warning, main.applnLog.Switch.Level);
            // Given the Warning level, only the first of these two events may reach the log file.
            main.applnLog.TraceEvent(System.Diagnostics.TraceEventType.Warning, 0, "kept warning");
            main.applnLog.TraceEvent(System.Diagnostics.TraceEventType.Information, 0, "dropped information");
            // The file is read only after the main window has closed.
            main.Close();
            string log = File.ReadAllText(logFile);
            Assert.Contains("kept warning", log);
            Assert.DoesNotContain("dropped information", log);
            // The reload shows that the toolbar options were stored, not only applied to the open
            // window.
            Settings.Default.Reload();
            Assert.False(Settings.Default.ToolbarVisible);
            Assert.Equal(ToolStripItemDisplayStyle.ImageAndText, Settings.Default.ToolbarItemsDisplayStyle);
        }

        [Fact]
        public void EventsReachTheLogWithTimeEvenOnImmediateExit()
        {
            string logFile = Path.Combine(tempDir, "events.log");
            // Logging is enabled before the start, so the start message is logged as well, and the
            // program exits right away.
            Settings.Default.EventLoggingEnabled = true;
            Settings.Default.EventLogFileName = logFile;
            StartMain();
            Click("exitToolStripMenuItem");

            string[] lines = File.ReadAllLines(logFile);
            Assert.Contains(lines, line => line.Contains("Starting Modbus Protocol Tester"));
            Assert.Contains(lines, line => line.EndsWith("MPT exiting"));
            // Every line must begin with a date and a time that has milliseconds.
            Assert.All(lines, line => Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} ", line));
        }

        [Fact]
        public void ViewEventLogOpensTheFileInNotepadOrSaysTheNameIsBlank()
        {
            StartMain();
            // With the reset settings the log file name is blank, so the first click shows a
            // message box instead of a viewer.
            AnswerMessage(DialogResult.OK);
            Click("viewEventLogToolStripMenuItem");
            Assert.StartsWith("Event log file name is blank.", Assert.Single(messages));

            Settings.Default.EventLogFileName = "/etc/hostname";
            Click("viewEventLogToolStripMenuItem");
            Process viewer = null;
            // The viewer is found as an xmessage process whose command line, read from /proc,
            // holds the file name; it is killed so it does not outlive the test.
            Assert.True(WaitFor(() => (viewer = Process.GetProcesses().FirstOrDefault(p => p.ProcessName.EndsWith("xmessage")
                && File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("/etc/hostname"))) != null));
            viewer.Kill();
        }

        [Fact]
        public void ExitKeepsSettingsAndGroupsAndResetPutsDefaultsBack()
        {
            // As on a first run: no user.config, so the settings that are only read keep their defaults.
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Only the user.config files in folders whose path contains DrataNix.Tests_ are
            // removed, and the reload then drops any values they held.
            foreach (string config in Directory.GetFiles(appData, "user.config", SearchOption.AllDirectories).Where(path => path.Contains("DrataNix.Tests_")))
            {
                File.Delete(config);
            }
            Settings.Default.Reload();
            // This startup choice makes the next start reopen the group saved below.
            Settings.Default.StartupForm = "LastDataGroupSet";
            StartMain();
            Click("newToolStripMenuItem");
            FormMbDataGroup group = (FormMbDataGroup)main.MdiChildren[0];
            group.FilePath = Path.Combine(tempDir, "kept.mdg");
            group.tbLength.Text = "7";
            // The group is saved with length 7 to a file in the temporary folder, so the restart
            // can read it back.
            main.SaveDataGroupForm(group, false);
            // The port is changed only in commParams, so exit must copy it into the settings for
            // the check below to pass.
            MbMasterDriver.commParams.tcpPortNo = 1502;
            Click("exitToolStripMenuItem");

            Settings.Default.Reload();
            Assert.Equal(1502u, Settings.Default.ModbusPortNo);
            Assert.Equal("Information", Settings.Default.TracingLevel);
            // The restart must take the kept port and reopen exactly the one saved group.
            StartMain();
            Assert.Equal(1502u, MbMasterDriver.commParams.tcpPortNo);
            Assert.Equal("7", ((FormMbDataGroup)Assert.Single(main.MdiChildren)).tbLength.Text);

            // Answers Yes to the confirmation, so the reset goes ahead and the window is closed.
            AnswerMessage(DialogResult.Yes);
            Click("resetSettingsAndExitToolStripMenuItem");
            Assert.True(main.IsDisposed || !main.Visible);
            Settings.Default.Reload();
            // After the reload, the port and StartupForm are back at their defaults of 502 and an
            // empty string.
            Assert.Equal(502u, Settings.Default.ModbusPortNo);
            Assert.Equal("", Settings.Default.StartupForm);
        }
    }
}
