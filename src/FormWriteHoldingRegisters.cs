/*
 * Gives the shared write dialog holding-register controls: the base form creates each through
 * NewItem and labels it through SetItemAddress whenever the address or length text changes.
 */
using System;
using System.Windows.Forms;
using HoldingRegistersControlLibrary;

namespace DrataNix
{
    /// <summary>
    /// Asks for the holding registers to write: flowLayoutPanelHRs holds one
    /// HoldingRegisterControl per register.
    /// </summary>
    public class FormWriteHoldingRegisters : FormWriteItems
    {
        public System.Windows.Forms.FlowLayoutPanel flowLayoutPanelHRs;

        public FormWriteHoldingRegisters()
            : base("Write Holding Registers")
        {
            // The base constructor has already run NewItem for the first control, so neither
            // override may rely on this field.
            flowLayoutPanelHRs = flowLayoutPanelItems;
        }

        protected override Control NewItem()
        {
            return new HoldingRegisterControl();
        }

        protected override void SetItemAddress(Control item, int address)
        {
            ((HoldingRegisterControl)item).lblAddress.Text = address.ToString();
        }
    }
}
