using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using JCommon;
using ZENTANIX.Pol;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// Base of the contact, alarm system, scan list, group list and PTT code editors: a column of
    /// labelled fields built in code for the item in a tree node's Tag. Every change is stored at
    /// once (Store) into the radio and the node; CloseCurrentData lets go of the node.
    /// </summary>
    public abstract class WfmItemEditor : WfmBase
    {
        protected TreeNode m_Node;
        protected TextBox m_txtName;
        protected CheckedListBox m_lstMembers;
        /// <summary>
        /// The name last found valid, which Store writes.
        /// </summary>
        protected string m_StoredName;
        /// <summary>
        /// The checked members, kept current by the member list.
        /// </summary>
        protected ushort[] m_Members;

        private readonly string m_TitleKey;
        private readonly List<KeyValuePair<Label, string>> m_Labels = new List<KeyValuePair<Label, string>>();
        /// <summary>
        /// True while the fields are filled, so that their change events store nothing.
        /// </summary>
        protected bool m_Filling;
        private Encoding m_NameEnc;
        private int m_NameMax;
        private int m_Top = 12;

        protected WfmItemEditor(string titleKey)
        {
            m_TitleKey = titleKey;
            MaximizeBox = false;
            Glob.m_LangMnt.ViewElementChanged += new EventHandler<ViewElementChangedEventArgs>(LangChanged);
            // A radio loaded or read replaces the one whose item is shown.
            ViewMng.GetInstance().ViewElementChanged += (s, e) =>
            {
                CloseCurrentData();
                Hide();
            };
        }

        /// <summary>
        /// Fills the fields from the item in m_Node.Tag.
        /// </summary>
        protected abstract void FillFields();

        /// <summary>
        /// Stores the fields into the radio, m_Node.Tag and m_Node.Text.
        /// </summary>
        protected abstract void Store();

        /// <summary>
        /// Adds a labelled field below the others.
        /// </summary>
        protected T AddField<T>(string key, T ctrl) where T : Control
        {
            Label lbl = new Label { Location = new Point(12, m_Top + 3), AutoSize = true };
            m_Labels.Add(new KeyValuePair<Label, string>(lbl, key));
            ctrl.Location = new Point(120, m_Top);
            ctrl.Width = 240;
            Controls.Add(lbl);
            Controls.Add(ctrl);
            m_Top += ctrl.Height + 8;
            ClientSize = new Size(375, m_Top + 4);
            return ctrl;
        }

        /// <summary>
        /// Adds the name box: a name of 1 to maxBytes bytes is stored as typed, any other is
        /// refused when the box is left and the stored name shown again.
        /// </summary>
        protected void AddName(string key, Encoding enc, int maxBytes)
        {
            m_NameEnc = enc;
            m_NameMax = maxBytes;
            m_txtName = AddField(key, new TextBox());
            m_txtName.TextChanged += new EventHandler(Changed);
            m_txtName.Leave += new EventHandler(NameLeave);
        }

        /// <summary>
        /// Adds the member list; at most Constant.MAX_CHANNEL members can be checked.
        /// </summary>
        protected void AddMembers()
        {
            m_lstMembers = AddField("UI_Members", new CheckedListBox { Height = 250, CheckOnClick = true });
            m_lstMembers.ItemCheck += new ItemCheckEventHandler(MemberCheck);
        }

        /// <summary>
        /// Adds a choice to the member list, checked when m_Members holds its value.
        /// </summary>
        protected void AddMember(int value, string text)
        {
            int i = m_lstMembers.Items.Add(new ComboItem { Value = value.ToString(), TextZh = text, TextEn = text });
            m_lstMembers.SetItemChecked(i, Array.IndexOf(m_Members, (ushort)value) >= 0);
        }

        /// <summary>
        /// Shows the item of the node given before.
        /// </summary>
        protected void ShowItem(object item)
        {
            m_Node.Tag = item;
            Enabled = true;
            Fill();
        }

        protected void Fill()
        {
            if (m_Node == null)
            {
                return;
            }
            m_Filling = true;
            try
            {
                if (m_lstMembers != null)
                {
                    m_lstMembers.Items.Clear();
                }
                FillFields();
                if (m_txtName != null)
                {
                    m_txtName.Text = m_StoredName;
                }
            }
            finally
            {
                m_Filling = false;
            }
        }

        protected void Changed(object sender, EventArgs e)
        {
            if (m_Filling || m_Node == null)
            {
                return;
            }
            if (m_txtName != null && NameFits())
            {
                m_StoredName = m_txtName.Text;
            }
            Store();
        }

        /// <summary>
        /// The number at the end of the node's name, from 1 (nd2_ScanList_3 gives 3).
        /// </summary>
        protected int NodeNo()
        {
            return int.Parse(m_Node.Name.Substring(m_Node.Name.LastIndexOf('_') + 1));
        }

        /// <summary>
        /// Lets go of the node and its item; the fields stay disabled until the next item.
        /// </summary>
        public void CloseCurrentData()
        {
            m_Node = null;
            Enabled = false;
        }

        /// <summary>
        /// Sets the texts of the current language; the fields are filled again.
        /// </summary>
        protected virtual void ApplyTexts()
        {
            Text = Glob.GetString(m_TitleKey);
            foreach (KeyValuePair<Label, string> p in m_Labels)
            {
                p.Key.Text = Glob.GetString(p.Value);
            }
            Fill();
        }

        private void LangChanged(object sender, ViewElementChangedEventArgs e)
        {
            ApplyTexts();
        }

        private bool NameFits()
        {
            return m_txtName.Text.Length > 0 && m_NameEnc.GetByteCount(m_txtName.Text) <= m_NameMax;
        }

        private void NameLeave(object sender, EventArgs e)
        {
            if (m_Node != null && !NameFits())
            {
                Glob.Print(m_txtName.Text.Length == 0 ? Glob.GetString("WM_ZoneNameEmpty") : string.Format(Glob.GetString("WM_NameTooLong"), m_NameMax));
                Fill();
            }
        }

        private void MemberCheck(object sender, ItemCheckEventArgs e)
        {
            if (m_Filling)
            {
                return;
            }
            if (e.NewValue == CheckState.Checked && m_lstMembers.CheckedItems.Count >= Constant.MAX_CHANNEL)
            {
                e.NewValue = e.CurrentValue;
                return;
            }
            // ItemCheck comes before the check changes: the item's new state is taken from e.
            m_Members = new ushort[Constant.MAX_CHANNEL];
            int n = 0;
            for (int i = 0; i < m_lstMembers.Items.Count; i++)
            {
                if (i == e.Index ? e.NewValue == CheckState.Checked : m_lstMembers.GetItemChecked(i))
                {
                    m_Members[n++] = ushort.Parse(((ComboItem)m_lstMembers.Items[i]).Value);
                }
            }
            Changed(sender, e);
        }
    }
}
