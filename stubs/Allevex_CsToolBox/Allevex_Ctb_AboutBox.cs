// Stand-in for the maker's toolbox (Allevex_CsToolBox), which can't be had: the about box.
using System.Drawing;
using System.Windows.Forms;

namespace Allevex_CsToolBox
{
    public class Allevex_Ctb_AboutBox : Form
    {
        public Allevex_Ctb_AboutBox(string product, string partNumber, string module, string version, string date, string copyright, string author)
        {
            string[] lines = { product, module, "Version " + version + " - " + date, "Part number " + partNumber, "Copyright " + copyright, author };
            for (int i = 0; i < lines.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(20, 20 + i * 26);
                label.Text = lines[i];
                if (i < 2) label.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
                Controls.Add(label);
            }

            Button buttonOk = new Button();
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Location = new Point(290, 20 + lines.Length * 26 + 10);
            buttonOk.Size = new Size(90, 28);
            buttonOk.Text = "OK";
            Controls.Add(buttonOk);

            AcceptButton = buttonOk;
            CancelButton = buttonOk;
            ClientSize = new Size(400, buttonOk.Bottom + 16);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About " + module;
        }
    }
}
