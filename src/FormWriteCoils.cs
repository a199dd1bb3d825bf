using System;
using System.Windows.Forms;
using CoilsControlLibrary;

namespace DrataNix
{
    /// <summary>
    /// Asks for the coils to write: flowLayoutPanelCoils holds one CoilControl per coil.
    /// </summary>
    public class FormWriteCoils : FormWriteItems
    {
        public System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCoils;

        public FormWriteCoils()
            : base("Write Coils")
        {
            flowLayoutPanelCoils = flowLayoutPanelItems;
        }

        protected override Control NewItem()
        {
            return new CoilControl();
        }

        protected override void SetItemAddress(Control item, int address)
        {
            ((CoilControl)item).lblAddress.Text = address.ToString();
        }
    }
}
