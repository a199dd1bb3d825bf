/*
 * Hosts the main multiple-document window of a Modbus master tester. It keeps the shared
 * connection settings in MbMasterDriver.commParams, opens, saves and closes data group child
 * windows, and mirrors the connection state in the menus, toolbar, title and status strip.
 * Connecting runs on a worker thread and automatic reconnection on a thread-pool timer, and both
 * hand UI changes back to the window thread with BeginInvoke. While connected, a one-second window
 * timer adds up the request and error counters of every child into the status labels. Data group
 * files are a fixed sequence of binary-serialized values, written by SaveDataGroupForm and read
 * back in the same order by OpenDataGroupFile.
 */
#region Using directives

using System;
using System.IO;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using HoldingRegistersControlLibrary;
using CoilsControlLibrary;
using IPAddressControlLib;
using JWC;
#endregion


namespace DrataNix
{
    /// <summary>
    /// Class definition for the MDI main form on GALTETRA
    /// </summary>
    public class FormMDIParent : System.Windows.Forms.Form
    {
        /// <summary>
        /// Registry path for the recent-files menu. The load handler appends an MRU subkey to it
        /// when it builds the menu, and the closing handler writes the list back through that menu
        /// object.
        /// </summary>
        static string mruRegKey = @"SOFTWARE\BeldatoSolutions\MPT";

        #region Class Declarations
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStripMdiForm;
        private System.Windows.Forms.ToolStrip mdiToolbar;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        /// <summary>
        /// Shared by the connection-state balloons and the hover tip on the status label. Those
        /// handlers switch IsBalloon back and forth, so its look depends on which of them ran last.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// Cleared only by the reset-and-exit command, so the closing handler does not write the
        /// current values over the freshly reset defaults.
        /// </summary>
        private bool bSaveSettingsB4Exit = true; // whether to save settings b4 exiting
        /// <summary>
        /// Written as the first value of every saved data group file, and the open path reads that
        /// slot back before the form fields.
        /// </summary>
        private const string VERSION = "0.1";   // File revision
        /// <summary>
        /// Windows Forms timer, so its Tick runs on the window thread and may touch labels and
        /// child forms directly. It is started when a connection comes up and stopped when it goes
        /// down.
        /// </summary>
        private System.Windows.Forms.Timer ctrsUpdateTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Numbers untitled groups and only ever grows, so closing Group2 and creating another
        /// gives Group3 rather than reusing 2. Files opened from disk take their file name instead
        /// and do not advance it.
        /// </summary>
        private int runningChildNo = 1; // To increment no. for each newly created MDF form object

        /// <summary>
        /// Counter labels rewritten each second by TimerCtrsUpdateProcessor and set to zero by the
        /// reset-all handler. The trailing spaces in their designer text only hold room until the
        /// first tick.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsLabelPolls;
        private System.Windows.Forms.ToolStripStatusLabel tsLabelResponses;
        private System.Windows.Forms.ToolStripStatusLabel tsLabelExcpResponses;
        private System.Windows.Forms.ToolStripStatusLabel tsLabelTimeouts;
        private System.Windows.Forms.ToolStripStatusLabel tsLabelCrcErrors;

        private System.Windows.Forms.ToolStripMenuItem statusBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem globalOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setupToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem WriteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CoilsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem holdingRegistersToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tsLabelOtherErrors;
        private System.Windows.Forms.ToolStripMenuItem resetAllCtrsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cascadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem horizontallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minimiseAllWindowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeAllWindowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem saveActiveFormAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsBtnNew;
        private System.Windows.Forms.ToolStripButton tsBtnOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsBtnSave;
        private System.Windows.Forms.ToolStripButton tsBtnSaveAs;
        private System.Windows.Forms.ToolStripButton tsBtnSetup;
        private System.Windows.Forms.ToolStripButton tsBtnConnect;
        private System.Windows.Forms.ToolStripButton tsBtnDisconnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem toolBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsBtnGlobalOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tsBtnWriteCoils;
        private System.Windows.Forms.ToolStripButton tsBtnWriteRegisters;
        private System.Windows.Forms.ToolStripButton tsBtnResetCounters;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem hexadecimalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shortIntToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ushortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem integerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unsignedIntegerToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnDataDisplayFormat;
        private System.Windows.Forms.ToolStripMenuItem floatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem doubleToolStripMenuItem;
        /// <summary>
        /// Public, unlike the other labels. Here it is switched between Online and Offline, with a
        /// matching image, by the two SetUI methods, and hovering over it shows the detail tip.
        /// </summary>
        public System.Windows.Forms.ToolStripStatusLabel tsLabelCommStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsLabelGeneralMsgs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tsBtnStartPollAll;
        private System.Windows.Forms.ToolStripButton tsBtnStopPollAll;
        private System.Windows.Forms.ToolStripMenuItem recentFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startDeviceSimulatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modbusTCPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetSettingsAndExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewEventLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopDeviceSimulatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modbusTCPToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem onlineHelpToolStripMenuItem;

        /// <summary>
        /// Running totals over all data group children. Each tick zeroes them and adds every
        /// child's value again, so they reflect only the children open at that moment, and a
        /// child's counts drop out of the next total once it is closed.
        /// </summary>
        private uint totNumRequestsCtr;
        private uint totNumValidRespsCtr;
        private uint totNumExcpnRespsCtr;
        private uint totNumTimeoutsCtr;
        private uint totNumCRCErrorsCtr;
        private uint totNumOtherErrorsCtr;
        /// <summary>
        /// Backing delegate for IsConnectedChange. It is invoked with the driver's isConnected flag
        /// at the end of both SetUI methods.
        /// </summary>
        private IsConnectedEventHandler connStateChangedHandler; //sets gui's connect button based on connect/disconnect response
        /// <summary>
        /// Thread-pool timer for automatic reconnection. It is created dormant in the constructor
        /// and armed only through Change in StartAutoReconnectTimer or UpdateAutoReconnectTimer.
        /// </summary>
        private System.Threading.Timer reconnectionTimer; //auto reconnection timer.
        /// <summary>
        /// Tracks whether the reconnection timer has been armed, since a System.Threading.Timer
        /// cannot be asked. Start sets it and Stop clears it. The connect and options handlers read
        /// it to decide whether to stop or re-time the timer.
        /// </summary>
        private bool reconnectionTimerEnabled;
        #endregion
        /// <summary>
        /// Recent-files submenu under File. It is created in the load handler, so it is null until
        /// Load runs. Entries are added only after a fresh open or after a save to a new path.
        /// </summary>
        public JWC.MruStripMenu mruMenu;

        // For the Event Log UI
        FileStream fs;
        /// <summary>
        /// Writes to fs. It is added to applnLog's listeners when event logging is on, and it is
        /// removed before fs is closed or replaced, in both the load handler and the options
        /// handler.
        /// </summary>
        private TextWriterTraceListenerWithTime listener;   // for event logging
        /// <summary>
        /// Until the options dialog assigns a new SourceSwitch, SourceLevels.All lets every event
        /// type through to the listeners.
        /// </summary>
        public TraceSource applnLog = // for event logging
            new TraceSource("MPT", SourceLevels.All); //displays all traced events for now.

        /// <summary>
        /// Raised when the connection state changes
        /// </summary>
        public event IsConnectedEventHandler IsConnectedChange
        {
            // Synchronized locks on this instance for each accessor call, so an add and a remove
            // on different threads cannot overwrite each other's result.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { connStateChangedHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { connStateChangedHandler -= value; }
        }

