using System.Text;
using System.Windows.Forms;
using ZENTANIX.Dal;
using ZENTANIX.Pol;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// Editor of a scan list: name and member channels of the radio's zones. Stored at the
    /// position its node's name gives (nd2_ScanList_N is list N).
    /// </summary>
    public class WfmScanList : WfmItemEditor
    {
        public WfmScanList()
            : base("UI_ScanName")
        {
            AddName("UI_Name", Encoding.GetEncoding("GB2312"), Constant.LIST_NAME_LEN);
            AddMembers();
            ApplyTexts();
        }

        public void SetScanMnt(TreeNode node)
        {
            m_Node = node;
        }

        /// <summary>
        /// Shows the list; a new one (MainFrm.CreateNewScan) is stored into the radio at once.
        /// </summary>
        public void SetScanObj(SScan scan)
        {
            ShowItem(scan);
            if (MainFrm.CreateNewScan)
            {
                Store();
            }
        }

        protected override void FillFields()
        {
            SScan s = (SScan)m_Node.Tag;
            m_StoredName = Encoding.GetEncoding("GB2312").GetString(s.ScanName).TrimEnd('\0');
            m_Members = s.Members;
            foreach (SZone z in MainFrm.CurrRadio.ZoneList.Zones)
            {
                for (int i = 0; z.ZoneNo != 0 && i < Glob.GetChannelCount(z); i++)
                {
                    SChannel c = z.Channels[i];
                    string alias = c.GetChannelType() == ChannelType.Analog ? Glob.ConvertToAnaChannel(c.ChanDatas).ChannelAlias : Glob.ConvertToDigChannel(c.ChanDatas).ChannelAlias;
                    AddMember(z.ZoneNo << 8 | c.GetChannelNo(), z.ZoneName + " - " + alias);
                }
            }
        }

        protected override void Store()
        {
            SScan s = (SScan)m_Node.Tag;
            s.ScanName = SGroup.NameBytes(m_StoredName);
            s.Members = m_Members;
            MainFrm.CurrRadio.ScanList[NodeNo() - 1] = s;
            m_Node.Tag = s;
            m_Node.Text = m_StoredName;
        }
    }
}
