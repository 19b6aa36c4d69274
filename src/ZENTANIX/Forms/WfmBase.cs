using System;
using System.Windows.Forms;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// Base of the editors shown as MDI children beside the tree. Activating one shows its help
    /// page; closing one tells Glob.FrmClosed its type name.
    /// </summary>
    public class WfmBase : Form
    {
        /// <summary>
        /// True while the editor is hidden instead of closed.
        /// </summary>
        public bool IsHidden { get; set; }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                IsHidden = false;
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            Glob.ShowHelp(GetType().Name);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            Glob.FrmClosed.DoChange(GetType().Name);
        }
    }
}
