/*
 * Builds a modal dialog that collects a device ID, a start address and a length, and keeps a
 * scrolling panel of per-item controls sized and labelled to match. Text changes in the address or
 * length box call UpdateItemControls, which asks the subclass for new controls through NewItem and
 * labels every control through SetItemAddress. The constructor runs one update after the designer
 * setup, so the default length of 1 shows one item at address 1.
 */
using System;
using System.Windows.Forms;

namespace DrataNix
{
    /// <summary>
    /// Base of the write dialogs: device ID, 1-based address and length, and a flow panel that
    /// always holds one item control per item, in address order, as many as tbLength says. The
    /// caller reads the items after OK.
    /// </summary>
    public abstract class FormWriteItems : System.Windows.Forms.Form
    {
        public System.Windows.Forms.TextBox tbDevID;
        public System.Windows.Forms.TextBox tbAddress;
        public System.Windows.Forms.TextBox tbLength;
        protected System.Windows.Forms.FlowLayoutPanel flowLayoutPanelItems;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        protected FormWriteItems(string title)
        {
            InitializeComponent();
            this.Text = title;
            UpdateItemControls(null, null);
        }

        /// <summary>
        /// A new, unlabelled control for one item.
        /// </summary>
        protected abstract Control NewItem();

        /// <summary>
        /// Shows the item's address on its control.
        /// </summary>
        protected abstract void SetItemAddress(Control item, int address);

        /// <summary>
        /// Adds or removes item controls to match the length, and labels each with its address.
        /// Text that is not a number leaves the panel as it is.
        /// </summary>
        private void UpdateItemControls(object sender, EventArgs e)
        {
            int length, address;
            if (!int.TryParse(tbLength.Text, out length) || !int.TryParse(tbAddress.Text, out address))
            {
                return;
            }
            Control.ControlCollection items = flowLayoutPanelItems.Controls;
            // A negative length clamps to zero, so every control is removed. Dispose also detaches
            // each control from the panel, which shrinks Count and ends the loop.
            while (items.Count > Math.Max(length, 0))
            {
                items[items.Count - 1].Dispose();
            }
            while (items.Count < length)
            {
                items.Add(NewItem());
            }
            for (int i = 0; i < items.Count; i++)
            {
                // Labels run upward from the start address: address 10 with length 3 gives 10, 11
                // and 12.
                SetItemAddress(items[i], address + i);
            }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbDevID = new System.Windows.Forms.TextBox();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.tbLength = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelItems = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Device ID";
            // 
            // tbDevID
            // 
            this.tbDevID.Location = new System.Drawing.Point(75, 12);
            this.tbDevID.Name = "tbDevID";
            this.tbDevID.Size = new System.Drawing.Size(40, 20);
            this.tbDevID.TabIndex = 1;
            this.tbDevID.Text = "1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(125, 15);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Address";
            // 
            // tbAddress
            // 
            this.tbAddress.Location = new System.Drawing.Point(180, 12);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(50, 20);
            this.tbAddress.TabIndex = 3;
            this.tbAddress.Text = "1";
            this.tbAddress.TextChanged += new System.EventHandler(this.UpdateItemControls);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(240, 15);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Length";
            // 
            // tbLength
            // 
            this.tbLength.Location = new System.Drawing.Point(290, 12);
            this.tbLength.Name = "tbLength";
            this.tbLength.Size = new System.Drawing.Size(40, 20);
            this.tbLength.TabIndex = 5;
            this.tbLength.Text = "1";
            this.tbLength.TextChanged += new System.EventHandler(this.UpdateItemControls);
            // 
            // flowLayoutPanelItems
            // 
            this.flowLayoutPanelItems.AutoScroll = true;
            this.flowLayoutPanelItems.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flowLayoutPanelItems.Location = new System.Drawing.Point(12, 42);
            this.flowLayoutPanelItems.Name = "flowLayoutPanelItems";
            this.flowLayoutPanelItems.Size = new System.Drawing.Size(330, 180);
            this.flowLayoutPanelItems.TabIndex = 6;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(200, 232);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(68, 27);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(274, 232);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(68, 27);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormWriteItems
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 271);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbDevID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbAddress);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbLength);
            this.Controls.Add(this.flowLayoutPanelItems);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWriteItems";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
