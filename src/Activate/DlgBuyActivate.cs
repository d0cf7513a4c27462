using System;
using System.Drawing;
using System.Windows.Forms;
using pelveLin;

namespace Activate
{
    /// <summary>
    /// Buy opens the purchase page; Activate asks the licence server with a login and a password.
    /// </summary>
    public class DlgBuyActivate : Form, IDlgChain
    {
        private IDlgChain previous;
        private IDlgChain next;
        private TextBox txtLogin;
        private TextBox txtPassword;
        private Button btnBuy;
        private Button btnActivate;
        private Button btnClose;
        private Label lblAnswer;

        public DlgBuyActivate(IDlgChain previous_form, int x, int y, int shift_x, int shift_y)
        {
            txtLogin = new TextBox();
            txtPassword = new TextBox();
            btnBuy = new Button();
            btnActivate = new Button();
            btnClose = new Button();
            lblAnswer = new Label();
            Label lblLogin = new Label();
            Label lblPassword = new Label();
            lblLogin.Location = new Point(20, 18);
            lblLogin.Size = new Size(70, 20);
            lblLogin.Text = "Login:";
            txtLogin.Location = new Point(95, 15);
            txtLogin.Name = "txtLogin";
            txtLogin.Size = new Size(200, 20);
            lblPassword.Location = new Point(20, 48);
            lblPassword.Size = new Size(70, 20);
            lblPassword.Text = "Password:";
            txtPassword.Location = new Point(95, 45);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new Size(200, 20);
            lblAnswer.Location = new Point(20, 80);
            lblAnswer.Name = "lblAnswer";
            lblAnswer.Size = new Size(360, 40);
            btnBuy.Location = new Point(305, 14);
            btnBuy.Size = new Size(75, 23);
            btnBuy.Text = "Buy";
            btnBuy.Click += new EventHandler(this.btnBuy_Click);
            btnActivate.Location = new Point(224, 125);
            btnActivate.Name = "btnActivate";
            btnActivate.Size = new Size(75, 23);
            btnActivate.Text = "Activate";
            btnActivate.Click += new EventHandler(this.btnActivate_Click);
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(305, 125);
            btnClose.Size = new Size(75, 23);
            btnClose.Text = "Close";
            this.BackColor = Color.FromArgb(229, 207, 176);
            this.CancelButton = btnClose;
            this.ClientSize = new Size(400, 160);
            this.Controls.AddRange(new Control[] { lblLogin, txtLogin, lblPassword, txtPassword, lblAnswer, btnBuy, btnActivate, btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Buy/Activate";
            Init(previous_form, x, y, shift_x, shift_y);
        }

        public void Init(IDlgChain previous_form, int x, int y, int shift_x, int shift_y)
        {
            previous = previous_form;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(x + shift_x, y + shift_y);
        }

        public new IDlgChain ShowDialog()
        {
            next = null;
            base.ShowDialog();
            return next;
        }

        public IDlgChain getPreviousForm()
        {
            return previous;
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            Module1.OpenPage("buy.html");
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            string login = txtLogin.Text.Trim();
            if (login.Length == 0)
            {
                ToolKit.tzMessageBox.Show("Enter your login.", "Activate", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                Service service = new Service();
                service.Url = Settings.app_options["Service"]["Url"];
                char[] systemInfo = Module1.GetSystemInfo();
                lblAnswer.Text = service.canLicense(login, txtPassword.Text, "drataBex", systemInfo);
                char[] license = service.getLicense(login, txtPassword.Text, "drataBex", systemInfo);
                if (license != null && license.Length > 0)
                {
                    Settings.app_options["License"]["License"] = new string(license);
                }
            }
            catch (Exception ex)
            {
                lblAnswer.Text = ex.Message;
            }
        }
    }
}
