/*
 * Callers set the address label's text and read rbOn.Checked. Both radio buttons sit in this
 * control, so checking one clears the other.
 */
using System;
using System.Windows.Forms;

namespace CoilsControlLibrary
{
    /// <summary>
    /// One coil of the write dialog: its address and an On/Off choice, Off at first.
    /// </summary>
    public class CoilControl : System.Windows.Forms.UserControl
    {
        public System.Windows.Forms.Label lblAddress;
        public System.Windows.Forms.RadioButton rbOn;
        private System.Windows.Forms.RadioButton rbOff;

        public CoilControl()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblAddress = new System.Windows.Forms.Label();
            this.rbOn = new System.Windows.Forms.RadioButton();
            this.rbOff = new System.Windows.Forms.RadioButton();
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
            // rbOn
            // 
            this.rbOn.AutoSize = true;
            this.rbOn.Location = new System.Drawing.Point(59, 3);
            this.rbOn.Name = "rbOn";
            this.rbOn.Size = new System.Drawing.Size(39, 17);
            this.rbOn.TabIndex = 1;
            this.rbOn.Text = "On";
            this.rbOn.UseVisualStyleBackColor = true;
            // 
            // rbOff
            // 
            this.rbOff.AutoSize = true;
            this.rbOff.Checked = true;
            this.rbOff.Location = new System.Drawing.Point(104, 3);
            this.rbOff.Name = "rbOff";
            this.rbOff.Size = new System.Drawing.Size(39, 17);
            this.rbOff.TabIndex = 2;
            this.rbOff.TabStop = true;
            this.rbOff.Text = "Off";
            this.rbOff.UseVisualStyleBackColor = true;
            // 
            // CoilControl
            // 
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.rbOn);
            this.Controls.Add(this.rbOff);
            this.Name = "CoilControl";
            this.Size = new System.Drawing.Size(150, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
