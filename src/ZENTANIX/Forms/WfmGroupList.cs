using System.Windows.Forms;
using ZENTANIX.Dal;

namespace ZENTANIX
{
    /// <summary>
    /// Editor of a digital group list.
    /// </summary>
    public class WfmGroupList : WfmBase
    {
        public void SetScanMnt(TreeNode node)
        {
        }

        public void SetScanObj(SGroup group)
        {
        }

        public void CloseCurrentData()
        {
        }
    }
}
