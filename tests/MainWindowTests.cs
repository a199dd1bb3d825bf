using System;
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
            Settings.Default.ModbusPortNo = 1502;
            StartMain();

            Assert.Equal(1502u, MbMasterDriver.commParams.tcpPortNo);
            Assert.Equal("127.0.0.1", MbMasterDriver.commParams.ipAddress);
            Assert.False(MbMasterDriver.commParams.isConnected);
            Assert.Equal("Group1*", Assert.Single(main.MdiChildren).Text);
            Assert.Equal("Offline", main.tsLabelCommStatus.Text);
        }
    }
}
