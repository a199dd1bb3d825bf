/*
 * Builds one 150 by 24 row: a right-aligned 50-pixel label, then an 80-pixel text box at x 59.
 * Both fields are public, so code outside can set the label and read the value.
 */
using System;
using System.Windows.Forms;

namespace HoldingRegistersControlLibrary
{
    /// <summary>
    /// One holding register of the write dialog: its address and the value to write, 0 at first.
    /// </summary>
    public class HoldingRegisterControl : System.Windows.Forms.UserControl
    {
        public System.Windows.Forms.Label lblAddress;
        public System.Windows.Forms.TextBox tbValue;

        public HoldingRegisterControl()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblAddress = new System.Windows.Forms.Label();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(3, 5);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(50, 15);
            this.lblAddress.TabIndex = 0;
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbValue
            // 
            this.tbValue.Location = new System.Drawing.Point(59, 2);
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new System.Drawing.Size(80, 20);
            this.tbValue.TabIndex = 1;
            this.tbValue.Text = "0";
            // 
            // HoldingRegisterControl
            // 
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.tbValue);
            this.Name = "HoldingRegisterControl";
            this.Size = new System.Drawing.Size(150, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
