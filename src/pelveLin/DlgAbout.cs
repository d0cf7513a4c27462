using System.Drawing;
using System.Windows.Forms;

namespace pelveLin
{
    /// <summary>
    /// The program's name and its version from the assembly.
    /// </summary>
    public class DlgAbout : Form
    {
        private Label lblName;
        private Button btnOK;

        public DlgAbout()
        {
            lblName = new Label();
            lblName.Location = new Point(20, 20);
            lblName.Size = new Size(260, 40);
            lblName.Name = "lblName";
            lblName.Text = "drataBex\r\nVersion " + typeof(DlgAbout).Assembly.GetName().Version;
            btnOK = new Button();
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(205, 70);
            btnOK.Size = new Size(75, 23);
            btnOK.Text = "OK";
            this.AcceptButton = btnOK;
            this.BackColor = Color.FromArgb(229, 207, 176);
            this.ClientSize = new Size(300, 105);
            this.Controls.Add(lblName);
            this.Controls.Add(btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "About";
        }
    }
}
