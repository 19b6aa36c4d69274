using System;
using System.Drawing;
using System.Windows.Forms;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// A small dialog of one labelled field with OK and Cancel. OK closes it with
    /// DialogResult.OK once Accept takes the field's value; otherwise it stays open.
    /// </summary>
    public class FieldDialog : Form
    {
        protected FieldDialog(string title, string labelKey, Control field)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 90);
            Label lbl = new Label { Text = Glob.GetString(labelKey), Location = new Point(12, 15), AutoSize = true };
            field.Location = new Point(100, 12);
            field.Width = 185;
            Button ok = new Button { Text = Glob.GetString("UI_OK"), Location = new Point(120, 52) };
            Button cancel = new Button { Text = Glob.GetString("UI_Cancel"), Location = new Point(210, 52), DialogResult = DialogResult.Cancel };
            ok.Click += new EventHandler(ok_Click);
            Controls.AddRange(new Control[] { lbl, field, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Takes the field's value; false keeps the dialog open.
        /// </summary>
        protected virtual bool Accept()
        {
            return true;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (Accept())
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
