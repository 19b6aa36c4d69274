using System.Windows.Forms;
using ZENTANIX.Dal;
using ZENTANIX.Pol;

namespace ZENTANIX
{
    /// <summary>
    /// Picks the serial port the radio is reached through.
    /// </summary>
    public class SetComm : Form
    {
    }

    /// <summary>
    /// Reads or writes the radio's whole memory with a progress bar.
    /// </summary>
    public class ProgressForm : Form
    {
        public SRadio StruRadio { get; set; }

        public OperateResult OperateResult { get; private set; }

        public void SetTitle(string title)
        {
            Text = title;
        }

        public void SetOptype(EnumOperRadio type)
        {
        }
    }

    /// <summary>
    /// Asks for the radio's password.
    /// </summary>
    public class WfmPwdInput : Form
    {
        public string PwdResut { get; private set; }
    }

    /// <summary>
    /// Reads, edits and writes the radio's power tune values.
    /// </summary>
    public class TunePwr : Form
    {
    }
}
