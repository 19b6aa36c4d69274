using System;
using System.Windows.Forms;
using ZENTANIX.Dal;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// Editor of an analog channel.
    /// </summary>
    public class WfmAnalog : WfmBase
    {
        public event EventHandler<ChanChangedEventArgs> ChannelChanged;

        public void SetChanelMnnd(TreeNode node)
        {
        }

        public void SetZone(SZone zone)
        {
        }

        public void SetAnalogChannel(SAnalogChannel channel)
        {
        }

        public void CloseCurrentData()
        {
        }
    }
}
