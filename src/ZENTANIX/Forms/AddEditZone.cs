using System;
using System.Drawing;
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
    public class AddEditZone : Form
    {
        private TextBox m_txtName;

        public AddEditZone(EditType type)
        {
            Text = Glob.GetString(type == EditType.ADD ? "UI_AddZone" : "UI_Rename");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 90);
            Label lbl = new Label { Text = Glob.GetString("UI_ZoneName"), Location = new Point(12, 15), AutoSize = true };
            m_txtName = new TextBox { Location = new Point(100, 12), Width = 185 };
            Button ok = new Button { Text = Glob.GetString("UI_OK"), Location = new Point(120, 52) };
            Button cancel = new Button { Text = Glob.GetString("UI_Cancel"), Location = new Point(210, 52), DialogResult = DialogResult.Cancel };
            ok.Click += new EventHandler(ok_Click);
            Controls.AddRange(new Control[] { lbl, m_txtName, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string ZoneName
        {
            get { return m_txtName.Text.Trim(); }
            set { m_txtName.Text = value; }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (ZoneName.Length == 0)
            {
                MessageBox.Show(this, Glob.GetString("WM_ZoneNameEmpty"));
                return;
            }
            // The name field is ZONE_NAME_LEN bytes with the closing zero.
            if (Encoding.Default.GetByteCount(ZoneName) > Constant.ZONE_NAME_LEN - 1)
            {
                MessageBox.Show(this, string.Format(Glob.GetString("WM_NameTooLong"), Constant.ZONE_NAME_LEN - 1));
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
