using System.Windows.Forms;
using ZENTANIX.Dal;
using ZENTANIX.Pol;

namespace ZENTANIX
{
    /// <summary>
    /// Editor of a PTT DTMF code: the dual tone set (1 to 4) and the code sent. Stored at the
    /// position its node's name gives (nd2_PttTemp_N is code N); a new code is stored when shown.
    /// </summary>
    public class WfmDtmfPttTemp : WfmItemEditor
    {
        private NumericUpDown m_numTone;
        private TextBox m_txtCode;

        public WfmDtmfPttTemp()
            : base("UI_PTTCode")
        {
            m_numTone = AddField("UI_DualTone", new NumericUpDown { Minimum = 1, Maximum = 4 });
            m_numTone.ValueChanged += Changed;
            m_txtCode = AddField("UI_Code", new TextBox { MaxLength = Constant.NAME_LEN - 1 });
            m_txtCode.TextChanged += Changed;
            ApplyTexts();
        }

        public void SetMnt(TreeNode node)
        {
            m_Node = node;
        }

        public void SetPttTemp(SPttDTMFCode code)
        {
            ShowItem(code);
            if (NodeNo() > MainFrm.CurrRadio.GetValidPttTempCount())
            {
                Store();
            }
        }

        protected override void FillFields()
        {
            SPttDTMFCode p = (SPttDTMFCode)m_Node.Tag;
            m_numTone.Value = p.DualToneIndex;
            m_txtCode.Text = p.Code;
        }

        protected override void Store()
        {
            SPttDTMFCode p = (SPttDTMFCode)m_Node.Tag;
            p.DualToneIndex = (byte)m_numTone.Value;
            p.Code = m_txtCode.Text;
            MainFrm.CurrRadio.PttDTMF[NodeNo() - 1] = p;
            m_Node.Tag = p;
        }
    }
}
