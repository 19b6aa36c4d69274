using System.Text;
using System.Windows.Forms;
using ZENTANIX.Pol;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// Asks for a zone's name, for a new zone or a rename. OK keeps the dialog open while the name
    /// is empty or longer than the zone's name field holds.
    /// </summary>
    public class AddEditZone : FieldDialog
    {
        private TextBox m_txtName;

        public AddEditZone(EditType type)
            : this(type, new TextBox())
        {
        }

        private AddEditZone(EditType type, TextBox name)
            : base(Glob.GetString(type == EditType.ADD ? "UI_AddZone" : "UI_Rename"), "UI_ZoneName", name)
        {
            m_txtName = name;
        }

        public string ZoneName
        {
            get { return m_txtName.Text.Trim(); }
            set { m_txtName.Text = value; }
        }

        protected override bool Accept()
        {
            if (ZoneName.Length == 0)
            {
                MessageBox.Show(this, Glob.GetString("WM_ZoneNameEmpty"));
                return false;
            }
            // The name field is ZONE_NAME_LEN bytes with the closing zero.
            if (Encoding.Default.GetByteCount(ZoneName) > Constant.ZONE_NAME_LEN - 1)
            {
                MessageBox.Show(this, string.Format(Glob.GetString("WM_NameTooLong"), Constant.ZONE_NAME_LEN - 1));
                return false;
            }
            return true;
        }
    }
}
