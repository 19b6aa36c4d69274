using System.Windows.Forms;

namespace ZENTANIX
{
    /// <summary>
    /// Reached from the read/write parameters menu item, which MainFrm hides.
    /// </summary>
    public class WfmReadWritePara : Form
    {
    }

    /// <summary>
    /// Reached from the print memory menu item, which MainFrm hides.
    /// </summary>
    public class Form1 : Form
    {
    }
}
