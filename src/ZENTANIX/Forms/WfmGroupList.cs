using System.Text;
using System.Windows.Forms;
using ZENTANIX.Dal;
using ZENTANIX.Pol;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// Editor of a digital group list: name and member digital contacts. Stored at the position
    /// its node's name gives (nd3_GroupList_N is list N); a new list is stored when shown.
    /// </summary>
    public class WfmGroupList : WfmItemEditor
    {
        public WfmGroupList()
            : base("GR_GroupList")
        {
            AddName("UI_Name", Encoding.GetEncoding("GB2312"), Constant.LIST_NAME_LEN);
            AddMembers();
            ApplyTexts();
            // A deleted contact leaves the choices.
            Glob.m_DigCallMnt.ViewElementChanged += (s, e) => Fill();
        }

        public void SetGroupMnt(TreeNode node)
        {
            m_Node = node;
        }

        public void SetGroupObj(SGroup group)
        {
            ShowItem(group);
            if (NodeNo() > MainFrm.CurrRadio.GetValidGroupListCount())
            {
                Store();
            }
        }

        protected override void FillFields()
        {
            SGroup g = (SGroup)m_Node.Tag;
            m_StoredName = Encoding.GetEncoding("GB2312").GetString(g.GroupName).TrimEnd('\0');
            m_Members = g.Members;
            foreach (SContact c in MainFrm.CurrRadio.ContactList)
            {
                if (c.CttIndex == 0 || c.CallType == 0)
                {
                    break;
                }
                if (c.CallType >= (byte)EmContactProp.DigPrivate && c.CallType <= (byte)EmContactProp.DigNoAddr)
                {
                    AddMember(c.CttIndex, c.ContactName);
                }
            }
        }

        protected override void Store()
        {
            SGroup g = (SGroup)m_Node.Tag;
            g.GroupName = SGroup.NameBytes(m_StoredName);
            g.Members = m_Members;
            MainFrm.CurrRadio.Groups[NodeNo() - 1] = g;
            m_Node.Tag = g;
            m_Node.Text = m_StoredName;
        }
    }
}