        #region Constructor
        /// <summary>
        /// Constructor for the class
        /// </summary>
        public FormMDIParent()
        {
            // Must run first, because the lines below use controls that InitializeComponent
            // creates.
            InitializeComponent();

            // Disable the write button in the New window as no gateway is selected in a new
            // data Group window, so there is nowhere to send messages.
            WriteToolStripMenuItem.Enabled = false;
            tsBtnWriteRegisters.Enabled = false;
            tsBtnWriteCoils.Enabled = false;

            // Initialise class variables
            totNumRequestsCtr = 0;
            totNumValidRespsCtr = 0;
            totNumExcpnRespsCtr = 0;
            totNumTimeoutsCtr = 0;
            totNumCRCErrorsCtr = 0;
            totNumOtherErrorsCtr = 0;

            //Initialise timer events
            ctrsUpdateTimer.Tick += new System.EventHandler(this.TimerCtrsUpdateProcessor);
            // A due time and period of Infinite create the timer without scheduling it.
            // ReconnectionTimerFiredHandler runs on a thread-pool thread only after Change gives
            // the timer a real interval.
            reconnectionTimer = new System.Threading.Timer(ReconnectionTimerFiredHandler, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Releases the designer components and the reconnection timer only when disposing is true,
        /// that is on an explicit Dispose rather than from a finalizer, and then lets the base Form
        /// release its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Its callbacks reach this window, so the reconnection timer ends with it.
                reconnectionTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout that creates the menus, toolbar and status strip and wires their
        /// events. Several entries share one handler, such as the New menu item and tsBtnNew, or
        /// the four write entries that WriteToolStripMenuItem_Click tells apart by sender. Each
        /// data format item carries a Tag that must equal a DataFormat member name for the format
        /// handlers to match and parse it. MdiWindowListItem makes Windows Forms add a line for
        /// each open child to the Window menu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMDIParent));
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveActiveFormAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.recentFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetSettingsAndExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CoilsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.holdingRegistersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.globalOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetAllCtrsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startDeviceSimulatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modbusTCPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopDeviceSimulatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modbusTCPToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewEventLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.minimiseAllWindowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllWindowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStripMdiForm = new System.Windows.Forms.StatusStrip();
            this.tsLabelCommStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLabelPolls = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLabelResponses = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLabelExcpResponses = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLabelTimeouts = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLabelCrcErrors = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLabelOtherErrors = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLabelGeneralMsgs = new System.Windows.Forms.ToolStripStatusLabel();
            this.mdiToolbar = new System.Windows.Forms.ToolStrip();
            this.tsBtnNew = new System.Windows.Forms.ToolStripButton();
            this.tsBtnOpen = new System.Windows.Forms.ToolStripButton();
            this.tsBtnSave = new System.Windows.Forms.ToolStripButton();
            this.tsBtnSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnSetup = new System.Windows.Forms.ToolStripButton();
            this.tsBtnConnect = new System.Windows.Forms.ToolStripButton();
            this.tsBtnDisconnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnGlobalOptions = new System.Windows.Forms.ToolStripButton();
            this.tsBtnResetCounters = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnWriteCoils = new System.Windows.Forms.ToolStripButton();
            this.tsBtnWriteRegisters = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnDataDisplayFormat = new System.Windows.Forms.ToolStripDropDownButton();
            this.hexadecimalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shortIntToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ushortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.integerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unsignedIntegerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.floatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doubleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnStartPollAll = new System.Windows.Forms.ToolStripButton();
            this.tsBtnStopPollAll = new System.Windows.Forms.ToolStripButton();
            this.onlineHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuStrip.SuspendLayout();
            this.statusStripMdiForm.SuspendLayout();
            this.mdiToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.communicationToolStripMenuItem,
            this.WriteToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.MdiWindowListItem = this.windowToolStripMenuItem;
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(951, 24);
            this.mainMenuStrip.TabIndex = 0;
            this.mainMenuStrip.Text = "mainMenuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator4,
            this.saveToolStripMenuItem,
            this.saveActiveFormAsToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.toolStripSeparator3,
            this.recentFileToolStripMenuItem,
            this.toolStripSeparator10,
            this.exitToolStripMenuItem,
            this.resetSettingsAndExitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.newToolStripMenuItem.Size = new System.Drawing.Size(221, 38);
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenu_BtnItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = global::DrataNix.Properties.Resources.OpenFolder_32;
            this.openToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.openToolStripMenuItem.Size = new System.Drawing.Size(221, 38);
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenu_BtnItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(218, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = global::DrataNix.Properties.Resources.FileSave_32;
            this.saveToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(221, 38);
            this.saveToolStripMenuItem.Text = "&Save Active Form";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenu_BtnItem_Click);
            // 
            // saveActiveFormAsToolStripMenuItem
            // 
            this.saveActiveFormAsToolStripMenuItem.Image = global::DrataNix.Properties.Resources.FileSaveAs_32;
            this.saveActiveFormAsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.saveActiveFormAsToolStripMenuItem.Name = "saveActiveFormAsToolStripMenuItem";
            this.saveActiveFormAsToolStripMenuItem.Size = new System.Drawing.Size(221, 38);
            this.saveActiveFormAsToolStripMenuItem.Text = "Save Active Form &As";
            this.saveActiveFormAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenu_BtnItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(221, 38);
            this.closeToolStripMenuItem.Text = "&Close Active Form";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(218, 6);
            // 
            // recentFileToolStripMenuItem
            // 
            this.recentFileToolStripMenuItem.Name = "recentFileToolStripMenuItem";
            this.recentFileToolStripMenuItem.Size = new System.Drawing.Size(221, 38);
            this.recentFileToolStripMenuItem.Text = "Recent File";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(218, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(221, 38);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // resetSettingsAndExitToolStripMenuItem
            // 
            this.resetSettingsAndExitToolStripMenuItem.Name = "resetSettingsAndExitToolStripMenuItem";
            this.resetSettingsAndExitToolStripMenuItem.Size = new System.Drawing.Size(221, 38);
            this.resetSettingsAndExitToolStripMenuItem.Text = "&Reset Settings and Exit";
            this.resetSettingsAndExitToolStripMenuItem.Click += new System.EventHandler(this.resetSettingsAndExitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBarToolStripMenuItem,
            this.toolBarToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "&View";
            this.viewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.viewToolStripMenuItem_DropDownOpening);
            // 
            // statusBarToolStripMenuItem
            // 
            this.statusBarToolStripMenuItem.Checked = true;
            this.statusBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            this.statusBarToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.statusBarToolStripMenuItem.Text = "&Status Bar";
            this.statusBarToolStripMenuItem.Click += new System.EventHandler(this.statusBarToolStripMenuItem_Click);
            // 
            // toolBarToolStripMenuItem
            // 
            this.toolBarToolStripMenuItem.Checked = true;
            this.toolBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBarToolStripMenuItem.Name = "toolBarToolStripMenuItem";
            this.toolBarToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.toolBarToolStripMenuItem.Text = "Tool Bar";
            this.toolBarToolStripMenuItem.Click += new System.EventHandler(this.toolBarToolStripMenuItem_Click);
            // 
            // communicationToolStripMenuItem
            // 
            this.communicationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setupToolStripMenuItem,
            this.toolStripSeparator1,
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem});
            this.communicationToolStripMenuItem.Name = "communicationToolStripMenuItem";
            this.communicationToolStripMenuItem.Size = new System.Drawing.Size(106, 20);
            this.communicationToolStripMenuItem.Text = "&Communication";
            // 
            // setupToolStripMenuItem
            // 
            this.setupToolStripMenuItem.Image = global::DrataNix.Properties.Resources.Setup_32;
            this.setupToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            this.setupToolStripMenuItem.Size = new System.Drawing.Size(223, 38);
            this.setupToolStripMenuItem.Text = "&Setup";
            this.setupToolStripMenuItem.Click += new System.EventHandler(this.setupToolStripMenu_BtnItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(220, 6);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Image = global::DrataNix.Properties.Resources.Connect_32;
            this.connectToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.C;
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(223, 38);
            this.connectToolStripMenuItem.Text = "&Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenu_BtnItem_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Image = global::DrataNix.Properties.Resources.Disconnect_32;
            this.disconnectToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D;
            this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(223, 38);
            this.disconnectToolStripMenuItem.Text = "&Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenu_BtnItem_Click);
            // 
            // WriteToolStripMenuItem
            // 
            this.WriteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CoilsToolStripMenuItem,
            this.holdingRegistersToolStripMenuItem});
            this.WriteToolStripMenuItem.Name = "WriteToolStripMenuItem";
            this.WriteToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.WriteToolStripMenuItem.Text = "W&rite";
            // 
            // CoilsToolStripMenuItem
            // 
            this.CoilsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CoilsToolStripMenuItem.Image")));
            this.CoilsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.CoilsToolStripMenuItem.Name = "CoilsToolStripMenuItem";
            this.CoilsToolStripMenuItem.Size = new System.Drawing.Size(183, 38);
            this.CoilsToolStripMenuItem.Text = "&Coils";
            this.CoilsToolStripMenuItem.Click += new System.EventHandler(this.WriteToolStripMenuItem_Click);
            // 
            // holdingRegistersToolStripMenuItem
            // 
            this.holdingRegistersToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("holdingRegistersToolStripMenuItem.Image")));
            this.holdingRegistersToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.holdingRegistersToolStripMenuItem.Name = "holdingRegistersToolStripMenuItem";
            this.holdingRegistersToolStripMenuItem.Size = new System.Drawing.Size(183, 38);
            this.holdingRegistersToolStripMenuItem.Text = "Holding &Registers";
            this.holdingRegistersToolStripMenuItem.Click += new System.EventHandler(this.WriteToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.globalOptionsToolStripMenuItem,
            this.resetAllCtrsToolStripMenuItem,
            this.startDeviceSimulatorToolStripMenuItem,
            this.stopDeviceSimulatorToolStripMenuItem,
            this.viewEventLogToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // globalOptionsToolStripMenuItem
            // 
            this.globalOptionsToolStripMenuItem.Image = global::DrataNix.Properties.Resources.Options_32;
            this.globalOptionsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.globalOptionsToolStripMenuItem.Name = "globalOptionsToolStripMenuItem";
            this.globalOptionsToolStripMenuItem.Size = new System.Drawing.Size(206, 38);
            this.globalOptionsToolStripMenuItem.Text = "Set &Options";
            this.globalOptionsToolStripMenuItem.Click += new System.EventHandler(this.globalOptionsToolStripMenu_BtnItem_Click);
            // 
            // resetAllCtrsToolStripMenuItem
            // 
            this.resetAllCtrsToolStripMenuItem.Image = global::DrataNix.Properties.Resources.Undo_32;
            this.resetAllCtrsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.resetAllCtrsToolStripMenuItem.Name = "resetAllCtrsToolStripMenuItem";
            this.resetAllCtrsToolStripMenuItem.Size = new System.Drawing.Size(206, 38);
            this.resetAllCtrsToolStripMenuItem.Text = "&Reset All Counters";
            this.resetAllCtrsToolStripMenuItem.Click += new System.EventHandler(this.resetAllCtrsToolStripMenu_BtnItem_Click);
            // 
            // startDeviceSimulatorToolStripMenuItem
            // 
            this.startDeviceSimulatorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modbusTCPToolStripMenuItem});
            this.startDeviceSimulatorToolStripMenuItem.Name = "startDeviceSimulatorToolStripMenuItem";
            this.startDeviceSimulatorToolStripMenuItem.Size = new System.Drawing.Size(206, 38);
            this.startDeviceSimulatorToolStripMenuItem.Text = "&Start Device Simulator";
            // 
            // modbusTCPToolStripMenuItem
            // 
            this.modbusTCPToolStripMenuItem.Name = "modbusTCPToolStripMenuItem";
            this.modbusTCPToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.modbusTCPToolStripMenuItem.Text = "Modbus &TCP";
            this.modbusTCPToolStripMenuItem.Click += new System.EventHandler(this.StartMbTcpDevSimToolStripMenuItem_Click);
            // 
            // stopDeviceSimulatorToolStripMenuItem
            // 
            this.stopDeviceSimulatorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modbusTCPToolStripMenuItem1});
            this.stopDeviceSimulatorToolStripMenuItem.Name = "stopDeviceSimulatorToolStripMenuItem";
            this.stopDeviceSimulatorToolStripMenuItem.Size = new System.Drawing.Size(206, 38);
            this.stopDeviceSimulatorToolStripMenuItem.Text = "Sto&p Device Simulator";
            // 
            // modbusTCPToolStripMenuItem1
            // 
            this.modbusTCPToolStripMenuItem1.Name = "modbusTCPToolStripMenuItem1";
            this.modbusTCPToolStripMenuItem1.Size = new System.Drawing.Size(143, 22);
            this.modbusTCPToolStripMenuItem1.Text = "Modbus &TCP";
            this.modbusTCPToolStripMenuItem1.Click += new System.EventHandler(this.StopMbTcpDevSimToolStripMenuItem_Click);
            // 
            // viewEventLogToolStripMenuItem
            // 
            this.viewEventLogToolStripMenuItem.Name = "viewEventLogToolStripMenuItem";
            this.viewEventLogToolStripMenuItem.Size = new System.Drawing.Size(206, 38);
            this.viewEventLogToolStripMenuItem.Text = "&View Event Log";
            this.viewEventLogToolStripMenuItem.Click += new System.EventHandler(this.viewEventLogToolStripMenuItem_Click);
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cascadeToolStripMenuItem,
            this.tileToolStripMenuItem,
            this.toolStripSeparator2,
            this.minimiseAllWindowsToolStripMenuItem,
            this.closeAllWindowsToolStripMenuItem});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.windowToolStripMenuItem.Text = "&Window";
            this.windowToolStripMenuItem.DropDownOpening += new System.EventHandler(this.windowToolStripMenuItem_DropDownOpening);
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            this.cascadeToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.cascadeToolStripMenuItem.Text = "&Cascade";
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.cascadeToolStripMenuItem_Click);
            // 
            // tileToolStripMenuItem
            // 
            this.tileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.horizontallyToolStripMenuItem,
            this.verticallyToolStripMenuItem});
            this.tileToolStripMenuItem.Name = "tileToolStripMenuItem";
            this.tileToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.tileToolStripMenuItem.Text = "&Tile";
            // 
            // horizontallyToolStripMenuItem
            // 
            this.horizontallyToolStripMenuItem.Name = "horizontallyToolStripMenuItem";
            this.horizontallyToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.horizontallyToolStripMenuItem.Text = "&Horizontally";
            this.horizontallyToolStripMenuItem.Click += new System.EventHandler(this.horizontallyToolStripMenuItem_Click);
            // 
            // verticallyToolStripMenuItem
            // 
            this.verticallyToolStripMenuItem.Name = "verticallyToolStripMenuItem";
            this.verticallyToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.verticallyToolStripMenuItem.Text = "&Vertically";
            this.verticallyToolStripMenuItem.Click += new System.EventHandler(this.verticallyToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(189, 6);
            // 
            // minimiseAllWindowsToolStripMenuItem
            // 
            this.minimiseAllWindowsToolStripMenuItem.Name = "minimiseAllWindowsToolStripMenuItem";
            this.minimiseAllWindowsToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.minimiseAllWindowsToolStripMenuItem.Text = "&Minimise All Windows";
            this.minimiseAllWindowsToolStripMenuItem.Click += new System.EventHandler(this.minimiseAllWindowsToolStripMenuItem_Click);
            // 
            // closeAllWindowsToolStripMenuItem
            // 
            this.closeAllWindowsToolStripMenuItem.Name = "closeAllWindowsToolStripMenuItem";
            this.closeAllWindowsToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.closeAllWindowsToolStripMenuItem.Text = "&Close All Windows";
            this.closeAllWindowsToolStripMenuItem.Click += new System.EventHandler(this.closeAllWindowsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.onlineHelpToolStripMenuItem,
            this.contentsToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.contentsToolStripMenuItem.Text = "&Contents";
            this.contentsToolStripMenuItem.Visible = false;
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // statusStripMdiForm
            // 
            this.statusStripMdiForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLabelCommStatus,
            this.tsLabelPolls,
            this.tsLabelResponses,
            this.tsLabelExcpResponses,
            this.tsLabelTimeouts,
            this.tsLabelCrcErrors,
            this.tsLabelOtherErrors,
            this.tsLabelGeneralMsgs});
            this.statusStripMdiForm.Location = new System.Drawing.Point(0, 418);
            this.statusStripMdiForm.Name = "statusStripMdiForm";
            this.statusStripMdiForm.Size = new System.Drawing.Size(951, 24);
            this.statusStripMdiForm.TabIndex = 2;
            this.statusStripMdiForm.Text = "statusStripMdiForm";
            // 
            // tsLabelCommStatus
            // 
            this.tsLabelCommStatus.AutoSize = false;
            this.tsLabelCommStatus.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tsLabelCommStatus.ForeColor = System.Drawing.Color.DimGray;
            this.tsLabelCommStatus.Image = global::DrataNix.Properties.Resources.White_Off_16;
            this.tsLabelCommStatus.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsLabelCommStatus.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tsLabelCommStatus.Name = "tsLabelCommStatus";
            this.tsLabelCommStatus.Size = new System.Drawing.Size(70, 18);
            this.tsLabelCommStatus.Text = "Offline";
            this.tsLabelCommStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsLabelCommStatus.MouseHover += new System.EventHandler(this.tsLabelCommStatus_MouseHover);
            this.tsLabelCommStatus.MouseLeave += new System.EventHandler(this.tsLabelCommStatus_MouseLeave);
            // 
            // tsLabelPolls
            // 
            this.tsLabelPolls.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsLabelPolls.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsLabelPolls.Name = "tsLabelPolls";
            this.tsLabelPolls.Size = new System.Drawing.Size(66, 19);
            this.tsLabelPolls.Text = "Polls:         ";
            // 
            // tsLabelResponses
            // 
            this.tsLabelResponses.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsLabelResponses.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsLabelResponses.Name = "tsLabelResponses";
            this.tsLabelResponses.Size = new System.Drawing.Size(96, 19);
            this.tsLabelResponses.Text = "Responses:         ";
            // 
            // tsLabelExcpResponses
            // 
            this.tsLabelExcpResponses.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsLabelExcpResponses.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsLabelExcpResponses.Name = "tsLabelExcpResponses";
            this.tsLabelExcpResponses.Size = new System.Drawing.Size(150, 19);
            this.tsLabelExcpResponses.Text = "Exception Responses:         ";
            // 
            // tsLabelTimeouts
            // 
            this.tsLabelTimeouts.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsLabelTimeouts.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsLabelTimeouts.Name = "tsLabelTimeouts";
            this.tsLabelTimeouts.Size = new System.Drawing.Size(91, 19);
            this.tsLabelTimeouts.Text = "Timeouts:         ";
            // 
            // tsLabelCrcErrors
            // 
            this.tsLabelCrcErrors.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsLabelCrcErrors.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsLabelCrcErrors.Name = "tsLabelCrcErrors";
            this.tsLabelCrcErrors.Size = new System.Drawing.Size(97, 19);
            this.tsLabelCrcErrors.Text = "CRC Errors:         ";
            // 
            // tsLabelOtherErrors
            // 
            this.tsLabelOtherErrors.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsLabelOtherErrors.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsLabelOtherErrors.Name = "tsLabelOtherErrors";
            this.tsLabelOtherErrors.Size = new System.Drawing.Size(104, 19);
            this.tsLabelOtherErrors.Text = "Other Errors:         ";
            // 
            // tsLabelGeneralMsgs
            // 
            this.tsLabelGeneralMsgs.Name = "tsLabelGeneralMsgs";
            this.tsLabelGeneralMsgs.Size = new System.Drawing.Size(0, 19);
            // 
            // mdiToolbar
            // 
            this.mdiToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mdiToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnNew,
            this.tsBtnOpen,
            this.tsBtnSave,
            this.tsBtnSaveAs,
            this.toolStripSeparator5,
            this.tsBtnSetup,
            this.tsBtnConnect,
            this.tsBtnDisconnect,
            this.toolStripSeparator6,
            this.tsBtnGlobalOptions,
            this.tsBtnResetCounters,
            this.toolStripSeparator7,
            this.tsBtnWriteCoils,
            this.tsBtnWriteRegisters,
            this.toolStripSeparator8,
            this.tsBtnDataDisplayFormat,
            this.toolStripSeparator9,
            this.tsBtnStartPollAll,
            this.tsBtnStopPollAll});
            this.mdiToolbar.Location = new System.Drawing.Point(0, 24);
            this.mdiToolbar.Name = "mdiToolbar";
            this.mdiToolbar.Size = new System.Drawing.Size(951, 25);
            this.mdiToolbar.TabIndex = 4;
            this.mdiToolbar.Text = "toolStrip1";
            // 
            // tsBtnNew
            // 
            this.tsBtnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnNew.Image = global::DrataNix.Properties.Resources.NewDocument_16;
            this.tsBtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnNew.Name = "tsBtnNew";
            this.tsBtnNew.Size = new System.Drawing.Size(23, 22);
            this.tsBtnNew.Text = "New";
            this.tsBtnNew.ToolTipText = "New Data Group";
            this.tsBtnNew.Click += new System.EventHandler(this.newToolStripMenu_BtnItem_Click);
            // 
            // tsBtnOpen
            // 
            this.tsBtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnOpen.Image = global::DrataNix.Properties.Resources.OpenFolder_16;
            this.tsBtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnOpen.Name = "tsBtnOpen";
            this.tsBtnOpen.Size = new System.Drawing.Size(23, 22);
            this.tsBtnOpen.Text = "Open";
            this.tsBtnOpen.ToolTipText = "Open Data Group";
            this.tsBtnOpen.Click += new System.EventHandler(this.openToolStripMenu_BtnItem_Click);
            // 
            // tsBtnSave
            // 
            this.tsBtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnSave.Enabled = false;
            this.tsBtnSave.Image = global::DrataNix.Properties.Resources.FileSave_32;
            this.tsBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnSave.Name = "tsBtnSave";
            this.tsBtnSave.Size = new System.Drawing.Size(23, 22);
            this.tsBtnSave.Text = "Save";
            this.tsBtnSave.ToolTipText = "Save Data Group";
            this.tsBtnSave.Click += new System.EventHandler(this.saveToolStripMenu_BtnItem_Click);
            // 
            // tsBtnSaveAs
            // 
            this.tsBtnSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnSaveAs.Enabled = false;
            this.tsBtnSaveAs.Image = global::DrataNix.Properties.Resources.FileSaveAs_32;
            this.tsBtnSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnSaveAs.Name = "tsBtnSaveAs";
            this.tsBtnSaveAs.Size = new System.Drawing.Size(23, 22);
            this.tsBtnSaveAs.Text = "Save As";
            this.tsBtnSaveAs.ToolTipText = "Save Data Group As";
            this.tsBtnSaveAs.Click += new System.EventHandler(this.saveAsToolStripMenu_BtnItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtnSetup
            // 
            this.tsBtnSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnSetup.Image = global::DrataNix.Properties.Resources.Setup_16;
            this.tsBtnSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnSetup.Name = "tsBtnSetup";
            this.tsBtnSetup.Size = new System.Drawing.Size(23, 22);
            this.tsBtnSetup.Text = "Setup";
            this.tsBtnSetup.Click += new System.EventHandler(this.setupToolStripMenu_BtnItem_Click);
            // 
            // tsBtnConnect
            // 
            this.tsBtnConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnConnect.Image = global::DrataNix.Properties.Resources.Connect_16;
            this.tsBtnConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnConnect.Name = "tsBtnConnect";
            this.tsBtnConnect.Size = new System.Drawing.Size(23, 22);
            this.tsBtnConnect.Text = "Connect";
            this.tsBtnConnect.ToolTipText = "Connect";
            this.tsBtnConnect.Click += new System.EventHandler(this.connectToolStripMenu_BtnItem_Click);
            // 
            // tsBtnDisconnect
            // 
            this.tsBtnDisconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnDisconnect.Enabled = false;
            this.tsBtnDisconnect.Image = global::DrataNix.Properties.Resources.Disconnect_16;
            this.tsBtnDisconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnDisconnect.Name = "tsBtnDisconnect";
            this.tsBtnDisconnect.Size = new System.Drawing.Size(23, 22);
            this.tsBtnDisconnect.Text = "Disconnect";
            this.tsBtnDisconnect.Click += new System.EventHandler(this.disconnectToolStripMenu_BtnItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtnGlobalOptions
            // 
            this.tsBtnGlobalOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnGlobalOptions.Image = global::DrataNix.Properties.Resources.Options_16;
            this.tsBtnGlobalOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnGlobalOptions.Name = "tsBtnGlobalOptions";
            this.tsBtnGlobalOptions.Size = new System.Drawing.Size(23, 22);
            this.tsBtnGlobalOptions.Text = "Options";
            this.tsBtnGlobalOptions.ToolTipText = "Set Options";
            this.tsBtnGlobalOptions.Click += new System.EventHandler(this.globalOptionsToolStripMenu_BtnItem_Click);
            // 
            // tsBtnResetCounters
            // 
            this.tsBtnResetCounters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnResetCounters.Image = global::DrataNix.Properties.Resources.Undo_16;
            this.tsBtnResetCounters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnResetCounters.Name = "tsBtnResetCounters";
            this.tsBtnResetCounters.Size = new System.Drawing.Size(23, 22);
            this.tsBtnResetCounters.Text = "Reset Ctrs";
            this.tsBtnResetCounters.ToolTipText = "Reset All Counters";
            this.tsBtnResetCounters.Click += new System.EventHandler(this.resetAllCtrsToolStripMenu_BtnItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtnWriteCoils
            // 
            this.tsBtnWriteCoils.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnWriteCoils.Image = global::DrataNix.Properties.Resources.Document_Write_icon_16_Binary;
            this.tsBtnWriteCoils.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnWriteCoils.Name = "tsBtnWriteCoils";
            this.tsBtnWriteCoils.Size = new System.Drawing.Size(23, 22);
            this.tsBtnWriteCoils.Text = "Write Coils";
            this.tsBtnWriteCoils.Click += new System.EventHandler(this.WriteToolStripMenuItem_Click);
            // 
            // tsBtnWriteRegisters
            // 
            this.tsBtnWriteRegisters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnWriteRegisters.Image = global::DrataNix.Properties.Resources.Document_Write_icon_16_Analog;
            this.tsBtnWriteRegisters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnWriteRegisters.Name = "tsBtnWriteRegisters";
            this.tsBtnWriteRegisters.Size = new System.Drawing.Size(23, 22);
            this.tsBtnWriteRegisters.Text = "Write Registers";
            this.tsBtnWriteRegisters.Click += new System.EventHandler(this.WriteToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtnDataDisplayFormat
            // 
            this.tsBtnDataDisplayFormat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnDataDisplayFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hexadecimalToolStripMenuItem,
            this.shortIntToolStripMenuItem,
            this.ushortToolStripMenuItem,
            this.integerToolStripMenuItem,
            this.unsignedIntegerToolStripMenuItem,
            this.floatToolStripMenuItem,
            this.doubleToolStripMenuItem});
            this.tsBtnDataDisplayFormat.Enabled = false;
            this.tsBtnDataDisplayFormat.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnDataDisplayFormat.Image")));
            this.tsBtnDataDisplayFormat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnDataDisplayFormat.Name = "tsBtnDataDisplayFormat";
            this.tsBtnDataDisplayFormat.Size = new System.Drawing.Size(29, 22);
            this.tsBtnDataDisplayFormat.Tag = "";
            this.tsBtnDataDisplayFormat.Text = "Data Format";
            this.tsBtnDataDisplayFormat.ToolTipText = "Format used to display Modbus data on this MDG form.";
            this.tsBtnDataDisplayFormat.DropDownOpening += new System.EventHandler(this.tsBtnDataDisplayFormat_DropDownOpening);
            // 
            // hexadecimalToolStripMenuItem
            // 
            this.hexadecimalToolStripMenuItem.Name = "hexadecimalToolStripMenuItem";
            this.hexadecimalToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.hexadecimalToolStripMenuItem.Tag = "Hex";
            this.hexadecimalToolStripMenuItem.Text = "Hexadecimal";
            this.hexadecimalToolStripMenuItem.Click += new System.EventHandler(this.dataFormatToolStripMenuItem_Click);
            // 
            // shortIntToolStripMenuItem
            // 
            this.shortIntToolStripMenuItem.Name = "shortIntToolStripMenuItem";
            this.shortIntToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.shortIntToolStripMenuItem.Tag = "Short";
            this.shortIntToolStripMenuItem.Text = "Short Integer";
            this.shortIntToolStripMenuItem.Click += new System.EventHandler(this.dataFormatToolStripMenuItem_Click);
            // 
            // ushortToolStripMenuItem
            // 
            this.ushortToolStripMenuItem.Name = "ushortToolStripMenuItem";
            this.ushortToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.ushortToolStripMenuItem.Tag = "UShort";
            this.ushortToolStripMenuItem.Text = "Unsigned Short Integer";
            this.ushortToolStripMenuItem.Click += new System.EventHandler(this.dataFormatToolStripMenuItem_Click);
            // 
            // integerToolStripMenuItem
            // 
            this.integerToolStripMenuItem.Name = "integerToolStripMenuItem";
            this.integerToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.integerToolStripMenuItem.Tag = "Int";
            this.integerToolStripMenuItem.Text = "Integer";
            this.integerToolStripMenuItem.Click += new System.EventHandler(this.dataFormatToolStripMenuItem_Click);
            // 
            // unsignedIntegerToolStripMenuItem
            // 
            this.unsignedIntegerToolStripMenuItem.Name = "unsignedIntegerToolStripMenuItem";
            this.unsignedIntegerToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.unsignedIntegerToolStripMenuItem.Tag = "UInt";
            this.unsignedIntegerToolStripMenuItem.Text = "Unsigned Integer";
            this.unsignedIntegerToolStripMenuItem.Click += new System.EventHandler(this.dataFormatToolStripMenuItem_Click);
            // 
            // floatToolStripMenuItem
            // 
            this.floatToolStripMenuItem.Name = "floatToolStripMenuItem";
            this.floatToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.floatToolStripMenuItem.Tag = "Float";
            this.floatToolStripMenuItem.Text = "Float";
            this.floatToolStripMenuItem.Click += new System.EventHandler(this.dataFormatToolStripMenuItem_Click);
            // 
            // doubleToolStripMenuItem
            // 
            this.doubleToolStripMenuItem.Name = "doubleToolStripMenuItem";
            this.doubleToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.doubleToolStripMenuItem.Tag = "Double";
            this.doubleToolStripMenuItem.Text = "Double";
            this.doubleToolStripMenuItem.Click += new System.EventHandler(this.dataFormatToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtnStartPollAll
            // 
            this.tsBtnStartPollAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnStartPollAll.Image = global::DrataNix.Properties.Resources.Go_16;
            this.tsBtnStartPollAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnStartPollAll.Name = "tsBtnStartPollAll";
            this.tsBtnStartPollAll.Size = new System.Drawing.Size(23, 22);
            this.tsBtnStartPollAll.Text = "Start Poll All";
            this.tsBtnStartPollAll.ToolTipText = "Start Poll All Data Groups";
            this.tsBtnStartPollAll.Click += new System.EventHandler(this.tsBtnStartPollAll_Click);
            // 
            // tsBtnStopPollAll
            // 
            this.tsBtnStopPollAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnStopPollAll.Image = global::DrataNix.Properties.Resources.Stop_16;
            this.tsBtnStopPollAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnStopPollAll.Name = "tsBtnStopPollAll";
            this.tsBtnStopPollAll.Size = new System.Drawing.Size(23, 22);
            this.tsBtnStopPollAll.Text = "Stop Poll All";
            this.tsBtnStopPollAll.ToolTipText = "Stop Poll All Data Groups";
            this.tsBtnStopPollAll.Click += new System.EventHandler(this.tsBtnStopPollAll_Click);
            // 
            // onlineHelpToolStripMenuItem
            // 
            this.onlineHelpToolStripMenuItem.Name = "onlineHelpToolStripMenuItem";
            this.onlineHelpToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.onlineHelpToolStripMenuItem.Text = "Online Help";
            this.onlineHelpToolStripMenuItem.Click += new System.EventHandler(this.onlineHelpToolStripMenuItem_Click);
            // 
            // FormMDIParent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(951, 442);
            this.Controls.Add(this.mdiToolbar);
            this.Controls.Add(this.statusStripMdiForm);
            this.Controls.Add(this.mainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "FormMDIParent";
            this.Text = "Modbus Protocol Tester - Beldato Solutions - Offline";
            this.Load += new System.EventHandler(this.FormMDIParent_Load);
            this.Shown += new System.EventHandler(this.FormMDIParent_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMDIParent_FormClosing);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.statusStripMdiForm.ResumeLayout(false);
            this.statusStripMdiForm.PerformLayout();
            this.mdiToolbar.ResumeLayout(false);
            this.mdiToolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Count of ReconnectionTimerFiredHandler calls in progress. Each call that passes the zero
        /// check raises it with Interlocked on entry and lowers it on exit.
        /// </summary>
        private int prevInstanceActive;
        #region Timer Based Functions
        /// <summary>
        /// A seperate thread for the reconnection process
        /// </summary>
        /// <param name="state"></param>
        private void ReconnectionTimerFiredHandler(Object state)
        {
            // A thread-pool timer can start a new callback while an earlier one is still
            // connecting. A call that finds the counter nonzero returns without doing anything.
            if (!prevInstanceActive.Equals(0)) { return; } // Just for safety
            System.Threading.Interlocked.Increment(ref prevInstanceActive);
            
            // The connect is tried only when the driver reports no connection, since a user
            // connect may have succeeded between firings.
            if (MbMasterDriver.commParams.isConnected == false)
            {
                // Connect returns 0 on failure and nonzero on success, the same reading
                // MbConnectInBackground uses.
                if (MbMasterDriver.Connect() != 0)
                {
                    applnLog.TraceEvent(TraceEventType.Information, 0, "Connected to " +
                        MbMasterDriver.commParams.ipAddress + " in auto reconnection timer handler");


                    // Need this so that UI update is carried out on the main thread
                    this.BeginInvoke(new UpdateUIWithConnStateDelegate(this.SetUIinConnectedState));
                }
                else
                {
                    applnLog.TraceEvent(TraceEventType.Error, 0, "Could not connect to " +
                        MbMasterDriver.commParams.ipAddress  + " in auto reconnection timer handler");
                }
            }


            // Stops the timer once connected, or when auto-reconnection has been switched off
            // meanwhile; otherwise the timer stays armed and tries again after another interval.
            // With a 10 s interval and a device that returns after 25 s, the attempts at 10 s and
            // 20 s fail, and the attempt at 30 s connects and stops the timer.
            if (MbMasterDriver.commParams.isConnected ||
                (!MbMasterDriver.commParams.isConnected && // If not connected
                !Properties.Settings.Default.AutoReconnectionEnabled) // & auto reconn disabled
                )
            {
                StopAutoReconnectTimer();
            }

            // Every path that got past the guard must reach this decrement. Leaving the counter
            // above zero would make each later firing return at the guard.
            System.Threading.Interlocked.Decrement(ref prevInstanceActive);
        }
        #endregion

        #region MDI Form Creation and Modification
        /// <summary>
        /// Creates an untitled data group child and titles it from runningChildNo with a trailing
        /// asterisk. It hooks the child's close event so the parent can disable buttons when the
        /// last child goes, and it enables the buttons that need an active child. The load handler
        /// also calls it with null arguments at startup, and those arguments are never read.
        /// </summary>
        private void newToolStripMenu_BtnItem_Click(object sender, System.EventArgs e)
        {
            // ok, make new window
            // Need to set the owner, so all child windows get closed when this form shuts down.
            // The list of MDI children is held by the owner.
            FormMbDataGroup newChild = new FormMbDataGroup(this);
            // The first call gives "Group1*" and the next "Group2*", so two new groups never share
            // a title.
            newChild.Text = "Group" + runningChildNo.ToString() + "*";
            runningChildNo++;

            // Add event handlers
            newChild.FormClosed += new FormClosedEventHandler(MDIChild_FormClosed);

            // Enabled for every new child. MDIChild_FormClosed turns them off again once no other
            // child remains.
            tsBtnSave.Enabled = true;
            tsBtnSaveAs.Enabled = true;
            tsBtnDataDisplayFormat.Enabled = true;

            applnLog.TraceEvent(TraceEventType.Verbose, 0, // For event logging
                            "Created new MDG form with name " + newChild.Text);

            // The child is shown only after its FormClosed handler is attached, so closing it at
            // any time reaches MDIChild_FormClosed.
            newChild.Show();
        }
        /// <summary>
        /// Event handler in parent, for MDI children forms closing.
        /// </summary>
        /// <param name="sender">The child being closed.</param>
        /// <param name="e"></param>
        private void MDIChild_FormClosed(object sender, FormClosedEventArgs e)
        {
            // When no child other than the closing one is left, the buttons that need an active
            // group are disabled. Mono has already removed the closing child from MdiChildren here.
            if (Array.TrueForAll(this.MdiChildren, child => child == sender))
            {
                tsBtnSave.Enabled = false;
                tsBtnSaveAs.Enabled = false;
                tsBtnDataDisplayFormat.Enabled = false;
            }
        }

        /// <summary>
        /// Flips the status strip. The View menu's check mark is not set here; it is resynced from
        /// Visible each time that menu opens.
        /// </summary>
        private void statusBarToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (statusStripMdiForm.Visible == true)
            {
                statusStripMdiForm.Visible = false;
            }
            else
            {
                statusStripMdiForm.Visible = true;
            }
        }
        #endregion

        #region Button and Menu Handlers
        /// <summary>
        /// Copies the driver's current settings into a new setup dialog; on OK it copies them back
        /// and logs them. Baud rate, data bits, parity and stop bits travel as combo box
        /// SelectedIndex, so commParams holds positions in those lists, not the rates or bit counts
        /// themselves.
        /// </summary>
        private void setupToolStripMenu_BtnItem_Click(object sender, System.EventArgs e)
        {
            // Create and show the setup dialog box.
            FormCommunicationSetup dlg = new FormCommunicationSetup();

            // Show the current settings in the dialog box.
            dlg.ipAddressControl1.Text = MbMasterDriver.commParams.ipAddress;
            dlg.tbTcpPortNo.Text = MbMasterDriver.commParams.tcpPortNo.ToString();
            dlg.rbMbTcpMode.Checked = MbMasterDriver.commParams.mbTcpMode; // true for Mb TCP, false for Mb RTU
            dlg.rbMbRtuMode.Checked = !(MbMasterDriver.commParams.mbTcpMode);
            // Setting SelectedIndex past the end of a list throws ArgumentOutOfRangeException. For
            // example, a stored 9 fails on a list with eight items.
            dlg.cbBaudRate.SelectedIndex = MbMasterDriver.commParams.baudRate;
            dlg.cbDataBits.SelectedIndex = MbMasterDriver.commParams.dataBits;
            dlg.cbParity.SelectedIndex = MbMasterDriver.commParams.parity;
            dlg.cbStopBits.SelectedIndex = MbMasterDriver.commParams.stopBits;
            dlg.cbPortName.Text = MbMasterDriver.commParams.portName;
            dlg.tbTimeout.Text = MbMasterDriver.commParams.timeOut.ToString();
            dlg.chkbReconnectOnStartup.Checked = Properties.Settings.Default.ReconnectOnStartup;
            dlg.chkbReconnectOnDisconnection.Checked = Properties.Settings.Default.AutoReconnectionEnabled;
            dlg.autoReconnectInterval.Value = Properties.Settings.Default.AutoReconnectInterval;

            // Disable controls if connected
            if (MbMasterDriver.commParams.isConnected==true)
{
 // While connected, every top-level control of the dialog is disabled and then the button panel is
 // enabled again with OK left off. OK cannot be pressed, so the block that applies the changes
 // does not run.
 foreach(Control ctrl in dlg.Controls)
   {ctrl.Enabled = false;}

 dlg.panelOkCancelBtns.Enabled = true;
 dlg.buttonOk.Enabled = false;
}


            // Only the OK result applies the values. Any other result leaves the driver parameters
            // and the settings untouched.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // if OK, update the settings.
                MbMasterDriver.commParams.ipAddress = dlg.ipAddressControl1.Text;
                // UInt32.Parse throws FormatException on empty or non-numeric text, and
                // OverflowException on negative values or values above 4294967295. This method has
                // no catch around it.
                MbMasterDriver.commParams.tcpPortNo = UInt32.Parse(dlg.tbTcpPortNo.Text);
                MbMasterDriver.commParams.mbTcpMode = dlg.rbMbTcpMode.Checked;
                MbMasterDriver.commParams.baudRate = dlg.cbBaudRate.SelectedIndex;
                MbMasterDriver.commParams.dataBits = dlg.cbDataBits.SelectedIndex;
                MbMasterDriver.commParams.parity = dlg.cbParity.SelectedIndex;
                MbMasterDriver.commParams.stopBits = dlg.cbStopBits.SelectedIndex;
                MbMasterDriver.commParams.portName = dlg.cbPortName.Text;
                MbMasterDriver.commParams.timeOut = UInt32.Parse(dlg.tbTimeout.Text);
                Properties.Settings.Default.ReconnectOnStartup = dlg.chkbReconnectOnStartup.Checked;
                Properties.Settings.Default.AutoReconnectionEnabled = dlg.chkbReconnectOnDisconnection.Checked;
                // Convert.ToInt16 rounds a fractional decimal to the nearest even whole number and
                // throws OverflowException above 32767. StartAutoReconnectTimer later multiplies
                // the value by 1000 to get milliseconds.
                Properties.Settings.Default.AutoReconnectInterval = Convert.ToInt16(dlg.autoReconnectInterval.Value);

                applnLog.TraceEvent(TraceEventType.Information, 0, // For event logging
                    string.Format("Changed communication settings: IP={0}, Port={1}, Timeout={2}s", 
                    dlg.ipAddressControl1.Text, dlg.tbTcpPortNo.Text, dlg.tbTimeout.Text));
                applnLog.TraceEvent(TraceEventType.Information, 0, // For event logging
                    string.Format("Autoreconnect:{0}, Interval={1}s, Reconnect on Startup:{2}",
                    dlg.chkbReconnectOnDisconnection.Checked, dlg.autoReconnectInterval.Value,
                    dlg.chkbReconnectOnStartup.Checked));
            }
        }

        /// <summary>
        /// Runs on the worker thread started by the connect handler. On failure it logs, arms the
        /// reconnection timer when auto-reconnection is on, posts the disconnected UI state and
        /// shows a message. On success it posts the connected UI state and logs which endpoint was
        /// reached. UI changes go through BeginInvoke because this thread does not own the window.
        /// </summary>
        private void MbConnectInBackground()
        {
            byte retCode = MbMasterDriver.Connect();
            // 0 means the connect failed, the same convention the timer callback uses.
            if (retCode == 0)
            { // failed to connect
                String msg;
                // The message names the IP address in TCP mode and the serial port otherwise, for
                // example "Could not open port COM3".
                if (MbMasterDriver.commParams.mbTcpMode == true)
                {
                    msg = "Unable to connect to "+MbMasterDriver.commParams.ipAddress;
                }
                else
                {
                    msg = "Could not open port " + MbMasterDriver.commParams.portName;
                }

                applnLog.TraceEvent(TraceEventType.Error, 0, msg + " in MbConnectInBackground");


                // The timer is armed before the message box appears, so a reconnect attempt can
                // already run while the box is open. With an interval of 5, the text ends in "in 5
                // seconds."
                if (Properties.Settings.Default.AutoReconnectionEnabled)
                {
                    StartAutoReconnectTimer();
                    msg = msg+
                     ". Please check if your device is present on the network and is powered ON. " +
                     "Will attempt reconnection automatically in " +
                     Properties.Settings.Default.AutoReconnectInterval.ToString() + " seconds.";
                }

                // Posting the disconnected state turns Connect back on, which the click handler
                // switched off before starting this thread.
                this.BeginInvoke(new UpdateUIWithConnStateDelegate(this.SetUIinDisconnectedState));
                MessageBox.Show(
                    msg,
                    "Connect failed",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
            else
            {
                // Connect succeeded - update UI components
                // Need this so that UI update is carried out on the main thread
                this.BeginInvoke(new UpdateUIWithConnStateDelegate(this.SetUIinConnectedState));
                if(MbMasterDriver.commParams.mbTcpMode==true)
                {
                applnLog.TraceEvent(TraceEventType.Information, 0, "Connected to " +
                        MbMasterDriver.commParams.ipAddress + " successfully in MbConnectInBackground");
                }
                else
                {
                    applnLog.TraceEvent(TraceEventType.Information, 0, "Opened port " +
                        MbMasterDriver.commParams.portName + " in MbConnectInBackground");
                }
            }
        }

        /// <summary>
        /// Disables both connect controls first, so a second click cannot start another thread
        /// while this attempt runs; SetUIinDisconnectedState turns them back on if the attempt
        /// fails. A pending reconnection timer is stopped so that it and this attempt do not both
        /// call Connect. The Shown handler also calls this with null arguments when
        /// reconnect-on-startup is set.
        /// </summary>
        private void connectToolStripMenu_BtnItem_Click(object sender, System.EventArgs e)
        {
            applnLog.TraceEvent(TraceEventType.Information, 0,"Connecting to device on user request");
            connectToolStripMenuItem.Enabled = false;
            tsBtnConnect.Enabled = false;

            if (reconnectionTimerEnabled)
            {
                StopAutoReconnectTimer();
                
            }

            System.Threading.Thread connectInBackgroundThread;
            connectInBackgroundThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.MbConnectInBackground));
            // The thread is not kept or joined. Its only outputs are the posted UI updates, the
            // log entries and the message box.
            connectInBackgroundThread.Start();

        }
        /// <summary>
        /// Arms the timer with the interval setting in seconds as both the first delay and the
        /// period. For example, 5 gives 5000 ms, so the first try comes 5 s after arming and then
        /// every 5 s. It is called after a failed connect and after a child reports its socket
        /// closed.
        /// </summary>
        private void StartAutoReconnectTimer()
        {
            int Tinterval = Properties.Settings.Default.AutoReconnectInterval * 1000;

            reconnectionTimer.Change(Tinterval, Tinterval);
            reconnectionTimerEnabled = true;
            // Callers include the connect thread, so the label is set on the window's thread.
            this.BeginInvoke(new MethodInvoker(() => tsLabelGeneralMsgs.Text = "Auto reconnect timer active"));

            applnLog.TraceEvent(TraceEventType.Information, 0, // For event logging
                    "Started auto reconnection timer with interval = " + Tinterval.ToString() + " ms");
        }
        /// <summary>
        /// Disarms the timer by setting both times back to Infinite; a callback that is already
        /// running still finishes. It is called from the timer callback itself, from the connect
        /// click and from the options handler.
        /// </summary>
        private void StopAutoReconnectTimer()
        {
            reconnectionTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            reconnectionTimerEnabled = false;
            // Callers include the timer's thread, so the label is set on the window's thread.
            this.BeginInvoke(new MethodInvoker(() => tsLabelGeneralMsgs.Text = ""));

            applnLog.TraceEvent(TraceEventType.Information, 0, // For event logging
                    "Stopped auto reconnection timer");
        }
        /// <summary>
        /// Re-times an already armed timer to the current interval setting, which restarts its
        /// countdown. It leaves reconnectionTimerEnabled and the status label alone, and its only
        /// caller uses it while the timer is armed.
        /// </summary>
        private void UpdateAutoReconnectTimer()
        {
            int Tinterval = Properties.Settings.Default.AutoReconnectInterval * 1000;
            reconnectionTimer.Change(Tinterval, Tinterval);

            applnLog.TraceEvent(TraceEventType.Verbose, 0, // For event logging
                    "Updated auto reconnection timer interval to " + Tinterval.ToString()+"ms");
        }
        // Starting point: Initial state of UI is disconnected 
        private void SetUIinConnectedState()
        {
            // Update status strip buttons
            tsLabelCommStatus.Text = "Online";
            // Runs on the window thread, reached by BeginInvoke from the connect thread and from
            // the reconnection timer. It sets the status label, a 3 s balloon, the menus, the
            // toolbar, the title and the event subscribers to the connected state, then starts the
            // one-second counter timer.
            tsLabelCommStatus.ForeColor = System.Drawing.Color.LimeGreen;
            tsLabelCommStatus.Image = Properties.Resources.Green_On_16;

            // Because ToolTip and collapsible splitter don't work well, the ballon kept appearing whenever
            //Show us called, even if we want to show a non-ballooned tooltip. Hence, we explicitly
            //kill it before showing a normal tooltip.
            toolTip.Hide(this); //maybe the ballooned tooltip is there? Hide it before
            // ShowAlways lets the balloon appear even when this window is not the active one.
            toolTip.IsBalloon = true; toolTip.ShowAlways = true;
            // The label's Bounds are in status strip coordinates. Converting them to the screen
            // and then to this form's client area gives the point Show expects for this window,
            // and the offset moves the tip 6 px to the right.
            Point p = this.PointToClient(statusStripMdiForm.PointToScreen(tsLabelCommStatus.Bounds.Location));
            p.Offset(new Point(6, 0)); //Off set this tool tip by a few px.
            // 3000 is the display time in milliseconds.
            toolTip.Show("Connection established", this, p, 3000);

            // Update menus
            connectToolStripMenuItem.Enabled = false;
            tsBtnConnect.Enabled = false;
            disconnectToolStripMenuItem.Enabled = true;
            tsBtnDisconnect.Enabled = true;
            WriteToolStripMenuItem.Enabled = true;
            tsBtnWriteRegisters.Enabled = true;
            tsBtnWriteCoils.Enabled = true;

            // sets manage gui's connect button. based on auto connect being used or not.
            if (connStateChangedHandler != null) { 
                // Passes the driver's flag rather than a literal true, so subscribers see whatever
                // the driver reports at this moment.
                connStateChangedHandler(this, MbMasterDriver.commParams.isConnected); }
            this.Text = "Modbus Protocol Tester - Beldato Solutions - Connected to "+
                MbMasterDriver.commParams.ipAddress;

            // need this to update comm counts every second
                ctrsUpdateTimer.Interval = 1000;
                // Starting a Windows Forms timer that is already running has no further effect.
                ctrsUpdateTimer.Start();
        }

        /// <summary>
        /// User disconnect. Unlike SocketConnectionClosed, it never arms the reconnection timer.
        /// </summary>
        private void disconnectToolStripMenu_BtnItem_Click(object sender, System.EventArgs e)
        {
            applnLog.TraceEvent(TraceEventType.Information, 0, "Disconnecting due to user request");
            CloseConnection();
        }
        /// <summary>
        /// Disconnect returns 0 on failure, in which case only a message appears and the UI keeps
        /// its connected state. On success the UI switches to disconnected directly on the calling
        /// thread, so the caller has to be on the window thread.
        /// </summary>
        private void CloseConnection()
        {
            byte retCode = MbMasterDriver.Disconnect();
            if (retCode == 0)
            {
                MessageBox.Show("Disconnect failed",
                    "Disconnect",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
            else
            {
                SetUIinDisconnectedState();
            }
            
        }

        /// <summary>
        /// Mirror of SetUIinConnectedState. It shows the offline label and a 3 s balloon, enables
        /// connect, disables disconnect and write, tells subscribers, resets the title and stops
        /// the counter timer. The status counters keep their last values afterwards.
        /// </summary>
        private void SetUIinDisconnectedState()
        {
            // Update status strip buttons
            tsLabelCommStatus.Text = "Offline";
            tsLabelCommStatus.ForeColor = System.Drawing.Color.DimGray;
            tsLabelCommStatus.Image = Properties.Resources.White_Off_16;
            
            // Because ToolTip and collapsible splitter don't work well, the ballon kept appearing whenever
            //Show us called, even if we want to show a non-ballooned tooltip. Hence, we explicitly
            //kill it before showing a normal tooltip.
            toolTip.Hide(this); //maybe the ballooned tooltip is there? Hide it before show normal.
            // ShowAlways is not set here, but it stays true once SetUIinConnectedState has run.
            toolTip.IsBalloon = true;
            Point p = this.PointToClient(statusStripMdiForm.PointToScreen(tsLabelCommStatus.Bounds.Location));
            p.Offset(new Point(6, 0)); //Off set this tool tip by a few px.
            toolTip.Show("Connection closed", this, p, 3000);

            // Update menus
            connectToolStripMenuItem.Enabled = true;
            tsBtnConnect.Enabled = true;
            disconnectToolStripMenuItem.Enabled = false;
            tsBtnDisconnect.Enabled = false;
            WriteToolStripMenuItem.Enabled = false;
            tsBtnWriteRegisters.Enabled = false;
            tsBtnWriteCoils.Enabled = false;

          // sets manage gui's connect button. based on auto connect being used or not.
            if (connStateChangedHandler != null) { 
                connStateChangedHandler(this, MbMasterDriver.commParams.isConnected); }

            this.Text = "Modbus Protocol Tester - Beldato Solutions - Offline";

            // stop polling the ctrs.
            ctrsUpdateTimer.Stop();
        }

        /// <summary>
        /// Tick handler of ctrsUpdateTimer, running on the window thread once a second while
        /// connected. It zeroes the totals, adds each child's six counters and writes the results
        /// to the labels; for example, children with 10 and 5 polls show "Polls: 15", and with no
        /// children every label shows 0. The foreach casts each child to FormMbDataGroup, so every
        /// MDI child must be of that type.
        /// </summary>
        private void TimerCtrsUpdateProcessor(object myObject, EventArgs myEventArgs)
        {
            // Add all the MDI children's counters to get totalCounter
            totNumRequestsCtr = 0;
            totNumValidRespsCtr = 0;
            totNumExcpnRespsCtr = 0;
            totNumTimeoutsCtr = 0;
            totNumCRCErrorsCtr = 0;
            totNumOtherErrorsCtr = 0;

            foreach (FormMbDataGroup child in this.MdiChildren)
            {
                totNumRequestsCtr += child.NumRequestsCtr;
                totNumValidRespsCtr += child.NumValidRespsCtr;
                totNumExcpnRespsCtr += child.NumExcpnRespsCtr;
                totNumTimeoutsCtr += child.NumTimeoutsCtr;
                totNumCRCErrorsCtr += child.NumCRCErrorsCtr;
                totNumOtherErrorsCtr += child.NumOtherErrorsCtr;

            }
            // Update the status bar
            tsLabelPolls.Text = "Polls: " + totNumRequestsCtr.ToString();
            tsLabelResponses.Text = "Responses: " + totNumValidRespsCtr.ToString();
            tsLabelExcpResponses.Text = "Exception Responses: " + totNumExcpnRespsCtr.ToString();
            tsLabelTimeouts.Text = "Timeouts: " + totNumTimeoutsCtr.ToString();
            tsLabelCrcErrors.Text = "CRC Errors: " + totNumCRCErrorsCtr.ToString();
            tsLabelOtherErrors.Text = "Other Errors: " + totNumOtherErrorsCtr.ToString();
        }

        /// <summary>
        /// Writes either coils or registers
        /// </summary>
        /// <param name="initStartAddress"></param>
        /// <param name="initDevId"></param>
        /// <param name="initLength"></param>
        /// <param name="isCoilData"></param>
        public void WriteCoilsOrRegisters(UInt16 initStartAddress, byte initDevId, UInt16 initLength, bool isCoilData)
        {
            // Opens the coil or register write dialog, preset with a count, a device ID and a
            // one-based address. On OK it builds the data buffer, picks the Modbus function code
            // and sends one transaction through a new MbMasterDriver. A nonzero result code or an
            // exception ends in a message box, and success shows nothing.
            Form Dlg=null;

            // Both dialogs get the same three presets. The address is shown one higher than
            // passed, so a start address of 0 appears as 1.
            if (isCoilData == true)
            {
                // Get the dialog box ready
                Dlg = new FormWriteCoils();

                // Show the current settings in the trace attributes dialog box.
                ((FormWriteCoils)Dlg).tbLength.Text = initLength.ToString();
                ((FormWriteCoils)Dlg).tbDevID.Text = initDevId.ToString();
                ((FormWriteCoils)Dlg).tbAddress.Text = (initStartAddress + 1).ToString();
            }
            else
            {
                // Get the dialog box ready
                Dlg = new FormWriteHoldingRegisters();

                // Show the current settings in the trace attributes dialog box.
                ((FormWriteHoldingRegisters)Dlg).tbLength.Text = initLength.ToString();
                ((FormWriteHoldingRegisters)Dlg).tbDevID.Text = initDevId.ToString();
                ((FormWriteHoldingRegisters)Dlg).tbAddress.Text = (initStartAddress + 1).ToString();
            }

            // Show the Dlg and start working with it
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                // on return to this
                byte functionCode;
                byte slaveDevId;
                UInt16 slaveStartAddress;
                UInt16 length;

                functionCode = 0;
                slaveDevId = 0;
                slaveStartAddress = 0;
                length = 0;

                // Create the buffer to put the data in
                byte[] dataBuffer = null;
                // Get the buffer that we need to put the data into

                if (Dlg.GetType() == typeof(FormWriteCoils))
                {
                    // One byte per coil, 0x01 for on and 0x00 for off, taken from the first length
                    // controls of the panel in order; coils on, off, on give {1, 0, 1}. The panel
                    // must hold at least length CoilControls.
                    length = UInt16.Parse(((FormWriteCoils)Dlg).tbLength.Text);
                    dataBuffer = new byte[length];

                    for (int i = 0; i < length; i++)
                    {
                        if (((CoilControl)((FormWriteCoils)Dlg).flowLayoutPanelCoils.Controls[i]).rbOn.Checked)
                        {
                            dataBuffer[i] = 0x01;
                        }
                        else
                        {
                            dataBuffer[i] = 0x00;
                        }
                    }
                    // Get info from the dialog box.
                    if (length == 1)
                    {
                        // A single coil uses Modbus function 5 (write single coil), and two or
                        // more use function 15 (write multiple coils).
                        functionCode = 0x05;
                    }
                    else
                    {
                        functionCode = 0x0F;
                    }
                    // byte.Parse limits the device ID to 0 through 255.
                    slaveDevId = byte.Parse(((FormWriteCoils)Dlg).tbDevID.Text);
                    slaveStartAddress = UInt16.Parse(((FormWriteCoils)Dlg).tbAddress.Text);
                }
                else if (Dlg.GetType() == typeof(FormWriteHoldingRegisters))
                {
                    length = UInt16.Parse(((FormWriteHoldingRegisters)Dlg).tbLength.Text);
                    // Two bytes per register. BlockCopy keeps the machine byte order, so on a
                    // little-endian PC the register value 0x1234 lands in dataBuffer as 0x34, 0x12.
                    dataBuffer = new byte[length * 2];

                    UInt16[] arrUInt16 = new UInt16[length];
                    for (int i = 0; i < length; i++)
                    {
                        // Each register box must hold a value from 0 to 65535, since UInt16.Parse
                        // rejects anything else.
                        arrUInt16[i] = UInt16.Parse(((HoldingRegisterControl)((FormWriteHoldingRegisters)Dlg).flowLayoutPanelHRs.Controls[i]).tbValue.Text);
                    }
                    System.Buffer.BlockCopy(arrUInt16, 0, dataBuffer, 0, length * 2);

                    // Get info from the dialog box.
                    if (length == 1)
                    {
                        // One register uses function 6 (write single register), and more use
                        // function 16 (write multiple registers).
                        functionCode = 0x06;
                    }
                    else
                    {
                        functionCode = 0x10;
                    }
                    slaveDevId = byte.Parse(((FormWriteHoldingRegisters)Dlg).tbDevID.Text);
                    slaveStartAddress = UInt16.Parse(((FormWriteHoldingRegisters)Dlg).tbAddress.Text);
                }
                try
                {
                    // A fresh driver object and packet-info object are made for this single write.
                    // DoMbTransaction fills Mbinfo and returns the result code checked below.
                    MbMasterDriver Mbinstance = new MbMasterDriver();
                    ModbusPacketInfo Mbinfo = new ModbusPacketInfo();
                    // A return of 0 means success. The switch below maps the driver's nonzero
                    // codes to messages: READ_WRITE_TIMEOUT and PORT_CLOSED both show as a
                    // communication failure, and ID_MISMATCH, BUFFER_TOO_SMALL and any unlisted
                    // code show as "Other error".
                    byte retCode = Mbinstance.DoMbTransaction(0, // surrogate flag
                        slaveDevId, // slave device ID
                        functionCode,
                        slaveStartAddress,
                        length,
                        dataBuffer, // ptr to data to write 
                        0, // surrogate value.
                        Mbinfo);
                    if (retCode != 0)
                    {
                        switch ((ModbusErrors)retCode)
                        {
                            case ModbusErrors.READ_WRITE_TIMEOUT:
                                MessageBox.Show("Communication failure",
                                    "Write",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                                break;
                            case ModbusErrors.CRC_ERR:
                                MessageBox.Show("CRC error",
                                    "Write",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                                break;
                            case ModbusErrors.PORT_CLOSED:
                                MessageBox.Show("Communication failure",
                                    "Write",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                                break;
                            case ModbusErrors.EXCEPTION_RESPONSE:
                                MessageBox.Show("Exception response from slave",
                                    "Write",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                                break;
                            case ModbusErrors.ID_MISMATCH:
                            case ModbusErrors.BUFFER_TOO_SMALL:
                            default:
                                MessageBox.Show("Other error",
                                    "Write",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                                break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Exceptions from creating the driver objects or from the transaction are
                    // reported with their message text, and the method then returns.
                    MessageBox.Show(exc.Message,
                         "Error",
                         MessageBoxButtons.OK,
                         MessageBoxIcon.Hand);

                }
            }
        }

        /// <summary>
        /// Shared by the two Write submenu items and the two toolbar write buttons. It tells coils
        /// from registers by comparing sender with each control, and it always opens the dialog at
        /// address 0 (shown as 1), device 1 and length 1. A sender matching none of the four does
        /// nothing.
        /// </summary>
        private void WriteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ToolStripItem tsMenuItem = (ToolStripItem)sender;

            if (tsMenuItem == CoilsToolStripMenuItem || tsMenuItem == tsBtnWriteCoils)
            {
                WriteCoilsOrRegisters(0, 1, 1, true);
            }
            else if (tsMenuItem == holdingRegistersToolStripMenuItem || tsMenuItem == tsBtnWriteRegisters)
            {
                WriteCoilsOrRegisters(0, 1, 1, false);
            }

        }

        /// <summary>
        /// Calls each child's own reset click handler with null arguments, so that handler must not
        /// use them. It then writes zeros to the labels at once rather than waiting for the next
        /// tick.
        /// </summary>
        private void resetAllCtrsToolStripMenu_BtnItem_Click(object sender, System.EventArgs e)
        {
            foreach (FormMbDataGroup child in this.MdiChildren)
            {
                child.buttonResetCtrs_Click(null, null);
            }
            // Update the status bar
            tsLabelPolls.Text = "Polls: 0";
            tsLabelResponses.Text = "Responses: 0";
            tsLabelExcpResponses.Text = "Exception Responses: 0";
            tsLabelTimeouts.Text = "Timeouts: 0";
            tsLabelCrcErrors.Text = "CRC Errors: 0";
            tsLabelOtherErrors.Text = "Other Errors: 0";

            applnLog.TraceEvent(TraceEventType.Information, 0, "Resetting all counters");

        }

        /// <summary>
        /// The three arrangement handlers pass straight to Form.LayoutMdi with the chosen MdiLayout
        /// value.
        /// </summary>
        private void horizontallyToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
        }

        private void verticallyToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
        }

        private void cascadeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
        }

        /// <summary>
        /// Minimises every child in turn; for a child already minimised, the assignment changes
        /// nothing.
        /// </summary>
        private void minimiseAllWindowsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            foreach (Form child in this.MdiChildren)
            {
                child.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// Saves the active child to its existing path, or asks for a path if it has never been
        /// saved. The cast expects the active child to be a data group form.
        /// </summary>
        private void saveToolStripMenu_BtnItem_Click(object sender, System.EventArgs e)
        {
            SaveDataGroupForm((FormMbDataGroup)this.ActiveMdiChild, false);

        }

        /// <summary>
        /// Restricts the types read from a data group file to those the file format uses.
        /// </summary>
        private sealed class DataGroupFileBinder : SerializationBinder
        {
            /// <summary>
            /// Any name outside this list, other than DataFormat, makes BindToType throw. Adding a
            /// new value type to the file format therefore means adding its full name here as well.
            /// </summary>
            private static readonly string[] allowedTypeNames =
            {
                "System.String", "System.Boolean", "System.Byte", "System.Int16", "System.Int32",
                "System.Int64", "System.Single",
                "System.Drawing.Point", "System.Drawing.Size", "System.Drawing.Font",
                "System.Drawing.FontStyle", "System.Drawing.GraphicsUnit", "System.Drawing.Color",
                "System.Windows.Forms.FormWindowState"
            };

            /// <summary>
            /// The formatter calls this for each type name it meets in the stream. DataFormat is
            /// matched by full name alone and always resolves to this program's own type, whatever
            /// assembly name the file records. Listed names resolve with the recorded assembly
            /// name, and Type.GetType throws if that fails. Any other name raises
            /// SerializationException, which the open handler's catch turns into its error message.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(DataFormat).FullName)
                {
                    return typeof(DataFormat);
                }
                if (Array.IndexOf(allowedTypeNames, typeName) >= 0)
                {
                    return Type.GetType(typeName + ", " + assemblyName, true);
                }
                throw new SerializationException("Unexpected type in data group file: " + typeName);
            }
        }

        /// <summary>
        /// Opens a data group file as a new child. It returns true when a child was created from
        /// the file, and false after showing a message on any read failure. The already-open case
        /// is handled in the loop below.
        /// </summary>
        private bool OpenDataGroupFile(string filePath)
        {
            bool bRetCode = true;

            // Check if the file is already open. If yes, give that focus.
            foreach (Form childForm in this.MdiChildren)
            {
                FormMbDataGroup frm = (FormMbDataGroup)childForm;
                // Paths compare as exact strings, so the same file reached with different letter
                // case or through a relative path counts as not open.
                if (frm.FilePath == filePath)
                {
                    frm.BringToFront();
                    frm.Activate();
                    // Returns false when the file is already open. Callers treat false as "not
                    // newly opened" and so skip adding it to the MRU list; the MRU click keeps
                    // the entry of an open file.
                    return false;
                }
            }

            Stream openFileStream = null;
            try
            {
                // StreamReader only opens the file, and reading goes through its BaseStream, which
                // the finally block closes. A missing or locked file throws here, before
                // openFileStream is set, and ends in the catch.
                StreamReader sr = new StreamReader(filePath);
                openFileStream = sr.BaseStream;
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new DataGroupFileBinder();
                // Values come out in exactly the order SaveDataGroupForm wrote them: version, four
                // strings, one int, Point, Size, window state, three bools, DataFormat, two fonts
                // and four colours. A file that deviates fails a cast or the binder, and the catch
                // reports it.
                string versionNo = (string)formatter.Deserialize(openFileStream);

                // open. create new window. read form params. list ctrs.
                FormMbDataGroup newChild = new FormMbDataGroup(this);
                // The title is the bare file name, without the asterisk that new groups carry.
                newChild.Text = Path.GetFileName(filePath);
                // Add event handlers
                newChild.FormClosed += new FormClosedEventHandler(MDIChild_FormClosed);

                // Read variable control values
                newChild.tbLength.Text = (string)formatter.Deserialize(openFileStream);
                newChild.tbStartAdd.Text = (string)formatter.Deserialize(openFileStream);
                newChild.tbPollInterval.Text = (string)formatter.Deserialize(openFileStream);
                newChild.tbDevId.Text = (string)formatter.Deserialize(openFileStream);
                newChild.cbMbDataType.SelectedIndex = (int)formatter.Deserialize(openFileStream);
                // Read form appearance parameters
                newChild.Location = (Point)formatter.Deserialize(openFileStream);
                newChild.Size = (Size)formatter.Deserialize(openFileStream);
                newChild.WindowState = (FormWindowState)formatter.Deserialize(openFileStream);
                // Only true values are copied, so a false leaves the child's flag at whatever its
                // constructor gave it.
                if ((bool)formatter.Deserialize(openFileStream) == true)
                {
                    newChild.collapseSplitter1OnLoad = true;
                }
                if ((bool)formatter.Deserialize(openFileStream) == true)
                {
                    newChild.collapseSplitter2OnLoad = true;
                }
                if ((bool)formatter.Deserialize(openFileStream) == true)
                {
                    newChild.collapseSplitter3OnLoad = true;
                }

                // Read display params
                newChild.DataFormat = (DataFormat)formatter.Deserialize(openFileStream);
                newChild.dataDisplayPanel.Font = (System.Drawing.Font)formatter.Deserialize(openFileStream);
                newChild.rtbTrafficDisplay.Font = (System.Drawing.Font)formatter.Deserialize(openFileStream);
                newChild.dataDisplayPanel.ForeColor = (System.Drawing.Color)formatter.Deserialize(openFileStream);
                newChild.dataDisplayPanel.BackColor = (System.Drawing.Color)formatter.Deserialize(openFileStream);
                newChild.rtbTrafficDisplay.ForeColor = (System.Drawing.Color)formatter.Deserialize(openFileStream);
                newChild.rtbTrafficDisplay.BackColor = (System.Drawing.Color)formatter.Deserialize(openFileStream);

                // A Manual start position stops Show from replacing the Location read from the
                // file with a default position.
                newChild.StartPosition = FormStartPosition.Manual;
                // Finally, set some run time parameters
                newChild.FilePath = filePath;
                // Marks the freshly loaded child as matching its file.
                newChild.SaveRequired = false;
                newChild.Show();

                tsBtnSave.Enabled = true;
                tsBtnSaveAs.Enabled = true;
                tsBtnDataDisplayFormat.Enabled = true;

                bRetCode = true;
                // For event logging
                applnLog.TraceEvent(TraceEventType.Information, 0, "Opened " + newChild.FilePath);
            }
            catch
            {

                // The bare catch covers I/O, cast and binder errors alike, and the message gives
                // only the path.
                MessageBox.Show("Error opening " + filePath + ".",
                         "Open Data Group File",
                          MessageBoxButtons.OK,
                         MessageBoxIcon.Hand);
                bRetCode = false;
            }
            finally
            {
                // Don't forget to close the stream in the finally clause
                if (openFileStream != null) { openFileStream.Close(); }
            }

            return bRetCode;
        }
        /// <summary>
        /// Adds the chosen path to the recent-files list only when OpenDataGroupFile reports a
        /// fresh open, so choosing a file that is already open leaves the list unchanged.
        /// </summary>
        private void openToolStripMenu_BtnItem_Click(object sender, System.EventArgs e)
        {
            // Open the File Dialog
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = "Data Group files (*.mdg)|*.mdg" + "|All files (*.*)|*.*";
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                // Open the selected file
                if (OpenDataGroupFile(openFileDlg.FileName) == true)
                {
                    // File was successfully opened, add this file to MRU
                    mruMenu.AddFile(openFileDlg.FileName);
                }
            }
        }

        /// <summary>
        /// Saves one child to disk. A path is asked for on Save As or when the child has none yet,
        /// and cancelling returns false. A path held by another open child is refused with a
        /// message. Otherwise the file is created or truncated and the values are written in the
        /// fixed order OpenDataGroupFile reads; then the title, the recent-files list, FilePath and
        /// SaveRequired are updated. The result is false on cancel, refusal or a write error, and
        /// true otherwise.
        /// </summary>
        public bool SaveDataGroupForm(FormMbDataGroup frm, bool bSaveAs)
        {
            Stream SaveFileStream = null;
            // Select the file name
            string fileName = null;
            if ((bSaveAs == true) || (frm.FilePath == null))
            {
                // This if is also true if this new file has not been saved skipping "SaveAs"
                SaveFileDialog fileDlg = new SaveFileDialog();
                fileDlg.Filter = "Data Group files (*.mdg)|*.mdg|All files (*.*)|*.*";

                if (fileDlg.ShowDialog() == DialogResult.OK)
                {
                    fileName = fileDlg.FileName;
                }
                else
                {
                    // Cancel the file operation
                    return false;
                }
            }
            else
            {
                fileName = frm.FilePath;
            }

            if (fileName != null)
            {
                // Check if the file is already open. If yes, inform and return false
                foreach (Form childForm in this.MdiChildren)
                {
                    FormMbDataGroup f = (FormMbDataGroup)childForm;
                    // The child being saved is skipped, so saving to its own path is allowed. The
                    // comparison is exact string equality, as in the open path.
                    if (f != frm && f.FilePath == fileName)
                    {
                        MessageBox.Show("Cannot save to a file that is currently open",
                            "File save error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                        return false;
                    }
                }

                try
                {
                    IFormatter formatter = new BinaryFormatter();
                    // FileMode.Create truncates an existing file, and FileShare.None keeps others
                    // from opening it until the finally block closes it.
                    SaveFileStream = new FileStream(fileName,
                                           FileMode.Create,
                                           FileAccess.Write, FileShare.None);

                    // VERSION goes first because the reader consumes that slot before any field.
                    formatter.Serialize(SaveFileStream, VERSION);
                    frm.Text = Path.GetFileName(fileName);
                    // Save the variable control values
                    formatter.Serialize(SaveFileStream, frm.tbLength.Text);
                    formatter.Serialize(SaveFileStream, frm.tbStartAdd.Text);
                    formatter.Serialize(SaveFileStream, frm.tbPollInterval.Text);
                    formatter.Serialize(SaveFileStream, frm.tbDevId.Text);
                    // The list position is stored, not the item text, so reordering the child's
                    // data type list changes what older files select.
                    formatter.Serialize(SaveFileStream, frm.cbMbDataType.SelectedIndex);

                    // Save the main form's appearance parameters
                    formatter.Serialize(SaveFileStream, frm.Location);
                    formatter.Serialize(SaveFileStream, frm.Size);
                    formatter.Serialize(SaveFileStream, frm.WindowState);
                    // Save the collapsed/expandedness of the splitters.
                    formatter.Serialize(SaveFileStream, frm.collapsibleSplitter1.IsCollapsed);
                    formatter.Serialize(SaveFileStream, frm.collapsibleSplitter2.IsCollapsed);
                    formatter.Serialize(SaveFileStream, frm.collapsibleSplitter3.IsCollapsed);

                    // Save the data display UI settings
                    formatter.Serialize(SaveFileStream, frm.DataFormat);
                    formatter.Serialize(SaveFileStream, frm.dataDisplayPanel.Font);
                    formatter.Serialize(SaveFileStream, frm.rtbTrafficDisplay.Font);
                    formatter.Serialize(SaveFileStream, frm.dataDisplayPanel.ForeColor);
                    formatter.Serialize(SaveFileStream, frm.dataDisplayPanel.BackColor);
                    formatter.Serialize(SaveFileStream, frm.rtbTrafficDisplay.ForeColor);
                    formatter.Serialize(SaveFileStream, frm.rtbTrafficDisplay.BackColor);

                    // Checked before FilePath is overwritten below, so it sees the old path. A
                    // first save, or a Save As to a new path, adds to the recent list; a plain
                    // save, or a Save As to the same path, does not.
                    if ((bSaveAs == true && frm.FilePath != fileName) ||
                        frm.FilePath == null)
                    {
                        mruMenu.AddFile(fileName);
                    }
                    // Need to set some variables after saving
                    frm.FilePath = fileName;
                    frm.SaveRequired = false;

                    applnLog.TraceEvent(TraceEventType.Verbose, 0, "Saved " + frm.FilePath);
                }
                catch (Exception ex)
                {
                    // Two separate boxes appear, a fixed text and then the exception message.
                    MessageBox.Show("Could not save settings");
                    MessageBox.Show(ex.Message);
                    return false;
                }
                finally
                {
                    // Don't forget to close the stream in the finally clause
                    if (SaveFileStream != null) { SaveFileStream.Close(); }
                }
            }
            return true;
        }

        /// <summary>
        /// MdiChildren returns an array taken before the loop, so children that close during it do
        /// not disturb the iteration.
        /// </summary>
        private void closeAllWindowsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            applnLog.TraceEvent(TraceEventType.Verbose, 0, "Closed all open MDF forms");

            foreach (Form childForm in this.MdiChildren)
            {
                FormMbDataGroup frm = (FormMbDataGroup)childForm;
                frm.Close();
            }
        }

        /// <summary>
        /// Enables Close All only when at least one child exists, checked each time the menu opens.
        /// </summary>
        private void windowToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
        {
            if (this.MdiChildren.Length > 0)
            {
                closeAllWindowsToolStripMenuItem.Enabled = true;
            }
            else
            {
                closeAllWindowsToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Closing the form runs FormMDIParent_FormClosing, which saves the settings and does the
        /// cleanup.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            applnLog.TraceEvent(TraceEventType.Information, 0, "MPT exiting");
            this.Close();
        }

        /// <summary>
        /// Closes the child that currently has focus. The File menu enables this item only when it
        /// found at least one child as it opened.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // clear child form from MDI part
            this.ActiveMdiChild.Close();
        }

        /// <summary>
        /// Recomputed each time the menu opens, so the items that act on a child are enabled only
        /// when children exist. In that case the toolbar Save buttons are turned on too, but they
        /// are not turned off otherwise; MDIChild_FormClosed disables them when the last child
        /// closes.
        /// </summary>
        private void fileToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
        {
            if (this.MdiChildren.Length > 0)
            {
                saveToolStripMenuItem.Enabled = true;
                closeToolStripMenuItem.Enabled = true;
                saveActiveFormAsToolStripMenuItem.Enabled = true;

                tsBtnSave.Enabled = true;
                tsBtnSaveAs.Enabled = true;
            }
            else
            {
                saveToolStripMenuItem.Enabled = false;
                closeToolStripMenuItem.Enabled = false;
                saveActiveFormAsToolStripMenuItem.Enabled = false;
            }
        }

        private void saveAsToolStripMenu_BtnItem_Click(object sender, System.EventArgs e)
        {
            SaveDataGroupForm((FormMbDataGroup)this.ActiveMdiChild, true);
        }

        /// <summary>
        /// Fills the options dialog from the toolbar, the settings and the MRU menu, and on OK
        /// applies and stores the new values. The first toolbar item's DisplayStyle stands for all
        /// of them, since this handler and the load handler set every item alike. An unrecognised
        /// StartupForm value shows as the new-form choice, matching the load handler's fallback.
        /// </summary>
        private void globalOptionsToolStripMenu_BtnItem_Click(object sender, System.EventArgs e)
        {
            FormOptions dlg = new FormOptions();

            // Show the settings in the global options dialog box.
            dlg.MsthMdiForm = this;

            if (this.mdiToolbar.Items[0].DisplayStyle == ToolStripItemDisplayStyle.Image)
            {
                dlg.rbToolbarShowImageOnly.Checked = true;
                dlg.rbToolbarShowImage_Text.Checked = false;
            }
            else if (this.mdiToolbar.Items[0].DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
            {
                dlg.rbToolbarShowImageOnly.Checked = false;
                dlg.rbToolbarShowImage_Text.Checked = true;
            }

            dlg.chkbShowToolbar.Checked = mdiToolbar.Visible;

            if (Properties.Settings.Default.StartupForm == "LastDataGroupSet")
            {
                dlg.rbLastDataGrpSet.Checked = true;
            }
            else if (Properties.Settings.Default.StartupForm == "NewDataGroupForm")
            {
                dlg.rbNewDataGrpFrm.Checked = true;
            }
            else if (Properties.Settings.Default.StartupForm == "None")
            {
                dlg.rbNothing.Checked = true;
            }
            else
            {
                dlg.rbNewDataGrpFrm.Checked = true;
            }

            dlg.maxMruEntries.Value = Convert.ToDecimal(Properties.Settings.Default.MaxMruEntries);

            dlg.tbLogFileName.Text = Properties.Settings.Default.EventLogFileName;
            dlg.cbEventLogging.Checked = Properties.Settings.Default.EventLoggingEnabled;
            dlg.cbTracingLevel.Text = Properties.Settings.Default.TracingLevel;

            // Show the dialog box.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // if OK, update the event logging options, by closing the current log file
                // if active and starting a new one if necessary.
                if (dlg.cbEventLogging.Checked == true)
                {
                    // Event logging enabled
                    // First close the current log file if active,
                    // open a new one only if the new file is of a different name
                    if ((dlg.tbLogFileName.Text != Properties.Settings.Default.EventLogFileName) ||
                        Properties.Settings.Default.EventLoggingEnabled == false)
                    {
                        // New settings are different, so close the existing
                        // listener and open a new one
                        if (listener != null)
                        {
                            // The old listener leaves applnLog before its stream is closed, so no
                            // trace goes to a closed file.
                            applnLog.Listeners.Remove(listener);
                        }
                        if (fs != null)
                        {
                            fs.Close();
                        }
                        try
                        {
                            // FileMode.Append creates the file if it is missing and otherwise adds
                            // to its end. On failure the checkbox is cleared, and that cleared
                            // value is what gets stored as EventLoggingEnabled below.
                            fs = new FileStream(dlg.tbLogFileName.Text, FileMode.Append, FileAccess.Write);
                            listener = new TextWriterTraceListenerWithTime(fs);
                            applnLog.Listeners.Add(listener);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message+"\n\nEvent logging will be disabled.",
                            "Event logging error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);

                            dlg.cbEventLogging.Checked = false; // overwrite check entry
                        }
                    }

                    // SourceSwitch takes the level text as a SourceLevels name; for example,
                    // "Warning" passes critical, error and warning events. The switch is replaced
                    // even when the log file did not change.
                    applnLog.Switch = new SourceSwitch("SourceSwitch", dlg.cbTracingLevel.Text);
                }
                else
                {
                    // Event logging disabled
                    if (listener != null)
                    {
                        applnLog.Listeners.Remove(listener);
                    }
                    if (fs != null)
                    {
                        fs.Close();
                    }
                    // Nulling both lets a later enable open a fresh file rather than touch the
                    // closed stream.
                    listener = null;
                    fs = null;
                }

                // update UI settings
                mdiToolbar.Visible = dlg.chkbShowToolbar.Checked;
                // When neither radio button is checked, the toolbar style is left as it was.
                if (dlg.rbToolbarShowImage_Text.Checked == true)
                {
                    foreach (ToolStripItem tsItem in this.mdiToolbar.Items)
                    {
                        tsItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    }
                }
                else if (dlg.rbToolbarShowImageOnly.Checked == true)
                {
                    foreach (ToolStripItem tsItem in this.mdiToolbar.Items)
                    {
                        tsItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    }
                }

                applnLog.TraceEvent(TraceEventType.Information, 0, "Global settings changed");
                // save the new global settings
                if (dlg.rbLastDataGrpSet.Checked == true)
                {
                    Properties.Settings.Default.StartupForm = "LastDataGroupSet";
                }
                else if (dlg.rbNewDataGrpFrm.Checked == true)
                {
                    Properties.Settings.Default.StartupForm = "NewDataGroupForm";
                }
                else if (dlg.rbNothing.Checked == true)
                {
                    Properties.Settings.Default.StartupForm = "None";
                }

                // The same number goes to the live MRU menu, so the new limit applies without a
                // restart.
                Properties.Settings.Default.MaxMruEntries = Convert.ToUInt16(dlg.maxMruEntries.Value);
                mruMenu.MaxEntries = Properties.Settings.Default.MaxMruEntries;

                Properties.Settings.Default.EventLogFileName = dlg.tbLogFileName.Text;
                Properties.Settings.Default.EventLoggingEnabled = dlg.cbEventLogging.Checked;
                Properties.Settings.Default.TracingLevel = dlg.cbTracingLevel.Text;

                // Auto-reconnection itself is switched in the communication setup dialog; here its
                // current value decides whether an armed timer is stopped or re-timed to the
                // current interval. A timer that is not armed is left alone either way.
                if (Properties.Settings.Default.AutoReconnectionEnabled == false)
                {
                    if (reconnectionTimerEnabled)
                    {
                        StopAutoReconnectTimer();
                    }
                }
                else
                {
                    if (reconnectionTimerEnabled)
                    {
                        UpdateAutoReconnectTimer();
                    }
                }
            }
        }

        /// <summary>
        /// Flips toolbar visibility. This handler and the options dialog both set
        /// mdiToolbar.Visible, which the closing handler stores.
        /// </summary>
        private void toolBarToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (mdiToolbar.Visible == true)
            {
                mdiToolbar.Visible = false;
            }
            else
            {
                mdiToolbar.Visible = true;
            }
        }

        /// <summary>
        /// The check marks follow the real visibility, since the toolbar can also be hidden from
        /// the options dialog.
        /// </summary>
        private void viewToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
        {
            toolBarToolStripMenuItem.Checked = mdiToolbar.Visible;
            statusBarToolStripMenuItem.Checked = statusStripMdiForm.Visible;
        }

        private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            AboutBox dlg1 = new AboutBox();
            dlg1.ShowDialog();
        }
        #endregion
        #region Form Events
        /// <summary>
        /// Runs before the window closes. Unless a reset is pending, it copies the driver settings,
        /// bar visibility, toolbar style, saved child paths and window geometry into the settings
        /// and saves them. It then always saves the recent-files list, offers to stop a running
        /// simulator and closes the log stream.
        /// </summary>
        private void FormMDIParent_FormClosing(object sender, FormClosingEventArgs e)
        {
            // perform clean up...
            if (bSaveSettingsB4Exit == true)
            {
                // save UI parameters
                Properties.Settings.Default.Baudrate = MbMasterDriver.commParams.baudRate;
                Properties.Settings.Default.Databits = MbMasterDriver.commParams.dataBits;
                Properties.Settings.Default.DeviceIP = MbMasterDriver.commParams.ipAddress;
                Properties.Settings.Default.ModbusMode = MbMasterDriver.commParams.mbTcpMode;
                Properties.Settings.Default.Parity = MbMasterDriver.commParams.parity;
                Properties.Settings.Default.PortName = MbMasterDriver.commParams.portName;
                Properties.Settings.Default.Stopbits = MbMasterDriver.commParams.stopBits;
                Properties.Settings.Default.ModbusPortNo = MbMasterDriver.commParams.tcpPortNo;
                Properties.Settings.Default.Timeout = MbMasterDriver.commParams.timeOut;
                Properties.Settings.Default.ToolbarVisible = mdiToolbar.Visible;
                Properties.Settings.Default.StatusBarVisible = statusStripMdiForm.Visible;
                // The first toolbar item's style is stored for all items, and the load handler
                // applies it to every item.
                Properties.Settings.Default.ToolbarItemsDisplayStyle = mdiToolbar.Items[0].DisplayStyle;

                // Rebuilt from scratch, so only children that are still open and already saved are
                // reopened next time, in MdiChildren order; unsaved new groups are dropped.
                Properties.Settings.Default.OpenFilesList = new StringCollection();

                foreach (Form childForm in this.MdiChildren)
                {
                    FormMbDataGroup frm = (FormMbDataGroup)childForm;

                    if (frm.FilePath != null) // if it has been saved
                    {
                        Properties.Settings.Default.OpenFilesList.Add(frm.FilePath);
                    }
                }

                // The load handler reads Location, Size and WindowState back in the same order.
                Properties.Settings.Default.MDIFormLocation = this.Location;
                Properties.Settings.Default.MDIFormSize = this.Size;
                Properties.Settings.Default.MDIFormWindowState = this.WindowState;

                // Save the application settings
                Properties.Settings.Default.Save();
            }

            // The recent-files list is saved on every close, including after a settings reset.
            mruMenu.SaveToRegistry();

            // Searches all processes for the simulator's process name, asks once for the first
            // match, and stops looking whatever the answer.
            Process[] processes = Process.GetProcesses();
            foreach (Process proc in processes)
            {
                if (proc.ProcessName == "GALTETRA_C")
                {
                    // Ask for user permission before stopping it
                    DialogResult ansStopModbusDevSim = MessageBox.Show(
                        "Modbus TCP Device Simulator is running. Do you want to stop it before exiting Modbus Protocol Tester?",
                        "Stop Device Simulator",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                    if (ansStopModbusDevSim == DialogResult.Yes)
                    {
                        StopMbTcpDeviceSimulator(proc);
                    }
                    break;
                }
            }
            // For event logging
            if (fs!=null)
            {
                // The event log stream, opened in Load or in the options handler, is closed last,
                // after StopMbTcpDeviceSimulator has had the chance to log.
                fs.Close();
            }
        }

        /// <summary>
        /// Runs once, before the window is first shown. It copies the saved settings into the
        /// shared driver parameters, opens the event log if enabled, applies the toolbar settings,
        /// builds the recent-files menu and opens the startup child windows. It finishes by
        /// restoring the status bar, the tooltip behaviour and the window geometry. The
        /// recent-files menu must exist before the startup files are opened, because each fresh
        /// open is added to it.
        /// </summary>
        private void FormMDIParent_Load(object sender, System.EventArgs e)
        {
            // Transfer the program settings for main window
            MbMasterDriver.commParams.baudRate = Properties.Settings.Default.Baudrate;
            MbMasterDriver.commParams.dataBits = Properties.Settings.Default.Databits;
            MbMasterDriver.commParams.ipAddress = Properties.Settings.Default.DeviceIP;
            MbMasterDriver.commParams.mbTcpMode = Properties.Settings.Default.ModbusMode;
            MbMasterDriver.commParams.parity = Properties.Settings.Default.Parity;
            MbMasterDriver.commParams.portName = Properties.Settings.Default.PortName;
            MbMasterDriver.commParams.stopBits = Properties.Settings.Default.Stopbits;
            MbMasterDriver.commParams.tcpPortNo = Properties.Settings.Default.ModbusPortNo;
            MbMasterDriver.commParams.isConnected = false; // Always init to false
            MbMasterDriver.commParams.timeOut = Properties.Settings.Default.Timeout;
            MbMasterDriver.commParams.lastDisconnected = DateTime.Now; // first disconnection value

            if (Properties.Settings.Default.EventLoggingEnabled == true)
            {
                try
                {
                    fs = new FileStream(Properties.Settings.Default.EventLogFileName, FileMode.Append, FileAccess.Write);
                    listener = new TextWriterTraceListenerWithTime(fs);
                    applnLog.Listeners.Add(listener);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message+"\n\nEvent logging will be disabled.",
                           "Event logging error",
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Hand);
                    
                       // The failure also turns logging off in the stored settings, so once
                       // settings are saved the next start does not try that file until the
                       // options dialog turns logging back on.
                       Properties.Settings.Default.EventLoggingEnabled = false; // overwrite check entry
                 
                }
            }

            applnLog.TraceEvent(TraceEventType.Information, 0, "******** Starting Modbus Protocol Tester ********");

            mdiToolbar.Visible = Properties.Settings.Default.ToolbarVisible;
            foreach (ToolStripItem tsItem in this.mdiToolbar.Items)
            {
                tsItem.DisplayStyle = Properties.Settings.Default.ToolbarItemsDisplayStyle;
            }

            // Binds the menu to the Recent File item and routes clicks to OnMruMenuItemClicked
            // with the entry's number and path; its list lives under the MRU subkey of mruRegKey.
            mruMenu = new MruStripMenu(recentFileToolStripMenuItem,
                new MruStripMenu.ClickedHandler(this.OnMruMenuItemClicked), mruRegKey + @"\MRU", true);
            mruMenu.MaxEntries = Properties.Settings.Default.MaxMruEntries;

            // "LastDataGroupSet" reopens the paths saved at the last close, "None" opens nothing,
            // and "NewDataGroupForm" or any other value, including a blank one, creates one
            // untitled group.
            if (Properties.Settings.Default.StartupForm == "LastDataGroupSet")
            {
                if (Properties.Settings.Default.OpenFilesList != null)
                {
                    // A file that fails to open shows its own message and is skipped, and the rest
                    // are still opened.
                    foreach (string filePath in Properties.Settings.Default.OpenFilesList)
                    {
                        // Open the data group form
                        if (OpenDataGroupFile(filePath) == true)
                        {
                            // File was successfully opened, add this file to MRU
                            mruMenu.AddFile(filePath);
                        }
                    }
                }
            }
            else if(Properties.Settings.Default.StartupForm == "NewDataGroupForm")
            {
                newToolStripMenu_BtnItem_Click(null,null);
            }
            else if(Properties.Settings.Default.StartupForm == "None")
            {
                // Do Nothing
            }
            else // StartupForm value is blank - run 1st time
            {
                newToolStripMenu_BtnItem_Click(null, null);
            }

            // These tooltip settings make the hover tip appear at once, with no animation or fade.
            statusStripMdiForm.Visible = Properties.Settings.Default.StatusBarVisible;
            toolTip.ForeColor = System.Drawing.Color.Black;
            toolTip.InitialDelay = 0;
            toolTip.UseAnimation = false;
            toolTip.UseFading = false;

            // Geometry is applied last, after the startup children exist.
            this.Location = Properties.Settings.Default.MDIFormLocation;
            this.Size = Properties.Settings.Default.MDIFormSize;
            this.WindowState = Properties.Settings.Default.MDIFormWindowState;

        }

        /// <summary>
        /// number identifies the clicked entry to the MRU menu and is passed back unchanged to
        /// SetFirstFile or RemoveFile.
        /// </summary>
        private void OnMruMenuItemClicked(int number, String filename)
        {
            if (OpenDataGroupFile(filename) == true)
            {
                // A successful open moves the entry to the top. A file that is already open keeps
                // its entry; one that fails to open is removed from the list.
                mruMenu.SetFirstFile(number);
            }
            else if (!Array.Exists(this.MdiChildren, child => ((FormMbDataGroup)child).FilePath == filename))
            {
                mruMenu.RemoveFile(number);
            }
        }
        #endregion
        #region ToolStrip Events
        /// <summary>
        /// Checks the item whose Tag equals the active child's DataFormat.ToString(), for example
        /// the item tagged "Hex" when that call gives "Hex", and unchecks the rest. The button is
        /// enabled only while children exist, and the cast expects the active child to be a data
        /// group form.
        /// </summary>
        private void tsBtnDataDisplayFormat_DropDownOpening(Object sender, EventArgs e)
        {
            FormMbDataGroup frm = (FormMbDataGroup)this.ActiveMdiChild;
            foreach (ToolStripMenuItem dropDownItem in tsBtnDataDisplayFormat.DropDown.Items)
            {
                if ((string)dropDownItem.Tag == frm.DataFormat.ToString())
                {
                    dropDownItem.Checked = true;
                }
                else
                {
                    dropDownItem.Checked = false;
                }
            }

        }

        /// <summary>
        /// Sets the active child's format from the clicked item's Tag. A Tag that Enum.Parse cannot
        /// match to a DataFormat member shows the unsupported message and leaves the format as it
        /// was, though the clicked item stays checked. Only a real change marks the child as
        /// needing a save and is logged; for a child that was never saved, the path in the log text
        /// is empty.
        /// </summary>
        private void dataFormatToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            FormMbDataGroup frm = (FormMbDataGroup)this.ActiveMdiChild;

            DataFormat oldDataFormat = frm.DataFormat;

            // Uncheck all items in drop down list
            foreach (ToolStripMenuItem dropDownItem in tsBtnDataDisplayFormat.DropDown.Items)
            {
                dropDownItem.Checked = false;
            }

            // Set this item as checked
            ((ToolStripMenuItem)sender).Checked = true;
            try
            {
                frm.DataFormat = (DataFormat)Enum.Parse(typeof(DataFormat), (String)((ToolStripMenuItem)sender).Tag);
            }
            catch
            {
                MessageBox.Show("Unsupported data format selected",
                             "Modbus Protocol Tester",
                              MessageBoxButtons.OK,
                               MessageBoxIcon.Hand);

            }
            if (oldDataFormat != frm.DataFormat)
            {
                frm.SaveRequired = true;
                applnLog.TraceEvent(TraceEventType.Information, 0, // For event logging
                        "Data format changed in " + frm.FilePath + " to " + frm.DataFormat.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Hover handler for the status label. It hides any balloon, switches to a plain tip, and
        /// shows either "Disconnected" just right of the label or a three-line connected summary 30
        /// px higher. The duration is whole hours from TotalHours plus the minute and second parts,
        /// so 26 h 5 min 3 s reads "26 hrs, 5 mins, 3 secs".
        /// </summary>
        private void tsLabelCommStatus_MouseHover(Object sender, EventArgs e)
        {
            // Raises the form's own MouseHover event before the tip is shown.
            base.OnMouseHover(e);
            toolTip.IsBalloon = false;
            toolTip.Hide(this);
            Point p = tsLabelCommStatus.Bounds.Location;
            p = this.PointToClient(this.statusStripMdiForm.PointToScreen(p));
            string tipString = "Disconnected";
            if (MbMasterDriver.commParams.isConnected == true)
            {
                p.Offset(new Point(6, -30)); // [Offset x,y]
                if (MbMasterDriver.commParams.mbTcpMode == true)
                {
                    TimeSpan onlineTimeSpan = DateTime.Now - MbMasterDriver.commParams.lastConnected;
                    tipString = String.Format(
                        "Connected to {0} for {1} hrs, {2} mins, {3} secs\n - Last connected at {4}\n - Last disconnected at {5}",
                        MbMasterDriver.commParams.ipAddress,
                        (int)onlineTimeSpan.TotalHours,
                        onlineTimeSpan.Minutes,
                        onlineTimeSpan.Seconds,
                        MbMasterDriver.commParams.lastConnected,
                        MbMasterDriver.commParams.lastDisconnected);
                }
                else
                {
                    TimeSpan onlineTimeSpan = DateTime.Now - MbMasterDriver.commParams.lastConnected;
                    tipString = String.Format(
                        "Connected on {0} for {1} hrs, {2} mins, {3} secs\n - Last connected at {4}\n - Last disconnected at {5}",
                        MbMasterDriver.commParams.portName,
                        (int)onlineTimeSpan.TotalHours,
                        onlineTimeSpan.Minutes,
                        onlineTimeSpan.Seconds,
                        MbMasterDriver.commParams.lastConnected,
                        MbMasterDriver.commParams.lastDisconnected);
                }
            }
            else
            {
                p.Offset(new Point(6, 0)); //Off set this tool tip by a few px.
            }
            toolTip.Show(tipString, this, p);
        }
        /// <summary>
        /// Show was called without a duration, so the hover tip stays until this Hide.
        /// </summary>
        private void tsLabelCommStatus_MouseLeave(Object sender, EventArgs e)
        {
            toolTip.Hide(this);
        }

        /// <summary>
        /// The startup connect is triggered from Shown rather than Load, so the window already
        /// exists on screen when the connect thread posts its UI updates.
        /// </summary>
        private void FormMDIParent_Shown(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.ReconnectOnStartup)
            {
                connectToolStripMenu_BtnItem_Click(null, null);
            }
        }

        /// <summary>
        /// Called by a data group child when its socket closed during a transaction. It logs,
        /// disconnects through CloseConnection and, if auto-reconnection is on, arms the
        /// reconnection timer; the timer is armed even when the disconnect reported failure.
        /// </summary>
        public void SocketConnectionClosed(FormMbDataGroup child)
        {
            applnLog.TraceEvent(TraceEventType.Error, 0,  // For event logging
                "Socket connection closed when transacting with device");
            // Try closing the connection. If we succeed, update UI components
            CloseConnection();
            if (Properties.Settings.Default.AutoReconnectionEnabled)
            {
                StartAutoReconnectTimer();
            }
        }
        

        /// <summary>
        /// Parameterless signature used to post SetUIinConnectedState and SetUIinDisconnectedState
        /// through BeginInvoke.
        /// </summary>
        private delegate void UpdateUIWithConnStateDelegate();

        /// <summary>
        /// Starts polling in every open child; with no children, nothing happens.
        /// </summary>
        private void tsBtnStartPollAll_Click(object sender, EventArgs e)
        {
            foreach (FormMbDataGroup child in this.MdiChildren)
            {
                child.StartPolling();
            }
        }

        /// <summary>
        /// Stops polling in every open child; the cast expects each child to be a data group form.
        /// </summary>
        private void tsBtnStopPollAll_Click(object sender, EventArgs e)
        {
            foreach (FormMbDataGroup child in this.MdiChildren)
            {
                child.StopPolling();
            }
        }

        /// <summary>
        /// The Contents item is hidden in the designer, so this runs only if that item is made
        /// visible.
        /// </summary>
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this,"MsthUserManual.chm",HelpNavigator.TableOfContents);
        }


        #region Device Simulator Project Launch
       /// <summary>
       /// Process started by this window's own start command. It stays set after the simulator
       /// exits, and the next start checks HasExited on it.
       /// </summary>
       private Process MbTcpDeviceSimulatorProcess = null; // The launched simulator process

        // Launches the Modbus TCP device simulator
        private void StartMbTcpDevSimToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // See if the process launched earlier from this instance is still running,
            // if it is, return control
            if (MbTcpDeviceSimulatorProcess != null)
            {
                // First check: the simulator this window started is still running.
                if (MbTcpDeviceSimulatorProcess.HasExited == false)
                {
                    MessageBox.Show("Modbus TCP device simulator is already running",
                        "Start Device Simulator",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);

                    applnLog.TraceEvent(TraceEventType.Warning, 0, // For event logging
                            "Attempt to start a Modbus TCP device simulator when one is already running");
                    return;
                }
            }

            // We are here, this means we are not running & we must launch
            // Check for any other running instance. Just to be safe.
            Process[] procList = Process.GetProcesses();
            // Second check: a simulator started elsewhere, matched by process name only.
            foreach (Process proc in procList)
            {
                if (proc.ProcessName == "GALTETRA_C")
                {
                    MessageBox.Show("Modbus TCP device simulator is already running",
                        "Start Device Simulator",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);

                    applnLog.TraceEvent(TraceEventType.Warning, 0, // For event logging
                            "Attempt to start a Modbus TCP device simulator when one is already running");
                    return;
                }
            }

            try
            {
                // Started by file name alone, so GALTETRA_C.exe must be findable from the working
                // directory or the search path.
                MbTcpDeviceSimulatorProcess = Process.Start("GALTETRA_C.exe");

                applnLog.TraceEvent(TraceEventType.Information, 0, // For event logging
                        "Modbus TCP Device Simulator started successfully");
            }
            catch (Exception exc)
            {
                MessageBox.Show("Could not start Modbus TCP device simulator." + exc.Message,
                       "Start Device Simulator",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Hand);

                applnLog.TraceEvent(TraceEventType.Error, 0, // For event logging
                        "Could not start Modbus TCP device simulator." + exc.Message);
            }
        }

        /// <summary>
        /// After confirmation, Reset returns every setting to its default and Save writes the
        /// defaults. The flag then keeps FormClosing from saving the current values over them, and
        /// Close runs the normal closing path.
        /// </summary>
        private void resetSettingsAndExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult ansToResetConfirmation = MessageBox.Show("IMPORTANT: Reset settings to default" +
                " will cause your changes to the" + 
                " settings to be lost. Continue?",
                "Settings reset reconfirmation",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation);

            if (ansToResetConfirmation == DialogResult.Yes)
            {
                applnLog.TraceEvent(TraceEventType.Information, 0, "MPT exiting after resetting settings to default");
                Properties.Settings.Default.Reset();
                Properties.Settings.Default.Save();
                bSaveSettingsB4Exit = false;

                this.Close();
            }
        }

        /// <summary>
        /// A blank log file name is refused with a hint. Otherwise the file name is passed to
        /// Notepad, and any start failure only shows the exception text.
        /// </summary>
        private void viewEventLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.EventLogFileName.Length==0)
            {
                MessageBox.Show("Event log file name is blank. \nPlease" +
                    " setup event logging under \"Tools->Set Options\" "+
                    "menu before trying to view the log file.",
                        "No event log file",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);

                return;
            }
            try
            {
                Process.Start("notepad.exe", 
                    Properties.Settings.Default.EventLogFileName);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                
            }
        }
        
        // Kills an instance of the modbus device simulator
        private void StopMbTcpDevSimToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Check if a device simulator process is running,
            // if it is, kill it
            Process[] procList = Process.GetProcesses();
            // Only the first process with the simulator's name is stopped, and the return skips
            // the not-found message.
            foreach (Process proc in procList)
            {
                if (proc.ProcessName == "GALTETRA_C")
                {
                    StopMbTcpDeviceSimulator(proc); // stop it
                    return;
                }
            }

            // If we are here, that means that the device simulator was not found
            // running.
            MessageBox.Show("No instance of the Modbus TCP Device Simulator was found running",
                        "Stop Device Simulator",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);

            applnLog.TraceEvent(TraceEventType.Warning, 0, // For event logging
                      "Attempt to stop Modbus TCP device simulator when none is running");
        }

        /// <summary>
        /// Kills the given process and waits up to 2000 ms for it to end. It returns true with a
        /// success message if the process exited in time, and false with a message and a log entry
        /// if not. It also returns false if Kill or the wait threw, for example because the process
        /// had already ended or access was denied.
        /// </summary>
        private bool StopMbTcpDeviceSimulator(Process deviceSimulator)
        {
            try
            {
                deviceSimulator.Kill();
                // Kill it and wait for it to exit.
                if (deviceSimulator.WaitForExit(2000) == false) // max 2 secs
                {
                    MessageBox.Show("Modbus TCP Device Simulator could not be stopped",
                        "Stop Device Simulator",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    applnLog.TraceEvent(TraceEventType.Error, 0, // For event logging
                        "Modbus TCP device simulator did not exit even after two seconds of killing it");
                    return false;
                }
                else
                {
                    MessageBox.Show("Modbus TCP Device Simulator stopped successfully",
                "Stop Device Simulator",
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
                    applnLog.TraceEvent(TraceEventType.Information, 0, // For event logging
                        "Modbus TCP device simulator stopped successfully");
                    return true;
                }
            }
            catch (Exception exc1)
            {
                MessageBox.Show("Error stopping Modbus TCP Device Simulator: " + exc1.Message,
                    "Stop Device Simulator",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                applnLog.TraceEvent(TraceEventType.Error, 0, // For event logging
                    "Error stopping Modbus TCP Device Simulator: " + exc1.Message);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Passes a fixed web address to Process.Start, which opens it with the shell's default
        /// handler.
        /// </summary>
        private void onlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.colwaysolutions.com/topic-based-user-manual.html");
        }
    }
}
