// Stand-in for an outside collapsible splitter control: a Splitter that hides and shows the
// control it collapses, toggled by a click or through IsCollapsed.
using System;
using System.Windows.Forms;

namespace CollapsibleSplitterLib
{
    /// <summary>
    /// A splitter that collapses ControlToHide.
    /// </summary>
    public class CollapsibleSplitter : Splitter
    {
        /// <summary>
        /// The control that collapsing hides.
        /// </summary>
        public Control ControlToHide;
        private bool collapsed;

        public CollapsibleSplitter()
        {
            BackColor = System.Drawing.SystemColors.ControlDark;
        }

        /// <summary>
        /// True while ControlToHide is hidden.
        /// </summary>
        public bool IsCollapsed
        {
            get { return collapsed; }
            set
            {
                collapsed = value;
                ControlToHide.Visible = !value;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            IsCollapsed = !IsCollapsed;
        }
    }
}
