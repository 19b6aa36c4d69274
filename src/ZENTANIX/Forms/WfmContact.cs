using System.Windows.Forms;
using ZENTANIX.Dal;

namespace ZENTANIX
{
    /// <summary>
    /// Editor of a contact.
    /// </summary>
    public class WfmContact : WfmBase
    {
        public void SetDigMnt(TreeNode node)
        {
        }

        public void SetContact(SContact contact)
        {
        }

        public void CloseCurrentData()
        {
        }

        public void ClearData()
        {
        }
    }
}
