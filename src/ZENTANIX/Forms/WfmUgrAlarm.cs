/*
 * Edits one emergency alarm system kept in the Tag of the tree node given to SetSelObj, which must
 * be set before SetUrgAlarm shows it. FillFields copies the record's name, alarm type and MDC ID
 * into the controls, and any change to them goes to Changed. Store writes the values back into the
 * record, into the radio's AlarmSys at the node's index, and into the node's Tag, Text and Name.
 */
using System.Text;
using System.Windows.Forms;
using ZENTANIX.Dal;
using ZENTANIX.Pol;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// Editor of an emergency alarm system: name, alarm type and MDC ID. Stored at the node's
    /// position; the node's name follows the MDC ID.
    /// </summary>
    public class WfmUgrAlarm : WfmItemEditor
    {
        private ComboBox m_cmbType;
        private NumericUpDown m_numMdc;

        public WfmUgrAlarm()
            : base("GR_UrgSys")
        {
            // The length limit is one less than Constant.NAME_LEN.
            AddName("UI_Name", Encoding.Default, Constant.NAME_LEN - 1);
            m_cmbType = AddField("UI_AlarmType", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            m_cmbType.SelectedIndexChanged += Changed;
            m_numMdc = AddField("UI_MdcID", new NumericUpDown { Maximum = ushort.MaxValue });
            m_numMdc.ValueChanged += Changed;
            ApplyTexts();
        }

        public void SetSelObj(TreeNode node)
        {
            m_Node = node;
        }

        public void SetUrgAlarm(SAlarmSys alarm)
        {
            ShowItem(alarm);
        }

        protected override void ApplyTexts()
        {
            // The combo box's items are replaced while m_Filling is true, so any
            // SelectedIndexChanged this raises happens with it set.
            m_Filling = true;
            Glob.UpdateCombobox(new ComboBox[] { m_cmbType }, new string[] { "AlarmType" });
            m_Filling = false;
            base.ApplyTexts();
        }

        protected override void FillFields()
        {
            SAlarmSys a = (SAlarmSys)m_Node.Tag;
            m_StoredName = a.SysName;
            Glob.Comb.SelectValue(m_cmbType, a.GetAlarmAndID(EmAlarmAndID.AlarmType));
            m_numMdc.Value = a.GetAlarmAndID(EmAlarmAndID.MDC);
        }

        protected override void Store()
        {
            SAlarmSys a = (SAlarmSys)m_Node.Tag;
            a.SysName = m_StoredName;
            a.SetAlarmAndID(EmAlarmAndID.AlarmType, Glob.Comb.GetSelectedValue(m_cmbType));
            a.SetAlarmAndID(EmAlarmAndID.MDC, (int)m_numMdc.Value);
            // Written at the node's index, so the node's position under its parent must match the
            // record's position in AlarmSys.
            MainFrm.CurrRadio.AlarmSys[m_Node.Index] = a;
            m_Node.Tag = a;
            m_Node.Text = a.SysName;
            // The name is rebuilt from the stored MDC ID, so an ID of 77 gives nd2_AlaSys_77.
            m_Node.Name = "nd2_AlaSys_" + a.GetAlarmAndID(EmAlarmAndID.MDC);
        }
    }
}
