using System.Windows.Forms;
using ZENTANIX.Dal;

namespace ZENTANIX
{
    /// <summary>
    /// Editor of a PTT DTMF code.
    /// </summary>
    public class WfmDtmfPttTemp : WfmBase
    {
        public void SetMnt(TreeNode node)
        {
        }

        public void SetPttTemp(SPttDTMFCode code)
        {
        }

        public void CloseCurrentData()
        {
        }
    }
}
