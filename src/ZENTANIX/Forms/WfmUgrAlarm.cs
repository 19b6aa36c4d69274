using System.Windows.Forms;
using ZENTANIX.Dal;

namespace ZENTANIX
{
    /// <summary>
    /// Editor of an emergency alarm system.
    /// </summary>
    public class WfmUgrAlarm : WfmBase
    {
        public void SetSelObj(TreeNode node)
        {
        }

        public void SetUrgAlarm(SAlarmSys alarm)
        {
        }

        public void CloseCurrentData()
        {
        }
    }
}
