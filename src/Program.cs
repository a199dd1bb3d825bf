using System;
using System.Windows.Forms;

namespace DrataNix
{
    /// <summary>
    /// The start of DrataNix.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Authorises the Modbus master library once, through the MbMasterDriver constructor, which
        /// throws when the library refuses, then runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new MbMasterDriver();
            Application.Run(new FormMDIParent());
        }
    }
}
