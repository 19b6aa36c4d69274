using System.Windows.Forms;
using ZENTANIX.Dal;

namespace ZENTANIX
{
    /// <summary>
    /// Editor of a scan list.
    /// </summary>
    public class WfmScanList : WfmBase
    {
        public void SetScanMnt(TreeNode node)
        {
        }

        public void SetScanObj(SScan scan)
        {
        }

        public void CloseCurrentData()
        {
        }
    }
}
