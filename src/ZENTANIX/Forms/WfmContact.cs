using System.Text;
using System.Windows.Forms;
using ZENTANIX.Dal;
using ZENTANIX.Pol;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// Editor of a contact: name and call ID; the call type is shown only. Stored by CttIndex.
    /// </summary>
    public class WfmContact : WfmItemEditor
    {
        private static readonly string[] s_TypeKeys = { "UI_PCall", "UI_GCall", "UI_ACall", "UI_NoAddrCall" };
        private NumericUpDown m_numID;
        private TextBox m_txtType;

        public WfmContact()
            : base("GR_Contact")
        {
            AddName("UI_Name", Encoding.Default, Constant.NAME_LEN - 1);
            m_numID = AddField("UI_CallID", new NumericUpDown { Maximum = uint.MaxValue });
            m_numID.ValueChanged += Changed;
            m_txtType = AddField("UI_CallType", new TextBox { ReadOnly = true });
            ApplyTexts();
        }

        public void SetDigMnt(TreeNode node)
        {
            m_Node = node;
        }

        public void SetContact(SContact contact)
        {
            ShowItem(contact);
        }

        /// <summary>
        /// Empties the fields and lets go of the contact, which has been deleted.
        /// </summary>
        public void ClearData()
        {
            CloseCurrentData();
            m_txtName.Text = m_txtType.Text = "";
        }

        protected override void FillFields()
        {
            SContact c = (SContact)m_Node.Tag;
            m_StoredName = c.ContactName;
            m_numID.Value = c.GetContactID();
            // Analog kinds 1 to 3 and digital kinds 4 to 6 are private, group and all calls.
            m_txtType.Text = c.CallType >= 1 && c.CallType <= 7 ? Glob.GetString(s_TypeKeys[c.CallType == 7 ? 3 : (c.CallType - 1) % 3]) : "";
        }

        protected override void Store()
        {
            SContact c = (SContact)m_Node.Tag;
            c.ContactName = m_StoredName;
            c.SetContactID((uint)m_numID.Value);
            SContact[] list = MainFrm.CurrRadio.ContactList;
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i].CttIndex == c.CttIndex)
                {
                    list[i] = c;
                    break;
                }
            }
            m_Node.Tag = c;
            m_Node.Text = c.ContactName;
        }
    }
}
