/*
 * Builds a fixed-size dialog in code that shows MainFrm.TYT_KEHU and the application's product
 * version, with texts from Glob.GetString and an OK button that closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using ZENTANIX.Pol.Internal;

namespace ZENTANIX
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class About : Form
    {
        public About()
        {
            Text = Glob.GetString("UI_About");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(280, 110);
            Label lbl = new Label();
            lbl.Text = MainFrm.TYT_KEHU + "\n" + Glob.GetString("UI_Version") + " " + Application.ProductVersion;
            lbl.Location = new Point(20, 20);
            lbl.Size = new Size(240, 40);
            // Setting DialogResult makes the button close a modally shown dialog with OK;
            // AcceptButton lets Enter do the same.
            Button ok = new Button { Text = Glob.GetString("UI_OK"), Location = new Point(100, 72), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { lbl, ok });
            AcceptButton = ok;
        }
    }
}
