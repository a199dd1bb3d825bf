using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DrataNix.Properties;
using Xunit;

// WinForms and MbMasterDriver.commParams are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrataNix.Tests
{
    /// <summary>
    /// Base of the tests: default settings, the main window as the program starts it, the device
    /// simulator on a free port, and answers to modal dialogs from a timer.
    /// </summary>
    public abstract class GuiTest : IDisposable
    {
        protected FormMDIParent main;
        protected Process device;
        protected int devicePort;
        /// <summary>
        /// Texts of the message boxes answered so far.
        /// </summary>
        protected List<string> messages = new List<string>();
        private static HashSet<Form> answered = new HashSet<Form>();
        protected string tempDir = Path.Combine(Path.GetTempPath(), "dntest" + Guid.NewGuid().ToString("N"));

        protected GuiTest()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(tempDir);
            Settings.Default.Reset();
        }

        /// <summary>
        /// Creates and shows the main window, as Program.Main does after authorising the library.
        /// </summary>
        protected FormMDIParent StartMain()
        {
            new MbMasterDriver();
            main = new FormMDIParent();
            main.Show();
            Pump(200);
            return main;
        }

        protected void StartDevice()
        {
            if (devicePort == 0)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                devicePort = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
            }
            device = Process.Start("./GALTETRA_C.exe", devicePort.ToString());
            Assert.True(WaitFor(() =>
            {
                try
                {
                    new TcpClient("127.0.0.1", devicePort).Close();
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            }));
            Settings.Default.ModbusPortNo = (uint)devicePort;
            MbMasterDriver.commParams.tcpPortNo = (uint)devicePort;
        }

        protected void StopDevice()
        {
            if (device != null && !device.HasExited)
            {
                device.Kill();
                device.WaitForExit();
            }
        }

        /// <summary>
        /// Connects through Communication > Connect and waits for the window to go online.
        /// </summary>
        protected void Connect()
        {
            Click("connectToolStripMenuItem");
            Assert.True(WaitFor(() => main.tsLabelCommStatus.Text == "Online"));
        }

        public virtual void Dispose()
        {
            StopDevice();
            if (main != null && !main.IsDisposed)
            {
                foreach (FormMbDataGroup child in main.MdiChildren)
                {
                    child.SaveRequired = false;
                }
                main.Close();
                main.Dispose();
            }
            if (MbMasterDriver.commParams.isConnected)
            {
                MbMasterDriver.Disconnect();
            }
            Directory.Delete(tempDir, true);
        }

        /// <summary>
        /// Processes window messages for the given time.
        /// </summary>
        protected static void Pump(int ms)
        {
            WaitFor(() => false, ms);
        }

        /// <summary>
        /// Processes window messages until the condition holds; false after the time limit.
        /// </summary>
        protected static bool WaitFor(Func<bool> condition, int ms = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > ms)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// A field of the object, declared in its class or a base class.
        /// </summary>
        protected static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
        }

        /// <summary>
        /// Clicks a menu item or toolbar button of the main window by its field name.
        /// </summary>
        protected void Click(string itemName)
        {
            Field<ToolStripItem>(main, itemName).PerformClick();
            Pump(50);
        }

        /// <summary>
        /// Hands the next modal form that matches to the handler, from a timer on this thread.
        /// </summary>
        protected static void Answer(Func<Form, bool> match, Action<Form> handler)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.Visible && match(form) && answered.Add(form))
                    {
                        timer.Stop();
                        handler(form);
                        return;
                    }
                }
            };
            timer.Start();
        }

        protected static void Answer<T>(Action<T> handler) where T : Form
        {
            Answer(form => form is T, form => handler((T)form));
        }

        /// <summary>
        /// Answers the next file, font or colour dialog of type T: fill sets it up, then OK.
        /// </summary>
        protected static void AnswerDialog<T>(Action<T> fill) where T : CommonDialog
        {
            Answer(form => form.GetType().Name == "DialogForm" && Field<CommonDialog>(form, "owner") is T, form =>
            {
                T dialog = (T)Field<CommonDialog>(form, "owner");
                fill(dialog);
                Field<Button>(dialog, dialog is FileDialog ? "openSaveButton" : "okButton").PerformClick();
            });
        }

        protected static void AnswerFile(string path)
        {
            AnswerDialog<FileDialog>(dialog => Field<ComboBox>(dialog, "fileNameComboBox").Text = path);
        }

        /// <summary>
        /// Answers the next message box, keeping its text in messages. A message box shown by
        /// another thread is closed on that thread.
        /// </summary>
        protected void AnswerMessage(DialogResult answer)
        {
            Answer(form => form.GetType().Name == "MessageBoxForm", form =>
            {
                messages.Add(Field<string>(form, "msgbox_text"));
                form.BeginInvoke(new MethodInvoker(() => form.DialogResult = answer));
            });
        }
    }
}
