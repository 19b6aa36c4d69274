using System;
using System.Windows.Forms;
using ZENTANIX.Dal;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// Editor of an digital channel.
    /// </summary>
    public class WfmDigit : WfmBase
    {
        public event EventHandler<ChanChangedEventArgs> ChannelChanged;

        public void SetChanelMnnd(TreeNode node)
        {
        }

        public void SetZone(SZone zone)
        {
        }

        public void SetDigChannel(SDigitalChannel channel)
        {
        }

        public void CloseCurrentData()
        {
        }
    }
}
